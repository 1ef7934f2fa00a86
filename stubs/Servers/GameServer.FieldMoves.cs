// The game server stand-in's sea field: where each territory's isle stands, the field window that
// the client asks for around its camera (the isles and resource fields on it), a fleet gathering a
// resource field, the search for a monster, the player's bookmarks' deletion, and a supply box called
// onto the isle.
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>
        /// The isle's cell on the field: the stand-in lays the territories out on a grid of 8 cells by
        /// their uid, inside the shipped field (a guess: the real server picks a free spot).
        /// </summary>
        public short CellX { get { return movedX ?? (short)(16 + Uid % 12 * 8); } }

        public short CellY { get { return movedY ?? (short)(16 + Uid / 12 % 12 * 8); } }

        /// <summary>Where the isle stands since it moved (GS_FIELD_MOVE_ISLE_REQ), or null where it was laid out.</summary>
        short? movedX, movedY;

        public void MoveIsle(short? x, short? y)
        {
            movedX = x;
            movedY = y;
        }

        public sealed class ResourceField
        {
            public short X;
            public short Y;
            /// <summary>Its ResourceFleetInfo kind.</summary>
            public int Kind;
            public long Remain;
        }

        /// <summary>The resource fields near the player's isle, made when the field first shows them.</summary>
        public List<ResourceField> ResourceFields;

        /// <summary>The called supply boxes on the isle by slot (the client's five): item kind and count, null where none waits.</summary>
        public int[][] DropBoxes = new int[5][];
        /// <summary>The boxes called on the UTC day that ends at DropBoxDay, and when the next may be called (UTC seconds).</summary>
        public int DropBoxCount;
        public long DropBoxDay, DropBoxWaitTime;
    }

    public sealed partial class GameServer
    {
        /// <summary>The cells of a block of the shipped field map (Main/FieldMaps/fieldmap.txt: 128 cells, 8 blocks).</summary>
        public const int FIELD_BLOCK_CELLS = 16;

        /// <summary>Whether the cell is on the 3x3 blocks around the block asked for.</summary>
        static bool InWindow(int x, int y, int blockX, int blockY)
        {
            return System.Math.Abs(x / FIELD_BLOCK_CELLS - blockX) <= 1 && System.Math.Abs(y / FIELD_BLOCK_CELLS - blockY) <= 1;
        }

        /// <summary>The field around the block the client's camera stands on: the isles of the players of its server there, their monsters' lairs (GameServer.FieldAttacks), resource fields, and the guilds' buildings (GameServer.GuildFacilities).</summary>
        void GS_FIELD_WINDOW_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_REQ.GetRootAsGS_FIELD_WINDOW_INFO_REQ(body);
            List<GameUser> lords = Users.Concat(territories.Values.SelectMany(l => { lock (l) return l.ToList(); })).Distinct()
                .Where(u => u.ServerID == user.ServerID && InWindow(u.CellX, u.CellY, req.BlockX, req.BlockY)).ToList();

            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            Offset<FIELD_ISLE>[] isles = lords.Select(u => FIELD_ISLE.CreateFIELD_ISLE(fbb, FIELD_ISLE.CreateCharNameVector(fbb, TKString.StringBytes(u.NickName)),
                u.Uid, PosX: u.CellX, PosY: u.CellY, Level: u.CastleLevel, UserSN: u.Uid, LordLevel: u.Level)).ToArray();
            VectorOffset isleVector = GS_FIELD_WINDOW_INFO_ACK.CreateIsleVector(fbb, isles);
            short monsterCount;
            VectorOffset monsterVector = MonsterHouseVector(fbb, user, req.BlockX, req.BlockY, out monsterCount);
            Offset<FIELD_RESOURCE>[] fields = Users.Where(u => u.ServerID == user.ServerID).SelectMany(ResourceFields)
                .Where(f => InWindow(f.X, f.Y, req.BlockX, req.BlockY))
                .Select(f => FIELD_RESOURCE.CreateFIELD_RESOURCE(fbb, 0, f.X, f.Y, f.Kind, (int)f.Remain)).ToArray();
            VectorOffset resourceVector = GS_FIELD_WINDOW_INFO_ACK.CreateResourceVector(fbb, fields);
            GuildBuilding[] buildings;
            lock (GuildBuildings)
                buildings = GuildBuildings.Where(b => InWindow(b.X, b.Y, req.BlockX, req.BlockY)).ToArray();
            Offset<FIELD_GUILD>[] guildBuildings = buildings.Select(b => new { Building = b, Guild = FindGuild(b.GuildID) })
                .Where(b => b.Guild != null && b.Guild.Members.Any(m => m.ServerID == user.ServerID)).Select(b => FieldGuild(fbb, b.Building, b.Guild)).ToArray();
            VectorOffset guildVector = GS_FIELD_WINDOW_INFO_ACK.CreateGuildVector(fbb, guildBuildings);
            fbb.Finish(GS_FIELD_WINDOW_INFO_ACK.CreateGS_FIELD_WINDOW_INFO_ACK(fbb, Isle_Cnt: (short)isles.Length, Monster_Cnt: monsterCount, MonsterOffset: monsterVector,
                Resource_Cnt: (short)fields.Length, ResourceOffset: resourceVector, IsleOffset: isleVector, Guild_Cnt: (short)guildBuildings.Length, GuildOffset: guildVector,
                refresh: (sbyte)(req.Force ? 1 : 0)).Value);
            Send(user, ePACKET_ID.GS_FIELD_WINDOW_INFO_ACK, fbb);
        }

        /// <summary>What a resource field holds when it is made (a guess: no table gives it).</summary>
        public const long RESOURCE_FIELD_AMOUNT = 2000;

        /// <summary>
        /// The resource fields near the player's isle: the ResourceFleetInfo rows in order, each 3 cells
        /// further right of the isle's cell, 4 cells above it (a guess, as the lairs below it: the real
        /// server spawns them).
        /// </summary>
        static List<GameUser.ResourceField> ResourceFields(GameUser user)
        {
            lock (user)
                return user.ResourceFields ?? (user.ResourceFields = Tables.Rows("ResourceFleetInfo", "ResourceFleetInfos").Select((row, i) => new GameUser.ResourceField
                {
                    X = (short)(user.CellX + 3 * i), Y = (short)(user.CellY - 4), Kind = (int)row["Kind"], Remain = RESOURCE_FIELD_AMOUNT,
                }).ToList());
        }

        /// <summary>
        /// A fleet sails to gather a resource field: the ships must be the player's and at their docks.
        /// It arrives, loads what its ships hold (their ShipInfo SpecMaxloadge) of what the field has
        /// left, and sails home, where the load joins the player's resources.
        /// </summary>
        void GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ.GetRootAsGS_FIELD_COMMAND_RESOURCE_COLLECT_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDXLength).Select(req.GetShipIDX).Where(id => id != 0).ToArray();
            GameUser.ResourceField field = Users.Where(u => u.ServerID == user.ServerID).SelectMany(ResourceFields).FirstOrDefault(f => f.X == req.EndX && f.Y == req.EndY);
            GameUser.Fleet fleet = null;
            int result;
            lock (user)
            {
                result = field == null || field.Remain <= 0 ? (int)eRESULT.SAILING_WRONG_TARGET
                    : ships.Length == 0 || ships.Any(id => !user.Ships.Exists(s => s.ShipID == id) || user.Fleets.Exists(f => f.ShipIDs.Contains(id))) ? (int)eRESULT.SAILING_REQUEST_INVALID
                    : 0;
                if (result == 0)
                {
                    long now = Now();
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx,
                        ShipIDs = ships,
                        CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.RESOURCE_COLLECT,
                        MoveType = (byte)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_SEARCH_RESOURCE,
                        StartX = req.StartX, StartY = req.StartY, EndX = req.EndX, EndY = req.EndY,
                        StartTime = now,
                        ArriveTime = now + SailSeconds(user, ships, req.StartX, req.StartY, req.EndX, req.EndY),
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
            fbb.Finish(GS_FIELD_COMMAND_RESOURCE_COLLECT_ACK.CreateGS_FIELD_COMMAND_RESOURCE_COLLECT_ACK(fbb, result, fleet?.MoveType ?? 0, data).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_RESOURCE_COLLECT_ACK, fbb);
            if (fleet != null)
                fleet.Timer = new System.Threading.Timer(_ => FleetGathers(user, fleet, field), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>The fleet at the field loads what it holds of what is left and sails home as long as it came.</summary>
        static void FleetGathers(GameUser user, GameUser.Fleet fleet, GameUser.ResourceField field)
        {
            lock (user)
            {
                long load = fleet.ShipIDs.Select(id => user.Ships.Find(s => s.ShipID == id)).Where(s => s != null)
                    .Sum(s => (long?)Tables.Find("ShipInfo", "ShipInfos", "Kind", s.Kind)?["SpecMaxloadge"] ?? 0);
                lock (field)
                {
                    fleet.Value1 = Math.Min(load, field.Remain);
                    field.Remain -= fleet.Value1;
                }
                long now = Now();
                fleet.Returning = true;
                fleet.CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.RETURN_TO_BASE;
                fleet.StartX = fleet.EndX; fleet.StartY = fleet.EndY;
                fleet.EndX = user.CellX; fleet.EndY = user.CellY;
                fleet.ArriveTime = now + (fleet.ArriveTime - fleet.StartTime);
                fleet.StartTime = now;
            }
            SendFleets(user);
            fleet.Timer = new System.Threading.Timer(_ => FleetHomeWithLoad(user, fleet, field), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>The fleet is home: its load joins the player's resource of the field's ResourceType, and its ships are free.</summary>
        static void FleetHomeWithLoad(GameUser user, GameUser.Fleet fleet, GameUser.ResourceField field)
        {
            int type = (int?)Tables.Find("ResourceFleetInfo", "ResourceFleetInfos", "Kind", field.Kind)?["ResourceType"] ?? 0;
            long food, iron, oil, silver;
            lock (user)
            {
                user.Fleets.Remove(fleet);
                if (type == (int)GameDefine.eRESOURCE_TYPE.eFOOD) user.Food += fleet.Value1;
                else if (type == (int)GameDefine.eRESOURCE_TYPE.eIRON) user.Iron += fleet.Value1;
                else if (type == (int)GameDefine.eRESOURCE_TYPE.eOIL) user.Oil += fleet.Value1;
                else if (type == (int)GameDefine.eRESOURCE_TYPE.eSILVERMINE) user.Silver += fleet.Value1;
                food = user.Food; iron = user.Iron; oil = user.Oil; silver = user.Silver;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_WORK_FIELD_COMPLETE_NFY.CreateGS_WORK_FIELD_COMPLETE_NFY(fbb, (byte)GameDefine.eCOMMAND_TYPE.COMMAND_COLLECT, (byte)MoveCommand.eMOVE.COLLECT_CONFIRM,
                0, fleet.GroupIdx, default(VectorOffset), food, iron, oil, silver, AutoRepair: fleet.AutoRepair).Value);
            Send(user, ePACKET_ID.GS_WORK_FIELD_COMPLETE_NFY, fbb);
            SendFleets(user);
            DeliverPickingNote(user, field.Kind, field.X, field.Y, fleet.Value1);
        }

        /// <summary>The lord whose isle stands at the cell on the player's server, if any.</summary>
        GameUser LordAt(GameUser user, short x, short y)
        {
            return Users.FirstOrDefault(u => u.ServerID == user.ServerID && u.CellX == x && u.CellY == y);
        }

        /// <summary>The scouting screen's lord of an isle: his name, guild tag and portrait.</summary>
        void GS_FIELD_SCOUT_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_SCOUT_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_SCOUT_INFO_REQ.GetRootAsGS_FIELD_SCOUT_INFO_REQ(body);
            GameUser lord = LordAt(user, req.CellX, req.CellY);
            GameGuild guild = lord == null ? null : FindGuild(lord.GuildID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset name = GS_FIELD_SCOUT_INFO_ACK.CreateLordNameVector(fbb, TKString.StringBytes(lord?.NickName ?? string.Empty));
            VectorOffset tag = GS_FIELD_SCOUT_INFO_ACK.CreateGuildNickNameVector(fbb, TKString.StringBytes(guild?.Tag ?? string.Empty));
            fbb.Finish(GS_FIELD_SCOUT_INFO_ACK.CreateGS_FIELD_SCOUT_INFO_ACK(fbb, lord == null ? (int)eRESULT.SAILING_WRONG_TARGET : 0, req.CellX, req.CellY, name, tag).Value);
            Send(user, ePACKET_ID.GS_FIELD_SCOUT_INFO_ACK, fbb);
        }

        /// <summary>
        /// A scout sails to another lord's isle (FieldScoutDlg's scout): it takes no ships and sails
        /// ConstInfo's SpeedScout cells a minute (a guess: no caller reads it); at the isle the Mail
        /// job's scout report comes to the player, and the scout sails home as long as it came.
        /// </summary>
        void GS_FIELD_COMMAND_REONNAISSANCE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_REONNAISSANCE_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_REONNAISSANCE_REQ.GetRootAsGS_FIELD_COMMAND_REONNAISSANCE_REQ(body);
            GameUser target = LordAt(user, req.EndX, req.EndY);
            GameUser.Fleet fleet = null;
            if (target != null && target != user)
            {
                long now = Now();
                double distance = Math.Sqrt((req.EndX - req.StartX) * (req.EndX - req.StartX) + (req.EndY - req.StartY) * (req.EndY - req.StartY));
                lock (user)
                {
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx,
                        ShipIDs = new long[0],
                        CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.RECONNAISSANCE,
                        MoveType = (byte)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_SCOUT,
                        StartX = req.StartX, StartY = req.StartY, EndX = req.EndX, EndY = req.EndY,
                        StartTime = now,
                        ArriveTime = now + Math.Max(1, (long)Math.Ceiling(distance * 60 / Math.Max(1, ConstValue("SpeedScout")))),
                        Value1 = target.Uid,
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
            fbb.Finish(GS_FIELD_COMMAND_REONNAISSANCE_ACK.CreateGS_FIELD_COMMAND_REONNAISSANCE_ACK(fbb, fleet == null ? (int)eRESULT.SAILING_WRONG_TARGET : 0, fleet?.MoveType ?? 0, data).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_REONNAISSANCE_ACK, fbb);
            if (fleet != null)
                fleet.Timer = new System.Threading.Timer(_ => ScoutArrives(user, fleet, target), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>The scout at the isle: the report of the isle as it stands now, and the way home.</summary>
        void ScoutArrives(GameUser user, GameUser.Fleet fleet, GameUser target)
        {
            DeliverScoutReport(user, target);
            lock (user)
                SailHome(user, fleet);
            SendFleets(user);
            fleet.Timer = new System.Threading.Timer(_ => FleetHome(user, fleet), null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// The works' screen (StatusDlg) asks what each of the player's fleets sails to: the lord of
        /// an isle there (his name and level), else nothing named.
        /// </summary>
        void GS_STATUSDLG_SHIP_TARGET_NAME_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_STATUSDLG_SHIP_TARGET_NAME_REQ req = PROTOCOL.FLATBUFFERS.GS_STATUSDLG_SHIP_TARGET_NAME_REQ.GetRootAsGS_STATUSDLG_SHIP_TARGET_NAME_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            List<Offset<STATUSDLG_SHIP_TARGET_NAME>> targets = new List<Offset<STATUSDLG_SHIP_TARGET_NAME>>();
            for (int i = 0; i < req.ShipGroupIDXLength; ++i)
            {
                GameUser.Fleet fleet;
                lock (user)
                    fleet = user.Fleets.Find(f => f.GroupIdx == req.GetShipGroupIDX(i));
                if (fleet == null)
                    continue;
                GameUser lord = LordAt(user, fleet.EndX, fleet.EndY);
                VectorOffset name = STATUSDLG_SHIP_TARGET_NAME.CreateTargetStringVector(fbb, TKString.StringBytes(lord?.NickName ?? string.Empty));
                targets.Add(STATUSDLG_SHIP_TARGET_NAME.CreateSTATUSDLG_SHIP_TARGET_NAME(fbb, fleet.GroupIdx, lord?.Level ?? 0, name));
            }
            VectorOffset vector = GS_STATUSDLG_SHIP_TARGET_NAME_ACK.CreateTargetInfosVector(fbb, targets.ToArray());
            fbb.Finish(GS_STATUSDLG_SHIP_TARGET_NAME_ACK.CreateGS_STATUSDLG_SHIP_TARGET_NAME_ACK(fbb, 0, vector).Value);
            Send(user, ePACKET_ID.GS_STATUSDLG_SHIP_TARGET_NAME_ACK, fbb);
        }

        /// <summary>
        /// The isle moves: with a random teleport (an item whose ItemInfo Value1 is 4, as the
        /// inventory reads it) to a free cell of the stand-in's grid of isles picked at random (a
        /// guess: the real server picks the spot), else to the cell asked for. The item must be held;
        /// one is used. The lairs and resource fields made near the old cell stay there. The players
        /// of the server see the isle move on the field (GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY).
        /// </summary>
        void GS_FIELD_MOVE_ISLE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_REQ.GetRootAsGS_FIELD_MOVE_ISLE_REQ(body);
            Newtonsoft.Json.Linq.JObject item = Tables.Find("ItemInfo", "ItemInfos", "Kind", req.MoveItemKind);
            bool random = req.CellX == 0 && req.CellY == 0;
            short x = req.CellX, y = req.CellY, fromX = user.CellX, fromY = user.CellY;
            int result = 0, total = 0;
            lock (user)
            {
                int held;
                user.Items.TryGetValue(req.MoveItemKind, out held);
                if (item == null || held < 1 || random && (int?)item["Value1"] != 4)
                    result = (int)eRESULT.LACK_ITEM;
                else
                {
                    if (random)
                    {
                        List<int[]> free = Enumerable.Range(0, 12 * 12).Select(i => new[] { 16 + i % 12 * 8, 16 + i / 12 * 8 })
                            .Where(c => !Users.Concat(territories.Values.SelectMany(l => { lock (l) return l.ToList(); }))
                                .Any(u => u.ServerID == user.ServerID && u.CellX == c[0] && u.CellY == c[1])).ToList();
                        int[] cell = free[new Random().Next(free.Count)];
                        x = (short)cell[0]; y = (short)cell[1];
                    }
                    user.MoveIsle(x, y);
                    total = AddItem(user, req.MoveItemKind, -1);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_FIELD_MOVE_ISLE_ACK.CreateGS_FIELD_MOVE_ISLE_ACK(fbb, 0, x, y, result == 0 ? 1 : 0, result == 0 ? req.MoveItemKind : -1, (int)user.Gold, result).Value);
            Send(user, ePACKET_ID.GS_FIELD_MOVE_ISLE_ACK, fbb);
            if (result != 0)
                return;
            FlatBufferBuilder seen = new FlatBufferBuilder(128);
            Offset<FIELD_ISLE> isle = FIELD_ISLE.CreateFIELD_ISLE(seen, FIELD_ISLE.CreateCharNameVector(seen, TKString.StringBytes(user.NickName)), user.Uid, PosX: x, PosY: y,
                Level: user.CastleLevel, GuildFlagInfoOffset: GUILDFLAG.CreateGUILDFLAG(seen), UserSN: user.Uid, LordLevel: user.Level);
            seen.Finish(GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY.CreateGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(seen, isle, fromX, fromY).Value);
            foreach (GameUser other in Users.Where(u => u.ServerID == user.ServerID))
                Send(other, ePACKET_ID.GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY, seen);
        }

        /// <summary>The answer the client reads as "no monster found" (GS_MONSTER_FIND_ACK's handler: no eRESULT names it).</summary>
        const int MONSTER_FIND_NONE_FOUND = 6294;

        /// <summary>
        /// The sail time of each goal the warehouse's trade info asks for: from the start along the
        /// goal's path, at the pace SailSeconds gives; a fleet at sea sails with its ships, group 0 (the
        /// home fleet) with all the player's ships (a guess: no caller shows which ships the server counts).
        /// </summary>
        void GS_SHIPGROUP_SAIL_TIME_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_SAIL_TIME_REQ req = PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_SAIL_TIME_REQ.GetRootAsGS_SHIPGROUP_SAIL_TIME_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            Offset<GOAL_SAIL_TIME_INFO>[] goals = new Offset<GOAL_SAIL_TIME_INFO>[req.GoalInfoLength];
            lock (user)
            {
                GameUser.Fleet fleet = user.Fleets.Find(f => f.GroupIdx == req.ShipGroupID);
                long[] ships = fleet != null ? fleet.ShipIDs : user.Ships.Select(s => s.ShipID).ToArray();
                for (int i = 0; i < goals.Length; ++i)
                {
                    GOAL_SAIL_INFO goal = req.GetGoalInfo(i);
                    long seconds = 0;
                    int x = req.StartPositionX, y = req.StartPositionY;
                    for (int p = 0; p < goal.PathsLength; ++p)
                    {
                        FILED_COORDINATE to = goal.GetPaths(p);
                        seconds += SailSeconds(user, ships, x, y, to.CellX, to.CellY);
                        x = to.CellX;
                        y = to.CellY;
                    }
                    goals[i] = GOAL_SAIL_TIME_INFO.CreateGOAL_SAIL_TIME_INFO(fbb, goal.Index, goal.CityID, (int)seconds);
                }
            }
            fbb.Finish(GS_SHIPGROUP_SAIL_TIME_ACK.CreateGS_SHIPGROUP_SAIL_TIME_ACK(fbb, GS_SHIPGROUP_SAIL_TIME_ACK.CreateGoalSailTimeVector(fbb, goals), 0).Value);
            Send(user, ePACKET_ID.GS_SHIPGROUP_SAIL_TIME_ACK, fbb);
        }

        /// <summary>
        /// The search for a monster of that MonsterInfo level (the first kills' list): the lair of the
        /// player's server that holds one, nearest to the player's isle. The search is free (a guess:
        /// no table prices it), so the gold stays as it is.
        /// </summary>
        void GS_MONSTER_FIND_REQ(GameUser user, ByteBuffer body)
        {
            int level = PROTOCOL.FLATBUFFERS.GS_MONSTER_FIND_REQ.GetRootAsGS_MONSTER_FIND_REQ(body).Level;
            GameUser.MonsterHouse found = Users.Where(u => u.ServerID == user.ServerID).SelectMany(MonsterHouses)
                .Where(h => { lock (h) return h.Monsters.Values.Any(kind => (int?)Tables.Find("MonsterInfo", "MonsterInfos", "Kind", kind)?["Level"] == level); })
                .OrderBy(h => (h.X - user.CellX) * (h.X - user.CellX) + (h.Y - user.CellY) * (h.Y - user.CellY)).FirstOrDefault();
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_MONSTER_FIND_ACK.CreateGS_MONSTER_FIND_ACK(fbb, found?.X ?? 0, found?.Y ?? 0, GoldCur: (int)user.Gold,
                Result: found == null ? MONSTER_FIND_NONE_FOUND : 0).Value);
            Send(user, ePACKET_ID.GS_MONSTER_FIND_ACK, fbb);
        }

        /// <summary>
        /// A supply box is called onto the isle (the bottom-right menu's drop box button): the
        /// DropboxInfo row whose RewardLevel covers the headquarters' level gives, for the day's
        /// n-th call, its n-th Reward (item kind, count). It is refused while a called box still
        /// waits on the isle or before the wait after the last call (ConstInfo's
        /// DropboxDropTimeTerm seconds) is over, and once the row's rewards are all called today;
        /// the count starts again each UTC day. The box's slot is told (GS_EMPIRE_EVENT_NFY: the
        /// plane flies in and drops it), then the call is answered.
        /// </summary>
        void GS_CALLED_DROPBOX_DROP_REQ(GameUser user, ByteBuffer body)
        {
            long now = Now(), tomorrow = now - now % 86400 + 86400;
            int result, slot = -1, itemKind = 0;
            lock (user)
            {
                if (user.DropBoxDay != tomorrow)
                {
                    user.DropBoxDay = tomorrow;
                    user.DropBoxCount = 0;
                }
                JObject row = Tables.Rows("DropboxInfo", "DropboxInfos").Cast<JObject>()
                    .FirstOrDefault(r => (int)r["RewardLevel"]["Key"] <= user.CastleLevel && user.CastleLevel <= (int)r["RewardLevel"]["Value"]);
                JArray rewards = row == null ? new JArray() : (JArray)row["Reward"];
                slot = Array.FindIndex(user.DropBoxes, b => b == null);
                result = Array.Exists(user.DropBoxes, b => b != null) || now < user.DropBoxWaitTime ? (int)eRESULT.R_FAIL_DROPBOX_CALLED
                    : user.DropBoxCount >= rewards.Count ? (int)eRESULT.R_FAIL_DROPBOX_REWARD_OVER_COUNT
                    : 0;
                if (result == 0)
                {
                    JObject reward = (JObject)rewards[user.DropBoxCount];
                    itemKind = (int)reward["Key"];
                    user.DropBoxes[slot] = new[] { itemKind, (int)reward["Value"] };
                    user.DropBoxCount++;
                    user.DropBoxWaitTime = now + ConstValue("DropboxDropTimeTerm");
                }
            }
            if (result == 0)
            {
                FlatBufferBuilder nfy = new FlatBufferBuilder(64);
                nfy.Finish(GS_EMPIRE_EVENT_NFY.CreateGS_EMPIRE_EVENT_NFY(nfy, user.DropBoxCount, 0, itemKind, slot, user.DropBoxWaitTime).Value);
                Send(user, ePACKET_ID.GS_EMPIRE_EVENT_NFY, nfy);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_CALLED_DROPBOX_DROP_ACK.CreateGS_CALLED_DROPBOX_DROP_ACK(fbb, result, user.DropBoxWaitTime, user.DropBoxCount, tomorrow, itemKind).Value);
            Send(user, ePACKET_ID.GS_CALLED_DROPBOX_DROP_ACK, fbb);
        }

        /// <summary>The bookmark of that id leaves the player's bookmarks (GameServer.Mail keeps them).</summary>
        void GS_BOOKMARK_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            short id = PROTOCOL.FLATBUFFERS.GS_BOOKMARK_DELETE_REQ.GetRootAsGS_BOOKMARK_DELETE_REQ(body).BookmarkID;
            lock (user.Bookmarks)
                user.Bookmarks.RemoveAll(b => b.ID == id);
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_BOOKMARK_DELETE_ACK.CreateGS_BOOKMARK_DELETE_ACK(fbb, 0, id).Value);
            Send(user, ePACKET_ID.GS_BOOKMARK_DELETE_ACK, fbb);
        }
    }
}
