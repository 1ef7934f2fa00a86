/*
 * Shows a three-tab event ranking form for the event category held in _dayCategory: the current
 * ranking, the previous ranking history and the rank rewards. Refresh sets the static texts, reads
 * the viewer's rank from RankManager, clears the three per-grid build flags and then calls
 * SelectTab. SelectTab toggles the tab visuals and panels and fills only the selected tab's grid.
 * Each Update method rebuilds its grid at most once per Refresh, so switching tabs back and forth
 * reuses the built contents. InitGrid must run before the first Refresh because the update methods
 * work on the grids it prepares.
 */
using ValtaNix;
using System.Collections.Generic;
using DEFINE;
using Datas;
using RANKING;
using UnityEngine;

public class EventRankDlg : UIForm
{
	private ScrollGrid.InfinityGrid _gridRankDetailList;		/// 일간순위
	private ScrollGrid.InfinityGrid _gridHistoryList;			/// 지난주순위
	private ScrollGrid.InfinityGrid _gridRewardList;			/// 보상리스트

	/// <summary>
	/// Passed to the grids in InitGrid as their starting data; the update methods fill the grids
	/// with fresh lists through InsertRange and never add to this one.
	/// </summary>
	private List<object> _objRankDetailList						/// 순위 정보
		= new List<object>() ;
	private List<object> _objRewardList							/// 보상 정보
		= new List<object>() ;

	/// <summary>
	/// Set once UpdateRankGrid has built the grid; Refresh clears it so the tab is rebuilt from
	/// RankManager on its next selection.
	/// </summary>
	private bool _bupdateRankGrid;                              /// 첫 갱신만 표시하기 위한 변수
	/// <summary>
	/// Also cleared by UpdateHistoryGrid when the built grid turns out empty, so a later selection
	/// of the tab retries.
	/// </summary>
	private bool _bupdateHistoryGrid;                           /// 첫 갱신만 표시하기 위한 변수
	/// <summary>
	/// Shared by the daily and weekly reward builders, so whichever of them runs first after a
	/// Refresh fills the reward grid.
	/// </summary>
	private bool _bupdateRewardGrid;

	private eTabTypes _curTab = eTabTypes.DAILY_RANKING;		/// 현재 선택된 탭 종류
	/// <summary>
	/// Overwritten from RankManager in each Refresh; zero or less is treated as having no rank.
	/// </summary>
	private int _myRank;										/// 이벤트 랭킹 달성등수
	/// <summary>
	/// Replaced by Open(tabtype, daytype) before its Refresh.
	/// </summary>
	private GameDefine.eEVENT_RANK_CATEGORY _dayCategory = GameDefine.eEVENT_RANK_CATEGORY.CATEGORY_SUM_POWERUP_DAILYMISSION; /// 3일,4일,5일,6일,주간

	/// <summary>
	/// Each member is a key for BindControl, GetControl and SetActive. SetRankDetail_TOP3 also
	/// looks up the numbered portrait, name and score members by building their names as strings,
	/// so renaming them breaks that lookup.
	/// </summary>
	public enum Components
	{
		Label_Title,				/// 타이틀
		Button_Return,				/// 상단 뒤로가기

		Btn_Tab1,
		Btn_Tab2,
		Btn_Tab3,
		Tab1_Off,					/// 랭킹 보상 탭 Off
		Tab2_Off,					/// 현재 순위 탭 Off
		Tab3_Off,					/// 지난 순위 탭 Off
		Tab1_On,					/// 랭킹 보상 탭 On
		Tab2_On,					/// 현재 순위 탭 On
		Tab3_On,					/// 지난 순위 탭 On
		Label_Tab1,
		Label_Tab2,
		Label_Tab3,
		Label_Tab_Off1,
		Label_Tab_Off2,
		Label_Tab_Off3,

		Label_Explain,

		Reward,						/// 랭킹 보상
		Grid_RewardList,			/// 랭킹 보상 list

		NowRanking,					/// 일간 순위

		/// Top 3
		Sprite_Portrait1,			/// 1등 초상화
		Label_UserName1,			/// 1등 유저명
		Label_MyNum1,				/// 1등 점수

		Sprite_Portrait2,			/// 2등 초상화
		Label_UserName2,			/// 2등 유저명
		Label_MyNum2,				/// 2등 점수

		Sprite_Portrait3,			/// 3등 초상화
		Label_UserName3,			/// 3등 유저명
		Label_MyNum3,				/// 3등 점수

		Grid_NowRankingList,

		LastWeek,					/// 지난주 순위
		Grid_LastWeekList,			/// 지난주 순위 리스트

		ScrollView_RewardList,
		Label_Middle_NowRanking_Title1,
		Label_Middle_NowRanking_Title2,
		Label_Middle_Reward_Title1,
		Label_Middle_LastWeek_Title2,
		ScrollView_LastWeekList,
		ScrollView_NowRankingList,
	}

	/// <summary>
	/// Setting this alone redraws nothing; Refresh applies the value through SelectTab.
	/// </summary>
	public eTabTypes CurTabType
	{
		get { return _curTab; }
		set { _curTab = value; }
	}

	/// <summary>
	/// Read by Refresh, SelectTab and the grid builders, so a change shows only once those run
	/// again.
	/// </summary>
	public GameDefine.eEVENT_RANK_CATEGORY DayCategory
	{
		get { return _dayCategory; }
		set { _dayCategory = value; }
	}

	/// <summary>
	/// Overwritten by every Refresh.
	/// </summary>
	public int MyRank
	{
		get { return _myRank; }
		set { _myRank = value; }
	}

	/// <summary>
	/// SelectTab handles only the first three values; passing END just stores it in _curTab and
	/// changes no panel.
	/// </summary>
	public enum eTabTypes
	{
		DAILY_RANKING = 0,
		HISTORY,
		REWARD,

		END
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		// UI 컨트롤 바인드.
		BindControl<Components>();
		// InitGrid and the update methods use these three fields, so this binding must come before
		// Init.
		_gridRankDetailList	= GetControl<ScrollGrid.InfinityGrid>(Components.Grid_NowRankingList);
		_gridRewardList		= GetControl<ScrollGrid.InfinityGrid>(Components.Grid_RewardList);
		_gridHistoryList	= GetControl<ScrollGrid.InfinityGrid>(Components.Grid_LastWeekList);

	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>( Components.Button_Return, Click_Return);
		// Button numbering follows screen order, not eTabTypes order: Tab1 opens REWARD, Tab2
		// DAILY_RANKING and Tab3 HISTORY.
		BindEvent<UIButton>( Components.Btn_Tab1, Click_TabReward);
		BindEvent<UIButton>( Components.Btn_Tab2, Click_TabRank);
		BindEvent<UIButton>( Components.Btn_Tab3, Click_TabHistory);
	}

	public override void Init()
	{
		base.Init();

		/// init Grid
		InitGrid();

		// Refresh ends in SelectTab, which fills a grid, so the grids must already be initialised
		// here.
		Refresh();
	}

	/// <summary>
	/// For each grid this renames the template item, attaches the row component for that grid and
	/// deactivates the template before handing it to the grid with a starting list.
	/// </summary>
	public void InitGrid()
	{
		_gridRankDetailList._serializeInfo.item.name = "GridItem_NowRankingList";
		_gridRankDetailList._serializeInfo.item.AddComponent<GridItem_EventRankDetail>();
		_gridRankDetailList._serializeInfo.item.SetActive(false);
		_gridRankDetailList.Init(_objRankDetailList, _gridRankDetailList._serializeInfo.item);

		_gridRewardList._serializeInfo.item.name = "GridItem_RankRewar";
		_gridRewardList._serializeInfo.item.AddComponent<GridItem_DailyEventRankingReward>();
		_gridRewardList._serializeInfo.item.SetActive(false);
		_gridRewardList.Init(_objRewardList, _gridRewardList._serializeInfo.item);

		_gridHistoryList._serializeInfo.item.name = "GridItem_LastWeekList";
		_gridHistoryList._serializeInfo.item.AddComponent<GridItem_DailyEventRankingHistroy>();
		_gridHistoryList._serializeInfo.item.SetActive(false);
		_gridHistoryList.Init(_objRankDetailList, _gridHistoryList._serializeInfo.item);
	}

	/// <summary>
	/// Refreshes on every open so the rank text and the selected grid reflect RankManager's current
	/// data.
	/// </summary>
	public override void Open()
	{
		base.Open();
		Refresh();
	}

	/// <summary>
	/// Stores the requested tab and category before Refresh so that Refresh renders them.
	/// </summary>
	public void Open( eTabTypes tabtype, GameDefine.eEVENT_RANK_CATEGORY daytype)
	{
		base.Open();

		_curTab			= tabtype;
		_dayCategory	= daytype;

		Refresh();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Refresh()
	{
		base.Refresh();

		SetText(Components.Label_Tab1, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_REWARD"));			/// 랭킹 보상
		SetText(Components.Label_Tab2, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_CURRENT"));			/// 현재 순위
		SetText(Components.Label_Tab3, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_LAST" ));				/// 저번 순위
		SetText(Components.Label_Tab_Off1, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_REWARD"));			/// 랭킹 보상
		SetText(Components.Label_Tab_Off2, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_CURRENT"));		/// 현재 순위
		SetText(Components.Label_Tab_Off3, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_LAST" ));			/// 저번 순위

		// The previous-ranking tab button is shown only when RankManager reports that previous
		// event ranking data was received.
		if(true == NrTSingleton<RankManager>.Instance.GetPrevEventRankingDataSuccess)
		{ /// 지난 주 랭킹정보가 있으면...
			SetActive(Components.Btn_Tab3, true);
		}
		else
		{
			SetActive(Components.Btn_Tab3, false);
		}
		// 피치 못하게
		_bupdateHistoryGrid		= false;
		// Together with the history flag above, clearing these makes the closing SelectTab rebuild
		// the selected tab, and each other tab on its first later selection.
		_bupdateRankGrid		= false;
		_bupdateRewardGrid		= false;
		_myRank					= NrTSingleton<RankManager>.Instance.GetMyEventRank((int)_dayCategory);

		// Zero or less shows the out-of-ranking text; otherwise the rank fills the reward
		// explanation's placeholder, so 7 is formatted in as 7.
		if( _myRank <= 0 )
			SetText( Components.Label_Explain, NTextManager.Instance.GetText("UI_RANK_1000_OVER"));
		else
			SetText( Components.Label_Explain, string.Format(NTextManager.Instance.GetText("UI_DAILYEVENT_RANK_REWARD"), _myRank ));

		// Both weekly categories get the weekly title and every other category gets the daily
		// title; SelectTab uses the same two categories to pick the weekly reward table.
		switch( _dayCategory )
		{
		case GameDefine.eEVENT_RANK_CATEGORY.CATEGORY_SUM_POWERUP_WEEKLY:
		case GameDefine.eEVENT_RANK_CATEGORY.CATEGORY_SUM_POWERUP_WEEKLY_2:
			SetText( Components.Label_Title, NTextManager.Instance.GetText("UI_EVENTCENTER_DAILY_RANKING_WEEKLY_TITLE"));	// 주간
			break;
		default:
			SetText( Components.Label_Title, NTextManager.Instance.GetText("UI_EVENTCENTER_DAILY_RANKING_DAILY_TITLE"));	// 일간
			break;
		}

		SetText( Components.Label_Middle_NowRanking_Title2,	NTextManager.Instance.GetText("UI_EVENTCENTER_POINT"));	/// 포인트(현재 랭킹)
		SetText( Components.Label_Middle_LastWeek_Title2,	NTextManager.Instance.GetText("MAIN_RANKING_TITLE"));	/// 포인트(지난주 랭킹)
		SetText( Components.Label_Middle_Reward_Title1,		NTextManager.Instance.GetText("UI_EVENTCENTER_DAILY_RANKING_REWARD_DESC"));	/// 상금(순위 보상)
		SetText( Components.Label_Middle_LastWeek_Title2,	string.Format( NTextManager.Instance.GetText("UI_EVENTCENTER_POINT")));			/// 포인트(지난주 랭킹)

		// Runs last so labels, rank and flags are set before the selected grid is built.
		SelectTab(_curTab);
	}

	/// <summary>
	/// Each tab handler plays the click sound and then selects its tab; the grid is rebuilt only if
	/// it was not built since the last Refresh.
	/// </summary>
	private void Click_TabHistory()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		SelectTab(eTabTypes.HISTORY);
	}

	private void Click_TabRank()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		SelectTab(eTabTypes.DAILY_RANKING);
	}

	private void Click_TabReward()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		SelectTab(eTabTypes.REWARD);
	}

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// 랭킹 탭 선택시
	/// </summary>
	/// <param name="selectTab"></param>
	public void SelectTab( eTabTypes selectTab )
	{
		// Stored first, so CurTabType reflects the choice even for a value with no case below.
		_curTab = selectTab;

		// For each known tab, exactly one On sprite and one content panel are made active, and the
		// Off sprites mark the other two tabs.
		switch(selectTab)
		{
		case eTabTypes.DAILY_RANKING:
			SetActive(Components.Tab1_Off, true );
			SetActive(Components.Tab2_Off, false);
			SetActive(Components.Tab3_Off, true );

			SetActive(Components.Tab1_On, false);
			SetActive(Components.Tab2_On, true );
			SetActive(Components.Tab3_On, false);

			SetActive(Components.Reward, false);
			SetActive(Components.NowRanking, true);
			SetActive(Components.LastWeek, false);
			break;

		case eTabTypes.HISTORY:
			SetActive(Components.Tab1_Off, true );
			SetActive(Components.Tab2_Off, true );
			SetActive(Components.Tab3_Off, false);

			SetActive(Components.Tab1_On, false);
			SetActive(Components.Tab2_On, false);
			SetActive(Components.Tab3_On, true );

			SetActive(Components.Reward, false);
			SetActive(Components.NowRanking, false);
			SetActive(Components.LastWeek, true);
			break;

		case eTabTypes.REWARD:
			SetActive(Components.Tab1_Off, false);
			SetActive(Components.Tab2_Off, true );
			SetActive(Components.Tab3_Off, true );

			SetActive(Components.Tab1_On, true );
			SetActive(Components.Tab2_On, false);
			SetActive(Components.Tab3_On, false);

			SetActive(Components.Reward, true);
			SetActive(Components.NowRanking, false);
			SetActive(Components.LastWeek, false);
			break;
		}

		// Builds only the selected tab's grid; each builder returns at once if its flag is already
		// set.
		switch(selectTab)
		{
		case eTabTypes.DAILY_RANKING:
			UpdateRankGrid();   
			break;

		case eTabTypes.HISTORY:
			UpdateHistoryGrid();
			break;

		case eTabTypes.REWARD:

			// The two weekly categories read the weekly reward table; any other category reads the
			// daily table filtered by category.
			if (_dayCategory == GameDefine.eEVENT_RANK_CATEGORY.CATEGORY_SUM_POWERUP_WEEKLY || _dayCategory == GameDefine.eEVENT_RANK_CATEGORY.CATEGORY_SUM_POWERUP_WEEKLY_2)
			{
				UpdateRewardGrid_Weekly();
			}
			else
			{
				UpdateRewardGrid_Daily();
			}

			break;
		}
	}

	/// <summary>
	/// top3 정보 셋팅
	/// </summary>
	private void SetRankDetail_TOP3(int iRank, int lordImage, string guildName, string lordName, long point, string profilePath)
	{
		// Only slots 1 to 3 exist; any other rank is ignored.
		if( iRank <= 0 || 3 < iRank)
			return;

		string strUserName = PublicUIMethod.MergeGuildAndLordName(guildName, lordName);

		// Fetched again from RankManager; when it equals the slot number, the name and points are
		// wrapped in an NGUI color tag to mark the viewer's own entry.
		var myrank = NrTSingleton<RankManager>.Instance.GetMyEventRank((int)_dayCategory);

		// Controls are found by names built from the slot number, such as Label_UserName2; the
		// null checks skip any control that is absent.
		var lbName = GetControl<UILabel>(string.Format("Label_UserName{0}", iRank));
		if (null != lbName)
		{
			if( myrank == iRank)
				strUserName = string.Format("[ffcd00]{0}[-]",strUserName);
			lbName.text = strUserName;
		}

		var lbPoint = GetControl<UILabel>( string.Format("Label_MyNum{0}", iRank));
		if (null != lbPoint)
		{
			string strPoint = PublicUIMethod.ThousandSeparateString( point);
			if( myrank == iRank)
				strPoint = string.Format("[ffcd00]{0}[-]",strPoint);
			lbPoint.text = strPoint;
		}

		UISprite sprLordImage = GetControl<UISprite>(string.Format("Sprite_Portrait{0}", iRank));
		if (null != sprLordImage)
		{
			// Both portrait views are hidden first, and the callback below turns on at most one of
			// them once the profile image is resolved.
			sprLordImage.SetActive(false);
		}

		UITexture sprLordTexture = GetControl<UITexture>(string.Format("Texture_Portrait{0}", iRank));
		if (null != sprLordTexture)
		{
			sprLordTexture.gameObject.SetActive(false);
		}        

		UserProfile.ProfileImageManager manager = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage profileImage = new UserProfile.ProfileImage(profilePath, lordImage, null);
		// The callback captures this slot's sprite, texture and lordImage, so it updates the same
		// slot whenever it runs. An imageID of 0 or a null texture falls back to the sprite named
		// from lordImage; otherwise the returned texture is shown.
		manager.GetOtherProfileImage(profileImage, (UserProfile.ProfileImage profile) =>
		{
			if( profile.imageID == 0)
			{//기본 이미지
				if (null != sprLordImage)
				{
					sprLordImage.SetActive(true);
					sprLordImage.spriteName = UserProfile.Common.GetSmallImageName2(lordImage);
				}
			}
			else if(null == profile.profileTexutre)
			{
				if (null != sprLordImage)
				{
					sprLordImage.SetActive(true);
					sprLordImage.spriteName = UserProfile.Common.GetSmallImageName2(lordImage);
				}
			}
			else
			{
				if (null != sprLordTexture)
				{
					sprLordTexture.gameObject.SetActive(true);
					sprLordTexture.mainTexture = profile.profileTexutre;
				}
			} 
		});

	}

	/// <summary>
	/// 일간 순위 정보 초기화
	/// </summary>
	private void ClearRankDetail_Top3()
	{
		// Resets slots 1 to 3, so that when fewer than three entries arrive the unused slots show
		// the empty picture and blank labels instead of old data.
		for(int iCount=1; iCount<=3; iCount++)
		{
			var sprLordImage = GetControl<UISprite>(string.Format("Sprite_Portrait{0}", iCount));
			if (null != sprLordImage)
					sprLordImage.spriteName = "Empty_pic";

			var lbName = GetControl<UILabel>(string.Format("Label_UserName{0}", iCount));
			if (null != lbName)
					lbName.text = string.Empty;

			var lbPoint = GetControl<UILabel>(string.Format("Label_MyNum{0}", iCount));
			if (null != lbPoint)
					lbPoint.text = string.Empty;
		}
	}

	/// <summary>
	/// 정보 갱신
	/// </summary>
	private void UpdateRankGrid()
	{
		if(_bupdateRankGrid)
			return;
		_bupdateRankGrid = true;

		ClearRankDetail_Top3();
	
		var rankList		= NrTSingleton<RankManager>.Instance.GetDailyEventRankList((int)_dayCategory);

		List<object> rankDetailData = new List<object>();

		if(null != rankList)
		{
			// addIndex counts only non-null entries, so null entries use up no rank. Example:
			// entries A, null, B, C, D put A, B and C in slots 1 to 3 and D in the list as rank 4.
			int addIndex		= 0;
			for(int iCount = 0; iCount < rankList.Count; ++iCount)
			{
				if(null == rankList[iCount])
					continue;

				// TOP3 정보 셋팅
				if(addIndex < 3)
				{
					SetRankDetail_TOP3((addIndex + 1), 
									   rankList[iCount].ImageID, 
									   rankList[iCount].GuildNickName, 
									   rankList[iCount].Name, 
									   rankList[iCount].Value,
									   rankList[iCount].profilePath);
					addIndex = (addIndex + 1);
				}
				// 나머지 정보 List 등록
				else
				{
					// Entries after the third become list rows numbered from 4.
					rankDetailData.Add(new GridItem_EventRankDetailInfo(	(int)_dayCategory,
																		addIndex + 1,
																		addIndex + 1, 
																		rankList[iCount].ImageID,
																		rankList[iCount].GuildNickName,
																		rankList[iCount].Name, 
																		rankList[iCount].Value));
					addIndex = (addIndex + 1);
				}
			}
		}

		// ScrollGrid
		_gridRankDetailList.RemoveRange(0, _gridRankDetailList._dataManager._TotalDataCount);
		_gridRankDetailList.InsertRange(0, rankDetailData);

		// Jumps to the first row only when there is at least one.
		if (0 < _gridRankDetailList._dataManager._TotalDataCount)
			_gridRankDetailList.JumpOnTarget( 0, true, true );

		// The panel is updated and the scroll view reset so the rebuilt list is shown from its
		// start.
		var pPnael = GetGameObject(Components.ScrollView_NowRankingList).gameObject.GetComponent<UIPanel>();
		if( pPnael != null )
			pPnael.Update();
		var pScrollView = pPnael.gameObject.GetComponent<UIScrollViewEx>();
		pScrollView.ResetPosition();
	}

	/// <summary>
	/// 일간 보상 순위 정보
	/// </summary>
	private void UpdateRewardGrid_Daily()
	{
		if(_bupdateRewardGrid)
			return;
		// Any reward rebuild after a Refresh ends here once either reward builder has run.
		_bupdateRewardGrid = true;

		var rewardInfo = new List<object>();

		int mission = (int)_dayCategory;

		for (int i = 0; i < DailyEventRewardInfo.Length; ++i)
		{
			var info = DailyEventRewardInfo.Get(i);

			// A daily table row is used only when its Mission equals the category's integer value.
			if (info.Mission != mission)
				continue;

			List<PROTOCOL.COMMON.ITEM_INFO> tempReward = new List<PROTOCOL.COMMON.ITEM_INFO>();

			// Each key/value pair of a row's ranking reward becomes an ITEM_INFO, with the key as
			// ItemKind and the value as ItemNum.
			for (int cnt = 0; cnt < info.RankingRewardLength; ++cnt)
			{
				var reward_item = new PROTOCOL.COMMON.ITEM_INFO();
				reward_item.ItemKind = info.GetRankingReward(cnt).Key;
				reward_item.ItemNum = info.GetRankingReward(cnt).Value;

				tempReward.Add(reward_item);
			}

			// One grid row per matching table row, carrying its rank range from RankingMin to
			// RankingLimit and its items.
			rewardInfo.Add(new GridItem_DailyRankingRewardInfo(info.RankingMin, info.RankingLimit, tempReward));
		}

		// ScrollGrid
		_gridRewardList.RemoveRange(0, _gridRewardList._dataManager._TotalDataCount);
		_gridRewardList.InsertRange(0, rewardInfo);
		
		if (0 < _gridRewardList._dataManager._TotalDataCount)
			_gridRewardList.JumpOnTarget( 0, true, true );

		var pPnael = GetGameObject(Components.ScrollView_RewardList).gameObject.GetComponent<UIPanel>();
		if( pPnael != null )
			pPnael.Update();
		var pScrollView = pPnael.gameObject.GetComponent<UIScrollViewEx>();
		pScrollView.ResetPosition();
	}

	/// <summary>
	/// 주간 보상 순위 정보
	/// </summary>
	private void UpdateRewardGrid_Weekly()
	{
		if (_bupdateRewardGrid)
			return;
		_bupdateRewardGrid = true;

		var rewardInfo = new List<object>();

		// Unlike the daily builder, this uses every row of the weekly table with no category
		// filter.
		for (int i = 0; i < Datas.DailyEventWeekRewardInfo.Length; ++i)
		{
			var info = DailyEventWeekRewardInfo.Get(i);

			List<PROTOCOL.COMMON.ITEM_INFO> tempReward = new List<PROTOCOL.COMMON.ITEM_INFO>();

			for (int cnt = 0; cnt < info.RankingRewardLength; ++cnt)
			{
				var reward_item = new PROTOCOL.COMMON.ITEM_INFO();
				reward_item.ItemKind = info.GetRankingReward(cnt).Key;
				reward_item.ItemNum = info.GetRankingReward(cnt).Value;

				tempReward.Add(reward_item);
			}

			rewardInfo.Add(new GridItem_DailyRankingRewardInfo(info.RankingMin, info.RankingLimit, tempReward));
		}

		// ScrollGrid
		_gridRewardList.RemoveRange(0, _gridRewardList._dataManager._TotalDataCount);
		_gridRewardList.InsertRange(0, rewardInfo);

		if (0 < _gridRewardList._dataManager._TotalDataCount)
			_gridRewardList.JumpOnTarget(0, true, true);

		var pPnael = GetGameObject(Components.ScrollView_RewardList).gameObject.GetComponent<UIPanel>();
		if (pPnael != null)
			pPnael.Update();
		var pScrollView = pPnael.gameObject.GetComponent<UIScrollViewEx>();
		pScrollView.ResetPosition();
	}

	/// <summary>
	/// 히스토리 정보 갱신
	/// </summary>
	private void UpdateHistoryGrid()
	{
		if(_bupdateHistoryGrid)
			return;
		_bupdateHistoryGrid = true;

		var pPrevRankingHistoryList = NrTSingleton<RankManager>.Instance.GetPrevRankHistoryList((int)_dayCategory);
		// A null list returns with the flag still set, so the tab is not rebuilt until the next
		// Refresh.
		if (null == pPrevRankingHistoryList)
		{
			Debug.Log("rankHistoryList is null");
			return;
		}

		List<object> historys = new List<object>();

		int iIndex = 0;
		var enumHistoryList = pPrevRankingHistoryList._dicPrevRankInfos.GetEnumerator();
		// Numbers the non-null entries from 1 in the order the collection enumerates them; null
		// values are skipped without using up a number.
		while (enumHistoryList.MoveNext())
		{
			if( null == enumHistoryList.Current.Value)
				continue;

			++iIndex;
			var pHistory = enumHistoryList.Current.Value;
			historys.Add(  new GridItem_DailyEventRankingHistroyInfo(iIndex,pHistory));
		}

		// ScrollGrid
		_gridHistoryList.RemoveRange(0, _gridHistoryList._dataManager._TotalDataCount);
		_gridHistoryList.InsertRange(0, historys);

		// An empty result shows the popup text keyed UI_DAILY_EVENT_RANKING_CALCULATE and clears
		// the flag so the next selection of the tab tries again.
		if( _gridHistoryList._dataManager._TotalDataCount <= 0 )
		{
			PublicUIMethod.SetPopUpAlarmMsg( NTextManager.Instance.GetText("UI_DAILY_EVENT_RANKING_CALCULATE"));
			_bupdateHistoryGrid = false;
		}

		var pPnael = GetGameObject(Components.ScrollView_LastWeekList).gameObject.GetComponent<UIPanel>();
		if( pPnael != null )
			pPnael.Update();
		var pScrollView = pPnael.gameObject.GetComponent<UIScrollViewEx>();
		pScrollView.ResetPosition();
	}

	public static string GetText_Rank( int Rank )
	{
		return string.Format( NTextManager.Instance.GetText("UI_EVENT_RANK"), Rank );
	}

	/// <summary>
	/// Equal bounds collapse to the single-rank text: (5, 5) gives UI_EVENT_RANK with 5, while (4,
	/// 10) gives UI_EVENT_RANKS with 4 and 10.
	/// </summary>
	public static string GetText_Rank( int minRank, int maxRank )
	{
		if( minRank == maxRank )
			return string.Format( NTextManager.Instance.GetText("UI_EVENT_RANK"), minRank );
		return string.Format( NTextManager.Instance.GetText("UI_EVENT_RANKS"), minRank, maxRank );
	}

}
