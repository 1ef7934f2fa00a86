/*
 * Holds a ranking bracket (current and next ranking) and the reward items it grants, for a grid
 * row.
 */
using UnityEngine;
using System.Collections.Generic;

using PROTOCOL.COMMON;

public class GridItem_DailyRankingRewardInfo : InfinityGridItemInfo
{
	public int currentRanking = 0;
	public int nextRanking = 0;
	public List<ITEM_INFO> rewardItems = new List<ITEM_INFO>();

	public GridItem_DailyRankingRewardInfo(int _cur, int _next, List<ITEM_INFO> list ) {
		currentRanking = _cur;
		nextRanking = _next;
		rewardItems = list;
	}
}
