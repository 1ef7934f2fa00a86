// Stand-in for the account (auth) server: TCP on 127.0.0.1 in the auth client's own framing, a
// 5-byte HEADER (size with the header, checksum, command) and the packet structs written field by
// field by the client's RawSerializer. It accepts the device's own account, the one whose user id
// is the device id, hands out an auth key for the automatic login that follows, and names the game
// server to connect to.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ValtaNix.AuthServer.PROTOCOL;
using ValtaNix.Net.Serialization;

namespace Servers
{
    public sealed class AuthServer : IDisposable
    {
        public const int HEADER_SIZE = 5;
        public const int RESULT_OK = 0;
        public const int RESULT_REFUSED = 1;

        sealed class Account
        {
            public long UserSN;
            public string AuthKey;
        }

        readonly TcpListener listener;
        readonly int gamePort;
        readonly ConcurrentDictionary<string, Account> accounts = new ConcurrentDictionary<string, Account>();
        long lastUserSN = 0;
        volatile bool running;

        public AuthServer(int port, int gamePort)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.gamePort = gamePort;
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            running = true;
            new Thread(AcceptLoop) { Name = "AuthServer_Accept", IsBackground = true }.Start();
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
                new Thread(() => Serve(socket)) { Name = "AuthServer_Client", IsBackground = true }.Start();
            }
        }

        void Serve(Socket socket)
        {
            try
            {
                using (socket)
                {
                    byte[] headerBuffer = new byte[HEADER_SIZE];
                    while (ReceiveAll(socket, headerBuffer))
                    {
                        HEADER header = new HEADER();
                        new RawSerializer(typeof(HEADER), false).Deserialize(ref header, new MemoryStream(headerBuffer));
                        if (header.Size < HEADER_SIZE)
                            return;

                        byte[] body = new byte[header.Size - HEADER_SIZE];
                        if (!ReceiveAll(socket, body))
                            return;

                        try
                        {
                            Dispatch(socket, (COMMAND)header.Command, body);
                        }
                        catch (Exception e) when (!(e is SocketException || e is ObjectDisposedException))
                        {
                            // A packet that can't be read is reported and left unanswered.
                            Console.WriteLine("[auth] {0} not read: {1}", (COMMAND)header.Command, e.Message);
                        }
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
            }
        }

        void Dispatch(Socket socket, COMMAND command, byte[] body)
        {
            switch (command)
            {
                case COMMAND.SU_MANUAL_LOGIN_REQ:
                    {
                        SU_MANUAL_LOGIN_REQ req = Read<SU_MANUAL_LOGIN_REQ>(body);
                        Send(socket, COMMAND.SU_LOGIN_ACK, ManualLogin(req));
                        break;
                    }
                case COMMAND.SU_AUTO_LOGIN_REQ:
                    {
                        SU_AUTO_LOGIN_REQ req = Read<SU_AUTO_LOGIN_REQ>(body);
                        Send(socket, COMMAND.SU_LOGIN_ACK, AutoLogin(req));
                        break;
                    }
                case COMMAND.SU_SERVERINFO_REQ:
                    {
                        SU_SERVERINFO_ACK ack = new SU_SERVERINFO_ACK();
                        ack.LastConnected_serverID = GameServer.SERVER_ID;
                        ack.serverListCount = 1;
                        // One entry: the game server's id, address and port.
                        ack.serverList = string.Format("{0},{1},{2}", GameServer.SERVER_ID, IPAddress.Loopback, gamePort);
                        ack.maintenance_msg = string.Empty;
                        Send(socket, COMMAND.SU_SERVERINFO_ACK, ack);
                        break;
                    }
                case COMMAND.SU_Auth_End_NFY:
                    break;
                default:
                    Console.WriteLine("[auth] no answer here for {0}", command);
                    break;
            }
        }

        /// <summary>
        /// The device's own account signs in: its user id is the device id it sends.
        /// </summary>
        SU_LOGIN_ACK ManualLogin(SU_MANUAL_LOGIN_REQ req)
        {
            SU_LOGIN_ACK ack = Blank();
            if (string.IsNullOrEmpty(req.userID) || req.userID != req.deviceID)
            {
                ack.Result = RESULT_REFUSED;
                return ack;
            }

            Account account = accounts.GetOrAdd(req.userID, id => new Account { UserSN = Interlocked.Increment(ref lastUserSN) });
            account.AuthKey = Guid.NewGuid().ToString();
            Console.WriteLine("[auth] login of {0} as account {1}", req.userID, account.UserSN);

            ack.userSN = account.UserSN;
            ack.authkey = account.AuthKey;
            ack.authPlatformType = req.authPlatform;
            ack.Result = RESULT_OK;
            return ack;
        }

        /// <summary>
        /// The automatic login holds when the key is the one last handed to that account.
        /// </summary>
        SU_LOGIN_ACK AutoLogin(SU_AUTO_LOGIN_REQ req)
        {
            SU_LOGIN_ACK ack = Blank();
            ack.Result = RESULT_REFUSED;
            foreach (Account account in accounts.Values)
            {
                if (account.UserSN == req.userSN && account.AuthKey == req.authkey)
                {
                    ack.userSN = account.UserSN;
                    ack.authkey = account.AuthKey;
                    ack.Result = RESULT_OK;
                    break;
                }
            }
            return ack;
        }

        static SU_LOGIN_ACK Blank()
        {
            SU_LOGIN_ACK ack = new SU_LOGIN_ACK();
            ack.authkey = string.Empty;
            ack.extraDataContext = string.Empty;
            ack.lastConnectCharName = string.Empty;
            ack.lastConnectWorldID = GameServer.SERVER_ID;
            return ack;
        }

        static T Read<T>(byte[] body) where T : struct
        {
            T packet = new T();
            new RawSerializer(typeof(T), false).Deserialize(ref packet, new MemoryStream(body));
            return packet;
        }

        static void Send(Socket socket, COMMAND command, object packet)
        {
            MemoryStream body = new MemoryStream();
            int size;
            new RawSerializer(packet.GetType(), false).Serialize(packet, body, out size);

            MemoryStream header = new MemoryStream();
            int headerSize;
            new RawSerializer(typeof(HEADER), false).Serialize(new HEADER((ushort)(size + HEADER_SIZE), (ushort)command), header, out headerSize);

            lock (socket)
            {
                socket.Send(header.ToArray());
                socket.Send(body.ToArray());
            }
        }

        static bool ReceiveAll(Socket socket, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int received = socket.Receive(buffer, offset, buffer.Length - offset, SocketFlags.None);
                if (received <= 0)
                    return false;
                offset += received;
            }
            return true;
        }
    }
}
