// The game server stand-in's world map: the servers of its world, the territories (lords) that an
// account holds on them, choosing which one the account plays, and moving the played territory to
// another server with the move ticket.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using DEFINE;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>The server of the world that the territory stands on.</summary>
        public int ServerID = GameServer.SERVER_ID;

        /// <summary>When the account last left this territory for another, or founded it.</summary>
        public long LogoutTime;

        /// <summary>The headquarters' level, which the territory list shows.</summary>
        public short CastleLevel
        {
            get { return (short)Buildings.Find(b => b.Kind == GameDefine.KIND_BUILD_CASTLE).Level; }
        }
    }

    public sealed partial class GameServer
    {
        /// <summary>
        /// The servers of the stand-in's world, all served on this one port: the one that new players
        /// start on and a second one that they can move to.
        /// </summary>
        public static readonly int[] ServerIDs = { SERVER_ID, SERVER_ID + 1 };

        /// <summary>The item that moves a territory to another server (the client checks it too).</summary>
        public const int KIND_ITEM_SERVER_MOVE = 32014;

        /// <summary>Result of a territory choice that names no territory of the account (a guess: no caller reads it).</summary>
        public const int TERRITORY_NOT_FOUND = 1;

        // The servers opened when the stand-in started.
        readonly long serversOpened = Now();

        // Each account's territories, the one it plays (users[account]) among them.
        readonly ConcurrentDictionary<string, List<GameUser>> territories = new ConcurrentDictionary<string, List<GameUser>>();

        /// <summary>The territories of the player's account, the played one first when it is new.</summary>
        public List<GameUser> TerritoriesOf(GameUser user)
        {
            List<GameUser> list = territories.GetOrAdd(user.AccountID, id => new List<GameUser>());
            lock (list)
            {
                if (!list.Contains(user))
                    list.Insert(0, user);
                return new List<GameUser>(list);
            }
        }

        /// <summary>
        /// A new territory of the player's account on that server: a new player's start, the intro
        /// read as the account read it.
        /// </summary>
        public GameUser NewTerritory(GameUser user, int serverID)
        {
            TerritoriesOf(user);
            GameUser lord = new GameUser(Interlocked.Increment(ref lastUid), user.AccountID) { ServerID = serverID, LogoutTime = Now(), ReadIntro = user.ReadIntro };
            List<GameUser> list = territories[user.AccountID];
            lock (list)
                list.Add(lord);
            return lord;
        }

        void GS_SERVERINFO_GET_REQ(GameUser user, ByteBuffer body)
        {
            // No guild rules a server of the stand-in's world: the guild and governor stay empty.
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<SERVER_INFO>[] infos = new Offset<SERVER_INFO>[ServerIDs.Length];
            for (int i = 0; i < infos.Length; ++i)
                infos[i] = SERVER_INFO.CreateSERVER_INFO(fbb, NationalFlag: 0, ServerCreateTime: (int)serversOpened, ServerID: ServerIDs[i]);
            VectorOffset vector = GS_SERVERINFO_GET_ACK.CreateServerInfoVector(fbb, infos);
            fbb.Finish(GS_SERVERINFO_GET_ACK.CreateGS_SERVERINFO_GET_ACK(fbb, vector).Value);
            Send(user, ePACKET_ID.GS_SERVERINFO_GET_ACK, fbb);
        }

        void GS_SERVER_CHANGE_REQ(GameUser user, ByteBuffer body)
        {
            int to = PROTOCOL.FLATBUFFERS.GS_SERVER_CHANGE_REQ.GetRootAsGS_SERVER_CHANGE_REQ(body).ServerIDTo;
            int result = 0;
            lock (user)
            {
                int tickets;
                user.Items.TryGetValue(KIND_ITEM_SERVER_MOVE, out tickets);
                if (to == user.ServerID)
                    result = (int)FlatResultCode.FAIL_NO_NEED_MOVE_WORLD;
                else if (System.Array.IndexOf(ServerIDs, to) < 0)
                    result = (int)FlatResultCode.FAIL_CANNOT_MOVE_SERVER;
                else if (tickets <= 0)
                    result = (int)FlatResultCode.FAIL_WORLD_MAP_MOVE_TICKET;
                else
                {
                    if (tickets == 1)
                        user.Items.Remove(KIND_ITEM_SERVER_MOVE);
                    else
                        user.Items[KIND_ITEM_SERVER_MOVE] = tickets - 1;
                    user.ServerID = to;
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_SERVER_CHANGE_ACK.CreateGS_SERVER_CHANGE_ACK(fbb, result, to).Value);
            Send(user, ePACKET_ID.GS_SERVER_CHANGE_ACK, fbb);
        }

        void GS_TERRITORY_LIST_REQ(GameUser user, ByteBuffer body)
        {
            List<GameUser> list = TerritoriesOf(user);
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            Offset<TERRITORY>[] rows = new Offset<TERRITORY>[list.Count];
            for (int i = 0; i < rows.Length; ++i)
            {
                GameUser lord = list[i];
                VectorOffset name = TERRITORY.CreateIDVector(fbb, TKString.StringBytes(lord.NickName));
                rows[i] = TERRITORY.CreateTERRITORY(fbb, lord.Uid, name, lord.LogoutTime, IsleLevel: lord.CastleLevel, ServerID: lord.ServerID);
            }
            VectorOffset vector = GS_TERRITORY_LIST_ACK.CreateTerritoriesVector(fbb, rows);
            GS_TERRITORY_LIST_ACK.StartGS_TERRITORY_LIST_ACK(fbb);
            GS_TERRITORY_LIST_ACK.AddTerritories(fbb, vector);
            fbb.Finish(GS_TERRITORY_LIST_ACK.EndGS_TERRITORY_LIST_ACK(fbb).Value);
            Send(user, ePACKET_ID.GS_TERRITORY_LIST_ACK, fbb);
        }

        /// <summary>
        /// The account plays the chosen territory (UID 0: a new one on the named server) from its
        /// next login; the client is told to log in again.
        /// </summary>
        void GS_TERRITORY_SELECT_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_TERRITORY_SELECT_REQ.GetRootAsGS_TERRITORY_SELECT_REQ(body);
            GameUser chosen = req.UID == 0 ? NewTerritory(user, req.ServerID) : TerritoriesOf(user).Find(t => t.Uid == req.UID);

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_TERRITORY_SELECT_ACK.CreateGS_TERRITORY_SELECT_ACK(fbb, chosen == null ? TERRITORY_NOT_FOUND : 0).Value);
            Send(user, ePACKET_ID.GS_TERRITORY_SELECT_ACK, fbb);
            if (chosen == null)
                return;

            user.LogoutTime = Now();
            chosen.Socket = user.Socket;
            users[user.AccountID] = chosen;
            fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_PLAYUSER_CHANGE_ACK.CreateGS_PLAYUSER_CHANGE_ACK(fbb, 0).Value);
            Send(user, ePACKET_ID.GS_PLAYUSER_CHANGE_ACK, fbb);
        }
    }
}
