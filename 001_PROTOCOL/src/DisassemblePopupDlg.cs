/*
 * Shows a confirmation popup for decommissioning a ship and sends the decommission request when
 * confirmed. After the popup is created, SetDisassumbleUnit looks up the ship, computes the
 * durability and upgrade bonuses into fields, then calls SetContent. SetContent fills the labels,
 * sprites and two progress bars from those fields and from the player's hall-of-fame data. On Yes,
 * the stored ID and bunker flag go into a GS_SHIP_DECOMMISSION_REQ message and the popup closes.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using PROTOCOL.GAME.ID;
using UnityEngine;

public class DisassemblePopupDlg : UIForm
{
    private long _unitID;
    /// <summary>
    /// Stays 0 when the unit is not a ship or the ship is not found, and OnClick_Yes then refuses
    /// to send.
    /// </summary>
    private int _unitTableKind;
    private int _duabilityBonus;
    private int _upgradeBonus;
    /// <summary>
    /// Starts at 1 and is replaced by the bonus sum only when either bonus is positive, so a ship
    /// with no bonuses still shows 1.
    /// </summary>
    private int _exchangeCoreCount = 1;
    private int _disassembleItemKind;
    private bool _IsBunkerUnit;
    private GameDefine.eCOMMON_UNIT_TYPE _DisassmbleUnitType;

    public enum Components
    {
        Back_Collider,
        Label_Title,
        Button_x,
        Button_Explanation,
        Label_Explanation,
        Slider_Buff,
        Slider_Buff_Get,
        Label_Buff_Name,
        Label_Buff_Number,
        Label_Exp_Name,
        Label_Exp_Number,
        Label_Detail_Name_1,
        Label_Detail_Number_1,
        Label_Detail_Name_2,
        Label_Detail_Number_2,
        Sprite_Ship_Unit,
        Sprite_Ship_Type,
        Label_Ship_Tier,
        Button_Yes,
        Label_Yes,
        Button_No,
        Label_No,
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    public override void BindUIEvents()
    {
        // The background collider, the X button and the No button all close the popup without
        // sending anything.
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_x, OnClick_Close);
        BindEvent<UIButton>(Components.Button_Yes, OnClick_Yes);
        BindEvent<UIButton>(Components.Button_No, OnClick_Close);
        BindEvent<UIButton>(Components.Button_Explanation, OnClick_HallOfFame);
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    public override void Open()
    {
        base.Open();
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    public override void Close()
    {
        base.Close();
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    void OnClick_EmptySpace()            // 빈공간 터치
    {
        this.Close();
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    void OnClick_Close()                // 나가기
    {
        this.Close();
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    void OnClick_Yes()
    {
        // A negative ID or a non-positive table kind makes the click do nothing, and the popup
        // stays open.
        if (_unitID < 0 || _unitTableKind <= 0)
            return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);

        // The request is sent before Close, and the reply is matched to the ACK packet ID given in
        // Send_DisassembleUnit.
        Send_DisassembleUnit();

        this.Close();
    }

    /////////////////////////////////////////////////////////////////////////////////////////////

    void OnClick_HallOfFame()            // 해체 명예의 전당
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);

        // Opens the hall-of-fame dialog without closing this popup.
        UIFormManager.Instance.OpenUIForm<ShipDecommissionDlg>("ShipDecommissionDlg", "UI Root", true);
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    public void SetDisassumbleUnit(long unitID, int unitType)
    {
        // Only SHIP is handled; for any other type the table kind, bonuses and bunker flag keep
        // their current values, but the ID is still stored and the content refreshed.
        _DisassmbleUnitType = (GameDefine.eCOMMON_UNIT_TYPE)unitType;
        switch (_DisassmbleUnitType)
        {
            case GameDefine.eCOMMON_UNIT_TYPE.SHIP:
                {
                    Ship selectShipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(unitID);
                    if (selectShipInfo != null)
                    {
                        _unitTableKind = selectShipInfo.ShipKind;
                        _IsBunkerUnit = selectShipInfo.IsBunkerUnit;
                    }
                    // Called even when the ship was not found; the method then changes nothing.
                    calc_ShipDisassemblyExchangeCore(selectShipInfo);
                }
                break;
            default:
                break;
        }

        // SetContent reads the table kind and bonus fields set above, so it has to run after the
        // calculation.
        _unitID = unitID;
        SetContent();
    }

    void calc_ShipDisassemblyExchangeCore(Ship selectShipInfo)
    {
        if (selectShipInfo != null)
        {
            // Both ratios are stored in ten-thousandths, so a table value of 5000 becomes a scale
            // of 0.5.
            double DurabilityScale = selectShipInfo.ShipDataInfo.ShipDecommissionDurabilityPointRatio * 0.0001;
            double UpgradeScale = selectShipInfo.ShipDataInfo.ShipDecommissionUpgradePointRatio * 0.0001;
            //1. 내구도 보너스 구하기 
            if (selectShipInfo.ShipDataInfo != null)
            {
                //내구도 비율
                double DuRatio = selectShipInfo.GetCurDuability() / (double)selectShipInfo.GetMaxDurability();
                //비율 계수
                DuRatio *= DurabilityScale;

                //함선의 건조비용
                long ShipBuildFood = selectShipInfo.ShipDataInfo.BuildFood;
                // Build food, iron, oil, silver and build time are all converted into a single
                // gold amount below.
                long ShipBuildIron = selectShipInfo.ShipDataInfo.BuildIron;
                long ShipBuildOil = selectShipInfo.ShipDataInfo.BuildOil;
                long ShipBuildSilver = selectShipInfo.ShipDataInfo.BuildSilver;
                long ShipBuildTime = selectShipInfo.ShipDataInfo.BuildTime;

                //건조비용 -> 자원
                long ShipBuildGold = PublicMethod.exchange_resource_to_gold(ShipBuildFood, ShipBuildIron, ShipBuildOil, ShipBuildSilver, ShipBuildTime);

                //자원 * 내구도 비율 * 계수 / 상수
                double DuValue = (ShipBuildGold * DuRatio) / Datas.ConstInfo.DecommissionValue;
                // For example, durability 50 of 100 gives 0.5, times a scale of 0.5 gives 0.25;
                // with a build cost of 4000 gold and a DecommissionValue of 100, that is 4000 ×
                // 0.25 / 100 = 10, floored to 10.
                _duabilityBonus = (int)System.Math.Floor(DuValue);
            }

            //업그레이드 리스트(재료)
            List<keyItemInfo> CalcUpgradeItems = new List<keyItemInfo>();
            //업그레이드 리스트(ASSET)
            PROTOCOL.COMMON.ASSET nTotalResource = new PROTOCOL.COMMON.ASSET();
            //누계 시간
            long nTotalSpendTime = 0;

            //업그레이드 레벨이 있는 항목 모두 조사
            for (int CurKindSlot = 0; CurKindSlot < 16; CurKindSlot++)
            {
                // Each of the 16 slots names an upgrade kind group; groups the ship has no info
                // for, or has not upgraded, are skipped.
                int curKindGroup = selectShipInfo.ShipDataInfo.GetUpgradeKind(CurKindSlot);
                PROTOCOL.COMMON.SHIP_UPGRADEINFO curInfo = selectShipInfo.GetShipUpgradeInfo_FromKindGroup(curKindGroup);
                if (curInfo == null)
                    continue;
                if (curInfo.UpgradeLevel <= 0)
                    continue;

                List<Datas.ShipUpgradeInfoData> nRefList = ShipUpgradeInfoExtensions.GetGroup(curKindGroup);
                foreach (var nInfo in nRefList)
                {
                    // The loop depends on the group rows being in ascending level order: at
                    // current level 3, the rows up to level 3 are summed and the first row above
                    // it ends the loop.
                    if (nInfo.Level > curInfo.UpgradeLevel)
                        break;

                    nTotalResource.i64Food += nInfo.ReqFood;
                    nTotalResource.i64Iron += nInfo.ReqIron;
                    nTotalResource.i64Oil += nInfo.ReqOil;
                    nTotalResource.i64Silver += nInfo.ReqSilver;

                    // Spend time is accumulated with the resources and converted to gold together
                    // with them.
                    nTotalSpendTime += (long)nInfo.SpendTime;

                    var nIDNumPair = nInfo.ReqItem;
                    // Only rows with a positive item kind and count are recorded; repeated kinds
                    // stay as separate entries and are converted one by one below.
                    if (nIDNumPair.Key > 0 && nIDNumPair.Value > 0)        // 업글 재료가 있으면 저장해 둔다.
                    {
                        keyItemInfo KeyInfo = new keyItemInfo();
                        KeyInfo.kind = nIDNumPair.Key;
                        KeyInfo.count = nIDNumPair.Value;
                        CalcUpgradeItems.Add(KeyInfo);
                    }
                }
            }

            //구매한 모든 업그레이드 비용
            long ShipUpgradeFood = nTotalResource.i64Food;
            long ShipUpgradeIron = nTotalResource.i64Iron;
            long ShipUpgradeOil = nTotalResource.i64Oil;
            long ShipUpgradeSilver = nTotalResource.i64Silver;
            long ShipUpgradeTime = nTotalSpendTime;

            long ShipUpgradeGold = PublicMethod.exchange_resource_to_gold(ShipUpgradeFood, ShipUpgradeIron, ShipUpgradeOil, ShipUpgradeSilver, ShipUpgradeTime);
            // The whole upgrade spend is scaled and divided by the same constant as the durability
            // bonus, with no durability ratio applied.
            double UPValue = (ShipUpgradeGold * UpgradeScale) / Datas.ConstInfo.DecommissionValue;
            _upgradeBonus = (int)System.Math.Floor(UPValue);

            double MatgerialUPCore = 0.0;
            foreach (var MGInfo in CalcUpgradeItems)
            {
                // Materials whose item data cannot be found add nothing to the bonus.
                var nMGItemInfo = Datas.ItemInfo.Find(MGInfo.kind);
                if (nMGItemInfo == null)
                    continue;

                // Each material contributes its count divided by the item's Value6; the total is
                // floored once, after the loop.
                MatgerialUPCore += MGInfo.count / nMGItemInfo.Value6;
            }
            MatgerialUPCore = System.Math.Floor(MatgerialUPCore);
            _upgradeBonus += (int)MatgerialUPCore;

            // When both bonuses are zero, the exchange count keeps its current value instead of
            // becoming 0.
            if (_duabilityBonus > 0 || _upgradeBonus > 0)
            {
                _exchangeCoreCount = _duabilityBonus + _upgradeBonus;
            }
        }
    }

    void SetContent()
    {
        string explain = string.Empty;
        Datas.ShipInfoData shipInfo = Datas.ShipInfo.Find(_unitTableKind);
        // Without ship data, the explanation stays empty and the type sprite and tier label are
        // left as they were.
        if (shipInfo != null)
        {
            string shipName = NTextManager.Instance.GetText(shipInfo.Name);
            explain = string.Format(NTextManager.Instance.GetText("UI_DECOMMISSION_DESC"), shipName);

            SetSprite(Components.Sprite_Ship_Type, PublicUIMethod.GetShipTypeString((GameDefine.eSHIP_CLASS_TYPE)shipInfo.UnitClass));
            SetText(Components.Label_Ship_Tier, PublicUIMethod.GetTierString(shipInfo.Kind).ToString());
        }


        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_DISASSEMBLE_TITLE"));
        SetText(Components.Label_Explanation, explain);

        //명예의 전당 정보 가져오기
        var decommissionInfo = NrTSingleton<User>.Instance.ShipDecommissionManager.GetDecommissionInfo();
        int level = 0;
        long point = 0;
        long maxpoint = 0;
        // A ship kind with no hall-of-fame entry shows level 0 and 0 points.
        if (decommissionInfo.ContainsKey(_unitTableKind) == true)
        {
            var value = decommissionInfo[_unitTableKind];
            level = value.m_Level;
            point = value.m_Point;
        }
        // The bars and the number label measure against the points needed for the next level after
        // the current one.
        maxpoint = Datas.ShipDecommissionInfo.GetNextLevelPoint(_unitTableKind, level);

        string buffText = NrTSingleton<User>.Instance.ShipDecommissionManager.GetBuffTextKey(_unitTableKind);

        string buffLevelTextKey = "UI_DECOMMISSION_BUFF_LEVEL";
        // At or above the table's max level, the max-level text is used for the buff name.
        if (level >= Datas.ShipDecommissionInfo.GetMaxLevel(_unitTableKind))
        {
            buffLevelTextKey = "UI_DECOMMISSION_BUFF_LEVEL_MAX";
        }

        // The label is the level text, formatted with the level, followed by the buff description
        // text.
        SetText(Components.Label_Buff_Name, string.Format("{0} {1}", string.Format(NTextManager.Instance.GetText(buffLevelTextKey), level), NTextManager.Instance.GetText(buffText)));

        UIProgressBar sliderValue = GetControl<UIProgressBar>(Components.Slider_Buff);
        UIProgressBar sliderValue1 = GetControl<UIProgressBar>(Components.Slider_Buff_Get);

        if (sliderValue != null)
        {
            // The first bar shows the current points, clamped to 0 to 1; for example, 30 of 100
            // gives 0.3.
            float percentage = point / (float)maxpoint;
            if (percentage < 0)
                percentage = 0f;
            if (percentage > 1)
                percentage = 1f;

            sliderValue.value = percentage;
        }

        if (sliderValue1 != null)
        {
            // The second bar previews the points after this decommission: 30 current plus 10
            // gained over 100 gives 0.4, and any overshoot is capped at 1.
            float percentage = (point + _exchangeCoreCount) / (float)maxpoint;
            if (percentage < 0)
                percentage = 0f;
            if (percentage > 1)
                percentage = 1f;

            sliderValue1.value = percentage;
        }

        SetText(Components.Label_Buff_Number, string.Format(NTextManager.Instance.GetText("UI_DECOMMISSION_BUFF_EXP_CURRENT_MAX"), point, maxpoint));

        SetText(Components.Label_Exp_Name, NTextManager.Instance.GetText("UI_DECOMMISSION_BUFF_EXP"));
        SetText(Components.Label_Exp_Number, string.Format("{0:n0}", _exchangeCoreCount));

        // The sprite name is the table kind padded to three digits, so kind 7 becomes "Ship_007";
        // the format call has no placeholder and leaves the name unchanged.
        string spriteShip = "Ship_" + _unitTableKind.ToString("d3");
        SetSprite(Components.Sprite_Ship_Unit, string.Format(spriteShip, _unitTableKind));

        SetText(Components.Label_Detail_Name_1, NTextManager.Instance.GetText("UI_DISASSEMBLE_BONUS_DURABILITY"));
        SetText(Components.Label_Detail_Number_1, string.Format("{0:n0}", _duabilityBonus));

        SetText(Components.Label_Detail_Name_2, NTextManager.Instance.GetText("UI_DISASSEMBLE_BONUS_SHIP_UPGRADE"));
        SetText(Components.Label_Detail_Number_2, string.Format("{0:n0}", _upgradeBonus));
        SetText(Components.Label_Yes, NTextManager.Instance.GetText("UI_BUTTON_DISASSEMBLE"));
        SetText(Components.Label_No, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"));
    }

    private void Send_DisassembleUnit()
    {
        // The message is built when SendBytes invokes this function, reading _unitID and
        // _IsBunkerUnit at that moment.
        Func<object> fnCreateSendBuf = () =>
        {
            var stMsg = PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_REQ.CreateGS_SHIP_DECOMMISSION_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _unitID, _IsBunkerUnit);
            return stMsg;
        };

        // Passes both the request ID and the expected ACK ID for the reply.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_REQ>(ePACKET_ID.GS_SHIP_DECOMMISSION_REQ,
                ePACKET_ID.GS_SHIP_DECOMMISSION_ACK, fnCreateSendBuf, true);

    }

    /// <summary>
    /// Pairs an upgrade material's item kind with its required count so that its core value can be
    /// added to the upgrade bonus.
    /// </summary>
    private class keyItemInfo
    {
        public int kind;
        public int count;
    }

}
