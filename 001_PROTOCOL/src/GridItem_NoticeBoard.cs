/*
 * Shows one guild notice in a recycled grid row: title, relative time, writer, rank sprite,
 * contents and a new or read icon. Clicking the row opens the notice popup, marks it read and
 * refreshes the guild menu's new count. Members whose GuildMemberRank is 4 or more see a delete
 * button, which asks for confirmation before sending a delete request for the notice.
 */
using System;
using FlatBuffers;
using ValtaNix;
using NDream;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class GridItem_NoticeBoard_Info : InfinityGridItemInfo
{
    public GridItem_NoticeBoard_Info(GuildNotice notice)
    {
        Notice = notice;
        // Notice rows start without an extension.
        IsExtension = false;
    }
    public GuildNotice Notice { get; private set; }
}


public class GridItem_NoticeBoard : InfinityGridItem
{
    enum Components
    {
        Sprite_icon_GuildNotice_On,
        Sprite_icon_GuildNotice_Off,
        Label_List_Title,
        Label_List_Time,
        Label_List_Writer,
        Sprite_List_GuildGrade,
        GuildNotice_List,
        Label_Write,
        Label_NoticeContents,
        Button_Wastebasket,
    }

    /// <summary>
    /// Whether the notice is unread, from the guild's new-notice check; cleared when the row is
    /// opened.
    /// </summary>
    bool _isNew = false;
    GridItem_NoticeBoard_Info _info = null;

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.GuildNotice_List, new EventDelegate.Callback(OnClick_Extends));

        // The delete handler is bound only for rank 4 or higher; lower ranks get the button
        // hidden.
        if (NrTSingleton<User>.Instance.GuildMemberRank >= 4)
        {
            SetActive(Components.Button_Wastebasket, true);
            BindEvent<UIButton>(Components.Button_Wastebasket, new EventDelegate.Callback(OnClick_Wastebasket));
        }
        else
        {
            SetActive(Components.Button_Wastebasket, false);
        }
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_NoticeBoard_Info;
        // Without notice info the row is left as it was.
        if (_info == null) return;
        SetText(Components.Label_List_Title, _info.Notice.title);
        SetText(Components.Label_List_Time, PublicUIMethod.GetRelativeTimeString(_info.Notice.time));
        SetText(Components.Label_List_Writer, string.Format("[{0}]{1}", _info.Notice.guildName, _info.Notice.lordName));
        SetSprite(Components.Sprite_List_GuildGrade, _info.Notice.eRank.GetSpriteName(), false);

        SetText(Components.Label_Write, string.Format("[{0}]{1}", _info.Notice.guildName, _info.Notice.lordName));
        SetText(Components.Label_NoticeContents, _info.Notice.contents);

        // Read state comes from the guild by notice ID, so a reused row shows the state of the
        // notice it now holds.
        _isNew = NrTSingleton<GuildManager>.Instance.GetGuild().IsNewNotice(_info.Notice.noticeID);
        SetActive(Components.Sprite_icon_GuildNotice_On, _isNew);
        SetActive(Components.Sprite_icon_GuildNotice_Off, !_isNew);

        // Rank is checked again on each fill so the button follows the current rank.
        if (NrTSingleton<User>.Instance.GuildMemberRank < 4)
        {
            SetActive(Components.Button_Wastebasket, false);
        }
        else
        {
            SetActive(Components.Button_Wastebasket, true);
        }

    }

    void OnClick_Extends()
    {

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        var noticeInfo = UIFormManager.Instance.GetUIForm<Popup_GuildNotice>("Popup_GuildNotice");
        if (noticeInfo != null)
        {
            noticeInfo.InitPopUp(_info.Notice);
            noticeInfo.Open();
        }

        _isNew = false;
        // The notice is marked read in the guild before the menu count is refreshed, so the count
        // leaves it out.
        NrTSingleton<GuildManager>.Instance.GetGuild().ReadNoticePrefs(_info.Notice.noticeID);
        // The menu is refreshed only when it exists and is visible.
        if (null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
        {
            var guildMenuDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

            if (guildMenuDlg != null && guildMenuDlg.Visible)
                guildMenuDlg.SetNewNoticeCount(NrTSingleton<GuildManager>.Instance.GetGuild());
        }

        SetActive(Components.Sprite_icon_GuildNotice_On, _isNew);
        SetActive(Components.Sprite_icon_GuildNotice_Off, !_isNew);
    }

    void OnClick_Wastebasket()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg");
        if (dlg != null)
        {
            // Only the Yes button has a callback, so the request is sent only when the user
            // agrees; No just closes.
            dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_MESSAGE_DELETE"),
                       NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), new MessageBoxDlg.VoidDelegate(Send_Server_DeleteNotice),
                       NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null);
            dlg.Open();
        }
    }

    /// <summary>
    /// Sends a notice delete request with this row's notice ID, naming the request packet and its
    /// answer packet; the body is built by the lambda on the shared builder.
    /// </summary>
    void Send_Server_DeleteNotice()
    {
        var fbb = NFlatBufferBuilder.FBB;
        Func<object> fun = () =>
        {
            return GS_GUILD_NOTICE_BOARD_DEL_REQ.CreateGS_GUILD_NOTICE_BOARD_DEL_REQ(fbb, _info.Notice.noticeID);
        };

        NFlatBufferBuilder.SendBytes<GS_GUILD_NOTICE_BOARD_DEL_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_NOTICE_BOARD_DEL_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_NOTICE_BOARD_DEL_ACK, fun, false);
    }
}
