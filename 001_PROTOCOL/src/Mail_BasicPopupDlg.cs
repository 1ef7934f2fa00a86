/*
 * Shows one mail in a popup and turns the user's button presses into server requests. The caller
 * picks an entry point by mail kind: guild, system, comradeship rank, comradeship thanks or
 * personal. Each entry point stores the title and contents in _title and _contents, usually hides
 * every section through setActiveAllComponents, then turns on and fills only the sections that
 * kind uses. The button rows never run actions directly: an entry point stores callbacks in the
 * _onFunction fields, and the bound click dispatchers invoke whichever callback is set. Reward
 * rows are cloned from one template and pooled in _itemClones across calls. Later clicks (delete,
 * claim, lock, share, block, reply, bookmark) read _title and _contents, so an entry point must
 * run before any of them.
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
using System.Text;
using UnityEngine;
using UserProfile;
using ITEM_INFO = PROTOCOL.COMMON.ITEM_INFO;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Popup form on UIForm whose controls are looked up by Components values; the Set*Mail methods are
/// the public entry points and the Click_ methods are the event targets bound in BindUIEvents.
/// </summary>
public class Mail_BasicPopupDlg : UIForm
{
    /// <summary>
    /// Names of the bound scene objects, resolved by BindControl. Several methods add an integer to
    /// a member (Bookmark1 + i, Label_BookmarkName_01 + i, Label_Bookmark_Coord_01 + i,
    /// Button_Left_00 + index, Label_Left_00 + index, Button_Right_02 + index). Those runs must
    /// therefore stay consecutive and in this order, or the offsets reach the wrong control. For
    /// example, Button_Left_00 + 2 is Button_Right_00 only because Button_Middle_00 and
    /// Button_Right_00 follow it directly.
    /// </summary>
    public enum Components
    {
        Back_Collider,
        Label_MainTitle,

        Button_X,
        Mail_Button,
        Button_Wastebasket,
        Button_Share,
        Button_Lock,
        Button_Unlock,

        Send_People,
        Label_Sender_Name,
        Texture_Sender_Image,
        Sprite_Sender_Image,

        Bonus_Time,
        Label_Bonus_Time,

        Text_Explanation,
        Label_Explanation,
        Sprite_Explanation_Back,

        Reward_Position,
        Item_00,
        Label_Item_Name_00,
        Sprite_Item_00,
        Label_LvReward,
        Label_Item_Number_00,

        Function_00,
        Sprite_Flag_00,
        Sprite_Guild_Symbol_00,
        Label_Power_00,
        Label_Number_People_00,
        Label_Language_00,
        Label_Content_00_01,
        Label_Content_00_02,

        Comradeship,
        Texture_Only1_Lord,
        Sprite_Only1_Lord,
        Label_Only1_Name,
        Texture_Rank4_Lord_01,
        Sprite_Rank4_Lord_01,
        Label_Rank4_Name_01,
        Texture_Rank4_Lord_02,
        Sprite_Rank4_Lord_02,
        Label_Rank4_Name_02,
        Texture_Rank4_Lord_03,
        Sprite_Rank4_Lord_03,
        Label_Rank4_Name_03,
        Texture_Rank4_Lord_04,
        Sprite_Rank4_Lord_04,
        Label_Rank4_Name_04,
        Label_Explanation_Comradeship_00,
        Button_Middle_Comradeship,
        Label_Middle_Comradeship,

        Bookmark,
        Bookmark1,
        Bookmark2,
        Bookmark3,
        Bookmark4,
        Bookmark5,

        Coordinate_Bookmark_01,
        Coordinate_Bookmark_02,
        Coordinate_Bookmark_03,
        Coordinate_Bookmark_04,
        Coordinate_Bookmark_05,

        Button_Bookmark_01,
        Button_Bookmark_02,
        Button_Bookmark_03,
        Button_Bookmark_04,
        Button_Bookmark_05,

        Label_BookmarkName_01,
        Label_BookmarkName_02,
        Label_BookmarkName_03,
        Label_BookmarkName_04,
        Label_BookmarkName_05,

        Button_Coordinate_01,
        Button_Coordinate_02,
        Button_Coordinate_03,
        Button_Coordinate_04,
        Button_Coordinate_05,

        Label_Bookmark_Coord_01,
        Label_Bookmark_Coord_02,
        Label_Bookmark_Coord_03,
        Label_Bookmark_Coord_04,
        Label_Bookmark_Coord_05,

        Sprite_Bookmark_Back_01,
        Sprite_Bookmark_Back_02,
        Sprite_Bookmark_Back_03,
        Sprite_Bookmark_Back_04,
        Sprite_Bookmark_Back_05,

        Menu_Button_00,
        /// <summary>
        /// The left, middle and right buttons of the first menu row are addressed as Button_Left_00
        /// + index with index 0, 1 and 2; SetMenuText uses the matching Label_Left_00 + index run
        /// below.
        /// </summary>
        Button_Left_00,
        Button_Middle_00,
        Button_Right_00,
        Label_Left_00,
        Label_Middle_00,
        Label_Right_00,

        Menu_Button_01,
        Button_Middle_01,
        Label_Middle_01,

        Menu_Button_02,
        Button_Left_02,
        Label_Left_02,
        /// <summary>
        /// SetGrayButton_02 finds its target as Button_Right_02 + index. Index 0 gives this member,
        /// and index 1 would give Label_Right_02, the next member.
        /// </summary>
        Button_Right_02,
        Label_Right_02
    }

    /// <summary>
    /// Set when the user picks the claim option in the delete prompt of Click_Wastebasket; read
    /// through DeleteMailAfterAppending, and nothing in this class clears it.
    /// </summary>
    private bool _bDeleteMailAfterAppending;

    /// <summary>
    /// Running total of stacked heights used by AddObject: each call places an object at the
    /// current total below _pivotY, then adds that object's height plus padding.
    /// </summary>
    private int _height;

    /// <summary>
    /// Extra spacing added to every measured height in AddObject and SetTextArea; with 10, a
    /// 40-unit widget takes 50 units.
    /// </summary>
    private int _paddingY = 10;

    /// <summary>
    /// Local y of Send_People, captured in BindUIControls, which AddObject uses as the top of its
    /// vertical stack.
    /// </summary>
    private float _pivotY;

    /// <summary>
    /// Minimum background height for Sprite_Explanation_Back in SetTextArea; a text area measured
    /// shorter than this leaves the background at this value.
    /// </summary>
    private int _defaultTextAreaHeight;

    /// <summary>
    /// Targets for the three Menu_Button_00 buttons. An entry point sets them and
    /// Click_Function0..2 invoke them; a null field makes that button do nothing beyond any click
    /// sound.
    /// </summary>
    private EventDelegate.Callback _onFunction0;

    private EventDelegate.Callback _onFunction1;

    private EventDelegate.Callback _onFunction2;

    /// <summary>
    /// Target for Click_Function_Middle_01; while it is null, that click has no effect beyond the
    /// sound.
    /// </summary>
    private EventDelegate.Callback _onFunction_Middle_01;

    /// <summary>
    /// Targets for the two Menu_Button_02 buttons, invoked by Click_Function_Left_02 and
    /// Click_Function_Right_02; SetPersonalMail nulls the left one when the sender is already
    /// blocked.
    /// </summary>
    private EventDelegate.Callback _onFunction_Left_02;

    private EventDelegate.Callback _onFunction_Right_02;

    /// <summary>
    /// Most recent reward row that AddItemInfo created or reused; it is reassigned on every call
    /// and only meaningful within that call.
    /// </summary>
    private GameObject clone;

    /// <summary>
    /// Display category of the reward row being built. It comes from the item's ItemType unless a
    /// warp item overrides it, and it selects the atlas, icon and tooltip path in AddItemInfo.
    /// </summary>
    private GameDefine.eMAIL_REWARD_ITEM_TYPE _SelectItemType;

    /// <summary>
    /// Pool of reward row clones indexed by reward position. Clones are reused across mails and are
    /// hidden, not destroyed, when a new list starts at index 0.
    /// </summary>
    private List<GameObject> _itemClones = new List<GameObject>();

    /// <summary>
    /// Title and contents of the mail on screen, assigned by every entry point and read by the
    /// click handlers. Where a handler checks, it casts _contents to the concrete type it needs and
    /// returns early on a mismatch.
    /// </summary>
    public IMailTitle _title { get; set; }

    public IMailContents _contents { get; set; }

    /// <summary>
    /// Exposes _bDeleteMailAfterAppending to code outside the form; it becomes true only through
    /// the claim option of the delete prompt.
    /// </summary>
    public bool DeleteMailAfterAppending
    {
        get
        {
            return _bDeleteMailAfterAppending;
        }
    }

    /// <summary>
    /// Binds all Components controls, then records Send_People's local y as _pivotY; the lookup
    /// comes after BindControl so that the control is already registered.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Mail_BasicPopupDlg.Components>();
        _pivotY = GetGameObject(Mail_BasicPopupDlg.Components.Send_People).transform.localPosition.y;
    }

    /// <summary>
    /// Attaches click callbacks. Lock and Unlock both go to Click_Lock, which toggles. The
    /// Menu_Button_00 and Menu_Button_02 buttons go to dispatchers that forward to the _onFunction
    /// fields. For each bookmark row N, Button_Bookmark_0N adds that bookmark and
    /// Coordinate_Bookmark_0N travels to it, both mapping to list index N-1.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_X, new EventDelegate.Callback(Click_Exit));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Wastebasket, new EventDelegate.Callback(Click_Wastebasket));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Share, new EventDelegate.Callback(Click_Share));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Lock, new EventDelegate.Callback(Click_Lock));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Unlock, new EventDelegate.Callback(Click_Lock));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Left_00, new EventDelegate.Callback(Click_Function0));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Middle_00, new EventDelegate.Callback(Click_Function1));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Right_00, new EventDelegate.Callback(Click_Function2));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Left_02, new EventDelegate.Callback(Click_Function_Left_02));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Right_02, new EventDelegate.Callback(Click_Function_Right_02));

        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Middle_Comradeship, new EventDelegate.Callback(Click_ThankReward));

        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Bookmark_01, new EventDelegate.Callback(Click_AddBookmark1));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Bookmark_02, new EventDelegate.Callback(Click_AddBookmark2));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Bookmark_03, new EventDelegate.Callback(Click_AddBookmark3));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Bookmark_04, new EventDelegate.Callback(Click_AddBookmark4));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Button_Bookmark_05, new EventDelegate.Callback(Click_AddBookmark5));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Coordinate_Bookmark_01, new EventDelegate.Callback(Click_Bookmark_Coord1));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Coordinate_Bookmark_02, new EventDelegate.Callback(Click_Bookmark_Coord2));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Coordinate_Bookmark_03, new EventDelegate.Callback(Click_Bookmark_Coord3));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Coordinate_Bookmark_04, new EventDelegate.Callback(Click_Bookmark_Coord4));
        BindEvent<UIButton>(Mail_BasicPopupDlg.Components.Coordinate_Bookmark_05, new EventDelegate.Callback(Click_Bookmark_Coord5));
    }

    /// <summary>
    /// Tapping the backdrop closes the popup without sending anything.
    /// </summary>
    private void OnClick_EmptySpace()
    {
        Close();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    /// <summary>
    /// Entry point for guild mails: sets the main title, then dispatches on mailType to one of four
    /// builders that reset and fill the sections. Mail types other than GUILD_JOIN, GUILD_INVITE,
    /// GUILD_KICKED and GUILD_RANKCHANGE only update the title label, and no section is reset for
    /// them.
    /// </summary>
    public void SetGuildBasicMail(MailContents_Guild contents, MailTitle_Guild title)
    {
        _contents = contents;
        _title = title;

        SetText(Mail_BasicPopupDlg.Components.Label_MainTitle, this._title.title);

        switch (title.mailType)
        {
            case GameDefine.eMAIL_TYPE.GUILD_JOIN:
                {
                    SetGuildJoinMail(contents);
                    break;
                }
            case GameDefine.eMAIL_TYPE.GUILD_INVITE:
                {
                    SetGuildInviteMail(contents);
                    break;
                }

            case GameDefine.eMAIL_TYPE.GUILD_KICKED:
                SetGuildKickedMail(contents);
                break;

            case GameDefine.eMAIL_TYPE.GUILD_RANKCHANGE:
                SetGuildRankChangeMail(contents);
                break;
        }
    }

    /// <summary>
    /// Join notice: after the reset, the sender row and guild card are shown only when both
    /// LordImageID and CastleLevel are nonzero; otherwise every reset section stays hidden.
    /// </summary>
    private void SetGuildJoinMail(MailContents_Guild contents)
    {
        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);

        if (contents.LordImageID != 0 && contents._data.CastleLevel != 0)
        {
            SetProfileImage_00(contents.profilePath, contents.LordImageID);
            // Sender text is the level string from PublicUIMethod.GetLevelString for the castle
            // level, a space, then the lord name.
            SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, string.Format("{0} {1}",
                PublicUIMethod.GetLevelString(contents._data.CastleLevel), contents.LordName));
            SetActive(Mail_BasicPopupDlg.Components.Send_People, true);

            SetGuildInfo(contents, GameDefine.eMAIL_TYPE.GUILD_JOIN);
        }
    }

    /// <summary>
    /// Invite: fills the sender and guild card like the other guild mails, then shows the
    /// three-button row with left, middle and right bound to reject, open chat with the sender, and
    /// accept.
    /// </summary>
    private void SetGuildInviteMail(MailContents_Guild contents)
    {
        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);
        SetProfileImage_00(contents.profilePath, contents.LordImageID);
        SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, string.Format("{0} {1}",
            PublicUIMethod.GetLevelString(contents._data.CastleLevel), contents.LordName));
        SetActive(Mail_BasicPopupDlg.Components.Send_People, true);

        SetGuildInfo(contents, GameDefine.eMAIL_TYPE.GUILD_INVITE);

        SetActive(Mail_BasicPopupDlg.Components.Menu_Button_00, true);
        SetMenuText(0, NTextManager.Instance.GetText("UI_MAIL_BUTTON_REJECT"));
        SetMenuText(1, string.Format(NTextManager.Instance.GetText("UI_MAIL_BUTTON_TALK"), contents.LordName));
        SetMenuText(2, NTextManager.Instance.GetText("UI_MAIL_BUTTON_ACCEPT"));
        SetMenuSprite(0, "Button_Bule_04");
        SetMenuSprite(1, "Button_Bule_04");
        SetMenuSprite(2, "Button_Bule_04");
        // Buttons reach these callbacks through Click_Function0..2, so the mapping is left =
        // reject, middle = chat, right = accept.
        _onFunction0 = new EventDelegate.Callback(GuildInviteReject);
        _onFunction1 = new EventDelegate.Callback(GuildInviteChat);
        _onFunction2 = new EventDelegate.Callback(GuildInviteAccept);
    }

    /// <summary>
    /// Kick notice: sender row and guild card only, with no action buttons.
    /// </summary>
    private void SetGuildKickedMail(MailContents_Guild contents)
    {
        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);
        SetProfileImage_00(contents.profilePath, contents.LordImageID);
        SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, string.Format("{0} {1}",
            PublicUIMethod.GetLevelString(contents._data.CastleLevel), contents.LordName));
        SetActive(Mail_BasicPopupDlg.Components.Send_People, true);

        SetGuildInfo(contents, GameDefine.eMAIL_TYPE.GUILD_KICKED);
    }

    /// <summary>
    /// Rank change notice: same layout as the kick notice; SetGuildInfo picks the up or down
    /// wording from the title's RankChange.
    /// </summary>
    private void SetGuildRankChangeMail(MailContents_Guild contents)
    {
        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);
        SetProfileImage_00(contents.profilePath, contents.LordImageID);
        SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, string.Format("{0} {1}",
            PublicUIMethod.GetLevelString(contents._data.CastleLevel), contents.LordName));
        SetActive(Mail_BasicPopupDlg.Components.Send_People, true);

        SetGuildInfo(contents, GameDefine.eMAIL_TYPE.GUILD_RANKCHANGE);
    }

    /// <summary>
    /// Fills the explanation text and the guild card (Function_00) shared by every guild mail. The
    /// explanation depends on mailType. The card shows the tag and name, master level and name,
    /// message, power, member count, language, flag and symbol.
    /// </summary>
    private void SetGuildInfo(MailContents_Guild contents, GameDefine.eMAIL_TYPE mailType)
    {
        string explanation = string.Empty;

        switch (mailType)
        {
            case GameDefine.eMAIL_TYPE.GUILD_INVITE:
                explanation = string.Format(NTextManager.Instance.GetText("UI_MAIL_GUILD_INVITE_DESC"),
                    AiNameInfo.Parse(contents.LordName), contents._data.GuildName);
                break;

            case GameDefine.eMAIL_TYPE.GUILD_JOIN:
                explanation = string.Format(NTextManager.Instance.GetText("UI_MAIL_GUILD_JOIN_CONTENTS_DESC"),
                    contents._data.GuildNickName, contents._data.GuildName);
                break;

            case GameDefine.eMAIL_TYPE.GUILD_KICKED:
                explanation = NTextManager.Instance.GetText("UI_MAIL_GUILD_KICK_CONTENTS");
                break;

            case GameDefine.eMAIL_TYPE.GUILD_RANKCHANGE:
                {
                    // RankChange is read from the title, so the title must be a MailTitle_Guild;
                    // otherwise the explanation stays empty. A negative value uses the demotion
                    // text, and zero or positive uses the rank-up text. The name inserted is the
                    // local user's lord name, not the sender's.
                    MailTitle_Guild title = _title as MailTitle_Guild;
                    if (title != null)
                    {
                        if (title.titleInfo.RankChange < 0)
                            explanation = string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_RANKDOWN"), NrTSingleton<User>.Instance.LORD.GetName());
                        else
                            explanation = string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_RANKUP"), NrTSingleton<User>.Instance.LORD.GetName());
                    }
                }
                break;
        }
        SetText(Mail_BasicPopupDlg.Components.Label_Explanation, explanation);
        SetActive(Mail_BasicPopupDlg.Components.Text_Explanation, true);

        StringBuilder guildInfo = new StringBuilder();

        // NGUI color markup wraps the text: [RRGGBBAA] starts a color and [-] ends it, so the tag
        // and name line and the master line each get their own color.
        guildInfo.AppendFormat("[FFD24CFF][{0}]{1}[-]", contents._data.GuildNickName, contents._data.GuildName);
        guildInfo.AppendFormat("\n[FFE494FF]{0} : ", NTextManager.Instance.GetText("UI_FIELDMAP_ICONTAG_GUILDMASTER"));
        // The master level goes through the localized level format, and the master name follows
        // inside the same colored span, which is closed by [-].
        guildInfo.AppendFormat(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), contents._data.MasterLevel);
        guildInfo.AppendFormat(" {0}[-]", contents._data.MasterName);

        SetText(Mail_BasicPopupDlg.Components.Label_Content_00_02, guildInfo.ToString());
        SetText(Mail_BasicPopupDlg.Components.Label_Content_00_01, contents._data.GuildMsg);
        SetText(Mail_BasicPopupDlg.Components.Label_Power_00, PublicUIMethod.ThousandSeparateString(contents._data.GuildBattlePower));
        // Member count appears as current/max, e.g. 18/30.
        SetText(Mail_BasicPopupDlg.Components.Label_Number_People_00, string.Format("{0}/{1}", contents._data.GuildCurNum, contents._data.GuildMaxNum));
        // The language id is cast to eLanguage_TYPE and its GetName result is shown.
        SetText(Mail_BasicPopupDlg.Components.Label_Language_00, ((GameDefine.eLanguage_TYPE)contents._data.GuildLanguageID).GetName());

        // A missing flag entry leaves the flag sprite name empty, whereas a missing symbol entry
        // falls back to symbol id 1 below.
        GuildFlagData flagData = GuildFlag.Find((int)contents._data.GuildFlagID);
        string flagSpr = string.Empty;

        if (flagData != null)
            flagSpr = flagData.SprName;

        GuildFlagSymbolData symbolData = GuildFlagSymbol.Find((int)contents._data.GuildFlagSymbol);
        string symbolSpr = string.Empty;

        // Falls back to symbol id 1 when the stored symbol id has no table entry.
        if (symbolData == null)
            symbolData = GuildFlagSymbol.Find(1);

        symbolSpr = symbolData.SprName;

        SetSprite(Mail_BasicPopupDlg.Components.Sprite_Flag_00, flagSpr);
        SetSprite(Mail_BasicPopupDlg.Components.Sprite_Guild_Symbol_00, symbolSpr);

        SetActive(Mail_BasicPopupDlg.Components.Function_00, true);
    }

    /// <summary>
    /// Comradeship thanks mail: sender from the contents, explanation from a localized key
    /// formatted with the mail's params, optional reward rows, and the two-button row bound to
    /// confirm (close) and receive. The receive button is grayed and disabled when the title no
    /// longer reports attachments, e.g. after they were claimed.
    /// </summary>
    public void SetComradeshipThankMail(MailContents_System contents, MailTitle_System title)
    {
        _contents = contents;
        _title = title;

        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);

        SetText(Mail_BasicPopupDlg.Components.Label_MainTitle, this._title.title);

        SetActive(Mail_BasicPopupDlg.Components.Send_People, true);
        SetProfileImage_00(contents.profilePath, contents.LordImageID);
        // Sender name merges the guild and lord names through MergeGuildAndLordName; unlike the
        // guild mails, no level prefix is added here.
        SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, PublicUIMethod.MergeGuildAndLordName(contents.GuildName, contents.LordName));
        SetActive(Mail_BasicPopupDlg.Components.Text_Explanation, true);

        SetText(Mail_BasicPopupDlg.Components.Label_Explanation, string.Format(NTextManager.Instance.GetText(contents.info.Text), contents.info.Params.ToArray()));
        // Reward rows are built in order; AddItemInfo with index 0 first hides every pooled clone
        // left from the previous mail.
        if (contents.Appendings.Count > 0)
        {
            SetActive(Mail_BasicPopupDlg.Components.Reward_Position, true);
            for (int i = 0; i < contents.Appendings.Count; i++)
                AddItemInfo(contents.Appendings[i], i);
        }

        // The button row is shown even when there are no appendings; passing true to
        // SetGrayButton_02 grays and disables the receive button.
        SetGrayButton_02(!_title.hasAppendings, 0);
        SetActive(Mail_BasicPopupDlg.Components.Menu_Button_02, true);
        SetText(Mail_BasicPopupDlg.Components.Label_Left_02, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        SetText(Mail_BasicPopupDlg.Components.Label_Right_02, NTextManager.Instance.GetText("UI_WORKSHOP_RECEIVE_EQUIPMENT"));
        _onFunction_Left_02 = new EventDelegate.Callback(Click_Confirm);
        _onFunction_Right_02 = new EventDelegate.Callback(Click_ReceiveReward);
    }

    /// <summary>
    /// System mail entry point: resets the sections and builds the explanation by mailType. It then
    /// optionally sets the sender, an expiry line, reward rows with confirm and receive buttons,
    /// and, for notices, the header buttons. The explanation branches read contents.info and
    /// title.TitleInfo in type-specific ways described below.
    /// </summary>
    public void SetSystemMail(MailContents_System contents, MailTitle_System title)
    {
        _contents = contents;
        _title = title;

        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);

        SetText(Mail_BasicPopupDlg.Components.Label_MainTitle, this._title.title);

        string explanation = string.Empty;

        switch (title.mailType)
        {
            case GameDefine.eMAIL_TYPE.SYSTEM_NOTICE:
            case GameDefine.eMAIL_TYPE.SYSTEM_REPORT:
            case GameDefine.eMAIL_TYPE.SYSTEM_EVENT:
            case GameDefine.eMAIL_TYPE.SYSTEM_REWARD:
            case GameDefine.eMAIL_TYPE.SYSTEM_CHECKIN:
            case GameDefine.eMAIL_TYPE.SYSTEM_COMEBACK:
            case GameDefine.eMAIL_TYPE.SYSTEM_OTHER:
            case GameDefine.eMAIL_TYPE.EVENT_RANKING_REWARD:
            case GameDefine.eMAIL_TYPE.EVENT_PAYBACK_REWARD:
            case GameDefine.eMAIL_TYPE.EVENT_PURCHASE_PAYBACK:
            case GameDefine.eMAIL_TYPE.PLAY_TOGETHER:
                {
                    // When info is present, IsTextKey selects how Text is used. 0 formats Text
                    // itself with the params; 1 treats Text as a localization key and formats the
                    // looked-up string; any value above 100 names a trade city. Values 2 to 100
                    // leave the explanation empty, and without info the raw Contents string is
                    // shown.
                    if (contents.info != null)
                    {
                        if (contents.info.IsTextKey == 0)
                        {
                            explanation = string.Format(contents.info.Text, contents.info.Params.ToArray());
                        }
                        else if (contents.info.IsTextKey == 1)
                        {
                            explanation = string.Format(NTextManager.Instance.GetText(contents.info.Text), contents.info.Params.ToArray());
                        }
                        else if (contents.info.IsTextKey > 100)
                        {
                            // The trade city id is IsTextKey minus 100, so 105 looks up city 5;
                            // the city's localized name is the single format argument.
                            TradecityInfoData tradecityData = TradecityInfo.Find(contents.info.IsTextKey - 100);
                            if (tradecityData == null)
                                return;

                            string stageName = NTextManager.Instance.GetText(tradecityData.Name);

                            explanation = string.Format(NTextManager.Instance.GetText(contents.info.Text), stageName);
                        }
                    }
                    else
                    {
                        explanation = contents.Contents;
                    }
                }
                break;

            case GameDefine.eMAIL_TYPE.SYSTEM_ECONOMY:
                {
                    // Economy mails format a localized key with two arguments: the first param is
                    // itself localized, and the second is shown as is.
                    if (contents.info != null
                        && contents.info.Params.Count > 0)
                    {
                        explanation = string.Format(NTextManager.Instance.GetText(contents.info.Text), NTextManager.Instance.GetText(contents.info.Params[0].ToString()), contents.info.Params[1].ToString());
                    }
                }
                break;

            case GameDefine.eMAIL_TYPE.SYSTEM_TUTOPROGRESS:
                {
                    int missionID = 0;
                    // Tutorial progress: Text holds a quest id. The quest's Contents is split on
                    // ';' and the first piece is used as a localization key, e.g. 'KEY_A;x;y'
                    // shows the text for KEY_A. Text that is not an integer, or an unknown quest,
                    // leaves the explanation empty.
                    if (int.TryParse(contents.info.Text, out missionID) == true)
                    {
                        QuestInfoData questData = QuestInfo.Find(missionID);
                        if (questData != null)
                        {
                            string[] splitted = questData.Contents.Split(';');
                            if (splitted.Length > 0)
                                explanation = NTextManager.Instance.GetText(splitted[0]);
                        }
                    }
                }
                break;

            case GameDefine.eMAIL_TYPE.HELL_EVENT_RANKING_REWARD:
                {
                    int rankIndex = 0;
                    int titleIndex = 1;

                    // Both the title text (event title index) and the contents text (rank) must
                    // parse; TryParse sets a failed output to 0, so the initial values never reach
                    // the format. Index 1 picks the first event title, any other parsed index
                    // picks the second, and the rank fills the same description format.
                    if (int.TryParse(title.TitleInfo.Text, out titleIndex) && int.TryParse(contents.info.Text, out rankIndex))
                    {
                        if (titleIndex == 1)
                            explanation = string.Format(NTextManager.Instance.GetText("UI_MAIL_HELL_EVENT_RANKING_REWARD_DESC"), NTextManager.Instance.GetText("EVENT_HELL_TITLE_1"), rankIndex);
                        else
                            explanation = string.Format(NTextManager.Instance.GetText("UI_MAIL_HELL_EVENT_RANKING_REWARD_DESC"), NTextManager.Instance.GetText("EVENT_HELL_TITLE_2"), rankIndex);
                    }
                }
                break;

            case GameDefine.eMAIL_TYPE.DAILY_EVENT_REWARD:
                {
                    int rankIndex = 0;
                    int missionID = 1;

                    // Title text holds a mission id and contents text a rank. Mission 0 uses the
                    // weekly wording with only the rank. Any other id is looked up with the
                    // player's castle level; a missing entry breaks out of the switch with an
                    // empty explanation, and the rest of the method still runs.
                    if (int.TryParse(title.TitleInfo.Text, out missionID) && int.TryParse(contents.info.Text, out rankIndex))
                    {
                        // 周活动
                        if (missionID == 0)
                        {
                            explanation = string.Format(NTextManager.Instance.GetText("MAIL_EVENT_DAILY_RANKING_REWARD_WEEKLY_DESC"), rankIndex);
                        }
                        // 每日活动
                        else
                        {
                            DailyEventMissionInfoData dailyEventMissionData = DailyEventMissionInfo.Find(missionID, NrTSingleton<Territory>.Instance.GetCastleLevel());
                            if (dailyEventMissionData == null)
                                break;

                            explanation = string.Format(NTextManager.Instance.GetText("MAIL_EVENT_DAILY_RANKING_REWARD_DAILY_DESC"), NTextManager.Instance.GetText(dailyEventMissionData.Name), rankIndex);
                        }
                    }
                }
                break;

            case GameDefine.eMAIL_TYPE.ITEM_CONVERT:
                {
                    // Starts from the localized header and appends one line per param whose Value
                    // splits on ';' into exactly four parts: name key, count, name key, count. For
                    // 'A;3;B;1' the line is a newline, then '<text A>x 3 => <text B>x 1'. Params
                    // with any other part count are skipped.
                    explanation = string.Format(NTextManager.Instance.GetText(contents.info.Text));
                    foreach (JSONMAIL.JsonMailParam convertParam in contents.info.Params)
                    {
                        string[] param = convertParam.Value.Split(';');
                        if (param.Length == 4)
                            explanation += string.Format("\n{0}x {1} => {2}x {3}", NTextManager.Instance.GetText(param[0]), param[1], NTextManager.Instance.GetText(param[2]), param[3]);
                    }
                }
                break;

            case GameDefine.eMAIL_TYPE.DETECT_WARNING:
                {
                    // Detect warnings format a localized key with all params, the same way as
                    // IsTextKey 1 above.
                    explanation = string.Format(NTextManager.Instance.GetText(contents.info.Text), contents.info.Params.ToArray());
                }
                break;
        }

        // Types not handled above reach this point with an empty explanation, which is still
        // shown.
        SetActive(Mail_BasicPopupDlg.Components.Text_Explanation, true);
        SetText(Mail_BasicPopupDlg.Components.Label_Explanation, explanation);

        // The sender is set only when info exists. Economy and payback mails get a fixed sprite,
        // and the sender label shows the same string as the sprite name. Otherwise the fixed NPC
        // sprite and name are used when the title summary is empty or equals either of the two
        // localized NPC names; other summaries leave the sender image and name untouched by this
        // method.
        if (contents.info != null)
        {
            SetActive(Mail_BasicPopupDlg.Components.Send_People, true);
            if (title.mailType == GameDefine.eMAIL_TYPE.SYSTEM_ECONOMY || title.mailType == GameDefine.eMAIL_TYPE.EVENT_PAYBACK_REWARD)
            {
                SetActive(Mail_BasicPopupDlg.Components.Texture_Sender_Image, false);
                SetActive(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, true);
                SetSprite(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, "Pub_pic");
                SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, "Pub_pic");
            }
            else
            {
                if (string.IsNullOrEmpty(title.summary) || title.summary.Equals(NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD")) || title.summary.Equals(NTextManager.Instance.GetText("SYSTEM_MAIL_FROM_MARIGOLD")))
                {
                    SetActive(Mail_BasicPopupDlg.Components.Texture_Sender_Image, false);
                    SetActive(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, true);
                    SetSprite(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, "MariGold_pic");
                    SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD"));
                }
            }
        }

        // A nonzero info.Time is inserted into a localized expiry format and shown in the bonus
        // time row; zero leaves the row hidden from the reset.
        if (contents.info != null
            && contents.info.Time != 0)
        {
            string expireDate = string.Format(NTextManager.Instance.GetText("UI_MONTHLYBONUC_MAIL_DATE"), contents.info.Time);
            SetActive(Mail_BasicPopupDlg.Components.Bonus_Time, true);
            SetText(Mail_BasicPopupDlg.Components.Label_Bonus_Time, expireDate);
        }

        // Tutorial-complete mails never show reward rows. For other types with appendings, rows
        // are built from index 0 and the confirm/receive row is shown, with receive grayed once
        // the title reports no attachments. Unlike the thanks mail, no buttons appear here when
        // there are no appendings.
        if (title.mailType != GameDefine.eMAIL_TYPE.SYSTEM_TUTOCOMPLETE
            && contents.Appendings.Count > 0)
        {
            SetActive(Mail_BasicPopupDlg.Components.Reward_Position, true);
            for (int i = 0; i < contents.Appendings.Count; i++)
                AddItemInfo(contents.Appendings[i], i);

            SetGrayButton_02(!_title.hasAppendings, 0);
            SetActive(Mail_BasicPopupDlg.Components.Menu_Button_02, true);
            SetText(Mail_BasicPopupDlg.Components.Label_Left_02, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
            SetText(Mail_BasicPopupDlg.Components.Label_Right_02, NTextManager.Instance.GetText("UI_WORKSHOP_RECEIVE_EQUIPMENT"));
            _onFunction_Left_02 = new EventDelegate.Callback(Click_Confirm);
            _onFunction_Right_02 = new EventDelegate.Callback(Click_ReceiveReward);
        }

        // Notices additionally show the header buttons, with share hidden and delete available;
        // the lock state is reapplied with the same IsKeep value.
        if (title.mailType == GameDefine.eMAIL_TYPE.SYSTEM_NOTICE)
        {
            SetActive(Mail_BasicPopupDlg.Components.Mail_Button, true);
            SetLockButton(this._title.IsKeep);
            SetActive(Mail_BasicPopupDlg.Components.Button_Share, false);
            SetActive(Mail_BasicPopupDlg.Components.Button_Wastebasket, true);
        }
    }

    /// <summary>
    /// Weekly comradeship ranking mail: fixed NPC sender, the Comradeship panel with up to four
    /// ranked users, and an enabled thanks button. Portrait objects of slots beyond the list length
    /// are hidden. For one to three users the visible portraits are recentered; with four or more,
    /// the prefab positions are kept.
    /// </summary>
    public void SetComradeshipRankMail(MailContents_ComradeshipRank contents, MailTitle_System title)
    {
        _contents = contents;
        _title = title;

        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);

        SetText(Mail_BasicPopupDlg.Components.Label_MainTitle, this._title.title);

        SetActive(Mail_BasicPopupDlg.Components.Send_People, true);

        SetActive(Mail_BasicPopupDlg.Components.Texture_Sender_Image, false);
        SetActive(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, true);
        SetSprite(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, "MariGold_pic");
        SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD"));

        SetActive(Mail_BasicPopupDlg.Components.Comradeship, true);
        SetGrayButton_Comradeship(false);

        // Each slot k (1 to 4) is filled only when the list has at least k entries; its image may
        // arrive later through SetComradeShipProfileImage's callback.
        if (contents.m_listRankUserInfo.Count >= 1)
        {
            SetComradeShipProfileImage(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01, Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_01, contents.m_listRankUserInfo[0].ImageID, contents.m_listRankUserInfo[0].ProfilePath);
            SetText(Mail_BasicPopupDlg.Components.Label_Rank4_Name_01, contents.m_listRankUserInfo[0].Nickname.ToString());
        }
        else
        {
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01, false);
            SetActive(Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_01, false);
        }

        if (contents.m_listRankUserInfo.Count >= 2)
        {
            SetComradeShipProfileImage(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_02, Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_02, contents.m_listRankUserInfo[1].ImageID, contents.m_listRankUserInfo[1].ProfilePath);
            SetText(Mail_BasicPopupDlg.Components.Label_Rank4_Name_02, contents.m_listRankUserInfo[1].Nickname.ToString());
        }
        else
        {
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_02, false);
            SetActive(Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_02, false);
        }

        if (contents.m_listRankUserInfo.Count >= 3)
        {
            SetComradeShipProfileImage(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_03, Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_03, contents.m_listRankUserInfo[2].ImageID, contents.m_listRankUserInfo[2].ProfilePath);
            SetText(Mail_BasicPopupDlg.Components.Label_Rank4_Name_03, contents.m_listRankUserInfo[2].Nickname.ToString());
        }
        else
        {
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_03, false);
            SetActive(Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_03, false);
        }

        if (contents.m_listRankUserInfo.Count >= 4)
        {
            SetComradeShipProfileImage(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_04, Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_04, contents.m_listRankUserInfo[3].ImageID, contents.m_listRankUserInfo[3].ProfilePath);
            SetText(Mail_BasicPopupDlg.Components.Label_Rank4_Name_04, contents.m_listRankUserInfo[3].Nickname.ToString());
        }
        else
        {
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_04, false);
            SetActive(Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_04, false);
        }

        // Recentering uses a 150-unit pitch: one user sits at x 0, two at -75 and 75, three at
        // -150, 0 and 150. Only the first three portrait objects are ever moved, and their y and z
        // are reset to 0.
        if (contents.m_listRankUserInfo.Count == 1)
        {
            Vector3 pos = Vector3.zero;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01).transform.localPosition = pos;
        }
        else if (contents.m_listRankUserInfo.Count == 2)
        {
            Vector3 pos = Vector3.zero;
            pos.x = -75f;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01).transform.localPosition = pos;

            Vector3 pos2 = Vector3.zero;
            pos2.x = 75f;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_02).transform.localPosition = pos2;
        }
        else if (contents.m_listRankUserInfo.Count == 3)
        {
            Vector3 pos = Vector3.zero;
            pos.x = -150f;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01).transform.localPosition = pos;

            Vector3 pos2 = Vector3.zero;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_02).transform.localPosition = pos2;

            Vector3 pos3 = Vector3.zero;
            pos3.x = 150f;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_03).transform.localPosition = pos3;
        }

        // The detail line names the local user's lord, not any ranked user.
        SetText(Mail_BasicPopupDlg.Components.Label_Explanation_Comradeship_00, string.Format(NTextManager.Instance.GetText("UI_MAIL_COMRADESHIP_WEEK_DETAIL"), NrTSingleton<User>.Instance.LORD.GetName()));
        SetText(Mail_BasicPopupDlg.Components.Label_Middle_Comradeship, NTextManager.Instance.GetText("UI_MAIL_COMRADESHIP_WEEK_REPLY"));
    }

    /// <summary>
    /// Expired variant of the ranking mail: same sender, portraits and layout, but the thanks
    /// button is disabled and its sprite grayed, so no thanks request can be sent from it.
    /// </summary>
    public void SetComradeshipRankExpireMail(MailContents_ComradeshipRank contents, MailTitle_System title)
    {
        _contents = contents;
        _title = title;

        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);

        SetText(Mail_BasicPopupDlg.Components.Label_MainTitle, this._title.title);

        SetActive(Mail_BasicPopupDlg.Components.Send_People, true);

        SetActive(Mail_BasicPopupDlg.Components.Texture_Sender_Image, false);
        SetActive(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, true);
        SetSprite(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, "MariGold_pic");
        SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD"));

        SetActive(Mail_BasicPopupDlg.Components.Comradeship, true);

        if (contents.m_listRankUserInfo.Count >= 1)
        {
            SetComradeShipProfileImage(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01, Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_01, contents.m_listRankUserInfo[0].ImageID, contents.m_listRankUserInfo[0].ProfilePath);
            SetText(Mail_BasicPopupDlg.Components.Label_Rank4_Name_01, contents.m_listRankUserInfo[0].Nickname.ToString());
        }
        else
        {
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01, false);
            SetActive(Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_01, false);
        }

        if (contents.m_listRankUserInfo.Count >= 2)
        {
            SetComradeShipProfileImage(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_02, Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_02, contents.m_listRankUserInfo[1].ImageID, contents.m_listRankUserInfo[1].ProfilePath);
            SetText(Mail_BasicPopupDlg.Components.Label_Rank4_Name_02, contents.m_listRankUserInfo[1].Nickname.ToString());
        }
        else
        {
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_02, false);
            SetActive(Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_02, false);
        }

        if (contents.m_listRankUserInfo.Count >= 3)
        {
            SetComradeShipProfileImage(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_03, Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_03, contents.m_listRankUserInfo[2].ImageID, contents.m_listRankUserInfo[2].ProfilePath);
            SetText(Mail_BasicPopupDlg.Components.Label_Rank4_Name_03, contents.m_listRankUserInfo[2].Nickname.ToString());
        }
        else
        {
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_03, false);
            SetActive(Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_03, false);
        }

        if (contents.m_listRankUserInfo.Count >= 4)
        {
            SetComradeShipProfileImage(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_04, Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_04, contents.m_listRankUserInfo[3].ImageID, contents.m_listRankUserInfo[3].ProfilePath);
            SetText(Mail_BasicPopupDlg.Components.Label_Rank4_Name_04, contents.m_listRankUserInfo[3].Nickname.ToString());
        }
        else
        {
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_04, false);
            SetActive(Mail_BasicPopupDlg.Components.Texture_Rank4_Lord_04, false);
        }

        if (contents.m_listRankUserInfo.Count == 1)
        {
            Vector3 pos = Vector3.zero;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01).transform.localPosition = pos;
        }
        else if (contents.m_listRankUserInfo.Count == 2)
        {
            Vector3 pos = Vector3.zero;
            pos.x = -75f;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01).transform.localPosition = pos;

            Vector3 pos2 = Vector3.zero;
            pos2.x = 75f;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_02).transform.localPosition = pos2;
        }
        else if (contents.m_listRankUserInfo.Count == 3)
        {
            Vector3 pos = Vector3.zero;
            pos.x = -150f;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_01).transform.localPosition = pos;

            Vector3 pos2 = Vector3.zero;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_02).transform.localPosition = pos2;

            Vector3 pos3 = Vector3.zero;
            pos3.x = 150f;
            GetGameObject(Mail_BasicPopupDlg.Components.Sprite_Rank4_Lord_03).transform.localPosition = pos3;
        }

        SetText(Mail_BasicPopupDlg.Components.Label_Explanation_Comradeship_00, string.Format(NTextManager.Instance.GetText("UI_MAIL_COMRADESHIP_WEEK_DETAIL"), NrTSingleton<User>.Instance.LORD.GetName()));
        SetText(Mail_BasicPopupDlg.Components.Label_Middle_Comradeship, NTextManager.Instance.GetText("UI_MAIL_COMRADESHIP_WEEK_REPLY"));

        // Same effect as SetGrayButton_Comradeship(true), written out inline.
        UIButton button = this.GetControl<UIButton>(Mail_BasicPopupDlg.Components.Button_Middle_Comradeship);
        if (button != null)
            button.enabled = false;

        UISprite sprite = this.GetControl<UISprite>(Mail_BasicPopupDlg.Components.Button_Middle_Comradeship);
        if (sprite != null)
            sprite.gray = true;
    }

    /// <summary>
    /// Personal mail: sender with level and merged guild/lord name, plain contents text, the
    /// bookmark list, and a two-button row for block (left) and reply (right). When BlockList
    /// already holds the sender's user id, block is disabled by graying the button and nulling its
    /// callback.
    /// </summary>
    public void SetPersonalMail(MailContents_Personal mailContents_Personal, MailTitle_Personal title)
    {
        _contents = mailContents_Personal;
        _title = title;

        setActiveAllComponents();
        SetLockButton(this._title.IsKeep);

        SetText(Mail_BasicPopupDlg.Components.Label_MainTitle, this._title.title);

        string text = string.Empty;
        // Uses the interface's profilePath and LordImageID, which this method has just assigned
        // from mailContents_Personal.
        SetProfileImage_00(_contents.profilePath, _contents.LordImageID);

        if (title != null)
        {
            // Sender text is the level string, a space, then the guild and lord names merged by
            // MergeGuildAndLordName.
            SetText(Mail_BasicPopupDlg.Components.Label_Sender_Name, string.Format("{0} {1}",
            PublicUIMethod.GetLevelString(title.titleInfo.LordLevel), PublicUIMethod.MergeGuildAndLordName(title.titleInfo.GuildNickname, title.titleInfo.LordName)));
        }
        SetActive(Mail_BasicPopupDlg.Components.Send_People, true);

        SetText(Mail_BasicPopupDlg.Components.Label_Explanation, mailContents_Personal.contentsinfo.Contents);
        SetActive(Mail_BasicPopupDlg.Components.Text_Explanation, true);
        SetBookmarkArea(mailContents_Personal);

        SetActive(Mail_BasicPopupDlg.Components.Menu_Button_01, false);
        SetActive(Mail_BasicPopupDlg.Components.Menu_Button_02, true);
        // Passing false keeps the reply button enabled and not gray, whatever the attachments.
        SetGrayButton_02(false, 0);
        SetText(Mail_BasicPopupDlg.Components.Label_Left_02, NTextManager.Instance.GetText("UI_CHAT_BLOCK_MESSAGE_TAG"));
        SetText(Mail_BasicPopupDlg.Components.Label_Right_02, NTextManager.Instance.GetText("UI_MAIL_RECIVE_FORM_BUTTON"));

        SetSprite(Mail_BasicPopupDlg.Components.Button_Left_02, "Button_Bule_05");
        SetSprite(Mail_BasicPopupDlg.Components.Button_Right_02, "Button_Bule_04");
        // A nonzero FindBlockID result means the sender is already blocked. The left button then
        // stays gray, and with a null callback Click_Function_Left_02 only plays the click sound.
        if (NrTSingleton<BlockList>.Instance.FindBlockID(mailContents_Personal.contentsinfo.UserID) != 0)
        {
            GetControl<UISprite>(Mail_BasicPopupDlg.Components.Button_Left_02).gray = true;
            _onFunction_Left_02 = null;
        }
        else
        {
            GetControl<UISprite>(Mail_BasicPopupDlg.Components.Button_Left_02).gray = false;
            _onFunction_Left_02 = new EventDelegate.Callback(Click_BlockUser);
        }

        _onFunction_Right_02 = new EventDelegate.Callback(Click_ReplyMail);
    }

    /// <summary>
    /// Shows the bookmark panel with all five rows hidden, then reveals one row per bookmark, up to
    /// five. A null entry or a missing row object leaves that row hidden; with seven bookmarks,
    /// rows 1-5 are shown and the last two are dropped. Each row shows the name and 'x:y', e.g.
    /// '120:45'.
    /// </summary>
    private void SetBookmarkArea(MailContents_Personal mailContents_Personal)
    {
        SetActive(Mail_BasicPopupDlg.Components.Bookmark, true);
        for (int i = 0; i < 5; ++i)
            SetActive(Mail_BasicPopupDlg.Components.Bookmark1 + i, false);
        // A null contents argument leaves the panel visible but empty.
        if (mailContents_Personal == null)
            return;

        int nCount = mailContents_Personal._listBookmarks.Count;

        // Caps the count at five, the number of rows the Components enum provides.
        if (5 < nCount)
            nCount = 5;

        for (int i = 0; i < nCount; ++i)
        {
            if (mailContents_Personal._listBookmarks[i] == null)
                continue;

            GameObject bookmarkBackObj = GetGameObject(Mail_BasicPopupDlg.Components.Bookmark1 + i);
            if (null == bookmarkBackObj)
                continue;

            bookmarkBackObj.SetActive(true);

            SetText((Mail_BasicPopupDlg.Components.Label_BookmarkName_01 + i), mailContents_Personal._listBookmarks[i]._Name);
            SetText((Mail_BasicPopupDlg.Components.Label_Bookmark_Coord_01 + i), string.Format("{0}:{1}", mailContents_Personal._listBookmarks[i]._iPosX, mailContents_Personal._listBookmarks[i]._iPosY));
        }
    }

    /// <summary>
    /// Loads another user's portrait for a comradeship slot. The sprite and texture are both hidden
    /// first, and the callback then shows exactly one of them. A downloaded texture is shown as a
    /// texture; otherwise a sprite is chosen from the returned image id. When the callback reports
    /// image id 0, the requested profileID picks the sprite instead.
    /// </summary>
    private void SetComradeShipProfileImage(Components sprEnum, Components txEnum, int profileID, string profilePath)
    {
        GetControl<UISprite>(sprEnum).enabled = false;
        SetActive(txEnum, false);
        // A new manager is created per call. The callback captures sprEnum, txEnum and profileID,
        // so each slot's result updates only its own controls.
        UserProfile.ProfileImageManager pim = new ProfileImageManager();
        ProfileImage prof = new ProfileImage(profilePath, profileID, null);
        pim.GetOtherProfileImage(prof, delegate (ProfileImage profile) {

            if (profile.imageID == 0)
            {
                GetControl<UISprite>(sprEnum).enabled = true;
                SetSprite(sprEnum, Common.GetSmallImageName2(profileID));

            }
            else
            {
                if (profile.profileTexutre == null)
                {
                    GetControl<UISprite>(sprEnum).enabled = true;
                    SetSprite(sprEnum, Common.GetSmallImageName2(profile.imageID));
                }
                else
                {
                    SetActive(txEnum, true);
                    GetControl<UITexture>(txEnum).mainTexture = profile.profileTexutre;
                }
            }
        });
    }

    #region UI Function
    /// <summary>
    /// Turns the nine section roots on or off together, off by default. Every entry point except
    /// SetGuildBasicMail calls it first, so leftovers from a previously shown mail are hidden. The
    /// Comradeship panel and the header buttons are not part of this set.
    /// </summary>
    private void setActiveAllComponents(bool state = false)
    {
        SetActive(Mail_BasicPopupDlg.Components.Send_People, state);
        SetActive(Mail_BasicPopupDlg.Components.Text_Explanation, state);
        SetActive(Mail_BasicPopupDlg.Components.Function_00, state);
        SetActive(Mail_BasicPopupDlg.Components.Bonus_Time, state);
        SetActive(Mail_BasicPopupDlg.Components.Reward_Position, state);
        SetActive(Mail_BasicPopupDlg.Components.Menu_Button_00, state);
        SetActive(Mail_BasicPopupDlg.Components.Menu_Button_01, state);
        SetActive(Mail_BasicPopupDlg.Components.Menu_Button_02, state);
        SetActive(Mail_BasicPopupDlg.Components.Bookmark, state);
    }

    /// <summary>
    /// Exactly one of Lock and Unlock is visible: Lock when the mail is kept, Unlock when it is
    /// not.
    /// </summary>
    private void SetLockButton(bool isKeep)
    {
        SetActive(Mail_BasicPopupDlg.Components.Button_Lock, isKeep);
        SetActive(Mail_BasicPopupDlg.Components.Button_Unlock, !isKeep);
    }

    /// <summary>
    /// Index 0, 1 and 2 address the left, middle and right buttons of the first menu row through
    /// enum offsets.
    /// </summary>
    private void EnableMenu(int index, bool enable)
    {
        SetActive(Mail_BasicPopupDlg.Components.Button_Left_00 + index, enable);
    }

    /// <summary>
    /// Passing true grays the sprite and disables the button at Button_Left_00 + index, and false
    /// restores both; a missing component is skipped on its own.
    /// </summary>
    private void SetGaryButton_00(int index, bool enable)
    {
        UIButton button = GetControl<UIButton>(Mail_BasicPopupDlg.Components.Button_Left_00 + index);
        if (button != null)
            button.enabled = !enable;

        UISprite sprite = GetControl<UISprite>(Mail_BasicPopupDlg.Components.Button_Left_00 + index);
        if (sprite != null)
            sprite.gray = enable;
    }

    /// <summary>
    /// Same gray-and-disable pair for the single middle button of Menu_Button_01.
    /// </summary>
    private void SetGrayButton_01(bool enable)
    {
        UIButton button = GetControl<UIButton>(Mail_BasicPopupDlg.Components.Button_Middle_01);
        if (button != null)
            button.enabled = !enable;

        UISprite sprite = GetControl<UISprite>(Mail_BasicPopupDlg.Components.Button_Middle_01);
        if (sprite != null)
            sprite.gray = enable;
    }

    /// <summary>
    /// Passing true grays and disables the button at Button_Right_02 + index, and false restores
    /// it; every call shown passes index 0.
    /// </summary>
    private void SetGrayButton_02(bool enable, int index)
    {
        UIButton button = GetControl<UIButton>(Mail_BasicPopupDlg.Components.Button_Right_02 + index);
        if (button != null)
            button.enabled = !enable;

        UISprite sprite = GetControl<UISprite>(Mail_BasicPopupDlg.Components.Button_Right_02 + index);
        if (sprite != null)
            sprite.gray = enable;
    }

    /// <summary>
    /// Passing true disables the thanks button and grays its sprite; SetComradeshipRankMail passes
    /// false, and Click_ThankReward passes true after sending.
    /// </summary>
    private void SetGrayButton_Comradeship(bool enable)
    {
        UIButton button = GetControl<UIButton>(Mail_BasicPopupDlg.Components.Button_Middle_Comradeship);
        if (button != null)
            button.enabled = !enable;

        UISprite sprite = GetControl<UISprite>(Mail_BasicPopupDlg.Components.Button_Middle_Comradeship);
        if (sprite != null)
            sprite.gray = enable;
    }

    /// <summary>
    /// Builds the reward row at position index from the Item_00 template. The first call of a list
    /// hides old clones; a clone is then reused from the pool or instantiated, placed below the
    /// template by index rows, and filled with name, icon, count and an optional level label. The
    /// template itself ends up hidden, so only clones are visible.
    /// </summary>
    private void AddItemInfo(ITEM_INFO item, int index)
    {
        GameObject itemTemplate = GetGameObject(Mail_BasicPopupDlg.Components.Item_00);
        if (itemTemplate == null)
            return;

        // Index 0 marks the start of a new reward list, so every pooled clone is hidden; later
        // indices reactivate only the clone they need.
        if (index == 0)
        {
            for (int i = 0; i < _itemClones.Count; i++)
                _itemClones[i].SetActive(false);
        }

        // An item kind of 0 creates no row and leaves the template hidden.
        if (item.ItemKind == 0)
        {
            itemTemplate.SetActive(false);
            return;
        }

        itemTemplate.SetActive(true);

        Bounds templateBounds = NGUIMath.CalculateRelativeWidgetBounds(itemTemplate.transform);
        int btnSize = (int)templateBounds.size.y;
        btnSize = 100;

        // The pool grows only when index reaches its length: with three pooled clones, index 3
        // instantiates a fourth while indices 0-2 reuse theirs.
        if (_itemClones == null || _itemClones.Count <= index)
        {
            clone = GameObject.Instantiate(itemTemplate);
            _itemClones.Add(clone);
        }
        else
        {
            clone = _itemClones[index];
            clone.SetActive(true);
        }

        // The clone is reparented and copies the template's local position and scale on every
        // call, so a reused clone does not keep an older offset.
        clone.transform.parent = itemTemplate.transform.parent;
        clone.transform.localPosition = itemTemplate.transform.localPosition;
        clone.transform.localScale = itemTemplate.transform.localScale;
        Vector3 localPos = clone.transform.localPosition;
        // Each row sits btnSize times index lower than the template, so index 2 is placed 200
        // units below it.
        localPos.y -= btnSize * index;
        clone.transform.localPosition = localPos;

        string itemNameText = string.Empty;
        string atlasName = string.Empty;
        string iconName = string.Empty;
        ItemInfoData itemData = ItemInfo.Find(item.ItemKind);
        // An unknown item kind destroys the clone and drops it from the pool. The list shrinks, so
        // a following index may be at or past its length and instantiate a fresh clone.
        if (itemData == null)
        {
            GameObject.DestroyImmediate(clone);
            _itemClones.Remove(clone);
            return;
        }

        _SelectItemType = (GameDefine.eMAIL_REWARD_ITEM_TYPE)item.ItemType;
        // Warp items are shown under the category of what they grant: character exp as CHARACTERS,
        // promotion tickets as CARD, country exp as COUNTRY. Other warp use types keep the
        // server-given ItemType.
        if (itemData.Type == (int)PROTOCOL.FLATBUFFERS.ITEM.TYPE.WARP_ITEM)
        {
            if (itemData.UseType == (int)PROTOCOL.FLATBUFFERS.ITEM.WARP_USE_TYPE.CHAR_EXP)
                _SelectItemType = GameDefine.eMAIL_REWARD_ITEM_TYPE.CHARACTERS;
            else if (itemData.UseType == (int)PROTOCOL.FLATBUFFERS.ITEM.WARP_USE_TYPE.PROMO_TICKET)
                _SelectItemType = GameDefine.eMAIL_REWARD_ITEM_TYPE.CARD;
            else if (itemData.UseType == (int)PROTOCOL.FLATBUFFERS.ITEM.WARP_USE_TYPE.COUNTRY_EXP)
                _SelectItemType = GameDefine.eMAIL_REWARD_ITEM_TYPE.COUNTRY;
        }

        // ITEM uses the item's own atlas and icon. CARD and CHARACTERS use the unit portrait atlas
        // with the item's icon. COUNTRY uses the same atlas with an icon built from the kind
        // padded to three digits, e.g. kind 7 gives 'Tier_007' and kind 1234 gives 'Tier_1234'.
        // Other categories leave the name, atlas and icon empty.
        switch (_SelectItemType)
        {
            case GameDefine.eMAIL_REWARD_ITEM_TYPE.ITEM:
                {
                    itemNameText = itemData.Name;
                    atlasName = itemData.IconAtlas;
                    iconName = itemData.Icon;
                }
                break;

            case GameDefine.eMAIL_REWARD_ITEM_TYPE.CARD:
                {
                    itemNameText = itemData.Name;
                    atlasName = "Atlas_Portraits_unit";
                    iconName = itemData.Icon;
                }
                break;

            case GameDefine.eMAIL_REWARD_ITEM_TYPE.CHARACTERS:
                {
                    itemNameText = itemData.Name;
                    atlasName = "Atlas_Portraits_unit";
                    iconName = itemData.Icon;
                }
                break;

            case GameDefine.eMAIL_REWARD_ITEM_TYPE.COUNTRY:
                {
                    itemNameText = itemData.Name;
                    atlasName = "Atlas_Portraits_unit";
                    iconName = "Tier_" + item.ItemKind.ToString("d3");
                }
                break;
        }

        // Children are found by name inside the clone, so the clone's own labels and sprites are
        // set rather than the template's.
        Transform nameTransform = clone.transform.FindChildRecursive("Label_Item_Name_00");
        if (nameTransform != null)
        {
            UILabel nameLabel = nameTransform.GetComponent<UILabel>();
            if (nameLabel != null)
                nameLabel.text = NTextManager.Instance.GetText(itemNameText);
        }

        Transform iconTransform = clone.transform.FindChildRecursive("Sprite_Item_00");
        if (iconTransform != null)
        {
            UISprite icon = iconTransform.GetComponent<UISprite>();

            if (icon != null)
            {
                icon.atlas = AtlasManager.Instance.Get(atlasName);
                icon.spriteName = iconName;
            }

            // Only plain items get a tooltip, passed an offset of (0, 10) and the same atlas as
            // the icon.
            if (_SelectItemType == GameDefine.eMAIL_REWARD_ITEM_TYPE.ITEM)
                SetItemTooltip(icon, iconName, item.ItemKind, new Vector2(0, 10), AtlasManager.Instance.Get(atlasName));
        }

        Transform numberTransform = clone.transform.FindChildRecursive("Label_Item_Number_00");
        if (numberTransform != null)
        {
            UILabel labelNumber = numberTransform.GetComponent<UILabel>();
            if (labelNumber != null)
                labelNumber.text = PublicUIMethod.ThousandSeparateString(item.ItemNum);
        }

        GameObject itemLvGo = clone.transform.FindChildRecursive("Label_LvReward").gameObject;
        if (itemLvGo != null)
        {
            // The level label is shown only when PackageItemLabel has an entry for this kind,
            // using the common localized level format. Otherwise it is hidden, so a reused clone
            // does not keep a previous level.
            PackageItemLabelData itemLabelData = PackageItemLabel.Find(item.ItemKind);
            if (itemLabelData != null)
            {
                itemLvGo.SetActive(true);
                UILabel labelItemLv = itemLvGo.GetComponent<UILabel>();
                if (labelItemLv != null)
                    labelItemLv.text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), itemLabelData.LabelLevel);
            }
            else
                itemLvGo.SetActive(false);
        }

        // Hiding the template last keeps only clones visible; the template was activated earlier
        // so that Instantiate produces an active clone.
        itemTemplate.SetActive(false);
    }

    /// <summary>
    /// Index 0, 1 and 2 write the left, middle and right labels of the first menu row.
    /// </summary>
    private void SetMenuText(int index, string text)
    {
        SetText(Mail_BasicPopupDlg.Components.Label_Left_00 + index, text);
    }

    /// <summary>
    /// Changes the sprite of the first-row button at Button_Left_00 + index; all invite buttons use
    /// the default.
    /// </summary>
    private void SetMenuSprite(int index, string sprName = "Button_Bule_04")
    {
        SetSprite(Mail_BasicPopupDlg.Components.Button_Left_00 + index, sprName);
    }

    /// <summary>
    /// Writes the explanation text and sizes its background. With puretext the text is written as
    /// given. Otherwise EVENT_PURCHASE_PAYBACK and SYSTEM_REPORT treat it as a localization key,
    /// and every other type turns literal backslash-n pairs into line breaks. The background height
    /// is the measured Text_Explanation height plus _paddingY, but never below
    /// _defaultTextAreaHeight: a measured 180 gives 190, while a measured 100 against a default of
    /// 150 gives 150.
    /// </summary>
    private void SetTextArea(string text, bool puretext = false)
    {
        UILabel text_Label = GetControl<UILabel>(Mail_BasicPopupDlg.Components.Label_Explanation);
        text_Label.gameObject.SetActive(true);
        if (puretext)
        {
            text_Label.text = text;
        }
        else
        {
            if (_title.mailType != GameDefine.eMAIL_TYPE.EVENT_PURCHASE_PAYBACK && _title.mailType != GameDefine.eMAIL_TYPE.SYSTEM_REPORT)
                text_Label.text = text.Replace("\\n", "\n");
            else
                text_Label.text = NTextManager.Instance.GetText(text);
        }

        // Text_Explanation is activated only for measuring and is deactivated again at the end, so
        // a caller must show it afterwards if the text should appear.
        GameObject backObj = GetGameObject(Mail_BasicPopupDlg.Components.Text_Explanation);
        if (null != backObj)
        {
            backObj.SetActive(true);

            Bounds backboundsObj = NGUIMath.CalculateRelativeWidgetBounds(backObj.transform);
            int subjectSize = (int)backboundsObj.size.y + _paddingY;

            // Background
            UISprite bgSprite = GetControl<UISprite>(Mail_BasicPopupDlg.Components.Sprite_Explanation_Back);

            if (subjectSize > _defaultTextAreaHeight)
            {
                if (null != bgSprite)
                    bgSprite.height = subjectSize;
            }
            else
            {
                bgSprite.height = _defaultTextAreaHeight;
            }

            backObj.SetActive(false);
        }
    }

    /// <summary>
    /// Stacks obj under the previous ones: it is activated, placed at y = -(_height + _pivotY), and
    /// _height grows by its height plus _paddingY. With _pivotY 200 and _height 0, a 40-unit object
    /// lands at -200 and the next one at -250. Returns the space the object took.
    /// </summary>
    private int AddObject(GameObject obj)
    {
        obj.SetActive(true);

        Bounds boundsObj = NGUIMath.CalculateRelativeWidgetBounds(obj.transform);
        int objSize = (int)boundsObj.size.y + _paddingY;

        Vector3 newPos = obj.transform.localPosition;
        newPos.y = -(_height + _pivotY);
        obj.transform.localPosition = newPos;

        _height += objSize;

        return objSize;
    }

    /// <summary>
    /// Shows the sender portrait after hiding both image controls. An empty path picks a sprite
    /// from the image id right away. Any other path, including null, requests the picture; the
    /// callback shows a texture if one arrived, or else a sprite from the returned id. A returned
    /// id of 0 leaves both controls hidden.
    /// </summary>
    private void SetProfileImage_00(string path, int imageID)
    {
        SetActive(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, false);
        SetActive(Mail_BasicPopupDlg.Components.Texture_Sender_Image, false);
        if (path == string.Empty)
        {
            SetSprite(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, Common.GetSmallImageName2(imageID));
            SetActive(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, true);
        }
        else
        {
            ProfileImageManager pim = new ProfileImageManager();
            ProfileImage prof = new ProfileImage(path, imageID, null);
            pim.GetOtherProfileImage(prof, delegate (ProfileImage img) {
                if (img.imageID == 0)
                {

                }
                else
                {
                    if (img.profileTexutre == null)
                    {
                        SetSprite(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, Common.GetSmallImageName2(img.imageID));
                        SetActive(Mail_BasicPopupDlg.Components.Sprite_Sender_Image, true);
                    }
                    else
                    {
                        GetControl<UITexture>(Mail_BasicPopupDlg.Components.Texture_Sender_Image).mainTexture = img.profileTexutre;
                        SetActive(Mail_BasicPopupDlg.Components.Texture_Sender_Image, true);
                    }
                }
            });
        }
    }
    #endregion
    #region Function

    /// <summary>
    /// Shows a notice naming the guild, closes the popup, and deletes the invite mail on the
    /// server; Send_Server_DeleteMail then calls Close again.
    /// </summary>
    private void GuildInviteReject()
    {
        MailContents_Guild contents = _contents as MailContents_Guild;

        PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
        if (popup != null)
        {
            popup.Set(string.Format(NTextManager.Instance.GetText("UI_MAIL_GUILD_INVITE_DECLINE_MESSAGE"), contents._data.GuildName), "Round_Alarm");
        }
        Close();

        Send_Server_DeleteMail();
    }

    /// <summary>
    /// Accepts an invite. A player already in any guild gets an error box, and the popup stays open
    /// with the mail kept. A player still under the guild join limit sees the limit popup, and
    /// nothing is sent. Otherwise the accept request goes out for the invite's guild, the popup
    /// closes and the mail is deleted.
    /// </summary>
    private void GuildInviteAccept()
    {
        MailContents_Guild contents = _contents as MailContents_Guild;

        if (NrTSingleton<User>.Instance.GUILDID > 0)
        {
            // Membership in the invite's own guild gets the already-joined message; membership in
            // a different guild gets the ERROR_GUILD_JOINED_GUILD_EXISTS message.
            if (NrTSingleton<User>.Instance.GUILDID == contents._data.GuildID)
            {

                MessageBoxDlg messageboxui = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                messageboxui.Set("", NTextManager.Instance.GetText("ERROR_GUILD_ALREADY_JOINED"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
                return;
            }
            else
            {

                MessageBoxDlg messageboxui = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                messageboxui.Set("", NTextManager.Instance.GetText("ERROR_GUILD_JOINED_GUILD_EXISTS"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
                return;
            }
        }
        else
        {
            long time = 0;
            // The stored refresh time for the guild-join limit and the castle level are passed to
            // CheckGuildLimitTime; a false result stops the accept.
            time = NrTSingleton<User>.Instance.GetUserLimitRefreshTime((int)TIMELIMITCHECKTYPE.TIMELIMITCHECKTYPE_GUILD_JOIN);
            // 제한 시간이 끝났는지 체크해준다.

            if (!NrTSingleton<GuildManager>.Instance.CheckGuildLimitTime(NrTSingleton<Territory>.Instance.GetCastleLevel(), time))
            {
                NrTSingleton<GuildManager>.Instance.ShowGuildJoinLimitTimePopup(time);
                return;
            }

            // The request is built inside the delegate handed to SendBytes, using the shared
            // NFlatBufferBuilder.FBB builder.
            System.Func<object> fsd = delegate ()
            {
                object req = GS_GUILD_INVITE_ACCEPT_REQ.CreateGS_GUILD_INVITE_ACCEPT_REQ(NFlatBufferBuilder.FBB, contents._data.GuildID);
                return req;
            };
            NFlatBufferBuilder.SendBytes<GS_GUILD_INVITE_ACCEPT_REQ>(ePACKET_ID.GS_GUILD_INVITE_ACCEPT_REQ, ePACKET_ID.GS_GUILD_INVITE_ACCEPT_ACK, fsd, true);
        }
        Close();

        Send_Server_DeleteMail();
    }

    /// <summary>
    /// Plays its own click sound, because Click_Function1 plays none. It opens a personal chat with
    /// the invite's sender, then closes both this popup and the mail list.
    /// </summary>
    private void GuildInviteChat()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        MailContents_Guild contents = _contents as MailContents_Guild;

        ChatSystemDlg chatDlg = UIFormManager.Instance.OpenUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root", true);

        if (null != chatDlg)
        {
            chatDlg.ChangePage(GameDefine.eCHAT_CATEGORY.PERSONAL, contents._data.SenderID);
            chatDlg.SetPersonalChat(contents._data.SenderID, contents._data.GuildName, contents.LordName);
        }

        this.Close();
        UIFormManager.Instance.CloseUIForm<MailListDlg>("MailListDlg");
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon();

        Close();
    }

    /// <summary>
    /// With attachments, a two-button box offers deleting now or claiming first; claiming sends the
    /// claim request and sets DeleteMailAfterAppending, but does not delete. Without attachments,
    /// kept mails ask for confirmation through PopupDeleteBox, and other mails are deleted
    /// immediately.
    /// </summary>
    private void Click_Wastebasket()
    {
        if (_title.hasAppendings)
        {
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_MAIL_DELETE_GIFT_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), new MessageBoxDlg.VoidDelegate(Send_Server_DeleteMail), NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"), delegate ()
            {
                Send_Server_GetMailAppendings();
                _bDeleteMailAfterAppending = true;
            }, MessageBoxDlg.DlgTypeFlag.TwoButton);
        }
        else
        {
            if (_title.IsKeep)
                PopupDeleteBox();
            else
                Send_Server_DeleteMail();
        }
    }

    /// <summary>
    /// Sharing works only for GUILD category mails. A player with no guild gets a box whose button
    /// opens the guild list; otherwise a confirm box sends the share chat message through
    /// SendChat_ShareMail.
    /// </summary>
    private void Click_Share()
    {
        PublicSoundMethod.PlayClickCommon();

        if (_title.category != GameDefine.eMAIL_CATEGORY.GUILD)
            return;

        if (NrTSingleton<User>.Instance.HasGuild() == false)
        {
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_TITLE"), NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_NOT_JOIN_GUILD"), NTextManager.Instance.GetText("UI_GUILD_CHAT_JOIN_GUILD"), new MessageBoxDlg.VoidDelegate(Click_FindGuildList), null, null, MessageBoxDlg.DlgTypeFlag.OneButton);
            return;
        }

        PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), NTextManager.Instance.GetText("UI_MAIL_SHARE_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), new MessageBoxDlg.VoidDelegate(SendChat_ShareMail), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.TwoButton);
    }

    /// <summary>
    /// Flips the visible lock button and asks the server to set keep to the opposite of the current
    /// IsKeep. _title.IsKeep itself is not changed here, and the request delegate reads it when
    /// invoked.
    /// </summary>
    private void Click_Lock()
    {
        SetLockButton(!this._title.IsKeep);

        FlatBuffers.FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
        Func<object> send_Data = delegate ()
        {
            return GS_MAIL_KEEP_SET_REQ.CreateGS_MAIL_KEEP_SET_REQ(fbb, this._title.mailID, !this._title.IsKeep);
        };
        NFlatBufferBuilder.SendBytes<GS_MAIL_KEEP_SET_REQ>(ePACKET_ID.GS_MAIL_KEEP_SET_REQ, ePACKET_ID.GS_MAIL_KEEP_SET_ACK, send_Data, false);
    }

    private void Click_FindGuildList()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild", AudioManager.ePlayType.FORCE);
        PublicMethod.Find_GuildList();
    }

    #region Functions

    /// <summary>
    /// Dispatchers for the button rows: each plays the click sound where present and runs the
    /// stored callback if one is set, so an entry point rebinds a button by changing only its
    /// _onFunction field.
    /// </summary>
    private void Click_Function0()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (_onFunction0 != null)
            _onFunction0();
    }

    /// <summary>
    /// No sound is played here; the bound GuildInviteChat plays its own.
    /// </summary>
    private void Click_Function1()
    {
        if (_onFunction1 != null)
            _onFunction1();
    }

    private void Click_Function2()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (_onFunction2 != null)
            _onFunction2();
    }

    private void Click_Function_Middle_01()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (_onFunction_Middle_01 != null)
            _onFunction_Middle_01();
    }

    private void Click_Function_Left_02()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (_onFunction_Left_02 != null)
            _onFunction_Left_02();
    }

    private void Click_Function_Right_02()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (_onFunction_Right_02 != null)
            _onFunction_Right_02();
    }

    private void Click_Confirm()
    {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }

    /// <summary>
    /// Sends the claim request, grays the receive button so it cannot be pressed again, then
    /// closes.
    /// </summary>
    private void Click_ReceiveReward()
    {
        PublicSoundMethod.PlayClickCommon();
        Send_Server_GetMailAppendings();

        SetGrayButton_02(true, 0);
        Close();
    }

    /// <summary>
    /// Sends the thanks request with the user ids from the ranked list, the local UID and this mail
    /// id, then disables the thanks button. The id array always has four slots, and slots past the
    /// list length stay 0.
    /// </summary>
    private void Click_ThankReward()
    {
        MailContents_ComradeshipRank temp = _contents as MailContents_ComradeshipRank;

        Func<object> send_Data = delegate ()
        {
            long[] temp_UserIDs = new long[4];
            for (int i = 0; i < temp.m_listRankUserInfo.Count; i++)
            {
                temp_UserIDs[i] = temp.m_listRankUserInfo[i].UserID;
            }
            VectorOffset m_FriendsOffset = GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_REQ.CreateFriendsVector(NFlatBufferBuilder.FBB, temp_UserIDs);
            return GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_REQ.CreateGS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, this._title.mailID, m_FriendsOffset);
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_REQ>(ePACKET_ID.GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_REQ, ePACKET_ID.GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_REQ, send_Data, false);
        SetGrayButton_Comradeship(true);
    }

    /// <summary>
    /// Blocks the personal mail's sender using the contents' user id, guild, lord name and image
    /// and the title's lord level; it returns quietly when the mail is not personal.
    /// </summary>
    private void Click_BlockUser()
    {
        PublicSoundMethod.PlayClickCommon();

        MailContents_Personal contents = _contents as MailContents_Personal;
        if (contents == null)
            return;

        MailTitle_Personal t = _title as MailTitle_Personal;
        if (t == null)
            return;

        NrTSingleton<BlockList>.Instance.Send_GS_BLOCKUSER_SET_REQ(new BlockList.BlockMember(contents.contentsinfo.UserID, contents.GuildName, contents.LordName, contents.LordImageID, t.titleInfo.LordLevel));
        Close();
    }

    /// <summary>
    /// Opens the letter writer addressed to the sender's user id and lord name; the mail popup
    /// stays open.
    /// </summary>
    private void Click_ReplyMail()
    {
        PublicSoundMethod.PlayClickCommon();

        MailContents_Personal contents = _contents as MailContents_Personal;
        if (contents == null)
            return;

        LetterWriteDlg dlg = UIFormManager.Instance.OpenUIForm<LetterWriteDlg>("LetterWriteDlg", "UI Root", true);
        if (null != dlg)
        {
            dlg.SetReceiver(new LetterReceiverInfo(contents.contentsinfo.UserID, contents.LordName));
        }
    }

    /// <summary>
    /// Coordinate row handlers map row N to bookmark index N-1, start the move, then close the
    /// popup.
    /// </summary>
    private void Click_Bookmark_Coord5()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkCoordClick(4);

        Close();
    }

    private void Click_Bookmark_Coord4()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkCoordClick(3);

        Close();
    }

    private void Click_Bookmark_Coord3()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkCoordClick(2);

        Close();
    }

    private void Click_Bookmark_Coord2()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkCoordClick(1);

        Close();
    }

    private void Click_Bookmark_Coord1()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkCoordClick(0);

        Close();
    }

    /// <summary>
    /// Add-bookmark handlers map row N to index N-1 and keep the popup open.
    /// </summary>
    private void Click_AddBookmark5()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkAdd(4);
    }

    private void Click_AddBookmark4()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkAdd(3);
    }

    private void Click_AddBookmark3()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkAdd(2);
    }

    private void Click_AddBookmark2()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkAdd(1);
    }

    private void Click_AddBookmark1()
    {
        PublicSoundMethod.PlayClickCommon();

        BookmarkAdd(0);
    }

    /// <summary>
    /// Travels to bookmark i; an out-of-range index or a null entry does nothing.
    /// </summary>
    private void BookmarkCoordClick(int i)
    {
        MailContents_Personal contents = _contents as MailContents_Personal;
        if (contents == null)
            return;

        if (contents._listBookmarks.Count <= i)
            return;

        if (contents._listBookmarks[i] == null)
            return;

        GoToPosition(contents._listBookmarks[i]._iPosX, contents._listBookmarks[i]._iPosY);
    }

    /// <summary>
    /// Invalid coordinates show an error popup. Valid ones start StartMove on GameMain rather than
    /// on this form, which the coordinate handlers close right afterwards.
    /// </summary>
    private void GoToPosition(int x, int y)
    {
        if (PublicMethod.IsValidCoordPosition(x, y))
        {
            GameMain.Instance.StartCoroutine(StartMove(x, y));
        }
        else
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"));
        }
    }

    /// <summary>
    /// If the user can move to the field, waits 0.4 s. When already on FieldStage, it moves the
    /// camera to (x, 0, y) and clears the UI stack. From any other stage, it switches the bottom
    /// menu to the field, clears the UI and forces a stage move to the same point. Map x becomes
    /// world X and map y becomes world Z.
    /// </summary>
    private IEnumerator StartMove(int x, int y)
    {
        if (NrTSingleton<User>.Instance.CheckCanMoveToField() == true)
        {
            yield return YieldInstructionCache.WaitForSeconds(0.4f);
            if (GameMain.Instance.mainStage.Equals("FieldStage") == true)
            {
                GameCameraController.Instance.SetPosition(new Vector3(x, 0, y));
                UIFormManager.Instance.Pop_UI_All();
            }
            else
            {
                UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root").ToField();
                UIFormManager.Instance.Pop_UI_All();
                NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(x, 0, y));
            }
        }
        yield return null;
    }

    /// <summary>
    /// Copies bookmark i into the player's own bookmarks: the name as bytes, the type as a byte,
    /// and both coordinates narrowed to short. An invalid i or a null entry sends nothing.
    /// </summary>
    private void BookmarkAdd(int i)
    {
        MailContents_Personal contents = _contents as MailContents_Personal;
        if (contents == null)
            return;

        if (contents._listBookmarks.Count <= i)
            return;

        BookmarkInfo bmInfo = contents._listBookmarks[i];
        if (bmInfo == null)
            return;

        Func<object> SendBuffFunc = delegate ()
        {
            FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;

            VectorOffset _NameOffset = GS_BOOKMARK_SET_REQ.CreateBookmarkNameVector(fbb, TKString.StringBytes(bmInfo._Name));
            object req = GS_BOOKMARK_SET_REQ.CreateGS_BOOKMARK_SET_REQ(fbb, _NameOffset, (byte)bmInfo._eBookmarkType, (short)bmInfo._iPosX, (short)bmInfo._iPosY, 0);
            return req;
        };
        NFlatBufferBuilder.SendBytes<GS_BOOKMARK_SET_REQ>(ePACKET_ID.GS_BOOKMARK_SET_REQ, ePACKET_ID.GS_BOOKMARK_SET_REQ, SendBuffFunc, false);
    }

    /// <summary>
    /// Deletes this single mail through the HTTP mail service, passing the category byte and a
    /// one-id list, then closes the popup.
    /// </summary>
    private void Send_Server_DeleteMail()
    {
        List<long> mailIDs = new List<long>();
        mailIDs.Add(_title.mailID);

        HttpMail.Instance.RequestMailDeleteGet((byte)_title.category, mailIDs);
        Close();
    }

    /// <summary>
    /// Requests the attachments of this single mail; does nothing when the title reports none.
    /// </summary>
    private void Send_Server_GetMailAppendings()
    {
        if (_title.hasAppendings)
        {
            Func<object> fsd = delegate ()
            {
                long[] tempIDs = { _title.mailID };
                VectorOffset mailIDOffset = GS_MAIL_APPENDING_GET_REQ.CreateMailIDVector(NFlatBufferBuilder.FBB, tempIDs);
                return GS_MAIL_APPENDING_GET_REQ.CreateGS_MAIL_APPENDING_GET_REQ(NFlatBufferBuilder.FBB, mailIDOffset);
            };
            NFlatBufferBuilder.SendBytes<GS_MAIL_APPENDING_GET_REQ>(ePACKET_ID.GS_MAIL_APPENDING_GET_REQ, ePACKET_ID.GS_MAIL_APPENDING_GET_ACK, fsd, false);
        }
    }

    /// <summary>
    /// Builds the guild chat share payload: '&amp;'-separated mail id, category byte, type byte and
    /// battle id, then a localization key and a target chosen by mail and battle type, and finally
    /// the bValue flag as 1 or 0. For example, id 123, category 2, type 5, battle 0, key K and name
    /// N give '123&amp;2&amp;5&amp;0&amp;K&amp;N&amp;0'. It is sent as the param of a MAIL_SHARE
    /// guild chat with an empty message.
    /// </summary>
    private void SendChat_ShareMail()
    {
        // Players without a guild send nothing, even after confirming.
        if (NrTSingleton<User>.Instance.GUILDID == 0)
            return;

        StringBuilder shareMailBuilder = new StringBuilder();

        long battleID = 0;

        // Either cast may be null; the battle id stays 0 for non-battle titles.
        MailTitle_Battle title_Battle = _title as MailTitle_Battle;
        if (title_Battle != null)
            battleID = title_Battle.titleInfo.BattleID;

        MailTitle_Recon title_Recon = _title as MailTitle_Recon;

        bool bValue = false;

        shareMailBuilder.AppendFormat("{0}&", _title.mailID);
        shareMailBuilder.AppendFormat("{0}&", (byte)_title.category);
        shareMailBuilder.AppendFormat("{0}&", (byte)_title.mailType);
        shareMailBuilder.AppendFormat("{0}&", battleID);

        StringBuilder arg = new StringBuilder();

        switch (_title.mailType)
        {
            case GameDefine.eMAIL_TYPE.RECON_KILL: // 일반몬스터
                if (title_Recon != null)
                    arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT"); // 정찰 성공

                // A lord name that starts with '@' is appended unchanged; any other name is merged
                // with the guild name.
                if (title_Recon.titleInfo.LordName.IndexOf('@') == 0)
                    arg.Append(title_Recon.titleInfo.LordName);
                else
                    arg.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(title_Recon.titleInfo.GuildName, title_Recon.titleInfo.LordName));

                break;

            case GameDefine.eMAIL_TYPE.RECON_RESOURCE: // 자원수집지
                if (title_Recon != null)
                {
                    bValue = true;

                    // Each listed resource type appends the scout key and a fixed field-name key;
                    // an unlisted type leaves arg empty while bValue is still true.
                    switch (title_Recon.titleInfo.ResourceType)
                    {
                        case (byte)GameDefine.eRESOURCE_TYPE.FOOD:
                            {
                                arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT"); // 정찰 성공
                                arg.AppendFormat("{0}", "FIELD_RESOURCE_FARM");// 농장
                            }
                            break;

                        case (byte)GameDefine.eRESOURCE_TYPE.WOOD:
                            {
                                arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT"); // 정찰 성공
                                arg.AppendFormat("{0}", "FIELD_RESOURCE_SAWMILL");
                            }
                            break;

                        case (byte)GameDefine.eRESOURCE_TYPE.STEEL:
                            {
                                arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT"); // 정찰 성공
                                arg.AppendFormat("{0}", "FIELD_RESOURCE_IRONMINE");// 철광산
                            }
                            break;

                        case (byte)GameDefine.eRESOURCE_TYPE.MITHRIL:
                            {
                                arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT"); // 정찰 성공
                                arg.AppendFormat("{0}", "FIELD_RESOURCE_SILVERMINE");
                            }
                            break;

                        case (byte)GameDefine.eRESOURCE_TYPE.ADAMANTIUM:
                            {
                                arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT"); // 정찰 성공
                                arg.AppendFormat("{0}", "FIELD_RESOURCE_GOLDMINE");// 금광산
                            }
                            break;
                    }
                }
                break;

            case GameDefine.eMAIL_TYPE.BATTLE_REPORT_ATTACK:
            case GameDefine.eMAIL_TYPE.BATTLE_REPORT_DEFEND:
            case GameDefine.eMAIL_TYPE.TRADECITY_ATTACK: // 상단
            case GameDefine.eMAIL_TYPE.STRONGHOLD_ATTACK: // 보루
                if (title_Battle != null)
                {
                    string battleTypeText = string.Empty;

                    // Attack and defend results pick success or fail keys from IsWin. Depending on
                    // BattleType, the second part is a lord name, a trade city name (a space when
                    // the city is unknown), a fixed stronghold key, or a resource type name.
                    // Battle types not listed leave arg empty.
                    switch (title_Battle.titleInfo.BattleType)
                    {
                        case (byte)GameDefine.eBATTLE_TYPE.CASTLE_ATTACK: // 유저전 공격전
                        case (byte)GameDefine.eBATTLE_TYPE.STARTERMISSION_ATTACK:
                            battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_ATTACK_SUCCESS_CHAT" : "UI_MAIL_SHARE_ATTACK_FAIL_CHAT"; // 전투 승리 : 전투 패배

                            arg.AppendFormat("{0}&", battleTypeText);

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(title_Battle.titleInfo.GuildName, title_Battle.titleInfo.LordName)); // 영주 명
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.CASTLE_DEFEND: // 유저전 방어전
                        case (byte)GameDefine.eBATTLE_TYPE.STARTERMISSION_DEFEND:
                            battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_DEFEND_FAIL_CHAT"; // 전투 승리 : 전투 패배

                            arg.AppendFormat("{0}&", battleTypeText);

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(title_Battle.titleInfo.GuildName, title_Battle.titleInfo.LordName)); // 영주 명
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.TRADECITY_ATTACK: // 상단 공격
                            {
                                bValue = true;

                                battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_OCCUPY_SUCCESS_CHAT" : "UI_MAIL_SHARE_OCCUPY_FAIL_CHAT"; // 전투 승리 : 전투 패배

                                arg.AppendFormat("{0}&", battleTypeText);
                                TradecityInfoData tcidata = TradecityInfo.Find(title_Battle.titleInfo.TradeCityKind);

                                if (tcidata != null)
                                    arg.Append(tcidata.Name);
                                else
                                    arg.Append(" ");
                            }
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.TRADECITY_DEFEND: // 상단 방어
                            {
                                bValue = true;

                                battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_DEFEND_FAIL_CHAT"; // 전투 승리 : 전투 패배

                                arg.AppendFormat("{0}&", battleTypeText);

                                TradecityInfoData tcidata = TradecityInfo.Find(title_Battle.titleInfo.TradeCityKind);

                                if (tcidata != null)
                                    arg.Append(tcidata.Name);
                                else
                                    arg.Append(" ");
                            }
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.STRONGHOLD_ATTACK: // 보루 공격
                            bValue = true;

                            battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_ATTACK_SUCCESS_CHAT" : "UI_MAIL_SHARE_ATTACK_FAIL_CHAT"; // 전투 승리 : 전투 패배
                            arg.AppendFormat("{0}&", battleTypeText);

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", "BUILDING_GUILD_KIND_1401_NAME");// 주요거점 명
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.STRONGHOLD_DEFEND: // 보루 방어
                            bValue = true;

                            battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_DEFEND_FAIL_CHAT"; // 전투 승리 : 전투 패배
                            arg.AppendFormat("{0}&", battleTypeText);

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", "BUILDING_GUILD_KIND_1401_NAME"); // 주요 거점 명
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.COUNTRY_TEAM_KILL:
                        case (byte)GameDefine.eBATTLE_TYPE.COUNTRY_TEAM_SIEGE:
                        case (byte)GameDefine.eBATTLE_TYPE.COUNTRY_TEAM_CAMP:
                        case (byte)GameDefine.eBATTLE_TYPE.COUNTRY_TEAM_AID:
                            arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(title_Battle.titleInfo.GuildName, title_Battle.titleInfo.LordName));

                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.COUNTRY_ASSAULT:
                            arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(title_Battle.titleInfo.GuildName, NTextManager.Instance.GetText("BUILDING_GUILD_KIND_" + title_Battle.titleInfo.TradeCityKind + "_NAME")));

                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.EVENT_BOSSHUNT_ATTACK: // 보스 행사 디몬 공격
                            arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(title_Battle.titleInfo.GuildName, title_Battle.titleInfo.LordName));

                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.EVENT_BOSSHUNT_DEFEND: // 보스 행사 디몬 방어
                            arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(title_Battle.titleInfo.GuildName, title_Battle.titleInfo.LordName));

                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.ECONOMY_ATTACK: //      경제전 / 채집지 공격
                            {
                                bValue = true;
                                battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_ATTACK_SUCCESS_CHAT" : "UI_MAIL_SHARE_ATTACK_FAIL_CHAT"; // 전투 승리 : 전투 패배

                                arg.AppendFormat("{0}&", battleTypeText);
                                arg.AppendFormat("{0}", ExtensionMethods.GetResourceTypeName((GameDefine.eRESOURCE_TYPE)title_Battle.titleInfo.ResourceType));
                            }
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.ECONOMY_DEFEND: //      경제전 / 채집지 방어
                            {
                                bValue = true;
                                battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_DEFEND_FAIL_CHAT"; // 전투 승리 : 전투 패배

                                arg.AppendFormat("{0}&", battleTypeText);
                                arg.AppendFormat("{0}", ExtensionMethods.GetResourceTypeName((GameDefine.eRESOURCE_TYPE)title_Battle.titleInfo.ResourceType));
                            }
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.TROOP_MASTER_RECON:
                        case (byte)GameDefine.eBATTLE_TYPE.TROOP_SUB_RECON:
                        case (byte)GameDefine.eBATTLE_TYPE.HOLYWAR_ASSAULT_RECON:
                        case (byte)GameDefine.eBATTLE_TYPE.HOLYWAR_FORT_RECON:
                        case (byte)GameDefine.eBATTLE_TYPE.HOLYWAR_TOWER1_RECON:
                        case (byte)GameDefine.eBATTLE_TYPE.HOLYWAR_TOWER2_RECON:
                            arg.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT"); // 정찰 성공

                            if (title_Battle.titleInfo.LordName.IndexOf('@') == 0)
                                arg.Append(title_Battle.titleInfo.LordName);
                            else
                                arg.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(title_Battle.titleInfo.GuildName, title_Battle.titleInfo.LordName));
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_CASTLE_TEAM_ATTACK:
                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_TRADECITY_ATTACK:
                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_STRONGHOLD_ATTACK:
                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_CASTLE_TEAM_RECON:
                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_TRADECITY_RECON:
                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_STRONGHOLD_RECON:
                            {
                                bValue = true;

                                battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_AIRSTRIKE_SUCCESS_CHAT" : "UI_MAIL_SHARE_AIRSTRIKE_FAIL_CHAT"; // 승리 : 패배

                                arg.AppendFormat("{0}&", battleTypeText);
                                TradecityInfoData tcidata = TradecityInfo.Find(title_Battle.titleInfo.TradeCityKind);

                                if (tcidata != null)
                                    arg.Append(tcidata.Name);
                                else
                                    arg.Append(" ");
                            }
                            break;

                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_CASTLE_TEAM_DEFEND:
                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_TRADECITY_DEFEND:
                        case (byte)GameDefine.eBATTLE_TYPE.AIRSTRIKE_STRONGHOLD_DEFEND:
                            {
                                bValue = true;

                                battleTypeText = title_Battle.titleInfo.IsWin ? "UI_MAIL_SHARE_AIRSTRIKE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_AIRSTRIKE_DEFEND_FAIL_CHAT"; // 수비 승리 : 수비 패배

                                arg.AppendFormat("{0}&", battleTypeText);
                                TradecityInfoData tcidata = TradecityInfo.Find(title_Battle.titleInfo.TradeCityKind);

                                if (tcidata != null)
                                    arg.Append(tcidata.Name);
                                else
                                    arg.Append(" ");
                            }
                            break;
                    }
                }
                break;
        }

        // bValue is true for the resource, trade city, stronghold, economy and airstrike cases.
        // The flag follows a separating '&', while arg brings no separator of its own, so an empty
        // arg yields '...&battleID&&flag'.
        int isBattle = (bValue) ? (1) : (0);
        shareMailBuilder.Append(arg.ToString());
        shareMailBuilder.AppendFormat("&{0}", isBattle);

        FlatBuffers.FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
        // The payload string goes into the param vector, and the message vector holds an empty
        // string.
        Func<object> send_Data = delegate ()
        {
            VectorOffset emptyMessageOffset = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(string.Empty));
            VectorOffset paramOffset = GS_CHAT_GUILD_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(shareMailBuilder.ToString()));
            var request = GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(fbb, (byte)GameDefine.eCHAT_TYPE.MAIL_SHARE, emptyMessageOffset, paramOffset);
            return request;
        };
        NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, send_Data, false);
    }

    /// <summary>
    /// Confirmation for deleting a kept mail: Yes calls Send_Server_DeleteMail and No does nothing.
    /// The existing MessageBoxDlg instance is fetched and opened, and if none is found, no prompt
    /// appears.
    /// </summary>
    private void PopupDeleteBox()
    {
        MessageBoxDlg messageboxdlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        if (null != messageboxdlg)
        {
            messageboxdlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_MAIL_CONFIRM_DELETE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), new MessageBoxDlg.VoidDelegate(this.Send_Server_DeleteMail), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.None);
            messageboxdlg.Open();
        }
    }
    #endregion
    #endregion
}
