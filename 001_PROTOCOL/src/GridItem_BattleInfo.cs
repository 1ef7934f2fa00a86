/*
 * Grid item info carrying the BattleInfo that GridItem_BattleProgress draws.
 */
using UnityEngine;

public class GridItem_BattleInfo : InfinityGridItemInfo
{
	public BattleInfo battleInfo;
}
