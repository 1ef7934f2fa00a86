/*
 * Carries one rally troop's data to a grid row: the troop user, target and rally IDs, display
 * flags and the detail dialog's depth.
 */
using System;
using UnityEngine;

using GameLogic.Field;
public class AssembleInfo : InfinityGridItemInfo
{
	public GameLogic.Field.Field.Occupancy occupancy;
	public WTTroopUser TroopUser;
	public long TargetUID;
	public long RallyID;
	public bool HideWithdrawBtn;
	public Action OnWatchtowerDetailCloseFunc;
	public bool isNotSHowArmy = false;
	public int PanelDepth;
}
