/*
 * Runs the workshop crafting screen, where the player picks an equipment type, places up to six
 * materials, asks the server for result odds, starts production, speeds it up and confirms the
 * finished item. Six MaterialSlot objects wrap the slot widgets and hold each slot's kind, count,
 * cap, grade and lock flag. Slot clicks open a selection dialog or remove a material. Any change
 * that leaves at least one material sends GS_EQUIP_RATIO_GET_REQ, and UpdateTierInfo shows the
 * returned odds, time and silver cost. A three-value uiState chooses the visible buttons:
 * SetWorkState moves it to CRAFTING, SetCompletedState to DONE, and Confirm returns it to material
 * setting.
 */
using Datas;
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.BASE;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections.Generic;
using UnityEngine;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

public class IndustryDlg : UIForm
{
	/// <summary>
	/// State and widgets of one material slot. SetItem changes nothing while isLock is true, so a
	/// slot must be unlocked before it can take a material.
	/// </summary>
	[Serializable]
	public class MaterialSlot
	{
		private UISprite Sprite_Itemicon;

		private UILabel Label_Quantity;

		private UISprite Sprite_Lock;

		private UISprite Sprite_Open;

		private UISprite Sprite_Select;

		/// <summary>
		/// Item kind placed in the slot; zero or less means empty, and the counting and search code
		/// throughout the dialog relies on that.
		/// </summary>
		public int itemKind;

		/// <summary>
		/// Upper bound that IsMaterialEnoughForAdd checks against a required count; a value of 0
		/// fails any positive requirement for a filled slot.
		/// </summary>
		public int maxCount;

		/// <summary>
		/// Quantity shown in the slot's label and collected by OnClick_Production.
		/// </summary>
		public int itemCount;

		/// <summary>
		/// Grade of the placed item. It is 1 after construction, 0 after SetItem finds no item
		/// info, and otherwise the item's Grade.
		/// </summary>
		public int materialGrade;

		/// <summary>
		/// Starts true. Lock and UnLock are the only members that change it.
		/// </summary>
		public bool isLock;

		/// <summary>
		/// Binds the widgets and puts the slot in its locked, empty look. Sprite_Open keeps its
		/// current visibility until Lock or UnLock runs.
		/// </summary>
		public MaterialSlot(UISprite _itemicon, UILabel _quantity, UISprite _lock, UISprite _select, UISprite _open)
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
			Sprite_Lock.SetActive(isLock);
			Label_Quantity.text = string.Empty;
			Sprite_Select.SetActive(false);
		}

		/// <summary>
		/// Clears first, while the slot may still be unlocked, so the stored item is removed before
		/// SetItem starts ignoring calls.
		/// </summary>
		internal void Lock()
		{
			ClearItem();
			isLock = true;
			Sprite_Lock.SetActive(isLock);
			Sprite_Open.SetActive(!isLock);
		}

		/// <summary>
		/// Stores the material and refreshes the icon and count label. When ItemInfo has no data
		/// for the kind, the slot shows its open, empty look, and ClearItem relies on this.
		/// </summary>
		public void SetItem(int itemKind, int itemCount, int maxCount)
		{
			if (!isLock)
			{
				this.itemKind = itemKind;
				this.itemCount = itemCount;
				this.maxCount = maxCount;
				// Grade falls to 0 here and is raised only when item info is found, so an unknown
				// kind gets grade 0.
				materialGrade = 0;
				ItemInfoData itemInfoData = ItemInfo.Find(itemKind);
				if (itemInfoData != null)
				{
					Sprite_Itemicon.SetActive(true);
					Sprite_Itemicon.spriteName = itemInfoData.Icon;
					((Component)Label_Quantity).gameObject.SetActive(true);
					Label_Quantity.text = $"{this.itemCount}";
					Sprite_Open.SetActive(false);
					materialGrade = itemInfoData.Grade;
				}
				else
				{
					Sprite_Itemicon.SetActive(false);
					Label_Quantity.text = string.Empty;
					((Component)Label_Quantity).gameObject.SetActive(false);
					Sprite_Open.SetActive(true);
				}
			}
		}

		/// <summary>
		/// The count is written before the guarded SetItem call. A locked slot therefore still
		/// stores the new itemCount, but its label stays unchanged.
		/// </summary>
		internal void SetCount(int count)
		{
			itemCount = count;
			SetItem(itemKind, itemCount, maxCount);
		}

		/// <summary>
		/// Kind 0 with zeroed counts; on a locked slot the call has no effect.
		/// </summary>
		internal void ClearItem()
		{
			SetItem(0, 0, 0);
		}

		/// <summary>
		/// ClearItem runs while isLock is still set. On a slot that is still locked it changes
		/// nothing, and a slot locked through Lock was already emptied there.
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
	/// Localized title and description plus the placeholder sprite for one equipment tab.
	/// </summary>
	public class Parts
	{
		public string Title;

		public string Desc;

		public string MainSprite;

		/// <summary>
		/// Text keys are resolved once at construction, so the strings use the language active when
		/// BindUIControls runs.
		/// </summary>
		public Parts(string title, string desc, string mainSprite)
		{
			Title = NTextManager.Instance.GetText(title);
			Desc = NTextManager.Instance.GetText(desc);
			MainSprite = mainSprite;
		}
	}

	/// <summary>
	/// Widget names bound by BindControl. The code indexes this enum with arithmetic (47, 53, 60,
	/// 69, 75, 81, 87, 93 and 125 plus a slot index), so inserting, removing or reordering members
	/// shifts those offsets onto the wrong widgets.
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
		FX_UI_Screen_Off_loop,
		FX_UI_Screen_Off,
		FX_UI_Slot_ing,
		FX_UI_Screen_On,
		FX_UI_Holo_On,
		FX_UI_Bright_On,
		FX_UI_Timeleft
	}

	/// <summary>
	/// Values 1 to 6 match tab order and the part index used with CraftEquipmentSlot (value minus
	/// one). None marks that no tab has been chosen yet.
	/// </summary>
	private enum eEquipType
	{
		None,
		Head,
		Body,
		Pistol,
		Foot,
		Weapon,
		Accessory
	}

	/// <summary>
	/// MATERIAL_SETTING allows tab changes and slot edits, CRAFTING shows the speed-up buttons, and
	/// DONE shows Confirm.
	/// </summary>
	private enum eUIState
	{
		MATERIAL_SETTING,
		CRAFTING,
		DONE
	}

	/// <summary>
	/// Silver cost of the current setup. ResetMaterial sets it to 0 and UpdateTierInfo copies it
	/// from the server reply.
	/// </summary>
	public int needSilver = 200;

	/// <summary>
	/// Filled with six slots in BindUIControls. Slot i uses the widgets at the fixed enum offsets
	/// plus i.
	/// </summary>
	[SerializeField]
	private List<MaterialSlot> materialSlots = new List<MaterialSlot>();

	/// <summary>
	/// Read by the tab, slot and speed-up handlers and by UpdateButtons to decide what input is
	/// accepted and which buttons are shown.
	/// </summary>
	private eUIState uiState = eUIState.MATERIAL_SETTING;

	/// <summary>
	/// Starts as None, so the first SetTabButton call with any real type always takes effect.
	/// </summary>
	private eEquipType equipType = eEquipType.None;

	private TerritoryBuildingController workshopBuildingController;

	private WorkShop _workshop;

	private EQUIPMENT_INFO _equipmentInfo;

	private UIProgressBar _progressBar;

	private UILabel timeLeft;

	/// <summary>
	/// Length of the running job in seconds, from SetWorkState. UIUpdate divides by it to get the
	/// progress fraction.
	/// </summary>
	private long totalSec;

	/// <summary>
	/// Non-null while a crafting job is being shown; UIUpdate does nothing while it is null.
	/// </summary>
	private WORK_INFO _workInfo;

	/// <summary>
	/// Keyed by the six real equipment types. None has no entry.
	/// </summary>
	private Dictionary<eEquipType, Parts> parts = new Dictionary<eEquipType, Parts>();

	/// <summary>
	/// Lowest grade among filled slots, used to pick the WorkshopInfo row. With no filled slot it
	/// stays at short.MaxValue (32767). For example, grades 3 and 2 give 2.
	/// </summary>
	public short MaterialGrade
	{
		get
		{
			// Starts at the largest short value, so the first filled slot always lowers it.
			short result = 32767;
			for (int i = 0; i < materialSlots.Count; i++)
			{
				if (materialSlots[i].itemKind <= 0)
				{
					continue;
				}
				if (result > materialSlots[i].materialGrade)
				{
					result = (short)materialSlots[i].materialGrade;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Number of slots holding a material, whatever their lock state.
	/// </summary>
	private short HasMaterialCount
	{
		get
		{
			return (short)materialSlots.FindAll((MaterialSlot x) => x.itemKind > 0).Count;
		}
	}

	/// <summary>
	/// The enum's numeric value, 1 to 6 for a chosen tab or 0 for None.
	/// </summary>
	public byte EquipType => (byte)equipType;

	public short SlotCount => HasMaterialCount;

	/// <summary>
	/// The resource labels follow changes to the user's resources only while the form is enabled;
	/// OnDisable removes the same handler.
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
	/// Binds widgets, builds the six slots and the tab table, blanks the option rows and fills the
	/// resource labels from the current user values.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		// Offsets 69, 75, 81, 87 and 93 are the first of the six icon, quantity, lock, select and
		// open widgets in Components.
		for (int i = 0; i < 6; i++)
		{
			UISprite iconSprite = GetControl<UISprite>((Components)(69 + i));
			UILabel quantityLabel = GetControl<UILabel>((Components)(75 + i));
			UISprite lockSprite = GetControl<UISprite>((Components)(81 + i));
			UISprite selectSprite = GetControl<UISprite>((Components)(87 + i));
			UISprite openSprite = GetControl<UISprite>((Components)(93 + i));
			materialSlots.Add(new MaterialSlot(iconSprite, quantityLabel, lockSprite, selectSprite, openSprite));
		}
		// Each tab's title, description and sprite are set up here. SetTabButton reads them by
		// equipment type.
		parts.Add(eEquipType.Head, new Parts("UI_INDUSTRY_PARTS_TITLE_01_HELMET", "UI_INDUSTRY_PARTS_DESC_01_HELMET", "equipment_icon_symbol_01_helmet"));
		parts.Add(eEquipType.Body, new Parts("UI_INDUSTRY_PARTS_TITLE_02_CLOTHES", "UI_INDUSTRY_PARTS_DESC_02_CLOTHES", "equipment_icon_symbol_02_clothes"));
		parts.Add(eEquipType.Pistol, new Parts("UI_INDUSTRY_PARTS_TITLE_03_SUBWEAPON", "UI_INDUSTRY_PARTS_DESC_03_SUBWEAPON", "equipment_icon_symbol_03_subweapon"));
		parts.Add(eEquipType.Foot, new Parts("UI_INDUSTRY_PARTS_TITLE_04_SHOES", "UI_INDUSTRY_PARTS_DESC_04_SHOES", "equipment_icon_symbol_04_shoes"));
		parts.Add(eEquipType.Weapon, new Parts("UI_INDUSTRY_PARTS_TITLE_05_MAINWAEPON", "UI_INDUSTRY_PARTS_DESC_05_MAINWEAPON", "equipment_icon_symbol_05_mainweapon"));
		parts.Add(eEquipType.Accessory, new Parts("UI_INDUSTRY_PARTS_TITLE_06_ACCESSORIES", "UI_INDUSTRY_PARTS_DESC_06_ACCESSORIES", "equipment_icon_symbol_06_accessory"));
		// Clears the option names (47+), the option values (53+) and the six percentage labels
		// (60+), which show 0.00% until odds arrive.
		for (int j = 0; j < 6; j++)
		{
			SetText((Components)(47 + j), string.Empty);
			SetText((Components)(53 + j), string.Empty);
			SetText((Components)(60 + j), $"{0.00m}%");
		}
		GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
		GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
		GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
		GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);
		GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Gold);
		SetActive(Components.TierInfo, false);
		SetActive(Components.NeedSilver, false);
		timeLeft = GetControl<UILabel>(Components.Label_TimeLeft);
		_progressBar = GetControl<UIProgressBar>(Components.ProgressBar_Timeleft);
	}

	/// <summary>
	/// Connects the buttons to their handlers and gives each material slot press and release
	/// feedback.
	/// </summary>
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Exit);
		BindEvent<UIButton>(Components.Button_Tab_1, OnClick_Tab_1);
		BindEvent<UIButton>(Components.Button_Tab_2, OnClick_Tab_2);
		BindEvent<UIButton>(Components.Button_Tab_3, OnClick_Tab_3);
		BindEvent<UIButton>(Components.Button_Tab_4, OnClick_Tab_4);
		BindEvent<UIButton>(Components.Button_Tab_5, OnClick_Tab_5);
		BindEvent<UIButton>(Components.Button_Tab_6, OnClick_Tab_6);
		BindEvent<UIButton>(Components.Button_Production, OnClick_Production);
		BindEvent<UIButton>(Components.Button_ImmProduction, OnClick_ImmProduction);
		BindEvent<UIButton>(Components.Button_ItemImm, OnClick_ItemImm);
		BindEvent<UIButton>(Components.Button_Confirm, OnClick_Confirm);
		BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
		BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
		BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
		BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
		BindEvent<UIButton>(Components.Button_Gold, OnClick_Gold);
		BindEvent<UIButton>(Components.Resource_slot1, OnClick_Slot1);
		BindEvent<UIButton>(Components.Resource_slot2, OnClick_Slot2);
		BindEvent<UIButton>(Components.Resource_slot3, OnClick_Slot3);
		BindEvent<UIButton>(Components.Resource_slot4, OnClick_Slot4);
		BindEvent<UIButton>(Components.Resource_slot5, OnClick_Slot5);
		BindEvent<UIButton>(Components.Resource_slot6, OnClick_Slot6);
		// The press and release handlers go onto the UIEventTrigger of Resource_slot1 to
		// Resource_slot6 (125+i), separate from the click binding above.
		for (int i = 0; i < 6; i++)
		{
			UIEventTrigger control = GetControl<UIEventTrigger>((Components)(125 + i));
			// NGUI finds the target by method name, so renaming BindButtonPress or
			// BindButtonRelease unhooks them with no compile error. The stored parameter carries
			// the slot index.
			EventDelegate pressDelegate = new EventDelegate(this, "BindButtonPress");
			pressDelegate.parameters[0] = new EventDelegate.Parameter(i);
			control.onPress.Add(pressDelegate);
			EventDelegate releaseDelegate = new EventDelegate(this, "BindButtonRelease");
			releaseDelegate.parameters[0] = new EventDelegate.Parameter(i);
			control.onRelease.Add(releaseDelegate);
		}
	}

	/// <summary>
	/// Shows the slot's select highlight (87+i) and restarts its alpha tween so every press replays
	/// the fade.
	/// </summary>
	private void BindButtonPress(int slotIndex)
	{
		SetActive((Components)(87 + slotIndex), true);
		GetControl<TweenAlpha>((Components)(87 + slotIndex)).ResetToBeginning();
	}

	private void BindButtonRelease(int slotIndex)
	{
		SetActive((Components)(87 + slotIndex), false);
	}

	/// <summary>
	/// Opens on the Head tab in material-setting look. If the inventory holds a crafted item, it
	/// switches to that item's tab, refills the slots and goes straight to DONE.
	/// </summary>
	public override void Open()
	{
		base.Open();
		// Building kind 23 is the building this form reads its level and building data from. The
		// speed-up handlers also use this reference.
		workshopBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(23);
		_workshop = new WorkShop();
		UpdateButtons();
		GetControl<UISprite>(Components.Button_Production).spriteName = PublicUIMethod.GetSpriteNameUIButton(false);
		SetActive(Components.ProgressBar_Timeleft, false);
		SetActive(Components.FX_UI_Screen_Off, true);
		SetActive(Components.FX_UI_Screen_Off_loop, true);
		SetActive(Components.FX_UI_Slot_ing, false);
		SetActive(Components.FX_UI_Screen_On, false);
		SetActive(Components.FX_UI_Holo_On, false);
		SetActive(Components.FX_UI_Bright_On, false);
		SetActive(Components.FX_UI_Timeleft, false);
		// On a first open equipType is None, so this always applies the Head tab before
		// InitSlotLock reads equipType.
		SetTabButton(eEquipType.Head);
		NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(is_play: false);
		// Locks and unlocks slots using the Head tab's layout; the crafted-item branch below
		// switches tabs without calling this again.
		InitSlotLock();
		if (NrTSingleton<Inventory>.Instance.CraftedEquipment != null)
		{
			EQUIPMENT_INFO craftedEquipment = NrTSingleton<Inventory>.Instance.CraftedEquipment;
			SetTabButton((eEquipType)craftedEquipment._type);
			int[] optMaterialKind = craftedEquipment._optMaterialKind;
			// Slot i gets material i. Entries of zero or less are skipped but keep their index, so
			// gaps stay in place.
			for (int i = 0; i < optMaterialKind.Length; i++)
			{
				if (optMaterialKind[i] <= 0)
				{
					continue;
				}
				ItemInfoData fromCraftMaterialKind = ItemInfo.GetFromCraftMaterialKind(optMaterialKind[i]);
				WorkshopInfoData workshopInfoData = WorkshopInfo.Find((short)craftedEquipment.SlotCount(), fromCraftMaterialKind.Grade);
				ItemInfoData fromCraftMaterialKind2 = ItemInfo.GetFromCraftMaterialKind(optMaterialKind[i]);
				int kind = fromCraftMaterialKind2.Kind;
				int requireMaterialCount = workshopInfoData.RequireMaterialCount;
				// The shown count is the required count from the WorkshopInfo row for this item's
				// slot count and grade. SetItem ignores slots that InitSlotLock left locked.
				materialSlots[i].SetItem(kind, requireMaterialCount, 0);
			}
			// Switches to DONE so only Confirm is offered, which tells the server the crafted item
			// was taken.
			SetCompletedState(craftedEquipment);
		}
	}

	/// <summary>
	/// Unlocks the first N slots and locks the rest. N comes from the slot table entry for the
	/// building's level and the current tab. Both Lock and UnLock clear the slot.
	/// </summary>
	private void InitSlotLock()
	{
		int buildLevelFromKind = TerritoryController.Instance.GetBuildLevelFromKind(23);
		CraftEquipmentSlotData craftEquipmentSlotData = CraftEquipmentSlot.Find(buildLevelFromKind);
		// A local that hides the parts field. equipType - 1 turns Head..Accessory into 0..5, so
		// this needs a real tab, not None.
		int parts = craftEquipmentSlotData.GetParts((int)equipType - 1);
		// For example, with N = 3, slots 0 to 2 are unlocked and slots 3 to 5 are locked.
		for (int i = 0; i < materialSlots.Count; i++)
		{
			if (i < parts)
			{
				materialSlots[i].UnLock();
			}
			else
			{
				materialSlots[i].Lock();
			}
		}
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// Runs every frame and moves the countdown and progress bar while a job is shown.
	/// </summary>
	public override void UIUpdate()
	{
		base.UIUpdate();
		if (_workInfo == null)
		{
			return;
		}
		// Seconds left until the job's completion time, in UTC.
		long secondsLeft = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);
		if (secondsLeft <= 0)
		{
			SetActive(Components.ProgressBar_Timeleft, false);
			_progressBar.value = 0f;
		}
		else
		{
			timeLeft.text = PublicMethod.TimeToString(secondsLeft);
			// Fraction of time elapsed. For example, totalSec 600 and 150 seconds left give 1 -
			// 0.25 = 0.75.
			_progressBar.value = 1f - secondsLeft / (float)totalSec;
			SetText(Components.Label_GoldNumber, MainBuildSelectDlg.GetAccelerateGold(_workInfo.IDX).ToString());
		}
	}

	/// <summary>
	/// Switches tab visuals, title, description and placeholder icon. targetType must have an entry
	/// in parts: None would make the dictionary indexer throw.
	/// </summary>
	private void SetTabButton(eEquipType targetType)
	{
		// Choosing the current tab again does nothing, with no sound and no redraw.
		if (equipType != targetType)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ship_snap", AudioManager.ePlayType.FORCE);
			SetActive(Components.Tab_1_on, targetType == eEquipType.Head);
			SetActive(Components.Tab_2_on, targetType == eEquipType.Body);
			SetActive(Components.Tab_3_on, targetType == eEquipType.Pistol);
			SetActive(Components.Tab_4_on, targetType == eEquipType.Foot);
			SetActive(Components.Tab_5_on, targetType == eEquipType.Weapon);
			SetActive(Components.Tab_6_on, targetType == eEquipType.Accessory);
			SetActive(Components.Tab_1_off, targetType != eEquipType.Head);
			SetActive(Components.Tab_2_off, targetType != eEquipType.Body);
			SetActive(Components.Tab_3_off, targetType != eEquipType.Pistol);
			SetActive(Components.Tab_4_off, targetType != eEquipType.Foot);
			SetActive(Components.Tab_5_off, targetType != eEquipType.Weapon);
			SetActive(Components.Tab_6_off, targetType != eEquipType.Accessory);
			// Labels and sprite come from the table built in BindUIControls.
			SetText(Components.Label_equiptitle, parts[targetType].Title);
			SetText(Components.Label_Explane, parts[targetType].Desc);
			SetSprite(Components.Sprite_Defaulticon, parts[targetType].MainSprite);
			// Set last, after the lookups have succeeded, so later code such as InitSlotLock sees
			// the new tab.
			equipType = targetType;
		}
	}

	/// <summary>
	/// Returns the panel to an empty state for the current tab: slots are cleared and relocked,
	/// cost, odds and option rows are hidden or blanked, and the production button is dimmed.
	/// </summary>
	private void ResetMaterial()
	{
		for (int i = 0; i < materialSlots.Count; i++)
		{
			materialSlots[i].ClearItem();
		}
		// Runs after the clearing loop so the lock layout matches the current equipType; this is
		// why tab handlers change the tab first.
		InitSlotLock();
		// The zero cost makes IsEnoughSilver pass until the next server reply sets a real value.
		needSilver = 0;
		SetActive(Components.TierInfo, false);
		SetActive(Components.NeedSilver, false);
		SetActive(Components.Sprite_Itemicon, false);
		for (int j = 0; j < 6; j++)
		{
			SetText((Components)(47 + j), string.Empty);
			SetText((Components)(53 + j), string.Empty);
		}
		SetText(Components.Label_Time, PublicMethod.TimeToString(0L));
		GetControl<UISprite>(Components.Button_Production).spriteName = PublicUIMethod.GetSpriteNameUIButton(false);
		SetActive(Components.Sprite_Defaulticon, true);
	}

	/// <summary>
	/// Handles a click on slot 1 to 6. A locked slot explains why, an empty slot opens the material
	/// picker, and a filled slot removes its material.
	/// </summary>
	private void ClickSlot(short optionSlotNum)
	{
		// Turns the 1-based slot number into a list index.
		int slotIndex = optionSlotNum - 1;
		WorkshopInfoData workshopInfoData = WorkshopInfo.Find(optionSlotNum, materialSlots[slotIndex].materialGrade);
		// Nothing happens if no WorkshopInfo row matches this slot number and the slot's stored
		// grade, or if the form is not in material setting.
		if (workshopInfoData != null && uiState == eUIState.MATERIAL_SETTING)
		{
			if (materialSlots[slotIndex].isLock)
			{
				// Slot 6 has its own message. Other locked slots show the building level they
				// need, which is looked up for this tab and slot number.
				if (optionSlotNum == 6)
				{
					PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_INDUSTRY_MESSAGE_VIP_SLOT"), null, UICom_AlarmInfo.ALARM_TYPE.NONE);
				}
				else
				{
					_ = TerritoryController.Instance.GetBuildingController_ByKind(23).BuildingData.Level;
					object arg = CraftEquipmentSlot.FindLastSlotLevel((int)(equipType - 1), optionSlotNum);
					PopUpAlarmDlg.SetPoupAlramDlg(string.Format(NTextManager.Instance.GetText("UI_INDUSTRY_MESSAGE_LOCK_SLOT"), arg), null, UICom_AlarmInfo.ALARM_TYPE.NONE);
				}
			}
			else if (!IsMaterialEnoughForAdd(materialSlots, workshopInfoData.RequireMaterialCount))
			{
				// Shown when a filled, unlocked slot has a cap below the count needed at this slot
				// number.
				PopUpAlarmDlg.SetPoupAlramDlg(string.Format(NTextManager.Instance.GetText("UI_INDUSTRY_POPUP_MESSAGE_LACK_METERIAL")), null, UICom_AlarmInfo.ALARM_TYPE.NONE);
			}
			else
			{
				PublicSoundMethod.PlayClickCommon();
				int itemKind = 0;
				if (materialSlots.Count > 0)
				{
					itemKind = materialSlots[slotIndex].itemKind;
				}
				int grade = CraftEquipmentMaterialInfo.Grade(itemKind);
				// An empty slot opens the picker; a filled one is emptied.
				if (itemKind <= 0)
				{
					WorkshopItemSelectDlg workshopItemSelectDlg = UIFormManager.Instance.OpenUIForm<WorkshopItemSelectDlg>("WorkshopItemSelectDlg", "UI Root");
					if (workshopItemSelectDlg != null)
					{
						// Hides this form while the picker is open and shows it again from the
						// picker's close callback.
						Hide();
						workshopItemSelectDlg._closeFunc += delegate
						{
							Show();
						};
						// Passes SlotCount + 1, the number of filled slots after a material is
						// added, with the tab and the grade looked up for the slot's current
						// (empty) kind.
						workshopItemSelectDlg.CreateItemList(itemKind, (short)(SlotCount + 1), (byte)equipType, grade);
					}
				}
				else
				{
					RemoveMaterial(slotIndex);
				}
			}
		}
	}

	/// <summary>
	/// Ratios are in hundredths of a percent, so a full distribution adds up to 10000. For example,
	/// 7000 and 3000 add up to 10000 and give false. Null entries add nothing.
	/// </summary>
	private bool ProbabilityIsNotHundred(GS_EQUIP_RATIO_GET_ACK ack)
	{
		int ratioSum = 0;
		for (int i = 0; i < ack.RatiosLength; i++)
		{
			EQUIP_RATIO ratios = ack.GetRatios(i);
			if (ratios != null)
			{
				ratioSum += ratios.Ratio;
			}
		}
		return ratioSum != 10000;
	}

	/// <summary>
	/// Comparison for sorting items: both kinds are looked up in ItemInfo and their data are
	/// compared.
	/// </summary>
	private int SortMaterial(Item left, Item right)
	{
		ItemInfoData leftInfo = ItemInfo.Find(left.kind);
		ItemInfoData rightInfo = ItemInfo.Find(right.kind);
		// The primary key is Value1 mod 1000 in ascending order. For example, 2105 gives 105. Ties
		// are broken by grade in descending order, so right is compared to left.
		int leftOrder = leftInfo.Value1 % 1000;
		int rightOrder = rightInfo.Value1 % 1000;
		if (leftOrder != rightOrder)
		{
			return leftOrder.CompareTo(rightOrder);
		}
		return rightInfo.Grade.CompareTo(leftInfo.Grade);
	}

	/// <summary>
	/// Empties one slot, shifts later materials left to close the gap and resets every remaining
	/// count to the requirement for the new slot count.
	/// </summary>
	private void RemoveMaterial(int slotIndex)
	{
		materialSlots[slotIndex].ClearItem();
		// Looked up after the clear, so SlotCount and MaterialGrade already reflect the removal.
		WorkshopInfoData workshopInfoData = WorkshopInfo.Find(SlotCount, MaterialGrade);
		// Works on the assumption that slots were filled contiguously from index 0. For example,
		// removing B from [A,B,C,D] gives [A,_,C,D] and then [A,C,D,_]: each empty slot takes its
		// right neighbour, which clears in turn.
		for (int i = 0; i < materialSlots.Count - 1; i++)
		{
			// Two empty slots in a row mean nothing further right needs moving. This also ends the
			// loop at once when all slots are empty and the lookup above found no row.
			if (materialSlots[i].itemKind == 0 && materialSlots[i + 1].itemKind == 0)
			{
				break;
			}
			// The moved material takes the new required count but keeps its own cap.
			if (materialSlots[i].itemKind == 0)
			{
				MaterialSlot materialSlot = materialSlots[i + 1];
				materialSlots[i].SetItem(materialSlot.itemKind, workshopInfoData.RequireMaterialCount, materialSlot.maxCount);
				materialSlot.ClearItem();
			}
			else
			{
				materialSlots[i].SetCount(workshopInfoData.RequireMaterialCount);
			}
		}
		// With materials left, the odds are requested again; with none, the whole panel resets.
		if (SlotCount > 0)
		{
			RequestTierInfo();
		}
		else
		{
			ResetMaterial();
		}
	}

	/// <summary>
	/// Builds a histogram of material grades and asks the server for the odds of this combination.
	/// </summary>
	private void RequestTierInfo()
	{
		// The highest filled grade sets the array length, so index grade-1 holds the count for
		// each grade.
		int highestGrade = 0;
		for (int i = 0; i < materialSlots.Count; i++)
		{
			int itemKind = materialSlots[i].itemKind;
			if (itemKind > 0)
			{
				ItemInfoData itemInfoData = ItemInfo.Find(itemKind);
				if (itemInfoData != null && highestGrade < itemInfoData.Grade)
				{
					highestGrade = itemInfoData.Grade;
				}
			}
		}
		int[] materialGrades = new int[highestGrade];
		for (int j = 0; j < materialSlots.Count; j++)
		{
			int slotItemKind = materialSlots[j].itemKind;
			if (slotItemKind > 0)
			{
				ItemInfoData slotItemInfo = ItemInfo.Find(slotItemKind);
				if (slotItemInfo != null)
				{
					// For example, grades 2, 2 and 3 give [0, 2, 1].
					materialGrades[slotItemInfo.Grade - 1]++;
				}
			}
		}
		// The request carries the grade histogram, the filled-slot count and the tab value.
		// GS_EQUIP_RATIO_GET_ACK is the reply type, and UpdateTierInfo takes that type.
		NFlatBufferBuilder.SendBytes<GS_EQUIP_RATIO_GET_REQ>(ePACKET_ID.GS_EQUIP_RATIO_GET_REQ, ePACKET_ID.GS_EQUIP_RATIO_GET_ACK, () => GS_EQUIP_RATIO_GET_REQ.CreateGS_EQUIP_RATIO_GET_REQ(NFlatBufferBuilder.FBB, GS_EQUIP_RATIO_GET_REQ.CreateMaterialGradeVector(NFlatBufferBuilder.FBB, materialGrades), (int)(short)SlotCount, (int)equipType), false);
	}

	/// <summary>
	/// For each filled slot, writes the option name and its lowest value for the current
	/// filled-slot count, followed by "~ ?". Rows of empty slots are left unchanged.
	/// </summary>
	private void UpdateMaterialOption()
	{
		for (int i = 0; i < materialSlots.Count; i++)
		{
			MaterialSlot materialSlot = materialSlots[i];
			if (materialSlot.itemKind > 0)
			{
				ItemInfoData itemInfoData = ItemInfo.Find(materialSlot.itemKind);
				CraftEquipmentMaterialInfoData craftEquipmentMaterialInfoData = CraftEquipmentMaterialInfo.Find(itemInfoData.Value1);
				double minBuffValue = 0.0;
				string unit = string.Empty;
				// The minimum depends on SlotCount, so adding or removing a material changes the
				// range shown for the others.
				craftEquipmentMaterialInfoData.GetMinBuffValueAndUnit(SlotCount, out minBuffValue, out unit);
				SetText((Components)(47 + i), string.Format(NTextManager.Instance.GetText(craftEquipmentMaterialInfoData.BuffDesc)));
				SetText((Components)(53 + i), $"{minBuffValue}{unit} ~ ?");
			}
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
	/// The result comes from _workInfo.IDX, not from the argument, so _workInfo must be set, as it
	/// is in the CRAFTING state.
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
	/// The gold balance is read from the User singleton, and the work index from _workInfo, which
	/// must be set.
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
	/// Applies the server's odds reply: cost, time, per-tier percentages and option ranges.
	/// </summary>
	internal void UpdateTierInfo(GS_EQUIP_RATIO_GET_ACK ack)
	{
		// Stored before the checks below, so a rejected reply still replaces the silver cost.
		needSilver = ack.NeedSilver;
		// Stops if every slot is empty or the ratios do not total 100.00%, which leaves the odds
		// panel as it was.
		if (materialSlots.Find((MaterialSlot x) => x.itemKind != 0) == null || ProbabilityIsNotHundred(ack))
		{
			return;
		}
		UIButton control = GetControl<UIButton>(Components.Button_Production);
		if (control != null)
		{
			control.enabled = true;
		}
		// Reveals the odds and cost panels that ResetMaterial hides.
		SetActive(Components.TierInfo, true);
		SetActive(Components.NeedSilver, true);
		GetControl<UILabel>(Components.Label_Time).text = PublicMethod.TimeToString(ack.NeedTime);
		GetControl<UILabel>(Components.Label_NeedSilver).text = PublicUIMethod.ThousandSeparateString(needSilver);
		if (ack.RatiosLength == 0)
		{
			return;
		}
		for (int i = 0; i < ack.RatiosLength; i++)
		{
			EQUIP_RATIO ratio = ack.GetRatios(i);
			if (ratio == null)
			{
				SetText((Components)(60 + i), $"{0.00m}%");
			}
			else
			{
				// Converts hundredths of a percent to a percent using decimal, so 2550 is shown as
				// "25.50%".
				SetText((Components)(60 + i), $"{ratio.Ratio * 0.01m}%");
			}
		}
		UpdateMaterialOption();
	}

	/// <summary>
	/// Called with the picker's choice: places the item, gives every slot the same count and
	/// requests new odds.
	/// </summary>
	internal void SetMaterialItem(int optionNum, int _itemKind, int _itemCount, int _itemMaxCount)
	{
		int index = optionNum - 1;
		materialSlots[index].SetItem(_itemKind, _itemCount, _itemMaxCount);
		// Gives all slots the new item's count; SetCount still stores it on locked slots, though
		// their labels stay unchanged.
		for (int i = 0; i < materialSlots.Count; i++)
		{
			materialSlots[i].SetCount(_itemCount);
		}
		// Highlights the production button once at least one material is placed.
		if (SlotCount > 0)
		{
			RequestTierInfo();
			GetControl<UISprite>(Components.Button_Production).spriteName = PublicUIMethod.GetSpriteNameUIButton(true);
		}
		else
		{
			ResetMaterial();
		}
	}

	/// <summary>
	/// True as soon as one material is placed; MaterialGrade is meaningful only in that case.
	/// </summary>
	internal bool IsDeterminedMaterialGrade()
	{
		return SlotCount > 0;
	}

	/// <summary>
	/// True when no slot already holds this kind. Passing 0 returns false whenever any slot is
	/// empty.
	/// </summary>
	internal bool IsSetCheck(int itemKind)
	{
		for (int i = 0; i < 6; i++)
		{
			if (materialSlots[i].itemKind == itemKind)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns true at the first placed material whose buff matches compareItemKind's. It returns
	/// false for that match when selectedItemKind's buff also matches compareItemKind's, and false
	/// when no placed material matches.
	/// </summary>
	public bool IsSameBuff(int compareItemKind, int selectedItemKind)
	{
		for (int i = 0; i < 6; i++)
		{
			if (materialSlots[i].itemKind > 0 && compareItemKind > 0)
			{
				ItemInfoData slotInfo = ItemInfo.Find(materialSlots[i].itemKind);
				ItemInfoData compareInfo = ItemInfo.Find(compareItemKind);
				if (slotInfo != null && compareInfo != null && CraftEquipmentMaterialInfo.IsSameBuffMaterial(slotInfo.Value1, compareInfo.Value1))
				{
					// The selected kind is checked only when positive, so 0 skips this exception.
					if (selectedItemKind > 0)
					{
						ItemInfoData selectedInfo = ItemInfo.Find(selectedItemKind);
						if (CraftEquipmentMaterialInfo.IsSameBuffMaterial(compareInfo.Value1, selectedInfo.Value1))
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
	/// Shows a running job: stores it, switches to CRAFTING, turns on the working effects, selects
	/// the job's tab and fills the slots from the packed material kinds.
	/// </summary>
	public void SetWorkState(WORK_INFO workInfo, int OptionCount)
	{
		_workInfo = workInfo;
		// A null job is stored and nothing else changes, so UIUpdate stops updating the countdown.
		if (_workInfo == null)
		{
			return;
		}
		// Set before UpdateButtons at the end, which reads it to show the speed-up buttons.
		uiState = eUIState.CRAFTING;
		SetActive(Components.FX_UI_Screen_Off, false);
		SetActive(Components.FX_UI_Screen_Off_loop, false);
		SetActive(Components.FX_UI_Slot_ing, true);
		SetActive(Components.FX_UI_Screen_On, true);
		SetActive(Components.FX_UI_Holo_On, true);
		SetActive(Components.FX_UI_Bright_On, true);
		SetActive(Components.FX_UI_Timeleft, true);
		SetActive(Components.ProgressBar_Timeleft, true);
		SetActive(Components.TierInfo, false);
		SetTabButton((eEquipType)_workInfo.KIND);
		// Six 16-bit material kinds packed into two longs: slots 0 to 3 in Value[0] and slots 4
		// and 5 in the low bits of Value[1].
		short[] materialKinds = new short[6];
		long kindMask = 65535L;
		int shift = 0;
		int slot = 0;
		for (slot = 0; slot < 6; slot++)
		{
			if (slot < 4)
			{
				shift = slot * 16;
				// Masks 16 bits at the slot's offset and shifts them down. For example, Value[0] =
				// 0x0000000300020001 gives kinds 1, 2, 3 and 0 for slots 0 to 3.
				materialKinds[slot] = (short)((_workInfo.Value[0] & (kindMask << shift)) >> shift);
			}
			else
			{
				shift = (slot - 4) * 16;
				materialKinds[slot] = (short)((_workInfo.Value[1] & (kindMask << shift)) >> shift);
			}
		}
		// Kept for UIUpdate's progress fraction.
		totalSec = workInfo.COMPLETETIME - workInfo.STARTTIME;
		int filledCount = 0;
		for (slot = 0; slot < 6; slot++)
		{
			if (materialKinds[slot] > 0)
			{
				filledCount++;
			}
		}
		// Returns early when the first kind has no item info. The tab and effects are already
		// switched by then, but slots and buttons are not updated.
		ItemInfoData fromCraftMaterialKind = ItemInfo.GetFromCraftMaterialKind(materialKinds[0]);
		if (fromCraftMaterialKind == null)
		{
			return;
		}
		_ = WorkshopInfo.Find((short)filledCount, fromCraftMaterialKind.Grade);
		eEquipType eEquipType = (eEquipType)_workInfo.KIND;
		// The notice names the part being produced, using the tab title for the job's kind.
		SetText(Components.Label_Equipexplane, string.Format(NTextManager.Instance.GetText("UI_INDUSTRY_NOTICE_PRODUCTION_PROCEEDING"), parts[eEquipType].Title));
		slot = 0;
		// Slot i shows material i when the material has buff data for this filled count.
		// OptionCount is used as the displayed quantity.
		while (slot < 6)
		{
			if (materialKinds[slot] > 0)
			{
				CraftEquipmentMaterialInfoData craftEquipmentMaterialInfoData = CraftEquipmentMaterialInfo.Find(materialKinds[slot]);
				BuffInfoData buffInfo = craftEquipmentMaterialInfoData.GetBuffInfo(filledCount);
				if (buffInfo != null)
				{
					StatDefineData statDefineData = StatDefine.Find(buffInfo.GetStatKind(0));
					double printedValue = statDefineData.GetPrintedValue(buffInfo.MakeQuantity(1), buffInfo.TargetType);
					ItemInfoData fromCraftMaterialKind2 = ItemInfo.GetFromCraftMaterialKind(materialKinds[slot]);
					// SetItem ignores locked slots, so materials at indexes locked for this tab
					// are not shown.
					materialSlots[slot].SetItem(fromCraftMaterialKind2.Kind, OptionCount, 0);
				}
			}
			slot++;
		}
		// Refreshes the buttons for CRAFTING and then the option ranges for the filled count.
		UpdateButtons();
		UpdateMaterialOption();
	}

	/// <summary>
	/// Shows and dims buttons according to uiState; callers must set uiState first.
	/// </summary>
	private void UpdateButtons()
	{
		switch (uiState)
		{
		case eUIState.MATERIAL_SETTING:
			SetActive(Components.Button_ItemImm, false);
			SetActive(Components.Button_ImmProduction, false);
			SetActive(Components.Button_Confirm, false);
			SetActive(Components.Button_Production, true);
			// The production button turns grey when the current silver is below needSilver.
			if (IsEnoughSilver(needSilver, NrTSingleton<User>.Instance.Silver))
			{
				SetSpriteColor(Components.Sprite_Production, Color.white);
				SetTextColor(Components.Label_Production, Color.white);
			}
			else
			{
				SetSpriteColor(Components.Sprite_Production, Color.gray);
				SetTextColor(Components.Label_Production, Color.gray);
			}
			break;
		case eUIState.CRAFTING:
		{
			SetActive(Components.Button_ItemImm, true);
			SetActive(Components.Button_ImmProduction, true);
			SetActive(Components.Button_Production, false);
			SetActive(Components.Button_Confirm, false);
			// Both speed-up checks read _workInfo, so the CRAFTING branch needs a job to have been
			// set.
			if (CanItemAccelaration(_workInfo.IDX))
			{
				SetSpriteColor(Components.Sprite_ItemImm, Color.white);
				SetTextColor(Components.Label_ItemImm, Color.white);
			}
			else
			{
				SetSpriteColor(Components.Sprite_ItemImm, Color.gray);
				SetTextColor(Components.Label_ItemImm, Color.gray);
			}
			long accelerateGold = MainBuildSelectDlg.GetAccelerateGold(_workInfo.IDX);
			if (CanGoldAccelaration(accelerateGold, NrTSingleton<User>.Instance.Gold))
			{
				SetSpriteColor(Components.Sprite_ImmProduction, Color.white);
				SetTextColor(Components.Label_ImmProduction, Color.white);
			}
			else
			{
				SetSpriteColor(Components.Sprite_ImmProduction, Color.gray);
				SetTextColor(Components.Label_ImmProduction, Color.gray);
			}
			break;
		}
		// Only Confirm is left, so the finished item must be taken before a new job starts.
		case eUIState.DONE:
			SetActive(Components.Button_Production, false);
			SetActive(Components.Button_ImmProduction, false);
			SetActive(Components.Button_ItemImm, false);
			SetActive(Components.Button_Confirm, true);
			break;
		}
	}

	/// <summary>
	/// Switches to DONE, turns the working effects off and replaces the placeholder with the
	/// crafted item's icon.
	/// </summary>
	internal void SetCompletedState(EQUIPMENT_INFO equipmentInfo)
	{
		uiState = eUIState.DONE;
		SetActive(Components.FX_UI_Screen_Off, true);
		SetActive(Components.FX_UI_Screen_Off_loop, true);
		SetActive(Components.FX_UI_Slot_ing, false);
		SetActive(Components.FX_UI_Screen_On, false);
		SetActive(Components.FX_UI_Holo_On, false);
		SetActive(Components.FX_UI_Bright_On, false);
		SetActive(Components.FX_UI_Timeleft, false);
		UpdateButtons();
		// Kept for OnClick_Confirm, which sends this item's id.
		_equipmentInfo = equipmentInfo;
		SetActive(Components.NeedSilver, false);
		// The icon comes from the appearance table, looked up by the item's image value.
		CraftEquipmentAppearanceInfoData craftEquipmentAppearanceInfoData = CraftEquipmentAppearanceInfo.Find(equipmentInfo._image);
		SetActive(Components.Sprite_Defaulticon, false);
		SetActive(Components.Sprite_Itemicon, true);
		SetSprite(Components.Sprite_Itemicon, craftEquipmentAppearanceInfoData.Icon);
		UpdateMaterialOption();
	}

	/// <summary>
	/// False if any filled, unlocked slot has a cap below count. For example, a count of 5 against
	/// a slot whose cap is 3 fails. Empty or locked slots are skipped, and an empty list passes.
	/// </summary>
	public static bool IsMaterialEnoughForAdd(List<MaterialSlot> slots, int count)
	{
		for (int i = 0; i < slots.Count; i++)
		{
			MaterialSlot materialSlot = slots[i];
			if (materialSlot.itemKind > 0 && !materialSlot.isLock && materialSlot.maxCount < count)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Refreshes only the label of the resource that changed, reading the current total from the
	/// User singleton; other resource types are ignored.
	/// </summary>
	private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		switch (resourceType)
		{
		case GameDefine.eRESOURCE_TYPE.FOOD:
			GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
			break;
		case GameDefine.eRESOURCE_TYPE.IRON:
			GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
			break;
		case GameDefine.eRESOURCE_TYPE.OIL:
			GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
			break;
		case GameDefine.eRESOURCE_TYPE.SILVER:
			GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);
			break;
		case GameDefine.eRESOURCE_TYPE.GOLD:
			GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Gold);
			break;
		}
	}

	/// <summary>
	/// Tab changes are accepted only while materials are being set, and each one resets the slots
	/// for the new part.
	/// </summary>
	private void OnClick_Tab_1()
	{
		if (uiState == eUIState.MATERIAL_SETTING)
		{
			SetTabButton(eEquipType.Head);
			// Runs after SetTabButton so InitSlotLock uses the new tab's slot layout.
			ResetMaterial();
		}
	}

	private void OnClick_Tab_2()
	{
		if (uiState == eUIState.MATERIAL_SETTING)
		{
			SetTabButton(eEquipType.Body);
			ResetMaterial();
		}
	}

	private void OnClick_Tab_3()
	{
		if (uiState == eUIState.MATERIAL_SETTING)
		{
			SetTabButton(eEquipType.Pistol);
			ResetMaterial();
		}
	}

	private void OnClick_Tab_4()
	{
		if (uiState == eUIState.MATERIAL_SETTING)
		{
			SetTabButton(eEquipType.Foot);
			ResetMaterial();
		}
	}

	private void OnClick_Tab_5()
	{
		if (uiState == eUIState.MATERIAL_SETTING)
		{
			SetTabButton(eEquipType.Weapon);
			ResetMaterial();
		}
	}

	private void OnClick_Tab_6()
	{
		if (uiState == eUIState.MATERIAL_SETTING)
		{
			SetTabButton(eEquipType.Accessory);
			ResetMaterial();
		}
	}

	/// <summary>
	/// Slot buttons pass 1-based numbers that ClickSlot turns into indexes.
	/// </summary>
	private void OnClick_Slot1()
	{
		ClickSlot(1);
	}

	private void OnClick_Slot2()
	{
		ClickSlot(2);
	}

	private void OnClick_Slot3()
	{
		ClickSlot(3);
	}

	private void OnClick_Slot4()
	{
		ClickSlot(4);
	}

	private void OnClick_Slot5()
	{
		ClickSlot(5);
	}

	private void OnClick_Slot6()
	{
		ClickSlot(6);
	}

	/// <summary>
	/// Tells the server the finished item has been taken, then returns to an empty setup.
	/// </summary>
	private void OnClick_Confirm()
	{
		// Needs _equipmentInfo from SetCompletedState. The second field is sent as 0.
		NFlatBufferBuilder.SendBytes<GS_EQUIPMENT_STATE_UPDATE_REQ>(ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_REQ, ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_ACK, () => GS_EQUIPMENT_STATE_UPDATE_REQ.CreateGS_EQUIPMENT_STATE_UPDATE_REQ(NFlatBufferBuilder.FBB, _equipmentInfo._id, 0), true);
		// The reset happens right after the send, without waiting for the reply.
		uiState = eUIState.MATERIAL_SETTING;
		ResetMaterial();
		UpdateButtons();
	}

	/// <summary>
	/// Opens the item speed-up dialog for this building's current job, or shows a no-speed-up
	/// message.
	/// </summary>
	private void OnClick_ItemImm()
	{
		PublicSoundMethod.PlayClickCommon();
		TerritoryBuildingController buildingController_ByKind = TerritoryController.Instance.GetBuildingController_ByKind(23);
		long workIDX = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(buildingController_ByKind.BuildingData.idx);
		AccelerationDlg accelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
		// The position is assigned only when acceleration is allowed, because of the &&
		// short-circuit.
		if (PublicUIMethod.canAccelerate(workIDX) && accelerationDlg.SetBuilding_PosIndex(workshopBuildingController.BuildingData.posIndex))
		{
			UIPanel panel = accelerationDlg.GetComponent<UIPanel>();
			// Starting the render queue at 4000 draws the dialog above this form.
			panel.renderQueue = UIPanel.RenderQueue.StartAt;
			panel.startingRenderQueue = 4000;
			// Refreshes the speed-up button colours when the dialog closes, since items may have
			// shortened the job.
			accelerationDlg._closeFunc += UpdateButtons;
			accelerationDlg.Open();
		}
		else
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_WORKSHOP_NO_SPEEDUP_MESSAGE"));
		}
	}

	/// <summary>
	/// Gold speed-up for the running job: checks the balance, asks for confirmation and then sends
	/// the request.
	/// </summary>
	private void OnClick_ImmProduction()
	{
		if (uiState != eUIState.CRAFTING)
		{
			return;
		}
		PublicSoundMethod.PlayClickCommon();
		long WorkID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(workshopBuildingController.BuildingData.idx);
		long needGold = MainBuildSelectDlg.GetAccelerateGold(WorkID);
		// Too little gold goes to the shared error handler instead of opening the confirmation
		// dialog.
		if (NrTSingleton<User>.Instance.Gold < needGold)
		{
			ErrorNetworkHandler.OnError(12);
		}
		else
		{
			if (!PublicUIMethod.canGoldAccelerate(WorkID))
			{
				return;
			}
			// The confirmation shows the gold cost. The request is sent only from its confirm
			// callback.
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
			messageBoxDlg.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
			messageBoxDlg.GetComponent<UIPanel>().startingRenderQueue = 4000;
			messageBoxDlg.SetIconButtonPopup(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_SPEEDUP_BY_GOLD_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), false, (int)needGold, delegate
			{
				// Besides the job and the building, the request carries the gold cost and the
				// user's current resource totals.
				NFlatBufferBuilder.SendBytes<GS_COMMAND_ACCELERATION_REQ>(ePACKET_ID.GS_COMMAND_ACCELERATION_REQ, ePACKET_ID.GS_COMMAND_ACCELERATION_ACK, () => GS_COMMAND_ACCELERATION_REQ.CreateGS_COMMAND_ACCELERATION_REQ(NFlatBufferBuilder.FBB, 26, workshopBuildingController.BuildingData.kind, (int)needGold, (short)workshopBuildingController.BuildingData.posIndex, needGold, (sbyte)Convert.ToByte(value: false), 5, (int)NrTSingleton<User>.Instance.Gold, 0L, 0L, PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold), WorkID), true);
			});
		}
	}

	/// <summary>
	/// Checks for at least one material and enough silver, then opens the confirmation dialog with
	/// every slot's kind and count.
	/// </summary>
	private void OnClick_Production()
	{
		if (SlotCount <= 0)
		{
			PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_INDUSTRY_MESSAGE_NO_MATERIAL"), null, UICom_AlarmInfo.ALARM_TYPE.NONE);
			return;
		}
		if (!IsEnoughSilver(needSilver, NrTSingleton<User>.Instance.Silver))
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_INDUSTRY_MESSAGE_NO_SILVER"));
			return;
		}
		// Both lists cover all six slots in order, empty slots included as zeros, so index i
		// refers to the same slot in both.
		List<int> slotKinds = new List<int>();
		for (int i = 0; i < materialSlots.Count; i++)
		{
			slotKinds.Add(materialSlots[i].itemKind);
		}
		List<int> slotCounts = new List<int>();
		for (int j = 0; j < materialSlots.Count; j++)
		{
			slotCounts.Add(materialSlots[j].itemCount);
		}
		WorkshopConfirmDlg workshopConfirmDlg = UIFormManager.Instance.OpenUIForm<WorkshopConfirmDlg>("WorkshopConfirmDlg", "UI Root");
		if (workshopConfirmDlg != null)
		{
			workshopConfirmDlg.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
			workshopConfirmDlg.GetComponent<UIPanel>().startingRenderQueue = 4000;
			// Sends the filled-slot count, 1 and the tab value along with the lists.
			workshopConfirmDlg.Refresh_Info(SlotCount, 1, (int)equipType, slotKinds, slotCounts);
		}
	}

	/// <summary>
	/// Opens the food purchase screen; the iron, oil and silver buttons below follow the same
	/// pattern.
	/// </summary>
	private void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood();
	}

	private void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron();
	}

	private void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil();
	}

	private void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	private void OnClick_Gold()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	/// <summary>
	/// Plays the click sound and closes the form.
	/// </summary>
	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}
}
