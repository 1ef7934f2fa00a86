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

        static GameUser.Building Barrack(GameUser user, short posIndex)
        {
            return user.Buildings.Find(b => b.PosIndex == posIndex && b.Kind == GameDefine.KIND_BUILD_BARRACK);
        }

        /// <summary>
        /// Training over time: the resources are taken now, and the units come when the time of
        /// the row times the count has passed (GS_WORK_COMPLETE_NFY).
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
                    while (user.Trainings.ContainsKey(training.Idx))
                        ++training.Idx;
                    user.Trainings.Add(training.Idx, training);
                    fbb.Finish(GS_COMMAND_ARMY_TYPE_ACK.CreateGS_COMMAND_ARMY_TYPE_ACK(fbb, 0, barrack.Idx, training.Idx, req.CommandType, req.Kind, req.Cnt, barrack.Level, barrack.PosIndex,
                        user.Food, user.Iron, user.Oil, user.Silver, user.Gold, training.StartTime, training.CompleteTime).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_ARMY_TYPE_ACK, fbb);
        }

        /// <summary>
        /// Ends each training whose time has passed (asked with the other works, Buildings): its
        /// units are the player's, and the game hears of it (GS_WORK_COMPLETE_NFY, Num the units).
        /// </summary>
        static List<FlatBufferBuilder> CompleteTrainings(GameUser user)
        {
            List<FlatBufferBuilder> notices = new List<FlatBufferBuilder>();
            foreach (GameUser.Training training in new List<GameUser.Training>(user.Trainings.Values))
            {
                if (training.CompleteTime > Now())
                    continue;
                user.Trainings.Remove(training.Idx);
                user.Units.TryGetValue(training.Kind, out int count);
                user.Units[training.Kind] = count + training.Count;
                FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                fbb.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(fbb, training.Idx, training.BarrackIdx, (sbyte)GameDefine.eCOMMAND_TYPE.ARMY_TYPE,
                    training.Kind, training.Count, Gold_Cur: user.Gold, ProductionStartTime: Now()).Value);
                notices.Add(fbb);
            }
            return notices;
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
    }
}
