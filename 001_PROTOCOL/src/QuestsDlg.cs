/*
 * Drives a quest dialog with three tabs (normal, daily and challenge), each listing quests in its
 * own InfinityGrid, plus a top resource bar, per-tab count badges and a daily reset countdown.
 * Open asks the server for the daily list, picks a starting tab from which quest lists have
 * completed entries, and starts a once-a-second countdown refresh that Close cancels. The shared
 * _mode field records the tab being shown. The server acknowledgement handlers use it to decide
 * whether to rebuild a grid, and GetInfinityGrid uses it to choose which grid to return. Every
 * Set* builder refills its grid by inserting at index 0, so the normal grid must be emptied first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ScrollGrid;
using PROTOCOL;
using UnityEngine;
using DEFINE;
using Datas;
using ValtaNix;

public class QuestsDlg : UIForm
{
	private ScrollGrid.InfinityGrid			_questGrid;
	private ScrollGrid.InfinityGrid			_dailyGrid;
	private ScrollGrid.InfinityGrid			_challengeGrid;
	
	/// <summary>
	/// Set by the Click_* handlers and again by SetQuest, SetDaily and SetChallenge. The Ack*
	/// handlers only rebuild a grid when this matches their tab.
	/// </summary>
	private QuestsDlg.QuestMode						_mode;
	/// <summary>
	/// Short input lock: the Lock setter restarts _lockTime, UIUpdate releases it after more than
	/// one second, and each reward Ack clears it at once.
	/// </summary>
	private bool							_lock = false;
	private float							_lockTime = 0;

	/// <summary>
	/// While true, Click_Menu1 and Click_Menu2 do nothing; PlayAnimation clears it one frame after
	/// a tab change.
	/// </summary>
	private bool							_aniLock = false;
	/// <summary>
	/// Two slots called by Click_Menu1 (index 0) and Click_Menu2 (index 1), each only when not
	/// null.
	/// </summary>
	private EventDelegate.Callback[]		_callback_menu = new EventDelegate.Callback[2];
	/// <summary>
	/// Pooled effect on the gold box sprite: acquired in Open only while null, so reopening does
	/// not stack copies, and returned to the pool in Close_End.
	/// </summary>
	private GameObject						_goldBoxEffect;

	private TopResourceBar					_topResourceBar;

	private UITweener						_twButtonMenu1;
	private UITweener						_twButtonMenu2;

	private UILabel							_lblCloseTime = null;

	private DailyPointSlider				_dailyPointSlider;
	
	public enum QuestMode
	{
		NORMAL,
		DAILY,
		CHALLENGE,
		END,
	}

	/// <summary>
	/// Members count up from 0, so inserting one shifts the value of every member after it.
	/// </summary>
	public enum Components
	{
		Button_Return = 0,
		Btn_Tab1,
		Tab1_On,
		Tab1_Off,
		Btn_Tab2,
		Tab2_On,
		Tab2_Off,
		Btn_Tab3,
		Tab3_On,
		Tab3_Off,
		Quest,
		Daily,
		Challenge,
		Resource_Food,
		Resource_Iron,
		Resource_Oil,
		Resource_Silver,
		Resource_Gold,
		Button_ResourceFood,
		Button_ResourceIron,
		Button_ResourceOil,
		Button_ResourceSilver,
		Button_Gold,
		Label_Food,
		Label_Iron,
		Label_Oil,
		Label_Silver,
		Label_Cash,
		Grid_Quest,
		Grid_Daily,
		Grid_Challengelist,
		Sprite_SubtitleBar,
		Sprite_Questbook,
		Sprite_Darkback1,
		Sprite_SubtitleBar2,
		Sprite_Dailybook,
		Sprite_Darkback2,
		Sprite_Goldbox,
		Tab1_Number,
		Tab2_Number,
		Tab3_Number,
		Label_Tab1_Number,
		Label_Tab2_Number,
		Label_Tab3_Number,
		Notice_Right_NumChallenge,
		Label_Notice_Right_NumQuest3,
		Label_Notice_Right_NumChallenge,
		Ani_Button_Menu1,
		Ani_Button_Menu2,		
		Label_Close_Time,
		PointTab,
	};

	/// <summary>
	/// Setting true restarts the one-second timer that UIUpdate counts; setting false leaves the
	/// timer as it is.
	/// </summary>
	public bool Lock
	{
		get { return _lock; }
		set
		{
			_lock = value;
			if (_lock)
				_lockTime = 0;
		}
	}

	/// <summary>
	/// Paired with OnDisable so the resource-change handler is registered only while the dialog is
	/// enabled and is not added twice.
	/// </summary>
	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_questGrid = GetControl<InfinityGrid>(Components.Grid_Quest);
		_dailyGrid = GetControl<InfinityGrid>(Components.Grid_Daily);
		_challengeGrid = GetControl<InfinityGrid>(Components.Grid_Challengelist);

		_twButtonMenu1	= GetControl<UITweener>(Components.Ani_Button_Menu1);
		_twButtonMenu2	= GetControl<UITweener>(Components.Ani_Button_Menu2);

		_lblCloseTime		= GetControl<UILabel>(Components.Label_Close_Time);

		// PointTab is optional; without it _dailyPointSlider stays null, and UpdateDailyPoint and
		// DailyPointRewarded skip the slider.
		GameObject pointTab = GetGameObject(Components.PointTab);
		if(null != pointTab)
		{
			_dailyPointSlider = pointTab.SetComponent<DailyPointSlider>();
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return,	new EventDelegate.Callback(Click_Return));
		// Tab buttons use the Switch* handlers, which leave _mode to be set inside SetQuest,
		// SetDaily or SetChallenge.
		BindEvent<UIButton>(Components.Btn_Tab1,	new EventDelegate.Callback(SwitchQuest));
		BindEvent<UIButton>(Components.Btn_Tab2,		new EventDelegate.Callback(SwitchDaily));
		BindEvent<UIButton>(Components.Btn_Tab3,	new EventDelegate.Callback(SwitchMission));

		BindEvent<UIButton>(Components.Button_ResourceFood, new EventDelegate.Callback(OnClick_ResourceFood));
		BindEvent<UIButton>(Components.Button_ResourceIron, new EventDelegate.Callback(OnClick_ResourceIron));
		BindEvent<UIButton>(Components.Button_ResourceOil, new EventDelegate.Callback(OnClick_ResourceOil));
		BindEvent<UIButton>(Components.Button_ResourceSilver, new EventDelegate.Callback(OnClick_ResourceSilver));

		BindEvent<UIButton>(Components.Button_Gold, new EventDelegate.Callback(OnClick_GoldBox));

		// Reuses a TopResourceBar already on the object and adds one only when none exists, so
		// rebinding does not stack components.
		_topResourceBar = gameObject.GetComponent<TopResourceBar>();
		if (_topResourceBar == null)
			_topResourceBar = gameObject.AddComponent<TopResourceBar>();
		_topResourceBar.Init(gameObject);
	}
	
	public override void Init()
	{
		base.Init();
		
		// Grid item templates are prepared here, so Init must run before any Select* or Set* call
		// fills a grid.
		InitGrid();
		
		GetGameObject(Components.Btn_Tab1).SetActive(true);
		GetGameObject(Components.Btn_Tab2).SetActive(true);
		GetGameObject(Components.Btn_Tab3).SetActive(true);
	}
	
	public override void Open()
	{
		// The request goes out before the dialog opens; its reply reaches AckDailyQuestList, which
		// rebuilds the daily grid only if the daily tab is active by then.
		Send_Server_Daily_List_Get_Req();

		base.Open();

		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		if(null == _goldBoxEffect)
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.QuestUiGold, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject, false, -1);
		
		UpdateResource();
		
		// With select false this only lights the first tab and hides all three panels; the chosen
		// callback below fills the real tab.
		SelectQuest(false, true);
		
		SetActive(Components.Tab1_On,		false);
		SetActive(Components.Tab2_On,		false);
		SetActive(Components.Tab3_On,	false);
		
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_open_marigoldquest", AudioManager.ePlayType.FORCE);

		EventDelegate.Callback callback = null;

		// Starting tab priority: completed normal quests, then completed daily, then completed
		// challenge, then a pending daily reward box (which opens the daily tab), else the normal
		// tab. For example, with no completed normal quests and one completed challenge quest, the
		// challenge tab opens.
		if (NrTSingleton<QuestManager>.Instance.HasNormalCompletedQuest())
			callback = Click_Quest;
		else if (NrTSingleton<QuestManager>.Instance.HasCompletedDailyQuest())
			callback = Click_Daily;
		else if (NrTSingleton<QuestManager>.Instance.HasCompletedChallengeQuest())
			callback = Click_Challenge;
		else if (NrTSingleton<QuestManager>.Instance.HasDailyRewardBox())
			callback = Click_Daily;
		else
			callback = Click_Quest;

		callback();

		// 시간 갱신.
		InvokeRepeating("SetLeftTime", 0, 1.0f);

		//하이드 퀘스트 보정중 일반 퀘스트는 시크릿 퀘스트 카운트만큼 빼도록 수정
		SetShowingCountStr(QuestMode.NORMAL, NrTSingleton<QuestManager>.Instance.NormalQuestList.CompleteCount() - NrTSingleton<QuestManager>.Instance.NormalQuestList.HiddenCount());
		// The daily badge adds pending reward boxes to completed daily quests.
		SetShowingCountStr(QuestMode.DAILY, NrTSingleton<QuestManager>.Instance.DailyQuestList.CompleteCount() + NrTSingleton<QuestManager>.Instance.DailyRewardBoxCount());
		SetShowingCountStr(QuestMode.CHALLENGE, NrTSingleton<QuestManager>.Instance.ChallengeQuestList.CompleteCount());
	}
	
	public override void Close()
	{
		base.Close();

		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		// The quest manager's callback runs after the main UI has been restored.
		if (NrTSingleton<QuestManager>.Instance.QuestCallback != null)
			NrTSingleton<QuestManager>.Instance.QuestCallback();

		// Cancels every Invoke on this component, including the SetLeftTime repeat started in
		// Open.
		CancelInvoke();
	}
	
	public override void Close_End()
	{
		// Returns the gold box effect to the pool before base teardown and nulls it so the next
		// Open acquires a fresh one.
		if(null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.QuestUiGold, _goldBoxEffect);
			_goldBoxEffect = null;
		}
		
		base.Close_End();
	}

	public override void UIUpdate()
	{
		// Frame-time counter: with about 60 frames of 0.016s each, _lockTime passes 1 after the
		// 63rd frame and the lock clears.
		if (_lock)
		{
			_lockTime += Time.deltaTime;
			if (_lockTime > 1f)
			{
				_lock = false;
				_lockTime = 0;
			}
		}
	}

	/// <summary>
	/// Only refreshes while the normal tab is shown. It clears all three grids, and reorder false
	/// keeps the scroll position.
	/// </summary>
	public void UpdateQuestData()
	{
		if(QuestMode.NORMAL != _mode)
			return;

		ClearGrid();
		SetQuest(false);
	}

	public void AckQuestRewarded(int questKind)
	{
		// Lock and resources are updated whatever tab is shown; the grid is rebuilt, and scrolled
		// to the top, only on the normal tab.
		Lock = false;
		
		UpdateResource();
		
		if(QuestMode.NORMAL != _mode)
			return;

		ClearQuestGrid();
		SetQuest(true);
	}
	
	public void AckDailyQuestRewarded(int questKind)
	{
		Lock = false;
		
		UpdateResource();
		if (_mode == QuestMode.DAILY)
		{
			ClearDailyGrid();
			SetDaily(true);
		}
	}

	/// <summary>
	/// Reply to the daily list request sent in Open. It is ignored unless the daily tab is active,
	/// and then it rebuilds that tab.
	/// </summary>
	public void AckDailyQuestList()
	{
		if(_mode != QuestMode.DAILY)
			return;

		SelectDaily(true, true);

		StartCoroutine(PlayAnimation("MarigoldDlg_Click"));
	}
	
	public void AckChallengeQuestRewarded(int questKind)
	{
		Lock = false;
		
		UpdateResource();
		
		if(_mode != QuestMode.CHALLENGE)
			return;

		ClearChallengeGrid();
		SetChallenge(true);
	}

	/// <summary>
	/// The slider is told which level was rewarded before SetDaily rebuilds the list, and SetDaily
	/// then refreshes the slider again through UpdateDailyPoint.
	/// </summary>
	public void DailyPointRewarded(byte level)
	{
		if(_mode != QuestMode.DAILY)
			return;

		if(_dailyPointSlider != null)
			_dailyPointSlider.Rewarded(level);

		SetDaily(true);
	}

	/// <summary>
	/// Returns the grid for the current mode, or null for any other value such as END.
	/// </summary>
	public override InfinityGrid GetInfinityGrid()
	{
		switch (_mode)
		{
			case QuestMode.NORMAL:		return _questGrid;
			case QuestMode.DAILY:		return _dailyGrid;
			case QuestMode.CHALLENGE:	return _challengeGrid;
		}
		return null;
	}

	//-------------------------------------------------------------------------------------------------------
	// click
	//-------------------------------------------------------------------------------------------------------

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// Click_* handlers set _mode before selecting; Open calls one of them to choose its starting
	/// tab.
	/// </summary>
	private void Click_Daily()
	{
		_mode = QuestMode.DAILY;
		SelectDaily(true, true);


		StartCoroutine(PlayAnimation("MarigoldDlg_Click"));
	}

	private void Click_Quest()
	{
		_mode = QuestMode.NORMAL;
		SelectQuest(true, true);

		StartCoroutine(PlayAnimation("MarigoldDlg_Click"));
	}
	
	private void Click_Challenge()
	{
		_mode = QuestMode.CHALLENGE;
		SelectChallenge(true, true);


		StartCoroutine(PlayAnimation("MarigoldDlg_Click"));
	}
	
	/// <summary>
	/// Same as Click_Quest except _mode is set later, inside SetQuest.
	/// </summary>
	private void SwitchQuest()
	{
		SelectQuest(true, true);


		StartCoroutine(PlayAnimation("MarigoldDlg_Click"));
	}
	
	private void SwitchDaily()
	{
		SelectDaily(true, true);


		StartCoroutine(PlayAnimation("MarigoldDlg_Click"));
	}
	
	private void SwitchMission()
	{
		SelectChallenge(true, true);


		StartCoroutine(PlayAnimation("MarigoldDlg_Click"));
	}

	#region
	private void Click_Menu1()
	{
		// Ignored while _aniLock is set, so no click sound plays either.
		if (_aniLock == true) return;

		// sound
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		if (_callback_menu[0] != null)
			_callback_menu[0]();
	}

	private void Click_Menu2()
	{
		if (_aniLock == true) return;

		// sound
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		
		if (_callback_menu[1] != null)
			_callback_menu[1]();
	}
	#endregion
	//-------------------------------------------------------------------------------------------------------
	//-------------------------------------------------------------------------------------------------------
	//-------------------------------------------------------------------------------------------------------

	#region  uigrid control
	private void InitGrid()
	{
		InitQuestGrid();
		InitDailyGrid();
		InitChallengeGrid();
	}
	
	private void InitQuestGrid()
	{
		// The template is renamed, given its row component and hidden before Init, so rows cloned
		// from it start inactive.
		_questGrid._serializeInfo.item.name = "GridItem_Quest";
		_questGrid._serializeInfo.item.AddComponent<GridItem_Quest>();
		_questGrid._serializeInfo.item.SetActive(false);

		List<object> gridItems = new List<object>();
		gridItems.Add(GetGameObject(Components.Grid_Quest));
		_questGrid.Init(gridItems, _questGrid._serializeInfo.item);
	}
	
	private void InitDailyGrid()
	{
		_dailyGrid._serializeInfo.item.name = "GridItem_DailyQuest";
		_dailyGrid._serializeInfo.item.AddComponent<GridItem_DailyQuest>();
		_dailyGrid._serializeInfo.item.SetActive(false);
		
		List<object> gridItems = new List<object>();
		_dailyGrid.Init(gridItems, _dailyGrid._serializeInfo.item);
	}
	
	private void InitChallengeGrid()
	{
		_challengeGrid._serializeInfo.item.name = "GridItem_ChallengeQuest";
		_challengeGrid._serializeInfo.item.AddComponent<GridItem_ChallengeQuest>();
		_challengeGrid._serializeInfo.item.SetActive(false);

		List<object> gridItems = new List<object>();
		_challengeGrid.Init(gridItems, _challengeGrid._serializeInfo.item);
	}
	
	/// <summary>
	/// select false only switches the tab highlight and hides the panels without touching grid
	/// data; select true also clears every grid and refills this one.
	/// </summary>
	private void SelectQuest(bool select, bool reorder)
	{
		SetActive(Components.Tab1_On,	true);
		SetActive(Components.Tab2_On,	false);
		SetActive(Components.Tab3_On,	false);
		GetGameObject(Components.Quest)		.SetActive(select);
		GetGameObject(Components.Daily)		.SetActive(false);
		GetGameObject(Components.Challenge)	.SetActive(false);

		if (select)
		{
			ClearGrid();
			SetQuest(reorder);
		}
	}
	
	private void SelectDaily(bool select, bool reorder)
	{
		SetActive(Components.Tab1_On,	false);
		SetActive(Components.Tab2_On,	true);
		SetActive(Components.Tab3_On,	false);
		GetGameObject(Components.Quest)			.SetActive(false);
		GetGameObject(Components.Challenge)		.SetActive(false);
		GetGameObject(Components.Daily)			.SetActive(select);
		
		if (select)
		{
			ClearGrid();
			SetDaily(reorder);
		}
	}
	
	private void SelectChallenge(bool select, bool reorder)
	{
		SetActive(Components.Tab1_On,	false);
		SetActive(Components.Tab2_On,	false);
		SetActive(Components.Tab3_On,	true);
		GetGameObject(Components.Quest)		.SetActive(false);
		GetGameObject(Components.Daily)		.SetActive(false);
		GetGameObject(Components.Challenge)	.SetActive(select);
		
		if (select)
		{
			ClearGrid();
			SetChallenge(reorder);
		}
	}
	
	/// <summary>
	/// Does not clear the grid itself; every caller clears it first, because rows are inserted at
	/// index 0.
	/// </summary>
	private void SetQuest(bool reorder)
	{
		_mode = QuestMode.NORMAL;
		
		int nums = 0;

		IEnumerator<IQuest> iter = NrTSingleton<QuestManager>.Instance.GetQuestEnum(QuestList.QuestCompleteType.COMPLETED);
		List<object> gridItems = new List<object>();
		// nums counts accepted rows only, so skipped quests do not use up the cap on completed
		// quests.
		while (iter.MoveNext() && nums < ConstInfo.MarygoldRewardQuestCount)
		{
			Datas.QuestInfoData questInfo = Datas.QuestInfo.Find(iter.Current.Kind);
			// Quests without info data or with ValidSwitch of 2 or more are left out.
			if (questInfo == null || questInfo.ValidSwitch >= 2)
				continue;

			// Completed quests are checked against GetCastleLevel, while processing quests below
			// are checked against GetBuildLevelFromKind(1).
			if (questInfo.CastleLevel > NrTSingleton<Territory>.Instance.GetCastleLevel())
				continue;

			gridItems.Add(new GridItem_QuestInfo(iter.Current));
			nums ++;
		}
		
		iter = NrTSingleton<QuestManager>.Instance.GetQuestEnum(QuestList.QuestCompleteType.PROCESSING);
		int buildLevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1);
		// nums carries over from the completed loop, so this cap limits the total number of rows.
		// For example, with caps of 5 and 10 and 5 completed rows added, at most 5 processing rows
		// follow.
		while (iter.MoveNext() && nums < ConstInfo.MarygoldProgressQuestCount)
		{
			Datas.QuestInfoData questInfo = Datas.QuestInfo.Find(iter.Current.Kind);
			if (questInfo == null || questInfo.ValidSwitch >= 2)
				continue;

			if (buildLevel >= questInfo.CastleLevel)
			{
				gridItems.Add(new GridItem_QuestInfo(iter.Current));
				nums ++;
			}
		}
		
		// Sorts by CompleteType ascending, then RecommandLevel ascending. List.Sort is not stable,
		// so rows that tie may swap places.
		gridItems.Sort(delegate(object s1, object s2)
		{
			GridItem_QuestInfo gridItemA = s1 as GridItem_QuestInfo;
			GridItem_QuestInfo gridItemB = s2 as GridItem_QuestInfo;
			
			if (gridItemA.Quest.CompleteType > gridItemB.Quest.CompleteType)
				return 1;
			else if (gridItemA.Quest.CompleteType < gridItemB.Quest.CompleteType)
				return -1;

			if (gridItemA.Quest.RecommandLevel > gridItemB.Quest.RecommandLevel)
				return 1;
			else if (gridItemA.Quest.RecommandLevel < gridItemB.Quest.RecommandLevel)
				return -1;
			
			return 0;
		});
		
		_questGrid.InsertRange(0, gridItems);
		
		if (reorder == true)
			_questGrid.JumpOnTarget(0);

		//하이드 퀘스트 보정중 일반 퀘스트는 시크릿 퀘스트 카운트만큼 빼도록 수정
		SetShowingCountStr(QuestMode.NORMAL, NrTSingleton<QuestManager>.Instance.NormalQuestList.CompleteCount() - NrTSingleton<QuestManager>.Instance.NormalQuestList.HiddenCount());
	}

	/// <summary>
	/// Rows are ordered completed, then processing, then rewarded, with no sort. Only processing
	/// quests are filtered, by the castle level their info gives for the quest's RewardLevel.
	/// </summary>
	private void SetDaily(bool reorder)
	{
		_mode  = QuestMode.DAILY;

		// Empties the grid itself, so it is safe to call without clearing first, as
		// DailyPointRewarded does.
		_dailyGrid.Clear();

		IEnumerator<IQuest> iter = NrTSingleton<QuestManager>.Instance.GetDailyQuestEnum(QuestList.QuestCompleteType.COMPLETED);
		List<object> gridItems   = new List<object>();
		while (iter.MoveNext())
			gridItems.Add(new GridItem_QuestInfo(iter.Current));

		iter = NrTSingleton<QuestManager>.Instance.GetDailyQuestEnum(QuestList.QuestCompleteType.PROCESSING);
		while (iter.MoveNext())
		{
			var dailyQuest = iter.Current as DailyQuest;
			var dqInfo     = QuestDailyInfo.Find(iter.Current.Kind);
			if (dailyQuest != null && dqInfo != null && (dqInfo.GetCastleLevel(dailyQuest.RewardLevel) <= NrTSingleton<Territory>.Instance.GetCastleLevel()))
				gridItems.Add(new GridItem_QuestInfo(iter.Current));
		}
		iter = NrTSingleton<QuestManager>.Instance.GetDailyQuestEnum(QuestList.QuestCompleteType.REWARDED);
		while (iter.MoveNext())
			gridItems.Add(new GridItem_QuestInfo(iter.Current));

		_dailyGrid.InsertRange(0, gridItems);
		
		if (reorder == true)
			_dailyGrid.JumpOnTarget(0);

		SetShowingCountStr(QuestMode.DAILY, NrTSingleton<QuestManager>.Instance.DailyQuestList.CompleteCount() + NrTSingleton<QuestManager>.Instance.DailyRewardBoxCount());

		// Refreshes the countdown label and the point slider along with the list.
		SetLeftTime();


		UpdateDailyPoint();

	}

	/// <summary>
	/// Rows are ordered completed, then processing, then rewarded, unfiltered and unsorted.
	/// </summary>
	private void SetChallenge(bool reorder)
	{
		_challengeGrid.Clear();

		_mode = QuestMode.CHALLENGE;

		IEnumerator<IQuest> iter = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.COMPLETED);
		List<object> gridItems = new List<object>();
		while (iter.MoveNext()) 
			gridItems.Add(new GridItem_ChallengeQuestInfo(iter.Current)); 

		iter = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.PROCESSING);
		while (iter.MoveNext()) 
			gridItems.Add(new GridItem_ChallengeQuestInfo(iter.Current)); 

		iter = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.REWARDED);
		while (iter.MoveNext()) 
			gridItems.Add(new GridItem_ChallengeQuestInfo(iter.Current)); 

		_challengeGrid.InsertRange(0, gridItems);
		
		if (reorder == true)
			_challengeGrid.JumpOnTarget(0);

		SetShowingCountStr(QuestMode.CHALLENGE, NrTSingleton<QuestManager>.Instance.ChallengeQuestList.CompleteCount());
	}

	private void ClearGrid()
	{
		ClearQuestGrid();
		ClearDailyGrid();
		ClearChallengeGrid();
	}
	
	private void ClearQuestGrid()
	{
		// Removes every row from index 0 through the grid's total data count.
		_questGrid.RemoveRange(0, _questGrid._dataManager._TotalDataCount);
	}
	
	private void ClearDailyGrid()
	{
		_dailyGrid.RemoveRange(0, _dailyGrid._dataManager._TotalDataCount);
	}
	
	private void ClearChallengeGrid()
	{
		_challengeGrid.RemoveRange(0, _challengeGrid._dataManager._TotalDataCount);
	}
	#endregion

	private void UpdateResource()
	{
		_topResourceBar.UpdateResource();
	}

	/// <summary>
	/// Waits one frame before clearing _aniLock and running the optional callback.
	/// </summary>
	private IEnumerator PlayAnimation(string name, EventDelegate.Callback callback = null)
	{
		yield return null;

		_aniLock = false;

		if (callback != null)
			callback();
	}

	private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		_topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
	}

	private void PlayTweenAnimation(UITweener tw)
	{
		// A null tween is ignored; otherwise it is played forward, rewound to its start and
		// enabled.
		if (null == tw)
			return;
		
		tw.PlayForward();
		tw.ResetToBeginning();
		tw.enabled = true;
	}

	private void SetLeftTime()
	{
		// Seconds left until the next multiple of 86400 after the UTC value. For example, 90000
		// gives nextday 2, overtime 172800 and lefttime 82800. A value of exactly 86400 gives a
		// full 86400, so the result is never 0.
		long dueday = PublicMethod.GetDueDay_UTC();
		long nextday = (dueday / 86400) + 1;
		long overtime = nextday * 86400;
		long lefttime = overtime - dueday;
		if (_lblCloseTime != null)
		{

			//서버로부터 받는 시간이 UTC기준으로 갱신되므로 UTC갱신 기준으로 시간을 계산한다.
			//UTC현재시간 - UTC로 보정된 갱신시간  = 현재시간        
			_lblCloseTime.text = string.Format(NTextManager.Instance.GetText("UI_QUEST_DAILY_RESET_TIME"), PublicMethod.TimeToString(lefttime));
		}
	}

	/// <summary>
	/// Badge text: above 99 shows "99+", 1 to 99 shows the number, and 0 or less hides the badge. A
	/// negative normal count, after hidden quests are subtracted, also hides it. Modes other than
	/// the three tabs change nothing.
	/// </summary>
	void SetShowingCountStr(QuestMode mode, int count)
	{
		string strCount = string.Empty;
		if (count > 99)
			strCount = "99+";
		else if(count > 0)
			strCount = string.Format("{0}",count);

		switch (mode)
		{
			case QuestMode.NORMAL:
				SetActive(Components.Tab1_Number, (count > 0));
				SetText(Components.Label_Tab1_Number, strCount);
				break;
			case QuestMode.DAILY:
				SetActive(Components.Tab2_Number, (count > 0));
				SetText(Components.Label_Tab2_Number, strCount);
				break;
			case QuestMode.CHALLENGE:
				SetActive(Components.Tab3_Number, (count > 0));
				SetText(Components.Label_Tab3_Number, strCount);
				break;
		}
	}

	#region On Click Resource
	/// <summary>
	/// Each resource button opens the purchase dialog for its resource, passing 0.
	/// </summary>
	private void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood(0);
	}

	private void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil(0);
	}

	private void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron(0);
	}

	private void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver(0);
	}

	private void OnClick_GoldBox()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// Plays the click sound and requests the gold shop list, tagged with the gold button entry
		// route.
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}
	#endregion

	private void Send_Server_Daily_List_Get_Req()
	{
		// Sends an empty-bodied daily list request, registering GS_QUEST_DAILY_LIST_GET_ACK as the
		// expected reply.
		global::FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_QUEST_DAILY_LIST_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_DAILY_LIST_GET_REQ
						   , PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_DAILY_LIST_GET_ACK
						   , () =>
						   {
							   PROTOCOL.FLATBUFFERS.GS_QUEST_DAILY_LIST_GET_REQ.StartGS_QUEST_DAILY_LIST_GET_REQ(global::FlatBuffers.NFlatBufferBuilder.FBB);
							   return PROTOCOL.FLATBUFFERS.GS_QUEST_DAILY_LIST_GET_REQ.EndGS_QUEST_DAILY_LIST_GET_REQ(global::FlatBuffers.NFlatBufferBuilder.FBB);
						   }
						   , false);
	}

	/// <summary>
	/// Does nothing when no PointTab slider was bound.
	/// </summary>
	public void UpdateDailyPoint()
	{
		if (_dailyPointSlider != null)
		{
			_dailyPointSlider.OnUpdate();
		}
	}

	/// <summary>
	/// Shown in the Unity inspector's context menu for this component; it sends an empty-bodied GM
	/// daily quest request.
	/// </summary>
	[ContextMenu("Tomorrow")]
	public void Tomorrow()
	{
		global::FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GM_DAILY_QUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GM_DAILY_QUEST_REQ
						   , PROTOCOL.GAME.ID.ePACKET_ID.GS_GM_DAILY_QUEST_ACK
						   , () =>
						   {
							   PROTOCOL.FLATBUFFERS.GS_GM_DAILY_QUEST_REQ.StartGS_GM_DAILY_QUEST_REQ(global::FlatBuffers.NFlatBufferBuilder.FBB);
							   return PROTOCOL.FLATBUFFERS.GS_GM_DAILY_QUEST_REQ.EndGS_GM_DAILY_QUEST_REQ(global::FlatBuffers.NFlatBufferBuilder.FBB);
						   }
						   , false);
	}
}
