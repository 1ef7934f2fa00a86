/*
 * Drives the guild main-menu dialog. On open it fills labels and sprites from the GuildManager
 * singleton's guild: name, master, power, member count, notice title, latest log entry, flag and
 * symbol. It also lists occupied and at-war trade cities in three fixed slots and sets red-dot
 * notices. Buttons either open another dialog and register Refresh as its close callback, so this
 * view re-reads the guild afterwards, or send a FlatBuffers request paired with its ACK id. Each
 * UIUpdate polls the rally count, counts down a once-per-day building guide popup, and hides the
 * war slot once a watched city moves to waiting. BindUIControls must run before Open, and
 * ShowOccupy fills arrIndex and waitCityKind, which UpdateOccupyCityTime reads on later frames.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using UnityEngine;

#pragma warning disable 109

public class GuildMenuDlg_new : UIForm
{
    /// <summary>
    /// Keys passed to BindControl, GetControl, GetGameObject, SetText and SetActive; the three
    /// City_Item groups are copied into the parallel slot arrays by BindUIControls, group n going
    /// to index n-1.
    /// </summary>
    public enum Components
    {
        Button_Return = 0,
        Label_GuildName,
        Label_GuildPowerNum,
        Label_GuildMasterName,
        Label_GuildNotice,
        Label_GuildMemberNum,
        Sprite_GuildMark,
        Sprite_Guild_Symbol,
        Button_GuildMember,
        Button_GuildManage,
        Button_RegionMove,
        Button_GuildNotice,
        Button_GuildLog,
        Button_Battlestatus,
        Button_Cooperation,
        Button_Research,
        Button_Alli,
        Button_Building,
        Button_GuildStats,

        Label_GuildTime_01,
        Label_GuildLog_01,
        Sprite_GuildLogBox_01,
        Sprite_Log_image_01,

        City_List,
        City_Item_1,
        Label_City_1,
        Sprite_City_Flag_1,
        Notice_City1,

        City_Item_2,
        Label_City_2,
        Sprite_City_Flag_2,
        Notice_City2,

        City_Item_3,
        Label_City_3,
        Sprite_City_Flag_3,
        Notice_City3,

        Notice_Alli,
        Notice_Research,
        Notice_Cooperation,
        Notice_Building,
        Notice_GuildMember,

        Notice_Assemble_Status,
        Label_Notice_Assemble_Status,
        Notice_Assemble_Research,
        Label_Notice_Assemble_Research,
    }

    /// <summary>
    /// Rally badge object and its count label, updated by UpdateBattleStatusCount.
    /// </summary>
    GameObject _objRallyNumStatus;
    UILabel _lblRallyNumStatus;
    /// <summary>
    /// Red-dot notice objects cached from Components; Set turns Notice_Alli, Notice_Research,
    /// Notice_Building and Notice_GuildMember on or off on every Refresh.
    /// </summary>
    GameObject Notice_Alli;
    GameObject Notice_Research;
    GameObject Notice_Cooperation;
    GameObject Notice_Building;
    GameObject Notice_GuildMember;
    
    /// <summary>
    /// Seconds accumulated since the last rally count refresh; reset to 0 each time it passes 0.2.
    /// </summary>
    float updateRallyTime = 0;

    public bool isAttendance;    

    /// <summary>
    /// Assigned only BATTLE_PROGRESS, by ShowOccupy when a city not held by this guild is at war;
    /// until then it keeps the enum's default value. ClickCity2 hands it to Popup_occupy.
    /// </summary>
    DEFINE.GameDefine.eTRADECITY_OCCUPATION tradeCityState;

    /// <summary>
    /// Parallel slot arrays: index i in each refers to the same on-screen city row, so all four
    /// must stay length 3 together.
    /// </summary>
    GameObject[] _objCityList = new GameObject[3];
    UILabel[] _labelCityList = new UILabel[3];
    UISprite[] _spriteCityFlagList = new UISprite[3];
    GameObject[] _objNoticeList = new GameObject[3];

    /// <summary>
    /// Number of slots ShowOccupy used for occupied cities, or 1 when slot 0 holds the "no city"
    /// text; UpdateOccupyCityTime hides the slot at this index.
    /// </summary>
    int arrIndex;
    /// <summary>
    /// City kinds at war, written from index 0 by ShowOccupy; entries never written stay 0 and are
    /// still looked up by UpdateOccupyCityTime.
    /// </summary>
    int[] waitCityKind = new int[10];

    /// <summary>
    /// Building-guide state: the day gate, the countdown before the popup opens, and which guide
    /// variant to open (None means no popup is pending).
    /// </summary>
    bool _guildBuildingGuideOneDayFlag;
    float _guildBuildingGuildeOpenTime;
    Popup_GuildBuildingGuide.OpenType _guildBuildingGuideOpenType;

    /// <summary>
    /// Base binding runs first; the cached fields below are read by Open, ShowOccupy, Set and the
    /// update methods, so those must not run before this.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        
        BindControl<Components>();

        // Slot 0 takes the City_Item_1 group, slot 1 City_Item_2, slot 2 City_Item_3.
        _objCityList[0] = GetGameObject(Components.City_Item_1);
        _labelCityList[0] = GetControl<UILabel>(Components.Label_City_1);
        _spriteCityFlagList[0] = GetControl<UISprite>(Components.Sprite_City_Flag_1);
        _objNoticeList[0] = GetGameObject(Components.Notice_City1);
        _objCityList[1] = GetGameObject(Components.City_Item_2);
        _labelCityList[1] = GetControl<UILabel>(Components.Label_City_2);
        _spriteCityFlagList[1] = GetControl<UISprite>(Components.Sprite_City_Flag_2);
        _objNoticeList[1] = GetGameObject(Components.Notice_City2);
        _objCityList[2] = GetGameObject(Components.City_Item_3);
        _labelCityList[2] = GetControl<UILabel>(Components.Label_City_3);
        _spriteCityFlagList[2] = GetControl<UISprite>(Components.Sprite_City_Flag_3);
        _objNoticeList[2] = GetGameObject(Components.Notice_City3);

        _objRallyNumStatus = GetGameObject(Components.Notice_Assemble_Status);
        _lblRallyNumStatus = GetControl<UILabel>(Components.Label_Notice_Assemble_Status);

        Notice_Alli = GetGameObject(Components.Notice_Alli);
        Notice_Research = GetGameObject(Components.Notice_Research);
        Notice_Cooperation = GetGameObject(Components.Notice_Cooperation);
        Notice_Building = GetGameObject(Components.Notice_Building);
        Notice_GuildMember = GetGameObject(Components.Notice_GuildMember);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // Each button maps to a click handler below; the three City_Item rows are bound as buttons
        // too.
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_Battlestatus, Click_BattleStatus);
        BindEvent<UIButton>(Components.Button_Cooperation, Click_Cooperation);
        BindEvent<UIButton>(Components.Button_Research, Click_Research);
        BindEvent<UIButton>(Components.Button_Alli, Click_GuildShop);
        BindEvent<UIButton>(Components.Button_GuildStats, Click_GuildStats);
        BindEvent<UIButton>(Components.Button_GuildMember, Click_GuildMember);
        BindEvent<UIButton>(Components.Button_GuildManage, Click_GuildManage);
        BindEvent<UIButton>(Components.Button_GuildLog, Click_GuildLog);
        BindEvent<UIButton>(Components.Button_Building, Click_Building);

        BindEvent<UIButton>(Components.City_Item_1, ClickCity1);
        BindEvent<UIButton>(Components.City_Item_2, ClickCity2);
        BindEvent<UIButton>(Components.City_Item_3, ClickCity3);
        BindEvent<UIButton>(Components.Button_GuildNotice, Click_Notice);
        BindEvent<UIButton>(Components.Button_RegionMove, Click_Move);
    }

    public override void Init()
    {
        base.Init();
        IsShowSingleUI = true;
    }

    public override void Open()
    {
        // When the previous form is still open, the open animation is skipped; Close applies the
        // same rule.
        if (true == UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
        }

        // Any open chat dialog is closed before this form opens.
        ChatSystemDlg chatSystemDlg = UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg");
        if (null != chatSystemDlg)
        {
            chatSystemDlg.Close();
        }

        base.Open();
        PublicUIMethod.MainUI(false, true);

        // Shown as "[nick]name", e.g. nick "ABC" and name "Knights" give "[ABC]Knights"; Set later
        // writes the same format.
        GetControl<UILabel>(Components.Label_GuildName).text = string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildNickName(), NrTSingleton<GuildManager>.Instance.GetGuildName());

        string strText = string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildNickName(), NrTSingleton<GuildManager>.Instance.GetGuildName());

        SetText(Components.Label_GuildMasterName, NrTSingleton<GuildManager>.Instance.GetMasterName());

        // "{0:n0}" adds group separators and drops decimals, e.g. 1234567 becomes "1,234,567"
        // under an English culture.
        SetText(Components.Label_GuildPowerNum, string.Format("{0:n0}", NrTSingleton<GuildManager>.Instance.GetGuild().GetBattlePower()));
        SetText(Components.Label_GuildMemberNum, string.Format("{0}/{1}", NrTSingleton<GuildManager>.Instance.GetMemberCount(), NrTSingleton<GuildManager>.Instance.GetMaxMemberNum()));

        RefeshNotice();
        
        GuildLog guildLog = null;
        // The log list is sorted only when non-empty, and element 0 of the sorted list is taken as
        // the entry to show.
        if (NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLogList().Count > 0)
        {
            NrTSingleton<GuildManager>.Instance.GetGuild().SortGuildLIst();
            guildLog = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLogList()[0];
        }
        if (guildLog != null)
        {
            System.DateTime dt = PublicMethod.GetDueDate(guildLog.time);
            
            // Two-line stamp: zero-padded year-month-day, then hour:minute on the next line.
            SetText(Components.Label_GuildTime_01, string.Format("{0:0000}-{1:00}-{2:00}\n{3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute));
            SetText(Components.Label_GuildLog_01, guildLog.logText);
            SetSprite(Components.Sprite_Log_image_01, guildLog.eLogType.GetLogIconSpriteName());
            SetSpriteColor(Components.Sprite_Log_image_01, guildLog.eLogType.GetLogIconSpriteColor());
        }
        else
        {
            // With no log, the time is cleared, the empty-log text is shown and the icon falls
            // back to the NONE log type's sprite.
            SetText(Components.Label_GuildTime_01, string.Empty);
            SetText(Components.Label_GuildLog_01, NTextManager.Instance.GetText("UI_GUILD_LOG_EMPTY"));
            SetSprite(Components.Sprite_Log_image_01, DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE.GetLogIconSpriteName());
        }

        ShowOccupy();

        ShowMoveButton();

        // The background id is looked up in the GuildFlag table; an id with no row falls back to
        // the "Flag_Guild" sprite.
        short flagBG = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG();
        var dataFlag = Datas.GuildFlag.Find(flagBG);
        if( dataFlag != null )
        {
            SetSprite(Components.Sprite_GuildMark, dataFlag.SprName );    
        }
        else
        {
            SetSprite(Components.Sprite_GuildMark, "Flag_Guild" );    
        }

        // If the symbol id has no row, the symbol sprite is left as it was.
        var dataSymbol = Datas.GuildFlagSymbol.Find(NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol());        
        if( dataSymbol != null )
        {
            SetSprite(Components.Sprite_Guild_Symbol, dataSymbol.SprName );
        }

        // Must run before Refresh, because Set reads _guildBuildingGuideOpenType to decide the
        // building notice.
        SetGuildBuildingGuideOpenType();

        // Refresh calls Set, which rewrites the header labels, log and sprites above and also sets
        // every red-dot notice.
        Refresh();

        // The first-join flag is consumed once: the move prompt appears, then the flag is cleared
        // so later opens skip it.
        if (NrTSingleton<User>.Instance.isFirstGuildJoinApproved == true)
        {
            RecommendMove();
            NrTSingleton<User>.Instance.isFirstGuildJoinApproved = false;
        }
    }
    public override void Show()
    {
        base.Show();
    }

    public override void Refresh()
    {
        base.Refresh();

        Set(NrTSingleton<GuildManager>.Instance.GetGuild());
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void Close()
    {
        if (true == UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
        }

        base.Close();
    }

    /// <summary>
    /// When the menu finishes closing, a visible GuildLogDlg is closed too, so it does not stay on
    /// screen alone; FindUIForm is checked before GetUIForm.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();

        if (null != UIFormManager.Instance.FindUIForm<GuildLogDlg>("GuildLogDlg"))
        {
            GuildLogDlg temp = UIFormManager.Instance.GetUIForm<GuildLogDlg>("GuildLogDlg");
            if (temp != null && temp.Visible == true)
            {
                temp.Close();
            }
        }
    }

    public override void UIUpdate()
    {
        // Runs three polls on every update: the rally badge, the building guide countdown and the
        // war-slot check.
        base.UIUpdate();

        UpdateBattleStatusCount();
        UpdateGuildBuildingGuideOpen();
        UpdateOccupyCityTime();
    }

    void UpdateBattleStatusCount()
    {
        // Without a guild (GUILDID 0) nothing is polled and the timer does not advance.
        if(NrTSingleton<User>.Instance.GUILDID == 0)
        {
            return;
        }
        
        // Adds the fixed time step on each call rather than the frame time; with a step of 0.02
        // the count refreshes about every ten or eleven calls.
        updateRallyTime += Time.fixedDeltaTime;
        if(updateRallyTime > 0.2f)
        {
            // A positive count shows the badge with the number; zero or less hides it.
            int nValidCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetValidBattleStatusCount();

            if(nValidCount > 0)
            {
                _objRallyNumStatus.SetActive(true);
                _lblRallyNumStatus.text = nValidCount.ToString();
            }
            else
            {
                _objRallyNumStatus.SetActive(false);
            }

            updateRallyTime = 0;
        }
    }

    #region Click Event
    /// <summary>
    /// OnClickExit Btn
    /// </summary>
    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }   // Click_Exit()

    void Click_BattleStatus()
    {
        // The request body is built lazily by this local function and passed to SendBytes together
        // with the REQ and expected ACK ids; the fields sent are 0 and the guild id.
        object __CreateREQ()
        {
            return PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REQ.CreateGS_GUILD_BATTLE_REPORT_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0, NrTSingleton<User>.Instance.GUILDID);
        }
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BATTLE_REPORT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BATTLE_REPORT_ACK, __CreateREQ);
    }

    void Click_Cooperation()
    {
        object __CreateREQ()
        {
            return PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_LIST_REQ.CreateGS_GUILD_WORK_SUPPORT_LIST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0);
        }
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_LIST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_ACK, __CreateREQ);
        // The flag is raised after the request is queued; nothing in this class reads it.
        NrTSingleton<User>.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = true;
    }

    void Click_Research()
    {
        GuildResearchDlg_new guildResearch = UIFormManager.Instance.GetUIForm<GuildResearchDlg_new>("GuildResearchDlg_new");
        if (null != guildResearch)
        {
            guildResearch.Open();
            // The close callback is set after Open, so closing the research dialog re-runs Refresh
            // on this menu.
            guildResearch._closeFunc = Refresh;
        }
    }

    void Click_GuildShop()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // When the shop content is disabled, only a warning box opens and the shop is not shown.
        if (GuildShop.CONTENT_ENABLE == false)
        {
            var msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
            msgBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_GUILD_SHOP_EMPTY_ITEM"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
            return;
        }
        GuildMarketDlg guildshop = UIFormManager.Instance.OpenUIForm<GuildMarketDlg>("GuildMarketDlg");
        // The Unity object bool test skips the callback if the form could not be opened.
        if (guildshop)
        {
            guildshop._closeFunc = Refresh;
        }
    }

    void Click_Building()
    {
        GuildBuildingListDlg_new guildBuildListDlg = UIFormManager.Instance.OpenUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
        if (guildBuildListDlg)
        {
            guildBuildListDlg._closeFunc = Refresh;
        }
    }

    void Click_GuildStats()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        GuildStatisticsDlg guildStatistics = UIFormManager.Instance.OpenUIForm<GuildStatisticsDlg>("GuildStatisticsDlg");        
        if (guildStatistics)
        {
            guildStatistics._closeFunc = Refresh;
        }
        
    }

    void Click_GuildMember()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // The member list is opened in my-guild mode first, and the guild info request (guild id,
        // true, false) is sent afterwards.
        GuildMemberListDlg_new guildMemberDlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
        guildMemberDlg.SetMyGuild(true);
        guildMemberDlg.Open();

        object __CreateREQ()
        {
            return PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_REQ.CreateGS_GUILD_INFO_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, true, false);
        }
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INFO_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INFO_ACK, __CreateREQ);
    }

    void Click_GuildManage()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        GuildManageDlg guildManageDlg = UIFormManager.Instance.OpenUIForm<GuildManageDlg>("GuildManageDlg");
        if (guildManageDlg)
        {
            guildManageDlg._closeFunc = Refresh;
        }
    }

    /// <summary>
    /// Has no body; calling it changes nothing.
    /// </summary>
    public void UpdateGuildMenuHonors()
    {
    }

    public void ShowMenuGuildLog(bool isShow)
    {
        SetActive(Components.Button_GuildLog, isShow);
    }

    /// <summary>
    /// Acts as a toggle: a visible log dialog is closed; otherwise a log request (guild id, 0, 0)
    /// is sent and this method does not open the dialog itself.
    /// </summary>
    void Click_GuildLog()
    {
        GuildLogDlg temp = UIFormManager.Instance.GetUIForm<GuildLogDlg>("GuildLogDlg");
        if (temp != null && temp.Visible == true)
        {
            temp.Close();
        }
        else
        {
            object __CreateREQ()
            {
                return PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_REQ.CreateGS_GUILD_LOG_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB
                                                                                    , NrTSingleton<User>.Instance.GUILDID
                                                                                    , 0
                                                                                    , 0);
            }
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_LOG_GET_REQ
                                                                                   , PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_LOG_GET_ACK
                                                                                   , __CreateREQ);
        }
    }

    /// <summary>
    /// City rows 1 and 3 move the camera via MoveCity with 1-based slot numbers; row 2 instead
    /// opens Popup_occupy with tradeCityState.
    /// </summary>
    private void ClickCity1()
    {
        MoveCity(1);
    }
    private void ClickCity2()
    {
        Popup_occupy guildMarketDlg = UIFormManager.Instance.OpenUIForm<Popup_occupy>("Popup_occupy");
        guildMarketDlg.Set(tradeCityState);        
    }
    private void ClickCity3()
    {
        MoveCity(3);
    }

    /// <summary>
    /// Does nothing when the slot has no city kind (0 or less) or when the field map or its fMap is
    /// missing. The map's 2D port position becomes a 3D point on y = 0, e.g. (120, 340) becomes
    /// (120, 0, 340), and the user is force-moved there.
    /// </summary>
    private void MoveCity(int cityIndex)
    {
        int cityKind = NrTSingleton<GuildManager>.Instance.GetGuild().GetOccupationCityKind(cityIndex);

        if(cityKind > 0)
        {
            if( FieldMapManager.Get(GameLogic.Field.FieldType.Field) != null )
            {
                if( FieldMapManager.Get(GameLogic.Field.FieldType.Field).fMap != null )
                {
                    Vector2 pos = FieldMapManager.Get(GameLogic.Field.FieldType.Field).fMap.GetTradePortPosition(cityKind);
                    Vector3 vec = new Vector3(pos.x, 0, pos.y);
                    NrTSingleton<User>.Instance.ForceMoveFieldStage(vec);
                }
            }
        }
        

    }

    private void Click_Notice()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        long noticeid = 0;

        List<GuildNotice> noticeList = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildNoticeList();

        if (noticeList.Count == 0)
        {
            noticeid = 0;
        }
        else
        {
            if (noticeList[noticeList.Count - 1] != null)
            {
                noticeid = noticeid > 0 ? noticeList[noticeList.Count - 1].noticeID : 0;
            }
        }

        // The notice board request carries the guild id and the fixed values 0 and 1.
        object __CreateREQ()
        {
            return PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_REQ.CreateGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, 0, 1 );
        }
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_REQ>( PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_NOTICE_BOARD_LIST_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_NOTICE_BOARD_LIST_GET_ACK, __CreateREQ);
    }
    /// <summary>
    /// Prompt shown after the first join approval; it matches Click_Move except for its title, body
    /// key and confirm label.
    /// </summary>
    private void RecommendMove()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // While an assault is in progress, error 6027 is raised and no prompt opens.
        if (NrTSingleton<Territory>.Instance.IsAssaulting())
        {
            ErrorNetworkHandler.OnError(6027);
            return;
        }

        string strText = string.Empty;

        string strItemName = string.Empty;

        // Item 32012 supplies the name inserted into the prompt; owning at least one selects the
        // request text, otherwise the gold text.
        Datas.ItemInfoData item = Datas.ItemInfo.Find(32012);
        if (item != null)
        {
            strItemName = NTextManager.Instance.GetText(item.Name);
        }
        if (NrTSingleton<Inventory>.Instance.GetItemKindNum(item.Kind) > 0)
        {
            strText = string.Format(NTextManager.Instance.GetText("UI_ALLIANCE_BASE_MOVE_REQUEST_DESC"), strItemName);
        }
        else
        {
            strText = string.Format(NTextManager.Instance.GetText("UI_ALLIANCE_BASE_MOVE_CONFIRM_GOLD"), strItemName);
        }
        var msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        msgBox.Set(NTextManager.Instance.GetText("UI_ALLIANCE_BASE_MOVE_REQUEST_TITLE"), strText,
        NTextManager.Instance.GetText("BUTTON_ALLIANCE_BASE_MOVE_CONFIRM"),
        () =>
        {
            // On confirm, the item dialog is closed and, if the field move check passes, the stage
            // switches to FieldStage. The empty-location request is reserved for the field's
            // eFieldOnUpdate event, so it is sent only after the field stage is running.
            UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");

            if (NrTSingleton<User>.Instance.CheckCanMoveToField(false))
            {
                GameMain.Instance.ChangeStage(typeof(FieldStage));

                NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((int value) =>
                {
                    object __CreateREQ()
                    {
                        return PROTOCOL.FLATBUFFERS.GS_FIND_GUILD_EMPTY_LOCATION_REQ.CreateGS_FIND_GUILD_EMPTY_LOCATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID);
                    }
                    FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIND_GUILD_EMPTY_LOCATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIND_GUILD_EMPTY_LOCATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIND_GUILD_EMPTY_LOCATION_ACK, __CreateREQ);
                }, FieldEventType.eFieldOnUpdate);
            }
        }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
        () =>
        {
        }
        );
    }
    /// <summary>
    /// Handler for the region move button; ShowMoveButton shows that button only when the guild's
    /// region-move value is 0 and item 32012 is held.
    /// </summary>
    private void Click_Move()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (NrTSingleton<Territory>.Instance.IsAssaulting())
        {
            ErrorNetworkHandler.OnError(6027);
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            return;
        }

        string strText = string.Empty;

        string strItemName = string.Empty;

        Datas.ItemInfoData item = Datas.ItemInfo.Find(32012);
        if (item != null)
        {
            strItemName = NTextManager.Instance.GetText(item.Name);
        }

        // Owning item 32012 selects the plain confirm text; otherwise the gold text is shown.
        if (NrTSingleton<Inventory>.Instance.GetItemKindNum(item.Kind) > 0)
        {
            strText = string.Format(NTextManager.Instance.GetText("UI_ALLIANCE_BASE_MOVE_CONFIRM"), strItemName);
        }
        else
        {
            strText = string.Format(NTextManager.Instance.GetText("UI_ALLIANCE_BASE_MOVE_CONFIRM_GOLD"), strItemName);
        }

        var msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        msgBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), strText,
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
            () =>
            {
                // Same confirm path as RecommendMove: close the item dialog, switch to FieldStage,
                // then send the empty-location request on the first field update.
                UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
                if (NrTSingleton<User>.Instance.CheckCanMoveToField(false))
                {
                    GameMain.Instance.ChangeStage(typeof(FieldStage));

                    NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((int value) =>
                    {
                        object __CreateREQ()
                        {
                            return PROTOCOL.FLATBUFFERS.GS_FIND_GUILD_EMPTY_LOCATION_REQ.CreateGS_FIND_GUILD_EMPTY_LOCATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID);
                        }
                        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIND_GUILD_EMPTY_LOCATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIND_GUILD_EMPTY_LOCATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIND_GUILD_EMPTY_LOCATION_ACK, __CreateREQ);
                    }, FieldEventType.eFieldOnUpdate);
                }
            }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
            () =>
            {                
            }
            );
    }

    /// <summary>
    /// Packs occupied cities into the leading slots, hides the rest, and then marks cities at war
    /// that this guild does not hold.
    /// </summary>
    public void ShowOccupy()
    {
        SetActive(Components.City_List, true);

        int nIndex = 0;
        int total = NrTSingleton<GuildManager>.Instance.GetGuild().GetOccupationCityNum();
        string pos = string.Empty;

        // Zero entries in the occupation list are skipped, so slots stay packed: a list [0, 205,
        // 310] fills slot 0 with 205 and slot 1 with 310, leaving nIndex 2.
        for (int i = 0; i < total; i++ )
        {
            int occupycity = NrTSingleton<GuildManager>.Instance.GetGuild().GetOccupationCityList()[i];
            if(occupycity > 0)
            {
                Datas.TradecityInfoData info = Datas.TradecityInfo.Find(occupycity);

                if ( _objCityList[nIndex] != null )
                {
                    _objCityList[nIndex].SetActive(true);
                }

                if( _spriteCityFlagList[nIndex] != null )
                {
                    _spriteCityFlagList[nIndex].SetActive(true);
                }
                if( _objNoticeList[nIndex] != null )
                {
                    _objNoticeList[nIndex].SetActive(false);
                }
                Vector2 vec = FieldMapManager.Get(GameLogic.Field.FieldType.Field).fMap.GetTradePortPosition(occupycity);
                // Coordinates are truncated by the int cast, e.g. (120.7, 45.2) gives "120:45",
                // appended after the city name.
                pos = string.Format("{0}:{1}", (int)vec.x, (int)vec.y);
                _labelCityList[nIndex].text = string.Format("{0} {1}", NTextManager.Instance.GetText(info.Name), pos);
                nIndex++;
            }
        }

        // Every slot past the last occupied city is hidden, skipping any unbound entries.
        for (int i = nIndex; i < _objCityList.Length; i++ )
        {
            if(_objCityList[i] == null )
            {
                continue;
            }
            _objCityList[i].SetActive(false);
        }
        // With no occupied city, slot 0 shows the "no city" text and counts as used, so arrIndex
        // becomes 1.
        if(nIndex == 0)
        {
            _objCityList[nIndex].SetActive(true);
            _labelCityList[nIndex].text = NTextManager.Instance.GetText("UI_GUILD_ERROR_NO_CITY_OCCUPIED");
            _spriteCityFlagList[nIndex].SetActive(true);
            _objNoticeList[nIndex].SetActive(false);
            nIndex++;
        }
        arrIndex = nIndex;

        Dictionary<int, TradeCity>.Enumerator itrCity = NrTSingleton<User>.Instance._dicTradeCity.GetEnumerator();
        int index = 0;
        int nWaitCityIndex = 0;
        string addtext = string.Empty;

        while (itrCity.MoveNext())
        {
            TradeCity city = itrCity.Current.Value;

            if (city.CityKind <= 0)
            {         
                continue;
            }
            if (city.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.MY_GUILD)
            {
                continue;           
            }
            // nIndex does not advance in this loop, so every city at war writes the same slot, the
            // first one after the occupied cities. Up to six kinds are recorded in waitCityKind;
            // when a seventh is reached the loop stops.
            if (city.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.BATTLE_PROGRESS)
            {
                tradeCityState = DEFINE.GameDefine.eTRADECITY_OCCUPATION.BATTLE_PROGRESS;
                if (nWaitCityIndex > 5)
                {
                    break;
                }
                waitCityKind[nWaitCityIndex++] = city.CityKind;

                // The war label is only shown if a free slot remains, e.g. three occupied cities
                // leave nIndex 3 and nothing is shown.
                if (nIndex < _objCityList.Length)
                {
                    _objCityList[nIndex].SetActive(true);
                    _labelCityList[nIndex].text = NTextManager.Instance.GetText("UI_GUILD_MAIN_CITY_WAR_PROGRESS");
                    _spriteCityFlagList[nIndex].SetActive(false);
                    _objNoticeList[nIndex].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame over all ten waitCityKind entries. Once a recorded city moves to
    /// WAIT_PROGRESS, the slot at arrIndex, where ShowOccupy put the war label, is hidden. Example:
    /// one occupied city gives arrIndex 1, so slot 1 is hidden. Nothing happens when arrIndex is 3
    /// or more.
    /// </summary>
    private void UpdateOccupyCityTime()
    {
        int nIndex = 0;
        string pos = string.Empty;

        for (int i = 0; i < waitCityKind.Length; i++)
        {
            TradeCity city = NrTSingleton<User>.Instance.GetTradeCity(waitCityKind[i]);

            if (city != null)
            {
                if (arrIndex >= _objCityList.Length)
                {
                    return;
                }

                if (city.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.MY_GUILD)
                {
                    continue;
                }
                if (city.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.BATTLE_PROGRESS)
                {
                    continue;
                }
                else if (city.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.WAIT_PROGRESS)
                {
                    _objCityList[arrIndex].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// The button shows only when the guild's region-move value is 0 and the inventory holds at
    /// least one item of kind 32012.
    /// </summary>
    public void ShowMoveButton()
    {
        if (NrTSingleton<GuildManager>.Instance.GetGuild().GetRegionMove() == 0 && NrTSingleton<Inventory>.Instance.GetItemKindNum(32012) > 0)
        {
            SetActive(Components.Button_RegionMove, true);
        }
        else
        {
            SetActive(Components.Button_RegionMove, false);
        }        
    }

    /// <summary>
    /// Has no body; Set calls it and nothing changes.
    /// </summary>
    public void SetNewNoticeCount(Guild guild)
    {
    }

    /// <summary>
    /// Takes element 0 as the list stands; unlike Open it does not sort first, and it sets the icon
    /// sprite without its colour.
    /// </summary>
    public void SetGuildLog(Guild guild)
    {
        GuildLog guildLog = null;
        if( guild.GetGuildLogList().Count > 0 )
        {
            guildLog = guild.GetGuildLogList()[0];
        }

        if (guildLog != null)
        {
            System.DateTime dt = PublicMethod.GetDueDate(guildLog.time);
            
            SetText(Components.Label_GuildTime_01, string.Format("{0:0000}-{1:00}-{2:00}\n{3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute));
            SetText(Components.Label_GuildLog_01, guildLog.logText);
            SetSprite(Components.Sprite_Log_image_01, guildLog.eLogType.GetLogIconSpriteName());
        }
        else
        {
            SetText(Components.Label_GuildTime_01, string.Empty);
            SetText(Components.Label_GuildLog_01, NTextManager.Instance.GetText("UI_GUILD_LOG_EMPTY"));
            SetSprite(Components.Sprite_Log_image_01, DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE.GetLogIconSpriteName());
        }
    }

    public void SetAttendanceCheck( bool isAttendanceCheck )
    {
    }

    /// <summary>
    /// Wraps the message bytes from TKString.StringBytes in a GM command request, with 0 as its
    /// first field, built inside the lazy request callback.
    /// </summary>
    void SendChatMassage(string strMessage)
    {
        object __CreateREQ()
        {
            return PROTOCOL.FLATBUFFERS.GS_CHAT_GM_COMMAND_REQ.CreateGS_CHAT_GM_COMMAND_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0
                                                                                                , PROTOCOL.FLATBUFFERS.GS_CHAT_GM_COMMAND_REQ.CreateChatStringVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(strMessage)) );
        }
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_GM_COMMAND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GM_COMMAND_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GM_COMMAND_ACK, __CreateREQ);
    }

    #endregion //Click Event

    #region Notice

    public void RefeshNotice()
    {
        // The label text comes from the guild singleton's notice title, not from a guild passed
        // in.
        string strText = NrTSingleton<GuildManager>.Instance.GetGuild().GetNoticeTitle();
        
        SetText(Components.Label_GuildNotice, strText);
    }
    #endregion
  
    /// <summary>
    /// Rewrites the header from the given guild and recomputes the red dots; the caller's own
    /// member entry is looked up in the singleton's guild.
    /// </summary>
    public void Set(Guild guild)
    {
        // Returns before touching anything while the name label is not bound yet.
        if (GetControl<UILabel>(Components.Label_GuildName) == null)
        {
            return;
        }
        GetControl<UILabel>(Components.Label_GuildName).text = string.Format("[{0}]{1}", guild.GetGuildNickName(), guild.GetGuildName());
        SetText(Components.Label_GuildMasterName, guild.GetMasterName());
        SetText(Components.Label_GuildPowerNum, string.Format("{0:n0}", guild.GetBattlePower()));
        SetText(Components.Label_GuildMemberNum, string.Format("{0}/{1}", guild.GetMemberCount(), guild.GetMaxMemberNum()));

        RefeshNotice();
        SetGuildLog(guild);
        SetNewNoticeCount(guild);
               
        short flagBG = guild.GetGuildFlagBG();
        var dataFlag = Datas.GuildFlag.Find(flagBG);
        if( dataFlag != null )
        {
            SetSprite(Components.Sprite_GuildMark, dataFlag.SprName );    
        }
        else
        {
            SetSprite(Components.Sprite_GuildMark, "Flag_Guild" );    
        }

        var dataSymbol = Datas.GuildFlagSymbol.Find(guild.GetGuildSymbol());        
        if( dataSymbol != null )
        {
            SetSprite(Components.Sprite_Guild_Symbol, dataSymbol.SprName );
        }

        GuildMember guildMember = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

        // Research dot: there must be open skills and a member entry, and the skill cooldown must
        // be below GuildMemberDonationHourMax. Then it shows if research was not yet checked or
        // the cooldown is 0. Any other case hides it.
        if(guild.GetCurrentOpenSkillCountAll() > 0)
        {
            if (guildMember != null)
            {
                if (guildMember.GetSkillCoolTime_RemainSec() < Datas.ConstInfo.GuildMemberDonationHourMax)
                {
                    Notice_Research.SetActive(guildMember.m_checkNoticeReserch == false || 
                        guildMember.GetSkillCoolTime_RemainSec() == 0);
                }
                else
                {
                    Notice_Research.SetActive(false);
                }

            }
            else
            {
                Notice_Research.SetActive(false);
            }
        }
        else
        {
            Notice_Research.SetActive(false);
        }

        // The shop dot follows the guild shop's own red-point check.
        Notice_Alli.SetActive(NrTSingleton<User>.Instance.GuildShop.IsShowRedPoint());

        // Building dot: with a member entry and a supportable building, it shows if building was
        // not yet checked or the build cooldown is 0. Otherwise it shows only while a building
        // guide type is pending.
        if (guildMember != null )
        {
            if (guild.GetCountSupportableBuilding() > 0)
            {
                Notice_Building.SetActive(guildMember.m_checkNoticeBuilding == false ||
                    guildMember.GetBuildCoolTime_RemainSec() == 0);
            }
            else if (_guildBuildingGuideOpenType != Popup_GuildBuildingGuide.OpenType.None)
            {
                Notice_Building.SetActive(true);
            }
            else
            {
                Notice_Building.SetActive(false);
            }
        }
        else if (_guildBuildingGuideOpenType != Popup_GuildBuildingGuide.OpenType.None)
        {
            Notice_Building.SetActive(true);
        }
        else
        {
            Notice_Building.SetActive(false);
        }
        // The member dot needs at least one applicant and a guild rank of 4 or more.
        Notice_GuildMember.SetActive(guild.GetApplicantCount() > 0 && guild.GetGuildRank() >= 4);
    }

    #region GuildBuildingGuide
    /// <summary>
    /// Restores the 0.25 countdown and clears the pending type; because it also runs right after
    /// the popup opens, the guide opens at most once per SetGuildBuildingGuideOpenType.
    /// </summary>
    void GuildBuildingGuideInit()
    {
        _guildBuildingGuildeOpenTime = 0.25f;
        _guildBuildingGuideOpenType = Popup_GuildBuildingGuide.OpenType.None;
    }

    /// <summary>
    /// The flag becomes true when no time is stored or the stored time has passed (leftUTCDueDay
    /// &lt;= 0). Otherwise it is false.
    /// </summary>
    void SetGuildBuildingGuideOneDayInit()
    {
        _guildBuildingGuideOneDayFlag = false;
        // A stored time of 0 or less counts as none, so the flag is set at once.
        if (NrTSingleton<User>.Instance._guildBuildingGuideOneDayTime > 0)
        {
            if (PublicMethod.leftUTCDueDay(NrTSingleton<User>.Instance._guildBuildingGuideOneDayTime) <= 0)
            {
                _guildBuildingGuideOneDayFlag = true;                
            }            
        }
        else
        {
            _guildBuildingGuideOneDayFlag = true;            
        }
    }

    /// <summary>
    /// Both gates must pass: the day flag must be set and a guide type pending.
    /// </summary>
    void UpdateGuildBuildingGuideOpen()
    {        
        if (_guildBuildingGuideOneDayFlag == false)
        {
            return;
        }
        if (_guildBuildingGuideOpenType == Popup_GuildBuildingGuide.OpenType.None)
        {
            return;
        }

        // The countdown drops by the fixed step on each call; with a step of 0.02, 0.25 runs out
        // after about 13 calls.
        if ((_guildBuildingGuildeOpenTime -= Time.fixedDeltaTime) <= 0)
        {
            OpenGuildBuildingGuide();
            GuildBuildingGuideInit();

            // The next day boundary is stored as the gate time. If ONE_DAY were 100 and today 250,
            // rest_day is 2, tomorrow 300 and the delay 50, so the stored time is 250 + 50 = 300.
            long today = PublicMethod.GetDueDay_UTC(0);
            long rest_day = today / PublicMethod.ONE_DAY;
            long tomorrow = (rest_day + 1) * PublicMethod.ONE_DAY;
            long dealy_time = tomorrow - today;
            
            NrTSingleton<User>.Instance._guildBuildingGuideOneDayTime = PublicMethod.GetDueDay_UTC(0) + dealy_time;
            

        }
    }
    
    /// <summary>
    /// Runs on each Open: it resets the guide, picks a type, then sets the day flag.
    /// </summary>
    void SetGuildBuildingGuideOpenType()
    {
        GuildBuildingGuideInit();

        // Only members of rank 4 or more get a guide type; everyone else keeps None.
        if (NrTSingleton<User>.Instance.GuildMemberRank >= 4)
        {
            int cnt = NrTSingleton<GuildManager>.Instance.GetBuildCountFromKind(1401);
            // No building of kind 1401 selects NotPlaced. Otherwise the first one must have Status
            // 2 and the guild's relocation points must reach the RelocationPoint of table row
            // (1401, 1) to select Relocationed, or the type stays None.
            if (cnt <= 0)
            {
                _guildBuildingGuideOpenType = Popup_GuildBuildingGuide.OpenType.NotPlaced;
            }
            else
            {
                PROTOCOL.COMMON.FIELD_GUILD_INFO guild = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildInfoFromIndex(1401, 0);
                if (guild.Status == 2)
                {
                    Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(1401, 1);
                    if (NrTSingleton<GuildManager>.Instance.GetGuild().GetRelocationPoint() >= data.RelocationPoint)
                    {
                        _guildBuildingGuideOpenType = Popup_GuildBuildingGuide.OpenType.Relocationed;
                    }
                }

            }
        }

        SetGuildBuildingGuideOneDayInit();
    }

    void OpenGuildBuildingGuide()
    {
        // The popup is fetched under the name "Popup_GuildBuild", and its type is set before Open
        // so it opens as that variant.
        Popup_GuildBuildingGuide temp = UIFormManager.Instance.GetUIForm<Popup_GuildBuildingGuide>("Popup_GuildBuild");

        if (temp != null)
        {
            temp.SetOpneType(_guildBuildingGuideOpenType);
            temp.Open();
        }
    }
    #endregion
    
}//end of public class GuildMenuDlg_new : UIForm
