/*
 * Tests the network layer beneath the game logic: the game-server connection class against a raw
 * TcpListener on a free loopback port, the web JSON reader, and the auth connector with its
 * fixed-width struct serializer. Each socket test plays the server by hand. It reads exactly the
 * bytes the client should have written, checks the header and body, then writes an answer and
 * waits on a queue or event that the client's callbacks fill. The encrypt flag and the auth
 * Connector are static and shared, so finally blocks set them back or stop them. The last test
 * goes through the started game instead.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using System.Threading;
using ValtaNix.AuthServer;
using ValtaNix.AuthServer.PROTOCOL;
using ValtaNix.Net.Serialization;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Packets go out through the game's own connection to a socket listening on 127.0.0.1, and the
    /// answers written back come in through its receive side.
    /// </summary>
    public class NetworkTests
    {
        private const int KEEP_ALIVE_REQ = (int)ePACKET_ID.GS_KEEP_ALIVE_REQ;
        private const int KEEP_ALIVE_ACK = (int)ePACKET_ID.GS_KEEP_ALIVE_ACK;

        private sealed class GameConnection : BaseNet_Game
        {
            /// <summary>
            /// Filled from the connection's callbacks; the test waits on them with timeouts.
            /// </summary>
            public readonly BlockingCollection<Tuple<PacketHeader, string>> Packets = new BlockingCollection<Tuple<PacketHeader, string>>();
            public readonly BlockingCollection<NETWORK_ERROR> Errors = new BlockingCollection<NETWORK_ERROR>();

            protected override void OnReceivePacket(byte[] buffer, int index, PacketHeader header)
            {
                // Only header.Size bytes from index are read, so the string is the body without
                // the header.
                Packets.Add(Tuple.Create(header, Encoding.UTF8.GetString(buffer, index, header.Size)));
            }

            protected override void OnNetworkError(NETWORK_ERROR error)
            {
                Errors.Add(error);
            }
        }

        /// <summary>
        /// A Stream.Read call may return fewer bytes than asked for, so this loops until count
        /// bytes are in. A return of 0 means the peer closed, which throws EndOfStreamException.
        /// </summary>
        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                    throw new EndOfStreamException();
                offset += read;
            }
            return buffer;
        }

        [Fact]
        public void GamePacketGoesOutFramedAndEncodedAndTheAnswerComesBackWhole()
        {
            // Port 0 lets the OS pick a free port, read back through LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            GameConnection connection = new GameConnection();
            // The flag is static, so it also changes the started game's connections until the
            // finally block restores it.
            MELLARO.Encrypter.SetIsEncrypt(true);
            try
            {
                Assert.True(connection.ConnectGameServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                using TcpClient server = listener.AcceptTcpClient();
                NetworkStream stream = server.GetStream();
                // A missing packet fails after 5 seconds instead of hanging the test.
                stream.ReadTimeout = 5000;

                byte[] body = Encoding.UTF8.GetBytes("keep alive");
                Assert.True(connection.SendPacket(KEEP_ALIVE_REQ, body, 0, body.Length, KEEP_ALIVE_REQ, KEEP_ALIVE_ACK));

                // Header and body are put back together in one array, laid out as they were sent,
                // so that Encode can work on the same offsets.
                byte[] packet = new byte[PacketHeader.HEADER_SIZE + body.Length];
                Buffer.BlockCopy(ReadExactly(stream, PacketHeader.HEADER_SIZE), 0, packet, 0, PacketHeader.HEADER_SIZE);
                PacketHeader header = PacketHeader.Read(packet, 0);
                Assert.Equal(KEEP_ALIVE_REQ, header.PacketId);
                // The header's Size counts the body only: 10 bytes for "keep alive".
                Assert.Equal(body.Length, header.Size);
                Buffer.BlockCopy(ReadExactly(stream, header.Size), 0, packet, PacketHeader.HEADER_SIZE, header.Size);
                // The body travels encoded; encoding it again with the same key gives it back.
                Assert.NotEqual("keep alive", Encoding.UTF8.GetString(packet, PacketHeader.HEADER_SIZE, header.Size));
                new MELLARO.Encrypter().Encode(ref packet, PacketHeader.HEADER_SIZE, header.Size);
                Assert.Equal("keep alive", Encoding.UTF8.GetString(packet, PacketHeader.HEADER_SIZE, header.Size));

                // The answer arrives in pieces, split inside its header; it is handed on whole.
                byte[] answer = PacketHeader.MakePacket(KEEP_ALIVE_ACK, Encoding.UTF8.GetBytes("alive"), 0, 5);
                // Only the first 3 bytes go out, then a pause, so the client likely sees a partial
                // header before the rest comes.
                stream.Write(answer, 0, 3);
                stream.Flush();
                System.Threading.Thread.Sleep(50);
                stream.Write(answer, 3, answer.Length - 3);

                Tuple<PacketHeader, string> received;
                Assert.True(connection.Packets.TryTake(out received, 5000));
                Assert.Equal(KEEP_ALIVE_ACK, received.Item1.PacketId);
                Assert.Equal("alive", received.Item2);

                // A close of our own is no network error.
                connection.Close();
                // After Close the client reports itself disconnected and raises no DISCONNECTED
                // error within 300 ms.
                Assert.False(connection.isConnected);
                NETWORK_ERROR error;
                Assert.False(connection.Errors.TryTake(out error, 300));
            }
            finally
            {
                // Back to the game's own setting: the started game and the server stand-ins share it.
                MELLARO.Encrypter.SetIsEncrypt(NetFB.IsEncrypt);
                // Runs again here so that a failed assertion earlier still closes the connection.
                connection.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void ServerHangingUpIsReportedAsDisconnected()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            GameConnection connection = new GameConnection();
            try
            {
                Assert.True(connection.ConnectGameServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                // Accepting and then closing at once makes the client see the server hang up.
                listener.AcceptTcpClient().Close();

                NETWORK_ERROR error;
                Assert.True(connection.Errors.TryTake(out error, 5000));
                Assert.Equal(NETWORK_ERROR.DISCONNECTED, error);
                Assert.False(connection.isConnected);
                // Sending after the disconnect is refused instead of thrown.
                Assert.False(connection.SendPacket(KEEP_ALIVE_REQ, new byte[1], 0, 1, KEEP_ALIVE_REQ, KEEP_ALIVE_ACK));
            }
            finally
            {
                connection.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void WebAnswerIsReadByPropertyOrColumnNameAndBadTextReadsAsNothing()
        {
            // "id" is read into ID and "OpenURLWhenShopOpen" into OpenEventPopupWhenShopOpen, so
            // fields match by column name as well as by property name.
            Assets.Scripts.Network.WAS.ShopInfoResponse response = Assets.Scripts.Network.WAS.MiniJsonHelper.Deserialize<Assets.Scripts.Network.WAS.ShopInfoResponse>(
                "{\"ResultCode\":0,\"Info\":[{\"id\":\"7\",\"OpenURLWhenShopOpen\":\"event\"}]}");
            Assert.Equal(Assets.Scripts.Network.WAS.ErrorCode.Success, response.ResultCode);
            Assert.Equal("7", response.Info[0].ID);
            Assert.Equal("event", response.Info[0].OpenEventPopupWhenShopOpen);

            // Text that is not JSON, such as an HTML page, gives null instead of throwing.
            Assert.Null(Assets.Scripts.Network.WAS.MiniJsonHelper.Deserialize<Assets.Scripts.Network.WAS.ShopInfoResponse>("<html>busy</html>"));
        }

        /// <summary>
        /// The auth header's size field counts these 5 bytes plus the struct after them.
        /// </summary>
        private const int AUTH_HEADER_SIZE = 5;

        private class LoginCatcher : AuthServerHandler
        {
            public readonly ManualResetEventSlim Received = new ManualResetEventSlim(false);
            public SU_LOGIN_ACK Ack;

            public override void OnLogin(SU_LOGIN_ACK packet)
            {
                Ack = packet;
                // Set only after Ack is stored, so the test reads Ack once Wait returns.
                Received.Set();
            }
        }

        /// <summary>
        /// Writes the struct's fixed-width bytes; the written count is not needed.
        /// </summary>
        private static byte[] Raw(object packet)
        {
            MemoryStream ms = new MemoryStream();
            int written;
            new RawSerializer(packet.GetType(), false).Serialize(packet, ms, out written);
            return ms.ToArray();
        }

        [Fact]
        public void AuthLoginRequestGoesOutAndItsAckReachesOnLogin()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            LoginCatcher handler = new LoginCatcher();
            try
            {
                // Connector is static; the finally block stops it so later tests can start it
                // again.
                Assert.True(Connector.Start("auth", "AUTH", "127.0.0.1", port, handler, string.Empty));
                listener.Server.ReceiveTimeout = 5000;
                using TcpClient server = listener.AcceptTcpClient();
                NetworkStream stream = server.GetStream();
                stream.ReadTimeout = 5000;

                Connector.Instance.Auto_Login("0123456789abcdef0123456789abcdef0123", 77, 5, "sec", "col");

                // The request: a 5-byte header whose size counts itself, then the struct.
                HEADER header = new HEADER();
                // The body length is Size minus the 5 header bytes.
                new RawSerializer(typeof(HEADER), false).Deserialize(ref header, new MemoryStream(ReadExactly(stream, AUTH_HEADER_SIZE)));
                Assert.Equal((ushort)COMMAND.SU_AUTO_LOGIN_REQ, header.Command);
                SU_AUTO_LOGIN_REQ req = new SU_AUTO_LOGIN_REQ();
                new RawSerializer(typeof(SU_AUTO_LOGIN_REQ), false).Deserialize(ref req, new MemoryStream(ReadExactly(stream, header.Size - AUTH_HEADER_SIZE)));
                Assert.Equal(77, req.userSN);
                Assert.Equal("0123456789abcdef0123456789abcdef0123", req.authkey);
                Assert.Equal(5, req.clientVersion);
                Assert.Equal("col", req.extraDataColumn);

                byte[] body = Raw(new SU_LOGIN_ACK { userSN = req.userSN, authkey = req.authkey, lastConnectCharName = "Admiral", Result = 0 });
                // The answer is framed the same way: its Size is the body's length plus 5.
                byte[] head = Raw(new HEADER((ushort)(body.Length + AUTH_HEADER_SIZE), (ushort)COMMAND.SU_LOGIN_ACK));
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);

                // The handler runs on the connector's side; the event lets the test wait up to 5
                // seconds.
                Assert.True(handler.Received.Wait(5000));
                Assert.Equal(77, handler.Ack.userSN);
                Assert.Equal("Admiral", handler.Ack.lastConnectCharName);
            }
            finally
            {
                Connector.Stop();
                listener.Stop();
            }
        }

        [Fact]
        public void RawSerializerCutsStringsToTheirFixedLength()
        {
            // authkey holds 37 bytes: 36 of text and the closing zero.
            byte[] bytes = Raw(new SU_AUTO_LOGIN_REQ { userSN = 1, authkey = new string('k', 40) });
            // Fixed widths add up to 179 bytes whatever the strings hold: 8 bytes come before
            // authkey, then 37 for authkey, then 4, 65 and 65.
            Assert.Equal(8 + 37 + 4 + 65 + 65, bytes.Length);
            // Index 44 is the 37th authkey byte, the closing zero after 36 'k's.
            Assert.Equal(0, bytes[8 + 36]);

            SU_AUTO_LOGIN_REQ back = new SU_AUTO_LOGIN_REQ();
            new RawSerializer(typeof(SU_AUTO_LOGIN_REQ), false).Deserialize(ref back, new MemoryStream(bytes));
            Assert.Equal(new string('k', 36), back.authkey);
            // The unset string is written as zeros and reads back as empty.
            Assert.Equal(string.Empty, back.extraDataSection);
        }

        [Fact]
        public void KeepAliveRequestGoesOutAndItsAnswerReachesTheKeepAliveHandler()
        {
            // Through the started game's own connection to the game server stand-in: the answer's
            // handler runs on a frame.
            GameSession.Start();
            KeepAliveSender keepAlive = NrTSingleton<KeepAliveSender>.Instance;
            // The sender is a shared singleton, so the flag is reset first; only this request's
            // answer can then set it.
            keepAlive.IsAckReceive = false;
            keepAlive.SendKeepAliveReq();
            Assert.True(GameSession.WaitFor(() => keepAlive.IsAckReceive, 5));
        }
    }
}
