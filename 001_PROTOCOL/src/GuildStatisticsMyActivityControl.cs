/*
 * Fills the player's own guild activity panel each time it opens: profile bust image, lord name,
 * the four depot resource amounts, honor, contribution share, comradeship and the last fund
 * payout. Values come from GuildManager, looked up by the current user's UID, and from the User
 * singleton. The control holds no fields, so nothing carries over between opens. The question
 * sprite opens the guild help dialog for the player group.
 */
using System;
using UnityEngine;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using ASSET = PROTOCOL.COMMON.ASSET;

public class GuildStatisticsMyActivityControl : UIControl
{
    public enum Components
    {
        Sprite_Question,
        Sprite_Back,
        Label_GuildMemberName,
        Label_HonorPoint,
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
        Label_Resources_Number_04_00,
    }

    //================================================================================
    // Common functions
    //================================================================================

    public override void Init(GameObject Owner)
    {
        base.Init(Owner);
    }

    protected override void InitControls()
    {
        base.InitControls();

        BindControl<Components>();
    }

    protected override void InitEvents()
    {
        base.InitEvents();

        BindEvent<UIButton>(Components.Sprite_Question, OnClick_Question);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    //================================================================================
    // Start functions
    //================================================================================

    public override void Open()
    {
        base.Open();

        // Both the depot assets and the member record are looked up by the user's UID; only the
        // member is null-checked in this method.
        ASSET asset = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID);
        GuildMember myMember = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

        if (myMember != null)
        {
            UserProfile.ProfileImageManager temp = new UserProfile.ProfileImageManager();

            // The bust image is replaced only when the returned profile has a nonzero imageID;
            // otherwise the sprite keeps whatever it showed before.
            temp.GetMyProfileImage((profile) =>
            {
                if (profile.imageID != 0)
                {
                    SetSprite(Components.Sprite_Back, UserProfile.Common.GetBustImageName(profile.imageID));
                }
            });
        }

        SetText(Components.Label_GuildMemberName, NrTSingleton<User>.Instance.LORD.GetName());

        SetText(Components.Label_Resources_Number_01_00, PublicUIMethod.GetUnitizedString((Int64)(int)asset.i64Food));
        SetText(Components.Label_Resources_Number_02_00, PublicUIMethod.GetUnitizedString((Int64)(int)asset.i64Iron));
        SetText(Components.Label_Resources_Number_03_00, PublicUIMethod.GetUnitizedString((Int64)(int)asset.i64Oil));
        SetText(Components.Label_Resources_Number_04_00, PublicUIMethod.GetUnitizedString((Int64)(int)asset.i64Silver));

        // "{0:n0}" adds thousands separators and no decimals.
        SetText(Components.Label_HonorPoint, string.Format("{0:n0}", NrTSingleton<User>.Instance.HonorPoint));
        
        // Same rule as the contribution page: positive shares get one decimal, and zero shows as
        // 0.
        double percent = NrTSingleton<User>.Instance.GuildContributeRate * 100;
        if (percent > 0)
        {
            SetText(Components.Label_ContributePoint, PublicUIMethod.ApplyPercentString(percent.ToString("f1")));
        }
        else
        {
            SetText(Components.Label_ContributePoint, PublicUIMethod.ApplyPercentString(((Int64)percent).ToString()));
        }

        // A feature value of zero hides the comradeship block entirely. Otherwise the shown value
        // is the member's comradeship divided by the point rate and floored, so 1250 with a rate
        // of 100 shows as 12, and it shows 0 when there is no member record.
        if (Datas.ConstInfo.ContentActiveComradeship == 0)
        {
            SetActive(Components.Sprite_Comradeship, false);
        }
        else
        {
            SetText(Components.Label_Comradeship, string.Format("{0:n0}", Mathf.FloorToInt((myMember != null ? myMember.GetComradeship() : 0) / Datas.ConstInfo.ComradeshipPointRate)));
        }

        // Only a positive last payout shows an amount and a receive time, formatted as zero-padded
        // year-month-day hour:minute. Otherwise the amount reads 0 and the time label is blank.
        if (myMember != null && 0 < myMember.LastFunds)
        {
            SetText(Components.Label_Power_Price_00, string.Format("{0:n0}", myMember.LastFunds));
            DateTime time = PublicMethod.GetDueDate(myMember.LastFundsReceiveTime);
            SetText(Components.Label_Monter_Title_00, string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}", time.Year, time.Month, time.Day, time.Hour, time.Minute));
        }
        else
        {
            SetText(Components.Label_Power_Price_00, string.Format("{0:n0}", 0));
            SetText(Components.Label_Monter_Title_00, string.Format(""));
        }
    }

    public void OnClick_Question()
    {
        GuildMainQuestionDlg main = UIFormManager.Instance.GetUIForm<GuildMainQuestionDlg>("GuildMainQuestionDlg", "UI Root");
        main.SetHelpNdtGroupType(DEFINE.GameDefine.eHELPNDT_GROUP_TYPE.HELPNDT_GUILD_PLAYER);
        main.Open();
    }
}
