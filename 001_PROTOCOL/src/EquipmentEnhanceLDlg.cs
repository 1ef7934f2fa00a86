/*
 * Runs the equipment reforge dialog: it keeps per-count reforge cost and tier-chance data from
 * server acks, lets the player choose how many units to use per attempt, and shows current and
 * possible tiers, material cost and an active buff. A data ack fills _reforgeData, and UpdateData
 * picks the equipment and places the slider. UpdateUI then commits the ids to _equipID and
 * _buffUID and redraws everything for the count read back from the slider. Click_Enhance sends the
 * reforge request. The result ack and StartEquipReforgeEffectDlg then run an effect dialog, then a
 * result popup, and finally refresh or close this dialog. While the form is open, UpdateBuff
 * repeats every second unless isReforgeEffect suppresses it.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.BASE;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class EquipmentEnhanceLDlg : UIForm
{
    /// <summary>
    /// Keys passed to BindControl, GetControl, SetText and SetActive; each member names a child
    /// control bound in BindUIControls.
    /// </summary>
    public enum Components
    {
        Ani_Position,
        Label_Explanation,
        Buff,
        Sprite_Background1,
        Sprite_Background2,
        Sprite_BackUp,
        Button_x,
        Button_Enhance,
        Label_Buff,
        Label_Amount,
        Gold,
        Label_GoldNum,
        GoldDecrease,
        Label_NormalPrice,
        Label_Discount,
        Label_Stone1,
        Label_Stone2,
        Label_Stone3,
        Sprite_Red_Line,
        Label_UseNum,
        Slider_Quantity,
        Label_Tier101,
        Sprite_101,
        Sprite_101_glow,
        Label_Tier102,
        Sprite_102,
        Sprite_102_glow,
        Label_Tier103,
        Sprite_103,
        Sprite_103_glow,
        Label_Tier104,
        Sprite_104,
        Sprite_104_glow,
        Label_Tier105,
        Sprite_105,
        Sprite_105_glow,
        Label_Tier106,
        Sprite_106,
        Sprite_106_glow,
        Label_Tier201,
        Sprite_201,
        Label_Percentage01,
        Sprite_201_glow,
        Label_Tier202,
        Sprite_202,
        Label_Percentage02,
        Sprite_202_glow,
        Label_Tier203,
        Sprite_203,
        Label_Percentage03,
        Sprite_203_glow,
        Label_Tier204,
        Sprite_204,
        Label_Percentage04,
        Sprite_204_glow,
        Label_Tier205,
        Sprite_205,
        Label_Percentage05,
        Sprite_205_glow,
        Label_Tier206,
        Sprite_206,
        Label_Percentage06,
        Sprite_206_glow,
        Label_Name,
        Sprite_Equipment,
        Sprite_Grade,
        Sprite_Line,
        Info1,
        Label_ContentsName11,
        Label_ContentsName12,
        Label_ContentsName13,
        Label_ContentsName14,
        Label_ContentsName15,
        Label_ContentsName16,
        Label_ContentsNum11,
        Label_ContentsNum12,
        Label_ContentsNum13,
        Label_ContentsNum14,
        Label_ContentsNum15,
        Label_ContentsNum16,
        Info2,
        Label_ContentsName21,
        Label_ContentsName22,
        Label_ContentsName23,
        Label_ContentsName24,
        Label_ContentsName25,
        Label_ContentsName26,
        Label_ContentsNum21,
        Label_ContentsNum22,
        Label_ContentsNum23,
        Label_ContentsNum24,
        Label_ContentsNum25,
        Label_ContentsNum26,
        Sprite_Stone,
        Label_Stone,
        Button_Minus,
        Button_Plus,
    }
    
    /// <summary>
    /// Indexed by equipment slot count (0 to 6): the height of each option panel for that many
    /// slots. The entry at the same index in windowsize is the matching height of the whole window.
    /// </summary>
    int[] widgetsize = { 0, 35, 79, 119, 155, 200, 245 };
    int[] windowsize = { 0, 645, 718, 790, 857, 938, 1022 };

    /// <summary>
    /// Both option panels and the outer window are resized together in Resize, so all three must
    /// stay bound.
    /// </summary>
    UIWidget _originalEquipWidget;
    UIWidget _enchantEquipWidget;
    UIWidget _windowWidget;
    GameObject _windowPos;
    UISlider _quantitySlider;
    UIInput _quantityInput;
    float _originalHeight;

    EquipmentDisplay _equipDisplay = null;
    EquipmentDisplay _enchantEquipDisplay = null;
    TierBarometer _tierBarometer = null;
    TierBarometer _enchantTierBarometer = null;

    /// <summary>
    /// Committed ids, copied from the _ack fields only once UpdateUI finds valid equipment;
    /// UpdateBuff and Click_Enhance read these.
    /// </summary>
    long _equipID;
    long _buffUID;
    /// <summary>
    /// Staging ids set by UpdateData; they stay 0 when the acked equipment is missing or not in the
    /// NORMAL state.
    /// </summary>
    long _ackequipID;
    long _ackbuffUID;
    /// <summary>
    /// While true, UpdateBuff returns at once so the hidden dialog is not redrawn during the
    /// reforge effect.
    /// </summary>
    bool isReforgeEffect = false;
    StringBuilder _strRemainTime = new StringBuilder();

    // 창 내에서 표기되는 강화 단계. 맥스치 도달시 강화결과창에서 GS_EQUIPMENT_REFORGE_ACK 패킷을 통해 병합 연산
    int _currentStepNumber = 1;

    // 개수에 따른 재물질 데이터
    Dictionary<int, ReforgeData> _reforgeData = new Dictionary<int, ReforgeData>();

    public EquipmentEnhanceLDlg()
        : base()
    {
        
    }

    // Use this for initialization
    public override void BindUIControls()
    {
        // The base binding and BindControl must run before any GetControl or GetGameObject call
        // below, since those look up controls by Components key.
        base.BindUIControls();
        BindControl<Components>();

        _originalEquipWidget = GetControl<UIWidget>(Components.Sprite_Background1);
        _enchantEquipWidget = GetControl<UIWidget>(Components.Sprite_Background2);
        _windowWidget = GetControl<UIWidget>(Components.Sprite_BackUp);
        _windowPos = GetGameObject(Components.Ani_Position);
        // Captures the prefab window height before any Resize so Reposition can measure how much
        // height was removed.
        _originalHeight = _windowWidget.height;

        _equipDisplay = new EquipmentDisplay(GetControl<UILabel>(Components.Label_Name), GetControl<UISprite>(Components.Sprite_Grade), GetControl<UISprite>(Components.Sprite_Equipment));
        _equipDisplay.AddOption(0, GetGameObject(Components.Label_ContentsName11), GetControl<UILabel>(Components.Label_ContentsName11), GetControl<UILabel>(Components.Label_ContentsNum11));
        _equipDisplay.AddOption(1, GetGameObject(Components.Label_ContentsName12), GetControl<UILabel>(Components.Label_ContentsName12), GetControl<UILabel>(Components.Label_ContentsNum12));
        _equipDisplay.AddOption(2, GetGameObject(Components.Label_ContentsName13), GetControl<UILabel>(Components.Label_ContentsName13), GetControl<UILabel>(Components.Label_ContentsNum13));
        _equipDisplay.AddOption(3, GetGameObject(Components.Label_ContentsName14), GetControl<UILabel>(Components.Label_ContentsName14), GetControl<UILabel>(Components.Label_ContentsNum14));
        _equipDisplay.AddOption(4, GetGameObject(Components.Label_ContentsName15), GetControl<UILabel>(Components.Label_ContentsName15), GetControl<UILabel>(Components.Label_ContentsNum15));
        _equipDisplay.AddOption(5, GetGameObject(Components.Label_ContentsName16), GetControl<UILabel>(Components.Label_ContentsName16), GetControl<UILabel>(Components.Label_ContentsNum16));
        // The second display has no name, grade or icon widgets; it only fills option rows,
        // showing the range of the reforged item.
        _enchantEquipDisplay = new EquipmentDisplay(null, null, null);
        _enchantEquipDisplay.AddOption(0, GetGameObject(Components.Label_ContentsName21), GetControl<UILabel>(Components.Label_ContentsName21), GetControl<UILabel>(Components.Label_ContentsNum21));
        _enchantEquipDisplay.AddOption(1, GetGameObject(Components.Label_ContentsName22), GetControl<UILabel>(Components.Label_ContentsName22), GetControl<UILabel>(Components.Label_ContentsNum22));
        _enchantEquipDisplay.AddOption(2, GetGameObject(Components.Label_ContentsName23), GetControl<UILabel>(Components.Label_ContentsName23), GetControl<UILabel>(Components.Label_ContentsNum23));
        _enchantEquipDisplay.AddOption(3, GetGameObject(Components.Label_ContentsName24), GetControl<UILabel>(Components.Label_ContentsName24), GetControl<UILabel>(Components.Label_ContentsNum24));
        _enchantEquipDisplay.AddOption(4, GetGameObject(Components.Label_ContentsName25), GetControl<UILabel>(Components.Label_ContentsName25), GetControl<UILabel>(Components.Label_ContentsNum25));
        _enchantEquipDisplay.AddOption(5, GetGameObject(Components.Label_ContentsName26), GetControl<UILabel>(Components.Label_ContentsName26), GetControl<UILabel>(Components.Label_ContentsNum26));

        _tierBarometer = new TierBarometer(GetGameObject(Components.Info1));
        // The current-tier bar passes null for the percentage label because it shows only the
        // current grade, not chances.
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_101), null, GetControl<UISprite>(Components.Sprite_101_glow), GetControl<UILabel>(Components.Label_Tier101));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_102), null, GetControl<UISprite>(Components.Sprite_102_glow), GetControl<UILabel>(Components.Label_Tier102));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_103), null, GetControl<UISprite>(Components.Sprite_103_glow), GetControl<UILabel>(Components.Label_Tier103));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_104), null, GetControl<UISprite>(Components.Sprite_104_glow), GetControl<UILabel>(Components.Label_Tier104));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_105), null, GetControl<UISprite>(Components.Sprite_105_glow), GetControl<UILabel>(Components.Label_Tier105));
        _tierBarometer.Add(GetControl<UISprite>(Components.Sprite_106), null, GetControl<UISprite>(Components.Sprite_106_glow), GetControl<UILabel>(Components.Label_Tier106));
        _enchantTierBarometer = new TierBarometer(GetGameObject(Components.Info2));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_201), GetControl<UILabel>(Components.Label_Percentage01), GetControl<UISprite>(Components.Sprite_201_glow), GetControl<UILabel>(Components.Label_Tier201));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_202), GetControl<UILabel>(Components.Label_Percentage02), GetControl<UISprite>(Components.Sprite_202_glow), GetControl<UILabel>(Components.Label_Tier202));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_203), GetControl<UILabel>(Components.Label_Percentage03), GetControl<UISprite>(Components.Sprite_203_glow), GetControl<UILabel>(Components.Label_Tier203));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_204), GetControl<UILabel>(Components.Label_Percentage04), GetControl<UISprite>(Components.Sprite_204_glow), GetControl<UILabel>(Components.Label_Tier204));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_205), GetControl<UILabel>(Components.Label_Percentage05), GetControl<UISprite>(Components.Sprite_205_glow), GetControl<UILabel>(Components.Label_Tier205));
        _enchantTierBarometer.Add(GetControl<UISprite>(Components.Sprite_206), GetControl<UILabel>(Components.Label_Percentage06), GetControl<UISprite>(Components.Sprite_206_glow), GetControl<UILabel>(Components.Label_Tier206));

        _quantitySlider = GetControl<UISlider>(Components.Slider_Quantity);
        _quantityInput = GetControl<UIInput>(Components.Label_UseNum);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_x, Click_X);
        BindEvent<UIButton>(Components.Button_Enhance, Click_Enhance);
        // The Plus, Minus and input handlers only move the slider; the redraw comes from this
        // slider change binding, which calls UpdateUI.
        BindEvent<UISlider>(Components.Slider_Quantity, OnChange_Slider);
        BindEvent<UIButton>(Components.Button_Plus, OnClick_Plus);
        BindEvent<UIButton>(Components.Button_Minus, OnClick_Minus);
        BindEvent<UIInput>(Components.Label_UseNum, OnChange_Input);
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();
        // Starts UpdateBuff at once and then every second so the buff's remaining time counts
        // down; Close cancels it.
        InvokeRepeating("UpdateBuff", 0, 1);
    }

    public override void Close()
    {
        base.Close();
        // Stops the repeating UpdateBuff; without this the timer would keep running on a closed
        // form.
        CancelInvoke();

        // Only the committed ids are cleared. The _ack ids stay until the next UpdateData resets
        // them.
        _equipID = 0;
        _buffUID = 0;

        if (_equipDisplay != null)
        {
            _equipDisplay.Clear();
        }
    }

    #region === Public Methods
    public void Ack(GS_EQUIPMENT_REFORGE_DATA_GET_ACK ack)
    {
        // Initial entry point: rebuilds all cached data and opens the dialog.
        if (ack == null) return;

        // Reforge Data 보관
        _reforgeData.Clear();
        for (int i = 0; i < ack.ReforgeDataLength; ++i)
        {
            var item = ack.GetReforgeData(i);
            // Entries are keyed by StepNumber, so a repeated StepNumber in one ack makes
            // Dictionary.Add throw.
            if (item != null) _reforgeData.Add(item.StepNumber, new ReforgeData(item));
        }

        isReforgeEffect = false;

        // 각 연출창 공통으로 사용하는 상황이므로 모든 정보의 초기화를 하고 보여주도록 한다.
        _currentStepNumber = GetDivNum();
        UpdateData(ack.EquipID, ack.BuffUID);
        UpdateUI();
        Open();
    }

    /// <summary>
    /// Result of a reforge request: refreshes cached data and the chosen count, but does not
    /// redraw. UpdateUI runs later from the result popup's close callback.
    /// </summary>
    public void Ack(GS_EQUIPMENT_REFORGE_ACK ack)
    {
        if (ack == null) return;

        // Reforge Data 보관
        _reforgeData.Clear();
        for (int i = 0; i < ack.ReforgeDataLength; ++i)
        {
            var item = ack.GetReforgeData(i);
            if (item != null) _reforgeData.Add(item.StepNumber, new ReforgeData(item));
        }

        _currentStepNumber = ack.StepNumber;
        UpdateData(ack.Equip.Id, ack.BuffUID);
    }

    /// <summary>
    /// Hides the dialog while an effect plays. Re-enabling redraws the buff text before showing, so
    /// no stale timer value appears for up to a second.
    /// </summary>
    public void SetIsReforgeEffect(bool enable)
    {
        isReforgeEffect = enable;
        if (enable)
        {
            Hide();
        }
        else
        {
            UpdateBuff();
            Show();
        }
    }
    #endregion

    #region === Private Methods
    void UpdateData(long equipid, long buffUID)
    {
        // Reset first so rejected equipment leaves no earlier id to be committed by UpdateUI.
        _ackequipID = 0;
        _ackbuffUID = 0;

        EQUIPMENT_INFO info = NrTSingleton<Inventory>.Instance.GetEquipment(equipid);
        if (info == null || info._state != EQUIPMENT_INFO.eSTATUS.NORMAL) 
        {
            return;
        }

        // Refreshes _slotCount, which UpdateUI later uses to index the size tables.
        info.SetSlotCount();

        _ackequipID = equipid;
        _ackbuffUID = buffUID;

        // Places the slider for _currentStepNumber out of GetDivNum steps, so GetUseNum later
        // reads that count back.
        _quantitySlider.value = PublicUIMethod.SliderValueFrom1(_currentStepNumber, GetDivNum());
    }

    public void UpdateUI()
    {
        EQUIPMENT_INFO equip = NrTSingleton<Inventory>.Instance.GetEquipment(_ackequipID);
        if (equip == null || equip._state != EQUIPMENT_INFO.eSTATUS.NORMAL)
        {
            return;
        }

        // Commits the staged ids before the data lookup, so they are set even if no data exists
        // for the chosen count.
        _equipID = _ackequipID;
        _buffUID = _ackbuffUID;

        // Picks the cost and tier chances for the count the slider shows; every later step uses
        // this same entry.
        ReforgeData data = GetReforgeData(GetUseNum());
        if (data == null) return;

        ResizeAndReposition(equip._slotCount);
        SetEquip(equip);
        SetEnchantEquip(equip, data.Ratios);
        SetNeedGold(data.ItemCount, data.ReduceItemCount);
        SetCurrentGold(data.ItemKind);

        UpdateBuff();
        isReforgeEffect = false;
    }

    void ResizeAndReposition(int slotcount)
    {
        Resize(slotcount);
        Reposition(slotcount);
    }

    /// <summary>
    /// slotcount must lie in 0..6 because both tables have seven entries.
    /// </summary>
    void Resize(int slotcount)
    {
        _originalEquipWidget.height = widgetsize[slotcount];
        _enchantEquipWidget.height = widgetsize[slotcount];
        _windowWidget.height = windowsize[slotcount];
    }

    void Reposition(int slotcount)
    {
        Vector3 pos = _windowPos.transform.localPosition;
        // Moves the window down by half the height removed. With a prefab height of 1022 and two
        // slots (718), y becomes -(1022 - 718) * 0.5 = -152.
        pos.y = -(_originalHeight - _windowWidget.height) * 0.5f;
        _windowPos.transform.localPosition = pos;
    }

    void SetEquip(EQUIPMENT_INFO equip)
    {
        SetOriginalEquip(equip);
    }

    void SetOriginalEquip(EQUIPMENT_INFO equip)
    {
        _tierBarometer.UpdateTier(equip._grade);
        _equipDisplay.Set(equip, false);
    }

    /// <summary>
    /// Shows a window of tier slots the width of the bar (six here), ending at the highest tier
    /// with a nonzero chance. Example: nonzero ratios only at tiers 7 and 8 give hightTier 8 and
    /// startidx 2, so slots show tiers 3 to 8 and light only 7 and 8. If every ratio is 0, min and
    /// max stay 0 and slots show tiers 1 to 6, all unlit.
    /// </summary>
    void SetEnchantEquip(EQUIPMENT_INFO equip, List<EquipRatio> ratios)
    {
        int min = 0;
        int max = 0;
        int hightTier = 0;

        // Scans from the end so the first nonzero ratio found is the highest reachable tier.
        for (int i = ratios.Count - 1; i >= 0; --i)
        {
            var tier = ratios[i];
            if (tier.ratio > 0)
            {
                hightTier = tier.tier;
                break;
            }
        }

        // 시작점 초기화
        for (int i = 0; i < ratios.Count; ++i)
        {
            if (ratios[i].ratio > 0)
            {
                min = ratios[i].tier;
                break;
            }
        }

        max = hightTier;
        // Raising hightTier to the bar count keeps startidx from going negative and always fills
        // every slot.
        if (hightTier < _enchantTierBarometer.GetCount()) hightTier = _enchantTierBarometer.GetCount();

        int startidx = hightTier - _enchantTierBarometer.GetCount();
        int idx = 0;
        for (var tier = startidx; tier < hightTier; tier++)
        {
            // Loop values are zero-based, while tiers in ratios are one-based.
            int tierIndex = tier + 1;
            int ratio = GetRatio(tierIndex, ratios);
            _enchantTierBarometer.Update(idx++, tierIndex, ratio, ratio > 0);
        }

        // min and max bound the option range the reforged display shows.
        _enchantEquipDisplay.Set(equip, true, min, max);
    }

    int GetRatio(int tier, List<EquipRatio> ratios)
    {
        // Looks up the ratio by tier value, not by list position, so list order does not matter.
        return ratios.Find(first => first.tier.Equals(tier)).ratio;
    }

    void SetNeedGold(long needgold, long reducedGold)
    {
        // Shows the count chosen on the slider.
        SetText(Components.Label_UseNum, GetUseNum());

        var reducedStr = PublicUIMethod.ThousandSeparateString(reducedGold);
        var needStr = PublicUIMethod.ThousandSeparateString(needgold);
        // A discounted cost differs from the full cost. In that case the full cost is struck
        // through by the red line and the reduced cost is shown in Label_Stone3.
        var visibility = needgold != reducedGold;

        // Red_Line 유무에 따른 세팅 변화 대응
        UIWidget widget = GetControl<UIWidget>(Components.Label_Stone1);
        // Re-anchors the cost label before and after the strike-through toggles, since its layout
        // depends on whether the red line and reduced label are shown.
        if (widget != null)
            widget.UpdateAnchors();

        SetText(Components.Label_Stone1, string.Format("/{0}", needStr));
        SetActive(Components.Sprite_Red_Line, visibility);
        SetActive(Components.Label_Stone3, visibility);
        if (visibility)
        {
            SetText(Components.Label_Stone3, reducedStr);
            SetActive(Components.Sprite_Red_Line, true);
            UISprite sprite = GetControl<UISprite>(Components.Sprite_Red_Line);
            if (sprite != null)
                sprite.UpdateAnchors();
            if (widget != null)
                widget.UpdateAnchors();
        }
    }

    public void SetCurrentGold(int needitemkind)
    {
        // Shows how many of the required material the inventory holds, with thousand separators.
        SetText(Components.Label_Stone2, string.Format("{0}", PublicUIMethod.ThousandSeparateString(NrTSingleton<Inventory>.Instance.GetItemNum(needitemkind))));
        UILabel widget = GetControl<UILabel>(Components.Label_Stone2);
        if (widget != null)
            widget.UpdateAnchors();
    }

    void UpdateBuff()
    {
        if (isReforgeEffect)
        {
            return;
        }

        // Uses committed ids, so nothing is drawn until UpdateUI has accepted the equipment.
        EQUIPMENT_INFO info = NrTSingleton<Inventory>.Instance.GetEquipment(_equipID);
        if (info == null) return;

        ReforgeData data = GetReforgeData(GetUseNum());
        if (data == null) return;

        EquipEnchantManager.EquipReforgeBuff reforgeInfo = NrTSingleton<EquipEnchantManager>.Instance.Get(_equipID);
        long remainedTime = reforgeInfo == null ? 0 : reforgeInfo.RemainTime(PublicMethod.GetUTCDueDay());
        // The buff panel shows only when time remains and a buff id was supplied; otherwise the
        // explanation text takes its place.
        bool availableBuff = remainedTime > 0 && _buffUID > 0;
        SetActive(Components.Buff, availableBuff);
        SetActive(Components.Label_Explanation, !availableBuff);
        if (availableBuff)
        {
            Datas.BuffInfoData buffinfo = Datas.BuffInfo.Find((int)_buffUID);
            if (buffinfo != null)
            {
                double value = data.BuffedValue;
                Datas.StatDefineData statdata = Datas.StatDefine.Find(buffinfo.GetStatKind(0));
                // For this stat kind the stat name text serves as a format string, filled with the
                // value formatted with thousand separators.
                if (buffinfo.GetStatKind(0) == 20103)
                {
                    SetText(Components.Label_Buff, string.Format(NTextManager.Instance.GetText(statdata.Name), PublicUIMethod.ThousandSeparateString(value)));
                }
                else
                {
                    value = statdata.GetPrintedValue(value, buffinfo.TargetType);
                    // Truncates and scales by one hundredth: a printed value of 1234.7 becomes
                    // 1234, then 12.34. A percentage buff is divided by 100 again, giving 0.1234.
                    decimal printed = ((int)value) * 0.01m;
                    if (buffinfo.IsPercentage()) printed /= 100;
                    if (statdata != null)
                        SetText(Components.Label_Buff, string.Format("{0} {1}{2}", NTextManager.Instance.GetText(statdata.Name), printed, (buffinfo.IsPercentage() || buffinfo.IsBPValue() ? "%" : string.Empty)));
                }
            }

            // Refreshed on every tick, so the countdown advances once per second.
            SetText(Components.Label_Amount, PublicMethod.TimeToString(remainedTime));
        }
    }
    #endregion

    #region === Callbacks
    void Click_X()
    {
        Close();
    }

    void Click_Enhance()
    {
        ReforgeData data = GetReforgeData(GetUseNum());
        if (data == null) return;

        EQUIPMENT_INFO info = NrTSingleton<Inventory>.Instance.GetEquipment(_equipID);
        if (info == null)
        {
            return;
        }

        // Equipment at grade 6 or above gets only the error alarm, and no request is sent.
        if (info._grade >= 6)
        {
            var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (dlg != null)
            {
                dlg.Set(NTextManager.Instance.GetText("NOTIFY_ENCHANT_ERROR"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            return;
        }

        // 재료 아이템 부족시
        if (NrTSingleton<Inventory>.Instance.GetItemNum(data.ItemKind) < data.ReduceItemCount)
        {
            var form = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            form.SetRequireEnchantMaterial(data.ItemKind);
        }
        else
        {
            Send_Reforge(_equipID);

            // The spinner shows after the request is queued, while the GS_EQUIPMENT_REFORGE_ACK is
            // awaited.
            PublicUIMethod.ShowLoadingSpin(true);
        }
    }

    void Send_Reforge(long equipID)
    {
        var buff = NrTSingleton<EquipEnchantManager>.Instance.Get(equipID);

        // The packet is built in a delegate, so GetUseNum is read when SendBytes invokes it. The
        // buff count is taken from the buff lookup, or 0 when no buff exists.
        System.Func<object> send = delegate()
        {
            return GS_EQUIPMENT_REFORGE_REQ.CreateGS_EQUIPMENT_REFORGE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, equipID, buff != null ? buff.Count : 0, GetUseNum());
        };

        // Pairs the request with GS_EQUIPMENT_REFORGE_ACK as the expected reply id.
        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_EQUIPMENT_REFORGE_REQ>(ePACKET_ID.GS_EQUIPMENT_REFORGE_REQ, ePACKET_ID.GS_EQUIPMENT_REFORGE_ACK, send);
    }

    void OnChange_Slider()
    {
        // 슬라이더 이동시
        UpdateUI();
    }

    void OnChange_Input()
    {
        // 입력시
        int typedCount = 0;
        try
        {
            // int.Parse throws on empty, non-numeric or out-of-range text. The catch then keeps
            // the count the slider already shows.
            typedCount = int.Parse(_quantityInput.value);
        }
        catch (Exception)
        {
            typedCount = PublicUIMethod.SliderCountFrom1(_quantitySlider.value, GetDivNum());
        }

        // 0개 이하로 입력할 경우
        if (typedCount < 1)
        {
            _quantityInput.value = "1";
            typedCount = 1;
        }
        // 최대치를 넘어섰을 경우
        else if (typedCount > GetDivNum())
        {
            // 최대치로 입력
            _quantityInput.value = GetDivNum().ToString();
            typedCount = GetDivNum();
        }

        // Moving the slider triggers the bound slider change and with it UpdateUI.
        _quantitySlider.value = PublicUIMethod.SliderValueFrom1(typedCount, GetDivNum());
    }

    void OnClick_Minus()
    {
        // The count never drops below 1. At 1 the slider goes straight to its start, position 0.
        int newCount = Math.Max(1, GetUseNum() - 1);
        if (newCount == 1) _quantitySlider.value = 0;
        else _quantitySlider.value = PublicUIMethod.SliderValueFrom1(newCount, GetDivNum());
    }

    void OnClick_Plus()
    {
        // The count is capped at 5, the same upper bound GetDivNum returns.
        int newCount = Math.Min(5, GetUseNum() + 1);
        _quantitySlider.value = PublicUIMethod.SliderValueFrom1(newCount, GetDivNum());
    }

    /// <summary>
    /// Number of selectable counts: the ItemCount of the highest-step entry divided by 5, clamped
    /// to 1..5. ItemCount 17 gives 3, ItemCount 3 gives 0 raised to 1, and ItemCount 40 gives 8 cut
    /// to 5. With no data it returns 1.
    /// </summary>
    int GetDivNum()
    {
        ReforgeData reforgeData = GetMaxReforgeData();
        if (reforgeData == null) return 1;

        // 한번의 강화에 걸리는 횟수의 5분의 1만큼을 구합니다.
        int result = reforgeData.ItemCount / 5;
        if (result <= 0) result = 1;
        else if (result > 5) result = 5;
        return result;
    }

    int GetUseNum()
    {
        return PublicUIMethod.SliderCountFrom1(_quantitySlider.value, GetDivNum());
    }

    ReforgeData GetReforgeData(int usenum)
    {
        ReforgeData data = null;
        // Returns null when no entry exists for that count; every caller checks this before use.
        _reforgeData.TryGetValue(usenum, out data);
        return data;
    }

    /// <summary>
    /// Keeps the entry with the largest StepNumber. Dictionary order is not relied on, since each
    /// key is compared with the kept entry. Returns null when the dictionary is empty.
    /// </summary>
    ReforgeData GetMaxReforgeData()
    {
        ReforgeData data = null;
        var itr = _reforgeData.GetEnumerator();
        while (itr.MoveNext())
        {
            if (data != null)
            {
                if (itr.Current.Key <= data.StepNumber)
                {
                    continue;
                }
            }

            data = itr.Current.Value;
        }

        return data;
    }
    #endregion

    #region === 외부 연결 부분 ===
    /// <summary>
    /// 강화효과 창을 띄웁니다.
    /// </summary>
    public void SetEquipReforgeInfo(EQUIPMENT_INFO equipInfo, EQUIPMENT_INFO oldinfo, int maxgrade, int stepnumber, int stepnumber_max)
    {
        // Runs as a coroutine so the effect dialog can stay open for a timed delay before the
        // result popup.
        StartCoroutine(StartEquipReforgeEffectDlg(equipInfo, oldinfo, maxgrade, stepnumber, stepnumber_max));
    }

    IEnumerator StartEquipReforgeEffectDlg(EQUIPMENT_INFO equipInfo, EQUIPMENT_INFO oldinfo, int maxgrade, int stepnumber, int stepnumber_max)
    {
        // 확인 버튼을 눌렀을때 이벤트
        UIForm.CloseFunc ResultCloseFunc = delegate()
        {
            // Compares the grade in the equipInfo passed in. Below maxgrade the dialog is redrawn
            // and shown again for another attempt; otherwise it closes.
            if (equipInfo._grade < maxgrade)
            {
                UpdateUI();
                SetIsReforgeEffect(false);

                // 등급이 올랐다면 뉴 발생
                List<int> equipIds = new List<int>();
                equipIds.Add((int)equipInfo._id);
                // A grade increase marks the item kind as new in the inventory; otherwise the new
                // mark is removed.
                if (equipInfo._grade > oldinfo._grade)
                {
                    NrTSingleton<Inventory>.Instance.AddNewEquipKind(equipIds);
                }
                else
                {
                    NrTSingleton<Inventory>.Instance.RemoveNewEquipKind((int)equipInfo._id);
                }

                // 아이템 창이 열려있으면, 데이터를 새로갱신합니다.
                MainItemDlg dlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
                if (dlg != null && dlg.Visible)
                {
                    dlg.refreshData();
                }
            }
            else
            {
                Close();
            }
        };

        // Runs when the effect dialog closes and opens the result popup. It hands the popup
        // ResultCloseFunc, so confirming the result continues the chain.
        UIForm.CloseFunc EffectCloseFunc = delegate()
        {
            int count = 0;
            for (int i = 0; i < 6; ++i)
            {
                if (equipInfo._optMaterialKind[i] <= 0) continue;
                ++count;
            }

            var form = UIFormManager.Instance.OpenUIForm<Popup_equip_result>("Popup_equip_result", "UI Root", true);
            form.SetEquipReforgeInfo(equipInfo, oldinfo._grade, stepnumber, stepnumber_max);
            form._closeFunc = ResultCloseFunc;
        };

        EquipmentBootyEffectDlg effectDlg = UIFormManager.Instance.GetUIForm<EquipmentBootyEffectDlg>("EquipmentBootyEffectDlg", "UI Root");
        // If the effect dialog cannot be found, nothing is shown and neither callback runs, so
        // this dialog stays hidden.
        if (effectDlg != null)
        {
            effectDlg._closeFunc = EffectCloseFunc;
            effectDlg.Set(oldinfo._id, oldinfo._image, oldinfo._grade);
            effectDlg.Open();
            AudioManager.Instance.PlaySFX(UICamera.mainCamera.transform.position, "Event_Equipment", AudioManager.ePlayType.OVERLAP);
            // The effect plays for 2.1 seconds. Closing it then fires EffectCloseFunc.
            yield return YieldInstructionCache.WaitForSeconds(2.1f);
            effectDlg.Close();
        }
    }
    #endregion
}
