/*
 * Shows the state of one trade city: its title, population, buff, owning guild, a countdown slider
 * for the current occupation phase, and one of two lists. Normal mode lists the stationed troops;
 * occupation-time mode lists the top five guilds by occupation progress. SetSelectTradeCityKind
 * stores the city kind and mode, then fills the view from the player's cached city, and
 * SetTradeCityController toggles panels by the city's occupation state. Each UIUpdate re-runs that
 * controller when the state or city changes and refreshes the countdowns. Occupation rows call
 * back here for remaining time, progress write-back and rank swaps. Close returns the camera to
 * the city position saved by MoveCameraTradeCity.
 */
using UnityEngine;
using System.Collections.Generic;
using Datas;
using DEFINE;
using GameLogic.Field;

using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using GameLogic;
using System;
using ScrollGrid;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class TradeCityDetailDlg : UIForm
{
    public enum Components
    {
        Label_Title,

        Progress_VictoryTime,
        Label_RestTime,
        Progress_PeaceTime,
        Label_LastTime,

        Label_titlebar_GuardList,
        Scroll_GuardList,
        Grid_GuardList,

        Label_titlebar_Enemy,
        Sprite_EnemyGuildFlag,
        Label_EnemyGuildName,
        Label_EnemyExplane,
        Sprite_Guild_Symbol,

        Sprite_PeaceBackDark,
        Sprite_OurAllyBackDark,
        Sprite_EnemyBackDark,

        Button,
        Button_Assemble,
        Button_Return,
        Label_Alarm,
        Label_titlebar_Peace,

        Peace,
        Occupy,

        Label_Population,

        Buff,
        Sprite_IconFrame,
        Label_BuffTitle,

        Button_Giveup,
        Background_Giveup,
        Label_Giveup,

        Button_Manage,
        Background_Manage,
        Label_Manage,

        Label_NoOccupation,
        GuardList,

        Background_Assemble,

        Button_TexRateLog,
        Label_Time_01,

        Label_Log_01,
        Sprite_LogBox_01,
        Sprite_Log_image_01,
        Sprite_Log_image_02,

        OccupyList,
        Contents_Now,
        Sprite_OccupyNow_GuildSymbol,
        Label_OccupyNow_GuildName,
        Sprite_OccupyNow_GuildFalg,
        Progress_OccupyNow,
        Label_OccupyNow_Time,
        Grid_OccupyList,
    }

    /// <summary>
    /// Refresh, SetTradeCityDetailDlg and RequestTradeCityInfo switch only on the first two values,
    /// so eType_TradePattern matches none of their cases.
    /// </summary>
    public enum eDlgType
    {
        eType_Normal,
        eType_OccuaptionTime,
        eType_TradePattern = 2,
    }

    /// <summary>
    /// Read by both row types to decide whether to run their occupation countdowns.
    /// </summary>
    public TradeCityDetailDlg.eDlgType DlgType
    {
        get { return m_eDlgType; }
    }

    /// <summary>
    /// Grid
    /// </summary>
    private InfinityGrid _gridGuardList = null;              //!< 화면에 나타날 그리드
    /// <summary>
    /// Backing list for the guard grid, rebuilt by AddTroopInfoItem.
    /// </summary>
    private List<object> guardListGridItem = new List<object>();
    private InfinityGrid _gridOccupyList = null;              //!< 화면에 나타날 그리드
    /// <summary>
    /// Backing list for the occupation grid. Whenever AddOccupationTimeInfoItem gets past its early
    /// returns, it trims or pads this list to exactly m_ciOccupationItemMaxCount entries.
    /// </summary>
    private List<object> occupyListGridItem = new List<object>();
    /// <summary>
    /// Length of the occupation ranking. The top five are kept, and any shortfall is padded with
    /// placeholder rows; the row rank icons also cover ranks 1 to 5.
    /// </summary>
    public const int m_ciOccupationItemMaxCount = 5;

    /// <summary>
    /// Set by SetTradeCityNormalDetailDlg or SetTradeCityOccupationTimeDetailDlg from the user's
    /// cached cities. Methods that check it return early while it is null.
    /// </summary>
    TradeCity tradeCity = null;
    TradeCityDetailDlg.eDlgType m_eDlgType;

    /// <summary>
    /// Stays -1 until SetSelectTradeCityKind runs; every request in this dialog sends this value as
    /// the city kind.
    /// </summary>
    int selectCityKind = -1;
    /// <summary>
    /// Last occupation state applied to the panels. UpdateTradeCityDetailDlg compares it with the
    /// city's live state to know when to run SetTradeCityController again.
    /// </summary>
    DEFINE.GameDefine.eTRADECITY_OCCUPATION eOccupation = DEFINE.GameDefine.eTRADECITY_OCCUPATION.NONE;

    /// <summary>
    /// Written only by CalcRemainResourceCount, never below 0.
    /// </summary>
    int remainResourceCount;

    /// <summary>
    /// Length of the current timed phase, chosen per state in SetTradeCityController.
    /// StateStartTime plus this value gives the phase end, and the value also serves as the slider
    /// maximum; for example, TradecityCaptureKeepMinute × 60.
    /// </summary>
    long completeTimeValue;

    UIProgressBar peaceSlider;
    UILabel peaceLabel;

    GameObject guardListObject;

    UIProgressBar victorySlider;
    UILabel victoryLabel;

    UIButton buttonAssemble;
    UIButton buttonGiveUp;
    UIButton buttonManage;
    UIButton buttonLog;

    UISprite spriteAssemble;

    /// <summary>
    /// City position saved by MoveCameraTradeCity. Close moves the camera back here only while
    /// bSetRestoreCamPos is set.
    /// </summary>
    Vector3 restoreCamPos = new Vector3(0.0f, 0.0f, 0.0f);
	/// <summary>
	/// The camera target is pulled back by these amounts on x and z. For example, a city at (100,
	/// 50) is viewed from a target at (95.3, 45.3).
	/// </summary>
	float offX = 4.7f;
	float offY = 4.7f;

    UILabel PopulationLabel;
    GameObject objBuff;

    /// <summary>
    /// Widgets of the current-occupier panel, filled by SetOccupyContents. Each write there is
    /// skipped while its widget is null.
    /// </summary>
    UISprite m_OccupationTryGuildSymbol = null;
    UISprite m_OccupationTryGuildFlag = null;
    UILabel m_OccupationTryGuildName = null;
    UILabel m_OccupationTryGuildRemainTime = null;
    UIProgressBar m_OccupationTryGuildTimeProgress = null;

    /// <summary>
    /// Set by MoveCameraTradeCity. It is cleared on Open and after the restore in Close, so
    /// reopening without a camera move does not jump the camera.
    /// </summary>
    bool bSetRestoreCamPos = false;

    public override void Init()
    {
        base.Init();

        // InitGrid relies on the grid references that BindUIControls assigns.
        InitGrid();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        _gridGuardList = GetControl<InfinityGrid>(Components.Grid_GuardList);
        _gridOccupyList = GetControl<InfinityGrid>(Components.Grid_OccupyList);

        peaceSlider = GetControl<UIProgressBar>(Components.Progress_PeaceTime);
        peaceLabel = GetControl<UILabel>(Components.Label_LastTime);

        guardListObject = GetGameObject(Components.GuardList);

        victorySlider = GetControl<UIProgressBar>(Components.Progress_VictoryTime);
        victoryLabel = GetControl<UILabel>(Components.Label_RestTime);

        buttonAssemble = GetControl<UIButton>(Components.Button_Assemble);
        buttonGiveUp = GetControl<UIButton>(Components.Button_Giveup);
        buttonManage = GetControl<UIButton>(Components.Button_Manage);
        buttonLog = GetControl<UIButton>(Components.Button_TexRateLog);

        PopulationLabel = GetControl<UILabel>(Components.Label_Population);
        objBuff = GetGameObject(Components.Buff);

        // The no-occupation text is set once here; SetTradeCityController only toggles its
        // visibility afterwards.
        SetText(Components.Label_NoOccupation, NTextManager.Instance.GetText("UI_OCCUPY_DONT_OCCUPY_DESC"));

		spriteAssemble = GetControl<UISprite>(Components.Background_Assemble);

        // 점령중인 연합
        m_OccupationTryGuildSymbol = GetControl<UISprite>(Components.Sprite_OccupyNow_GuildSymbol);
        m_OccupationTryGuildFlag = GetControl<UISprite>(Components.Sprite_OccupyNow_GuildFalg);
        m_OccupationTryGuildName = GetControl<UILabel>(Components.Label_OccupyNow_GuildName);
        m_OccupationTryGuildRemainTime = GetControl<UILabel>(Components.Label_OccupyNow_Time);
        m_OccupationTryGuildTimeProgress = GetControl<UIProgressBar>(Components.Progress_OccupyNow);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
        BindEvent<UIButton>(Components.Button_Giveup, OnClick_GiveUp);
        BindEvent<UIButton>(Components.Button_Manage, OnClick_Manage);
        BindEvent<UIButton>(Components.Button_Assemble, OnClick_Rally);
        BindEvent<UIButton>(Components.Button_TexRateLog, OnClickCityLogDlg);
    }

    public override void Open()
    {
        // Cleared before the form opens, so Close restores the camera only if MoveCameraTradeCity
        // is called during this opening.
        bSetRestoreCamPos = false;

        base.Open();
		PublicUIMethod.HideBackUI();
    }

    public override void Close()
    {
        if (bSetRestoreCamPos)
        {
            GameCameraController.Instance.SetTargetPos(restoreCamPos, true, true);
            bSetRestoreCamPos = false;
        }

        base.Close();
		PublicUIMethod.ShowBackUI();
    }

    public override void Refresh()
    {
        // While hidden, the dialog keeps its old rows and skips the rebuild.
        if (Visible == false)
        {
            return;
        }

        base.Refresh();

        // Removing from 0 to the total count empties each grid. Only the list for the current mode
        // is then refilled.
        _gridGuardList.RemoveRange(0, _gridGuardList._dataManager._TotalDataCount);
        _gridOccupyList.RemoveRange(0, _gridOccupyList._dataManager._TotalDataCount);
    
        switch(m_eDlgType)
        {
            case TradeCityDetailDlg.eDlgType.eType_Normal:
                {
                    AddTroopInfoItem();
                    break;
                }
            case TradeCityDetailDlg.eDlgType.eType_OccuaptionTime:
                {
                    AddOccupationTimeInfoItem();
                    
                    break;
                }
        }
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
        // Runs every UI update, so the countdowns and the current-occupier panel stay live while
        // the dialog is shown.
        UpdateTradeCityDetailDlg();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    private void InitGrid()
    {
        // Both templates get the same name, but different row components are added. The guard grid
        // spawns GridItem_TradeCityDetail rows and the occupation grid spawns
        // GridItem_TradeCityOccupationTime rows, which OccupationTimeRankUp later looks up with
        // GetComponent.
        _gridGuardList._serializeInfo.item.name = "GridItem_TradeCityDetail";
        _gridGuardList._serializeInfo.item.AddComponent<GridItem_TradeCityDetail>();
        // Binds the grid to its backing list; later InsertRange and RemoveRange calls go through
        // the grid.
        _gridGuardList.Init(guardListGridItem, _gridGuardList._serializeInfo.item, new Type[0]);

        _gridOccupyList._serializeInfo.item.name = "GridItem_TradeCityDetail";
        _gridOccupyList._serializeInfo.item.AddComponent<GridItem_TradeCityOccupationTime>();
        _gridOccupyList.Init(occupyListGridItem, _gridOccupyList._serializeInfo.item, new Type[0]);
    }

    public int GetSelectedTradeCityKind()
    {
        return selectCityKind;
    }

    /// <summary>
    /// Entry point for showing a city; the mode defaults to normal. Both fields are stored before
    /// SetTradeCityDetailDlg runs, because it reads both of them.
    /// </summary>
    public void SetSelectTradeCityKind(int cityKind, TradeCityDetailDlg.eDlgType dlgType = eDlgType.eType_Normal)
    {
        selectCityKind = cityKind;

        m_eDlgType = dlgType;

        SetTradeCityDetailDlg();
    }

    private void OnClick_Return()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
        Close();
    }

    private void OnClick_GiveUp()
    {
        // The give-up request is sent only from the confirm box's yes callback; choosing no does
        // nothing.
        MessageBoxDlg msgBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");

        if (msgBoxDlg != null)
        {
            msgBoxDlg.Set(string.Empty, NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_CONFIRM_GIVEUP"),
                        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"),
                        () =>
                        {
                            GiveUp();
                        }
                        , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null);
            msgBoxDlg.Open();
        }
    }

    /// <summary>
    /// 점령 포기
    /// </summary>
    private void GiveUp()
    {
        // Nothing is sent before a city has been loaded into the dialog.
        if (tradeCity == null)
        {
            return;
        }

        Func<object> func = delegate()
        {
            // Uses the cached city's own CityKind rather than selectCityKind.
            return GS_TRADECITY_GIVEUP_REQ.CreateGS_TRADECITY_GIVEUP_REQ(FlatBuffers.NFlatBufferBuilder.FBB, tradeCity.CityKind);
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_TRADECITY_GIVEUP_REQ>(ePACKET_ID.GS_TRADECITY_GIVEUP_REQ, ePACKET_ID.GS_TRADECITY_GIVEUP_REQ, func, false);
    }

    /// <summary>
    /// Takes the reply to the trade item request sent by OnClick_Manage, then opens the tax dialog
    /// for the city kind in that reply with its freight and ship-group values.
    /// </summary>
    public void Callback_Trade_Manage(GS_TRADE_ITEM_GET_ACK data)
    {
        TradeCityTaxDlg form = UIFormManager.Instance.GetUIForm<TradeCityTaxDlg>("TradeCityTaxDlg", "UI Root");
        form.SetTradeCityInfo(data.CityKind, data.CurShipGroupFreight, data.ShipGroupFreight, data.ShipGroupID);
        form.Open();
    }

    /// <summary>
    /// 무역도시 관리 도시 세율 수정을 위해 세율 정보 요청 1단계
    /// </summary>
    private void OnClick_Manage()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);

        Func<object> func = delegate()
        {
            // Requests trade item data for the selected city, with 0 in the second field.
            return GS_TRADE_ITEM_GET_REQ.CreateGS_TRADE_ITEM_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, selectCityKind, 0);
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_TRADE_ITEM_GET_REQ>(ePACKET_ID.GS_TRADE_ITEM_GET_REQ, ePACKET_ID.GS_TRADE_ITEM_GET_REQ, func, true);
    }

    /// <summary>
    /// 집결
    /// </summary>
    private void OnClick_Rally()
    {
        // A rally is offered only for a loaded city in the OCCUPY state, and only to a player with
        // a nonzero GUILDID. Any other case returns without a sound or a change.
        if (tradeCity == null)
        {
            return;
        }

        if (tradeCity.eOccupationState != DEFINE.GameDefine.eTRADECITY_OCCUPATION.OCCUPY)
        {
            return;
        }
        if (NrTSingleton<User>.Instance.GUILDID == 0)
        {
            return;
        }

        AssembleTimeDlg form = UIFormManager.Instance.GetUIForm<AssembleTimeDlg>("AssembleTimeDlg", "UI Root");

        if (form != null)
        {
            // The rally form is opened first and then given the city kind.
            form.Open();

            form.SetSelectCityKind(selectCityKind);
        }

        // Closes this dialog whether or not the rally form was found.
        Close();
    }

    /// 20151105 무역도시 로그 팝업창 열기
    private void OnClickCityLogDlg()
    {
        Func<object> func = delegate()
        {
            return GS_TRADECITY_LOG_REQ.CreateGS_TRADECITY_LOG_REQ(FlatBuffers.NFlatBufferBuilder.FBB, selectCityKind);
        };

        // Sends the log request and opens the log popup at once, without waiting for a reply here.
        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_TRADECITY_LOG_REQ>(ePACKET_ID.GS_TRADECITY_LOG_REQ, ePACKET_ID.GS_TRADECITY_LOG_REQ, func, true);

        UIFormManager.Instance.OpenUIForm<TradeCityLogPopupDlg>("TradeCityLogPopupDlg", "UI Root", true);
    }

    private void SetTradeCityController()
    {
        // The alarm and no-occupation labels start hidden on every run. Only the states below that
        // need them turn them back on.
        SetActive(Components.Label_Alarm, false);
        SetActive(Components.Label_NoOccupation, false);

        // Each state decides which of the guard list, occupation list, peace slider, victory
        // slider and rally button are visible. Most states also pick completeTimeValue, the length
        // that ActionReaminTime and GetTradeCityRemainTime count down against.
        switch (eOccupation)
        {
            case GameDefine.eTRADECITY_OCCUPATION.NONE:         // 관리자 없음
                guardListObject.SetActive(false);
                SetActive(Components.OccupyList, false);
                peaceSlider.gameObject.SetActive(false);
                victorySlider.gameObject.SetActive(false);
                buttonAssemble.gameObject.SetActive(false);
                objBuff.SetActive(true);

                SetActive(Components.Label_NoOccupation, true);

                break;
            // The protection phase lasts the city's buffedPeaceTime and is shown on the peace
            // slider.
            case GameDefine.eTRADECITY_OCCUPATION.ZEROTIME:     // 보호시간
                guardListObject.SetActive(false);
                SetActive(Components.OccupyList, false);
                peaceSlider.gameObject.SetActive(true);
                victorySlider.gameObject.SetActive(false);
                buttonAssemble.gameObject.SetActive(false);
                objBuff.SetActive(true);

                completeTimeValue = tradeCity.buffedPeaceTime;
                break;
            case GameDefine.eTRADECITY_OCCUPATION.BATTLEWAIT:
                guardListObject.SetActive(false);
                SetActive(Components.OccupyList, false);
                peaceSlider.gameObject.SetActive(true);
                victorySlider.gameObject.SetActive(false);
                buttonAssemble.gameObject.SetActive(false);
                SetActive(Components.Label_Alarm, false);

                // Every timed state but FINISHBATTLEWAIT assigns completeTimeValue; that one keeps
                // the last value set.
                completeTimeValue = ConstInfo.CityOccupationBattleWaitTime;
                break;
            // The victory slider and rally button are shown, and give-up, manage and log are
            // hidden. The list that appears depends on the mode. The phase length is
            // TradecityCaptureKeepMinute × 60; a value of 30 would give 1800.
            case GameDefine.eTRADECITY_OCCUPATION.BATTLEREADY:
                GetGameObject(Components.Occupy).SetActive(false);
                peaceSlider.gameObject.SetActive(false);
                victorySlider.gameObject.SetActive(true);
                buttonAssemble.gameObject.SetActive(true);

                buttonGiveUp.gameObject.SetActive(false);
                buttonManage.gameObject.SetActive(false);
                buttonLog.gameObject.SetActive(false);

                SetActive(Components.Label_Alarm, true);

                if (m_eDlgType == TradeCityDetailDlg.eDlgType.eType_Normal)
                {
                    guardListObject.SetActive(true);
                    objBuff.SetActive(true);
                }
                else if (m_eDlgType == eDlgType.eType_OccuaptionTime)
                {
                    SetActive(Components.OccupyList, true);
                    objBuff.SetActive(false);
                }
                
                completeTimeValue = ConstInfo.TradecityCaptureKeepMinute * 60;

                break;
            // OCCUPY uses the same layout as BATTLEREADY, except that the buff is hidden. The
            // panels below are then chosen by whether there is an OccupationTryGuildID.
            case GameDefine.eTRADECITY_OCCUPATION.OCCUPY:
                GetGameObject(Components.Occupy).SetActive(false);
                peaceSlider.gameObject.SetActive(false);
                victorySlider.gameObject.SetActive(true);
                buttonAssemble.gameObject.SetActive(true);

                buttonGiveUp.gameObject.SetActive(false);
                buttonManage.gameObject.SetActive(false);
                buttonLog.gameObject.SetActive(false);

                SetActive(Components.Label_Alarm, true);

                objBuff.SetActive(false);

                if (m_eDlgType == TradeCityDetailDlg.eDlgType.eType_Normal)
                {
                    guardListObject.SetActive(true);
                }
                else if (m_eDlgType == TradeCityDetailDlg.eDlgType.eType_OccuaptionTime)
                {
                    SetActive(Components.OccupyList, true);
                }

                // When a guild has an OccupationTryGuildID, its capture time is counted down.
                // Otherwise the phase runs for CitywarEndIntervalMax × 60.
                if (tradeCity.OccupationTryGuildID > 0)
                {
                    completeTimeValue = ConstInfo.TradecityCaptureKeepMinute * 60;
                }
                else
                {
                    completeTimeValue = ConstInfo.CitywarEndIntervalMax * 60;
                }

                // With no OccupationTryGuildID (0), only the peace background is shown, with the
                // guard list in normal mode or the occupation list otherwise.
                if (tradeCity.OccupationTryGuildID == 0)
                {
                    SetActive(Components.Label_Alarm, true);

                    if (m_eDlgType == TradeCityDetailDlg.eDlgType.eType_Normal)
                    {
                        guardListObject.SetActive(true);
                    }
                    else
                    {
                        GetGameObject(Components.OccupyList).SetActive(true);
                    }

                    SetActive(Components.Sprite_PeaceBackDark, true);
                    SetActive(Components.Sprite_OurAllyBackDark, false);
                    GetGameObject(Components.Occupy).SetActive(false);
                    SetActive(Components.Sprite_EnemyBackDark, false);
                }
                else
                {
                    // In normal mode, the panel depends on whether the OccupationTryGuildID is the
                    // player's guild. Another guild gets the enemy panel with its name, flag and
                    // symbol, where a flag not found in the table falls back to a fixed sprite.
                    // The player's own guild gets the ally background and guard list.
                    // Occupation-time mode fills the current-occupier panel through
                    // SetOccupyContents instead.
                    if (m_eDlgType == TradeCityDetailDlg.eDlgType.eType_Normal)
                    {
                        if (tradeCity.OccupationTryGuildID != NrTSingleton<User>.Instance.GUILDID)
                        {
                            SetActive(Components.Label_Alarm, false);
                            guardListObject.SetActive(false);

                            GetGameObject(Components.Peace).SetActive(false);
                            SetActive(Components.Sprite_PeaceBackDark, false);
                            SetActive(Components.Sprite_OurAllyBackDark, false);

                            GetGameObject(Components.Occupy).SetActive(true);
                            SetActive(Components.Sprite_EnemyBackDark, true);

                            SetText(Components.Label_EnemyGuildName, string.Format("[{0}]{1}"
                                , tradeCity.OccupationTryGuildNickName, tradeCity.OccupationTryGuildName));

                            SetText(Components.Label_titlebar_Enemy, NTextManager.Instance.GetText("UI_OCCUPY_OTHER_GUILD"));
                            SetText(Components.Label_EnemyExplane, NTextManager.Instance.GetText("UI_OCCUPY_OTHER_GUILD_DESC"));

                            GuildFlagData GUField = GuildFlag.Find(tradeCity.OccupationTryGuildFlag);
                            if (GUField != null)
                            {
                                SetSprite(Components.Sprite_EnemyGuildFlag, GUField.SprName);
                            }
                            else
                            {
                                SetSprite(Components.Sprite_EnemyGuildFlag, "guildflag00");
                            }

                            GuildFlagSymbolData GUFieldSymbol = GuildFlagSymbol.Find(tradeCity.OccupationTryGuildFlagSymbol);

                            if (GUFieldSymbol != null)
                            {
                                SetSprite(Components.Sprite_Guild_Symbol, GUFieldSymbol.SprName);
                            }
                        }
                        else
                        {
                            SetActive(Components.Label_Alarm, true);
                            guardListObject.SetActive(true);

                            SetActive(Components.Sprite_PeaceBackDark, false);
                            SetActive(Components.Sprite_OurAllyBackDark, true);

                            GetGameObject(Components.Occupy).SetActive(false);
                            SetActive(Components.Sprite_EnemyBackDark, false);
                        }
                    }
                    else
                    {
                        SetActive(Components.Label_Alarm, true);
                        GetGameObject(Components.OccupyList).SetActive(true);

                        SetActive(Components.Sprite_PeaceBackDark, true);
                        SetActive(Components.Sprite_OurAllyBackDark, false);

                        GetGameObject(Components.Occupy).SetActive(false);
                        SetActive(Components.Sprite_EnemyBackDark, false);

                        SetOccupyContents();
                    }
                }

                break;
            // No completeTimeValue is assigned here, so the countdown keeps measuring against the
            // length set by the previous state.
            case GameDefine.eTRADECITY_OCCUPATION.FINISHBATTLEWAIT:
                guardListObject.SetActive(false);
                SetActive(Components.OccupyList, false);
                peaceSlider.gameObject.SetActive(true);
                victorySlider.gameObject.SetActive(false);
                buttonAssemble.gameObject.SetActive(false);
                objBuff.SetActive(false);
                break;
            case GameDefine.eTRADECITY_OCCUPATION.PEACETIME:
                guardListObject.SetActive(false);
                SetActive(Components.OccupyList, false);
                peaceSlider.gameObject.SetActive(true);
                victorySlider.gameObject.SetActive(false);
                buttonAssemble.gameObject.SetActive(false);
                objBuff.SetActive(false);

                completeTimeValue = tradeCity.buffedPeaceTime;
                break;
        }

		if (eOccupation == GameDefine.eTRADECITY_OCCUPATION.OCCUPY)
		{
			if(tradeCity == null)
				return;
		}

		// Regardless of state, the rally button is greyed and disabled for players whose GUILDID
		// is 0 or less, and re-enabled otherwise.
		if (0 >= NrTSingleton<User>.Instance.GUILDID)
		{
			spriteAssemble.gray = true;
			buttonAssemble.enabled = false;
			
		}
		else
		{
			spriteAssemble.gray = false;
			buttonAssemble.enabled = true;
		}
    }

    /// <summary>
    /// Runs on every UIUpdate. Panels are reapplied only when the occupation state or the city kind
    /// changed; for example, a move from BATTLEWAIT to BATTLEREADY runs the controller once. The
    /// timers and the occupier panel update on every call.
    /// </summary>
    public void UpdateTradeCityDetailDlg()
    {
        if (tradeCity == null)
        {
            return;
        }

        if (eOccupation != tradeCity.eOccupationState ||
            selectCityKind != tradeCity.CityKind)
        {
            eOccupation = tradeCity.eOccupationState;
            SetTradeCityController();
        }

        ActionReaminTime();
        SetOccupyContents();
    }

    /// <summary>
    /// Polled by occupation rows to find which row should follow the live countdown.
    /// </summary>
    public long GetOccupationGuildID()
    {
        return tradeCity.OccupationTryGuildID;
    }

    /// <summary>
    /// The phase end is StateStartTime + completeTimeValue, and leftUTCDueDay is given that end
    /// time. For example, a phase starting at 1000 with length 1800 ends at 2800. The result
    /// therefore changes when a state change picks a new completeTimeValue.
    /// </summary>
    public long GetTradeCityRemainTime()
    {
        return PublicMethod.leftUTCDueDay(tradeCity.StateStartTime + completeTimeValue);
    }

    /// <summary>
    /// Called by the row that follows the live countdown. It writes the progress into the cached
    /// city record so that a later list rebuild sorts by the current value. Guild IDs without a
    /// record are ignored.
    /// </summary>
    public void SetUpdateOccupationTime(long lGuildID, int iOccupationTime)
    {
        PROTOCOL.COMMON.TRADECITY_OCCUPATION_TIME_INFO tradecity_OccupationTimeInfo = null;

        if (tradeCity.m_DicOccupationTimeInfo.TryGetValue(lGuildID, out tradecity_OccupationTimeInfo))
        {
            tradecity_OccupationTimeInfo.m_iOccupationTime = iOccupationTime;
        }
    }

    private void ActionReaminTime()
    {
        if (tradeCity == null)
        {
            return;
        }

        // A StateStartTime of 0 or less means no phase is running, so the labels and sliders are
        // left as they are.
        if (tradeCity.StateStartTime <= 0)
        {
            return; // 점령상태 아님
        }

        // 여기까지 들어왔다면 무역도시는 점령을 진행하고 있는것이다.
        if (eOccupation == GameDefine.eTRADECITY_OCCUPATION.OCCUPY)
        {
            // In OCCUPY the slider fills as time passes. value / Max is float division: 450
            // remaining of 1800 gives 1 − 0.25 = 0.75. A negative remaining time is shown as 0
            // with a full slider.
            long value = GetTradeCityRemainTime();
            float Max = completeTimeValue;

            // Only the slider that SetTradeCityController made visible is updated.
            if (victorySlider.gameObject.activeInHierarchy == true)
            {
                if (value >= 0)
                {
                    victoryLabel.text = PublicMethod.TimeToString(value);
                    victorySlider.value = 1.0f - (value / Max);
                }
                else
                {
                    victoryLabel.text = PublicMethod.TimeToString(0);
                    victorySlider.value = 1.0f;
                }
            }
            else
            {
                if (value >= 0)
                {
                    peaceLabel.text = PublicMethod.TimeToString(value);
                    peaceSlider.value = 1.0f - (value / Max);
                }
                else
                {
                    peaceLabel.text = PublicMethod.TimeToString(0);
                    peaceSlider.value = 1.0f;
                }
            }
        }
        else
        {
            long tradeCityDefaultTime = 0;

            // In other timed states the label shows the phase end through leftGameTimeToUTCString,
            // and the slider uses the same 1 − remaining/length rule. NONE leaves both sliders
            // untouched.
            if (eOccupation != GameDefine.eTRADECITY_OCCUPATION.NONE)
            {
                tradeCityDefaultTime = tradeCity.StateStartTime + completeTimeValue;

                long value = PublicMethod.leftUTCDueDay(tradeCityDefaultTime);
                float Max = completeTimeValue;

                if (victorySlider.gameObject.activeInHierarchy == true)
                {
                    victoryLabel.text = PublicMethod.leftGameTimeToUTCString(tradeCityDefaultTime);
                    victorySlider.value = 1.0f - (value / Max);
                }
                else
                {
                    peaceLabel.text = PublicMethod.leftGameTimeToUTCString(tradeCityDefaultTime);
                    peaceSlider.value = 1.0f - (value / Max);
                }
            }
        }
    }

    public void MoveCameraTradeCity()
    {
		// The city's 2D port position maps onto the x/z plane at height 0.
		var trade =  FieldMapManager.Get(FieldType.Stage).fMap.GetTradePortPosition(selectCityKind);
		Vector3 pos = new Vector3(trade.x, 0.0f, trade.y);
		// The unshifted position is saved so that Close returns the camera to the city itself.
		restoreCamPos = pos;
		bSetRestoreCamPos = true;

		pos.x -= offX;
		pos.z -= offY;

		GameCameraController.Instance.SetTargetPos(pos, true, true);
    }

    /// <summary>
    /// Dispatches on the mode stored by SetSelectTradeCityKind.
    /// </summary>
    public void SetTradeCityDetailDlg()
    {
        switch (m_eDlgType)
        {
            case TradeCityDetailDlg.eDlgType.eType_Normal:
                SetTradeCityNormalDetailDlg();
                break;
            case TradeCityDetailDlg.eDlgType.eType_OccuaptionTime:
                SetTradeCityOccupationTimeDetailDlg();
                break;
        }
    }

    /// <summary>
    /// Fills normal mode. It stops early when the city is not cached or has no table data, leaving
    /// earlier widget values in place.
    /// </summary>
    public void SetTradeCityNormalDetailDlg()
    {
        SetActive(Components.Button, true);

        // Hidden here; SetTradeCityController turns it back on only in BATTLEREADY and OCCUPY.
        buttonAssemble.gameObject.SetActive(false);

        SetText(Components.Label_Giveup, NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_GIVEUP"));

        tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);

        if (tradeCity == null)
        {
            return;
        }

        TradecityInfoData TCInfo = TradecityInfo.Find(selectCityKind);

        if (TCInfo == null)
        {
            return;
        }

        GetControl<UILabel>(Components.Label_EnemyExplane).gameObject.SetActive(true);
        GetGameObject(Components.Peace).SetActive(false);
        GetGameObject(Components.Occupy).SetActive(false);

        // The buff line is the buff text, " : " and a percentage. For example, a quantity of 15
        // reads "... : 15%".
        string strBuffQuantity = NTextManager.Instance.GetText(TCInfo.BuffDesc) + " : " + string.Format("{0}%", tradeCity.GetBuffQuantity());
        SetSprite(Components.Sprite_IconFrame, TCInfo.BuffIcon);
        SetText(Components.Label_BuffTitle, strBuffQuantity);

        eOccupation = tradeCity.eOccupationState;
        PopulationLabel.text = PublicUIMethod.ThousandSeparateString(tradeCity.PopulationNum);

        SetText(Components.Label_Title, NTextManager.Instance.GetText(TCInfo.Name));

        // No owning guild: the peace panel shows only when RallyID is 0 or less. Give-up, manage
        // and log are hidden.
        if (tradeCity.OccupationGuildID <= 0)
        {
            if (tradeCity.RallyID <= 0)
            {
                GetGameObject(Components.Peace).SetActive(true);
                SetActive(Components.Sprite_PeaceBackDark, true);
                SetActive(Components.Sprite_OurAllyBackDark, false);
                SetActive(Components.Sprite_EnemyBackDark, false);
            }

            GetGameObject(Components.Occupy).SetActive(false);

            SetActive(Components.Button_Giveup, false);
            SetActive(Components.Button_Manage, false);
            SetActive(Components.Button_TexRateLog, false);
        }
        else
        {
            GetGameObject(Components.Occupy).SetActive(true);
            SetActive(Components.Button_TexRateLog, true);

            SetText(Components.Label_EnemyGuildName, string.Format("[{0}]{1}"
                   , tradeCity.OccupationGuildNickName, tradeCity.OccupationGuildName));

            GuildFlagData GUField = GuildFlag.Find(tradeCity.OccupationGuildFlag);

            if (GUField != null)
            {
                SetSprite(Components.Sprite_EnemyGuildFlag, GUField.SprName);
            }
            else
            {
                SetSprite(Components.Sprite_EnemyGuildFlag, "guildflag00");
            }

            GuildFlagSymbolData GUFieldSymbol = GuildFlagSymbol.Find(tradeCity.OccupationGuildFlagSymbol);

            if (GUFieldSymbol != null)
            {
                SetSprite(Components.Sprite_Guild_Symbol, GUFieldSymbol.SprName);
            }

            // isMine picks between the ally and enemy backgrounds below. A player without a guild
            // object keeps false, and the give-up and manage buttons keep their previous
            // visibility.
            bool isMine = false;

            Guild GUobject = NrTSingleton<GuildManager>.Instance.GetGuild();

            if (GUobject != null)
            {
                SetActive(Components.Label_EnemyExplane, true);

                if (GUobject.GetGuildID() == tradeCity.OccupationGuildID)
                {
                    isMine = true;

                    SetText(Components.Label_titlebar_Enemy, NTextManager.Instance.GetText("UI_OCCUPY_OUR_GUILD"));
                    SetText(Components.Label_EnemyExplane, NTextManager.Instance.GetText("UI_OCCUPY_OUR_GUILD_DESC"));

                    SetActive(Components.Button_Giveup, true);
                    SetActive(Components.Button_Manage, true);

                    // Only a GuildMemberRank of exactly 5 enables give-up and manage. Any other
                    // rank sees them greyed and disabled.
                    if (NrTSingleton<User>.Instance.GuildMemberRank == 5)
                    {
                        buttonGiveUp.enabled = true;
                        GetControl<UISprite>(Components.Background_Giveup).gray = false;

                        buttonManage.enabled = true;
                        GetControl<UISprite>(Components.Background_Manage).gray = false;
                    }
                    else
                    {
                        buttonGiveUp.enabled = false;
                        GetControl<UISprite>(Components.Background_Giveup).gray = true;

                        buttonManage.enabled = false;
                        GetControl<UISprite>(Components.Background_Manage).gray = true;
                    }
                }
                else
                {
                    isMine = false;
                    SetText(Components.Label_titlebar_Enemy, NTextManager.Instance.GetText("UI_OCCUPY_OTHER_GUILD"));
                    SetText(Components.Label_EnemyExplane, NTextManager.Instance.GetText("UI_OCCUPY_OTHER_GUILD_DESC"));

                    SetActive(Components.Button_Giveup, false);
                    SetActive(Components.Button_Manage, false);
                }
            }

            SetActive(Components.Sprite_PeaceBackDark, false);
            SetActive(Components.Sprite_OurAllyBackDark, isMine);
            SetActive(Components.Sprite_EnemyBackDark, !isMine);
        }

        // In these battle states, the peace and occupy panels are hidden whoever owns the city.
        if (eOccupation == GameDefine.eTRADECITY_OCCUPATION.BATTLEREADY ||
            eOccupation == GameDefine.eTRADECITY_OCCUPATION.OCCUPY ||
            eOccupation == GameDefine.eTRADECITY_OCCUPATION.FINISHBATTLEWAIT)
        {
            GetGameObject(Components.Peace).SetActive(false);
            GetGameObject(Components.Occupy).SetActive(false);
        }

        // Runs last so that its state-based toggles override the owner-based ones above.
        SetTradeCityController();
    }

    /// <summary>
    /// Fills occupation-time mode. The guard list and general Button are hidden, and the occupation
    /// list is shown before AddOccupationTimeInfoItem builds it, since that method returns early
    /// while its grid is inactive.
    /// </summary>
    public void SetTradeCityOccupationTimeDetailDlg()
    {
        SetActive(Components.Button, false);

        tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);

        if (tradeCity == null)
        {
            return;
        }

        TradecityInfoData TCInfo = TradecityInfo.Find(selectCityKind);
        if (TCInfo == null)
        {
            return;
        }

        eOccupation = tradeCity.eOccupationState;
        PopulationLabel.text = PublicUIMethod.ThousandSeparateString(tradeCity.PopulationNum);

        SetText(Components.Label_Title, NTextManager.Instance.GetText(TCInfo.Name));

        GetGameObject(Components.Peace).SetActive(false);
        GetGameObject(Components.Occupy).SetActive(false);

        guardListObject.SetActive(false);
        GetGameObject(Components.OccupyList).SetActive(true);

        // Contents_Now starts hidden either way. SetOccupyContents shows it once the
        // OccupationTryGuildID has a time record.
        if (tradeCity.OccupationTryGuildID <= 0)
        {
            SetActive(Components.Contents_Now, false);
        }
        else
        {
            SetActive(Components.Contents_Now, false);
        }

        AddOccupationTimeInfoItem();

        SetTradeCityController();
    }

    /// <summary>
    /// The remaining count is the field's count minus the first value of each fleet, floored at 0.
    /// For example, 100 with fleets of 30 and 80 gives −10, which is stored as 0.
    /// </summary>
    private void CalcRemainResourceCount(FieldResource pFieldResource)
    {
        remainResourceCount = pFieldResource.GetRemainCount();

        if (pFieldResource.fleetDict == null)
        {
            return;
        }

        Dictionary<long, FieldFleetBuilder>.Enumerator it = pFieldResource.fleetDict.GetEnumerator();

        while (it.MoveNext())
        {
            remainResourceCount -= (int)it.Current.Value.value[0];
        }

        // 이렇게 되면 안됩니다.
        if (remainResourceCount < 0)
        {
            remainResourceCount = 0;
        }
    }

    /// <summary>
    /// Normal mode asks for troops and manage info; occupation-time mode asks for the occupation
    /// times.
    /// </summary>
    public void RequestTradeCityInfo()
    {
        switch (m_eDlgType)
        {
            case TradeCityDetailDlg.eDlgType.eType_Normal:
                {
                    RequestTradeCityTroopInfo();

                    RequestTradeCityManageInfo();

                    break;
                }
            case TradeCityDetailDlg.eDlgType.eType_OccuaptionTime:
                {
                    RequestTradeCityOccuaptionTimeInfo();
                    break;
                }
        }
    }

    /// <summary>
    /// 주둔군 정보 요청 - 4번
    /// </summary>
    public void RequestTradeCityTroopInfo()
    {
        if (tradeCity == null)
        {
            return;
        }

        // Troop data is requested only when the city's OccupationTryGuildID is the player's own
        // guild.
        if (tradeCity.OccupationTryGuildID != NrTSingleton<User>.Instance.GUILDID)
        {
            return;
        }

        Func<object> func = delegate()
        {
            return GS_TRADECITY_TROOP_GET_REQ.CreateGS_TRADECITY_TROOP_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, selectCityKind);
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_TRADECITY_TROOP_GET_REQ>(ePACKET_ID.GS_TRADECITY_TROOP_GET_REQ, ePACKET_ID.GS_TRADECITY_TROOP_GET_REQ, func, true);
    }

    /// <summary>
    /// 관리 정보 요청 - 확인만
    /// </summary>
    public void RequestTradeCityManageInfo()
    {
        Func<object> func = delegate()
        {
            return GS_TRADECITY_MANAGE_INFO_REQ.CreateGS_TRADECITY_MANAGE_INFO_REQ(FlatBuffers.NFlatBufferBuilder.FBB, selectCityKind);
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_TRADECITY_MANAGE_INFO_REQ>(ePACKET_ID.GS_TRADECITY_MANAGE_INFO_REQ, ePACKET_ID.GS_TRADECITY_MANAGE_INFO_REQ, func, true);
    }

    /// <summary>
    /// Only the first log entry is used, and only when the reply carries both guild and city data.
    /// </summary>
    public void ResponseTradeCityManageInfo(GS_TRADECITY_MANAGE_INFO_ACK pAck)
    {
        if (pAck.Guild == null)
        {
            return;
        }

        if (pAck.TradeCity == null)
        {
            return;
        }


        SetFirstLog(pAck.TradeCityLog);
    }

    /// <summary>
    /// 무역도시 점령상황 정보 요청
    /// </summary>
    public void RequestTradeCityOccuaptionTimeInfo()
    {
        Func<object> func = delegate()
        {
            return GS_TRADECITY_OCCUPATION_TIME_GET_REQ.CreateGS_TRADECITY_OCCUPATION_TIME_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, selectCityKind);
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_TRADECITY_OCCUPATION_TIME_GET_REQ>(ePACKET_ID.GS_TRADECITY_OCCUPATION_TIME_GET_REQ, ePACKET_ID.GS_TRADECITY_OCCUPATION_TIME_GET_ACK, func, true);
    }

    /// <summary>
    /// Rebuilds the guard list from scratch. A hidden grid is left empty, and a city with no troops
    /// shows the alarm label instead.
    /// </summary>
    private void AddTroopInfoItem()
    {
        guardListGridItem.Clear();

        _gridGuardList.RemoveRange(0, _gridGuardList._dataManager._TotalDataCount);
        if (_gridGuardList.gameObject.activeInHierarchy == false)
        {
            return;
        }

        SetActive(Components.Label_Alarm, false);

        TradeCityDetailGridItemInfo detailItemInfo = null;

        // Reads the city again from the user instead of using the cached field.
        TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);

        if (tradeCity == null)
        {
            return;
        }

        if (tradeCity._DicTroopInfo.Count <= 0)
        {
            SetActive(Components.Label_Alarm, true);
            return;
        }

        Dictionary<long, TradeCityTroopInfo>.Enumerator troop_it = tradeCity._DicTroopInfo.GetEnumerator();

        while (troop_it.MoveNext())
        {
            TradeCityTroopInfo troopInfo = troop_it.Current.Value;

            if (troopInfo == null)
            {
                continue;
            }

            // Each row gets a back reference to this dialog, which the row's SetGridData and
            // Update need.
            detailItemInfo = new TradeCityDetailGridItemInfo();

            detailItemInfo.pPrentDlg = this;
            detailItemInfo.CityKind = selectCityKind;
            detailItemInfo.UserID = troopInfo.UserID;
            detailItemInfo.UserName = troopInfo.UserName;
            detailItemInfo.GuildName = troopInfo.GuildName;
            detailItemInfo.Leader = troopInfo.Leader;
            detailItemInfo.ShipBattlePower = troopInfo.ShipBattlePower;
            detailItemInfo.UnitBattlePower = troopInfo.UnitBattlePower;
            detailItemInfo.TroopShipNum = troopInfo.GetTroopShipNum();
            detailItemInfo.TroopSquadronNum = troopInfo.GetTroopSquadronNum();
            detailItemInfo.TroopUnitNum = troopInfo.GetTroopUnitNum();
            detailItemInfo.LordImageID = troopInfo.LordImageID;

            guardListGridItem.Add(detailItemInfo);
        }

        _gridGuardList.InsertRange(0, guardListGridItem);
    }

    /// <summary>
    /// Builds the occupation ranking: one row per guild record, sorted by progress from high to
    /// low, trimmed to the top five, padded with placeholders, and then given ranks and the
    /// remaining time of the row above.
    /// </summary>
    private void AddOccupationTimeInfoItem()
    {
        occupyListGridItem.Clear();

        _gridOccupyList.RemoveRange(0, _gridOccupyList._dataManager._TotalDataCount);
        if (_gridOccupyList.gameObject.activeInHierarchy == false)
        {
            return;
        }

        SetActive(Components.Label_Alarm, false);

        TradeCityOccupationTimeGridItemInfo detailItemInfo = null;
        
        TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);

        if (tradeCity == null)
        {
            return;
        }

        long ServerTime = PublicMethod.GetUTCDueDay(0);

        // Fills the current-occupier panel before the rows are built.
        SetOccupyContents();

        Dictionary<long, PROTOCOL.COMMON.TRADECITY_OCCUPATION_TIME_INFO>.Enumerator occupation_it = tradeCity.m_DicOccupationTimeInfo.GetEnumerator();

        while (occupation_it.MoveNext())
        {
            PROTOCOL.COMMON.TRADECITY_OCCUPATION_TIME_INFO OccupationInfo = occupation_it.Current.Value;

            if (OccupationInfo == null)
            {
                continue;
            }

            detailItemInfo = new TradeCityOccupationTimeGridItemInfo();
            detailItemInfo.pPrentDlg = this;
            detailItemInfo.CityKind = selectCityKind;
            detailItemInfo.GuildName = OccupationInfo.m_GuildName;
            detailItemInfo.GuildNickName = OccupationInfo.m_GuildNickName;
            detailItemInfo.m_sGuildSymbol = OccupationInfo.m_sGuildSymbol;
            detailItemInfo.m_sGuildFlag = OccupationInfo.m_sGuildFlag;
            detailItemInfo.m_lOccupationGuildID = OccupationInfo.m_lGuildID;

            detailItemInfo.m_iMyRank = 0;
            // Remaining time is the capture time minus progress. For example, 1800 − 600 gives
            // 1200.
            detailItemInfo.m_lCurOccupationRemainTime = ConstInfo.TradecityCaptureKeepMinute * 60 - OccupationInfo.m_iOccupationTime;
            detailItemInfo.m_iOccupationProgressTime = OccupationInfo.m_iOccupationTime;

            occupyListGridItem.Add(detailItemInfo);
        }

        if (occupyListGridItem.Count > 0)
        {
            // Sorts in descending order of progress, so progress values of 900, 300 and 1200
            // become 1200, 900, 300, and the guild closest to capture ranks first.
            occupyListGridItem.Sort(delegate(object o1, object o2)
            {
                TradeCityOccupationTimeGridItemInfo TCOTime1 = o1 as TradeCityOccupationTimeGridItemInfo;
                TradeCityOccupationTimeGridItemInfo TCOTime2 = o2 as TradeCityOccupationTimeGridItemInfo;

                if (TCOTime1.m_iOccupationProgressTime < TCOTime2.m_iOccupationProgressTime)
                    return 1;
                else if (TCOTime1.m_iOccupationProgressTime > TCOTime2.m_iOccupationProgressTime)
                    return -1;

                return 0;
            });
        }

        if (occupyListGridItem.Count > TradeCityDetailDlg.m_ciOccupationItemMaxCount)
        {
            int removeCount = occupyListGridItem.Count - TradeCityDetailDlg.m_ciOccupationItemMaxCount;

            // Keeps the first five rows, which are the top five after sorting.
            occupyListGridItem.RemoveRange(TradeCityDetailDlg.m_ciOccupationItemMaxCount, removeCount);
        }

        if (occupyListGridItem.Count < TradeCityDetailDlg.m_ciOccupationItemMaxCount)
        {
            int addCount = TradeCityDetailDlg.m_ciOccupationItemMaxCount - occupyListGridItem.Count;

            // Placeholder rows carry guild ID -1, so the row hides its guild widgets and shows
            // only a rank icon. Their progress is set to the full capture time.
            for (int addIndex = 0; addIndex < addCount; ++addIndex)
            {
                detailItemInfo = new TradeCityOccupationTimeGridItemInfo();
                detailItemInfo.pPrentDlg = this;
                detailItemInfo.CityKind = selectCityKind;
                detailItemInfo.GuildName = string.Empty;
                detailItemInfo.GuildNickName = string.Empty;
                detailItemInfo.m_sGuildSymbol = -1;
                detailItemInfo.m_sGuildFlag = -1;
                detailItemInfo.m_lOccupationGuildID = -1;

                detailItemInfo.OccupationEndTime = -1;
                detailItemInfo.m_iMyRank = 0;
                detailItemInfo.m_lUpRankOccupationRemainTime = -1;
                detailItemInfo.m_lCurOccupationRemainTime = -1;
                detailItemInfo.m_iOccupationProgressTime = ConstInfo.TradecityCaptureKeepMinute * 60;

                occupyListGridItem.Add(detailItemInfo);
            }
        }

        // The rank is the list position plus 1. Each row from the second onward copies the
        // remaining time of the row above, so its Update can detect when it passes that row; for
        // example, row 2 gets row 1's value.
        for (int outindex = 0; outindex < occupyListGridItem.Count; ++outindex)
        {
            TradeCityOccupationTimeGridItemInfo tcotInfo = occupyListGridItem[outindex] as TradeCityOccupationTimeGridItemInfo;

            if (tcotInfo == null)
            {
                continue;
            }

            tcotInfo.m_iMyRank = outindex + 1;

            if (outindex > 0)
            {
                TradeCityOccupationTimeGridItemInfo tcotUpRankInfo = occupyListGridItem[outindex - 1] as TradeCityOccupationTimeGridItemInfo;

                if (tcotUpRankInfo == null)
                {
                    continue;
                }

                tcotInfo.m_lUpRankOccupationRemainTime = tcotUpRankInfo.m_lCurOccupationRemainTime;
            }
        }

        // The grid was emptied above, so inserting at 0 shows the list in ranked order.
        _gridOccupyList.InsertRange(0, occupyListGridItem);
    }

	public void SetFirstLog(PROTOCOL.FLATBUFFERS.TRADE_CITY_LOG cityLog)
	{
		// Without a log entry the log button is hidden.
		if (cityLog == null)
		{
			SetActive(Components.Button_TexRateLog, false);
			return;
		}

		System.DateTime dtNowTime = PublicMethod.GetDueDate(cityLog.ServerTime);
		// The server time is shown as a zero-padded year-month-day hour:minute string.
		SetText(Components.Label_Time_01, string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}", dtNowTime.Year, dtNowTime.Month, dtNowTime.Day, dtNowTime.Hour, dtNowTime.Minute));

		// At most one of the two log icons is shown, chosen by the command type.
		SetActive(Components.Sprite_Log_image_01, (int)TradeCityLogDlg.TradeCityLogCommandType.CommandType_OccupationCity == cityLog.CommandType);
		SetActive(Components.Sprite_Log_image_02, (int)TradeCityLogDlg.TradeCityLogCommandType.CommandType_ChangeTax == cityLog.CommandType);

		switch ((TradeCityLogDlg.TradeCityLogCommandType)cityLog.CommandType)
		{
			case TradeCityLogDlg.TradeCityLogCommandType.CommandType_ChangeTax:		//< 도시 세율 변경
				{
					string strUserName = string.Empty;
					string strCommand = string.Empty;
					string strItemName = string.Empty;
					// For a tax change, Param1 is the amount changed and Param2 the current value.
					// They fill the third and fourth format slots after the user and item names.
					int iChangeValue = cityLog.Param1;
					int iCurValue = cityLog.Param2;

					if (cityLog.CharParam1Length > 0)
					{
						strUserName = TKString.BytesString(cityLog.GetCharParam1Bytes());
					}

					Datas.TradeitemInfoData TradeItemData = Datas.TradeitemInfo.Find(cityLog.TradeItemKind);

					if (TradeItemData != null)
					{
						strItemName = NTextManager.Instance.GetText(TradeItemData.Name);
					}

					strCommand = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_HISTORY_CHANGE_TAX_FORMAT"),
													strUserName,
													strItemName,
													iChangeValue,
													iCurValue);

					SetText(Components.Label_Log_01, strCommand);

					break;
				}
			case TradeCityLogDlg.TradeCityLogCommandType.CommandType_OccupationCity:	//< 도시 점령
				{
					string strUserName = string.Empty;
					string strCommand = string.Empty;

					if (0 < cityLog.CharParam1Length)
					{
						strUserName = TKString.BytesString(cityLog.GetCharParam1Bytes());
					}

					strCommand = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_HISTORY_WIN_OCCUPATION_FORMAT"), strUserName);

					SetText(Components.Label_Log_01, strCommand);

					break;
				}
			// Unknown command types clear the text and the log box sprite.
			default:
				{
					SetText(Components.Label_Log_01, string.Empty);
					SetSprite(Components.Sprite_LogBox_01, string.Empty);
					break;
				}
		}
	}

    /// <summary>
    /// Swaps the rows at ranks iCurRank and iCurRank − 1 on screen without rebuilding the grid;
    /// rank 1 has nothing above it. For example, with iCurRank 3, data indexes 2 and 1 are
    /// snapshotted and their ranks exchanged, and index 0 supplies the promoted row's new up-rank
    /// time.
    /// </summary>
    public void OccupationTimeRankUp(int iCurRank)
    {
        if (1 == iCurRank)
        {
            return;
        }

        TradeCityOccupationTimeGridItemInfo curTemp = _gridOccupyList._dataManager._TotalDataList[iCurRank - 1] as TradeCityOccupationTimeGridItemInfo;
        TradeCityOccupationTimeGridItemInfo upTemp = _gridOccupyList._dataManager._TotalDataList[iCurRank - 2] as TradeCityOccupationTimeGridItemInfo;

        TradeCityOccupationTimeGridItemInfo curRankValue = new TradeCityOccupationTimeGridItemInfo(curTemp);
        TradeCityOccupationTimeGridItemInfo upRankValue = new TradeCityOccupationTimeGridItemInfo(upTemp);

        curRankValue.m_iMyRank = iCurRank - 1;
        upRankValue.m_iMyRank = iCurRank;

        // When the promoted row does not reach rank 1, it takes the remaining time of the row two
        // places up. At rank 1 it gets 0, which CheckRankUp treats as having nothing above.
        if ((iCurRank - 1) > 1)
        {
            TradeCityOccupationTimeGridItemInfo upUpRank = _gridOccupyList._dataManager._TotalDataList[iCurRank - 3] as TradeCityOccupationTimeGridItemInfo;

            curRankValue.m_lUpRankOccupationRemainTime = upUpRank.m_lCurOccupationRemainTime;
        }
        else
        {
            curRankValue.m_lUpRankOccupationRemainTime = 0;
        }
        // The demoted row now compares itself with the promoted row's remaining time.
        upRankValue.m_lUpRankOccupationRemainTime = curTemp.m_lCurOccupationRemainTime;

        GridItem_TradeCityOccupationTime curGridItem = null;
        GridItem_TradeCityOccupationTime upGridItem = null;

        // Looks among the live row objects for the two guilds. The object showing the rising guild
        // receives the demoted data and the other receives the promoted data, so the two rows
        // exchange contents. Rows with no info are skipped.
        for (int index = 0; index < _gridOccupyList._rollingObjManager.RollingObjList.Count; ++index)
        {
            GridItem_TradeCityOccupationTime tempGridItem = _gridOccupyList._rollingObjManager.RollingObjList[index]._obj.GetComponent<GridItem_TradeCityOccupationTime>();

            if (tempGridItem != null)
            {
                if (tempGridItem.GetInfo() == null)
                {
                    continue;
                }

                if (tempGridItem.GetInfo().m_lOccupationGuildID == curRankValue.m_lOccupationGuildID)
                {
                    if (tempGridItem.gameObject.activeInHierarchy == true)
                    {
                        upGridItem = tempGridItem;
                    }
                }
                else if (tempGridItem.GetInfo().m_lOccupationGuildID == upRankValue.m_lOccupationGuildID)
                {
                    if (tempGridItem.gameObject.activeInHierarchy == true)
                    {
                        curGridItem = tempGridItem;
                    }
                }
            }
        }

        // Rows are rewritten only if both are found active; otherwise the swap is dropped.
        if (upGridItem != null && curGridItem != null)
        {
            upGridItem.SetGridItem(upRankValue);
            curGridItem.SetGridItem(curRankValue);
        }
    }

    private void SetOccupyContents()
    {
        // Without any occupation records the panel is left as it is.
        if (tradeCity.m_DicOccupationTimeInfo.Count <= 0)
        {
            return;
        }

        long ServerTime = PublicMethod.GetUTCDueDay(0);

        PROTOCOL.COMMON.TRADECITY_OCCUPATION_TIME_INFO FirstOccupationTimeInfo = null;

        // Only the record of the current OccupationTryGuildID is shown; if that guild has no
        // record, the panel stays unchanged.
        tradeCity.m_DicOccupationTimeInfo.TryGetValue(tradeCity.OccupationTryGuildID, out FirstOccupationTimeInfo);

        if (FirstOccupationTimeInfo != null)
        {
            SetActive(Components.Contents_Now, true);
            
            GuildFlagSymbolData GUFieldSymbol = GuildFlagSymbol.Find(FirstOccupationTimeInfo.m_sGuildSymbol);

            if (m_OccupationTryGuildSymbol != null && GUFieldSymbol != null)
            {
                m_OccupationTryGuildSymbol.spriteName = GUFieldSymbol.SprName;
            }

            GuildFlagData GUField = GuildFlag.Find(FirstOccupationTimeInfo.m_sGuildFlag);

            if (m_OccupationTryGuildFlag != null && GUField != null)
            {
                m_OccupationTryGuildFlag.spriteName = GUField.SprName;
            }
            
            if (m_OccupationTryGuildName != null)
            {
                m_OccupationTryGuildName.text = string.Format("[{0}]{1}"
                           , FirstOccupationTimeInfo.m_GuildNickName, FirstOccupationTimeInfo.m_GuildName);

				// The player's own guild name is drawn in a different color from the white used
				// for others.
				if (tradeCity.OccupationTryGuildID == NrTSingleton<User>.Instance.GUILDID)
				{
					m_OccupationTryGuildName.color = new Color32(255, 210, 76, 255);
				}
				else
				{ 
					m_OccupationTryGuildName.color = new Color32(255, 255, 255, 255);
				}
            }

            long remainValue = GetTradeCityRemainTime();

            if (m_OccupationTryGuildRemainTime != null)
            {
                m_OccupationTryGuildRemainTime.text = string.Format("{0}", PublicMethod.TimeToString(remainValue));
            }

            if (m_OccupationTryGuildTimeProgress != null)
            {
                // This bar shows the remaining fraction, so it empties over time: 450 remaining of
                // 1800 gives 0.25. The victory slider fills instead.
                m_OccupationTryGuildTimeProgress.value = remainValue / (float)(ConstInfo.TradecityCaptureKeepMinute * 60);
            }
        }
    }
}
