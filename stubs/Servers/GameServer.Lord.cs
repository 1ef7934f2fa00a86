// Stand-in for the game server's part of the lord: his rename and portrait, paid with the gold
// price of the ticket's ItemInfo row (a type TICKET row whose Value1 is the ticket type, Value6 its
// gold price) or with one such ticket. The lord's name is the player's nickname. His skills:
// the lord has the skill points of the LordInfo row of his level; a skill rises a level a point
// while LordSkillInfo has a row of that level, once the skills its level-0 row requires have their
// levels. The skills' reset gives the points back for the gold price (Value6) of the reset
// ticket's ItemInfo row (4005).
// The research (the royal society, kind 17): a research's RoyalsocietyInfo row of the level it has
// holds what the next level costs and takes; it runs as a work (command type 13) that ends when its
// time has passed and the game asks for the ended works, or at once for the gold of the resources
// the player lacks and of its time (ConstInfo's rates, as the game prices it).
// VIP: the player's VIP level is that of the points he has (VipInfo's RequirePoint), told at login;
// a VIP pass (ItemInfo's VIP_SKILL item) runs for its row's seconds, used or bought for its gold.
// The treasure sets' skills (the intelligence agency, TreasureCollectionInfo): a set's skill has the
// level of its first treasure's count and, used, works for the set's SkillDuration, then cools down.
// Masters (MasterLevel): the player's own are told at the login; a guild mate's are shown on request,
// and a master above his gives him its level for the row's SupportTime.
using System;
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using static DEFINE.GameDefine;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>
        /// The lord's portrait (ImageID of GS_LORD_BASE_SET_ACK): a new lord's is the first of
        /// the portraits' table (LordCharacterInfo), the one the portrait dialog shows first.
        /// </summary>
        public short LordImage = (short)((int?)Tables.Rows("LordCharacterInfo", "LordCharacterInfos").FirstOrDefault()?["Kind"] ?? 0);

        /// <summary>
        /// The battle power the game was last told (GS_LORD_BATTLEPOWER_NFY); null until the
        /// first request after the player's first login, which takes the login's as told.
        /// </summary>
        public long? ToldBattlePower;

        /// <summary>
        /// The lord's skills' levels by skill kind.
        /// </summary>
        public readonly Dictionary<int, short> LordSkills = new Dictionary<int, short>();

        /// <summary>
        /// The skill points left: those of the LordInfo row of the lord's level (its total, as the
        /// game reads it) less those spent.
        /// </summary>
        public short LordSkillPoint()
        {
            JObject row = Tables.Rows("LordInfo", "LordInfos").OfType<JObject>().FirstOrDefault(r => (int)r["Level"] == Level);
            int total = (row?["SkillPoint"] as JArray ?? new JArray()).Sum(p => (int)p);
            return (short)(total - LordSkills.Values.Sum(l => l));
        }

        /// <summary>
        /// The researches' levels by research kind.
        /// </summary>
        public readonly Dictionary<int, short> Researches = new Dictionary<int, short>();

        /// <summary>
        /// The research running (Kind: the research, Level: the level it reaches); null when none.
        /// </summary>
        public Work Research;

        /// <summary>
        /// The VIP points the player has gathered.
        /// </summary>
        public long VipPoint;

        /// <summary>
        /// The VIP pass's start and end (UTC seconds); 0 until the player uses one.
        /// </summary>
        public long VipStart, VipEnd;

        /// <summary>
        /// The VIP level of the points: the highest VipInfo row whose RequirePoint they reach.
        /// </summary>
        public int VipLevel()
        {
            return Tables.Rows("VipInfo", "VipInfos").OfType<JObject>().Where(r => ((long?)r["RequirePoint"] ?? 0) <= VipPoint)
                .Select(r => (int)r["Level"]).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// The treasure skills' last use by skill kind: its start and the end of its effect (UTC
        /// seconds).
        /// </summary>
        public readonly Dictionary<int, (long Start, long Expire)> SkillUses = new Dictionary<int, (long Start, long Expire)>();

        /// <summary>
        /// The masters' levels and exp by master kind (MasterLevel); none for a new player.
        /// </summary>
        public readonly Dictionary<int, (short Level, long Exp)> Masters = new Dictionary<int, (short Level, long Exp)>();

        /// <summary>
        /// The masters' support other players gave him by master kind: the level and its time.
        /// </summary>
        public readonly Dictionary<int, (short Level, long Start, long Expire)> SupportedMasters = new Dictionary<int, (short Level, long Start, long Expire)>();
    }

    public sealed partial class GameServer
    {
        /// <summary>
        /// The player's VIP level and points, which the server tells at the login (the game asks
        /// for them with no request) and the VIP pass's time.
        /// </summary>
        static FlatBufferBuilder VipInfo(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_VIP_INFO_GET_ACK.CreateGS_VIP_INFO_GET_ACK(fbb, user.VipLevel(), user.VipPoint, user.VipStart, user.VipEnd).Value);
            return fbb;
        }

        /// <summary>
        /// Uses VIP passes (an ITEM of UseType VIP_SKILL): the count sent, or with none sent one
        /// bought for its row's gold price (Value6); each adds its row's Value4 seconds to the
        /// pass, from now when none runs. NOT_ENOUGH_ITEM / NOT_ENOUGH_GOLD when short.
        /// </summary>
        void GS_ACTIVE_VIP_SKILL_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_ACTIVE_VIP_SKILL_REQ.GetRootAsGS_ACTIVE_VIP_SKILL_REQ(body);
            JObject row = Tables.Find("ItemInfo", "ItemInfos", "Kind", req.UseItemKind);
            int result = 0, held;
            long gold = 0;
            lock (user)
            {
                user.Items.TryGetValue(req.UseItemKind, out held);
                long price = (long?)row?["Value6"] ?? 0;
                if (row == null || (int?)row["Type"] != (int)eITEM_TYPE.ITEM || (int?)row["UseType"] != (int)eITEM_USE_TYPE.VIP_SKILL)
                    result = (int)eRESULT.INVALID_TYPE;
                else if (req.UseItemCount > 0 ? held < req.UseItemCount : user.Gold < price)
                    result = (int)(req.UseItemCount > 0 ? eRESULT.NOT_ENOUGH_ITEM : eRESULT.NOT_ENOUGH_GOLD);
                else
                {
                    if (req.UseItemCount > 0)
                        held = AddItem(user, req.UseItemKind, -req.UseItemCount);
                    else
                        gold = user.Gold -= price;
                    long now = Now();
                    if (user.VipEnd <= now)
                        user.VipStart = user.VipEnd = now;
                    user.VipEnd += ((long?)row["Value4"] ?? 0) * Math.Max(req.UseItemCount, 1);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_ACTIVE_VIP_SKILL_ACK.CreateGS_ACTIVE_VIP_SKILL_ACK(fbb, result, user.VipStart, user.VipEnd,
                req.UseItemKind, held, gold).Value);
            Send(user, ePACKET_ID.GS_ACTIVE_VIP_SKILL_ACK, fbb);
        }

        /// <summary>
        /// Renames the lord: -60 when another player's lord has the name; the ticket when one is
        /// used (Kind, Value2 of the request), else the ticket row's gold price.
        /// </summary>
        void GS_LORD_BASE_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_REQ.GetRootAsGS_LORD_BASE_SET_REQ(body);
            // The portrait's change sends no name; it is paid with the portrait ticket.
            string name = req.NameLength > 0 ? TKString.BytesString(req.GetNameBytes()) : user.NickName;
            int ticketType = (int)(req.NameLength > 0 ? eTICKET_TYPE.LORD_NAME_CHANGE : eTICKET_TYPE.PORTRAIT_CHANGE_TICKET);
            JObject ticket = Tables.Rows("ItemInfo", "ItemInfos").OfType<JObject>().FirstOrDefault(r =>
                (int?)r["Type"] == (int)eITEM_TYPE.TICKET && (int?)r["Value1"] == ticketType);
            int result = 0, itemKind = 0, itemCount = 0;
            lock (user)
            {
                if (Users.Any(u => u != user && u.NickName == name))
                    result = -60;
                else if (req.Kind != 0)
                {
                    user.Items.TryGetValue(req.Kind, out itemCount);
                    if (ticket == null || req.Kind != (int)ticket["Kind"] || itemCount < req.Value2)
                        result = -1;
                    else
                        itemCount = AddItem(user, itemKind = req.Kind, -req.Value2);
                }
                else
                {
                    long price = ticket == null ? 0 : (long?)ticket["Value6"] ?? 0;
                    if (user.Gold < price)
                        result = -1;
                    else
                        user.Gold -= price;
                }
                if (result == 0)
                {
                    user.NickName = name;
                    if (req.ImageIndex != 0)
                        user.LordImage = (short)req.ImageIndex;
                }
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            VectorOffset nameOffset = PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_ACK.CreateNameVector(fbb, TKString.StringBytes(user.NickName));
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_ACK.CreateGS_LORD_BASE_SET_ACK(fbb, result, user.Uid, user.Gold,
                itemKind, itemCount, user.LordImage, nameOffset).Value);
            Send(user, ePACKET_ID.GS_LORD_BASE_SET_ACK, fbb);
        }

        /// <summary>
        /// Raises a lord skill by the points sent: -1 with too few points, a level the skill has
        /// no row for, or a required skill below its level.
        /// </summary>
        void GS_LORD_SKILLUPGRADE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_LORD_SKILLUPGRADE_REQ.GetRootAsGS_LORD_SKILLUPGRADE_REQ(body);
            int result = 0;
            short level, points;
            lock (user)
            {
                user.LordSkills.TryGetValue(req.SkillKind, out level);
                int next = level + req.SkillPointCnt;
                JObject first = Tables.Rows("LordSkillInfo", "LordSkillInfos").OfType<JObject>().FirstOrDefault(r => (int)r["Kind"] == req.SkillKind && ((int?)r["Level"] ?? 0) == 0);
                bool hasRow = Tables.Rows("LordSkillInfo", "LordSkillInfos").Any(r => (int)r["Kind"] == req.SkillKind && ((int?)r["Level"] ?? 0) == next);
                bool required = first != null && (first["RequireSkill"] as JArray ?? new JArray()).All(r =>
                    (int)r["Key"] == 0 || (user.LordSkills.TryGetValue((int)r["Key"], out short held) && held >= (int)r["Value"]));
                if (req.SkillPointCnt <= 0 || req.SkillPointCnt > user.LordSkillPoint() || !hasRow || !required)
                    result = -1;
                else
                    user.LordSkills[req.SkillKind] = level = (short)next;
                points = user.LordSkillPoint();
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_LORD_SKILLUPGRADE_ACK.CreateGS_LORD_SKILLUPGRADE_ACK(fbb, result, req.SkillCategory, req.SkillKind, level, points).Value);
            Send(user, ePACKET_ID.GS_LORD_SKILLUPGRADE_ACK, fbb);
        }

        /// <summary>
        /// Resets the lord's skills for the reset ticket's gold price: 6087 (the game's too little
        /// gold) when the player has less.
        /// </summary>
        void GS_LORDSKILL_INIT_GOLD_REQ(GameUser user, ByteBuffer body)
        {
            JObject ticket = Tables.Find("ItemInfo", "ItemInfos", "Kind", 4005);
            long price = (long?)ticket?["Value6"] ?? 0;
            int result = 0;
            int[] kinds;
            lock (user)
            {
                kinds = user.LordSkills.Keys.ToArray();
                if (ticket == null || user.Gold < price)
                    result = 6087;
                else
                {
                    user.Gold -= price;
                    user.LordSkills.Clear();
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset kindOffset = PROTOCOL.FLATBUFFERS.GS_LORDSKILL_INIT_GOLD_ACK.CreateSkillKindVector(fbb, kinds);
            VectorOffset pointOffset = PROTOCOL.FLATBUFFERS.GS_LORDSKILL_INIT_GOLD_ACK.CreateSkillPointVector(fbb, new int[] { user.LordSkillPoint() });
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_LORDSKILL_INIT_GOLD_ACK.CreateGS_LORDSKILL_INIT_GOLD_ACK(fbb, (int)user.Gold, kindOffset, pointOffset, result).Value);
            Send(user, ePACKET_ID.GS_LORDSKILL_INIT_GOLD_ACK, fbb);
        }

        /// <summary>
        /// The research row of the kind at the level, or null.
        /// </summary>
        static JObject ResearchRow(int kind, int level)
        {
            return Tables.Rows("RoyalsocietyInfo", "RoyalsocietyInfos").OfType<JObject>().FirstOrDefault(r =>
                (int)r["Kind"] == kind && ((int?)r["Level"] ?? 0) == level);
        }

        /// <summary>
        /// The lord's battle power by part, as the tables give it (BattlePower of each row): the
        /// buildings' (each building's BuildingInfo row at its level), the lord's (the LordInfo row
        /// of his level) and the researches' (each research's RoyalsocietyInfo row at its level).
        /// No row gives the ships', aircraft's, equipment's, troops', missiles' or carriers': 0.
        /// </summary>
        static (int House, int Lord, int Research) BattlePowerParts(GameUser user)
        {
            int house = user.Buildings.Sum(b => (int?)BuildingRow(b.Kind, b.Level)?["BattlePower"] ?? 0);
            int lord = (int?)Tables.Find("LordInfo", "LordInfos", "Level", user.Level)?["BattlePower"] ?? 0;
            int research = user.Researches.Sum(r => (int?)ResearchRow(r.Key, r.Value)?["BattlePower"] ?? 0);
            return (house, lord, research);
        }

        /// <summary>
        /// The lord's battle power: the sum of its parts (BattlePowerParts), as the game shows it
        /// and the battle power ranking and the power event count it.
        /// </summary>
        public static long BattlePower(GameUser user)
        {
            (int house, int lord, int research) = BattlePowerParts(user);
            return house + lord + research;
        }

        /// <summary>
        /// The lord's battle power table (BATTLEPOWER_DATA): the sum and its parts.
        /// </summary>
        static Offset<BATTLEPOWER_DATA> BattlePowerData(FlatBufferBuilder fbb, GameUser user)
        {
            (int house, int lord, int research) = BattlePowerParts(user);
            return BATTLEPOWER_DATA.CreateBATTLEPOWER_DATA(fbb, house + lord + research, HousePower: house, LordPower: lord, ReserchEPower: research);
        }

        /// <summary>
        /// After each request: tells the game the lord's battle power when it has changed
        /// (GS_LORD_BATTLEPOWER_NFY), and counts the power event's points as its rise since the
        /// event began (the start of the UTC day, as the events run; its power then is the power
        /// last told before the day's first request).
        /// </summary>
        void BattlePowerMoved(GameUser user)
        {
            FlatBufferBuilder fbb = null;
            lock (user)
            {
                long power = BattlePower(user), day = Now() - Now() % 86400;
                if (user.ToldBattlePower == null)
                    user.ToldBattlePower = power;
                if (user.PowerEventDay != day)
                {
                    user.PowerEventDay = day;
                    user.PowerEventStart = user.ToldBattlePower.Value;
                    user.PowerEventPoint = 0;
                }
                if (user.ToldBattlePower == power)
                    return;
                user.ToldBattlePower = power;
                user.PowerEventPoint = power - user.PowerEventStart;
                fbb = new FlatBufferBuilder(64);
                fbb.Finish(GS_LORD_BATTLEPOWER_NFY.CreateGS_LORD_BATTLEPOWER_NFY(fbb, BattlePowerData(fbb, user)).Value);
            }
            Send(user, ePACKET_ID.GS_LORD_BATTLEPOWER_NFY, fbb);
        }

        /// <summary>
        /// Why the research of the kind can't go to the level: 0 when it can. Its row of the level
        /// before, the royal society on that lot, the buildings and researches the row needs, no
        /// other research running.
        /// </summary>
        static int ResearchRefusal(GameUser user, int kind, int level, short posIndex, out JObject row)
        {
            user.Researches.TryGetValue(kind, out short held);
            row = ResearchRow(kind, level - 1);
            bool building = user.Buildings.Any(b => b.PosIndex == posIndex && b.Kind == KIND_BUILD_ROYALSOCIETY);
            if (row == null || ResearchRow(kind, level) == null || held != level - 1 || !building)
                return (int)DEFINE.Defines.NetResultCode.ERR_LEVELMAX_RESEARCH;
            if (user.Research != null)
                return (int)DEFINE.Defines.NetResultCode.ERR_ALREADY_WORKING;
            foreach (JObject need in (row["RequireBuildingLevel"] as JArray ?? new JArray()).OfType<JObject>())
            {
                if (!user.Buildings.Any(b => b.Kind == (int)need["Key"] && b.Level >= (int)need["Value"]))
                    return (int)DEFINE.Defines.NetResultCode.ERR_INVALID_REQUEST;
            }
            foreach (JObject need in (row["RequireResearch"] as JArray ?? new JArray()).OfType<JObject>())
            {
                if ((int)need["Key"] != 0 && (!user.Researches.TryGetValue((int)need["Key"], out short l) || l < (int)need["Value"]))
                    return (int)DEFINE.Defines.NetResultCode.ERR_INVALID_REQUEST;
            }
            return 0;
        }

        static long Require(JObject row, string field)
        {
            return (long?)row[field] ?? 0;
        }

        /// <summary>
        /// A research over time: its resources are taken now and it ends after its row's time.
        /// </summary>
        void GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.GetRootAsGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                int result = ResearchRefusal(user, req.Kind, req.Cnt, req.PosIndex, out JObject row);
                if (result == 0 && (Require(row, "RequireFood") > user.Food || Require(row, "RequireIron") > user.Iron
                    || Require(row, "RequireOil") > user.Oil || Require(row, "RequireSilver") > user.Silver))
                    result = (int)DEFINE.Defines.NetResultCode.ERR_COST;
                GameUser.Building building = user.Buildings.Find(b => b.PosIndex == req.PosIndex);
                GameUser.Work work = null;
                if (result == 0)
                {
                    user.Food -= Require(row, "RequireFood");
                    user.Iron -= Require(row, "RequireIron");
                    user.Oil -= Require(row, "RequireOil");
                    user.Silver -= Require(row, "RequireSilver");
                    long now = Now();
                    work = user.Research = new GameUser.Work
                    {
                        Idx = ++user.LastWorkIdx,
                        CommandType = (sbyte)eCOMMAND_TYPE.ROYALSOCIETY_SKILL_TYPE,
                        TargetIdx = building.Idx,
                        Kind = req.Kind,
                        Level = req.Cnt,
                        StartTime = now,
                        CompleteTime = now + Require(row, "RequireTime"),
                    };
                }
                // Cnt is the level the research has (the game finds its node by it), Level the one it reaches.
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK.CreateGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK(fbb, result,
                    building?.Idx ?? 0, work?.Idx ?? 0, (sbyte)eCOMMAND_TYPE.ROYALSOCIETY_SKILL_TYPE, req.Kind, req.Cnt - 1, req.Cnt, req.PosIndex,
                    user.Food, user.Iron, user.Oil, user.Silver, user.Gold, work?.StartTime ?? 0, work?.CompleteTime ?? 0).Value);
            }
            Send(user, ePACKET_ID.GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK, fbb);
        }

        /// <summary>
        /// A research at once: the player pays what he holds of its resources and gold for the
        /// rest and for its time.
        /// </summary>
        void GS_IMMEDIATE_COMMAND_RSSKILL_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_IMMEDIATE_COMMAND_RSSKILL_REQ.GetRootAsGS_IMMEDIATE_COMMAND_RSSKILL_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                int result = ResearchRefusal(user, req.Kind, req.Cnt, req.PosIndex, out JObject row);
                if (result == 0)
                {
                    long food = Require(row, "RequireFood"), iron = Require(row, "RequireIron"), oil = Require(row, "RequireOil"), silver = Require(row, "RequireSilver");
                    long gold = GoldFor(food - user.Food, "ResourceValueFoodPerGold") + GoldFor(iron - user.Iron, "ResourceValueIronPerGold")
                        + GoldFor(oil - user.Oil, "ResourceValueOilPerGold") + GoldFor(silver - user.Silver, "ResourceValueSilverPerGold")
                        + GoldFor(Require(row, "RequireTime"), "TimeValuePerGold");
                    if (gold > user.Gold)
                        result = (int)DEFINE.Defines.NetResultCode.ERR_COST;
                    else
                    {
                        user.Food = Math.Max(0, user.Food - food);
                        user.Iron = Math.Max(0, user.Iron - iron);
                        user.Oil = Math.Max(0, user.Oil - oil);
                        user.Silver = Math.Max(0, user.Silver - silver);
                        user.Gold -= gold;
                        user.Researches[req.Kind] = (short)req.Cnt;
                    }
                }
                user.Researches.TryGetValue(req.Kind, out short level);
                GameUser.Building building = user.Buildings.Find(b => b.PosIndex == req.PosIndex);
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_IMMEDIATE_COMMAND_RSSKILL_ACK.CreateGS_IMMEDIATE_COMMAND_RSSKILL_ACK(fbb, result, building?.Idx ?? 0,
                    req.Kind, level, level, req.PosIndex, user.Food, user.Iron, user.Oil, user.Silver, user.Gold).Value);
            }
            Send(user, ePACKET_ID.GS_IMMEDIATE_COMMAND_RSSKILL_ACK, fbb);
        }

        static IEnumerable<JObject> TreasureSets()
        {
            return Tables.Rows("TreasureCollectionInfo", "TreasureCollectionInfos").OfType<JObject>();
        }

        /// <summary>
        /// A treasure set's skill level: that of the set's first treasure (Position 0, an item whose
        /// count is its exp), the number of SkillExp thresholds the count reaches.
        /// </summary>
        static int SkillLevel(GameUser user, JObject set)
        {
            user.Items.TryGetValue((int)set["Position"][0], out int exp);
            return (set["SkillExp"] as JArray ?? new JArray()).Count(t => exp >= (long)t);
        }

        /// <summary>
        /// A treasure set's skill as the game keeps it: its level, its last use and the set's
        /// cool-down (SkillCooltime).
        /// </summary>
        static Offset<ACTIVE_SKILL_BASE> TreasureSkill(FlatBufferBuilder fbb, GameUser user, JObject set)
        {
            int kind = (int)set["SkillKind"];
            user.SkillUses.TryGetValue(kind, out var use);
            return ACTIVE_SKILL_BASE.CreateACTIVE_SKILL_BASE(fbb, kind, (byte)SkillLevel(user, set),
                StartTime: use.Start, ExpireTime: use.Expire, CooldownTime: (long?)set["SkillCooltime"] ?? 0);
        }

        /// <summary>
        /// The treasure sets' skills, which the server tells at the login.
        /// </summary>
        static FlatBufferBuilder ActiveSkills(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                VectorOffset skills = GS_ACTIVE_SKILL_GET_NFY.CreateSkillsVector(fbb, TreasureSets().Select(set => TreasureSkill(fbb, user, set)).ToArray());
                fbb.Finish(GS_ACTIVE_SKILL_GET_NFY.CreateGS_ACTIVE_SKILL_GET_NFY(fbb, skills).Value);
            }
            return fbb;
        }

        /// <summary>
        /// Gives treasures (a reward): the items, and the new level of the skill of each set the
        /// treasure belongs to (GS_ACTIVE_SKILL_SET_NFY).
        /// </summary>
        public void GiveTreasure(GameUser user, int kind, int count)
        {
            GiveItem(user, kind, count);
            foreach (JObject set in TreasureSets().Where(set => set["Position"].Any(p => (int)p == kind)))
            {
                FlatBufferBuilder fbb = new FlatBufferBuilder(128);
                lock (user)
                    fbb.Finish(GS_ACTIVE_SKILL_SET_NFY.CreateGS_ACTIVE_SKILL_SET_NFY(fbb, TreasureSkill(fbb, user, set)).Value);
                Send(user, ePACKET_ID.GS_ACTIVE_SKILL_SET_NFY, fbb);
            }
        }

        /// <summary>
        /// Uses a treasure set's skill: it works for the set's SkillDuration from now. -1 for a
        /// skill of no set, of level 0, or in use or cooling down (SkillCooltime after its end).
        /// </summary>
        void GS_ACTIVE_SKILL_USE_REQ(GameUser user, ByteBuffer body)
        {
            int kind = PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_USE_REQ.GetRootAsGS_ACTIVE_SKILL_USE_REQ(body).Kind;
            JObject set = TreasureSets().FirstOrDefault(r => (int)r["SkillKind"] == kind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                long now = Now();
                user.SkillUses.TryGetValue(kind, out var use);
                int result = -1;
                if (set != null && SkillLevel(user, set) > 0 && now > use.Expire + ((long?)set["SkillCooltime"] ?? 0))
                {
                    user.SkillUses[kind] = (now, now + ((long?)set["SkillDuration"] ?? 0));
                    result = 0;
                }
                Offset<ACTIVE_SKILL_BASE> skill = set == null ? default : TreasureSkill(fbb, user, set);
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_USE_ACK.CreateGS_ACTIVE_SKILL_USE_ACK(fbb, result, skill).Value);
            }
            Send(user, ePACKET_ID.GS_ACTIVE_SKILL_USE_ACK, fbb);
        }

        /// <summary>
        /// A player's masters: every master kind of MasterLevel, at the level and exp he has.
        /// </summary>
        static VectorOffset Masters(FlatBufferBuilder fbb, GameUser user, Func<FlatBufferBuilder, Offset<MASTER>[], VectorOffset> vector)
        {
            IEnumerable<int> kinds = Tables.Rows("MasterLevel", "MasterLevels").OfType<JObject>().Select(r => (int)r["Kind"]).Distinct();
            lock (user)
                return vector(fbb, kinds.Select(kind =>
                {
                    user.Masters.TryGetValue(kind, out var master);
                    return MASTER.CreateMASTER(fbb, kind, master.Level, master.Exp);
                }).ToArray());
        }

        /// <summary>
        /// The player's own masters, which the server tells at the login (the game asks for them
        /// with no request).
        /// </summary>
        static FlatBufferBuilder MasterList(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            fbb.Finish(GS_MASTER_LIST_GET_ACK.CreateGS_MASTER_LIST_GET_ACK(fbb, Masters(fbb, user, GS_MASTER_LIST_GET_ACK.CreateMastersVector)).Value);
            return fbb;
        }

        /// <summary>
        /// Another player's masters (a guild mate's card): his levels, and no support given to him.
        /// </summary>
        void GS_MASTER_TARGET_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            long targetID = PROTOCOL.FLATBUFFERS.GS_MASTER_TARGET_LIST_GET_REQ.GetRootAsGS_MASTER_TARGET_LIST_GET_REQ(body).TargetUserID;
            GameUser target = Users.FirstOrDefault(u => u.Uid == targetID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            VectorOffset masters = default, supported = default;
            if (target != null)
            {
                masters = Masters(fbb, target, PROTOCOL.FLATBUFFERS.GS_MASTER_TARGET_LIST_GET_ACK.CreateMastersVector);
                lock (target)
                    supported = PROTOCOL.FLATBUFFERS.GS_MASTER_TARGET_LIST_GET_ACK.CreateSupportedMastersVector(fbb, target.SupportedMasters.Where(m => m.Value.Expire > Now())
                        .Select(m => MASTER_BUFF.CreateMASTER_BUFF(fbb, m.Key, m.Value.Level, m.Value.Start, m.Value.Expire)).ToArray());
            }
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_MASTER_TARGET_LIST_GET_ACK.CreateGS_MASTER_TARGET_LIST_GET_ACK(fbb, masters, supported, targetID).Value);
            Send(user, ePACKET_ID.GS_MASTER_TARGET_LIST_GET_ACK, fbb);
        }

        /// <summary>
        /// Supports another player with the player's masters sent: each master above the target's
        /// own level and above the support he has gives its level for its MasterLevel row's
        /// SupportTime. Both hear of it.
        /// </summary>
        void GS_MASTER_BUFF_GIVE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_MASTER_BUFF_GIVE_REQ.GetRootAsGS_MASTER_BUFF_GIVE_REQ(body);
            GameUser target = Users.FirstOrDefault(u => u.Uid == req.TargetUserID);
            if (target == null)
                return;
            List<JObject> rows = Tables.Rows("MasterLevel", "MasterLevels").OfType<JObject>().ToList();
            var given = new List<(int Kind, short Level, long Start, long Expire)>();
            long now = Now();
            lock (user)
                lock (target)
                    for (int i = 0; i < req.MasterKindsLength; ++i)
                    {
                        int kind = req.GetMasterKinds(i);
                        user.Masters.TryGetValue(kind, out var mine);
                        target.Masters.TryGetValue(kind, out var his);
                        target.SupportedMasters.TryGetValue(kind, out var support);
                        JObject row = rows.FirstOrDefault(r => (int)r["Kind"] == kind && (short)r["Level"] == mine.Level);
                        if (row == null || mine.Level <= his.Level || (support.Expire > now && mine.Level <= support.Level))
                            continue;
                        var buff = (kind, mine.Level, now, now + ((long?)row["SupportTime"] ?? 0));
                        target.SupportedMasters[kind] = (mine.Level, now, buff.Item4);
                        given.Add(buff);
                    }
            foreach (GameUser told in new[] { user, target })
            {
                FlatBufferBuilder fbb = new FlatBufferBuilder(128);
                VectorOffset name = PROTOCOL.FLATBUFFERS.GS_MASTER_BUFF_GIVE_ACK.CreateLordNameVector(fbb, TKString.StringBytes(target.NickName));
                VectorOffset supporter = PROTOCOL.FLATBUFFERS.GS_MASTER_BUFF_GIVE_ACK.CreateLordNameSupporterVector(fbb, TKString.StringBytes(user.NickName));
                VectorOffset buffs = PROTOCOL.FLATBUFFERS.GS_MASTER_BUFF_GIVE_ACK.CreateMasterBuffsVector(fbb, given.Select(b => MASTER_BUFF.CreateMASTER_BUFF(fbb, b.Kind, b.Level, b.Start, b.Expire)).ToArray());
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_MASTER_BUFF_GIVE_ACK.CreateGS_MASTER_BUFF_GIVE_ACK(fbb, name, supporter, buffs, (int)target.Uid, (int)user.Uid).Value);
                Send(told, ePACKET_ID.GS_MASTER_BUFF_GIVE_ACK, fbb);
            }
        }

        /// <summary>
        /// Another lord's details (his isle's menu, a chat line, a guild mate's card): his name,
        /// level and exp, portrait, stamina, guild (tag, flag, symbol), his privacy option and the
        /// pieces he wears. The answer has no field for his battle power. -1 for a lord not known.
        /// </summary>
        void GS_LORD_GET_REQ(GameUser user, ByteBuffer body)
        {
            long uid = PROTOCOL.FLATBUFFERS.GS_LORD_GET_REQ.GetRootAsGS_LORD_GET_REQ(body).UserIDSender;
            GameUser lord = Users.FirstOrDefault(u => u.Uid == uid);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            if (lord == null)
                fbb.Finish(GS_LORD_GET_ACK.CreateGS_LORD_GET_ACK(fbb, Result: -1, UseID: uid).Value);
            else
                lock (lord)
                {
                    GameGuild guild = MyGuild(lord);
                    VectorOffset equips = GS_LORD_GET_ACK.CreateEquipInfosVector(fbb, lord.Equipments.Where(e => e.State == 1).Select(e => EquipmentTable(fbb, e)).ToArray());
                    VectorOffset tag = GS_LORD_GET_ACK.CreateGuildNickNameVector(fbb, TKString.StringBytes(guild?.Tag ?? string.Empty));
                    VectorOffset name = GS_LORD_GET_ACK.CreateNameVector(fbb, TKString.StringBytes(lord.NickName));
                    fbb.Finish(GS_LORD_GET_ACK.CreateGS_LORD_GET_ACK(fbb, equips, lord.Exp, tag, name, guild?.FlagID ?? 0, guild?.ID ?? 0, guild?.SymbolID ?? 0,
                        lord.LordImage, lord.Level, lord.OptionOpenPrivacy, 0, 0, lord.CurrentStamina(), lord.Uid).Value);
                }
            Send(user, ePACKET_ID.GS_LORD_GET_ACK, fbb);
        }

        /// <summary>
        /// Ends the research whose time has passed: it has its level, and the game hears of it
        /// (GS_WORK_COMPLETE_NFY: Kind the research, Num its level).
        /// </summary>
        static List<FlatBufferBuilder> CompleteResearches(GameUser user)
        {
            List<FlatBufferBuilder> notices = new List<FlatBufferBuilder>();
            GameUser.Work work = user.Research;
            if (work == null || work.CompleteTime > Now())
                return notices;
            user.Research = null;
            user.Researches[work.Kind] = (short)work.Level;
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(fbb, work.Idx, work.TargetIdx, work.CommandType, work.Kind, work.Level,
                Gold_Cur: user.Gold, ProductionStartTime: user.ProductionStartOf(work.TargetIdx)).Value);
            notices.Add(fbb);
            return notices;
        }
    }
}
