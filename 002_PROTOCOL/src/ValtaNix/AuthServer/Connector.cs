/*
 * Keeps one shared TCP connection to the auth server and drives it with polling loops. Static
 * Start builds the single instance, opens the socket and starts up to three threads that sleep 10
 * ms between passes. The core loop retries Connect and watches a reply timeout, the send loop
 * calls Sender.Send, and the receive loop calls Receiver.Recv, which dispatches replies to the
 * AuthServerHandler. The two stopwatches are the state these loops and Receiver share. The request
 * methods mostly pass their arguments to matching Sender methods.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using ValtaNix.AuthServer.PROTOCOL;

namespace ValtaNix.AuthServer
{
    public class Connector
    {
        /// <summary>
        /// Category written as the second column of each log line. Receiver logs each dispatched
        /// packet as RS, and the reconnect messages here use INFO.
        /// </summary>
        public enum LOGTYPE
        {
            SS = 0,
            SF = 1,
            RS = 2,
            RF = 3,
            INFO = 4
        }

        /// <summary>
        /// Each thread's bool flag is its loop condition. Close clears the flag before joining, so
        /// the loop ends after its current pass and 10 ms sleep.
        /// </summary>
        private Thread _recvThread = null;
        private bool _recvRun = false;

        private Thread _sendThread = null;
        private bool _sendRun = false;

        private Thread _coreThread = null;
        private bool _coreRun = false;
        
        private IPAddress _connectIP;
        private int _connectPort;
        private Socket _sock;

        private string _serverName = string.Empty;
        private string _serverType = string.Empty;

        /// <summary>
        /// _stopwatch_connect times the current connection attempt, so CoreUpdate waits 5 seconds
        /// between retries. _stopwatch_Timeout measures how long a reply has been pending, and
        /// Receiver stops it when a packet body arrives.
        /// </summary>
        private Stopwatch _stopwatch_connect = new Stopwatch();
        private Stopwatch _stopwatch_Timeout = new Stopwatch();

        private Sender _sender;
        private Receiver _receiver;
        private AuthServerHandler _handler;

        private string _logPath = string.Empty;

        /// <summary>
        /// Set only after a Connect call completes without exception. ReStart does nothing until
        /// then.
        /// </summary>
        private bool isInitialized = false;

        /// <summary>
        /// When false, no receive thread is made, so incoming packets are read only when the caller
        /// calls RecvUpdate itself.
        /// </summary>
        private bool _useRecvThread = true;

        /// <summary>
        /// Only stores settings and builds the Sender and Receiver; no socket or thread exists
        /// until Open. IPAddress.Parse throws FormatException for text that is not an IP address.
        /// </summary>
        private Connector(string serverName, string serverType, string connectIP, int connectPort, AuthServerHandler handler, bool useRecvThread)
        {
            _recvRun = false;
            _sendRun = false;
            _serverName = serverName;
            _serverType = serverType;

            _connectIP = IPAddress.Parse(connectIP);
            _connectPort = connectPort;

            _handler = handler;
            _sender = new Sender(this, serverName, serverType, _handler);
            _receiver = new Receiver(this);

            _useRecvThread = useRecvThread;
        }

        public Socket Sock
        {
            get
            {
                return _sock;
            }
        }

        /// <summary>
        /// Socket.Connected reflects the state as of the last socket operation, so this can stay
        /// true after the peer has gone, until a send or receive fails.
        /// </summary>
        public bool Established
        {
            get
            {
                if (_sock == null)
                    return false;

                return (_sock.Connected);
            }
        }

        public string ExecArgs { get;  set; }

        public AuthServerHandler Handle
        {
            get { return _handler; }
        }

        /// <summary>
        /// Resets and starts the reply timer. If 10 seconds pass without Receiver calling
        /// StopTimeoutCheck, CoreUpdate treats the server as unresponsive.
        /// </summary>
        public void StartTimeoutCheck()
        {
            _stopwatch_Timeout.Reset();
            _stopwatch_Timeout.Start();
        }

        public void StopTimeoutCheck()
        {
            _stopwatch_Timeout.Stop();
        }

        public string LogPath
        {
            get { return _logPath; }
        }

        /// <summary>
        /// Creates the socket if needed and starts whichever of the three threads are missing,
        /// leaving running ones alone. It returns true in every case, even when the connect attempt
        /// failed.
        /// </summary>
        private bool Open()
        {
            if (_sock == null)
            {
                _sock = new Socket(_connectIP.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                _sock.ReceiveBufferSize = 32000; // 원래 8000 이번에 32000
            }

            // Resetting the connect timer to zero makes the core loop's first pass try to connect
            // at once.
            _stopwatch_connect.Stop();
            _stopwatch_connect.Reset();

            // On a first start with a receive thread, Open does not call Connect; the core thread
            // connects on its first pass because the connect timer reads 0. When the receive
            // thread already exists, or is not used, Open connects here on the calling thread.
            if (_useRecvThread)
            {
                if (_recvThread == null)
                {
                    _recvRun = true;
                    _recvThread = new Thread(new ThreadStart(RecvUpdateThread));
                    _recvThread.Name = _serverType + "_connector_Recv";
                    _recvThread.Start();
                }
                else
                {
                    Connect();
                }
            }
            else
            {
                Connect();
            }

            if (_sendThread == null)
            {
                _sendRun = true;
                _sendThread = new Thread(new ThreadStart(SendUpdateThread));
                _sendThread.Name = _serverType + "_connector_Send";
                _sendThread.Start();
            }

            if (_coreThread == null)
            {
                _coreRun = true;
                _coreThread = new Thread(new ThreadStart(CoreUpdateThread));
                _coreThread.Name = _serverType + "_connector_Core";
                _coreThread.Start();
            }

            return (true);
        }

        /// <summary>
        /// Stops the core, receive and send threads in that order, then disposes the socket and
        /// sets it to null so Start or ReStart rebuilds it through Open. The timeout timer is reset
        /// so a later Open starts with no pending timeout.
        /// </summary>
        private void Close()
        {
            _stopwatch_Timeout.Stop();
            _stopwatch_Timeout.Reset();

            _coreRun = false;
            if (_coreThread != null)
            {
                if (_coreThread != Thread.CurrentThread)
                    _coreThread.Join();
                _coreThread = null;
            }

            _recvRun = false;
            if (_recvThread != null)
            {
                if(_recvThread.IsAlive ==true)
                    _recvThread.Join();

                _recvThread = null;
            }

            _sendRun = false;
            if (_sendThread != null)
            {
                if(_sendThread.IsAlive == true)
                    _sendThread.Join();

                _sendThread = null;
            }

            if (_sock != null)
            {

                _sock.Close();
                _sock = null;
            }
        }

        /// <summary>
        /// Makes one blocking connect attempt to the stored endpoint. It restarts the connect timer
        /// first, so CoreUpdate waits 5 seconds before the next try. A socket that already has a
        /// local endpoint is replaced, so later attempts use a new socket. SocketException is only
        /// printed to the console.
        /// </summary>
        private void Connect()
        {
            try
            {
                // 기존의 서버리스트중 다른 서버로 이동 시켜야 하기 때문에 심레가 존재하는 상태라면 소켓을 클리어
                if (_sock != null && _sock.LocalEndPoint != null)
                {
                    _sock.Close();
                    _sock = new Socket(_connectIP.AddressFamily, SocketType.Stream, ProtocolType.Tcp); // 소켓이 닫혀있는 경우는 다시 생성
                }

                _stopwatch_connect.Stop();
                _stopwatch_connect.Reset();
                _stopwatch_connect.Start();

                _sock.Connect(_connectIP, _connectPort);

                isInitialized = true;
            }
            catch (SocketException e)
            {
                Console.WriteLine(" [{0}] >> {1}", _serverName, e.Message);
            }
        }

        private void CoreUpdateThread()
        {
            while (_coreRun)
            {
                CoreUpdate();

                Thread.Sleep(10);
            }
        }

        public void CoreUpdate()
        {
            long connectingTime = _stopwatch_connect.ElapsedMilliseconds;
            // True when the timer was reset (0 ms) or at least 5000 ms have passed since the last
            // attempt. For example, an attempt at 0 s that fails is retried on the first pass at
            // or after 5 s.
            bool trytoConncet = (connectingTime == 0 || connectingTime >= 5000) ? true : false;
            if (Established == false && trytoConncet)
            {
                Connect();
                // A connection attempt also starts the reply timer if it is idle, so a server that
                // stays unreachable trips the 10-second check below.
                if (!_stopwatch_Timeout.IsRunning)
                    _stopwatch_Timeout.Start();
            }

            // Elapsed.Seconds is the seconds part of the TimeSpan, so this fires once 11 whole
            // seconds have passed. The timer is reset first so each timeout is handled once. If
            // the static ParallelServer lists servers, the connection is moved; otherwise the
            // handler gets RECVERR.
            if (_stopwatch_Timeout.Elapsed.Seconds > 10)
            {
                _stopwatch_Timeout.Stop();
                _stopwatch_Timeout.Reset();

                // 다른 서버가 존재하면 다른 서버로 이동 시키고 아니면 에러 보냄
                if (m_parallelServer.ServerListCount > 0)
                {
                    ReConnectToAnotherServer();
                }
                else
                {
                    _handler.Occur_PacketError(PACKETERRORTYPE.RECVERR);
                }
            }
        }

        private void RecvUpdateThread()
        {
            while (_recvRun)
            {
                RecvUpdate();

                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Called by the receive thread, or by the caller when no receive thread is used. Each call
        /// reads at most one header and one body, and handler callbacks run on this thread.
        /// </summary>
        public void RecvUpdate()
        {
            _receiver.Recv();
        }

        private void SendUpdateThread()
        {
            while (_sendRun)
            {
                SendUpdate();

                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Each pass hands control to Sender.Send on whichever thread calls this, normally the send
        /// thread.
        /// </summary>
        public void SendUpdate()
        {
            _sender.Send();
        }

        /// <summary>
        /// Runs on the core thread from CoreUpdate. Closing the shared instance ends the core loop,
        /// so nothing reconnects afterwards until Start or ReStart calls Open again. When another
        /// server is available, its address and port replace the stored endpoint. Otherwise the
        /// handler gets RECONNECTERR and the old endpoint stays.
        /// </summary>
        private void ReConnectToAnotherServer()
        {
            if (_connector == null)
                return;

             // Close joins the core thread unless this runs on that thread.
             _connector.Close();

            // 다음 Server로 세팅하기
            if (m_parallelServer.hasNext() == true)
            {
                // Only the part from the last dot is logged; for example, "a.b.c.7" gives ".7".
                WriteLog(LOGTYPE.INFO, string.Format("Reconnect to {0}", m_parallelServer.GetIP().Substring(m_parallelServer.GetIP().LastIndexOf("."))));
            }
            else
            {
                _handler.Occur_PacketError(PACKETERRORTYPE.RECONNECTERR);
                WriteLog(LOGTYPE.INFO, string.Format("All {0} is busy. try again later", _serverName));
                return;
            }

            // Only the stored endpoint changes here. The new server is contacted when Open next
            // runs Connect or the core loop retries.
            _connector._connectIP = IPAddress.Parse(m_parallelServer.GetIP());
            _connector._connectPort = m_parallelServer.GetPORT();
        }

        /// <summary>
        /// False when there is no socket or it is not connected. Otherwise Socket.Poll waits up to
        /// microSeconds; for SelectRead it returns true when data is waiting or the connection was
        /// closed.
        /// </summary>
        public bool Poll(SelectMode mode, int microSeconds)
        {
            if (_sock == null)
                return (false);

            return (_sock.Connected && _sock.Poll(microSeconds, mode));
        }

        /// <summary>
        /// Acts on the shared instance and does nothing until a first connection has succeeded.
        /// With no socket (after Stop or a server switch), Open rebuilds the socket and threads.
        /// With a disconnected socket, it retries Connect. With a live socket, it closes it and
        /// Open builds and connects a new one.
        /// </summary>
        public bool ReStart()
        {
            if (isInitialized == false)
            {
                return false;
            }

            if (_connector == null)
            {
                return (false);
            }

            if (_connector._sock == null)
            {
                bool bRet = _connector.Open();
                return (bRet);
            }
            else if (_connector._sock.Connected == false)
            {
                _connector.Connect();

                return true;
            }
            else
            {
                _connector._sock.Close();
                _connector._sock = null;

                bool bRet = _connector.Open();
                return (bRet);
            }
        }

        /// <summary>
        /// Appends one UTF-8 line to a file in the shared instance's LogPath, opening and closing
        /// the file on each call. It returns false when that directory does not exist or writing
        /// throws; write errors go to NDebug.Log.
        /// </summary>
        public bool WriteLog(LOGTYPE type, string log)
        {
            try
            {
                if (Directory.Exists(_connector.LogPath) == false)
                    return (false);

                // Start lowercases the server type, so type "Auth" writes to "authlog.txt".
                string thisPath = string.Format("{0}log.txt", _serverType);
                using (StreamWriter log_file = new StreamWriter(Path.Combine(_connector.LogPath, thisPath), true, System.Text.Encoding.UTF8))
                {
                    // Fields are local time, the LOGTYPE name and the message, separated by tabs.
                    log_file.Write("{0}\t{1}\t{2}\r\n", DateTime.Now, type, log);
                    log_file.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                NDebug.Log("WriteLog Exception : " + e.Message);

                return false;
            }
        }

        public static Connector Instance 
        {
            get { return _connector; }
        }

        /// <summary>
        /// Static, so the server list persists across Stop and Start of the shared instance.
        /// </summary>
        static ParallelServer m_parallelServer = new ParallelServer();

        private static Connector _connector = null;
        /// <summary>
        /// Builds the shared instance on the first call and opens it. Later calls keep that
        /// instance and only swap the handler, ignoring the new name, type, address, port, log path
        /// and thread option. They reopen when Stop cleared the socket, or retry Connect when it is
        /// disconnected. Every branch returns true.
        /// </summary>
        public static bool Start(string serverName, string serverType, string connectIP, int connectPort, AuthServerHandler handler, string local_location, bool useUpdateThread=true)
        {
            if (_connector == null)
            {
                _connector = new Connector(serverName, serverType.ToLower(), connectIP, connectPort, handler, useUpdateThread);
                _connector._logPath = local_location;

                bool bRet = _connector.Open();
                return (bRet);
            }
            else
            {
                if (_connector._sock == null)
                {
                    _connector._handler = handler;
                    bool bRet = _connector.Open();
                    return (bRet);
                }
                else
                {
                    _connector._handler = handler;

                    if (_connector._sock.Connected == false)
                        _connector.Connect();

                    return (true);
                }
            }
        }

        /// <summary>
        /// Closes the socket and threads but keeps the instance, so a later Start reopens it with
        /// its first settings. Returns false only if Start was never called.
        /// </summary>
        public static bool Stop()
        {
            if (_connector != null)
            {
                _connector.Close();

                return (true);
            }

            return (false);
        }

        /// <summary>
        /// This and the request methods below pass their arguments unchanged to the matching Sender
        /// method. The send loop's SendUpdate is what calls Sender.Send.
        /// </summary>
        public void CheckClientVersion(int masterLevel, int APKVersion)
        {
            _sender.send_SU_Check_APK_Patch_REQ(masterLevel, APKVersion);
        }

        public void GetExtraData(string section, string column)
        {
            _sender.send_SU_EXTRA_DATA_REQ(section, column);
        }

        public void Member_Ins(string id, string pw, int platform, int authPlatform, string deviceID, long userSN)
        {
            _sender.send_SU_Member_Ins_REQ(id, pw, platform, authPlatform, deviceID, userSN);
        }

        public void Member_Auth(string id, string pw, int authPlatform, string deviceID)
        {
            _sender.send_SU_Member_Auth_REQ(id, pw, authPlatform, deviceID);
        }

        public void AuthkeyCheck(string authkey, long userSN ,int serverid)
        {
            _sender.send_SU_AuthKeyCheck_REQ(authkey, userSN , serverid);
        }

        public void PassFind(string id)
        {
            _sender.send_SU_PasswordSearchSet_REQ(id);
        }

        public void OTP_AuthKey(string id, long userSN, int authPlatform, string worldType, OTP_EXTRATYPE ExtraType)
        {
            _sender.send_SU_OTP_Auth_Set_REQ(id, userSN, authPlatform, worldType, ExtraType);
        }

        public void PushTokenSet(long userSN, string hashID, string pushToken, int global)
        {
            _sender.send_SU_PushToken_Set_REQ(userSN, hashID, pushToken, global);
        }

        public void OTP_RegionSchool(long userSN, string nickName, int schoolID, int authLevel, int worldID)
        {
            _sender.send_SU_OTP_Region_School_Set_REQ(userSN, nickName, schoolID, authLevel, worldID);
        }

        public void MemberCheck(string id)
        {
            _sender.send_SU_Member_Check_Get_REQ(id);
        }

        public void Member_LoginInfo_Change(long userSN,string id, string pw, int authPlatform)
        {
            _sender.send_SU_Member_Login_info_Change_REQ(userSN, id, pw, authPlatform);
        }

        public void Manual_Login(string userID, string pw, int authPlatform, int playform, string deviceID, int clientVersion, string extraDataSection ,string extraDataColumn)
        {
            _sender.send_SU_Manual_Login_REQ(userID, pw, authPlatform, playform, deviceID, clientVersion, extraDataSection, extraDataColumn);
        }

        public void Auto_Login(string Authkey, long userSN, int clientVersion, string extraDataSection, string extraDataColumn)
        {
            _sender.send_SU_Auto_Login_REQ(Authkey, userSN, clientVersion, extraDataSection, extraDataColumn);
        }

        /// <summary>
        /// Unlike the other requests, this one is skipped when the socket is not connected or no
        /// Sender exists.
        /// </summary>
        public void AuthEnd()
        {
            NDebug.Log("AuthEnd Call!!!");
            if ( Established == false || _sender == null)
                return;

            _sender.send_SU_Auth_End_NFY();
        }

        public void WebViewCheckGet()
        {
            _sender.send_SU_Board_PGList_REQ();
        }

        // 로그인시 worldID찾는
        public void LoginBypassSelList(long userSN)
        {
            _sender.send_SU_Login_Bypass_Sel_List_REQ(userSN);
        }
        public void WorldList(long userSN)
        {
            _sender.send_SU_WorldList_Get_REQ(userSN);
        }

        public void WorldServerList(short worldID)
        {
            _sender.send_SU_ServerList_Get_REQ(worldID);
        }

        public void ServerInfo(long userSN, int mcc)
        {
            _sender.send_SU_SERVERINFO_REQ(userSN, mcc);
        }

        public void OutMemberReset(long userSN)
        {
            _sender.send_SU_OUT_MEMBER_RESET_REQ(userSN);
        }
        public void MaintenanceTime(string whiteip, long userSN, int serverid)
        {
            _sender.send_SU_SERVER_MAINTENANCE_TIME_REQ(whiteip, userSN, serverid);
        }

        public void LoginChangeInfo(string UID, string pw, int authPlatform, long userID, int serverID)
        {
            _sender.send_SU_LOGIN_CHANGE_INFO_REQ(UID, pw, authPlatform, userID, serverID);
        }
    }
}
