/*
 * Renders one row of an equipment list with up to four equipment slots, and handles taps, equip
 * and unequip, disassembly and enhancement requests for those slots. SetGridData stores the row's
 * EquipmentGridItemInfo, starts a one-second timer for enchant-buff countdowns and calls
 * UpdateData, which draws each slot's icon, tier, equipped marker, new-item badge and tooltip. A
 * tapped slot becomes the selected index that the popup, the extension-window panels and the Use,
 * Disassemble and Enhance buttons all read. The extension window has one short-text layout and two
 * long-text layouts, and they are filled through enum offset arithmetic that depends on the
 * declared order of Components. Server requests are FlatBuffers packets that are built inside a
 * callback handed to NFlatBufferBuilder.SendBytes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using ValtaNix;

public class EquipmentGridItem : InfinityGridItem
{
	//=================================================================================================
	//Enum
	//=================================================================================================
	public enum Components
    {
		/// <summary>
		/// The order of these members matters because code adds a slot index 0–3 to the _0 member
		/// of a block. For example, Button_Item_Equipment_0 + 2 is Button_Item_Equipment_2, so each
		/// four-slot block must stay contiguous and in slot order.
		/// </summary>
		Button_Item_Equipment_0		,
		Button_Item_Equipment_1		,
		Button_Item_Equipment_2		,
		Button_Item_Equipment_3		,
		Sprite_ItemImage_Equipment_0,
		Sprite_ItemImage_Equipment_1,
		Sprite_ItemImage_Equipment_2,
		Sprite_ItemImage_Equipment_3,
		Sprite_SelectFrame_Equipmen_0,
		Sprite_SelectFrame_Equipmen_1,
		Sprite_SelectFrame_Equipmen_2,
		Sprite_SelectFrame_Equipmen_3,
		Sprite_Item_Back_0,
		Sprite_Item_Back_1,
		Sprite_Item_Back_2,
		Sprite_Item_Back_3,
		bgcolor_0,
		bgcolor_1,
		bgcolor_2,
		bgcolor_3,
		Sprite_Select0				,
		Sprite_Select1				,
		Sprite_Select2				,
		Sprite_Select3				,
		Label_equip_0				,
		Label_equip_1				,
		Label_equip_2				,
		Label_equip_3				,
		Button_Disassemble			,
		Button_Use					,
		Label_ItemTitle				,
		Label_MOption				,
		Label_MOption_Explanation_1	,
		Label_MOption_Explanation_2	,
		Label_Mnow					,
		Label_Mnow_Explanation_1	,
		Label_Mnow_Explanation_2	,
		Label_Use					,
		Sprite_NewSelect0			,
		Sprite_NewSelect1			,
		Sprite_NewSelect2			,
		Sprite_NewSelect3			,
		Label_equip_tier_0			,
		Label_equip_tier_1			,
		Label_equip_tier_2			,
		Label_equip_tier_3			,
		New4						,
		New5						,
		New6						,
		New7						,
		/// <summary>
		/// The Ex1 block runs for 19 members, from here to Label_Mnow_Explanation_2Ex1, and the Ex2
		/// block below must match it in order and length. Update_ExtensionWindowData_ForLongTexts
		/// reaches each Ex2 member by adding the distance between the two blocks to its Ex1 twin.
		/// </summary>
		Button_DisassembleEx1		,
		Label_DisassembleEx1		,
		Button_UseEx1				,
		Label_UseEx1				,
		Sprite_Title_MultiEx1		,
		Sprite1Ex1					,
		Sprite2Ex1					,
		Window_BoxEx1				,
		Label_ItemTitleEx1			,
		Sprite_SelectFrame_Equipmen_0Ex1,
		Sprite_SelectFrame_Equipmen_1Ex1,
		Sprite_SelectFrame_Equipmen_2Ex1,
		Sprite_SelectFrame_Equipmen_3Ex1,
		Label_MOptionEx1				,
		Label_MOption_Explanation_1Ex1	,
		Label_MOption_Explanation_2Ex1	,
		Label_MnowEx1					,
		Label_Mnow_Explanation_1Ex1		,
		Label_Mnow_Explanation_2Ex1		,
		Button_DisassembleEx2			,
		Label_DisassembleEx2			,
		Button_UseEx2					,
		Label_UseEx2					,
		Sprite_Title_MultiEx2			,
		Sprite1Ex2						,
		Sprite2Ex2						,
		Window_BoxEx2					,
		Label_ItemTitleEx2				,
		Sprite_SelectFrame_Equipmen_0Ex2,
		Sprite_SelectFrame_Equipmen_1Ex2,
		Sprite_SelectFrame_Equipmen_2Ex2,
		Sprite_SelectFrame_Equipmen_3Ex2,
		Label_MOptionEx2				,
		Label_MOption_Explanation_1Ex2	,
		Label_MOption_Explanation_2Ex2	,
		Label_MnowEx2					,
		Label_Mnow_Explanation_1Ex2		,
		Label_Mnow_Explanation_2Ex2		,
		/// <summary>
		/// Each suffix group (_0, _1, _2) of glow sprites, bar sprites and tier labels feeds one
		/// TierBarometer in BindControls, in tier order 01 to 06.
		/// </summary>
		Sprite_01_glow_0				,
		Sprite_02_glow_0				,
		Sprite_03_glow_0				,
		Sprite_04_glow_0				,
		Sprite_05_glow_0				,
		Sprite_06_glow_0				,
		Sprite_07_glow_0				,
		Sprite_01_glow_1				,
		Sprite_02_glow_1				,
		Sprite_03_glow_1				,
		Sprite_04_glow_1				,
		Sprite_05_glow_1				,
		Sprite_06_glow_1				,
		Sprite_07_glow_1				,
		Sprite_01_glow_2				,
		Sprite_02_glow_2				,
		Sprite_03_glow_2				,
		Sprite_04_glow_2				,
		Sprite_05_glow_2				,
		Sprite_06_glow_2				,
		Sprite_07_glow_2				,
		Sprite_01_0						,
		Sprite_02_0						,
		Sprite_03_0						,
		Sprite_04_0						,
		Sprite_05_0						,
		Sprite_06_0						,
		Sprite_01_1						,
		Sprite_02_1						,
		Sprite_03_1						,
		Sprite_04_1						,
		Sprite_05_1						,
		Sprite_06_1						,
		Sprite_01_2						,
		Sprite_02_2						,
		Sprite_03_2						,
		Sprite_04_2						,
		Sprite_05_2						,
		Sprite_06_2						,
		Label_Tier01_0					,
		Label_Tier02_0					,
		Label_Tier03_0					,
		Label_Tier04_0					,
		Label_Tier05_0					,
		Label_Tier06_0					,
		Label_Tier01_1					,
		Label_Tier02_1					,
		Label_Tier03_1					,
		Label_Tier04_1					,
		Label_Tier05_1					,
		Label_Tier06_1					,
		Label_Tier01_2					,
		Label_Tier02_2					,
		Label_Tier03_2					,
		Label_Tier04_2					,
		Label_Tier05_2					,
		Label_Tier06_2					,
		TierInfo_0						,
		TierInfo_1						,
		TierInfo_2						,
		Button_Enhance					,
		Button_EnhanceEx1				,
		Button_EnhanceEx2				,
		/// <summary>
		/// SetBuff addresses these as Label_Buff_0 + index, so the four must stay consecutive.
		/// </summary>
		Label_Buff_0					,
		Label_Buff_1					,
		Label_Buff_2					,
		Label_Buff_3					,

	}

	//=================================================================================================
	//Members
	//=================================================================================================
	private EquipmentGridItemInfo		_info;
	/// <summary>
	/// Selected slot, 0–3. It starts at 0, so the first tap on slot 0 counts as re-selecting that
	/// slot rather than as a change.
	/// </summary>
	private int							_itemIndex = 0;
	/// <summary>
	/// True when the last SetItemIndex moved the selection to a different slot.
	/// Update_ExtensionWindow uses it to choose between always opening the window and toggling it.
	/// </summary>
	private bool						_isNewItem = false;
	/// <summary>
	/// Materialization effect instance created in OnEquipMount and handed back to FXManager in
	/// OnReleaseEffect.
	/// </summary>
	private GameObject					_effect;

    /// <summary>
    /// Per-slot enchant-buff expiry. UpdateEnchantBuff writes it and SetBuff compares it with
    /// PublicMethod.GetUTCDueDay every second; a value of 0 means the slot has no buff.
    /// </summary>
    private long[] currentBuffExpireTime = new long[4];

	/// <summary>
	/// Three tier displays, bound to TierInfo_1, TierInfo_0 and TierInfo_2 in that order of these
	/// fields. UpdateGrade always drives all three with the same grade.
	/// </summary>
	private TierBarometer _tierBarometer_noequip;
	private TierBarometer _tierBarometer_equip;
	private TierBarometer _tierBarometer_long;
	/// <summary>
	/// Reused by UpdateBuffInfo to build a description column and a value column line by line.
	/// Setting Length to 0 at the start of each call empties them without allocating.
	/// </summary>
	private StringBuilder _sbDesc = new StringBuilder();
	private StringBuilder _sbValue = new StringBuilder();
    /// <summary>
    /// Holds references only; ReleaseEffect sets every entry back to null.
    /// </summary>
    private GameObject[] _newEffect = new GameObject[4];
	/// <summary>
	/// Glow objects for tiers 01–06, one array per barometer group, filled in BindControls.
	/// </summary>
	private GameObject[] _tierGlow = new GameObject[6];
	private GameObject[] _tierGlow_1 = new GameObject[6];
	private GameObject[] _tierGlow_2 = new GameObject[6];
    /// <summary>
    /// Per-slot tier effect from PublicUIMethod.GetEquipmentEffectAcquire. The slot is passed by
    /// ref so the helper can fill it or leave it null, and OnReleaseEffect releases it the same
    /// way.
    /// </summary>
    private PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT[] _tierEffect = new PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT[4];

	/// <summary>
	/// Neutral background tint applied to occupied slots in UpdateData, before the grade color goes
	/// onto the separate bgcolor sprite.
	/// </summary>
	private Color32 defaultColor = new Color32(84,83,78,255);
	//=================================================================================================
	//Main Methods
	//=================================================================================================
	public EquipmentGridItem()
	{

	}

	public override void BindControls()
	{
		base.BindControls();
		// Must come before every GetGameObject and GetControl call below, because those calls look
		// controls up through this enum binding.
		BindControl<Components>();
	
		// Glow objects for each of the three suffix groups, stored in tier order.
		_tierGlow[0] = GetGameObject(Components.Sprite_01_glow_0);
		_tierGlow[1] = GetGameObject(Components.Sprite_02_glow_0);
		_tierGlow[2] = GetGameObject(Components.Sprite_03_glow_0);
		_tierGlow[3] = GetGameObject(Components.Sprite_04_glow_0);
		_tierGlow[4] = GetGameObject(Components.Sprite_05_glow_0);
		_tierGlow[5] = GetGameObject(Components.Sprite_06_glow_0);

		_tierGlow_1[0] = GetGameObject(Components.Sprite_01_glow_1);
		_tierGlow_1[1] = GetGameObject(Components.Sprite_02_glow_1);
		_tierGlow_1[2] = GetGameObject(Components.Sprite_03_glow_1);
		_tierGlow_1[3] = GetGameObject(Components.Sprite_04_glow_1);
		_tierGlow_1[4] = GetGameObject(Components.Sprite_05_glow_1);
		_tierGlow_1[5] = GetGameObject(Components.Sprite_06_glow_1);

		_tierGlow_2[0] = GetGameObject(Components.Sprite_01_glow_2);
		_tierGlow_2[1] = GetGameObject(Components.Sprite_02_glow_2);
		_tierGlow_2[2] = GetGameObject(Components.Sprite_03_glow_2);
		_tierGlow_2[3] = GetGameObject(Components.Sprite_04_glow_2);
		_tierGlow_2[4] = GetGameObject(Components.Sprite_05_glow_2);
		_tierGlow_2[5] = GetGameObject(Components.Sprite_06_glow_2);

		// Each Add registers one tier row in order 01 to 06. A row is a bar sprite, null for the
		// second argument, a glow sprite and a tier label. The same pattern repeats below for the
		// _1 and _2 groups.
		_tierBarometer_equip = new TierBarometer(
											GetGameObject(Components.TierInfo_0)
											);
		_tierBarometer_equip.Add(
								GetControl<UISprite>(Components.Sprite_01_0)
								, null
								, GetControl<UISprite>(Components.Sprite_01_glow_0)
								, GetControl<UILabel>(Components.Label_Tier01_0)
								);

		_tierBarometer_equip.Add(
								GetControl<UISprite>(Components.Sprite_02_0)
								, null
								, GetControl<UISprite>(Components.Sprite_02_glow_0)
								, GetControl<UILabel>(Components.Label_Tier02_0)
								);

		_tierBarometer_equip.Add(
								GetControl<UISprite>(Components.Sprite_03_0)
								, null
								, GetControl<UISprite>(Components.Sprite_03_glow_0)
								, GetControl<UILabel>(Components.Label_Tier03_0)
								);

		_tierBarometer_equip.Add(
								GetControl<UISprite>(Components.Sprite_04_0)
								, null
								, GetControl<UISprite>(Components.Sprite_04_glow_0)
								, GetControl<UILabel>(Components.Label_Tier04_0)
								);

		_tierBarometer_equip.Add(
								GetControl<UISprite>(Components.Sprite_05_0)
								, null
								, GetControl<UISprite>(Components.Sprite_05_glow_0)
								, GetControl<UILabel>(Components.Label_Tier05_0)
								);

		_tierBarometer_equip.Add(
								GetControl<UISprite>(Components.Sprite_06_0)
								, null
								, GetControl<UISprite>(Components.Sprite_06_glow_0)
								, GetControl<UILabel>(Components.Label_Tier06_0)
								);

		//===============

		_tierBarometer_noequip = new TierBarometer(
											GetGameObject(Components.TierInfo_1)
											);
		
		_tierBarometer_noequip.Add(
								GetControl<UISprite>(Components.Sprite_01_1)
								, null
								, GetControl<UISprite>(Components.Sprite_01_glow_1)
								, GetControl<UILabel>(Components.Label_Tier01_1)
								);

		_tierBarometer_noequip.Add(
								GetControl<UISprite>(Components.Sprite_02_1)
								, null
								, GetControl<UISprite>(Components.Sprite_02_glow_1)
								, GetControl<UILabel>(Components.Label_Tier02_1)
								);

		_tierBarometer_noequip.Add(
								GetControl<UISprite>(Components.Sprite_03_1)
								, null
								, GetControl<UISprite>(Components.Sprite_03_glow_1)
								, GetControl<UILabel>(Components.Label_Tier03_1)
								);

		_tierBarometer_noequip.Add(
								GetControl<UISprite>(Components.Sprite_04_1)
								, null
								, GetControl<UISprite>(Components.Sprite_04_glow_1)
								, GetControl<UILabel>(Components.Label_Tier04_1)
								);

		_tierBarometer_noequip.Add(
								GetControl<UISprite>(Components.Sprite_05_1)
								, null
								, GetControl<UISprite>(Components.Sprite_05_glow_1)
								, GetControl<UILabel>(Components.Label_Tier05_1)
								);

		_tierBarometer_noequip.Add(
								GetControl<UISprite>(Components.Sprite_06_1)
								, null
								, GetControl<UISprite>(Components.Sprite_06_glow_1)
								, GetControl<UILabel>(Components.Label_Tier06_1)
								);

		//==================

		_tierBarometer_long = new TierBarometer(
											GetGameObject(Components.TierInfo_2)
											);

		_tierBarometer_long.Add(
								GetControl<UISprite>(Components.Sprite_01_2)
								, null
								, GetControl<UISprite>(Components.Sprite_01_glow_2)
								, GetControl<UILabel>(Components.Label_Tier01_2)
								);

		_tierBarometer_long.Add(
								GetControl<UISprite>(Components.Sprite_02_2)
								, null
								, GetControl<UISprite>(Components.Sprite_02_glow_2)
								, GetControl<UILabel>(Components.Label_Tier02_2)
								);

		_tierBarometer_long.Add(
								GetControl<UISprite>(Components.Sprite_03_2)
								, null
								, GetControl<UISprite>(Components.Sprite_03_glow_2)
								, GetControl<UILabel>(Components.Label_Tier03_2)
								);

		_tierBarometer_long.Add(
								GetControl<UISprite>(Components.Sprite_04_2)
								, null
								, GetControl<UISprite>(Components.Sprite_04_glow_2)
								, GetControl<UILabel>(Components.Label_Tier04_2)
								);

		_tierBarometer_long.Add(
								GetControl<UISprite>(Components.Sprite_05_2)
								, null
								, GetControl<UISprite>(Components.Sprite_05_glow_2)
								, GetControl<UILabel>(Components.Label_Tier05_2)
								);

		_tierBarometer_long.Add(
								GetControl<UISprite>(Components.Sprite_06_2)
								, null
								, GetControl<UISprite>(Components.Sprite_06_glow_2)
								, GetControl<UILabel>(Components.Label_Tier06_2)
								);

	}
	
	/// <summary>
	/// The Ex1 and Ex2 Use, Disassemble and Enhance buttons share the base buttons' handlers, so
	/// every layout acts on the same _itemIndex.
	/// </summary>
	protected override void BindEvents()
	{
		base.BindEvents();

		// Each slot button gets its own handler, which fixes its slot number 0–3.
		BindEvent(Components.Button_Item_Equipment_0, new EventDelegate.Callback(OnClick_Equipment_0));
		BindEvent(Components.Button_Item_Equipment_1, new EventDelegate.Callback(OnClick_Equipment_1));
		BindEvent(Components.Button_Item_Equipment_2, new EventDelegate.Callback(OnClick_Equipment_2));
		BindEvent(Components.Button_Item_Equipment_3, new EventDelegate.Callback(OnClick_Equipment_3));
		BindEvent(Components.Button_Disassemble		, new EventDelegate.Callback(OnClick_Disassemble));
		BindEvent(Components.Button_Use				, new EventDelegate.Callback(OnClick_Use));

		BindEvent(Components.Button_DisassembleEx1	, new EventDelegate.Callback(OnClick_Disassemble));
		BindEvent(Components.Button_UseEx1			, new EventDelegate.Callback(OnClick_Use));

		BindEvent(Components.Button_DisassembleEx2	, new EventDelegate.Callback(OnClick_Disassemble));
		BindEvent(Components.Button_UseEx2			, new EventDelegate.Callback(OnClick_Use));

		BindEvent(Components.Button_Enhance			, new EventDelegate.Callback(OnClick_Enhance));
		BindEvent(Components.Button_EnhanceEx1		, new EventDelegate.Callback(OnClick_Enhance));
		BindEvent(Components.Button_EnhanceEx2		, new EventDelegate.Callback(OnClick_Enhance));
	}

	/// <summary>
	/// obj[1] carries the row data; base.SetGridData handles the rest of the array. If obj[1] is
	/// null or of another type, the method returns early and leaves the previous timer and visuals
	/// in place.
	/// </summary>
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
	
		_info = obj[1] as EquipmentGridItemInfo;

		if (_info == null)
			return;

		// CancelInvoke runs first so a reused row never runs two UpdateBuffTime timers at once.
		// UpdateData then fills the currentBuffExpireTime values that the timer reads.
		CancelInvoke();
		InvokeRepeating("UpdateBuffTime", 0, 1);
		UpdateData();
	}

	/// <summary>
	/// Stops the countdown timer and drops the new-effect references when the row is cleared.
	/// </summary>
	public override void OnClear() 
	{
		CancelInvoke();
		ReleaseEffect();
	}

	//=================================================================================================
	//Get, Set
	//=================================================================================================
	public EquipmentGridItemInfo GetInfo()
	{
		return _info;
	}

	/// <summary>
	/// First sets all four slots to a neutral state, then walks _equipments. An id at or below zero
	/// marks an empty slot, whose visuals are hidden; otherwise the icon, tier text, colors and
	/// tier effect come from the appearance entry for _image. _equipments must have at most four
	/// entries, to match the four-entry arrays indexed by i.
	/// </summary>
	public void UpdateData()
	{
		SetActive(Components.Sprite_ItemImage_Equipment_0, true);
		SetActive(Components.Sprite_ItemImage_Equipment_1, true);
		SetActive(Components.Sprite_ItemImage_Equipment_2, true);
		SetActive(Components.Sprite_ItemImage_Equipment_3, true);
		
		SetActive(Components.Sprite_Select0, false);
		SetActive(Components.Sprite_Select1, false);
		SetActive(Components.Sprite_Select2, false);
		SetActive(Components.Sprite_Select3, false);

		SetActive(Components.Label_equip_0, false);
		SetActive(Components.Label_equip_1, false);
		SetActive(Components.Label_equip_2, false);
		SetActive(Components.Label_equip_3, false);

        // Clears badges and buff expiry for all four slots, so a slot that has become empty keeps
        // no stale value.
        for (int i = 0; i < 4; ++i)
        {
            SetNewItem(i, false);
            currentBuffExpireTime[i] = 0;
        }

		for (int i = 0; i < _info._equipments.Length; i++)
		{
			PROTOCOL.COMMON.EQUIPMENT_INFO itemInfo = _info._equipments[i];

			// For an empty slot, hides the image, back, selection frame, badge, tier label and
			// grade tint. UpdateEnchantBuff still runs so this slot's expiry is refreshed.
			if (itemInfo._id <= 0L)
			{
				switch (i)
				{
				case 0:
					SetActive(Components.Sprite_ItemImage_Equipment_0, false);
					SetActive(Components.Sprite_Item_Back_0, false);
					SetActive(Components.Sprite_SelectFrame_Equipmen_0, false);
					break;
				
				case 1:
					SetActive(Components.Sprite_ItemImage_Equipment_1, false);
					SetActive(Components.Sprite_Item_Back_1, false);
					SetActive(Components.Sprite_SelectFrame_Equipmen_1, false);
					break;
				
				case 2:
					SetActive(Components.Sprite_ItemImage_Equipment_2, false);
					SetActive(Components.Sprite_Item_Back_2, false);
					SetActive(Components.Sprite_SelectFrame_Equipmen_2, false);
					break;
				
				case 3:
					SetActive(Components.Sprite_ItemImage_Equipment_3, false);
					SetActive(Components.Sprite_Item_Back_3, false);
					SetActive(Components.Sprite_SelectFrame_Equipmen_3, false);
					break;
				}

	            SetActive(Components.Sprite_NewSelect0 + i, false);
	            SetActive(Components.Label_equip_tier_0 + i, false);
	            SetActive(Components.bgcolor_0 + i, false);

				UpdateEnchantBuff(i);
				continue;
			}

			UISprite bg = null;
			UISprite bgnew = null;
			Datas.CraftEquipmentAppearanceInfoData craftAppearance = null;
			craftAppearance = Datas.CraftEquipmentAppearanceInfo.Find(_info._equipments[i]._image);

			// Without an appearance entry, the icon, tier label, background colors, tier effect
			// and tooltip are left as they are. The equipped marker, badge and buff expiry below
			// still update.
			if (craftAppearance != null)
			{
				UIAtlas atlas = AtlasManager.Instance.Get(craftAppearance.IconAtlas);

				if (atlas != null)
				{
					SetSprite(Components.Sprite_ItemImage_Equipment_0 + i, atlas, craftAppearance.Icon);
				}

				SetActive((Components.Label_equip_tier_0 + i), true);
				SetText((Components.Label_equip_tier_0 + i), PublicUIMethod.GetEquipTierName(_info._equipments[i]._grade));

				bg = GetControl<UISprite>(Components.Sprite_Item_Back_0 + i);
				bgnew = GetControl<UISprite>(Components.bgcolor_0 + i);

				if (bg != null)
				{
					SetActive(Components.Sprite_Item_Back_0 + i, true);
					bg.color = defaultColor;
                    // The tier label's text color follows the grade, while the back sprite keeps
                    // defaultColor.
                    GetControl<UILabel>(Components.Label_equip_tier_0 + i).color = Datas.TierColorInfo.GetTextColor(_info._equipments[i]._grade);

                    // Attaches the tier effect to the icon object and enlarges it to 1.2;
                    // OnReleaseEffect sets it back to 1 before release.
                    PublicUIMethod.GetEquipmentEffectAcquire(GetGameObject(Components.Sprite_ItemImage_Equipment_0 + i), _info._equipments[i]._grade, ref _tierEffect[i]);

                    if (_tierEffect[i] != null)
                    {
                        _tierEffect[i].effect.transform.localScale = new Vector2(1.2f, 1.2f);
                    }
				}

				if (bgnew != null)
				{
					SetActive(Components.bgcolor_0 + i, true);
					bgnew.color = PublicUIMethod.GetEquipmentGradeColor(_info._equipments[i]._grade);
				}
			}

            // _state 1 marks an equipped item. Every lookup in this class for the equipped item of
            // a type uses the same test.
            if (itemInfo._state == 1)
            {
                switch (i)
                {
                case 0:
                    SetActive(Components.Sprite_Select0, true);
                    SetActive(Components.Label_equip_0, true);
                    break;

                case 1:
                    SetActive(Components.Sprite_Select1, true);
                    SetActive(Components.Label_equip_1, true);
                    break;

                case 2:
                    SetActive(Components.Sprite_Select2, true);
                    SetActive(Components.Label_equip_2, true);
                    break;

                case 3:
                    SetActive(Components.Sprite_Select3, true);
                    SetActive(Components.Label_equip_3, true);
                    break;
                }
            }

            // The badge follows Inventory.IsNewEquip; the long id is narrowed to int for that
            // call.
            SetNewItem(i, NrTSingleton<Inventory>.Instance.IsNewEquip((int)_info._equipments[i]._id));

            // A new tooltip handler is created on each refresh from the appearance Kind and
            // anchored to the slot's button widget.
            if (craftAppearance != null)
                UIEventListener.Get(GetGameObject(Components.Button_Item_Equipment_0 + i)).onTooltip = new UIEventListener.BoolDelegate(new EquipToolTip((craftAppearance.Kind), this.GetControl<UIWidget>(Components.Button_Item_Equipment_0 + i)).OnTooltip);

			UpdateEnchantBuff(i);

		}
	}

	/// <summary>
	/// If lorddlgOpen is true, closes MainItemDlg and passes this slot's equipment id to
	/// LordInfoDlg.OnEquipMount. Otherwise it plays the materialization effect on the slot button
	/// at 1.3 scale, and OnReleaseEffect, the effect's release callback, undoes that scale.
	/// </summary>
	public void OnEquipMount(int index, bool lorddlgOpen)
    {
		if (lorddlgOpen)
		{
			UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
			LordInfoDlg dlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
			dlg.OnEquipMount(_info._equipments[index]._id);
		}
		else
		{
			_effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.ItemMaterialization, GetGameObject((Components.Button_Item_Equipment_0 + index)), new EventDelegate.Callback(OnReleaseEffect), parent: null, order: 1, minQueue: -1);

			_effect.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		}
	}

	/// <summary>
	/// Searches slots 0–3 in order, skipping null entries, and returns the first slot whose id
	/// matches, or -1. For example, ids {0, 55, 90, 0} with equipID 90 give 2. _equipments needs at
	/// least four entries.
	/// </summary>
	public int GetEquipIndex(long equipID)
	{
		int index = -1;

		for (int i = 0; i < 4; i++)
		{
			if (_info._equipments[i] == null)
				continue;

			if (_info._equipments[i]._id == equipID)
			{
				index = i;
				break;
			}
		}

		return index;
	}

    /// <summary>
    /// Ignores indexes outside 0–3. Otherwise it updates the selection and opens or toggles the
    /// extension window through Update_ExtensionWindow.
    /// </summary>
    public void ExtendItem(int index)
    {
        if (index < 0 || index >= 4)
            return;

        SetItemIndex(index);
        Update_ExtensionWindow();
    }

    

	 //=================================================================================================
	//Protected Methods
	//=================================================================================================
	
	private void OnReleaseEffect()
	{
		// Sets the 1.3 materialization scale back to one before returning the effect to FXManager.
		// It then resets each slot's tier effect from 1.2 to 1 and releases it.
		if (_effect != null)
		{
			_effect.transform.localScale = Vector3.one;
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.ItemMaterialization, _effect);
		}

		for (int i = 0; i < 4; ++i)
		{ 
			if (_tierEffect[i] == null)
				continue;
			_tierEffect[i].effect.transform.localScale = new Vector2(1, 1);
            PublicUIMethod.ReleaseEquipmentEffect(ref _tierEffect[i]);
		}
	}

	/// <summary>
	/// Example: if _itemIndex is 2, selecting 2 again sets _isNewItem to false, while selecting 3
	/// sets it to true. The click sound plays in both cases.
	/// </summary>
	private void SetItemIndex(int i_Index)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		// 뉴장비 애니메이션 컨트롤을 위한 필터값
		if (_itemIndex != i_Index)
			_isNewItem = true;
		else _isNewItem = false;

		_itemIndex = i_Index;
	}

	/// <summary>
	/// Looks for the first equipped inventory item with the same _type as the selected one. If none
	/// is found, or the found item is the selected one, a single-item popup opens; otherwise the
	/// popup compares the selected item with the equipped one.
	/// </summary>
	private void OnSelectItem()
	{
		Popup_equip popup = UIFormManager.Instance.GetUIForm<Popup_equip>("Popup_equip", "UI Root");

		if (popup != null)
		{
			PROTOCOL.COMMON.EQUIPMENT_INFO find	= null;
			var equips = NrTSingleton<Inventory>.Instance.GetEquipments();
			for (int i = 0; i < equips.Count; i++)
			{
				PROTOCOL.COMMON.EQUIPMENT_INFO info = equips[i];
				if (info == null)
					continue;
				if (info._state != 1)
					continue;
				if (info._type != _info._equipments[_itemIndex]._type)
					continue;
				find = info;
				break;
			}

			if (find == null || find._id == _info._equipments[_itemIndex]._id)
			{
				popup.SetEquipInfoData(_info._equipments[_itemIndex]);
				popup.Open();
			}
			else
			{
				popup.SetEquipInfoData(_info._equipments[_itemIndex], find);
				popup.Open();
			}
		}
	}

	/// <summary>
	/// CheckLongText_ForUI chooses the long-text frames. Among those, FRAME2 with the Ex2 labels is
	/// used when another item of the same type is equipped (so the compare section is needed), and
	/// FRAME1 with the Ex1 labels otherwise. Short text always uses FRAME. Selecting a different
	/// slot always opens the window.
	/// </summary>
	private void Update_ExtensionWindow()
	{
		if (_isNewItem)
		{
			if (PublicUIMethod.CheckLongText_ForUI())
			{
				if (CheckEquipInfo())
				{
					SetExtensionWindow(true, (int)DEF3DUI.WND.FRAME2);
					Update_ExtensionWindowData_ForLongTexts(false);
				}
				else
				{
					SetExtensionWindow(true, (int)DEF3DUI.WND.FRAME1);
					Update_ExtensionWindowData_ForLongTexts(true);
				}
			}
			else
			{
				SetExtensionWindow(true, (int)DEF3DUI.WND.FRAME);
				Update_ExtensionWindowData_ForShortTexts();
			}
		}
		else
		{
			// Selecting the same slot again works as a toggle: if the window is showing, all three
			// frames are closed; if not, it reopens with the same layout rules as above.
			if (ExtensionWindow.gameObject.activeSelf)
			{
				SetExtensionWindow(false, (int)DEF3DUI.WND.FRAME2);
				SetExtensionWindow(false, (int)DEF3DUI.WND.FRAME1);
				SetExtensionWindow(false, (int)DEF3DUI.WND.FRAME);
			}
			else
			{
				if (PublicUIMethod.CheckLongText_ForUI())
				{
					if (CheckEquipInfo())
					{
						SetExtensionWindow(true, (int)DEF3DUI.WND.FRAME2);
						Update_ExtensionWindowData_ForLongTexts(false);
					}
					else
					{
						SetExtensionWindow(true, (int)DEF3DUI.WND.FRAME1);
						Update_ExtensionWindowData_ForLongTexts(true);
					}
				}
				else
				{
					SetExtensionWindow(true, (int)DEF3DUI.WND.FRAME);
					Update_ExtensionWindowData_ForShortTexts();
				}
			}
		}

		return;
	}

	/// <summary>
	/// Highlights only the selected slot's frame, updates the tier displays and the title, and sets
	/// the Use label to remove for an equipped item or equip otherwise. It then lists the item's
	/// buffs and shows the current-item block only when a different item of the same type is
	/// equipped.
	/// </summary>
	private void Update_ExtensionWindowData_ForShortTexts()
	{
		SetActive(Components.Sprite_SelectFrame_Equipmen_0, false);
		SetActive(Components.Sprite_SelectFrame_Equipmen_1, false);
		SetActive(Components.Sprite_SelectFrame_Equipmen_2, false);
		SetActive(Components.Sprite_SelectFrame_Equipmen_3, false);

		switch (_itemIndex)
		{
		case 0: SetActive(Components.Sprite_SelectFrame_Equipmen_0, true); break;
		case 1: SetActive(Components.Sprite_SelectFrame_Equipmen_1, true); break;
		case 2: SetActive(Components.Sprite_SelectFrame_Equipmen_2, true); break;
		case 3: SetActive(Components.Sprite_SelectFrame_Equipmen_3, true); break;
		}

		UpdateGrade(_info._equipments[_itemIndex]._grade);

		PublicUIMethod.UpdateEquipAppearance(null, GetControl<UILabel>(Components.Label_ItemTitle)
			, _info._equipments[_itemIndex]);

		PROTOCOL.COMMON.EQUIPMENT_INFO info = _info._equipments[_itemIndex];

		if (info == null)
			return;

		if (info._state == 1)
		{
			SetText(Components.Label_Use, NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT_REMOVE"));
			// 사용중인 장비
		}
		else
		{
			SetText(Components.Label_Use, NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT_EQUIP"));
		}

		UpdateBuffInfo(info, Components.Label_MOption_Explanation_1, Components.Label_MOption_Explanation_2);

		PROTOCOL.COMMON.EQUIPMENT_INFO find	= null;

		var equips = NrTSingleton<Inventory>.Instance.GetEquipments();
		for (int i = 0; i < equips.Count; i++)
		{
			PROTOCOL.COMMON.EQUIPMENT_INFO equipInfo = equips[i];

			if (equipInfo == null)
				continue;

			if (equipInfo._state != 1)
				continue;

			if (equipInfo._type != info._type)
				continue;

			find = equipInfo;
			break;
		}

		// When nothing else of this type is equipped, the comparison labels are hidden and only
		// the selected item's buffs stay visible.
		if (find == null || find._id == info._id)
		{
			SetActive(Components.Label_Mnow						, false);
			SetActive(Components.Label_Mnow_Explanation_1		, false);
			SetActive(Components.Label_Mnow_Explanation_2		, false);
			return;
		}

		SetActive(Components.Label_Mnow						, true);
		SetActive(Components.Label_Mnow_Explanation_1		, true);
		SetActive(Components.Label_Mnow_Explanation_2		, true);

		UpdateBuffInfo(find, Components.Label_Mnow_Explanation_1, Components.Label_Mnow_Explanation_2);
	}

	/// <summary>
	/// bOne set to true targets the Ex1 labels of FRAME1; false targets the Ex2 labels of FRAME2.
	/// </summary>
	private void Update_ExtensionWindowData_ForLongTexts(bool bOne)
	{
		int	i_gapComponentIndex = 0;

		if (bOne == false)
		{
			// Distance between the two 19-member blocks. For example, Label_UseEx1 + 19 is
			// Label_UseEx2. With bOne true the offset stays 0, so the Ex1 members are used as
			// written.
			i_gapComponentIndex = Components.Sprite_SelectFrame_Equipmen_0Ex2 - Components.Sprite_SelectFrame_Equipmen_0Ex1;
		}

		SetActive(i_gapComponentIndex + Components.Sprite_SelectFrame_Equipmen_0Ex1, false);
		SetActive(i_gapComponentIndex + Components.Sprite_SelectFrame_Equipmen_1Ex1, false);
		SetActive(i_gapComponentIndex + Components.Sprite_SelectFrame_Equipmen_2Ex1, false);
		SetActive(i_gapComponentIndex + Components.Sprite_SelectFrame_Equipmen_3Ex1, false);

		switch (_itemIndex)
		{
		case 0: SetActive(i_gapComponentIndex + Components.Sprite_SelectFrame_Equipmen_0Ex1, true); break;
		case 1: SetActive(i_gapComponentIndex + Components.Sprite_SelectFrame_Equipmen_1Ex1, true); break;
		case 2: SetActive(i_gapComponentIndex + Components.Sprite_SelectFrame_Equipmen_2Ex1, true); break;
		case 3: SetActive(i_gapComponentIndex + Components.Sprite_SelectFrame_Equipmen_3Ex1, true); break;
		}

		UpdateGrade(_info._equipments[_itemIndex]._grade);

		Datas.CraftEquipmentAppearanceInfoData appearance = Datas.CraftEquipmentAppearanceInfo.Find(_info._equipments[_itemIndex]._image);

		// The title uses the localized appearance name. Without an appearance entry it falls back
		// to "Equipment_" followed by the id; in both cases the material-kind prefix is added.
		if (appearance != null)
		{
			SetText(i_gapComponentIndex + Components.Label_ItemTitleEx1, PublicUIMethod.AddPrefixToEquipmentByMaterialKind(_info._equipments[_itemIndex].GetMaterialKind(), NTextManager.Instance.GetText(appearance.Name)));
		}
		else
		{
			SetText(i_gapComponentIndex + Components.Label_ItemTitleEx1, PublicUIMethod.AddPrefixToEquipmentByMaterialKind(_info._equipments[_itemIndex].GetMaterialKind(), string.Format("Equipment_{0}", _info._equipments[_itemIndex]._id)));
		}

		PROTOCOL.COMMON.EQUIPMENT_INFO info = _info._equipments[_itemIndex];

		if (info == null)
			return;

		if (info._state == 1)
		{
			SetText(i_gapComponentIndex + Components.Label_UseEx1, NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT_REMOVE"));
			// 사용중인 장비
		}
		else
		{
			SetText(i_gapComponentIndex + Components.Label_UseEx1, NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT_EQUIP"));
		}

		UpdateBuffInfo(info, Components.Label_MOption_Explanation_1Ex1 + i_gapComponentIndex, Components.Label_MOption_Explanation_2Ex1 + i_gapComponentIndex);

		PROTOCOL.COMMON.EQUIPMENT_INFO find	= null;

		var equips = NrTSingleton<Inventory>.Instance.GetEquipments();
		for (int i = 0; i < equips.Count; i++)
		{
			PROTOCOL.COMMON.EQUIPMENT_INFO equipinfo = equips[i];

			if (equipinfo == null)
				continue;

			if (equipinfo._state != 1)
				continue;

			if (equipinfo._type != info._type)
				continue;

			find = equipinfo;
			break;
		}

		if (find == null || find._id == info._id)
		{
			SetActive(i_gapComponentIndex + Components.Label_MnowEx1, false);
			SetActive(i_gapComponentIndex + Components.Label_Mnow_Explanation_1Ex1, false);
			SetActive(i_gapComponentIndex + Components.Label_Mnow_Explanation_2Ex1, false);
			return;
		}

		SetActive(i_gapComponentIndex + Components.Label_MnowEx1, true);
		SetActive(i_gapComponentIndex + Components.Label_Mnow_Explanation_1Ex1, true);
		SetActive(i_gapComponentIndex + Components.Label_Mnow_Explanation_2Ex1, true);

		UpdateBuffInfo(find, Components.Label_Mnow_Explanation_1Ex1 + i_gapComponentIndex, Components.Label_Mnow_Explanation_2Ex1 + i_gapComponentIndex);
	}

	/// <summary>
	/// Returns true only when a different equipped item of the same type exists. As a side effect
	/// it writes the selected item's buffs into the Ex1 labels, which
	/// Update_ExtensionWindowData_ForLongTexts then rewrites for the chosen layout.
	/// </summary>
	private bool CheckEquipInfo()
	{
		PROTOCOL.COMMON.EQUIPMENT_INFO info = _info._equipments[_itemIndex];

		if (info == null)
			return false;

		UpdateBuffInfo(info, Components.Label_MOption_Explanation_1Ex1, Components.Label_MOption_Explanation_2Ex1);

		PROTOCOL.COMMON.EQUIPMENT_INFO find	= null;

		var equips = NrTSingleton<Inventory>.Instance.GetEquipments();
		for (int i = 0; i < equips.Count; i++)
		{
			PROTOCOL.COMMON.EQUIPMENT_INFO equipinfo = equips[i];

			if (equipinfo == null)
				continue;

			if (equipinfo._state != 1)
				continue;

			if (equipinfo._type != info._type)
				continue;

			find = equipinfo;
			break;
		}

		if (find == null || find._id == info._id)
			return false;

		return true;
	}

	/// <summary>
	/// count is the number of positive material kinds among the six option slots. The loop reads
	/// only the first count entries, and count also selects the buff data through GetBuffInfo. Each
	/// option adds one line to the description column and one to the value column, so the two
	/// labels line up row by row.
	/// </summary>
	private void UpdateBuffInfo(PROTOCOL.COMMON.EQUIPMENT_INFO i_info, Components i_component0, Components i_component1)
	{
		_sbDesc.Length = 0;
		_sbValue.Length = 0;

		short count = 0;

		for (int i = 0; i < 6; ++i)
		{
			if (i_info._optMaterialKind[i] > 0) count++;
		}

		for (int i = 0; i < count ; ++i)
		{
			int materialKind = i_info._optMaterialKind[i];

			if (materialKind == 0)
				continue;

			Datas.CraftEquipmentMaterialInfoData material = Datas.CraftEquipmentMaterialInfo.Find(materialKind);

			

			Datas.BuffInfoData buffData = material.GetBuffInfo(count);

			Datas.StatDefineData statData = Datas.StatDefine.Find(buffData.GetStatKind(0));

			double quantity = buffData.MakeQuantity(i_info._grade);

			double value = 0;
			string extra = string.Empty;

			// A percentage is stored scaled by 100, so an _optPercentage of 1250 becomes 12.5 with
			// the percent suffix. A flat buff uses _optValue as it is, with no suffix.
			if (buffData.IsPercentage())
			{
				value = (i_info._optPercentage[i])/100.0f;
				extra = PublicUIMethod.GetPercentString();//"%";
			}
			else
			{
				value = i_info._optValue[i];
				extra = string.Empty;
			}
			value = statData.GetPrintedValue(value, buffData.TargetType);

			Datas.ItemInfoData itemData = Datas.ItemInfo.GetFromCraftMaterialKind(materialKind);
			// An option with no matching item or no secondary material is skipped. It then adds a
			// line to neither column, which keeps the two columns aligned.
			if(itemData == null){
				continue;
			}

			Datas.CraftEquipmentMaterialInfoData smaterial = Datas.CraftEquipmentMaterialInfo.Find(itemData.Value1);
			if(smaterial == null){
				continue;
			}


			_sbDesc.AppendLine(NTextManager.Instance.GetText(smaterial.BuffDesc));
			_sbValue.AppendLine(PublicUIMethod.GetBuffString(value, extra));
		}

		SetText(i_component0, _sbDesc.ToString());
		SetText(i_component1, _sbValue.ToString());

		UILabel label0 = GetControl<UILabel>(i_component0);
		UILabel label1 = GetControl<UILabel>(i_component1);

		// Anchors are refreshed right after the text changes, so the layout reflects the new line
		// count.
		if (null != label0) label0.UpdateAnchors();
		if (null != label1) label1.UpdateAnchors();
	}

	/// <summary>
	/// Ignores taps on an empty slot (id at or below zero). Otherwise it selects the slot and opens
	/// the detail popup; the extension window is not touched.
	/// </summary>
	void OnClick_Equipment_0()
	{
		if (_info._equipments[0]._id <= 0)
			return;

		SetItemIndex(0);
		OnSelectItem();
	}

	void OnClick_Equipment_1()
	{
		if (_info._equipments[1]._id <= 0)
			return;

		SetItemIndex(1);
		OnSelectItem();
	}

	void OnClick_Equipment_2()
	{
		if (_info._equipments[2]._id <= 0)
			return;

		SetItemIndex(2);
		OnSelectItem();
	}

	void OnClick_Equipment_3()
	{
		if (_info._equipments[3]._id <= 0)
			return;

		SetItemIndex(3);
		OnSelectItem();
	}

	/// <summary>
	/// Refuses to disassemble an equipped item and shows an alarm instead. If another disassembly
	/// is already pending, it shows a warning box. Otherwise it opens MainItemDlg and closes it
	/// right away, with OpenWorkshopDlg set to false and the close tween skipped.
	/// </summary>
	void OnClick_Disassemble()
	{
		PROTOCOL.COMMON.EQUIPMENT_INFO itemInfo = _info._equipments[_itemIndex];

		PublicSoundMethod.PlayClickCommon();

		// 분해 불가 체크
		if (itemInfo._state == 1)
		{
			// 사용중인 장비는 분해가 불가능합니다.
			PopUpAlarmDlg usingEquipmentAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			if (usingEquipmentAlarm != null)
			{
				usingEquipmentAlarm.Set(NTextManager.Instance.GetText("ERROR_WORKSHOP_FORBID_DISASSEMBLE_USING_EQUIPMENT")
					, "Round_Alarm"
					, UICom_AlarmInfo.ALARM_TYPE.NONE
					, "Atlas_Common");
			}
			return;
		}

		// 이미 대기중인 장비가 존재
		if (NrTSingleton<Inventory>.Instance.DisassemblingEquipment != null)
		{
			MessageBoxDlg alreadyPendingBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
			(alreadyPendingBox as MessageBoxDlg).Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"),
												NTextManager.Instance.GetText("ERROR_WORKSHOP_DISASSEMBLE_ALREADY_EXISTS"),
												NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null,
												null, MessageBoxDlg.DlgTypeFlag.None);
		}
		else
		{
			MainItemDlg mainItemDlg = UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg");
			if (mainItemDlg != null)
			{
				mainItemDlg.OpenWorkshopDlg = false;
				mainItemDlg.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
				mainItemDlg.Close();		
			}
		}
	}

	/// <summary>
	/// Builds an equip and unequip pair in which 0 means none. For an unequipped item (state 0), it
	/// equips the item and unequips the currently equipped item of the same type, if there is one.
	/// Otherwise it only unequips the selected item. Example: selecting unequipped 40 while 12 is
	/// equipped sends (40, 12); selecting equipped 12 sends (0, 12).
	/// </summary>
	void OnClick_Use()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		long equip_id = 0;
		long unequip_id = 0;

		PROTOCOL.COMMON.EQUIPMENT_INFO info = _info._equipments[_itemIndex];

		if (info._state == 0)
		{
			equip_id = info._id;
			PROTOCOL.COMMON.EQUIPMENT_INFO find = null;

			var equips = NrTSingleton<Inventory>.Instance.GetEquipments();
			for (int i = 0; i < equips.Count; i++)
			{
				PROTOCOL.COMMON.EQUIPMENT_INFO equipInfo = equips[i];

				if (equipInfo == null)
					continue;

				if (equipInfo._type != info._type)
					continue;

				if (equipInfo._state != 1)
					continue;

				find = equipInfo;
				break;
			}

			if (find != null)
				unequip_id = find._id;
		}
		else
		{
			unequip_id = info._id;
		}

		// Packet creation is deferred into this callback, which SendBytes invokes with the shared
		// builder.
		System.Func<object> func = () =>
		{
			var packet = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_SET_REQ.CreateGS_EQUIPMENT_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, equip_id, unequip_id
				);
			
			return packet;
		};

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_SET_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_SET_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_SET_REQ, //0x19A
			func
			);
	}

    void SEND_SERVER_NEWITEM_DELETE_REQ(List<int> kinds)
    {
        // The builder is captured before the lambda. The kinds list is copied into an array and
        // written as a vector in GS_NEWITEM_DELETE_REQ.
        var fbb = FlatBuffers.NFlatBufferBuilder.FBB;
        System.Func<object> func = () =>
        {
            var packet = PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ.CreateGS_NEWITEM_DELETE_REQ(fbb, PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ.CreateItemKindVector(fbb, kinds.ToArray())
                );

            return packet;
        };


        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_NEWITEM_DELETE_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_NEWITEM_DELETE_REQ,
            func
            );
	}

	//=================================================================================================
	//New
	//=================================================================================================
	void ReleaseEffect()
	{
		// Only clears the stored references; the objects themselves are left untouched here.
		for (int i = 0; i < _newEffect.Length; i++)
		{
			if (_newEffect[i] != null)
			{
				_newEffect[i] = null;
			}
		}
	}

	/// <summary>
	/// Shows or hides a slot's selection highlight and badge together. Both are addressed by enum
	/// offset from their _0 or New4 member.
	/// </summary>
	void SetNewItem(int index, bool isnew)
	{
		SetActive(Components.Sprite_NewSelect0 + index, isnew);
		SetActive(Components.New4 + index, isnew);
	}

	/// <summary>
	/// Stores the expiry when a buff with a positive Kind exists for this equipment id. Otherwise
	/// it stores 0, so SetBuff hides the label.
	/// </summary>
	void UpdateEnchantBuff(int index)
	{
		EquipEnchantManager.EquipReforgeBuff buff = NrTSingleton<EquipEnchantManager>.Instance.Get(_info._equipments[index]._id);

		if (buff != null && buff.Kind > 0)
			currentBuffExpireTime[index] = buff.ExpireTime;
		else
			currentBuffExpireTime[index] = 0L;
	}

	/// <summary>
	/// Example: an expiry of 1000 and a now of 940 leave 60, which is shown through TimeToString.
	/// At 0 or below the label is hidden, and an expiry of 0 always gives a negative result.
	/// </summary>
	void SetBuff(int index)
	{
		long nowTime = PublicMethod.GetUTCDueDay();
		long time = currentBuffExpireTime[index] - nowTime;

		if (time > 0)
		{
			SetActive(Components.Label_Buff_0 + index, true);
			SetText(Components.Label_Buff_0 + index, PublicMethod.TimeToString(time));
		}
		else
		{
			SetActive(Components.Label_Buff_0 + index, false);
		}
	}

	/// <summary>
	/// Updates all three barometers with the same grade, whichever layout is visible.
	/// </summary>
	void UpdateGrade(int grade)
	{
		_tierBarometer_noequip.UpdateTier(grade);
		_tierBarometer_equip.UpdateTier(grade);
		_tierBarometer_long.UpdateTier(grade);
	}

	/// <summary>
	/// Asks the server for reforge data of one equipment id, building the packet lazily in the
	/// callback.
	/// </summary>
	void Send_Reforge_Data_Get(long equipid)
	{
		System.Func<object> func = () =>
		{
			var packet = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_DATA_GET_REQ.CreateGS_EQUIPMENT_REFORGE_DATA_GET_REQ(
				FlatBuffers.NFlatBufferBuilder.FBB,
				equipid);
			return packet;
		};

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_DATA_GET_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_REFORGE_DATA_GET_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_REFORGE_DATA_GET_REQ, //0x199
			func
		);
	}

	/// <summary>
	/// Rejects grade 6 or above with an alarm first, then rejects an equipped item. Only an item
	/// that passes both checks triggers the reforge data request and the loading spinner. The
	/// max-grade alarm opens through OpenUIForm, while the equipped-item alarm only uses an
	/// existing form from GetUIForm.
	/// </summary>
	void OnClick_Enhance()
	{
		PROTOCOL.COMMON.EQUIPMENT_INFO info = _info._equipments[_itemIndex];		

		PublicSoundMethod.PlayClickCommon();
		// 강화 불가 체크
		if (info._grade >= 6)
		{
			// 더 이상 강화할 수 없음
			var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			if (dlg != null)
			{
				dlg.Set(NTextManager.Instance.GetText("NOTIFY_ENCHANT_ERROR")
					, "Round_Alarm"
					, UICom_AlarmInfo.ALARM_TYPE.NONE
					, "Atlas_Common");
			}
			return;
		}

		// 사용중인 장비는 강화 불가
		if (info._state == 1)
		{
			// 사용중인 장비는 강화가 불가능합니다.
			PopUpAlarmDlg dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			if (dlg != null)
			{
				dlg.Set(NTextManager.Instance.GetText("ERROR_WORKSHOP_FORBID_ENCHANT_USING_EQUIPMENT")
					, "Round_Alarm"
					, UICom_AlarmInfo.ALARM_TYPE.NONE
					, "Atlas_Common");
			}
			return;
		}
		Send_Reforge_Data_Get(_info._equipments[_itemIndex]._id);

		PublicUIMethod.ShowLoadingSpin(true);

		
	}

	/// <summary>
	/// Timer target started in SetGridData; every second it refreshes all four buff countdown
	/// labels from currentBuffExpireTime.
	/// </summary>
	void UpdateBuffTime()
	{
		for (int i = 0; i < 4; ++i)
		{
			SetBuff(i);
		}
	}
}
