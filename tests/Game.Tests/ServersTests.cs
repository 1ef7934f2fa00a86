/*
 * Starts the web, game and auth servers in-process for each test and talks to them as the client
 * would: JSON posts to the web endpoints, game packets built with FlatBuffers and sent through a
 * BaseNet_Game subclass, and auth packets written with RawSerializer on a plain socket.
 * GameConnection queues each received packet with its id, and Next takes them in order. A test
 * therefore fails when the server sends a different packet first, or nothing within ten seconds.
 * Each test disposes its servers and closes its connection in using or finally blocks.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Assets.Scripts.Network.WAS;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ValtaNix.AuthServer.PROTOCOL;
using ValtaNix.Net.Serialization;
using Xunit;

namespace Game.Tests
{
    // The encoding switch is one for the whole process, so these run apart from the other tests.
    [CollectionDefinition("Servers", DisableParallelization = true)]
    public class ServersCollection
    {
    }

    /// <summary>
    /// The server stand-ins, started in-process on free ports, answer a login sent through the
    /// game's own packet classes: the web sign-in with the game server's login, and the auth login.
    /// </summary>
    [Collection("Servers")]
    public class ServersTests
    {
        /// <summary>
        /// Used as the web sign-in's device and as the ID of both the game login and the auth
        /// login.
        /// </summary>
        private const string DEVICE = "device-0001";
        /// <summary>
        /// How long Next and the auth stream wait for an answer before the test fails.
        /// </summary>
        private static readonly TimeSpan WAIT = TimeSpan.FromSeconds(10);

        private sealed class GameConnection : BaseNet_Game
        {
            /// <summary>
            /// A BlockingCollection, so the receive callback can add packets while Next waits to
            /// take them.
            /// </summary>
            public readonly BlockingCollection<Tuple<ePACKET_ID, ByteBuffer>> Packets = new BlockingCollection<Tuple<ePACKET_ID, ByteBuffer>>();

            protected override void OnReceivePacket(byte[] buffer, int index, PacketHeader header)
            {
                Packets.Add(Tuple.Create((ePACKET_ID)header.PacketId, new ByteBuffer(buffer, index)));
            }

            protected override void OnNetworkError(NETWORK_ERROR error)
            {
            }

            /// <summary>
            /// Takes the next packet in arrival order, waiting up to WAIT. A timeout or a different
            /// id fails the test; otherwise the packet's buffer is returned for the FlatBuffers
            /// reader.
            /// </summary>
            public ByteBuffer Next(ePACKET_ID expected)
            {
                Tuple<ePACKET_ID, ByteBuffer> packet;
                Assert.True(Packets.TryTake(out packet, WAIT), "no answer");
                Assert.Equal(expected, packet.Item1);
                return packet.Item2;
            }
        }

        /// <summary>
        /// Posts the request as JSON to the web endpoint named by api under /one/game/, and reads
        /// the reply body as TResponse. The status code is not checked, so an error shows only in
        /// the deserialized content.
        /// </summary>
        private static TResponse Post<TResponse>(Servers.StandIns servers, string api, Request request) where TResponse : Response
        {
            using (HttpClient client = new HttpClient())
            {
                string url = string.Format("http://127.0.0.1:{0}/one/game/{1}", servers.Web.Port, api);
                HttpResponseMessage answer = client.PostAsync(url, new StringContent(MiniJsonHelper.Serialize(request), Encoding.UTF8, "application/json")).Result;
                return MiniJsonHelper.Deserialize<TResponse>(answer.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// The token is sent as both the access token and the refresh token.
        /// </summary>
        private static LoginAuthResponse SignIn(Servers.StandIns servers, string token)
        {
            LoginAuthRequest request = new LoginAuthRequest { AccessToken = token, RefreshToken = token, Udid = DEVICE, DeviceID = DEVICE };
            return Post<LoginAuthResponse>(servers, "LoginAuth", request);
        }

        private static void SendShipRequest(GameConnection connection)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            fbb.Finish(GS_SHIP_GET_REQ.CreateGS_SHIP_GET_REQ(fbb, 0).Value);
            byte[] body = fbb.SizedByteArray();
            Assert.True(connection.SendPacket((int)ePACKET_ID.GS_SHIP_GET_REQ, body, 0, body.Length, (int)ePACKET_ID.GS_SHIP_GET_REQ, (int)ePACKET_ID.GS_SHIP_GET_ACK));
        }

        /// <summary>
        /// Builds a GS_LOGIN_REQ from the ID and token strings and asserts that the send succeeded.
        /// </summary>
        private static void SendLogin(GameConnection connection, string id, string token)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            var idVector = GS_LOGIN_REQ.CreateIDVector(fbb, TKString.StringBytes(id));
            var tokenVector = GS_LOGIN_REQ.CreateAccessTokenVector(fbb, TKString.StringBytes(token));
            fbb.Finish(GS_LOGIN_REQ.CreateGS_LOGIN_REQ(fbb, idVector, tokenVector).Value);
            byte[] body = fbb.SizedByteArray();
            Assert.True(connection.SendPacket((int)ePACKET_ID.GS_LOGIN_REQ, body, 0, body.Length, (int)ePACKET_ID.GS_LOGIN_REQ, (int)ePACKET_ID.GS_LOGIN_ACK));
        }

        [Fact]
        public void SignedInDeviceLogsInToTheGameServerAndGetsANewPlayersState()
        {
            // Port 0 for each server lets it take a free port, which is read back through Web,
            // Game and Auth.
            using (Servers.StandIns servers = new Servers.StandIns(0, 0, 0))
            {
                LoginAuthResponse signIn = SignIn(servers, "token-1");
                Assert.Equal(ErrorCode.Success, signIn.ResultCode);
                // The sign-in names the game server to connect to, which must be the one started
                // here.
                Assert.Equal(servers.Game.Port, (int)signIn.GameServerPort);

                GameConnection connection = new GameConnection();
                Assert.True(connection.ConnectGameServer(signIn.GameServerIP, signIn.GameServerPort));
                try
                {
                    SendLogin(connection, DEVICE, "token-1");

                    // After the login, the server sends the player's whole state, in the order
                    // that the Next calls below expect.
                    GS_LOGIN_ACK login = GS_LOGIN_ACK.GetRootAsGS_LOGIN_ACK(connection.Next(ePACKET_ID.GS_LOGIN_ACK));
                    Assert.Equal(0, login.I32Result);
                    Assert.NotEqual(0L, login.I64Uid);
                    // A new player has not read the tutorial intro.
                    Assert.Equal(0, login.IsReadTutoIntro);

                    GS_ALL_OBJLIST_NFY all = GS_ALL_OBJLIST_NFY.GetRootAsGS_ALL_OBJLIST_NFY(connection.Next(ePACKET_ID.GS_ALL_OBJLIST_NFY));
                    Assert.Equal(login.I64Uid, all.I64Uid);
                    Assert.True(all.BuildCnt > 0);
                    // The first building is of the castle kind, at level 1.
                    Assert.Equal(DEFINE.GameDefine.KIND_BUILD_CASTLE, all.GetBuildInfo(0).BuildKind);
                    Assert.Equal(1, all.GetBuildInfo(0).Level);
                    Assert.NotNull(all.GetLordInfo(0).BattlePower);

                    GS_TERRITORYINFO_NFY territory = GS_TERRITORYINFO_NFY.GetRootAsGS_TERRITORYINFO_NFY(connection.Next(ePACKET_ID.GS_TERRITORYINFO_NFY));
                    Assert.Equal(Servers.GameUser.START_FOOD, territory.Food);

                    GS_SHIP_GET_NFY ships = GS_SHIP_GET_NFY.GetRootAsGS_SHIP_GET_NFY(connection.Next(ePACKET_ID.GS_SHIP_GET_NFY));
                    Assert.Equal(0, ships.Data.ShipDataInfoLength);
                    connection.Next(ePACKET_ID.GS_USERITEM_NFY);
                    connection.Next(ePACKET_ID.GS_QUEST_LIST_GET_ACK);
                    connection.Next(ePACKET_ID.GS_QUEST_EPIC_LIST_NFY);
                    connection.Next(ePACKET_ID.GS_QUEST_CHALLENGE_LIST_GET_ACK);
                    connection.Next(ePACKET_ID.GS_ACTIVE_SKILL_GET_NFY);
                    connection.Next(ePACKET_ID.GS_MASTER_LIST_GET_ACK);
                    connection.Next(ePACKET_ID.GS_VIP_INFO_GET_ACK);

                    // A loading request gets its answer, and a second login finds the same player.
                    FlatBufferBuilder fbb = new FlatBufferBuilder(16);
                    // The keep-alive has no fields, so it is built with Start and End alone.
                    GS_KEEP_ALIVE_REQ.StartGS_KEEP_ALIVE_REQ(fbb);
                    fbb.Finish(GS_KEEP_ALIVE_REQ.EndGS_KEEP_ALIVE_REQ(fbb).Value);
                    byte[] keepAlive = fbb.SizedByteArray();
                    connection.SendPacket((int)ePACKET_ID.GS_KEEP_ALIVE_REQ, keepAlive, 0, keepAlive.Length, 0, 0);
                    connection.Next(ePACKET_ID.GS_KEEP_ALIVE_ACK);

                    // Logging in again on the same connection gives the same uid, so the player
                    // was not created twice.
                    SendLogin(connection, DEVICE, "token-1");
                    Assert.Equal(login.I64Uid, GS_LOGIN_ACK.GetRootAsGS_LOGIN_ACK(connection.Next(ePACKET_ID.GS_LOGIN_ACK)).I64Uid);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        [Fact]
        public void TheShipRequestIsAnsweredOnlyOnceLoggedIn()
        {
            using (Servers.StandIns servers = new Servers.StandIns(0, 0, 0))
            {
                LoginAuthResponse signIn = SignIn(servers, "token-2");
                GameConnection connection = new GameConnection();
                Assert.True(connection.ConnectGameServer(signIn.GameServerIP, signIn.GameServerPort));
                try
                {
                    // Sent before the login. The next packet must be the login's ack, so any
                    // answer to this request would fail the test.
                    SendShipRequest(connection);
                    SendLogin(connection, DEVICE, "token-2");
                    connection.Next(ePACKET_ID.GS_LOGIN_ACK);
                    connection.Next(ePACKET_ID.GS_ALL_OBJLIST_NFY);
                    connection.Next(ePACKET_ID.GS_TERRITORYINFO_NFY);
                    connection.Next(ePACKET_ID.GS_SHIP_GET_NFY);
                    connection.Next(ePACKET_ID.GS_USERITEM_NFY);
                    connection.Next(ePACKET_ID.GS_QUEST_LIST_GET_ACK);
                    connection.Next(ePACKET_ID.GS_QUEST_EPIC_LIST_NFY);
                    connection.Next(ePACKET_ID.GS_QUEST_CHALLENGE_LIST_GET_ACK);
                    connection.Next(ePACKET_ID.GS_ACTIVE_SKILL_GET_NFY);
                    connection.Next(ePACKET_ID.GS_MASTER_LIST_GET_ACK);
                    connection.Next(ePACKET_ID.GS_VIP_INFO_GET_ACK);

                    Servers.GameUser user = servers.Game.FindUser(DEVICE);
                    // A ship added straight to the server's user must come back in the next
                    // answer.
                    user.Ships.Add(new Servers.GameUser.Ship { ShipID = 7, Kind = 1, Durability = 100, PositionIndex = 1 });
                    SendShipRequest(connection);
                    GS_SHIP_GET_ACK ships = GS_SHIP_GET_ACK.GetRootAsGS_SHIP_GET_ACK(connection.Next(ePACKET_ID.GS_SHIP_GET_ACK));
                    Assert.Equal(1, ships.ShipDataInfoLength);
                    Assert.Equal(7L, ships.GetShipDataInfo(0).ShipID);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        [Fact]
        public void VersionCheckExpectsTheClientsOwnVersionAndRefusesAnUnreadableOne()
        {
            using (Servers.StandIns servers = new Servers.StandIns(0, 0, 0))
            {
                // Version "12" is accepted and read back as major version 12, with bundle version
                // 0.
                VersionCheckResponse same = Post<VersionCheckResponse>(servers, "VersionCheck", new VersionCheckRequest { AccountID = "1", ClientVersion = "12" });
                Assert.Equal(ErrorCode.Success, same.ResultCode);
                Assert.Equal(12, same.MajorVersion);
                Assert.Equal(0, same.BundleVersion);

                // An empty version cannot be read, so the answer is not Success.
                VersionCheckResponse unreadable = Post<VersionCheckResponse>(servers, "VersionCheck", new VersionCheckRequest { AccountID = "1", ClientVersion = "" });
                Assert.NotEqual(ErrorCode.Success, unreadable.ResultCode);
            }
        }

        /// <summary>
        /// Serializes the body first to learn its size, then a HEADER carrying that size plus 5 and
        /// the command, and writes the header before the body.
        /// </summary>
        private static void AuthSend(Stream stream, COMMAND command, object packet)
        {
            MemoryStream body = new MemoryStream();
            int size;
            new RawSerializer(packet.GetType(), false).Serialize(packet, body, out size);
            MemoryStream header = new MemoryStream();
            int headerSize;
            new RawSerializer(typeof(HEADER), false).Serialize(new HEADER((ushort)(size + 5), (ushort)command), header, out headerSize);
            header.WriteTo(stream);
            body.WriteTo(stream);
        }

        /// <summary>
        /// Reads a HEADER, checks that it is a login answer, then reads the SU_LOGIN_ACK that
        /// follows it on the stream.
        /// </summary>
        private static SU_LOGIN_ACK AuthReceiveLogin(Stream stream)
        {
            HEADER header = new HEADER();
            new RawSerializer(typeof(HEADER), false).Deserialize(ref header, stream);
            Assert.Equal((ushort)COMMAND.SU_LOGIN_ACK, header.Command);
            SU_LOGIN_ACK ack = new SU_LOGIN_ACK();
            new RawSerializer(typeof(SU_LOGIN_ACK), false).Deserialize(ref ack, stream);
            return ack;
        }

        [Fact]
        public void DevicesOwnAccountLogsInToTheAuthServerAndAgainWithItsKey()
        {
            using (Servers.StandIns servers = new Servers.StandIns(0, 0, 0))
            using (TcpClient client = new TcpClient("127.0.0.1", servers.Auth.Port))
            {
                NetworkStream stream = client.GetStream();
                // A reply that does not come within WAIT makes the read throw, so the test fails
                // instead of hanging.
                stream.ReadTimeout = (int)WAIT.TotalMilliseconds;

                // The device ID serves as the user ID, with an empty password and empty extra
                // data.
                SU_MANUAL_LOGIN_REQ own = new SU_MANUAL_LOGIN_REQ { userID = DEVICE, pwd = "", deviceID = DEVICE, extraDataSection = "", extraDataColumn = "" };
                AuthSend(stream, COMMAND.SU_MANUAL_LOGIN_REQ, own);
                SU_LOGIN_ACK login = AuthReceiveLogin(stream);
                Assert.Equal(Servers.AuthServer.RESULT_OK, login.Result);
                Assert.Equal(36, login.authkey.Length);

                // The auto login, on the same stream, sends back the serial number and key from
                // the first answer.
                SU_AUTO_LOGIN_REQ auto = new SU_AUTO_LOGIN_REQ { userSN = login.userSN, authkey = login.authkey, extraDataSection = "", extraDataColumn = "" };
                AuthSend(stream, COMMAND.SU_AUTO_LOGIN_REQ, auto);
                Assert.Equal(Servers.AuthServer.RESULT_OK, AuthReceiveLogin(stream).Result);
            }
        }
    }
}
