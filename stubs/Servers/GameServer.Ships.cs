// Stand-in for the game server's shipyard. What a ship costs and how long its build lasts come from the
// ShipInfo row of its kind, as the shipyard screen reads it (BuildFood, BuildIron, BuildOil,
// BuildSilver, BuildTime in seconds); the shipyard builds a kind no higher than its BuildingInfo row's
// Value0. A build takes the resources at once and runs as a work of the shipyard, kept with the player.
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System.Collections.Generic;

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
    }

    public sealed partial class GameServer
    {
        void GS_COMMAND_SHIP_TYPE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_REQ req = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_REQ.GetRootAsGS_COMMAND_SHIP_TYPE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                GameUser.ShipBuild build;
                int result = BuildShip(user, req.Kind, req.Cnt, req.PosIndex, out build);
                if (build == null)
                    build = new GameUser.ShipBuild { Kind = req.Kind, Count = req.Cnt };
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_ACK.CreateGS_COMMAND_SHIP_TYPE_ACK(fbb, result, build.BuildingIdx, build.WorkIdx,
                    req.CommandType, build.Kind, build.Count, 0, req.PosIndex, user.Food, user.Iron, user.Oil, user.Silver, user.Gold,
                    build.StartTime, build.CompleteTime).Value);
            }
            Send(user, ePACKET_ID.GS_COMMAND_SHIP_TYPE_ACK, fbb);
        }

        static int BuildShip(GameUser user, int kind, int count, short posIndex, out GameUser.ShipBuild build)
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
            if (user.Food < food)
                return (int)eRESULT.NOT_ENOUGH_FOOD;
            if (user.Iron < iron)
                return (int)eRESULT.NOT_ENOUGH_IRON;
            if (user.Oil < oil)
                return (int)eRESULT.NOT_ENOUGH_OIL;
            if (user.Silver < silver)
                return (int)eRESULT.NOT_ENOUGH_SILVER;

            user.Food -= food;
            user.Iron -= iron;
            user.Oil -= oil;
            user.Silver -= silver;
            long now = Now();
            build = new GameUser.ShipBuild
            {
                WorkIdx = ++user.LastShipWorkIdx,
                BuildingIdx = yard.Idx,
                Kind = kind,
                Count = count,
                StartTime = now,
                CompleteTime = now + count * ((long?)ship["BuildTime"] ?? 0),
            };
            user.ShipBuilds.Add(build);
            return 0;
        }
    }
}
