/*
 * Handles guild-related acknowledgements and notifications from the game server on the client.
 * Each handler reads the incoming byte buffer as a FlatBuffers root object backed by a packet
 * pool. It copies the packet's fields into the singleton GuildManager and User state, then
 * refreshes, opens or closes whichever guild dialogs currently exist. GS_GUILD_INFO_ACK does the
 * most work: it fills either the player's own guild or a separate searched-guild object, then
 * updates field-map markers, depot assets and territory requests. The rank and master change
 * handlers touch state only when Result is 0, and otherwise report the error to the requesting
 * player through ErrorNetworkHandler.
 */
using GameLogic.Field;
using PROTOCOL;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using CHAT;
using ValtaNix;

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {

        /// <summary>
        /// Applies an on/off state for one guild skill or research kind, shows the matching alarm
        /// popup, and then tidies up the guild detail and research dialogs. The skill is first
        /// looked up in the player's own guild. That lookup decides both how SetSkill is called and
        /// whether DisableCategory runs. State 1 picks the open message and state 2 the close
        /// message; any other state still updates the stored skill but shows no alarm.
        /// </summary>
        public static void GS_GUILD_SKILL_STATE_SET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            // The pool supplies the packet object that GetRootAs fills. PacketData is used only
            // inside the try block, and the finally block disposes the pool, so every return path
            // releases it.
            var poolObj = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_STATE_SET_ACK>();
            try
            {
                var PacketData = PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_STATE_SET_ACK.GetRootAsGS_GUILD_SKILL_STATE_SET_ACK(byteBuffer, poolObj.NewPacket());

                // GetGuild returns the player's own guild object. skill is null when this kind has
                // never been stored in it.
                Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
                GUILD_SKILL_INFO skill = guild.GetSkill(PacketData.SkillKind);

                if (null == skill)
                {
                    // A kind not yet known is stored at level 0 with the packet's state, so a
                    // later packet for the same kind finds it through GetSkill and takes the else
                    // branch.
                    guild.SetSkill(PacketData.SkillKind, 0, PacketData.State);
                }
                else
                {
                    // For a known skill, the stored kind and level are passed back unchanged; only
                    // the state comes from the packet.
                    guild.SetSkill(skill._info.SkillKind, skill._info.SkillLevel, PacketData.State);
                }

                // 길드 같은 탭의 스킬이 On한 경우 타 스킬은 OFF 시킴
                if (null != skill)
                {
                    // This runs only for a skill that existed before this packet. A kind stored
                    // for the first time at level 0 above does not trigger DisableCategory.
                    guild.DisableCategory(skill._category, skill._info.SkillKind);
                }

                // Kinds of 20000 and above are resolved through the research UI table, and lower
                // kinds through the skill UI table. For example, 20001 uses GuildResearchUiInfo
                // and 1500 uses GuildSkillUiInfo. A kind missing from its table shows no alarm.
                if (20000 <= PacketData.SkillKind)
                {
                    Datas.GuildResearchUiInfoData info = Datas.GuildResearchUiInfo.Find(PacketData.SkillKind);
                    if (null != info)
                    {
                        // GetUIForm with a parent name returns the alarm popup instance. Set fills
                        // the text, the icon sprite name, the alarm type and the atlas name.
                        PopUpAlarmDlg alertMsg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                        if (PacketData.State == 1)
                        {
                            // The localized open message is formatted with the research's
                            // localized name as its only argument.
                            alertMsg.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_RESEARCH_OPEN_MESSAGE"), NTextManager.Instance.GetText(info.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                            //Chat_Start
                            {
                                // Only the client whose UID equals the packet's UID posts the
                                // guild auto-chat line; every other receiver only sees the alarm.
                                if (NrTSingleton<User>.Instance.UID == PacketData.UID)
                                {
                                    StringBuilder data = new StringBuilder();
                                    // The chat payload is ampersand-separated: text key, the
                                    // lord's name, then the numeric skill kind. For example, kind
                                    // 20001 gives "UI_GUILD_AUTOCHAT_RESEARCH_START&<lord
                                    // name>&20001".
                                    data.AppendFormat("{0}&{1}&{2}", "UI_GUILD_AUTOCHAT_RESEARCH_START", NrTSingleton<User>.Instance.LORD.GetName(), PacketData.SkillKind);
                                    NrTSingleton<ChatManager>.Instance.SendChatToGuild("", data.ToString(), 28);
                                }
                            }
                            //Chat_end
                        }
                        else if (PacketData.State == 2)
                        {
                            // State 2 uses the close message with the same name argument. No chat
                            // line is sent for a close.
                            alertMsg.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_RESEARCH_CLOSE_MESSAGE"), NTextManager.Instance.GetText(info.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }
                    }
                }
                else
                {
                    // The skill branch shows the same open and close messages as the research
                    // branch, but never sends a guild chat line.
                    Datas.GuildSkillUiInfoData info = Datas.GuildSkillUiInfo.Find(PacketData.SkillKind);
                    if (null != info)
                    {
                        PopUpAlarmDlg alertMsg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                        if (PacketData.State == 1)
                        {
                            alertMsg.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_RESEARCH_OPEN_MESSAGE"), NTextManager.Instance.GetText(info.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }
                        else if (PacketData.State == 2)
                        {
                            alertMsg.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_RESEARCH_CLOSE_MESSAGE"), NTextManager.Instance.GetText(info.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }
                    }
                }

                // 길드정보 창 열려 있을 때 스킬트리 스킬을 활성화 한 경우 팝업 닫는다.
                if (null != UIFormManager.Instance.FindUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled"))
                {
                    // FindUIForm only checks whether the form exists; GetUIForm then fetches the
                    // instance. Close runs only while that instance is visible.
                    GuildDetailDlgDisabled dlg = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled", "UI Root");
                    if (null != dlg && dlg.Visible)
                    {
                        dlg.Close();
                    }
                }

                // 연구소 창 열려 있을 때 스킬트리 스킬을 활성화 한 경우 갱신만 누른 것처럼 동작한다.
                if (null != UIFormManager.Instance.FindUIForm<GuildResearchDlg>("GuildResearchDlg"))
                {
                    GuildResearchDlg dlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg>("GuildResearchDlg", "UI Root");
                    if (null != dlg && dlg.Visible)
                    {
                        // The visible research dialog is refreshed in place and stays open.
                        dlg.Refresh();
                    }

                    // 연구포인트 정보 창 닫기
                    if (null != UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
                    {
                        GuildResearchDetailDlg2 detailDlg = UIFormManager.Instance.GetUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root");
                        if (null != detailDlg && dlg.Visible)
                        {
                            detailDlg.Close();
                        }
                    }
                }

                // The newer research dialog is handled the same way, but with RefreshControl. If
                // both research dialogs exist, both are processed in one call.
                if (null != UIFormManager.Instance.FindUIForm<GuildResearchDlg_new>("GuildResearchDlg_new"))
                {
                    GuildResearchDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg_new>("GuildResearchDlg_new", "UI Root");
                    if (null != dlg && dlg.Visible)
                    {
                        dlg.RefreshControl();
                    }

                    // 연구포인트 정보 창 닫기
                    if (null != UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
                    {
                        // Here the detail dialog is fetched with FindUIForm and closed whenever it
                        // exists, whether or not it is visible.
                        GuildResearchDetailDlg2 detailDlg = UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2");
                        if (null != detailDlg)
                        {
                            detailDlg.Close();
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit path, including exceptions thrown by the UI calls above.
                poolObj.Dispose();
            }
        }

        /// <summary>
        /// Shows a message box for pending guild join applicants, giving their count and one
        /// applicant's character name. When the packet has no applicants, nothing is shown.
        /// </summary>
        public static void GS_GUILD_MEMBER_APPLYLIST_GET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            var poolObj = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_APPLYLIST_GET_ACK>();
            try
            {
                var PacketData = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_APPLYLIST_GET_ACK.GetRootAsGS_GUILD_MEMBER_APPLYLIST_GET_ACK(byteBuffer, poolObj.NewPacket());

                string mailboxGuildName = string.Empty;
                // Each pass overwrites mailboxGuildName, so after the loop it holds the last
                // applicant's character name. For example, applicants A, B and C leave "C". With
                // no applicants it stays empty.
                for (short i = 0; i < PacketData.NumGuildApplicants; ++i)
                {
                    var applicant = PacketData.GetGuildMemberApplicant(i);
                    {
                        mailboxGuildName = TKString.BytesString(applicant.GetCharNameBytes());
                    }
                }

                if (0 < PacketData.NumGuildApplicants)
                {
                    MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                    if (dlg != null)
                    {
                        // The title and the body label are the same localized text. The body is
                        // "label:count", a CRLF, then the name, so three applicants with last name
                        // C give "<label>:3\r\nC".
                        dlg.Set(NTextManager.Instance.GetText("UI_MAIL_GUILD_JOIN_FORMAT"), string.Format("{0}:{1}\r\n{2}", NTextManager.Instance.GetText("UI_MAIL_GUILD_JOIN_FORMAT"), PacketData.NumGuildApplicants, mailboxGuildName), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                        dlg.Open();
                    }
                }
            }
            finally
            {
                poolObj.Dispose();
            }
        }

        //길드 버프 정보
        public static void GS_GUILD_BUFF_INFO_NFY(FlatBuffers.ByteBuffer byteBuffer)
        {
            // Adds every buff entry from the notification to the player's guild, then recomputes
            // the user's ship stats so the buffs take effect. Each Buff is built with 0 as its
            // first argument, the user's cached GUILDID, and the entry's kind, type, start,
            // expiration, cooldown and level. An empty list adds nothing, but the stat refresh
            // still runs.
            var poolObj = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_INFO_NFY>();
            try
            {
                var PacketData = PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_INFO_NFY.GetRootAsGS_GUILD_BUFF_INFO_NFY(byteBuffer, poolObj.NewPacket());

                for (int i = 0; i < PacketData.BuffInfoLength; ++i)
                {
                    Buff buff = new Buff(0, NrTSingleton<User>.Instance.GUILDID,
                                        PacketData.GetBuffInfo(i).Kind,
                                        PacketData.GetBuffInfo(i).Type,
                                        PacketData.GetBuffInfo(i).StartTime,
                                        PacketData.GetBuffInfo(i).ExpirationTime,
                                        PacketData.GetBuffInfo(i).CoolTime,
                                        PacketData.GetBuffInfo(i).BuffLevel);

                    // Buffs are only added here; nothing clears the guild's existing buffs first,
                    // so how a repeated kind is treated depends on AddBuff.
                    NrTSingleton<GuildManager>.Instance.GetGuild().AddBuff(buff); 
                }

                //동맹 버프 내 스텟에 적용해주어야한다
                NrTSingleton<User>.Instance.RefreshShipStat();
            }
            finally
            {
                poolObj.Dispose();
            }
        }

        /// <summary>
        /// Processes the full guild information response. On result 0 it first scans the members to
        /// find the master's ID and the player's own rank. It then decides whether the data belongs
        /// to the player's guild; data for another guild goes into the shared searched-guild
        /// object, which is cleared first. Next it loads the header, rank tags, notices, occupied
        /// cities, members, applicants and log into the chosen object. Finally it opens or
        /// refreshes dialogs and updates the field map and territory views. Result 6016 shows the
        /// disband alarm, and any other result does nothing.
        /// </summary>
        public static void GS_GUILD_INFO_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            var poolObj = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_ACK>();
            try
            {
                var PacketData = PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_ACK.GetRootAsGS_GUILD_INFO_ACK(byteBuffer, poolObj.NewPacket());

                if (PacketData.Result == 0)
                {
                    // Stays 0 when no member in the packet has rank 5.
                    Int64 masterID = 0;
                    // Captured before any of this packet is applied. An empty member list means
                    // the player's own guild was not loaded yet, and in that case the dialog
                    // branch further down is skipped.
                    bool bNotExistGuildInfo = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberCount() == 0;
                    // Set only from the player's own member entry, and later handed to the guild
                    // menu dialog as isAttendance.
                    bool bWithdrawDate = false;
                    for (short i = 0; i < PacketData.NumGuildMembers; ++i)
                    {
                        var gmember = PacketData.GetGuildMember(i);
                        // The PersonID of the member with rank 5 is passed to AddGuildInfo as the
                        // master ID. If several members match, the last one wins.
                        if (gmember.Rank == 5)
                        {
                            masterID = gmember.PersonID;
                        }

                        if (gmember.PersonID == NrTSingleton<User>.Instance.UID)
                        {
                            NrTSingleton<User>.Instance.GuildMemberRank = gmember.Rank;
                            if (NrTSingleton<User>.Instance.GUILDID == 0)
                            {
                                // A user whose cached GUILDID is 0 adopts the guild ID from their
                                // own member entry. That makes the bMyGuild test below succeed for
                                // a guild they have just joined.
                                NrTSingleton<User>.Instance.GUILDID = gmember.GuildID;
                            }

                            long curFixedTime = PublicMethod.GetDueDay_UTC(); //서버 갱신 시간 기준
                            long nowFixedTime = PublicMethod.GetNowFixedTime_UTC(); //현재 얼마나 지났나
                            // 세기넘어감 문제때문에 Utc 시간 비교해서 출석체크 8시간 지났는지 판단
                            if (gmember.AttendanceTime > nowFixedTime)
                            {
                                // True when the member's AttendanceTime is later than the current
                                // fixed UTC time returned by GetNowFixedTime_UTC.
                                bWithdrawDate = true;
                            }
                        }
                    }

                    // 내 길드 정보 팝업인지? 다른길드 정보 팝업인지? 판단
                    bool bMyGuild = NrTSingleton<User>.Instance.GUILDID == PacketData.Guild.GuildID;
                    // Data for another guild never counts as "not loaded", so the dialog branch
                    // below still runs for a searched guild.
                    if (!bMyGuild)
                    {
                        bNotExistGuildInfo = false;
                    }

                    Guild info = null;
                    // Own-guild data goes into the persistent guild object. Another guild's data
                    // replaces whatever the shared searched-guild object held, because Clear runs
                    // first.
                    if (bMyGuild)
                    {
                        info = NrTSingleton<GuildManager>.Instance.GetGuild();
                    }
                    else
                    {
                        info = NrTSingleton<GuildManager>.Instance.GetSearchedGuild();
                        info.Clear();
                    }

                    // The list always ends up with five entries, one per rank tag, and an empty
                    // string where the packet omits a tag. Index 0 therefore holds tag 1, and
                    // index 4 holds tag 5.
                    List<string> listRankTag = new List<string>();

                    if (PacketData.GetRankTag1Bytes().HasValue)
                        listRankTag.Add(TKString.BytesString(PacketData.GetRankTag1Bytes()));
                    else
                        listRankTag.Add(string.Empty);

                    if (PacketData.GetRankTag2Bytes().HasValue)
                        listRankTag.Add(TKString.BytesString(PacketData.GetRankTag2Bytes()));
                    else
                        listRankTag.Add(string.Empty);

                    if (PacketData.GetRankTag3Bytes().HasValue)
                        listRankTag.Add(TKString.BytesString(PacketData.GetRankTag3Bytes()));
                    else
                        listRankTag.Add(string.Empty);

                    if (PacketData.GetRankTag4Bytes().HasValue)
                        listRankTag.Add(TKString.BytesString(PacketData.GetRankTag4Bytes()));
                    else
                        listRankTag.Add(string.Empty);

                    if (PacketData.GetRankTag5Bytes().HasValue)
                        listRankTag.Add(TKString.BytesString(PacketData.GetRankTag5Bytes()));
                    else
                        listRankTag.Add(string.Empty);

                    string noticeTitle = string.Empty;
                    // A missing notice title or content becomes an empty string rather than null
                    // before it reaches AddGuildInfo.
                    if (PacketData.GetGuildNoticeTitleBytes().HasValue)
                    {
                        noticeTitle = TKString.BytesString(PacketData.GetGuildNoticeTitleBytes().Value);
                    }

                    string noticeMessage = string.Empty;
                    if (PacketData.GetGuildNoticeContentBytes().HasValue)
                    {
                        noticeMessage = TKString.BytesString(PacketData.GetGuildNoticeContentBytes().Value);
                    }

                    // Name, nickname, guild message and recruit message fall back to empty strings
                    // when their length is 0. ImmediateJoin is narrowed to a byte for the call.
                    info.AddGuildInfo(PacketData.Guild.GuildID, PacketData.Guild.CreateDate, PacketData.Guild.SetImage, PacketData.Guild.Point,
                                                PacketData.Guild.Rank,
                                                (byte)PacketData.Guild.ImmediateJoin, PacketData.Guild.JoinConditionLevel, PacketData.Guild.JoinConditionPoint, PacketData.GuildMaxMemberNum,
                                                PacketData.Guild.LanguageID, PacketData.Guild.FlagInfo.FlagID, PacketData.Guild.FlagInfo.SymbolID,
                                                PacketData.Guild.GuildNameLength > 0 ? TKString.BytesString(PacketData.Guild.GetGuildNameBytes()) : string.Empty,
                                                PacketData.Guild.GuildNickNameLength > 0 ? TKString.BytesString(PacketData.Guild.GetGuildNickNameBytes()) : string.Empty,
                                                masterID, TKString.BytesString(PacketData.Guild.GetMasterNameBytes()),
                                                PacketData.Guild.GuildMessageLength > 0 ? TKString.BytesString(PacketData.Guild.GetGuildMessageBytes()) : string.Empty,
                                                PacketData.Guild.RecruitMessageLength > 0 ? TKString.BytesString(PacketData.Guild.GetRecruitMessageBytes()) : string.Empty,
                                                PacketData.Guild.Funds, PacketData.Guild.GuildHonorPoint, PacketData.Guild.RelocationPoint
                                                , PacketData.Guild.RelocationTime, PacketData.Guild.NationalFlag,
                                                noticeTitle, noticeMessage, listRankTag.ToArray(), PacketData.RegionMove);

                    // Only city kinds from 1 to 60 are recorded; 0, negative values and anything
                    // above 60 are skipped. For example, kinds {0, 12, 61} record only 12.
                    for (short i = 0; i < PacketData.Guild.OccupationCityKindLength; i++)
                    {
                        if (0 >= PacketData.Guild.GetOccupationCityKind(i) || 60 < PacketData.Guild.GetOccupationCityKind(i))
                            continue;

                        info.AddOccupationCityKind(PacketData.Guild.GetOccupationCityKind(i));
                    }

                    //Occupation 지역정보를 알고난 이후에 버프 타입을 갱신해 줍니다.
                    for (short i = 0; i < PacketData.Guild.OccupationCityKindLength; i++)
                    {
                        if (0 >= PacketData.Guild.GetOccupationCityKind(i) || 60 < PacketData.Guild.GetOccupationCityKind(i))
                            continue;

                        // The same 1 to 60 filter applies. Kinds for which the user has no
                        // TradeCity return null and are skipped.
                        TradeCity city = NrTSingleton<User>.Instance.GetTradeCity(PacketData.Guild.GetOccupationCityKind(i));

                        if (null != city)
                            city.UpdateBuffData();
                    }

                    for (short i = 0; i < PacketData.NumGuildMembers; ++i)
                    {
                        var gmember = PacketData.GetGuildMember(i);
                        // Each raw FlatBuffers member entry is handed to SetMemberInfo, which
                        // stores it in the chosen guild object.
                        info.SetMemberInfo(gmember);
                    }

                    for (short i = 0; i < PacketData.NumGuildApplicants; ++i)
                    {
                        var applicant = PacketData.GetGuildMemberApplicant(i);
                        // Applicants are added from the same packet after the members, followed by
                        // the guild log.
                        info.AddApplicantInfo(applicant);
                    }

                    info.AddGuildLog(PacketData.GuildLog);

                    // Collects every notice ID in packet order and hands the list to
                    // CheckNewNotice.
                    List<long> listNoticeId = new List<long>();
                    for (short i = 0; i < PacketData.GuildNoticeIDLength; ++i)
                    {
                        listNoticeId.Add(PacketData.GetGuildNoticeID(i));
                    }

                    // 마지막에 서버로부터 노티스 리스트 갱신을 허용했었는지 확인해서 팝업을 표시한다.
                    info.CheckNewNotice(listNoticeId);

                    // A nonzero JustDataRefresh keeps the data but opens no dialog. Dialogs are
                    // also skipped when the player's own guild had no members before this packet.
                    if (bNotExistGuildInfo == false && System.Convert.ToBoolean(PacketData.JustDataRefresh) == false)
                    {
                        if (bMyGuild)
                        {
                            // The attendance flag is set before Open and Refresh so both see it.
                            // The menu dialog is opened only if hidden, but it is refreshed either
                            // way.
                            GuildMenuDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
                            dlg.isAttendance = bWithdrawDate;
                            if (!dlg.Visible)
                                dlg.Open();

                            dlg.Refresh();

                            // 길드 정보 팝업이 갱신이 아니라 생성 되야 하는 상황이라면 우편함 닫기
                            if (null != UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg"))
                            {
                                // When the guild menu is shown through this path, a visible mail
                                // list is closed.
                                MailListDlg mailDlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
                                if (null != mailDlg && mailDlg.Visible)
                                    mailDlg.Close();
                            }
                        }
                        else
                        {
                            // For another guild, the member list is closed and then opened again,
                            // with SetMyGuild given false. A fresh Open therefore happens even
                            // when the list was already on screen.
                            UIFormManager.Instance.CloseUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
                            GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new", "UI Root");
                            dlg.SetMyGuild(bMyGuild);
                            dlg.Open();
                        }
                    }

                    // For the player's own guild, a visible member list is refreshed even when
                    // JustDataRefresh suppressed the dialog branch above.
                    if (bMyGuild)
                    {
                         // 자동갱신으로 인한 길드멤버리스트 창 갱신
                        GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new", "UI Root");
                        if (null != dlg)
                        {
                            if (dlg.Visible)
                                dlg.Refresh();
                        }
                    }


                    // 채팅창의 길드 자원갱신이 오지 않았을 경우 길드 정보창에서 수급량을 갱신시켜준다.
                    if (bMyGuild)
                    {
                        // 길드 자원관련
                        {
                            // Depot totals and daily amounts are each applied only when present in
                            // the packet, and both are keyed by the player's UID.
                            if (null != PacketData.DepotAsset)
                                NrTSingleton<GuildManager>.Instance.SetDepotAsset(NrTSingleton<User>.Instance.UID, PacketData.DepotAsset.Food, PacketData.DepotAsset.Iron, PacketData.DepotAsset.Oil, PacketData.DepotAsset.Silver, PacketData.DepotAsset.Gold);

                            if (null != PacketData.DepotDayAsset)
                                NrTSingleton<GuildManager>.Instance.SetDepotDayAsset(NrTSingleton<User>.Instance.UID, PacketData.DepotDayAsset.Food, PacketData.DepotDayAsset.Iron, PacketData.DepotDayAsset.Oil, PacketData.DepotDayAsset.Silver, PacketData.DepotDayAsset.Gold);
                        }

                    }

                    FieldMapDlg fdlg = UIFormManager.Instance.GetUIForm<FieldMapDlg>("FieldMapDlg", "UI Root");

                    // 필드맵 길드 깃발정보 갱신 추가
                    FieldMapContoller fmc = UnityEngine.GameObject.FindObjectOfType<FieldMapContoller>();
                    // FindObjectOfType returns null when no FieldMapContoller exists in the loaded
                    // scene. In that case the flag refresh is skipped.
                    if (null != fmc)
                    {
                        fmc.UpdateInfo();
                    }

                    // 필드맵 길드 임페리얼 패턴 갱신
                    FieldMapMono map = FieldMapManager.Get(FieldType.National);
                    // The national field map's region object is looked up by the player's cached
                    // GUILDID. Only the player's own guild updates the region and the field
                    // manager's guild info.
                    if (bMyGuild && null != map)
                    {
                        RegionObject region = FieldMapManager.Get(FieldType.National).fManager.GetRegionObject(NrTSingleton<User>.Instance.GUILDID);

                        if (null != region) region.UpdateInfo();
                        if (null != map.fManager) map.fManager.UpdateGuildInfo();
                    }

                    if (bMyGuild)
                    {
                        // 길드 업무에서 길드관련 옵셔널 스테이터스 변경한거 적용
                        NrTSingleton<GuildManager>.Instance.SetGuildFlag();
                    }

                    // Runs for both own-guild and searched-guild results, after every other update
                    // in this branch.
                    NrTSingleton<Territory>.Instance.UpdateWorkGuildRequest();
                }
                // 길드해체
                else if (PacketData.Result == 6016)
                {
                    // OpenUIForm with true opens the alarm directly; no earlier GetUIForm call is
                    // used on this path.
                    PopUpAlarmDlg alertMsg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    alertMsg.Set(NTextManager.Instance.GetText("UI_GUILD_LOG_DISBAND"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
            }
            finally
            {
                poolObj.Dispose();
            }
        }

        /// <summary>
        /// Applies a guild member rank change. On success, the member is looked up in the player's
        /// guild. An unknown member, or a rank equal to the current one, ends the handler with no
        /// alarm and no dialog change. Result 500 is ignored silently. Any other failure shows an
        /// error box only to the client whose UID equals OfficerID.
        /// </summary>
        public static void GS_GUILD_MEMBER_RANK_CHANGE_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            var poolObj = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_RANK_CHANGE_ACK>();
            try
            {
                var PacketData = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_RANK_CHANGE_ACK.GetRootAsGS_GUILD_MEMBER_RANK_CHANGE_ACK(byteBuffer, poolObj.NewPacket());

                // (길드원 관직 변경) 서버 메시지에서 실패시 데이터 변경을 하지 않도록 처리
                if (PacketData.Result == 0)
                {
                    // 성공인 경우에만 기존 관직과 현재 관직을 비교하여 창을 띄운다.
                    GuildMember member = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(PacketData.TUserID);
                    if (null != member)
                    {
                        // Returning here still runs the finally block, so the pool is disposed.
                        if (member.GetRank() == (DEFINE.GuildDefine.eGUILD_MEMBER_RANK)PacketData.ChangeRank)
                            return;

                        // Up or down is a plain numeric comparison of old and new rank. For
                        // example, 2 to 4 counts as up and 4 to 2 as down.
                        bool bRankUp = (byte)member.GetRank() < PacketData.ChangeRank;

                        // The stored member is updated before the alarm and the dialog refreshes,
                        // so those read the new rank.
                        member.SetRank((DEFINE.GuildDefine.eGUILD_MEMBER_RANK)PacketData.ChangeRank);

                        if (PacketData.TUserID == NrTSingleton<User>.Instance.UID)
                        {
                            // When the target is the player, the user's cached rank is updated as
                            // well.
                            NrTSingleton<User>.Instance.GuildMemberRank = PacketData.ChangeRank;
                        }
                        PopUpAlarmDlg alertMsg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                        // The alarm text is formatted with the member's character name and the
                        // localized up or down word.
                        alertMsg.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_CHANGE_RANK"), member.GetCharName(), bRankUp ? NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_CHANGE_RANK_UP") : NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_CHANGE_RANK_DOWN")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

                        // 길드관직 변경창 켜져 있음면 창 닫기
                        if (null != UIFormManager.Instance.FindUIForm<GuildMemberDlg>("GuildMemberDlg"))
                        {
                            GuildMemberDlg dlg = UIFormManager.Instance.GetUIForm<GuildMemberDlg>("GuildMemberDlg", "UI Root");
                            if (null != dlg && dlg.Visible)
                                dlg.Close();
                        }

                        // 길드 멤버 리스트 창 갱신은 꼭 필요함.
                        if (null != UIFormManager.Instance.FindUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new"))
                        {
                            GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new", "UI Root");
                            if (null != dlg && dlg.Visible)
                            {
                                // The visible member list is switched to own-guild mode before
                                // Refresh.
                                dlg.SetMyGuild(true);
                                dlg.Refresh();
                            }
                        }
                    }
                }
                else
                {
                    if (500 == PacketData.Result) // 암것도 안함
                        return;

                    // 기존에 하던대로 관직 변경을 성공시킨 사람에게는 에러 발생시 에러 창을 띄워준다.
                    if (PacketData.OfficerID == NrTSingleton<User>.Instance.UID)
                    {
                        // DEFAULTPARAM is a shared static, so it is cleared before a new
                        // customFunc is attached. OnError then receives the result code together
                        // with it.
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = () =>
                        {
                            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                            if (dlg != null)
                            {
                                // The failure text is formatted with the numeric result code.
                                dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_CHANGE_RANK_FAIL"), PacketData.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                            }
                        };
                        ErrorNetworkHandler.OnError(PacketData.Result, ErrorNetworkHandler.DEFAULTPARAM);
                    }
                }
            }
            finally
            {
                poolObj.Dispose();
            }
        }

        /// <summary>
        /// Hands guild master status from DemotedMasterID to UserID. On success, both members must
        /// exist in the player's guild or the handler returns with nothing changed. The stored
        /// ranks become sub master and master, the guild's master name is updated, and the user's
        /// cached rank is set from the packet when the player is either party. Afterwards the alarm
        /// is shown unless the user is withdrawing, and the member dialogs are closed or refreshed.
        /// On failure, only the client whose UID equals UserID gets an error box.
        /// </summary>
        public static void GS_GUILD_MEMBER_MASTER_CHANGE_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            var poolObj = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_MASTER_CHANGE_ACK>();
            try
            {
                var PacketData = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_MASTER_CHANGE_ACK.GetRootAsGS_GUILD_MEMBER_MASTER_CHANGE_ACK(byteBuffer, poolObj.NewPacket());

                #region 길드 리뉴얼 작업 1차
                // (길드 마스터 변경) 서버에서 실패시에도 데이터 변경을 하지 않도록 처리
                if (PacketData.Result == 0)
                {
                    // GM과 USER 둘다 갱신 해준다.
                    GuildMember demotedMaster = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(PacketData.DemotedMasterID);
                    // Both members are looked up before any rank is set, so if either is missing
                    // neither rank changes.
                    if (null == demotedMaster)
                        return;
                    GuildMember newMaster = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(PacketData.UserID);
                    if (null == newMaster) 
                        return;

                    // The stored member ranks are fixed to sub master and master. The user's own
                    // cached rank instead comes from DemotedMasterChangedRank and UserChangedRank
                    // in the packet.
                    demotedMaster.SetRank(DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SUB_MASTER);
                    newMaster.SetRank(DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER);

                    NrTSingleton<GuildManager>.Instance.GetGuild().SetMasterName(newMaster.GetCharName());

                    // 개인 길드 관직 변경
                    // 교체될 길드마스터 (본인)이 길드 마스터를 했을 때는 관직을 낮게
                    if (PacketData.DemotedMasterID == NrTSingleton<User>.Instance.UID)
                        NrTSingleton<User>.Instance.GuildMemberRank = PacketData.DemotedMasterChangedRank;

                    // 대상이 본인일 때는 본인이 길드 마스터가 되므로 관직을 높게
                    if (PacketData.UserID == NrTSingleton<User>.Instance.UID)
                        NrTSingleton<User>.Instance.GuildMemberRank = PacketData.UserChangedRank;

                    // 탈퇴 대기기간 중이 아닐때만 창을 띄운다.
                    if (!NrTSingleton<User>.Instance.isUserWithdraw)
                    {
                        // This alarm is skipped while isUserWithdraw is set; the dialog updates
                        // below still run.
                        PopUpAlarmDlg alertMsg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                        alertMsg.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_CHANGE_LEADER"), newMaster.GetCharName()), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                    }

                    // 길드관직 변경창 켜져 있음면 창 닫기
                    if (null != UIFormManager.Instance.FindUIForm<GuildMemberDlg>("GuildMemberDlg"))
                    {
                        GuildMemberDlg dlg = UIFormManager.Instance.GetUIForm<GuildMemberDlg>("GuildMemberDlg", "UI Root");
                        if (null != dlg && dlg.Visible)
                            dlg.Close();
                    }

                    // 길드 멤버 리스트 창 갱신은 꼭 필요함.
                    if (null != UIFormManager.Instance.FindUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new"))
                    {
                        GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new", "UI Root");
                        if (null != dlg && dlg.Visible)
                        {
                            dlg.SetMyGuild(true);
                            dlg.Refresh();
                        }
                    }

                    // 탈퇴진행 길드원일 때 길드명령철회 버튼이 변경되도록 UI 갱신 필요
                    if (null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
                    {
                        GuildMenuDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
                        if (null != dlg && dlg.Visible)
                        {
                            // The visible guild menu is refreshed so its buttons reflect the
                            // player's new rank.
                            dlg.Refresh();
                        }
                    }
                }
                else
                {
                    // 기존에 하던대로 관직 변경을 성공시킨 사람에게는 에러 발생시 에러 창을 띄워준다.
                    if (PacketData.UserID == NrTSingleton<User>.Instance.UID)
                    {
                        // Uses the same shared DEFAULTPARAM pattern as the rank change, with the
                        // leader-change failure text and the numeric result code.
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = () =>
                        {
                            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                            if (dlg != null)
                            {
                                dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_CHANGE_LEADER_FAIL"), PacketData.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                            }
                        };
                        ErrorNetworkHandler.OnError(PacketData.Result, ErrorNetworkHandler.DEFAULTPARAM);
                    }
                }
                #endregion
            }
            finally
            {
                poolObj.Dispose();
            }
        }

        /// <summary>
        /// Parses the nation chat acknowledgement and passes the typed packet to the
        /// GS_CHAT_NATION_SEND_ACK overload that takes the FlatBuffers object.
        /// </summary>
        public static void GS_CHAT_NATION_SEND_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            var poolObj = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_CHAT_NATION_SEND_ACK>();
            try
            {
                var packetData = PROTOCOL.FLATBUFFERS.GS_CHAT_NATION_SEND_ACK.GetRootAsGS_CHAT_NATION_SEND_ACK(byteBuffer, poolObj.NewPacket());

                // The overload runs before the finally block disposes the pool, so the packet
                // object is still in use while it executes.
                GS_CHAT_NATION_SEND_ACK(packetData);
            }
            finally
            {
                poolObj.Dispose();
            }
        }
    }
}
