/*
 * Drives the equipment crafting dialog. A tab picks one of six equipment types, and each tab
 * opens, closes or locks up to six material slots. Chosen materials are sent to the server for a
 * tier probability preview before crafting is confirmed. Open binds the slot components it finds
 * by name, and the OpenCoProcess coroutine clicks the first tab and may restore materials saved in
 * Territory.EquipStoredData. The dialog and its slots share one WorkshopSetInfo holding slot
 * count, equipment type, base material grade and each slot's material kind and count. Once every
 * slot is filled, ReqEquipRatioGet sends per-grade counts and AckEquipRatioGet fills the time,
 * silver and tier barometer from the reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using Datas;

// 제작
public class WorkshopDlg : UIForm
{
	/// <summary>
	/// Six tabs and six craft slots share this count. The material, slot and tab arrays are all
	/// sized by it, and the loops that lay out slots cap indices at 5 to match.
	/// </summary>
	const int TAB_COUNT = 6;

	// 자원 표시
	private TopResourceBar	_topResourceBar;

	/// <summary>
	/// One instance is handed by reference to every craft slot in Open, so slot edits and dialog
	/// resets act on the same data.
	/// </summary>
	private WorkshopSetInfo	_workshopSetInfo = new WorkshopSetInfo();
	/// <summary>
	/// Recreated on each Open. TabClick_Process asks it how many slots an equipment type opens and
	/// which unmet conditions lock the rest.
	/// </summary>
	private WorkShop		_workshop;

	/// <summary>
	/// While true, Close_End leaves the main UI hidden instead of restoring it. DelayClose sets it,
	/// and both CoDelayClose and Close_End clear it.
	/// </summary>
	private bool		_dealy;	// 연출용 딜레이

	// 기준 재료 등급
	private int			_materialGrade;
	/// <summary>
	/// Setting the grade also mirrors it into _workshopSetInfo._curMaterialGrade, which the
	/// WorkshopInfo lookups read. WorkshopSetInfo.Init does not clear that field, so resets go
	/// through this property instead.
	/// </summary>
	public	int			MaterialGrade
	{
		get { return _materialGrade; }
		set
		{
			_materialGrade = value;
			if (_workshopSetInfo != null)
				_workshopSetInfo._curMaterialGrade = _materialGrade;
		}
	}

    /// <summary>
    /// Pairs with OnDisable so resource changes reach the top bar only while the dialog is enabled.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }
    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }
    void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        this._topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }

	public WorkshopSetInfo GetWorkshopSetInfo() { return _workshopSetInfo; }

    /// <summary>
    /// Entries are bound by name in Open and set to null in ReleaseSlots. Most loops index them
    /// without a null check, so they rely on Open having found all six.
    /// </summary>
    private UICom_CraftSlot[]		_comCraftSlot = new UICom_CraftSlot[TAB_COUNT];
	private UIButton[]				_tabBtn = new UIButton[TAB_COUNT];
	private UISprite []				_tabSpr = new UISprite[TAB_COUNT];
	/// <summary>
	/// Starts at Button_Return, whose enum value lies outside the tab range 0 to 5. The first
	/// TabClick_Process therefore never mistakes it for the active tab, and skips deactivating a
	/// previous tab sprite.
	/// </summary>
	private Components				_curTabType = Components.Button_Return;		// 현재 선택된 Tab

	private TierBarometer			_tierbarometer;

	// 알림 팝업 텍스트
	private GameObject				_goPopupText;
	private UILabel					_lblPopupText;

	private UIButton				_btnPlus;
	private UIButton				_btnMinus;

	/// <summary>
	/// Set only by UpdateNeedSilver, and only once the workshop building row is found. Click_Craft
	/// compares it with the user's silver.
	/// </summary>
	private long						lNeedSilver;

	/// <summary>
	/// Toggled by OnClick_KeyItem. It is copied into _workshopSetInfo._isUseKeyItem only by
	/// Click_Craft, just before the confirmation dialog opens.
	/// </summary>
	private	bool						IsUseKeyItem = false;

	public long NeedSilver
	{
		get { return lNeedSilver; }
	}

	//--------------------------------------------------------------------

	/** Initialize a form. */
	public override void Init()
	{
		base.Init();

		// WorkshopSetInfo creates its material array with null entries. They must be filled here
		// before Open hands them to slots or WorkshopSetInfo.Init clears them.
		for (int i = 0; i < _workshopSetInfo._arrMaterialItemInfo.Length; ++i)
			_workshopSetInfo._arrMaterialItemInfo[i] = new MaterialItemInfo();

        // Reuses a TopResourceBar already on the object and adds one only when none exists.
        _topResourceBar = this.gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
            _topResourceBar = this.gameObject.AddComponent<TopResourceBar>();
        _topResourceBar.Init(this.gameObject);

	}

	/** Bind the controls in the form. */
	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		// Tab
		int i = 0;
		// Filled in the same order as the tab enum values, so index i is the tab whose equipment
		// type is i + 1.
		_tabBtn[i++] = GetControl<UIButton>(Components.Button_Tab_Head);
		_tabBtn[i++] = GetControl<UIButton>(Components.Button_Tab_Body);
		_tabBtn[i++] = GetControl<UIButton>(Components.Button_Tab_Hand);
		_tabBtn[i++] = GetControl<UIButton>(Components.Button_Tab_Foot);
		_tabBtn[i++] = GetControl<UIButton>(Components.Button_Tab_Weapon);
		_tabBtn[i++] = GetControl<UIButton>(Components.Button_Tab_Accessory);

		i = 0;
		// TabClick_Process indexes these sprites by the tab button's enum value, which works
		// because both groups list head to accessory in the same order.
		_tabSpr[i++] = GetControl<UISprite>(Components.Sprite_Tabinert_Head);
		_tabSpr[i++] = GetControl<UISprite>(Components.Sprite_Tabinert_Body);
		_tabSpr[i++] = GetControl<UISprite>(Components.Sprite_Tabinert_Hand);
		_tabSpr[i++] = GetControl<UISprite>(Components.Sprite_Tabinert_Foot);
		_tabSpr[i++] = GetControl<UISprite>(Components.Sprite_Tabinert_Weapon);
		_tabSpr[i++] = GetControl<UISprite>(Components.Sprite_Tabinert_Accessory);

		_goPopupText = GetGameObject(Components.PopUpWindow);
		_lblPopupText = GetControl<UILabel>(Components.Label_Alarm);

		_btnPlus = GetControl<UIButton>(Components.Button_Plus);
		_btnMinus = GetControl<UIButton>(Components.Button_Minus);

		// Six entries in barometer order. AckEquipRatioGet fills them by index 0 to 5 from the
		// window of ratios it picks.
		_tierbarometer = new TierBarometer(GetGameObject(Components.TierInfo));
		_tierbarometer.Add(GetControl<UISprite>(Components.Sprite_01), GetControl<UILabel>(Components.Label_Percentage01), null, GetControl<UILabel>(Components.Label_Tier01));
		_tierbarometer.Add(GetControl<UISprite>(Components.Sprite_02), GetControl<UILabel>(Components.Label_Percentage02), null, GetControl<UILabel>(Components.Label_Tier02));
		_tierbarometer.Add(GetControl<UISprite>(Components.Sprite_03), GetControl<UILabel>(Components.Label_Percentage03), null, GetControl<UILabel>(Components.Label_Tier03));
		_tierbarometer.Add(GetControl<UISprite>(Components.Sprite_04), GetControl<UILabel>(Components.Label_Percentage04), null, GetControl<UILabel>(Components.Label_Tier04));
		_tierbarometer.Add(GetControl<UISprite>(Components.Sprite_05), GetControl<UILabel>(Components.Label_Percentage05), null, GetControl<UILabel>(Components.Label_Tier05));
		_tierbarometer.Add(GetControl<UISprite>(Components.Sprite_06), GetControl<UILabel>(Components.Label_Percentage06), null, GetControl<UILabel>(Components.Label_Tier06));
	}

	/** Bind the events of controls. */
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(Click_Exit));

		// Tab
		BindEvent<UIButton>(Components.Button_Tab_Head, new EventDelegate.Callback(Click_Head));
		BindEvent<UIButton>(Components.Button_Tab_Body, new EventDelegate.Callback(Click_Body));
		BindEvent<UIButton>(Components.Button_Tab_Hand, new EventDelegate.Callback(Click_Hand));
		BindEvent<UIButton>(Components.Button_Tab_Foot, new EventDelegate.Callback(Click_Foot));
		BindEvent<UIButton>(Components.Button_Tab_Weapon, new EventDelegate.Callback(Click_Weapon));
		BindEvent<UIButton>(Components.Button_Tab_Accessory, new EventDelegate.Callback(Click_Accessory));
		
		// RefreshInfo grays the craft button. Only AckEquipRatioGet re-enables it, after a reply
		// whose ratios total 10000.
		BindEvent<UIButton>(Components.Button_Production, new EventDelegate.Callback(Click_Craft));

		BindEvent<UIButton>(Components.Button_Plus, new EventDelegate.Callback(Click_Plus));
		BindEvent<UIButton>(Components.Button_Minus, new EventDelegate.Callback(Click_Minus));

		BindEvent<UIButton>(Components.Button_Rename, new EventDelegate.Callback(Click_Inventory));
		
		// 재화 구매 버튼
		BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
		BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
		BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
		BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);

		BindEvent<UIButton>(Components.Button_keyItem, OnClick_KeyItem);

	}//

	/** Open the UI form. */
	public override void Open()
	{
		base.Open();

        this._workshop = new WorkShop();

		// The ground cliff sound is turned off while the dialog is open and turned back on in
		// Close_End.
		NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);

		string slot = string.Empty;
		for (int i = 0; i < TAB_COUNT; ++i)
		{
			// Names use a two-digit number, so index 0 looks for "Slot01" and index 5 for
			// "Slot06". A missing child or component leaves that entry as it was.
			slot = "Slot" + (i + 1).ToString("d2");
			Transform container_Item = transform.FindChildRecursive(slot);
			if (container_Item == null)
				continue;

			_comCraftSlot[i] = container_Item.GetComponent<UICom_CraftSlot>();
			if (_comCraftSlot[i] == null)
				continue;

			// Each slot gets its index, this dialog, the material entry at the same index and the
			// shared set info. Choosing a material in slot i therefore writes
			// _arrMaterialItemInfo[i].
			_comCraftSlot[i].SlotIndex = i;
			_comCraftSlot[i].WorkshopDlg = this;
			_comCraftSlot[i].CurMaterialItemInfo = _workshopSetInfo._arrMaterialItemInfo[i];
			_comCraftSlot[i].WorkshopSetInfo = _workshopSetInfo;
		}

		// The key-item icon is hidden on open, but IsUseKeyItem is not changed here.
		SetActive(Components.Sprite_keyItem, false);
		_topResourceBar.UpdateResource();
		_goPopupText.SetActive(false);

		// The main UI stays hidden while the dialog is open. Close_End restores it unless the
		// close was delayed.
		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		// The first tab click and the stored-material restore run from the coroutine, after these
		// controls are prepared.
		StartCoroutine(OpenCoProcess());
	}//

	/** Close the UI form. */
	public override void Close()
	{
		base.Close();

		// Going through the property also clears the grade copy in the shared set info.
		MaterialGrade = 0;
	}//

	public override void Close_End()
	{
		base.Close_End();

		// A slot reference can be null if Open did not find it, hence the check.
		for (int i = 0; i < TAB_COUNT; ++i)
		{
			if (_comCraftSlot[i] != null)
				_comCraftSlot[i].EffectClose();
		}
		NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(true);

		if (_dealy == false)
			PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		_dealy = false;

		int index = (int)_curTabType - 1;
		if (0 <= index && index < _tabSpr.Length && null != _tabSpr[index])
			_tabSpr[(int)_curTabType].gameObject.SetActive(false);

		// Resetting to Button_Return means the head tab click in the next OpenCoProcess is never
		// treated as a repeat click.
		_curTabType = Components.Button_Return;

		// Slots are released and nulled here, so every Open must look them up again.
		ReleaseSlots();
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}

	//--------------------------------------------------------------------
	// Click

	// Exit
	void Click_Exit()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        this.Close();	
	}//


	// 다이얼로그 열리면서 실행되는 코루틴
	IEnumerator	OpenCoProcess()
	{
		// Opens the head tab first. A restore below may switch to another tab.
		TabClick_Process(_curTabType, Components.Button_Tab_Head);

		// Runs only when stored data exists. LoadPreWorkshopMaterialData resets that data once it
		// finishes filling slots.
		if (Territory.EquipStoredData.IsStored)
		{
			LoadPreWorkshopMaterialData();
		}

		yield return null;
	}

	public void RefreshInfo()
	{
		GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Food);
		GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Iron);
		GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Oil);
		GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Silver);

		// Every refresh drops the base grade, hides the barometer and grays the craft button. A
		// new ratio reply is needed before crafting is possible again.
		MaterialGrade = 0;
		HideTierBarometer();
		GrayMakeButton(true);

		// The slot count is recomputed from slot states: only Open_Empty and Open_Selected count,
		// Close and Lock do not. For example, states open, open, closed, locked, locked, locked
		// give 2.
		_workshopSetInfo._curSlotCount = 0;
		for (int i = 0; i < TAB_COUNT; ++i)
		{
			if (_comCraftSlot[i].CurState == UICom_CraftSlot.State.Open_Empty ||
				_comCraftSlot[i].CurState == UICom_CraftSlot.State.Open_Selected)
				++_workshopSetInfo._curSlotCount;
		}

		// Passes zero time and silver, which hides the silver icon until AckEquipRatioGet supplies
		// real values.
		UpdateNeedValue(0, 0);
	}

	void UpdateNeedValue(long needtime, int needsilver)
	{
		UpdateNeedTime(needtime);
		UpdateNeedSilver(needsilver);
		UpdateNeedMaterialCount();
	}

	void UpdateNeedTime(long needtime)
	{
		// Without a current building controller and its data, nothing is updated, including the
		// sandglass anchors.
		if (TerritoryBuildingController.CurBuildingController == null ||
			TerritoryBuildingController.CurBuildingController.BuildingData == null)
			return;

		string time = PublicMethod.TimeToString(needtime);

		time = PublicMethod.TimeToString(needtime);

		GetControl<UILabel>(Components.Label_Time).text = time;

		// Recalculates the clock sprite's anchors after the time text changes, so its layout
		// follows the new label.
		this.UpdateAnchor_Sandglass();
	}

	void UpdateNeedSilver(int needsilver)
	{
		string silver = string.Empty;

		// Looks up the building row at the current workshop level. With no row, the method returns
		// before lNeedSilver is stored, so the previous value stays.
		BuildingInfoData buildData = BuildingInfo.Find((short)DEFINE.GameDefine.KIND_BUILD_WORKSHOP, 
			TerritoryBuildingController.CurBuildingController.BuildingData.Level);
		if (buildData == null)
			return;

		lNeedSilver = needsilver;

		silver = PublicUIMethod.ThousandSeparateString(lNeedSilver);
		// The silver icon shows only for a positive cost.
		SetActive(Components.Sprite_NeedSilver, (needsilver > 0));
		GetControl<UILabel>(Components.Label_NeedSilver).text = silver;
	}

	void UpdateNeedMaterialCount()
	{
		string materialtext = string.Empty;

		// The required material count comes from the row for the current slot count and base
		// grade. With no matching row, the label is set to an empty string.
		WorkshopInfoData data = WorkshopInfo.Find((short)_workshopSetInfo._curSlotCount, _workshopSetInfo._curMaterialGrade);
		if (data != null)
		{
			materialtext = NTextManager.Instance.GetText("UI_WORKSHOP_REQUIRE_MATERIAL") + " : " +
						PublicUIMethod.ThousandSeparateString(data.RequireMaterialCount) + NTextManager.Instance.GetText("MEASURE_COUNT");
		}

		GetControl<UILabel>(Components.Label_NeedItemCount).text = materialtext;
	}

	/// <summary>
	/// Lock slots are skipped. Close slots only lose their material and are not redrawn. Open slots
	/// holding a material go back to Open_Empty, and every open slot is refreshed.
	/// </summary>
	public void AllSlotItemInit()
	{
		for (int i = 0; i < TAB_COUNT; ++i)
		{
			if (_comCraftSlot[i].CurState == UICom_CraftSlot.State.Lock)
				continue;

			if (_comCraftSlot[i].CurState == UICom_CraftSlot.State.Close)
				_comCraftSlot[i].CurMaterialItemInfo.Init();
			else
			{
				if (_comCraftSlot[i].CurState == UICom_CraftSlot.State.Open_Selected && _comCraftSlot[i].CurMaterialItemInfo._itemKind > 0)
				{
					_comCraftSlot[i].SetState(UICom_CraftSlot.State.Open_Empty);
					_comCraftSlot[i].CurMaterialItemInfo.Init();
				}
				_comCraftSlot[i].RefreshInfo();
			}
		}
	}

	/// <summary>
	/// Marks the close as delayed so Close_End keeps the main UI hidden. The close itself happens
	/// one frame later in CoDelayClose.
	/// </summary>
	public	void	DelayClose(float time)
	{
		_dealy = true;
		StartCoroutine(CoDelayClose(time));
	}

	IEnumerator	CoDelayClose(float time)
	{
		yield return null;
		Close();
		_dealy = false;
	}

	//--------------------------------------------------------------------
	// Click : Tab
	void Click_Head() { TabClick_Process(_curTabType, Components.Button_Tab_Head); }
	void Click_Body() { TabClick_Process(_curTabType, Components.Button_Tab_Body); }
	void Click_Hand() { TabClick_Process(_curTabType, Components.Button_Tab_Hand); }
	void Click_Foot() { TabClick_Process(_curTabType, Components.Button_Tab_Foot); }
	void Click_Weapon() { TabClick_Process(_curTabType, Components.Button_Tab_Weapon); }
	void Click_Accessory() { TabClick_Process(_curTabType, Components.Button_Tab_Accessory); }

	/// <summary>
	/// Ignores a repeat click on the active tab. Otherwise it clears the shared set info, shows the
	/// guide text, swaps the tab sprite and lays out slots from the WorkShop conditions for
	/// equipment type tab value + 1.
	/// </summary>
	void TabClick_Process(Components eBeforeType, Components eCurType)
	{
		// 동일한 Tab버튼 클릭 시, 유지
		if (eBeforeType == eCurType)
			return;

		Init_OnTabClick();

		_curTabType = eCurType;

		UILabel uiLabelExplane = GetControl<UILabel>(Components.Label_Explane);

		switch (eCurType)
		{
			case Components.Button_Tab_Head:
				uiLabelExplane.text = NTextManager.Instance.GetText("UI_WORKSHOP_HEAD_GUIDE_DESC");
				break;

			case Components.Button_Tab_Body:
				uiLabelExplane.text = NTextManager.Instance.GetText("UI_WORKSHOP_BODY_GUIDE_DESC");
				break;

			case Components.Button_Tab_Hand:
				uiLabelExplane.text = NTextManager.Instance.GetText("UI_WORKSHOP_HAND_GUIDE_DESC");
				break;

			case Components.Button_Tab_Foot:
				uiLabelExplane.text = NTextManager.Instance.GetText("UI_WORKSHOP_FOOT_GUIDE_DESC");
				break;

			case Components.Button_Tab_Weapon:
				uiLabelExplane.text = NTextManager.Instance.GetText("UI_WORKSHOP_WEAPON_GUIDE_DESC");
				break;

			case Components.Button_Tab_Accessory:
				uiLabelExplane.text = NTextManager.Instance.GetText("UI_WORKSHOP_ACCESSORY_GUIDE_DESC");
				break;
		}

		// Skips the deactivation when the previous value is not a tab, as with Button_Return after
		// opening or closing.
		if ((int)eBeforeType < _tabSpr.Length)
			_tabSpr[(int)eBeforeType].gameObject.SetActive(false);

		_tabSpr[(int)eCurType].gameObject.SetActive(true);

		int i = 0;
		// Tab enum values 0 to 5 map to equipment types 1 to 6; for example, Button_Tab_Foot (3)
		// is type 4.
		int equipType = ((int)_curTabType + 1);

		int satisfiedCount = this._workshop.SatisfiedCount(equipType);
		List<WorkshopSlotOpenCondition> notSatisfiedList=this._workshop.NotSatisfiedList(equipType);

		// Every slot whose condition is met opens as Open_Empty, so a tab starts at its maximum
		// slot count. The break caps this at six slots.
		for (i = 0; i < satisfiedCount; ++i)
		{
			if (i > 5)
				break;

			_comCraftSlot[i].gameObject.SetActive(true);

			_comCraftSlot[i].SetState(UICom_CraftSlot.State.Open_Empty);

			// This running count is overwritten at the end by RefreshInfo, which recounts from
			// slot states.
			++_workshopSetInfo._curSlotCount;
		}

		// Unmet conditions lock the slots right after the open ones, each showing its condition
		// text. For example, 3 met and 2 unmet give open slots 0 to 2 and locked slots 3 and 4,
		// with slot 5 left in its earlier state; positions past 5 are skipped.
		if( null != notSatisfiedList )
		{
			for (i = 0; i < notSatisfiedList.Count; ++i)
			{
				int tempSlot = i + satisfiedCount;
				if (tempSlot > 5)
					continue;

				_comCraftSlot[tempSlot].gameObject.SetActive(true);
				_comCraftSlot[tempSlot].SetState(UICom_CraftSlot.State.Lock);

				_comCraftSlot[tempSlot].SetLockText(notSatisfiedList[i].OpenText);
			}
		}

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_tap_equipment", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		// Uses the same mapping as equipType above. This is the value sent to the server with the
		// ratio request.
		_workshopSetInfo._curEquipType = ((int)eCurType + 1);
		_workshopSetInfo._enableSlotCount = satisfiedCount;

		// The buttons are checked against the count set by the loop above, before RefreshInfo
		// recounts it.
		PlusMinusButton_Check(_workshopSetInfo._curSlotCount);
		GetControl<UILabel>(Components.Label_SlotQuantity).text = satisfiedCount.ToString();

		RefreshInfo();
	}

	/// <summary>
	/// Sets the base grade, stores the material in the slot's entry and marks the slot
	/// Open_Selected. It then asks the server for ratios if every slot is now filled.
	/// </summary>
	public void SetMaterialItem(int slotIndex, int itemKind, int itemCount, int materialGrade)
	{
		MaterialGrade = materialGrade;

		_workshopSetInfo._arrMaterialItemInfo[slotIndex].Set(itemKind, itemCount);
		_comCraftSlot[slotIndex].SetState(UICom_CraftSlot.State.Open_Selected);
		_comCraftSlot[slotIndex].RefreshInfo();

		CheckMakable();
	}

	void CheckMakable()
	{
		if (IsMakable() == true)
			ReqEquipRatioGet();
	}

	/// <summary>
	/// True only when no slot reports itself empty; each slot's IsSlotEmpty decides what empty
	/// means for its state.
	/// </summary>
	bool	IsMakable()
	{
		for (int i = 0; i < _comCraftSlot.Length; ++i)
		{
			if(_comCraftSlot[i].IsSlotEmpty() == true)
				return false;
		}

		return true;
	}

	void ReqEquipRatioGet()
	{
		// Builds a count of materials per grade. The array is sized by the highest grade found,
		// and a material of grade g increments index g - 1. For example, grades 2, 2 and 3 give
		// size 3 and counts [0, 2, 1]. Kinds with no item info are skipped.
		int materialGradeCount = 0;

		for (int i = 0; i < _workshopSetInfo._arrMaterialItemInfo.Length; ++i)
		{
			int itemKind = _workshopSetInfo._arrMaterialItemInfo[i]._itemKind;
			ItemInfoData itemInfoData = ItemInfo.Find(itemKind);
			if (itemInfoData != null && materialGradeCount < itemInfoData.Grade)
				materialGradeCount = itemInfoData.Grade;
		}

		int[] materialGrades = new int[materialGradeCount];
		for (int i = 0; i < _workshopSetInfo._arrMaterialItemInfo.Length; ++i)
		{
			int itemKind = _workshopSetInfo._arrMaterialItemInfo[i]._itemKind;
			ItemInfoData itemInfoData = ItemInfo.Find(itemKind);
			if (itemInfoData != null)
				materialGrades[itemInfoData.Grade - 1]++;
		}

		// The request carries the grade counts, the current slot count and the equipment type, and
		// is paired with the GS_EQUIP_RATIO_GET_ACK id.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIP_RATIO_GET_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIP_RATIO_GET_REQ,PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIP_RATIO_GET_ACK,
			() => {
				var materialGrade = PROTOCOL.FLATBUFFERS.GS_EQUIP_RATIO_GET_REQ.CreateMaterialGradeVector(FlatBuffers.NFlatBufferBuilder.FBB, materialGrades);
				return PROTOCOL.FLATBUFFERS.GS_EQUIP_RATIO_GET_REQ.CreateGS_EQUIP_RATIO_GET_REQ(
					FlatBuffers.NFlatBufferBuilder.FBB,
					materialGrade, // materialGrade
					(short)_workshopSetInfo._curSlotCount,
					_workshopSetInfo._curEquipType);
			});
	}
	
	// 생산
	void Click_Craft()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		int i = 0;
		// 슬롯에 속해있는 장비의 갯수에 따라 생성하는 데이터가 달라진다
		// 아닐 시 Popup Message 출력
		int originItemSlotCnt = 0;
		// A slot counts as filled when its item kind is positive. Fewer filled slots than the
		// current slot count shows the empty-slot notice and stops.
		for (i = 0; i < TAB_COUNT; ++i)
		{
			if (_workshopSetInfo._arrMaterialItemInfo[i]._itemKind > 0)
				originItemSlotCnt++;
		}

		if (originItemSlotCnt < _workshopSetInfo._curSlotCount)
		{
			MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_WORKSHOP_EMPTYSLOT"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
			return;
		}

		// 생산시간 시간, 비용
		WorkshopInfoData workshopData = WorkshopInfo.Find((short)_workshopSetInfo._curSlotCount, _workshopSetInfo._curMaterialGrade);
		if (workshopData == null)
			return;

		int requireMaterialCount = workshopData.RequireMaterialCount;
		
		// lNeedSilver is the cost from the last ratio reply; a shortfall opens the silver popup
		// instead.
		if (lNeedSilver > NrTSingleton<User>.Instance.Silver)
		{
			MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dlg.SetRequireSilverPopup();
			return;
		}

		int itemCount = 0;
		ItemInfoData itemInfo = null;
		CraftEquipmentMaterialInfoData equipData = null;

		// Each filled slot's inventory count must reach the row's required count. The first
		// shortfall shows a notice and stops before the confirmation dialog.
		for (i = 0; i < TAB_COUNT; ++i)
		{
			if (_workshopSetInfo._arrMaterialItemInfo[i]._itemKind <= 0)
				continue;

			itemCount = NrTSingleton<Inventory>.Instance.GetItemNum(_workshopSetInfo._arrMaterialItemInfo[i]._itemKind);
			if (itemCount < requireMaterialCount)
			{
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_ENOUGH_MATERIAL"),
					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);

				return;
			}

			itemInfo = ItemInfo.Find(_workshopSetInfo._arrMaterialItemInfo[i]._itemKind);
			if (itemInfo == null)
				continue;
			equipData = CraftEquipmentMaterialInfo.Find(itemInfo.Value1);
			if (equipData == null)
				continue;
		}

		// The key-item choice reaches the shared set info only here, right before the confirmation
		// dialog opens.
		this._workshopSetInfo._isUseKeyItem = IsUseKeyItem;
		// Confirm Dialog
		WorkshopConfirmDlg confirmDlg = UIFormManager.Instance.OpenUIForm<WorkshopConfirmDlg>("WorkshopConfirmDlg", "UI Root", true);
	}
	
	// Plus Button
	void Click_Plus()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Plus raises the count by one up to _enableSlotCount, and Minus lowers it down to 1. Past
		// either end, a notice is shown instead.
		if (_workshopSetInfo._curSlotCount < _workshopSetInfo._enableSlotCount)
		{
			++_workshopSetInfo._curSlotCount;
			Change_SlotCount(_workshopSetInfo._curSlotCount);
		}
		else
		{
			MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_WORKSHOP_CANT_OPEN_MORE_SLOT"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
		}
	}
	
	// Minus Button
	void Click_Minus()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_workshopSetInfo._curSlotCount >= 2)
		{
			--_workshopSetInfo._curSlotCount;
			Change_SlotCount(_workshopSetInfo._curSlotCount);
		}
		else
		{
			MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_WORKSHOP_MINIMUM_SLOT_COUNT"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
		}
	}

    // Inventory Button
    void Click_Inventory()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Opens the inventory in material state with this dialog flagged as the caller, then
        // closes this dialog.
        MainItemDlg dlg = UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg", "UI Root", true) as MainItemDlg;
        if (dlg != null)
        {
            dlg.OpenWorkshopDlg = true;
            dlg.SetFowardDepth(this, 0);
            dlg.SetState(MainItemDlg.STATE.MATERIAL);
        }
        this.Close();
    }//

	/// <summary>
	/// Clears every slot's material and lays the states out again: below slotCount Open_Empty, up
	/// to _enableSlotCount Close, the rest Lock. For example, 4 enabled and a count of 2 give slots
	/// 0 and 1 open, 2 and 3 closed, and 4 and 5 locked.
	/// </summary>
	void Change_SlotCount(int slotCount)
	{
		GetControl<UILabel>(Components.Label_SlotQuantity).text = slotCount.ToString();
		
		PlusMinusButton_Check(slotCount);

		int i = 0;
		for (i = 0; i < TAB_COUNT; ++i)
		{
			_comCraftSlot[i].gameObject.SetActive(true);
			_workshopSetInfo._arrMaterialItemInfo[i].Init();
		}

		for (i = 0; i < slotCount; ++i)
			_comCraftSlot[i].SetState(UICom_CraftSlot.State.Open_Empty);

		for (i = slotCount; i < _workshopSetInfo._enableSlotCount; ++i)
			_comCraftSlot[i].SetState(UICom_CraftSlot.State.Close);

		for (i = _workshopSetInfo._enableSlotCount; i < TAB_COUNT; ++i)
			_comCraftSlot[i].SetState(UICom_CraftSlot.State.Lock);
		
		// RefreshInfo recounts _curSlotCount from these states and resets the grade and barometer.
		RefreshInfo();
	}

	/// <summary>
	/// Each button is enabled and un-grayed together. Minus works only above 1, and plus only below
	/// the enabled count.
	/// </summary>
	void PlusMinusButton_Check(int slotCount)
	{
		// Minus
		_btnMinus.enabled = (slotCount > 1);
		_btnMinus.GetComponent<UISprite>().gray = (slotCount <= 1);
		
		_btnPlus.enabled = (slotCount < _workshopSetInfo._enableSlotCount);
		_btnPlus.GetComponent<UISprite>().gray = (slotCount >= _workshopSetInfo._enableSlotCount);
	}

	public	void ShowPopupText(string text)
	{
		_goPopupText.SetActive(true);
		_lblPopupText.text = text;
	}

	public	void HidePopupText()
	{
		_goPopupText.SetActive(false);
	}

	public	void ShowAllSlotEffect(bool show)
	{
		for (int i = 0; i < TAB_COUNT; ++i)
			_comCraftSlot[i].ShowSlotEffect(show);
	}

	// 식량 + 버튼 클릭
	void OnClick_ResourceFood()
	{
		// Each of the four resource buttons opens the matching purchase dialog with the same
		// arguments.
		PurchaseResourceDlg.OpenFood(0,
		true, null);
	}

	void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil(0,
		true, null);
	}

	void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron(0,
		true, null);
	}

	void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver(0,
		true, null);
	}

	void Init_OnTabClick()
	{
		// Zeroes slot count, type, selected slot, enabled count and all materials, but keeps the
		// base grade and the key-item flag.
		_workshopSetInfo.Init();
		HidePopupText();
	}

	void InitSlots()
	{
		for (int i = 0; i < TAB_COUNT; ++i)
			_comCraftSlot[i].Init();
	}

	/// <summary>
	/// Releases each bound slot and nulls the reference. Loops that index slots without a null
	/// check need Open to rebind them first.
	/// </summary>
	void ReleaseSlots()
	{
		for (int i = 0; i < TAB_COUNT; ++i)
		{
			if (_comCraftSlot[i] != null)
			{
				_comCraftSlot[i].Release();
				_comCraftSlot[i] = null;
			}
		}
	}

	/// 저장해둔 장비 재료 정보를 읽어온다.
	void LoadPreWorkshopMaterialData()
	{
		EquipMaterialStoredData storedData = Territory.EquipStoredData;
		// Enum value equipType - 1 is the tab button for that type; for example, stored type 2
		// selects Button_Tab_Body.
		TabClick_Process(_curTabType, (Components)(storedData._equipType - 1));
		// Applied after the tab so the tab's enabled slot count bounds the layout.
		Change_SlotCount(storedData._slotCount);
		
		// 장비 종류, 재료 등급, 슬롯 갯수
		_workshopSetInfo._curEquipType = storedData._equipType;
		// Set after Change_SlotCount because its RefreshInfo sets the base grade to 0.
		_workshopSetInfo._curMaterialGrade = storedData._materialGrade;
		_workshopSetInfo._curSlotCount = storedData._slotCount;

		EquipMaterialStoredData.StoredMaterialInfo[] materialInfos = storedData.GetStoredMaterialData();
		if (materialInfos != null)
		{
			// 재료 갯수가 만족하지 않으면 넣지 않는다.
			EquipMaterialStoredData.StoredMaterialInfo materialInfo = null;
			int size = materialInfos.Length;
			// A first pass checks every stored material against the required count before any slot
			// is filled. One shortfall returns, leaving the slots empty and the stored data not
			// reset.
			for (int i = 0; i < size; ++i)
			{
				materialInfo = materialInfos[i];
				if (materialInfo != null && materialInfo._kind > 0)
				{
					Item item = NrTSingleton<Inventory>.Instance.GetItem(materialInfo._kind);
					WorkshopInfoData workshopData = WorkshopInfo.Find((short)_workshopSetInfo._curSlotCount, _workshopSetInfo._curMaterialGrade);
					if (workshopData == null || item == null || item.num < workshopData.RequireMaterialCount)
						return;
				}
			}

			// Stored entry i goes into slot i with the stored grade. Each SetMaterialItem checks
			// whether every slot is filled, so the ratio request goes out once they all are.
			for (int i = 0; i < size; ++i)
			{
				materialInfo = materialInfos[i];
				if (materialInfo != null && materialInfo._kind > 0)
				{
					// 슬롯 번호, 재료 종류, 재료 갯수
					SetMaterialItem(i, materialInfo._kind, materialInfo._count, _workshopSetInfo._curMaterialGrade);
				}
			}
		}

		storedData.Reset();
	}

    /// <summary>
    /// The ContextMenu attribute lets this run from the component's menu in the Unity inspector.
    /// </summary>
    [ContextMenu("SandglassUpdateAnchor")]
    void UpdateAnchor_Sandglass()
    {
        UISprite spr_Sandglass = this.GetControl<UISprite>(WorkshopDlg.Components.Sprite_Clock);
        if (null == spr_Sandglass)
            return;

        spr_Sandglass.UpdateAnchors();
    }

    void OnClick_KeyItem()
    {
        // Turning the key item on needs an EQUIP_RATIO key item in the inventory, and shows its
        // icon from that item's atlas. Without one, an alarm popup opens and the flag stays off.
        // Turning it off only hides the icon.
        if (IsUseKeyItem == false)
        {
            ItemInfoData itemInfo = NrTSingleton<Inventory>.Instance.GetKeyItem(GameDefine.eKEYITEM_TYPE.EQUIP_RATIO);
            if (itemInfo != null)
            {
                IsUseKeyItem = true;
                SetActive(Components.Sprite_keyItem, true);
                SetSprite(Components.Sprite_keyItem, itemInfo.Icon);
                GetControl<UISprite>(Components.Sprite_keyItem).atlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
            }
            else
            {
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                dlg.Set("키아이템이 없습니다.", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
        }
        else
        {
            SetActive(Components.Sprite_keyItem, false);
            IsUseKeyItem = false;
        }
    }
	/// 이미 장비의 종류에 따른 재료 등급이 정해졌는지?
	public	bool IsDeterminedMaterialGrade()
	{
		// The grade counts as fixed only when it is nonzero and some slot other than
		// _curSelectSlot already holds a material.
		return MaterialGrade > 0 && IsEmptyOrOneSelected() == false;
	}

	/// 해당 슬롯의 선택된 재료를 빼고 다른 슬롯들이 비어있는지?
	private	bool IsEmptyOrOneSelected()
	{
		// Counts Open_Selected slots other than the one being edited, ignoring null slots.
		int cnt = 0;
		for (int i = 0; i < _comCraftSlot.Length; ++i)
		{
			if (_comCraftSlot[i] != null && _comCraftSlot[i].CurState == UICom_CraftSlot.State.Open_Selected &&
				GetWorkshopSetInfo()._curSelectSlot != i)
				++cnt;
		}

		return cnt == 0;
	}

	/// 기준 재료 등급에 유효한지?
	public	bool IsValidMaterialGrade(int materialGrade)
	{
		// A grade is accepted when none is set, when it equals the base grade, or when no other
		// slot holds a material. For example, base grade 2 with only the edited slot selected
		// accepts grade 3.
		return MaterialGrade == 0 || MaterialGrade == materialGrade || IsEmptyOrOneSelected();
	}

	/// 필요 시간, 실버, 각 툴팁의 확률 응답
	public	void AckEquipRatioGet(PROTOCOL.FLATBUFFERS.GS_EQUIP_RATIO_GET_ACK ack)
	{
		// A reply that arrives after a slot was emptied is ignored.
		if( IsMakable() == false )
			return;

		// 확률 총합이 100이 아니라면 무시
		if (ProbabilityIsNotHundred(ack) == true)
			return;

		GrayMakeButton(false);

		UpdateNeedValue(ack.NeedTime, ack.NeedSilver);

		if (ack.RatiosLength == 0)
			return;

		ShowTierBarometer();

		// Finds one past the last tier with a positive ratio and raises it to at least the
		// barometer size, then shows that many entries ending there. For example, 8 ratios with
		// the last positive at index 6 give lastadd 7 and show indices 1 to 6, while a shorter
		// list starts at 0.
		int lastadd = 0;
		for (int i = ack.RatiosLength-1; i >= 0; --i)
		{
			PROTOCOL.FLATBUFFERS.EQUIP_RATIO tmpData = ack.GetRatios(i);
			if( tmpData != null && tmpData.Ratio > 0)
			{
				lastadd = i + 1;
				break;
			}
		}

		// 제조 확률 빈도수가 모자르면 "?"로 채워서 출력
		if(lastadd < _tierbarometer.GetCount())
			lastadd = _tierbarometer.GetCount();

		int index=0;
		
		int start= lastadd - _tierbarometer.GetCount();

		for (int i = start; i < lastadd; ++i)
		{
			// A null entry shows as tier 0 with ratio 0.
			PROTOCOL.FLATBUFFERS.EQUIP_RATIO data = ack.GetRatios(i);
			if (data == null)
				UpdateBarometer( index++, 0, 0);
			else
				UpdateBarometer(index++, (int)data.Tier, data.Ratio);
		}
	}

	bool	ProbabilityIsNotHundred(PROTOCOL.FLATBUFFERS.GS_EQUIP_RATIO_GET_ACK ack)
	{
		// Ratios use a scale where 10000 is the whole, and null entries are skipped. For example,
		// 2500 + 7500 passes and a total of 9999 is rejected.
		int sum = 0;
		for (int i = 0; i < ack.RatiosLength; ++i)
		{
			PROTOCOL.FLATBUFFERS.EQUIP_RATIO data = ack.GetRatios(i);
			if (data == null)
				continue;

			sum += data.Ratio;
		}

		return !(sum == 10000);
	}

	/// 확률총합을 100으로 재조정한다.
	int ReBalanceProbabilityHundred(PROTOCOL.FLATBUFFERS.GS_EQUIP_RATIO_GET_ACK ack)
	{
		// Returns how far the total is above 10000, negative when below; for example, a total of
		// 10050 gives 50.
		int sum = 0;

		for (int i = 0; i < ack.RatiosLength; ++i)
		{
			PROTOCOL.FLATBUFFERS.EQUIP_RATIO data = ack.GetRatios(i);
			if (data == null)
				continue;

			sum += data.Ratio;
		}

		return sum - 10000;
	}

	void	UpdateBarometer(int index, int tier, int ratio)
	{
		// Sends tier and ratio to the barometer entry, with the last argument true only for a
		// positive ratio.
		if (_tierbarometer != null)
			_tierbarometer.Update(index, tier, ratio, ratio > 0);
	}

	void	ShowTierBarometer()
	{
		if (_tierbarometer != null)
			_tierbarometer.Show();
	}

	void	HideTierBarometer()
	{
		if (_tierbarometer != null)
			_tierbarometer.Hide();
	}

	void	GrayMakeButton(bool state)
	{
		// true disables and grays the craft button; false enables it and removes the gray.
		UIButton button = GetControl<UIButton>(Components.Button_Production);
		if (button != null)
			button.enabled = !state;

		SetSpriteGray(Components.Button_Production, state);
	}

	/// <summary>
	/// Order matters here: the six tab buttons must be values 0 to 5, with the inert sprites
	/// following in the same order. Tab values index _tabSpr and map to equipment types, and
	/// Button_Return must stay outside 0 to 5.
	/// </summary>
	public enum Components
	{
		Button_Tab_Head,
		Button_Tab_Body,
		Button_Tab_Hand,
		Button_Tab_Foot,
		Button_Tab_Weapon,
		Button_Tab_Accessory,

		Sprite_Tabinert_Head,
		Sprite_Tabinert_Body,
		Sprite_Tabinert_Hand,
		Sprite_Tabinert_Foot,
		Sprite_Tabinert_Weapon,
		Sprite_Tabinert_Accessory,

		Button_Plus,
		Button_Minus,

		Label_SlotQuantity,		// 슬롯 개수
		Label_Explane,			// 클릭한 항목 설명
		Label_NeedItemCount,	// 제작 필요 아이템 개수
		Label_NeedSilver,		// 필요 실버 갯수

		Button_Return,			// 돌아가기
		Button_Rename,			// 인벤토리

		Label_Food,
		Label_Iron,
		Label_Oil,
		Label_Silver,

		Button_Production,		// 생산

		Label_Time,

		// Popup Message
		PopUpWindow,
		Label_Alarm,

		// Resource Plus Button
		Button_ResourceFood,
		Button_ResourceIron,
		Button_ResourceOil,
		Button_ResourceSilver,

		// 제작 툴팁
		TierInfo,
		Label_Tier01,
		Label_Tier02,
		Label_Tier03,
		Label_Tier04,
		Label_Tier05,
		Label_Tier06,
		Sprite_01,
		Sprite_02,
		Sprite_03,
		Sprite_04,
		Sprite_05,
		Sprite_06,
		Label_Percentage01,
		Label_Percentage02,
		Label_Percentage03,
		Label_Percentage04,
		Label_Percentage05,
		Label_Percentage06,
        Sprite_NeedSilver,      // 실버 UI (골드 온/오프)
        Sprite_Clock,           // 모래시계 모형
        //인스펙터에서 수동으로 등록
		Button_keyItem,
        Sprite_keyItem,      

	}

	//--------------------------------------------------------------------
	public class MaterialItemInfo
	{
		// 재료 아이템 데이터
		public int	_itemKind;
		public int	_itemCount;

		public MaterialItemInfo()
		{
		}

		/// <summary>
		/// A zero kind and count mark an empty entry; the dialog treats only a positive kind as
		/// filled.
		/// </summary>
		public void Init()
		{
			_itemKind = 0;
			_itemCount = 0;
		}

		public void Set(int itemKind, int itemCount)
		{
			_itemKind = itemKind;
			_itemCount = itemCount;
		}
	}

	public class WorkshopSetInfo
	{
		// 현재 슬롯 개수, 제작이 가능한 타입, 현재 선택된 슬롯의 인덱스, 제작 가능한 슬롯의 개수
		public int	_curSlotCount;  // Throw to Server
		public int	_curEquipType;	// Throw to Server
		/// <summary>
		/// The slot being edited. IsEmptyOrOneSelected leaves it out when counting selected slots.
		/// </summary>
		public int	_curSelectSlot;
		/// <summary>
		/// Upper bound for the plus button, set from the tab's count of satisfied open conditions.
		/// </summary>
		public int	_enableSlotCount;

		// 기준 재료 등급 : Throw to Server
		public int	_curMaterialGrade; 

		// 선택된 재료 정보
		public	MaterialItemInfo[]	_arrMaterialItemInfo = new MaterialItemInfo[TAB_COUNT];
		/// <summary>
		/// Copied from the dialog's toggle only in Click_Craft.
		/// </summary>
		public	bool				_isUseKeyItem = false;

		public	WorkshopSetInfo()
		{
		}

		public	bool	IsSetCheck(int itemKind)
		{
			// True only when no slot holds this item kind.
			for (int i = 0; i < TAB_COUNT; ++i)
			{
				if (_arrMaterialItemInfo[i]._itemKind == itemKind)
					return false;
			}

			return true;
		}

		/// 같은 등급의 재료인지?
		public	bool	IsSameBuff(int compareItemKind, int selectedItemKind)
		{
			// Returns true at the first filled slot whose material shares a buff with the
			// candidate. It returns false instead when the material being replaced,
			// selectedItemKind, shares that buff too. A non-positive candidate or no match also
			// returns false.
			for (int i = 0; i < TAB_COUNT; ++i)
			{
				if (_arrMaterialItemInfo[i]._itemKind > 0 && compareItemKind > 0)
				{
					ItemInfoData srcItemInfo = ItemInfo.Find(_arrMaterialItemInfo[i]._itemKind);
					ItemInfoData destItemInfo = ItemInfo.Find(compareItemKind);
					if (srcItemInfo != null && destItemInfo != null &&
						CraftEquipmentMaterialInfo.IsSameBuffMaterial(srcItemInfo.Value1, destItemInfo.Value1))
					{
						if (selectedItemKind > 0 )
						{
							ItemInfoData tempItemInfo = ItemInfo.Find(selectedItemKind);
							if (CraftEquipmentMaterialInfo.IsSameBuffMaterial(destItemInfo.Value1, tempItemInfo.Value1) == true)
							{
								return false;
							}
						}

						return true;
					}
				}
			}

			return false;
		}

		public	void	Init()
		{
			// Leaves _curMaterialGrade and _isUseKeyItem untouched, and needs the material entries
			// the dialog's Init created.
			_curSlotCount = 0;
			_curEquipType = 0;
			_curSelectSlot = 0;
			_enableSlotCount = 0;

			for (int i = 0; i < TAB_COUNT; ++i)
			{
				_arrMaterialItemInfo[i].Init();
			}
		}
	}
}//
