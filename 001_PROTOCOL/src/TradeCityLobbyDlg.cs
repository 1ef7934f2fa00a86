/*
 * Runs the trade-city lobby dialog. Open requests the city's trade log and the ship group's trade
 * info, fills in the city name, NPC line, background and NPC textures, works out profitable buy
 * quotes and opens the Buy tab. The Buy and Sell buttons send server requests, and
 * Callback_Trade_Buy_Tab and Callback_Trade_Sell_Tab take the acknowledgments of those requests.
 * Each callback stores the city kind, freight and ship group ID through SetTradeCityInfo, then
 * switches tabs through ChangeTabTypeProcess. Both trade tabs share one InfinityGrid, which
 * AddItem fills; its rows call Update_ProfitAndSpendSilever to recompute the silver and load
 * totals that OnClick_Trade checks before sending a buy or sell packet. Many handlers first look
 * up the FieldWorkInfo whose value1 equals selectCityKind and close the dialog when there is none.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using FlatBuffers;
using ScrollGrid;
using GameLogic.BuffEx;
using DG.Tweening;

/// <summary>
/// All state lives in instance fields. The Buy and Sell tabs share the same grid and the same
/// running totals, so after row data changes the totals must be recomputed through
/// Update_ProfitAndSpendSilever before OnClick_Trade or Check_Buy reads them.
/// </summary>
public class TradeCityLobbyDlg : UIForm
{
    /// <summary>
    /// Same text as the form name AddItem passes to UIFormManager to find the open instance of this
    /// dialog.
    /// </summary>
    public const string DLG_NAME = "TradeCityLobbyDlg";
    #region Componets

    /// <summary>
    /// BindControl&lt;Components&gt;() binds one child control per member. OpenTradeList walks the
    /// values from Sprite_Profit_Up to Sprite_Profit_Down and deactivates each one, so any member
    /// inserted between those two would also be hidden.
    /// </summary>
    public enum Components
    {
        Label_Title = 0,
        Button_Return,
        Button_ReturntoPort,
        Button_Sell,
        Button_Buy,
        Button_City_Info,
        Button_Departure,
        Sprite_GuildFlag,
        Label_GuildName,
        Progress_RestTime,
        Label_LastTime,
        Button_GuildFlag,
        Button_CityRefresh,
        Label_Npctalk,
        Notice_Number_1,
        Label_Number_1,
        Notice_Number_2,
        Label_Number_2,
        Label_Governor,
        SkeletonAnimation,
        Notice_Number_Departure,
        Label_Number_Departure,
        Sprite_Buy,
        Sprite_Sell,
        Sprite_City_Info,

        Button_ResourceSilver,
        Button_Selltab,
        Button_Buytab,
        ScrollView_TradeItemLoad,
        Grid_TradeItemLoad,
        Label_TotalProfit,
        Label_TotalProfitNum,
        Sprite_Profit_Up,
        Sprite_Profit_Down,
        Label_Shipoad,
        Label_WarehouseLoad,
        Button_Allselect,
        Button_Trade,
        Label_Sell,
        Label_Buy,
        Label_Cash,
        BuyInfo,
        SellInfo,
        Label_Silver,
        Trade_Buy_Info,
        Label_Buy_Silver,
        
        Occupy,
        Sprite_PeaceBack,
        Sprite_AllyBack,
        Sprite_EnemyBack,
        Label_titlebar_Enemy,
        Sprite_EnemyGuildFlag,
        Label_EnemyGuildName,
        Sprite_Guild_Symbol,
        Label_titlebar_Peace,
        Peace,
        Trade_Bottom,
        Guild_Info_Bottom,
        /// <summary>
        /// SetTabType toggles Scroll_TradeItemLoad to show or hide the trade list, while
        /// ScrollView_TradeItemLoad is the panel and scroll view that AddItem refreshes after
        /// filling the grid.
        /// </summary>
        Scroll_TradeItemLoad,

        Label_Sprite_Trade_Buy,
        Label_Sprite_Trade_Sell,
        Label_Trade_City_Info,
        Grid_History,
        ScrollView_History,
        BG,
        NPC,
    }
    #endregion

    /// <summary>
    /// Set in this class only by SetTabType. It picks the branch taken by AddItem, OnClick_Trade,
    /// OnClick_AllSelect, Update_ProfitAndSpendSilever, OnClick_ResourceSilver and IsShowDlg.
    /// </summary>
    public TabType tabType;
    /// <summary>
    /// Must be assigned before Open, because -1 matches no city. It keys the log request,
    /// GetTradeCity, the FieldWorkInfo lookup (compared against value1), the three ship-group
    /// requests and every CalcProfit and CalcProfitDistance call.
    /// </summary>
    public int selectCityKind = -1;
    /// <summary>
    /// Loaded in Open and loaded again in SetGuildInfoTab. While it is null, the recommendation
    /// counters return 0, GetTradeCityQuotesFromItemKind returns null and ActionReaminTime does
    /// nothing.
    /// </summary>
    TradeCity tradeCity;		// 교역도시 정보

    // UI포인트
    GameObject occupationGuild;		// 점령길드
    UISlider SliderRestTime;	// 점령시간
    UILabel LabelLastTime;		// 점령시간

    /// <summary>
    /// Becomes true after the first Open that finds audio enabled. Later opens then keep the
    /// current music instead of stopping it and starting the trade-city track again.
    /// </summary>
    public bool isPrevTradeRobby = false;
    /// <summary>
    /// Set to true after a sell request is sent. The next OpenTradeList that finds nothing to sell
    /// clears it instead of showing the no-goods popup, so an empty hold right after a sale raises
    /// no alarm.
    /// </summary>
    public bool isPrevSell = false;


    /// <summary>
    /// A one-shot action. UpdateReccomandCount runs it and then clears it, but only when
    /// sail-elsewhere recommendations exist. Callback_Trade_Buy sets it, and Open clears it so no
    /// prompt carries over from an earlier visit.
    /// </summary>
    public System.Action RecommandSailAnotherCityUIUpdateCallback = null;

    /// <summary>
    /// History grid on the City Info tab. It is filled by AddCityLogItem and emptied by
    /// CloseCityInfo and ClearGrid.
    /// </summary>
    private InfinityGrid GridItem_InfoList = null;
    /// <summary>
    /// The trade-list grid shared by the Buy and Sell tabs. Its data list holds
    /// TradeCityGridItemInfo entries, which the loops over _TotalDataList cast to that type.
    /// </summary>
    private InfinityGrid infinityGrid;
    /// <summary>
    /// curTradeCityKind and curShipGroupID come from the last acknowledgment passed to
    /// SetTradeCityInfo, not from selectCityKind. They are what the buy and sell packets send.
    /// </summary>
    private int curTradeCityKind = 0;
    private long curShipGroupID;
    /// <summary>
    /// shipGroupFreight is copied into every Buy row. curShipGroupFreight is the ship group's
    /// current load, which the capacity and warehouse totals add to.
    /// </summary>
    private int shipGroupFreight = 0;
    private int curShipGroupFreight = 0;

    public UIButton buttonTrade = null;
    public UIButton buttonAllSell = null;

    /// <summary>
    /// Running totals rebuilt from zero on every Update_ProfitAndSpendSilever call. On the Sell
    /// tab, _spendSilver holds the summed profit rather than a cost.
    /// </summary>
    private long _spendSilver = 0;
    private float _spendWareHouseAmonut = 0f;
    private float _spendShipGroupAmonut = 0f;
    /// <summary>
    /// Result of the last Check_Buy, or Fail_Zero_Amount after an empty sell attempt.
    /// </summary>
    private ErrorType _error;
    /// <summary>
    /// Projected warehouse load computed by the Buy branch of Update_ProfitAndSpendSilever, floored
    /// at 0. Check_Buy compares it with WareHouseDlg.GetMaxAmount().
    /// </summary>
    private int chekWareLodage = 0;

    /// <summary>
    /// Profitable routes built by CalcCurTradeItemQuotation. The buy-recommendation lookups read
    /// it, so it must be filled before the badge counts and AddItem use them.
    /// </summary>
    private List<TradeCityQuotes> listGridItemQuotation = new List<TradeCityQuotes>();  // 나열할 아이템의 정보
    /// <summary>
    /// Log entries copied by ResponseTradeCityLogInfo. They are shown only when SetGuildInfoTab
    /// runs next.
    /// </summary>
    private List<PROTOCOL.COMMON.TRADING_LOG> cityLogList = new List<PROTOCOL.COMMON.TRADING_LOG>();

    private List<object> listGridItem = new List<object>();     //거래 리스트

    /// <summary>
    /// Original color of Label_TotalProfitNum, captured in InitTradeList. It is put back on
    /// Label_Buy_Silver whenever the planned spend is affordable.
    /// </summary>
    private Color totalProfitColor = Color.white;

    /// <summary>
    /// Check_Buy returns the first failing check in the order these values are listed, from zero
    /// amount through warehouse overflow.
    /// </summary>
    private enum ErrorType
    {
        Success = 0,
        Fail_Zero_Amount = 1,
        Fail_Over_Silver = 2,
        Fail_Over_ShipAmount = 3,
        Fail_Over_WareHouse = 4,
        Fail = 5,
    }

    public enum TabType
    {
        TabType_None = 0,
        TabType_Buy = 1,
        TabType_Sell = 2,
        TabType_CityInfo = 3,
    }

    void Set_SpineData(int TradeCityIndex)
    {
    }
    //----------------------------------------------------
    //////////////////////////////////////////////////////

    #region Base

    public override void Init()
    {
        // InitTradeList and InitCityInfo use the grids that BindUIControlsTradeList and
        // BindUIControlsCityInfo stored, so binding must already have run before Init.
        base.Init();

        InitTradeList();
        InitCityInfo();
    }
    public override void BindUIControls()
    {
        // The sub-binders below call BindControl<Components>() again before they read their grids.
        base.BindUIControls();

        BindControl<Components>();

        BindUIControlsTradeList();
        BindUIControlsCityInfo();
    }
    /// <summary>
    /// Handlers bound here come in two shapes, with a GameObject sender and without one. The
    /// tutorial-aware ones pass sender.name to TutorialManager.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
        BindEvent<UIButton>(Components.Button_ReturntoPort, OnClick_Return_TradeCity);

        BindEvent<UIButton>(Components.Button_Sell, OnClick_Trade_Sell);
        BindEvent<UIButton>(Components.Button_Buy, OnClick_Trade_Buy);

        BindEvent<UIButton>(Components.Button_City_Info, OnClick_City_Info);

        BindEvent<UIButton>(Components.Button_CityRefresh, OnClick_CityRefresh);
        BindEvent<UIButton>(Components.Button_Departure, OnClick_SailAnotherCity);

        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);

        BindUIEventsTradeList();
        BindUIEventsCityInfo();
    }
    public override void Open()
    {
        base.Open();

        // Asks for this city's trade log. GS_TRADECITY_LOG_ACK is the packet type
        // ResponseTradeCityLogInfo takes, and that method stores the entries for the City Info
        // tab.
        System.Func<object> genFunc = () =>
        {
            var packet = PROTOCOL.FLATBUFFERS.GS_TRADECITY_LOG_REQ.CreateGS_TRADECITY_LOG_REQ(NFlatBufferBuilder.FBB, selectCityKind);
            return packet;
        };

        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TRADECITY_LOG_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TRADECITY_LOG_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TRADECITY_LOG_ACK, genFunc);

        // With no city state or no city table row, Open stops here. No tab is opened, no music
        // changes and the ship trade info is not requested.
        tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);
        if (tradeCity == null)
        {
            return;
        }

        Datas.TradecityInfoData cityInfo = Datas.TradecityInfo.Find(tradeCity.CityKind);        // City Name
        if (cityInfo == null)
        {
            return;
        }

        // Must run before the badge counts below, because RecommandBuyItemNum reads
        // listGridItemQuotation through CheckRecommandBuyTradeItem.
        CalcCurTradeItemQuotation();

        SetText(Components.Label_Title, string.Format("{0}", NTextManager.Instance.GetText(cityInfo.Name)));


        GetGameObject(Components.Button_ReturntoPort).gameObject.SetActive(true);		// 복귀
        string message = NTextManager.Instance.GetText(cityInfo.NpcMessage);
        // Members of the occupying guild get the no-tax NPC line. In either line, {0} is replaced
        // with the localized city name.
        if (NrTSingleton<User>.Instance.IsInGuild(tradeCity.OccupationGuildID))
        {
            message = NTextManager.Instance.GetText(cityInfo.NpcMessageNoTax);
        }

        SetText(Components.Label_Npctalk,string.Format(message, NTextManager.Instance.GetText(cityInfo.Name)));
        


        // 정보초기화
        OnClick_Trade_Buy(GetGameObject(Components.Button_Buy));

        // The audio listener follows GameFramework.Instance.audioState. The music switch happens
        // only with audio on and only on the first open, after which isPrevTradeRobby stays true.
        GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
        if (GameCameraController.Instance.audioListener.enabled)
        {
            if (isPrevTradeRobby == false)
            {
                AudioManager.Instance.Stop_AMB_BGM();
                PublicSoundMethod.PlayTradeCity_BGM(cityInfo.NpcIndex);
            }
            isPrevTradeRobby = true;
        }

        // Hides the main UI while the lobby is up. Close_End shows it again with MainUI(true,
        // true).
        PublicUIMethod.MainUI(false, true);

        // Open only turns the buy and sell badges on when their counts are positive.
        // UpdateReccomandCount also turns them off when a count drops to zero.
        int recommandNum = RecommandBuyItemNum();
        if (recommandNum > 0)
        {
            GetGameObject(Components.Notice_Number_1).gameObject.SetActive(true);
            SetText(Components.Label_Number_1, string.Format("{0}", recommandNum));
        }

        int recommandSellNum = RecommandSellItemNum();
        if (recommandSellNum > 0)
        {
            GetGameObject(Components.Notice_Number_2).gameObject.SetActive(true);
            SetText(Components.Label_Number_2, string.Format("{0}", recommandSellNum));
        }

        int recommandSailAnotherCity = RecommandSailAnotherCityNum();
        if (recommandSailAnotherCity > 0)
        {
            SetActive(Components.Notice_Number_Departure, true);
            SetText(Components.Label_Number_Departure, recommandSailAnotherCity.ToString());
        }
        else
        {
            SetActive(Components.Notice_Number_Departure, false);
        }


        // Both table indices are 1-based: BackgroundIndex 1 selects BGList[0], and NpcIndex 3
        // selects NPCList[2].
        SAsset.SAssetNPC assetNPC = SAsset.SAssetNPC.Load();

        GetControl<UITexture>(Components.BG).mainTexture = (assetNPC.BGList[cityInfo.BackgroundIndex - 1]);
        GetControl<UITexture>(Components.NPC).mainTexture = (assetNPC.NPCList[cityInfo.NpcIndex-1]);

        TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;

        // When the current tutorial guide is kind 51 or 54 and in the COMPLETE state, AttachEffect
        // places the selection effect on the return-to-port button.
        if (guide != null)
        {
            if (guide.Kind == 51 && guide.State == TutorialGuide.TutorialState.COMPLETE)
            {
                AttachEffect();
            }
        }

        if (guide != null)
        {
            if (guide.Kind == 54 && guide.State == TutorialGuide.TutorialState.COMPLETE)
            {
                AttachEffect();
            }
        }

        // Sends the ship-group trade request with mode 0. This is one of three requests that share
        // GS_SHIPGROUP_TRADE_GET_REQ, and they differ only in that last argument.
        RequestShipTradeinfo();


        RecommandSailAnotherCityUIUpdateCallback = null;
    }

    /// <summary>
    /// Recomputes all three badges and hides the ones whose count is zero. The pending sail-guide
    /// callback fires at most once, and only when the departure count is positive.
    /// </summary>
    public void UpdateReccomandCount()
    {
        int recommandNum = RecommandBuyItemNum();
        if (recommandNum > 0)
        {
            GetGameObject(Components.Notice_Number_1).gameObject.SetActive(true);
            SetText(Components.Label_Number_1, string.Format("{0}", recommandNum));
        }
        else
        {
            GetGameObject(Components.Notice_Number_1).gameObject.SetActive(false);
        }

        int recommandSellNum = RecommandSellItemNum();
        if (recommandSellNum > 0)
        {
            GetGameObject(Components.Notice_Number_2).gameObject.SetActive(true);
            SetText(Components.Label_Number_2, string.Format("{0}", recommandSellNum));
        }
        else
        {
            GetGameObject(Components.Notice_Number_2).gameObject.SetActive(false);
        }

        int recommandSailAnotherCity = RecommandSailAnotherCityNum();
        if (recommandSailAnotherCity > 0)
        {
            SetActive(Components.Notice_Number_Departure, true);
            SetText(Components.Label_Number_Departure, recommandSailAnotherCity.ToString());

            if(RecommandSailAnotherCityUIUpdateCallback != null)
            {
                RecommandSailAnotherCityUIUpdateCallback();
                RecommandSailAnotherCityUIUpdateCallback = null;
            }
        }
        else
        {
            SetActive(Components.Notice_Number_Departure, false);
        }
    }

    private void AttachEffect()
    {
        // Takes a UI select effect from the FX pool, parented to Button_ReturntoPort. The numeric
        // arguments are passed straight to AcquireInstance.
        GameObject goEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.KIND_OBJECT_EFF_UI_SELECT, GetGameObject(Components.Button_ReturntoPort), true , 10.0f, -1);
    }


    public override void SetControl()
    {
        base.SetControl();
    }
    #endregion

    #region TabType
    /////////////////
    // TabType
    /////////////////
    // TabType
    private void SetTabType(TabType pTabType)
    {
        tabType = pTabType;
        SetActive(Components.Sprite_Buy, false);
        SetActive(Components.Sprite_Sell, false);
        SetActive(Components.Sprite_City_Info, false);
        SetActive(Components.Peace, false);
        SetActive(Components.Occupy, false);
        SetActive(Components.Sprite_PeaceBack, false);
        SetActive(Components.Sprite_AllyBack, false);
        SetActive(Components.Sprite_EnemyBack, false);
      

        // The trade footer and list show for every tab except City Info, and the guild footer
        // shows only on City Info. TabType_None therefore shows the trade parts.
        SetActive(Components.Trade_Bottom, pTabType != TradeCityLobbyDlg.TabType.TabType_CityInfo);
        SetActive(Components.Scroll_TradeItemLoad, pTabType != TradeCityLobbyDlg.TabType.TabType_CityInfo);
        SetActive(Components.Guild_Info_Bottom, pTabType == TradeCityLobbyDlg.TabType.TabType_CityInfo);

        GetControl<UILabel>(Components.Label_Sprite_Trade_Buy).color = new Color(86.0f / 255.0f, 92.0f / 255.0f, 104.0f / 255.0f,1.0f);
        GetControl<UILabel>(Components.Label_Sprite_Trade_Sell).color = new Color(86.0f / 255.0f, 92.0f / 255.0f, 104.0f / 255.0f, 1.0f);
        GetControl<UILabel>(Components.Label_Trade_City_Info).color = new Color(86.0f / 255.0f, 92.0f / 255.0f, 104.0f / 255.0f, 1.0f);


        switch (tabType)
        {
            case TradeCityLobbyDlg.TabType.TabType_Buy:
                SetActive(Components.Sprite_Buy, true);
                GetControl<UILabel>(Components.Label_Sprite_Trade_Buy).color = new Color(232.0f / 255.0f, 232.0f / 255.0f, 232.0f / 255.0f, 1.0f);
                break;
            case TradeCityLobbyDlg.TabType.TabType_Sell:
                SetActive(Components.Sprite_Sell, true);
                GetControl<UILabel>(Components.Label_Sprite_Trade_Sell).color = new Color(232.0f / 255.0f, 232.0f / 255.0f, 232.0f / 255.0f, 1.0f);
                break;
            case TradeCityLobbyDlg.TabType.TabType_CityInfo:
                SetActive(Components.Sprite_City_Info, true);
                GetControl<UILabel>(Components.Label_Trade_City_Info).color = new Color(232.0f / 255.0f, 232.0f / 255.0f, 232.0f / 255.0f, 1.0f);
                SetGuildInfoTab();
                break;
        }
    }

    // TabType 바꿔주기 (교역 메뉴를 먼저 검사)
    private void ChangeTabTypeProcess(TradeCityLobbyDlg.TabType pTabType)
    {
        TradeCityLobbyDlg.TabType oldTabType = tabType;
        SetTabType(pTabType);

        switch (tabType)
        {
            case TradeCityLobbyDlg.TabType.TabType_Buy:
                CloseCityInfo();
                OpenTradeList();
                break;
            case TradeCityLobbyDlg.TabType.TabType_Sell:
                // When the hold has nothing to sell, the result depends on the previous tab.
                // Already on Sell (for example after selling everything) means it asks for a fresh
                // Buy list. Otherwise only the tab visuals return to oldTabType, and the grid,
                // which OpenTradeList left untouched, keeps the previous tab's rows.
                if (!OpenTradeList())
                {
                    if (oldTabType == TradeCityLobbyDlg.TabType.TabType_Sell)
                    {
                        RefreshTradeBuy();
                    }
                    else
                    {
                        SetTabType(oldTabType);
                    }
                }
                else
                {
                    CloseCityInfo();
                }
             
                break;
            case TradeCityLobbyDlg.TabType.TabType_CityInfo:
                CloseTradeList();
                OpenCityInfo();
                break;
        }
    }
    #endregion

    #region UI_Event_ETC

    //Button_Return 버튼 누르면 실행되는 함수
    void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);     // SOUND
        Close();
        CloseTradeList();
        CloseCityInfo();
    }

    public override void Close()
    {
        // Leaving the lobby stops the trade-city music and brings back the sea ambience and the
        // field music with a fade-in.
        base.Close();
        AudioManager.Instance.Stop_AMB_BGM();
        AudioManager.Instance.PlayAMB("amb_F_sea", 1f);
        AudioManager.Instance.PlayFieldBGMFadeIn();
    }

    public override void Close_End()
    {
        base.Close_End();

        PublicUIMethod.MainUI(true, true);
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }
    #endregion

    public override void UIUpdate()
    {
        base.UIUpdate();

        ActionReaminTime();
        // The long silver balance is narrowed to int before GetUnitizedString formats it.
        SetText(Components.Label_Silver, PublicUIMethod.GetUnitizedString((int)NrTSingleton<User>.Instance.Silver));
    }

    #region UI_Event_CityInfo

    /// <summary>
    /// Scans Territory's field work entries in dictionary order and returns the first whose value1
    /// equals selectCityKind. It returns null when the dictionary is null, empty or has no match.
    /// The buttons use a null result to report error 6118 and close.
    /// </summary>
    private FieldWorkInfo GetFieldWorkInfo()
    {
        Dictionary<long, FieldWorkInfo> fieldWorkInfoList = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();
        if(fieldWorkInfoList == null)
        {
            return null;
        }

        FieldWorkInfo foundInfo = null;
        IEnumerator ie = fieldWorkInfoList.Values.GetEnumerator();
        while (ie.MoveNext())
        {

            foundInfo = ie.Current as FieldWorkInfo;

            if (foundInfo.value1 == selectCityKind)
            {
                break;
            }
            foundInfo = null;
        }

        return foundInfo;
    }

    // 점령길드 정보 설정
    private void ActionReaminTime()
    {
        if (tradeCity == null)
        {
            return;
        }

        if (tradeCity.StateStartTime <= 0)
        {
            return;
        }

        if (tradeCity.OccupationGuildID <= 0)
        {
            return;
        }

        // The peace window ends at StateStartTime plus buffedPeaceTime. For example, a start of
        // 1000 with a buffedPeaceTime of 3600 gives 4600, which leftUTCDueDay turns into a day
        // count.
        long interval = tradeCity.buffedPeaceTime;      // 시간간격
        long endTime = tradeCity.StateStartTime + interval;      // 끝나는시간
        long Day = PublicMethod.leftUTCDueDay(endTime);
    }


    // 이벤트 - 복귀 버튼
    public void OnClick_Return_TradeCity()
    {
        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return;
        }

        string popupText = "UI_TRADE_CITY_CONFIRM_RETURN_FLEET";

        // The prompt is chosen in order. With no goods in the hold that were bought in this city,
        // MESSAGE1 is used. Otherwise, when sail-elsewhere recommendations exist, MESSAGE2 is
        // used. Otherwise the plain withdraw confirmation is shown.
        if (GetCurTradeCityBuyItemNum() <= 0)
        {
            popupText = "UI_TRADE_CITY_RETURN_CHECK_MESSAGE1";
        }
        else if (RecommandSailAnotherCityNum() > 0)
        {
            popupText = "UI_TRADE_CITY_RETURN_CHECK_MESSAGE2";
        }


        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        dlg.Set(
            NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
            NTextManager.Instance.GetText(popupText),
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
            () =>
            {
                Close();

                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");

                System.Func<object> genFunc = () =>
                {
                    var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.CreateGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(NFlatBufferBuilder.FBB, selectInfo.shipGroupIDX, selectInfo.start_cell_X, selectInfo.start_cell_Y, selectInfo.end_cell_X, selectInfo.end_cell_Y, selectInfo.value1);
                    return packet;
                };

                NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK, genFunc);
            },
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
            () =>
            {
            });
    }
    #endregion

    #region SG

    #endregion

    #region Send
    /// <summary>
    /// The city, freight and ship group must be stored before the switch, because OpenTradeList and
    /// AddItem read curShipGroupID and curTradeCityKind. SetTradeCityInfo still sees the previous
    /// tabType when it picks a label, and OpenTradeList overwrites the labels afterwards.
    /// </summary>
    public void Callback_Trade_Buy_Tab(PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_ACK data)
    {
        SetTradeCityInfo(data.CityKind, data.CurShipGroupFreight, data.ShipGroupFreight, data.ShipGroupID);
        ChangeTabTypeProcess(TradeCityLobbyDlg.TabType.TabType_Buy);
    }
  
    /// <summary>
    /// Open also calls this, with Button_Buy as the sender, and sender must be non-null because its
    /// name goes to the tutorial manager. The reply type GS_TRADE_ITEM_GET_ACK is what
    /// Callback_Trade_Buy_Tab takes.
    /// </summary>
    public void OnClick_Trade_Buy(GameObject sender)
    {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.name, sender.name);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return;
        }

        System.Func<object> genFunc = () =>
        {
            var packet = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_REQ.CreateGS_TRADE_ITEM_GET_REQ(NFlatBufferBuilder.FBB, selectCityKind, selectInfo.shipGroupIDX);

            return packet;
        };

        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TRADE_ITEM_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TRADE_ITEM_GET_ACK, genFunc);
    }

    /// <summary>
    /// Asks the server for the Buy list again, as if the Buy button had been pressed.
    /// </summary>
    public void RefreshTradeBuy()
    {
        OnClick_Trade_Buy(GetGameObject(Components.Button_Buy));
    }

    /// <summary>
    /// GS_SHIPGROUP_TRADE_GET_ACK is also the acknowledgment expected for the mode 0 request in
    /// RequestShipTradeinfo and the mode 2 request in OnClick_SailAnotherCity.
    /// </summary>
    public void Callback_Trade_Sell_Tab(PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_ACK ack)
    {
        SetTradeCityInfo(ack.CityKind, ack.CurShipGroupFreight, ack.ShipGroupFreight, ack.ShipGroupID);
        ChangeTabTypeProcess(TradeCityLobbyDlg.TabType.TabType_Sell);
    }

    /// <summary>
    /// Same request as RequestShipTradeinfo and OnClick_SailAnotherCity, except that the last
    /// argument here is 1.
    /// </summary>
    public void OnClick_Trade_Sell(GameObject sender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.name, sender.name);

        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return;
        }

        System.Func<object> genFunc = () =>
        {
            var packet = PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ.CreateGS_SHIPGROUP_TRADE_GET_REQ(NFlatBufferBuilder.FBB, selectCityKind, selectInfo.shipGroupIDX, 1);

            return packet;
        };

        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK, genFunc);
    }

    ///////////////////////////////////////////////////////
    // UI_Event - CityInfo
    //////////////////////////////////////////////////////

    // 이벤트 - 도시정보 버튼
    public void OnClick_City_Info(GameObject sender)
    {
        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return;
        }

        ChangeTabTypeProcess(TradeCityLobbyDlg.TabType.TabType_CityInfo);
    }

    // Button_Departure 버튼 누르면 실행되는 함수
    void OnClick_SailAnotherCity(GameObject sender)
    {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.name, sender.name);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return;
        }

        System.Func<object> genFunc = () =>
        {
            var packet = PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ.CreateGS_SHIPGROUP_TRADE_GET_REQ(NFlatBufferBuilder.FBB, selectCityKind, selectInfo.shipGroupIDX, 2);

            return packet;
        };

        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK, genFunc);
    }

    public void OnClick_CityRefresh()
    {
        // Sends the text "/cr " followed by the city kind as a GM chat command. For a city kind of
        // 3, the text is "/cr 3".
        SendChatMassage(string.Format("/cr {0}", selectCityKind));
    }

    void OnClick_ResourceSilver()
    {
        // Only the Buy tab passes a needed amount: the planned spend from the last total. Other
        // tabs pass 0. The purchase dialog calls Update_ProfitAndSpendSilever back so the colors
        // reflect the new balance.
        long needSilver = 0;

        if (tabType == TradeCityLobbyDlg.TabType.TabType_Buy)
        {
            needSilver = _spendSilver;
        }

        PurchaseResourceDlg.OpenSilver(needSilver, true, new System.Action(Update_ProfitAndSpendSilever));
    }

    public void RequestShipTradeinfo()
    {
        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return;
        }

        System.Func<object> genFunc = () =>
        {
            var packet = PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ.CreateGS_SHIPGROUP_TRADE_GET_REQ(NFlatBufferBuilder.FBB, selectCityKind, selectInfo.shipGroupIDX, 0);

            return packet;
        };

        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK, genFunc);
    }

    private void SendChatMassage(string strMessage)
    {

        // Chat type 0, with the message converted to bytes by TKString.StringBytes before it goes
        // into the flatbuffer vector.
        System.Func<object> genFunc = () =>
        {
            byte byChatType = 0;

            var packet = PROTOCOL.FLATBUFFERS.GS_CHAT_GM_COMMAND_REQ.CreateGS_CHAT_GM_COMMAND_REQ(NFlatBufferBuilder.FBB, byChatType, PROTOCOL.FLATBUFFERS.GS_CHAT_GM_COMMAND_REQ.CreateChatStringVector(NFlatBufferBuilder.FBB, TKString.StringBytes(strMessage)));
            return packet;
        };

        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_GM_COMMAND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GM_COMMAND_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GM_COMMAND_ACK, genFunc);
    }

    //  이익금 계산
    private int CalcProfit(long buyPrice, long sellPrice)
    {
        // Percentage change rounded to the nearest int. For example, buying at 80 and selling at
        // 100 gives 20/80 × 100 = 25. A buyPrice of 0 makes the float division non-finite before
        // rounding.
        int profit = Mathf.RoundToInt(((sellPrice - buyPrice) / (float)buyPrice) * 100.0f);      // 이익(%)
        return profit;
    }


    #endregion

    #region RecommandNum_ListRecommandCheck

    /// <summary>
    /// Counts the items this city quotes that pass CheckRecommandBuyTradeItem, capped at 4. With
    /// six qualifying items the badge shows 4. It depends on listGridItemQuotation already being
    /// filled.
    /// </summary>
    public int RecommandBuyItemNum()
    {
        if(tradeCity == null)
        {
            return 0;
        }

        int itemNum = 0;

        QuotesTradeCity quotasTradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(tradeCity.CityKind);
        if (quotasTradeCity == null)
        {
            return 0;
        }

        foreach (var item in quotasTradeCity.m_dicTradeItemInfo)
        {
            if (item.Value == null)
                continue;

            if(CheckRecommandBuyTradeItem(item.Value.TradeItemKind))
            {
                itemNum++;
                continue;
            }
        }

        if(itemNum > 4)
        {
            itemNum = 4;
        }

        return itemNum;
    }

    /// <summary>
    /// Counts hold entries with a positive count and kind that this city quotes and whose
    /// m_i32CityKind equals this city. A missing FieldWorkInfo closes the dialog as a side effect
    /// and returns 0.
    /// </summary>
    public int GetCurTradeCityBuyItemNum()
    {
        if (tradeCity == null)
        {
            return 0;
        }

        int itemNum = 0;

        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return 0;
        }

        QuotesTradeCity quotasTradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(tradeCity.CityKind);
        if (quotasTradeCity == null)
        {
            return 0;
        }

        List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO> shipGroupTradeinfo = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(selectInfo.shipGroupIDX);
        if (shipGroupTradeinfo == null || shipGroupTradeinfo.Count <= 0)
        {
            return 0;
        }

        for (int i = 0; i < shipGroupTradeinfo.Count; ++i)
        {
            if (shipGroupTradeinfo[i].TradeItemCount <= 0 || shipGroupTradeinfo[i].TradeItemKind <= 0)
            {
                continue;
            }

            if (!quotasTradeCity.m_dicTradeItemInfo.ContainsKey(shipGroupTradeinfo[i].TradeItemKind))
            {
                continue;
            }


            if (shipGroupTradeinfo[i].m_i32CityKind == tradeCity.CityKind)
            {
                itemNum++;
            }
        }

        return itemNum;
    }

    /// <summary>
    /// Applies the same filters as GetCurTradeCityBuyItemNum but counts entries whose m_i32CityKind
    /// differs from this city. For entries that pass the first two filters, the two counts add up
    /// to their total.
    /// </summary>
    public int RecommandSellItemNum()
    {
        if (tradeCity == null)
        {
            return 0;
        }

        int itemNum = 0;

       
        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return 0;
        }

        QuotesTradeCity quotasTradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(tradeCity.CityKind);
        if (quotasTradeCity == null)
        {
            return 0;
        }

        List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO> shipGroupTradeinfo = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(selectInfo.shipGroupIDX);
        if (shipGroupTradeinfo == null || shipGroupTradeinfo.Count <= 0)
        {
            return 0;
        }

        for (int i = 0; i < shipGroupTradeinfo.Count; ++i)
        {
            if (shipGroupTradeinfo[i].TradeItemCount <= 0 || shipGroupTradeinfo[i].TradeItemKind <= 0)
            {
                continue;
            }

            if (!quotasTradeCity.m_dicTradeItemInfo.ContainsKey(shipGroupTradeinfo[i].TradeItemKind))
            {
                continue;
            }


            if (shipGroupTradeinfo[i].m_i32CityKind == tradeCity.CityKind)
            {
                continue;
            }

            itemNum++;
        }

        return itemNum;
    }


    /// <summary>
    /// For each hold entry with goods, User finds the most profitable destination for its buy
    /// price. The entry counts when that profit is positive and the destination is not the current
    /// city. The list is built only so it can be counted.
    /// </summary>
    public int RecommandSailAnotherCityNum()
    {
        if (tradeCity == null)
        {
            return 0;
        }

        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return 0;
        }

        QuotesTradeCity quotesTradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(tradeCity.CityKind);
        if (quotesTradeCity == null)
        {
            return 0;
        }

        List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO> shipGroupTradeinfo = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(selectInfo.shipGroupIDX);
        List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO> itemProfitList = new List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO>();

        if (shipGroupTradeinfo == null || shipGroupTradeinfo.Count <= 0)
        {
            return 0;
        }
        //////////////
        for (int i = 0; i < shipGroupTradeinfo.Count; i++)
        {
            PROTOCOL.COMMON.SHIPGROUP_TRADEINFO shipGroup = shipGroupTradeinfo[i];
            if (shipGroup == null)
                continue;

            if (shipGroup.TradeItemCount <= 0)
                continue;

            int toCityKind = 0;
            float profit = 0;
            NrTSingleton<User>.Instance.GetTradeItemHighestProfitDistanceCityKind(quotesTradeCity, shipGroup.TradeItemKind, shipGroup.m_i64BuyPrice, out toCityKind , out profit);

            if (profit <= 0)
                continue;

            if (toCityKind == selectCityKind)
                continue;

            PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO profitIteminfo = new PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO();

            profitIteminfo.cityKind = toCityKind;
            profitIteminfo.profit = profit;
            profitIteminfo.TradeItemKind = shipGroup.TradeItemKind;
            profitIteminfo.TradeItemCount = shipGroup.TradeItemCount;
            profitIteminfo.BuyPrice = shipGroup.m_i64BuyPrice;

            itemProfitList.Add(profitIteminfo);
        }
        ///////////
        return itemProfitList.Count;
    }

    /// <summary>
    /// An item is recommended only when three things hold. This city must be the buy side of a
    /// quote in listGridItemQuotation. The city's table row must list the item with Third equal to
    /// 1. And CalcProfit on the unit buy and sell prices must be positive. For example, a buy price
    /// of 100 and a sell price of 99 round to -1 and fail.
    /// </summary>
    public bool CheckRecommandBuyTradeItem(int itemKind)
    {
        TradeCityQuotes gridItemQuotation = GetTradeCityQuotesFromItemKind(itemKind);
        if (gridItemQuotation == null)
        {
            return false;
        }


        // 도시에서 교역가능한 Item인지 체크
        Datas.TradecityInfoData cityInfo = Datas.TradecityInfo.Find(selectCityKind);        // City Name
        if (cityInfo == null)
        {     
            return false;
        }

        bool existTradeTtem = false;
        for (int i = 0; i < cityInfo.ValueLength; ++i)
        {
            Datas.IntTriple tradeItemTriple = cityInfo.GetValue(i);
          
            if (tradeItemTriple.First == itemKind && tradeItemTriple.Third == 1)
            {
                existTradeTtem = true;
            }
        }
       
        if(!existTradeTtem)
        {
            return false;
        }


        // 이익이 아이템이 하나도 없으면 추천 아이템 X
        int Profit = CalcProfit(gridItemQuotation.GetBuyPricePerUnit(selectCityKind), gridItemQuotation.GetSellPricePerUnit(false));

        if (Profit <= 0)
        {
            return false;
        }

        if (tradeCity == null)
        {
            return false;
        }

        for (int i = 0; i < listGridItemQuotation.Count; ++i)
        {
            if (listGridItemQuotation[i].BuyTradeCityInfo.CityKind != tradeCity.CityKind)
            {
                continue;
            }

            if (listGridItemQuotation[i].BuyTradeCityItemInfo.TradeItemKind == itemKind)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// True when some stored quote has this city as its sell side for itemKind. It does not look at
    /// profit.
    /// </summary>
    public bool CheckRecommandSellTradeItem(int itemKind)
    {
        if (tradeCity == null)
        {
            return false;
        }

        for (int i = 0; i < listGridItemQuotation.Count; ++i)
        {
            if (listGridItemQuotation[i].SellTradeCityInfo.CityKind != tradeCity.CityKind)
            {
                continue;
            }

            if (listGridItemQuotation[i].SellTradeCityItemInfo.TradeItemKind == itemKind)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Returns the first quote, in list order, whose buy city is this city and whose item matches.
    /// It returns null when tradeCity is null or nothing matches.
    /// </summary>
    public TradeCityQuotes GetTradeCityQuotesFromItemKind(int itemKind)
    {
        if (tradeCity == null)
        {
            return null;
        }

        for (int i = 0; i < listGridItemQuotation.Count; ++i)
        {
            if (listGridItemQuotation[i].BuyTradeCityInfo.CityKind != tradeCity.CityKind)
            {
                continue;
            }

            if (listGridItemQuotation[i].BuyTradeCityItemInfo.TradeItemKind == itemKind)
            {
                return listGridItemQuotation[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Goes through every quoted city and item, asks User for the best destination and profit, and
    /// keeps only positive profits. Each kept entry becomes a TradeCityQuotes pairing the buy city
    /// with that destination, with profit and profit-per-distance computed against selectCityKind.
    /// The result is sorted by profitDistance, highest first.
    /// </summary>
    public void CalcCurTradeItemQuotation()
    {
        if (NrTSingleton<User>.Instance._dicQuotesTradeCityInfo.Count <= 0)
        {
            return;
        }

        Dictionary<int, QuotesTradeCity>.Enumerator e = NrTSingleton<User>.Instance._dicQuotesTradeCityInfo.GetEnumerator();

        List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO> profitCityList = new List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO>();
        // profitIteminfoList is not cleared between cities. It collects entries from every city,
        // and the second loop below builds a quote from each of them.
        List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO> profitIteminfoList = new List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO>();
        while (e.MoveNext())
        { 
            QuotesTradeCity QuotesTradeCityInfo = e.Current.Value;

            if (QuotesTradeCityInfo == null)
            {
                continue;
            }
            if (QuotesTradeCityInfo.GetCityKind() <= 0)
            {
                continue;
            }
            /////////////////

            Dictionary<int, PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO>.Enumerator item = QuotesTradeCityInfo.m_dicTradeItemInfo.GetEnumerator();
            ////////////////
            while (item.MoveNext())
            {
                int toCityKind = 0;
                float profit = 0;
                PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO QuotesTradeCityItemInfo = item.Current.Value;
                
                if (QuotesTradeCityItemInfo == null)
                {
                    continue;
                }
                //////별도의 이익률 구하기
                NrTSingleton<User>.Instance.GetTradeItemHighestProfitDistanceCityKind(QuotesTradeCityInfo, QuotesTradeCityItemInfo.TradeItemKind, QuotesTradeCityItemInfo.CurPricePerUnit, out toCityKind , out profit);

                if (profit == 0 || profit == float.NaN)
                {
                    continue;
                }

                PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO info = new PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO();

                info.cityKind = QuotesTradeCityInfo.GetCityKind();
                info.profit = profit;
                info.TradeItemKind = QuotesTradeCityItemInfo.TradeItemKind;
                // The remaining amount is narrowed to int.
                info.TradeItemCount = (int)QuotesTradeCityItemInfo.CurRemainAmount;
                info.BuyPrice = QuotesTradeCityItemInfo.CurPricePerUnit;
                info.toCityKind = toCityKind;       
                info.Tax = QuotesTradeCityItemInfo.Tax;

                // Entries with negative profit are built and then dropped here, so only gains
                // reach the quote list.
                if (profit <= 0)
                {
                    continue;
                }

                 profitIteminfoList.Add(info);
    
            }
            ///////

            // 가장 이익률 좋은 아이템 저장
            if (profitIteminfoList.Count > 0)
            {
                // Sorted from highest profit down. Profits of 12.5, 30 and 8 become 30, 12.5, 8,
                // and element 0 is the best seen so far.
                profitIteminfoList.Sort((PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO a, PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO b) => b.profit.CompareTo(a.profit));
                if (!float.IsNaN(profitIteminfoList[0].profit))
                {
                    profitCityList.Add(profitIteminfoList[0]);
                }
            }



            ////
        }
        // 가장 이익률 좋은 아이템 정렬
        if (profitCityList.Count > 0)
        {
            profitCityList.Sort((PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO a, PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO b) => b.profit.CompareTo(a.profit));
        }

        TradeCityQuotes tradeQuote = null;
        List<TradeCityQuotes> itemList = new List<TradeCityQuotes>();
        for (int i = 0; i < profitIteminfoList.Count; ++i)
        {
            // The entry is skipped when either the buy city or the destination has no quotes, or
            // when either side does not quote the item.
            QuotesTradeCity QuotesTradeCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(profitIteminfoList[i].cityKind);
            if (QuotesTradeCityInfo == null)
            {
                continue;
            }
            QuotesTradeCity QuotesTradeCityInfo1 = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(profitIteminfoList[i].toCityKind);
            if (QuotesTradeCityInfo1 == null)
            {
                continue;
            }

            tradeQuote = new TradeCityQuotes();
   
            PROTOCOL.COMMON.QUOTES_TRADECITY_INFO buyTradeCityInfo = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();
            buyTradeCityInfo.CityKind = QuotesTradeCityInfo.GetCityKind();

            PROTOCOL.COMMON.QUOTES_TRADECITY_INFO sellTradeCityInfo = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();
            sellTradeCityInfo.CityKind = QuotesTradeCityInfo1.GetCityKind();

            tradeQuote.BuyTradeCityInfo = buyTradeCityInfo;
            tradeQuote.SellTradeCityInfo = sellTradeCityInfo;

            tradeQuote.BuyTradeCityItemInfo = QuotesTradeCityInfo.GetQuotesTradeItem(profitIteminfoList[i].TradeItemKind);
            if (tradeQuote.BuyTradeCityItemInfo == null)
            {
                continue;
            }
            tradeQuote.SellTradeCityItemInfo = QuotesTradeCityInfo1.GetQuotesTradeItem(profitIteminfoList[i].TradeItemKind);
            if (tradeQuote.SellTradeCityItemInfo == null)
            {
                continue;
            }
            tradeQuote.BuyTradeTax = QuotesTradeCityInfo.GetTradingTax();
            tradeQuote.SellTradeTax = QuotesTradeCityInfo1.GetTradingTax();
            tradeQuote.Profit = tradeQuote.CalcProfit(selectCityKind);
            tradeQuote.buyCityPosition = new Vector2(QuotesTradeCityInfo.GetPosition_X(), QuotesTradeCityInfo.GetPosition_Y());
            tradeQuote.sellCityPosition = new Vector2(QuotesTradeCityInfo1.GetPosition_X(), QuotesTradeCityInfo1.GetPosition_Y());
            tradeQuote.profitDistance = tradeQuote.CalcProfitDistance(selectCityKind);
            itemList.Add(tradeQuote);
        }

        // Sorted from highest profit per distance down, so the first quote
        // GetTradeCityQuotesFromItemKind finds for an item is its best route.
        itemList.Sort((TradeCityQuotes a, TradeCityQuotes b) => b.profitDistance.CompareTo(a.profitDistance));

        listGridItemQuotation.Clear();
        int itemNum = 0;
        for (int i = 0; i < itemList.Count; ++i)
        {
            if (itemList[i] != null)
            {
                // Profit is checked again against selectCityKind, and any route whose CalcProfit
                // is not positive is left out.
                if (itemList[i].CalcProfit(selectCityKind) <= 0)
                {
                    continue;
                }

                // The list is cleared above, so it holds only this call's entries. Lookups take
                // the first match in list order.
                listGridItemQuotation.Add(itemList[i]);
                ++itemNum;
            }
        }
    }
    #endregion

    #region UI_Event_CityLog
    /// <summary>
    /// Shows one of three states. With no occupying guild and no rally, the peace panel is shown.
    /// With no occupier but a rally, only the occupation panel is hidden and the backgrounds stay
    /// off as SetTabType left them. With an occupier, the guild name, flag and ally or enemy
    /// background are shown.
    /// </summary>
    bool SetGuildInfoTab()
    {
        tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);
        if (tradeCity == null)
        {
            return false;
        }

        if (tradeCity.OccupationGuildID <= 0)
        {
            if (tradeCity.RallyID <= 0)
            {
                GetGameObject(Components.Peace).gameObject.SetActive(true);
                GetGameObject(Components.Sprite_PeaceBack).gameObject.SetActive(true);
                GetGameObject(Components.Sprite_AllyBack).gameObject.SetActive(false);
                GetGameObject(Components.Sprite_EnemyBack).gameObject.SetActive(false);            
            }

            GetGameObject(Components.Occupy).gameObject.SetActive(false);

        }
        else
        {
            GetGameObject(Components.Occupy).gameObject.SetActive(true);
            // The name is shown as "[nickname]name". An unknown flag falls back to the
            // "guildflag00" sprite, and an unknown symbol leaves the symbol sprite unchanged.
            SetText(Components.Label_EnemyGuildName, string.Format("[{0}]{1}", tradeCity.OccupationGuildNickName, tradeCity.OccupationGuildName));

            Datas.GuildFlagData data = Datas.GuildFlag.Find(tradeCity.OccupationGuildFlag);
            if (data != null)
            {
                SetSprite(Components.Sprite_EnemyGuildFlag, data.SprName);
            }
            else
            {
                SetSprite(Components.Sprite_EnemyGuildFlag, "guildflag00");
            }

            Datas.GuildFlagSymbolData symbolData = Datas.GuildFlagSymbol.Find(tradeCity.OccupationGuildFlagSymbol);
            if (symbolData != null)
            {
                SetSprite(Components.Sprite_Guild_Symbol, symbolData.SprName);
            }

            bool bAlly = false;
            // A player with a guild gets an ally background when that guild is the occupier. A
            // player with no guild gets the enemy background, and the title label is not changed.
            Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
            if (guild != null)
            {
                if (guild.GetGuildID() == tradeCity.OccupationGuildID)
                {
                    bAlly = true;
                    SetText(Components.Label_titlebar_Enemy, NTextManager.Instance.GetText("UI_OCCUPY_OUR_GUILD"));
                }
                else
                {
                    bAlly = false;
                    SetText(Components.Label_titlebar_Enemy, NTextManager.Instance.GetText("UI_OCCUPY_OTHER_GUILD"));
                }
            }

            GetGameObject(Components.Sprite_PeaceBack).gameObject.SetActive(false);
            GetGameObject(Components.Sprite_AllyBack).gameObject.SetActive(bAlly);
            GetGameObject(Components.Sprite_EnemyBack).gameObject.SetActive(!bAlly);
        }

        // The history grid is shown and filled only when there are log entries.
        GetGameObject(Components.Grid_History).gameObject.SetActive((cityLogList.Count > 0));
        if (cityLogList.Count > 0)        
        {
            AddCityLogItem(cityLogList);
        }

        return true;
    }

    /// <summary>
    /// Replaces the stored log with a copy of every entry in the acknowledgment. The three
    /// character parameters are turned into strings with TKString.BytesString. The grid is not
    /// refreshed here.
    /// </summary>
    public void ResponseTradeCityLogInfo(PROTOCOL.FLATBUFFERS.GS_TRADECITY_LOG_ACK pAck)
    {
        cityLogList.Clear();
       

        for (int itr = 0; itr < pAck.TradeCityLogLength; itr++)
        {
            PROTOCOL.FLATBUFFERS.TRADE_CITY_LOG logInfo = pAck.GetTradeCityLog(itr);

            PROTOCOL.COMMON.TRADING_LOG newLog = new PROTOCOL.COMMON.TRADING_LOG();

            newLog.CityKind = logInfo.CityKind;
            newLog.TradeItemKind = logInfo.TradeItemKind;
            newLog.CommandType = logInfo.CommandType;
            newLog.ServerTime = logInfo.ServerTime;
            newLog.Param1 = logInfo.Param1;
            newLog.Param2 = logInfo.Param2;
            newLog.Param3 = logInfo.Param3;
            newLog.CharParam1 = TKString.BytesString(logInfo.GetCharParam1Bytes());
            newLog.CharParam2 = TKString.BytesString(logInfo.GetCharParam2Bytes());
            newLog.CharParam3 = TKString.BytesString(logInfo.GetCharParam3Bytes());

            cityLogList.Add(newLog);
        }
    }
    #endregion

    #region UI_Event_Component_CityLog
    public void BindUIControlsCityInfo()
    {
        BindControl<Components>();

        GridItem_InfoList = GetControl<InfinityGrid>(Components.Grid_History);
    }
    public void BindUIEventsCityInfo()
    {

    }
    /// <summary>
    /// Sets up the grid's template row by renaming it, adding GridItem_TradeCityLogList and
    /// deactivating it. The grid then starts with an empty list.
    /// </summary>
    public void InitCityInfo()
    {
        GridItem_InfoList._serializeInfo.item.name = "GridItem_InfoList";
        GridItem_InfoList._serializeInfo.item.AddComponent<GridItem_TradeCityLogList>();
        GridItem_InfoList._serializeInfo.item.SetActive(false);

        List<object> _itemList = new List<object>();
        GridItem_InfoList.Init(_itemList, GridItem_InfoList._serializeInfo.item);
    }

    public bool OpenCityInfo()
    {
        return true;
    }

    /// <summary>
    /// Removes every row by the grid's total count. It returns quietly when the grid was never
    /// bound.
    /// </summary>
    void CloseCityInfo()
    {
        if (GridItem_InfoList == null)
        {
            return;
        }

        GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
    }

    //물품도착현황
    public void AddCityLogItem(List<PROTOCOL.COMMON.TRADING_LOG> pAck)
    {
        ClearGrid();

        List<object> _itemList = new List<object>();		// 넣어줄 정보(0부터 넣어줌)
        for (int itr = 0; itr < pAck.Count; itr++)
        {
            if (pAck[itr] == null)
                continue;

            _itemList.Add(new TradeCityLogListGridItemInfo((TradeCityLogListGridItemInfo.TradeCityLogCommandType)pAck[itr].CommandType,
                pAck[itr].TradeItemKind, pAck[itr].Param1, pAck[itr].Param2,
                pAck[itr].Param3, pAck[itr].CharParam1, pAck[itr].CharParam2,
                pAck[itr].CharParam3, pAck[itr].ServerTime)
                );
        }

        GridItem_InfoList.InsertRange(0, _itemList);
        GridItem_InfoList.JumpOnTarget(0, true, true);

        // The panel is updated before ResetPosition, so the scroll view repositions against the
        // rows just inserted.
        UIPanel scrollPanel = GetControl<UIPanel>(Components.ScrollView_History);
        scrollPanel.Update();

        UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.ScrollView_History);
        scrollView.ResetPosition();
    }

    private void ClearGrid()
    {
        if (GridItem_InfoList == null)
        {
            return;
        }

        GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
    }

    #endregion

    #region BindEvent_TradeList
    public void BindUIControlsTradeList()
    {
        BindControl<Components>();

        infinityGrid = GetControl<InfinityGrid>(Components.Grid_TradeItemLoad);
        buttonTrade = GetControl<UIButton>(Components.Button_Trade);
        buttonAllSell = GetControl<UIButton>(Components.Button_Allselect);
    }

    public void BindUIEventsTradeList()
    {
        BindEvent<UIButton>(Components.Button_Trade, OnClick_Trade);
        BindEvent<UIButton>(Components.Button_Allselect, OnClick_AllSelect);
    }
    #endregion

    #region InitDlg_TradeList
    /// <summary>
    /// Sets up the trade grid's template row with TradeCityGridItem, saves the label color that
    /// Update_ProfitAndSpendSilever restores later and clears isPrevSell.
    /// </summary>
    public void InitTradeList()
    {
        infinityGrid._serializeInfo.item.name = "TradeCityGridItem";
        infinityGrid._serializeInfo.item.AddComponent<TradeCityGridItem>();
        infinityGrid._serializeInfo.item.SetActive(false);

        List<object> _itemList = new List<object>();
        infinityGrid.Init(_itemList, infinityGrid._serializeInfo.item);

        totalProfitColor = GetControl<UILabel>(Components.Label_TotalProfitNum).color;

        isPrevSell = false;
    }
    #endregion

    #region OpenDlg_TradeList
    /// <summary>
    /// Returns false without touching the grid when IsShowDlg finds nothing to show, which can only
    /// happen on the Sell tab. Otherwise it resets the totals, switches the panels and labels to
    /// the current tab, refills the grid and recomputes the totals.
    /// </summary>
    public bool OpenTradeList()
    {
        if(IsShowDlg() == false)
        {
            // The no-goods popup appears unless the empty hold follows a sell request, in which
            // case only the flag is cleared.
            if(isPrevSell == false)
            {
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                dlg.Set(NTextManager.Instance.GetText("UI_WAREHOUSE_MESSAGE_NO_GOODS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            else
            {
                isPrevSell = false;
            }

           
            // Sets the open/close tween to be skipped.
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
            return false;
        }


        isPrevSell = false;

        AudioManager.Instance.StopAMB(AudioManager.Instance.strAMBName);
        AudioManager.Instance.PlayAMB("amb_TradeCity1", 1.0f);

        _spendSilver = 0;
        _spendWareHouseAmonut = 0;
        _spendShipGroupAmonut = 0;

        GetGameObject(Components.BuyInfo).SetActive(tabType == TabType.TabType_Buy);
        GetGameObject(Components.SellInfo).SetActive(tabType == TabType.TabType_Sell);
        GetGameObject(Components.Trade_Buy_Info).SetActive(tabType == TabType.TabType_Buy);
        GetGameObject(Components.Label_Sell).SetActive(tabType == TabType.TabType_Sell);
        if (tabType == TabType.TabType_Buy)
        {
            SetText(Components.Label_TotalProfit, NTextManager.Instance.GetText("UI_TRADE_HAVE_SILVER"));
            SetText(Components.Label_Buy, NTextManager.Instance.GetText("UI_COMMON_BUY"));
        }
        else
        {

            SetText(Components.Label_TotalProfit, NTextManager.Instance.GetText("UI_TRADE_SILVER_PROFIT"));
            SetText(Components.Label_Sell, NTextManager.Instance.GetText("UI_TRACE_CITY_SELL"));
        }


        for (Components itr = Components.Sprite_Profit_Up; itr <= Components.Sprite_Profit_Down; itr++)
        {
            GetGameObject(itr).SetActive(false);
        }

        // Both branches of Update_ProfitAndSpendSilever, called at the end of this method,
        // overwrite this capacity text.
        SetText(Components.Label_Shipoad, string.Format(NTextManager.Instance.GetText("UI_SHIP_CAPACITY_FORMAT"), 100, 450));

        AddItem();
        UpdateResource();
        Update_ProfitAndSpendSilever();
        return true;
    }

    /// <summary>
    /// Clears the grid and refills it from the current user data for the current tab.
    /// </summary>
    public void UpdateGridItem()
    {
        infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
        AddItem();
    }

    /// <summary>
    /// Only arms the one-shot prompt. It appears the next time UpdateReccomandCount finds
    /// sail-elsewhere recommendations, and confirming it starts the departure request.
    /// </summary>
    public void Callback_Trade_Buy(PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_BUY_ACK ack)
    {
        RecommandSailAnotherCityUIUpdateCallback = () => {
            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            dlg.Set(
            NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
            NTextManager.Instance.GetText("UI_TRADE_CITY_RECOMMEND_SAIL_GUIDE"),
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
            () =>
            {
                OnClick_SailAnotherCity(GetGameObject(Components.Button_Departure));
            },
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
            () =>
            {
           
            });
        };

    }

    public void Callback_Trade_Sell(PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_ACK ack)
    {
       
    }
    #endregion

    #region TradeList_Function
    /// <summary>
    /// Both branches read the grid's data list, not just the visible rows, and send curShipGroupID
    /// and curTradeCityKind from the last acknowledgment. A failed check returns before the grid is
    /// cleared, so the player's selection is kept.
    /// </summary>
    private void OnClick_Trade()
    {
        FieldWorkInfo selectInfo = GetFieldWorkInfo();
        if (selectInfo == null)
        {
            ErrorNetworkHandler.OnError(6118);
            Close();
            return;
        }

        if (tabType == TabType.TabType_Buy)
        {
            // Check_Buy uses the totals from the last Update_ProfitAndSpendSilever call. Rows call
            // it through their delegate whenever the counts change.
            if (Check_Buy() != ErrorType.Success)
            {
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
                return;
            }

            List<int> TradeItemKindList = new List<int>();
            List<int> TradeItemCountList = new List<int>();
            List<long> TradeItemPriceList = new List<long>();

            for(int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
            {
                TradeCityGridItemInfo info = infinityGrid._dataManager._TotalDataList[i] as TradeCityGridItemInfo;
                // Rows with no item kind or a zero count are left out. Each sent price comes from
                // GetBuyPricePerUnit(true), the same value the spend total used.
                if (info.TradeItemInfo.ItemKind <= 0 || info.ItemCount <= 0)
                {
                    continue;
                }

                TradeItemKindList.Add(info.TradeItemInfo.ItemKind);
                TradeItemCountList.Add(info.ItemCount);
                TradeItemPriceList.Add(info.GetBuyPricePerUnit(true));
            }

            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_usegold", AudioManager.ePlayType.FORCE);

            System.Func<object> genFunc = () =>
            {
                var arrTradeItemKind = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_BUY_REQ.CreateTradeItemKindVector(NFlatBufferBuilder.FBB, TradeItemKindList.ToArray());
                var arrTradeItemCount = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_BUY_REQ.CreateTradeItemCountVector(NFlatBufferBuilder.FBB, TradeItemCountList.ToArray());
                var arrTradeItemPrice = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_BUY_REQ.CreateTradeItemPriceVector(NFlatBufferBuilder.FBB, TradeItemPriceList.ToArray());
               
                var packet = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_BUY_REQ.CreateGS_TRADE_ITEM_BUY_REQ(NFlatBufferBuilder.FBB, curShipGroupID, curTradeCityKind,
                    arrTradeItemKind, arrTradeItemCount, arrTradeItemPrice);

                return packet;
            };

            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_BUY_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TRADE_ITEM_BUY_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TRADE_ITEM_BUY_ACK, genFunc);
        }
        else if (tabType == TabType.TabType_Sell)
        {
            List<Int64> TradeIDList = new List<Int64>();
            List<int> TradeItemKindList = new List<int>();
            List<int> TradeItemCountList = new List<int>();
            List<long> TradeItemPriceList = new List<long>();

            int tradeItemNum = 0;
            for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
            {
                // Rows at index 1000 or higher are skipped, so at most 1000 entries are sent. With
                // 1200 rows, only the first 1000 are considered.
                if (i >= 1000)
                {
                    continue;
                }

                TradeCityGridItemInfo info = infinityGrid._dataManager._TotalDataList[i] as TradeCityGridItemInfo;
                if (info.ShipGroupTradeInfo.TradeItemKind <= 0 || info.ItemCount <= 0)
                {
                    continue;
                }

                TradeIDList.Add(info.tradeID);
                TradeItemKindList.Add(info.ShipGroupTradeInfo.TradeItemKind);
                TradeItemCountList.Add(info.ItemCount);
                TradeItemPriceList.Add(info.GetSellPricePerUnit());
                tradeItemNum++;
            }

            //교역 아이템이 없는 경우
            if(tradeItemNum == 0)
            {
                PopUpAlarmDlg errorDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                if (errorDlg != null)
                {
                    errorDlg.Set(NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }

                _error = ErrorType.Fail_Zero_Amount;
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
                return ;
            }

            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_usegold", AudioManager.ePlayType.FORCE);

            System.Func<object> genFunc = () =>
            {
                var arrTradeID = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_REQ.CreateTradeIDVector(NFlatBufferBuilder.FBB, TradeIDList.ToArray());
                var arrTradeItemKind = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_REQ.CreateTradeItemKindVector(NFlatBufferBuilder.FBB, TradeItemKindList.ToArray());
                var arrTradeItemCount = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_REQ.CreateTradeItemCountVector(NFlatBufferBuilder.FBB, TradeItemCountList.ToArray());
                var arrTradeItemPrice = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_REQ.CreateTradeItemPriceVector(NFlatBufferBuilder.FBB, TradeItemPriceList.ToArray());

                var packet = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_REQ.CreateGS_TRADE_ITEM_SELL_REQ(NFlatBufferBuilder.FBB, curShipGroupID, curTradeCityKind,
                    arrTradeID, arrTradeItemKind, arrTradeItemCount, arrTradeItemPrice);
                return packet;
            };

            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TRADE_ITEM_SELL_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TRADE_ITEM_SELL_ACK, genFunc);

            // Lets the next empty Sell list after this sale skip the no-goods popup.
            isPrevSell = true;
        }

        // Empties the list once a request is sent. The tab content is rebuilt only when the grid
        // is filled again.
        infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
    }




    /// <summary>
    /// Does nothing on the Buy tab or when the grid has no row objects. Otherwise it selects every
    /// visible pooled row, then marks every data entry, including rows not currently on screen.
    /// </summary>
    private void OnClick_AllSelect()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        if (tabType == TabType.TabType_Buy) // 1. 구매탭
        {
            return;
        }


        if (infinityGrid._rollingObjManager.RollingObjList.Count == 0)
        {
            return;
        }

        
        TradeCityGridItem item = null;
        for (int i = 0; i < infinityGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (infinityGrid._rollingObjManager.RollingObjList[i] == null)
            {
                continue;
            }

            item = infinityGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TradeCityGridItem>();
            if (item == null)
            {
                continue;
            }

            item.AllSelect();
        }

        TradeCityGridItemInfo itemInfo = null;
        for(int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
        {
            itemInfo = infinityGrid._dataManager._TotalDataList[i] as TradeCityGridItemInfo;
            itemInfo.SellTradeItem_AllSelect();
        }
    }

    private void CloseTradeList()
    {
        infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
    }

    // 아이템 추가하기
    private void AddItem()
    {
        listGridItem.Clear();

        infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);

        TradeCityGridItemInfo info = null;
        List<TradeCityGridItemInfo> recommandItemList = new List<TradeCityGridItemInfo>();
        recommandItemList.Clear();

        List<TradeCityGridItemInfo> itemList = new List<TradeCityGridItemInfo>();
        itemList.Clear();

        List<object> addItemList = new List<object>();
        addItemList.Clear();

        // Recommendation needs this dialog to be registered under its form name. If the lookup
        // fails, rows keep their default bRecommand.
        TradeCityLobbyDlg tradeDlg = UIFormManager.Instance.GetUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg", "UI Root");
        if(tabType == TradeCityLobbyDlg.TabType.TabType_Buy)
        {
            List<PROTOCOL.COMMON.TRADEITEM_INFO> tradeItemInfoList = NrTSingleton<User>.Instance.tradeItemList;
            if (tradeItemInfoList.Count <= 0)
            {
                return;
            }

            for (int itr = 0; itr < tradeItemInfoList.Count; itr++)
            {    
                // Every Buy row gets the ship group's maximum freight and the current load, so it
                // can limit its own count. Its delegate recomputes the totals when the count
                // changes.
                info = new TradeCityGridItemInfo(curTradeCityKind, tradeItemInfoList[itr], tabType, DlgName(), new TradeCityGridItemInfo.VoidDelegate(Update_ProfitAndSpendSilever), 0);
                info.maxFreight = NrTSingleton<User>.Instance.GetMaxShipGroupFreight(curShipGroupID);
                info.curShipGroupFreight = shipGroupFreight;
              
                if (tradeDlg != null)
                {
                    if(tradeDlg.CheckRecommandBuyTradeItem(tradeItemInfoList[itr].ItemKind))
                    {
                        info.bRecommand = true;
                        info.tradeCityQuotes = tradeDlg.GetTradeCityQuotesFromItemKind(tradeItemInfoList[itr].ItemKind);
                    }
                    else
                    {
                        info.bRecommand = false;
                    }
                }

                if (info.bRecommand)
                {
                    recommandItemList.Add(info);
                }
                else
                {
                    itemList.Add(info);
                }       
            }

            // Only recommended rows are sorted by profitDistance, and each of them was given the
            // quote found by GetTradeCityQuotesFromItemKind.
            recommandItemList.Sort((TradeCityGridItemInfo a, TradeCityGridItemInfo b) => b.tradeCityQuotes.profitDistance.CompareTo(a.tradeCityQuotes.profitDistance));
            itemList.Sort((TradeCityGridItemInfo a, TradeCityGridItemInfo b) => b.GetBuyPricePerUnit(true).CompareTo(a.GetBuyPricePerUnit(true)));

            for (int itr = 0; itr < recommandItemList.Count; itr++)
            {
                addItemList.Add(recommandItemList[itr]);
            }

            for (int itr = 0; itr < itemList.Count; itr++)
            {
                addItemList.Add(itemList[itr]);
            }        
        }
        else if(tabType == TabType.TabType_Sell)
        {
            List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO> shipGroupTradeinfo = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(curShipGroupID);
            QuotesTradeCity quotesTradeInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(curTradeCityKind);  
            if (quotesTradeInfo == null)
            {
                return;
            }
            if (shipGroupTradeinfo == null || shipGroupTradeinfo.Count <= 0)
            {
                return;
            }

            for (int itr = 0; itr < shipGroupTradeinfo.Count; itr++)
            {
                if (shipGroupTradeinfo[itr].TradeItemCount <= 0)
                {
                    continue;
                }

                // Hold goods this city does not quote are skipped. The quote's Tax is passed into
                // the row so its sell price can reflect it.
                if(quotesTradeInfo.m_dicTradeItemInfo.ContainsKey(shipGroupTradeinfo[itr].TradeItemKind) == false)
                {
                    continue;
                }
                PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO itemtradinfo = quotesTradeInfo.m_dicTradeItemInfo[shipGroupTradeinfo[itr].TradeItemKind];
                    

                info = new TradeCityGridItemInfo(curTradeCityKind, shipGroupTradeinfo[itr], tabType , itemtradinfo.Tax, new TradeCityGridItemInfo.VoidDelegate(Update_ProfitAndSpendSilever), shipGroupTradeinfo[itr].TradeID);
                info.FormName = DlgName();
                info.bRecommand = false;
                itemList.Add(info);
            }

            itemList.Sort((TradeCityGridItemInfo a, TradeCityGridItemInfo b) => b.GetSellPricePerUnit().CompareTo(a.GetSellPricePerUnit()));

            for (int itr = 0; itr < itemList.Count; itr++)
            {
                addItemList.Add(itemList[itr]);
            }   
        }

        infinityGrid.InsertRange(0, addItemList);

        infinityGrid.JumpOnTarget(0, true, true);

        UIPanel scrollPanel = GetControl<UIPanel>(Components.ScrollView_TradeItemLoad);
        scrollPanel.Update();

        UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.ScrollView_TradeItemLoad);
        scrollView.ResetPosition();
    }


    /// <summary>
    /// Called by both tab callbacks before the tab switch. The label it sets depends on the tabType
    /// in force at the time of the call, and curShipGroupID falls back to -1 when no ID is given.
    /// </summary>
    public void SetTradeCityInfo(int pCityKind, int pCurShipGroupFreight, int pShipGroupFreight, long shipGrouID = -1)
    {
        curTradeCityKind = pCityKind;

        shipGroupFreight = pShipGroupFreight;
        curShipGroupFreight = pCurShipGroupFreight;

        if(tabType == TabType.TabType_Buy)
        {
        SetText(Components.Label_Buy, string.Format(NTextManager.Instance.GetText("UI_COMMON_BUY")));
        }
        else if(tabType == TabType.TabType_Sell)
        {
            SetText(Components.Label_Sell, string.Format(NTextManager.Instance.GetText("UI_COMMON_SELL")));
        }
        curShipGroupID = shipGrouID;
    }

    /// <summary>
    /// Buy tab: the spend is the sum of buy price × count, and ship and warehouse loads grow by the
    /// selected goods. Sell tab: _spendSilver becomes the sum of (sell − buy) × count, and both
    /// loads shrink. Labels turn red when a limit is exceeded.
    /// </summary>
    public void Update_ProfitAndSpendSilever()
    {
        _spendSilver = 0;
        _spendWareHouseAmonut = 0;
        _spendShipGroupAmonut = 0;

        TradeCityGridItemInfo info = null;
        if (tabType == TabType.TabType_Buy)
        {
            for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
            {
                info = infinityGrid._dataManager._TotalDataList[i] as TradeCityGridItemInfo;

                _spendSilver += info.GetBuyPricePerUnit(true) * info.ItemCount;
                _spendShipGroupAmonut += info.GetCurAmonut();
                _spendWareHouseAmonut += (info.ItemCount * info.TradeItemDataInfo.Volume);
            }

            SetText(Components.Label_Buy_Silver, string.Format("{0:###,##0}", _spendSilver));

            // 선단 수송량
            SetText(Components.Label_Shipoad, string.Format(NTextManager.Instance.GetText("UI_SHIP_CAPACITY_FORMAT"),(curShipGroupFreight + Mathf.CeilToInt(_spendShipGroupAmonut)), NrTSingleton<User>.Instance.GetMaxShipGroupFreight(curShipGroupID)));
            // Current load plus the rounded-up planned amount. For example, 300 + ceil(120.4) =
            // 421 against a maximum of 450 stays white.
            int shipGroupCapa = curShipGroupFreight + Mathf.CeilToInt(_spendShipGroupAmonut);
            if (shipGroupCapa > NrTSingleton<User>.Instance.GetMaxShipGroupFreight(curShipGroupID))
            {
                GetControl<UILabel>(Components.Label_Shipoad).color = Color.red;
            }
            else
            {
                GetControl<UILabel>(Components.Label_Shipoad).color = Color.white;
            }

            // Projected warehouse use is the warehouse's current amount plus the ship's load plus
            // the rounded-up volume of the goods, floored at 0.
            chekWareLodage = WareHouseDlg.GetCurAmount() + curShipGroupFreight + Mathf.CeilToInt(_spendWareHouseAmonut);
            if (chekWareLodage <= 0)
            {
                chekWareLodage = 0;
            }

            // 보유 실버
            if (_spendSilver > NrTSingleton<User>.Instance.Silver)
            {
                GetControl<UILabel>(Components.Label_Buy_Silver).color = Color.red;
            }
            else
            {
                GetControl<UILabel>(Components.Label_Buy_Silver).color = totalProfitColor;
            }
            // 창고
            SetText(Components.Label_WarehouseLoad, string.Format(NTextManager.Instance.GetText("UI_WAREHOUSE_CAPACITY_1_FORMAT"),chekWareLodage, WareHouseDlg.GetMaxAmount()));
            if (chekWareLodage > WareHouseDlg.GetMaxAmount() || chekWareLodage < 0)
            {
                GetControl<UILabel>(Components.Label_WarehouseLoad).color = Color.red;
            }
            else
            {
                GetControl<UILabel>(Components.Label_WarehouseLoad).color = Color.white;
            }
        }
        else if (tabType == TabType.TabType_Sell)
        {
            Int64 boughtSilver = 0;
            for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
            {
                info = infinityGrid._dataManager._TotalDataList[i] as TradeCityGridItemInfo;

                // Profit per row is (sell price − price paid) × count. Selling 10 units bought at
                // 50 for 60 adds 100, while boughtSilver adds 500.
                _spendSilver += (info.GetSellPricePerUnit() - info.ShipGroupTradeInfo.m_i64BuyPrice) * info.ItemCount;
                _spendShipGroupAmonut += info.GetCurAmonut();
                _spendWareHouseAmonut += (info.ItemCount * info.TradeItemDataInfo.Volume);
                boughtSilver += info.ShipGroupTradeInfo.m_i64BuyPrice * info.ItemCount;
            }

            Int64 totalPrifit = _spendSilver;

            if (totalPrifit > 0)
            {
                // Only a positive profit goes through the buff stat 5104 total and is then
                // floored. The arrows show the sign of the result.
                totalPrifit = (Int64)(System.Math.Floor(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(5104, totalPrifit)));
                GetGameObject(Components.Sprite_Profit_Up).SetActive(true);
                GetGameObject(Components.Sprite_Profit_Down).SetActive(false);
            }
            else if(totalPrifit < 0)
            {
                GetGameObject(Components.Sprite_Profit_Up).SetActive(false);
                GetGameObject(Components.Sprite_Profit_Down).SetActive(true);
            }
            else
            {
                GetGameObject(Components.Sprite_Profit_Up).SetActive(false);
                GetGameObject(Components.Sprite_Profit_Down).SetActive(false);
            }

            int profitPer = 0;
            if (boughtSilver > 0)
            {
                // The percentage uses the possibly buffed profit. Profit 250 on 1000 spent gives
                // 25. Profit 3 on 1000 rounds to 0 and is forced to 1, so a nonzero result never
                // shows as 0%.
                profitPer = (int)System.Math.Round(totalPrifit / (double)boughtSilver * 100);
                if (profitPer == 0)
                {
                    if (totalPrifit > 0)
                        profitPer = 1;
                    else if (totalPrifit < 0)
                        profitPer = -1;
                }
            }

            GetControl<UILabel>(Components.Label_TotalProfitNum).color = Color.white;
            // The profit is narrowed to int for display.
            SetText(Components.Label_TotalProfitNum, PublicUIMethod.GetTradeCityPriceString((int)totalPrifit, profitPer));

            // 선단 수송량
            SetText(Components.Label_Shipoad, string.Format(NTextManager.Instance.GetText("UI_SHIP_CAPACITY_FORMAT"), Mathf.CeilToInt(_spendShipGroupAmonut), NrTSingleton<User>.Instance.GetMaxShipGroupFreight(curShipGroupID)));

            // 창고
            int curWarehouseLoad = WareHouseDlg.GetCurAmount() + curShipGroupFreight - Mathf.CeilToInt(_spendWareHouseAmonut);
            if (curWarehouseLoad < 0)
            {
                curWarehouseLoad = 0;
            }
            SetText(Components.Label_WarehouseLoad, string.Format(NTextManager.Instance.GetText("UI_WAREHOUSE_CAPACITY_1_FORMAT"), curWarehouseLoad, WareHouseDlg.GetMaxAmount()));
            if (curWarehouseLoad > WareHouseDlg.GetMaxAmount() || curWarehouseLoad < 0)
            {
                GetControl<UILabel>(Components.Label_WarehouseLoad).color = Color.red;
            }
            else
            {
                GetControl<UILabel>(Components.Label_WarehouseLoad).color = Color.white;
            }
        }
    }

    // 실버 업데이트
    public void UpdateResource()
    {
        SetText(Components.Label_Buy_Silver, string.Format("{0:###,##0}", _spendSilver));
    }

    /// <summary>
    /// The checks run in a fixed order, and the first failure shows its popup and is returned. A
    /// selection with zero volume reports a wrong request even when silver would also be short.
    /// </summary>
    private ErrorType Check_Buy()
    {
        if (_spendWareHouseAmonut <= 0.0f)
        {
            PopUpAlarmDlg errorDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (errorDlg != null)
            {
                errorDlg.Set(NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            _error = ErrorType.Fail_Zero_Amount;
        }
        else if (_spendSilver > NrTSingleton<User>.Instance.Silver)
        {
            PopUpAlarmDlg errorDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (errorDlg != null)
            {
                errorDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            _error = ErrorType.Fail_Over_Silver;
        }
        else if (_spendShipGroupAmonut + curShipGroupFreight > NrTSingleton<User>.Instance.GetMaxShipGroupFreight(curShipGroupID))
        {
            PopUpAlarmDlg errorDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (errorDlg != null)
            {
                errorDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_OVERLOAD_GOODS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

        _error = ErrorType.Fail_Over_ShipAmount;
    }
        else if (chekWareLodage > WareHouseDlg.GetMaxAmount())
        {
            PopUpAlarmDlg errorDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (errorDlg != null)
            {
                errorDlg.Set(NTextManager.Instance.GetText("ERROR_WAREHOUSE_CAPACITY_FULL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            _error = ErrorType.Fail_Over_WareHouse;
        }
        else
        {
            _error = ErrorType.Success;
        }

        return _error;
    }

    /// <summary>
    /// The Buy tab always shows. The Sell tab shows only when the ship group stored by
    /// SetTradeCityInfo holds at least one entry with a positive count.
    /// </summary>
    private bool IsShowDlg()
    {
        if (tabType == TabType.TabType_Buy)
        {
            return true;
        }
        else
        {
            List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO> shipGroupTradeinfo = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(curShipGroupID);

            if (shipGroupTradeinfo == null || shipGroupTradeinfo.Count <= 0)
            {
                return false;
            }

            for (int j = 0; j < shipGroupTradeinfo.Count; j++)
            {
                if (shipGroupTradeinfo[j].TradeItemCount <= 0)
                {
                    continue;
                }

                return true;
            }

            return false;

        }
    }
    #endregion
}
