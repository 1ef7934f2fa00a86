// Stand-in for the game server's buildings: building on an empty lot, upgrading, removing, and the
// works (the worker queue) they run as. What a building costs and how long its work lasts come from
// the BuildingInfo row of its kind and the level it goes to, as the client reads them; a work ends
// when its time has passed and the client asks for the ended works (GS_WORK_USER_COMPLETE_GET_REQ).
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
        public sealed class Work
        {
            public long Idx;
            public sbyte CommandType;
            public long TargetIdx;
            public int Kind;
            public int Level;
            public int Slot;
            public long StartTime;
            public long CompleteTime;
        }

        /// <summary>
        /// The works running, by their index.
        /// </summary>
        public readonly Dictionary<long, Work> Works = new Dictionary<long, Work>();
        public long LastWorkIdx;

        /// <summary>
        /// Until when the hired second worker stays (seconds, as the game's clock); 0 never hired.
        /// </summary>
        public long WorkSlotExpire;

        /// <summary>
        /// When each resource building (by its index) last began to fill: its last harvest, else
        /// when the player's port was made.
        /// </summary>
        public readonly Dictionary<long, long> ProductionStart = new Dictionary<long, long>();
        public readonly long Made = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public long ProductionStartOf(long buildingIdx)
        {
            return ProductionStart.TryGetValue(buildingIdx, out long start) ? start : Made;
        }
    }

    public sealed partial class GameServer
    {
        const sbyte COMMAND_BUILD = (sbyte)GameDefine.eCOMMAND_TYPE.BUILD_TYPE;
        const sbyte COMMAND_EXTEND = (sbyte)GameDefine.eCOMMAND_TYPE.EXTEND_TYPE;
        const sbyte COMMAND_REMOVE = (sbyte)GameDefine.eCOMMAND_TYPE.REMOVE_TYPE;

        static JObject BuildingRow(int kind, int level)
        {
            foreach (JObject row in Tables.Rows("BuildingInfo", "BuildingInfos"))
            {
                if ((int)row["Kind"] == kind && (int)row["Level"] == level)
                    return row;
            }
            return null;
        }

        static long Cost(JObject row, string field)
        {
            return row[field] != null ? (long)row[field] : 0;
        }

        /// <summary>
        /// The first of the player's resources that the row costs more of than the player holds,
        /// as the game's result code; 0 when the player can pay.
        /// </summary>
        static int LackOf(GameUser user, JObject row)
        {
            if (Cost(row, "BuildFood") > user.Food) return (int)eRESULT.NOT_ENOUGH_FOOD;
            if (Cost(row, "BuildIron") > user.Iron) return (int)eRESULT.NOT_ENOUGH_IRON;
            if (Cost(row, "BuildOil") > user.Oil) return (int)eRESULT.NOT_ENOUGH_OIL;
            if (Cost(row, "BuildSilver") > user.Silver) return (int)eRESULT.NOT_ENOUGH_SILVER;
            return 0;
        }

        static void Pay(GameUser user, JObject row)
        {
            user.Food -= Cost(row, "BuildFood");
            user.Iron -= Cost(row, "BuildIron");
            user.Oil -= Cost(row, "BuildOil");
            user.Silver -= Cost(row, "BuildSilver");
        }

        /// <summary>
        /// The worker slot a build or upgrade of the row runs in: the player's own slot 0 when no
        /// build or upgrade runs there, else the hired slot 1 when free and hired for at least the
        /// row's BuildTime (as the client's Territory.CheckWorkslotForUpgrade reckons it); -1 when busy.
        /// </summary>
        static int FreeSlot(GameUser user, JObject row)
        {
            bool[] busy = new bool[2];
            foreach (GameUser.Work work in user.Works.Values)
            {
                if (work.Slot >= 0 && (work.CommandType == COMMAND_BUILD || work.CommandType == COMMAND_EXTEND))
                    busy[work.Slot] = true;
            }
            return !busy[0] ? 0
                : !busy[1] && row != null && user.WorkSlotExpire - Now() >= Cost(row, "BuildTime") ? 1
                : -1;
        }

        static GameUser.Work StartWork(GameUser user, sbyte type, GameUser.Building building, int level, int slot, JObject row)
        {
            long now = Now();
            GameUser.Work work = new GameUser.Work
            {
                Idx = ++user.LastWorkIdx,
                CommandType = type,
                TargetIdx = building.Idx,
                Kind = building.Kind,
                Level = level,
                Slot = slot,
                StartTime = now,
                CompleteTime = now + Cost(row, "BuildTime"),
            };
            user.Works.Add(work.Idx, work);
            return work;
        }

        void GS_COMMAND_BUILD_REQ(GameUser user, ByteBuffer body)
        {
            GS_COMMAND_BUILD_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_BUILD_REQ.GetRootAsGS_COMMAND_BUILD_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                JObject row = BuildingRow(req.Kind, 1);
                int slot = FreeSlot(user, row);
                int result = row == null ? PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : user.Buildings.Exists(b => b.PosIndex == req.PosIndex) ? PROTOCOL.ERROR_CODE.ERR_BUILD_ALREADY_CONSTRUCT
                    : slot < 0 ? PROTOCOL.ERROR_CODE.ERR_MAX_COMMAND_COUNT
                    : LackOf(user, row);
                if (result != 0)
                {
                    fbb.Finish(GS_COMMAND_BUILD_ACK.CreateGS_COMMAND_BUILD_ACK(fbb, result, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold).Value);
                }
                else
                {
                    Pay(user, row);
                    long idx = user.Uid * 1000 + 1;
                    while (user.Buildings.Exists(b => b.Idx == idx))
                        ++idx;
                    // Level 0 until the work ends.
                    GameUser.Building building = new GameUser.Building { Idx = idx, PosIndex = req.PosIndex, Kind = req.Kind, Level = 0 };
                    user.Buildings.Add(building);
                    GameUser.Work work = StartWork(user, COMMAND_BUILD, building, 1, slot, row);
                    fbb.Finish(GS_COMMAND_BUILD_ACK.CreateGS_COMMAND_BUILD_ACK(fbb, 0, building.Idx, work.Idx, COMMAND_BUILD, building.Kind, 0, 1, building.PosIndex,
                        user.Food, user.Iron, user.Oil, user.Silver, user.Gold, work.StartTime, work.CompleteTime, Value2: slot).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_BUILD_ACK, fbb);
            Send(user, ePACKET_ID.GS_TERRITORYINFO_NFY, TerritoryInfo(user));
        }

        /// <summary>
        /// The building on the lot goes to the next level: the BuildingInfo row of that level is
        /// paid and its BuildTime is the work's (Value1 and Level the level it goes to, Value2 the
        /// worker slot).
        /// </summary>
        void GS_COMMAND_EXTEND_REQ(GameUser user, ByteBuffer body)
        {
            GS_COMMAND_EXTEND_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_EXTEND_REQ.GetRootAsGS_COMMAND_EXTEND_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Building building = user.Buildings.Find(b => b.PosIndex == req.PosIndex && b.Kind == req.Kind);
                JObject row = building == null ? null : BuildingRow(building.Kind, building.Level + 1);
                int slot = FreeSlot(user, row);
                int result = row == null ? PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : slot < 0 ? PROTOCOL.ERROR_CODE.ERR_MAX_COMMAND_COUNT
                    : LackOf(user, row);
                if (result != 0)
                {
                    fbb.Finish(GS_COMMAND_EXTEND_ACK.CreateGS_COMMAND_EXTEND_ACK(fbb, result, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold).Value);
                }
                else
                {
                    Pay(user, row);
                    int level = building.Level + 1;
                    GameUser.Work work = StartWork(user, COMMAND_EXTEND, building, level, slot, row);
                    fbb.Finish(GS_COMMAND_EXTEND_ACK.CreateGS_COMMAND_EXTEND_ACK(fbb, 0, building.Idx, work.Idx, building.Kind, 1, level, building.PosIndex,
                        user.Food, user.Iron, user.Oil, user.Silver, user.Gold, work.StartTime, work.CompleteTime, Value1: level, Value2: slot).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_EXTEND_ACK, fbb);
        }

        /// <summary>
        /// An idle resource building is removed from its detail screen: a work as long as its
        /// level's BuildTime (a guess: no table the client reads gives a removal's time), in no
        /// worker slot (the game's answer puts it in none); the lot is empty when it ends.
        /// </summary>
        void GS_COMMAND_REMOVE_REQ(GameUser user, ByteBuffer body)
        {
            GS_COMMAND_REMOVE_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_REMOVE_REQ.GetRootAsGS_COMMAND_REMOVE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Building building = user.Buildings.Find(b => b.PosIndex == req.PosIndex && b.Kind == req.Kind);
                JObject row = building == null ? null : BuildingRow(building.Kind, building.Level);
                if (row == null)
                {
                    fbb.Finish(GS_COMMAND_REMOVE_ACK.CreateGS_COMMAND_REMOVE_ACK(fbb, PROTOCOL.ERROR_CODE.ERR_MSG_INVALID, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold).Value);
                }
                else
                {
                    GameUser.Work work = StartWork(user, COMMAND_REMOVE, building, building.Level, -1, row);
                    fbb.Finish(GS_COMMAND_REMOVE_ACK.CreateGS_COMMAND_REMOVE_ACK(fbb, 0, building.Idx, work.Idx, building.Kind, 0, building.Level, building.PosIndex,
                        user.Food, user.Iron, user.Oil, user.Silver, user.Gold, work.StartTime, work.CompleteTime).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_REMOVE_ACK, fbb);
        }

        /// <summary>
        /// A removal's end: the building leaves the lot (Value1 its lot, as the game's handler reads it).
        /// </summary>
        static FlatBufferBuilder CompleteRemove(GameUser user, GameUser.Work work)
        {
            user.Works.Remove(work.Idx);
            GameUser.Building building = user.Buildings.Find(b => b.Idx == work.TargetIdx);
            user.Buildings.Remove(building);
            user.ProductionStart.Remove(work.TargetIdx);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_WORK_COMPLETE_REMOVE_NFY.CreateGS_WORK_COMPLETE_REMOVE_NFY(fbb, work.Idx, work.TargetIdx, work.CommandType, work.Kind,
                Gold_Cur: user.Gold, Value1: building != null ? building.PosIndex : 0).Value);
            return fbb;
        }

        /// <summary>
        /// The second worker hired from the worker bar for HireTime seconds (the whole days the
        /// game asks for) at ConstInfo's ConstructionQueueGold a day, as the game prices it; a
        /// hire still running is lengthened. Without the gold the game's answer keeps the gold
        /// and the hire as they are (its handler reads no result).
        /// </summary>
        void GS_WORKSLOT_HIRE_REQ(GameUser user, ByteBuffer body)
        {
            GS_WORKSLOT_HIRE_REQ req = PROTOCOL.FLATBUFFERS.GS_WORKSLOT_HIRE_REQ.GetRootAsGS_WORKSLOT_HIRE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            lock (user)
            {
                long price = (req.HireTime + 86399) / 86400 * ConstValue("ConstructionQueueGold");
                int result = req.HireTime <= 0 ? PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : user.Gold < price ? PROTOCOL.ERROR_CODE.ERR_NOT_ENOUGH_GOLD
                    : 0;
                if (result == 0)
                {
                    user.Gold -= price;
                    user.WorkSlotExpire = Math.Max(user.WorkSlotExpire, Now()) + req.HireTime;
                }
                fbb.Finish(GS_WORKSLOT_HIRE_ACK.CreateGS_WORKSLOT_HIRE_ACK(fbb, result, user.WorkSlotExpire, user.Gold).Value);
            }
            Send(user, ePACKET_ID.GS_WORKSLOT_HIRE_ACK, fbb);
        }

        /// <summary>
        /// A work within the free time of its end (ConstInfo's FreeBuildTime, as the worker bar
        /// reads it) ends now.
        /// </summary>
        void GS_COMMAND_FREE_COMPLETE_REQ(GameUser user, ByteBuffer body)
        {
            GS_COMMAND_FREE_COMPLETE_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.GetRootAsGS_COMMAND_FREE_COMPLETE_REQ(body);
            FlatBufferBuilder notice = null;
            int result;
            bool remove = false;
            lock (user)
            {
                result = !user.Works.TryGetValue(req.WorkID, out GameUser.Work work) ? PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : work.CompleteTime - Now() > ConstValue("FreeBuildTime") ? PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : 0;
                if (result == 0)
                {
                    remove = work.CommandType == COMMAND_REMOVE;
                    notice = remove ? CompleteRemove(user, work) : CompleteWork(user, work);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            fbb.Finish(GS_COMMAND_FREE_COMPLETE_ACK.CreateGS_COMMAND_FREE_COMPLETE_ACK(fbb, result).Value);
            Send(user, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK, fbb);
            if (notice != null)
                Send(user, remove ? ePACKET_ID.GS_WORK_COMPLETE_REMOVE_NFY : ePACKET_ID.GS_WORK_COMPLETE_NFY, notice);
        }

        /// <summary>
        /// A work sped up from the acceleration screen: with speed-up items (ItemInfo's Value1 is
        /// minus the seconds of one, as the screen reads it) or with gold (item kind 5, the count
        /// the gold paid, ConstInfo's TimeValuePerGold / 10,000 seconds a gold). Its end comes
        /// nearer; a work whose end has passed ends when the game next asks for the ended works.
        /// A ship build is kept apart (Ships) and answered as its work reads (the shipyard, the kind, the count).
        /// </summary>
        void GS_COMMAND_ACCELERATION_REQ(GameUser user, ByteBuffer body)
        {
            GS_COMMAND_ACCELERATION_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_ACCELERATION_REQ.GetRootAsGS_COMMAND_ACCELERATION_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                bool gold = req.ItemKind == 5;
                JObject item = gold ? null : Tables.Find("ItemInfo", "ItemInfos", "Kind", req.ItemKind);
                user.Items.TryGetValue(req.ItemKind, out int held);
                GameUser.ShipBuild ship = user.ShipBuilds.Find(b => b.WorkIdx == req.WorkID);
                GameUser.Work work = ship == null ? null : new GameUser.Work { Idx = ship.WorkIdx, CommandType = (sbyte)GameDefine.eCOMMAND_TYPE.SHIP_TYPE,
                    TargetIdx = ship.BuildingIdx, Kind = ship.Kind, StartTime = ship.StartTime, CompleteTime = ship.CompleteTime };
                int result = work == null && !user.Works.TryGetValue(req.WorkID, out work) || req.Cnt <= 0 || (!gold && item == null) ? PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : gold && user.Gold < req.Cnt ? PROTOCOL.ERROR_CODE.ERR_NOT_ENOUGH_GOLD
                    : !gold && held < req.Cnt ? PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : 0;
                if (result != 0)
                {
                    fbb.Finish(GS_COMMAND_ACCELERATION_ACK.CreateGS_COMMAND_ACCELERATION_ACK(fbb, result, WORKIDX: req.WorkID, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold).Value);
                }
                else
                {
                    if (gold)
                    {
                        user.Gold -= req.Cnt;
                        work.CompleteTime -= req.Cnt * (long)ConstValue("TimeValuePerGold") / 10000;
                    }
                    else
                    {
                        user.Items[req.ItemKind] = held - req.Cnt;
                        work.CompleteTime += req.Cnt * Cost(item, "Value1");
                    }
                    if (ship != null)
                        ship.CompleteTime = work.CompleteTime;
                    fbb.Finish(GS_COMMAND_ACCELERATION_ACK.CreateGS_COMMAND_ACCELERATION_ACK(fbb, 0, work.TargetIdx, work.Idx, work.CommandType, work.Kind, ship?.Count ?? 1, work.Level, req.PosIndex,
                        user.Food, user.Iron, user.Oil, user.Silver, user.Gold, work.StartTime, work.CompleteTime, gold ? 0 : req.ItemKind, gold ? 0 : held - req.Cnt, work.Level, work.Slot).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_ACCELERATION_ACK, fbb);
        }

        /// <summary>
        /// A building's running upgrade is cancelled from its detail screen: the work ends, the
        /// building stays at its level, and what the upgrade cost comes back (all of it: a guess,
        /// no caller shows a share). Another answer names no work, which the game ignores.
        /// </summary>
        void GS_COMMAND_CANCEL_REQ(GameUser user, ByteBuffer body)
        {
            GS_COMMAND_CANCEL_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_CANCEL_REQ.GetRootAsGS_COMMAND_CANCEL_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                GameUser.Work work = null;
                foreach (GameUser.Work w in user.Works.Values)
                {
                    if (w.TargetIdx == req.BIDX && w.CommandType == COMMAND_EXTEND)
                        work = w;
                }
                JObject row = work == null ? null : BuildingRow(work.Kind, work.Level);
                if (row == null || req.CommandType != (sbyte)GameDefine.eCOMMAND_TYPE.TERRITORY_BUILDING_UPGRADE)
                {
                    fbb.Finish(GS_COMMAND_CANCEL_ACK.CreateGS_COMMAND_CANCEL_ACK(fbb, PROTOCOL.ERROR_CODE.ERR_MSG_INVALID, 0, req.BIDX, req.CommandType, user.Food, user.Iron, user.Oil, user.Silver).Value);
                }
                else
                {
                    user.Works.Remove(work.Idx);
                    user.Food += Cost(row, "BuildFood");
                    user.Iron += Cost(row, "BuildIron");
                    user.Oil += Cost(row, "BuildOil");
                    user.Silver += Cost(row, "BuildSilver");
                    fbb.Finish(GS_COMMAND_CANCEL_ACK.CreateGS_COMMAND_CANCEL_ACK(fbb, 0, work.Idx, work.TargetIdx, req.CommandType, user.Food, user.Iron, user.Oil, user.Silver, (short)(work.Level - 1)).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_CANCEL_ACK, fbb);
        }

        /// <summary>
        /// The harvest of a resource building: what it made since it last began to fill, at its
        /// BuildingInfo row's Value0 an hour, up to the row's Value1 (as the client reckons it).
        /// </summary>
        void GS_PRODUCTION_REQ(GameUser user, ByteBuffer body)
        {
            GS_PRODUCTION_REQ req = PROTOCOL.FLATBUFFERS.GS_PRODUCTION_REQ.GetRootAsGS_PRODUCTION_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                GameUser.Building building = user.Buildings.Find(b => b.Idx == req.BIDXCOLLECT);
                JObject row = building == null ? null : BuildingRow(building.Kind, building.Level);
                if (row == null || building.Kind < GameDefine.KIND_BUILD_FARM || building.Kind > GameDefine.KIND_BUILD_SILVERMINE)
                {
                    fbb.Finish(GS_PRODUCTION_ACK.CreateGS_PRODUCTION_ACK(fbb, PROTOCOL.ERROR_CODE.ERR_MSG_INVALID, req.BIDXCOLLECT).Value);
                }
                else
                {
                    long now = Now();
                    long made = Math.Min(Cost(row, "Value0") * (now - user.ProductionStartOf(building.Idx)) / 3600, Cost(row, "Value1"));
                    long total = building.Kind == GameDefine.KIND_BUILD_FARM ? (user.Food += made)
                        : building.Kind == GameDefine.KIND_BUILD_IRON ? (user.Iron += made)
                        : building.Kind == GameDefine.KIND_BUILD_OIL ? (user.Oil += made)
                        : (user.Silver += made);
                    user.ProductionStart[building.Idx] = now;
                    fbb.Finish(GS_PRODUCTION_ACK.CreateGS_PRODUCTION_ACK(fbb, 0, building.Idx, (int)made, (int)made, (int)total, 0, 0, now, building.PosIndex, (int)made, req.OpenRingMenu).Value);
                }
            }
            Send(user, ePACKET_ID.GS_PRODUCTION_ACK, fbb);
        }

        /// <summary>
        /// Ends each work whose time has passed: the building stands at the work's level, and the
        /// game hears of it (GS_WORK_COMPLETE_NFY, Value2 the freed worker slot); the shipyard's
        /// builds end likewise (CompleteShipBuilds), the ships' upgrades (CompleteShipUpgrades), the
        /// barracks' trainings (CompleteTrainings), the workshop's craft (CompleteCraft) and the air
        /// factory's squadrons (CompleteSquadronBuilds).
        /// </summary>
        void GS_WORK_USER_COMPLETE_GET_REQ(GameUser user, ByteBuffer body)
        {
            List<FlatBufferBuilder> notices = new List<FlatBufferBuilder>(), removes = new List<FlatBufferBuilder>(), ships, upgrades, squadrons;
            lock (user)
            {
                foreach (GameUser.Work work in new List<GameUser.Work>(user.Works.Values))
                {
                    if (work.CompleteTime > Now())
                        continue;
                    if (work.CommandType == COMMAND_REMOVE)
                        removes.Add(CompleteRemove(user, work));
                    else
                        notices.Add(CompleteWork(user, work));
                }
                notices.AddRange(CompleteTrainings(user));
                notices.AddRange(CompleteResearches(user)); // the research (GameServer.Lord)
                ships = CompleteShipBuilds(user);
                upgrades = CompleteShipUpgrades(user);
                squadrons = CompleteSquadronBuilds(user);
            }
            foreach (FlatBufferBuilder notice in notices)
                Send(user, ePACKET_ID.GS_WORK_COMPLETE_NFY, notice);
            foreach (FlatBufferBuilder notice in removes)
                Send(user, ePACKET_ID.GS_WORK_COMPLETE_REMOVE_NFY, notice);
            foreach (FlatBufferBuilder notice in ships)
                Send(user, ePACKET_ID.GS_SHIP_SET_NFY, notice);
            foreach (FlatBufferBuilder notice in upgrades)
                Send(user, ePACKET_ID.GS_WORK_COMPLETE_SHIP_UPGRADE_NFY, notice);
            CompleteCraft(user);
            CompleteMissileBuild(user); // the missile factory's (GameServer.Forge)
            foreach (FlatBufferBuilder notice in squadrons)
                Send(user, ePACKET_ID.GS_WORK_STARPORT_COMPLETE_NFY, notice);
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            fbb.Finish(GS_WORK_USER_COMPLETE_GET_ACK.CreateGS_WORK_USER_COMPLETE_GET_ACK(fbb, 0).Value);
            Send(user, ePACKET_ID.GS_WORK_USER_COMPLETE_GET_ACK, fbb);
        }

        static FlatBufferBuilder CompleteWork(GameUser user, GameUser.Work work)
        {
            user.Works.Remove(work.Idx);
            GameUser.Building building = user.Buildings.Find(b => b.Idx == work.TargetIdx);
            if (building != null)
                building.Level = work.Level;
            // The notice tells the game the building begins to fill now.
            user.ProductionStart[work.TargetIdx] = Now();
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(fbb, work.Idx, work.TargetIdx, work.CommandType, work.Kind, CurLevel: (short)work.Level,
                Gold_Cur: user.Gold, ProductionStartTime: user.ProductionStart[work.TargetIdx], Value1: work.Level, Value2: work.Slot).Value);
            return fbb;
        }
    }
}
