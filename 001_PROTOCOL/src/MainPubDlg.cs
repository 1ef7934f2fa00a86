/*
 * Two UI forms: a hiring dialog and a report button bar. MainPubDlg fills a scrolling grid with
 * one entry per army data row and, when the user centers an entry, shows the resources, time and
 * gold for the slider's hire count. It then sends a hire request that snapshots the user's current
 * resources. Open and CloseProcess pair up: Open reads the current building's data and acquires
 * two glow effects, and CloseProcess releases them and empties the grid unless an entry was
 * chosen. MainReportDlg re-checks the mailbox and guild support count on every UIUpdate, toggling
 * its two buttons and a mail glow effect only when their state changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using ScrollGrid;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

public class MainPubDlg : UIForm
{
	private InfinityGrid customGrid;
    private UISlider sliderHire;
	/// <summary>
	/// Upper bound of the hire slider, replaced in Open by the building's Value1; a value of 1
	/// makes every slider position hire exactly one.
	/// </summary>
	private int MaxHireCount = 10;
    /// <summary>
    /// Set only by Calc_NeedResource and read by OnClick_Hire, so the sent count is whatever the
    /// slider showed at the last recalculation.
    /// </summary>
    private int CurHireCount;
	private List<Transform> listResourceControls = new List<Transform>();
    /// <summary>
    /// Set whenever an entry is centered and never cleared here; while non-null, Open skips
    /// rebuilding the grid and CloseProcess keeps its rows.
    /// </summary>
    private PubGridItemInfo selectedInfo;
    private Datas.BuildingInfoData _NrBuildingDataInfo;

	//!< temp data
	private List<object> listGridItem = new List<object>();
	/// <summary>
	/// Glow effects acquired in Open, returned to FXManager in CloseProcess.
	/// </summary>
	private List<GameObject> listFX = new List<GameObject>();

	/// <summary>
	/// Order matters: BindUIControls collects every member from Sprite_NeedBread through Label_Time
	/// by numeric range, so moving a member in or out of that span changes what
	/// Set_NeedResourcesControls hides.
	/// </summary>
	public enum Components
	{
		//!< common
		Button_Return,

		//!< Resource UI
		Button_ResourceBread,
		Label_Bread,
		Button_ResourceWood,
		Label_Wood,
		Button_ResourceIron,
		Label_Iron,
		Button_ResourceSilver,
		Label_Silver,

		//!< Current armies
		Label_Own,

		//!< Tier grid
		ScrollView,
		Grid_Tier,

		//!< Resource
		Sprite_NeedBread,
		Sprite_NeedWood,
		Sprite_NeedIron,
		Sprite_NeedSilver,
		Label_NeedBread,
		Label_NeedWood,
		Label_NeedIron,
		Label_NeedSilver,

		//!< hire
		Slider_Hire,
		Label_Recruit,
		Button_ImmHire,
		Label_ImmHire,
		Label_GoldNumber,

		//!< Hire buildings order
		Button_Hire,
		Label_Hire,

		//!< Hire time
		Label_Time,

		//!< Can use hire buildings
		Label_Alarm,
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<Components>();

		customGrid = GetControl<InfinityGrid>(Components.Grid_Tier);
		sliderHire = GetControl<UISlider>(Components.Slider_Hire);

		listResourceControls.Clear();

		// Inclusive range over the cost sprites and labels, slider, hire buttons and time label,
		// so Set_NeedResourcesControls can toggle them as one group.
		for (int i = (int)Components.Sprite_NeedBread; i <= (int)Components.Label_Time; i++)
		{
			listResourceControls.Add(GetTransform((Components)i));
 		}
 	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);

		BindEvent<UIButton>(Components.Button_ResourceBread, OnClick_ResourceFood);
		BindEvent<UIButton>(Components.Button_ResourceWood, OnClick_ResourceIron);
		BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceOil);
		BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);

		BindEvent<UIButton>(Components.Button_ImmHire, OnClick_ImmHire);
        BindEvent<UIButton>(Components.Button_Hire, OnClick_Hire);

        BindEvent<UISlider>(Components.Slider_Hire, OnSliderChange);
	}

	public override void Init()
	{
		base.Init();

		// Configures the grid's template object before Init so each cloned row is named
		// PubGridItem and carries a PubGridItem component.
		customGrid._serializeInfo.item.name = "PubGridItem";
		customGrid._serializeInfo.item.AddComponent<PubGridItem>();
		customGrid._serializeInfo.item.SetActive(false);
		customGrid.AddOnCenterCallback(OnCenterCallback);
		customGrid.Init(listGridItem, customGrid._serializeInfo.item);

        GetControl<UILabel>(Components.Label_Recruit).text = string.Format("{0}", 0);
        GetControl<UILabel>(Components.Label_NeedBread).text = string.Format("{0}", 0);
        GetControl<UILabel>(Components.Label_NeedWood).text = string.Format("{0}", 0);
        GetControl<UILabel>(Components.Label_NeedIron).text = string.Format("{0}", 0);
        GetControl<UILabel>(Components.Label_NeedSilver).text = string.Format("{0}", 0);
		GetControl<UILabel>(Components.Label_Own).text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_FORGE_CURRENT_ITEM_COUNT"), 0);

		// 스크롤 뷰 드래그 시작시
		GetControl<UIScrollViewEx>(Components.ScrollView).onDragStarted = () => { SetGlow_AllGridItem(false); };
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	public override void Open()
	{
		base.Open();

        // Looks up the table row for the building being viewed by its kind and level; with no row
        // the dialog closes at once.
        _NrBuildingDataInfo = Datas.BuildingInfo.Find(TerritoryBuildingController.CurBuildingController.BuildingData.kind, TerritoryBuildingController.CurBuildingController.BuildingData.Level);

        if (_NrBuildingDataInfo == null)
        {
            CloseUIForm();
            return;
        }

		MaxHireCount = (int)_NrBuildingDataInfo.Value1;

		// The grid keeps its rows from an earlier opening once something was selected, so it is
		// filled and centered only when nothing is selected.
		if (selectedInfo == null)
		{
			AddItem();
			// Value0 is both the tier the grid starts centered on and, in OnClick_Hire, the
			// highest tier that may be hired.
			StartCoroutine(CenterOnTarget((int)_NrBuildingDataInfo.Value0));
		}

		// Label_Wood shows the user's Iron and Label_Iron shows Oil; the same pairing is used in
		// Calc_NeedResource and in the hire request.
		SetText(Components.Label_Bread, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food)));
		SetText(Components.Label_Wood, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron)));
		SetText(Components.Label_Iron, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil)));
		SetText(Components.Label_Silver, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver)));

		listFX.Clear();
		listFX.Add(FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_EFFECT_UI_ACQUIREMENT_GLOW01, GetGameObject(Components.Button_Hire)));
		listFX.Add(FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_EFFECT_UI_ACQUIREMENT_GLOW01, GetGameObject(Components.Button_ImmHire)));
    }

    public override void Close()
    {
        base.Close();
    }

    public override void CloseProcess()
    {
		base.CloseProcess();

		// Clears all grid rows only when nothing was selected, matching the check in Open that
		// decides whether to refill them.
		if(selectedInfo == null)
		{
			customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);
		}

		for (int i = 0; i < listFX.Count; i++)
		{
			if (listFX[i] == null)
				continue;
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_EFFECT_UI_ACQUIREMENT_GLOW01, listFX[i]);
		}
		listFX.Clear();

		// Returns the main UI to the FREE state after the dialog's effects are released.
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}

    #region Callbacks

    private void OnClick_Exit()
	{
		CloseUIForm();
	}

	private void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood();
	}

	private void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil();
	}

	private void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron();
	}

	private void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	private void OnClick_ImmHire()
	{
		CloseUIForm();
	}

	private void OnClick_Hire()
	{
        // With nothing centered yet there is nothing to hire, so the button just closes the
        // dialog.
        if (selectedInfo == null)
        {
            CloseUIForm();
            return;
        }

        #region [19.07.08] 하우스 Value0 참조로 티어 제한
        // Blocks tiers above the building's Value0; for example Value0 3 with tier 4 selected
        // shows a warning and sends nothing.
        if (_NrBuildingDataInfo.Value0 < selectedInfo.Tier)
        {
            MessageBoxDlg msgbox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            msgbox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format("생산 가능한 최대 티어 {0} \r\n선택된 티어 {1}", _NrBuildingDataInfo.Value0, selectedInfo.Tier), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null);
            return;
        }
        #endregion

        // The request is built inside a delegate handed to SendBytes with the request and expected
        // ack ids, and it records CurHireCount, the building's slot index as Int16, false as 0,
        // and the user's five resource totals.
        Func<object> send = () =>
        {
            object tag = PROTOCOL.FLATBUFFERS.GS_COMMAND_ARMY_TYPE_REQ.CreateGS_COMMAND_ARMY_TYPE_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                5, 0, CurHireCount, (Int16)TerritoryBuildingController.CurBuildingController.BuildingData.posIndex, (sbyte)Convert.ToByte(false),
                PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(FlatBuffers.NFlatBufferBuilder.FBB,
                NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
            
            return tag;
        };
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_ARMY_TYPE_REQ>(ePACKET_ID.GS_COMMAND_ARMY_TYPE_REQ, ePACKET_ID.GS_COMMAND_ARMY_TYPE_ACK, send);
    }

	// !< 하우스 계급 선택 클릭 시 호출
	private void OnCenterCallback(GameObject centeredObject)
	{
		// Both update calls below set selectedInfo from the centered item, so the tier checks
		// further down see the new selection.
		if (centeredObject == null)
			return;

		// 현재 선택된 하우스 계급 정보 얻어옴
		Update_NeedResources(centeredObject.GetComponent<PubGridItem>());
		Update_PirtesOwnCount(centeredObject.GetComponent<PubGridItem>());

		// 지어진 하우스 레벨보다 선택된 하우스 계급이 낮은 경우
		if (TerritoryBuildingController.CurBuildingController.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING)	//ps:[181212] 업그레이드 슬라이드에서 즉시 모병 클릭 방지 기능 추가, 이전 글로벌 프레두인 에러 메시지 GetErrorMessage에 ERROR_NOW_BUILDING 항목으로 추가됨
		{
			Set_NeedResourcesControls(false);
			GetControl<UILabel>(Components.Label_Alarm).text = ValtaNix.NTextManager.Instance.GetText("ERROR_NOW_BUILDING");
		}
		else if (_NrBuildingDataInfo.Value0 < selectedInfo.Tier) 
		{
			Set_NeedResourcesControls(false);
		}
		else
		{
			Set_NeedResourcesControls(true);
		}

		// Clears the glow on every visible row first, so only the centered row ends up lit.
		SetGlow_AllGridItem(false);
		centeredObject.GetComponent<PubGridItem>().SetGlow(true);
	}

	private void OnSliderChange()
	{
		if (selectedInfo == null)
			return;
		Calc_NeedResource();
	}
	#endregion

	private void Update_NeedResources(PubGridItem pItem)
	{
		if (pItem == null)
			return;

		selectedInfo = pItem.GetInfo();

		if (selectedInfo == null)
			return;

		Calc_NeedResource();
	}

	private void Update_PirtesOwnCount(PubGridItem pItem)
	{
		if (pItem == null)
			return;

		selectedInfo = pItem.GetInfo();

		if (selectedInfo == null)
			return;

		// UnitDic is keyed by tier; a tier with no entry shows an owned count of 0.
		if(NrTSingleton<Territory>.Instance.UnitDic.ContainsKey(selectedInfo.Tier))
			GetControl<UILabel>(Components.Label_Own).text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_FORGE_CURRENT_ITEM_COUNT"), NrTSingleton<Territory>.Instance.UnitDic[selectedInfo.Tier].i32Cnt);
		else
			GetControl<UILabel>(Components.Label_Own).text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_FORGE_CURRENT_ITEM_COUNT"), 0);
	}

	private void Calc_NeedResource()
	{
		// Maps the slider value in 0..1 onto 1..MaxHireCount, truncating: with MaxHireCount 10,
		// value 0 gives 1, 0.5 gives 1 + 4 = 5, and 1 gives 10.
		CurHireCount = 1 + (int)(sliderHire.value * (MaxHireCount - 1));
		long needFood = selectedInfo.HireFood * CurHireCount;
		long needWood = selectedInfo.HireIron * CurHireCount;
		long needIron = selectedInfo.HireOil * CurHireCount;
		long needSilver = selectedInfo.HireSilver * CurHireCount;
		long needTime = selectedInfo.HireTime * CurHireCount;

		GetControl<UILabel>(Components.Label_Recruit).text = string.Format("{0}", CurHireCount);
		GetControl<UILabel>(Components.Label_NeedBread).text = string.Format("{0}", needFood);
		GetControl<UILabel>(Components.Label_NeedWood).text = string.Format("{0}", needWood);
		GetControl<UILabel>(Components.Label_NeedIron).text = string.Format("{0}", needIron);
		GetControl<UILabel>(Components.Label_NeedSilver).text = string.Format("{0}", needSilver);
		// needTime is read as seconds, so 300 seconds shows as 00:05:00.
		GetControl<UILabel>(Components.Label_Time).text = string.Format("{0}", TimeSpan.FromSeconds(needTime));

		// Each cost counts only the part the user lacks, divided by a per-resource constant and
		// rounded up: needing 1000 with 520 held gives ceil(480 / 240) = 2, and holding 1000 or
		// more gives 0.
		long foodPrice = Mathf.CeilToInt(((needFood - NrTSingleton<User>.Instance.Food) > 0 ? (needFood - NrTSingleton<User>.Instance.Food) : 0) / 240.0f);
		long woodPrice = Mathf.CeilToInt(((needWood - NrTSingleton<User>.Instance.Iron) > 0 ? (needWood - NrTSingleton<User>.Instance.Iron) : 0) / 240.0f);
		long ironPrice = Mathf.CeilToInt(((needIron - NrTSingleton<User>.Instance.Oil) > 0 ? (needIron - NrTSingleton<User>.Instance.Oil) : 0) / 40.0f);
		long silverPrice = Mathf.CeilToInt(((needSilver - NrTSingleton<User>.Instance.Silver) > 0 ? (needSilver - NrTSingleton<User>.Instance.Silver) : 0) / 10.0f);
		// Sums the four costs, multiplies by 24, adds the time in seconds, divides by 24 and
		// rounds up: costs totalling 2 with needTime 60 give ceil((48 + 60) / 24) = ceil(4.5) = 5.
		long goldPrice = Mathf.CeilToInt((((foodPrice + woodPrice + ironPrice + silverPrice) * 24) + needTime) / 24.0f);

		GetControl<UILabel>(Components.Label_GoldNumber).text = string.Format("{0}", goldPrice);
	}

	private void AddItem()
    {
		listGridItem.Clear();

		PubGridItemInfo tempInfo = null;
		// Queries army ids 1 through ArmyInfo.Length, skipping ids with no row, and inserts the
		// whole list at grid index 0.
		for(int i = 0; i < Datas.ArmyInfo.Length; i++)
		{
			Datas.ArmyInfoData data = Datas.ArmyInfo.Find(i + 1);
			if (data == null)
				continue;
			tempInfo = new PubGridItemInfo(data);
			listGridItem.Add(tempInfo);
		}

		customGrid.InsertRange(0, listGridItem);
	}

	private void Set_NeedResourcesControls(bool pState)
	{
		for (int i = 0; i < listResourceControls.Count; i++)
		{
			if (listResourceControls[i] == null)
				continue;
			listResourceControls[i].gameObject.SetActive(pState);
		}
		// Label_Alarm is always in the opposite state to the hire controls.
		GetTransform(Components.Label_Alarm).gameObject.SetActive(!pState);
	}

	private void CloseUIForm()
	{
		UIFormManager.Instance.CloseUIForm<MainPubDlg>("MainPubDlg");
	}

	private IEnumerator CenterOnTarget(int pTier)
	{
		// Waits one frame before centering, so the call runs after the rows inserted by AddItem in
		// the same Open.
		yield return null;

		// Converts the 1-based tier into a 0-based grid index, clamped at 0: tier 3 centers index
		// 2, and tier 0 centers index 0.
		pTier -= 1;
		if (pTier < 0)
			pTier = 0;

		customGrid.CenterOnTarget(pTier);
	}

	// !< 그리드 내부 슬롯들을 비활성화
	private void SetGlow_AllGridItem(bool pState)
	{
		// Walks the grid's rolling row objects, skipping null slots and returning at the first
		// object that has no PubGridItem.
		if (customGrid._rollingObjManager.RollingObjList.Count == 0)
			return;

		PubGridItem pubGridItem = null;
		for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (customGrid._rollingObjManager.RollingObjList[i] == null)
				continue;

			pubGridItem = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<PubGridItem>();
			if (pubGridItem == null)
				return;
			pubGridItem.SetGlow(pState);
		}
	}

	/// <summary>
	/// Any GS_COMMAND_ACK passed here closes the dialog.
	/// </summary>
	public void Recv(GS_COMMAND_ACK pAck)
    {
		CloseUIForm();
    }
}

public class MainReportDlg : UIForm
{
    private UIButton _btnReportMail;
	private UIButton _btnSupportGuild;

    /// <summary>
    /// Glow instance on the mail button; null means none is held, which AcquireEffect and
    /// ReleaseEffect use to acquire or release only once.
    /// </summary>
    private GameObject _strikeLicenseEffect = null;

	public enum Components
	{
		Button_ReportMail,
		Button_SupportGuild,
		Sprite_ReportMail,
		Sprite_SupportGuild,
	}

    public override void BindUIControls()
    {
        base.BindUIControls();

        base.BindControl<Components>();
        _btnReportMail = GetControl<UIButton>(Components.Button_ReportMail);
		_btnSupportGuild = GetControl<UIButton>(Components.Button_SupportGuild);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_ReportMail, OnClick_MailReport);
		BindEvent<UIButton>(Components.Button_SupportGuild, OnClick_SupportGuild);
	}

    public override void Init()
    {
        base.Init();

        // Marks the form static so it stays in place rather than being treated as a regular
        // dialog.
        IsStatic = true; // 유지
    }
    
	public override void Open()
	{
        base.Open();
	}

    public override void Close()
    {
        base.Close();
    }

	/// <summary>
	/// Runs the mail and guild checks on every UI update.
	/// </summary>
	public override void UIUpdate()
	{
		base.UIUpdate();
		UpdateEvents();
	}

	#region Button Event
	private void OnClick_SupportGuild()
	{
		NrTSingleton<User>.Instance.SendGS_GUILD_WORK_SUPPORT_REQ();
	}
	private void OnClick_AllRepairUnit()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		NrTSingleton<User>.Instance.OnClick_AllShipSquadronRepair();
	}
	private void OnClick_MailReport(GameObject sender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_Icon_newnote_Click", AudioManager.ePlayType.FORCE);

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name );

		// Opens one dialog in priority order: guild object mail, then picking mail, then hunting
		// mail.
		if (NrTSingleton<User>.Instance.mailBox.HasGuildObjectMail())
		{
			GuildCannonNoteDlg mail = UIFormManager.Instance.GetUIForm<GuildCannonNoteDlg>("GuildCannonNoteDlg", "UI Root");
			if (mail != null)
			{
				mail.Open();
			}
		}
		else if (NrTSingleton<User>.Instance.mailBox.HasPickingMails())
		{
			MailReport_ResourcesNoteDlg resourceMail = UIFormManager.Instance.GetUIForm<MailReport_ResourcesNoteDlg>("MailReport_ResourcesNoteDlg", "UI Root");
			resourceMail.Open();
		}
		else if (NrTSingleton<User>.Instance.mailBox.HasHuntingMails())
		{
			UIFormManager.Instance.OpenUIForm<MailReport_MonterNoteDlg>("MailReport_MonterNoteDlg", "UI Root", true);
		}
	}
	#endregion

	public void SetActive(bool bActive)
	{
		this.gameObject.SetActive(bActive);
	}

	public void CheckReportMail()
	{
	}

	private void UpdateEvents()
	{
		if (null == NrTSingleton<User>.Instance)
			return;

		if (null == _btnSupportGuild || null == _btnReportMail)
			return;

		// The mail check must run first because CheckSupportGuild reads the mail button's active
		// state that it has just set.
		CheckReportMailInside();
		CheckSupportGuild();
	}

	// 지원사격 서포트권 사용 가능 여부
	private void CheckSupportGuild()
	{
		if (null == NrTSingleton<GuildManager>.Instance)
			return;

		// Shown only with a positive support count, while the mail button is hidden, and outside
		// TerritoryStage.
		bool bActive = NrTSingleton<GuildManager>.Instance.GetSupportWorkCnt(NrTSingleton<User>.Instance.UID) > 0;

		// 메일 알림 표시 중이면 비활성
		if (_btnReportMail.gameObject.activeSelf)
			bActive = false;

		// 영지에선 보이지 않도록 수정
		if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
			bActive = false;

		// 상태 전환이 필요한 경우에만...
		if (bActive != _btnSupportGuild.gameObject.activeInHierarchy)
			_btnSupportGuild.gameObject.SetActive(bActive);
	}

	// 획득 메일(함선, 자재, 몬스터)을 확인
	private bool CheckReportMailInside()
	{
		// The mail button shows while any of the three mail kinds is present; SetActive is called
		// only when the state differs from the current one.
		bool isActive = NrTSingleton<User>.Instance.mailBox.HasPickingMails() | NrTSingleton<User>.Instance.mailBox.HasHuntingMails() | NrTSingleton<User>.Instance.mailBox.HasGuildObjectMail();
		if (isActive != _btnReportMail.gameObject.activeInHierarchy)
		{
			_btnReportMail.gameObject.SetActive(isActive);
		}

		// The glow is added once while mail exists and a strike license is present, and is
		// released as soon as no mail remains.
		if (isActive)
		{
			if (_strikeLicenseEffect == null)
			{
				if (NrTSingleton<User>.Instance.mailBox.HasStrikeLicense())
				{
					AcquireEffect();
				}
			}
		}
		else
		{
			ReleaseEffect();
		}

		return isActive;
	}

	/// <summary>
	/// 이펙트 효과
	/// </summary>
	private void AcquireEffect()
	{
		if (_strikeLicenseEffect == null)
		{
			_strikeLicenseEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_EFFECT_UI_ICON_MAIL_GLOW01, _btnReportMail.gameObject);
		}
	}

	/// <summary>
	/// 이펙트 제거
	/// </summary>
	private void ReleaseEffect()
	{
		if (_strikeLicenseEffect != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_EFFECT_UI_ICON_MAIL_GLOW01, _strikeLicenseEffect);
			_strikeLicenseEffect = null;
		}
	}
}
