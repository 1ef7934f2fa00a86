/*
 * Compares two accounts side by side. Slot 1 always shows the currently logged-in lord. Slot 2
 * shows the account described by a GS_CHECK_USER_INFO_ACK, or only the account id and a no-data
 * message when the ack is null. SetUserInfo stores the user key and a no-data flag.
 * OnClick_Connect2 relies on both and passes the key to click_game_sn with the eRelogin mapping.
 */
using FlatBuffers;
using Dradevo;
using LitJson;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using ScrollGrid;
using System;
using UnityEngine;
using UserProfile;
using Common = UserProfile.Common;

public class AccountLinkDlg : UIForm
{
    public enum Components
    {
        Button_Exit,
        Label_Message,
        Label_Name1,
        Button_Connect1,
        Sprite_Lord1,
        Label_CastleLv1,
        Label_LoginTime1,
        Label_Server1,
        Label_Name2,
        Button_Connect2,
        Sprite_Lord2,
        Label_CastleLv2,
        Label_LoginTime2,
        Label_Server2,
        IngameAccount_Have,
        Label_AccountMail,
    }


    public enum _account_mapping
    {
        eOverwrite,
        eRelogin,
    }

    /// <summary>
    /// Set by SetUserInfo and forwarded unchanged by OnClick_Connect2.
    /// </summary>
    private string _reqUserKey;
    /// <summary>
    /// True when SetUserInfo received a null ack. Connect2 then stays disabled, and its handler
    /// also returns early.
    /// </summary>
    private bool _notFoundGameData;

    public AccountLinkDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<AccountLinkDlg.Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        base.BindEvent<UIButton>(Components.Button_Connect1, new EventDelegate.Callback(this.OnClick_Connect1));
        base.BindEvent<UIButton>(Components.Button_Connect2, new EventDelegate.Callback(this.OnClick_Connect2));
        base.BindEvent<UIButton>(Components.Button_Exit, new EventDelegate.Callback(this.OnClick_Exit));
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    private void OnClick_Connect1()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }

    private void OnClick_Connect2()
    {
        // The check comes before the click sound, so a press without game data gives no sound at
        // all.
        if (_notFoundGameData)
            return;

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        click_game_sn(_reqUserKey, NTextManager.Instance.GetText("ERROR_ACCOUNT_DRADEVO_OVERLAP_ALREADY_CONNECT"), _account_mapping.eRelogin);
    }

    private void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        this.Close();
    }

    public void SetUserInfo(GS_CHECK_USER_INFO_ACK ack, string account_id, string userKey)
    {
        _reqUserKey = userKey;

        // A null ack means no game data: slot 2 hides its in-game section, shows the account id
        // with the ERROR_NO_GAME_DATA text, and disables Connect2.
        if (ack == null)
        {
            _notFoundGameData = true;
            SetActive(Components.IngameAccount_Have, false);
            SetActive(Components.Label_AccountMail, true);
            SetText(Components.Label_Name2, account_id);
            SetText(Components.Label_AccountMail, NTextManager.Instance.GetText("ERROR_NO_GAME_DATA"));
            GetControl<UIButton>(Components.Button_Connect2).isEnabled = false;
        }
        else
        {
            _notFoundGameData = false;
            SetActive(Components.IngameAccount_Have, true);
            SetActive(Components.Label_AccountMail, false);
            string name = TKString.BytesString(ack.GetLordNameBytes());

            SetText(Components.Label_Name2, name);

            //유저 프로필
            var mgr = new ProfileImageManager();
            // The callback sets both portraits, slot 1 as well as slot 2, from the same profile.
            // An imageID of 0 leaves both sprites unchanged.
            mgr.GetMyProfileImage((profile) =>
            {
                if (profile.imageID != 0)
                {
                    //프로필 강제 동기화
                    SetSprite(Components.Sprite_Lord2, Common.GetBustImageName(profile.imageID));
                    SetSprite(Components.Sprite_Lord1, Common.GetBustImageName(profile.imageID));
                }
            });

            SetText(Components.Label_CastleLv2, PublicUIMethod.GetLevelString(ack.LordLevel));
            SetText(Components.Label_LoginTime2, PublicUIMethod.GetRelativeTimeString(ack.LastConnectTime));

            // The server label is a fixed prefix, '#', then the ack's ServerID, so ServerID 12
            // ends in "#12".
            SetText(Components.Label_Server2, String.Format("Empires#{0}", ack.ServerID));

            GetControl<UIButton>(Components.Button_Connect2).isEnabled = true;
        }

        //본인의 캐릭터
        SetText(Components.Label_Name1, NrTSingleton<User>.Instance.LORD.GetName());
        SetText(Components.Label_CastleLv1, PublicUIMethod.GetLevelString(NrTSingleton<Territory>.Instance.GetCastleLevel()));
        SetActive(Components.Label_LoginTime1, false);

        //설명
        SetText(Components.Label_Message, string.Format(NTextManager.Instance.GetText("ERROR_ACCOUNT_DRADEVO_OVERLAP_ALREADY_DESC"), account_id));
    }    

    public static void click_game_sn(string userKey, string message, _account_mapping type, Action onCancel = null)
    {
    }
}
