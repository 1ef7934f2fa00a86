/*
 * Drives the equipment reforge popup. Server acks fill a table of reforge entries keyed by step
 * number. A slider, moved also by plus, minus and a typed field, picks how many steps to use, and
 * the matching entry supplies the per-tier enchant ratios, the material cost and the held count.
 * UpdateData must run before UpdateUI, because UpdateData stages the equipment and buff ids that
 * UpdateUI then commits to _equipID and _buffUID. While the popup is open, UpdateBuff repeats
 * every second to show the remaining enchant buff time. Enhance sends a reforge request; its ack
 * hides the popup until the result popup closes, and that popup's close callback either refreshes
 * this popup or closes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Datas;
using UnityEngine;
using ValtaNix;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.COMMON;
using PROTOCOL.GAME.ID;

public class Popup_equipEnhance : UIControl
{
    /// <summary>
    /// Names bound by BindControl in InitControls. The numbered groups (Sprite_101 to 106,
    /// Sprite_201 to 206, Label_ContentsName211 to 226) are wired into the barometers and option
    /// rows in order, so the Add order below decides each row's index.
    /// </summary>
    public enum Components { Label_Explanation, Buff, Btn_Close, Button_Enhance, Label_Buff
        , Label_Amount, Gold, Label_GoldNum, GoldDecrease, Label_NormalPrice
        , Label_Discount, Label_Stone1, Label_Stone2, Label_Stone3, Sprite_Red_Line
        , Label_UseNum, Slider_Quantity, Label_Tier101, Sprite_101, Sprite_101_glow
        , Label_Tier102, Sprite_102,Sprite_102_glow, Label_Tier103, Sprite_103, Sprite_103_glow
        , Label_Tier104, Sprite_104, Sprite_104_glow, Label_Tier105, Sprite_105, Sprite_105_glow
        , Label_Tier106, Sprite_106, Sprite_106_glow, Label_Tier201, Sprite_201, Label_Percentage01, Sprite_201_glow
        , Label_Tier202, Sprite_202, Label_Percentage02, Sprite_202_glow, Label_Tier203, Sprite_203, Label_Percentage03, Sprite_203_glow
        , Label_Tier204, Sprite_204, Label_Percentage04, Sprite_204_glow, Label_Tier205, Sprite_205, Label_Percentage05, Sprite_205_glow
        , Label_Tier206, Sprite_206, Label_Percentage06, Sprite_206_glow
        , Label_Name, Sprite_Equipment, Label_equip_tier_2, equip_color21 , equip_color22, Sprite_Line
        , Info1, Label_ContentsName211, Label_ContentsName212, Label_ContentsName213, Label_ContentsName214, Label_ContentsName215, Label_ContentsName216
        , Label_ContentsNum211, Label_ContentsNum212, Label_ContentsNum213, Label_ContentsNum214, Label_ContentsNum215, Label_ContentsNum216
        , Info2, Label_ContentsName221, Label_ContentsName222, Label_ContentsName223, Label_ContentsName224, Label_ContentsName225, Label_ContentsName226
        , Label_ContentsNum221, Label_ContentsNum222, Label_ContentsNum223, Label_ContentsNum224, Label_ContentsNum225, Label_ContentsNum226
        , Sprite_Stone, Button_Minus, Button_Plus, Label_Percentage
    }

    private UISlider _quantitySlider;
    private UIInput _quantityInput;

    /// <summary>
    /// Shows the current equipment's name, colour sprites, icon and six option rows.
    /// </summary>
    private EquipmentOpt _equipDisplay;
    /// <summary>
    /// Built with null header widgets, so only its six option rows are filled; SetEnchantEquip sets
    /// it with the enchant flag and the next grades.
    /// </summary>
    private EquipmentOpt _enchantEquipDisplay;
    /// <summary>
    /// Row order follows the Add calls in InitControls, and SetEnchantEquip relies on it when it
    /// passes a row index to Update.
    /// </summary>
    private TierBarometer _tierBarometer;
    private TierBarometer _enchantTierBarometer;

    /// <summary>
    /// Ids the screen is actually showing. UpdateUI sets them from the staged ack ids, UpdateBuff
    /// and Click_Enhance read them, and Close zeroes them.
    /// </summary>
    private long _equipID = 0;
    private long _buffUID = 0;
    /// <summary>
    /// Ids staged by UpdateData from an ack. They stay 0 when the equipment is missing or not in
    /// NORMAL state.
    /// </summary>
    private long _ackequipID = 0;
    private long _ackbuffUID = 0;
    private int[] widgetsize = { 0, 35, 79, 119, 155, 200, 245 };
    private int[] windowsize = { 0, 645, 718, 790, 857, 938, 1022 };
    private StringBuilder _strRemainTime = new StringBuilder();
    /// <summary>
    /// Step count the slider is moved to in UpdateData. The data ack sets it to the largest
    /// selectable count, and the reforge ack sets it to the server's step number.
    /// </summary>
    private int _currentStepNumber = 1;
    /// <summary>
    /// While true, the popup is hidden for the reforge result and UpdateBuff does nothing. UpdateUI
    /// and SetIsReforgeEffect(false) clear it.
    /// </summary>
    bool isReforgeEffect = false;
    /// <summary>
    /// Reforge entries keyed by their StepNumber. Each ack clears and refills the table, and
    /// GetDivNum, GetUseNum and GetReforgeData all read from it.
    /// </summary>
    private Dictionary<int, ReforgeData> _reforgeData = new Dictionary<int, ReforgeData>();

    public Popup_equipEnhance()
    {
    }

    public override void Init(GameObject owner)
    {
        base.Init(owner);
    }

    protected override void InitControls()
    {
        base.InitControls();
        // Must run before the GetControl and GetGameObject calls below, which look up the bound
        // Components.
        BindControl<Components>();

        _equipDisplay = new EquipmentOpt(GetControl<UILabel>(Components.Label_Name)
            , GetControl<UISprite>(Components.equip_color21), GetControl<UISprite>(Components.equip_color22)
            , GetControl<UISprite>(Components.Sprite_Equipment));
        _equipDisplay.AddOption(0, GetGameObject(Components.Label_ContentsName211)
            , GetControl<UILabel>(Components.Label_ContentsName211), GetControl<UILabel>(Components.Label_ContentsNum211));
        _equipDisplay.AddOption(1, GetGameObject(Components.Label_ContentsName212)
            , GetControl<UILabel>(Components.Label_ContentsName212), GetControl<UILabel>(Components.Label_ContentsNum212));
        _equipDisplay.AddOption(2, GetGameObject(Components.Label_ContentsName213)
            , GetControl<UILabel>(Components.Label_ContentsName213), GetControl<UILabel>(Components.Label_ContentsNum213));
        _equipDisplay.AddOption(3, GetGameObject(Components.Label_ContentsName214)
            , GetControl<UILabel>(Components.Label_ContentsName214), GetControl<UILabel>(Components.Label_ContentsNum214));
        _equipDisplay.AddOption(4, GetGameObject(Components.Label_ContentsName215)
            , GetControl<UILabel>(Components.Label_ContentsName215), GetControl<UILabel>(Components.Label_ContentsNum215));
        _equipDisplay.AddOption(5, GetGameObject(Components.Label_ContentsName216)
            , GetControl<UILabel>(Components.Label_ContentsName216), GetControl<UILabel>(Components.Label_ContentsNum216));

        // No name, colour or icon widgets are passed, so this display only fills the second set of
        // option rows.
        _enchantEquipDisplay = new EquipmentOpt(null, null, null, null);
        _enchantEquipDisplay.AddOption(0, GetGameObject(Components.Label_ContentsName221)
            , GetControl<UILabel>(Components.Label_ContentsName221), GetControl<UILabel>(Components.Label_ContentsNum221));
        _enchantEquipDisplay.AddOption(1, GetGameObject(Components.Label_ContentsName222)
            , GetControl<UILabel>(Components.Label_ContentsName222), GetControl<UILabel>(Components.Label_ContentsNum222));
        _enchantEquipDisplay.AddOption(2, GetGameObject(Components.Label_ContentsName223)
            , GetControl<UILabel>(Components.Label_ContentsName223), GetControl<UILabel>(Components.Label_ContentsNum223));
        _enchantEquipDisplay.AddOption(3, GetGameObject(Components.Label_ContentsName224)
            , GetControl<UILabel>(Components.Label_ContentsName224), GetControl<UILabel>(Components.Label_ContentsNum224));
        _enchantEquipDisplay.AddOption(4, GetGameObject(Components.Label_ContentsName225)
            , GetControl<UILabel>(Components.Label_ContentsName225), GetControl<UILabel>(Components.Label_ContentsNum225));
        _enchantEquipDisplay.AddOption(5, GetGameObject(Components.Label_ContentsName226)
            , GetControl<UILabel>(Components.Label_ContentsName226), GetControl<UILabel>(Components.Label_ContentsNum226));

        // The first barometer passes null for the percentage label, so its six rows show tiers
        // only.
        _tierBarometer = new TierBarometer(GetGameObject(Components.Info1));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_101), null, GetControl<UISprite>(Components.Sprite_101_glow), GetControl<UILabel>(Components.Label_Tier101));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_102), null, GetControl<UISprite>(Components.Sprite_102_glow), GetControl<UILabel>(Components.Label_Tier102));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_103), null, GetControl<UISprite>(Components.Sprite_103_glow), GetControl<UILabel>(Components.Label_Tier103));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_104), null, GetControl<UISprite>(Components.Sprite_104_glow), GetControl<UILabel>(Components.Label_Tier104));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_105), null, GetControl<UISprite>(Components.Sprite_105_glow), GetControl<UILabel>(Components.Label_Tier105));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_106), null, GetControl<UISprite>(Components.Sprite_106_glow), GetControl<UILabel>(Components.Label_Tier106));

        // Each row here also gets a percentage label, which SetEnchantEquip fills with that tier's
        // ratio.
        _enchantTierBarometer = new TierBarometer(GetGameObject(Components.Info2));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_201), GetControl<UILabel>(Components.Label_Percentage01), GetControl<UISprite>(Components.Sprite_201_glow), GetControl<UILabel>(Components.Label_Tier201));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_202), GetControl<UILabel>(Components.Label_Percentage02), GetControl<UISprite>(Components.Sprite_202_glow), GetControl<UILabel>(Components.Label_Tier202));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_203), GetControl<UILabel>(Components.Label_Percentage03), GetControl<UISprite>(Components.Sprite_203_glow), GetControl<UILabel>(Components.Label_Tier203));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_204), GetControl<UILabel>(Components.Label_Percentage04), GetControl<UISprite>(Components.Sprite_204_glow), GetControl<UILabel>(Components.Label_Tier204));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_205), GetControl<UILabel>(Components.Label_Percentage05), GetControl<UISprite>(Components.Sprite_205_glow), GetControl<UILabel>(Components.Label_Tier205));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_206), GetControl<UILabel>(Components.Label_Percentage06), GetControl<UISprite>(Components.Sprite_206_glow), GetControl<UILabel>(Components.Label_Tier206));

        // The slider is the only store of the chosen step count; the input field and the plus and
        // minus buttons just move it.
        _quantitySlider = GetControl<UISlider>(Components.Slider_Quantity);
        _quantityInput = GetControl<UIInput>(Components.Label_UseNum);

        SetText(Components.Label_Percentage, NTextManager.Instance.GetText("UI_INDUSTRY_ENCHANT_RATIO_TITLE"));
    }

    protected override void InitEvents()
    {
        base.InitEvents();
        BindEvent<UIButton>(Components.Btn_Close, Click_X);
        BindEvent<UIButton>(Components.Button_Enhance, Click_Enhance);
        BindEvent<UISlider>(Components.Slider_Quantity, OnChange_Slider);
        BindEvent<UIButton>(Components.Button_Plus, OnClick_Plus);
        BindEvent<UIButton>(Components.Button_Minus, OnClick_Minus);
        BindEvent<UIInput>(Components.Label_UseNum, OnChange_Input);
    }

    public override void Open()
    {
        base.Open();

        // Starts UpdateBuff at once and repeats it every second so the remaining time ticks; Close
        // stops it with CancelInvoke.
        InvokeRepeating("UpdateBuff", 0f, 1f);
    }

    public override void Close()
    {
        base.Close();

        // Stops the repeating UpdateBuff before the ids it reads are reset.
        CancelInvoke();
        _equipID = 0;
        _buffUID = 0;

        if (_equipDisplay != null)
            _equipDisplay.Clear();

        // Hands control back to the Popup_equip component on the same owner object.
        _Owner.GetComponent<Popup_equip>().BackToMain();
    }

    public void Ack(GS_EQUIPMENT_REFORGE_DATA_GET_ACK ack)
    {
        if (ack == null)
            return;

        // Each ack replaces the whole table. Null entries are skipped, and Dictionary.Add throws
        // if one ack carries the same step number twice.
        _reforgeData.Clear();
        for (int i = 0; i < ack.ReforgeDataLength;++i)
        {
			var reforgeData = ack.GetReforgeData(i);
			if(reforgeData != null) _reforgeData.Add(reforgeData.StepNumber, new ReforgeData(reforgeData));
        }

        // Clears any leftover effect flag so UpdateBuff runs against the fresh data.
        isReforgeEffect = false;
        // Opens at the largest selectable count; for example, with 3 entries the slider starts at
        // step 3.
        _currentStepNumber = GetDivNum();

        // UpdateData first: UpdateUI reads the ids it stages and the slider position it sets.
        UpdateData(ack.EquipID, ack.BuffUID);
        UpdateUI();

        // Open starts the repeating UpdateBuff once the UI is filled.
        Open();
    }

    public void Ack(GS_EQUIPMENT_REFORGE_ACK ack)
    {
        if (ack == null)
            return;

        // Hides the popup and freezes UpdateBuff while the result is shown. UpdateUI is not called
        // here; the close callback built in SetEquipReforgeInfo calls it.
        SetIsReforgeEffect(true);

        _reforgeData.Clear();
        for (int i = 0; i < ack.ReforgeDataLength; ++i)
        {
            var reforgeData = ack.GetReforgeData(i);
            if (reforgeData != null) _reforgeData.Add(reforgeData.StepNumber, new ReforgeData(reforgeData));
        }

        // Keeps the step count the server reports, so the slider returns to the step just used.
        _currentStepNumber = ack.StepNumber;
        UpdateData(ack.Equip.Id, ack.BuffUID);
    }

    public void SetIsReforgeEffect(bool enable)
    {
        isReforgeEffect = enable;

        if (enable)
        {
            Hide();
        }
        else
        {
            // UpdateBuff runs after the flag is cleared; with the flag still set, its first check
            // would return at once.
            UpdateBuff();
            Show();
        }
    }

    private void UpdateData(long equipid, long buffUID)
    {
        // Cleared first so that a missing or non-NORMAL equipment leaves nothing for UpdateUI to
        // commit.
        _ackequipID = 0;
        _ackbuffUID = 0;

        var equip = NrTSingleton<Inventory>.Instance.GetEquipment(equipid);
        if (equip == null || equip._state != PROTOCOL.COMMON.EQUIPMENT_INFO.eSTATUS.NORMAL)
            return;

        equip.SetSlotCount();
        _ackequipID = equipid;
        _ackbuffUID = buffUID;

        // Moves the slider to _currentStepNumber within GetDivNum steps, and GetUseNum reads this
        // position back as the chosen step.
        _quantitySlider.value = PublicUIMethod.SliderValueFrom1(_currentStepNumber, GetDivNum());
    }

    public void UpdateUI()
    {
        var equip = NrTSingleton<Inventory>.Instance.GetEquipment(_ackequipID);
        if (equip == null || equip._state != PROTOCOL.COMMON.EQUIPMENT_INFO.eSTATUS.NORMAL)
            return;

        // The ids are committed even if the step lookup below fails, so UpdateBuff and
        // Click_Enhance follow this equipment.
        _equipID = _ackequipID;
        _buffUID = _ackbuffUID;

        // Entry for the slider's current step. With no matching entry, nothing on screen is
        // redrawn.
        ReforgeData data = GetReforgeData(GetUseNum());
        if (data == null)
            return;	//reset or preventing freeze

        SetEquip(equip);
        SetEnchantEquip(equip, data.Ratios);
        SetNeedGold(data.ItemCount, data.ReduceItemCount);
        SetCurrentGold(data.ItemKind);
        UpdateBuff();

        // The effect phase is marked over only after a full refresh; the early returns above leave
        // the flag as it was.
        isReforgeEffect = false;   // ui update compled
    }

    private void SetEquip(EQUIPMENT_INFO equip)
    {
        SetOriginalEquip(equip);
    }

    private void SetOriginalEquip(EQUIPMENT_INFO equip)
    {
        _tierBarometer.UpdateTier(equip._grade);
        _equipDisplay.Set(equip, false, 0, 0);

        SetText(Components.Label_equip_tier_2, PublicUIMethod.GetEquipTierName(equip._grade));
        SetTextColor(Components.Label_equip_tier_2, TierColorInfo.GetTextColor(equip._grade));
    }

    private void SetEnchantEquip(EQUIPMENT_INFO equip, List<EquipRatio> ratios)
    {
        int nextGrade = 0;
        int nextEnchantGrade = 0;
        int MaxEeRatioGrade = 0;

        // Scans from the end for the last tier with a positive ratio. If tiers 1 to 8 are listed
        // and only tiers 5 and 7 are positive, this gives 7.
        for (int i = ratios.Count - 1; i >= 0; i--)
        {
            EquipRatio data = ratios[i];
            if(data.ratio > 0)
            {
                MaxEeRatioGrade = data.tier;
                break;
            }
        }

        // Finds the first positive tier from the front, which is 5 in that example. Both values
        // stay 0 if no ratio is positive.
        for (int i = 0; i < ratios.Count; i++)
        {
            if(ratios[i].ratio > 0)
            {
                nextGrade = ratios[i].tier;
                break;
            }
        }

        // Taken before the clamp below, so the enchant display gets the real last tier, 7 in the
        // example.
        nextEnchantGrade = MaxEeRatioGrade;   // 인챈트 나오는 마지막 등급

        // The window always fills every barometer row. A top tier below the row count (6) is
        // raised to 6, so steps 1 to 6 are shown.
        if (MaxEeRatioGrade < _enchantTierBarometer.GetCount())
            MaxEeRatioGrade = _enchantTierBarometer.GetCount();

        // With a top tier of 8 and 6 rows, startIndex is 2, so rows 0 to 5 show steps 3 to 8, each
        // highlighted when its ratio is above 0.
        int startIndex = MaxEeRatioGrade - _enchantTierBarometer.GetCount();
        int barometerIndex = 0;
        for (int i = startIndex; i < MaxEeRatioGrade; i++)
        {
            int step = i + 1;
            int ratio = GetRatio(step, ratios);

            _enchantTierBarometer.Update(barometerIndex++, step, ratio, ratio > 0);
        }

        _enchantEquipDisplay.Set(equip, true, nextGrade, nextEnchantGrade);
    }

    private int GetRatio(int tier, List<EquipRatio> ratios)
    {
        // Takes the ratio of the first entry whose tier equals the requested step.
        return ratios.Find(first => first.tier.Equals(tier)).ratio;
    }

    private void SetNeedGold(long needgold, long reducedGold)
    {
        // Echoes the chosen step count into the quantity input.
        SetText(Components.Label_UseNum, GetUseNum(), false);

        string reducedGoldTxt = PublicUIMethod.ThousandSeparateString(reducedGold);
        string goldTxt = PublicUIMethod.ThousandSeparateString(needgold);
        // Any difference between the full and reduced counts turns on the discount display:
        // Label_Stone1 keeps the full count after a slash, and the red line and Label_Stone3 with
        // the reduced count appear.
        bool discounted = needgold != reducedGold;

        // Anchors are refreshed after the text and visibility changes so the labels and the line
        // reposition to their new widths.
        UIWidget uiStone1 = GetControl<UIWidget>(Components.Label_Stone1);
        if (uiStone1 != null)
        {
            uiStone1.UpdateAnchors();
        }
        SetText(Components.Label_Stone1, string.Format("/{0}", goldTxt));
        SetActive(Components.Sprite_Red_Line, discounted);
        SetActive(Components.Label_Stone3, discounted);

        if (discounted)
        {
            SetText(Components.Label_Stone3, reducedGoldTxt);
            SetActive(Components.Sprite_Red_Line, true);

            UISprite uiSpriteRedLine = GetControl<UISprite>(Components.Sprite_Red_Line);
            if (uiSpriteRedLine != null)
            {
                uiSpriteRedLine.UpdateAnchors();
            }
            if (uiStone1 != null)
            {
                uiStone1.UpdateAnchors();
            }
        }
    }

    public void SetCurrentGold(int needitemkind)
    {
        // Shows how many of the required item kind are currently held.
        SetText(Components.Label_Stone2, string.Format("{0}", PublicUIMethod.ThousandSeparateString(NrTSingleton<Inventory>.Instance.GetItemNum(needitemkind))));
        UILabel uiLabel = GetControl<UILabel>(Components.Label_Stone2);
        if (uiLabel != null)
        {
            uiLabel.UpdateAnchors();
        }
    }

    private void UpdateBuff()
    {
        if (isReforgeEffect) return;			//Server Do not know the time when the item was used or when the buff time ended. So you need to recalculate here

        var equip = NrTSingleton<Inventory>.Instance.GetEquipment(_equipID);
        if (equip == null)
            return;

        var usenum = GetUseNum();
        ReforgeData reforgedata = GetReforgeData(usenum);
        if (reforgedata == null)
            return;

        var enchant = NrTSingleton<EquipEnchantManager>.Instance.Get(_equipID);
        // Remaining time is measured against the current UTC time from PublicMethod; equipment
        // with no enchant entry counts as 0.
        long remaintime = enchant == null ? 0 : enchant.RemainTime(PublicMethod.GetUTCDueDay(0L));
        // The buff panel replaces the explanation label only while time remains and a buff id is
        // known.
        bool buffVisible = remaintime > 0 && _buffUID > 0;

        SetActive(Components.Buff, buffVisible);
        SetActive(Components.Label_Explanation, !buffVisible);
        if (buffVisible)
        {
            BuffInfoData buff = BuffInfo.Find((int)_buffUID);
            if (buff != null)
            {
                // The amount comes from the selected step's BuffedValue, so moving the slider
                // changes it.
                double value = reforgedata.BuffedValue;
                StatDefineData data = StatDefine.Find(buff.GetStatKind(0));

                // For this stat kind, the name text is used as a format string with the separated
                // value inserted. Every other kind takes the decimal path below.
                if (buff.GetStatKind(0) == 20103)
                {
                    SetText(Components.Label_Buff, string.Format(NTextManager.Instance.GetText(data.Name), PublicUIMethod.ThousandSeparateString(value)));
                }
                else
                {
                    value = data.GetPrintedValue(value, buff.TargetType);
                    // new decimal(1,0,0,false,2) is 0.01. A printed value of 1234 becomes 12.34,
                    // or 0.1234 for a percentage buff; the int cast drops any fraction first.
                    decimal result = (int)value * new decimal(1, 0, 0, false, 2);
                    if (buff.IsPercentage()) result = result / new decimal(100);

                    if (data != null)
                        SetText(Components.Label_Buff, string.Format("{0} {1}{2}", NTextManager.Instance.GetText(data.Name), result, (buff.IsPercentage() || buff.IsBPValue()) ? "%" : string.Empty));
                }
            }
            // Redrawn on each repeating call, so the time counts down once a second.
            SetText(Components.Label_Amount, PublicMethod.TimeToString(remaintime));
        }
    }

    private void Click_X()
    {
        Close();
    }

    private void Click_Enhance()
    {
        ReforgeData reforgedata = GetReforgeData(GetUseNum());
        if (reforgedata == null)
            return;

        var equip = NrTSingleton<Inventory>.Instance.GetEquipment(_equipID);
        if (equip == null)
            return;

        // Grade 6 or above is not sent; an alarm dialog opens instead.
        if(equip._grade >= 6)
        {
            PopUpAlarmDlg uiAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (uiAlarm != null)
                uiAlarm.Set(NTextManager.Instance.GetText("NOTIFY_ENCHANT_ERROR"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", "");
            return;
        }

        // Held items are checked against the reduced count, not the full one. Being short by even
        // one opens the guide for that item kind.
        if (NrTSingleton<Inventory>.Instance.GetItemNum(reforgedata.ItemKind) < reforgedata.ReduceItemCount)
        {
            ItemHelpGuideDlg dlg = UIFormManager.Instance.GetUIForm<ItemHelpGuideDlg>("ItemHelpGuideDlg", "UI Root");
            if(dlg != null)
            {
                dlg.SetInfo(Datas.GuideInfo.FindKindByItemKind(reforgedata.ItemKind));
                dlg.Open();
            }
        }
        else
        {
            Send_Reforge(_equipID);
            // A loading spinner shows while the request, registered with GS_EQUIPMENT_REFORGE_ACK
            // as its reply id, is pending.
            PublicUIMethod.ShowLoadingSpin(true);
        }
    }

    private void Send_Reforge(long equipID)
    {
        // The request carries the enchant entry's Count (0 when the equipment has none) and the
        // chosen step count. The lambda lets SendBytes build the message with the shared
        // FlatBuffer builder.
        EquipEnchantManager.EquipReforgeBuff buff = NrTSingleton<EquipEnchantManager>.Instance.Get(equipID);
        Func<object> createFunc = () => GS_EQUIPMENT_REFORGE_REQ.CreateGS_EQUIPMENT_REFORGE_REQ(NFlatBufferBuilder.FBB, equipID, buff != null ? buff.Count : 0, GetUseNum());
        NFlatBufferBuilder.SendBytes<GS_EQUIPMENT_REFORGE_REQ>(ePACKET_ID.GS_EQUIPMENT_REFORGE_REQ, ePACKET_ID.GS_EQUIPMENT_REFORGE_ACK, createFunc, false);
    }

    private void OnChange_Slider()
    {
        // Every slider move reads the step again and redraws the whole popup.
        UpdateUI();
    }

    private void OnChange_Input()
    {
        int useNum = 0;
        try
        {
            // Text that does not parse falls back to the slider's current step.
            useNum = int.Parse(_quantityInput.value);
        }
        catch (Exception)
        {
            useNum = PublicUIMethod.SliderCountFrom1(_quantitySlider.value, GetDivNum());
        }

        // Clamps to 1 through GetDivNum; for example, typing 9 with 4 entries resets the field to
        // "4". The value reaches the UI only through the slider.
        if (useNum < 1)
        {
            _quantityInput.value = "1";
            useNum = 1;
        }
        else if (useNum > GetDivNum())
        {
            _quantityInput.value = GetDivNum().ToString();
            useNum = GetDivNum();
        }

        _quantitySlider.value = PublicUIMethod.SliderValueFrom1(useNum, GetDivNum());
    }

    private void OnClick_Minus()
    {
        int useNum = Math.Max(1, GetUseNum() - 1);
        // At 1 the slider is pinned to 0, its lowest position.
        if (useNum == 1)
        {
            _quantitySlider.value = 0f;
        }
        else
        {
            _quantitySlider.value = PublicUIMethod.SliderValueFrom1(useNum, GetDivNum());
        }
    }

    private void OnClick_Plus()
    {
        // Capped at 5, the same upper limit GetDivNum applies.
        _quantitySlider.value = PublicUIMethod.SliderValueFrom1(Math.Min(5, GetUseNum() + 1), GetDivNum());
    }

    private int GetDivNum()
    {
        // Returns 1 with an empty table; otherwise the entry count is clamped to 1 through 5, so 7
        // entries give 5.
        ReforgeData data = GetMaxReforgeData();
        if (data == null)
            return 1;

        int divNum = _reforgeData.Count;

		if (divNum <= 0)
		{
			divNum = 1;
		}
		else if (divNum > 5)
		{
			divNum = 5;
		}

		return divNum;
    }

    private int GetUseNum()
    {
        return PublicUIMethod.SliderCountFrom1(_quantitySlider.value, GetDivNum());
    }

    private ReforgeData GetReforgeData(int usenum)
    {
        ReforgeData data = null;
        // Leaves null when the step has no entry; callers treat that as nothing to show or send.
        _reforgeData.TryGetValue(usenum, out data);

        return data;
    }

    private ReforgeData GetMaxReforgeData()
    {
        ReforgeData data = null;
        // Keeps the entry with the largest step number, or null when the table is empty. GetDivNum
        // uses it only to detect an empty table.
        foreach (var item in _reforgeData)
        {
            if (data == null || item.Key > data.StepNumber)
                data = item.Value;
        }
        return data;
    }

    public void SetEquipReforgeInfo(PROTOCOL.COMMON.EQUIPMENT_INFO equipInfo, PROTOCOL.COMMON.EQUIPMENT_INFO oldinfo, int maxgrade, int stepnumber, int stepnumber_max)
    {
        // Runs when the result popup closes. Below maxgrade this popup refreshes and reappears; at
        // or above it, this popup closes.
        UIForm.CloseFunc callback = () =>
        {
            if (equipInfo._grade < maxgrade)
            {
                UpdateUI();

                SetIsReforgeEffect(false);

                // 강화 한 아이템 처리 (New Item)
                List<int> newItemKinds = new List<int>();
                newItemKinds.Add((int)equipInfo._id); // 강화한 아이템id

				// The reforged item is marked new only if its grade rose; otherwise its new mark
				// is removed.
				if (equipInfo._grade > oldinfo._grade)
				{
					NrTSingleton<Inventory>.Instance.AddNewEquipKind(newItemKinds); 
				}
				else
				{
					NrTSingleton<Inventory>.Instance.RemoveNewEquipKind((int)equipInfo._id);
				}

                // Other open dialogs are refreshed so their item lists and new-item counts match
                // the reforged equipment.
                MainItemDlg itemDlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
                if (itemDlg != null && itemDlg.Visible)
                {
                    itemDlg.refreshData();
                }

                // New Item count
                MainBottomDlg mainBottomDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
                if (mainBottomDlg != null)
                    mainBottomDlg.UpdateNewItemCount(NrTSingleton<Inventory>.Instance.NewItemCount());
            }
            else
            {
                Close();
            }
        };

        int materialCount = 0;
        for (int i = 0; i < equipInfo._optMaterialKind.Length; ++i)
        {
            if (equipInfo._optMaterialKind[i] <= 0)
                continue;

            ++materialCount;
        }

        Popup_equip_result resultPopup = UIFormManager.Instance.OpenUIForm<Popup_equip_result>("Popup_equip_result", "UI Root", true);
        // The result popup gets the new equipment, the old grade and both step numbers; the
        // callback is attached after it is filled and fires when it closes.
        resultPopup.SetEquipReforgeInfo(equipInfo, oldinfo._grade, stepnumber, stepnumber_max);
        resultPopup._closeFunc = callback;
    }
}
