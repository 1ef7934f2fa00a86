// Stand-in for the game server's mail: each player's mailbox, filled only by requests (a
// letter another player sent with GS_MAIL_PERSONAL_SEND_REQ, or a report or reward mail that
// another job's request brings through DeliverMail), and the answers to the mailbox's requests:
// the unread counts, the list of a category, a mail's contents (it is read then), keeping, deleting,
// taking the attached items, the user search that picks a letter's receiver, sharing, and the
// report notes' deletes. A mail is listed in its category as the client's tabs number them
// (eMAIL_CATEGORY: BATTLE 1, MESSAGE 2, NOTICE 3, GUILD_BOARD 4) and carries its title and contents
// as the client's mail classes read them (a letter's as JsonPersonalTitle and JsonPersonalContents).
using System;
using System.Collections.Generic;
using System.Linq;
using DEFINE;
using FlatBuffers;
using Newtonsoft.Json;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        public sealed class Mail
        {
            public long MailID;
            public short MailType;
            public byte Category;
            public long SendTime;
            /// <summary>0: the mail doesn't expire.</summary>
            public long ExpireTime;
            public bool IsKeep;
            public bool IsRead;
            /// <summary>The title as the client's title class of the type reads it (JSON for most).</summary>
            public string Title = string.Empty;
            public string Summary = string.Empty;
            /// <summary>The contents as the client's contents class of the type reads it.</summary>
            public string Contents = string.Empty;
            public string Param = string.Empty;
            /// <summary>A param that isn't text (a battle report's table); it goes instead of Param.</summary>
            public byte[] ParamBytes;
            public string LordName = string.Empty;
            public string GuildName = string.Empty;
            public int LordImageID;
            /// <summary>The attached items (type, kind, count), until they are taken.</summary>
            public readonly List<int[]> Items = new List<int[]>();
        }

        /// <summary>The player's mails, oldest first.</summary>
        public readonly List<Mail> Mails = new List<Mail>();

        public sealed class Bookmark
        {
            public short ID;
            public string Name;
            public byte Type;
            public short X;
            public short Y;
        }

        /// <summary>The places of the sea the player marked (a letter's bookmark is taken into them).</summary>
        public readonly List<Bookmark> Bookmarks = new List<Bookmark>();

        /// <summary>The ids of the hunting and picking report notes that other jobs' battles and gathering left.</summary>
        public readonly List<long> HuntingReports = new List<long>();
        public readonly List<long> PickingReports = new List<long>();
        public readonly List<long> GuildObjectReports = new List<long>();
    }

    public sealed partial class GameServer
    {
        /// <summary>The result of a letter that reaches no one (the client shows ERROR_MAIL_SEND_FAIL for any).</summary>
        public const int MAIL_NO_RECEIVER = 1;

        static long s_lastMailID;

        /// <summary>
        /// Puts the mail in the player's box (a new id, sent now) and tells the player's connection,
        /// as GS_MAIL_NEW_NFY: the title and the unread count.
        /// </summary>
        public GameUser.Mail DeliverMail(GameUser to, GameUser.Mail mail)
        {
            lock (to.Mails)
            {
                mail.MailID = System.Threading.Interlocked.Increment(ref s_lastMailID);
                mail.SendTime = Now();
                to.Mails.Add(mail);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<MAILTITLE> title = MailTitle(fbb, mail);
            fbb.Finish(GS_MAIL_NEW_NFY.CreateGS_MAIL_NEW_NFY(fbb, UnreadCount(to), title).Value);
            Send(to, ePACKET_ID.GS_MAIL_NEW_NFY, fbb);
            return mail;
        }

        /// <summary>
        /// A hunting note (the bottom bar's report button lists them in MailReport_MonterNoteDlg): the
        /// fight against the monster of that MonsterInfo kind at the cell, won, and the items it
        /// brought (type, kind, count), as GS_MAIL_REPORT_HUNTING_NEW_NFY.
        /// </summary>
        public void DeliverHuntingNote(GameUser to, int kind, short x, short y, IEnumerable<int[]> items)
        {
            long id = System.Threading.Interlocked.Increment(ref s_lastMailID);
            lock (to.HuntingReports)
                to.HuntingReports.Add(id);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            VectorOffset appendings = Bytes(fbb, string.Join(",", items.Select(i => string.Join(",", i))));
            Offset<MAILCONTENTS_HUNTING> note = MAILCONTENTS_HUNTING.CreateMAILCONTENTS_HUNTING(fbb, id, Now(), false, true, x, y, kind, appendings);
            fbb.Finish(GS_MAIL_REPORT_HUNTING_NEW_NFY.CreateGS_MAIL_REPORT_HUNTING_NEW_NFY(fbb, id, note).Value);
            Send(to, ePACKET_ID.GS_MAIL_REPORT_HUNTING_NEW_NFY, fbb);
        }

        /// <summary>
        /// A gathering note (the bottom bar's report button lists them in MailReport_ResourcesNoteDlg):
        /// what a fleet brought home from the resource field of that ResourceFleetInfo kind at the
        /// cell: its resource, level and the count, as GS_MAIL_REPORT_PICKING_NEW_NFY. The isle type
        /// is eRESOURCE_ISLE_TYPE's field of the row's resource (a guess: no table names it).
        /// </summary>
        public static void DeliverPickingNote(GameUser to, int kind, short x, short y, long count)
        {
            Newtonsoft.Json.Linq.JObject row = Tables.Find("ResourceFleetInfo", "ResourceFleetInfos", "Kind", kind);
            int type = (int?)row?["ResourceType"] ?? 0;
            GameDefine.eRESOURCE_ISLE_TYPE[] isles = { 0, GameDefine.eRESOURCE_ISLE_TYPE.FOOD_FIELD, GameDefine.eRESOURCE_ISLE_TYPE.IRON_FIELD, GameDefine.eRESOURCE_ISLE_TYPE.OIL_FIELD,
                GameDefine.eRESOURCE_ISLE_TYPE.SILVER_FIELD, GameDefine.eRESOURCE_ISLE_TYPE.GOLD_FIELD };
            long id = System.Threading.Interlocked.Increment(ref s_lastMailID);
            lock (to.PickingReports)
                to.PickingReports.Add(id);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            VectorOffset appendings = Bytes(fbb, string.Empty);
            Offset<MAILCONTENTS_PICKING> note = MAILCONTENTS_PICKING.CreateMAILCONTENTS_PICKING(fbb, id, Now(), false, (byte)type, (int)count, x, y, appendings,
                type < isles.Length ? (int)isles[type] : 0, (byte)((int?)row?["Level"] ?? 0), kind);
            fbb.Finish(GS_MAIL_REPORT_PICKING_NEW_NFY.CreateGS_MAIL_REPORT_PICKING_NEW_NFY(fbb, id, note).Value);
            Send(to, ePACKET_ID.GS_MAIL_REPORT_PICKING_NEW_NFY, fbb);
        }

        /// <summary>
        /// The report of a scout of the target's isle (EMT_FIELD_SCOUT_MY, a castle's scout), to the
        /// scout: the target as it stands now (JsonReconTitle; JsonRecon: the scout, and the target's
        /// cell, resources, ships (their ShipInfo SpecDurability the most), army and squadrons with
        /// their aircraft; it has no missiles in this stand-in), among the battle mails.
        /// </summary>
        public GameUser.Mail DeliverScoutReport(GameUser scout, GameUser target)
        {
            object found;
            lock (target)
                found = new
                {
                    ID = target.Uid, LordName = target.NickName, LordLevel = (int)target.Level, CellX = (int)target.CellX, CellY = (int)target.CellY, GuildName = string.Empty,
                    Asset = new { target.Food, target.Iron, target.Oil, target.Silver },
                    Ships = target.Ships.Select(s => new { UID = s.ShipID, s.Kind, s.Durability, MaxDurability = (int?)Tables.Find("ShipInfo", "ShipInfos", "Kind", s.Kind)?["SpecDurability"] ?? 0, UserID = target.Uid }).ToList(),
                    Units = target.Units.Select(u => new { Kind = u.Key, Count = u.Value }).ToList(),
                    Squadrons = target.Squadrons.Where(s => s.AircraftCount > 0).Select(s => new
                    {
                        UID = s.SquadronID,
                        Aircrafts = Enumerable.Repeat(new { UserID = target.Uid, Kind = s.AircraftKind, Level = (int)s.Level }, s.AircraftCount).ToList(),
                    }).ToList(),
                    Missiles = new object[0],
                };
            return DeliverMail(scout, new GameUser.Mail
            {
                MailType = (short)GameDefine.eMAIL_TYPE.EMT_FIELD_SCOUT_MY,
                Category = (byte)GameDefine.eMAIL_CATEGORY.BATTLE,
                Title = JsonConvert.SerializeObject(new
                {
                    BattleType = (int)GameDefine.eBATTLE_TYPE.SCOUT_TO_CASTLE, EnemyType = (int)GameDefine.eFIELD_ENEMY_TYPE.USER, UserID = target.Uid, CellX = (int)target.CellX, CellY = (int)target.CellY,
                    GuildName = string.Empty, LordName = target.NickName, LordLevel = (int)target.Level, CastleLevel = (int)target.CastleLevel,
                }),
                Param = JsonConvert.SerializeObject(new { User = new { ID = scout.Uid, LordName = scout.NickName, LordLevel = (int)scout.Level, CellX = (int)scout.CellX, CellY = (int)scout.CellY }, EnemyBase = new[] { found } }),
                LordName = target.NickName,
            });
        }

        void GS_MAIL_PERSONAL_SEND_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ req = PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ.GetRootAsGS_MAIL_PERSONAL_SEND_REQ(body);
            string title = TKString.BytesString(req.GetTitleBytes());
            string contents = TKString.BytesString(req.GetContentsBytes());
            string receiverName = TKString.BytesString(req.GetReceiverNameBytes());

            // The bookmarks come as lines of name, x, y and type, split by \v.
            List<Dictionary<string, object>> bookmarks = new List<Dictionary<string, object>>();
            foreach (string line in TKString.BytesString(req.GetBookmarkparamsBytes()).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = line.Split('\v');
                if (p.Length >= 4)
                    bookmarks.Add(new Dictionary<string, object> { { "_Name", p[0] }, { "_iPosX", int.Parse(p[1]) }, { "_iPosY", int.Parse(p[2]) }, { "_eBookmarkType", int.Parse(p[3]) } });
            }

            // Each receiver by uid; a letter to the guild has no members to reach in this stand-in.
            List<GameUser> receivers = new List<GameUser>();
            for (int i = 0; i < req.ReceiverUIDLength; ++i)
            {
                GameUser to = Users.FirstOrDefault(u => u.Uid == req.GetReceiverUID(i));
                if (to != null && to != user)
                    receivers.Add(to);
            }

            foreach (GameUser to in receivers)
            {
                GameUser.Mail mail = new GameUser.Mail
                {
                    MailType = (short)GameDefine.eMAIL_TYPE.MAIL_TYPE_PERSONAL,
                    Category = (byte)GameDefine.eMAIL_CATEGORY.MESSAGE,
                    Title = JsonConvert.SerializeObject(new { LordLevel = (int)user.Level, GuildNickname = string.Empty, LordName = user.NickName, Title = title, SenderUID = user.Uid }),
                    Contents = JsonConvert.SerializeObject(new { UserID = user.Uid, Contents = contents, Bookmarks = bookmarks }),
                    LordName = user.NickName,
                };
                DeliverMail(to, mail);
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset name = GS_MAIL_PERSONAL_SEND_ACK.CreateReceiverNameVector(fbb, TKString.StringBytes(receiverName));
            fbb.Finish(GS_MAIL_PERSONAL_SEND_ACK.CreateGS_MAIL_PERSONAL_SEND_ACK(fbb, name, receivers.Count > 0 ? 0 : MAIL_NO_RECEIVER, req.SendFlag).Value);
            Send(user, ePACKET_ID.GS_MAIL_PERSONAL_SEND_ACK, fbb);
        }

        /// <summary>The players whose name holds the searched one (the letter's receiver is picked from them).</summary>
        void GS_SEARCHUSER_LIST_REQ(GameUser user, ByteBuffer body)
        {
            string lordName = TKString.BytesString(PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_LIST_REQ.GetRootAsGS_SEARCHUSER_LIST_REQ(body).GetLordNameBytes()).Trim();
            List<GameUser> found = Users.Where(u => lordName.Length > 0 && u.NickName.IndexOf(lordName, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(u => u.Uid).ToList();

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<SEARCH_USER_LIST>[] list = new Offset<SEARCH_USER_LIST>[found.Count];
            for (int i = 0; i < list.Length; ++i)
            {
                VectorOffset nick = SEARCH_USER_LIST.CreateUserNameVector(fbb, TKString.StringBytes(found[i].NickName));
                list[i] = SEARCH_USER_LIST.CreateSEARCH_USER_LIST(fbb, found[i].Uid, UserNameOffset: nick);
            }
            VectorOffset vector = GS_SEARCHUSER_LIST_ACK.CreateSearchUserListVector(fbb, list);
            int result = lordName.Length == 0 ? (int)eRESULT.SEARCHUSER_LIST_INVALIED_LORD_NAME : found.Count == 0 ? (int)eRESULT.SEARCHUSER_LIST_NOT_EXIST_USER : (int)eRESULT.OK;
            fbb.Finish(GS_SEARCHUSER_LIST_ACK.CreateGS_SEARCHUSER_LIST_ACK(fbb, result, user.Uid, vector).Value);
            Send(user, ePACKET_ID.GS_SEARCHUSER_LIST_ACK, fbb);
        }

        void GS_MAIL_NEW_COUNT_GET_REQ(GameUser user, ByteBuffer body)
        {
            Func<GameDefine.eMAIL_CATEGORY, int> unread = c => Mails(user).Count(m => !m.IsRead && m.Category == (byte)c);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_MAIL_NEW_COUNT_GET_ACK.CreateGS_MAIL_NEW_COUNT_GET_ACK(fbb, unread(GameDefine.eMAIL_CATEGORY.BATTLE), unread(GameDefine.eMAIL_CATEGORY.MESSAGE),
                unread(GameDefine.eMAIL_CATEGORY.NOTICE), unread(GameDefine.eMAIL_CATEGORY.GUILD_BOARD)).Value);
            Send(user, ePACKET_ID.GS_MAIL_NEW_COUNT_GET_ACK, fbb);
        }

        /// <summary>A page of the category, newest first: the mails older than the pivot (any, when it is 0).</summary>
        void GS_MAIL_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_MAIL_LIST_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_MAIL_LIST_GET_REQ.GetRootAsGS_MAIL_LIST_GET_REQ(body);
            List<GameUser.Mail> page = Mails(user).Where(m => m.Category == req.Category && (req.PivotMailID == 0 || m.MailID < req.PivotMailID))
                .OrderByDescending(m => m.MailID).Take(req.MailCount).ToList();

            FlatBufferBuilder fbb = new FlatBufferBuilder(1024);
            VectorOffset titles = GS_MAIL_LIST_GET_ACK.CreateTitlesVector(fbb, page.Select(m => MailTitle(fbb, m)).ToArray());
            fbb.Finish(GS_MAIL_LIST_GET_ACK.CreateGS_MAIL_LIST_GET_ACK(fbb, req.Category, titles, req.IsFirst).Value);
            Send(user, ePACKET_ID.GS_MAIL_LIST_GET_ACK, fbb);
        }

        /// <summary>The mail's contents; the mail is read from now on.</summary>
        void GS_MAIL_CONTENTS_GET_REQ(GameUser user, ByteBuffer body)
        {
            GameUser.Mail mail = FindMail(user, PROTOCOL.FLATBUFFERS.GS_MAIL_CONTENTS_GET_REQ.GetRootAsGS_MAIL_CONTENTS_GET_REQ(body).MailID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            Offset<MAILCONTENTS> contents = default(Offset<MAILCONTENTS>);
            if (mail != null)
            {
                mail.IsRead = true;
                contents = MailContents(fbb, mail);
            }
            fbb.Finish(GS_MAIL_CONTENTS_GET_ACK.CreateGS_MAIL_CONTENTS_GET_ACK(fbb, contents, UnreadCount(user)).Value);
            Send(user, ePACKET_ID.GS_MAIL_CONTENTS_GET_ACK, fbb);
        }

        void GS_MAIL_KEEP_SET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_REQ req = PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_REQ.GetRootAsGS_MAIL_KEEP_SET_REQ(body);
            GameUser.Mail mail = FindMail(user, req.MailID);
            if (mail == null)
                return;
            mail.IsKeep = req.IsKeep;
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_MAIL_KEEP_SET_ACK.CreateGS_MAIL_KEEP_SET_ACK(fbb, mail.MailID, mail.IsKeep).Value);
            Send(user, ePACKET_ID.GS_MAIL_KEEP_SET_ACK, fbb);
        }

        /// <summary>The mails asked for go (the client asks only for the kept ones it confirmed).</summary>
        void GS_MAIL_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_MAIL_DELETE_REQ req = PROTOCOL.FLATBUFFERS.GS_MAIL_DELETE_REQ.GetRootAsGS_MAIL_DELETE_REQ(body);
            List<long> deleted = new List<long>();
            lock (user.Mails)
            {
                for (int i = 0; i < req.SelectedMailIDsLength; ++i)
                {
                    long id = req.GetSelectedMailIDs(i);
                    if (user.Mails.RemoveAll(m => m.MailID == id) > 0)
                        deleted.Add(id);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            VectorOffset ids = GS_MAIL_DELETE_ACK.CreateDeletedMailIDsVector(fbb, deleted.ToArray());
            fbb.Finish(GS_MAIL_DELETE_ACK.CreateGS_MAIL_DELETE_ACK(fbb, 0, req.Category, ids, UnreadCount(user)).Value);
            Send(user, ePACKET_ID.GS_MAIL_DELETE_ACK, fbb);
        }

        /// <summary>The attached items of the mails asked for go to the player's items; the mails keep none.</summary>
        void GS_MAIL_APPENDING_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ.GetRootAsGS_MAIL_APPENDING_GET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<MAIL_ITEM>> taken = new List<Offset<MAIL_ITEM>>();
            for (int i = 0; i < req.MailIDLength; ++i)
            {
                GameUser.Mail mail = FindMail(user, req.GetMailID(i));
                if (mail == null || mail.Items.Count == 0)
                    continue;
                List<Offset<ITEM>> items = new List<Offset<ITEM>>();
                foreach (int[] item in mail.Items)
                {
                    int have;
                    user.Items.TryGetValue(item[1], out have);
                    user.Items[item[1]] = have + item[2];
                    items.Add(ITEM.CreateITEM(fbb, item[1], item[2], item[0]));
                }
                mail.Items.Clear();
                mail.IsRead = true;
                taken.Add(MAIL_ITEM.CreateMAIL_ITEM(fbb, mail.MailID, MAIL_ITEM.CreateItemsVector(fbb, items.ToArray())));
            }
            VectorOffset vector = GS_MAIL_APPENDING_GET_ACK.CreateMailItemVector(fbb, taken.ToArray());
            fbb.Finish(GS_MAIL_APPENDING_GET_ACK.CreateGS_MAIL_APPENDING_GET_ACK(fbb, taken.Count, default(Offset<GS_ASSET_UPDATE_NFY>), vector, req.MailIDLength).Value);
            Send(user, ePACKET_ID.GS_MAIL_APPENDING_GET_ACK, fbb);
        }

        /// <summary>
        /// A mail another player shared (in the guild's chat): a copy of it comes to the player's box
        /// among the guild's (ALLIANCE) mails, and the answer opens it. A mail that is gone answers a
        /// result the client opens nothing for.
        /// </summary>
        void GS_MAIL_SHARE_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_MAIL_SHARE_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_MAIL_SHARE_GET_REQ.GetRootAsGS_MAIL_SHARE_GET_REQ(body);
            GameUser owner = Users.FirstOrDefault(u => u.Uid == req.UID);
            GameUser.Mail shared = owner == null ? null : FindMail(owner, req.MailID);
            GameUser.Mail copy = null;
            if (shared != null)
            {
                copy = DeliverMail(user, new GameUser.Mail
                {
                    MailType = shared.MailType, Category = (byte)GameDefine.eMAIL_CATEGORY.ALLIANCE, Title = shared.Title, Summary = shared.Summary,
                    Contents = shared.Contents, Param = shared.Param, LordName = shared.LordName, GuildName = shared.GuildName, LordImageID = shared.LordImageID,
                });
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_MAIL_SHARE_GET_ACK.CreateGS_MAIL_SHARE_GET_ACK(fbb, copy != null ? 0 : MAIL_NO_RECEIVER, req.Category, copy != null ? copy.MailID : req.MailID).Value);
            Send(user, ePACKET_ID.GS_MAIL_SHARE_GET_ACK, fbb);
        }

        void GS_MAIL_REPORT_HUNTING_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            lock (user.HuntingReports)
                user.HuntingReports.Clear();
            Send(user, ePACKET_ID.GS_MAIL_REPORT_HUNTING_DELETE_ACK, EmptyTable(ePACKET_ID.GS_MAIL_REPORT_HUNTING_DELETE_ACK));
        }

        void GS_MAIL_REPORT_PICKING_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            lock (user.PickingReports)
                user.PickingReports.Clear();
            Send(user, ePACKET_ID.GS_MAIL_REPORT_PICKING_DELETE_ACK, EmptyTable(ePACKET_ID.GS_MAIL_REPORT_PICKING_DELETE_ACK));
        }

        void GS_MAIL_GUILD_OBJECT_DELETE_ALL_REQ(GameUser user, ByteBuffer body)
        {
            lock (user.GuildObjectReports)
                user.GuildObjectReports.Clear();
            Send(user, ePACKET_ID.GS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK, EmptyTable(ePACKET_ID.GS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK));
        }

        /// <summary>A place marked (from a letter's bookmarks, or the sea): kept under the next id.</summary>
        void GS_BOOKMARK_SET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_BOOKMARK_SET_REQ req = PROTOCOL.FLATBUFFERS.GS_BOOKMARK_SET_REQ.GetRootAsGS_BOOKMARK_SET_REQ(body);
            GameUser.Bookmark mark = new GameUser.Bookmark { Name = TKString.BytesString(req.GetBookmarkNameBytes()), Type = req.BookmarkType, X = req.PosX, Y = req.PosY };
            lock (user.Bookmarks)
            {
                mark.ID = (short)(user.Bookmarks.Count == 0 ? 1 : user.Bookmarks.Max(b => b.ID) + 1);
                user.Bookmarks.Add(mark);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset name = GS_BOOKMARK_SET_ACK.CreateBookmarkNameVector(fbb, TKString.StringBytes(mark.Name));
            fbb.Finish(GS_BOOKMARK_SET_ACK.CreateGS_BOOKMARK_SET_ACK(fbb, 0, mark.ID, name, mark.Type, mark.X, mark.Y, req.TargetType).Value);
            Send(user, ePACKET_ID.GS_BOOKMARK_SET_ACK, fbb);
        }

        void GS_BOOKMARK_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            List<GameUser.Bookmark> marks;
            lock (user.Bookmarks)
                marks = user.Bookmarks.ToList();
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<BOOKMARK_INFO>[] list = marks.Select(b => BOOKMARK_INFO.CreateBOOKMARK_INFO(fbb, b.ID, b.Type, BOOKMARK_INFO.CreateBookmarkNameVector(fbb, TKString.StringBytes(b.Name)), b.X, b.Y)).ToArray();
            fbb.Finish(GS_BOOKMARK_LIST_GET_ACK.CreateGS_BOOKMARK_LIST_GET_ACK(fbb, GS_BOOKMARK_LIST_GET_ACK.CreateBookmarksVector(fbb, list)).Value);
            Send(user, ePACKET_ID.GS_BOOKMARK_LIST_GET_ACK, fbb);
        }

        static List<GameUser.Mail> Mails(GameUser user)
        {
            lock (user.Mails)
                return user.Mails.ToList();
        }

        static GameUser.Mail FindMail(GameUser user, long mailID)
        {
            return Mails(user).FirstOrDefault(m => m.MailID == mailID);
        }

        static int UnreadCount(GameUser user)
        {
            return Mails(user).Count(m => !m.IsRead);
        }

        static Offset<MAILTITLE> MailTitle(FlatBufferBuilder fbb, GameUser.Mail mail)
        {
            VectorOffset title = MAILTITLE.CreateTitleVector(fbb, TKString.StringBytes(mail.Title));
            VectorOffset summary = MAILTITLE.CreateSummaryVector(fbb, TKString.StringBytes(mail.Summary));
            return MAILTITLE.CreateMAILTITLE(fbb, mail.MailID, mail.SendTime, mail.ExpireTime, mail.IsKeep, mail.IsRead, mail.Items.Count > 0, mail.MailType, mail.Category,
                TitleOffset: title, SummaryOffset: summary);
        }

        /// <summary>
        /// MAILCONTENTS as the client reads it (written from its readers, it has no builder): the mail
        /// id, the sender's image, the contents, the param, the attached items as numbers (type,
        /// kind, count), the sender's name and guild.
        /// </summary>
        static Offset<MAILCONTENTS> MailContents(FlatBufferBuilder fbb, GameUser.Mail mail)
        {
            VectorOffset contents = Bytes(fbb, mail.Contents);
            VectorOffset param = Bytes(fbb, mail.ParamBytes ?? TKString.StringBytes(mail.Param ?? string.Empty));
            VectorOffset items = Bytes(fbb, string.Join(",", mail.Items.Select(i => string.Join(",", i))));
            VectorOffset lordName = Bytes(fbb, mail.LordName);
            VectorOffset guildName = Bytes(fbb, mail.GuildName);
            fbb.StartObject(8);
            fbb.AddLong(0, mail.MailID, 0);
            fbb.AddInt(1, mail.LordImageID, 0);
            fbb.AddOffset(2, contents.Value, 0);
            fbb.AddOffset(3, param.Value, 0);
            fbb.AddOffset(4, items.Value, 0);
            fbb.AddOffset(5, lordName.Value, 0);
            fbb.AddOffset(6, guildName.Value, 0);
            return new Offset<MAILCONTENTS>(fbb.EndObject());
        }

        static VectorOffset Bytes(FlatBufferBuilder fbb, string text)
        {
            return Bytes(fbb, TKString.StringBytes(text ?? string.Empty));
        }

        static VectorOffset Bytes(FlatBufferBuilder fbb, byte[] data)
        {
            fbb.StartVector(1, data.Length, 1);
            for (int i = data.Length - 1; i >= 0; i--)
                fbb.AddByte(data[i]);
            return fbb.EndVector();
        }
    }
}
