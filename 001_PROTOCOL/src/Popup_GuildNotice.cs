/*
 * Shows one guild notice in a popup and lets high-ranked members delete it. InitPopUp must store
 * the notice before Open, which copies its title, author, grade sprite, portrait and contents into
 * the bound controls. The delete button is shown and wired only when the user's guild rank is 4 or
 * more. Pressing it opens a confirmation box whose yes-callback sends a FlatBuffers delete request
 * with the notice's ID.
 */
using UnityEngine;
using ValtaNix;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;

class Popup_GuildNotice : UIForm
{
    enum Components
    {
        Back_Collider,
        Button_x,
        Label_List_Title,
        Label_Write,
        Sprite_Write_GuildGrade,
        Sprite_Write_Pic,
        Label_NoticeContents,
        Button_Wastebasket //삭제버튼
    }

    /// <summary>
    /// Set only by InitPopUp. Open and Send_Server_DeleteNotice read it without a null check, so it
    /// must be set before either runs.
    /// </summary>
    private GuildNotice guildNoticeInfo;

    public Popup_GuildNotice() { }


    public void InitPopUp(GuildNotice info)
    {
        guildNoticeInfo = info;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        if (NrTSingleton<User>.Instance.GuildMemberRank >= 4) //대표나 부대표 (실제 길드관련 버턴이진 않지만 여기서 활성화)
        {
            SetActive(Components.Button_Wastebasket, true);
            BindEvent<UIButton>(Components.Button_Wastebasket, OnClick_Wastebasket);
        }
        else
        {
            // Lower ranks get the button hidden and never bound, so they have no delete path.
            SetActive(Components.Button_Wastebasket, false);
        }

        BindEvent<UIButton>(Components.Button_x, OnClick_Exit);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

  
    public override void Open()
    {
        base.Open();
        SetText(Components.Label_List_Title, guildNoticeInfo.title);
        // Guild name in brackets, then the author, e.g. guild "Alpha" and lord "Lord" give
        // "[Alpha]Lord".
        SetText(Components.Label_Write, string.Format("[{0}]{1}",guildNoticeInfo.guildName, guildNoticeInfo.lordName));
        SetSprite(Components.Sprite_Write_GuildGrade, guildNoticeInfo.eRank.GetSpriteName());
        SetSprite(Components.Sprite_Write_Pic, UserProfile.Common.GetSmallImageName2(guildNoticeInfo.lordImgID));
        SetText(Components.Label_NoticeContents, guildNoticeInfo.contents);
    }

    private void OnClick_EmptySpace()
    {
        // Unlike the x button, tapping the background closes with no click sound.
        Close();
    }

    private void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<Popup_GuildNotice>("Popup_GuildNotice");      
    }

    private void OnClick_Wastebasket()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        MessageBoxDlg msgbox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        // If the message box form is not obtained, the press does nothing.
        if (null != msgbox)
        {
            //메세지 표시를 위한 정보 . 
            msgbox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_MESSAGE_DELETE"),
                                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Send_Server_DeleteNotice,
                                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.None);
            msgbox.Open();
        }
    }  
    private void Send_Server_DeleteNotice()
    {
        var fbb = NFlatBufferBuilder.FBB;
        // The lambda builds the request on the shared builder and reads noticeID when it runs. The
        // DEL_ACK ID is passed alongside the request ID.
        NFlatBufferBuilder.SendBytes<GS_GUILD_NOTICE_BOARD_DEL_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_NOTICE_BOARD_DEL_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_NOTICE_BOARD_DEL_ACK,
            () => GS_GUILD_NOTICE_BOARD_DEL_REQ.CreateGS_GUILD_NOTICE_BOARD_DEL_REQ(fbb, guildNoticeInfo.noticeID));
    }
}
