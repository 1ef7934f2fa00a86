/*
 * Extension-window info carrying the BattleInfo that ExtWindowItem_Battle draws.
 */
using UnityEngine;

public class ExtWindowItem_BattleInfo : ExtensionWindowItemInfo
{
	public BattleInfo battleInfo;
}
