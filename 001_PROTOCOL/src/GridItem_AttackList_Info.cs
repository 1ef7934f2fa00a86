/*
 * Carries one monster row's index, kind, in-battle flag and auto-select check for the attack list.
 */
using System;

public class GridItem_AttackList_Info : InfinityGridItemInfo
{
	public int Index;
	public int Kind;				
	public bool IsBattle;
	public bool Check;

	public GridItem_AttackList_Info(int index, int kind, bool isBattle)
	{
		Index = index;
		Kind = kind;
		IsBattle = isBattle;
	}
}
