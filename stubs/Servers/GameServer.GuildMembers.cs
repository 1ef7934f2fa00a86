// Stand-in for the game server's guilds: a player founds a guild (named, with a three-letter tag)
// for the founding cost of the constants table the client reads (ConstInfo's
// AllianceFoundationCost) and becomes its master; the guild list pages and searches the guilds the
// stand-in holds, six a page as the client lays them out; a player joins a guild that takes
// members at once, or applies to one that doesn't; members write notices on its board, and its
// log keeps who joined and who left. What the players did stays in the guilds kept here.
using System;
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using GUILD = PROTOCOL.FLATBUFFERS.GUILD;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>The guild the player is a member of; 0 for none.</summary>
        public long GuildID;

        /// <summary>The player's rank in it (GuildDefine.eGUILD_MEMBER_RANK: 5 is the master, 1 a new member).</summary>
        public byte GuildRank;

        public long GuildJoinTime;
    }

    public sealed partial class GameServer
    {
        public const byte RANK_MASTER = 5;
        public const byte RANK_MEMBER = 1;

        /// <summary>The founding cost's lack of gold, as GS_GUILD_CREATE_ACK's handler reads it.</summary>
        public const int CREATE_NOT_ENOUGH_GOLD = 12;

        /// <summary>Guilds a page of the list, as GuildListDlg places a page's rows ((page - 1) * 6).</summary>
        const int GUILDS_A_PAGE = 6;

        public sealed class GameGuild
        {
            public long ID;
            public string Name;
            public string Tag;
            public string Message;
            public long MasterUid;
            public long CreateDate;
            /// <summary>
            /// A new guild takes members at once (a guess: no caller shows the real server's
            /// default; GuildSettingDlg turns it).
            /// </summary>
            public bool ImmediateJoin = true;
            public int LevelCondition;
            public long PointCondition;
            /// <summary>The flag and symbol (GuildFlag, GuildFlagSymbol; the first of each at the founding) and the language.</summary>
            public short FlagID = 1, SymbolID = 1, LanguageID;
            /// <summary>The names the master gives the ranks 1 to 5 (empty: the rank's own).</summary>
            public readonly string[] RankTags = { "", "", "", "", "" };
            public readonly List<GameUser> Members = new List<GameUser>();
            public readonly List<GameUser> Applicants = new List<GameUser>();
            /// <summary>The guild's sail colours (type, pattern, colour, scale) its master saved from the dye screen; null until then.</summary>
            public byte[] Sail;
            /// <summary>The lords its officers invited (their uids), until they accept.</summary>
            public readonly List<long> Invited = new List<long>();
            public readonly List<Notice> Notices = new List<Notice>();
            /// <summary>What happened in the guild, oldest first.</summary>
            public readonly List<Log> Logs = new List<Log>();
        }

        public sealed class Log
        {
            public long ID;
            public DEFINE.GuildDefine.eGUILD_LOG_TYPE Type;
            public long Time;
            public string Who;
        }

        /// <summary>Log entries a page (a guess: no caller shows the real server's).</summary>
        const int LOGS_A_PAGE = 20;

        public sealed class Notice
        {
            public long ID;
            public long WriterUid;
            public string WriterName;
            public byte WriterRank;
            public string Title;
            public string Contents;
            public long Time;
        }

        readonly List<GameGuild> guilds = new List<GameGuild>();
        long lastGuildID = 500;
        long lastNoticeID;
        static long lastLogID;

        /// <summary>The guilds the stand-in holds, in the order they were founded.</summary>
        public IEnumerable<GameGuild> Guilds
        {
            get { lock (guilds) return guilds.ToList(); }
        }

        public GameGuild FindGuild(long id)
        {
            lock (guilds)
                return guilds.Find(g => g.ID == id);
        }

        /// <summary>The guild the player is a member of; null for none.</summary>
        GameGuild MyGuild(GameUser user)
        {
            return user.GuildID == 0 ? null : FindGuild(user.GuildID);
        }

        static Offset<GUILDFLAG> Flag(FlatBufferBuilder fbb, GameGuild guild)
        {
            return GUILDFLAG.CreateGUILDFLAG(fbb, guild.FlagID, guild.SymbolID);
        }

        static VectorOffset Text(FlatBufferBuilder fbb, string text)
        {
            return GUILD.CreateGuildNameVector(fbb, TKString.StringBytes(text ?? string.Empty));
        }

        static string MasterName(GameGuild guild)
        {
            GameUser master = guild.Members.Find(m => m.Uid == guild.MasterUid);
            return master == null ? string.Empty : master.NickName;
        }

        /// <summary>
        /// The guild as the viewer gets it: its Rank is the viewer's rank in it (0 for another's
        /// guild), as the client keeps it (Guild.AddGuildInfo's rank, read back as
        /// User.GuildMemberRank).
        /// </summary>
        static Offset<GUILD> GuildTable(FlatBufferBuilder fbb, GameGuild guild, GameUser viewer)
        {
            VectorOffset name = Text(fbb, guild.Name), tag = Text(fbb, guild.Tag), master = Text(fbb, MasterName(guild)), message = Text(fbb, guild.Message);
            Offset<GUILDFLAG> flag = Flag(fbb, guild);
            return GUILD.CreateGUILD(fbb, guild.ID, guild.CreateDate, Rank: viewer.GuildID == guild.ID ? viewer.GuildRank : (byte)0, ImmediateJoin: (sbyte)(guild.ImmediateJoin ? 1 : 0), JoinCondition_Level: guild.LevelCondition,
                JoinCondition_Point: guild.PointCondition, GuildNameOffset: name, GuildNickNameOffset: tag, MasterNameOffset: master, GuildMessageOffset: message, FlagInfoOffset: flag, LanguageID: guild.LanguageID);
        }

        static Offset<GUILDMEMBER> MemberTable(FlatBufferBuilder fbb, GameUser member)
        {
            VectorOffset name = Text(fbb, member.NickName);
            return GUILDMEMBER.CreateGUILDMEMBER(fbb, member.Uid, member.GuildID, member.Level, member.GuildRank, Now(), member.GuildJoinTime, CharNameOffset: name,
                BattlePower: BattlePower(member), IsOnline: (byte)(member.Socket != null && member.Socket.Connected ? 1 : 0));
        }

        static Offset<GUILDMEMBER_APPLICANT> ApplicantTable(FlatBufferBuilder fbb, GameUser applicant)
        {
            VectorOffset name = Text(fbb, applicant.NickName);
            return GUILDMEMBER_APPLICANT.CreateGUILDMEMBER_APPLICANT(fbb, applicant.Uid, applicant.Level, Now(), CharNameOffset: name, BattlePower: BattlePower(applicant));
        }

        static Offset<GUILD_NOTICE> NoticeTable(FlatBufferBuilder fbb, long guildID, Notice notice)
        {
            VectorOffset writer = Text(fbb, notice.WriterName), title = Text(fbb, notice.Title), contents = Text(fbb, notice.Contents);
            return GUILD_NOTICE.CreateGUILD_NOTICE(fbb, notice.ID, guildID, (sbyte)notice.WriterRank, writer, 0, title, contents, notice.Time);
        }

        /// <summary>Sends the packet to each member of the guild.</summary>
        static void SendMembers(GameGuild guild, ePACKET_ID id, FlatBufferBuilder fbb)
        {
            foreach (GameUser member in guild.Members.ToList())
                Send(member, id, fbb);
        }

        /// <summary>
        /// Whether the member's rank holds the authority (GameDefine.eGUILD_RANK_AUTHORITH), as the
        /// client's GuildManager.CheckAuthorization reads GuildRankAuthorityInfo.
        /// </summary>
        static bool Grants(GameUser member, DEFINE.GameDefine.eGUILD_RANK_AUTHORITH authority)
        {
            JObject row = Tables.Find("GuildRankAuthorityInfo", "GuildRankAuthorityInfos", "GuildAuthority", (int)authority);
            JArray ranks = row == null ? null : row["GuildRank"] as JArray;
            return member.GuildRank >= 1 && ranks != null && member.GuildRank <= ranks.Count && (int)ranks[member.GuildRank - 1] == 1;
        }

        #region The list, a guild's page

        void GS_GUILD_LIST_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_LIST_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_LIST_REQ.GetRootAsGS_GUILD_LIST_REQ(body);
            string name = TKString.BytesString(req.GetGuildNameBytes());
            string master = TKString.BytesString(req.GetMasterNameBytes());
            bool search = !string.IsNullOrEmpty(name) || !string.IsNullOrEmpty(master);
            List<GameGuild> found;
            lock (guilds)
                found = guilds.Where(g => !search || (name.Length > 0 && g.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                    || (master.Length > 0 && MasterName(g).IndexOf(master, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            int page = Math.Max(1, req.CurPage);
            int maxPage = Math.Max(1, (found.Count + GUILDS_A_PAGE - 1) / GUILDS_A_PAGE);
            List<GameGuild> rows = found.Skip((page - 1) * GUILDS_A_PAGE).Take(GUILDS_A_PAGE).ToList();

            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            Offset<GUILD_LIST>[] list = rows.Select(g =>
            {
                VectorOffset guildName = Text(fbb, g.Name), tag = Text(fbb, g.Tag), masterName = Text(fbb, MasterName(g));
                Offset<GUILDFLAG> flag = Flag(fbb, g);
                return GUILD_LIST.CreateGUILD_LIST(fbb, g.Members.Sum(BattlePower), (short)g.Members.Count, flag, guildName, tag, masterName, g.ID, g.ImmediateJoin ? 1 : 0,
                    g.LevelCondition, (int)g.PointCondition, 0, (short)ConstValue("GuildMemberMaximum"));
            }).ToArray();
            VectorOffset vector = GS_GUILD_LIST_ACK.CreateGuildListVector(fbb, list);
            fbb.Finish(GS_GUILD_LIST_ACK.CreateGS_GUILD_LIST_ACK(fbb, (short)page, vector, (short)list.Length, search ? 1 : 0, (short)maxPage).Value);
            Send(user, ePACKET_ID.GS_GUILD_LIST_ACK, fbb);
        }

        /// <summary>A guild's page, the player's own (its menu) or another's (its information).</summary>
        void GS_GUILD_DETAILINFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_REQ.GetRootAsGS_GUILD_DETAILINFO_REQ(body);
            string searched = TKString.BytesString(req.GetSearchGuildNameBytes());
            GameGuild guild;
            lock (guilds)
                guild = guilds.Find(g => g.ID == req.GuildUID || (searched.Length > 0 && g.Name == searched));
            if (guild == null)
            {
                // The answer has no result to refuse with: a guild no longer held is not answered.
                Console.WriteLine("[game] GS_GUILD_DETAILINFO_REQ: no guild {0}", req.GuildUID);
                return;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            Notice last = guild.Notices.LastOrDefault();
            VectorOffset message = Text(fbb, guild.Message), name = Text(fbb, guild.Name), tag = Text(fbb, guild.Tag), master = Text(fbb, MasterName(guild));
            VectorOffset noticeContent = Text(fbb, last == null ? string.Empty : last.Contents), noticeTitle = Text(fbb, last == null ? string.Empty : last.Title);
            Offset<GUILDFLAG> flag = Flag(fbb, guild);
            fbb.Finish(GS_GUILD_DETAILINFO_ACK.CreateGS_GUILD_DETAILINFO_ACK(fbb, guild.Members.Sum(BattlePower), guild.CreateDate, guild.Members.Count, flag, 0, message, name, tag, master, noticeContent, noticeTitle,
                default(VectorOffset), 0, guild.ID, guild.ImmediateJoin ? 1 : 0, 0, guild.LevelCondition, guild.MasterUid, ConstValue("GuildMemberMaximum"), 0,
                guild.ID == user.GuildID ? 1 : 0, 0, guild.PointCondition).Value);
            Send(user, ePACKET_ID.GS_GUILD_DETAILINFO_ACK, fbb);
        }

        /// <summary>A guild with its members, applicants and notices.</summary>
        void GS_GUILD_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_REQ.GetRootAsGS_GUILD_INFO_REQ(body);
            GameGuild guild = FindGuild(req.GuildID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(1024);
            if (guild == null)
                fbb.Finish(GS_GUILD_INFO_ACK.CreateGS_GUILD_INFO_ACK(fbb, (int)eRESULT.GUILD_NO_GUILD).Value);
            else
                fbb.Finish(GuildInfo(fbb, guild, user, req.JustDataRefresh).Value);
            Send(user, ePACKET_ID.GS_GUILD_INFO_ACK, fbb);
            if (guild != null && guild.ID == user.GuildID)
                SendGuildSkills(user, guild); // the guild's researches (GameServer.GuildFacilities)
        }

        static Offset<GS_GUILD_INFO_ACK> GuildInfo(FlatBufferBuilder fbb, GameGuild guild, GameUser viewer, bool justDataRefresh)
        {
            Offset<GUILD> table = GuildTable(fbb, guild, viewer);
            VectorOffset members = GS_GUILD_INFO_ACK.CreateGuildMemberVector(fbb, guild.Members.Select(m => MemberTable(fbb, m)).ToArray());
            VectorOffset applicants = GS_GUILD_INFO_ACK.CreateGuildMemberApplicantVector(fbb, guild.Applicants.Select(a => ApplicantTable(fbb, a)).ToArray());
            VectorOffset noticeIDs = GS_GUILD_INFO_ACK.CreateGuildNoticeIDVector(fbb, guild.Notices.Select(n => n.ID).ToArray());
            Notice last = guild.Notices.LastOrDefault();
            VectorOffset noticeTitle = Text(fbb, last == null ? string.Empty : last.Title), noticeContent = Text(fbb, last == null ? string.Empty : last.Contents);
            Log newest = guild.Logs.LastOrDefault();
            Offset<GUILD_LOG> log = newest == null ? default(Offset<GUILD_LOG>) : LogTable(fbb, guild.ID, newest);
            return GS_GUILD_INFO_ACK.CreateGS_GUILD_INFO_ACK(fbb, 0, (sbyte)(justDataRefresh ? 1 : 0), ConstValue("AllianceFoundationCost"), 0, 0, 0,
                guild.Members.Count, guild.Applicants.Count, table, members, applicants, ConstValue("GuildMemberMaximum"), GuildLogOffset: log,
                RankTag1Offset: Text(fbb, guild.RankTags[0]), RankTag2Offset: Text(fbb, guild.RankTags[1]), RankTag3Offset: Text(fbb, guild.RankTags[2]),
                RankTag4Offset: Text(fbb, guild.RankTags[3]), RankTag5Offset: Text(fbb, guild.RankTags[4]),
                GuildNoticeIDOffset: noticeIDs, GuildNoticeTitleOffset: noticeTitle, GuildNoticeContentOffset: noticeContent, myGuild: true,
                DepotAssetOffset: DepotAsset(fbb, viewer, false), DepotDayAssetOffset: DepotAsset(fbb, viewer, true)); // the viewer's stock in the depots (GameServer.GuildFacilities)
        }

        #endregion

        #region Found a guild

        void GS_GUILD_CREATE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_CREATE_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_CREATE_REQ.GetRootAsGS_GUILD_CREATE_REQ(body);
            string name = TKString.BytesString(req.GetGuildNameBytes());
            string tag = TKString.BytesString(req.GetGuildNickNameBytes());
            int cost = ConstValue("AllianceFoundationCost");
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            int result = 0;
            GameGuild guild = null;
            lock (guilds)
            {
                if (user.GuildID != 0)
                    result = (int)eRESULT.GUILD_JOINED_GUILD_EXISTS;
                else if (user.Gold < cost)
                    result = CREATE_NOT_ENOUGH_GOLD;
                else if (guilds.Exists(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
                    result = (int)eRESULT.GUILD_CREATE_NAME;
                else if (guilds.Exists(g => string.Equals(g.Tag, tag, StringComparison.OrdinalIgnoreCase)))
                    result = (int)eRESULT.GUILD_CREATE_SYMBOL;
                else
                {
                    guild = new GameGuild { ID = ++lastGuildID, Name = name, Tag = tag, Message = TKString.BytesString(req.GetGuildMessageBytes()), MasterUid = user.Uid, CreateDate = Now() };
                    guilds.Add(guild);
                    user.Gold -= cost;
                    Join(guild, user, RANK_MASTER);
                }
            }
            if (guild == null)
                fbb.Finish(GS_GUILD_CREATE_ACK.CreateGS_GUILD_CREATE_ACK(fbb, result, Gold_Cur: user.Gold).Value);
            else
            {
                VectorOffset guildName = Text(fbb, name), guildTag = Text(fbb, tag), message = Text(fbb, guild.Message);
                Offset<GUILD> table = GuildTable(fbb, guild, user);
                Offset<GUILDMEMBER> member = MemberTable(fbb, user);
                fbb.Finish(GS_GUILD_CREATE_ACK.CreateGS_GUILD_CREATE_ACK(fbb, 0, guildName, guildTag, message, guild.ID, 0, table, member, cost, user.Gold).Value);
            }
            Send(user, ePACKET_ID.GS_GUILD_CREATE_ACK, fbb);
        }

        static void Join(GameGuild guild, GameUser user, byte rank)
        {
            guild.Applicants.Remove(user);
            guild.Members.Add(user);
            user.GuildID = guild.ID;
            user.GuildRank = rank;
            user.GuildJoinTime = Now();
            if (rank != RANK_MASTER)
                AddLog(guild, DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_JOIN, user);
        }

        static void AddLog(GameGuild guild, DEFINE.GuildDefine.eGUILD_LOG_TYPE type, GameUser who)
        {
            guild.Logs.Add(new Log { ID = System.Threading.Interlocked.Increment(ref lastLogID), Type = type, Time = Now(), Who = who.NickName });
        }

        static Offset<GUILD_LOG> LogTable(FlatBufferBuilder fbb, long guildID, Log log)
        {
            VectorOffset who = Text(fbb, log.Who);
            return GUILD_LOG.CreateGUILD_LOG(fbb, log.ID, guildID, (byte)log.Type, log.Time, CharParam1Offset: who);
        }

        /// <summary>A page of the guild's log, newest first; after LogID, the entries older than it.</summary>
        void GS_GUILD_LOG_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_REQ.GetRootAsGS_GUILD_LOG_GET_REQ(body);
            GameGuild guild = MyGuild(user);
            List<Log> logs;
            lock (guilds)
                logs = guild == null || guild.ID != req.GuildID ? new List<Log>()
                    : guild.Logs.Where(l => req.LogID == 0 || l.ID < req.LogID).OrderByDescending(l => l.ID).Take(LOGS_A_PAGE).ToList();
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            VectorOffset list = GS_GUILD_LOG_GET_ACK.CreateLogListVector(fbb, logs.Select(l => LogTable(fbb, req.GuildID, l)).ToArray());
            fbb.Finish(GS_GUILD_LOG_GET_ACK.CreateGS_GUILD_LOG_GET_ACK(fbb, guild == null ? (int)eRESULT.GUILD_NO_GUILD : 0, req.LogID, list).Value);
            Send(user, ePACKET_ID.GS_GUILD_LOG_GET_ACK, fbb);
        }

        #endregion

        #region Join, leave, disband

        /// <summary>
        /// A player asks to join: a guild that takes members at once takes him (GS_GUILD_MEMBER_JOIN_ACK
        /// to him and its members, then the guild's data to him); another keeps him among its
        /// applicants, for its officers to answer.
        /// </summary>
        void GS_GUILD_MEMBER_APPLY_REQ(GameUser user, ByteBuffer body)
        {
            long id = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_APPLY_REQ.GetRootAsGS_GUILD_MEMBER_APPLY_REQ(body).GuildID;
            GameGuild guild = FindGuild(id);
            int result = 0;
            lock (guilds)
            {
                if (guild == null)
                    result = (int)eRESULT.ERROR_GUILD_NOT_EXIST;
                else if (user.GuildID != 0)
                    result = (int)eRESULT.GUILD_JOINED_GUILD_EXISTS;
                else if (guild.Applicants.Contains(user))
                    result = (int)eRESULT.ERROR_GUILD_JOIN_APPLY_IN_PROGRESS;
                else if (guild.Members.Count >= ConstValue("GuildMemberMaximum"))
                    result = (int)eRESULT.GUILD_JOIN_MEMBER_LIMIT;
                else if (guild.ImmediateJoin)
                    Join(guild, user, RANK_MEMBER);
                else
                    guild.Applicants.Add(user);
            }
            if (result == 0 && guild.ImmediateJoin)
            {
                SendMembers(guild, ePACKET_ID.GS_GUILD_MEMBER_JOIN_ACK, Joined(guild, user, user.Uid));
                FlatBufferBuilder info = new FlatBufferBuilder(1024);
                info.Finish(GuildInfo(info, guild, user, true).Value);
                Send(user, ePACKET_ID.GS_GUILD_INFO_ACK, info);
                return;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset name = Text(fbb, guild == null ? string.Empty : guild.Name);
            fbb.Finish(GS_GUILD_MEMBER_APPLY_ACK.CreateGS_GUILD_MEMBER_APPLY_ACK(fbb, result, id, name, default(VectorOffset),
                guild == null ? 0 : guild.LevelCondition, guild == null ? 0 : (int)guild.PointCondition).Value);
            Send(user, ePACKET_ID.GS_GUILD_MEMBER_APPLY_ACK, fbb);
        }

        /// <summary>Whether the guild takes members at once, and its conditions (GuildSettingDlg).</summary>
        void GS_GUILD_IMMEDIATEJOIN_SET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_IMMEDIATEJOIN_SET_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_IMMEDIATEJOIN_SET_REQ.GetRootAsGS_GUILD_IMMEDIATEJOIN_SET_REQ(body);
            GameGuild guild = MyGuild(user);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            if (guild == null || !Grants(user, DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_JOIN_CONDITION_MANAGE))
                fbb.Finish(GS_GUILD_IMMEDIATEJOIN_SET_ACK.CreateGS_GUILD_IMMEDIATEJOIN_SET_ACK(fbb, guild == null ? (int)eRESULT.GUILD_NO_GUILD : (int)eRESULT.GUILD_WRONG_REQUEST).Value);
            else
            {
                guild.ImmediateJoin = req.ImmediateJoin != 0;
                guild.LevelCondition = req.LevelCondition;
                guild.PointCondition = req.PointCondition;
                fbb.Finish(GS_GUILD_IMMEDIATEJOIN_SET_ACK.CreateGS_GUILD_IMMEDIATEJOIN_SET_ACK(fbb, 0, req.ImmediateJoin, req.LevelCondition, req.PointCondition).Value);
            }
            Send(user, ePACKET_ID.GS_GUILD_IMMEDIATEJOIN_SET_ACK, fbb);
        }

        /// <summary>
        /// An officer changes the guild's name (for the table's GuildChangeNameGold), its tag, its
        /// flag and symbol (GuildChangeFlagGold), its message or its language (GuildSettingDlg,
        /// GuildFlagDlg_new), each by the authority of his rank; a name or tag another guild holds
        /// is refused. Each member online is told; a refusal goes to the officer alone.
        /// </summary>
        void GS_GUILD_UPDATE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.GetRootAsGS_GUILD_UPDATE_REQ(body);
            GameGuild guild = MyGuild(user);
            string name = TKString.BytesString(req.GetGuildNameBytes()), tag = TKString.BytesString(req.GetGuildNickNameBytes());
            string message = TKString.BytesString(req.GetGuildMessageBytes());
            // The flag's screen sends the guild's joining rule where the others send IsFlagChange:
            // a flag or symbol other than the guild's is the change.
            sbyte flagChange = (sbyte)(guild != null && req.FlagInfo != null && (req.FlagInfo.FlagID != guild.FlagID || req.FlagInfo.SymbolID != guild.SymbolID) ? 1 : 0);
            int cost = req.IsNameChange == 1 ? ConstValue("GuildChangeNameGold") : flagChange == 1 ? ConstValue("GuildChangeFlagGold") : 0;
            DEFINE.GameDefine.eGUILD_RANK_AUTHORITH authority = req.IsNameChange == 1 ? DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_NAME_CHANGE
                : req.IsNickNameChange == 1 ? DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_NAME_CHANGE
                : flagChange == 1 ? DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_FLAG_CHANGE
                : guild != null && req.LanguageID != guild.LanguageID ? DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_LANGUAGE_MANAGE : DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_EXPLATION_CHANGE;
            int result;
            lock (guilds)
            {
                result = guild == null ? (int)eRESULT.GUILD_NO_GUILD
                    : !Grants(user, authority) || user.Gold < cost ? (int)eRESULT.GUILD_WRONG_REQUEST
                    : req.IsNameChange == 1 && guilds.Exists(g => g != guild && string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)) ? (int)eRESULT.ERROR_GUILD_NAME_DUPLICATED
                    : req.IsNickNameChange == 1 && guilds.Exists(g => g != guild && string.Equals(g.Tag, tag, StringComparison.OrdinalIgnoreCase)) ? (int)eRESULT.ERROR_GUILD_ABBREVIATION_DUPLICATED : 0;
                if (result == 0)
                {
                    user.Gold -= cost;
                    guild.Name = name;
                    guild.Tag = tag;
                    guild.Message = message;
                    guild.LanguageID = req.LanguageID;
                    if (flagChange == 1)
                    {
                        guild.FlagID = req.FlagInfo.FlagID;
                        guild.SymbolID = req.FlagInfo.SymbolID;
                    }
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            if (result != 0)
            {
                fbb.Finish(GS_GUILD_UPDATE_ACK.CreateGS_GUILD_UPDATE_ACK(fbb, result, user.Uid).Value);
                Send(user, ePACKET_ID.GS_GUILD_UPDATE_ACK, fbb);
                return;
            }
            VectorOffset nameText = Text(fbb, guild.Name), tagText = Text(fbb, guild.Tag), messageText = Text(fbb, guild.Message), recruit = Text(fbb, guild.Message);
            Offset<GUILDFLAG> flag = Flag(fbb, guild);
            fbb.Finish(GS_GUILD_UPDATE_ACK.CreateGS_GUILD_UPDATE_ACK(fbb, 0, user.Uid, req.IsNameChange, req.IsNickNameChange, flagChange, user.Gold, nameText, tagText, messageText,
                req.IsRecruit, recruit, guild.LanguageID, flag).Value);
            SendMembers(guild, ePACKET_ID.GS_GUILD_UPDATE_ACK, fbb);
        }

        /// <summary>
        /// The master names the ranks (the members screen's write button); the members screen
        /// sends the five names in the request's first five vectors.
        /// </summary>
        void GS_GUILD_SET_RANK_TAG_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ.GetRootAsGS_GUILD_SET_RANK_TAG_REQ(body);
            GameGuild guild = MyGuild(user);
            if (guild != null && user.Uid == guild.MasterUid)
            {
                ArraySegment<byte>?[] tags = { req.GetVectoroffsetRank1Bytes(), req.GetVectoroffsetRank2Bytes(), req.GetVectoroffsetRank3Bytes(), req.GetVectoroffsetRank4Bytes(), req.GetVectoroffsetRank5Bytes() };
                lock (guilds)
                    for (int i = 0; i < tags.Length; ++i)
                        guild.RankTags[i] = TKString.BytesString(tags[i]);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            fbb.Finish(GS_GUILD_SET_RANK_TAG_ACK.CreateGS_GUILD_SET_RANK_TAG_ACK(fbb).Value);
            Send(user, ePACKET_ID.GS_GUILD_SET_RANK_TAG_ACK, fbb);
        }

        /// <summary>
        /// The guild's battles (the guild menu's battle status): the attacks on lords' isles under
        /// way (the field's fleets sailing to attack, GS_FIELD_COMMAND_BATTLEUSER_REQ) that a member
        /// sent or that sail against a member, one page; with none, the game tells of peace.
        /// </summary>
        void GS_GUILD_BATTLE_REPORT_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REQ.GetRootAsGS_GUILD_BATTLE_REPORT_REQ(body);
            GameGuild guild = MyGuild(user);
            List<Tuple<GameUser, GameUser.Fleet, GameUser>> attacks = new List<Tuple<GameUser, GameUser.Fleet, GameUser>>();
            foreach (GameUser attacker in guild == null ? new List<GameUser>() : Users.ToList())
                lock (attacker)
                    foreach (GameUser.Fleet fleet in attacker.Fleets.Where(f => f.CommandType == (byte)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.BATTLE_USER && !f.Returning))
                    {
                        GameUser target = Users.FirstOrDefault(u => u.Uid == fleet.Value1);
                        if (attacker.GuildID == guild.ID || (target != null && target.GuildID == guild.ID))
                            attacks.Add(Tuple.Create(attacker, fleet, target));
                    }
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            VectorOffset reports = GS_GUILD_BATTLE_REPORT_ACK.CreateBattleReportVector(fbb, attacks.Select(a => BattleReport(fbb, guild, user, a.Item1, a.Item2, a.Item3)).ToArray());
            fbb.Finish(GS_GUILD_BATTLE_REPORT_ACK.CreateGS_GUILD_BATTLE_REPORT_ACK(fbb, guild == null ? (int)eRESULT.GUILD_NO_GUILD : 0, req.CurPageNum, (short)(attacks.Count == 0 ? 0 : 1), (short)attacks.Count, reports, true).Value);
            Send(user, ePACKET_ID.GS_GUILD_BATTLE_REPORT_ACK, fbb);
        }

        /// <summary>An attack as the guild's report reads it: "my" side the guild's lord, the other the lord on the other side.</summary>
        Offset<GUILD_BATTLE_REPORT> BattleReport(FlatBufferBuilder fbb, GameGuild guild, GameUser viewer, GameUser attacker, GameUser.Fleet fleet, GameUser target)
        {
            bool ours = attacker.GuildID == guild.ID;
            GameUser me = ours ? attacker : target, other = ours ? target : attacker;
            GameGuild otherGuild = other == null ? null : MyGuild(other);
            VectorOffset myName = Text(fbb, me.NickName), myTag = Text(fbb, guild.Tag);
            VectorOffset otherName = Text(fbb, other == null ? string.Empty : other.NickName), otherTag = Text(fbb, otherGuild == null ? string.Empty : otherGuild.Tag);
            DEFINE.GameDefine.eWT_USER_TYPE side = !ours ? DEFINE.GameDefine.eWT_USER_TYPE.PLAYER_OTHERGUILD
                : attacker == viewer ? DEFINE.GameDefine.eWT_USER_TYPE.PLAYER_SELF : DEFINE.GameDefine.eWT_USER_TYPE.PLAYER_SAMEGUILD;
            return GUILD_BATTLE_REPORT.CreateGUILD_BATTLE_REPORT(fbb, true, (sbyte)fleet.MoveType, (sbyte)fleet.CommandType, (short)DEFINE.GameDefine.eWT_TARGET_ISLE_TYPE.eISLE, (short)side,
                (short)DEFINE.GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ATTACK, 0, ours, 0, attacker.Uid, fleet.GroupIdx,
                1, me.CellX, me.CellY, 0, default(VectorOffset), me.Level, myName, myTag, guild.ID,
                1, other == null ? (short)0 : other.CellX, other == null ? (short)0 : other.CellY, 0, default(VectorOffset), other == null ? (short)0 : other.Level, otherTag, otherName,
                fleet.StartTime, fleet.ArriveTime, 0, 0, otherGuild == null ? 0 : otherGuild.ID);
        }

        /// <summary>The guild's applicants, as an officer's managing screen asks them.</summary>
        void GS_GUILD_MEMBER_APPLYLIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            GameGuild guild = MyGuild(user);
            List<GameUser> applicants = guild == null || !Grants(user, DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_WAITING_MANAGE) ? new List<GameUser>() : guild.Applicants.ToList();
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset list = GS_GUILD_MEMBER_APPLYLIST_GET_ACK.CreateGuildMemberApplicantVector(fbb, applicants.Select(a => ApplicantTable(fbb, a)).ToArray());
            fbb.Finish(GS_GUILD_MEMBER_APPLYLIST_GET_ACK.CreateGS_GUILD_MEMBER_APPLYLIST_GET_ACK(fbb, user.GuildID, (short)applicants.Count, list).Value);
            Send(user, ePACKET_ID.GS_GUILD_MEMBER_APPLYLIST_GET_ACK, fbb);
        }

        /// <summary>An officer's answer to an applicant (GuildMemberDlg's approve or reject).</summary>
        void GS_GUILD_MEMBER_JOIN_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_JOIN_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_JOIN_REQ.GetRootAsGS_GUILD_MEMBER_JOIN_REQ(body);
            GameGuild guild = MyGuild(user);
            GameUser applicant = guild == null ? null : guild.Applicants.Find(a => a.Uid == req.PersonIDNewMember);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            if (applicant == null || !Grants(user, DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_WAITING_MANAGE))
            {
                fbb.Finish(GS_GUILD_MEMBER_JOIN_ACK.CreateGS_GUILD_MEMBER_JOIN_ACK(fbb, guild == null ? (int)eRESULT.GUILD_NO_GUILD : (int)eRESULT.GUILD_WRONG_REQUEST, user.Uid).Value);
                Send(user, ePACKET_ID.GS_GUILD_MEMBER_JOIN_ACK, fbb);
                return;
            }
            bool approve = req.BApprove == 1;
            lock (guilds)
            {
                if (approve && applicant.GuildID == 0)
                    Join(guild, applicant, RANK_MEMBER);
                else
                    guild.Applicants.Remove(applicant);
            }
            FlatBufferBuilder answer = Joined(guild, applicant, user.Uid, approve && applicant.GuildID == guild.ID);
            SendMembers(guild, ePACKET_ID.GS_GUILD_MEMBER_JOIN_ACK, answer);
            if (applicant.GuildID == guild.ID)
            {
                FlatBufferBuilder info = new FlatBufferBuilder(1024);
                info.Finish(GuildInfo(info, guild, applicant, true).Value);
                Send(applicant, ePACKET_ID.GS_GUILD_INFO_ACK, info);
            }
        }

        /// <summary>The join's answer: the new member (or the refused applicant) and who answered.</summary>
        static FlatBufferBuilder Joined(GameGuild guild, GameUser member, long answeredBy, bool approved = true)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            VectorOffset name = Text(fbb, member.NickName), guildName = Text(fbb, guild.Name);
            Offset<GUILDMEMBER> table = MemberTable(fbb, member);
            fbb.Finish(GS_GUILD_MEMBER_JOIN_ACK.CreateGS_GUILD_MEMBER_JOIN_ACK(fbb, 0, answeredBy, member.Uid, name, member.Level, (sbyte)(approved ? 1 : 0), guildName, table,
                CurGuildID: guild.ID).Value);
            return fbb;
        }

        static Offset<ASSET> Assets(FlatBufferBuilder fbb, GameUser user)
        {
            return ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
        }

        /// <summary>A member leaves; the master can't (he disbands the guild).</summary>
        void GS_GUILD_MEMBER_LEAVE_REQ(GameUser user, ByteBuffer body)
        {
            GameGuild guild = MyGuild(user);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset name = Text(fbb, user.NickName);
            Offset<ASSET> assets = Assets(fbb, user);
            if (guild == null || guild.MasterUid == user.Uid)
            {
                fbb.Finish(GS_GUILD_MEMBER_LEAVE_ACK.CreateGS_GUILD_MEMBER_LEAVE_ACK(fbb, guild == null ? (int)eRESULT.GUILD_NO_GUILD : (int)eRESULT.GUILD_WRONG_REQUEST, user.Uid, name, user.Uid, assets).Value);
                Send(user, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_ACK, fbb);
                return;
            }
            fbb.Finish(GS_GUILD_MEMBER_LEAVE_ACK.CreateGS_GUILD_MEMBER_LEAVE_ACK(fbb, 0, user.Uid, name, user.Uid, assets).Value);
            SendMembers(guild, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_ACK, fbb);
            lock (guilds)
                Leave(guild, user);
        }

        /// <summary>
        /// An officer raises or lowers a member (GuildMemberDlg's rank buttons), by the rule the
        /// form shows them: the officer of rank 3 or more outranks the member, and the new rank is
        /// 1 or more and below his own. The master raising a member of rank 4 hands the guild
        /// over to him (the form's confirmation): the master steps down to rank 4. Each member
        /// online is told; a refusal goes to the officer alone.
        /// </summary>
        void GS_GUILD_MEMBER_RANK_CHANGE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_RANK_CHANGE_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_RANK_CHANGE_REQ.GetRootAsGS_GUILD_MEMBER_RANK_CHANGE_REQ(body);
            GameGuild guild = MyGuild(user);
            GameUser member = guild == null ? null : guild.Members.Find(m => m.Uid == req.TUserID);
            if (member != null && user.GuildRank == RANK_MASTER && member.GuildRank == RANK_MASTER - 1 && req.CurRank == member.GuildRank && req.ChangeRank == RANK_MASTER)
            {
                lock (guilds)
                {
                    member.GuildRank = RANK_MASTER;
                    user.GuildRank = RANK_MASTER - 1;
                    guild.MasterUid = member.Uid;
                }
                FlatBufferBuilder handOver = new FlatBufferBuilder(64);
                handOver.Finish(GS_GUILD_MEMBER_MASTER_CHANGE_ACK.CreateGS_GUILD_MEMBER_MASTER_CHANGE_ACK(handOver, 0, guild.ID, user.Uid, user.GuildRank, member.Uid, member.GuildRank).Value);
                SendMembers(guild, ePACKET_ID.GS_GUILD_MEMBER_MASTER_CHANGE_ACK, handOver);
                return;
            }
            int result = guild == null ? (int)eRESULT.GUILD_NO_GUILD
                : member == null || member.GuildRank != req.CurRank || user.GuildRank < 3 || user.GuildRank <= member.GuildRank
                    || req.ChangeRank < RANK_MEMBER || req.ChangeRank >= user.GuildRank ? (int)eRESULT.GUILD_WRONG_REQUEST : 0;
            if (result == 0)
                member.GuildRank = req.ChangeRank;
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_GUILD_MEMBER_RANK_CHANGE_ACK.CreateGS_GUILD_MEMBER_RANK_CHANGE_ACK(fbb, result, user.GuildID, user.Uid, req.TUserID, member == null ? (byte)0 : member.GuildRank).Value);
            if (result == 0)
                SendMembers(guild, ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_ACK, fbb);
            else
                Send(user, ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_ACK, fbb);
        }

        /// <summary>
        /// An officer puts a member out (GuildMemberDlg's Button_GuildOut), by the rule the form
        /// lights the button: the officer of rank 4 or more outranks the member. The member and
        /// those online are told; the log keeps it; a refusal goes to the officer alone.
        /// </summary>
        void GS_GUILD_MEMBER_OUT_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_OUT_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_OUT_REQ.GetRootAsGS_GUILD_MEMBER_OUT_REQ(body);
            GameGuild guild = MyGuild(user);
            GameUser member = guild == null ? null : guild.Members.Find(m => m.Uid == req.TUserID);
            int result = guild == null ? (int)eRESULT.GUILD_NO_GUILD
                : member == null || user.GuildRank < 4 || user.GuildRank <= member.GuildRank ? (int)eRESULT.GUILD_WRONG_REQUEST : 0;
            GameUser told = member ?? user;
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset name = Text(fbb, member == null ? string.Empty : member.NickName);
            Offset<ASSET> assets = Assets(fbb, told);
            fbb.Finish(GS_GUILD_MEMBER_OUT_ACK.CreateGS_GUILD_MEMBER_OUT_ACK(fbb, result, user.Uid, req.TUserID, name, req.TUserID, assets).Value);
            if (result != 0)
            {
                Send(user, ePACKET_ID.GS_GUILD_MEMBER_OUT_ACK, fbb);
                return;
            }
            SendMembers(guild, ePACKET_ID.GS_GUILD_MEMBER_OUT_ACK, fbb);
            lock (guilds)
            {
                guild.Members.Remove(member);
                AddLog(guild, DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_OUT, member);
                member.GuildID = 0;
                member.GuildRank = 0;
            }
        }

        static void Leave(GameGuild guild, GameUser user)
        {
            if (guild.Members.Remove(user) && guild.MasterUid != user.Uid)
                AddLog(guild, DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_LEAVE, user);
            user.GuildID = 0;
            user.GuildRank = 0;
        }

        /// <summary>The master disbands the guild, once he is its last member; its buildings leave the field.</summary>
        void GS_GUILD_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            GameGuild guild = MyGuild(user);
            int result = guild == null ? (int)eRESULT.GUILD_NO_GUILD
                : !Grants(user, DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_GUILD_DISSOLUTION) ? (int)eRESULT.GUILD_WRONG_REQUEST
                : guild.Members.Count > 1 ? (int)eRESULT.GUILD_DISBAND_EXIST_MEMBER : 0;
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            if (result != 0)
                fbb.Finish(GS_GUILD_DELETE_ACK.CreateGS_GUILD_DELETE_ACK(fbb, result).Value);
            else
            {
                lock (guilds)
                {
                    Leave(guild, user);
                    guild.Applicants.Clear();
                    guilds.Remove(guild);
                }
                RemoveGuildBuildings(guild.ID);
                VectorOffset uids = GS_GUILD_DELETE_ACK.CreateUIDSVector(fbb, new[] { user.Uid });
                VectorOffset assets = GS_GUILD_DELETE_ACK.CreateAssetsVector(fbb, new[] { Assets(fbb, user) });
                fbb.Finish(GS_GUILD_DELETE_ACK.CreateGS_GUILD_DELETE_ACK(fbb, 0, uids, assets).Value);
            }
            Send(user, ePACKET_ID.GS_GUILD_DELETE_ACK, fbb);
        }

        #endregion

        #region The notice board

        /// <summary>A member writes a notice; each member online is told.</summary>
        void GS_GUILD_NOTICE_BOARD_SET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_SET_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_SET_REQ.GetRootAsGS_GUILD_NOTICE_BOARD_SET_REQ(body);
            GameGuild guild = MyGuild(user);
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            if (guild == null)
            {
                fbb.Finish(GS_GUILD_NOTICE_BOARD_SET_ACK.CreateGS_GUILD_NOTICE_BOARD_SET_ACK(fbb, (int)eRESULT.GUILD_NO_GUILD, user.Uid).Value);
                Send(user, ePACKET_ID.GS_GUILD_NOTICE_BOARD_SET_ACK, fbb);
                return;
            }
            Notice notice;
            lock (guilds)
            {
                notice = new Notice { ID = ++lastNoticeID, WriterUid = user.Uid, WriterName = user.NickName, WriterRank = user.GuildRank,
                    Title = TKString.BytesString(req.GetTitleBytes()), Contents = TKString.BytesString(req.GetContentsBytes()), Time = Now() };
                guild.Notices.Add(notice);
            }
            Offset<GUILD_NOTICE> table = NoticeTable(fbb, guild.ID, notice);
            fbb.Finish(GS_GUILD_NOTICE_BOARD_SET_ACK.CreateGS_GUILD_NOTICE_BOARD_SET_ACK(fbb, 0, user.Uid, table).Value);
            SendMembers(guild, ePACKET_ID.GS_GUILD_NOTICE_BOARD_SET_ACK, fbb);
        }

        /// <summary>The board's notices, newest first.</summary>
        void GS_GUILD_NOTICE_BOARD_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_REQ.GetRootAsGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(body);
            GameGuild guild = MyGuild(user);
            List<Notice> notices = guild == null || guild.ID != req.GuildID ? new List<Notice>() : guild.Notices.AsEnumerable().Reverse().ToList();
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            VectorOffset list = GS_GUILD_NOTICE_BOARD_LIST_GET_ACK.CreateNoticeListVector(fbb, notices.Select(n => NoticeTable(fbb, req.GuildID, n)).ToArray());
            fbb.Finish(GS_GUILD_NOTICE_BOARD_LIST_GET_ACK.CreateGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(fbb, req.NoticeID, req.Direction, list).Value);
            Send(user, ePACKET_ID.GS_GUILD_NOTICE_BOARD_LIST_GET_ACK, fbb);
        }

        /// <summary>Its writer or an officer takes a notice off the board.</summary>
        void GS_GUILD_NOTICE_BOARD_DEL_REQ(GameUser user, ByteBuffer body)
        {
            long id = PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_DEL_REQ.GetRootAsGS_GUILD_NOTICE_BOARD_DEL_REQ(body).NoticeID;
            GameGuild guild = MyGuild(user);
            Notice notice = guild == null ? null : guild.Notices.Find(n => n.ID == id);
            int result = notice == null ? (int)eRESULT.GUILD_WRONG_REQUEST : notice.WriterUid != user.Uid && !Grants(user, DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_NOTIC_MANAGE) ? (int)eRESULT.GUILD_WRONG_REQUEST : 0;
            if (result == 0)
                lock (guilds)
                    guild.Notices.Remove(notice);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_GUILD_NOTICE_BOARD_DEL_ACK.CreateGS_GUILD_NOTICE_BOARD_DEL_ACK(fbb, result, id).Value);
            Send(user, ePACKET_ID.GS_GUILD_NOTICE_BOARD_DEL_ACK, fbb);
        }

        #endregion

        #region Invitations

        /// <summary>
        /// An officer invites a lord with no guild (GuildLordInfoDlg_2's invite button): the lord
        /// gets the invitation as a mail (GUILD_INVITE: the title names the inviter and the guild,
        /// the param the guild as JsonGuild; put among the notices, a guess), kept until he
        /// accepts it.
        /// </summary>
        void GS_GUILD_INVITE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_REQ.GetRootAsGS_GUILD_INVITE_REQ(body);
            GameGuild guild = MyGuild(user);
            GameUser lord = Users.FirstOrDefault(u => u.Uid == req.Uid);
            int result = guild == null ? (int)eRESULT.GUILD_NO_GUILD
                : !Grants(user, DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.G_MEMBER_INVITE) || lord == null ? (int)eRESULT.GUILD_WRONG_REQUEST
                : lord.GuildID != 0 ? (int)eRESULT.GUILD_JOINED_GUILD_EXISTS
                : guild.Invited.Contains(lord.Uid) ? (int)eRESULT.GUILD_INVITE_DUPLICATE_INVITATION : 0;
            if (result == 0)
            {
                lock (guilds)
                    guild.Invited.Add(lord.Uid);
                DeliverMail(lord, new GameUser.Mail
                {
                    MailType = (short)DEFINE.GameDefine.eMAIL_TYPE.GUILD_INVITE,
                    Category = (byte)DEFINE.GameDefine.eMAIL_CATEGORY.NOTICE,
                    Title = Newtonsoft.Json.JsonConvert.SerializeObject(new { LordName = user.NickName, Guild = new { guild.Name, NickName = guild.Tag } }),
                    Param = Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        GuildID = guild.ID, GuildName = guild.Name, GuildNickName = guild.Tag, GuildFlagID = guild.FlagID, GuildFlagSymbol = guild.SymbolID, GuildLanguageID = guild.LanguageID,
                        GuildCurNum = guild.Members.Count, GuildMaxNum = ConstValue("GuildMemberMaximum"), GuildMsg = guild.Message ?? string.Empty, MasterName = MasterName(guild),
                        MasterLevel = (int)guild.Members.Find(m => m.Uid == guild.MasterUid).Level, CastleLevel = (int)user.CastleLevel, SenderID = user.Uid,
                    }),
                    LordName = user.NickName,
                    GuildName = guild.Name,
                });
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_GUILD_INVITE_ACK.CreateGS_GUILD_INVITE_ACK(fbb, result, req.Uid).Value);
            Send(user, ePACKET_ID.GS_GUILD_INVITE_ACK, fbb);
        }

        /// <summary>The invited lord accepts (the invitation mail's accept button): he joins as a new member.</summary>
        void GS_GUILD_INVITE_ACCEPT_REQ(GameUser user, ByteBuffer body)
        {
            GameGuild guild = FindGuild(PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACCEPT_REQ.GetRootAsGS_GUILD_INVITE_ACCEPT_REQ(body).GuildID);
            int result = 0;
            lock (guilds)
            {
                if (guild == null)
                    result = (int)eRESULT.ERROR_GUILD_NOT_EXIST;
                else if (user.GuildID != 0)
                    result = (int)eRESULT.GUILD_JOINED_GUILD_EXISTS;
                else if (!guild.Invited.Contains(user.Uid))
                    result = (int)eRESULT.GUILD_WRONG_REQUEST;
                else if (guild.Members.Count >= ConstValue("GuildMemberMaximum"))
                    result = (int)eRESULT.GUILD_JOIN_MEMBER_LIMIT;
                else
                {
                    guild.Invited.Remove(user.Uid);
                    Join(guild, user, RANK_MEMBER);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_GUILD_INVITE_ACCEPT_ACK.CreateGS_GUILD_INVITE_ACCEPT_ACK(fbb, result).Value);
            Send(user, ePACKET_ID.GS_GUILD_INVITE_ACCEPT_ACK, fbb);
            if (result != 0)
                return;
            SendMembers(guild, ePACKET_ID.GS_GUILD_MEMBER_JOIN_ACK, Joined(guild, user, user.Uid));
            FlatBufferBuilder info = new FlatBufferBuilder(1024);
            info.Finish(GuildInfo(info, guild, user, true).Value);
            Send(user, ePACKET_ID.GS_GUILD_INFO_ACK, info);
        }

        #endregion

        #region The guild's sail colours

        /// <summary>
        /// The master saves the dye screen's colours as the guild's (GS_SHIP_SAILCOLOR_SET_REQ with
        /// Guild_Flag 1, answered by the ships' part); the result for its answer.
        /// </summary>
        int KeepGuildSail(GameUser user, byte[] sail)
        {
            GameGuild guild = MyGuild(user);
            if (guild == null)
                return (int)eRESULT.GUILD_NO_GUILD;
            if (user.GuildRank != RANK_MASTER)
                return (int)eRESULT.GUILD_WRONG_REQUEST;
            lock (guilds)
                guild.Sail = sail;
            return 0;
        }

        /// <summary>A member loads the guild's sail colours on the dye screen (none saved: all 0, as the client reads it).</summary>
        void GS_GUILD_SAILCOLOR_GET_REQ(GameUser user, ByteBuffer body)
        {
            GameGuild guild = MyGuild(user);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            Offset<SHIP_SAIL_PAINTING_INFO> sail = Sail(fbb, 0, guild == null || guild.Sail == null ? new byte[4] : guild.Sail);
            fbb.Finish(GS_GUILD_SAILCOLOR_GET_ACK.CreateGS_GUILD_SAILCOLOR_GET_ACK(fbb, guild == null ? (int)eRESULT.GUILD_NO_GUILD : 0, sail).Value);
            Send(user, ePACKET_ID.GS_GUILD_SAILCOLOR_GET_ACK, fbb);
        }

        #endregion
    }
}
