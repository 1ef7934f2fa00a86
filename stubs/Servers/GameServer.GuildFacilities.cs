// Stand-in for the game server's guild facilities. The guild shop: a member's own list of goods,
// one a slot of the shop's table row (GuildShopInfo: ShopSlot slots, FreeRefreshCount free
// refreshes, then IncreaseCost gold more each), drawn from the goods table (GuildShopListInfo) in
// the table's order at first and by each row's Prob after a purchase or a refresh; a good is
// bought with its PriceKind (honour points, the player's guild points) for its Price, and its
// ProductValue of the ProductKind item goes into the inventory.
using System;
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>The player's honour points: what he earned in his guild, the guild shop's coin.</summary>
        public long HonorPoint;

        /// <summary>The guild shop's goods, a GuildShopListInfo Index a slot; null until first listed.</summary>
        public long[] GuildShopSlots;

        public short GuildShopRefreshCount;
        public long GuildShopRefreshDate;

        /// <summary>What the player keeps in his guild's depots (food, iron, oil, silver), and stored there today (the UTC day DepotDay).</summary>
        public readonly long[] DepotStock = new long[4], DepotStoredToday = new long[4];
        public long DepotDay;
    }

    public sealed partial class GameServer
    {
        const int PRICE_HONOR_POINT = (int)DEFINE.GameDefine.eRESOURCE_TYPE.eHONOR_POINT;

        static readonly Random s_draw = new Random();

        static JObject GuildShopInfo()
        {
            return Tables.Find("GuildShopInfo", "GuildShopInfos", "Index", 1);
        }

        static JObject GuildShopGood(long index)
        {
            return Tables.Find("GuildShopListInfo", "GuildShopListInfos", "Index", index);
        }

        /// <summary>The goods the shop's level offers.</summary>
        static List<JObject> GuildShopGoods()
        {
            int level = (int?)GuildShopInfo()["ShopLevel"] ?? 1;
            return Tables.Rows("GuildShopListInfo", "GuildShopListInfos").Cast<JObject>().Where(r => ((int?)r["NeedShopLevel"] ?? 0) <= level).ToList();
        }

        /// <summary>A good drawn by the rows' Prob.</summary>
        static long DrawGuildShopGood()
        {
            List<JObject> goods = GuildShopGoods();
            int total = goods.Sum(r => (int?)r["Prob"] ?? 0), pick;
            lock (s_draw)
                pick = s_draw.Next(Math.Max(1, total));
            foreach (JObject row in goods)
            {
                pick -= (int?)row["Prob"] ?? 0;
                if (pick < 0)
                    return (long)row["Index"];
            }
            return (long)goods[0]["Index"];
        }

        static long[] GuildShopSlots(GameUser user)
        {
            if (user.GuildShopSlots == null)
            {
                List<JObject> goods = GuildShopGoods();
                int slots = (int?)GuildShopInfo()["ShopSlot"] ?? 0;
                user.GuildShopSlots = Enumerable.Range(0, slots).Select(i => (long)goods[i % goods.Count]["Index"]).ToArray();
                user.GuildShopRefreshDate = Now();
            }
            return user.GuildShopSlots;
        }

        static VectorOffset GuildShopItems(FlatBufferBuilder fbb, long[] slots)
        {
            return GS_GUILD_SHOP_LIST_GET_ACK.CreateShopItemsVector(fbb, slots.Select((index, slot) => GUILD_SHOP_ITEM_DB.CreateGUILD_SHOP_ITEM_DB(fbb, index, (byte)slot, 1)).ToArray());
        }

        void GS_GUILD_SHOP_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                if (user.GuildID == 0)
                    fbb.Finish(GS_GUILD_SHOP_LIST_GET_ACK.CreateGS_GUILD_SHOP_LIST_GET_ACK(fbb, Result: (int)eRESULT.GUILD_NO_GUILD).Value);
                else
                {
                    VectorOffset items = GuildShopItems(fbb, GuildShopSlots(user));
                    fbb.Finish(GS_GUILD_SHOP_LIST_GET_ACK.CreateGS_GUILD_SHOP_LIST_GET_ACK(fbb, 0, items, (int)user.GuildShopRefreshDate, user.GuildShopRefreshCount).Value);
                }
            }
            Send(user, ePACKET_ID.GS_GUILD_SHOP_LIST_GET_ACK, fbb);
        }

        void GS_GUILD_SHOP_PURCHASE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_SHOP_PURCHASE_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_SHOP_PURCHASE_REQ.GetRootAsGS_GUILD_SHOP_PURCHASE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                long[] slots = user.GuildID == 0 ? null : GuildShopSlots(user);
                JObject good = GuildShopGood(req.ShopItemID);
                int slot = req.ShopItemIdx;
                int result = 0;
                if (slots == null)
                    result = (int)eRESULT.GUILD_NO_GUILD;
                else if (good == null || slot < 0 || slot >= slots.Length || slots[slot] != req.ShopItemID || (int)good["PriceKind"] != PRICE_HONOR_POINT)
                    result = (int)eRESULT.GUILD_WRONG_REQUEST;
                else if (user.HonorPoint < (int)good["Price"])
                    result = (int)eRESULT.NOT_ENOUGH_POINT;
                if (result != 0)
                {
                    fbb.Finish(GS_GUILD_SHOP_PURCHASE_ACK.CreateGS_GUILD_SHOP_PURCHASE_ACK(fbb, result).Value);
                    Send(user, ePACKET_ID.GS_GUILD_SHOP_PURCHASE_ACK, fbb);
                    return;
                }
                user.HonorPoint -= (int)good["Price"];
                int kind = (int)good["ProductKind"], count = (int)good["ProductValue"];
                user.Items.TryGetValue(kind, out int have);
                user.Items[kind] = have + count;
                slots[slot] = DrawGuildShopGood();

                Offset<ASSET> asset = ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
                Offset<GUILD_SHOP_ITEM_DB> refill = GUILD_SHOP_ITEM_DB.CreateGUILD_SHOP_ITEM_DB(fbb, slots[slot], (byte)slot, 1);
                fbb.Finish(GS_GUILD_SHOP_PURCHASE_ACK.CreateGS_GUILD_SHOP_PURCHASE_ACK(fbb, 0, (int)req.ShopItemID, asset, user.HonorPoint, user.Exp, 0, kind, count, have + count,
                    refill, (short)slot).Value);
            }
            Send(user, ePACKET_ID.GS_GUILD_SHOP_PURCHASE_ACK, fbb);
        }

        /// <summary>New goods in every slot: free FreeRefreshCount times, then IncreaseCost gold more each time.</summary>
        void GS_GUILD_SHOP_REFRESH_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                JObject info = GuildShopInfo();
                long cost = Math.Max(0, user.GuildShopRefreshCount - ((int?)info["FreeRefreshCount"] ?? 0) + 1) * ((int?)info["IncreaseCost"] ?? 0);
                if (user.GuildID == 0 || user.Gold < cost)
                    fbb.Finish(GS_GUILD_SHOP_REFRESH_ACK.CreateGS_GUILD_SHOP_REFRESH_ACK(fbb, user.GuildID == 0 ? (int)eRESULT.GUILD_NO_GUILD : (int)eRESULT.NOT_ENOUGH_GOLD).Value);
                else
                {
                    user.Gold -= cost;
                    long[] slots = GuildShopSlots(user);
                    for (int i = 0; i < slots.Length; ++i)
                        slots[i] = DrawGuildShopGood();
                    user.GuildShopRefreshCount++;
                    user.GuildShopRefreshDate = Now();
                    VectorOffset items = GuildShopItems(fbb, slots);
                    fbb.Finish(GS_GUILD_SHOP_REFRESH_ACK.CreateGS_GUILD_SHOP_REFRESH_ACK(fbb, 0, user.GuildShopRefreshCount, user.GuildShopRefreshDate, 0, items, user.Gold).Value);
                }
            }
            Send(user, ePACKET_ID.GS_GUILD_SHOP_REFRESH_ACK, fbb);
        }
    }

    public sealed partial class GameServer
    {
        /// <summary>A guild research: its level, whether it is the one in use, and what was given to it.</summary>
        public sealed class GuildResearch
        {
            public int Kind;
            public short Level;
            public byte State;
            public long Food, Iron, Oil, Silver;
        }

        /// <summary>Each guild's researches, by the guild's ID (the guild as GuildMembers keeps it has no room for them).</summary>
        readonly Dictionary<long, Dictionary<int, GuildResearch>> guildResearches = new Dictionary<long, Dictionary<int, GuildResearch>>();

        const byte RESEARCH_IN_USE = 1;
        /// <summary>The results the answer's handler reads: a donation past the need, too few resources.</summary>
        const int RESEARCH_DONATION_TOO_MUCH = 6068, RESEARCH_NOT_ENOUGH_RESOURCE = 6069, COMMAND_RESEARCH = 21;

        /// <summary>The guild's researches, one for each row of GuildResearchUiInfo, at level 0 until raised.</summary>
        public Dictionary<int, GuildResearch> Researches(long guildID)
        {
            lock (guildResearches)
            {
                if (!guildResearches.TryGetValue(guildID, out Dictionary<int, GuildResearch> researches))
                    guildResearches[guildID] = researches = Tables.Rows("GuildResearchUiInfo", "GuildResearchUiInfos").Select(r => (int)r["Kind"]).Distinct()
                        .ToDictionary(k => k, k => new GuildResearch { Kind = k });
                return researches;
            }
        }

        static JObject ResearchLevel(int kind, int level)
        {
            return Tables.Rows("GuildResearchInfo", "GuildResearchInfos").Cast<JObject>().FirstOrDefault(r => (int)r["Kind"] == kind && ((int?)r["Level"] ?? 0) == level);
        }

        /// <summary>The guild's researches as the members' game keeps them (GS_GUILD_SKILL_LIST_NFY).</summary>
        void SendGuildSkills(GameUser user, GameGuild guild)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<PROTOCOL.FLATBUFFERS.GUILD_SKILL_INFO>[] skills = Researches(guild.ID).Values.Select(r => PROTOCOL.FLATBUFFERS.GUILD_SKILL_INFO.CreateGUILD_SKILL_INFO(fbb, guild.ID, r.Kind, r.Level, (sbyte)r.State)).ToArray();
            VectorOffset list = GS_GUILD_SKILL_LIST_NFY.CreateSkillsVector(fbb, skills);
            fbb.Finish(GS_GUILD_SKILL_LIST_NFY.CreateGS_GUILD_SKILL_LIST_NFY(fbb, 0, list).Value);
            Send(user, ePACKET_ID.GS_GUILD_SKILL_LIST_NFY, fbb);
        }

        /// <summary>The master or a sub-master puts a research in use (state 1); the others of its category stop.</summary>
        void GS_GUILD_SKILL_STATE_SET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_STATE_SET_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_STATE_SET_REQ.GetRootAsGS_GUILD_SKILL_STATE_SET_REQ(body);
            GameGuild guild = MyGuild(user);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            GuildResearch research = null;
            if (guild != null && user.GuildRank >= 4)
                Researches(guild.ID).TryGetValue(req.SkillKind, out research);
            if (research == null)
            {
                fbb.Finish(GS_GUILD_SKILL_STATE_SET_ACK.CreateGS_GUILD_SKILL_STATE_SET_ACK(fbb, (int)eRESULT.GUILD_WRONG_REQUEST, user.Uid, req.SkillKind).Value);
                Send(user, ePACKET_ID.GS_GUILD_SKILL_STATE_SET_ACK, fbb);
                return;
            }
            int category = (int?)ResearchLevel(research.Kind, 0)?["Category"] ?? 0;
            lock (guildResearches)
            {
                if (req.State == RESEARCH_IN_USE)
                    foreach (GuildResearch other in Researches(guild.ID).Values.Where(r => r.State == RESEARCH_IN_USE && ((int?)ResearchLevel(r.Kind, 0)?["Category"] ?? 0) == category))
                        other.State = 0;
                research.State = req.State;
            }
            fbb.Finish(GS_GUILD_SKILL_STATE_SET_ACK.CreateGS_GUILD_SKILL_STATE_SET_ACK(fbb, 0, user.Uid, research.Kind, research.State).Value);
            SendMembers(guild, ePACKET_ID.GS_GUILD_SKILL_STATE_SET_ACK, fbb);
        }

        /// <summary>
        /// A member gives resources to the research in use (type 2, ASSET_TYPE_SUPPORT): what he
        /// gives (UserSubAsset) leaves his stores, what it counts (SupportAsset) is gathered up to
        /// what the level needs (GuildResearchInfo's First), and each resource given earns its
        /// Third in honour points; once every resource is gathered the research rises a level.
        /// </summary>
        void GS_GUILD_REQUIRE_ASSET_UPDATE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ.GetRootAsGS_GUILD_REQUIRE_ASSET_UPDATE_REQ(body);
            GameGuild guild = MyGuild(user);
            GuildResearch research = null;
            if (guild != null && req.Type == (byte)PROTOCOL.COMMON.SERVICE.ASSET_TYPE.ASSET_TYPE_SUPPORT)
                Researches(guild.ID).TryGetValue(req.Kind, out research);
            JObject level = research == null ? null : ResearchLevel(research.Kind, research.Level);
            ASSET give = req.SupportAsset, pay = req.UserSubAsset;
            string[] names = { "RequireFood", "RequireIron", "RequireOil", "RequireSilver" };
            int result = 0;
            bool raised = false;
            lock (user)
            {
                long[] gathered = research == null ? null : new[] { research.Food, research.Iron, research.Oil, research.Silver };
                long[] given = { give.Food, give.Iron, give.Oil, give.Silver };
                long[] paid = { pay.Food, pay.Iron, pay.Oil, pay.Silver };
                long[] held = { user.Food, user.Iron, user.Oil, user.Silver };
                if (level == null || research.State != RESEARCH_IN_USE || ResearchLevel(research.Kind, research.Level + 1) == null)
                    result = (int)eRESULT.GUILD_WRONG_REQUEST;
                else if (Enumerable.Range(0, 4).Any(i => paid[i] > held[i]) || pay.Gold > user.Gold)
                    result = RESEARCH_NOT_ENOUGH_RESOURCE;
                else if (Enumerable.Range(0, 4).Any(i => given[i] > 0 && gathered[i] >= Need(level, names[i], "First")))
                    result = RESEARCH_DONATION_TOO_MUCH;
                if (result == 0)
                {
                    user.Food -= pay.Food; user.Iron -= pay.Iron; user.Oil -= pay.Oil; user.Silver -= pay.Silver; user.Gold -= pay.Gold;
                    for (int i = 0; i < 4; ++i)
                    {
                        if (given[i] <= 0)
                            continue;
                        gathered[i] = Math.Min(gathered[i] + given[i], Need(level, names[i], "First"));
                        user.HonorPoint += Need(level, names[i], "Third");
                    }
                    research.Food = gathered[0]; research.Iron = gathered[1]; research.Oil = gathered[2]; research.Silver = gathered[3];
                    if (Enumerable.Range(0, 4).All(i => gathered[i] >= Need(level, names[i], "First")))
                    {
                        research.Level++;
                        research.Food = research.Iron = research.Oil = research.Silver = 0;
                        raised = true;
                    }
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<ASSET> support = ASSET.CreateASSET(fbb, research?.Food ?? 0, research?.Iron ?? 0, research?.Oil ?? 0, research?.Silver ?? 0, 0);
            Offset<ASSET> assets = Assets(fbb, user);
            fbb.Finish(GS_GUILD_REQUIRE_ASSET_UPDATE_ACK.CreateGS_GUILD_REQUIRE_ASSET_UPDATE_ACK(fbb, result, user.GuildID, user.Uid, req.FieldObjectID, req.Type, req.Kind, 0, support, assets,
                user.HonorPoint).Value);
            if (result != 0 || guild == null)
                Send(user, ePACKET_ID.GS_GUILD_REQUIRE_ASSET_UPDATE_ACK, fbb);
            else
                SendMembers(guild, ePACKET_ID.GS_GUILD_REQUIRE_ASSET_UPDATE_ACK, fbb);
            if (raised)
            {
                FlatBufferBuilder done = new FlatBufferBuilder(64);
                done.Finish(GS_WORK_FIELD_GUILD_COMPLETE_NFY.CreateGS_WORK_FIELD_GUILD_COMPLETE_NFY(done, CommandType: (sbyte)COMMAND_RESEARCH, Kind: research.Kind, Level: research.Level, Status: (sbyte)research.State, GuildID: guild.ID).Value);
                SendMembers(guild, ePACKET_ID.GS_WORK_FIELD_GUILD_COMPLETE_NFY, done);
            }
        }

        /// <summary>When each guild may next ask its members for help, by (guild, type, kind, field object).</summary>
        readonly Dictionary<Tuple<long, sbyte, int, long>, long> supportRequests = new Dictionary<Tuple<long, sbyte, int, long>, long>();

        /// <summary>Who asked the guild for help with a research (type 1) or a building (type 0), and when.</summary>
        public long SupportRequestTime(long guildID, sbyte type, int kind, long fieldObjectID)
        {
            lock (supportRequests)
                return supportRequests.TryGetValue(Tuple.Create(guildID, type, kind, fieldObjectID), out long time) ? time : 0;
        }

        /// <summary>When the guild may next ask its members for help with a research or a building.</summary>
        void GS_GUILD_SUPPORT_REQUEST_TIME_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_TIME_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_TIME_REQ.GetRootAsGS_GUILD_SUPPORT_REQUEST_TIME_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_GUILD_SUPPORT_REQUEST_TIME_ACK.CreateGS_GUILD_SUPPORT_REQUEST_TIME_ACK(fbb, user.GuildID == 0 ? (int)eRESULT.GUILD_NO_GUILD : 0, req.GuildID, req.Type, req.Kind,
                SupportRequestTime(user.GuildID, req.Type, req.Kind, req.FieldObjectID), req.FieldObjectID).Value);
            Send(user, ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_TIME_ACK, fbb);
        }

        /// <summary>An officer asks the members for help; the next ask waits the constants table's GuildSupportRequestButtonCooldown.</summary>
        void GS_GUILD_SUPPORT_REQUEST_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_REQ.GetRootAsGS_GUILD_SUPPORT_REQUEST_REQ(body);
            Tuple<long, sbyte, int, long> key = Tuple.Create(user.GuildID, req.Type, req.Kind, req.FieldObjectID);
            int result = user.GuildID == 0 ? (int)eRESULT.GUILD_NO_GUILD : user.GuildRank < 4 ? (int)eRESULT.GUILD_WRONG_REQUEST : 0;
            long next = 0;
            lock (supportRequests)
            {
                if (result == 0 && SupportRequestTime(user.GuildID, req.Type, req.Kind, req.FieldObjectID) > Now())
                    result = (int)eRESULT.COOL_TIME;
                if (result == 0)
                    supportRequests[key] = next = Now() + ConstValue("GuildSupportRequestButtonCooldown");
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_GUILD_SUPPORT_REQUEST_ACK.CreateGS_GUILD_SUPPORT_REQUEST_ACK(fbb, result, user.GuildID, req.Type, req.Kind, next, req.FieldObjectID).Value);
            Send(user, ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_ACK, fbb);
        }

        static long Need(JObject level, string resource, string part)
        {
            return (long?)level[resource]?[part] ?? 0;
        }
    }

    public sealed partial class GameServer
    {
        /// <summary>A member's work that he asked his guild to help with, and who helped.</summary>
        public sealed class WorkHelp
        {
            public GameUser Owner;
            public GameUser.Work Work;
            public int Max;
            public readonly List<long> Helpers = new List<long>();
        }

        readonly List<WorkHelp> workHelps = new List<WorkHelp>();

        /// <summary>The helps asked in the guild whose works still run.</summary>
        public List<WorkHelp> WorkHelps(long guildID)
        {
            lock (workHelps)
            {
                workHelps.RemoveAll(h => h.Owner.GuildID == 0 || !h.Owner.Works.ContainsKey(h.Work.Idx) || h.Work.CompleteTime <= Now());
                return workHelps.Where(h => h.Owner.GuildID == guildID).ToList();
            }
        }

        /// <summary>
        /// A member asks his guild to help with a running work; each other member may help it once
        /// (a guess: no table the client reads holds the most helps).
        /// </summary>
        void GS_GUILD_WORK_SUPPORT_REQUEST_REQ(GameUser user, ByteBuffer body)
        {
            long workID = PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.GetRootAsGS_GUILD_WORK_SUPPORT_REQUEST_REQ(body).WorkID;
            GameGuild guild = MyGuild(user);
            user.Works.TryGetValue(workID, out GameUser.Work work);
            bool asked = work != null && guild != null && !WorkHelps(guild.ID).Exists(h => h.Work == work);
            if (asked)
                lock (workHelps)
                    workHelps.Add(new WorkHelp { Owner = user, Work = work, Max = guild.Members.Count - 1 });
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_GUILD_WORK_SUPPORT_REQUEST_ACK.CreateGS_GUILD_WORK_SUPPORT_REQUEST_ACK(fbb, asked ? 0 : (int)eRESULT.GUILD_WRONG_REQUEST, user.Uid, asked ? workID : -1).Value);
            if (asked)
                SendMembers(guild, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK, fbb);
            else
                Send(user, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK, fbb);
        }

        void GS_GUILD_WORK_SUPPORT_LIST_REQ(GameUser user, ByteBuffer body)
        {
            List<WorkHelp> helps = user.GuildID == 0 ? new List<WorkHelp>() : WorkHelps(user.GuildID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            Offset<GUILD_SUPPORT_WORK>[] works = helps.Select(h => GUILD_SUPPORT_WORK.CreateGUILD_SUPPORT_WORK(fbb, Text(fbb, h.Owner.NickName), h.Work.Idx, user.GuildID, h.Owner.Uid, 0,
                h.Work.CommandType, h.Work.Kind, h.Work.StartTime, h.Work.CompleteTime, h.Helpers.Count, h.Max)).ToArray();
            VectorOffset list = GS_GUILD_WORK_SUPPORT_LIST_ACK.CreateGuildWorkVector(fbb, works);
            fbb.Finish(GS_GUILD_WORK_SUPPORT_LIST_ACK.CreateGS_GUILD_WORK_SUPPORT_LIST_ACK(fbb, user.GuildID == 0 ? (int)eRESULT.GUILD_NO_GUILD : 0, works.Length, list).Value);
            Send(user, ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_ACK, fbb);
        }

        /// <summary>
        /// A member helps one work (or, AllSupport, every work he may): each help takes the
        /// constants table's GuildWorkSupportTime off it; its owner is told.
        /// </summary>
        void GS_GUILD_WORK_SUPPORT_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQ.GetRootAsGS_GUILD_WORK_SUPPORT_REQ(body);
            List<WorkHelp> helped = user.GuildID == 0 ? new List<WorkHelp>() : WorkHelps(user.GuildID).Where(h => h.Owner != user && !h.Helpers.Contains(user.Uid) && h.Helpers.Count < h.Max
                && (req.AllSupport != 0 || h.Work.Idx == req.WorkID)).ToList();
            foreach (WorkHelp help in helped)
            {
                lock (help.Owner)
                {
                    help.Work.CompleteTime = Math.Max(Now(), help.Work.CompleteTime - ConstValue("GuildWorkSupportTime"));
                    help.Helpers.Add(user.Uid);
                }
                FlatBufferBuilder told = new FlatBufferBuilder(64);
                told.Finish(GS_GUILD_WORK_SUPPORT_ACK.CreateGS_GUILD_WORK_SUPPORT_ACK(told, 0, req.AllSupport, user.Uid, help.Owner.Uid, user.GuildID, help.Work.Idx, help.Work.CompleteTime, 1).Value);
                Send(help.Owner, ePACKET_ID.GS_GUILD_WORK_SUPPORT_ACK, told);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            WorkHelp last = helped.LastOrDefault();
            fbb.Finish(GS_GUILD_WORK_SUPPORT_ACK.CreateGS_GUILD_WORK_SUPPORT_ACK(fbb, helped.Count == 0 ? (int)eRESULT.GUILD_WRONG_REQUEST : 0, req.AllSupport, user.Uid, last?.Owner.Uid ?? 0,
                user.GuildID, last?.Work.Idx ?? 0, last?.Work.CompleteTime ?? 0, (short)helped.Count).Value);
            Send(user, ePACKET_ID.GS_GUILD_WORK_SUPPORT_ACK, fbb);
        }
    }

    public sealed partial class GameServer
    {
        /// <summary>A guild building on the sea field.</summary>
        public sealed class GuildBuilding
        {
            public long FieldObjectID;
            public long GuildID;
            public int Kind, Level, Durability;
            public short X, Y;
            public int ServerID;
        }

        /// <summary>The guilds' buildings on the field, placed by their officers.</summary>
        public readonly List<GuildBuilding> GuildBuildings = new List<GuildBuilding>();

        long lastFieldObjectID = 900000;

        /// <summary>
        /// An officer (rank 4 and up, as FieldFortressLocation asks) places a guild building on a
        /// free cell of the field: it stands there at the level asked for with its GuildBuildingInfo
        /// row's Durability, built at once (a guess: no caller shows a building stage before it).
        /// The members are told (GS_GUILD_BUILD_UPDATE_ACK), and the players of the server see it
        /// on the field (GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY). The officer draws a placed one back
        /// (its FieldObjectID and cell, BUILD_DROP): it leaves the field and is the guild's, not placed.
        /// </summary>
        void GS_GUILD_BUILD_UPDATE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ.GetRootAsGS_GUILD_BUILD_UPDATE_REQ(body);
            GameGuild guild = MyGuild(user);
            JObject row = Tables.Rows("GuildBuildingInfo", "GuildBuildingInfos").Cast<JObject>().FirstOrDefault(r => (int)r["Kind"] == req.BuildKind && (int)r["Level"] == req.Level);
            int size = (int?)row?["Size"]?["Key"] ?? 1;
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            GuildBuilding building = null;
            int result = 0;
            bool drawnBack = false;
            lock (GuildBuildings)
            {
                bool taken = Users.Any(u => u.ServerID == user.ServerID && Math.Abs(u.CellX - req.CellX) < size + 1 && Math.Abs(u.CellY - req.CellY) < size + 1)
                    || GuildBuildings.Any(b => Math.Abs(b.X - req.CellX) < size && Math.Abs(b.Y - req.CellY) < size);
                GuildBuilding placed = GuildBuildings.Find(b => b.FieldObjectID == req.FieldObjectID && b.GuildID == user.GuildID && b.X == req.CellX && b.Y == req.CellY);
                if (guild == null || user.GuildRank < 4)
                    result = (int)eRESULT.ERROR_GUILD_AUTHORITY_NOT_CONTROL_AREA;
                else if (placed != null && req.Status == (sbyte)PROTOCOL.COMMON.GUILD_BUILD_UPDATE_TYPE.DRAGBACK)
                    (building, drawnBack) = (placed, true);
                else if (row == null || req.FieldObjectID != 0)
                    result = (int)eRESULT.GUILD_WRONG_REQUEST;
                else if (taken)
                    result = (int)eRESULT.ERROR_GUILDBUILDING_INVALID_LOCATION;
                else
                {
                    building = new GuildBuilding { FieldObjectID = ++lastFieldObjectID, GuildID = guild.ID, Kind = req.BuildKind, Level = req.Level, Durability = (int)row["Durability"], X = req.CellX, Y = req.CellY,
                        ServerID = user.ServerID };
                    GuildBuildings.Add(building);
                }
            }
            if (building == null)
            {
                fbb.Finish(GS_GUILD_BUILD_UPDATE_ACK.CreateGS_GUILD_BUILD_UPDATE_ACK(fbb, result).Value);
                Send(user, ePACKET_ID.GS_GUILD_BUILD_UPDATE_ACK, fbb);
                return;
            }
            if (drawnBack)
            {
                // Drawn back: off the field, and to the guild's list as not placed.
                RemoveGuildBuilding(building);
                fbb.Finish(GS_GUILD_BUILD_UPDATE_ACK.CreateGS_GUILD_BUILD_UPDATE_ACK(fbb, 0, building.FieldObjectID, guild.ID, building.Kind, building.X, building.Y, building.Level, building.Durability,
                    (sbyte)DEFINE.FIELD_OBJECT_GUILD_STATUS.NO_LOCATION, UserID: user.Uid).Value);
                SendMembers(guild, ePACKET_ID.GS_GUILD_BUILD_UPDATE_ACK, fbb);
                return;
            }
            fbb.Finish(GS_GUILD_BUILD_UPDATE_ACK.CreateGS_GUILD_BUILD_UPDATE_ACK(fbb, 0, building.FieldObjectID, guild.ID, building.Kind, building.X, building.Y, building.Level, building.Durability,
                (sbyte)PROTOCOL.COMMON.GUILD_BUILD_STATUS.STATUS_COMPLETE, UserID: user.Uid).Value);
            SendMembers(guild, ePACKET_ID.GS_GUILD_BUILD_UPDATE_ACK, fbb);
            FlatBufferBuilder seen = new FlatBufferBuilder(128);
            seen.Finish(GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY.CreateGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(seen, FieldGuild(seen, building, guild)).Value);
            foreach (GameUser other in Users.Where(u => u.ServerID == user.ServerID))
                Send(other, ePACKET_ID.GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY, seen);
        }

        /// <summary>
        /// The fortress on the cell, as its details (GuildFortDlg) show it: whose it is to the one
        /// asking (his own guild's, or another's), its level and durability, and its guild.
        /// </summary>
        void GS_GUILD_BUILD_FORTRESS_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FORTRESS_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FORTRESS_INFO_REQ.GetRootAsGS_GUILD_BUILD_FORTRESS_INFO_REQ(body);
            GuildBuilding fortress;
            lock (GuildBuildings)
                fortress = GuildBuildings.Find(b => b.Kind == DEFINE.GameDefine.KIND_BUILD_GUILD_FORTRESS && b.X == req.PosX && b.Y == req.PosY);
            GameGuild guild = fortress == null ? null : FindGuild(fortress.GuildID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            if (guild == null)
                fbb.Finish(GS_GUILD_BUILD_FORTRESS_INFO_ACK.CreateGS_GUILD_BUILD_FORTRESS_INFO_ACK(fbb, (int)eRESULT.GUILD_WRONG_REQUEST).Value);
            else
            {
                DEFINE.GameDefine.eGUILDTYPE owner = guild.ID == user.GuildID ? DEFINE.GameDefine.eGUILDTYPE.MYGUILD : DEFINE.GameDefine.eGUILDTYPE.ENEMYGUILD;
                VectorOffset name = Text(fbb, guild.Name), master = Text(fbb, MasterName(guild));
                fbb.Finish(GS_GUILD_BUILD_FORTRESS_INFO_ACK.CreateGS_GUILD_BUILD_FORTRESS_INFO_ACK(fbb, 0, (byte)owner, fortress.X, fortress.Y, fortress.Level, guild.FlagID, name, master,
                    Durability: fortress.Durability, MemberCount: (short)guild.Members.Count, LaguegeID: guild.LanguageID, FlagSymbolIndex: guild.SymbolID).Value);
            }
            Send(user, ePACKET_ID.GS_GUILD_BUILD_FORTRESS_INFO_ACK, fbb);
        }

        /// <summary>The guild's building of the kind on the cell, and its GuildBuildingInfo row.</summary>
        GuildBuilding GuildBuildingOn(int kind, short x, short y, out JObject row)
        {
            GuildBuilding building;
            lock (GuildBuildings)
                building = GuildBuildings.Find(b => b.Kind == kind && b.X == x && b.Y == y);
            row = building == null ? null : Tables.Rows("GuildBuildingInfo", "GuildBuildingInfos").Cast<JObject>().FirstOrDefault(r => (int)r["Kind"] == kind && (int)r["Level"] == building.Level);
            return building;
        }

        /// <summary>Whose the building is to the one asking: his own guild's, or another's.</summary>
        static byte OwnerType(GameUser user, GuildBuilding building) =>
            (byte)(building.GuildID == user.GuildID ? DEFINE.GameDefine.eGUILDTYPE.MYGUILD : DEFINE.GameDefine.eGUILDTYPE.ENEMYGUILD);

        /// <summary>
        /// The radar on the cell, as its details (GuildRadarDlg) show it: whose it is, its level,
        /// and its reload (its GuildBuildingInfo row's Value1[0] seconds). The answer carries no
        /// result: none is sent for a cell without a radar.
        /// </summary>
        void GS_GUILD_BUILD_RADAR_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_RADAR_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_RADAR_INFO_REQ.GetRootAsGS_GUILD_BUILD_RADAR_INFO_REQ(body);
            GuildBuilding radar = GuildBuildingOn(DEFINE.GameDefine.KIND_BUILD_GUILD_RADAR, req.PosX, req.PosY, out JObject row);
            if (radar == null)
                return;
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_GUILD_BUILD_RADAR_INFO_ACK.CreateGS_GUILD_BUILD_RADAR_INFO_ACK(fbb, OwnerType(user, radar), radar.Level, radar.X, radar.Y, (long?)row?["Value1"]?[0] ?? 0).Value);
            Send(user, ePACKET_ID.GS_GUILD_BUILD_RADAR_INFO_ACK, fbb);
        }

        /// <summary>
        /// The naval mine on the cell, as its details (GuildMineDlg) show it: whose it is, its
        /// level, its damage to ships and to troops and its reload (its row's Value1[0..2]).
        /// </summary>
        void GS_GUILD_BUILD_MINE_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_MINE_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_MINE_INFO_REQ.GetRootAsGS_GUILD_BUILD_MINE_INFO_REQ(body);
            GuildBuilding mine = GuildBuildingOn(DEFINE.GameDefine.KIND_BUILD_GUILD_MINE, req.PosX, req.PosY, out JObject row);
            if (mine == null)
                return;
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_GUILD_BUILD_MINE_INFO_ACK.CreateGS_GUILD_BUILD_MINE_INFO_ACK(fbb, OwnerType(user, mine), mine.Level, mine.X, mine.Y,
                (int?)row?["Value1"]?[0] ?? 0, (int?)row?["Value1"]?[1] ?? 0, (long?)row?["Value1"]?[2] ?? 0).Value);
            Send(user, ePACKET_ID.GS_GUILD_BUILD_MINE_INFO_ACK, fbb);
        }

        /// <summary>
        /// The depot on the cell, as its details (GuildStorageDetailDlg) show it: whose it is, its
        /// level, and how much the player keeps in it (DepotAmount) of what he may keep (its row's Value1[0]).
        /// </summary>
        void GS_GUILD_BUILD_DEPOT_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DEPOT_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DEPOT_INFO_REQ.GetRootAsGS_GUILD_BUILD_DEPOT_INFO_REQ(body);
            GuildBuilding depot = GuildBuildingOn(DEFINE.GameDefine.KIND_BUILD_GUILD_DEPOT, req.PosX, req.PosY, out JObject row);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            if (depot == null)
                fbb.Finish(GS_GUILD_BUILD_DEPOT_INFO_ACK.CreateGS_GUILD_BUILD_DEPOT_INFO_ACK(fbb, (int)eRESULT.GUILD_WRONG_REQUEST).Value);
            else
                fbb.Finish(GS_GUILD_BUILD_DEPOT_INFO_ACK.CreateGS_GUILD_BUILD_DEPOT_INFO_ACK(fbb, 0, OwnerType(user, depot), DepotAmount(user), (long?)row?["Value1"]?[0] ?? 0, depot.Level, depot.X, depot.Y).Value);
            Send(user, ePACKET_ID.GS_GUILD_BUILD_DEPOT_INFO_ACK, fbb);
        }

        /// <summary>The player's stock in the depot as the client weighs it (GuildManager.GetDepotAssetAmount: oil 6, silver 24).</summary>
        static long DepotAmount(GameUser user)
        {
            lock (user)
                return user.DepotStock[0] + user.DepotStock[1] + user.DepotStock[2] * 6 + user.DepotStock[3] * 24;
        }

        /// <summary>The player's stock in the depot and what he stored there today, as the guild's member data carries them (GS_GUILD_INFO_ACK).</summary>
        static Offset<ASSET> DepotAsset(FlatBufferBuilder fbb, GameUser user, bool today)
        {
            lock (user)
            {
                long[] asset = today ? StoredToday(user) : user.DepotStock;
                return ASSET.CreateASSET(fbb, asset[0], asset[1], asset[2], asset[3], 0);
            }
        }

        /// <summary>What the player stored in the depot today: nothing yet on a new (UTC) day.</summary>
        static long[] StoredToday(GameUser user)
        {
            if (user.DepotDay != Now() / 86400)
            {
                user.DepotDay = Now() / 86400;
                Array.Clear(user.DepotStoredToday, 0, 4);
            }
            return user.DepotStoredToday;
        }

        /// <summary>
        /// A fleet carries resources to the guild's depot (GuildStorageDlg: GOTO_GUILD_DEPOT_SET) or
        /// brings them back (GuildWithdrawDlg: GOTO_GUILD_DEPOT_GET), as a gathering's fleet sails
        /// (the dialogs send no ships): the depot must be his guild's on the cell, and what he asks
        /// for held (by him, or by his stock). It sails twice the distance in cells in seconds, as
        /// both dialogs show the trip. At the depot the resources move (the TRANSPORT command,
        /// GUILD_DEPOT_STORE or GUILD_DEPOT_DRAW, with the amounts moved), and the fleet sails home
        /// as long as it came.
        /// </summary>
        void GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.GetRootAsGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDXLength).Select(req.GetShipIDX).Where(id => id != 0).ToArray();
            long[] asked = { req.Value1, req.Value2, req.Value3, req.Value4 };
            bool store = req.MoveType == (byte)DEFINE.GameDefine.eFIELD_MOVE_GOTO.GOTO_GUILD_DEPOT_SET;
            GuildBuilding depot = GuildBuildingOn(DEFINE.GameDefine.KIND_BUILD_GUILD_DEPOT, req.EndX, req.EndY, out _);
            GameUser.Fleet fleet = null;
            int result;
            lock (user)
            {
                long[] held = store ? new[] { user.Food, user.Iron, user.Oil, user.Silver } : user.DepotStock;
                result = depot == null || depot.GuildID != user.GuildID ? (int)eRESULT.SAILING_WRONG_TARGET
                    : asked.Sum() <= 0 || Enumerable.Range(0, 4).Any(i => asked[i] < 0 || asked[i] > held[i]) ? (int)eRESULT.SAILING_REQUEST_INVALID
                    : 0;
                if (result == 0)
                {
                    long now = Now();
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx,
                        ShipIDs = ships,
                        CommandType = req.CommandType,
                        MoveType = req.MoveType,
                        StartX = req.StartX, StartY = req.StartY, EndX = req.EndX, EndY = req.EndY,
                        StartTime = now,
                        ArriveTime = now + (long)(Math.Sqrt((req.EndX - req.StartX) * (req.EndX - req.StartX) + (req.EndY - req.StartY) * (req.EndY - req.StartY)) * 2),
                    };
                    user.Fleets.Add(fleet);
                }
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<GS_FIELD_COMMAND_ACK> data = default(Offset<GS_FIELD_COMMAND_ACK>);
            if (fleet != null)
                data = FieldCommandAck(fbb, user, fleet, Enumerable.Range(0, req.PathsLength).Select(i => VECTOR2.CreateVECTOR2(fbb, req.GetPaths(i).XPos, req.GetPaths(i).YPos)).ToArray());
            fbb.Finish(GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK.CreateGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(fbb, result, data).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK, fbb);
            if (fleet != null)
                fleet.Timer = new System.Threading.Timer(_ => FleetAtDepot(user, fleet, store, asked), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// The fleet at the depot: what was asked for moves between the player and his stock (no
        /// more than is still there), stored today counts what he stored, and the game hears of it
        /// (GS_FIELD_COMMAND_NFY, TRANSPORT) as the fleet turns home.
        /// </summary>
        static void FleetAtDepot(GameUser user, GameUser.Fleet fleet, bool store, long[] asked)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                long[] today = StoredToday(user), held = { user.Food, user.Iron, user.Oil, user.Silver }, moved = new long[4];
                for (int i = 0; i < 4; ++i)
                {
                    moved[i] = Math.Max(0, Math.Min(asked[i], store ? held[i] : user.DepotStock[i]));
                    held[i] += store ? -moved[i] : moved[i];
                    user.DepotStock[i] += store ? moved[i] : -moved[i];
                    if (store)
                        today[i] += moved[i];
                }
                user.Food = held[0]; user.Iron = held[1]; user.Oil = held[2]; user.Silver = held[3];
                SailHome(user, fleet);
                fleet.MoveType = (byte)(store ? DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_DEPOT_STORE : DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_DEPOT_DRAW);
                Offset<GS_FIELD_COMMAND_ACK> data = GS_FIELD_COMMAND_ACK.CreateGS_FIELD_COMMAND_ACK(fbb, 0, (byte)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.TRANSPORT, fleet.MoveType,
                    GS_FIELD_COMMAND_ACK.CreateShipIDXVector(fbb, fleet.ShipIDs), fleet.GroupIdx, GS_FIELD_COMMAND_ACK.CreateSquadronIDXVector(fbb, fleet.SquadronIDs),
                    Start_X: fleet.StartX, Start_Y: fleet.StartY, End_X: fleet.EndX, End_Y: fleet.EndY, StartTime: fleet.StartTime, Arrive_Time: fleet.ArriveTime,
                    Value1: moved[0], Value2: moved[1], Value3: moved[2], Value4: moved[3], UserID: user.Uid, Stamina: user.CurrentStamina(), AutoRepair: fleet.AutoRepair);
                fbb.Finish(GS_FIELD_COMMAND_NFY.CreateGS_FIELD_COMMAND_NFY(fbb, 0, data).Value);
            }
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_NFY, fbb);
            SendFleets(user);
            fleet.Timer = new System.Threading.Timer(_ => FleetHome(user, fleet), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// The cannon tower on the cell, as its details (GuildCannonDlg) show it: whose it is, its
        /// level, its damage to ships and to troops and its reload (its row's Value1[0..2]).
        /// </summary>
        void GS_GUILD_BUILD_CANNON_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_CANNON_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_CANNON_INFO_REQ.GetRootAsGS_GUILD_BUILD_CANNON_INFO_REQ(body);
            GuildBuilding cannon = GuildBuildingOn(DEFINE.GameDefine.KIND_BUILD_GUILD_CANNON_TOWER, req.PosX, req.PosY, out JObject row);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            if (cannon == null)
                fbb.Finish(GS_GUILD_BUILD_CANNON_INFO_ACK.CreateGS_GUILD_BUILD_CANNON_INFO_ACK(fbb, (int)eRESULT.GUILD_WRONG_REQUEST).Value);
            else
                fbb.Finish(GS_GUILD_BUILD_CANNON_INFO_ACK.CreateGS_GUILD_BUILD_CANNON_INFO_ACK(fbb, 0, OwnerType(user, cannon), cannon.Level, cannon.X, cannon.Y,
                    (int?)row?["Value1"]?[0] ?? 0, (int?)row?["Value1"]?[1] ?? 0, (long?)row?["Value1"]?[2] ?? 0).Value);
            Send(user, ePACKET_ID.GS_GUILD_BUILD_CANNON_INFO_ACK, fbb);
        }

        /// <summary>The buoy on the cell, as its details (GuildBuoyDlg) show it: whose it is, its level and durability, and its guild.</summary>
        void GS_GUILD_BUILD_BUOY_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_BUOY_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_BUOY_INFO_REQ.GetRootAsGS_GUILD_BUILD_BUOY_INFO_REQ(body);
            GuildBuilding buoy = GuildBuildingOn(DEFINE.GameDefine.KIND_BUILD_GUILD_BUOY, req.PosX, req.PosY, out _);
            GameGuild guild = buoy == null ? null : FindGuild(buoy.GuildID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            if (guild == null)
                fbb.Finish(GS_GUILD_BUILD_BUOY_INFO_ACK.CreateGS_GUILD_BUILD_BUOY_INFO_ACK(fbb, (int)eRESULT.GUILD_WRONG_REQUEST).Value);
            else
            {
                VectorOffset name = Text(fbb, guild.Name), master = Text(fbb, MasterName(guild));
                fbb.Finish(GS_GUILD_BUILD_BUOY_INFO_ACK.CreateGS_GUILD_BUILD_BUOY_INFO_ACK(fbb, 0, OwnerType(user, buoy), buoy.X, buoy.Y, buoy.Level, guild.FlagID, name, master,
                    Durability: buoy.Durability, MemberCount: (short)guild.Members.Count, LaguegeID: guild.LanguageID, FlagSymbolIndex: guild.SymbolID).Value);
            }
            Send(user, ePACKET_ID.GS_GUILD_BUILD_BUOY_INFO_ACK, fbb);
        }

        /// <summary>The fence on the cell, as its details (GuildWallDlg) show it: whose it is, its level and durability.</summary>
        void GS_GUILD_BUILD_FENCE_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FENCE_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FENCE_INFO_REQ.GetRootAsGS_GUILD_BUILD_FENCE_INFO_REQ(body);
            GuildBuilding fence = GuildBuildingOn(DEFINE.GameDefine.KIND_BUILD_GUILD_FENCE, req.PosX, req.PosY, out _);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            if (fence == null)
                fbb.Finish(GS_GUILD_BUILD_FENCE_INFO_ACK.CreateGS_GUILD_BUILD_FENCE_INFO_ACK(fbb, (int)eRESULT.GUILD_WRONG_REQUEST).Value);
            else
                fbb.Finish(GS_GUILD_BUILD_FENCE_INFO_ACK.CreateGS_GUILD_BUILD_FENCE_INFO_ACK(fbb, 0, OwnerType(user, fence), fence.Level, fence.X, fence.Y, fence.Durability).Value);
            Send(user, ePACKET_ID.GS_GUILD_BUILD_FENCE_INFO_ACK, fbb);
        }

        /// <summary>
        /// A member moving his isle beside his guild (GuildMenuDlg_new's move, after joining): a
        /// free cell in the guild's waters (its fortress's region, PublicMethod's half size 5)
        /// where his isle (2 cells a side) fits, the nearest to the fortress first. Refused when
        /// he has no guild (6326), when the guild's waters have no room or the guild no fortress
        /// (6327), and when his isle already stands in them (6328), as the answer's handler reads.
        /// </summary>
        void GS_FIND_GUILD_EMPTY_LOCATION_REQ(GameUser user, ByteBuffer body)
        {
            const int HALF = 5, ISLE = 2;
            GuildBuilding fortress;
            List<GuildBuilding> buildings;
            lock (GuildBuildings)
            {
                fortress = GuildBuildings.Find(b => b.GuildID == user.GuildID && b.Kind == DEFINE.GameDefine.KIND_BUILD_GUILD_FORTRESS);
                buildings = GuildBuildings.Where(b => b.ServerID == user.ServerID).ToList();
            }
            int result = 0;
            short cellX = 0, cellY = 0;
            int size = fortress == null ? 0 : (int?)Tables.Rows("GuildBuildingInfo", "GuildBuildingInfos").Cast<JObject>().FirstOrDefault(r => (int)r["Kind"] == fortress.Kind && (int)r["Level"] == fortress.Level)?["Size"]?["Key"] ?? 1;
            if (user.GuildID == 0)
                result = 6326;
            else if (fortress == null)
                result = 6327;
            else if (user.CellX >= fortress.X - HALF && user.CellX <= fortress.X + size - 1 + HALF && user.CellY >= fortress.Y - HALF && user.CellY <= fortress.Y + size - 1 + HALF)
                result = 6328;
            else
            {
                var free = Enumerable.Range(fortress.X - HALF, size + 2 * HALF - ISLE + 1).SelectMany(x => Enumerable.Range(fortress.Y - HALF, size + 2 * HALF - ISLE + 1).Select(y => (x, y)))
                    .Where(c => !buildings.Any(b => b.X < c.x + ISLE && c.x < b.X + BuildingSize(b) && b.Y < c.y + ISLE && c.y < b.Y + BuildingSize(b))
                        && !Users.Any(u => u != user && u.ServerID == user.ServerID && Math.Abs(u.CellX - c.x) < ISLE && Math.Abs(u.CellY - c.y) < ISLE))
                    .OrderBy(c => Math.Abs(c.x - fortress.X) + Math.Abs(c.y - fortress.Y)).ToList();
                if (free.Count == 0)
                    result = 6327;
                else
                    (cellX, cellY) = ((short)free[0].x, (short)free[0].y);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_FIND_GUILD_EMPTY_LOCATION_ACK.CreateGS_FIND_GUILD_EMPTY_LOCATION_ACK(fbb, result, cellX, cellY).Value);
            Send(user, ePACKET_ID.GS_FIND_GUILD_EMPTY_LOCATION_ACK, fbb);
        }

        /// <summary>The cells a side of a placed building (its GuildBuildingInfo row's Size).</summary>
        static int BuildingSize(GuildBuilding building) =>
            (int?)Tables.Rows("GuildBuildingInfo", "GuildBuildingInfos").Cast<JObject>().FirstOrDefault(r => (int)r["Kind"] == building.Kind && (int)r["Level"] == building.Level)?["Size"]?["Key"] ?? 1;

        /// <summary>The building leaves the field: the players of its server see its cell empty (guild 0).</summary>
        void RemoveGuildBuilding(GuildBuilding building)
        {
            lock (GuildBuildings)
                GuildBuildings.Remove(building);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY.CreateGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(fbb, FIELD_GUILD.CreateFIELD_GUILD(fbb, CellX: building.X, CellY: building.Y)).Value);
            foreach (GameUser other in Users.Where(u => u.ServerID == building.ServerID))
                Send(other, ePACKET_ID.GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY, fbb);
        }

        /// <summary>A disbanded guild's buildings leave the field.</summary>
        void RemoveGuildBuildings(long guildID)
        {
            List<GuildBuilding> buildings;
            lock (GuildBuildings)
                buildings = GuildBuildings.FindAll(b => b.GuildID == guildID);
            buildings.ForEach(RemoveGuildBuilding);
        }

        /// <summary>A guild building as the field shows it.</summary>
        static Offset<FIELD_GUILD> FieldGuild(FlatBufferBuilder fbb, GuildBuilding building, GameGuild guild)
        {
            VectorOffset tag = FIELD_GUILD.CreateGuildNickNameVector(fbb, TKString.StringBytes(guild.Tag));
            Offset<GUILDFLAG> flag = Flag(fbb, guild);
            return FIELD_GUILD.CreateFIELD_GUILD(fbb, tag, guild.ID, building.X, building.Y, building.Kind, building.Level, building.Durability, FlagInfoOffset: flag,
                IsGuildRegion: (sbyte)(building.Kind == DEFINE.GameDefine.KIND_BUILD_GUILD_FORTRESS ? 1 : 0));
        }
    }
}
