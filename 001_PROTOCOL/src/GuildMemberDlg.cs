/*
 * Shows one guild member's card and turns the viewer's guild rank into the set of actions offered
 * for that person: rank changes, approving or rejecting an applicant, kicking out, chat, fleet
 * support, lord info and master buff. One of the SetData overloads fills the public fields, and
 * Open then reads them together with the signed-in User and GuildManager. Open builds a
 * ButtonSetFlag mask and hides, grays or disables each button from it. The click handlers check
 * their own conditions again, then send FlatBuffers requests through NFlatBufferBuilder.SendBytes
 * or open other forms. SetData has to run before Open, because Open depends on _uid, _memberrank,
 * _profilePath and _imgNo.
 */
using DEFINE;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using System;
using UnityEngine;

/// <summary>
/// Dialog for a single guild member or applicant. Its fields are a snapshot written by SetData, so
/// they can fall behind GuildManager until SetData is called again.
/// </summary>
public class GuildMemberDlg : UIForm
{
    /// <summary>
    /// Control identifiers. BindControl registers them, and GetControl, GetGameObject, SetSprite
    /// and BindEvent look them up by value.
    /// </summary>
    public enum Components
    {
        Sprite_Back,
        Label_GuildRank,
        Label_GuildMemberName,
        Sprite_Flag,
        Sprite_Rank_01,
        Button_Invitation,
        Sprite_Invitation,
        Button_LordInfo,
        Sprite_LordInfo,
        Button_Chat,
        Sprite_Chat,
        Button_Volunteer,
        Sprite_Volunteer,
        Button_RankUp,
        Button_Approve,
        Button_RankDown,
        Button_Rejection,
        Button_GuildOut,
        Sprite_GuildOut,
        Button_Lord_Change,
        Sprite_Lord_Change,
        Back_Collider,
        Button_MasterBuff,
        Sprite_MasterBuff
    }

    private enum ButtonPos
    {
        Right_1,
        Right_2,
        Right_3,
        Right_4,
        Left_1,
        Left_2,
        Left_3,
        Left_4
    }

    /// <summary>
    /// One bit per action so Open can add permissions one branch at a time and test them afterwards
    /// with CompareFlag.
    /// </summary>
    [Flags]
    private enum ButtonSetFlag
    {
        None = 0x0,
        Invitation = 0x1,
        LordInfo = 0x2,
        Chat = 0x4,
        Support = 0x8,
        Volunteer = 0x10,
        RankUp = 0x20,
        Approve = 0x40,
        RankDown = 0x80,
        Rejection = 0x100,
        GuildOut = 0x200,
        LordChange = 0x400,
        MasterBuffSupoort = 0x800
    }

    /// <summary>
    /// Rank of the member being shown. The handlers compare it with User.GuildMemberRank, and the
    /// code handles 5 as the top rank: a rank-up to 5 needs confirmation, and the master-change
    /// request asks for 5.
    /// </summary>
    public byte _memberrank;

    public string _guildNickName;

    public string _charname;

    /// <summary>
    /// Last login time of the member. Click_LordChange turns it into elapsed days.
    /// </summary>
    public long _loginDate;

    public short _level;

    public long _uid;

    /// <summary>
    /// Cell coordinates of the member. Click_Volunteer moves the field camera here and passes them
    /// to FleetSupportDlg as shorts.
    /// </summary>
    public int _cellX;

    public int _cellY;

    public int _imgNo;

    /// <summary>
    /// Starts empty so SetProfileUI has a string to pass even when only the six-argument SetData
    /// overload was called, since that overload does not set this field.
    /// </summary>
    public string _profilePath = string.Empty;

    /// <summary>
    /// Translucent light gray (about 208/255 per channel, alpha about 70/255). SetSpriteColor uses
    /// it to tint the rank icon of a rank-0 member.
    /// </summary>
    private Color grayColor = new Color(0.8156863f, 0.8156863f, 0.8156863f, 0.27450982f);

    public GuildMemberDlg()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        // Binds every Components value so the GetControl and GetGameObject calls in Open and
        // SetData can find their widgets.
        this.BindControl<GuildMemberDlg.Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // Each button is wired to its handler. Back_Collider goes to OnClick, which closes the
        // dialog.
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_Invitation, new EventDelegate.Callback(this.Click_Invitation));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_LordInfo, new EventDelegate.Callback(this.Click_LordInfo));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_Chat, new EventDelegate.Callback(this.Click_Chat));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_Volunteer, new EventDelegate.Callback(this.Click_Volunteer));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_RankUp, new EventDelegate.Callback(this.Click_RankUp));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_Approve, new EventDelegate.Callback(this.Click_Approve));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_RankDown, new EventDelegate.Callback(this.Click_RankDown));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_Rejection, new EventDelegate.Callback(this.Click_Rejection));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_GuildOut, new EventDelegate.Callback(this.Click_GuildOUt));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_Lord_Change, new EventDelegate.Callback(this.Click_LordChange));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Back_Collider, new EventDelegate.Callback(this.OnClick));
        base.BindEvent<UIButton>(GuildMemberDlg.Components.Button_MasterBuff, new EventDelegate.Callback(this.Click_MasterBuff));
    }

    public override void Open()
    {
        // When the previous form is still open, the open tween is skipped. The flag is set before
        // base.Open so the base class sees it.
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            this.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
        }
        base.Open();
        // Permissions start empty and are OR-ed in below. Any flag that no branch sets leaves its
        // button hidden or grayed.
        GuildMemberDlg.ButtonSetFlag buttonSetFlag = GuildMemberDlg.ButtonSetFlag.None;
        // Viewing your own card colors the name gold and enables only lord info, so you cannot act
        // on yourself.
        if (this._uid == NrTSingleton<User>.Instance.UID)
        {
            UILabel memberNameLabel = base.GetControl<UILabel>(GuildMemberDlg.Components.Label_GuildMemberName);
            memberNameLabel.color = new Color(1f, 0.82f, 0.086f);
            buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.LordInfo;
        }
        else
        {
            // Any other person gets lord info and master buff, whatever their guild status.
            buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.LordInfo;
            buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.MasterBuffSupoort;
            // Members of the viewer's own guild get invitation (except rank 5), support, volunteer
            // and chat. Rank actions then depend on how the viewer's rank compares with theirs.
            if (NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(this._uid) != null)
            {
                if (this._memberrank != 5)
                {
                    buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.Invitation;
                }
                buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.Support;
                buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.Volunteer;
                buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.Chat;
                if (NrTSingleton<User>.Instance.GuildMemberRank >= 3)
                {
                    // Rank-up needs a gap of at least two ranks. Example: viewer 4, target 2 gives
                    // 3 > 2, so it is offered; target 3 gives 3 > 3, false, so it is not.
                    if (NrTSingleton<User>.Instance.GuildMemberRank - 1 > (int)this._memberrank)
                    {
                        buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.RankUp;
                    }
                    // Rank-down needs the viewer to outrank the target and the target to be above
                    // 1. Example: viewer 4, target 2 is offered; target 1 is not.
                    if (NrTSingleton<User>.Instance.GuildMemberRank > (int)this._memberrank && (int)this._memberrank > 1)
                    {
                        buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.RankDown;
                    }
                    // Exception to the two-rank gap: rank 5 may promote a rank-4 member.
                    // Click_RankUp asks for confirmation before handing over rank 5.
                    if (NrTSingleton<User>.Instance.GuildMemberRank == 5 && (int)this._memberrank == 4)
                    {
                        buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.RankUp;
                    }
                }
                // Kicking out needs rank 4 or higher and a strictly higher rank than the target.
                // Example: viewer 4 can kick rank 3 but not another rank 4.
                if (NrTSingleton<User>.Instance.GuildMemberRank >= 4 && NrTSingleton<User>.Instance.GuildMemberRank > (int)this._memberrank)
                {
                    buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.GuildOut;
                }
            }
            else if (NrTSingleton<GuildManager>.Instance.GetApplicantInfoFromPersonID(this._uid) != null)
            {
                if (NrTSingleton<User>.Instance.GuildMemberRank >= 4)
                {
                    buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.Approve;
                    buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.Rejection;
                    buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.Chat;
                }
            }
            else
            {
                buttonSetFlag |= GuildMemberDlg.ButtonSetFlag.Chat;
            }
        }
        // Starts loading the profile bust image. It finishes in a callback, possibly after Open
        // has returned.
        this.SetProfileUI(this._profilePath, this._imgNo);
        // Rank and applicant actions are shown or hidden outright, while the shared action buttons
        // below stay visible and are only grayed.
        this.GetGameObject(GuildMemberDlg.Components.Button_RankUp).SetActive(this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.RankUp));
        this.GetGameObject(GuildMemberDlg.Components.Button_RankDown).SetActive(this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.RankDown));
        this.GetGameObject(GuildMemberDlg.Components.Button_Approve).SetActive(this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.Approve));
        this.GetGameObject(GuildMemberDlg.Components.Button_Rejection).SetActive(this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.Rejection));
        UISprite invitationButton = base.GetControl<UISprite>(GuildMemberDlg.Components.Button_Invitation);
        invitationButton.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.Invitation);
        UISprite invitationSprite = base.GetControl<UISprite>(GuildMemberDlg.Components.Sprite_Invitation);
        invitationSprite.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.Invitation);
        UISprite lordInfoButton = base.GetControl<UISprite>(GuildMemberDlg.Components.Button_LordInfo);
        lordInfoButton.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.LordInfo);
        UISprite lordInfoSprite = base.GetControl<UISprite>(GuildMemberDlg.Components.Sprite_LordInfo);
        lordInfoSprite.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.LordInfo);
        UISprite chatButton = base.GetControl<UISprite>(GuildMemberDlg.Components.Button_Chat);
        chatButton.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.Chat);
        UISprite chatSprite = base.GetControl<UISprite>(GuildMemberDlg.Components.Sprite_Chat);
        chatSprite.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.Chat);
        UISprite volunteerButton = base.GetControl<UISprite>(GuildMemberDlg.Components.Button_Volunteer);
        volunteerButton.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.Volunteer);
        UISprite volunteerSprite = base.GetControl<UISprite>(GuildMemberDlg.Components.Sprite_Volunteer);
        volunteerSprite.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.Volunteer);
        this.GetGameObject(GuildMemberDlg.Components.Button_Lord_Change).SetActive(this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.LordChange));
        UISprite guildOutButton = base.GetControl<UISprite>(GuildMemberDlg.Components.Button_GuildOut);
        guildOutButton.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.GuildOut);
        UISprite guildOutSprite = base.GetControl<UISprite>(GuildMemberDlg.Components.Sprite_GuildOut);
        guildOutSprite.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.GuildOut);
        // The master buff button is disabled as a UIButton and also grayed on both its sprites, so
        // it looks and behaves inactive together.
        UIButton masterBuffButton = base.GetControl<UIButton>(GuildMemberDlg.Components.Button_MasterBuff);
        masterBuffButton.enabled = this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.MasterBuffSupoort);
        UISprite masterBuffButtonSprite = base.GetControl<UISprite>(GuildMemberDlg.Components.Button_MasterBuff);
        masterBuffButtonSprite.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.MasterBuffSupoort);
        UISprite masterBuffSprite = base.GetControl<UISprite>(GuildMemberDlg.Components.Sprite_MasterBuff);
        masterBuffSprite.gray = !this.CompareFlag(buttonSetFlag, GuildMemberDlg.ButtonSetFlag.MasterBuffSupoort);
    }

    /// <summary>
    /// Requests the other player's profile image from path and id. The callback replaces
    /// Sprite_Back with the bust image only when the returned imageID is non-zero, so an id of 0
    /// leaves the current sprite as it is.
    /// </summary>
    private void SetProfileUI(string path, int lordID)
    {
        UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
        UserProfile.ProfileImage pickProfileImage = new UserProfile.ProfileImage(path, lordID, null);
        profileImageManager.GetOtherProfileImage(pickProfileImage, delegate(UserProfile.ProfileImage profile)
        {
            if (profile.imageID != 0)
            {
                this.SetSprite(GuildMemberDlg.Components.Sprite_Back, UserProfile.Common.GetBustImageName(profile.imageID));
            }
        });
    }

    public override void Close()
    {
        // Mirrors Open: with the previous form still open, closing skips the tween.
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            this.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
        }
        base.Close();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    /// <summary>
    /// Fills the snapshot from a GuildMember record, including cell position and profile path, then
    /// updates the rank icon and name label.
    /// </summary>
    public void SetData(GuildMember guildMemberData, string guildNickName)
    {
        this._guildNickName = guildNickName;
        this._memberrank = (byte)guildMemberData.GetRank();
        this._charname = guildMemberData.GetCharName();
        this._level = guildMemberData.GetLevel();
        this._uid = guildMemberData.GetPersonID();
        this._loginDate = guildMemberData.GetLoginDate();
        this._cellX = guildMemberData.CellX;
        this._cellY = guildMemberData.CellY;
        this._imgNo = guildMemberData.GetFaceCharKind();
        this._profilePath = guildMemberData.m_profilePath;
        this.SetSprite(GuildMemberDlg.Components.Sprite_Rank_01, guildMemberData.GetRank().GetSpriteName());
        // Rank 0 shows a translucent gray rank icon. Every other rank resets it to white, because
        // the same widget may have been tinted by an earlier SetData call.
        if (guildMemberData.GetRank() == 0)
        {
            this.SetSpriteColor(GuildMemberDlg.Components.Sprite_Rank_01, true);
        }
        else
        {
            this.SetSpriteColor(GuildMemberDlg.Components.Sprite_Rank_01, false);
        }
        this.GetControl<UILabel>(GuildMemberDlg.Components.Label_GuildMemberName).text = this._charname;
    }

    /// <summary>
    /// Same as the GuildMember overload but from raw values. Short cells widen to int, and
    /// InIsleLevel is cast to short, so values outside the short range wrap.
    /// </summary>
    public void SetData(long InUID, string guildNickName, string InLordName, byte InMemberRank, int InIsleLevel, long InLoginTime, short InCellX, short InCellY, short InLordImagIdx, string profilePath)
    {
        this._guildNickName = guildNickName;
        this._memberrank = InMemberRank;
        this._charname = InLordName;
        this._level = (short)InIsleLevel;
        this._uid = InUID;
        this._loginDate = InLoginTime;
        this._cellX = InCellX;
        this._cellY = InCellY;
        this._imgNo = InLordImagIdx;
        this._profilePath = profilePath;
        this.SetSprite(GuildMemberDlg.Components.Sprite_Rank_01, ExtensionMethods.GetSpriteName((GuildDefine.eGUILD_MEMBER_RANK)InMemberRank));
        if (InMemberRank == 0)
        {
            this.SetSpriteColor(GuildMemberDlg.Components.Sprite_Rank_01, true);
        }
        else
        {
            this.SetSpriteColor(GuildMemberDlg.Components.Sprite_Rank_01, false);
        }
        this.GetControl<UILabel>(GuildMemberDlg.Components.Label_GuildMemberName).text = this._charname;
    }

    /// <summary>
    /// Shorter overload with no guild nickname, cell or profile path. Those fields keep whatever an
    /// earlier call or their initializers left.
    /// </summary>
    public void SetData(byte memberrank, string charname, long uid, short level, long loginDate, int imgNo)
    {
        this._memberrank = memberrank;
        this._charname = charname;
        this._level = level;
        this._uid = uid;
        this._loginDate = loginDate;
        this._imgNo = imgNo;
        this.SetSprite(GuildMemberDlg.Components.Sprite_Rank_01, ExtensionMethods.GetSpriteName((GuildDefine.eGUILD_MEMBER_RANK)memberrank));
        if (memberrank == 0)
        {
            this.SetSpriteColor(GuildMemberDlg.Components.Sprite_Rank_01, true);
        }
        else
        {
            this.SetSpriteColor(GuildMemberDlg.Components.Sprite_Rank_01, false);
        }
        this.GetControl<UILabel>(GuildMemberDlg.Components.Label_GuildMemberName).text = this._charname;
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        this.Close();
    }

    /// <summary>
    /// Validates the promotion on the client before sending. The order of checks matters: the
    /// viewer must be at least rank 3, must outrank the target, and the new rank must not pass 5.
    /// </summary>
    private void Click_RankUp()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        if (NrTSingleton<User>.Instance.GuildMemberRank < 3)
        {
            MessageBoxDlg adminErrorBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            adminErrorBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_CHANGE_MEMBER_RANK_BY_ADMIN"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
            return;
        }
        if (NrTSingleton<User>.Instance.GuildMemberRank <= (int)this._memberrank)
        {
            MessageBoxDlg sameRankBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            sameRankBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_CHANGE_MEMBER_RANK_BY_SAME_RANK"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
            return;
        }
        // Example: target 3 gives tRank 4, which is sent straight away; target 4 gives tRank 5,
        // which opens the confirmation instead.
        byte tRank = (byte)(this._memberrank + 1);
        if (tRank > 5)
        {
            MessageBoxDlg maxRankBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            maxRankBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_CHANGE_MEMBER_RANK_BY_MAXIMUM"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
            return;
        }
        // Promotion to rank 5 waits for confirmation in a message box whose confirm button calls
        // ChangeMaster.
        if (tRank == 5)
        {
            MessageBoxDlg masterConfirmBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            masterConfirmBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CHANGE_GUILDMASTER_CONFIRM_MESSAGE"), this._charname), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), new MessageBoxDlg.VoidDelegate(this.ChangeMaster), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.None, null);
            masterConfirmBox.Open();
            return;
        }
        // The builder delegate writes guild id, target id, current rank and new rank into the
        // shared builder and is handed to SendBytes with the request and expected ack ids.
        Func<object> action = delegate
        {
            return GS_GUILD_MEMBER_RANK_CHANGE_REQ.CreateGS_GUILD_MEMBER_RANK_CHANGE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, this._uid, this._memberrank, tRank);
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_RANK_CHANGE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_ACK, action, false);
    }

    /// <summary>
    /// Confirm callback of the rank-5 prompt. It recomputes tRank from _memberrank when confirmed
    /// and sends the same rank-change request as Click_RankUp.
    /// </summary>
    private void ChangeMaster()
    {
        byte tRank = (byte)(this._memberrank + 1);
        Func<object> action = delegate
        {
            return GS_GUILD_MEMBER_RANK_CHANGE_REQ.CreateGS_GUILD_MEMBER_RANK_CHANGE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, this._uid, this._memberrank, tRank);
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_RANK_CHANGE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_ACK, action, false);
    }

    /// <summary>
    /// Same checks as Click_RankUp, but it lowers the rank by one.
    /// </summary>
    private void Click_RankDown()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        if (NrTSingleton<User>.Instance.GuildMemberRank < 3)
        {
            MessageBoxDlg adminErrorBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            adminErrorBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_CHANGE_MEMBER_RANK_BY_ADMIN"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
            return;
        }
        if (NrTSingleton<User>.Instance.GuildMemberRank <= (int)this._memberrank)
        {
            MessageBoxDlg sameRankBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            sameRankBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_CHANGE_MEMBER_RANK_BY_SAME_RANK"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
            return;
        }
        // Example: target 2 gives tRank 1, which is sent; target 1 gives tRank 0, which fails the
        // minimum check and shows ERROR_GUILD_CHANGE_MEMBER_RANK_BY_MINIMUM.
        byte tRank = (byte)(this._memberrank - 1);
        if (tRank < 1)
        {
            MessageBoxDlg minRankBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            minRankBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_CHANGE_MEMBER_RANK_BY_MINIMUM"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
            return;
        }
        Func<object> action = delegate
        {
            return GS_GUILD_MEMBER_RANK_CHANGE_REQ.CreateGS_GUILD_MEMBER_RANK_CHANGE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, this._uid, this._memberrank, tRank);
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_RANK_CHANGE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_ACK, action, false);
    }

    private void OnClick()
    {
        this.Click_Exit();
    }

    /// <summary>
    /// Asks MasterLvDlg to fetch the master list for this member. Whatever else happens is up to
    /// that class.
    /// </summary>
    private void Click_MasterBuff()
    {
        MasterLvDlg.Send_Server_Master_List_Get(this._uid);
    }

    /// <summary>
    /// Rejects chatting with yourself. Otherwise it opens the chat window on the whisper category
    /// for this member and sets the partner's guild nickname and name.
    /// </summary>
    private void Click_Chat()
    {
        if (this._uid == NrTSingleton<User>.Instance.UID)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ERROR_USERDETAIL_COMMON"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        ChatSystemDlg chatDlg = UIFormManager.Instance.OpenUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root", true);
        if (chatDlg != null)
        {
            chatDlg.ChangePage(GameDefine.eCHAT_CATEGORY.THEWHISPER, this._uid);
            chatDlg.SetPersonalChat(this._uid, this._guildNickName, this._charname);
        }
    }

    /// <summary>
    /// Sends your own fleet to support this member. It refuses yourself and anyone outside your
    /// guild, and stops if MessageBoxDlg.Check_CreateFleet returns false.
    /// </summary>
    private void Click_Volunteer()
    {
        if (this._uid == NrTSingleton<User>.Instance.UID)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ERROR_USERDETAIL_COMMON"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        if (NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(this._uid) == null)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ALERT_OTHER_GUILD_MEMBER"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        if (!MessageBoxDlg.Check_CreateFleet())
        {
            return;
        }
        // Closes the guild menu and member list before moving, so those forms do not stay over the
        // field view.
        UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
        UIFormManager.Instance.CloseUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
        // Moves the field view to the member's cell, with the y coordinate used as z, and clears
        // the current field object.
        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3((float)this._cellX, 0f, (float)this._cellY));
        FieldObject.CurFieldObject = null;
        // The support dialog is not opened here. It is stored on FieldStage._FuncOnInitComplete
        // and reads this dialog's _uid and cells when it runs, targeting the member's isle.
        FieldStage._FuncOnInitComplete = delegate
        {
            FleetSupportDlg fleetSupportDlg = UIFormManager.Instance.GetUIForm<FleetSupportDlg>("FleetSupportDlg", "UI Root");
            if (null != fleetSupportDlg)
            {
                fleetSupportDlg.TargetUID = this._uid;
                fleetSupportDlg.TargetCellX = (short)this._cellX;
                fleetSupportDlg.TargetCellY = (short)this._cellY;
                fleetSupportDlg.TargetFieldType = GameLogic.Field.FieldType.ISLE;
                fleetSupportDlg.Open();
            }
        };
        this.Close();
    }

    private void Click_Suppport()
    {
        if (this._uid == NrTSingleton<User>.Instance.UID)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ERROR_USERDETAIL_COMMON"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        if (NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(this._uid) == null)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ALERT_OTHER_GUILD_MEMBER"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        alarmDlg.Add(ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET"), "Round_Alarm", "Atlas_Common", false);
    }

    /// <summary>
    /// Requests the lord details for _uid. Unlike the other buttons there is no self or membership
    /// check, matching Open, which enables lord info for everyone.
    /// </summary>
    private void Click_LordInfo()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        Func<object> func = () => GS_LORD_GET_REQ.CreateGS_LORD_GET_REQ(NFlatBufferBuilder.FBB, this._uid);
        NFlatBufferBuilder.SendBytes<GS_LORD_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_GET_ACK, func, true);
    }

    private void Click_Invitation()
    {
        if (this._uid == NrTSingleton<User>.Instance.UID)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ERROR_USERDETAIL_COMMON"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        if (NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(this._uid) == null)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ALERT_OTHER_GUILD_MEMBER"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }

    /// <summary>
    /// Accepts the applicant. The join request carries the name as a FlatBuffers byte vector, the
    /// level, and 1 in the field where Click_Rejection sends 0. The dialog closes right after
    /// sending.
    /// </summary>
    private void Click_Approve()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        Func<object> action = delegate
        {
            VectorOffset newMemberVector = GS_GUILD_MEMBER_JOIN_REQ.CreateNameNewMemberVector(NFlatBufferBuilder.FBB, TKString.StringBytes(this._charname));
            return GS_GUILD_MEMBER_JOIN_REQ.CreateGS_GUILD_MEMBER_JOIN_REQ(NFlatBufferBuilder.FBB, this._uid, newMemberVector, this._level, 1, 0);
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_JOIN_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_JOIN_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_JOIN_ACK, action, false);
        this.Close();
    }

    /// <summary>
    /// Rejects the applicant with the same join request as Click_Approve, but with 0 in place of 1.
    /// It first checks that the person is still listed as an applicant.
    /// </summary>
    private void Click_Rejection()
    {
        if (this._uid == NrTSingleton<User>.Instance.UID)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ERROR_USERDETAIL_COMMON"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        if (NrTSingleton<GuildManager>.Instance.GetApplicantInfoFromPersonID(this._uid) == null)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ALERT_OTHER_GUILD_MEMBER"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        Func<object> action = delegate
        {
            VectorOffset newMemberVector = GS_GUILD_MEMBER_JOIN_REQ.CreateNameNewMemberVector(NFlatBufferBuilder.FBB, TKString.StringBytes(this._charname));
            return GS_GUILD_MEMBER_JOIN_REQ.CreateGS_GUILD_MEMBER_JOIN_REQ(NFlatBufferBuilder.FBB, this._uid, newMemberVector, this._level, 0, 0);
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_JOIN_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_JOIN_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_JOIN_ACK, action, false);
        this.Close();
    }

    /// <summary>
    /// Before the kick prompt it repeats Open's kick-out rule (rank 4 or higher and strictly above
    /// the target). When the rank rule fails it returns without any message.
    /// </summary>
    private void Click_GuildOUt()
    {
        if (this._uid == NrTSingleton<User>.Instance.UID)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ERROR_USERDETAIL_COMMON"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        if (NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(this._uid) == null)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ALERT_OTHER_GUILD_MEMBER"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        if (NrTSingleton<User>.Instance.GuildMemberRank < 4)
        {
            return;
        }
        if (NrTSingleton<User>.Instance.GuildMemberRank <= (int)this._memberrank)
        {
            return;
        }
        MessageBoxDlg messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        // The kick is sent only from the confirm button's KickOff callback, with the member's name
        // in the prompt text.
        messageBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_KICKOFF_CONFIRM"), this._charname), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), new MessageBoxDlg.VoidDelegate(this.KickOff), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.None, null);
        messageBox.Open();
    }

    /// <summary>
    /// Sends the kick-out request with guild id, your own UID as the one performing the kick, and
    /// the target's id.
    /// </summary>
    private void KickOff()
    {
        Func<object> action = () => GS_GUILD_MEMBER_OUT_REQ.CreateGS_GUILD_MEMBER_OUT_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, NrTSingleton<User>.Instance.UID, this._uid);
        NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_OUT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_OUT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_OUT_ACK, action, false);
    }

    /// <summary>
    /// Requests to take over the master role. Only a rank-4 viewer may send it, and only when the
    /// member's last login is at least three days old.
    /// </summary>
    private void Click_LordChange()
    {
        if (NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(this._uid) == null)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ALERT_OTHER_GUILD_MEMBER"), new object[0]), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
            return;
        }
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        if (NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(this._uid) == null)
        {
            return;
        }
        if (NrTSingleton<User>.Instance.GuildMemberRank == 4)
        {
            // Abs makes the sign of overUTCSeconds irrelevant. Example: a login four days ago
            // makes GetDayFromSec return at least 3, so the request is sent; a login one day ago
            // sends nothing and shows no message.
            int sec = Math.Abs((int)PublicMethod.overUTCSeconds(this._loginDate));
            int dayFromSec = PublicMethod.GetDayFromSec(sec);
            if (dayFromSec >= 3)
            {
                Func<object> action = delegate
                {
                    // The master-change request carries the guild id, the member's id, your UID,
                    // your current rank, and 5 as the rank being requested.
                    return GS_GUILD_MEMBER_MASTER_CHANGE_REQ.CreateGS_GUILD_MEMBER_MASTER_CHANGE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildID(), this._uid, NrTSingleton<User>.Instance.UID, NrTSingleton<User>.Instance.GuildMemberRank, 5);
                };
                NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_MASTER_CHANGE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_MASTER_CHANGE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_MASTER_CHANGE_ACK, action, true);
            }
        }
        else
        {
            // A viewer whose rank is not 4 gets the ERROR_GUILD_CHANGE_LEADER_BY_RANK message
            // instead.
            MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            messageBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_CHANGE_LEADER_BY_RANK"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
            messageBox.Open();
        }
    }

    /// <summary>
    /// True when org and compare share any bit. With a single-bit compare, as in every call here,
    /// that means the flag is set.
    /// </summary>
    private bool CompareFlag(GuildMemberDlg.ButtonSetFlag org, GuildMemberDlg.ButtonSetFlag compare)
    {
        return (org & compare) != GuildMemberDlg.ButtonSetFlag.None;
    }

    /// <summary>
    /// Tints a sprite with the translucent gray or resets it to white. If the control is not bound
    /// it does nothing.
    /// </summary>
    private void SetSpriteColor(GuildMemberDlg.Components comp, bool bGray)
    {
        UISprite control = base.GetControl<UISprite>(comp);
        if (null == control)
        {
            return;
        }
        if (bGray)
        {
            control.color = this.grayColor;
        }
        else
        {
            control.color = Color.white;
        }
    }
}
