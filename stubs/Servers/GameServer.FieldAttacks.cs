// Stand-in for the game server's attacks on the sea field. The monsters' lairs stand near
// each player's isle, one of each MonsterHouseInfo row, each holding its row's MonsterCreateCount
// monsters of the MonsterInfo rows of its levels (where a lair stands is a guess: the real server
// spawns them). A fleet sent against a monster sails there, fights, and sails home: each way takes
// the distance in cells over the slowest ship's SpecSpeed (ShipInfo) per minute, at least a second;
// the report comes as a battle mail (BATTLE, with a system title: no battle title tells a monster's
// fight) holding the monster's drops, and the ships stand at their docks again. A fleet sent to
// support a guild mate's isle sails there the same way, stays, and sails home when called back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using DEFINE;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        public sealed class MonsterHouse
        {
            public short X;
            public short Y;
            public short Level;
            public long WithdrawTime;
            /// <summary>The monsters in the lair by index: their MonsterInfo kind.</summary>
            public readonly SortedDictionary<int, int> Monsters = new SortedDictionary<int, int>();
        }

        /// <summary>The lairs near the player's isle, made when the field first shows them.</summary>
        public List<MonsterHouse> MonsterHouses;

        /// <summary>A fleet out on the field: its order, its ships, where it sails and when it gets there.</summary>
        public sealed class Fleet
        {
            public long GroupIdx;
            public long[] ShipIDs;
            public long[] SquadronIDs = new long[0];
            public byte CommandType;
            public byte MoveType;
            public short StartX, StartY, EndX, EndY;
            public long StartTime, ArriveTime;
            public long Value1;
            public byte AutoRepair;
            /// <summary>Sailing home (the order done).</summary>
            public bool Returning;
            /// <summary>What it brings home from a fight (food, iron, oil, silver: GameServer.Battle's FightAtIsle).</summary>
            public long[] Loot = new long[4];
            public System.Threading.Timer Timer;
        }

        public readonly List<Fleet> Fleets = new List<Fleet>();
        public long LastFleetIdx;
    }

    public sealed partial class GameServer
    {
        /// <summary>
        /// The lairs near the player's isle: the MonsterHouseInfo rows in order, each 3 cells further
        /// right of the isle's cell, 4 cells below it (a guess: the real server spawns them).
        /// </summary>
        static List<GameUser.MonsterHouse> MonsterHouses(GameUser user)
        {
            lock (user)
            {
                if (user.MonsterHouses != null)
                    return user.MonsterHouses;
                user.MonsterHouses = new List<GameUser.MonsterHouse>();
                int index = 0;
                foreach (JObject row in Tables.Rows("MonsterHouseInfo", "MonsterHouseInfos"))
                {
                    GameUser.MonsterHouse house = new GameUser.MonsterHouse
                    {
                        X = (short)(user.CellX + 3 * user.MonsterHouses.Count),
                        Y = (short)(user.CellY + 4),
                        Level = (short)(int)row["MonsterHouseLevel"],
                        WithdrawTime = Now() + (long)row["MonsterHouseTime"],
                    };
                    JObject[] kinds = Tables.Rows("MonsterInfo", "MonsterInfos").Cast<JObject>()
                        .Where(m => (int)m["Level"] >= (int)row["MonsterLevelMin"] && (int)m["Level"] <= (int)row["MonsterLevelMax"]).ToArray();
                    for (int i = 0; i < (int)row["MonsterCreateCount"] && kinds.Length > 0; ++i)
                        house.Monsters.Add(++index, (int)kinds[i % kinds.Length]["Kind"]);
                    user.MonsterHouses.Add(house);
                }
                return user.MonsterHouses;
            }
        }

        /// <summary>The lairs of the players on the window's blocks, as the field window lists them.</summary>
        VectorOffset MonsterHouseVector(FlatBufferBuilder fbb, GameUser user, int blockX, int blockY, out short count)
        {
            Offset<FIELD_MONSTER_HOUSE>[] houses = Users.Where(u => u.ServerID == user.ServerID).SelectMany(MonsterHouses)
                .Where(h => InWindow(h.X, h.Y, blockX, blockY))
                .Select(h => FIELD_MONSTER_HOUSE.CreateFIELD_MONSTER_HOUSE(fbb, 0, h.Level, h.X, h.Y, h.WithdrawTime)).ToArray();
            count = (short)houses.Length;
            return GS_FIELD_WINDOW_INFO_ACK.CreateMonsterVector(fbb, houses);
        }

        static GameUser.MonsterHouse FindMonsterHouse(IEnumerable<GameUser> users, short x, short y)
        {
            return users.SelectMany(MonsterHouses).FirstOrDefault(h => h.X == x && h.Y == y);
        }

        /// <summary>The lair at the cell: its level, time left and monsters (MonsterInfo_Dlg lists them).</summary>
        void GS_MONSTER_HOUSE_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_MONSTER_HOUSE_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_MONSTER_HOUSE_INFO_REQ.GetRootAsGS_MONSTER_HOUSE_INFO_REQ(body);
            GameUser.MonsterHouse house = FindMonsterHouse(Users, req.PosX, req.PosY);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            if (house == null)
            {
                fbb.Finish(GS_MONSTER_HOUSE_INFO_ACK.CreateGS_MONSTER_HOUSE_INFO_ACK(fbb, default(VectorOffset), 0, req.PosX, req.PosY, (int)eRESULT.SAILING_CANNOT_SELECT_MONSTER).Value);
            }
            else
            {
                Offset<FIELD_MONSTER>[] monsters;
                lock (house)
                    monsters = house.Monsters.Select(m => FIELD_MONSTER.CreateFIELD_MONSTER(fbb, 0, house.X, house.Y, m.Value, Index: m.Key)).ToArray();
                VectorOffset vector = GS_MONSTER_HOUSE_INFO_ACK.CreateMonsterVector(fbb, monsters);
                fbb.Finish(GS_MONSTER_HOUSE_INFO_ACK.CreateGS_MONSTER_HOUSE_INFO_ACK(fbb, vector, house.Level, house.X, house.Y, 0, house.WithdrawTime).Value);
            }
            Send(user, ePACKET_ID.GS_MONSTER_HOUSE_INFO_ACK, fbb);
        }

        /// <summary>
        /// The seconds a fleet of those ships sails from one cell to another: the distance in cells
        /// over the slowest ship's SpecSpeed (ShipInfo, cells a minute), at least a second.
        /// </summary>
        static long SailSeconds(GameUser user, IEnumerable<long> shipIDs, int fromX, int fromY, int toX, int toY, IEnumerable<long> squadronIDs = null)
        {
            int speed = shipIDs.Select(id => user.Ships.Find(s => s.ShipID == id)).Where(s => s != null)
                .Select(s => (int?)Tables.Find("ShipInfo", "ShipInfos", "Kind", s.Kind)?["SpecSpeed"] ?? 0)
                .Concat((squadronIDs ?? new long[0]).Select(id => user.Squadrons.Find(q => q.SquadronID == id)).Where(q => q != null)
                    .Select(q => (int?)Tables.Rows("AircraftInfo", "AircraftInfos").FirstOrDefault(a => (int)a["Kind"] == q.AircraftKind && (int)a["Level"] == q.Level)?["SpecSpeed"] ?? 0))
                .DefaultIfEmpty(0).Min();
            double distance = Math.Sqrt((toX - fromX) * (toX - fromX) + (toY - fromY) * (toY - fromY));
            return Math.Max(1, (long)Math.Ceiling(distance * 60 / Math.Max(1, speed)));
        }

        /// <summary>The sailing time the organisation screen shows for the ships and squadrons chosen.</summary>
        void GS_GET_ORGANIZATION_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GET_ORGANIZATION_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_GET_ORGANIZATION_INFO_REQ.GetRootAsGS_GET_ORGANIZATION_INFO_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDXLength).Select(req.GetShipIDX).ToArray();
            long[] squadrons = Enumerable.Range(0, req.SquadronIDXLength).Select(req.GetSquadronIDX).Where(id => id > 0).ToArray();
            long seconds;
            lock (user)
                seconds = ships.Length + squadrons.Length == 0 ? 0 : SailSeconds(user, ships, req.StartX, req.StartY, req.TargetX, req.TargetY, squadrons);
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_GET_ORGANIZATION_INFO_ACK.CreateGS_GET_ORGANIZATION_INFO_ACK(fbb, 0, seconds, req.AttackMode).Value);
            Send(user, ePACKET_ID.GS_GET_ORGANIZATION_INFO_ACK, fbb);
        }

        /// <summary>
        /// A fleet sails against a monster of a lair: the ships must be the player's and at their
        /// docks, the monster in the lair. It arrives, fights, and sails home.
        /// </summary>
        void GS_FIELD_COMMAND_BATTLEMONSTER_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_BATTLEMONSTER_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_BATTLEMONSTER_REQ.GetRootAsGS_FIELD_COMMAND_BATTLEMONSTER_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDXLength).Select(req.GetShipIDX).ToArray();
            GameUser.MonsterHouse house = FindMonsterHouse(Users, req.EndX, req.EndY);
            GameUser.Fleet fleet = null;
            int result;
            lock (user)
            {
                result = house == null || !house.Monsters.ContainsKey((int)req.Value1) ? (int)eRESULT.SAILING_CANNOT_SELECT_MONSTER
                    : ships.Length == 0 || ships.Any(id => !user.Ships.Exists(s => s.ShipID == id) || user.Fleets.Exists(f => f.ShipIDs.Contains(id))) ? (int)eRESULT.SAILING_ALREADY_MONSTER
                    : 0;
                if (result == 0)
                {
                    long now = Now();
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx,
                        ShipIDs = ships,
                        CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.BATTLE_MONSTER,
                        MoveType = req.MoveType,
                        StartX = req.StartX, StartY = req.StartY, EndX = req.EndX, EndY = req.EndY,
                        StartTime = now,
                        ArriveTime = now + SailSeconds(user, ships, req.StartX, req.StartY, req.EndX, req.EndY),
                        Value1 = req.Value1,
                        AutoRepair = req.AutoRepair,
                    };
                    user.Fleets.Add(fleet);
                }
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<GS_FIELD_COMMAND_ACK> data = default(Offset<GS_FIELD_COMMAND_ACK>);
            if (fleet != null)
            {
                Offset<VECTOR2>[] paths = Enumerable.Range(0, req.PathsLength).Select(i => VECTOR2.CreateVECTOR2(fbb, req.GetPaths(i).XPos, req.GetPaths(i).YPos)).ToArray();
                data = FieldCommandAck(fbb, user, fleet, paths);
            }
            fbb.Finish(GS_FIELD_COMMAND_BATTLEMONSTER_ACK.CreateGS_FIELD_COMMAND_BATTLEMONSTER_ACK(fbb, result, req.MoveType, data).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_BATTLEMONSTER_ACK, fbb);
            if (fleet != null)
                fleet.Timer = new System.Threading.Timer(_ => FleetArrives(user, fleet, house), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// A fleet sails against another lord's isle (the isle's "Attack", AttackOrganizationDlg_Isle;
        /// its "Air strike", AttackOrganizationDlg_Strike, sends squadrons alone): the isle must be a
        /// lord's not of the player's guild, the ships and squadrons the player's and at home, one at
        /// least. It reaches the isle, fights there (GameServer.Battle's FightAtIsle) and comes home with
        /// what it took.
        /// </summary>
        void GS_FIELD_COMMAND_BATTLEUSER_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_BATTLEUSER_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_BATTLEUSER_REQ.GetRootAsGS_FIELD_COMMAND_BATTLEUSER_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDXLength).Select(req.GetShipIDX).ToArray();
            long[] squadrons = Enumerable.Range(0, req.SquadronIDXLength).Select(req.GetSquadronIDX).Where(id => id > 0).ToArray();
            GameUser target = Users.FirstOrDefault(u => u != user && u.ServerID == user.ServerID && u.CellX == req.EndX && u.CellY == req.EndY);
            GameUser.Fleet fleet = null;
            int result;
            lock (user)
            {
                result = target == null || (user.GuildID != 0 && target.GuildID == user.GuildID) ? (int)eRESULT.SAILING_WRONG_TARGET
                    : ships.Length + squadrons.Length == 0 || ships.Any(id => !user.Ships.Exists(s => s.ShipID == id) || user.Fleets.Exists(f => f.ShipIDs.Contains(id)))
                        || squadrons.Any(id => !user.Squadrons.Exists(q => q.SquadronID == id && q.AircraftKind > 0) || user.Fleets.Exists(f => f.SquadronIDs.Contains(id))) ? (int)eRESULT.SAILING_ALREADY_MONSTER
                    : 0;
                if (result == 0)
                {
                    long now = Now();
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx,
                        ShipIDs = ships,
                        SquadronIDs = squadrons,
                        CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.BATTLE_USER,
                        MoveType = req.MoveType,
                        StartX = req.StartX, StartY = req.StartY, EndX = req.EndX, EndY = req.EndY,
                        StartTime = now,
                        ArriveTime = now + SailSeconds(user, ships, req.StartX, req.StartY, req.EndX, req.EndY, squadrons),
                        Value1 = target.Uid,
                        AutoRepair = req.AutoRepair,
                    };
                    user.Fleets.Add(fleet);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<GS_FIELD_COMMAND_ACK> data = default(Offset<GS_FIELD_COMMAND_ACK>);
            if (fleet != null)
                data = FieldCommandAck(fbb, user, fleet, Enumerable.Range(0, req.PathsLength).Select(i => VECTOR2.CreateVECTOR2(fbb, req.GetPaths(i).XPos, req.GetPaths(i).YPos)).ToArray());
            fbb.Finish(GS_FIELD_COMMAND_BATTLEUSER_ACK.CreateGS_FIELD_COMMAND_BATTLEUSER_ACK(fbb, result, req.MoveType, data).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_BATTLEUSER_ACK, fbb);
            if (fleet != null)
                fleet.Timer = new System.Threading.Timer(_ =>
                {
                    fleet.Loot = FightAtIsle(user, target, fleet.GroupIdx, fleet.ShipIDs, fleet.SquadronIDs);
                    lock (user)
                        SailHome(user, fleet);
                    SendFleets(user);
                    fleet.Timer = new System.Threading.Timer(__ =>
                    {
                        LootHome(user, fleet.Loot);
                        FleetHome(user, fleet);
                    }, null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
                }, null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>The fleet's order as the field command's answer gives it.</summary>
        static Offset<GS_FIELD_COMMAND_ACK> FieldCommandAck(FlatBufferBuilder fbb, GameUser user, GameUser.Fleet fleet, Offset<VECTOR2>[] paths)
        {
            VectorOffset pathVector = GS_FIELD_COMMAND_ACK.CreatePathsVector(fbb, paths);
            VectorOffset shipVector = GS_FIELD_COMMAND_ACK.CreateShipIDXVector(fbb, fleet.ShipIDs);
            VectorOffset squadronVector = GS_FIELD_COMMAND_ACK.CreateSquadronIDXVector(fbb, fleet.SquadronIDs);
            return GS_FIELD_COMMAND_ACK.CreateGS_FIELD_COMMAND_ACK(fbb, 0, fleet.CommandType, fleet.MoveType, shipVector, fleet.GroupIdx, squadronVector,
                Start_X: fleet.StartX, Start_Y: fleet.StartY, End_X: fleet.EndX, End_Y: fleet.EndY, StartTime: fleet.StartTime, Arrive_Time: fleet.ArriveTime,
                Value1: fleet.Value1, UserID: user.Uid, PathsOffset: pathVector, AutoRepair: fleet.AutoRepair);
        }

        /// <summary>The player's fleets out on the field, as the client keeps them (the whole list; each with its 5 ship and 7 squadron slots, as the client reads them).</summary>
        static void SendFleets(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<FIELD_WORK>[] works;
            lock (user)
                works = user.Fleets.Select(f => FIELD_WORK.CreateFIELD_WORK(fbb, user.Uid, default(VectorOffset), f.GroupIdx, f.CommandType, f.MoveType,
                    FIELD_WORK.CreateShipIDXVector(fbb, f.ShipIDs.Concat(new long[5]).Take(Math.Max(5, f.ShipIDs.Length)).ToArray()), FIELD_WORK.CreateSquadronIDVector(fbb, f.SquadronIDs.Concat(new long[7]).Take(Math.Max(7, f.SquadronIDs.Length)).ToArray()),
                    default(VectorOffset), f.StartX, f.StartY, f.EndX, f.EndY,
                    f.StartTime, f.ArriveTime, f.Value1, AutoRepair: f.AutoRepair)).ToArray();
            VectorOffset vector = GS_WORK_FIELD_USER_GET_NFY.CreateFieldWorkInfoVector(fbb, works);
            fbb.Finish(GS_WORK_FIELD_USER_GET_NFY.CreateGS_WORK_FIELD_USER_GET_NFY(fbb, vector, works.Length).Value);
            Send(user, ePACKET_ID.GS_WORK_FIELD_USER_GET_NFY, fbb);
        }

        /// <summary>
        /// The fleet reaches the lair and fights its monster (the fight is the battle job's): the
        /// report comes as a battle mail, and the fleet sails home as long as it came.
        /// </summary>
        void FleetArrives(GameUser user, GameUser.Fleet fleet, GameUser.MonsterHouse house)
        {
            int kind;
            lock (house)
                house.Monsters.TryGetValue((int)fleet.Value1, out kind);
            DeliverMonsterReport(user, kind, house.X, house.Y);
            MonsterAttacked(user, kind);
            lock (user)
                SailHome(user, fleet);
            SendFleets(user);
            fleet.Timer = new System.Threading.Timer(_ => FleetHome(user, fleet), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// The report of a fight against the monster of that MonsterInfo kind at the cell, as a battle
        /// mail that holds the items its row's DropItemKind names, one of each (the count is a guess),
        /// to be taken, and as a hunting note that tells them.
        /// </summary>
        public GameUser.Mail DeliverMonsterReport(GameUser user, int kind, short x, short y)
        {
            JObject monster = Tables.Find("MonsterInfo", "MonsterInfos", "Kind", kind);
            GameUser.Mail mail = new GameUser.Mail
            {
                MailType = (short)GameDefine.eMAIL_TYPE.BATTLE,
                Category = (byte)GameDefine.eMAIL_CATEGORY.BATTLE,
                Title = Newtonsoft.Json.JsonConvert.SerializeObject(new { TitleKey = "UI_MAIL_MONSTER_BATTLE_TITLE", LordNameKey = (string)monster?["Name"] ?? string.Empty }),
            };
            foreach (JToken drop in (JArray)monster?["DropItemKind"] ?? new JArray())
                mail.Items.Add(new[] { REWARD_TYPE_ITEM, (int)drop, 1 });
            DeliverHuntingNote(user, kind, x, y, mail.Items);
            return DeliverMail(user, mail);
        }

        /// <summary>Whether the fleet stands at a guild member's isle in its support (sailed there, not called back).</summary>
        static bool Supporting(GameUser.Fleet fleet, int x, int y)
        {
            return fleet.MoveType == (byte)GameDefine.eFIELD_MOVE_GOTO.GOTO_FLEET_SUPPORT && !fleet.Returning && fleet.EndX == x && fleet.EndY == y && fleet.ArriveTime <= Now();
        }

        /// <summary>
        /// The fleets supporting a place (an isle's "Support fleet" and "Reinforce", FleetSupportDlg):
        /// each player's fleet standing there in its support, with its lord and ships, under the isle's
        /// guild's tag; the group is the isle's lord's (RallyID: his uid, a guess). The most lords
        /// that may support it is ConstInfo's GuildFortressFleetSupportMax (the one fleet support
        /// bound the client's tables hold: a guess for an isle).
        /// </summary>
        void GS_FLEET_SUPPORT_TROOP_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_REQ.GetRootAsGS_FLEET_SUPPORT_TROOP_GET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<TROOP_USER>> troops = new List<Offset<TROOP_USER>>();
            foreach (GameUser lord in Users)
            {
                lock (lord)
                {
                    foreach (GameUser.Fleet fleet in lord.Fleets.Where(f => Supporting(f, req.CellX, req.CellY)))
                    {
                        Offset<SHIP>[] ships = fleet.ShipIDs.Select(id => lord.Ships.Find(s => s.ShipID == id)).Where(s => s != null)
                            .Select(s => SHIP.CreateSHIP(fbb, s.ShipID, s.Kind, s.Durability, fleet.GroupIdx, ShipPositionIndex: s.PositionIndex)).ToArray();
                        VectorOffset shipVector = TROOP_USER.CreateShipVector(fbb, ships);
                        VectorOffset name = TROOP_USER.CreateUserNameVector(fbb, TKString.StringBytes(lord.NickName));
                        troops.Add(TROOP_USER.CreateTROOP_USER(fbb, CellX: lord.CellX, CellY: lord.CellY, ShipOffset: shipVector, UserNameOffset: name, Level: lord.Level, UserID: lord.Uid));
                    }
                }
            }
            GameUser owner = Users.FirstOrDefault(u => u.ServerID == user.ServerID && u.CellX == req.CellX && u.CellY == req.CellY);
            GameGuild guild = owner == null ? null : FindGuild(owner.GuildID);
            VectorOffset tag = GS_FLEET_SUPPORT_TROOP_GET_ACK.CreateGuildNickNameVector(fbb, TKString.StringBytes(guild == null ? string.Empty : guild.Tag));
            VectorOffset troopVector = GS_FLEET_SUPPORT_TROOP_GET_ACK.CreateTroopVector(fbb, troops.ToArray());
            fbb.Finish(GS_FLEET_SUPPORT_TROOP_GET_ACK.CreateGS_FLEET_SUPPORT_TROOP_GET_ACK(fbb, 0, troops.Count == 0 || owner == null ? 0 : owner.Uid,
                GuildNickNameOffset: tag, TroopOffset: troopVector, MaxUserCount: ConstValue("GuildFortressFleetSupportMax")).Value);
            Send(user, ePACKET_ID.GS_FLEET_SUPPORT_TROOP_GET_ACK, fbb);
        }

        /// <summary>
        /// A fleet sent to support a guild member's isle (FleetSupportDlg's send, the organisation's
        /// military support): the isle must be a guild member's, the ships the player's and at their
        /// docks, and none of his fleets there already. It sails there and stays until called back.
        /// </summary>
        void GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.GetRootAsGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDXLength).Select(req.GetShipIDX).ToArray();
            GameUser target = Users.FirstOrDefault(u => u != user && u.ServerID == user.ServerID && u.CellX == req.EndX && u.CellY == req.EndY);
            GameUser.Fleet fleet = null;
            int result;
            lock (user)
            {
                result = target == null || user.GuildID == 0 || target.GuildID != user.GuildID ? (int)eRESULT.GUILD_NO_GUILD
                    : user.Fleets.Exists(f => f.MoveType == req.MoveType && !f.Returning && f.EndX == req.EndX && f.EndY == req.EndY) ? (int)eRESULT.GUILD_RALLY_TROOP_ALREADY_REINFORCEMENT
                    : ships.Length == 0 || ships.Any(id => !user.Ships.Exists(s => s.ShipID == id) || user.Fleets.Exists(f => f.ShipIDs.Contains(id))) ? (int)eRESULT.SAILING_ALREADY_MONSTER
                    : 0;
                if (result == 0)
                {
                    long now = Now();
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx,
                        ShipIDs = ships,
                        CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.RALLY,
                        MoveType = req.MoveType,
                        StartX = req.StartX, StartY = req.StartY, EndX = req.EndX, EndY = req.EndY,
                        StartTime = now,
                        ArriveTime = now + SailSeconds(user, ships, req.StartX, req.StartY, req.EndX, req.EndY),
                        Value1 = user.Uid,
                        AutoRepair = req.AutoRepair,
                    };
                    user.Fleets.Add(fleet);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            VectorOffset shipVector = GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.CreateShipIDXVector(fbb, fleet == null ? new long[0] : ships);
            fbb.Finish(GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.CreateGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(fbb, result, req.MoveType, shipVector, fleet == null ? 0 : fleet.GroupIdx,
                Start_X: req.StartX, Start_Y: req.StartY, End_X: req.EndX, End_Y: req.EndY, StartTime: fleet == null ? 0 : fleet.StartTime, Arrive_Time: fleet == null ? 0 : fleet.ArriveTime,
                Value1: user.Uid, UserID: user.Uid).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK, fbb);
            if (fleet != null)
                SendFleets(user);
        }

        /// <summary>
        /// The isle's "Return fleet": the player's fleet supporting the isle sails home as long as it
        /// came (GS_FLEET_SUPPORT_WITHDRAW_ACK answers it, as for the supporters' list's withdrawal).
        /// </summary>
        void GS_FLEET_SUPPORT_WITHDRAW2_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW2_REQ req = PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW2_REQ.GetRootAsGS_FLEET_SUPPORT_WITHDRAW2_REQ(body);
            Withdraw(user, user, f => f.GroupIdx == req.ShipGroupIDX && Supporting(f, req.PosX, req.PosY));
        }

        /// <summary>
        /// The supporters' list's withdrawal (a supporter's detail, WatchtowerDetail3Dlg): the lord's
        /// fleet supporting the isle of the group (RallyID: the isle lord's uid) sails home; the
        /// lord himself or the isle's lord may send it.
        /// </summary>
        void GS_FLEET_SUPPORT_WITHDRAW_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_REQ req = PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_REQ.GetRootAsGS_FLEET_SUPPORT_WITHDRAW_REQ(body);
            GameUser lord = Users.FirstOrDefault(u => u.Uid == req.UID);
            GameUser isle = Users.FirstOrDefault(u => u.Uid == req.RallyID);
            if (lord != null && isle != null && (user == lord || user == isle))
                Withdraw(user, lord, f => Supporting(f, isle.CellX, isle.CellY), req.RallyID);
            else
                Withdraw(user, user, f => false, req.RallyID);
        }

        /// <summary>The lord's support fleet that which picks turns home; the asker hears of it, the lord's game of his fleets.</summary>
        void Withdraw(GameUser user, GameUser lord, Func<GameUser.Fleet, bool> which, long rallyID = 0)
        {
            GameUser.Fleet fleet;
            lock (lord)
            {
                fleet = lord.Fleets.Find(f => which(f));
                if (fleet != null)
                    SailHome(lord, fleet);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_FLEET_SUPPORT_WITHDRAW_ACK.CreateGS_FLEET_SUPPORT_WITHDRAW_ACK(fbb, fleet == null ? (int)eRESULT.GUILD_RALLY_TROOP_IS_NOT_PARTICIPATED : 0, fleet == null ? 0 : fleet.GroupIdx, rallyID).Value);
            Send(user, ePACKET_ID.GS_FLEET_SUPPORT_WITHDRAW_ACK, fbb);
            if (fleet == null)
                return;
            SendFleets(lord);
            fleet.Timer?.Dispose();
            fleet.Timer = new System.Threading.Timer(_ => FleetHome(lord, fleet), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>A guild's rally: its leader, the trade city it sails against, when it sails, and each lord's fleet in it (the leader's first).</summary>
        public sealed class Rally
        {
            public long RallyID;
            public GameUser Leader;
            public int CityKind;
            public short TargetX, TargetY;
            public long StartTime, CompleteTime;
            public readonly List<(GameUser Lord, GameUser.Fleet Fleet)> Troops = new List<(GameUser, GameUser.Fleet)>();
        }

        public readonly List<Rally> Rallies = new List<Rally>();
        long lastRallyID;

        /// <summary>The trade cities whose war is on (a rally sails against the first: the request names no city, only its port's cell).</summary>
        readonly List<int> citiesAtWar = new List<int>();

        /// <summary>
        /// A city war opens at the trade city: the guilds may rally against it (the client's city
        /// state eTRADECITY_OCCUPATION_ING, as the war's notice gives it). The stand-in runs no war
        /// calendar of its own: this is where one would start it.
        /// </summary>
        public void OpenCityWar(int cityKind)
        {
            lock (citiesAtWar)
                if (!citiesAtWar.Contains(cityKind))
                    citiesAtWar.Add(cityKind);
            AnnounceCityState(cityKind, GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_ING);
        }

        /// <summary>The city's war is over: no guild holds it, it trades again (state NONE, as GS_TRADECITY_GET_REQ answers).</summary>
        public void EndCityWar(int cityKind)
        {
            lock (citiesAtWar)
                citiesAtWar.Remove(cityKind);
            AnnounceCityState(cityKind, GameDefine.eTRADECITY_OCCUPATION.NONE);
        }

        void AnnounceCityState(int cityKind, GameDefine.eTRADECITY_OCCUPATION state)
        {
            foreach (GameUser user in Users.ToArray())
            {
                FlatBufferBuilder fbb = new FlatBufferBuilder(32);
                fbb.Finish(GS_TRADECITY_OCCUPATION_ALARM_ACK.CreateGS_TRADECITY_OCCUPATION_ALARM_ACK(fbb, cityKind, (int)state).Value);
                Send(user, ePACKET_ID.GS_TRADECITY_OCCUPATION_ALARM_ACK, fbb);
            }
        }

        static bool ShipsFree(GameUser user, long[] ships)
        {
            return ships.Length > 0 && ships.All(id => user.Ships.Exists(s => s.ShipID == id) && !user.Fleets.Exists(f => f.ShipIDs.Contains(id)));
        }

        /// <summary>
        /// A rally against a trade city (AssembleTimeDlg's time, the organisation's rally): the
        /// leader must be in a guild, his ships free. His fleet waits at his isle, the rally's spot,
        /// for the minutes chosen; the guild's lords may join it until then.
        /// </summary>
        void GS_FIELD_COMMAND_RALLY_RECRUIT_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_RECRUIT_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_RECRUIT_REQ.GetRootAsGS_FIELD_COMMAND_RALLY_RECRUIT_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDXLength).Select(req.GetShipIDX).ToArray();
            Rally rally = null;
            GameUser.Fleet fleet = null;
            int result;
            lock (user)
            {
                result = user.GuildID == 0 ? (int)eRESULT.GUILD_NO_GUILD : citiesAtWar.Count == 0 ? (int)eRESULT.SAILING_WRONG_TARGET : !ShipsFree(user, ships) ? (int)eRESULT.SAILING_ALREADY_MONSTER : 0;
                if (result == 0)
                {
                    long now = Now();
                    rally = new Rally { RallyID = Interlocked.Increment(ref lastRallyID), Leader = user, CityKind = citiesAtWar.FirstOrDefault(),
                        TargetX = req.EndX, TargetY = req.EndY, StartTime = now, CompleteTime = now + req.WaitTime };
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx, ShipIDs = ships,
                        CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.RALLY, MoveType = (byte)GameDefine.eFIELD_MOVE_GOTO.RALLY_SPOT,
                        StartX = user.CellX, StartY = user.CellY, EndX = user.CellX, EndY = user.CellY,
                        StartTime = now, ArriveTime = rally.CompleteTime, Value1 = rally.RallyID, AutoRepair = req.AutoRepair,
                    };
                    user.Fleets.Add(fleet);
                    rally.Troops.Add((user, fleet));
                    lock (Rallies)
                        Rallies.Add(rally);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<GS_FIELD_COMMAND_ACK> data = fleet == null ? default(Offset<GS_FIELD_COMMAND_ACK>) : FieldCommandAck(fbb, user, fleet, new Offset<VECTOR2>[0]);
            fbb.Finish(GS_FIELD_COMMAND_RALLY_RECRUIT_ACK.CreateGS_FIELD_COMMAND_RALLY_RECRUIT_ACK(fbb, result, data).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_RALLY_RECRUIT_ACK, fbb);
            if (fleet != null)
                SendFleets(user);
        }

        /// <summary>
        /// A guild member's fleet joins a rally (the rally's Join, AttackOrganizationDlg_Rally): the
        /// rally still gathering, of his guild, he not in it, his ships free. His fleet sails to the
        /// leader's isle and waits there; the lords of the rally are told the list anew.
        /// </summary>
        void GS_FIELD_COMMAND_RALLY_JOIN_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_JOIN_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_JOIN_REQ.GetRootAsGS_FIELD_COMMAND_RALLY_JOIN_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDXLength).Select(req.GetShipIDX).ToArray();
            Rally rally;
            lock (Rallies)
                rally = Rallies.Find(r => r.RallyID == req.Value1);
            GameUser.Fleet fleet = null;
            int result;
            lock (user)
            {
                result = rally == null || rally.CompleteTime <= Now() ? (int)eRESULT.GUILD_RALLY_TROOP_IS_NOT_PARTICIPATED
                    : user.GuildID == 0 || user.GuildID != rally.Leader.GuildID ? (int)eRESULT.GUILD_NO_GUILD
                    : rally.Troops.Exists(t => t.Lord == user) ? (int)eRESULT.GUILD_RALLY_TROOP_ALREADY_REINFORCEMENT
                    : !ShipsFree(user, ships) ? (int)eRESULT.SAILING_ALREADY_MONSTER : 0;
                if (result == 0)
                {
                    long now = Now();
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx, ShipIDs = ships,
                        CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.RALLY, MoveType = req.MoveType,
                        StartX = req.StartX, StartY = req.StartY, EndX = rally.Leader.CellX, EndY = rally.Leader.CellY,
                        StartTime = now, ArriveTime = now + SailSeconds(user, ships, req.StartX, req.StartY, rally.Leader.CellX, rally.Leader.CellY),
                        Value1 = rally.RallyID, AutoRepair = req.AutoRepair,
                    };
                    user.Fleets.Add(fleet);
                    lock (Rallies)
                        rally.Troops.Add((user, fleet));
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<GS_FIELD_COMMAND_ACK> data = fleet == null ? default(Offset<GS_FIELD_COMMAND_ACK>)
                : FieldCommandAck(fbb, user, fleet, Enumerable.Range(0, req.PathsLength).Select(i => VECTOR2.CreateVECTOR2(fbb, req.GetPaths(i).XPos, req.GetPaths(i).YPos)).ToArray());
            fbb.Finish(GS_FIELD_COMMAND_RALLY_JOIN_ACK.CreateGS_FIELD_COMMAND_RALLY_JOIN_ACK(fbb, result, req.MoveType, data).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_RALLY_JOIN_ACK, fbb);
            if (fleet == null)
                return;
            SendFleets(user);
            foreach (var troop in rally.Troops.ToArray())
                Send(troop.Lord, ePACKET_ID.GS_RALLY_TROOP_GET_ACK, RallyTroops(rally));
        }

        /// <summary>The rally's list: its target city, when it sails, and each lord's fleet with his ships (the leader first); up to GuildRallyMaxUser more may join (none set: 4, a guess).</summary>
        FlatBufferBuilder RallyTroops(Rally rally)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            List<Offset<TROOP_USER>> troops = new List<Offset<TROOP_USER>>();
            foreach (var troop in rally.Troops.ToArray())
            {
                GameUser lord = troop.Lord;
                Offset<SHIP>[] ships;
                lock (lord)
                    ships = troop.Fleet.ShipIDs.Select(id => lord.Ships.Find(s => s.ShipID == id)).Where(s => s != null)
                        .Select(s => SHIP.CreateSHIP(fbb, s.ShipID, s.Kind, s.Durability, troop.Fleet.GroupIdx, ShipPositionIndex: s.PositionIndex)).ToArray();
                VectorOffset shipVector = TROOP_USER.CreateShipVector(fbb, ships);
                VectorOffset name = TROOP_USER.CreateUserNameVector(fbb, TKString.StringBytes(lord.NickName));
                troops.Add(TROOP_USER.CreateTROOP_USER(fbb, CellX: lord.CellX, CellY: lord.CellY, ShipOffset: shipVector, UserNameOffset: name, Level: lord.Level, UserID: lord.Uid, Leader: lord == rally.Leader));
            }
            GameGuild guild = FindGuild(rally.Leader.GuildID);
            VectorOffset tag = GS_RALLY_TROOP_GET_ACK.CreateGuildNickNameVector(fbb, TKString.StringBytes(guild == null ? string.Empty : guild.Tag));
            VectorOffset troopVector = GS_RALLY_TROOP_GET_ACK.CreateTroopVector(fbb, troops.ToArray());
            int limit = (int)ConstValue("GuildRallyMaxUser");
            fbb.Finish(GS_RALLY_TROOP_GET_ACK.CreateGS_RALLY_TROOP_GET_ACK(fbb, (int)rally.RallyID, rally.Leader.CellX, rally.Leader.CellY, rally.TargetX, rally.TargetY,
                GuildNickNameOffset: tag, StartTime: rally.StartTime, CompleteTime: rally.CompleteTime, TargetType: (sbyte)GameDefine.eBattleUserType.TRADE_CITY,
                TroopOffset: troopVector, LimitUserCount: limit > 0 ? limit : 4, TargetKind: rally.CityKind, Joinable: rally.CompleteTime > Now() && rally.Troops.Count < (limit > 0 ? limit : 4) + 1).Value);
            return fbb;
        }

        /// <summary>The rally's list (AssembleDetailDlg_new).</summary>
        void GS_RALLY_TROOP_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_RALLY_TROOP_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_RALLY_TROOP_GET_REQ.GetRootAsGS_RALLY_TROOP_GET_REQ(body);
            Rally rally;
            lock (Rallies)
                rally = Rallies.Find(r => r.RallyID == req.RallyID);
            if (rally != null)
                Send(user, ePACKET_ID.GS_RALLY_TROOP_GET_ACK, RallyTroops(rally));
        }

        /// <summary>
        /// The leader speeds the rally up (the rally's Speed up) with the item named (its ItemInfo
        /// row's Value1: the seconds it takes off, negative): one of his taken, the rally sails so
        /// much sooner (not before now). No such rally of his, or no item: ASSEMBLE_NOT_FOUND, the one
        /// refusal the game reads (the speed-up failed).
        /// </summary>
        void GS_WORK_ASSEMBLE_ACCELERATION_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_REQ req = PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_REQ.GetRootAsGS_WORK_ASSEMBLE_ACCELERATION_REQ(body);
            Rally rally;
            lock (Rallies)
                rally = Rallies.Find(r => r.RallyID == req.RallyID && r.Leader == user);
            JObject item = Tables.Find("ItemInfo", "ItemInfos", "Kind", req.ItemKind);
            int held;
            short result;
            long seconds = -(long?)item?["Value1"] ?? 0;
            lock (user)
            {
                user.Items.TryGetValue(req.ItemKind, out held);
                result = rally == null || held <= 0 || seconds <= 0 ? (short)ePACKET_RESULT.ASSEMBLE_NOT_FOUND : (short)ePACKET_RESULT.GAME_SUCCESS;
                if (result == (short)ePACKET_RESULT.GAME_SUCCESS)
                {
                    user.Items[req.ItemKind] = held - 1;
                    rally.CompleteTime = Math.Max(Now(), rally.CompleteTime - seconds);
                    foreach (var troop in rally.Troops)
                        if (troop.Fleet.MoveType == (byte)GameDefine.eFIELD_MOVE_GOTO.RALLY_SPOT)
                            troop.Fleet.ArriveTime = rally.CompleteTime;
                }
            }
            foreach (GameUser lord in rally == null || result != (short)ePACKET_RESULT.GAME_SUCCESS ? new[] { user } : rally.Troops.Select(t => t.Lord).Distinct().ToArray())
            {
                FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                fbb.Finish(GS_WORK_ASSEMBLE_ACCELERATION_ACK.CreateGS_WORK_ASSEMBLE_ACCELERATION_ACK(fbb, result, req.RallyID, rally == null ? 0 : rally.Troops.Find(t => t.Lord == lord).Fleet?.GroupIdx ?? 0,
                    req.ItemKind, result == 0 ? 1 : 0, user.Gold, lord.Uid, user.Uid, rally == null ? 0 : rally.StartTime, rally == null ? 0 : rally.CompleteTime, (int)seconds).Value);
                Send(lord, ePACKET_ID.GS_WORK_ASSEMBLE_ACCELERATION_ACK, fbb);
            }
        }

        /// <summary>The leader disbands the rally: every fleet in it turns home (the leader's, at home, is home at once).</summary>
        void GS_RALLY_CANCEL_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_RALLY_CANCEL_REQ req = PROTOCOL.FLATBUFFERS.GS_RALLY_CANCEL_REQ.GetRootAsGS_RALLY_CANCEL_REQ(body);
            Rally rally;
            lock (Rallies)
            {
                rally = Rallies.Find(r => r.RallyID == req.RallyID && r.Leader == user);
                if (rally != null)
                    Rallies.Remove(rally);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_RALLY_CANCEL_ACK.CreateGS_RALLY_CANCEL_ACK(fbb, rally == null ? (int)eRESULT.GUILD_RALLY_TROOP_IS_NOT_PARTICIPATED : 0, req.RallyID).Value);
            Send(user, ePACKET_ID.GS_RALLY_CANCEL_ACK, fbb);
            if (rally == null)
                return;
            foreach (var troop in rally.Troops)
            {
                GameUser lord = troop.Lord;
                GameUser.Fleet fleet = troop.Fleet;
                if (fleet.MoveType == (byte)GameDefine.eFIELD_MOVE_GOTO.RALLY_SPOT)
                {
                    FleetHome(lord, fleet);
                    continue;
                }
                lock (lord)
                {
                    if (fleet.ArriveTime > Now())
                        fleet.ArriveTime = Now() + (Now() - fleet.StartTime);
                    SailHome(lord, fleet);
                }
                SendFleets(lord);
                fleet.Timer?.Dispose();
                fleet.Timer = new System.Threading.Timer(_ => FleetHome(lord, fleet), null, Math.Max(1, fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
            }
        }

        /// <summary>The fleet turns home from where it stands (or from its goal, when it had not reached it: a guess), as long as its way out took.</summary>
        static void SailHome(GameUser user, GameUser.Fleet fleet)
        {
            long now = Now();
            fleet.Returning = true;
            fleet.CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.RETURN_TO_BASE;
            fleet.StartX = fleet.EndX; fleet.StartY = fleet.EndY;
            fleet.EndX = user.CellX; fleet.EndY = user.CellY;
            fleet.ArriveTime = now + (fleet.ArriveTime - fleet.StartTime);
            fleet.StartTime = now;
        }

        /// <summary>The fleet is home: its ships stand at their docks again, free for the next order.</summary>
        static void FleetHome(GameUser user, GameUser.Fleet fleet)
        {
            lock (user)
                user.Fleets.Remove(fleet);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_WORK_FIELD_COMPLETE_NFY.CreateGS_WORK_FIELD_COMPLETE_NFY(fbb, (byte)GameDefine.eCOMMAND_TYPE.COMMAND_WAR, (byte)MoveCommand.eMOVE.STRUCT,
                0, fleet.GroupIdx, AutoRepair: fleet.AutoRepair).Value);
            Send(user, ePACKET_ID.GS_WORK_FIELD_COMPLETE_NFY, fbb);
            SendFleets(user);
        }
    }
}
