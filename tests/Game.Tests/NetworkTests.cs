using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PROTOCOL;
using PROTOCOL.GAME.ID;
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
            public readonly BlockingCollection<Tuple<PacketHeader, string>> Packets = new BlockingCollection<Tuple<PacketHeader, string>>();
            public readonly BlockingCollection<NETWORK_ERROR> Errors = new BlockingCollection<NETWORK_ERROR>();

            protected override void OnReceivePacket(byte[] buffer, int index, PacketHeader header)
            {
                Packets.Add(Tuple.Create(header, Encoding.UTF8.GetString(buffer, index, header.Size)));
            }

            protected override void OnNetworkError(NETWORK_ERROR error)
            {
                Errors.Add(error);
            }
        }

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
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            GameConnection connection = new GameConnection();
            MELLARO.Encrypter.SetIsEncrypt(true);
            try
            {
                Assert.True(connection.ConnectGameServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                using TcpClient server = listener.AcceptTcpClient();
                NetworkStream stream = server.GetStream();
                stream.ReadTimeout = 5000;

                byte[] body = Encoding.UTF8.GetBytes("keep alive");
                Assert.True(connection.SendPacket(KEEP_ALIVE_REQ, body, 0, body.Length, KEEP_ALIVE_REQ, KEEP_ALIVE_ACK));

                byte[] packet = new byte[PacketHeader.HEADER_SIZE + body.Length];
                Buffer.BlockCopy(ReadExactly(stream, PacketHeader.HEADER_SIZE), 0, packet, 0, PacketHeader.HEADER_SIZE);
                PacketHeader header = PacketHeader.Read(packet, 0);
                Assert.Equal(KEEP_ALIVE_REQ, header.PacketId);
                Assert.Equal(body.Length, header.Size);
                Buffer.BlockCopy(ReadExactly(stream, header.Size), 0, packet, PacketHeader.HEADER_SIZE, header.Size);
                // The body travels encoded; encoding it again with the same key gives it back.
                Assert.NotEqual("keep alive", Encoding.UTF8.GetString(packet, PacketHeader.HEADER_SIZE, header.Size));
                new MELLARO.Encrypter().Encode(ref packet, PacketHeader.HEADER_SIZE, header.Size);
                Assert.Equal("keep alive", Encoding.UTF8.GetString(packet, PacketHeader.HEADER_SIZE, header.Size));

                // The answer arrives in pieces, split inside its header; it is handed on whole.
                byte[] answer = PacketHeader.MakePacket(KEEP_ALIVE_ACK, Encoding.UTF8.GetBytes("alive"), 0, 5);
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
                Assert.False(connection.isConnected);
                NETWORK_ERROR error;
                Assert.False(connection.Errors.TryTake(out error, 300));
            }
            finally
            {
                MELLARO.Encrypter.SetIsEncrypt(false);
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
                listener.AcceptTcpClient().Close();

                NETWORK_ERROR error;
                Assert.True(connection.Errors.TryTake(out error, 5000));
                Assert.Equal(NETWORK_ERROR.DISCONNECTED, error);
                Assert.False(connection.isConnected);
                Assert.False(connection.SendPacket(KEEP_ALIVE_REQ, new byte[1], 0, 1, KEEP_ALIVE_REQ, KEEP_ALIVE_ACK));
            }
            finally
            {
                connection.Close();
                listener.Stop();
            }
        }
    }
}
