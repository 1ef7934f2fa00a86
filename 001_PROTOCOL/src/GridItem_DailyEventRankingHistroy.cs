/*
 * Shows one past week of daily-event rankings. The info class turns a list of RankingInfo into
 * PrevRankInfo entries, numbered by their position in the list. The grid item formats the week
 * number into its title and fills an extension window with exactly ten rank slots. Slots with no
 * entry get null data.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using RANKING;

public class GridItem_DailyEventRankingHistroyInfo : InfinityGridItemInfo {
	public class PrevRankInfo {
		public int _rank = 0;
		public string _guildNickName = string.Empty;
		public string _NickName = string.Empty;
		public long _userID = 0;
		public int _myrank = 0;
		public long _point = 0;

		public PrevRankInfo(int rank, string guildNick, string nickname, long userID, int myrank, long point) {
			_rank = rank;
			_guildNickName = guildNick;
			_NickName = nickname;
			_userID = userID;
			_myrank = myrank;
			_point = point;
		}
	}

	public int _weekNum = 0;
	public List<PrevRankInfo> _listRankInfos = new List<PrevRankInfo>();

	public GridItem_DailyEventRankingHistroyInfo(int weekNum, List<RankingInfo> listRankInfo) {
		_weekNum = weekNum;
		_listRankInfos.Clear();
		for(int i = 0 ; i < listRankInfo.Count ; i++)
		{
			if(listRankInfo[i] == null)
				continue;

			// The rank comes from the original index, so a null entry still uses up a number. For
			// example, [A, null, B] gives ranks 1 and 3.
			_listRankInfos.Add(new PrevRankInfo(i + 1, listRankInfo[i].GuildNickName, listRankInfo[i].Name, listRankInfo[i].UserID, listRankInfo[i].MyRanking, listRankInfo[i].Value));
		}
	}
}

public class GridItem_DailyEventRankingHistroy : InfinityGridItem
{
	public enum Components
	{
		Label_Title_LastWeek,
	}

	GridItem_DailyEventRankingHistroyInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}
	
	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_DailyEventRankingHistroyInfo;
		if(_info == null)
			return;
		
		SetText( Components.Label_Title_LastWeek, string.Format(NTextManager.Instance.GetText("UI_DAILYEVENT_RANK_WEEKLY"), _info._weekNum));
		SetExtensionWindow(true, 0);
		UpdateExtWindowItem_Rank();
	}

	void UpdateExtWindowItem_Rank()
	{
		base.UpdateExtWindowItem();
		List<object> rankSlots = new List<object>();
		
		// Always builds ten slots with 0-based indices. With 4 entries, slots 0 to 3 carry data
		// and slots 4 to 9 get null.
		for(int i = 0; i < 10; i++)
		{
			if(_info._listRankInfos.Count <= i)
				rankSlots.Add(new ExtWindowItem_DailyEventRankHistoryInfo(i, null));
			else
			{
				if(_info._listRankInfos[i] == null)
					rankSlots.Add(new ExtWindowItem_DailyEventRankHistoryInfo(i, null));
				else
					rankSlots.Add(new ExtWindowItem_DailyEventRankHistoryInfo(i, _info._listRankInfos[i]));
			}
		}

		this.InitExtensionWindow<ExtWindowItem_DailyEventRankHistory>(rankSlots.Count);
		SetExtesionWindowItemInfo(rankSlots);
	}
}
