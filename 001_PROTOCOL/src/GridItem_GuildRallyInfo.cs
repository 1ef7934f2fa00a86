/*
 * Row info that wraps a single guild battle report for an infinite grid list.
 */
using PROTOCOL.COMMON;

public class GridItem_GuildRallyInfo : InfinityGridItemInfo
{
	public GuildBattleReport BattleReport;

	public GridItem_GuildRallyInfo(GuildBattleReport battleReport)
	{		
		BattleReport    = battleReport;
	}
}
