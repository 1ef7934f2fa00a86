/*
 * Turns the title part of a mail (a MAILTITLE buffer) into a display title and summary for battle,
 * event, guild, scout and shop mail. Each class runs the IMailTitle base constructor with the
 * buffer first. It then parses a JSON title payload into its own titleInfo, where it has one, and
 * calls RefreshTitle. RefreshTitle switches on a battle or mail type and writes the inherited
 * title and summary fields from NTextManager text keys. Battle and scout mail in the SHARE
 * category then call UpdateSummary_ForShareMail after the switch. The scout class also answers
 * "was this scouted recently" queries by comparing sendTime with PublicMethod.GetDueDay().
 */
using System;
using DEFINE;
using PROTOCOL;
using UnityEngine;
using ValtaNix;
using Datas;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// Battle report title. It carries the parsed battle title data and picks text keys by battle type
/// and win or loss.
/// </summary>
[Serializable]
public class MailTitle_Battle : IMailTitle
{
    /// <summary>
    /// Filled once in the constructor from jsonTitle. RefreshTitle reads it again each time it
    /// runs.
    /// </summary>
    public JsonBattle.JsonBattleTitle titleInfo;
    public MailTitle_Battle(MAILTITLE titlebuffer) : base (titlebuffer)
    {
        // A fastJSON parse failure shows the exception message in an alarm popup instead of
        // throwing. The field is then set to the default of its type before RefreshTitle runs.
        try
        {
            titleInfo = fastJSON.JSON.ToObject<JsonBattle.JsonBattleTitle>(jsonTitle);
        }
        catch (Exception ex)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(ex.Message, null, UICom_AlarmInfo.ALARM_TYPE.NONE);
            titleInfo = default(JsonBattle.JsonBattleTitle);
        }
        // Runs last, so title, summary and subtype come from the titleInfo just parsed.
        RefreshTitle();
    }
    public override void RefreshTitle()
    {
        // subtype keeps the raw BattleType integer as sent, before the enum cast below.
        subtype = titleInfo.BattleType;

        bool invasionEvent = mailType == GameDefine.eMAIL_TYPE.INVASION_ATTACKER || mailType == GameDefine.eMAIL_TYPE.INVASION_DEFENDER;
        // Attack cases build the summary with the DEFENDER report text and defence cases with the
        // ATTACKER text. In both, the other side's castle level and merged guild and lord name
        // fill the format. A battle type with no case leaves title and summary as they were.
        switch((GameDefine.eBATTLE_TYPE)titleInfo.BattleType)
        {
        // Three battle types share one case. The inner if chain picks the key for the exact type.
        // For INVASION_ATTACK_TO_CASTLE only a win sets a title, so a loss keeps whatever title
        // the object already had.
        case GameDefine.eBATTLE_TYPE.ATTACK_TO_CASTLE_BY_TROOP:
        case GameDefine.eBATTLE_TYPE.INVASION_ATTACK_TO_CASTLE:
        case GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_ATTACK:
            
            if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_ATTACK)
            {
                if (titleInfo.IsWin)
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CITY_STRIKE_ATTACK_SUCCESS");
                }
                else
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CITY_STRIKE_ATTACK_FAILED");
                }
            }
            else if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.ATTACK_TO_CASTLE_BY_TROOP )
            {
                if(titleInfo.IsWin)
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CITY_ATTACK_SUCCESS");
                }
                else
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CITY_ATTACK_FAILED");
                }
            }
            else if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.INVASION_ATTACK_TO_CASTLE)
            {
                if (titleInfo.IsWin)
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CITY_RAID_STRIKE_ATTACK_SUCCESS");
                }
            }

            // Shared by all three attack types. LordName goes through AiNameInfo.Parse before it
            // is merged with GuildName.
            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_DEFENDER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));

            break;

        // Mirrors the attack group. Here INVASION_DEFENCE_TO_CASTLE sets a title only on a loss,
        // so a win keeps the earlier title.
        case GameDefine.eBATTLE_TYPE.DEFENCE_TO_CASTLE_TROOP:
        case GameDefine.eBATTLE_TYPE.INVASION_DEFENCE_TO_CASTLE:
        case GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_DEFENCE:

            if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_DEFENCE)
            {
                if(titleInfo.IsWin)
                {
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CITY_STRIKE_DEFENCE_SUCCESS"));
                }
                else
                {
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CITY_STRIKE_DEFENCE_FAILED"));
                }
            }
            else if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.DEFENCE_TO_CASTLE_TROOP)
            {
                if (titleInfo.IsWin)
                {
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CITY_DEFENCE_SUCCESS"));
                }
                else
                {
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CITY_DEFENCE_FAILED"));
                }
            }
            else if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.INVASION_DEFENCE_TO_CASTLE)
            {
                if (!titleInfo.IsWin)
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CITY_RAID_STRIKE_DEFENCE_FAILED"));
            }

            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ATTACKER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));

            break;

        // Resource attack: the title is formatted with ResourceLevel and the resource type name.
        // The summary still uses CastleLevel.
        case GameDefine.eBATTLE_TYPE.ATTACK_RESOURCE:
            string resourceName = ((GameDefine.eRESOURCE_TYPE)titleInfo.ResourceType).GetResourceTypeName();
            if(titleInfo.IsWin)
                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_RESOURCE_OCCUPY_SUCCEED_TITLE"), PublicUIMethod.GetLevelString(titleInfo.ResourceLevel), resourceName);
            else
                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_RESOURCE_OCCUPY_FAILED_TITLE"), PublicUIMethod.GetLevelString(titleInfo.ResourceLevel), resourceName);
                
            // A null or empty LordName puts the EMPIRE_GUARD text where the guild and lord name
            // would go.
            if(string.IsNullOrEmpty(titleInfo.LordName))
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_DEFENDER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), NTextManager.Instance.GetText("EMPIRE_GUARD"));
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_DEFENDER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));   
            }

            break;

        // resourceName is only assigned here, not declared, because the switch shares one scope
        // with the ATTACK_RESOURCE case.
        case GameDefine.eBATTLE_TYPE.DEFENCE_RESOURCE:
            resourceName = ((GameDefine.eRESOURCE_TYPE)titleInfo.ResourceType).GetResourceTypeName();
            if (titleInfo.IsWin)
                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_RESOURCE_DEFENCE_SUCCEED_TITLE"), PublicUIMethod.GetLevelString(titleInfo.ResourceLevel), resourceName);
            else
                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_RESOURCE_DEFENCE_FAILED_TITLE"), PublicUIMethod.GetLevelString(titleInfo.ResourceLevel), resourceName);

            // With no lord name the summary is a fixed text with no level or name. The attack case
            // differs: it still formats the DEFENDER text.
            if (string.IsNullOrEmpty(titleInfo.LordName))
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_RESOURCE_DEFEND_EMPIRE_GUARD"));
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ATTACKER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));
            }

            break;

        // Trade battles have no empty lord-name fallback, so the summary is always formatted from
        // GuildName and LordName.
        case GameDefine.eBATTLE_TYPE.ATTACK_TRADE:
            if (titleInfo.IsWin)
                title = NTextManager.Instance.GetText("UI_MAIL_TRADE_OCCUPY_SUCCEED_TITLE");
            else
                title = NTextManager.Instance.GetText("UI_MAIL_TRADE_OCCUPY_FAILED_TITLE");
            
            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_DEFENDER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));

            break;

        case GameDefine.eBATTLE_TYPE.DEFENCE_TRADE:
            if (titleInfo.IsWin)
                title = NTextManager.Instance.GetText("UI_MAIL_TRADE_DEFENCE_SUCCEED_TITLE");
            else
                title = NTextManager.Instance.GetText("UI_MAIL_TRADE_DEFENCE_FAILED_TITLE");
            
            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ATTACKER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));

            break;

        case GameDefine.eBATTLE_TYPE.ATTACK_GUILD_BUILDING:
            if (titleInfo.IsWin)
                title = NTextManager.Instance.GetText("UI_MAIL_GUILD_CITY_ATTACK_SUCCESS");
            else
                title = NTextManager.Instance.GetText("UI_MAIL_GUILD_CITY_ATTACK_FAILED");
            // A fallback to the building name text is used when CastleLevel is zero or negative,
            // or when LordName equals String.Empty. A null LordName does not equal String.Empty,
            // so with a positive level it goes to the formatted branch. For example, level 0 with
            // name "A" still takes the fallback.
            if (titleInfo.CastleLevel <= 0 || titleInfo.LordName == String.Empty)
            {
                summary = NTextManager.Instance.GetText(("BUILDING_GUILD_KIND_1401_NAME"));
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_DEFENDER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));
            }
            break;

        // Unlike the attack case, there is no fallback. The summary is always formatted from
        // level, guild and lord name.
        case GameDefine.eBATTLE_TYPE.DEFENCE_GUILD_BUILDING:
            if (titleInfo.IsWin)
                title = NTextManager.Instance.GetText("UI_MAIL_GUILD_CITY_DEFENCE_SUCCESS");
            else
                title = NTextManager.Instance.GetText("UI_MAIL_GUILD_CITY_DEFENCE_FAILED");

            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ATTACKER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));
            break;


        // Same structure as the castle attack group, with carrier keys. The invasion type again
        // sets a title only on a win.
        case GameDefine.eBATTLE_TYPE.ATTACK_TO_CARRIER_TROOP:
        case GameDefine.eBATTLE_TYPE.INVASION_ATTACK_TO_CARRIER:
        case GameDefine.eBATTLE_TYPE.CARRIER_STRIKE_ATTACK:

            if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.CARRIER_STRIKE_ATTACK)
            {
                if (titleInfo.IsWin)
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CARRIER_STRIKE_ATTACK_SUCCESS");
                }
                else
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CARRIER_STRIKE_ATTACK_FAILED");
                }
            }
            else if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.ATTACK_TO_CARRIER_TROOP)
            {
                if(titleInfo.IsWin)
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CARRIER_ATTACK_SUCCESS");
                }
                else
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CARRIER_ATTACK_FAILED");
                }
            }
            else if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.INVASION_ATTACK_TO_CARRIER)
            {
                if(titleInfo.IsWin)
                {
                    title = NTextManager.Instance.GetText("UI_MAIL_CARRIER_RAID_STRIKE_ATTACK_SUCCESS");
                }
            }

            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_DEFENDER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));

            break;

        // Same structure as the castle defence group, with carrier keys. The invasion type sets a
        // title only on a loss.
        case GameDefine.eBATTLE_TYPE.DEFENCE_TO_CARRIER_TROOP:
        case GameDefine.eBATTLE_TYPE.INVASION_DEFENCE_TO_CARRIER:
        case GameDefine.eBATTLE_TYPE.CARRIER_STRIKE_DEFENCE:

            if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.CARRIER_STRIKE_DEFENCE)
            {
                if(titleInfo.IsWin)
                {
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CARRIER_STRIKE_DEFENCE_SUCCESS"));
                }
                else
                {
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CARRIER_STRIKE_DEFENCE_FAILED"));
                }
            }
            else if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.DEFENCE_TO_CARRIER_TROOP)
            {
                if (titleInfo.IsWin)
                {
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CARRIER_DEFENCE_SUCCESS"));
                }
                else
                {
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CARRIER_DEFENCE_FAILED"));
                }
            }
            else if (titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.INVASION_DEFENCE_TO_CARRIER)
            {
                if (!titleInfo.IsWin)
                    title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CARRIER_RAID_STRIKE_DEFENCE_FAILED"));
            }

            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ATTACKER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));

            break;

        // The territory attack type uses the TRADE_AIRSTRIKE keys. The territory defence type sets
        // a title only on a win, using a FIRST_CITY key.
        case GameDefine.eBATTLE_TYPE.INVASION_ATTACK_TO_TERRITORY:
        case GameDefine.eBATTLE_TYPE.INVASION_DEFENCE_TO_TERRITORY:
            if(titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.INVASION_ATTACK_TO_TERRITORY)
            {
                if(titleInfo.IsWin)
                    title = NTextManager.Instance.GetText("UI_MAIL_TRADE_AIRSTRIKE_SUCCESS_TITLE");
                else
                    title = NTextManager.Instance.GetText("UI_MAIL_TRADE_AIRSTRIKE_FAIL_TITLE");
            }
            else if(titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.INVASION_DEFENCE_TO_TERRITORY)
            {
                if (titleInfo.IsWin)
                    title = NTextManager.Instance.GetText("UI_MAIL_FIRST_CITY_RAID_STRIKE_ATTACK_SUCCESS"); 
            }

            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_DEFENDER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));

            break;
        // The stronghold attack type uses the AIRSTRIKE_DEFEND keys. The defence type sets a title
        // only on a loss. Both types format the summary with the ATTACKER text.
        case GameDefine.eBATTLE_TYPE.INVASION_ATTACK_TO_STRONGHOLD:
        case GameDefine.eBATTLE_TYPE.INVASION_DEFENCE_TO_STRONGHOLD:
            if(titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.INVASION_ATTACK_TO_STRONGHOLD)
            {
                if (titleInfo.IsWin)
                    title = NTextManager.Instance.GetText("UI_MAIL_TRADE_AIRSTRIKE_DEFEND_SUCCESS_TITLE");
                else
                    title = NTextManager.Instance.GetText("UI_MAIL_TRADE_AIRSTRIKE_DEFEND_FAIL_TITLE");
            }
            else if(titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.INVASION_DEFENCE_TO_STRONGHOLD)
            {
                if (!titleInfo.IsWin)
                    title = NTextManager.Instance.GetText("UI_MAIL_FIRST_CITY_RAID_STRIKE_DEFENCE_FAILED");                  
            }

            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ATTACKER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));

            break;
        }

        // Runs after the switch, so UpdateSummary_ForShareMail acts on the summary just built for
        // this battle type.
        if (category == GameDefine.eMAIL_CATEGORY.SHARE)
        {
            UpdateSummary_ForShareMail();
        }
    }
    /// <summary>
    /// Decides the side from the battle type alone, through the eBATTLE_TYPE extension method. It
    /// does not look at mailType.
    /// </summary>
    public bool IsAttacker()
    {
        return ((GameDefine.eBATTLE_TYPE)titleInfo.BattleType).IsAttacker();
    }
}

/// <summary>
/// Event mail adds no parsing or RefreshTitle override of its own. Everything comes from the base
/// constructor.
/// </summary>
[Serializable]
public class MailTitle_Event : IMailTitle
{
    public MailTitle_Event(MAILTITLE titlebuffer) : base (titlebuffer) { }
}

/// <summary>
/// Guild mail (invite, join request, kick, rank change, reward). It chooses text by the buffer's
/// mail type rather than by a battle type.
/// </summary>
[Serializable]
public class MailTitle_Guild : IMailTitle
{
    public JSONMAIL.JsonGuildTitle titleInfo;
    /// <summary>
    /// Copied straight from titlebuffer.MailType. The switch in RefreshTitle casts this copy to
    /// eMAIL_TYPE instead of reading the inherited mailType.
    /// </summary>
    public Int32 mailtype;
    public MailTitle_Guild(MAILTITLE titlebuffer) : base (titlebuffer)
    {
        // No try here, so a parse failure throws out of the constructor and RefreshTitle is not
        // reached.
        titleInfo = fastJSON.JSON.ToObject<JSONMAIL.JsonGuildTitle>(jsonTitle);
        mailtype = titlebuffer.MailType;
        RefreshTitle();
    }
    public override void RefreshTitle()
    {
        // Types without a case fall to default and leave title and summary as the base constructor
        // set them.
        switch ((GameDefine.eMAIL_TYPE)mailtype)
        {
        //길드초대 알림
        case GameDefine.eMAIL_TYPE.GUILD_INVITE:
            title = NTextManager.Instance.GetText("UI_MAIL_GUILD_INVITE_TITLE");
            // The invite text is formatted with the inviting lord's name and the guild name.
            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_GUILD_INVITE_CONTENTS"), titleInfo.LordName, titleInfo.Guild.Name);
            break;
        //가입요청 길드장에게
        case GameDefine.eMAIL_TYPE.GUILD_REQ_JOIN:
            title = NTextManager.Instance.GetText("UI_MAIL_GUILD_JOIN_TITLE");
            // The join request text uses Guild.NickName and Guild.Name, not LordName.
            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_GUILD_JOIN_CONTENTS_TITLE"), titleInfo.Guild.NickName, titleInfo.Guild.Name);
            break;
        //길드 강제탈퇴 안내
        case GameDefine.eMAIL_TYPE.GUILD_KICK:
            title = string.Format(NTextManager.Instance.GetText("UI_MAIL_GUILD_KICK_TITLE"), titleInfo.Guild.Name);
            summary = string.Empty;
            break;

        // The sign of RankChange picks the text: -1 gives rank down and 2 gives rank up. A value
        // of 0 matches neither branch and changes nothing.
        case GameDefine.eMAIL_TYPE.GUILD_CHANGE_RANK:
            if (titleInfo.RankChange < 0)
            {
                title = NTextManager.Instance.GetText("UI_LORD_INFO_BUTTON_RANK_DOWN");
                summary = string.Empty;
            }
            else if (0 < titleInfo.RankChange)
            {
                title = NTextManager.Instance.GetText("UI_LORD_INFO_BUTTON_RANK_UP");
                summary = string.Empty;
            }
            break;

        case GameDefine.eMAIL_TYPE.GUILD_REWARD:
            title = NTextManager.Instance.GetText("UI_MAIL_EVENT_REWARD_TITLE");
            summary = string.Empty;
            break;
        default:
            break;
        }
    }
}

/// <summary>
/// Scout (recon) report title. It also has checks for whether a target was scouted within a given
/// time window.
/// </summary>
[Serializable]
public class MailTitle_Recon : IMailTitle
{
    // 정찰
    public JSONMAIL.JsonReconTitle titleInfo;
    public MailTitle_Recon(MAILTITLE titlebuffer) : base (titlebuffer)
    {
        // When jsonTitle is null or empty, titleInfo is not parsed and keeps its default value.
        // The next line reads BattleType from it regardless.
        if (!String.IsNullOrEmpty(jsonTitle))
        {
            titleInfo = fastJSON.JSON.ToObject<JSONMAIL.JsonReconTitle>(jsonTitle);
        }
        subtype = titleInfo.BattleType;
        RefreshTitle();
    }
    public override void RefreshTitle()
    {
        // Resource types other than the five listed leave this empty. The SCOUT_TO_RESOURCE title
        // is then formatted with an empty name.
        string resourceTypeUIName = string.Empty;
        switch ((GameDefine.eRESOURCE_TYPE)titleInfo.ResourceType)
        {
            case GameDefine.eRESOURCE_TYPE.ResourceType_Farm: resourceTypeUIName = NTextManager.Instance.GetText("FIELD_RESOURCE_FARM"); break;
            case GameDefine.eRESOURCE_TYPE.ResourceType_Woodman: resourceTypeUIName = NTextManager.Instance.GetText("FIELD_RESOURCE_SAWMILL"); break;
            case GameDefine.eRESOURCE_TYPE.ResourceType_Mine_Iron: resourceTypeUIName = NTextManager.Instance.GetText("FIELD_RESOURCE_IRONMINE"); break;
            case GameDefine.eRESOURCE_TYPE.ResourceType_Mine_Silver: resourceTypeUIName = NTextManager.Instance.GetText("FIELD_RESOURCE_SILVERMINE"); break;
            case GameDefine.eRESOURCE_TYPE.ResourceType_Mine_Gold: resourceTypeUIName = NTextManager.Instance.GetText("FIELD_RESOURCE_GOLDMINE"); break;
        }

        // Used two ways. It picks the guild building warning title for SCOUTED_TO_CASTLE, and it
        // is the lookup key for SCOUT_TO_FORTRESS.
        Int32 individualBuildID = titleInfo.GuildBuildKind;
        switch ((GameDefine.eBATTLE_TYPE)titleInfo.BattleType)
        {
        case GameDefine.eBATTLE_TYPE.SCOUT_TO_CASTLE:
            title = string.Format(NTextManager.Instance.GetText("UI_SCOUT_REPORT_TITLE_BASE"));
            if (string.IsNullOrEmpty(titleInfo.LordName))
            {
                summary = NTextManager.Instance.GetText("UI_MAIL_RESOURCE_SCOUT_EMPIRE_GUARD");
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SCOUTED"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));
            }

            break;

        case GameDefine.eBATTLE_TYPE.SCOUTED_TO_CASTLE:
            // SCOUT_BLOCK is checked first, then the guild building warning, and any other mail
            // type gets the city warning. For the guild building warning, only the two kind IDs
            // tested below set a title. Any other ID, or one of zero or less, keeps the earlier
            // title.
            if (mailType == GameDefine.eMAIL_TYPE.SCOUT_BLOCK)
            {
                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_BASE_SCOUT_BLOCK_SUCCESS"));
            }
            else if (mailType == GameDefine.eMAIL_TYPE.SCOUT_GUILD_BUILDING_WARNING)
            {
                if (individualBuildID > 0)
                {
                    if (individualBuildID == 1401)
                    {                       
                        title = string.Format(NTextManager.Instance.GetText("UI_MAIL_UNION_BASE_SCOUT_WARNING_SUCCESS"));
                    }
                    else if (individualBuildID == 1431)
                    {
                        title = string.Format(NTextManager.Instance.GetText("UI_MAIL_UNION_ADVANCED_BASE_SCOUT_WARNING_SUCCESS"));
                    }
                }
            }
            else
            {
                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CITY_SCOUT_WARNING_SUCCESS"));
            }
            if (string.IsNullOrEmpty(titleInfo.LordName))
            {
                summary = NTextManager.Instance.GetText("UI_MAIL_RESOURCE_SCOUT_EMPIRE_GUARD");
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SCOUTER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));  
            }
            break;

        case GameDefine.eBATTLE_TYPE.SCOUT_TO_RESOURCE:
            title = string.Format(NTextManager.Instance.GetText("UI_MAIL_RESOURCE_SCOUT_SUCCEED_TITLE"), PublicUIMethod.GetLevelString(titleInfo.ResourceLevel), resourceTypeUIName);
            if (string.IsNullOrEmpty(titleInfo.LordName))
            {
                // CastleLevel is passed as a format argument here. The same key is used without
                // arguments in the other scout cases.
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_RESOURCE_SCOUT_EMPIRE_GUARD"), titleInfo.CastleLevel);
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SCOUTED"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));
            }

            break;

        case GameDefine.eBATTLE_TYPE.SCOUTED_TO_RESOURCE:
            title = string.Format(NTextManager.Instance.GetText("UI_MAIL_RESOURCE_SCOUT_WARNING_SUCCESS"));

            if (string.IsNullOrEmpty(titleInfo.LordName))
            {
                summary = NTextManager.Instance.GetText("UI_MAIL_RESOURCE_SCOUT_EMPIRE_GUARD");
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SCOUTER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));   
            }
            break;

        case GameDefine.eBATTLE_TYPE.SCOUT_TO_CARRIER:
            title = string.Format(NTextManager.Instance.GetText("UI_SCOUT_REPORT_TITLE_CARRIER"));
            if (string.IsNullOrEmpty(titleInfo.LordName))
            {
                summary = NTextManager.Instance.GetText("UI_MAIL_RESOURCE_SCOUT_EMPIRE_GUARD");
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SCOUTED"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));
            }
            break;

        case GameDefine.eBATTLE_TYPE.SCOUTED_TO_CARRIER:
            if (mailType == GameDefine.eMAIL_TYPE.SCOUT_BLOCK)
            {
                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CARRIER_SCOUT_BLOCK_SUCCESS"));
            }
            else
            {
                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_CARRIER_SCOUT_WARNING_SUCCESS"));
            }
            if (string.IsNullOrEmpty(titleInfo.LordName))
            {
                summary = NTextManager.Instance.GetText("UI_MAIL_RESOURCE_SCOUT_EMPIRE_GUARD");
            }
            else
            {
                summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SCOUTER"), PublicUIMethod.GetLevelString(titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, AiNameInfo.Parse(titleInfo.LordName)));
            }
            break;

        case GameDefine.eBATTLE_TYPE.SCOUT_TO_FORTRESS:
            // Find can return null. The building name then stays empty, and both title and summary
            // are formatted with it.
            GuildBuildingInfoData guildBuilding = GuildBuildingInfo.Find(individualBuildID);
            String buildingName = String.Empty;
            if (guildBuilding != null)
            {
                buildingName = NTextManager.Instance.GetText(guildBuilding.Name);
            }
            title = string.Format(NTextManager.Instance.GetText("UI_MAIL_SCOUT_SUCCESS_TITLE"), buildingName);
            // The level slot gets an empty string, and the building name takes the place of the
            // lord name in the merge.
            summary = string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SCOUTED"), string.Empty, PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildName, buildingName));
            break;

        default:
            break;
        }

        // Same share-mail step as in battle mail, run after the summary is set.
        if (category == GameDefine.eMAIL_CATEGORY.SHARE)
        {
            UpdateSummary_ForShareMail();
        }
    }

    /// <summary>
    /// True only for city or guild building warning mail from the given user that is still inside
    /// the window. With sendTime 1000 and time 300, this holds while GetDueDay() returns less than
    /// 1300.
    /// </summary>
    public bool DidReconCityInTime(Int64 userid, Int64 time)
    {
        if ((mailType == GameDefine.eMAIL_TYPE.SCOUT_GUILD_BUILDING_WARNING || mailType == GameDefine.eMAIL_TYPE.SCOUT_WARNING))
        {
            if (titleInfo.UserID == userid && PublicMethod.GetDueDay() < time + sendTime)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same window test as DidReconCityInTime, but only for carrier warning mail, matched by user
    /// ID.
    /// </summary>
    public bool DidReconCarrierInTime(Int64 userid, Int64 time)
    {
        if (mailType == GameDefine.eMAIL_TYPE.SCOUT_WARNING_CARRIER && titleInfo.UserID == userid && PublicMethod.GetDueDay() < time + sendTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Matches resource scout mail by map cell rather than by user. Both CellX and CellY must equal
    /// the arguments, and the mail must still be inside the window.
    /// </summary>
    public bool DidReconResourceInTime(Int16 cellX, Int16 cellY, Int64 time)
    {
        if (mailType == GameDefine.eMAIL_TYPE.SCOUT_RESOURCE && titleInfo.CellX == cellX && titleInfo.CellY == cellY && PublicMethod.GetDueDay() < time + sendTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Matches guild building warning mail by cell. DidReconCityInTime accepts the same mail type
    /// but matches it by user ID.
    /// </summary>
    public bool DidReconFortressInTime(Int16 cellX, Int16 cellY, Int64 time)
    {
        if (mailType == GameDefine.eMAIL_TYPE.SCOUT_GUILD_BUILDING_WARNING && titleInfo.CellX == cellX && titleInfo.CellY == cellY && PublicMethod.GetDueDay() < time + sendTime)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Shop and system mail. The title is either a JSON object naming text keys or a data index, or
/// plain text used as it is.
/// </summary>
[Serializable]
public class MailTitle_Shop : IMailTitle
{
    /// <summary>
    /// Written by ParseTitle through JsonUtility. It is private and only read inside ParseTitle.
    /// </summary>
    JSONMAIL.JsonSystemTitle TitleInfo;
    public MailTitle_Shop(MAILTITLE titlebuffer) : base (titlebuffer)
    {
        // RefreshTitle runs before the raw summary is read. When SummaryLength is above zero, the
        // buffer's summary bytes replace any summary ParseTitle set.
        RefreshTitle();
        
        if (titlebuffer.SummaryLength > 0)
        {
            summary = titlebuffer.GetSummaryBytes().BytesString();
        }
    }
    public override void RefreshTitle()
    {
        // Only a title starting with "{" is treated as JSON. Anything else is shown as the title
        // directly, and a null title becomes an empty string.
        if (jsonTitle != null && jsonTitle.StartsWith("{"))
        {
            ParseTitle(jsonTitle);
        }
        else
        {
            title = jsonTitle ?? string.Empty;
        }
    }
    void ParseTitle (string jsonstring)
    {
        // Every exception is caught and ignored. Fields set before the failure keep their new
        // values, and the rest keep their old ones.
        try
        {
            TitleInfo = JsonUtility.FromJson<JSONMAIL.JsonSystemTitle>(jsonstring);
            
            // A non-empty TitleKey wins. The summary then comes from LordNameKey as a text key,
            // and the Text index is not used.
            if (!string.IsNullOrEmpty(TitleInfo.TitleKey))
            {
                title = NTextManager.Instance.GetText(TitleInfo.TitleKey);
                summary = NTextManager.Instance.GetText(TitleInfo.LordNameKey);
            }
            else
            {
                // Text must parse as an Int32 index. Non-numeric text, or a mail type other than
                // the two below, leaves the title unchanged.
                Int32 textIndex = 0;
                if (Int32.TryParse(TitleInfo.Text, out textIndex))
                {

                    // The quest subject gets ConditionValue in place of "{0}" when the text has
                    // that placeholder. A missing quest leaves the title unchanged.
                    if (mailType == GameDefine.eMAIL_TYPE.QUEST_REWARD)
                    {
                        QuestInfoData questdata = Datas.QuestInfo.Find(textIndex);
                        if (questdata != null)
                        {
                            string titlestr = NTextManager.Instance.GetText(questdata.Subject);
                            if (titlestr.Contains("{0}"))
                            {
                                title = string.Format(titlestr, questdata.ConditionValue);
                            }
                            else
                            {
                                title = titlestr;
                            }
                        }
                    }
                    else if (mailType == GameDefine.eMAIL_TYPE.ITEM)
                    {
                        // Mail shop package subjects have "{0}" replaced by 0, with no data value.
                        // A missing package leaves the title unchanged.
                        MailshopPackageInfoData mailpackage = Datas.MailshopPackageInfo.Find(textIndex);
                        if (mailpackage != null)
                        {
                            string titlestr = NTextManager.Instance.GetText(mailpackage.Subject);
                            if (titlestr.Contains("{0}"))
                            {
                                title = string.Format(titlestr, 0);
                            }
                            else
                            {
                                title = titlestr;
                            }

                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }
}
