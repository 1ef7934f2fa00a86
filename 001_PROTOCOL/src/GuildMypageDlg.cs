/*
 * Fills the current user's guild page each time it opens, using the guild manager and user
 * singletons: title and name, profile bust image, depot resources, honor, contribution rate,
 * comradeship, and the most recent funds received. The member record looked up by the user's UID
 * controls the profile image, comradeship value and funds. Without that record, funds show 0 with
 * an empty date. The help icon opens GuildMainQuestionDlg set to the GUILD help group.
 */
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;
using System;

/// <summary>
/// 길드원의 길드탭에 접속했을 때 보여지는 기본 평민Dlg
/// </summary>
public class GuildMyPageDlg : UIForm 
{
    public enum Components
    {
        Button_Return,
        Label_Title,
        Sprite_Question,

        Label_GuildMemberName,
        Sprite_Back,

        Sprite_HonorPoint,
        Label_HonorPoint,

        Sprite_ContributePoint,
        Label_ContributePoint,
        
        Sprite_Comradeship,
        Label_Comradeship,

        Label_Title_00,
        Label_Power_00,
        Label_Power_Price_00,
        Label_Monter_Title_00,

        Label_Title_01,
        Label_Resources_Number_01_00,
        Label_Resources_Number_02_00,
        Label_Resources_Number_03_00,
        Label_Resources_Number_04_00
    }

    public override void Init()
    {
        base.Init();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);

        //도움말 버튼
        BindEvent<UIButton>(Components.Sprite_Question, OnClick_Question);
    }

    public override void Open()
    {
        base.Open();

        PROTOCOL.COMMON.ASSET asset = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID);

        SetText(Components.Label_Title, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CATEGORY"), NrTSingleton<User>.Instance.LORD.GetName()));

        GuildMember guildMember = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
        if (guildMember != null)
        {
            UserProfile.ProfileImageManager imageManager = new UserProfile.ProfileImageManager();

            // The image arrives through a callback. An imageID of 0 leaves Sprite_Back as it was.
            imageManager.GetMyProfileImage((profile) =>
            {
                if (profile.imageID != 0)
                {
                    SetSprite(Components.Sprite_Back, UserProfile.Common.GetBustImageName(profile.imageID));
                }
            });
        }

        SetText(Components.Label_GuildMemberName, NrTSingleton<User>.Instance.LORD.GetName());

        // Each 64-bit amount is cast to int before formatting, which keeps only the low 32 bits of
        // amounts outside int range.
        SetText(Components.Label_Resources_Number_01_00, PublicUIMethod.GetUnitizedString((int)asset.i64Food));
        SetText(Components.Label_Resources_Number_02_00, PublicUIMethod.GetUnitizedString((int)asset.i64Iron));
        SetText(Components.Label_Resources_Number_03_00, PublicUIMethod.GetUnitizedString((int)asset.i64Oil));
        SetText(Components.Label_Resources_Number_04_00, PublicUIMethod.GetUnitizedString((int)asset.i64Silver));
        
        SetText(Components.Label_HonorPoint, string.Format("{0:n0}", NrTSingleton<User>.Instance.HonorPoint));
        // The rate is scaled by 100, e.g. 0.1234 becomes 12.34 and shows as "12.3". A rate of zero
        // or less is truncated to a whole number, so 0 shows as "0" with no decimal.
        double rate = NrTSingleton<User>.Instance.GuildContributeRate * 100;
        if (rate > 0)
        {
            SetText(Components.Label_ContributePoint, PublicUIMethod.ApplyPercentString(rate.ToString("f1")));
        }
        else
        {
            SetText(Components.Label_ContributePoint, PublicUIMethod.ApplyPercentString(((long)rate).ToString()));
        }

        // When ContentActiveComradeship is 0 the block is hidden. Otherwise the points are divided
        // by ComradeshipPointRate and floored, e.g. 250 at rate 100 shows 2. With no member
        // record, the label keeps its old text.
        if (Datas.ConstInfo.ContentActiveComradeship == 0)
            SetActive(Components.Sprite_Comradeship, false);
        else if (guildMember != null)
            SetText(Components.Label_Comradeship, string.Format("{0:n0}", Mathf.FloorToInt(guildMember.GetComradeship() / Datas.ConstInfo.ComradeshipPointRate)));

        // Funds and their date appear only for a positive LastFunds; otherwise the amount shows 0
        // and the date is cleared.
        if (guildMember != null && 0 < guildMember.LastFunds)
        {
            SetText(Components.Label_Power_Price_00, string.Format("{0:n0}", guildMember.LastFunds));
            DateTime dtLastDate = PublicMethod.GetDueDate(guildMember.LastFundsReceiveTime);
            // The receive time is shown zero-padded as year-month-day hour:minute, so a month of 5
            // prints as 05.
            SetText(Components.Label_Monter_Title_00, string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}", dtLastDate.Year, dtLastDate.Month, dtLastDate.Day, dtLastDate.Hour, dtLastDate.Minute));
        }
        else
        {
            SetText(Components.Label_Power_Price_00, string.Format("{0:n0}", 0));
            SetText(Components.Label_Monter_Title_00, string.Empty);
        }
    }

    public override void Close()
    {
        base.Close();
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    public void OnClick_Question()
    {
        // Both calls fetch the same form by name. The help group is set before Open so the opened
        // dialog uses it.
        UIFormManager.Instance.GetUIForm<GuildMainQuestionDlg>("GuildMainQuestionDlg", "UI Root").SetHelpNdtGroupType(DEFINE.GameDefine.eHELPNDT_GROUP_TYPE.GUILD);
        UIFormManager.Instance.GetUIForm<GuildMainQuestionDlg>("GuildMainQuestionDlg", "UI Root").Open();
    }
}
