/*
 * Holds client-side ranking data and builds ranking request packets. RankingInfo is one ranker's
 * row, and PrevRankInfos groups past rankers under integer keys kept in ascending order.
 * RankManager is a singleton that keeps ordinary rankings keyed by set kind, the player's own
 * ranks, and per-category daily event rankings with their previous-rank history. The Send_ methods
 * build FlatBuffers requests, and Set_Daily_Event_RankInfo_Get_Ack fills the event data from the
 * reply and can open the event ranking dialog. Tab titles come from two parallel arrays of text
 * keys indexed by set kind.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;

namespace RANKING
{
	public class RankingInfo
	{
		public long GuildID;
		public string GuildNickName;
		public long UserID;
		public string Name;
		public short ImageID;
		public int MyRanking;
		public Int64 Value;
		public short FlagSymbolID;
		public string profilePath;
	}

	public class PrevRankInfos
	{
		/// <summary>
		/// Sorted by key, so walking the history yields keys in ascending order; each key holds
		/// every ranker added under it.
		/// </summary>
		public System.Collections.Generic.SortedDictionary<int, System.Collections.Generic.List<RankingInfo>> _dicPrevRankInfos = new System.Collections.Generic.SortedDictionary<int, System.Collections.Generic.List<RANKING.RankingInfo>>();

		public PrevRankInfos() {
			_dicPrevRankInfos.Clear();
		}
		
		public void Clear()
		{
			_dicPrevRankInfos.Clear();
		}

		/// <summary>
		/// The list for a key is created on first use, and every later info under the same key is
		/// appended in arrival order, duplicates included.
		/// </summary>
		public void Add(int key, RankingInfo info)
		{
			if (!_dicPrevRankInfos.ContainsKey(key)) {
				_dicPrevRankInfos.Add(key, new List<RankingInfo>());
			}
			
			_dicPrevRankInfos[key].Add(info);
		}
	}

	public class RankManager : NrTSingleton<RankManager>
	{
		public bool bRenewalFlag = true;
		private long ReFreshStartTime;

		// Column 별로 이름과 집계 기간이 다르다.
		private string[] rankTap = new string[] {
			"UI_RANK_GUILD_POWER", "UI_RANK_GUILD_KILL", "UI_RANK_GUILD_KILL_EMPIRE",
			"UI_RANK_CITY_WAR", "UI_RANK_LORD_POWER", "UI_RANK_LORD_EQUIPMENT",
			"UI_RANK_LORD_KILL", "UI_RANK_LORD_KILL_EMPIRE", "UI_RANK_LORD_CASTLE",
			"UI_RANK_LORD_LEVEL", "UI_RANK_LORD_TRADE"
		}; 
		/// <summary>
		/// Parallel to rankTap: the same index gives the detail column's value label. For example,
		/// index 3 pairs UI_RANK_CITY_WAR with UI_RANK_CITY_WAR_POINT.
		/// </summary>
		private string[] detailMiddle2  = new string[] {
			"UI_MAIL_COMBAT_POWER", "UI_RANK_KILL", "UI_RANK_KILL",
			"UI_RANK_CITY_WAR_POINT", "UI_MAIL_COMBAT_POWER", "UI_MAIL_COMBAT_POWER",
			"UI_RANK_KILL", "UI_RANK_KILL", "UI_REPOSITORIUM_TREASURE_LEVEL",
			"UI_REPOSITORIUM_TREASURE_LEVEL", "UI_RANK_TRADE"
		};

		/// <summary>
		/// Records, per event category, whether the last reply succeeded. A category that has never
		/// been answered reads as false through IsGetEventRankData.
		/// </summary>
		public Dictionary<int, bool> _dicGetEventRankDataSuccess = new Dictionary<int, bool>();
		/// <summary>
		/// Reflects only the most recent event reply, whichever category that reply was for.
		/// </summary>
		public bool GetPrevEventRankingDataSuccess { get; set; }
		public bool IsGetEventRankData(DEFINE.GameDefine.eEVENT_RANK_CATEGORY category)
		{
			if(_dicGetEventRankDataSuccess.ContainsKey((int)category))
				return _dicGetEventRankDataSuccess[(int)category];
			else
				return false;
		}

		// Set으로 정한 Key와 랭킹 정보
		private Dictionary<int, List<RankingInfo>> _rankingLists = new Dictionary<int, List<RankingInfo>> (); 	
		// Set으로 정한 Key와 본인 순위 정보
		private Dictionary<int, int> _myRanks = new Dictionary<int, int>();

		private Dictionary<int, List<RankingInfo>> _eventRankingLists = new Dictionary<int, List<RankingInfo>> ();
		private Dictionary<int, int> _myEventRanks = new Dictionary<int, int>();
		// 지난주 랭커..
		private Dictionary<int, PrevRankInfos> _prevRankingList = new Dictionary<int, PrevRankInfos>();

		private RankManager() {}

		public void SetRefreshStartTime(long startTime)
		{
			ReFreshStartTime = startTime;
		}

		public long GetRefreshStartTime()
		{
			return ReFreshStartTime;
		}

		/// <summary>
		/// Replaces the whole list for a set kind, storing the caller's list object itself. Passing
		/// null just removes the entry, so Get then returns null.
		/// </summary>
		public void RenewRankingList(int setkind, List<RankingInfo> rankingList)
		{
			if (this._rankingLists.ContainsKey(setkind) == true) {
				this._rankingLists.Remove(setkind);				
			}
			if (rankingList != null) {
				this._rankingLists.Add(setkind, rankingList);
			}
		}

		// Set으로 정한 Key와 본인 순위를 초기화 한다.
		public void RenewMyRank(List<int> myranks) {
			// A rank's position in the list becomes its key, so myranks[0] is the rank for set
			// kind 0. Any kinds not in the new list are dropped.
			this._myRanks.Clear();

			for (int i =0; i < myranks.Count; i++) {
				this._myRanks.Add(i, myranks[i]);
			}
		}

		public void UpdateMyRank(int kind, int myrank)
		{
			if (this._myRanks.ContainsKey(kind))
				this._myRanks.Remove(kind);
			
			this._myRanks.Add(kind, myrank);
		}

		// 진열하고자 하는 Set의 랭킹 리스트를 넘겨준다.
		public List<RankingInfo> Get(int setkind) {
			List<RankingInfo> rankingInfos = null;
			this._rankingLists.TryGetValue(setkind, out rankingInfos);
			return rankingInfos;
		}

		/// <summary>
		/// An unknown set kind yields 0, which cannot be told apart from a stored rank of 0.
		/// </summary>
		public int GetMyRank(int setkind) {
			int myrank = 0;
			this._myRanks.TryGetValue(setkind, out myrank);
			return myrank;
		}

		// Set에 따른 랭킹 타이틀을 보내준다.
		public string GetRankTapName(int setkind) {
			// The bound of 11 equals the length of both title arrays; kinds outside 0..10 give an
			// empty string.
			if (setkind < 0 || setkind >= 11)
				return string.Empty;
			return this.rankTap[setkind];
		}
		
		public string GetRankDetailMddleTitle2(int setkind) {
			if (setkind < 0 || setkind >= 11)
				return string.Empty;
			return this.detailMiddle2[setkind];
		}
		
		// 내 랭킹 정보 요청
		public void Send_MyRankinfo_Get_Req(bool uiOpen = true)
		{
			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_RANKING_MYRANK_GET_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_RANKING_MYRANK_GET_REQ,
				PROTOCOL.GAME.ID.ePACKET_ID.GS_RANKING_MYRANK_GET_ACK, () => {
					PROTOCOL.FLATBUFFERS.GS_RANKING_MYRANK_GET_REQ.StartGS_RANKING_MYRANK_GET_REQ(NFlatBufferBuilder.FBB);
					// uiOpen is written into the request table between Start and End.
					PROTOCOL.FLATBUFFERS.GS_RANKING_MYRANK_GET_REQ.AddUIOpen(NFlatBufferBuilder.FBB, uiOpen);
					return PROTOCOL.FLATBUFFERS.GS_RANKING_MYRANK_GET_REQ.EndGS_RANKING_MYRANK_GET_REQ(NFlatBufferBuilder.FBB); }, false);

			return;
		}

		public void Send_Rankinfo_Get_Req(RANK_TYPE idx)
		{
			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_RANKING_LIST_GET_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_RANKING_LIST_GET_REQ,
				PROTOCOL.GAME.ID.ePACKET_ID.GS_RANKING_LIST_GET_ACK, () => {
					// The rank type enum is sent as its Int32 value.
					return PROTOCOL.FLATBUFFERS.GS_RANKING_LIST_GET_REQ.CreateGS_RANKING_LIST_GET_REQ(NFlatBufferBuilder.FBB, (Int32)idx); }, false);
		}
		
		// 이벤트 랭킹 정보 보내주면 UI가 자동으로 열려면, bShowUI=true
		public void Send_Daily_Event_RankInfo_Get_Req(DEFINE.GameDefine.eEVENT_RANK_CATEGORY eventRankCategory, bool bShowUI = false)
		{
			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_RANKINFO_GET_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_EVENT_RANKINFO_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_EVENT_RANKINFO_GET_ACK,
				()=> {
					// The category is narrowed to a byte and the UI flag is sent as 1 or 0. The
					// dialog itself opens in Set_Daily_Event_RankInfo_Get_Ack when the reply's
					// ShowUI is 1.
					return PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_RANKINFO_GET_REQ.CreateGS_DAILY_EVENT_RANKINFO_GET_REQ(NFlatBufferBuilder.FBB, (byte)(int) eventRankCategory, bShowUI ? (byte)1 : (byte)0);},
				false);
		}

		public void Set_Daily_Event_RankInfo_Get_Ack(PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_RANKINFO_GET_ACK ack)
		{
			// A result of 0 means success. The success flag, list and own rank for a category are
			// created on the first reply and overwritten on later ones.
			if(ack.Result == 0)
			{
				if(!_dicGetEventRankDataSuccess.ContainsKey(ack.EventRankCategory))
					_dicGetEventRankDataSuccess.Add(ack.EventRankCategory, true);
				_dicGetEventRankDataSuccess[ack.EventRankCategory] = true;
				// A GetPrevRank of 0 marks the previous-rank data as fetched.
				GetPrevEventRankingDataSuccess = ack.GetPrevRank == 0 ? true : false;
				if(!_eventRankingLists.ContainsKey(ack.EventRankCategory))
					_eventRankingLists.Add(ack.EventRankCategory, new List<RankingInfo>());
				// The existing list object is cleared and refilled rather than replaced, so a list
				// already returned by GetDailyEventRankList sees the new rows.
				_eventRankingLists[ack.EventRankCategory].Clear();
				if(!_myEventRanks.ContainsKey(ack.EventRankCategory))
				{
					_myEventRanks.Add(ack.EventRankCategory, ack.UserRank);
				}
				else
				{
					_myEventRanks[ack.EventRankCategory] = ack.UserRank;
				}

				for(int i=0; i<ack.EventRankerInfosLength; ++i)
				{
					PROTOCOL.FLATBUFFERS.RANKERINFO rankerInfo = ack.GetEventRankerInfos(i);
					// Null entries are skipped, so the list can end up shorter than
					// EventRankerInfosLength.
					if(rankerInfo == null)
						continue;
					
					RankingInfo rankingInfo = new RankingInfo();
					rankingInfo.GuildNickName =  TKString.BytesString(rankerInfo.GetNickNameBytes());
					rankingInfo.GuildID = rankerInfo.GuildID;
					rankingInfo.Name = TKString.BytesString(rankerInfo.GetNameBytes());
					// Every row carries the player's own rank, not the position of that row's
					// ranker.
					rankingInfo.MyRanking = ack.UserRank;
					rankingInfo.ImageID = rankerInfo.MainImage;
					rankingInfo.Value = rankerInfo.Point;
					rankingInfo.FlagSymbolID = rankerInfo.SubImage;
					rankingInfo.UserID = rankerInfo.UserID;
					rankingInfo.profilePath = TKString.BytesString(rankerInfo.GetProfilePathBytes());
					_eventRankingLists[ack.EventRankCategory].Add(rankingInfo);
				}

				if(!_prevRankingList.ContainsKey(ack.EventRankCategory))
					_prevRankingList.Add(ack.EventRankCategory, new PrevRankInfos());
				// Like the event list, the history object is kept and emptied, then refilled from
				// this reply.
				_prevRankingList[ack.EventRankCategory].Clear();

				for(int i=0; i<ack.PrevRankInfosLength; ++i)
				{
					PROTOCOL.FLATBUFFERS.PREV_RANK_INFOS prevInfos = ack.GetPrevRankInfos(i);
					if(prevInfos == null)
						continue;

					for(int j=0; j<prevInfos.PrevRankInfosLength; ++j)
					{
						PROTOCOL.FLATBUFFERS.RANKERINFO prevRankerInfo = prevInfos.GetPrevRankInfos(j);
						if(prevRankerInfo == null)
							continue;
						
						RankingInfo info = new RankingInfo();
						info.GuildNickName =  TKString.BytesString(prevRankerInfo.GetNickNameBytes());
						info.GuildID = prevRankerInfo.GuildID;
						info.Name = TKString.BytesString(prevRankerInfo.GetNameBytes());
						info.ImageID = prevRankerInfo.MainImage;
						info.Value = prevRankerInfo.Point;
						info.FlagSymbolID = prevRankerInfo.SubImage;
						info.UserID = prevRankerInfo.UserID;
						info.profilePath = TKString.BytesString(prevRankerInfo.GetProfilePathBytes());

						// Rankers are grouped by the entry's PrevWeekNum, so two entries with the
						// same number merge into one list.
						_prevRankingList[ack.EventRankCategory].Add(prevInfos.PrevWeekNum, info);
					}
				}

				if(ack.ShowUI == 1)
				{
					// The dialog is given the player's rank before it opens on the daily ranking
					// tab for this category.
					EventRankDlg dlg = UIFormManager.Instance.GetUIForm<EventRankDlg>("EventRankDlg", "UI Root");
					if (null != dlg)
					{
						dlg.MyRank = ack.UserRank;
						dlg.Open(EventRankDlg.eTabTypes.DAILY_RANKING, (DEFINE.GameDefine.eEVENT_RANK_CATEGORY)ack.EventRankCategory);
					}
				}
			}
			else
			{// 실패
				// On failure, only the flags change; lists and ranks stored by earlier replies are
				// left as they were.
				if(!_dicGetEventRankDataSuccess.ContainsKey(ack.EventRankCategory))
					_dicGetEventRankDataSuccess.Add(ack.EventRankCategory, false);
				_dicGetEventRankDataSuccess[ack.EventRankCategory] = false;
				GetPrevEventRankingDataSuccess = false;
			}
		}

		/// <summary>
		/// Returns the live stored list, which later replies refill in place, or null if the
		/// category has never succeeded.
		/// </summary>
		public List<RankingInfo> GetDailyEventRankList(int kind) {
			if(_eventRankingLists.ContainsKey(kind))
				return _eventRankingLists[kind];
			else
				return null;
		}

		public int GetMyEventRank(int kind) {
			int myrank = 0;
			this._myEventRanks.TryGetValue(kind, out myrank);
			return myrank;
		}

		public void SetMyEventRank(int kind, int rank)
		{
			if(!_myEventRanks.ContainsKey(kind))
			{
				_myEventRanks.Add(kind, rank);
			}
			else
			{
				_myEventRanks[kind] = rank;
			}
		}

		public PrevRankInfos GetPrevRankHistoryList(int kind) {
			if(!_prevRankingList.ContainsKey(kind))
				return null;
			
			return _prevRankingList[kind];
		}

		/// <summary>
		/// Clears all event data. Ordinary rankings, _myRanks and the refresh time are kept.
		/// </summary>
		public void ClearEventRankInfos()
		{
			_dicGetEventRankDataSuccess.Clear();
			_eventRankingLists.Clear();
			_myEventRanks.Clear();
			_prevRankingList.Clear();
		}
	}
}
