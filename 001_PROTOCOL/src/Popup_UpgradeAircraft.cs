/*
 * Drives a popup that confirms upgrading a squadron's aircraft by one level. InitPopUp stores the
 * squadron and the aircraft data, and SetContentsUpgrade then looks up the next-level entry to
 * fill the labels, the blueprint count, the stat grid and the texture. A step value moves from
 * Ready, to Upgrade when the request is sent, to Complete when UpgradComplete runs. SetUpgradeStep
 * switches between the before-upgrade controls and the after-upgrade controls based on that step.
 * CalcNeedResourceUpgradeSquadron checks the shipyard requirement and the blueprint count. It both
 * greys the button and gates the network request, and it may open a warning box as a side effect.
 * Init must run before InitPopUp, because the grid and texture controls are fetched there.
 */
using System.Collections.Generic;
using UnityEngine;

public class Popup_UpgradeAircraft : UIForm
{
    public enum Components
    {
		Upgrade_Popup,
		Upgrade_GridItem,
		Label_Question01,
		Label_Title02,
		Label_Name01,
		Label_Grade,
		Label_Tier02,
		Label_Tier02_Next1,
		Label_Tier02_Next2,
		Label_UpgradeItem_Num,
		Upgrade_Popup_Btn_Close,
		Btn_Upgrade01,
		Btn_Yes01,
		Upgrade_Arrow,
		Texture_Aircraft,
		Upgrade_Popup_Grid_Info,
		FX_UI_Upgrade_Stay_BG,
		FX_UI_Upgrade_LevelUp_BG,
		FX_UI_Upgrade_Aircraft,

		Button_Lack,

		Back_Collider
	}

    /// <summary>
    /// Only Complete changes which controls are visible. Ready additionally allows the greyed "not
    /// enough" state in SetUpgradeStep.
    /// </summary>
    public enum UpgradeStep
    {
		Ready,
        Upgrade,
        Complete,
    }

    UpgradeStep upgradeStep;
	/// <summary>
	/// Squadron being upgraded. Its kind and level decide the next-level table lookup used
	/// throughout the popup.
	/// </summary>
	Squadron m_Squadron;
	/// <summary>
	/// Aircraft data passed to InitPopUp. It serves as the current-level row in the stat grid and
	/// supplies the name shown on completion.
	/// </summary>
	Datas.AircraftInfoData m_AircraftInfoData;

	UITexture textureUnit;
    ScrollGrid.InfinityGrid m_UpgradeStatusGrid;

    public Popup_UpgradeAircraft()
    {
    }

    public UpgradeStep GetUpgradeStep()
	{
		return this.upgradeStep;
	}

    /// <summary>
    /// Prepares the stat grid once. The template object gets a GridItem_PopUpHangar component, is
    /// hidden, and is registered as the grid's item, and the grid starts empty until
    /// SetGridAircraftStat inserts rows.
    /// </summary>
    public override void Init()
    {
		base.Init();

        m_UpgradeStatusGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Upgrade_Popup_Grid_Info);
        GameObject infoStatItem = GetGameObject(Components.Upgrade_GridItem);
        infoStatItem.AddComponent<GridItem_PopUpHangar>();
        infoStatItem.SetActive(false);
        m_UpgradeStatusGrid._serializeInfo.item = infoStatItem;

        List<object> statusList = new List<object>();

        m_UpgradeStatusGrid.Init(statusList, infoStatItem);

        textureUnit = GetControl<UITexture>(Components.Texture_Aircraft);
    }

    public override void BindUIControls()
    {
		base.BindUIControls();

		this.BindControl<Components>();
	}

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Upgrade_Popup_Btn_Close, new UIEventListener.VoidDelegate(this.OnClick_Return));
        this.BindEvent<UIButton>(Components.Btn_Yes01, new UIEventListener.VoidDelegate(this.OnClick_Return));
        this.BindEvent<UIButton>(Components.Btn_Upgrade01, new EventDelegate.Callback(this.ClickUpgrade));
        this.BindEvent<UIButton>(Components.Button_Lack, new EventDelegate.Callback(this.Click_NotEnoughtItem));
        // The background collider closes the popup without the click sound, unlike the close and
        // Yes buttons, which go through OnClick_Return.
        this.BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(this.OnClick_EmptySpace));
    }

	void OnClick_EmptySpace()
	{
		Close();
	}

    public override void Open()
    {
        base.Open();
    }

    public override void Show()
    {
        base.Show();
    }

    public void CloseUI()
    {
        UIFormManager.Instance.CloseUIForm<Popup_UpgradeAircraft>("Popup_UpgradeAircraft");
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

	public override void Refresh()
	{
		base.Refresh();

		UpdateResource();
	}

	public override void RefreshResources()
	{
		UpdateResource();
	}

	/// <summary>
	/// Entry point after opening. It stores both inputs before SetPopUpContent, because every later
	/// step reads these fields.
	/// </summary>
	public void InitPopUp(Squadron squadron, Datas.AircraftInfoData aircraftInfoData)
	{
		m_Squadron = squadron;
		m_AircraftInfoData = aircraftInfoData;
		SetPopUpContent();
    }

    public void SetPopUpContent()
    {
		SetContentsUpgrade();
	}

    public void UpdateResource()
    {
    }

    public void OnClick_Return(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        this.Close();
    }

    public void SetContentsUpgrade()
    {
		// Targets the current level plus one, cast to short. If the table has no row for it, the
		// popup closes and none of the content below is filled.
		Datas.AircraftInfoData postAircraftInfoData = Datas.AircraftInfo.Find(m_Squadron.m_iAircraftKind, (short)(m_Squadron.m_sSquadronLevel + 1));

		if (null == postAircraftInfoData)
		{
			Close();
			return;
		}

		// 초기화
		upgradeStep = UpgradeStep.Ready;

		SetActive(Components.Upgrade_Popup, true);
		SetText(Components.Label_Question01, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_HANGAR_POPUP_MESSAGE_UPGRADE"), ValtaNix.NTextManager.Instance.GetText(postAircraftInfoData.Name)));

		SetText(Components.Label_Title02, ValtaNix.NTextManager.Instance.GetText("UI_HANGAR_ROLLDOWNMENU_BUTTON_UPGRADE"));
		SetText(Components.Label_Name01, ValtaNix.NTextManager.Instance.GetText(postAircraftInfoData.Name));
		// Tier02 shows the current level, and both Next labels show level + 1. For example, level
		// 3 yields 3, 4 and 4, formatted through UI_AIRCRAFT_INFO_LEVEL. Next1 is visible before
		// completion and Next2 after it.
		SetText(Components.Label_Tier02, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), m_Squadron.m_sSquadronLevel));
		SetText(Components.Label_Tier02_Next1, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), m_Squadron.m_sSquadronLevel + 1));
		SetText(Components.Label_Tier02_Next2, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), m_Squadron.m_sSquadronLevel + 1));
		SetText(Components.Label_Grade, PublicUIMethod.GetSquadronGradeStringKey(postAircraftInfoData.Grade));

		// 재료 아이템(설계도)
		int blueprintNum = NrTSingleton<Inventory>.Instance.GetItemNum(postAircraftInfoData.UpgradeItemKind);
		int needBlueprintNum = postAircraftInfoData.UpgradeItemCount;
		string sItemNum = string.Format("{0} : {1}/{2}", ValtaNix.NTextManager.Instance.GetText("ITEM_BLUEPRINT"), blueprintNum, needBlueprintNum);
		if (needBlueprintNum > blueprintNum)
		{
			sItemNum = string.Format("{0} : [ff6a4c]{1}[-]/{2}", ValtaNix.NTextManager.Instance.GetText("ITEM_BLUEPRINT"), blueprintNum, needBlueprintNum);
		}

		SetText(Components.Label_UpgradeItem_Num, sItemNum);

		// Must follow the reset to Ready above, because SetUpgradeStep reads upgradeStep.
		SetUpgradeStep();
		SetGridAircraftStatus(m_UpgradeStatusGrid);

		// The texture comes from the next-level entry's kind, not from the data passed to
		// InitPopUp.
		textureUnit.material = Datas.AircraftInfo.GetTextureMaterial(postAircraftInfoData.Kind);
	}

    public void SetUpgradeStep()
    {
		// Before completion, the current/next level labels, the arrow, the idle effect and the
		// upgrade button are shown. After completion, only the single next-level label, Yes and
		// the level-up effects are shown.
		bool isUpgradeComplete = (UpgradeStep.Complete == upgradeStep);
		SetActive(Components.Label_Tier02_Next1, !isUpgradeComplete);
		SetActive(Components.Label_Tier02, !isUpgradeComplete);
		SetActive(Components.Upgrade_Arrow, !isUpgradeComplete);
		SetActive(Components.FX_UI_Upgrade_Stay_BG, !isUpgradeComplete);
		SetActive(Components.Btn_Upgrade01, !isUpgradeComplete);

		SetActive(Components.Label_Tier02_Next2, isUpgradeComplete);
		SetActive(Components.Btn_Yes01, isUpgradeComplete);
		SetActive(Components.FX_UI_Upgrade_LevelUp_BG, isUpgradeComplete);
		SetActive(Components.FX_UI_Upgrade_Aircraft, isUpgradeComplete);

		// ani
		if (isUpgradeComplete)
		{
			// On completion, the popup's Animator switches to the level-up controller loaded from
			// the bundle path.
			Animator animator = GetGameObject(Components.Upgrade_Popup).GetComponent<Animator>();
			animator.runtimeAnimatorController = Assets.Bundles.Load<RuntimeAnimatorController>("Assets/Bundles/Effects/Ani/UI/FX_UI_Upgrade_Popup_02.controller");
		}


		// 업그레이드 버튼 연출
		SetNormal(this.GetGameObject(Components.Btn_Upgrade01), true);

		// CalcNeedResourceUpgradeSquadron is evaluated before the step test, so it runs on every
		// call and can open its shipyard warning even when the step is not Ready. When it fails in
		// Ready, the button is greyed and Button_Lack is shown, whose click goes to
		// Click_NotEnoughtItem.
		if (false == CalcNeedResourceUpgradeSquadron() && UpgradeStep.Ready == upgradeStep)
        {
			UISprite uiSpirte = this.GetControl<UISprite>(Components.Btn_Upgrade01);
			uiSpirte.gray = true;

			SetActive(Components.Button_Lack, true);
        }
		else
		{
			SetActive(Components.Button_Lack, false);
		}
	}

	/// <summary>
	/// Marks the upgrade done, shows the completion message with the name from m_AircraftInfoData,
	/// swaps the controls through SetUpgradeStep, refreshes the grid and plays the upgrade sound.
	/// </summary>
	public void UpgradComplete(long squadronId)
	{
		if (upgradeStep != UpgradeStep.Upgrade)
		{
			Close();
		}

		upgradeStep = UpgradeStep.Complete;

		SetText(Components.Label_Question01, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_UPGRADE_COMPLETE"), ValtaNix.NTextManager.Instance.GetText(m_AircraftInfoData.Name)));

		SetUpgradeStep();
		m_UpgradeStatusGrid.Refresh();

		PublicSoundMethod.PlayUI("ui_upgrade", AudioManager.ePlayType.FORCE);
    }

    /// <summary>
    /// Goes straight to the request builder, which performs its own eligibility and resource
    /// checks.
    /// </summary>
    public void ClickUpgrade()
    {
        // 업그레이드 요청!
        Send_GS_SQUADRON_UPGRADE_REQ();
    }


	/// <summary>
	/// Leads the player to the blueprint item. If the inventory holds none, a zero-count Item of
	/// the blueprint kind is built so the item popup still has something to show. This popup closes
	/// only when MainItemPopupDlg is found and opened.
	/// </summary>
	public void Click_NotEnoughtItem()
	{
        if (null == m_AircraftInfoData)
            return;
            
		// 구입하기
		Datas.AircraftInfoData postAircraftInfoData = Datas.AircraftInfo.Find(m_Squadron.m_iAircraftKind, (short)(m_Squadron.m_sSquadronLevel + 1));

		if (null == postAircraftInfoData)
		{
			return;
		}

		Item item = NrTSingleton<Inventory>.Instance.GetItem(postAircraftInfoData.UpgradeItemKind);
		if (item == null)
		{
			item = new Item(postAircraftInfoData.UpgradeItemKind, 0);
		}

		MainItemPopupDlg mainItemPopupDlg = UIFormManager.Instance.GetUIForm<MainItemPopupDlg>("MainItemPopupDlg", "UI Root");
		if (mainItemPopupDlg != null)
		{
			mainItemPopupDlg.SetItemInfoData(item);
			mainItemPopupDlg.Open();
			Close();
		}

	}

	/// <summary>
	/// Returns true only when a next-level row exists, the shipyard skill-tree requirement is met
	/// and enough blueprints are owned. UnlockCondition's key is the node kind and its value the
	/// required level. When the node is missing, the check fails only if the key is positive, so a
	/// key of 0 means no requirement. For example, requiring level 3 while the node is at 2 fails,
	/// opens a MessageBoxDlg warning and returns false.
	/// </summary>
	public bool CalcNeedResourceUpgradeSquadron()
	{
		if (null == m_AircraftInfoData)
		{
			return false;
		}

		Datas.AircraftInfoData nextLevelAircraftInfo = Datas.AircraftInfo.Find(m_Squadron.m_iAircraftKind, (short)(m_Squadron.m_sSquadronLevel + 1));
		if (null == nextLevelAircraftInfo)
			return false;

		TerritoryBuildingController Controller = TerritoryController.Instance.GetBuildingController_ByKind(22);
		Datas.BuildingInfoData kSiteData = Datas.BuildingInfo.Find(Controller.BuildingData.kind, Controller.BuildingData.Level);

		bool isShipyardReqConditionEnough = true;
		int requiredShipyardSkilltreeKind = nextLevelAircraftInfo.UnlockCondition.Key;
		int requiredShipyardskillLevel = nextLevelAircraftInfo.UnlockCondition.Value;

		RSNode shipyardReqNode = NrTSingleton<User>.Instance._rsSkillTree.GetNode(requiredShipyardSkilltreeKind);
		if (null == shipyardReqNode)
		{
			if (0 < requiredShipyardSkilltreeKind)
			{
				isShipyardReqConditionEnough = false;
			}
		}
		else if (shipyardReqNode.STOCK._level < requiredShipyardskillLevel)
		{
			isShipyardReqConditionEnough = false;
		}

		if (false == isShipyardReqConditionEnough)
		{
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(
				"MessageBoxDlg", "UI Root", true);
			messageBoxDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_SHIPYARD_REQUIRE_CONDITION_FORMAT")), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
			return false;
		}

		// 자원부족 체크.
		long nUpgradeResourceNo1 = nextLevelAircraftInfo.BuildFood;
		long nUpgradeResourceNo2 = nextLevelAircraftInfo.BuildIron;
		long nUpgradeResourceNo3 = nextLevelAircraftInfo.BuildOil;
		long nUpgradeResourceNo4 = nextLevelAircraftInfo.BuildSilver;

		// 대신 설계도를 판단한다.
		if (nextLevelAircraftInfo.UpgradeItemCount > NrTSingleton<Inventory>.Instance.GetItemNum(nextLevelAircraftInfo.UpgradeItemKind))
			return false;

		// Reached only when owned blueprints are at least UpgradeItemCount. For example, needing 5
		// and owning 5 passes.
		return true;
	}

	/// <summary>
	/// Sends the upgrade request after two gates. The first rejects a non-positive aircraft kind, a
	/// positive ship group or carrier id, or a position of 0 or less, showing ERROR_DONT_UPGRADE.
	/// The second runs the resource check, whose failure shows the blueprint alarm, possibly
	/// alongside the shipyard warning box.
	/// </summary>
	void Send_GS_SQUADRON_UPGRADE_REQ()
	{
		if (m_Squadron.m_iAircraftKind <= 0 ||
			m_Squadron.m_lShipGroupID > 0 || m_Squadron.m_lCarrierID > 0 ||
			m_Squadron.m_sSquadronPosition <= 0)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			if (popUpAlarmDlg != null)
			{
				popUpAlarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_DONT_UPGRADE")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
			return;
		}

		bool isHaveEnoughResource = true;
		if (false == CalcNeedResourceUpgradeSquadron())
		{
			isHaveEnoughResource = false;
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			if (popUpAlarmDlg != null)
			{
				popUpAlarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_AIRCRAFT_UPGRADE_FAIL_NOBLUEPRINT")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
		}

		// 설계도 모두 모았다. 
		if (isHaveEnoughResource)
		{
            if (null == m_AircraftInfoData)
                return;

            // 다음 레벨의 정보
            short nextLevel = m_Squadron.m_sSquadronLevel;
			nextLevel++;

			Datas.AircraftInfoData nextLevelAircraftInfo = Datas.AircraftInfo.Find(m_Squadron.m_iAircraftKind, nextLevel);
			if (null == nextLevelAircraftInfo)
				return;

			TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(22);
			Datas.BuildingInfoData kSiteData = Datas.BuildingInfo.Find(controller.BuildingData.kind, controller.BuildingData.Level);
			// Builds the request body from the squadron id, target level, building posIndex,
			// blueprint kind and blueprint count. It is handed to SendBytes as a factory together
			// with the REQ id and the expected ACK id, rather than being built here.
			System.Func<object> get = () =>
			{
				object sObj = PROTOCOL.FLATBUFFERS.GS_SQUADRON_UPGRADE_REQ.CreateGS_SQUADRON_UPGRADE_REQ(
					FlatBuffers.NFlatBufferBuilder.FBB,
					m_Squadron.m_lSquadronID,
					nextLevel,
					controller.BuildingData.posIndex,
					nextLevelAircraftInfo.UpgradeItemKind,
					nextLevelAircraftInfo.UpgradeItemCount);
				return sObj;
			};


			// Set before sending. UpgradComplete compares the step against Upgrade, so this
			// assignment must precede the send.
			upgradeStep = UpgradeStep.Upgrade;

			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SQUADRON_UPGRADE_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_SQUADRON_UPGRADE_REQ,
				PROTOCOL.GAME.ID.ePACKET_ID.GS_SQUADRON_UPGRADE_ACK,
				get);
		}
	}

	/// <summary>
	/// Picks the kind and next level from the squadron, or from m_AircraftInfoData when no squadron
	/// is set. It pairs m_AircraftInfoData, as the current row, with the next-level row and passes
	/// both to SetGridAircraftStat.
	/// </summary>
	void SetGridAircraftStatus(ScrollGrid.InfinityGrid statusGrid)
	{
		Datas.AircraftInfoData postAircraftInfoData = null;
		Datas.AircraftInfoData preAircraftInfoData = null;

		int aircraftKind = 0;
		short aircraftLevel = 0;
		if (null != m_Squadron)
		{
			aircraftKind = m_Squadron.m_iAircraftKind;
			aircraftLevel = m_Squadron.m_sSquadronLevel;
		}
		else
		{
			aircraftKind = m_AircraftInfoData.Kind;
			aircraftLevel = m_AircraftInfoData.Level;
		}
		aircraftLevel++;

		preAircraftInfoData = m_AircraftInfoData;
		if (null == preAircraftInfoData)
		{
			Close();
		}

		postAircraftInfoData = Datas.AircraftInfo.Find(aircraftKind, aircraftLevel);
		if (null == postAircraftInfoData)
		{
			Close();
		}

		SetGridAircraftStat(statusGrid, preAircraftInfoData, postAircraftInfoData);
	}

    /// <summary>
    /// Rebuilds the eight stat rows. Each row shows the squadron's live value from its getters,
    /// plus a delta equal to the afterAircraftData spec minus the targetAircraftData spec. Here
    /// afterValue holds the target (current) table value. For example, armor 40 now and 46 next
    /// gives upgradeValue 6.
    /// </summary>
    public void SetGridAircraftStat(ScrollGrid.InfinityGrid statusGrid, Datas.AircraftInfoData targetAircraftData, Datas.AircraftInfoData afterAircraftData = null)
    {
        // 데이터 초기화
        statusGrid.Clear();
        // Clear followed by RemoveRange over the full data count leaves the grid with no data
        // before the rows are inserted.
        statusGrid.RemoveRange(0, statusGrid._dataManager._TotalDataCount);

		// Unit Status 추가
		// Unit Status -> GridItem_PopUpHangarInfo GridItem 
		GridItem_PopUpHangarInfo infoStat = null;
		List<object> infoStattList = new List<object>();

		infoStattList.Clear();
		// 데이터 삽입 
		int gridCount = 1;

		// 1. 대항공	
		// type 설정
		GridItem_PopUpHangarInfo.GridItem_PopUpHangarType infoStatType = GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeUpgrade;
		int curValue = (int)m_Squadron.GetGunPowerToAircraft();
		int afterValue = targetAircraftData.SpecGunpowerToAircraft;
		int upgradeValue = afterAircraftData.SpecGunpowerToAircraft - afterValue;
		string stateTxt = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_AIRCRAFT");

		infoStat = new GridItem_PopUpHangarInfo(gridCount++, infoStatType, curValue, upgradeValue, stateTxt);
		infoStattList.Add(infoStat);

		// 2. 대지공	
		curValue = (int)m_Squadron.GetGunPowerToArmy();
		afterValue = targetAircraftData.SpecGunpowerToArmy;
        upgradeValue = afterAircraftData.SpecGunpowerToArmy - afterValue;
		stateTxt = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_ARMY");

		infoStat = new GridItem_PopUpHangarInfo(gridCount++, infoStatType, curValue, upgradeValue, stateTxt);
		infoStattList.Add(infoStat);

		// 3. 대함공	
		curValue = (int)m_Squadron.GetGunPowerToShip();
		afterValue = targetAircraftData.SpecGunpowerToShip;
        upgradeValue = afterAircraftData.SpecGunpowerToShip - afterValue;
		stateTxt = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_SHIP");

		infoStat = new GridItem_PopUpHangarInfo(gridCount++, infoStatType, curValue, upgradeValue, stateTxt);
		infoStattList.Add(infoStat);

		// 4. 치명타율	
		curValue = (int)m_Squadron.GetCritical();
		afterValue = targetAircraftData.CriticalRatio;
        upgradeValue = afterAircraftData.CriticalRatio - afterValue;
		stateTxt = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_CRITICAL_RATIO");

		infoStat = new GridItem_PopUpHangarInfo(gridCount++, infoStatType, curValue, upgradeValue, stateTxt);
		infoStattList.Add(infoStat);

		// 5. 방어력
		curValue = (int)m_Squadron.GetArmor();
		afterValue = targetAircraftData.SpecArmor;
        upgradeValue = afterAircraftData.SpecArmor - afterValue;
		stateTxt = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_ARMOR");

		infoStat = new GridItem_PopUpHangarInfo(gridCount++, infoStatType, curValue, upgradeValue, stateTxt);
		infoStattList.Add(infoStat);

		// 6. 내구력
		curValue = m_Squadron.GetCurDurablilty();
		afterValue = targetAircraftData.SpecDurability;
        upgradeValue = afterAircraftData.SpecDurability- afterValue;
		stateTxt = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_DURABILITY");

		infoStat = new GridItem_PopUpHangarInfo(gridCount++, infoStatType, curValue, upgradeValue, stateTxt);
		infoStattList.Add(infoStat);

		// 7. 회전력	
		curValue = (int)m_Squadron.GetTurn();
		afterValue = targetAircraftData.SpecTurn;
        upgradeValue = afterAircraftData.SpecTurn - afterValue;
		stateTxt = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_TURNING_ABILITY");

		infoStat = new GridItem_PopUpHangarInfo(gridCount++, infoStatType, curValue, upgradeValue, stateTxt);
		infoStattList.Add(infoStat);
		
		// 8. 공격거리	
		curValue = m_Squadron.GetBuffedDistanceLimit();
		afterValue = targetAircraftData.DistanceLimit;
        upgradeValue = afterAircraftData.DistanceLimit - afterValue;
		stateTxt = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_DISTANCE");

		infoStat = new GridItem_PopUpHangarInfo(gridCount, infoStatType, curValue, upgradeValue, stateTxt);
		infoStattList.Add(infoStat);

		// Inserting at index 0 keeps the order the rows were added in.
		statusGrid.InsertRange(0, infoStattList);
	}
}
