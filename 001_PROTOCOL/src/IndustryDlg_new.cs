/*
 * Drives the equipment-crafting screen: the player picks one of six equipment types by tab, fills
 * up to six material slots, and the server returns success ratios, silver cost and time for that
 * material set before production is sent. BindUIControls builds the six MaterialSlot wrappers and
 * the per-type Parts text, so it must run before Open, SetTabButton or ResetMaterial use them. The
 * shared uiState moves from MATERIAL_SETTING to CRAFTING in SetWorkState, to DONE in
 * SetCompletedState, and back to MATERIAL_SETTING in OnClick_Confirm. Tab and slot clicks are
 * accepted only in MATERIAL_SETTING, and UpdateButtons shows each state's buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using DEFINE;
using PROTOCOL.GAME.ID;
using PROTOCOL.GAME;


public class IndustryDlg_new : UIForm
{
	/// <summary>
	/// Controls bound by BindControl&lt;Components&gt;. Much of the class reaches a control by
	/// adding an offset to the first member of a group (Sprite_Itemicon_1 + i, Label_OptionList1 +
	/// i, Label_Percentage01 + i, Select_1 + slotIndex), so each group of six must stay contiguous
	/// and in slot order. Inserting a member inside a group shifts every later offset. The tab
	/// groups are referenced only by name, so their order does not matter.
	/// </summary>
	public enum Components
	{
		Tab_1_on,	
		Tab_1_off,	
		Label_1_on,	
		Label_1_off,	

		Tab_2_on,	
		Tab_2_off,	
		Label_2_on,	
		Label_2_off,	
		
		Tab_6_on,	
		Tab_6_off,	
		Label_6_on,	
		Label_6_off,	
		
		Tab_3_on,	
		Tab_3_off,	
		Label_3_on,	
		Label_3_off,	
		
		Tab_5_on,	
		Tab_5_off,	
		Label_5_on,	
		Label_5_off,	
		
		Tab_4_on,	
		Tab_4_off,	
		Label_4_on,	
		Label_4_off,	
		
		Label_equiptitle,
		Label_Explane,

		Food,	
		Label_Food,	
		
		Label_Max1,	
		Iron,	
		Label_Iron,	
		Label_Max2,	
		Oil,	
		Label_Oil,	
		Label_Max3,	
		Silver,	
		Label_Silver,	
		Label_Max4,	
		Cash,	
		Label_Cash,	
		Label_Max5,	
		
		Option,	
		
		NeedSilver,	
		Label_NeedSilver,	
		Sprite_NeedSilver,	
		
		Sprite_Itemicon,	
		Sprite_Defaulticon,	
		
		Label_OptionList1,	
		Label_OptionList2,	
		Label_OptionList3,	
		Label_OptionList4,	
		Label_OptionList5,	
		Label_OptionList6,	
		
		Label_OptionNum1,	
		Label_OptionNum2,	
		Label_OptionNum3,	
		Label_OptionNum4,	
		Label_OptionNum5,	
		Label_OptionNum6,	
		
		TierInfo,	
		
		/// <summary>
		/// Indexed by server ratio position in UpdateTierInfo, so ratio 0 goes to
		/// Label_Percentage01 and ratio 5 to Label_Percentage06.
		/// </summary>
		Label_Percentage01,	
		Label_Percentage02,	
		Label_Percentage03,	
		Label_Percentage04,	
		Label_Percentage05,	
		Label_Percentage06,	
		
		ProgressBar_Timeleft,	
		Label_TimeLeft,	

		Label_Equipexplane,	

		Sprite_Itemicon_1,	
		Sprite_Itemicon_2,	
		Sprite_Itemicon_3,	
		Sprite_Itemicon_4,	
		Sprite_Itemicon_5,	
		Sprite_Itemicon_6,	
		
		Label_Quantity_1,	
		Label_Quantity_2,	
		Label_Quantity_3,	
		Label_Quantity_4,	
		Label_Quantity_5,	
		Label_Quantity_6,	
		
		Lock_1,	
		Lock_2,	
		Lock_3,	
		Lock_4,	
		Lock_5,	
		Lock_6,	
		
		Select_1,	
		Select_2,	
		Select_3,	
		Select_4,	
		Select_5,	
		Select_6,	
		
		/// <summary>
		/// IsSetCheck and IsSameBuff take their loop bound from Open_6 - Open_1 + 1, which is 6
		/// while these six stay contiguous.
		/// </summary>
		Open_1,	
		Open_2,	
		Open_3,	
		Open_4,	
		Open_5,	
		Open_6,
			
		Label_Production,	
		Sprite_Production,	
		
		Label_Time,	
		Label_Cost,	
		
		Label_ImmProduction,
		Sprite_ImmProduction,
		
		Label_ItemImm,	
		Sprite_ItemImm,	
		
		Label_GoldNumber,
		Label_Confirm,
		
		
		Button_Return,	
		
		Button_Tab_1,	
		Button_Tab_2,	
		Button_Tab_3,	
		Button_Tab_4,	
		Button_Tab_5,	
		Button_Tab_6,	
		
		Button_Production,	
		Button_ImmProduction,	
		Button_ItemImm,	
		Button_Confirm,	
		
		Button_ResourceFood,	
		Button_ResourceIron,	
		Button_ResourceOil,	
		Button_ResourceSilver,	
		Button_Gold,	
		
		Resource_slot1,	
		Resource_slot2,	
		Resource_slot3,	
		Resource_slot4,	
		Resource_slot5,	
		Resource_slot6,	

		FX_UI_Slot_ing,
		FX_UI_Timeleft,

		Spriteline,
	}
	
	/// <summary>
	/// Gates tab and slot clicks and chooses which button set UpdateButtons shows.
	/// </summary>
	private eUIState uiState = IndustryDlg_new.eUIState.MATERIAL_SETTING;

	/// <summary>
	/// One of the six material slots. It wraps the slot's icon, count label and lock/open/select
	/// sprites and holds the chosen item kind, its count, maxCount and grade. An itemKind of 0
	/// means the slot is empty.
	/// </summary>
	[Serializable]
	public class MaterialSlot
	{
		private UISprite Sprite_Itemicon;
		private UILabel Label_Quantity;
		private UISprite Sprite_Lock;
		private UISprite Sprite_Open;
		private UISprite Sprite_Select;

		public int itemKind;
		public int maxCount;
		public int itemCount;
		public int materialGrade;
		public bool isLock;
		public bool isVIPSlot;

		/// <summary>
		/// A new slot starts locked with grade 1, no icon and an empty count. The Open sprite is
		/// left as it is in the scene until Lock or UnLock sets it.
		/// </summary>
		public MaterialSlot (UISprite _itemicon, UILabel _quantity, UISprite _lock, UISprite _select, UISprite _open)
		{
			Sprite_Itemicon = _itemicon;
			Sprite_Lock = _lock;
			Label_Quantity = _quantity;
			Sprite_Select = _select;
			Sprite_Open = _open;

			itemKind = 0;
			itemCount = 0;
			maxCount = 0;
			materialGrade = 1;

			Sprite_Itemicon.SetActive(false);
			
			isLock = true;
			isVIPSlot=false;
			Sprite_Lock.SetActive(isLock);
			Label_Quantity.text = string.Empty;
			Sprite_Select.SetActive(false);
		}

		/// <summary>
		/// ClearItem runs before the flag is set. When the slot was unlocked, its item is wiped.
		/// When it was already locked, SetItem returns early and the stored fields stay as they
		/// were.
		/// </summary>
		internal void Lock()
		{
			ClearItem();
			isLock = true;
			Sprite_Lock.SetActive(isLock);
			Sprite_Open.SetActive(!isLock);
		}

		/// <summary>
		/// Locked slots ignore every write, including clears. The grade is reset to 0 and then
		/// copied from the item table. When the kind has no table entry, the icon and count are
		/// hidden and the Open sprite is shown, but the given kind and counts are still stored.
		/// </summary>
		public void SetItem(int itemKind, int itemCount, int maxCount)
		{
			if (isLock)
			{
				return;
			}

			this.itemKind = itemKind;
			this.itemCount = itemCount;
			this.maxCount = maxCount;

			materialGrade = 0;

			Datas.ItemInfoData data = Datas.ItemInfo.Find(itemKind);

			if (data != null)
			{
				Sprite_Itemicon.SetActive(true);
				Sprite_Itemicon.spriteName = data.Icon;

				Label_Quantity.gameObject.SetActive(true);
				Label_Quantity.text = string.Format("{0}", this.itemCount);

				Sprite_Open.SetActive(false);

				materialGrade = data.Grade;
			}
			else
			{
				Sprite_Itemicon.SetActive(false);
				Label_Quantity.text = string.Empty;
				Label_Quantity.gameObject.SetActive(false);

				Sprite_Open.SetActive(true);
			}
		}

		/// <summary>
		/// Re-runs SetItem with the stored kind and maxCount so the count label refreshes. A locked
		/// slot ignores the new count entirely.
		/// </summary>
		internal void SetCount(int count)
		{
			itemCount = count;
			SetItem(itemKind, itemCount, maxCount);
		}

		internal void ClearItem()
		{
			SetItem(0, 0, 0);
		}

		/// <summary>
		/// The clear happens while isLock still holds its old value, so it only takes effect if the
		/// slot was already unlocked. After that the lock sprite is hidden and the Open sprite
		/// shown.
		/// </summary>
		internal void UnLock()
		{
			ClearItem();

			isLock = false;
			Sprite_Lock.SetActive(isLock);
			Sprite_Open.SetActive(!isLock);
		}
	}

	/// <summary>
	/// Display data for one equipment type. Title and Desc are resolved through NTextManager once,
	/// in the constructor, so the text is fixed at the time BindUIControls runs.
	/// </summary>
	public class Parts
	{
		public string Title;
		public string Desc;
		public string MainSprite;
		public Parts(string title, string desc, string mainSprite)
		{
			Title = NTextManager.Instance.GetText(title);
			Desc = NTextManager.Instance.GetText(desc);
			MainSprite = mainSprite;
		}
	}

	/// <summary>
	/// Filled with six entries in BindUIControls. Entry i matches the controls at offset i and the
	/// 1-based slot number i + 1 used by ClickSlot and SetMaterialItem.
	/// </summary>
	[SerializeField]
	private List<MaterialSlot> materialSlots = new List<MaterialSlot>();

	/// <summary>
	/// Silver cost of the current material set. It starts at 200, ResetMaterial sets it to 0, and
	/// UpdateTierInfo overwrites it from the server reply. Production and the button colour compare
	/// it with the user's silver.
	/// </summary>
	public int needSilver = 200;

	private const int WorkshopBuildingKind = 23;
	private const int VipSlotBuffKind = 1309010001;
	private const int CraftSpeedBuffEffect = 1010;
	/// <summary>
	/// Ratios are hundredths of a percent. UpdateTierInfo shows ratio * 0.01m, so 2500 displays as
	/// 25.00%, and the ratios must add up to this value before any tier info is shown.
	/// </summary>
	private const int FullProbability = 10000;
	private const int NotEnoughGoldErrorCode = 12;
	private const string UIRootName = "UI Root";

	/// <summary>
	/// Lowest grade among filled slots, with empty slots skipped. Grades 3, 2 and 3 give 2. With no
	/// filled slot the result is short.MaxValue.
	/// </summary>
	public short MaterialGrade
	{
		get
		{
			short lowestGrade = short.MaxValue;
			for (int i = 0; i < materialSlots.Count; i++)
			{
				if (materialSlots[i].itemKind <= 0)
				{
					continue;
				}
				if (lowestGrade > materialSlots[i].materialGrade)
				{
					lowestGrade = (short)materialSlots[i].materialGrade;
				}
			}
			return lowestGrade;
		}
	}

	/// <summary>
	/// Number of slots holding an item (itemKind &gt; 0), regardless of lock state.
	/// </summary>
	short HasMaterialCount
	{
		get { return (short)materialSlots.FindAll(x => x.itemKind > 0).Count; }
	}

	public byte EquipType
	{
		get { return (byte)equipType; }
	}

	private eEquipType equipType;

	/// <summary>
	/// Despite its name, this is the count of filled slots, not of open ones, and it is the value
	/// sent to the server and to WorkshopInfo lookups. UnlockSlotCount gives the open count.
	/// </summary>
	public short SlotCount
	{
		get
		{
			return HasMaterialCount;
		}
	}

	public short UnlockSlotCount()
	{
		short slots = 0;
		for (int i = 0; i < materialSlots.Count; i++)
		{
			if (!materialSlots[i].isLock)
			{
				slots++;
			}
		}
		return slots;
	}
	/// <summary>
	/// Set in Open from the workshop building kind and read by the acceleration handlers to find
	/// the work ID and the building position.
	/// </summary>
	private TerritoryBuildingController workshopBuildingController;

	/// <summary>
	/// OnEnable and OnDisable pair the subscription so resource labels update only while the form
	/// is enabled. The same method reference must be removed that was added.
	/// </summary>
	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
	}

	/// <summary>
	/// Creates the six slots and the Parts map. A second call would add six more slots and throw on
	/// the duplicate dictionary keys, so this must run once per form instance.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		// Relies on each six-member control group being contiguous in Components.
		for (int i = 0; i < 6; i++)
		{
			var icon = this.GetControl<UISprite>(Components.Sprite_Itemicon_1 + i);
			var quantity = this.GetControl<UILabel>(Components.Label_Quantity_1 + i);
			var locked = this.GetControl<UISprite>(Components.Lock_1 + i);
            var select = this.GetControl<UISprite>(Components.Select_1 + i);
            var open = this.GetControl<UISprite>(Components.Open_1 + i);

            materialSlots.Add(new MaterialSlot(icon, quantity, locked, select, open));
        }
        parts.Add(eEquipType.Head, new Parts("UI_INDUSTRY_PARTS_TITLE_01_HELMET", "UI_INDUSTRY_PARTS_DESC_01_HELMET", "equipment_icon_symbol_01_helmet"));
        parts.Add(eEquipType.Body, new Parts("UI_INDUSTRY_PARTS_TITLE_02_CLOTHES", "UI_INDUSTRY_PARTS_DESC_02_CLOTHES", "equipment_icon_symbol_02_clothes"));
        parts.Add(eEquipType.Pistol, new Parts("UI_INDUSTRY_PARTS_TITLE_03_SUBWEAPON", "UI_INDUSTRY_PARTS_DESC_03_SUBWEAPON", "equipment_icon_symbol_03_subweapon"));
        parts.Add(eEquipType.Foot, new Parts("UI_INDUSTRY_PARTS_TITLE_04_SHOES", "UI_INDUSTRY_PARTS_DESC_04_SHOES", "equipment_icon_symbol_04_shoes"));
        parts.Add(eEquipType.Weapon, new Parts("UI_INDUSTRY_PARTS_TITLE_05_MAINWAEPON", "UI_INDUSTRY_PARTS_DESC_05_MAINWEAPON", "equipment_icon_symbol_05_mainweapon"));
        parts.Add(eEquipType.Accessory, new Parts("UI_INDUSTRY_PARTS_TITLE_06_ACCESSORIES", "UI_INDUSTRY_PARTS_DESC_06_ACCESSORIES", "equipment_icon_symbol_06_accessory"));
		
		for (int i = 0; i < 6; i++)
		{
			this.SetText(Components.Label_OptionList1 + i, string.Empty);
			this.SetText(Components.Label_OptionNum1 + i, string.Empty);
			// 0 * 0.01m is a decimal with two places, so each label starts as 0.00%, matching the
			// format UpdateTierInfo uses.
			this.SetText(Components.Label_Percentage01 + i, string.Format("{0}%", 0*0.01m));
		}

        // Values are cast to int before being unitized. OnChangeUserResource refreshes the same
        // labels later.
        this.GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Food);
        this.GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Iron);
        this.GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Oil);
        this.GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Silver);
        this.GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Gold);

		this.SetActive(Components.TierInfo, false);
		this.SetActive(Components.NeedSilver, false);

		timeLeft = this.GetControl<UILabel>(Components.Label_TimeLeft);
		progressBar = this.GetControl<UIProgressBar>(Components.ProgressBar_Timeleft);
		// The animator on Anchor_Top is driven by the State integer that UpdateButtons sets.
		GameObject anchorTop = gameObject.transform.Find("Anchor_Top").gameObject;
		if (anchorTop != null)
		{
			anim = anchorTop.GetComponent<Animator>();
			this.anim.enabled = true;
		}
	}	

	public override void BindUIEvents()
    {
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_Return, Click_Exit);

		this.BindEvent<UIButton>(Components.Button_Tab_1, OnClick_Tab_1);
		this.BindEvent<UIButton>(Components.Button_Tab_2, OnClick_Tab_2);
		this.BindEvent<UIButton>(Components.Button_Tab_3, OnClick_Tab_3);
		this.BindEvent<UIButton>(Components.Button_Tab_4, OnClick_Tab_4);
		this.BindEvent<UIButton>(Components.Button_Tab_5, OnClick_Tab_5);
		this.BindEvent<UIButton>(Components.Button_Tab_6, OnClick_Tab_6);

		this.BindEvent<UIButton>(Components.Button_Production, OnClick_Production);
		this.BindEvent<UIButton>(Components.Button_ImmProduction, OnClick_ImmProduction);
		this.BindEvent<UIButton>(Components.Button_ItemImm, OnClick_ItemImm);
		this.BindEvent<UIButton>(Components.Button_Confirm, OnClick_Confirm);

		this.BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
		this.BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
		this.BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
		this.BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
		this.BindEvent<UIButton>(Components.Button_Gold, OnClick_Gold);
		
		this.BindEvent<UIButton>(Components.Resource_slot1, OnClick_Slot1);
		this.BindEvent<UIButton>(Components.Resource_slot2, OnClick_Slot2);
		this.BindEvent<UIButton>(Components.Resource_slot3, OnClick_Slot3);
		this.BindEvent<UIButton>(Components.Resource_slot4, OnClick_Slot4);
		this.BindEvent<UIButton>(Components.Resource_slot5, OnClick_Slot5);
		this.BindEvent<UIButton>(Components.Resource_slot6, OnClick_Slot6);

		// Tapping the silver cost opens the silver purchase dialog for needSilver.
		this.BindEvent<UIButton>(Components.Label_NeedSilver, OnClick_Lack);
        
        // Press and release are wired by method name strings, so renaming BindButtonPress or
        // BindButtonRelease breaks this binding without a compile error. Each delegate carries the
        // zero-based slot index i.
        for (int i = 0; i < 6; i++)
        {
            var eventTrigger = this.GetControl<UIEventTrigger>(Components.Resource_slot1 + i);
            {
                EventDelegate eventDelegate = new EventDelegate(this, "BindButtonPress");
                eventDelegate.parameters[0] = new EventDelegate.Parameter(i);
                eventTrigger.onPress.Add(eventDelegate);
            }
            {
                EventDelegate eventDelegate = new EventDelegate(this, "BindButtonRelease");
                eventDelegate.parameters[0] = new EventDelegate.Parameter(i);
                eventTrigger.onRelease.Add(eventDelegate);
            }
        }
	}

    /// <summary>
    /// Shows the pressed slot's highlight and restarts the fade tween on the first slot's Select
    /// control.
    /// </summary>
    private void BindButtonPress(int slotIndex)
    {
        this.SetActive(Components.Select_1 + slotIndex, true);
        this.GetControl<TweenAlpha>(Components.Select_1).ResetToBeginning();
    }

    private void BindButtonRelease(int slotIndex)
    {
        this.SetActive(Components.Select_1 + slotIndex, false);
    }

    /// <summary>
    /// The order matters. UpdateButtons uses the current uiState, SetTabButton picks the type that
    /// InitSlotLock reads, and a stored finished craft then overrides the tab, the slots and the
    /// state. SetTabButton does nothing when Head is already selected, so reopening keeps the
    /// earlier tab visuals until a different type is chosen.
    /// </summary>
    public override void Open()
    {
        base.Open();

        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        workshopBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(WorkshopBuildingKind);

        _workshop = new WorkShop();

        UpdateButtons();

        this.GetControl<UISprite>(Components.Button_Production).spriteName = PublicUIMethod.GetSpriteNameUIButton(false);

		this.SetActive(Components.ProgressBar_Timeleft, false);
		this.SetActive(Components.FX_UI_Slot_ing, false);
		this.SetActive(Components.FX_UI_Timeleft, false);

		SetTabButton(eEquipType.Head);
		NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);

        InitSlotLock();

        // Rebuilds the finished craft's slots by position. Slot i gets the item for material kind
        // i, and its count comes from WorkshopInfo for the craft's slot count and that item's
        // grade. The form then moves to DONE.
        if (NrTSingleton<Inventory>.Instance.CraftedEquipment != null)
        {
            var info = NrTSingleton<Inventory>.Instance.CraftedEquipment;
            this.SetTabButton((eEquipType)info._type);
            var materialKindList = info._optMaterialKind;
            var optionValueList = info._optValue;
            for (int i = 0; i < materialKindList.Length; i++)
            {
                if (materialKindList[i] <= 0)
                {
                    continue;
                }

                var item = Datas.ItemInfo.GetFromCraftMaterialKind(materialKindList[i]);
                var workshopInfoData = Datas.WorkshopInfo.Find((short)info.SlotCount(), item.Grade);
                var materialKind = Datas.ItemInfo.GetFromCraftMaterialKind(materialKindList[i]).Kind;
                var materialCount = workshopInfoData.RequireMaterialCount;
                materialSlots[i].SetItem(materialKind, materialCount, 0);
            }
            this.SetCompletedState(info);
        }
    }

    private bool HasUnlockedVIPSlot()
    {
        for (int i = 0; i < materialSlots.Count; i++)
        {
            if(materialSlots[i].isVIPSlot && !materialSlots[i].isLock)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// The base number of open slots comes from the workshop level and the part index, which is
    /// equipType - 1 (Head is 0). If the VIP buff gives a positive quantity at the user's VIP
    /// level, the first locked slot is opened and marked VIP. For example, a base of 3 opens slots
    /// 0–2 and VIP opens slot 3. Without the VIP buff, the last locked slot is marked VIP but stays
    /// locked, so clicking it shows the VIP message instead of the level message.
    /// </summary>
    private void InitSlotLock()
    {
		int buildLevel = TerritoryController.Instance.GetBuildLevelFromKind(WorkshopBuildingKind);
        Datas.CraftEquipmentSlotData slotData = Datas.CraftEquipmentSlot.Find(buildLevel);
        var openMaxSlotCount = slotData.GetParts((int)equipType-1);
        for (int j = 0; j < materialSlots.Count; j++)
        {
            if (j < openMaxSlotCount)
            {
				materialSlots[j].UnLock();
            }
            else
            {
				materialSlots[j].Lock();
            }
            // Clears every VIP mark before reassigning, so a tab change cannot leave two VIP
            // slots.
            materialSlots[j].isVIPSlot = false;
        }

        bool isApplyVipSlot = false;
        Datas.BuffInfoData data = Datas.BuffInfo.Find(VipSlotBuffKind);
        if (data != null)
        {
            double addSlotCount = data.MakeQuantity(NrTSingleton<User>.Instance.vipInfo.Level);
            if (addSlotCount > 0)
            {
                for (int i = 0; i < materialSlots.Count; i++)
                {
                    if (materialSlots[i].isLock)
                    {
                        materialSlots[i].UnLock();
                        materialSlots[i].isVIPSlot = true;
                        isApplyVipSlot = true;
                        break;
                    }
                }
            }
        }

        if(isApplyVipSlot == false)
        {
            for (int i= materialSlots.Count-1; i >= 0; i--)
            {
                if(materialSlots[i].isLock)
                {
                    materialSlots[i].isVIPSlot = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Restores the main UI that Open hid.
    /// </summary>
    public override void Close()
    {
        base.Close();
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

	Animator anim;
	WorkShop _workshop;
	/// <summary>
	/// Set by SetCompletedState. OnClick_Confirm reads its _id, so Confirm needs a completed state
	/// first.
	/// </summary>
	PROTOCOL.COMMON.EQUIPMENT_INFO _equipmentInfo;
	UIProgressBar progressBar;
	UILabel timeLeft;
	/// <summary>
	/// Total crafting duration, COMPLETETIME - STARTTIME, set in SetWorkState and used as the
	/// progress-bar denominator.
	/// </summary>
	long totalSec = 0;

    /// <summary>
    /// Runs every frame while crafting info is held. leftDay is compared with totalSec, so both use
    /// the same unit. With totalSec 600 and leftDay 150 the bar reads 1 - 150/600 = 0.75. Once the
    /// time runs out, the bar is hidden and set to 0 on each later frame.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();

        if (_workInfo == null)
        {
            return;
        }

        long leftDay = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);
        if (leftDay <= 0)
        {
			this.SetActive(Components.ProgressBar_Timeleft, false);
			progressBar.value = 0;
            return;
        }

        timeLeft.text = PublicMethod.TimeToString(leftDay);
        progressBar.value = 1.0f - leftDay / (float)totalSec;
        this.SetText(Components.Label_GoldNumber, MainBuildSelectDlg.GetAccelerateGold(_workInfo.IDX, 0).ToString());
    }

    /// <summary>
    /// Null until SetWorkState receives crafting info. UpdateButtons' CRAFTING branch and the
    /// acceleration checks read its IDX.
    /// </summary>
    private PROTOCOL.COMMON.WORK_INFO _workInfo = null;

	/// <summary>
	/// Does nothing, not even play the sound, when the type is unchanged. Otherwise it switches the
	/// on/off tab sprites, shows the type's title, description and icon, and stores the new type
	/// last. The parts map must already hold targetType.
	/// </summary>
	private void SetTabButton(eEquipType targetType)
    {
        if (this.equipType == targetType)
        {
            return;
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ship_snap", AudioManager.ePlayType.FORCE, 0, 0);

		this.SetActive(Components.Tab_1_on, targetType == eEquipType.Head);
		this.SetActive(Components.Tab_2_on, targetType == eEquipType.Body);
		this.SetActive(Components.Tab_3_on, targetType == eEquipType.Pistol);
		this.SetActive(Components.Tab_4_on, targetType == eEquipType.Foot);
		this.SetActive(Components.Tab_5_on, targetType == eEquipType.Weapon);
		this.SetActive(Components.Tab_6_on, targetType == eEquipType.Accessory);

		this.SetActive(Components.Tab_1_off, !(targetType == eEquipType.Head));
		this.SetActive(Components.Tab_2_off, !(targetType == eEquipType.Body));
		this.SetActive(Components.Tab_3_off, !(targetType == eEquipType.Pistol));
		this.SetActive(Components.Tab_4_off, !(targetType == eEquipType.Foot));
		this.SetActive(Components.Tab_5_off, !(targetType == eEquipType.Weapon));
		this.SetActive(Components.Tab_6_off, !(targetType == eEquipType.Accessory));

		this.SetText(Components.Label_equiptitle, parts[targetType].Title);
		this.SetText(Components.Label_Explane, parts[targetType].Desc);
		this.SetSprite(Components.Sprite_Defaulticon, parts[targetType].MainSprite);

		this.SetActive(Components.Spriteline, true);

		this.equipType = targetType;
    }

    private Dictionary<eEquipType, Parts> parts = new Dictionary<eEquipType, Parts>();
	
	/// <summary>
	/// Clears every slot and then re-applies locks, which depend on equipType, so callers change
	/// the tab first. needSilver becomes 0, so the silver checks pass until new tier info arrives.
	/// The percentage labels are left as they were.
	/// </summary>
	public void ResetMaterial()
	{
		for (int i = 0; i < materialSlots.Count; i++)
		{
			materialSlots[i].ClearItem();
		}
		InitSlotLock();
		needSilver = 0;
        this.SetActive(Components.TierInfo, false);
		this.SetActive(Components.NeedSilver, false);
		this.SetActive(Components.Sprite_Itemicon, false);

		for (int i = 0; i < 6; i++)
		{
			this.SetText(Components.Label_OptionList1 + i, string.Empty);
			this.SetText(Components.Label_OptionNum1 + i, string.Empty);
		}

        this.SetText(Components.Label_equiptitle, parts[equipType].Title);
        this.SetText(Components.Label_Explane, parts[equipType].Desc);
        this.SetActive(Components.Spriteline, true);
        this.SetText(Components.Label_Time, PublicMethod.TimeToString(0));
		this.GetControl<UISprite>(Components.Button_Production).spriteName = PublicUIMethod.GetSpriteNameUIButton(false);
        this.SetActive(Components.Sprite_Defaulticon, true);
    }

	/// <summary>
	/// optionSlotNum is 1-based. A missing WorkshopInfo entry for this slot number and grade ends
	/// the click before any feedback. For a locked, non-VIP slot, the level shown is looked up one
	/// slot lower when a VIP slot is open, because that slot occupies a position. For example, with
	/// VIP at slot 4, clicking slot 5 asks for the level of slot 4.
	/// </summary>
	private void ClickSlot(short optionSlotNum)
	{
		var selectedIndex = optionSlotNum - 1;
		var workshopInfoData = Datas.WorkshopInfo.Find(optionSlotNum, materialSlots[selectedIndex].materialGrade);
		if (workshopInfoData == null)
		{
			return;
		}

		if (uiState != IndustryDlg_new.eUIState.MATERIAL_SETTING)
		{
			return;
		}

		if (materialSlots[selectedIndex].isLock)
		{
			if(materialSlots[selectedIndex].isVIPSlot == false)
            {
                TerritoryBuildingController _mainBuilding = TerritoryController.Instance.GetBuildingController_ByKind(WorkshopBuildingKind);
                int level = _mainBuilding.BuildingData.Level;
                short slotOption = optionSlotNum;
                if (HasUnlockedVIPSlot())
                {
                    slotOption--;
                }
                object openLevel = Datas.CraftEquipmentSlot.FindLastSlotLevel((int)equipType-1, slotOption);
                PopUpAlarmDlg.SetPoupAlramDlg(string.Format(NTextManager.Instance.GetText("UI_INDUSTRY_MESSAGE_LOCK_SLOT"), openLevel));
            }
            else
            {
            	PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_INDUSTRY_MESSAGE_VIP_SLOT"));
            }
			return;
		}

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		int itemKind = 0;

		if (materialSlots.Count > 0)
		{
			itemKind = materialSlots[selectedIndex].itemKind;
		}

		// The grade is taken from the kind read before ResetMaterial wipes the slots below.
		var materialGrade = Datas.CraftEquipmentMaterialInfo.Grade(itemKind);

		WorkshopItemSelectDlg dlg = UIFormManager.Instance.OpenUIForm<WorkshopItemSelectDlg>("WorkshopItemSelectDlg", UIRootName, true);
		if (dlg != null)
		{
			// The slots are cleared before CreateItemList runs, so SlotCount is 0 there and the
			// dialog is always given 1. The form hides and reappears through the dialog's close
			// callback.
			ResetMaterial();
			this.Hide();
			dlg._closeFunc += () => { this.Show(); };
			dlg.CreateItemList(itemKind, (short)(this.SlotCount + 1), (byte)equipType, materialGrade);
		}
	}

    /// <summary>
    /// Adds the non-null ratios and returns true unless the sum is exactly FullProbability. For
    /// example, 5000 + 3000 + 1500 = 9500 returns true, and UpdateTierInfo then stops.
    /// </summary>
    private bool ProbabilityIsNotHundred(GS_EQUIP_RATIO_GET_ACK ack)
    {
        int total = 0;
        for (int i = 0; i < ack.RatiosLength; i++)
        {
        	PROTOCOL.FLATBUFFERS.EQUIP_RATIO option = ack.GetRatios(i);
        	if (option == null)
                continue;
        	total += option.Ratio;
        }

        return !(total == FullProbability);
    }
	
	/// <summary>
	/// Orders items by Value1 % 1000 ascending, and within equal remainders by grade descending.
	/// Value1 1005 at grade 2 and 2005 at grade 3 share remainder 5, so the grade-3 item comes
	/// first.
	/// </summary>
	int SortMaterial(Item item1, Item item2)
	{
		Datas.ItemInfoData itemInfoData1 = Datas.ItemInfo.Find(item1.kind);
		Datas.ItemInfoData itemInfoData2 = Datas.ItemInfo.Find(item2.kind);

		int option1 = itemInfoData1.Value1 % 1000;
		int option2 = itemInfoData2.Value1 % 1000;

		if (option1 == option2)
		{
			return itemInfoData2.Grade.CompareTo(itemInfoData1.Grade);
		}

		return option1.CompareTo(option2);
	}

    /// <summary>
    /// Removes only the first slot holding this kind.
    /// </summary>
    public void RemoveMaterialByKind(int kind)
    {
        for (int i = 0; i < this.materialSlots.Count; i++)
        {
            if (this.materialSlots[i].itemKind == kind)
            {
                this.RemoveMaterial(i);
                break;
            }
        }
    }
	
	/// <summary>
	/// The required count is looked up after the clear, so it reflects the smaller set and lowest
	/// grade. One pass then moves each following item left into a gap and rewrites every count. A,
	/// _, C becomes A, C, and the loop stops at the first pair of empty slots. A remaining set asks
	/// for new tier info, and an empty set resets the form.
	/// </summary>
	void RemoveMaterial(int slotIndex)
	{
		this.materialSlots[slotIndex].ClearItem();

		var workshopInfoData = Datas.WorkshopInfo.Find(this.SlotCount, (int)this.MaterialGrade);

		for (int i = 0; i < this.materialSlots.Count - 1; i++)
		{
			if (this.materialSlots[i].itemKind == 0 && this.materialSlots[i + 1].itemKind == 0)
			{
				break;
			}

			if (this.materialSlots[i].itemKind == 0)
			{
				MaterialSlot temp = this.materialSlots[i + 1];
				this.materialSlots[i].SetItem(temp.itemKind, workshopInfoData.RequireMaterialCount, temp.maxCount);
				temp.ClearItem();
				continue;
            }

            this.materialSlots[i].SetCount(workshopInfoData.RequireMaterialCount);
		}

		if (this.SlotCount > 0)
		{
			this.RequestTierInfo();
		}
		else
		{
			this.ResetMaterial();
		}
	}

	/// <summary>
	/// Sends the grade histogram of the filled slots. The array is as long as the highest grade,
	/// and entry g - 1 counts the slots of grade g, so grades 1, 3, 3 give [1, 0, 2]. SlotCount and
	/// the equipment type go with it. UpdateTierInfo takes the matching GS_EQUIP_RATIO_GET_ACK.
	/// </summary>
	void RequestTierInfo()
	{
		int materialCount = 0;
		for (int i = 0; i < this.materialSlots.Count; i++)
		{
			var itemKind = this.materialSlots[i].itemKind;
			if (itemKind <= 0)
			{
				continue;
			}

			var itemInfoData = Datas.ItemInfo.Find(itemKind);
			if (itemInfoData != null)
			{
				if (materialCount < itemInfoData.Grade)
				{
					materialCount = itemInfoData.Grade;
				}
			}
		}

		int[] materialGrades = new int[materialCount];

		for (int i = 0; i < this.materialSlots.Count; i++)
		{
			var itemKind = this.materialSlots[i].itemKind;
			if (itemKind <= 0)
			{
				continue;
			}

			var itemInfoData = Datas.ItemInfo.Find(itemKind);
			if (itemInfoData != null)
			{
				materialGrades[itemInfoData.Grade - 1]++;
			}
		}

		NFlatBufferBuilder.SendBytes<GS_EQUIP_RATIO_GET_REQ>(ePACKET_ID.GS_EQUIP_RATIO_GET_REQ, ePACKET_ID.GS_EQUIP_RATIO_GET_ACK, () =>
		{
			var materialGradesParamOffset = GS_EQUIP_RATIO_GET_REQ.CreateMaterialGradeVector(NFlatBufferBuilder.FBB, materialGrades);

			return (object)GS_EQUIP_RATIO_GET_REQ.CreateGS_EQUIP_RATIO_GET_REQ(
				NFlatBufferBuilder.FBB,
				materialGradesParamOffset,
				SlotCount,
				(int)equipType);
		});
	}

	/// <summary>
	/// Blanks all six option rows and then writes one row per filled slot at a running index, so
	/// rows have no gaps even when slots do. Each row shows the buff text and "min ~ ?" with the
	/// minimum for the current SlotCount. Any material hides the type title, description and line.
	/// </summary>
	void UpdateMaterialOption()
	{
		for (int i = 0; i < this.materialSlots.Count; i++)
		{
			this.SetText(Components.Label_OptionList1 + i, string.Empty);
			this.SetText(Components.Label_OptionNum1 + i, string.Empty);
		}

		int slotCount = 0;
		for (int i = 0; i < this.materialSlots.Count; i++)
		{
			var materialSlot = this.materialSlots[i];
			if (materialSlot.itemKind <= 0)
			{
				continue;
			}


			var itemInfo = Datas.ItemInfo.Find(materialSlot.itemKind);
			var materialInfo = Datas.CraftEquipmentMaterialInfo.Find(itemInfo.Value1);

            double buffMin = 0;
            string buffUnit = string.Empty;
            materialInfo.GetMinBuffValueAndUnit(this.SlotCount, out buffMin, out buffUnit);

            this.SetText(Components.Label_OptionList1 + slotCount, string.Format(NTextManager.Instance.GetText(materialInfo.BuffDesc)));
            this.SetText(Components.Label_OptionNum1 + slotCount, string.Format("{0} ~ ?", buffMin + buffUnit));
            
            slotCount++;
		}

        if (slotCount > 0)
        {
            this.SetText(IndustryDlg_new.Components.Label_equiptitle, string.Empty);
            this.SetText(IndustryDlg_new.Components.Label_Explane, string.Empty);
            this.SetActive(IndustryDlg_new.Components.Spriteline, false);
        }
    }
	
	
	/// <summary>
	/// Equal amounts count as enough.
	/// </summary>
	private bool IsEnoughSilver(long needSilver, long curSilver)
	{
		if (needSilver > curSilver)
		{
            return false;
        }
		return true;
	}
	
	/// <summary>
	/// Reads _workInfo.IDX, so it may be called only after SetWorkState has stored work info.
	/// </summary>
	private bool CanItemAccelaration(long workIDX)
	{
		if (!PublicUIMethod.canAccelerate(_workInfo.IDX))
        {
			return false;
        }
		return true;
	}

	/// <summary>
	/// Compares needGold with the user's live gold, then asks whether the current work
	/// (_workInfo.IDX) can be sped up with gold.
	/// </summary>
	private bool CanGoldAccelaration(long needGold, long userGold)
	{
		if (needGold > NrTSingleton<User>.Instance.Gold)
		{
			return false;
		}

		if (!PublicUIMethod.canGoldAccelerate(_workInfo.IDX))
		{
            return false;
		}
		return true;
	}
	/// <summary>
	/// needSilver is stored before the early returns. With no material, or ratios not totalling
	/// FullProbability, TierInfo and the cost stay hidden. Otherwise it enables production, shows
	/// the time with the craft-speed buff suffix and the cost with thousand separators, colours the
	/// cost, fills one percentage label per ratio (null ratios show 0.00%), and rebuilds the option
	/// rows.
	/// </summary>
	internal void UpdateTierInfo(GS_EQUIP_RATIO_GET_ACK ack)
	{
		needSilver = ack.NeedSilver;
		int needMaterialGrade = ack.MaterialGrade;

		var find = this.materialSlots.Find(x => x.itemKind != 0);
		if (find == null)
		{
			return;
		}

		if (ProbabilityIsNotHundred(ack))
		{
			return;
		}

		UIButton production = this.GetControl<UIButton>(Components.Button_Production);
		if (production != null)
		{
			production.enabled = true;
		}

		this.SetActive(Components.TierInfo, true);
		this.SetActive(Components.NeedSilver, true);

        var speedBuffString = PublicUIMethod.GetSpeedBuffString(CraftSpeedBuffEffect, new GameLogic.BuffEx.BuffCondition());

        this.GetControl<UILabel>(Components.Label_Time).text = PublicMethod.TimeToString(ack.NeedTime) + speedBuffString;
		this.GetControl<UILabel>(Components.Label_NeedSilver).text = PublicUIMethod.ThousandSeparateString(needSilver);

		UpdateNeedSilver();

		if (ack.RatiosLength == 0)
		{
			return;
		}

		int lastRatioIndex = 0;
		for (int i = ack.RatiosLength - 1; i >= 0; i--)
		{
			var ratio = ack.GetRatios(i);
			if (ratio == null)
				continue;

			if (ratio.Ratio > 0)
			{
				lastRatioIndex = i + 1;
				break;
			}
		}

		for (int i = 0; i < ack.RatiosLength; i++)
		{
            var ratio = ack.GetRatios(i);
            if (ratio == null)
			{
				this.SetText(Components.Label_Percentage01 + i, string.Format("{0}%", 0 * 0.01m));
				continue;
			}

			this.SetText(Components.Label_Percentage01 + i, string.Format("{0}%", ratio.Ratio * 0.01m));
		}

		UpdateMaterialOption();
	}

	/// <summary>
	/// The cost turns red while the user's silver is below needSilver. OnChangeUserResource calls
	/// this on every resource change.
	/// </summary>
	public void UpdateNeedSilver()
	{
		if (this.IsEnoughSilver(this.needSilver, NrTSingleton<User>.Instance.Silver))
		{
			this.GetControl<UILabel>(Components.Label_NeedSilver).color = Color.white;
		}
		else
		{
			this.GetControl<UILabel>(Components.Label_NeedSilver).color = Color.red;
		}
	}

	/// <summary>
	/// optionNum is 1-based. After filling the chosen slot, the same count is applied to every
	/// slot, since all filled slots need the same amount. Locked slots ignore it.
	/// </summary>
	internal void SetMaterialItem(int optionNum, int _itemKind, int _itemCount, int _itemMaxCount)
	{
		var selectedIndex = optionNum - 1;
        this.materialSlots[selectedIndex].SetItem(_itemKind, _itemCount, _itemMaxCount);

		for (int i = 0; i < this.materialSlots.Count; i++)
		{
			this.materialSlots[i].SetCount(_itemCount);
		}

		if (this.SlotCount > 0)
		{
			this.RequestTierInfo();
			this.GetControl<UISprite>(Components.Button_Production).spriteName = PublicUIMethod.GetSpriteNameUIButton(true);
		}
		else
		{
			this.ResetMaterial();
		}
	}

	/// <summary>
	/// True once any slot holds an item, which is when a grade exists to match against.
	/// </summary>
	internal bool IsDeterminedMaterialGrade()
	{
		return this.SlotCount > 0;
	}

    /// <summary>
    /// Returns false when the kind already sits in any of the six slots, whether locked or not.
    /// Passing 0 returns false whenever any slot is empty.
    /// </summary>
    internal bool IsSetCheck(int itemKind)
    {
        for (int i = 0; i < (int)IndustryDlg_new.Components.Open_6 - (int)IndustryDlg_new.Components.Open_1 + 1; i++)
        {
            if (this.materialSlots[i].itemKind == itemKind)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true at the first filled slot whose material shares a buff with compareItemKind. The
    /// exception is a selectedItemKind that shares that buff too, which returns false. No match, or
    /// compareItemKind 0, returns false.
    /// </summary>
    public bool IsSameBuff(int compareItemKind, int selectedItemKind)
    {
        for (int i = 0; i < (int)IndustryDlg_new.Components.Open_6 - (int)IndustryDlg_new.Components.Open_1 + 1; i++)
        {
            if (this.materialSlots[i].itemKind > 0 && compareItemKind > 0)
            {
                var itemA = Datas.ItemInfo.Find(this.materialSlots[i].itemKind);
                var itemB = Datas.ItemInfo.Find(compareItemKind);
                if (itemA != null && itemB != null && Datas.CraftEquipmentMaterialInfo.IsSameBuffMaterial(itemA.Value1, itemB.Value1))
                {
                    if (selectedItemKind > 0)
                    {
                        var itemC = Datas.ItemInfo.Find(selectedItemKind);
                        if (Datas.CraftEquipmentMaterialInfo.IsSameBuffMaterial(itemB.Value1, itemC.Value1))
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

    /// <summary>
    /// A null workInfo clears the stored info and returns without changing uiState. Otherwise the
    /// form enters CRAFTING and switches to the crafted type's tab.
    /// </summary>
    public void SetWorkState(PROTOCOL.COMMON.WORK_INFO workInfo, int OptionCount = 0)
    {
        _workInfo = workInfo;

        if (_workInfo == null)
        {
            return;
        }

        this.uiState = eUIState.CRAFTING;

		this.SetActive(Components.FX_UI_Slot_ing, true);
		this.SetActive(Components.FX_UI_Timeleft, true);
		this.SetActive(Components.ProgressBar_Timeleft, true);

		this.SetActive(Components.TierInfo, false);
		this.SetTabButton((eEquipType)_workInfo.KIND);

		// Unpacks six 16-bit material kinds. Slots 0–3 come from Value[0] at bits 0, 16, 32 and
		// 48, and slots 4–5 from Value[1] at bits 0 and 16. Value[0] = 0x0000000200000001 gives
		// slot 0 kind 1, slot 1 kind 0 and slot 2 kind 2. A field of 0x8000 or more becomes
		// negative as a short and is treated as empty.
		short[] workValue = new short[6];
		int bitCount = 0;
		long comp = 65535;

		for (int i = 0; i < 6; i++)
		{
			if (i < 4)
			{
				bitCount = i * 16;
				workValue[i] = (short)((_workInfo.Value[0] & (comp << bitCount)) >> bitCount);
			}
			else
			{
				bitCount = (i - 4) * 16;
				workValue[i] = (short)((_workInfo.Value[1] & (comp << bitCount)) >> bitCount);
			}
		}

		totalSec = workInfo.COMPLETETIME - workInfo.STARTTIME;

		// The number of non-empty fields picks the WorkshopInfo row, and the grade comes from the
		// slot-0 material.
		int slotCount = 0;
		for (int i = 0; i < 6; i++)
		{
			if (workValue[i] > 0)
			{
				slotCount++;
			}
		}

		var itemInfoData = Datas.ItemInfo.GetFromCraftMaterialKind(workValue[0]);
        // If the slot-0 material is unknown, this returns before the slots, buttons and options
        // are refreshed, although the state and tab have already changed.
        if (itemInfoData == null)
        {
            return;
        }

        var workshopInfoData = Datas.WorkshopInfo.Find((short)slotCount, itemInfoData.Grade);
		var eEquipType = (eEquipType)_workInfo.KIND;

        this.SetText(Components.Label_Equipexplane, string.Format(NTextManager.Instance.GetText("UI_INDUSTRY_NOTICE_PRODUCTION_PROCEEDING"), parts[eEquipType].Title));

		for (int i = 0; i < 6; i++)
		{
			if (workValue[i] > 0)
			{
				var workShopMaterialInfo = Datas.CraftEquipmentMaterialInfo.Find(workValue[i]);

				Datas.BuffInfoData buffInfo = workShopMaterialInfo.GetBuffInfo(slotCount);
				{
					if (buffInfo != null)
					{
						Datas.StatDefineData statInfoData = Datas.StatDefine.Find(buffInfo.GetStatKind(0));
						double quantity = statInfoData.GetPrintedValue(buffInfo.MakeQuantity(1), buffInfo.TargetType);

                        var itemData = Datas.ItemInfo.GetFromCraftMaterialKind(workValue[i]);
						// Every filled slot gets the same required count. Locked slots ignore it.
						this.materialSlots[i].SetItem(itemData.Kind, workshopInfoData.RequireMaterialCount, 0);
					}
				}
			}
		}

		UpdateButtons();
		UpdateMaterialOption();
	}

	/// <summary>
	/// Shows the button set for uiState and greys buttons whose conditions fail. The animator's
	/// State is the state value plus one, and DONE sets the same value as MATERIAL_SETTING. The
	/// CRAFTING branch reads _workInfo, so it must not run before SetWorkState.
	/// </summary>
	void UpdateButtons()
	{
		switch (uiState)
		{
			case eUIState.MATERIAL_SETTING:
				this.SetActive(Components.Button_ItemImm, false);
				this.SetActive(Components.Button_ImmProduction, false);
				this.SetActive(Components.Button_Confirm, false);
				this.SetActive(Components.Button_Production, true);

				if (this.IsEnoughSilver(this.needSilver, NrTSingleton<User>.Instance.Silver))
				{
					this.SetSpriteColor(Components.Sprite_Production, Color.white, false);
					this.SetTextColor(Components.Label_Production, Color.white);
				}
				else
				{
					this.SetSpriteColor(Components.Sprite_Production, Color.gray, false);
					this.SetTextColor(Components.Label_Production, Color.gray);
				}

                if (this.anim != null)
                {
                    this.anim.Rebind();
                    this.anim.SetInteger("State", (int)eUIState.MATERIAL_SETTING + 1);
                }

                break;
			case eUIState.CRAFTING:
				this.SetActive(Components.Button_ItemImm, true);
				this.SetActive(Components.Button_ImmProduction, true);
				this.SetActive(Components.Button_Production, false);
				this.SetActive(Components.Button_Confirm, false);

				if (CanItemAccelaration(_workInfo.IDX))
				{
					this.SetSpriteColor(Components.Sprite_ItemImm, Color.white, false);
					this.SetTextColor(Components.Label_ItemImm, Color.white);
				}
				else
				{
					this.SetSpriteColor(Components.Sprite_ItemImm, Color.gray, false);
					this.SetTextColor(Components.Label_ItemImm, Color.gray);
				}

				long userGold = 0;
				userGold = NrTSingleton<User>.Instance.Gold;
				long needGold = 0;
                needGold = MainBuildSelectDlg.GetAccelerateGold(_workInfo.IDX, 0);
                
				if (CanGoldAccelaration(needGold, userGold))
				{
					this.SetSpriteColor(Components.Sprite_ImmProduction, Color.white, false);
					this.SetTextColor(Components.Label_ImmProduction, Color.white);
				}
				else
				{
					this.SetSpriteColor(Components.Sprite_ImmProduction, Color.gray, false);
					this.SetTextColor(Components.Label_ImmProduction, Color.gray);
				}

				if (this.anim != null)
				{
					this.anim.Rebind();
					this.anim.SetInteger("State", (int)eUIState.CRAFTING + 1);
				}
				break;
			case eUIState.DONE:
				this.SetActive(Components.Button_Production, false);
				this.SetActive(Components.Button_ImmProduction, false);
				this.SetActive(Components.Button_ItemImm, false);
				this.SetActive(Components.Button_Confirm, true);

                if (this.anim != null)
                {
                    this.anim.Rebind();
                    this.anim.SetInteger("State", (int)eUIState.MATERIAL_SETTING + 1);
                }
				break;
		}
	}

	/// <summary>
	/// Stores the finished equipment so OnClick_Confirm can send its id. It turns the crafting
	/// effects off, shows the Confirm button and refreshes the option rows from the slots as they
	/// stand.
	/// </summary>
	internal void SetCompletedState(PROTOCOL.COMMON.EQUIPMENT_INFO equipmentInfo)
	{
		this.uiState = eUIState.DONE;

		this.SetActive(Components.FX_UI_Slot_ing, false);
		this.SetActive(Components.FX_UI_Timeleft, false);

		UpdateButtons();

		this._equipmentInfo = equipmentInfo;

		this.SetActive(Components.NeedSilver, false);

		var result = Datas.CraftEquipmentAppearanceInfo.Find(equipmentInfo._image);

       	UpdateMaterialOption();
	}

	/// <summary>
	/// When the form is visible, the finished item is confirmed at once. Otherwise it stays in DONE
	/// until the player confirms.
	/// </summary>
	internal void GetCompletedEquipment(PROTOCOL.COMMON.EQUIPMENT_INFO equipmentInfo)
	{
		this.SetCompletedState(equipmentInfo);

		if (this.Visible)
		{
			this.OnClick_Confirm();
		}
	}

    /// <summary>
    /// True when every filled, unlocked slot has a maxCount of at least count. Empty and locked
    /// slots are skipped, so an empty list is true. A slot with maxCount 5 fails for count 6.
    /// </summary>
    public static bool IsMaterialEnoughForAdd(List<MaterialSlot> slots, int count)
    {
        for (int i = 0; i < slots.Count; i++)
        {
            var slot = slots[i];
            if (slot.itemKind <= 0)
            {
                continue;
            }

            if (slot.isLock)
            {
                continue;
            }

            if (slot.maxCount < count)
            {
                return false;
            }
        }

        return true;
    }
	
	/// <summary>
	/// Refreshes only the label for the changed resource, read from User rather than from the event
	/// arguments. The silver colour is rechecked for every type.
	/// </summary>
	void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
        switch (resourceType)
        {
            case GameDefine.eRESOURCE_TYPE.ASSET_FOOD:
                this.GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Food);
	            break;
            case GameDefine.eRESOURCE_TYPE.ASSET_IRON:
                this.GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Iron);
	            break;
            case GameDefine.eRESOURCE_TYPE.ASSET_OIL:
                this.GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Oil);
	            break;
            case GameDefine.eRESOURCE_TYPE.ASSET_SILVER:
                this.GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Silver);
	            break;
            case GameDefine.eRESOURCE_TYPE.ASSET_CASH:
                this.GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Gold);
	            break;
        }

		UpdateNeedSilver();
	}

	/// <summary>
	/// The six tab handlers work only while materials are being set. Each changes the type first,
	/// then resets, because ResetMaterial re-applies locks for equipType. Clicking the current tab
	/// skips SetTabButton but still clears the slots.
	/// </summary>
	private void OnClick_Tab_1()
	{
		if (uiState != eUIState.MATERIAL_SETTING)
		{
			return;
		}
		this.SetTabButton(eEquipType.Head);
		ResetMaterial();
	}

	private void OnClick_Tab_2()
	{
		if (uiState != eUIState.MATERIAL_SETTING)
		{
			return;
		}
		this.SetTabButton(eEquipType.Body);
		ResetMaterial();
	}

	private void OnClick_Tab_3()
	{
		if (uiState != eUIState.MATERIAL_SETTING)
		{
			return;
		}

		this.SetTabButton(eEquipType.Pistol);
		ResetMaterial();
    }

	private void OnClick_Tab_4()
	{
		if (uiState != eUIState.MATERIAL_SETTING)
		{
			return;
		}

		this.SetTabButton(eEquipType.Foot);
		ResetMaterial();
	}

	private void OnClick_Tab_5()
	{
		if (uiState != eUIState.MATERIAL_SETTING)
		{
			return;
		}
		
		this.SetTabButton(eEquipType.Weapon);
		ResetMaterial();
	}

	private void OnClick_Tab_6()
	{
		if (uiState != eUIState.MATERIAL_SETTING)
		{
			return;
		}

		this.SetTabButton(eEquipType.Accessory);
		ResetMaterial();
	}

	/// <summary>
	/// Each slot handler passes its 1-based slot number to ClickSlot.
	/// </summary>
	private void OnClick_Slot1()
	{
		this.ClickSlot(1);
	}

	private void OnClick_Slot2()
	{
		this.ClickSlot(2);
	}

	private void OnClick_Slot3()
	{
		this.ClickSlot(3);
	}

	private void OnClick_Slot4()
	{
		this.ClickSlot(4);
	}

	private void OnClick_Slot5()
	{
		this.ClickSlot(5);
	}

	private void OnClick_Slot6()
	{
		this.ClickSlot(6);
	}

    /// <summary>
    /// Sends the state update for the stored equipment without waiting for a reply, then returns to
    /// material setting and clears the slots.
    /// </summary>
    void OnClick_Confirm()
    {
        NFlatBufferBuilder.SendBytes<GS_EQUIPMENT_STATE_UPDATE_REQ>(ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_REQ, ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_ACK, () =>
        {
			object o = GS_EQUIPMENT_STATE_UPDATE_REQ.CreateGS_EQUIPMENT_STATE_UPDATE_REQ(NFlatBufferBuilder.FBB, _equipmentInfo._id, 0);

			return o;
		}, true);
		
		this.uiState = IndustryDlg_new.eUIState.MATERIAL_SETTING;

        ResetMaterial();
		UpdateButtons();
	}

	/// <summary>
	/// canAccelerate is checked first, so SetBuilding_PosIndex runs only for work that can be sped
	/// up. A starting render queue of 4000 is set on the dialog's panel, and its close callback
	/// refreshes this form's buttons.
	/// </summary>
	void OnClick_ItemImm()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		TerritoryBuildingController _mainBuilding = TerritoryController.Instance.GetBuildingController_ByKind(WorkshopBuildingKind);

		long WorkID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_mainBuilding.BuildingData.idx);
		
		AccelerationDlg dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", UIRootName);
		if (PublicUIMethod.canAccelerate(WorkID) && dlg.SetBuilding_PosIndex(this.workshopBuildingController.BuildingData.posIndex))
		{
			dlg.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
			dlg.GetComponent<UIPanel>().startingRenderQueue = 4000;
			dlg._closeFunc += this.UpdateButtons;
			dlg.Open();
		}
		else
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_WORKSHOP_NO_SPEEDUP_MESSAGE"));
		}
	}

	/// <summary>
	/// Runs only while crafting. Too little gold raises NotEnoughGoldErrorCode before any popup.
	/// When gold acceleration is allowed, a confirm box with the gold cost appears, and its
	/// callback sends a GOLD acceleration request with the building kind, position, cost, current
	/// assets and the captured work ID.
	/// </summary>
	void OnClick_ImmProduction()
	{
		if (uiState == eUIState.CRAFTING)
		{
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			
			long WorkID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(workshopBuildingController.BuildingData.idx);
			long needGold = 0;
			needGold = MainBuildSelectDlg.GetAccelerateGold(WorkID, 0);
            
            if (NrTSingleton<User>.Instance.Gold < needGold)
            {
                ErrorNetworkHandler.OnError(NotEnoughGoldErrorCode);
                return;
            }
			if (PublicUIMethod.canGoldAccelerate(WorkID))
			{
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", UIRootName, true);
				dlg.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
				dlg.GetComponent<UIPanel>().startingRenderQueue = 4000;
                dlg.SetIconButtonPopup(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_SPEEDUP_BY_GOLD_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), false, (int)needGold, delegate() 
                {
                    var workID = WorkID;
                    NFlatBufferBuilder.SendBytes<GS_COMMAND_ACCELERATION_REQ>(ePACKET_ID.GS_COMMAND_ACCELERATION_REQ, ePACKET_ID.GS_COMMAND_ACCELERATION_ACK, () =>
                    {
                        sbyte isMarch = (sbyte)Convert.ToByte(false);
                        var endService = PROTOCOL.FLATBUFFERS.ACCELERATION_SERVICE.GOLD;
                        int curGold = (int)NrTSingleton<User>.Instance.Gold;
                        long curFood = 0;
                        long curIron = 0;

                        var assetParamOffset = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food
                                                                          , NrTSingleton<User>.Instance.Iron
                                                                          , NrTSingleton<User>.Instance.Oil
                                                                          , NrTSingleton<User>.Instance.Silver
                                                                          , NrTSingleton<User>.Instance.Gold);
                        
                        return GS_COMMAND_ACCELERATION_REQ.CreateGS_COMMAND_ACCELERATION_REQ(
                            NFlatBufferBuilder.FBB,
                            (sbyte)GameDefine.COMMAND_TYPE.COMMAND_WORKER_CRAFT
                            , workshopBuildingController.BuildingData.kind
                            , (int)needGold
                            , (short)workshopBuildingController.BuildingData.posIndex
                            , needGold
                            , isMarch
                            , (int)endService
                            , curGold
                            , curFood
                            , curIron
                            , assetParamOffset
                            , workID);
                    }, true);
                });
			}
		}
    }

	/// <summary>
	/// Needs at least one filled slot and enough silver. Kinds and counts of all six slots are sent
	/// in slot order, empty slots included as zeros, together with SlotCount and the type.
	/// </summary>
	void OnClick_Production()
	{
		if (this.SlotCount <= 0)
		{
            PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_INDUSTRY_MESSAGE_NO_MATERIAL"));
			return;
		}
        if (!this.IsEnoughSilver(this.needSilver, NrTSingleton<User>.Instance.Silver))
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_INDUSTRY_MESSAGE_NO_SILVER"));
			return;
        }

		List<int> materialKinds = new List<int>();
		for (int i = 0; i < this.materialSlots.Count; i++)
		{
			materialKinds.Add(this.materialSlots[i].itemKind);
		}
		List<int> materialCounts = new List<int>();
		for (int i = 0; i < this.materialSlots.Count; i++)
		{
			materialCounts.Add(this.materialSlots[i].itemCount);
		}


		WorkshopConfirmDlg dlg = UIFormManager.Instance.OpenUIForm<WorkshopConfirmDlg>("WorkshopConfirmDlg", UIRootName, true);
		if(dlg != null)
		{
			dlg.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
			dlg.GetComponent<UIPanel>().startingRenderQueue = 4000;
			dlg.Refresh_Info(this.SlotCount, 1, (int)equipType, materialKinds, materialCounts);
		}
    }

	void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood(0, true);
	}

	void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron(0, true);
	}

	void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil(0, true);
    }

	void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver(0L, true);
	}

	void OnClick_Gold()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// Opens the silver purchase dialog for the current needSilver amount.
	/// </summary>
	public void OnClick_Lack()
	{
		PurchaseResourceDlg.OpenPurchaseResourceDlg(GameDefine.eRESOURCE_TYPE.ASSET_SILVER, 0, 0, 0, this.needSilver, true);
    }

	/// <summary>
	/// None is 0, so Head through Accessory are 1–6 and equipType - 1 gives part indexes 0–5 for
	/// CraftEquipmentSlot. Server values cast into this enum (work KIND, equipment _type) must use
	/// the same order.
	/// </summary>
	private enum eEquipType
	{
		None,
		Head,
		Body,
		Pistol,
		Foot,
		Weapon,
		Accessory,
	}

	/// <summary>
	/// Values 0–2. UpdateButtons sends value + 1 to the animator, so reordering these changes the
	/// animation states.
	/// </summary>
	private enum eUIState
	{
		MATERIAL_SETTING,
		CRAFTING,
		DONE,
	}
}
