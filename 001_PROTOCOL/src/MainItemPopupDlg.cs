/*
 * Shows an item's details in a popup and lets the player use it. SetItemInfoData looks up the
 * item's definition, picks a layout and one slider/input pair, and sets a starting count.
 * UpdateResourceData then caps that count by how much the player can still absorb or afford, and
 * sets which buttons show. The slider, the plus and minus buttons and typed input all feed
 * CurItemCount. AvailableCount is the upper bound and MaxItemCount, the stack size, is the
 * slider's range. OnClick_Button_Ext sends a use request, opens another dialog or asks for
 * confirmation according to the item type, and SetResultItem reuses the form to show a disassembly
 * reward.
 */
using Datas;
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

/// <summary>
/// Each lifecycle override below calls its base method first, so the UIForm setup or teardown
/// finishes before this popup adds its own steps.
/// </summary>
public class MainItemPopupDlg : UIForm
{
    public delegate void VoidDelegate();

    public VoidDelegate _onClose;

    /// <summary>
    /// Definition row for the item on show, set by SetItemInfoData. It stays null when the lookup
    /// fails, and UpdateCheckBox, UpdateResourceData and OnClick_Button_Ext then return early or
    /// just close.
    /// </summary>
    private Datas.ItemInfoData itemInfo;

    /// <summary>
    /// True for items of Type 1 whose UseType is 5, 7 or 9. Such items use up another item (kind
    /// Value1, Value2 per use), work through the _4 control set, and have their count capped by the
    /// keys held rather than by resource room.
    /// </summary>
    private bool TypeKeyBox;

    /// <summary>
    /// Label color while the checkbox is checked; _inactivecolor below is the half-gray used while
    /// it is unchecked.
    /// </summary>
    private Color _activecolor = new Color(1f, 1f, 1f);

    private Color _inactivecolor = new Color(0.5f, 0.5f, 0.5f);

    /// <summary>
    /// Set by SetResultItem from the disassembly acknowledgment, read by ActiveEffect when the form
    /// opens, and cleared again in Close.
    /// </summary>
    private bool _isCritical;

    /// <summary>
    /// Pooled effect instance from FXManager; non-null only between the delayed acquire in
    /// CoActiveEffect and ReleaseEffect.
    /// </summary>
    private GameObject _effect;

    /// <summary>
    /// sliderUseNum, inputNum and hasResource are rebound by InitControls on each SetItemInfoData
    /// call, either to the key box (_4) controls or to the multi-use (_2) controls.
    /// </summary>
    private UISlider sliderUseNum;

    private UIInput inputNum;

    private UILabel hasResource;

    /// <summary>
    /// Count the player has chosen. Its starting value of 1 matters because InitControls places the
    /// slider from CurItemCount and MaxItemCount before SetItemInfoData assigns them.
    /// </summary>
    private int CurItemCount = 1;

    /// <summary>
    /// Number of this item held (item.num); every conversion between slider position and count uses
    /// it as the range.
    /// </summary>
    private int MaxItemCount = 1;

    /// <summary>
    /// Cap on CurItemCount. For capped item kinds UpdateResourceData resets it to MaxItemCount and
    /// then lowers it. For key boxes SetItemInfoData fixes it from the keys held. It starts at 0
    /// until one of those runs.
    /// </summary>
    private int AvailableCount;

    public override void BindUIControls()
    {
        base.BindUIControls();
        // Registers the controls named in the Components enum so the GetControl, SetActive and
        // SetText calls below can address them by enum value.
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // The background collider and the X button both leave through OnClick_Return.
        BindEvent<UIButton>(Components.Back_Collider, OnClick_Return);
		BindEvent<UIButton>(Components.Button_x, OnClick_Return);
		// Button_01 and Button_05 run the same use handler. UpdateResourceData and
		// OnClick_Button_Ext decide which of them is visible.
		BindEvent<UIButton>(Components.Button_01, OnClick_Button_Ext);
		BindEvent<UIButton>(Components.Button_05, OnClick_Button_Ext);
		BindEvent<UIButton>(Components.Button_06, OnClick_Button_PopupStore);
		// Both control sets are bound to the same handlers. Whichever control fires, the handlers
		// act on the set InitControls stored in sliderUseNum and inputNum.
		BindEvent<UISlider>(Components.Slider_UseItem_4, OnSliderUseNum);
		BindEvent<UIButton>(Components.Button_Sprite_Minus_4, OnMinusButton);
		BindEvent<UIButton>(Components.Button_Sprite_Plus_4, OnPlusButton);
		BindEvent<UISlider>(Components.Slider_UseItem_2, OnSliderUseNum);
		BindEvent<UIButton>(Components.Button_Sprite_Minus, OnMinusButton);
		BindEvent<UIButton>(Components.Button_Sprite_Plus, OnPlusButton);
		BindEvent<UIButton>(Components.Button_Check_01, OnCheck);
	}

    /// <summary>
    /// Runs when the input is submitted with Return, as set up in InitControls. It turns the typed
    /// text into a count and moves the slider to match.
    /// </summary>
    private void OnSubmitUserNum()
    {
        // The value falls back to 1 both when no input control is bound and when the text does not
        // parse; for example, "abc" gives 1.
        int result = 1;
        if ((bool)inputNum && !int.TryParse(inputNum.value, out result))
        {
            result = 1;
        }
        if (TypeKeyBox)
        {
            // Key boxes clamp the typed value to the key cap and write it back. With
            // AvailableCount 2, typing 5 moves the slider to the position for 2 and the input
            // shows "2".
            if (result > AvailableCount)
            {
                result = AvailableCount;
            }
            sliderUseNum.value = PublicUIMethod.SliderValueFrom1(result, MaxItemCount);
            if ((bool)inputNum)
            {
                inputNum.value = $"{result}";
            }
        }
        else if (result != CurItemCount)
        {
            if ((bool)sliderUseNum)
            {
                // For other items the typed value only moves the slider, and only when it differs
                // from the current count.
                sliderUseNum.value = PublicUIMethod.SliderValueFrom1(result, MaxItemCount);
            }
            if ((bool)inputNum)
            {
                // The input is rewritten from CurItemCount rather than from the typed text, so it
                // shows the count the slider logic holds.
                inputNum.value = $"{CurItemCount}";
            }
        }
    }

    public override void Open()
    {
        base.Open();
        // UpdateCheckBox reads itemInfo and ActiveEffect reads _isCritical. SetItemInfoData or
        // SetResultItem must run before Open for the checkbox or the critical effect to appear.
        UpdateCheckBox();
        ActiveEffect();
    }

    public override void Close()
    {
        base.Close();
        // Releases the pooled effect and clears _isCritical, so a later Open for an ordinary item
        // does not replay the critical effect.
        ReleaseEffect();
        _isCritical = false;
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    private void OnClick_Return()
    {
        // Shared exit path: it plays the click sound and closes this form. Most branches of
        // OnClick_Button_Ext end here.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void OnCheck()
    {
        // The active state of the checkmark sprite is the checkbox value; no field stores it.
        // OnClick_Button_Ext reads the same sprite when it sends the create-equipment request.
        bool isChecked = IsActive(Components.Sprite_Bar_choice_Check_01);
        SetCheckBox(!isChecked);
    }

    /// <summary>
    /// Shows or hides the checkmark and recolors the label white when checked or gray when
    /// unchecked.
    /// </summary>
    private void SetCheckBox(bool bActive)
    {
        if (bActive)
        {
            SetActive(Components.Sprite_Bar_choice_Check_01, true);
            SetTextColor(Components.Label_Name_Check_01, _activecolor);
        }
        else
        {
            SetActive(Components.Sprite_Bar_choice_Check_01, false);
            SetTextColor(Components.Label_Name_Check_01, _inactivecolor);
        }
    }

    private void OnPlusButton()
    {
        if ((bool)sliderUseNum)
        {
            // PublicUIMethod moves the slider one step within MaxItemCount, starting from
            // CurItemCount. The input is then rewritten from CurItemCount, as in OnMinusButton.
            PublicUIMethod.SliderButtonPlus1(sliderUseNum, MaxItemCount, CurItemCount);
        }
        if ((bool)inputNum)
        {
            inputNum.value = $"{CurItemCount}";
        }
    }

    private void OnMinusButton()
    {
        if ((bool)sliderUseNum)
        {
            PublicUIMethod.SliderButtonMinus1(sliderUseNum, MaxItemCount, CurItemCount);
        }
        if ((bool)inputNum)
        {
            inputNum.value = $"{CurItemCount}";
        }
    }

    private void OnSliderUseNum()
    {
        // Key boxes are capped by the keys held; other items follow the resource, stamina or
        // play-count caps that UpdateResourceData computes.
        if (TypeKeyBox)
        {
            OnSlider_KeyBox();
        }
        else
        {
            OnSlider_Normal();
        }
    }

    private void OnSlider_Normal()
    {
        // A count above the stack size is pinned to the stack size, and the slider is moved to its
        // end.
        if (CurItemCount > MaxItemCount)
        {
            CurItemCount = MaxItemCount;
            sliderUseNum.value = 1f;
        }
        Mathf.Clamp(sliderUseNum.value, 0f, 1f);
        // SliderCountFrom1 converts the slider position into a count within MaxItemCount, and
        // SliderValueFrom1 does the reverse. The two are used as a pair throughout this class.
        int result = PublicUIMethod.SliderCountFrom1(sliderUseNum.value, MaxItemCount);
        CurItemCount = Mathf.Clamp(result, 1, MaxItemCount);
        CurItemCount = result;
        PublicSoundMethod.PlaySliderMoveing();
        inputNum.value = $"{CurItemCount}";
        // UpdateResourceData may lower AvailableCount and CurItemCount for capped item kinds. The
        // check after it therefore compares the raw slider count, not CurItemCount.
        UpdateResourceData();
        // Example: with MaxItemCount 10 and room for 4, dragging to a count of 7 gives result 7,
        // which is above AvailableCount 4. The slider snaps back to the position for 4 and the
        // input shows 4.
        if (result > AvailableCount)
        {
            CurItemCount = AvailableCount;
            sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);
            inputNum.value = $"{CurItemCount}";
        }
    }

    private void OnSlider_KeyBox()
    {
        Mathf.Clamp(sliderUseNum.value, 0f, 1f);
        int count = PublicUIMethod.SliderCountFrom1(sliderUseNum.value, MaxItemCount);
        // The count is clamped before it is stored, so CurItemCount never exceeds the boxes the
        // held keys can open. With AvailableCount 2 and the slider at a count of 5, the count
        // becomes 2 and the slider moves back.
        if (count > AvailableCount)
        {
            count = AvailableCount;
            sliderUseNum.value = PublicUIMethod.SliderValueFrom1(count, MaxItemCount);
        }
        CurItemCount = count;
        inputNum.value = $"{CurItemCount}";
        PublicSoundMethod.PlaySliderMoveing();
        // The key box branch of UpdateResourceData then redraws the key counter for the new count.
        UpdateResourceData();
    }

    public void UpdateCheckBox()
    {
        // The checkbox is hidden by default; only CREATE_EQUIP items show it. Because Open calls
        // this method, the checkbox starts checked with a white label each time the form opens.
        SetActive(Components.Check_Box_01, false);
        if (itemInfo == null)
        {
            return;
        }
        if (itemInfo.Type == (int)GameDefine.eITEM_TYPE.CREATE_EQUIP)
        {
            SetActive(Components.Check_Box_01, true);
            SetActive(Components.Sprite_Bar_choice_Check_01, true);
            SetText(Components.Label_Name_Check_01, NTextManager.Instance.GetText("UI_POPUP_UNIQUE_EQUIPMENT_CHECKBOX"));
            SetTextColor(Components.Label_Name_Check_01, _activecolor);
        }
    }

    public void UpdateResourceData()
    {
        // The branches below are tested in order, and the first match returns or ends the method.
        // A later branch is reached only when Value1 and Type match none of the earlier ones.
        if (itemInfo == null)
        {
            return;
        }
        // Value1 1 to 4 choose which cap in the DepotInfo row is compared with the user's stock: 1
        // food, 2 iron, 3 oil and 4 silver, following the branches below.
        if (itemInfo.Value1 == 1 || itemInfo.Value1 == 2 || itemInfo.Value1 == 3 || itemInfo.Value1 == 4)
        {
            // The level of territory building kind 9 is the key into DepotInfo. That row's cap
            // minus the current holding gives the room left.
            int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(9);
            Datas.DepotInfoData depotInfoData = Datas.DepotInfo.Find(buildLevelFromKind);
            long remainCount = 0L;
            AvailableCount = MaxItemCount;
            if (itemInfo.Value1 == 1)
            {
                remainCount = depotInfoData.MaxFood - NrTSingleton<User>.Instance.Food;
            }
            else if (itemInfo.Value1 == 2)
            {
                remainCount = depotInfoData.MaxIron - NrTSingleton<User>.Instance.Iron;
            }
            else if (itemInfo.Value1 == 3)
            {
                remainCount = depotInfoData.MaxOil - NrTSingleton<User>.Instance.Oil;
            }
            else if (itemInfo.Value1 == 4)
            {
                remainCount = depotInfoData.MaxSilver - NrTSingleton<User>.Instance.Silver;
            }
            // SliderLimitedCount receives the per-item amount Value2, the room left and
            // AvailableCount by reference, which was reset to MaxItemCount just above. It writes
            // the resulting cap back into AvailableCount.
            PublicUIMethod.SliderLimitedCount(itemInfo.Value2, remainCount, ref AvailableCount);
            // Lowering CurItemCount here keeps the slider handlers from using more items than the
            // room allows.
            CurItemCount = ((AvailableCount < CurItemCount) ? AvailableCount : CurItemCount);
            hasResource.gameObject.SetActive(true);
            // The amount shown is Value2 times the count. For example, Value2 1000 and
            // CurItemCount 3 show 3000 in the territory's resource format.
            long amount = itemInfo.Value2 * CurItemCount;
            hasResource.text = NrTSingleton<Territory>.Instance.ToResourceFormat(itemInfo, amount);
            return;
        }
        if (itemInfo.Value1 == 8)
        {
            long remainStamina = 0L;
            AvailableCount = MaxItemCount;
            // Same pattern for stamina: the room is the lord's maximum stamina minus the current
            // stamina, divided among items worth Value2 each.
            remainStamina = NrTSingleton<User>.Instance.LORD.GetMaxStamina() - NrTSingleton<User>.Instance.LORD.GetStamina();
            PublicUIMethod.SliderLimitedCount(itemInfo.Value2, remainStamina, ref AvailableCount);
            CurItemCount = ((AvailableCount < CurItemCount) ? AvailableCount : CurItemCount);
            int stamina = itemInfo.Value2 * CurItemCount;
            hasResource.gameObject.SetActive(true);
            hasResource.text = PublicUIMethod.ToStaminaFormat(itemInfo, stamina);
            return;
        }
        if (itemInfo.Value1 == 10 && itemInfo.Type == 4)
        {
            long limitedCount = 0L;
            AvailableCount = MaxItemCount;
            Datas.GamblinghouseData gamblinghouseData = Datas.Gamblinghouse.Find(1);
            // The room is MaxPlayCount from Gamblinghouse row 1, minus the dice plays used and
            // minus the free plays held. Each item counts as one play, passed as 1L.
            limitedCount = gamblinghouseData.MaxPlayCount - NrTSingleton<User>.Instance.GambleData.DicePlayCount - NrTSingleton<User>.Instance.GambleData.DiceFreeCount;
            PublicUIMethod.SliderLimitedCount(1L, limitedCount, ref AvailableCount);
            CurItemCount = ((AvailableCount < CurItemCount) ? AvailableCount : CurItemCount);
            hasResource.gameObject.SetActive(true);
            hasResource.text = PublicUIMethod.ToGambleFreeItemFormat(CurItemCount);
            return;
        }
        if (itemInfo.Value1 == 20 && itemInfo.Type == 4)
        {
            AvailableCount = MaxItemCount;
            // The challenge gate's CharableCount is the room, with each item counting as 1.
            PublicUIMethod.SliderLimitedCount(1L, NrTSingleton<User>.Instance.ChallengeGateInfo.CharableCount(), ref AvailableCount);
            CurItemCount = ((AvailableCount < CurItemCount) ? AvailableCount : CurItemCount);
            hasResource.gameObject.SetActive(true);
            hasResource.text = PublicUIMethod.ToChallengeGateFormat(CurItemCount);
            return;
        }
        // Key box items: Value1 is the key item kind and Value2 the keys needed per box.
        // AvailableCount is left as SetItemInfoData set it.
        if ((itemInfo.UseType == 5 && itemInfo.Type == 1) || (itemInfo.UseType == 7 && itemInfo.Type == 1) || (itemInfo.UseType == 9 && itemInfo.Type == 1))
        {
            string keyCountText = string.Empty;
            int itemNum = NrTSingleton<Inventory>.Instance.GetItemNum(itemInfo.Value1);
            int value = itemInfo.Value2;
            int keyCount = 0;
            // Shows the keys needed for the chosen count, or 0 when that exceeds the keys held.
            // Two boxes at 3 keys each with 7 held shows "6 / 3"; with 5 held it shows "0 / 3".
            if (CurItemCount * value <= itemNum)
            {
                keyCount = CurItemCount * value;
            }
            // The bracketed prefix and the [-] around the key figure are an NGUI color tag.
            keyCountText = $"[FFD800FF]{keyCount}[-] / {value}";
            hasResource.gameObject.SetActive(true);
            hasResource.text = keyCountText;
            // When no box can be opened, the use label gives way to guide and purchase buttons.
            // Button_01 shows only if the key shop item cannot be bought; Button_05 and Button_06
            // show only if it can.
            if (CurItemCount == 0)
            {
                PopupShopItem shopItemByShopType = NrTSingleton<User>.Instance.PopupShop.GetShopItemByShopType(PopupShop.POPUP_SHOP_TYPE.ARMADA_KEY_POPUP);
                bool canPurchase = shopItemByShopType != null && shopItemByShopType.IsAvailableForPurchase();
                SetActive(Components.Button_01, !canPurchase);
                SetActive(Components.Button_05, canPurchase);
                SetActive(Components.Button_06, canPurchase);
                SetText(Components.Label_Button_01, NTextManager.Instance.GetText("GUIDE_INFORMATION_BUTTON"));
                SetText(Components.Label_Button_05, NTextManager.Instance.GetText("GUIDE_INFORMATION_BUTTON"));
                SetText(Components.Label_Button_06, NTextManager.Instance.GetText("UI_POPUPSHOP_KEY_PURCHASE_BUTTON"));
            }
            else
            {
                SetText(Components.Label_Button_01, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
            }
        }
        else if ((itemInfo.Type == 13) && (itemInfo.UseType == 1))
        {
            SetActive(Components.Button_01, false);
            // Type 13 items with UseType 1 get a guide button and a shop button. UseType 2 shows
            // only the guide label on Button_01. Neither branch changes hasResource or
            // AvailableCount.
            SetActive(Components.Button_05, true);
            SetActive(Components.Button_06, true);
            SetText(Components.Label_Button_05, NTextManager.Instance.GetText("GUIDE_POPUP_TITLE"));
            SetText(Components.Label_Button_06, NTextManager.Instance.GetText("UI_POPUPSHOP_KEY_PURCHASE_BUTTON"));
        }
        else if ((itemInfo.Type == 13) && (itemInfo.UseType == 2))
        {
            SetActive(Components.Button_01, true);
            SetText(Components.Label_Button_01, NTextManager.Instance.GetText("GUIDE_POPUP_TITLE"));
        }
        else
        {
            // Uncapped items can use the whole stack, and the resource line is hidden.
            AvailableCount = MaxItemCount;
            hasResource.gameObject.SetActive(false);
        }
    }

    public void SetResultItem(GS_EQUIPMENT_DISASSEMBLE_ACK ack)
    {
        Datas.ItemInfoData itemInfoData = null;
        // Only the first reward in the disassembly acknowledgment is shown. If that reward kind
        // has no definition, or the equipment ID is not in the inventory, the method returns
        // without changing the form.
        itemInfoData = Datas.ItemInfo.Find(ack.GetRewardItemKind(0));
        if (itemInfoData == null)
        {
            return;
        }
        EQUIPMENT_INFO equipment = NrTSingleton<Inventory>.Instance.GetEquipment(ack.EquipmentID);
        if (equipment == null)
        {
            return;
        }
        // Reuses the single layout and hides its volume label; the button label becomes a plain
        // confirm.
        SetActive(Components.Contents_01, true);
        SetActive(Components.Label_ItemVol_1, false);
        SetSprite(Components.Sprite_Item_1, itemInfoData.IconAtlas, itemInfoData.Icon);
        GetControl<UILabel>(Components.Label_ItemName_1).text = NTextManager.Instance.GetText(itemInfoData.Name);
        SetText(Components.Label_ItemNum_1, ack.GetRewardItemCount(0).ToString());
        // Stored for ActiveEffect on the next Open. The critical flag also switches the
        // description to the critical-success message.
        _isCritical = ack.IsCritical;
        if (_isCritical)
        {
            SetText(Components.Label_ItemInfo_1, NTextManager.Instance.GetText("TEARDOWN_CRITICAL_SUCCESS_MESSAGE"));
        }
        else
        {
            SetText(Components.Label_ItemInfo_1, NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_RESULT_DESC"));
        }
        SetText(Components.Label_Button_01, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
    }

    public void SetItemInfoData(Item item)
    {
        // Entry point for showing an inventory item. If the kind has no definition, nothing else
        // is set and itemInfo stays null.
        itemInfo = Datas.ItemInfo.Find(item.kind);
        if (itemInfo == null)
        {
            return;
        }
        // The same three Type 1 UseType pairs mark key boxes here, in UpdateResourceData and in
        // OnClick_Button_Ext.
        if ((itemInfo.Type == 1 && itemInfo.UseType == 5) || (itemInfo.Type == 1 && itemInfo.UseType == 7) || (itemInfo.Type == 1 && itemInfo.UseType == 9))
        {
            TypeKeyBox = true;
        }
        else
        {
            TypeKeyBox = false;
        }
        // InitControls runs before MaxItemCount and CurItemCount are assigned below. The slider
        // position it sets therefore comes from the counts left by the previous call, or 1 and 1
        // on first use. The key box branch places the slider again afterward.
        InitControls();
        SetActive(Components.Contents_01, false);
        SetActive(Components.Contents_02, false);
        SetActive(Components.Contents_03, false);
        // The stack size held becomes the slider's range for every count conversion that follows.
        MaxItemCount = item.num;
        if (TypeKeyBox)
        {
            // Counts the key items held, and shows the key's icon when the key kind has a
            // definition.
            int itemNum = NrTSingleton<Inventory>.Instance.GetItemNum(itemInfo.Value1);
            Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(itemInfo.Value1);
            if (itemInfoData != null)
            {
                SetActive(Components.Sprite_key_4, true);
                SetSprite(Components.Sprite_key_4, itemInfoData.IconAtlas, itemInfoData.Icon);
            }
            int value = itemInfo.Value2;
            // Integer division gives the number of boxes the held keys can open, at most the boxes
            // held. For example, 7 keys at 3 per box gives 2, and 2 keys gives 0. This value is
            // both the start count and the cap kept while the slider moves.
            CurItemCount = (AvailableCount = Mathf.Min(itemNum / value, MaxItemCount));
            // Moves the slider to the starting count just computed.
            sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);
        }
        else
        {
            SetActive(Components.Sprite_key_4, false);
            // Other items start at the full stack; UpdateResourceData at the end may lower that.
            CurItemCount = MaxItemCount;
        }
        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_HANGAR_ROLLDOWNMENU_BUTTON_INFO"));
        // Chooses one of four layouts. Key boxes use Contents_04. Multi-use Type 1 items with
        // UseType 6 or 3 and more than one held use the single layout with no count. Other
        // multi-use stacks of more than one use Contents_02 with the slider. Everything else uses
        // Contents_01.
        if (itemInfo.CanUseInInventory())
        {
            if (TypeKeyBox)
            {
                SetActive(Components.Label_ItemVol_4, false);
                string itemVolumnText = itemInfo.GetItemVolumnText();
                // The volume label appears only when the item has volume text. The same check
                // repeats in each layout for that layout's label.
                if (!string.IsNullOrEmpty(itemVolumnText))
                {
                    SetActive(Components.Label_ItemVol_4, true);
                    SetText(Components.Label_ItemVol_4, itemInfo.GetItemVolumnText());
                }
                SetActive(Components.Contents_04, true);
                SetSprite(Components.Sprite_Item_4, itemInfo.IconAtlas, itemInfo.Icon);
                SetText(Components.Label_ItemName_4, NTextManager.Instance.GetText(itemInfo.Name));
                SetText(Components.Label_ItemNum_4, item.num, false);
                SetText(Components.Label_ItemInfo_4, NTextManager.Instance.GetText(PublicUIMethod.GetDescKeyString(itemInfo)));
                SetText(Components.Label_Button_01, NTextManager.Instance.GetText("UI_COMMON_USE"));
            }
            else if (itemInfo.CanMultiUseInInventory() && item.num > 1 && itemInfo.Type == 1 && (itemInfo.UseType == 6 || itemInfo.UseType == 3))
            {
                SetActive(Components.Contents_01, true);
                SetSprite(Components.Sprite_Item_1, itemInfo.IconAtlas, itemInfo.Icon);
                SetText(Components.Label_ItemName_1, NTextManager.Instance.GetText(itemInfo.Name));
                SetText(Components.Label_ItemNum_1, string.Empty);
                SetActive(Components.Label_ItemVol_1, false);
                SetText(Components.Label_ItemInfo_1, NTextManager.Instance.GetText(PublicUIMethod.GetDescKeyString(itemInfo)));
                SetText(Components.Label_Button_01, NTextManager.Instance.GetText("UI_COMMON_USE"));
            }
            else if (itemInfo.CanMultiUseInInventory() && item.num > 1)
            {
                SetActive(Components.Label_ItemVol_2, false);
                string itemVolumnText = itemInfo.GetItemVolumnText();
                if (!string.IsNullOrEmpty(itemVolumnText))
                {
                    SetActive(Components.Label_ItemVol_2, true);
                    SetText(Components.Label_ItemVol_2, itemInfo.GetItemVolumnText());
                }
                // Contents_02 holds the _2 slider, input and resource label that InitControls
                // bound for non-key items.
                SetActive(Components.Contents_02, true);
                SetSprite(Components.Sprite_Item_2, itemInfo.IconAtlas, itemInfo.Icon);
                SetText(Components.Label_ItemName_2, NTextManager.Instance.GetText(itemInfo.Name));
                SetText(Components.Label_ItemNum_2, item.num, false);
                SetText(Components.Label_ItemInfo_2, NTextManager.Instance.GetText(PublicUIMethod.GetDescKeyString(itemInfo)));
                SetText(Components.Label_Button_01, NTextManager.Instance.GetText("UI_COMMON_USE"));
            }
            else
            {
                SetActive(Components.Contents_01, true);
                SetSprite(Components.Sprite_Item_1, itemInfo.IconAtlas, itemInfo.Icon);
                SetText(Components.Label_ItemName_1, NTextManager.Instance.GetText(itemInfo.Name));
                SetText(Components.Label_ItemNum_1, string.Empty);
                SetActive(Components.Label_ItemVol_1, false);
                string itemVolumnText = itemInfo.GetItemVolumnText();
                if (!string.IsNullOrEmpty(itemVolumnText))
                {
                    SetActive(Components.Label_ItemVol_1, true);
                    SetText(Components.Label_ItemVol_1, itemInfo.GetItemVolumnText());
                }
                SetText(Components.Label_ItemInfo_1, NTextManager.Instance.GetText(PublicUIMethod.GetDescKeyString(itemInfo)));
                SetText(Components.Label_Button_01, NTextManager.Instance.GetText("UI_COMMON_USE"));
            }
        }
        else
        {
            // Items that cannot be used from the inventory get the single layout with a confirm
            // label instead of a use label. OnClick_Button_Ext then opens a guide for Type 13 or
            // just closes.
            SetActive(Components.Contents_01, true);
            SetActive(Components.Label_ItemVol_1, false);
            string itemVolumnText = itemInfo.GetItemVolumnText();
            if (!string.IsNullOrEmpty(itemVolumnText))
            {
                SetActive(Components.Label_ItemVol_1, true);
                SetText(Components.Label_ItemVol_1, itemInfo.GetItemVolumnText());
            }
            SetSprite(Components.Sprite_Item_1, itemInfo.IconAtlas, itemInfo.Icon);
            SetText(Components.Label_ItemName_1, NTextManager.Instance.GetText(itemInfo.Name));
            SetText(Components.Label_ItemNum_1, string.Empty);
            SetText(Components.Label_ItemInfo_1, NTextManager.Instance.GetText(PublicUIMethod.GetDescKeyString(itemInfo)));
            SetText(Components.Label_Button_01, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        }
        // Runs last, so the caps and buttons reflect the counts and layout just set.
        UpdateResourceData();
    }

    private void InitControls()
    {
        // Binds the working controls to the _4 set for key boxes and to the _2 set for everything
        // else.
        if (TypeKeyBox)
        {
            sliderUseNum = GetControl<UISlider>(Components.Slider_UseItem_4);
            inputNum = GetControl<UIInput>(Components.Input_UseNum_4);
            hasResource = GetControl<UILabel>(Components.Label_HaveResource_4);
        }
        else
        {
            sliderUseNum = GetControl<UISlider>(Components.Slider_UseItem_2);
            inputNum = GetControl<UIInput>(Components.Input_UseNum_2);
            hasResource = GetControl<UILabel>(Components.Label_HaveResource_2);
        }
        if (null != inputNum)
        {
            // The default text "1" matches the fallback that OnSubmitUserNum uses when the text
            // does not parse.
            inputNum.defaultText = "1";
        }
        sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);
        if (null != inputNum)
        {
            // Pressing Return submits the input, which runs OnSubmitUserNum.
            inputNum.onReturnKey = UIInput.OnReturnKey.Submit;
            EventDelegate.Add(inputNum.onSubmit, OnSubmitUserNum);
        }
    }

    private void SendUseItemPacket(int kind, int count, int curItemCount)
    {
        // Plays the item's use sound and sends the inventory use request with the kind, the count
        // and a third value. Callers pass MaxItemCount as that third value, or the keys held when
        // sending a key use.
        PublicSoundMethod.PlayItemGridItemUseing(kind);
        NrTSingleton<Inventory>.Instance.SEND_ITEM_USE_REQ(kind, count, curItemCount);
    }

    private void OnClick_Button_Ext()
    {
        // The tutorial step is cleared before anything else, even when itemInfo is null.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ITEMGUIDE, string.Empty);
        if (itemInfo == null)
        {
            OnClick_Return();
            return;
        }
        // All action buttons are hidden first. Branches that keep the popup open, such as the
        // zero-count key box, re-show what they need.
        SetActive(Components.Button_01, false);
        SetActive(Components.Button_05, false);
        SetActive(Components.Button_06, false);
        if (itemInfo.CanUseInInventory())
        {
            switch ((GameDefine.eITEM_TYPE)itemInfo.Type)
            {
                case GameDefine.eITEM_TYPE.LORD_SP_ITEM:
                    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                    // Lord SP items always send a count of 1, whatever the slider shows.
                    NrTSingleton<Inventory>.Instance.SEND_ITEM_UNIT_USE_REQ(itemInfo.Kind, 1);
                    break;
                case GameDefine.eITEM_TYPE.CREATE_EQUIP:
                    {
                        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                        bool b = IsActive(Components.Sprite_Bar_choice_Check_01);
                        // The flag sent is 1 when the checkmark sprite is active and 0 otherwise,
                        // and the held count MaxItemCount is passed along with it.
                        NrTSingleton<Inventory>.Instance.SEND_ITEM_CREATE_EQUIPMENT_REQ(itemInfo.Kind, 1, MaxItemCount, (short)(b ? 1 : 0));
                        break;
                    }
                case GameDefine.eITEM_TYPE.LORD:
                    if (itemInfo.Value1 == 1)
                    {
                        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                        // MainItemDlg's tween is skipped before it closes, and then the portrait
                        // dialog opens.
                        UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg").IsPlayTweenOpenClose = ePlayTween.SkipTween;
                        UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
                        UIFormManager.Instance.OpenUIForm<LordPortraitDlg>("LordPortraitDlg");
                    }
                    else if (itemInfo.Value1 == 2)
                    {
                        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                        UIFormManager.Instance.OpenUIForm<LordReNameDlg>("LordReNameDlg");
                    }
                    else if (itemInfo.Value1 == 4)
                    {
                        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                        // While the territory reports an assault, an error code goes through
                        // ErrorNetworkHandler and the popup closes without sending anything.
                        if (NrTSingleton<Territory>.Instance.IsAssaulting())
                        {
                            ErrorNetworkHandler.OnError(6027);
                            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                            OnClick_Return();
                            return;
                        }
                        // CurItemCount is copied to a local, so the move request sent later
                        // carries the count at click time rather than the field's value when the
                        // deferred callback runs.
                        int curItemCount = CurItemCount;
                        MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                        messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_RANDOM_TELEPORT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
                        {
                            UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
                            // On OK the move request is reserved as a field update event before
                            // the stage change, so it is sent from the field stage and not from
                            // this dialog.
                            NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent(delegate
                            {
                                NFlatBufferBuilder.SendBytes<GS_FIELD_MOVE_ISLE_REQ>(ePACKET_ID.GS_FIELD_MOVE_ISLE_REQ, ePACKET_ID.GS_FIELD_MOVE_ISLE_ACK, () => GS_FIELD_MOVE_ISLE_REQ.CreateGS_FIELD_MOVE_ISLE_REQ(NFlatBufferBuilder.FBB, 0, 0, itemInfo.Kind, NrTSingleton<User>.Instance.Gold, curItemCount));
                            }, FieldEventType.eFieldOnUpdate);
                            // The stage changes, and the use sound plays, only when
                            // CheckCanMoveToField(false) allows it.
                            if (NrTSingleton<User>.Instance.CheckCanMoveToField(false))
                            {
                                GameMain.Instance.ChangeStage(typeof(FieldStage));
                                PublicSoundMethod.PlayItemGridItemUseing(itemInfo.Kind);
                            }
                        }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), delegate
                        {
                        });
                    }
                    else if (itemInfo.Value1 == 22)
                    {
                        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                        if (NrTSingleton<Territory>.Instance.IsAssaulting())
                        {
                            ErrorNetworkHandler.OnError(6027);
                            OnClick_Return();
                            return;
                        }
                        MessageBoxDlg guildMoveDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                        // The confirmation text includes the item's localized name. On OK the
                        // empty-location request for the user's GUILDID is reserved only when the
                        // field can be entered, and only after the stage change.
                        guildMoveDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format(NTextManager.Instance.GetText("UI_ALLIANCE_BASE_MOVE_CONFIRM"), NTextManager.Instance.GetText(itemInfo.Name)), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
                        {
                            UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
                            if (NrTSingleton<User>.Instance.CheckCanMoveToField(false))
                            {
                                GameMain.Instance.ChangeStage(typeof(FieldStage));
                                PublicSoundMethod.PlayItemGridItemUseing(itemInfo.Kind);
                                NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent(delegate
                                {
                                    NFlatBufferBuilder.SendBytes<GS_FIND_GUILD_EMPTY_LOCATION_REQ>(ePACKET_ID.GS_FIND_GUILD_EMPTY_LOCATION_REQ, ePACKET_ID.GS_FIND_GUILD_EMPTY_LOCATION_ACK, () => GS_FIND_GUILD_EMPTY_LOCATION_REQ.CreateGS_FIND_GUILD_EMPTY_LOCATION_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID));
                                }, FieldEventType.eFieldOnUpdate);
                            }
                        }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), delegate
                        {
                        });
                    }
                    else if (itemInfo.Value1 == 10)
                    {
                        GamblingDiceDlg_2 diceDlg = UIFormManager.Instance.GetUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2");
                        // The use request is sent in both cases; when the dice dialog is visible,
                        // MainItemDlg is closed as well.
                        if (diceDlg.Visible)
                        {
                            SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                            UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
                        }
                        else
                        {
                            SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                        }
                    }
                    else if (itemInfo.Value1 == 14)
                    {
                        // Value1 14, 16, 17 and 20 send the use request directly with the chosen
                        // count.
                        SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                    }
                    else if (itemInfo.Value1 == 16)
                    {
                        SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                    }
                    else if (itemInfo.Value1 == 17)
                    {
                        SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                    }
                    else if (itemInfo.Value1 == 20)
                    {
                        SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                    }
                    else if (itemInfo.Value1 == 9)
                    {
                        // A reset is refused below level 2, or when no skill point has been spent
                        // because the remaining points equal the total.
                        if (NrTSingleton<User>.Instance.LORD.GetLevel() < 2 || NrTSingleton<User>.Instance.LORD.RemainSkillPoint() == NrTSingleton<User>.Instance.LORD.GetTotalSkillPoint())
                        {
                            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                            PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                            popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_ABILITYINFO_RESET_FAIL_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        }
                        else
                        {
                            // Unlike the Value1 4 path, this callback reads CurItemCount at the
                            // moment OK is pressed.
                            MessageBoxDlg.VoidDelegate onOk = delegate
                            {
                                SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                            };
                            string title = NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET_TITLE");
                            string confirmText = string.Format(NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET"), new object[0]);
                            string okText = NTextManager.Instance.GetText("UI_COMMON_CLEAR_SETTING");
                            MessageBoxDlg resetConfirmDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                            resetConfirmDlg.Set(title, confirmText, okText, onOk);
                        }
                    }
                    break;
                case GameDefine.eITEM_TYPE.NOBILITY:
                    // Only UseType 1 with Value1 8, 9 or 10 does anything here; other NOBILITY
                    // items fall through to the final close.
                    if (itemInfo.UseType == 1 && itemInfo.Value1 == 8)
                    {
                        Datas.LordInfoData lordInfoData = Datas.LordInfo.Find(NrTSingleton<User>.Instance.LORD.GetLevel());
                        // The request is refused with a notice when stamina already meets
                        // StaminaDefault in the LordInfo row for the lord's level.
                        if (NrTSingleton<User>.Instance.LORD.GetStamina() >= lordInfoData.StaminaDefault)
                        {
                            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                            MessageBoxDlg staminaFullDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                            staminaFullDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_LORD_STAMINA_IS_ALREADY_FULL"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
                        }
                        else
                        {
                            SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                        }
                    }
                    else if (itemInfo.UseType == 1 && itemInfo.Value1 == 9)
                    {
                        SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                    }
                    else if (itemInfo.UseType == 1 && itemInfo.Value1 == 10)
                    {
                        // The request is refused once the user's VIP points reach the point value
                        // VipInfo gives for the last tier.
                        if (NrTSingleton<User>.Instance.vipInfo.Point >= Datas.VipInfo.GetVIPLastPoint())
                        {
                            PopUpAlarmDlg vipAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                            vipAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_CANT_USE_IT_NOW"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        }
                        else
                        {
                            SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                        }
                    }
                    break;
                case GameDefine.eITEM_TYPE.DEBUFF:
                    if (itemInfo.UseType == 4)
                    {
                        // UseType 4 sends a count of 1 whatever the slider shows.
                        SendUseItemPacket(itemInfo.Kind, 1, MaxItemCount);
                    }
                    else
                    {
                        int itemNum = NrTSingleton<Inventory>.Instance.GetItemNum(itemInfo.Kind);
                        // With none held, the break skips straight to the final OnClick_Return.
                        if (itemNum <= 0)
                        {
                            break;
                        }
                        bool hasOverlap = false;
                        Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(itemInfo.Kind);
                        if (itemInfoData == null)
                        {
                            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                            OnClick_Return();
                        }
                        int buffKind = 0;
                        string buffDesc = string.Empty;
                        // A city buff row matched to the item supplies the buff kind and its
                        // description key. Without one, only UseType 2 items continue, with
                        // buffKind 100 and a fixed description key; the others close.
                        Datas.CityBuffInfoData cityBuffKindByItemKind = Datas.CityBuffInfo.GetCityBuffKindByItemKind(itemInfo.Kind);
                        if (cityBuffKindByItemKind == null)
                        {
                            if (itemInfoData.UseType == 2)
                            {
                                buffKind = 100;
                                buffDesc = "CITY_BUFF_KIND_1_DESC";
                            }
                            else
                            {
                                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                                OnClick_Return();
                                return;
                            }
                        }
                        else
                        {
                            buffKind = cityBuffKindByItemKind.Kind;
                            buffDesc = cityBuffKindByItemKind.Comment;
                        }
                        List<WORK_INFO> buffWorks = null;
                        // For buffKind 100, the active works of both CITY_BUFF_UPGRADE_DEFENCE and
                        // CITY_BUFF_TIMERUN are gathered. Any other buff kind looks at
                        // UPGRADE_LORD works.
                        if (buffKind == 100)
                        {
                            buffWorks = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.CITY_BUFF_UPGRADE_DEFENCE);
                            List<WORK_INFO> buffItemWorkByCommandType = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.CITY_BUFF_TIMERUN);
                            if (buffItemWorkByCommandType.Count > 0)
                            {
                                buffWorks.AddRange(buffItemWorkByCommandType);
                            }
                        }
                        else
                        {
                            buffWorks = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.UPGRADE_LORD);
                        }
                        int overlapKind = 0;
                        if (buffWorks.Count > 0)
                        {
                            // For buffKind 100 any active work counts as an overlap. Otherwise a
                            // work overlaps when GetHasCityBuffPosition(buffKind, KIND) is true or
                            // its KIND is 0. overlapKind ends as the last match in the list.
                            for (int i = 0; i < buffWorks.Count; i++)
                            {
                                if (buffKind == 100)
                                {
                                    hasOverlap = true;
                                    overlapKind = buffWorks[i].KIND;
                                }
                                else if (Datas.CityBuffInfo.GetHasCityBuffPosition(buffKind, buffWorks[i].KIND))
                                {
                                    hasOverlap = true;
                                    overlapKind = buffWorks[i].KIND;
                                }
                                else if (buffWorks[i].KIND == 0)
                                {
                                    hasOverlap = true;
                                    overlapKind = buffWorks[i].KIND;
                                }
                            }
                        }
                        Datas.ItemInfoData overlapItemInfo = Datas.ItemInfo.Find(overlapKind);
                        if (!hasOverlap)
                        {
                            // Both paths first require CheckTimeAndLevel with Value4 and Value7 to
                            // pass; a failure closes without sending.
                            bool canUse = PublicUIMethod.CheckTimeAndLevel(buffKind, itemInfo.Value4, itemInfo.Value7, itemInfo.Kind);
                            if (!canUse)
                            {
                                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                                OnClick_Return();
                            }
                            else
                            {
                                SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                            }
                        }
                        else
                        {
                            bool canUse = PublicUIMethod.CheckTimeAndLevel(buffKind, itemInfo.Value4, itemInfo.Value7, itemInfo.Kind);
                            if (!canUse)
                            {
                                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                                OnClick_Return();
                            }
                            else
                            {
                                MessageBoxDlg.VoidDelegate onOk = delegate
                                {
                                    SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                                };
                                string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                                // The message names the new item, the overlapping item (empty when
                                // its kind has no definition), the new item again and the buff
                                // description. OK sends the use request.
                                string message = string.Format(NTextManager.Instance.GetText("CITY_BUFF_OVERLAP_ITEM_MESSAGE"), NTextManager.Instance.GetText(itemInfo.Name), overlapItemInfo != null ? NTextManager.Instance.GetText(overlapItemInfo.Name) : string.Empty, NTextManager.Instance.GetText(itemInfo.Name), NTextManager.Instance.GetText(buffDesc));
                                string okText = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
                                string cancelText = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");
                                MessageBoxDlg overlapConfirmDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                                overlapConfirmDlg.Set(title, message, okText, onOk, cancelText);
                            }
                        }
                    }
                    break;
                case GameDefine.eITEM_TYPE.TELEPORT:
                    if (itemInfo.CanUseInInventory())
                    {
                        // Teleport items send Value1 as the count argument, not CurItemCount.
                        SendUseItemPacket(itemInfo.Kind, itemInfo.Value1, MaxItemCount);
                    }
                    else
                    {
                        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                    }
                    break;
                case GameDefine.eITEM_TYPE.ITEM_COMBINE:
                {
                    // Value1 is the item kind handed to ItemCombineDlg. Nothing is sent from here,
                    // and the popup still closes at the end.
                    int itemKind = itemInfo.Value1;
                    ItemCombineDlg combineDlg = UIFormManager.Instance.GetUIForm<ItemCombineDlg>("ItemCombineDlg");
                    if (combineDlg != null)
                    {
                        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                        combineDlg.OpenWith(itemKind);
                    }
                    break;
                }
                default:
                {
                    bool useDirectly = true;
                    // For Value1 9000, use is refused when IsUseShieldItem is false. When
                    // IsleStateShield is true, the send moves into a replace confirmation and
                    // useDirectly is cleared, so the direct path below is skipped.
                    if (itemInfo.Value1 == 9000)
                    {
                        if (!NrTSingleton<Territory>.Instance.IsUseShieldItem())
                        {
                            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                            ErrorNetworkHandler.OnError(6040);
                            OnClick_Return();
                            return;
                        }
                        if (NrTSingleton<Territory>.Instance.IsleStateShield())
                        {
                            useDirectly = false;
                            MessageBoxDlg shieldConfirmDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                            shieldConfirmDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_ITEM_COMMON_CONFIRM_REPLACE_ALERT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
                            {
                                SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                            }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"));
                        }
                    }
                    // GainType 2 items only close MainItemDlg and switch to the field stage when
                    // that is allowed; no use request is sent.
                    if (itemInfo.GainType == 2)
                    {
                        UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
                        if (NrTSingleton<User>.Instance.CheckCanMoveToField(false))
                        {
                            GameMain.Instance.ChangeStage(typeof(FieldStage));
                        }
                    }
                    else if ((itemInfo.Type == 1 && itemInfo.UseType == 5) || (itemInfo.Type == 1 && itemInfo.UseType == 7) || (itemInfo.Type == 1 && itemInfo.UseType == 9))
                    {
                        // A count of zero re-shows the guide or purchase buttons, opens the help
                        // guide for this item and returns, which skips the final OnClick_Return
                        // and leaves this popup open.
                        if (CurItemCount == 0)
                        {
                            PopupShopItem shopItemByShopType = NrTSingleton<User>.Instance.PopupShop.GetShopItemByShopType(PopupShop.POPUP_SHOP_TYPE.ARMADA_KEY_POPUP);
                            bool canPurchase = shopItemByShopType != null && shopItemByShopType.IsAvailableForPurchase();
                            SetActive(Components.Button_01, !canPurchase);
                            SetActive(Components.Button_05, canPurchase);
                            SetActive(Components.Button_06, canPurchase);
                            ItemHelpGuideDlg guideDlg = UIFormManager.Instance.GetUIForm<ItemHelpGuideDlg>("ItemHelpGuideDlg");
                            if (guideDlg != null)
                            {
                                guideDlg.OpenWithItemKind(itemInfo.Kind);
                            }
                            return;
                        }
                        else
                        {
                            TerritoryBuildingController castleController = TerritoryController.Instance.GetBuildingController_ByKind(1);
                            // The level of building kind 1 must be at least Value7. Otherwise
                            // Button_01 comes back, an alarm shows, and the break still reaches
                            // OnClick_Return.
                            if (itemInfo.Value7 <= castleController.BuildingData.Level)
                            {
                                SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                            }
                            else
                            {
                                SetActive(Components.Button_01, true);
                                PopUpAlarmDlg castleLevelAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                                castleLevelAlarmDlg.Add(NTextManager.Instance.GetText("ERROR_CANT_USE_IT_NEED_CASTLE_LEVEL"), "Round_Alarm", "Atlas_Common", false);
                                break;
                            }
                        }
                    }
                    else if (useDirectly)
                    {
                        // UseType 6 items need a nonzero GUILDID; otherwise an alarm shows and no
                        // request goes out.
                        if (itemInfo.UseType == 6 && NrTSingleton<User>.Instance.GUILDID == 0)
                        {
                            SetActive(Components.Button_01, true);
                            PopUpAlarmDlg unionAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                            unionAlarmDlg.Add(NTextManager.Instance.GetText("ERROR_CANT_USE_IT_NEED_JOIN_UNION"), "Round_Alarm", "Atlas_Common", false);
                        }
                        else
                        {
                            TerritoryBuildingController castleController = TerritoryController.Instance.GetBuildingController_ByKind(1);
                            if (itemInfo.Value7 <= castleController.BuildingData.Level)
                            {
                                SendUseItemPacket(itemInfo.Kind, CurItemCount, MaxItemCount);
                            }
                            else
                            {
                                PopUpAlarmDlg castleLevelAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                                castleLevelAlarmDlg.Add(NTextManager.Instance.GetText("ERROR_CANT_USE_IT_NEED_CASTLE_LEVEL"), "Round_Alarm", "Atlas_Common", false);
                            }
                        }
                    }
                    // This is reached for a key box only after the box's use request was sent,
                    // because the zero-count and level-fail paths return or break first. It then
                    // sends a use of the keys consumed. For 2 boxes at 3 keys each, it sends kind
                    // Value1 with a count of 6 and the keys held.
                    if ((itemInfo.Type == 1 && itemInfo.UseType == 5) || (itemInfo.Type == 1 && itemInfo.UseType == 7) || (itemInfo.Type == 1 && itemInfo.UseType == 9))
                    {
                        int keyKind = itemInfo.Value1;
                        int keyNum = NrTSingleton<Inventory>.Instance.GetItemNum(keyKind);
                        int keyCount = itemInfo.Value2 * CurItemCount;
                        SendUseItemPacket(keyKind, keyCount, keyNum);
                        break;
                    }
                    break;
                }
            }
        }
        else
        {
            // Type 13 items open the help guide for their kind; any other unusable item just
            // closes.
            if (itemInfo.Type != 13)
            {
                OnClick_Return();
                return;
            }
            ItemHelpGuideDlg guideDlg = UIFormManager.Instance.GetUIForm<ItemHelpGuideDlg>("ItemHelpGuideDlg");
            if (guideDlg != null)
            {
                guideDlg.OpenWithItemKind(itemInfo.Kind);
            }
        }
        // Every path that did not return ends by closing this popup, including paths that have
        // just opened a confirmation box.
        OnClick_Return();
    }

    private void OnClick_Button_PopupStore()
    {
        // Type 13 items with UseType 1 or 2 request the cash package shop list. Every other item
        // opens the key popup shop.
        if (itemInfo.Type == 13 && (itemInfo.UseType == 1 || itemInfo.UseType == 2))
        {
            NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(GameDefine.eSHOP_TYPE.SHOP_TYPE_CASH, PackageShop.PAYMENT_LOG_ENTRY_ROUTE.WARRING_GOLD_POPUP);
        }
        else
        {
            NrTSingleton<User>.Instance.PopupShop.ShowPopupShop(PopupShop.POPUP_SHOP_TYPE.ARMADA_KEY_POPUP);
        }
    }

    private void ActiveEffect()
    {
        // The effect is only played for a critical disassembly result. The coroutine waits 0.2
        // seconds, then acquires the pooled effect for this form's gameObject, but only if none is
        // held yet.
        if (_isCritical)
        {
            StartCoroutine(CoActiveEffect());
        }
    }

    private IEnumerator CoActiveEffect()
    {
        yield return YieldInstructionCache.WaitForSeconds(0.2f);
        if (_effect == null)
        {
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_AVATARBATTLE_CRITICALATTACK_HPACTIVE02, base.gameObject);
        }
    }

    private void ReleaseEffect()
    {
        if (_effect != null)
        {
            // Returns the instance to FXManager under the same kind it was acquired with, and
            // clears the field so a later Open can acquire a new one.
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_AVATARBATTLE_CRITICALATTACK_HPACTIVE02, _effect);
            _effect = null;
        }
    }

    /// <summary>
    /// Identifiers of the form's controls, used with BindControl, GetControl and SetActive. Suffix
    /// _1 marks the single layout (Contents_01), _2 the slider layout (Contents_02) and _4 the key
    /// box layout (Contents_04). Several members, such as Button_02, Button_03 and the _3 labels,
    /// are not referenced in this class.
    /// </summary>
    public enum Components
    {
        Button_x = 0,
        Label_Title = 1,
        Contents_01 = 2,
        Contents_02 = 3,
        Contents_03 = 4,
        Contents_04 = 5,
        Check_Box_01 = 6,
        Sprite_Bar_choice_Check_01 = 7,
        Button_Check_01 = 8,
        Label_Name_Check_01 = 9,
        Label_ItemVol_1 = 10,
        Label_ItemVol_2 = 11,
        Label_ItemVol_3 = 12,
        Label_ItemVol_4 = 13,
        Sprite_Item_1 = 14,
        Sprite_Item_2 = 15,
        Sprite_Item_3 = 16,
        Sprite_Item_4 = 17,
        Label_ItemNum_1 = 18,
        Label_ItemNum_2 = 19,
        Label_ItemNum_3 = 20,
        Label_ItemNum_4 = 21,
        Label_ItemName_1 = 22,
        Label_ItemName_2 = 23,
        Label_ItemName_3 = 24,
        Label_ItemName_4 = 25,
        Label_ItemInfo_1 = 26,
        Label_ItemInfo_2 = 27,
        Label_ItemInfo_4 = 28,
        Button_01 = 29,
        Button_02 = 30,
        Button_03 = 31,
        Button_05 = 32,
        Button_06 = 33,
        Label_Button_01 = 34,
        Label_Button_05 = 35,
        Label_Button_06 = 36,
        Input_UseNum_2 = 37,
        Input_UseNum_4 = 38,
        Slider_UseItem_2 = 39,
        Slider_UseItem_4 = 40,
        Label_UseNum_2 = 41,
        Label_UseNum_4 = 42,
        Label_HaveResource_2 = 43,
        Label_HaveResource_4 = 44,
        Sprite_key = 45,
        Sprite_key_4 = 46,
        Button_Sprite_Minus = 47,
        Button_Sprite_Minus_4 = 48,
        Button_Sprite_Plus = 49,
        Button_Sprite_Plus_4 = 50,
        Back_Collider = 51,
    }
}
