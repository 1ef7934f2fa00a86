/*
 * Displays a scout report mail about a guild building and handles that mail's delete, lock, share
 * and jump-to-location buttons. SetGuildBuildingReconMail must be called before any button is
 * used, because every handler reads the stored _title and _contents. SetReconUserInfo fills the
 * view in one of two ways. If the report holds a leader record, it shows the leader's counts and
 * emblems and enables the detail and buff buttons. If not, it falls back to the title's info,
 * shows zero counts and disables both buttons. _guildBuildingPos is written while filling the view
 * and read later when the coordinate button is clicked.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Mail_FieldScoutGuildDlg : UIForm
{
    /// <summary>
    /// Each member names a child control that is reached through BindControl, BindEvent,
    /// GetControl, SetText and SetActive; the values run from 0 to 20.
    /// </summary>
    public enum Components
    {
        Back_Collider = 0,
        Button_X = 1,
        FierceBattle_Recon = 2,
        Label_Fierbattle_Title_Recon = 3,
        Button_Wastebasket = 4,
        Button_Share = 5,
        Button_Lock = 6,
        Button_Unlock = 7,
        Label_Target_Title = 8,
        Sprite_Guild_Symbol = 9,
        Sprite_Guild_Flag = 10,
        Button_Coordinate_Recon = 11,
        Label_Coordinate_Recon = 12,
        Label_Ship = 13,
        Label_Combat = 14,
        Button_Recon_Detail = 15,
        Label_Detail = 16,
        Sprite_Detail_Bg = 17,
        Button_Recon_Buff = 18,
        Label_Buff = 19,
        Sprite_Buff_Bg = 20,
    }

    /// <summary>
    /// Both properties are interface-typed. Methods downcast them with `as` to the recon or battle
    /// types, so a stored object of another type yields null from those casts.
    /// </summary>
    public IMailTitle _title { get; set; }
    public IMailContents _contents { get; set; }
    /// <summary>
    /// Set to true only when the player chooses the gift-collect button in the delete prompt raised
    /// by Click_Wastebasket.
    /// </summary>
    private bool _bDeleteMailAfterAppending = false;
    /// <summary>
    /// Map cell of the scouted building, taken either from the leader record or from the title. It
    /// stays at (0, 0) until SetReconUserInfo runs.
    /// </summary>
    private Vector2 _guildBuildingPos = Vector2.zero;

    /// <summary>
    /// Read-only view of the flag for code outside this dialog.
    /// </summary>
    public bool DeleteMailAfterAppending
    {
        get
        {
            return _bDeleteMailAfterAppending;
        }
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Back_Collider, new EventDelegate.Callback(this.OnClick_EmptySpace)); 
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Button_X, new EventDelegate.Callback(this.Click_Exit)); 
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Button_Recon_Detail, new EventDelegate.Callback(this.Click_ReconShipDetail)); 
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Button_Recon_Buff, new EventDelegate.Callback(this.Click_ReconBuffDetail)); 
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Button_Coordinate_Recon, new EventDelegate.Callback(this.Click_CoordinateRecon)); 
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Button_Wastebasket, new EventDelegate.Callback(this.Click_Wastebasket)); 
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Button_Share, new EventDelegate.Callback(this.Click_Share)); 
        // Lock and Unlock both route to Click_Lock. SetLockButton shows only one of them at a
        // time, and the handler flips the state.
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Button_Lock, new EventDelegate.Callback(this.Click_Lock)); 
        BindEvent<UIButton>((System.Enum)Mail_FieldScoutGuildDlg.Components.Button_Unlock, new EventDelegate.Callback(this.Click_Lock)); 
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
    /// Stores the mail, always makes Share visible, syncs the lock buttons to IsKeep, and then
    /// fills the title and body. The order matters: SetReconUserInfo reads _title, so the fields
    /// must be assigned first.
    /// </summary>
    public void SetGuildBuildingReconMail(MailContents_Recon contents, MailTitle_Recon title)
    {
        _contents = contents;
        _title = title;

        SetActive(Components.Button_Share, true);
        SetLockButton(_title.IsKeep);

        SetTitle(_title as MailTitle_Recon);
        SetReconUserInfo(contents);
    }

    private void SetTitle(MailTitle_Recon title)
    {
        string titleText = title.title;
        // Guild building reports replace the server-sent title with localized text. Every other
        // battle type keeps title.title unchanged.
        if (title.titleInfo.BattleType == (byte)DEFINE.BATTLE_TYPE.BATTLE_TYPE_GUILD_BUILDING)
        {
            titleText = NTextManager.Instance.GetText("UI_SCOUT_REPORT_TITLE_GUILD_BUILDING");
        }
        SetText(Components.Label_Fierbattle_Title_Recon, titleText);
    }

    /// <summary>
    /// The UIButton is disabled and its background grayed together, so the control both looks
    /// inactive and ignores clicks. SetBuffButton below does the same for the buff button.
    /// </summary>
    private void SetDetailButton(bool active)
    {
        UIButton uIButton = GetControl<UIButton>(Components.Button_Recon_Detail);
        uIButton.enabled = active;

        UISprite uISprite = GetControl<UISprite>(Components.Sprite_Detail_Bg);
        uISprite.gray = !active;
    }

    private void SetBuffButton(bool active)
    {
        UIButton uIButton = GetControl<UIButton>(Components.Button_Recon_Buff);
        uIButton.enabled = active;

        UISprite uISprite = GetControl<UISprite>(Components.Sprite_Buff_Bg);
        uISprite.gray = !active;
    }

    private void SetReconUserInfo(MailContents_Recon contents)
    {
        MailTitle_Recon mailTitle_Recon = _title as MailTitle_Recon;
        JsonBattle.RECON_USER leader = contents.GetLeader();

        short guildFlag = 0;
        short guildSymbol = 0;
        Datas.GuildFlagData flagData = null;
        Datas.GuildFlagSymbolData symbolData = null;
        int nKeyGuildBuildKind = 0;
        Datas.GuildBuildingInfoData nameData = null;
        string buildingName = string.Empty;

        // An ID above zero means the report includes a leader record. Otherwise every shown value
        // comes from the title info in the else branch.
        if (leader.ID > 0)
        {
            _guildBuildingPos.x = leader.CellX;
            _guildBuildingPos.y = leader.CellY;

            // Shown as "x:y". For example, cell 120, 45 displays as "120:45".
            SetText(Components.Label_Coordinate_Recon, string.Format("{0}:{1}", leader.CellX, leader.CellY));

            if (mailTitle_Recon.titleInfo.BattleType == (int)DEFINE.BATTLE_TYPE.BATTLE_TYPE_GUILD_BUILDING)
            {
                nKeyGuildBuildKind = mailTitle_Recon.titleInfo.GuildBuildKind;
                nameData = Datas.GuildBuildingInfo.Find(nKeyGuildBuildKind);
                if (nameData != null)
                {
                    buildingName = NTextManager.Instance.GetText(nameData.Name);
                }

                // The label reads "[GuildName] BuildingName". If the building kind has no table
                // entry, buildingName stays empty and the label ends after the bracketed guild
                // name and a space.
                SetText(Components.Label_Target_Title, string.Format("[{0}] {1}", leader.GuildName, buildingName));
            }

            long supportShipCount = contents.GetSupportShipCount();
            long supportSquadronCount = contents.GetSupportSquadronCount();
            long supportArmyCount = contents.GetSupportArmyCount();

            string strShip = string.Empty;
            string strCombat = string.Empty;
            string strArmy = string.Empty;
            string strTime = string.Empty;
            // When there are no support ships, only the thousands-separated count is shown. When
            // there are some, they are appended inside an NGUI color tag that [-] closes. For
            // example, 1200 own ships and 300 support ships give the separated 1200 followed by a
            // colored "(+300)". Squadrons below follow the same pattern.
            if (supportShipCount == 0)
                strShip = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetShipCount(leader.ID)));
            else
                strShip = string.Format("{0} [FFD116](+{1})[-]", PublicUIMethod.ThousandSeparateString(contents.GetShipCount(leader.ID)), PublicUIMethod.ThousandSeparateString(supportShipCount));
            SetText(Components.Label_Ship, strShip);

            if (supportSquadronCount == 0)
                strCombat = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetSquadronCount(leader.ID)));
            else
                strCombat = string.Format("{0} [FFD116](+{1})[-]", PublicUIMethod.ThousandSeparateString(contents.GetSquadronCount(leader.ID)), PublicUIMethod.ThousandSeparateString(supportSquadronCount));
            SetText(Components.Label_Combat, strCombat);

            if (contents != null)
            {
                // An emblem ID that is missing from the flag table hides the sprite instead of
                // showing a stale image. The symbol lookup below works the same way.
                guildFlag = leader.GuildFlagID;
                flagData = Datas.GuildFlag.Find(guildFlag);
                if (flagData != null)
                {
                    SetActive(Components.Sprite_Guild_Flag, true);
                    SetSprite(Components.Sprite_Guild_Flag, flagData.SprName);
                }
                else
                {
                    SetActive(Components.Sprite_Guild_Flag, false);
                }

                guildSymbol = leader.GuildSymbolID;
                symbolData = Datas.GuildFlagSymbol.Find(guildSymbol);
                if (symbolData != null)
                {
                    SetActive(Components.Sprite_Guild_Symbol, true);
                    SetSprite(Components.Sprite_Guild_Symbol, symbolData.SprName);
                }
                else
                {
                    SetActive(Components.Sprite_Guild_Symbol, false);
                }
            }

            // The detail and buff views need the leader's recon data, so both buttons are enabled
            // only in this branch.
            SetDetailButton(true);
            SetBuffButton(true);
        }
        else
        {
            _guildBuildingPos.x = mailTitle_Recon.titleInfo.CellX;
            _guildBuildingPos.y = mailTitle_Recon.titleInfo.CellY;

            // The position is Vector2 floats, but whole numbers format without decimals. For
            // example, 120f and 45f print as "120:45", matching the leader branch.
            SetText(Components.Label_Coordinate_Recon, string.Format("{0}:{1}", _guildBuildingPos.x, _guildBuildingPos.y));

            if (mailTitle_Recon.titleInfo.BattleType == (int)DEFINE.BATTLE_TYPE.BATTLE_TYPE_GUILD_BUILDING)
            {
                nKeyGuildBuildKind = mailTitle_Recon.titleInfo.GuildBuildKind;
                nameData = Datas.GuildBuildingInfo.Find(nKeyGuildBuildKind);
                if (nameData != null)
                {
                    buildingName = NTextManager.Instance.GetText(nameData.Name);
                }

                SetText(Components.Label_Target_Title, string.Format("[{0}] {1}", mailTitle_Recon.titleInfo.GuildName, buildingName));
            }

            // Without a leader record there are no counts to read, so both labels show a literal
            // "0".
            SetText(Components.Label_Ship, "0");
            SetText(Components.Label_Combat, "0");

            // The title's flag and symbol IDs are cast to short to match the key type used in the
            // leader branch's lookups.
            guildFlag = (short)mailTitle_Recon.titleInfo.GuildFragID;
            flagData = Datas.GuildFlag.Find(guildFlag);
            if (flagData != null)
            {
                SetActive(Components.Sprite_Guild_Flag, true);
                SetSprite(Components.Sprite_Guild_Flag, flagData.SprName);
            }
            else
            {
                SetActive(Components.Sprite_Guild_Flag, false);
            }

            guildSymbol = (short)mailTitle_Recon.titleInfo.GuildSymbolID;
            symbolData = Datas.GuildFlagSymbol.Find(guildSymbol);
            if (symbolData != null)
            {
                SetActive(Components.Sprite_Guild_Symbol, true);
                SetSprite(Components.Sprite_Guild_Symbol, symbolData.SprName);
            }
            else
            {
                SetActive(Components.Sprite_Guild_Symbol, false);
            }

            SetDetailButton(false);
            SetBuffButton(false);
        }
    }

    private void Click_ReconShipDetail()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        MailContents_Recon mailContents_Recon = _contents as MailContents_Recon;
        MailTitle_Recon mailTitle_Recon = _title as MailTitle_Recon;

        Mail_BattleDetailDlg mail_BattleDetailDlg = UIFormManager.Instance.OpenUIForm<Mail_BattleDetailDlg>("Mail_BattleDetailDlg", "UI Root", true);
        // The Unity bool conversion is false when the form is null or destroyed, so the detail
        // setup runs only on a live dialog.
        if ((bool)mail_BattleDetailDlg)
        {
            // The second argument passes true into SetReconDetail; its meaning is defined by that
            // dialog.
            mail_BattleDetailDlg.SetReconDetail(mailContents_Recon, true);
        }
    }

    private void Click_ReconBuffDetail()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        MailContents_Recon mailContents_Recon = _contents as MailContents_Recon;

        // The buff dialog is fetched by the name "MailBattleDetailBuffNDlg_2" and opened directly
        // with the report's reconInfo.
        MailBattleDetailBuffNDlg mailBattleDetailBuffNDlg = UIFormManager.Instance.GetUIForm<MailBattleDetailBuffNDlg>("MailBattleDetailBuffNDlg_2", "UI Root");
        mailBattleDetailBuffNDlg.Open(mailContents_Recon.reconInfo, true);
    }

    private void Click_CoordinateRecon()
    {
        // MoveToTarget also closes the mail list. This dialog then closes itself, leaving the
        // field view showing the target cell.
        MoveToTarget(_guildBuildingPos);
        Close();
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void Click_Wastebasket()
    {
        // There are three cases. A mail with attachments asks whether to delete it or collect the
        // gift. A kept mail asks for delete confirmation. Any other mail is deleted at once.
        if (_title.hasAppendings)
        {
            string msg = NTextManager.Instance.GetText("UI_MAIL_DELETE_GIFT_CONFIRM_MESSAGE");
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                msg,
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"),
                new MessageBoxDlg.VoidDelegate(Send_Server_DeleteMail),
                NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"),
                delegate
                {
                    // Collecting sends the appending request and raises the flag that
                    // DeleteMailAfterAppending exposes. The mail itself is not deleted here.
                    Send_Server_GetMailAppendings();
                    _bDeleteMailAfterAppending = true;
                }, MessageBoxDlg.DlgTypeFlag.TwoButton);
        }
        else if (_title.IsKeep)
        {
            PopupDeleteBox();
        }
        else
        {
            Send_Server_DeleteMail();
        }
    }

    private void Click_Share()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Only BATTLE-category mails can be shared. Others return after the click sound plays.
        if (_title.category != DEFINE.GameDefine.eMAIL_CATEGORY.BATTLE)
            return;

        // A player without a guild gets a one-button box that opens the guild list instead of a
        // share prompt.
        if (false == NrTSingleton<User>.Instance.HasGuild())
        {
            string msg = NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_NOT_JOIN_GUILD");
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_TITLE"),
                msg, NTextManager.Instance.GetText("UI_GUILD_CHAT_JOIN_GUILD"),
                new MessageBoxDlg.VoidDelegate(Click_FindGuildList),
                null, null, MessageBoxDlg.DlgTypeFlag.OneButton);
        }
        else
        {
            string msg = NTextManager.Instance.GetText("UI_MAIL_SHARE_CONFIRM_MESSAGE");
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                msg, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                new MessageBoxDlg.VoidDelegate(SendChat_ShareMail),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.TwoButton);
        }
    }

    private void Click_Lock()
    {
        // The buttons flip at once, before the server answers. The builder reads _title.IsKeep,
        // which is not changed here, so the request asks for the opposite of the stored state and
        // matches the newly shown button.
        SetLockButton(!_title.IsKeep);

        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
        Func<object> func = delegate
        {
            return GS_MAIL_KEEP_SET_REQ.CreateGS_MAIL_KEEP_SET_REQ(fbb, _title.mailID, !_title.IsKeep);
        };
        // SendBytes receives the request and acknowledgement packet IDs plus a builder delegate
        // that creates the message body.
        NFlatBufferBuilder.SendBytes<GS_MAIL_KEEP_SET_REQ>(ePACKET_ID.GS_MAIL_KEEP_SET_REQ, ePACKET_ID.GS_MAIL_KEEP_SET_ACK, func, false);
    }

    private void Click_FindGuildList()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        PublicMethod.Find_GuildList();
    }


    /// <summary>
    /// Wraps this mail's ID in a one-element list and sends it with the category cast to byte. The
    /// dialog closes right after the request and does not wait for a reply.
    /// </summary>
    private void Send_Server_DeleteMail()
    {
        List<long> mailIDList = new List<long>();
        mailIDList.Add(_title.mailID);
        HttpMail.Instance.RequestMailDeleteGet((byte)_title.category, mailIDList);
        Close();
    }

    private void Send_Server_GetMailAppendings()
    {
        // Sends only when the title reports attachments. The builder packs this single mail ID
        // into the request's ID vector.
        if (_title.hasAppendings)
        {
            Func<object> func = () =>
            {
                long[] mailIDs = new long[1];
                mailIDs[0] = _title.mailID;
                VectorOffset mailIDVector = GS_MAIL_APPENDING_GET_REQ.CreateMailIDVector(NFlatBufferBuilder.FBB, mailIDs);
                return GS_MAIL_APPENDING_GET_REQ.CreateGS_MAIL_APPENDING_GET_REQ(NFlatBufferBuilder.FBB, mailIDVector);
            };
            NFlatBufferBuilder.SendBytes<GS_MAIL_APPENDING_GET_REQ>(ePACKET_ID.GS_MAIL_APPENDING_GET_REQ, ePACKET_ID.GS_MAIL_APPENDING_GET_ACK, func, false);
        }
    }

    private void SendChat_ShareMail()
    {
        // A guild ID of 0 means no guild, so nothing is sent. This repeats the HasGuild check from
        // Click_Share at the moment of confirmation.
        if (NrTSingleton<User>.Instance.GUILDID == 0)
        {
            return;
        }
        StringBuilder shareMailBuilder = new StringBuilder();

        long battleId = 0;
        MailTitle_Battle mailTitle_Battle = _title as MailTitle_Battle;
        if (mailTitle_Battle != null)
        {
            battleId = mailTitle_Battle.titleInfo.BattleID;
        }

        MailTitle_Recon mailTitle_Recon = _title as MailTitle_Recon;

        bool hasReply = false;

        // The fields are written as "mailID&category&mailType&battleId&". battleId stays 0 unless
        // the title is a MailTitle_Battle. For example, mail 5001 with category 3, type 7 and no
        // battle gives "5001&3&7&0&".
        shareMailBuilder.AppendFormat("{0}&", _title.mailID);
        shareMailBuilder.AppendFormat("{0}&", (int)_title.category);
        shareMailBuilder.AppendFormat("{0}&", (int)_title.mailType);
        shareMailBuilder.AppendFormat("{0}&", battleId);

        StringBuilder contentIndex = new StringBuilder();
        switch (_title.mailType)
        {
        case DEFINE.GameDefine.eMAIL_TYPE.MAIL_GUILD_BUILDING_RECON:
            if (mailTitle_Recon != null)
            {
                contentIndex.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
                // A lord name that begins with '@' is appended unchanged. Any other name is
                // combined with the guild name by MergeGuildAndLordName.
                if (mailTitle_Recon.titleInfo.LordName.IndexOf('@') == 0)
                {
                    contentIndex.Append(mailTitle_Recon.titleInfo.LordName);
                }
                else
                {
                    contentIndex.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(mailTitle_Recon.titleInfo.GuildName, mailTitle_Recon.titleInfo.LordName));
                }
            }
            break;
        }

        // hasReply is set only at its declaration, so the trailing field written below is "&0".
        // The full example becomes "5001&3&7&0&UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT&Name&0".
        int nIndexGuildBuilding = (hasReply) ? 1 : 0;
        shareMailBuilder.Append(contentIndex.ToString());
        shareMailBuilder.AppendFormat("&{0}", nIndexGuildBuilding);

        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
        Func<object> func = delegate
        {
            // The visible chat message is sent empty, and the share data travels in the param
            // vector under the SHARE_MAIL chat type.
            VectorOffset messageOffset = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(string.Empty));
            VectorOffset paramOffset = GS_CHAT_GUILD_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(shareMailBuilder.ToString()));

            return GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(fbb, (byte)DEFINE.GameDefine.eGUILD_CHAT.SHARE_MAIL, messageOffset, paramOffset);
        };
        NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, func, false);
    }

    private void PopupDeleteBox()
    {
        MessageBoxDlg messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        // The box opens only if the form is found. "Yes" deletes through Send_Server_DeleteMail,
        // and "No" has no callback.
        if (messageBox != null)
        {
            messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                NTextManager.Instance.GetText("UI_MAIL_CONFIRM_DELETE"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"),
                new MessageBoxDlg.VoidDelegate(Send_Server_DeleteMail),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"));
            messageBox.Open();
        }
    }

    private void MoveToTarget(Vector2 position)
    {
        // The 2D cell is mapped onto the ground plane: x stays x, y becomes z, and height is 0.
        // For example, (120, 45) becomes (120, 0, 45).
        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(position.x, 0f, position.y));
        UIFormManager.Instance.CloseUIForm<MailListDlg>("MailListDlg");
    }

    private void SetLockButton(bool isKeep)
    {
        // Exactly one of the two buttons is visible: Button_Lock when the mail is kept,
        // Button_Unlock otherwise.
        SetActive(Components.Button_Lock, isKeep);
        SetActive(Components.Button_Unlock, !isKeep);
    }
}
