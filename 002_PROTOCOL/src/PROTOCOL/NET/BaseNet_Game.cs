using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PROTOCOL
{
    /// <summary>
    /// The TCP connection to the game server. Every packet is a PacketHeader followed by its body;
    /// the body of a sent packet is encoded by the Encrypter when encryption is on, a received body is
    /// passed on as it came. Each connection has its own receive thread, which reads whole packets and
    /// hands them to OnReceivePacket, so the handlers run on that thread.
    /// </summary>
    public abstract partial class BaseNet_Game
    {
        private readonly object m_lock = new object();
        private readonly object m_sendLock = new object();
        private readonly MELLARO.Encrypter m_encrypter = new MELLARO.Encrypter();

        private Socket m_socket;
        private string m_strIP;
        private int m_iPort;
        private SendPacketData m_lastSend;

        public bool isConnected
        {
            get
            {
                Socket socket = m_socket;
                return socket != null && socket.Connected;
            }
        }

        /// <summary>
        /// A host name is looked up and its first IPv4 address returned; an address, or a name that
        /// can't be looked up, comes back as it was given.
        /// </summary>
        public static string CovertDomainToIP(string domain)
        {
            IPAddress address;
            if (string.IsNullOrEmpty(domain) || IPAddress.TryParse(domain, out address))
                return domain;

            try
            {
                foreach (IPAddress entry in Dns.GetHostAddresses(domain))
                {
                    if (entry.AddressFamily == AddressFamily.InterNetwork)
                        return entry.ToString();
                }
            }
            catch (SocketException)
            {
            }
            return domain;
        }

        /// <summary>
        /// Closes any open connection, then connects and starts the receive thread. The address is
        /// kept for ReConnectServer.
        /// </summary>
        public bool ConnectGameServer(string ip, int port)
        {
            Close();

            m_strIP = ip;
            m_iPort = port;

            Socket socket = null;
            try
            {
                IPAddress address = IPAddress.Parse(ip);
                socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                socket.NoDelay = true;
                socket.Connect(address, port);
            }
            catch (Exception e) when (e is SocketException || e is FormatException)
            {
                if (socket != null)
                    socket.Close();
                return false;
            }

            lock (m_lock)
            {
                m_socket = socket;
            }

            Thread recvThread = new Thread(() => RecvThread(socket));
            recvThread.Name = "GameServer_Recv";
            recvThread.IsBackground = true;
            recvThread.Start();
            return true;
        }

        /// <summary>
        /// Connects again to the last server; false when that fails or no server is known.
        /// </summary>
        public bool ReConnectServer()
        {
            if (string.IsNullOrEmpty(m_strIP))
                return false;

            return ConnectGameServer(m_strIP, m_iPort);
        }

        /// <summary>
        /// Closing is not an error: the receive thread of the closed socket ends without reporting
        /// one. Safe to call from a handler, that is from the receive thread itself.
        /// </summary>
        public void Close()
        {
            Socket socket;
            lock (m_lock)
            {
                socket = m_socket;
                m_socket = null;
            }

            if (socket == null)
                return;

            try
            {
                if (socket.Connected)
                    socket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            socket.Close();
        }

        /// <summary>
        /// After a logout the server is forgotten, so nothing reconnects to it, and the encryption key
        /// starts over.
        /// </summary>
        public void Logouted()
        {
            m_strIP = null;
            m_iPort = 0;
            m_encrypter.ResetKey();
        }

        /// <summary>
        /// Sends one packet: the header with packetId and then length bytes of body. sendId and
        /// recvId name the request and the answer it waits for. False when not connected or the
        /// socket fails; a failing socket is reported as a socket error.
        /// </summary>
        public bool SendPacket(int packetId, byte[] body, int offset, int length, int sendId, int recvId)
        {
            Socket socket = m_socket;
            if (socket == null || !socket.Connected)
                return false;

            byte[] packet = PacketHeader.MakePacket(packetId, body, offset, length);
            lock (m_sendLock)
            {
                m_encrypter.Encode(ref packet, PacketHeader.HEADER_SIZE, length);

                m_lastSend.sendId = sendId;
                m_lastSend.recvID = recvId;
                m_lastSend.data = packet;
                m_lastSend.sizePacket = packet.Length;
                m_lastSend.position = 0;
                try
                {
                    while (m_lastSend.position < m_lastSend.sizePacket)
                    {
                        m_lastSend.position += socket.Send(packet, m_lastSend.position, m_lastSend.sizePacket - m_lastSend.position, SocketFlags.None);
                    }
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    if (IsCurrent(socket))
                    {
                        Close();
                        OnNetworkError(NETWORK_ERROR.SOCKET_ERROR);
                    }
                    return false;
                }
            }
            return true;
        }

        private bool IsCurrent(Socket socket)
        {
            lock (m_lock)
            {
                return m_socket == socket;
            }
        }

        private void RecvThread(Socket socket)
        {
            byte[] headerBuffer = new byte[PacketHeader.HEADER_SIZE];
            NETWORK_ERROR error = NETWORK_ERROR.NONE;
            try
            {
                while (true)
                {
                    if (!ReceiveAll(socket, headerBuffer, 0, PacketHeader.HEADER_SIZE))
                    {
                        error = NETWORK_ERROR.DISCONNECTED;
                        break;
                    }

                    PacketHeader header = PacketHeader.Read(headerBuffer, 0);
                    if (header.Size < 0)
                    {
                        error = NETWORK_ERROR.RECEIVE_FAIL;
                        break;
                    }

                    // The handlers read the body from index HEADER_SIZE of a buffer that holds
                    // the whole packet.
                    byte[] packet = new byte[PacketHeader.HEADER_SIZE + header.Size];
                    Buffer.BlockCopy(headerBuffer, 0, packet, 0, PacketHeader.HEADER_SIZE);
                    if (!ReceiveAll(socket, packet, PacketHeader.HEADER_SIZE, header.Size))
                    {
                        error = NETWORK_ERROR.DISCONNECTED;
                        break;
                    }

                    if (!IsCurrent(socket))
                        return;

                    OnReceivePacket(packet, PacketHeader.HEADER_SIZE, header);
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                error = NETWORK_ERROR.SOCKET_ERROR;
            }

            if (IsCurrent(socket))
            {
                Close();
                OnNetworkError(error);
            }
        }

        private static bool ReceiveAll(Socket socket, byte[] buffer, int offset, int count)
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

        /// <summary>
        /// One whole packet: its body starts at index and is header.Size bytes long.
        /// </summary>
        protected abstract void OnReceivePacket(byte[] buffer, int index, PacketHeader header);

        /// <summary>
        /// The connection broke without Close being called.
        /// </summary>
        protected abstract void OnNetworkError(NETWORK_ERROR error);
    }
}
