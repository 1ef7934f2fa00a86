/// <summary>
/// Shows first-kill quests in a scrolling grid with two tabs: monster quests (MISSION) and empire
/// quests (KING). Init sets up the infinite grid with a hidden GridItem_FirstKillList template and
/// no rows, and BindUIControls and BindUIEvents wire up the tab sprites, labels and buttons. Open
/// rebuilds the grid for the current tab, refreshes the territory/carrier search choice, and
/// subscribes to Territory's carrier-deploy callback so that choice follows deploy changes; Close
/// removes that subscription. The chosen search origin is stored in User.FindMonsterFromTerritory,
/// and carrier can only be chosen while the carrier is forward-deployed and not moving.
/// </summary>
public class FirstKillListDlg : UIForm
{
	public enum KindTab
	{
		Monster = 0,
		Ai = 1,
		Max = 2
	}
	public enum Components : int
	{
		Tap_Button01,
		Tap_Button02,
		Button_Return,
		Sprite_Tab_01_On,
		Sprite_Tab_02_On,
		Sprite_Tab_01_Off,
		Sprite_Tab_02_Off,
		Grid_KillList,
		ScrollView_KillList,
		Label_Name_Territory,
		Sprite_Bar_choice_Territory,
		Button_Territory,
		Label_Name_Carrier,
		Sprite_Bar_choice_Carrier,
		Button_Carrier,
	}

	public enum Find_From : int
	{
		Territory = 1,
		Carrier = 2
	}

	public enum Target_Type
	{
		MONSTER,
		EMPIRE,
		SUMMON_EMPIRE,
	}

	public const int MONSTER_KILL_QUEST_KIND = 10001;
	public const int EMPIRE_KILL_QUEST_KIND = 11001;
	public const int SUMMON_EMPIRE_KILL_QUEST_KIND = 40001;
	/// <summary>
	/// Each tab scans quest kinds in the half-open range [base, base + 100), for example 10001
	/// through 10100 for monsters.
	/// </summary>
	public const int KIND_CHECK_RANGE = 100; //다음번여러개 퀘스트가 들어갈경우를 대비

	KindTab _eKindTab;

	ScrollGrid.InfinityGrid _gridFirstKillList;

	/// <summary>
	/// Indexed by KindTab. BindUIControls fills these by offset, so the _01 and _02 tab sprites
	/// must stay consecutive in Components.
	/// </summary>
	UnityEngine.GameObject[] _TabOn = new UnityEngine.GameObject[(int)KindTab.Max];
	UnityEngine.GameObject[] _TabOff = new UnityEngine.GameObject[(int)KindTab.Max];

	/// <summary>
	/// Starts as MISSION, so the first Open lists monster quests.
	/// </summary>
	private DEFINE.GameDefine.eMONSTER_FIND_TYPE _eTabType = DEFINE.GameDefine.eMONSTER_FIND_TYPE.MISSION;

	private UIPanel _panel;
	private UILabel _text_territory;
	private UILabel _text_carrier;
	private UIButton _btn_territory;
	private UIButton _btn_carrier;

	private UnityEngine.Color _activecolor = new UnityEngine.Color(1f, 1f, 1f);
	private UnityEngine.Color _inactivecolor = new UnityEngine.Color(0.5f, 0.5f, 0.5f);

	public override void Open()
	{
		base.Open();
		Update_Grid(_eTabType);
		UpdateCheckBox();

		// Subscribes unless the callback field already equals this single handler, so reopening
		// does not normally add the handler twice.
		if (NrTSingleton<Territory>.Instance._OnChangeCarrierDeploy != new Territory.CarrierForwardDeployCallback(CallbackCarrierDeploy))
		{
			NrTSingleton<Territory>.Instance._OnChangeCarrierDeploy += CallbackCarrierDeploy;
		}
	}

	public void CallbackCarrierDeploy()
	{
		UpdateCheckBox();
	}

	public override void Close()
	{
		base.Close();

		// Stops deploy changes from refreshing a closed dialog. In C#, removing a handler that is
		// not subscribed has no effect.
		NrTSingleton<Territory>.Instance._OnChangeCarrierDeploy -= CallbackCarrierDeploy;
	}

	public override void Init()
	{
		base.Init();
		_panel = GetControl<UIPanel>(Components.ScrollView_KillList);
		_panel.Update();

		_gridFirstKillList = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_KillList);
		System.Collections.Generic.List<object> rows = new System.Collections.Generic.List<object>();

		// The template is renamed, given the row component and hidden before the grid takes it.
		// The grid starts with no rows, and Update_Grid fills it on Open.
		_gridFirstKillList._serializeInfo.item.name = "GridItem_FirstKillList";
		_gridFirstKillList._serializeInfo.item.AddComponent<GridItem_FirstKillList>();
		_gridFirstKillList._serializeInfo.item.SetActive(false);
		_gridFirstKillList.Init(rows, _gridFirstKillList._serializeInfo.item);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		for (int i = 0; i < (int)KindTab.Max; i++)
		{
			// The tab index is added to the _01 member, so i = 1 gives Sprite_Tab_02_On and
			// Sprite_Tab_02_Off.
			_TabOn[i] = GetGameObject((Components)((int)Components.Sprite_Tab_01_On + i));
			_TabOff[i] = GetGameObject((Components)((int)Components.Sprite_Tab_01_Off + i));
		}

		_text_territory = GetControl<UILabel>(Components.Label_Name_Territory);
		_text_carrier = GetControl<UILabel>(Components.Label_Name_Carrier);
		_btn_territory = GetControl<UIButton>(Components.Button_Territory);
		_btn_carrier = GetControl<UIButton>(Components.Button_Carrier);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Tap_Button01, OnClick_Monster);
		BindEvent<UIButton>(Components.Tap_Button02, OnClick_Empire);
		BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
		BindEvent<UIButton>(Components.Button_Territory, OnClick_CheckBox_Territory);
		BindEvent<UIButton>(Components.Button_Carrier, OnClick_CheckBox_Carrier);
	}

	private void UpdateCheckBox()
	{
		bool bDontFindMonsterExceptTerritory = false;
		bool checkTerritory = NrTSingleton<User>.Instance.FindMonsterFromTerritory;

		// True only while the carrier is forward-deployed and stationary, which is the one state
		// in which carrier can be chosen.
		bDontFindMonsterExceptTerritory = NrTSingleton<Territory>.Instance.IsForwardDeploying() && !NrTSingleton<Territory>.Instance.IsForwardMoving();

		if (!bDontFindMonsterExceptTerritory) // 토쟁지에서만 출격or출격중에 토쟁지에서 찾는게 강제된다
		{
			// This only changes what is displayed; the saved preference in User is left as it was.
			checkTerritory = true;
		}

		if (checkTerritory)
		{
			SetActive(Components.Sprite_Bar_choice_Territory, true);
			SetActive(Components.Sprite_Bar_choice_Carrier, false);
		}
		else
		{
			SetActive(Components.Sprite_Bar_choice_Territory, false);
			SetActive(Components.Sprite_Bar_choice_Carrier, true);
		}

		// The carrier label is greyed out whenever carrier cannot be selected.
		if (bDontFindMonsterExceptTerritory)
		{
			_text_carrier.color = _activecolor;
		}
		else
		{
			_text_carrier.color = _inactivecolor;
		}
	}

	/// <summary>
	/// Unlike UpdateCheckBox, this also saves the choice to User, so it is called only from the
	/// click handlers.
	/// </summary>
	private void SetCheck(bool checkTerritory)
	{
		if (checkTerritory)
		{
			SetActive(Components.Sprite_Bar_choice_Territory, true);
			SetActive(Components.Sprite_Bar_choice_Carrier, false);
		}
		else
		{
			SetActive(Components.Sprite_Bar_choice_Territory, false);
			SetActive(Components.Sprite_Bar_choice_Carrier, true);
		}

		NrTSingleton<User>.Instance.FindMonsterFromTerritory = checkTerritory;
	}

	private void OnClick_CheckBox_Territory()
	{
		if (NrTSingleton<User>.Instance.FindMonsterFromTerritory) { return; }  // 이미 체크상태더면

		SetCheck(true);

		PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("UI_MONSTER_NAVI_MESSAGE_SELECT_HEADQUATER"));
	}

	private void OnClick_CheckBox_Carrier()
	{
		// Uses the same deploy condition as UpdateCheckBox, and rejects the click with a message
		// before the current state is checked.
		if (!NrTSingleton<Territory>.Instance.IsForwardDeploying() || NrTSingleton<Territory>.Instance.IsForwardMoving())
		{
			PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("UI_MONSTER_NAVI_MESSAGE_CANNOT_SELECT_CARRIER"));
			return;
		}

		if (!NrTSingleton<User>.Instance.FindMonsterFromTerritory) { return; } // 이미 체크상태더면

		SetCheck(false);

		PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("UI_MONSTER_NAVI_MESSAGE_SELECT_CARRIER"));
	}

	private void OnClick_Monster()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		if (_eTabType == DEFINE.GameDefine.eMONSTER_FIND_TYPE.MISSION)           // 몬스터 타입이면
			return;

		_eTabType = DEFINE.GameDefine.eMONSTER_FIND_TYPE.MISSION;
		Update_Grid(_eTabType);
		SetActiveTab(KindTab.Monster);
	}

	private void OnClick_Empire()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		if (_eTabType == DEFINE.GameDefine.eMONSTER_FIND_TYPE.KING)                  // 제국 타입이면
			return;

		_eTabType = DEFINE.GameDefine.eMONSTER_FIND_TYPE.KING;
		Update_Grid(_eTabType);
		SetActiveTab(KindTab.Ai);
	}

	private void SetActiveTab(KindTab eTab)
	{
		// Exactly one tab ends up shown as on and the other as off.
		for (int i = 0; i < (int)KindTab.Max; ++i)
		{
			if (i == (int)eTab)
			{
				_TabOn[i].SetActive(true);
				_TabOff[i].SetActive(false);
			}
			else
			{
				_TabOn[i].SetActive(false);
				_TabOff[i].SetActive(true);
			}
		}

		_eKindTab = eTab;
	}

	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	// 리스트업
	private void Update_Grid(DEFINE.GameDefine.eMONSTER_FIND_TYPE eTab)
	{
		// Clears every existing row before the rebuild, so switching tabs never mixes the two
		// lists.
		_gridFirstKillList.RemoveRange(0, _gridFirstKillList._dataManager._TotalDataCount);

		System.Collections.Generic.List<object> rows = new System.Collections.Generic.List<object>();
		rows.Clear();

		int questKindBegin = 0;
		int questKindEnd = 0;
		int targetIndex = 0;

		// For any other tab value, begin and end both stay 0, the loop does not run, and the grid
		// stays empty with a target of 0.
		if (eTab == DEFINE.GameDefine.eMONSTER_FIND_TYPE.MISSION)
		{
			questKindBegin = MONSTER_KILL_QUEST_KIND;
			questKindEnd = MONSTER_KILL_QUEST_KIND + KIND_CHECK_RANGE;

			targetIndex = NrTSingleton<User>.Instance._recentlyMonsterIndex;
		}
		else if (eTab == DEFINE.GameDefine.eMONSTER_FIND_TYPE.KING)
		{
			questKindBegin = EMPIRE_KILL_QUEST_KIND;
			questKindEnd = EMPIRE_KILL_QUEST_KIND + KIND_CHECK_RANGE;

			targetIndex = NrTSingleton<User>.Instance._recentlyEmpireIndex;
		}

		int index = 0;
		for (int i = questKindBegin; i < questKindEnd; ++i)
		{
			// Quest kinds with no data are skipped. So are quests whose ValidSwitch is not 2, and
			// quests whose ConditionValue names no known monster.
			Datas.QuestInfoData data = Datas.QuestInfo.Find(i);

			if (data == null)
				continue;

			// 숨김 퀘스트면
			if (data.ValidSwitch != 2)
				continue;

			// 없는 몬스터
			if (Datas.MonsterInfo.Find(data.ConditionValue) == null)
				continue;

			bool bFinishQuest = NrTSingleton<QuestManager>.Instance.NormalQuestList.HasCompletedOrRewarded(data.Kind);

			// index counts only accepted quests, so a row's position can differ from kind minus
			// base. For example, if 10001 is skipped, quest 10002 becomes row 0.
			rows.Add(new GridItem_FirstKillListInfo(eTab, index++, data.Kind, bFinishQuest));
		}

		_gridFirstKillList.InsertRange(0, rows);
		// Scrolls to the position stored in User for this tab, which is the recent monster index
		// or the recent empire index.
		_gridFirstKillList.JumpOnTarget(targetIndex, true, true);
	}
}
