// Stand-in for the game server: TCP on 127.0.0.1, in the client's own framing (PacketHeader: body
// size, packet id), request bodies encoded by the client's Encrypter, FlatBuffers tables as the
// game's generated classes write and read them. It answers the login of an account signed in on
// the web server with the account's player (a new one on the first login, kept in memory), sends
// the player's state the way the client's handlers read it (the object list, the territory with
// its resources, the ships, the items), and answers the requests that the loading sequence sends.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameServer : IDisposable
    {
        /// <summary>
        /// The login's result when the request names no account, or the account has not signed in
        /// on the web server with that token.
        /// </summary>
        public const int LOGIN_REFUSED = -1;

        public const int SERVER_ID = 1;

        /// <summary>
        /// Requests of the loading sequence whose answer holds nothing for a new player: the answer
        /// is the empty table of the matching _ACK, that is result 0 and empty lists. The handlers
        /// of the login's answers send the first group (the object list's handler starts the event
        /// lists and ends with the mail count and the scene position), the territory's loading the
        /// second (a player with no carrier gets the carrier to build), the ship list's handler the
        /// third (a new player has used no daily limit); the keep-alive
        /// runs from then on.
        /// </summary>
        static readonly HashSet<ePACKET_ID> s_emptyAnswers = new HashSet<ePACKET_ID>
        {
            ePACKET_ID.GS_MARKET_INFO_REQ,
            ePACKET_ID.GS_CAVE_UNIT_GET_REQ,
            ePACKET_ID.GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ,
            ePACKET_ID.GS_RANKING_MYRANK_GET_REQ,
            ePACKET_ID.GS_MAIL_NEW_COUNT_GET_REQ,
            ePACKET_ID.GS_SCENE_POSITION_REQ,
            ePACKET_ID.GS_EVENT_RUNNING_LIST_GET_REQ,
            ePACKET_ID.GS_SEASON_EVENT_LIST_REQ,

            ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_REQ,
            ePACKET_ID.GS_WORK_USER_COMPLETE_GET_REQ,
            ePACKET_ID.GS_SQUADRON_GET_REQ,
            ePACKET_ID.GS_CARRIER_GET_REQ,

            ePACKET_ID.GS_USER_LIMIT_COUNT_GET_REQ,

            ePACKET_ID.GS_KEEP_ALIVE_REQ,
        };

        readonly TcpListener listener;
        readonly WebServer web;
        readonly ConcurrentDictionary<string, GameUser> users = new ConcurrentDictionary<string, GameUser>();
        long lastUid = 10000;
        Thread acceptThread;
        volatile bool running;

        public GameServer(int port, WebServer web)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.web = web;
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public GameUser FindUser(string accountID)
        {
            GameUser user;
            return users.TryGetValue(accountID, out user) ? user : null;
        }

        public void Start()
        {
            listener.Start();
            running = true;
            acceptThread = new Thread(AcceptLoop) { Name = "GameServer_Accept", IsBackground = true };
            acceptThread.Start();
        }

        public void Dispose()
        {
            running = false;
            listener.Stop();
        }

        void AcceptLoop()
        {
            while (running)
            {
                Socket socket;
                try
                {
                    socket = listener.AcceptSocket();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                new Thread(() => Serve(socket)) { Name = "GameServer_Client", IsBackground = true }.Start();
            }
        }

        void Serve(Socket socket)
        {
            // One encrypter a connection, as the client has one a connection: its key is the
            // client's, and the encoding undoes itself.
            MELLARO.Encrypter encrypter = new MELLARO.Encrypter();
            // The player this connection logged in as; null until a login is accepted.
            GameUser user = null;
            byte[] headerBuffer = new byte[PacketHeader.HEADER_SIZE];
            try
            {
                using (socket)
                {
                    while (ReceiveAll(socket, headerBuffer, 0, headerBuffer.Length))
                    {
                        PacketHeader header = PacketHeader.Read(headerBuffer, 0);
                        if (header.Size < 0)
                            return;

                        byte[] packet = new byte[PacketHeader.HEADER_SIZE + header.Size];
                        Buffer.BlockCopy(headerBuffer, 0, packet, 0, PacketHeader.HEADER_SIZE);
                        if (!ReceiveAll(socket, packet, PacketHeader.HEADER_SIZE, header.Size))
                            return;

                        encrypter.Encode(ref packet, PacketHeader.HEADER_SIZE, header.Size);
                        try
                        {
                            Dispatch(socket, ref user, (ePACKET_ID)header.PacketId, new ByteBuffer(packet, PacketHeader.HEADER_SIZE));
                        }
                        catch (Exception e) when (!(e is SocketException || e is ObjectDisposedException))
                        {
                            // A packet that can't be read is reported and left unanswered.
                            Console.WriteLine("[game] {0} not read: {1}", (ePACKET_ID)header.PacketId, e.Message);
                        }
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
            }
        }

        void Dispatch(Socket socket, ref GameUser user, ePACKET_ID id, ByteBuffer body)
        {
            if (id == ePACKET_ID.GS_LOGIN_REQ)
            {
                user = OnLogin(socket, GS_LOGIN_REQ.GetRootAsGS_LOGIN_REQ(body));
                return;
            }

            if (user == null)
            {
                Console.WriteLine("[game] {0} before a login: not answered", id);
                return;
            }

            MethodInfo answer = typeof(GameServer).GetMethod(id.ToString(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (answer != null)
            {
                try
                {
                    answer.Invoke(this, new object[] { user, body });
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
                QuestsMoved(user);
                BattlePowerMoved(user); // the lord's battle power (GameServer.Lord)
                return;
            }

            if (id == ePACKET_ID.GS_SHIP_GET_REQ)
            {
                // The territory's loading asks for the ships again, after the login's notice.
                FlatBufferBuilder fbb = new FlatBufferBuilder(256);
                fbb.Finish(ShipData(fbb, user).Value);
                Send(socket, ePACKET_ID.GS_SHIP_GET_ACK, fbb);
                return;
            }

            ePACKET_ID answerId;
            if (s_emptyAnswers.Contains(id) && Enum.TryParse(id.ToString().Replace("_REQ", "_ACK"), out answerId))
            {
                Send(socket, answerId, EmptyTable(answerId));
                return;
            }

            Console.WriteLine("[game] no answer here for {0}", id);
        }

        /// <summary>
        /// Answers the login; returns the player logged in, or null when it is refused.
        /// </summary>
        GameUser OnLogin(Socket socket, GS_LOGIN_REQ req)
        {
            string accountID = TKString.BytesString(req.GetIDBytes());
            string token = TKString.BytesString(req.GetAccessTokenBytes());
            if (string.IsNullOrEmpty(accountID) || string.IsNullOrEmpty(token) || web.SignedInToken(accountID) != token)
            {
                FlatBufferBuilder refused = new FlatBufferBuilder(64);
                refused.Finish(GS_LOGIN_ACK.CreateGS_LOGIN_ACK(refused, LOGIN_REFUSED).Value);
                Send(socket, ePACKET_ID.GS_LOGIN_ACK, refused);
                return null;
            }

            GameUser user = users.GetOrAdd(accountID, id => new GameUser(Interlocked.Increment(ref lastUid), id));
            user.Socket = socket;
            Console.WriteLine("[game] login of {0} as player {1}", accountID, user.Uid);

            Send(socket, ePACKET_ID.GS_LOGIN_ACK, LoginAck(user));
            Send(socket, ePACKET_ID.GS_ALL_OBJLIST_NFY, AllObjList(user));
            Send(socket, ePACKET_ID.GS_TERRITORYINFO_NFY, TerritoryInfo(user));
            Send(socket, ePACKET_ID.GS_SHIP_GET_NFY, ShipList(user));
            Send(socket, ePACKET_ID.GS_USERITEM_NFY, ItemList(user));
            Send(socket, ePACKET_ID.GS_QUEST_LIST_GET_ACK, QuestList(user));
            Send(socket, ePACKET_ID.GS_QUEST_EPIC_LIST_NFY, EpicList(user));
            Send(socket, ePACKET_ID.GS_QUEST_CHALLENGE_LIST_GET_ACK, ChallengeList(user));
            Send(socket, ePACKET_ID.GS_ACTIVE_SKILL_GET_NFY, ActiveSkills(user));
            Send(socket, ePACKET_ID.GS_MASTER_LIST_GET_ACK, MasterList(user));
            Send(socket, ePACKET_ID.GS_VIP_INFO_GET_ACK, VipInfo(user));
            return user;
        }

        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        static FlatBufferBuilder LoginAck(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset nick = GS_LOGIN_ACK.CreateSzNickNameVector(fbb, TKString.StringBytes(user.NickName));
            GS_LOGIN_ACK.StartGS_LOGIN_ACK(fbb);
            GS_LOGIN_ACK.AddI32Result(fbb, 0);
            GS_LOGIN_ACK.AddI64Uid(fbb, user.Uid);
            GS_LOGIN_ACK.AddSzNickName(fbb, nick);
            GS_LOGIN_ACK.AddI16Level(fbb, user.Level);
            GS_LOGIN_ACK.AddI32Exp(fbb, user.Exp);
            GS_LOGIN_ACK.AddI64Gold(fbb, user.Gold);
            GS_LOGIN_ACK.AddSrvGameTime(fbb, Now());
            GS_LOGIN_ACK.AddSrvUTCTime(fbb, Now());
            GS_LOGIN_ACK.AddIsReadTutoIntro(fbb, (sbyte)(user.ReadIntro ? 1 : 0));
            GS_LOGIN_ACK.AddServerID(fbb, user.ServerID);
            fbb.Finish(GS_LOGIN_ACK.EndGS_LOGIN_ACK(fbb).Value);
            return fbb;
        }

        static FlatBufferBuilder AllObjList(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(1024);

            Offset<BUILD>[] builds = new Offset<BUILD>[user.Buildings.Count];
            for (int i = 0; i < builds.Length; ++i)
            {
                GameUser.Building b = user.Buildings[i];
                builds[i] = BUILD.CreateBUILD(fbb, b.Idx, b.PosIndex, b.Kind, b.Level, ProductionStartTime: user.ProductionStartOf(b.Idx), Durability: DurabilityOf(user, b));
            }
            VectorOffset buildVector = GS_ALL_OBJLIST_NFY.CreateBuildInfoVector(fbb, builds);

            List<Offset<UNIT>> units = new List<Offset<UNIT>>();
            foreach (KeyValuePair<int, int> unit in user.Units)
                units.Add(UNIT.CreateUNIT(fbb, unit.Key, unit.Value));
            VectorOffset unitVector = GS_ALL_OBJLIST_NFY.CreateUnitInfoVector(fbb, units.ToArray());
            // The port's missiles (the missile factory's, GameServer.Forge).
            Offset<MISSILE>[] missiles = user.Missiles.Select(m => MISSILE.CreateMISSILE(fbb, m.Key, m.Value)).ToArray();
            VectorOffset missileVector = GS_ALL_OBJLIST_NFY.CreateMissileInfoVector(fbb, missiles);

            // The lord: the player's captain, with one skill point slot and his skills and the researches' levels (GameServer.Lord), his portrait, and his battle power.
            VectorOffset lordName = LORD.CreateNameVector(fbb, TKString.StringBytes(user.NickName));
            VectorOffset skillPoints = LORD.CreateSkillPointVector(fbb, new short[] { user.LordSkillPoint() });
            Offset<BATTLEPOWER_DATA> power = BattlePowerData(fbb, user);
            Offset<LORD> lord = LORD.CreateLORD(fbb, user.Uid, user.Level, user.Exp, Stamina: user.CurrentStamina(), ImageID: user.LordImage, NameOffset: lordName, SkillPointOffset: skillPoints, Battle_PowerOffset: power);
            VectorOffset lordVector = GS_ALL_OBJLIST_NFY.CreateLordInfoVector(fbb, new[] { lord });
            VectorOffset skillVector = GS_ALL_OBJLIST_NFY.CreateSkillInfoVector(fbb, user.LordSkills.Concat(user.Researches).Select(k => SKILL.CreateSKILL(fbb, user.Uid, k.Key, k.Value)).ToArray());

            VectorOffset nick = GS_ALL_OBJLIST_NFY.CreateSzNickNameVector(fbb, TKString.StringBytes(user.NickName));
            Offset<GAMBLE_DATA> gamble = GambleData(fbb, user);

            GS_ALL_OBJLIST_NFY.StartGS_ALL_OBJLIST_NFY(fbb);
            GS_ALL_OBJLIST_NFY.AddBuildCnt(fbb, builds.Length);
            GS_ALL_OBJLIST_NFY.AddBuildInfo(fbb, buildVector);
            GS_ALL_OBJLIST_NFY.AddUnitCnt(fbb, (short)units.Count);
            GS_ALL_OBJLIST_NFY.AddUnitInfo(fbb, unitVector);
            GS_ALL_OBJLIST_NFY.AddMissileCnt(fbb, (short)missiles.Length);
            GS_ALL_OBJLIST_NFY.AddMissileInfo(fbb, missileVector);
            GS_ALL_OBJLIST_NFY.AddShipCount(fbb, user.Ships.Count);
            GS_ALL_OBJLIST_NFY.AddLordCnt(fbb, 1);
            GS_ALL_OBJLIST_NFY.AddLordInfo(fbb, lordVector);
            GS_ALL_OBJLIST_NFY.AddSkillInfo(fbb, skillVector);
            GS_ALL_OBJLIST_NFY.AddI64Uid(fbb, user.Uid);
            GS_ALL_OBJLIST_NFY.AddUserSN(fbb, user.Uid);
            GS_ALL_OBJLIST_NFY.AddSzNickName(fbb, nick);
            GS_ALL_OBJLIST_NFY.AddI16Level(fbb, user.Level);
            GS_ALL_OBJLIST_NFY.AddI32Exp(fbb, (int)user.Exp);
            GS_ALL_OBJLIST_NFY.AddI32Gold(fbb, (int)user.Gold);
            GS_ALL_OBJLIST_NFY.AddSrvGameTime(fbb, Now());
            GS_ALL_OBJLIST_NFY.AddSrvUTCTime(fbb, Now());
            GS_ALL_OBJLIST_NFY.AddIsReadTutoIntro(fbb, (sbyte)(user.ReadIntro ? 1 : 0));
            GS_ALL_OBJLIST_NFY.AddServerID(fbb, user.ServerID);
            GS_ALL_OBJLIST_NFY.AddNumOfServerDate(fbb, Now());
            GS_ALL_OBJLIST_NFY.AddGambleData(fbb, gamble);
            fbb.Finish(GS_ALL_OBJLIST_NFY.EndGS_ALL_OBJLIST_NFY(fbb).Value);
            return fbb;
        }

        static FlatBufferBuilder TerritoryInfo(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            fbb.Finish(GS_TERRITORYINFO_NFY.CreateGS_TERRITORYINFO_NFY(fbb, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Cell_X: user.CellX, Cell_Y: user.CellY).Value);
            return fbb;
        }

        static FlatBufferBuilder ShipList(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<GS_SHIP_GET_ACK> data = ShipData(fbb, user);
            fbb.Finish(GS_SHIP_GET_NFY.CreateGS_SHIP_GET_NFY(fbb, data).Value);
            return fbb;
        }

        /// <summary>
        /// The player's ships, as the notice and the answer to the ship request carry them.
        /// </summary>
        static Offset<GS_SHIP_GET_ACK> ShipData(FlatBufferBuilder fbb, GameUser user)
        {
            // The bunker's ships (at the cave position) apart from the port's.
            int cave = ConstValue("CaveShipPositionindex");
            List<Offset<SHIP>> ships = new List<Offset<SHIP>>(), bunker = new List<Offset<SHIP>>();
            foreach (GameUser.Ship s in user.Ships)
                (s.PositionIndex == cave ? bunker : ships).Add(SHIP.CreateSHIP(fbb, s.ShipID, s.Kind, s.Durability, ShipPositionIndex: s.PositionIndex));
            VectorOffset shipVector = GS_SHIP_GET_ACK.CreateShipDataInfoVector(fbb, ships.ToArray());
            VectorOffset bunkerVector = GS_SHIP_GET_ACK.CreateBunkerShipDataInfoVector(fbb, bunker.ToArray());
            return GS_SHIP_GET_ACK.CreateGS_SHIP_GET_ACK(fbb, bunkerVector, ShipDataInfoOffset: shipVector);
        }

        static FlatBufferBuilder ItemList(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<ITEM>> items = new List<Offset<ITEM>>();
            foreach (KeyValuePair<int, int> item in user.Items)
                items.Add(ITEM.CreateITEM(fbb, item.Key, item.Value));
            VectorOffset itemVector = GS_USERITEM_NFY.CreateItemInfoVector(fbb, items.ToArray());
            fbb.Finish(GS_USERITEM_NFY.CreateGS_USERITEM_NFY(fbb, items.Count, itemVector).Value);
            return fbb;
        }

        /// <summary>
        /// The table of that id with no field set, through the table's own Start and End methods.
        /// </summary>
        static FlatBufferBuilder EmptyTable(ePACKET_ID id)
        {
            Type table = typeof(GS_LOGIN_ACK).Assembly.GetType("PROTOCOL.FLATBUFFERS." + id);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            table.GetMethod("Start" + id, BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { fbb });
            object end = table.GetMethod("End" + id, BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { fbb });
            fbb.Finish((int)end.GetType().GetField("Value").GetValue(end));
            return fbb;
        }

        /// <summary>
        /// The players that have logged in, each under its account.
        /// </summary>
        public IEnumerable<GameUser> Users
        {
            get { return users.Values; }
        }

        /// <summary>
        /// Sends the packet to the player's connection; a player who is not connected gets nothing.
        /// </summary>
        public static void Send(GameUser user, ePACKET_ID id, FlatBufferBuilder fbb)
        {
            Socket socket = user.Socket;
            if (socket == null || !socket.Connected)
                return;
            try
            {
                Send(socket, id, fbb);
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
            }
        }

        static void Send(Socket socket, ePACKET_ID id, FlatBufferBuilder fbb)
        {
            byte[] body = fbb.SizedByteArray();
            byte[] packet = PacketHeader.MakePacket((int)id, body, 0, body.Length);
            lock (socket)
            {
                int sent = 0;
                while (sent < packet.Length)
                    sent += socket.Send(packet, sent, packet.Length - sent, SocketFlags.None);
            }
        }

        static bool ReceiveAll(Socket socket, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int received = socket.Receive(buffer, offset, count, SocketFlags.None);
                if (received <= 0)
                    return false;
                offset += received;
                count -= received;
            }
            return true;
        }
    }
}
