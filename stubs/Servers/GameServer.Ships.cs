// Stand-in for the game server's shipyard. What a ship costs and how long its build lasts come from the
// ShipInfo row of its kind, as the shipyard screen reads it (BuildFood, BuildIron, BuildOil,
// BuildSilver, BuildTime in seconds); the shipyard builds a kind no higher than its BuildingInfo row's
// Value0. A build takes the resources at once and runs as a work of the shipyard, kept with the player;
// when its time has passed and the client asks for the ended works, its ships join the player's at
// their docks (GS_SHIP_SET_NFY each), at the durability of the kind's SpecDurability. Built at once (the
// shipyard's gold button), the resources lacking and the time are paid in gold at ConstInfo's rates, as the
// army's immediate training prices them, and the work ends at once: its ship is launched with the answer. A ship is renamed
// for ConstInfo's ShipCostChangeName in gold, as the rename screen reads the price.
// A ship decommissioned (DisassemblePopupDlg from its details) leaves the player's ships; its kind gains
// the points the popup shows, and its level in the hall of honour comes from ShipDecommissionInfo.
// A ship's upgrade (the upgrade popup from its menu) takes the ShipUpgradeInfo row's resources and upgrade
// points at once and ends after its SpendTime, when the client asks for the ended works. A ship's sails
// (the dye screen from its details) are kept as the screen painted them.
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections.Generic;
using System.IO;

namespace Servers
{
    public sealed partial class GameUser
    {
        public sealed class ShipBuild
        {
            public long WorkIdx;
            public long BuildingIdx;
            public int Kind;
            public int Count;
            public long StartTime;
            public long CompleteTime;
        }

        /// <summary>
        /// The ships being built, one work each.
        /// </summary>
        public readonly List<ShipBuild> ShipBuilds = new List<ShipBuild>();

        /// <summary>
        /// The last ship build's work index; they count from 1000000 up, apart from the buildings'
        /// works (a guess: no caller shows how the server numbers works).
        /// </summary>
        public long LastShipWorkIdx = 1000000;

        /// <summary>
        /// The last ship's id; the player's ships are numbered from 1.
        /// </summary>
        public long LastShipID;

        /// <summary>
        /// The names given to the player's ships, by ship id.
        /// </summary>
        public readonly Dictionary<long, string> ShipNames = new Dictionary<long, string>();

        /// <summary>
        /// The decommission points and count of each ship kind (the hall of honour).
        /// </summary>
        public readonly Dictionary<int, long[]> ShipDecommissions = new Dictionary<int, long[]>();

        public sealed class ShipUpgradeWork
        {
            public long WorkIdx;
            public long ShipID;
            public int Kind;
            public int Level;
            public long CompleteTime;
        }

        /// <summary>
        /// The ships' upgrades under way, one work each.
        /// </summary>
        public readonly List<ShipUpgradeWork> ShipUpgradeWorks = new List<ShipUpgradeWork>();

        /// <summary>
        /// Each ship's upgrades ended (ShipUpgradeInfo kind to level) by ship id.
        /// </summary>
        public readonly Dictionary<long, Dictionary<int, int>> ShipUpgrades = new Dictionary<long, Dictionary<int, int>>();

        /// <summary>
        /// The upgrade points each ship has spent, by ship id.
        /// </summary>
        public readonly Dictionary<long, int> ShipUpgradePoints = new Dictionary<long, int>();

        /// <summary>
        /// Each ship's sails (type, pattern, colour, scale) by ship id, as the dye screen set them.
        /// </summary>
        public readonly Dictionary<long, byte[]> ShipSails = new Dictionary<long, byte[]>();
    }

    public sealed partial class GameServer
    {
        void GS_COMMAND_SHIP_TYPE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_REQ.GetRootAsGS_COMMAND_SHIP_TYPE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<FlatBufferBuilder> launches = new List<FlatBufferBuilder>();
            lock (user)
            {
                GameUser.ShipBuild build;
                int result = BuildShip(user, req.Kind, req.Cnt, req.PosIndex, req.ImmediateComplete != 0, out build);
                if (build == null)
                    build = new GameUser.ShipBuild { Kind = req.Kind, Count = req.Cnt };
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_ACK.CreateGS_COMMAND_SHIP_TYPE_ACK(fbb, result, build.BuildingIdx, build.WorkIdx,
                    req.CommandType, build.Kind, build.Count, 0, req.PosIndex, user.Food, user.Iron, user.Oil, user.Silver, user.Gold,
                    build.StartTime, build.CompleteTime).Value);
                // Built at once, the work has already ended: the client keeps no ended work
                // (Territory.AddWorkData), so it would never ask for its end; the ship is launched now.
                if (result == 0 && req.ImmediateComplete != 0)
                    launches = CompleteShipBuilds(user);
            }
            Send(user, ePACKET_ID.GS_COMMAND_SHIP_TYPE_ACK, fbb);
            foreach (FlatBufferBuilder launch in launches)
                Send(user, ePACKET_ID.GS_SHIP_SET_NFY, launch);
        }

        /// <summary>
        /// Renames the player's ship: with gold (Value2 0) the price is taken; the answer carries
        /// the name and the gold left.
        /// </summary>
        void GS_SHIP_NAME_CHANGE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_SHIP_NAME_CHANGE_REQ req = PROTOCOL.FLATBUFFERS.GS_SHIP_NAME_CHANGE_REQ.GetRootAsGS_SHIP_NAME_CHANGE_REQ(body);
            string name = TKString.BytesString(req.GetShipNameBytes());
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                long price = req.Value2 == 0 ? ((long?)JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Tables", "ConstInfo.json")))["ShipCostChangeName"] ?? 0) : 0;
                if (user.Ships.Exists(s => s.ShipID == req.ShipUID) && user.Gold >= price)
                {
                    user.Gold -= price;
                    user.ShipNames[req.ShipUID] = name;
                }
                else
                    name = user.ShipNames.TryGetValue(req.ShipUID, out string kept) ? kept : string.Empty;
                VectorOffset nameOffset = PROTOCOL.FLATBUFFERS.GS_SHIP_NAME_CHANGE_ACK.CreateShipNameVector(fbb, TKString.StringBytes(name));
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_NAME_CHANGE_ACK.CreateGS_SHIP_NAME_CHANGE_ACK(fbb, nameOffset, (int)user.Gold, ShipID: (int)req.ShipUID).Value);
            }
            Send(user, ePACKET_ID.GS_SHIP_NAME_CHANGE_ACK, fbb);
        }

        /// <summary>
        /// Decommissions the player's ship at its dock: it leaves the player's ships, and its kind
        /// gains the points the popup shows (the durability bonus from the ShipInfo row's
        /// ShipDecommissionDurabilityPointRatio and ConstInfo's DecommissionValue, else 1; no
        /// upgrade bonus: the sample rows have no ShipDecommissionUpgradePointRatio); its level is the highest of the
        /// kind's ShipDecommissionInfo rows whose RequirePoint the points reach.
        /// </summary>
        void GS_SHIP_DECOMMISSION_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_REQ req = PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_REQ.GetRootAsGS_SHIP_DECOMMISSION_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                GameUser.Ship ship = user.Ships.Find(s => s.ShipID == req.UnitID);
                if (ship == null)
                    fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_ACK.CreateGS_SHIP_DECOMMISSION_ACK(fbb, Result: (int)eRESULT.INVALID_TYPE, ShipID: req.UnitID).Value);
                else
                {
                    user.Ships.Remove(ship);
                    user.ShipNames.Remove(ship.ShipID);
                    JObject row = Tables.Find("ShipInfo", "ShipInfos", "Kind", ship.Kind);
                    JObject con = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Tables", "ConstInfo.json")));
                    double ratio = (double?)row?["ShipDecommissionDurabilityPointRatio"] ?? 0, value = (double?)con["DecommissionValue"] ?? 0;
                    long bonus = 0;
                    if (ratio > 0 && value > 0)
                    {
                        double gold = 0;
                        foreach (string res in new[] { "Food", "Iron", "Oil", "Silver" })
                        {
                            double per = ((double?)con["ResourceValue" + res + "PerGold"] ?? 0) / 10000.0;
                            gold += per > 0 ? Math.Ceiling(((double?)row["Build" + res] ?? 0) / per) : 0;
                        }
                        int max = (int?)row["SpecDurability"] ?? 0;
                        bonus = (long)Math.Floor(gold * (max > 0 ? (double)ship.Durability / max : 0) * ratio * 0.0001 / value);
                    }
                    if (!user.ShipDecommissions.TryGetValue(ship.Kind, out long[] kept))
                        user.ShipDecommissions[ship.Kind] = kept = new long[2];
                    kept[0] += bonus > 0 ? bonus : 1;
                    kept[1]++;
                    int level = 0;
                    foreach (JObject step in Tables.Rows("ShipDecommissionInfo", "ShipDecommissionInfos"))
                        if ((int)step["ShipKind"] == ship.Kind && ((long?)step["RequirePoint"] ?? 0) <= kept[0])
                            level = Math.Max(level, (int?)step["Level"] ?? 0);
                    fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_ACK.CreateGS_SHIP_DECOMMISSION_ACK(fbb, (int)kept[1], req.IsBunkerUnit, level, (int)kept[0], 0,
                        ship.ShipID, ship.Kind).Value);
                }
            }
            Send(user, ePACKET_ID.GS_SHIP_DECOMMISSION_ACK, fbb);
        }

        /// <summary>
        /// Repairs the player's damaged ships (the repair screen's Repair, or Immediately, which with
        /// ships pays the resources lacking in gold at ConstInfo's rates, as the screen prices it; the
        /// hangar's repair of a squadron alone, Immediately within the free time, prices none): each costs,
        /// of its kind's build costs, the share of durability lost times the row's
        /// BuildRepairingFeesRate (else ConstInfo's RepairingFeesRate) in ten-thousandths, rounded
        /// up, at least 1, twice at no durability, as the screen prices it. A repair that lasts no
        /// longer than ConstInfo's RepairFreeTime (the screen's time: 70 + (1.2 + share lost) ^
        /// (9.04 + 0.36 tier) seconds) ends at once, at the kind's SpecDurability; a longer one is a
        /// work of the time beyond it (RepairShipOverTime, GameServer.Army), not at once. The squadrons of the list are the Carriers
        /// stand-in's (SquadronsToRepair).
        /// </summary>
        void GS_UNIT_REPAIR_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ req = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ.GetRootAsGS_UNIT_REPAIR_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                JObject con = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Tables", "ConstInfo.json")));
                List<GameUser.Ship> ships = new List<GameUser.Ship>();
                List<long> overs = new List<long>();
                long[] cost = new long[4];
                string[] names = { "BuildFood", "BuildIron", "BuildOil", "BuildSilver" };
                for (int i = 0; i < req.ShipRepairListLength; ++i)
                {
                    GameUser.Ship ship = user.Ships.Find(s => s.ShipID == req.GetShipRepairList(i).UnitID);
                    JObject row = ship == null ? null : Tables.Find("ShipInfo", "ShipInfos", "Kind", ship.Kind);
                    int max = row == null ? 0 : (int?)row["SpecDurability"] ?? 0;
                    if (max <= 0 || ship.Durability >= max)
                        continue;
                    double lost = 1.0 - (double)ship.Durability / max;
                    double seconds = Math.Floor(70 + Math.Pow(1.2f + (float)lost, 9.04f + 0.36f * (ship.Kind <= 12 ? ship.Kind : ship.Kind % 100)));
                    if (ship.Durability <= 1)
                        seconds *= ((double?)con["ShipReparingAddtimeRatio"] ?? 0) / 10000f;
                    // Past the free time the repair is a work of the time beyond it (RepairShipOverTime).
                    long over = (long)Math.Ceiling(seconds - 0.0001) - ((long?)con["RepairFreeTime"] ?? 0);
                    if (over > 0 && (req.Immediately || user.ShipRepairs.Exists(r => r.ShipID == ship.ShipID)))
                        continue;
                    double rate = (((int?)row["BuildRepairingFeesRate"] ?? 0) > 0 ? (double)row["BuildRepairingFeesRate"] : (double?)con["RepairingFeesRate"] ?? 0) * 0.0001;
                    for (int r = 0; r < 4; ++r)
                    {
                        long count = (long?)row[names[r]] ?? 0, need = (long)Math.Ceiling((float)(count * lost * rate));
                        if (count > 0 && need < 1)
                            need = 1;
                        cost[r] += ship.Durability == 0 ? need * 2 : need;
                    }
                    ships.Add(ship);
                    overs.Add(over);
                }
                List<GameUser.Squadron> squadrons = SquadronsToRepair(user, req, cost);
                bool atOnce = req.Immediately && ships.Count > 0;
                long gold = !atOnce ? 0 : GoldFor(cost[0] - user.Food, "ResourceValueFoodPerGold") + GoldFor(cost[1] - user.Iron, "ResourceValueIronPerGold")
                    + GoldFor(cost[2] - user.Oil, "ResourceValueOilPerGold") + GoldFor(cost[3] - user.Silver, "ResourceValueSilverPerGold");
                int result = gold > user.Gold ? (int)eRESULT.NOT_ENOUGH_GOLD
                    : !atOnce && (user.Food < cost[0] || user.Iron < cost[1] || user.Oil < cost[2] || user.Silver < cost[3]) ? 1 : 0;
                List<Offset<UNIT_REPAIR_INFO>> units = new List<Offset<UNIT_REPAIR_INFO>>();
                if (result == 0)
                {
                    user.Food = Math.Max(0, user.Food - cost[0]);
                    user.Iron = Math.Max(0, user.Iron - cost[1]);
                    user.Oil = Math.Max(0, user.Oil - cost[2]);
                    user.Silver = Math.Max(0, user.Silver - cost[3]);
                    user.Gold -= gold;
                    for (int i = 0; i < ships.Count; ++i)
                    {
                        GameUser.Ship ship = ships[i];
                        if (overs[i] > 0)
                        {
                            units.Add(RepairShipOverTime(fbb, user, ship, overs[i]));
                            continue;
                        }
                        ship.Durability = (int)Tables.Find("ShipInfo", "ShipInfos", "Kind", ship.Kind)["SpecDurability"];
                        units.Add(UNIT_REPAIR_INFO.CreateUNIT_REPAIR_INFO(fbb, ship.ShipID, 1, RepairValue: ship.Durability, RepairCount: 1));
                    }
                    foreach (GameUser.Squadron s in squadrons)
                        units.Add(SquadronRepaired(fbb, s));
                }
                VectorOffset list = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACK.CreateUnitRepairVector(fbb, units.ToArray());
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACK.CreateGS_UNIT_REPAIR_ACK(fbb, result, user.Uid, list, user.Food, user.Iron, user.Oil,
                    user.Silver, user.Gold).Value);
            }
            Send(user, ePACKET_ID.GS_UNIT_REPAIR_ACK, fbb);
        }

        /// <summary>
        /// Upgrades the player's ship (the upgrade popup's Upgrade, or Finish now): the next level of
        /// the upgrade kind, no higher than the ShipInfo row's UpgradeMaxLv, costs the ShipUpgradeInfo
        /// row's resources at once and its SpendEnchantPoint of the ship's SpecEnchantPoint, and runs
        /// as a work of SpendTime seconds, one a ship at a time (-3: the queue is full). Finish now
        /// (ImmediateComplete) pays the resources lacking and the time in gold at ConstInfo's rates,
        /// as the army's immediate training does, and ends at once.
        /// </summary>
        void GS_COMMAND_SHIP_UPGRADE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_UPGRADE_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_UPGRADE_REQ.GetRootAsGS_COMMAND_SHIP_UPGRADE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Ship ship = user.Ships.Find(s => s.ShipID == req.ShipID);
                JObject kind = ship == null ? null : Tables.Find("ShipInfo", "ShipInfos", "Kind", ship.Kind), row = null;
                foreach (JObject r in Tables.Rows("ShipUpgradeInfo", "ShipUpgradeInfos"))
                    if ((int)r["Kind"] == req.Kind && (int)r["Level"] == req.Level)
                        row = r;
                if (!user.ShipUpgrades.TryGetValue(req.ShipID, out Dictionary<int, int> levels))
                    levels = new Dictionary<int, int>();
                user.ShipUpgradePoints.TryGetValue(req.ShipID, out int spent);
                int result = 0, points = row == null ? 0 : (int?)row["SpendEnchantPoint"] ?? 0;
                long seconds = row == null ? 0 : (long)((double?)row["SpendTime"] ?? 0), gold = 0;
                long[] cost = new long[4], held = { user.Food, user.Iron, user.Oil, user.Silver };
                string[] names = { "Food", "Iron", "Oil", "Silver" };
                for (int r = 0; row != null && r < 4; ++r)
                {
                    cost[r] = (long?)row["Req" + names[r]] ?? 0;
                    if (req.ImmediateComplete != 0)
                        gold += GoldFor(cost[r] - held[r], "ResourceValue" + names[r] + "PerGold");
                }
                if (req.ImmediateComplete != 0)
                    gold += GoldFor(seconds, "TimeValuePerGold");
                if (kind == null || row == null || req.Level != (levels.TryGetValue(req.Kind, out int level) ? level : 0) + 1 || req.Level > ((int?)kind["UpgradeMaxLv"] ?? 0))
                    result = (int)eRESULT.INVALID_TYPE;
                else if (user.ShipUpgradeWorks.Exists(w => w.ShipID == req.ShipID))
                    result = -3;
                else if (spent + points > ((int?)kind["SpecEnchantPoint"] ?? 0))
                    result = (int)eRESULT.FAIL_NO_ENOUGH_UPGRADE_POINT;
                else if (gold > user.Gold)
                    result = (int)eRESULT.NOT_ENOUGH_GOLD;
                else
                    for (int r = 0; r < 4 && result == 0 && req.ImmediateComplete == 0; ++r)
                        if (held[r] < cost[r])
                            result = (int)new[] { eRESULT.NOT_ENOUGH_FOOD, eRESULT.NOT_ENOUGH_IRON, eRESULT.NOT_ENOUGH_OIL, eRESULT.NOT_ENOUGH_SILVER }[r];
                GameUser.ShipUpgradeWork work = new GameUser.ShipUpgradeWork();
                long now = Now();
                if (result == 0)
                {
                    user.Food = Math.Max(0, user.Food - cost[0]);
                    user.Iron = Math.Max(0, user.Iron - cost[1]);
                    user.Oil = Math.Max(0, user.Oil - cost[2]);
                    user.Silver = Math.Max(0, user.Silver - cost[3]);
                    user.Gold -= gold;
                    user.ShipUpgradePoints[req.ShipID] = spent + points;
                    work = new GameUser.ShipUpgradeWork { WorkIdx = ++user.LastShipWorkIdx, ShipID = req.ShipID, Kind = req.Kind, Level = req.Level,
                        CompleteTime = req.ImmediateComplete != 0 ? now : now + seconds };
                    user.ShipUpgradeWorks.Add(work);
                }
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_UPGRADE_ACK.CreateGS_COMMAND_SHIP_UPGRADE_ACK(fbb, result, req.ShipID, work.WorkIdx, req.Kind, 1, req.Level,
                    req.PosIndex, user.Food, user.Iron, user.Oil, user.Silver, user.Gold, result == 0 ? now : 0, work.CompleteTime, Value1: result == 0 ? points : 0).Value);
            }
            Send(user, ePACKET_ID.GS_COMMAND_SHIP_UPGRADE_ACK, fbb);
        }

        /// <summary>
        /// Ends each ship upgrade whose time has passed: the ship keeps the upgrade's level, and the
        /// game hears of it (GS_WORK_COMPLETE_SHIP_UPGRADE_NFY).
        /// </summary>
        static List<FlatBufferBuilder> CompleteShipUpgrades(GameUser user)
        {
            List<FlatBufferBuilder> notices = new List<FlatBufferBuilder>();
            foreach (GameUser.ShipUpgradeWork work in user.ShipUpgradeWorks.FindAll(w => w.CompleteTime <= Now()))
            {
                user.ShipUpgradeWorks.Remove(work);
                if (!user.ShipUpgrades.TryGetValue(work.ShipID, out Dictionary<int, int> levels))
                    user.ShipUpgrades[work.ShipID] = levels = new Dictionary<int, int>();
                levels[work.Kind] = work.Level;
                FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                fbb.Finish(GS_WORK_COMPLETE_SHIP_UPGRADE_NFY.CreateGS_WORK_COMPLETE_SHIP_UPGRADE_NFY(fbb, work.WorkIdx, work.ShipID,
                    (sbyte)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE, work.Kind, work.Level, work.Kind, Gold_Cur: user.Gold).Value);
                notices.Add(fbb);
            }
            return notices;
        }

        /// <summary>
        /// Dyes the player's ship's sails (the dye screen's Paint), free of charge as the screen shows
        /// no price; a colour on the figure tab (type 1) needs a pattern, as the screen checks too.
        /// The guild's scheme (Guild_Flag 1) is the guild's to keep (GameServer.GuildMembers).
        /// </summary>
        void GS_SHIP_SAILCOLOR_SET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_SHIP_SAILCOLOR_SET_REQ req = PROTOCOL.FLATBUFFERS.GS_SHIP_SAILCOLOR_SET_REQ.GetRootAsGS_SHIP_SAILCOLOR_SET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                SHIP_SAIL_PAINTING_INFO sail = req.SailColorInfo;
                byte[] kept = { sail.MShipType, sail.MShipPattern, sail.MShipColor, sail.ShipScale };
                int result = kept[0] == 1 && kept[1] == 0 && kept[2] != 0 ? (int)eRESULT.G_ERROR_COLOR_PATTERN_TAB_IS_DEACTIVATE
                    : req.GuildFlag == 0 && !user.Ships.Exists(s => s.ShipID == req.SGID) ? (int)eRESULT.INVALID_TYPE : 0;
                if (result == 0 && req.GuildFlag == 0)
                    user.ShipSails[req.SGID] = kept;
                else if (result == 0)
                    result = KeepGuildSail(user, kept);
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_SAILCOLOR_SET_ACK.CreateGS_SHIP_SAILCOLOR_SET_ACK(fbb, result, req.GuildFlag, Sail(fbb, req.SGID, kept)).Value);
            }
            Send(user, ePACKET_ID.GS_SHIP_SAILCOLOR_SET_ACK, fbb);
        }

        /// <summary>
        /// Dyes every ship of the player the same (the dye screen's Paint all), with the same rule.
        /// </summary>
        void GS_SHIP_SAILCOLOR_ALL_SET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_SHIP_SAILCOLOR_ALL_SET_REQ req = PROTOCOL.FLATBUFFERS.GS_SHIP_SAILCOLOR_ALL_SET_REQ.GetRootAsGS_SHIP_SAILCOLOR_ALL_SET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                SHIP_SAIL_PAINTING_INFO sail = req.SailColorInfo;
                byte[] kept = { sail.MShipType, sail.MShipPattern, sail.MShipColor, sail.ShipScale };
                int result = kept[0] == 1 && kept[1] == 0 && kept[2] != 0 ? (int)eRESULT.G_ERROR_COLOR_PATTERN_TAB_IS_DEACTIVATE : 0;
                if (result == 0)
                    foreach (GameUser.Ship ship in user.Ships)
                        user.ShipSails[ship.ShipID] = (byte[])kept.Clone();
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_SAILCOLOR_ALL_SET_ACK.CreateGS_SHIP_SAILCOLOR_ALL_SET_ACK(fbb, result, Sail(fbb, sail.I64ShipID, kept)).Value);
            }
            Send(user, ePACKET_ID.GS_SHIP_SAILCOLOR_ALL_SET_ACK, fbb);
        }

        /// <summary>
        /// A ship's sails as the answers carry them (the fields the client's handlers read).
        /// </summary>
        static Offset<SHIP_SAIL_PAINTING_INFO> Sail(FlatBufferBuilder fbb, long shipID, byte[] sail)
        {
            return SHIP_SAIL_PAINTING_INFO.CreateSHIP_SAIL_PAINTING_INFO(fbb, shipID, sail[0], sail[1], sail[2], sail[3], SColorIndex: sail[2], ShipID: shipID,
                SPatternIndex: sail[1], SScale: sail[3], SType: sail[0]);
        }

        static int BuildShip(GameUser user, int kind, int count, short posIndex, bool immediate, out GameUser.ShipBuild build)
        {
            build = null;
            JObject ship = Tables.Find("ShipInfo", "ShipInfos", "Kind", kind);
            GameUser.Building yard = user.Buildings.Find(b => b.PosIndex == posIndex && b.Kind == DEFINE.GameDefine.KIND_BUILD_SHIPYARD);
            if (ship == null || yard == null || count < 1)
                return (int)eRESULT.INVALID_TYPE;
            JObject level = null;
            foreach (JObject row in Tables.Rows("BuildingInfo", "BuildingInfos"))
                if ((int)row["Kind"] == yard.Kind && (int)row["Level"] == yard.Level)
                    level = row;
            if (level == null || ((int?)level["Value0"] ?? 0) < kind)
                return PROTOCOL.GAME.GameResult.eCommandResult_InvalidLevel;
            if (user.ShipBuilds.Exists(b => b.BuildingIdx == yard.Idx))
                return PROTOCOL.GAME.GameResult.eCommandResult_AlreadWorking;

            long food = count * ((long?)ship["BuildFood"] ?? 0), iron = count * ((long?)ship["BuildIron"] ?? 0);
            long oil = count * ((long?)ship["BuildOil"] ?? 0), silver = count * ((long?)ship["BuildSilver"] ?? 0);
            long seconds = count * ((long?)ship["BuildTime"] ?? 0), gold = 0;
            if (immediate)
            {
                gold = GoldFor(food - user.Food, "ResourceValueFoodPerGold") + GoldFor(iron - user.Iron, "ResourceValueIronPerGold")
                    + GoldFor(oil - user.Oil, "ResourceValueOilPerGold") + GoldFor(silver - user.Silver, "ResourceValueSilverPerGold")
                    + GoldFor(seconds, "TimeValuePerGold");
                if (gold > user.Gold)
                    return PROTOCOL.GAME.GameResult.eCommandResult_LessGold;
            }
            else if (user.Food < food)
                return (int)eRESULT.NOT_ENOUGH_FOOD;
            else if (user.Iron < iron)
                return (int)eRESULT.NOT_ENOUGH_IRON;
            else if (user.Oil < oil)
                return (int)eRESULT.NOT_ENOUGH_OIL;
            else if (user.Silver < silver)
                return (int)eRESULT.NOT_ENOUGH_SILVER;

            user.Food = Math.Max(0, user.Food - food);
            user.Iron = Math.Max(0, user.Iron - iron);
            user.Oil = Math.Max(0, user.Oil - oil);
            user.Silver = Math.Max(0, user.Silver - silver);
            user.Gold -= gold;
            long now = Now();
            build = new GameUser.ShipBuild
            {
                WorkIdx = ++user.LastShipWorkIdx,
                BuildingIdx = yard.Idx,
                Kind = kind,
                Count = count,
                StartTime = now,
                CompleteTime = immediate ? now : now + seconds,
            };
            user.ShipBuilds.Add(build);
            return 0;
        }

        /// <summary>
        /// Ends each ship build whose time has passed: each ship built joins the player's at the
        /// first free dock (the position indexes count from 0), and the game hears of it as the
        /// shipyard's launch (GS_SHIP_SET_NFY with the work's index, which ends the client's work).
        /// </summary>
        static List<FlatBufferBuilder> CompleteShipBuilds(GameUser user)
        {
            List<FlatBufferBuilder> notices = new List<FlatBufferBuilder>();
            foreach (GameUser.ShipBuild build in user.ShipBuilds.FindAll(b => b.CompleteTime <= Now()))
            {
                user.ShipBuilds.Remove(build);
                JObject row = Tables.Find("ShipInfo", "ShipInfos", "Kind", build.Kind);
                for (int i = 0; i < build.Count; ++i)
                {
                    int dock = 0;
                    while (user.Ships.Exists(s => s.PositionIndex == dock))
                        ++dock;
                    GameUser.Ship ship = new GameUser.Ship
                    {
                        ShipID = ++user.LastShipID,
                        Kind = build.Kind,
                        Durability = row != null ? ((int?)row["SpecDurability"] ?? 0) : 0,
                        PositionIndex = dock,
                    };
                    user.Ships.Add(ship);
                    FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                    Offset<GS_SHIP_SET_ACK> data = GS_SHIP_SET_ACK.CreateGS_SHIP_SET_ACK(fbb, 0, ship.ShipID, ship.Kind, ship.Durability, build.Count,
                        build.WorkIdx, false, 0, ship.PositionIndex);
                    fbb.Finish(GS_SHIP_SET_NFY.CreateGS_SHIP_SET_NFY(fbb, 0, data).Value);
                    notices.Add(fbb);
                }
            }
            return notices;
        }
    }
}
