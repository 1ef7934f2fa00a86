// Stand-in for the game server's army: the units the barracks trains, over time or at once for
// gold. A unit's costs and training time are its row of the army table (ArmyInfo.json) times the
// count, as the client reads them; gold buys the time and the resources the player lacks at the
// rates of the constants table (ConstInfo.json), as the client's price does.
using System;
using System.Collections.Generic;
using DEFINE;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        public sealed class Training
        {
            public long Idx;
            public long BarrackIdx;
            public int Kind;
            public int Count;
            public long StartTime;
            public long CompleteTime;
        }

        /// <summary>
        /// The barracks' trainings running, by their work index.
        /// </summary>
        public readonly Dictionary<long, Training> Trainings = new Dictionary<long, Training>();

        /// <summary>The ended trainings whose units wait at the barracks to be taken, by their work index.</summary>
        public readonly Dictionary<long, Training> TrainingsWaiting = new Dictionary<long, Training>();

        public sealed class Cure
        {
            public long Idx;
            public long HospitalIdx;
            public readonly Dictionary<int, int> Units = new Dictionary<int, int>();
            public long StartTime;
            public long CompleteTime;
        }

        /// <summary>
        /// The wounded units in the hospital's beds, by unit kind (those in cure among them).
        /// </summary>
        public readonly Dictionary<int, int> Wounded = new Dictionary<int, int>();

        /// <summary>The hospital's cure running, if any.</summary>
        public Cure Curing;

        /// <summary>The ramparts' durability by building index, once below the full (a battle lowers it, not this job's).</summary>
        public readonly Dictionary<long, int> Durability = new Dictionary<long, int>();

        public sealed class Repair
        {
            public long Idx;
            public long WallIdx;
            public int Durability;
            public long StartTime;
            public long CompleteTime;
        }

        /// <summary>A rampart's repair over time, if any: Durability the one it reaches at its end.</summary>
        public Repair Repairing;

        public sealed class ShipRepair
        {
            public long Idx;
            public long ShipID;
            public long StartTime;
            public long CompleteTime;
        }

        /// <summary>The ships' repairs over time (a work each, SHIP_REPAIR_TYPE), in the order they began.</summary>
        public readonly List<ShipRepair> ShipRepairs = new List<ShipRepair>();
    }

    public sealed partial class GameServer
    {
        /// <summary>Work indexes of trainings: apart from the other works'.</summary>
        const long TRAINING_IDX_BASE = 1000000;

        static long ArmyCost(JObject row, string field, int count)
        {
            return row[field] != null ? (long)row[field] * count : 0;
        }

        /// <summary>
        /// The first resource the training costs more of than the player holds, as the game's
        /// result code; 0 when the player can pay.
        /// </summary>
        static int ArmyLack(GameUser user, JObject row, int count)
        {
            if (ArmyCost(row, "BuildFood", count) > user.Food) return (int)eRESULT.NOT_ENOUGH_FOOD;
            if (ArmyCost(row, "BuildIron", count) > user.Iron) return (int)eRESULT.NOT_ENOUGH_IRON;
            if (ArmyCost(row, "BuildOil", count) > user.Oil) return (int)eRESULT.NOT_ENOUGH_OIL;
            if (ArmyCost(row, "BuildSilver", count) > user.Silver) return (int)eRESULT.NOT_ENOUGH_SILVER;
            return 0;
        }

        /// <summary>The gold worth of an amount at a constant's rate (per gold, times 10,000), rounded up.</summary>
        static long GoldFor(long amount, string rate)
        {
            double perGold = ConstValue(rate) / 10000.0;
            return amount > 0 && perGold > 0 ? (long)Math.Ceiling(amount / perGold) : 0;
        }

        /// <summary>A rampart's durability: full (its level's BuildingInfo Value0) until lowered; 0 of other buildings.</summary>
        static int DurabilityOf(GameUser user, GameUser.Building b)
        {
            if (b.Kind != GameDefine.KIND_BUILD_RAMPART)
                return 0;
            JObject row = BuildingRow(b.Kind, b.Level);
            return user.Durability.TryGetValue(b.Idx, out int left) ? left : row != null ? (int)row["Value0"] : 0;
        }

        /// <summary>
        /// A rampart repaired at once (GS_COMMAND_BUILDING_REPAIR_TYPE_REQ with ImmediateComplete),
        /// at the cost the client's WallRepairDlg shows: the row of its level (at least 2)'s
        /// costs and time times the missing part of its durability times its Value2 (per 10,000);
        /// the player pays what he holds of it and gold for the rest and for the time; over time he
        /// pays the resources (held: the client checks them) and the wall is whole at the work's end
        /// (CompleteRepair).
        /// </summary>
        void GS_COMMAND_BUILDING_REPAIR_TYPE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_COMMAND_BUILDING_REPAIR_TYPE_REQ.GetRootAsGS_COMMAND_BUILDING_REPAIR_TYPE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Building wall = user.Buildings.Find(b => b.PosIndex == req.PosIndex && b.Kind == req.Kind && b.Kind == GameDefine.KIND_BUILD_RAMPART);
                JObject row = wall == null ? null : BuildingRow(wall.Kind, wall.Level), cost = wall == null ? null : BuildingRow(wall.Kind, Math.Max(wall.Level, 2));
                int max = row == null ? 0 : (int)row["Value0"];
                int left = wall == null ? 0 : DurabilityOf(user, wall);
                // Never at full durability, nor while a repair runs.
                int result = cost == null || left >= max || user.Repairing != null ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
                GameUser.Repair repair = null;
                if (result == 0)
                {
                    double rate = (1 - (double)left / max) * (double)row["Value2"] / 10000.0;
                    long food = (long)((double)cost["BuildFood"] * rate), iron = (long)((double)cost["BuildIron"] * rate);
                    long oil = (long)((double)cost["BuildOil"] * rate), silver = (long)((double)cost["BuildSilver"] * rate);
                    long gold = GoldFor(food - user.Food, "ResourceValueFoodPerGold") + GoldFor(iron - user.Iron, "ResourceValueIronPerGold")
                        + GoldFor(oil - user.Oil, "ResourceValueOilPerGold") + GoldFor(silver - user.Silver, "ResourceValueSilverPerGold")
                        + GoldFor((long)((double)cost["BuildTime"] * rate), "TimeValuePerGold");
                    if (req.ImmediateComplete == 0)
                    {
                        if (food > user.Food || iron > user.Iron || oil > user.Oil || silver > user.Silver)
                            result = (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID;
                        else
                        {
                            user.Food -= food;
                            user.Iron -= iron;
                            user.Oil -= oil;
                            user.Silver -= silver;
                            long now = Now();
                            repair = user.Repairing = new GameUser.Repair { Idx = REPAIR_IDX_BASE + user.Uid % 1000, WallIdx = wall.Idx, Durability = max,
                                StartTime = now, CompleteTime = now + (long)((double)cost["BuildTime"] * rate) };
                        }
                    }
                    // The client's code for too little gold.
                    else if (gold > user.Gold)
                        result = -50;
                    else
                    {
                        user.Food = Math.Max(0, user.Food - food);
                        user.Iron = Math.Max(0, user.Iron - iron);
                        user.Oil = Math.Max(0, user.Oil - oil);
                        user.Silver = Math.Max(0, user.Silver - silver);
                        user.Gold -= gold;
                        user.Durability[wall.Idx] = left = max;
                    }
                }
                fbb.Finish(GS_COMMAND_BUILDING_REPAIR_TYPE_ACK.CreateGS_COMMAND_BUILDING_REPAIR_TYPE_ACK(fbb, result, wall?.Idx ?? 0, repair?.Idx ?? 0, req.CommandType, req.Kind, req.Cnt, wall?.Level ?? 0, req.PosIndex,
                    user.Food, user.Iron, user.Oil, user.Silver, user.Gold, repair?.StartTime ?? 0, repair?.CompleteTime ?? 0, Value1: left).Value);
            }
            Send(user, ePACKET_ID.GS_COMMAND_BUILDING_REPAIR_TYPE_ACK, fbb);
        }

        static GameUser.Building Barrack(GameUser user, short posIndex)
        {
            return user.Buildings.Find(b => b.PosIndex == posIndex && b.Kind == GameDefine.KIND_BUILD_BARRACK);
        }

        /// <summary>
        /// Training over time: the resources are taken now, and the units wait at the barracks when
        /// the time of the row times the count has passed (CompleteTrainings).
        /// </summary>
        void GS_COMMAND_ARMY_TYPE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_COMMAND_ARMY_TYPE_REQ.GetRootAsGS_COMMAND_ARMY_TYPE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                JObject row = Tables.Find("ArmyInfo", "ArmyInfos", "Kind", req.Kind);
                GameUser.Building barrack = Barrack(user, req.PosIndex);
                int result = row == null || barrack == null || req.Cnt <= 0 ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : ArmyLack(user, row, req.Cnt);
                if (result != 0)
                {
                    fbb.Finish(GS_COMMAND_ARMY_TYPE_ACK.CreateGS_COMMAND_ARMY_TYPE_ACK(fbb, result, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold).Value);
                }
                else
                {
                    user.Food -= ArmyCost(row, "BuildFood", req.Cnt);
                    user.Iron -= ArmyCost(row, "BuildIron", req.Cnt);
                    user.Oil -= ArmyCost(row, "BuildOil", req.Cnt);
                    user.Silver -= ArmyCost(row, "BuildSilver", req.Cnt);
                    long now = Now();
                    GameUser.Training training = new GameUser.Training
                    {
                        Idx = TRAINING_IDX_BASE + user.Trainings.Count + 1,
                        BarrackIdx = barrack.Idx,
                        Kind = req.Kind,
                        Count = req.Cnt,
                        StartTime = now,
                        CompleteTime = now + ArmyCost(row, "BuildTime", req.Cnt),
                    };
                    while (user.Trainings.ContainsKey(training.Idx) || user.TrainingsWaiting.ContainsKey(training.Idx))
                        ++training.Idx;
                    user.Trainings.Add(training.Idx, training);
                    fbb.Finish(GS_COMMAND_ARMY_TYPE_ACK.CreateGS_COMMAND_ARMY_TYPE_ACK(fbb, 0, barrack.Idx, training.Idx, req.CommandType, req.Kind, req.Cnt, barrack.Level, barrack.PosIndex,
                        user.Food, user.Iron, user.Oil, user.Silver, user.Gold, training.StartTime, training.CompleteTime).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_ARMY_TYPE_ACK, fbb);
        }

        /// <summary>
        /// Ends each training whose time has passed (asked with the other works, Buildings), as the
        /// missile factory's build ends: the game hears of the work's end (no unit kind), then that
        /// its units wait at the barracks (GS_WORK_REWARD_STANDBY_NFY, TRAIN_ARMY), to be taken with
        /// GS_WORK_REWARD_REQ (GameServer.Forge); the hospital's cure ends with them (CompleteCure),
        /// and the rampart's repair (its durability in Value1).
        /// </summary>
        static List<FlatBufferBuilder> CompleteTrainings(GameUser user)
        {
            List<FlatBufferBuilder> notices = new List<FlatBufferBuilder>();
            foreach (GameUser.Training training in new List<GameUser.Training>(user.Trainings.Values))
            {
                if (training.CompleteTime > Now())
                    continue;
                user.Trainings.Remove(training.Idx);
                user.TrainingsWaiting[training.Idx] = training;
                FlatBufferBuilder fbb = new FlatBufferBuilder(64), waiting = new FlatBufferBuilder(64);
                fbb.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(fbb, training.Idx, training.BarrackIdx, (sbyte)GameDefine.eCOMMAND_TYPE.ARMY_TYPE,
                    Gold_Cur: user.Gold, ProductionStartTime: Now()).Value);
                waiting.Finish(GS_WORK_REWARD_STANDBY_NFY.CreateGS_WORK_REWARD_STANDBY_NFY(waiting, 0, training.Idx, training.BarrackIdx,
                    (sbyte)GameDefine.eCOMMAND_TYPE.TRAIN_ARMY, training.Kind, training.Count).Value);
                Send(user, ePACKET_ID.GS_WORK_COMPLETE_NFY, fbb);
                Send(user, ePACKET_ID.GS_WORK_REWARD_STANDBY_NFY, waiting);
            }
            GameUser.Repair repair = user.Repairing;
            if (repair != null && repair.CompleteTime <= Now())
            {
                user.Repairing = null;
                user.Durability[repair.WallIdx] = repair.Durability;
                FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                fbb.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(fbb, repair.Idx, repair.WallIdx, (sbyte)GameDefine.eCOMMAND_TYPE.BUILDING_REPAIR_TYPE,
                    GameDefine.KIND_BUILD_RAMPART, Gold_Cur: user.Gold, ProductionStartTime: Now(), Value1: repair.Durability).Value);
                notices.Add(fbb);
            }
            foreach (GameUser.ShipRepair repaired in user.ShipRepairs.FindAll(r => r.CompleteTime <= Now()))
            {
                user.ShipRepairs.Remove(repaired);
                GameUser.Ship ship = user.Ships.Find(s => s.ShipID == repaired.ShipID);
                if (ship == null)
                    continue;
                ship.Durability = (int)Tables.Find("ShipInfo", "ShipInfos", "Kind", ship.Kind)["SpecDurability"];
                FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                fbb.Finish(GS_UNITREPAIR_NFY.CreateGS_UNITREPAIR_NFY(fbb, user.Uid, repaired.Idx, (int)GameDefine.eCOMMAND_TYPE.SHIP_REPAIR_TYPE, ship.ShipID, ship.Durability, 1).Value);
                Send(user, ePACKET_ID.GS_UNITREPAIR_NFY, fbb);
            }
            FlatBufferBuilder cured = CompleteCure(user);
            if (cured != null)
                Send(user, ePACKET_ID.GS_WORK_HOSPITAL_COMPLETE_NFY, cured);
            return notices;
        }

        /// <summary>Work indexes of the ships' repairs: apart from the others'.</summary>
        const long SHIP_REPAIR_IDX_BASE = 4000000;

        /// <summary>
        /// A ship's repair over time (GS_UNIT_REPAIR_REQ, GameServer.Ships): a work of the seconds
        /// its repair lasts beyond ConstInfo's RepairFreeTime, as the client's IsImmediateRepair
        /// counts them; the ship is whole at its end (CompleteTrainings, GS_UNITREPAIR_NFY).
        /// </summary>
        static Offset<UNIT_REPAIR_INFO> RepairShipOverTime(FlatBufferBuilder fbb, GameUser user, GameUser.Ship ship, long seconds)
        {
            long now = Now(), idx = SHIP_REPAIR_IDX_BASE + user.Uid % 1000 * 1000;
            while (user.ShipRepairs.Exists(r => r.Idx == idx))
                ++idx;
            GameUser.ShipRepair repair = new GameUser.ShipRepair { Idx = idx, ShipID = ship.ShipID, StartTime = now, CompleteTime = now + seconds };
            user.ShipRepairs.Add(repair);
            int max = (int)Tables.Find("ShipInfo", "ShipInfos", "Kind", ship.Kind)["SpecDurability"];
            return UNIT_REPAIR_INFO.CreateUNIT_REPAIR_INFO(fbb, ship.ShipID, 1, repair.Idx, (byte)GameDefine.eCOMMAND_TYPE.SHIP_REPAIR_TYPE, repair.StartTime, repair.CompleteTime,
                max, 1, 1);
        }

        /// <summary>
        /// The batch speed-up of the ships' repairs (BatchAccelerationDlg): speed-up items (command
        /// 9: ItemCostCnt of ItemKind, each its ItemInfo row's -Value1 seconds) or gold (command 26:
        /// ItemCostCnt gold, each ConstInfo's TimeValuePerGold per 10,000 seconds), as the dialog
        /// counts them; the time is spent on the listed works in their order, as its gauges show.
        /// A work brought to its end ends as the others do (CompleteTrainings). Too few items, too
        /// little gold or no listed repair running: result 1 (the game's speed-up failure).
        /// </summary>
        void GS_UNIT_REPAIR_ACC_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACC_REQ.GetRootAsGS_UNIT_REPAIR_ACC_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                bool gold = req.ItemKind == 5;
                JObject item = gold ? null : Tables.Find("ItemInfo", "ItemInfos", "Kind", req.ItemKind);
                user.Items.TryGetValue(req.ItemKind, out int held);
                long seconds = gold ? (long)(req.ItemCostCnt * ConstValue("TimeValuePerGold") / 10000.0) : item == null ? 0 : -req.ItemCostCnt * (long)item["Value1"];
                List<GameUser.ShipRepair> repairs = new List<GameUser.ShipRepair>();
                for (int i = 0; i < req.RepairAccListLength; ++i)
                {
                    long workID = req.GetRepairAccList(i).WorkID;
                    GameUser.ShipRepair running = user.ShipRepairs.Find(r => r.Idx == workID);
                    if (running != null)
                        repairs.Add(running);
                }
                int result = repairs.Count == 0 || req.ItemCostCnt <= 0 || seconds <= 0 || (gold ? user.Gold < req.ItemCostCnt : held < req.ItemCostCnt) ? 1 : 0;
                List<Offset<UNIT_REPAIR_ACC_INFO>> works = new List<Offset<UNIT_REPAIR_ACC_INFO>>();
                if (result == 0)
                {
                    if (gold)
                        user.Gold -= req.ItemCostCnt;
                    else
                        user.Items[req.ItemKind] = held -= req.ItemCostCnt;
                    long now = Now();
                    foreach (GameUser.ShipRepair repair in repairs)
                    {
                        long spent = Math.Min(seconds, Math.Max(0, repair.CompleteTime - now));
                        repair.CompleteTime -= spent;
                        seconds -= spent;
                        works.Add(UNIT_REPAIR_ACC_INFO.CreateUNIT_REPAIR_ACC_INFO(fbb, repair.ShipID, repair.Idx, (byte)GameDefine.eCOMMAND_TYPE.SHIP_REPAIR_TYPE,
                            repair.StartTime, repair.CompleteTime));
                    }
                }
                VectorOffset list = GS_UNIT_REPAIR_ACC_ACK.CreateRepairAccListVector(fbb, works.ToArray());
                Offset<ASSET> asset = ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
                fbb.Finish(GS_UNIT_REPAIR_ACC_ACK.CreateGS_UNIT_REPAIR_ACC_ACK(fbb, result, req.CommandType, asset, gold ? 0 : req.ItemKind, gold ? 0 : held, list,
                    req.UnitRepairAccType).Value);
            }
            Send(user, ePACKET_ID.GS_UNIT_REPAIR_ACC_ACK, fbb);
        }

        /// <summary>
        /// Training at once: the player pays what resources he holds of the cost, and gold for the
        /// rest and for the training's time; the units are his at once.
        /// </summary>
        void GS_IMMEDIATE_COMMAND_ARMY_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_REQ.GetRootAsGS_IMMEDIATE_COMMAND_ARMY_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                JObject row = Tables.Find("ArmyInfo", "ArmyInfos", "Kind", req.Kind);
                GameUser.Building barrack = Barrack(user, req.PosIndex);
                int result = row == null || barrack == null || req.Cnt <= 0 ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
                long food = 0, iron = 0, oil = 0, silver = 0, gold = 0;
                if (result == 0)
                {
                    food = ArmyCost(row, "BuildFood", req.Cnt);
                    iron = ArmyCost(row, "BuildIron", req.Cnt);
                    oil = ArmyCost(row, "BuildOil", req.Cnt);
                    silver = ArmyCost(row, "BuildSilver", req.Cnt);
                    gold = GoldFor(food - user.Food, "ResourceValueFoodPerGold") + GoldFor(iron - user.Iron, "ResourceValueIronPerGold")
                        + GoldFor(oil - user.Oil, "ResourceValueOilPerGold") + GoldFor(silver - user.Silver, "ResourceValueSilverPerGold")
                        + GoldFor(ArmyCost(row, "BuildTime", req.Cnt), "TimeValuePerGold");
                    // The client's code for too little gold.
                    if (gold > user.Gold)
                        result = -50;
                }
                if (result == 0)
                {
                    user.Food = Math.Max(0, user.Food - food);
                    user.Iron = Math.Max(0, user.Iron - iron);
                    user.Oil = Math.Max(0, user.Oil - oil);
                    user.Silver = Math.Max(0, user.Silver - silver);
                    user.Gold -= gold;
                    user.Units.TryGetValue(req.Kind, out int count);
                    user.Units[req.Kind] = count + req.Cnt;
                }
                user.Units.TryGetValue(req.Kind, out int units);
                fbb.Finish(GS_IMMEDIATE_COMMAND_ARMY_ACK.CreateGS_IMMEDIATE_COMMAND_ARMY_ACK(fbb, result, barrack?.Idx ?? 0, req.Kind, units, barrack?.Level ?? 0, req.PosIndex,
                    user.Food, user.Iron, user.Oil, user.Silver, user.Gold).Value);
            }
            Send(user, ePACKET_ID.GS_IMMEDIATE_COMMAND_ARMY_ACK, fbb);
        }

        /// <summary>
        /// Dismissal: the units go, and the player gets back the part of their costs that the
        /// barracks' row gives (BuildingInfo Value3, per 10,000), as the client's popup shows it.
        /// </summary>
        void GS_UNIT_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_UNIT_DELETE_REQ.GetRootAsGS_UNIT_DELETE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                user.Units.TryGetValue(req.UnitKind, out int owned);
                JObject row = Tables.Find("ArmyInfo", "ArmyInfos", "Kind", req.UnitKind);
                GameUser.Building barrack = user.Buildings.Find(b => b.Kind == GameDefine.KIND_BUILD_BARRACK);
                JObject barrackRow = barrack == null ? null : BuildingRow(barrack.Kind, barrack.Level);
                int result = row == null || req.UnitCountSub <= 0 || req.UnitCountSub > owned ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
                if (result == 0)
                {
                    float rate = (barrackRow?["Value3"] != null ? (float)barrackRow["Value3"] : 0f) / 10000f;
                    user.Food += (long)(ArmyCost(row, "BuildFood", req.UnitCountSub) * rate);
                    user.Iron += (long)(ArmyCost(row, "BuildIron", req.UnitCountSub) * rate);
                    user.Oil += (long)(ArmyCost(row, "BuildOil", req.UnitCountSub) * rate);
                    user.Silver += (long)(ArmyCost(row, "BuildSilver", req.UnitCountSub) * rate);
                    owned -= req.UnitCountSub;
                    user.Units[req.UnitKind] = owned;
                }
                fbb.Finish(GS_UNIT_DELETE_ACK.CreateGS_UNIT_DELETE_ACK(fbb, result, user.Uid, req.UnitKind, owned, result == 0 ? req.UnitCountSub : 0,
                    user.Food, user.Iron, user.Oil, user.Silver).Value);
            }
            Send(user, ePACKET_ID.GS_UNIT_DELETE_ACK, fbb);
        }

        /// <summary>
        /// The hospital's beds: each unit kind the player has wounded, how many, and how many of
        /// them are in cure.
        /// </summary>
        void GS_HOSPITAL_GET_REQ(GameUser user, ByteBuffer body)
        {
            List<int> kinds = new List<int>(), counts = new List<int>(), cures = new List<int>();
            lock (user)
            {
                foreach (KeyValuePair<int, int> wounded in user.Wounded)
                {
                    int cure = 0;
                    user.Curing?.Units.TryGetValue(wounded.Key, out cure);
                    kinds.Add(wounded.Key);
                    counts.Add(wounded.Value);
                    cures.Add(cure);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset kindVector = GS_HOSPITAL_GET_ACK.CreateUnitKindVector(fbb, kinds.ToArray());
            VectorOffset countVector = GS_HOSPITAL_GET_ACK.CreateUnitCountVector(fbb, counts.ToArray());
            VectorOffset cureVector = GS_HOSPITAL_GET_ACK.CreateUnitCureCountVector(fbb, cures.ToArray());
            fbb.Finish(GS_HOSPITAL_GET_ACK.CreateGS_HOSPITAL_GET_ACK(fbb, 0, kindVector, countVector, cureVector).Value);
            Send(user, ePACKET_ID.GS_HOSPITAL_GET_ACK, fbb);
        }

        /// <summary>
        /// A cure of wounded units: its costs are the units' training costs at the constants'
        /// HospitalResourceRatePerCure (per 10,000), its time their rows' CureTime, as the client's
        /// hospital works them out; at once, gold buys the resources lacking and the time. The
        /// units are the player's again when it ends (GS_WORK_HOSPITAL_COMPLETE_NFY).
        /// </summary>
        void GS_WORK_HOSPITAL_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_SET_REQ.GetRootAsGS_WORK_HOSPITAL_SET_REQ(body);
            bool now = req.Immediately != 0;
            FlatBufferBuilder fbb = new FlatBufferBuilder(128), done = null;
            lock (user)
            {
                GameUser.Building hospital = user.Buildings.Find(b => b.Idx == req.Idx && b.Kind == GameDefine.KIND_BUILD_HOSPITAL);
                GameUser.Cure cure = new GameUser.Cure { HospitalIdx = req.Idx, StartTime = Now() };
                double rate = ConstValue("HospitalResourceRatePerCure") / 10000.0, food = 0, iron = 0, oil = 0, silver = 0;
                long time = 0, gold = 0;
                int result = hospital == null || user.Curing != null || req.UnitKindLength == 0 ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
                for (int i = 0; result == 0 && i < req.UnitKindLength; ++i)
                {
                    JObject row = Tables.Find("ArmyInfo", "ArmyInfos", "Kind", req.GetUnitKind(i));
                    user.Wounded.TryGetValue(req.GetUnitKind(i), out int wounded);
                    int count = req.GetUnitCount(i);
                    if (row == null || count <= 0 || count > wounded)
                    {
                        result = (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID;
                        break;
                    }
                    cure.Units[req.GetUnitKind(i)] = count;
                    food += ArmyCost(row, "BuildFood", count) * rate;
                    iron += ArmyCost(row, "BuildIron", count) * rate;
                    oil += ArmyCost(row, "BuildOil", count) * rate;
                    silver += ArmyCost(row, "BuildSilver", count) * rate;
                    time += ArmyCost(row, "CureTime", count);
                }
                if (result == 0 && now)
                {
                    gold = GoldFor((long)food - user.Food, "ResourceValueFoodPerGold") + GoldFor((long)iron - user.Iron, "ResourceValueIronPerGold")
                        + GoldFor((long)oil - user.Oil, "ResourceValueOilPerGold") + GoldFor((long)silver - user.Silver, "ResourceValueSilverPerGold")
                        + GoldFor(time, "TimeValuePerGold");
                    // The client's code for too little gold.
                    if (gold > user.Gold)
                        result = -50;
                }
                else if (result == 0)
                {
                    if ((long)food > user.Food) result = (int)eRESULT.NOT_ENOUGH_FOOD;
                    else if ((long)iron > user.Iron) result = (int)eRESULT.NOT_ENOUGH_IRON;
                    else if ((long)oil > user.Oil) result = (int)eRESULT.NOT_ENOUGH_OIL;
                    else if ((long)silver > user.Silver) result = (int)eRESULT.NOT_ENOUGH_SILVER;
                }
                if (result == 0)
                {
                    user.Food = Math.Max(0, user.Food - (long)food);
                    user.Iron = Math.Max(0, user.Iron - (long)iron);
                    user.Oil = Math.Max(0, user.Oil - (long)oil);
                    user.Silver = Math.Max(0, user.Silver - (long)silver);
                    user.Gold -= gold;
                    cure.Idx = CURE_IDX_BASE + user.Uid % 1000;
                    cure.CompleteTime = now ? cure.StartTime : cure.StartTime + time;
                    user.Curing = cure;
                    int total = 0;
                    foreach (int count in cure.Units.Values)
                        total += count;
                    fbb.Finish(GS_WORK_HOSPITAL_SET_ACK.CreateGS_WORK_HOSPITAL_SET_ACK(fbb, GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK.CreateGS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK(fbb, 0,
                        hospital.Idx, cure.Idx, (sbyte)GameDefine.eCOMMAND_TYPE.HOSPITAL_TREATMENT_TYPE, req.GetUnitKind(0), total, hospital.Level, hospital.PosIndex,
                        user.Food, user.Iron, user.Oil, user.Silver, user.Gold, cure.StartTime, cure.CompleteTime)).Value);
                    if (now)
                        done = CompleteCure(user);
                }
                else
                {
                    fbb.Finish(GS_WORK_HOSPITAL_SET_ACK.CreateGS_WORK_HOSPITAL_SET_ACK(fbb, GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK.CreateGS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK(fbb, result,
                        Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold)).Value);
                }
            }
            Send(user, ePACKET_ID.GS_WORK_HOSPITAL_SET_ACK, fbb);
            if (done != null)
                Send(user, ePACKET_ID.GS_WORK_HOSPITAL_COMPLETE_NFY, done);
        }

        /// <summary>Work indexes of cures: apart from the other works' (the client reads it as an int).</summary>
        const long CURE_IDX_BASE = 2000000;

        /// <summary>Work indexes of the rampart's repair: apart from the others'.</summary>
        const long REPAIR_IDX_BASE = 3000000;

        /// <summary>
        /// Ends the hospital's cure when its time has passed: the cured units leave the beds and
        /// are the player's; the game hears of it with the units' new counts. Returns the notice,
        /// null when no cure ended.
        /// </summary>
        static FlatBufferBuilder CompleteCure(GameUser user)
        {
            GameUser.Cure cure = user.Curing;
            if (cure == null || cure.CompleteTime > Now())
                return null;
            user.Curing = null;
            List<int> kinds = new List<int>(), counts = new List<int>();
            foreach (KeyValuePair<int, int> cured in cure.Units)
            {
                user.Wounded.TryGetValue(cured.Key, out int wounded);
                if (wounded > cured.Value)
                    user.Wounded[cured.Key] = wounded - cured.Value;
                else
                    user.Wounded.Remove(cured.Key);
                user.Units.TryGetValue(cured.Key, out int owned);
                user.Units[cured.Key] = owned + cured.Value;
                kinds.Add(cured.Key);
                counts.Add(owned + cured.Value);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset countVector = GS_WORK_HOSPITAL_COMPLETE_ACK.CreateUnitCountVector(fbb, counts.ToArray());
            VectorOffset kindVector = GS_WORK_HOSPITAL_COMPLETE_ACK.CreateUnitKindVector(fbb, kinds.ToArray());
            var data = GS_WORK_HOSPITAL_COMPLETE_ACK.CreateGS_WORK_HOSPITAL_COMPLETE_ACK(fbb, countVector, kindVector, (int)cure.Idx);
            fbb.Finish(GS_WORK_HOSPITAL_COMPLETE_NFY.CreateGS_WORK_HOSPITAL_COMPLETE_NFY(fbb, data).Value);
            return fbb;
        }

        /// <summary>
        /// The units in the bunker: the player's ships at the cave position (ConstInfo
        /// CaveShipPositionindex), as the territory's loading and the field ask for them.
        /// </summary>
        void GS_UNIT_BUNKER_LIST_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                int cave = ConstValue("CaveShipPositionindex");
                Offset<SHIP>[] ships = user.Ships.FindAll(s => s.PositionIndex == cave)
                    .ConvertAll(s => SHIP.CreateSHIP(fbb, s.ShipID, s.Kind, s.Durability, ShipPositionIndex: s.PositionIndex)).ToArray();
                fbb.Finish(GS_UNIT_BUNKER_LIST_ACK.CreateGS_UNIT_BUNKER_LIST_ACK(fbb, GS_UNIT_BUNKER_LIST_ACK.CreateShipDataInfoVector(fbb, ships)).Value);
            }
            Send(user, ePACKET_ID.GS_UNIT_BUNKER_LIST_ACK, fbb);
        }

        /// <summary>
        /// A ship out of the bunker (TakeOutUnitID) to the port: to the dock of the port's ship
        /// that goes into the bunker in its place (InsertUnitD), or with none to the first free
        /// dock, as the shipyard's ships go. The stand-in keeps no squadrons in the bunker.
        /// </summary>
        void GS_UNIT_BUNKER_CHANGE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_UNIT_BUNKER_CHANGE_REQ.GetRootAsGS_UNIT_BUNKER_CHANGE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                int cave = ConstValue("CaveShipPositionindex");
                GameUser.Ship takeOut = req.UnitType == 1 ? user.Ships.Find(s => s.ShipID == req.TakeOutUnitID && s.PositionIndex == cave) : null;
                GameUser.Ship insert = user.Ships.Find(s => s.ShipID == req.InsertUnitD && s.PositionIndex != cave);
                if (takeOut == null || req.InsertUnitD > 0 && insert == null)
                {
                    fbb.Finish(GS_UNIT_BUNKER_CHANGE_ACK.CreateGS_UNIT_BUNKER_CHANGE_ACK(fbb, (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID, req.UnitType).Value);
                }
                else
                {
                    int dock = 0;
                    if (insert != null)
                    {
                        dock = insert.PositionIndex;
                        insert.PositionIndex = cave;
                    }
                    else
                    {
                        while (user.Ships.Exists(s => s.PositionIndex == dock))
                            ++dock;
                    }
                    takeOut.PositionIndex = dock;
                    fbb.Finish(GS_UNIT_BUNKER_CHANGE_ACK.CreateGS_UNIT_BUNKER_CHANGE_ACK(fbb, 0, req.UnitType, req.InsertUnitD, takeOut.ShipID,
                        takeOut.Kind, takeOut.Durability, 1, TakeOutUnitPosIndex: dock).Value);
                }
            }
            Send(user, ePACKET_ID.GS_UNIT_BUNKER_CHANGE_ACK, fbb);
        }
    }
}
