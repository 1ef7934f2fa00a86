// Stand-in for the game server's carriers. A carrier is built in the carrier shipyard at once (the
// request's make type 0): what it costs comes from the CarrierMake row of its kind as the carrier
// shipyard's screen reads it (BuildFood, BuildIron, BuildOil, BuildSilver, BuildItem); the shipyard
// builds it from the row's ProductionBulidingLevel on, and one carrier of a Group at most. A new
// carrier has its CarrierInfo row's SpecDurability and Level. The player's carriers are kept with
// the player and sent as the carrier list (GS_CARRIER_GET_ACK, and GS_CARRIER_GET_NFY after a build).
using System.Collections.Generic;
using DEFINE;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        public sealed class Carrier
        {
            public long CarrierID;
            public int Kind;
            public int Group;
            public int Level;
            public int Durability;
            public int MaxDurability;
            public int Position;
            /// <summary>The upgrade under way, which ends by itself when its time has passed.</summary>
            public System.Threading.Timer Upgrade;
        }

        /// <summary>
        /// The player's carriers, in the order they were built.
        /// </summary>
        public readonly List<Carrier> Carriers = new List<Carrier>();

        /// <summary>
        /// The last carrier's ID; they count from 2000000 up, apart from ships and works (a guess:
        /// no caller shows how the server numbers carriers).
        /// </summary>
        public long LastCarrierID = 2000000;

        public sealed class Squadron
        {
            public long SquadronID;
            public short Position;
            public short Level;
            public int AircraftKind;
            public int AircraftCount;
            public int HPRate;
            /// <summary>Its place (1-3) in the port's and the carrier's air defence; 0 for none.</summary>
            public byte TerritoryDefPos, CarrierDefPos;
        }

        /// <summary>
        /// The player's squadron slots (an empty slot has no aircraft kind yet); the bunker's stand at
        /// the cave position.
        /// </summary>
        public readonly List<Squadron> Squadrons = new List<Squadron>();

        /// <summary>
        /// The last squadron's ID; they count from 3000000 up (a guess, as the carriers').
        /// </summary>
        public long LastSquadronID = 3000000;

        public sealed class SquadronBuild
        {
            public long WorkIdx;
            public long FactoryIdx;
            public GameUser.Squadron Slot;
            public int Kind;
            public long CompleteTime;
        }

        /// <summary>
        /// The air factory's productions under way, each filling an empty hangar slot when it ends.
        /// </summary>
        public readonly List<SquadronBuild> SquadronBuilds = new List<SquadronBuild>();
    }

    public sealed partial class GameServer
    {
        void GS_CARRIER_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_CARRIER_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_CARRIER_GET_REQ.GetRootAsGS_CARRIER_GET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
                fbb.Finish(CarrierList(fbb, user, req.EffectType).Value);
            Send(user, ePACKET_ID.GS_CARRIER_GET_ACK, fbb);
        }

        static Offset<GS_CARRIER_GET_ACK> CarrierList(FlatBufferBuilder fbb, GameUser user, int effectType)
        {
            Offset<CARRIER>[] carriers = new Offset<CARRIER>[user.Carriers.Count];
            for (int i = 0; i < carriers.Length; ++i)
            {
                GameUser.Carrier c = user.Carriers[i];
                carriers[i] = CARRIER.CreateCARRIER(fbb, c.CarrierID, c.Kind, c.Durability, 0, 0, 0, c.MaxDurability,
                    0, 0, 0, 0, 0, c.Position, c.Level);
            }
            VectorOffset list = GS_CARRIER_GET_ACK.CreateCarrierVector(fbb, carriers);
            return GS_CARRIER_GET_ACK.CreateGS_CARRIER_GET_ACK(fbb, default(VectorOffset), list, default(VectorOffset), effectType);
        }

        void GS_CARRIER_SET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_CARRIER_SET_REQ req = PROTOCOL.FLATBUFFERS.GS_CARRIER_SET_REQ.GetRootAsGS_CARRIER_SET_REQ(body);
            int kind = req.Carrier.CarrierKind;
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            FlatBufferBuilder nfy = null;
            lock (user)
            {
                List<int> usedItems = new List<int>();
                int result = BuildCarrier(user, kind, usedItems);
                // The client sets each used item to the count sent (ItemNum): what is left.
                Offset<USE_ITEM>[] items = new Offset<USE_ITEM>[usedItems.Count];
                for (int i = 0; i < items.Length; ++i)
                {
                    int count;
                    user.Items.TryGetValue(usedItems[i], out count);
                    items[i] = USE_ITEM.CreateUSE_ITEM(fbb, usedItems[i], count, count);
                }
                VectorOffset used = GS_CARRIER_SET_ACK.CreateUseItemVector(fbb, items);
                Offset<ASSET> asset = ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
                fbb.Finish(GS_CARRIER_SET_ACK.CreateGS_CARRIER_SET_ACK(fbb, result, asset, used, kind, req.MakeType).Value);
                if (result == 0)
                {
                    nfy = new FlatBufferBuilder(256);
                    nfy.Finish(GS_CARRIER_GET_NFY.CreateGS_CARRIER_GET_NFY(nfy, CarrierList(nfy, user, 0)).Value);
                }
            }
            Send(user, ePACKET_ID.GS_CARRIER_SET_ACK, fbb);
            if (nfy != null)
                Send(user, ePACKET_ID.GS_CARRIER_GET_NFY, nfy);
        }

        static int BuildCarrier(GameUser user, int kind, List<int> usedItems)
        {
            JObject make = Tables.Find("CarrierMake", "CarrierMakes", "Kind", kind);
            JObject info = Tables.Find("CarrierInfo", "CarrierInfos", "Kind", kind);
            GameUser.Building yard = user.Buildings.Find(b => b.Kind == GameDefine.KIND_BUILD_CARRIERSSHIPYARD);
            if (make == null || info == null || yard == null)
                return (int)eRESULT.INVALID_TYPE;
            if (yard.Level < ((int?)make["ProductionBulidingLevel"] ?? 0))
                return PROTOCOL.GAME.GameResult.eCommandResult_InvalidLevel;
            int group = (int?)info["Group"] ?? 0;
            if (user.Carriers.Exists(c => c.Group == group))
                return (int)eRESULT.INVALID_TYPE;

            long food = (long?)make["BuildFood"] ?? 0, iron = (long?)make["BuildIron"] ?? 0;
            long oil = (long?)make["BuildOil"] ?? 0, silver = (long?)make["BuildSilver"] ?? 0;
            if (user.Food < food)
                return (int)eRESULT.NOT_ENOUGH_FOOD;
            if (user.Iron < iron)
                return (int)eRESULT.NOT_ENOUGH_IRON;
            if (user.Oil < oil)
                return (int)eRESULT.NOT_ENOUGH_OIL;
            if (user.Silver < silver)
                return (int)eRESULT.NOT_ENOUGH_SILVER;
            JArray needs = make["BuildItem"] as JArray ?? new JArray();
            foreach (JObject need in needs)
            {
                int count;
                user.Items.TryGetValue((int)need["Key"], out count);
                if (count < (int)need["Value"])
                    return (int)eRESULT.NOT_ENOUGH_MATERIAL;
            }

            user.Food -= food;
            user.Iron -= iron;
            user.Oil -= oil;
            user.Silver -= silver;
            foreach (JObject need in needs)
            {
                user.Items[(int)need["Key"]] -= (int)need["Value"];
                usedItems.Add((int)need["Key"]);
            }
            int durability = (int?)info["SpecDurability"] ?? 0;
            user.Carriers.Add(new GameUser.Carrier
            {
                CarrierID = ++user.LastCarrierID,
                Kind = kind,
                Group = group,
                Level = (int?)info["Level"] ?? 1,
                Durability = durability,
                MaxDurability = durability,
                // The leading carrier lies at the port (position 0), the others away (10000), as the
                // carrier change screen sends them; the first built leads.
                Position = user.Carriers.Count == 0 ? 0 : 10000,
            });
            return 0;
        }

        /// <summary>
        /// A carrier's upgrade to the next level of its group: the next level's CarrierInfo row says
        /// what it costs (UpgradeItem1-5: resource kinds 1-4, else items) and how long it takes;
        /// when that time has passed the carrier has the row's kind, level and durability, and the
        /// game hears of it (GS_WORK_CARRIER_COMPLETE_ACK, then the carrier list again, which gives
        /// it back its berth). The immediate upgrade (Immediately) pays in gold what the player lacks
        /// (resources at ConstInfo's rates, items at their ItemInfo row's Value6) and the time, as the
        /// screen reckons it, and ends at once.
        /// </summary>
        void GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.GetRootAsGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Carrier carrier = user.Carriers.Find(c => c.CarrierID == req.CarrierID);
                JObject row = Tables.Find("CarrierInfo", "CarrierInfos", "Kind", req.CarrierKind);
                long gold = 0;
                int result = carrier == null || row == null || (int)row["Group"] != carrier.Group || (int)row["Level"] != carrier.Level + 1
                    ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : req.Immediately ? 0 : UpgradeLack(user, row);
                if (result == 0 && req.Immediately)
                {
                    gold = GoldFor((long)((double?)row["UpgradeTime"] ?? 0), "TimeValuePerGold");
                    foreach (JObject need in UpgradeNeeds(row))
                    {
                        int kind = (int)need["Key"], count = (int)need["Value"], held;
                        user.Items.TryGetValue(kind, out held);
                        gold += kind == 1 ? GoldFor(count - user.Food, "ResourceValueFoodPerGold") : kind == 2 ? GoldFor(count - user.Iron, "ResourceValueIronPerGold")
                            : kind == 3 ? GoldFor(count - user.Oil, "ResourceValueOilPerGold") : kind == 4 ? GoldFor(count - user.Silver, "ResourceValueSilverPerGold")
                            : System.Math.Max(0, count - held) * ((long?)Tables.Find("ItemInfo", "ItemInfos", "Kind", kind)?["Value6"] ?? 0);
                    }
                    // The client's code for too little gold.
                    if (gold > user.Gold)
                        result = -50;
                }
                if (result != 0)
                {
                    fbb.Finish(GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.CreateGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(fbb, result, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold).Value);
                }
                else
                {
                    foreach (JObject need in UpgradeNeeds(row))
                    {
                        int kind = (int)need["Key"], count = (int)need["Value"];
                        if (kind == 1) user.Food = System.Math.Max(0, user.Food - count);
                        else if (kind == 2) user.Iron = System.Math.Max(0, user.Iron - count);
                        else if (kind == 3) user.Oil = System.Math.Max(0, user.Oil - count);
                        else if (kind == 4) user.Silver = System.Math.Max(0, user.Silver - count);
                        else if (kind > 0 && user.Items.ContainsKey(kind)) user.Items[kind] = System.Math.Max(0, user.Items[kind] - count);
                    }
                    user.Gold -= gold;
                    long now = Now(), time = req.Immediately ? 0 : (long)((double?)row["UpgradeTime"] ?? 0), work = ++user.LastWorkIdx;
                    fbb.Finish(GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.CreateGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(fbb, 0, carrier.CarrierID, work, req.CommandType, req.CarrierKind, 1,
                        req.CarrierLevel, (short)carrier.Position, user.Food, user.Iron, user.Oil, user.Silver, user.Gold, now, now + time).Value);
                    carrier.Upgrade = new System.Threading.Timer(_ => CarrierUpgraded(user, carrier, row, work), null, time * 1000, System.Threading.Timeout.Infinite);
                }
                // Sent under the lock, so that the upgrade's end (at once for Immediately), which takes it, follows the answer.
                Send(user, ePACKET_ID.GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK, fbb);
            }
        }

        static IEnumerable<JObject> UpgradeNeeds(JObject row)
        {
            for (int i = 1; i <= 5; ++i)
                if (row["UpgradeItem" + i] is JObject need && (int)need["Value"] > 0)
                    yield return need;
        }

        static int UpgradeLack(GameUser user, JObject row)
        {
            foreach (JObject need in UpgradeNeeds(row))
            {
                int kind = (int)need["Key"], count = (int)need["Value"], held;
                user.Items.TryGetValue(kind, out held);
                long have = kind == 1 ? user.Food : kind == 2 ? user.Iron : kind == 3 ? user.Oil : kind == 4 ? user.Silver : held;
                if (have < count)
                    return kind == 1 ? (int)eRESULT.NOT_ENOUGH_FOOD : kind == 2 ? (int)eRESULT.NOT_ENOUGH_IRON : kind == 3 ? (int)eRESULT.NOT_ENOUGH_OIL
                        : kind == 4 ? (int)eRESULT.NOT_ENOUGH_SILVER : (int)eRESULT.NOT_ENOUGH_MATERIAL;
            }
            return 0;
        }

        static void CarrierUpgraded(GameUser user, GameUser.Carrier carrier, JObject row, long work)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(64), nfy = new FlatBufferBuilder(256), done = new FlatBufferBuilder(64);
            lock (user)
            {
                // The work's end (its menu's speed-up goes), as the buildings' works end.
                done.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(done, work, carrier.CarrierID, (sbyte)GameDefine.eCOMMAND_TYPE.CARRIER_UPGRADE, (int)row["Kind"],
                    CurLevel: (short)(int)row["Level"], Gold_Cur: user.Gold, CarrierKind: (int)row["Kind"]).Value);
                carrier.Kind = (int)row["Kind"];
                carrier.Level = (int)row["Level"];
                carrier.Durability = carrier.MaxDurability = (int?)row["SpecDurability"] ?? 0;
                fbb.Finish(GS_WORK_CARRIER_COMPLETE_ACK.CreateGS_WORK_CARRIER_COMPLETE_ACK(fbb, work, carrier.CarrierID, carrier.Durability, carrier.Kind, carrier.Level).Value);
                nfy.Finish(GS_CARRIER_GET_NFY.CreateGS_CARRIER_GET_NFY(nfy, CarrierList(nfy, user, 0)).Value);
            }
            Send(user, ePACKET_ID.GS_WORK_CARRIER_COMPLETE_ACK, fbb);
            Send(user, ePACKET_ID.GS_CARRIER_GET_NFY, nfy);
            Send(user, ePACKET_ID.GS_WORK_COMPLETE_NFY, done);
        }

        /// <summary>
        /// A carrier's repair, at once: it costs the CarrierMake row of its group times its
        /// CarrierInfo row's RepairingFeesRate (in 1/10000) times the share of durability lost, as
        /// the repair screen reckons it; the carrier is whole again.
        /// </summary>
        void GS_CARRIER_REPAIR_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CARRIER_REPAIR_REQ.GetRootAsGS_CARRIER_REPAIR_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Carrier carrier = user.Carriers.Find(c => c.CarrierID == req.CarrierID);
                JObject info = carrier == null ? null : Tables.Find("CarrierInfo", "CarrierInfos", "Kind", carrier.Kind);
                JObject make = carrier == null ? null : Tables.Find("CarrierMake", "CarrierMakes", "Group", carrier.Group);
                int result = info == null || make == null || carrier.Durability >= carrier.MaxDurability ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
                long[] cost = new long[4];
                if (result == 0)
                {
                    double ratio = ((double?)info["RepairingFeesRate"] ?? 0) / 10000.0 * (1.0 - (double)carrier.Durability / carrier.MaxDurability);
                    string[] names = { "BuildFood", "BuildIron", "BuildOil", "BuildSilver" };
                    for (int i = 0; i < 4; ++i)
                        cost[i] = (long)(Cost(make, names[i]) * ratio);
                    result = user.Food < cost[0] ? (int)eRESULT.NOT_ENOUGH_FOOD : user.Iron < cost[1] ? (int)eRESULT.NOT_ENOUGH_IRON
                        : user.Oil < cost[2] ? (int)eRESULT.NOT_ENOUGH_OIL : user.Silver < cost[3] ? (int)eRESULT.NOT_ENOUGH_SILVER : 0;
                }
                if (result == 0)
                {
                    user.Food -= cost[0]; user.Iron -= cost[1]; user.Oil -= cost[2]; user.Silver -= cost[3];
                    carrier.Durability = carrier.MaxDurability;
                }
                fbb.Finish(GS_CARRIER_REPAIR_ACK.CreateGS_CARRIER_REPAIR_ACK(fbb, result, user.Uid, req.CarrierID, carrier?.Durability ?? 0, carrier?.MaxDurability ?? 0,
                    user.Food, user.Iron, user.Oil, user.Silver).Value);
            }
            Send(user, ePACKET_ID.GS_CARRIER_REPAIR_ACK, fbb);
        }

        /// <summary>
        /// The leading carrier changed (CarrierChangeDlg sends 0 for it, 10000 for the others): the
        /// player's carriers take the positions sent, and the game gets the carrier list again.
        /// </summary>
        void GS_CARRIER_POSINDEX_UPDATE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CARRIER_POSINDEX_UPDATE_REQ.GetRootAsGS_CARRIER_POSINDEX_UPDATE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(16), nfy = new FlatBufferBuilder(256);
            lock (user)
            {
                for (int i = 0; i < req.CarrierPositionLength; ++i)
                {
                    var position = req.GetCarrierPosition(i);
                    GameUser.Carrier carrier = user.Carriers.Find(c => c.CarrierID == position.CarrierID);
                    if (carrier != null)
                        carrier.Position = position.CarrierPos;
                }
                nfy.Finish(GS_CARRIER_GET_NFY.CreateGS_CARRIER_GET_NFY(nfy, CarrierList(nfy, user, req.EffectType)).Value);
            }
            fbb.Finish(GS_CARRIER_POSINDEX_UPDATE_ACK.CreateGS_CARRIER_POSINDEX_UPDATE_ACK(fbb, 0).Value);
            Send(user, ePACKET_ID.GS_CARRIER_POSINDEX_UPDATE_ACK, fbb);
            Send(user, ePACKET_ID.GS_CARRIER_GET_NFY, nfy);
        }

        void GS_SQUADRON_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
                fbb.Finish(SquadronList(fbb, user).Value);
            Send(user, ePACKET_ID.GS_SQUADRON_GET_ACK, fbb);
        }

        // The squadron slots the hangar (position 0) or the bunker (the cave position) lacks, made
        // empty; the answer carries the whole list as GS_SQUADRON_GET_ACK does.
        void GS_SQUADRON_SLOT_CREATE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_SQUADRON_SLOT_CREATE_REQ req = PROTOCOL.FLATBUFFERS.GS_SQUADRON_SLOT_CREATE_REQ.GetRootAsGS_SQUADRON_SLOT_CREATE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                for (int i = 0; i < req.MakeSquadronCount; ++i)
                    user.Squadrons.Add(new GameUser.Squadron { SquadronID = ++user.LastSquadronID, Position = (short)req.SquadronPosition });
                Offset<GS_SQUADRON_GET_ACK> list = SquadronList(fbb, user);
                fbb.Finish(GS_SQUADRON_SLOT_CREATE_ACK.CreateGS_SQUADRON_SLOT_CREATE_ACK(fbb, 0, list, req.SquadronPosition).Value);
            }
            Send(user, ePACKET_ID.GS_SQUADRON_SLOT_CREATE_ACK, fbb);
        }

        static Offset<GS_SQUADRON_GET_ACK> SquadronList(FlatBufferBuilder fbb, GameUser user)
        {
            short cave = (short)ConstValue("CaveShipPositionindex");
            List<Offset<SQUADRON>> hangar = new List<Offset<SQUADRON>>(), bunker = new List<Offset<SQUADRON>>();
            foreach (GameUser.Squadron s in user.Squadrons)
                (s.Position == cave ? bunker : hangar).Add(SquadronData(fbb, s));
            VectorOffset main = GS_SQUADRON_GET_ACK.CreateSquadronsVector(fbb, hangar.ToArray());
            VectorOffset cavern = GS_SQUADRON_GET_ACK.CreateBunkerSquadronsVector(fbb, bunker.ToArray());
            return GS_SQUADRON_GET_ACK.CreateGS_SQUADRON_GET_ACK(fbb, main, cavern);
        }

        /// <summary>
        /// A squadron made in the air factory: the fighter's AircraftInfo row (its first level) says
        /// what it costs and how long it takes; it fills an empty hangar slot, which is kept for it
        /// until the work ends (CompleteSquadronBuilds).
        /// </summary>
        void GS_COMMAND_SQUADRON_TYPE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_COMMAND_SQUADRON_TYPE_REQ.GetRootAsGS_COMMAND_SQUADRON_TYPE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                JObject row = Tables.Find("AircraftInfo", "AircraftInfos", "Kind", req.Kind);
                GameUser.Building factory = user.Buildings.Find(b => b.PosIndex == req.PosIndex && b.Kind == GameDefine.KIND_BUILD_AIRFACTORY);
                GameUser.Squadron slot = user.Squadrons.Find(s => s.Position == 0 && s.AircraftKind == 0 && !user.SquadronBuilds.Exists(b => b.Slot == s));
                int result = row == null || factory == null ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : slot == null ? (int)eRESULT.FAIL_NOT_UNIT_SLOT_EMPTY : LackOf(user, row);
                if (result != 0)
                {
                    fbb.Finish(GS_COMMAND_SQUADRON_TYPE_ACK.CreateGS_COMMAND_SQUADRON_TYPE_ACK(fbb, result, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold).Value);
                }
                else
                {
                    user.Food -= Cost(row, "BuildFood");
                    user.Iron -= Cost(row, "BuildIron");
                    user.Oil -= Cost(row, "BuildOil");
                    user.Silver -= Cost(row, "BuildSilver");
                    long now = Now();
                    GameUser.SquadronBuild build = new GameUser.SquadronBuild
                    {
                        WorkIdx = ++user.LastWorkIdx, FactoryIdx = factory.Idx, Slot = slot, Kind = req.Kind, CompleteTime = now + Cost(row, "BuildTime"),
                    };
                    user.SquadronBuilds.Add(build);
                    fbb.Finish(GS_COMMAND_SQUADRON_TYPE_ACK.CreateGS_COMMAND_SQUADRON_TYPE_ACK(fbb, 0, factory.Idx, build.WorkIdx, (sbyte)GameDefine.eCOMMAND_TYPE.SQUADRON_TYPE,
                        req.Kind, 1, factory.Level, factory.PosIndex, user.Food, user.Iron, user.Oil, user.Silver, user.Gold, now, build.CompleteTime, Value1: slot.SquadronID).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_ACK, fbb);
        }

        /// <summary>
        /// Ends each production whose time has passed (asked with the other works, Buildings): the
        /// slot holds the squadron, four aircraft at level 1, at the first free place of the hangar
        /// from 1 (a guess: no caller shows how the server numbers them), and the game hears of it.
        /// </summary>
        static List<FlatBufferBuilder> CompleteSquadronBuilds(GameUser user)
        {
            List<FlatBufferBuilder> notices = new List<FlatBufferBuilder>();
            foreach (GameUser.SquadronBuild build in user.SquadronBuilds.FindAll(b => b.CompleteTime <= Now()))
            {
                user.SquadronBuilds.Remove(build);
                GameUser.Squadron s = build.Slot;
                short position = 1;
                while (user.Squadrons.Exists(o => o.Position == position))
                    ++position;
                s.Position = position;
                s.AircraftKind = build.Kind;
                s.Level = 1;
                s.AircraftCount = 4;
                s.HPRate = ConstValue("SquadronHpMaxRate");
                FlatBufferBuilder fbb = new FlatBufferBuilder(128);
                Offset<SQUADRON> data = SquadronData(fbb, s);
                fbb.Finish(GS_WORK_STARPORT_COMPLETE_NFY.CreateGS_WORK_STARPORT_COMPLETE_NFY(fbb, 0, build.WorkIdx, data).Value);
                notices.Add(fbb);
            }
            return notices;
        }

        static JObject AircraftRow(int kind, int level)
        {
            foreach (JObject row in Tables.Rows("AircraftInfo", "AircraftInfos"))
                if ((int)row["Kind"] == kind && (int)row["Level"] == level)
                    return row;
            return null;
        }

        static Offset<SQUADRON> SquadronData(FlatBufferBuilder fbb, GameUser.Squadron s)
        {
            return SQUADRON.CreateSQUADRON(fbb, s.SquadronID, 0, s.Position, s.Level, s.AircraftKind, s.AircraftCount, s.HPRate,
                TerritoryDefPos: s.TerritoryDefPos, CarrierDefPos: s.CarrierDefPos);
        }

        /// <summary>
        /// The hangar's squadrons of a repair (GS_UNIT_REPAIR_REQ's squadron list; its ships are the
        /// Ships stand-in's): a squadron in the port short of HP or aircraft whose repair lasts no
        /// longer than ConstInfo's RepairFreeTime (the squadron's time: 70 + (1.2 + share lost) ^
        /// (8.94 + 0.36 AircraftRepairNum of its first level) seconds) is repaired at once, for its
        /// AircraftInfo row's build costs times RepairingFeesRate (in 1/1000) times the share of HP
        /// lost, as the squadron reckons it; cost adds them. Longer repairs (a work) are left.
        /// </summary>
        static List<GameUser.Squadron> SquadronsToRepair(GameUser user, PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ req, long[] cost)
        {
            int max = ConstValue("SquadronHpMaxRate");
            string[] names = { "BuildFood", "BuildIron", "BuildOil", "BuildSilver" };
            List<GameUser.Squadron> squadrons = new List<GameUser.Squadron>();
            for (int i = 0; i < req.SquadronRepairListLength; ++i)
            {
                GameUser.Squadron s = user.Squadrons.Find(o => o.SquadronID == req.GetSquadronRepairList(i).UnitID);
                JObject row = s == null ? null : AircraftRow(s.AircraftKind, s.Level);
                if (row == null || s.Position <= 0 || max <= 0 || (s.HPRate >= max && s.AircraftCount >= 4))
                    continue;
                double lost = 1.0 - (double)s.HPRate / max;
                double seconds = System.Math.Floor(70 + System.Math.Pow(1.2f + (float)lost, 8.94f + 0.36f * Cost(AircraftRow(s.AircraftKind, 1) ?? row, "AircraftRepairNum")));
                if (seconds > ConstValue("RepairFreeTime"))
                    continue;
                for (int r = 0; r < 4; ++r)
                    cost[r] += (long)System.Math.Ceiling(Cost(row, names[r]) * Cost(row, "RepairingFeesRate") * 0.001 * lost);
                squadrons.Add(s);
            }
            return squadrons;
        }

        /// <summary>The squadron after its repair: full HP and four aircraft, as the request asks.</summary>
        static Offset<UNIT_REPAIR_INFO> SquadronRepaired(FlatBufferBuilder fbb, GameUser.Squadron s)
        {
            s.HPRate = ConstValue("SquadronHpMaxRate");
            s.AircraftCount = 4;
            return UNIT_REPAIR_INFO.CreateUNIT_REPAIR_INFO(fbb, s.SquadronID, (int)GameDefine.eREPAIR_UNIT_TYPE.SQUADRON, RepairValue: s.HPRate, RepairCount: s.AircraftCount);
        }

        /// <summary>
        /// A hangar squadron sold: it gives back its AircraftInfo row's build costs at 30 % plus the
        /// hangar's BuildingInfo Value1 (in 1/10000), as the sale screen reckons them; its slot is
        /// empty again. The game adds the answer's resources to what it holds.
        /// </summary>
        void GS_SQUADRON_SELL_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_SQUADRON_SELL_REQ.GetRootAsGS_SQUADRON_SELL_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Squadron s = user.Squadrons.Find(o => o.SquadronID == req.SquadronID);
                GameUser.Building hangar = user.Buildings.Find(b => b.PosIndex == req.BuildPosIndex && b.Kind == GameDefine.KIND_BUILD_HANGAR);
                JObject row = s == null ? null : AircraftRow(s.AircraftKind, s.Level);
                JObject site = hangar == null ? null : BuildingRow(hangar.Kind, hangar.Level);
                if (row == null || site == null || s.Position <= 0)
                {
                    fbb.Finish(GS_SQUADRON_SELL_ACK.CreateGS_SQUADRON_SELL_ACK(fbb, (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID).Value);
                }
                else
                {
                    int rate = (int)(30 + Cost(site, "Value1") / 10000f * 100f);
                    long food = Cost(row, "BuildFood") * rate / 100, iron = Cost(row, "BuildIron") * rate / 100;
                    long oil = Cost(row, "BuildOil") * rate / 100, silver = Cost(row, "BuildSilver") * rate / 100;
                    user.Food += food; user.Iron += iron; user.Oil += oil; user.Silver += silver;
                    s.AircraftKind = s.AircraftCount = s.HPRate = 0;
                    s.Level = s.Position = 0;
                    s.TerritoryDefPos = s.CarrierDefPos = 0;
                    fbb.Finish(GS_SQUADRON_SELL_ACK.CreateGS_SQUADRON_SELL_ACK(fbb, 0, SquadronData(fbb, s), food, iron, oil, silver).Value);
                }
            }
            Send(user, ePACKET_ID.GS_SQUADRON_SELL_ACK, fbb);
        }

        /// <summary>
        /// A hangar squadron's upgrade to the next level, at once: it takes the blueprints that the
        /// next level's AircraftInfo row asks (UpgradeItemKind, UpgradeItemCount), as the upgrade
        /// screen checks them; the answer tells what the player holds.
        /// </summary>
        void GS_SQUADRON_UPGRADE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_SQUADRON_UPGRADE_REQ.GetRootAsGS_SQUADRON_UPGRADE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Squadron s = user.Squadrons.Find(o => o.SquadronID == req.SquadronID);
                JObject row = s == null || req.SquadronLevel != s.Level + 1 ? null
                    : AircraftRow(s.AircraftKind, req.SquadronLevel);
                int item = (int?)row?["UpgradeItemKind"] ?? 0, need = (int?)row?["UpgradeItemCount"] ?? 0, held;
                user.Items.TryGetValue(item, out held);
                int result = row == null || s.Position <= 0 ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : held < need ? (int)eRESULT.NOT_ENOUGH_MATERIAL : 0;
                if (result == 0)
                {
                    s.Level = req.SquadronLevel;
                    if (item > 0)
                        user.Items[item] = held -= need;
                }
                fbb.Finish(GS_SQUADRON_UPGRADE_ACK.CreateGS_SQUADRON_UPGRADE_ACK(fbb, result, result == 0 ? SquadronData(fbb, s) : default(Offset<SQUADRON>),
                    user.Food, user.Iron, user.Oil, user.Silver, item, held).Value);
            }
            Send(user, ePACKET_ID.GS_SQUADRON_UPGRADE_ACK, fbb);
        }

        /// <summary>
        /// The air defence set on the airport apron (type 1, the port's) or the carrier's (type 2):
        /// the squadrons of the "before" list leave their places, those of the "after" list take
        /// theirs (1-3); the answer tells both lists back as kept.
        /// </summary>
        void GS_SQUADRON_DEFENSE_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_SQUADRON_DEFENSE_SET_REQ.GetRootAsGS_SQUADRON_DEFENSE_SET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                bool valid = req.DefenseType == 1 || req.DefenseType == 2;
                for (int i = 0; i < req.AfterSquadronDefenseInfosLength; ++i)
                {
                    var info = req.GetAfterSquadronDefenseInfos(i);
                    GameUser.Squadron s = user.Squadrons.Find(o => o.SquadronID == info.SquadronID);
                    valid &= s != null && s.AircraftKind > 0 && info.Index >= 1 && info.Index <= 3;
                }
                if (!valid)
                {
                    fbb.Finish(GS_SQUADRON_DEFENSE_SET_ACK.CreateGS_SQUADRON_DEFENSE_SET_ACK(fbb, (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID, req.DefenseType).Value);
                }
                else
                {
                    Offset<SQUADRON_DEFENSE_INFO>[] before = new Offset<SQUADRON_DEFENSE_INFO>[req.BeforeSquadronDefenseInfosLength];
                    Offset<SQUADRON_DEFENSE_INFO>[] after = new Offset<SQUADRON_DEFENSE_INFO>[req.AfterSquadronDefenseInfosLength];
                    for (int i = 0; i < before.Length + after.Length; ++i)
                    {
                        var info = i < before.Length ? req.GetBeforeSquadronDefenseInfos(i) : req.GetAfterSquadronDefenseInfos(i - before.Length);
                        byte place = i < before.Length ? (byte)0 : info.Index;
                        GameUser.Squadron s = user.Squadrons.Find(o => o.SquadronID == info.SquadronID);
                        if (s != null && req.DefenseType == 1)
                            s.TerritoryDefPos = place;
                        else if (s != null)
                            s.CarrierDefPos = place;
                        Offset<SQUADRON_DEFENSE_INFO> kept = SQUADRON_DEFENSE_INFO.CreateSQUADRON_DEFENSE_INFO(fbb, info.SquadronID, place);
                        if (i < before.Length) before[i] = kept; else after[i - before.Length] = kept;
                    }
                    VectorOffset left = GS_SQUADRON_DEFENSE_SET_ACK.CreateBeforeSquadronDefenseInfosVector(fbb, before);
                    VectorOffset taken = GS_SQUADRON_DEFENSE_SET_ACK.CreateAfterSquadronDefenseInfosVector(fbb, after);
                    fbb.Finish(GS_SQUADRON_DEFENSE_SET_ACK.CreateGS_SQUADRON_DEFENSE_SET_ACK(fbb, 0, req.DefenseType, left, taken).Value);
                }
            }
            Send(user, ePACKET_ID.GS_SQUADRON_DEFENSE_SET_ACK, fbb);
        }

        void GS_CARRIER_HOSPITAL_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_CARRIER_HOSPITAL_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_CARRIER_HOSPITAL_GET_REQ.GetRootAsGS_CARRIER_HOSPITAL_GET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            // No carrier's hospital holds wounded yet: the job heals none so far.
            fbb.Finish(GS_CARRIER_HOSPITAL_GET_ACK.CreateGS_CARRIER_HOSPITAL_GET_ACK(fbb, (int)req.CARRIERID).Value);
            Send(user, ePACKET_ID.GS_CARRIER_HOSPITAL_GET_ACK, fbb);
        }
    }
}
