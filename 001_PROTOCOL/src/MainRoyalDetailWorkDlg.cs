/*
 * Shows the detail popup for one Royal Society research that is in progress: its name, description
 * and icon, the stat value at the current and next level, the level against the maximum, and a
 * countdown with a progress bar. SetNode stores the tree node, its level row, its UI row and
 * optional work info, and must run before Open, which returns early when node or data is missing.
 * Open fills the static labels, then shares _UpdateWork with UIUpdate, which refreshes the
 * countdown, gauge and gold price each tick and closes the popup once time runs out. Two buttons
 * offer speeding the work up with gold or with items.
 */
using UnityEngine;
using Datas;
using ValtaNix;
using GameLogic.BuffEx;

public class MainRoyalDetailWorkDlg : UIForm
{
    public override void Init()
    {
        base.Init();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        // Cached because _UpdateWork writes these two controls on every UIUpdate tick.
        _lblTimeLeft = GetControl<UILabel>(Components.Label_TimeLeft);
        _sldGauge = GetControl<UISlider>(Components.Slider_Timeleft);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_x,     new EventDelegate.Callback(Click_Exit));
        BindEvent<UIButton>(Components.Button_Imm, new EventDelegate.Callback(Click_Acceleration));
        BindEvent<UIButton>(Components.Button_Upgrade, new EventDelegate.Callback(Click_Item_Acceleration));
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
    }

    public override void Open()
    {
        base.Open();

        // Both are set only by SetNode and cleared in Close_End, so opening without a fresh
        // SetNode skips all of the filling below.
        if(null == node || null == data)
            return;

        SetText(Components.Label_Title, NTextManager.Instance.GetText(uiData.Name));
        SetText(Components.Label_Master_01, NTextManager.Instance.GetText(uiData.Instruction));
        SetSprite(Components.Sprite_Icon, uiData.Icon);

        var postfix = string.Empty;
        // For percent measures the postfix from GetPercentString is handed to ApplyPercentString
        // for both values; any other measure leaves it empty.
        if ("MEASURE_PERCENT" == uiData.Measure)
            postfix = PublicUIMethod.GetPercentString();
        var now = 0f;
        var next = 0f;
        {
            // The current value comes from the buff tied to this level's row, built at data.Level;
            // if no buff row is found, now stays 0.
            Datas.BuffInfoData pBuffInfoData = Datas.BuffInfo.Find(data.BuffUid);
            if(null != pBuffInfoData)
            {
                var pBuffUnit = BuffInfoDataExtensions.MakeBuffUnit(pBuffInfoData, data.Level);

                Datas.StatDefineData pStatDefineData = Datas.StatDefine.Find(pBuffUnit.kind);           
                // Percentage buffs pass their percentage scaled by 0.01, so a percentage of 15
                // reaches GetPrintedValue as 0.15; other buffs pass their raw value.
                now = (float)StatDefineDataExtensions.GetPrintedValue(pStatDefineData, 
                    BuffInfoDataExtensions.IsPercentage(pBuffInfoData) ? pBuffUnit.percentage * 0.01 : pBuffUnit.value, pBuffUnit.pProperty.buffTarget);
            }
            // The next value reads the row for level + 1 of the same kind; when that row is
            // missing, pBuffInfoData still holds the current buff and is evaluated at level + 1,
            // and next stays 0 only when no buff was found at all.
            Datas.RoyalsocietyInfoData pInfoData = Datas.RoyalsocietyInfo.Find(node.STOCK._kind, (short)(node.STOCK._level + 1));
            if(null != pInfoData)
                pBuffInfoData = Datas.BuffInfo.Find(pInfoData.BuffUid);
            if(null != pBuffInfoData)
            {
                var pBuffUnit = BuffInfoDataExtensions.MakeBuffUnit(pBuffInfoData, node.STOCK._level + 1);

                Datas.StatDefineData pStatDefineData = Datas.StatDefine.Find(pBuffUnit.kind);           
                next = (float)StatDefineDataExtensions.GetPrintedValue(pStatDefineData, 
                    BuffInfoDataExtensions.IsPercentage(pBuffInfoData) ? pBuffUnit.percentage * 0.01 : pBuffUnit.value, pBuffUnit.pProperty.buffTarget);
            }
           
        }

        SetText(Components.Label_Next_Level_01, 
            string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_CURRENT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(now, postfix)));
        SetText(Components.Label_Next_Level_02,        
            string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_NEXT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(next, postfix)));
        // Shows progress as the current level over the kind's maximum, for example "3/10".
        SetText(Components.Label_Number, string.Format("{0}/{1}", data.Level, RoyalsocietyInfo.GetMaxLevel(data.Kind)));

        TerritoryBuilding pBuildingInfo = NrTSingleton<Territory>.Instance.GetBuildInfo_RoyalSociety();

        // The item speed-up button is grayed unless the work can be accelerated and the
        // acceleration dialog accepts the building's position index; && skips SetBuilding_PosIndex
        // when canAccelerate fails. Without a Royal Society building the button keeps its previous
        // gray state.
        if (pBuildingInfo != null)
        {
            long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(pBuildingInfo.idx);
            AccelerationDlg pAccelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");

            if (true == PublicUIMethod.canAccelerate(workID) && pAccelerationDlg.SetBuilding_PosIndex(pBuildingInfo.posIndex))
            {
                GetControl<UISprite>(Components.Button_Upgrade).gray = false;
            }
            else
            {
                GetControl<UISprite>(Components.Button_Upgrade).gray = true;
            }
        }

        // Runs once here so the countdown and price show on the first frame instead of waiting for
        // UIUpdate.
        _UpdateWork();
    }
    
    public override void Close()
    {        
        base.Close();
    }

    public override void Close_End()
    {        
        base.Close_End();

        // Clearing these makes a later Open without SetNode return early; uiData and workinfo stay
        // set until the next SetNode overwrites them.
        node = null;
        data = null;
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        _UpdateWork();
    }

    #region Event - Click
    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Tapping the background collider closes without the click sound that Click_Exit plays.
    /// </summary>
    private void OnClick_EmptySpace()
    {
        Close();
    }

    private void Click_Acceleration()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);

        // The controller supplies the work ID for the gold price and the kind and position index
        // for the request; without one the click does nothing and the popup stays open.
        TerritoryBuildingController pController = TerritoryController.Instance.GetBuildingController_ByKind(17);

        if (null == pController)
            return;

        long WorkID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(pController.BuildingData.idx);

        long price = MainBuildSelectDlg.GetAccelerateGold(WorkID);

        // With too little gold the error is shown and the popup stays open; otherwise it closes at
        // the end even when canGoldAccelerate refuses and no confirmation appears.
        if (NrTSingleton<User>.Instance.Gold < price)
        {
            ErrorNetworkHandler.OnError(PROTOCOL.ERROR_CODE.ERR_NOT_ENOUGH_GOLD);
            return;
        }

        if (true == PublicUIMethod.canGoldAccelerate(WorkID))
        {
            MessageBoxDlg pDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            // The request is sent only from the confirm callback, carrying the building's kind,
            // position index, the work ID and the user's five resource amounts, which are read
            // when the builder delegate runs rather than at click time.
            pDlg.SetIconButtonPopup(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_SPEEDUP_BY_GOLD_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), false, (int)price,
                () =>
                {
                    FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_ACCELERATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_ACCELERATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_ACCELERATION_ACK, () =>
                    {
                        return PROTOCOL.FLATBUFFERS.GS_COMMAND_ACCELERATION_REQ.CreateGS_COMMAND_ACCELERATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                        26, pController.BuildingData.kind, 0, (short)pController.BuildingData.posIndex, 0, (sbyte)System.Convert.ToByte(false),
                        0, 0, 0, 0, PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(FlatBuffers.NFlatBufferBuilder.FBB,
                        NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold), WorkID);
                    });
                });
        }

        Close();
    }

    /// <summary>
    /// Repeats the check Open uses to gray the button: when it passes the acceleration dialog
    /// opens, otherwise the gold warning is shown. Without a Royal Society building nothing
    /// happens.
    /// </summary>
    private void Click_Item_Acceleration()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        TerritoryBuilding pBuildingInfo = NrTSingleton<Territory>.Instance.GetBuildInfo_RoyalSociety();

        if (pBuildingInfo != null)
        {
            long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(pBuildingInfo.idx);
            
            AccelerationDlg pAccelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");

            if (true == PublicUIMethod.canAccelerate(workID) && pAccelerationDlg.SetBuilding_PosIndex(pBuildingInfo.posIndex))
            {
                pAccelerationDlg.Open();
            }
            else
            {
                PublicUIMethod.WarningEnoughGold();
            }
        }
    }
    #endregion

    #region Set
    /// <summary>
    /// pWorkInfo may be null; _UpdateWork then resolves it from the stock's work index on first use
    /// and caches it. data is the row for the node's current level, which Open reads for the
    /// current value and the max level.
    /// </summary>
    public void SetNode(Skill.Tree.INode pNode, PROTOCOL.COMMON.WORK_INFO pWorkInfo)
    {
        node = pNode;
        data = RoyalsocietyInfo.Find(node.STOCK._kind, (short)node.STOCK._level);
        uiData = RoyalsocietyUiInfo.Find(node.STOCK._kind);
        workinfo = pWorkInfo;
    }
    #endregion

    #region Work
    private void _UpdateWork()
    {
        // A missing work record leaves the countdown, gauge and price as they were and skips the
        // auto-close.
        if (null == workinfo)
        {
            var pStcok = node.STOCK as Skill.Tree.RSStock;
            workinfo = NrTSingleton<Territory>.Instance.GetWorkInfo(pStcok._workIDX);
            if (null == workinfo)
                return;
        }

        float time = PublicMethod.leftUTCDueDay(workinfo.COMPLETETIME);
        _lblTimeLeft.text = PublicMethod.TimeToString((long)time);
        // Gauge example: start 1000, complete 1600 and 150 left give total 600 and a value of 1 -
        // 150/600 = 0.75.
        float total = workinfo.COMPLETETIME - workinfo.STARTTIME;
        _sldGauge.value = 1f - time / total;
        SetText(Components.Label_GoldNumber, MainBuildSelectDlg.GetAccelerateGold(workinfo.IDX).ToString());
        // Once the due time is reached the popup closes itself, so it never stays open on finished
        // research.
        if (0 >= time)
            Close();
    }
    #endregion

    #region UIControl
    /// <summary>
    /// Keys passed to BindControl, GetControl, SetText and BindEvent to reach this form's child
    /// controls.
    /// </summary>
    public enum Components
    {
        Back_Collider,
        Button_x,
        Label_Title,
        Label_Next_Level_01,
        Label_Next_Level_02,
        Label_Number,
        Sprite_Icon,
        Slider_Timeleft,
        Label_TimeLeft,
        Button_Imm,
        Button_Upgrade,
        Label_GoldNumber,
        Label_Upgrade,
        Label_Time,
        Label_Master_01,
        Label_Alram,
    }

    UILabel _lblTimeLeft = null;
    UISlider _sldGauge = null;
    #endregion

    /// <summary>
    /// Tree node of the research shown; its STOCK supplies kind and level, and as an RSStock the
    /// work index.
    /// </summary>
    Skill.Tree.INode node = null;
    Datas.RoyalsocietyInfoData data = null;
    Datas.RoyalsocietyUiInfoData uiData = null;
    PROTOCOL.COMMON.WORK_INFO workinfo = null;
}
