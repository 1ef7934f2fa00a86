/*
 * Fills one guild member row and opens that member's detail dialog when the row is clicked.
 * SetInfo first restores the login-time and power labels, then hides them in the cases its comment
 * names. It colors the name by whether the member is the viewer, offline or online, and writes
 * power, last login or a login label, and level. It then hides both portrait controls and asks a
 * ProfileImageManager for the member's image; the callback shows either the returned texture or a
 * small sprite chosen from the image ID. Clicking closes any open GuildMemberDlg before fetching,
 * filling and opening it with the stored member and guild nickname.
 */
using UnityEngine;
using System;
using ValtaNix;
using PROTOCOL.GAME;
using Datas;

public class ExtWindowItem_GuildMemberInfo : ExtensionWindowItemInfo
{
    public string GuildNickName;
    public GuildMember GuildMemberInfo;

    public ExtWindowItem_GuildMemberInfo()
    {
    }
}

public class ExtWindowItem_GuildMember : ExtensionWindowItem
{
    public enum Components
    {

        Button_GuildMember,
        Label_GuildMemberName,
        Sprite_GuildMemberImg,
        Label_Power_GuildMember,
        Label_LoginTime_GuildMember,
        Label_GuildMemberLevel,
        Texture_Portrait
    }

    private ExtWindowItem_GuildMemberInfo info;

    public ExtWindowItem_GuildMemberInfo Info
    {
        get { return info; }
    }



    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        // Assigns rather than adds, so the row's GameObject keeps this single click handler.
        UIEventListener.Get(gameObject).onClick = Click_GuildMember;
    }

    public void Click_GuildMember(GameObject pSender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        OpenMemberDlg(info.GuildMemberInfo);
    }

    void OpenMemberDlg(GuildMember guildMemberInfo)
    {
        // Closing first means an already open member dialog is closed and filled again with this
        // row's data instead of keeping the previous member.
        UIFormManager.Instance.CloseUIForm< GuildMemberDlg >( "GuildMemberDlg" );
        GuildMemberDlg pDlg = UIFormManager.Instance.GetUIForm<GuildMemberDlg>("GuildMemberDlg", "UI Root");
        if (null != pDlg)
        {
            pDlg.SetData(guildMemberInfo, info.GuildNickName);
            pDlg.Open();
        }
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        info = (ExtWindowItem_GuildMemberInfo)pInfo;

        // Login time and battle power are hidden when the viewer has no guild, the member is in
        // another guild, or the member is the guild master. Otherwise they are shown, even on a
        // reused row.
        SetActive(Components.Label_LoginTime_GuildMember, true);
        SetActive(Components.Label_Power_GuildMember, true);
        if (NrTSingleton<User>.Instance.GUILDID == 0
            || (info.GuildMemberInfo.GetGuildID() != NrTSingleton<User>.Instance.GUILDID
            || (int)info.GuildMemberInfo.m_eRank == (int)DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER))
        {
            GameObject LoginTime_Parent = GetGameObject(Components.Label_LoginTime_GuildMember);
            GameObject Power_Parent = GetGameObject(Components.Label_Power_GuildMember);

            if (null != LoginTime_Parent)
                LoginTime_Parent.SetActive(false);
            if (null != Power_Parent)
                Power_Parent.SetActive(false);
        }

        // Only members of the viewer's own guild can count as offline; members of other guilds
        // always get the online name color.
        bool bOffline = (Info.GuildMemberInfo.m_i8IsOnline == 0 && info.GuildMemberInfo.GetGuildID() == NrTSingleton<User>.Instance.GUILDID) ? true : false;
        string strMenberColor = string.Empty;

        // The viewer's own row is matched on both person ID and lord name, then forced online so
        // it never shows a relative login time.
        if (info.GuildMemberInfo.GetPersonID() == NrTSingleton<User>.Instance.UID
            && NrTSingleton<User>.Instance.LORD.GetName().CompareTo(info.GuildMemberInfo.m_strCharName) == 0)
        {
            strMenberColor = "[FFD116FF]";
            bOffline = false;
        }
        else
        {
            if (bOffline)
                strMenberColor = "[9B9B9BFF]";
            else
                strMenberColor = "[E8E8E8FF]";
        }

        GetControl<UILabel>(Components.Label_GuildMemberName).text = string.Format("{0}{1}", strMenberColor, info.GuildMemberInfo.GetCharName());

        GetControl<UILabel>(Components.Label_Power_GuildMember).text = string.Format("{0}", info.GuildMemberInfo.GetBattlePower().ThousandSeparateString());

        long lLoginTime = info.GuildMemberInfo.GetLoginDate();

        // A missing or non-positive login date falls back to PublicMethod.GetDueDay(0), so the
        // relative-time text is never built from zero.
        if (lLoginTime <= 0)
        {
            lLoginTime = PublicMethod.GetDueDay(0);
        }

        if (bOffline)
        {
            string strMinute = PublicUIMethod.GetRelativeTimeString(lLoginTime);
            GetControl<UILabel>(Components.Label_LoginTime_GuildMember).text = string.Format("{0}{1}", "[9B9B9BFF]", strMinute);
        }
        else
        {
            GetControl<UILabel>(Components.Label_LoginTime_GuildMember).text = string.Format("{0}{1}", "[95D23EFF]", NTextManager.Instance.GetText("UI_LOGIN_BUTTON"));
        }

        GetControl<UILabel>(Components.Label_GuildMemberLevel).text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), info.GuildMemberInfo.GetLevel());
        
        // Both portrait controls start hidden and the callback enables exactly one of them, so a
        // reused row never shows both.
        SetActive(Components.Sprite_GuildMemberImg, false);
        SetActive(Components.Texture_Portrait, false);

        UserProfile.ProfileImageManager newImageManager = new UserProfile.ProfileImageManager();
        UserProfile.ProfileImage newProfile = new UserProfile.ProfileImage(info.GuildMemberInfo.m_profilePath, info.GuildMemberInfo.m_iFaceCharKind, null);
        // The callback shows the texture only when imageID is nonzero and a texture came back.
        // Otherwise it shows the sprite named from imageID, including for imageID 0.
        newImageManager.GetOtherProfileImage(newProfile, (UserProfile.ProfileImage profile) => 
        {
            if (profile.imageID != 0 && profile.profileTexutre != null)
            {
                SetActive(Components.Texture_Portrait, true);
                GetControl<UITexture>(Components.Texture_Portrait).mainTexture = profile.profileTexutre;
            }
            else
            {
                SetActive(Components.Sprite_GuildMemberImg, true);
                SetSprite(Components.Sprite_GuildMemberImg, UserProfile.Common.GetSmallImageName(profile.imageID));
            }
        });
    }
}
