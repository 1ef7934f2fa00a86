/*
 * Queues authentication-server request packets and writes them one at a time to the parent
 * Connector's socket, retrying and restarting the connection when a write cannot be completed.
 * Each send_ method builds a protocol packet, hashing passwords with SHA1 where needed, and only
 * enqueues it; nothing reaches the network until Send is called, which handles at most one packet
 * per call and so has to be called repeatedly. __send writes a 5-byte header plus payload, records
 * the last command so ReSend can repeat it, and clears the busy state only on success. While the
 * connection is down, Send asks Connector.Instance to restart up to three times and logs the last
 * failure once a five-second wait passes.
 */
using ValtaNix.AuthServer.PROTOCOL;
using ValtaNix.Net.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace ValtaNix.AuthServer
{
    class Sender
    {
        Connector _parent;
        private string _serverKey;
        /// <summary>
        /// Command and packet of the most recent __send attempt, stored before writing so ReSend
        /// can repeat them after a failed write.
        /// </summary>
        private object lastSendPacket = null;
        private COMMAND lastSendcommand = COMMAND.NONE;
        /// <summary>
        /// _isBusy and _isFinish are set together by Send when a packet is dequeued and cleared
        /// together only after a successful write; while _isBusy is true and _isFinish false, each
        /// connected Send repeats the last packet instead of taking a new one.
        /// </summary>
        private bool _isBusy = false;
        private bool _isFinish = true;
        /// <summary>
        /// Connection restarts attempted since the last successful write; reset to 0 only in __send
        /// and capped by retryCountMax.
        /// </summary>
        private int retryCount = 0;
        /// <summary>
        /// Queue.Synchronized makes each Enqueue and Dequeue call thread-safe; items are
        /// PacketQueueInstance values boxed as object.
        /// </summary>
        private Queue packetQueue = Queue.Synchronized(new Queue());
        private readonly int retryCountMax = 3;
        /// <summary>
        /// Message of the last exception thrown while writing to the socket, logged by Send when
        /// the restart wait expires.
        /// </summary>
        private string errorMessage = string.Empty;
        /// <summary>
        /// Commands that get no reply and so skip the timeout check; SetNotReturnPacketList adds no
        /// entries, so NeedTimeoutCheck relies on the _NFY suffix alone.
        /// </summary>
        List<COMMAND> NotReturnPacketList = new List<COMMAND>();
        /// <summary>
        /// Measures time since the last connection restart; while no restart is in progress it is
        /// kept stopped at zero, and Send treats a zero reading as permission to restart.
        /// </summary>
        Stopwatch _stopwatch_Restart = new Stopwatch();

        /// <summary>
        /// Pairs a command with its packet object so the queue can carry both; the packet's runtime
        /// type decides how RawSerializer lays it out.
        /// </summary>
        public struct PacketQueueInstance
        {
            public COMMAND command;
            public object packet;

            public PacketQueueInstance(COMMAND _command, object _packet)
            {
                command = _command;
                packet = _packet;
            }
        }
        
        private class StatsInfo
        {
            private DateTime _last;

            public int inPackets, outPackets, dispatched, processed;

            public StatsInfo()
            {
                this._last = DateTime.Now;
                this.inPackets = 0;
                this.outPackets = 0;
                this.dispatched = 0;
                this.processed = 0;
            }

            /// <summary>
            /// Returns 10,000,000 divided by the ticks since construction, which is the reciprocal
            /// of the elapsed seconds because one tick is 100 ns. For example, after 0.5 s there
            /// are 5,000,000 ticks, giving 2.0. With zero ticks elapsed, the double division yields
            /// positive infinity rather than throwing.
            /// </summary>
            public double Delta
            {
                get
                {
                    TimeSpan span = DateTime.Now - this._last;
                    return (10000000.0 / span.Ticks);
                }
            }
        }

        //***** Constructors
        public Sender(Connector parent, string serverName, string serverType, AuthServerHandler handler)
        {
            this._parent = parent;
            this._serverKey = string.Empty;
            
            // Stopping and resetting leaves ElapsedMilliseconds at 0, which lets the first Send
            // made while disconnected trigger a restart immediately.
            _stopwatch_Restart.Stop();
            _stopwatch_Restart.Reset();

            SetNotReturnPacketList();
        }

        //***** Properties
        public string ServerKey
        {
            get { return _serverKey; }
            set { this._serverKey = value; }
        }

        int UsedMemory
        {
            get
            {
                // Peak, not current, working set of the process, converted from bytes to KiB:
                // 104,857,600 bytes gives 102,400.
                return (int)(Process.GetCurrentProcess().PeakWorkingSet64 / 1024);
            }
        }

        //***** Methods

        public void Send()
        {
            // While connected, any restart timer is cleared and at most one packet is handled per
            // call: either the next queued packet, or a repeat of the previous one whose write
            // threw.
            if( _parent.Established == true)
            {
                _stopwatch_Restart.Stop();
                _stopwatch_Restart.Reset();

                if (_isBusy == false)
                {
                    if (packetQueue.Count > 0)
                    {
                        // The flags are raised before the write so that, if the socket write
                        // inside __send throws, the next call takes the ReSend branch.
                        _isBusy = true;
                        _isFinish = false;
                        PacketQueueInstance pQueue = (PacketQueueInstance)packetQueue.Dequeue();

                        __send(pQueue.command, pQueue.packet);
                    }
                }
                else
                {
                    if(_isBusy == true && _isFinish == false)
                    {
                        ReSend();
                    }
                }
            }
            else
            {
                // _isFinish being false means a dequeued packet was never written successfully, so
                // recovery runs even when the queue is empty.
                if (packetQueue.Count > 0 || _isFinish == false)
                {
                    // A restart happens only when no restart timer is running and fewer than three
                    // have been tried since the last successful write. Trace: a restart starts the
                    // timer, later calls wait until it passes 5,000 ms, then the log branch stops
                    // it at zero and the next call restarts again. Once retryCount reaches 3, the
                    // 5 s branch logs once and leaves the stopwatch stopped at zero, after which
                    // calls do nothing until a send succeeds.
                    if (_stopwatch_Restart.ElapsedMilliseconds == 0 && retryCount < retryCountMax)
                    {
                        retryCount++;

                        _stopwatch_Restart.Stop();
                        _stopwatch_Restart.Reset();
                        _stopwatch_Restart.Start();

                        // The restart goes through the static Connector.Instance rather than
                        // _parent.
                        Connector.Instance.ReStart();
                    }
                    else if (_stopwatch_Restart.ElapsedMilliseconds > 5000)
                    {
                        _stopwatch_Restart.Stop();
                        _stopwatch_Restart.Reset();

                        // Logs the numeric value of the last attempted command, then the stored
                        // exception message.
                        _parent.WriteLog(Connector.LOGTYPE.SF, string.Format("{0}", (ushort)lastSendcommand));
                        _parent.WriteLog(Connector.LOGTYPE.SF, errorMessage);
                    }
                }
            }
        }

        public void send_SU_Member_Ins_REQ(string id , string pw, int platform, int authPlatform, string deviceID, long userSN)
        {
            SU_Member_Insert_REQ packet = new SU_Member_Insert_REQ();

            // SHA1 of the UTF-8 password bytes, written as two lowercase hex digits per byte: 20
            // bytes give a 40-character string, which is uppercased before it is stored. A null pw
            // makes GetBytes throw before anything is queued.
            SHA1 sha1Enc = SHA1.Create();
            StringBuilder hash = new StringBuilder();

            byte[] data = sha1Enc.ComputeHash(Encoding.UTF8.GetBytes(pw));
            foreach (var singleData in data)
            {
                hash.Append(singleData.ToString("x2"));
            }

            packet.uid = id;
            packet.pwd = hash.ToString().ToUpper();
            packet.nPlatForm = platform;
            packet.authPlatform = authPlatform;
            packet.deviceID = deviceID;
            packet.userSN = userSN;

            // Only enqueues; the packet is written on a later Send call.
            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_Member_Insert_REQ, packet));
        }

        public void send_SU_Member_Auth_REQ(string id, string pw, int authPlatform, string deviceID)
        {
            SU_Member_Auth_REQ packet = new SU_Member_Auth_REQ();
            
            SHA1 sha1Enc = SHA1.Create();
            StringBuilder hash = new StringBuilder();

            byte[] data = sha1Enc.ComputeHash(Encoding.UTF8.GetBytes(pw));
            foreach (var singleData in data)
            {
                hash.Append(singleData.ToString("x2"));
            }

            packet.uid = id;
            // Same uppercase 40-character SHA1 hex digest as in send_SU_Member_Ins_REQ.
            packet.pwd = hash.ToString().ToUpper();
            packet.authPlatform = authPlatform;
            packet.deviceID = deviceID;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_Member_Auth_REQ, packet));
        }

        public void send_SU_AuthKeyCheck_REQ(string authkey, long userSN, int serverid)
        {
            SU_AuthkeyCheck_REQ packet = new SU_AuthkeyCheck_REQ();

            packet.userSN = userSN;
            packet.authkey = authkey;
            packet.serverid = serverid;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_AuthkeyCheck_REQ, packet));
        }

        public void send_SU_PasswordSearchSet_REQ(string id)
        {
            SU_PasswordSearchSet_REQ packet = new SU_PasswordSearchSet_REQ();

            packet.uid = id;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_PasswordSearchSet_REQ, packet));
        }

        public void send_SU_Board_PGList_REQ()
        {
            SU_Board_PGList_REQ packet = new SU_Board_PGList_REQ();

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_Board_PGList_REQ, packet));
        }

        public void send_SU_Login_Bypass_Sel_List_REQ(long userSN)
        {
            SU_Login_Bypass_Sel_List_REQ packet = new SU_Login_Bypass_Sel_List_REQ();
            packet.userSN = userSN;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_Login_Bypass_Sel_List_REQ, packet));
        }

        public void send_SU_WorldList_Get_REQ(long userSN)
        {
            SU_WorldList_Get_REQ packet = new SU_WorldList_Get_REQ();
            packet.userSN = userSN;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_WorldList_Get_REQ, packet));
        }

        public void send_SU_ServerList_Get_REQ(short worldID)
        {
            SU_ServerList_Get_REQ packet = new SU_ServerList_Get_REQ();
            packet.worldID = worldID;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_ServerList_Get_REQ, packet));
        }

        public void send_SU_OTP_Auth_Set_REQ(string id, long userSN, int authPlatform, string worldType, OTP_EXTRATYPE ExtraType)
        {
            SU_OTP_Auth_Set_REQ packet = new SU_OTP_Auth_Set_REQ();

            packet.userID = id;
            packet.userSN = userSN;
            packet.authplatform = authPlatform;
            packet.worldType = worldType;
            packet.ExtraType = ExtraType;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_OTP_Auth_Set_REQ, packet));
        }

        public void send_SU_Auth_End_NFY()
        {
            SU_Auth_End_NFY packet = new SU_Auth_End_NFY();

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_Auth_End_NFY, packet));
        }

        public void send_SU_PushToken_Set_REQ(long userSN, string hashID, string pushToken, int global)
        {
            SU_PushToken_Set_REQ packet = new SU_PushToken_Set_REQ();

            SHA1 sha1Enc = SHA1.Create();
            StringBuilder hash = new StringBuilder();

            // This hashes hashID rather than a password and keeps the hex digest lowercase, unlike
            // the uppercased digests in the login methods.
            byte[] data = sha1Enc.ComputeHash(Encoding.UTF8.GetBytes(hashID));
            foreach (var singleData in data)
            {
                hash.Append(singleData.ToString("x2"));
            }

            packet.userSN = userSN;
            packet.hashID = hash.ToString().ToLower();
            packet.pushToken = pushToken;
            packet.global = global;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_PushToken_Set_REQ, packet));
        }


        public void send_SU_OTP_Region_School_Set_REQ(long userSN, string nickName, int schoolID, int authLevel, int worldID)
        {
            SU_OTP_Region_School_Set_REQ packet = new SU_OTP_Region_School_Set_REQ();

            packet.userSN = userSN;
            packet.nickName = nickName;
            packet.schoolID = schoolID;
            packet.authLevel = authLevel;
            packet.worldID = worldID;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_OTP_Region_School_Set_REQ, packet));
        }


        public void send_SU_Member_Check_Get_REQ(string id)
        {
            SU_Member_Check_Get_REQ packet = new SU_Member_Check_Get_REQ();
            packet.id = id;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_Member_Check_Get_REQ, packet));
        }


        public void send_SU_Member_Login_info_Change_REQ(long userSN, string id, string pw, int authPlatform)
        {
            SU_Member_Login_info_Change_REQ packet = new SU_Member_Login_info_Change_REQ();

            SHA1 sha1Enc = SHA1.Create();
            StringBuilder hash = new StringBuilder();

            byte[] data = sha1Enc.ComputeHash(Encoding.UTF8.GetBytes(pw));
            foreach (var singleData in data)
            {
                hash.Append(singleData.ToString("x2"));
            }

            packet.userSN = userSN;
            packet.uid = id;
            // The password digest stays lowercase here, while send_SU_Member_Ins_REQ,
            // send_SU_Member_Auth_REQ, send_SU_Manual_Login_REQ and send_SU_LOGIN_CHANGE_INFO_REQ
            // uppercase theirs.
            packet.pwd = hash.ToString().ToLower();
            packet.authplatform = authPlatform;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_Member_Login_info_Change_REQ, packet));
        }

        public void send_SU_Check_APK_Patch_REQ(int masterLevel, int APKVersion)
        {
            SU_Check_APK_Patch_REQ packet = new SU_Check_APK_Patch_REQ();

            packet.masterLevel = masterLevel;
            // The APKVersion argument is carried in the clientVersion field.
            packet.clientVersion = APKVersion;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_Check_APK_Patch_REQ, packet));
        }

        public void send_SU_EXTRA_DATA_REQ(string section, string column)
        {
            SU_EXTRA_DATA_REQ packet = new SU_EXTRA_DATA_REQ();
            packet.section = section;
            packet.column = column;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_EXTRA_DATA_REQ, packet));
        }

        public void send_SU_Manual_Login_REQ(string userID, string pw, int authPlatform, int platform, string deviceID, int clientVersion, string extraDataSection, string extraDataColumn)
        {
            SU_MANUAL_LOGIN_REQ packet = new SU_MANUAL_LOGIN_REQ();

            SHA1 sha1Enc = SHA1.Create();
            StringBuilder hash = new StringBuilder();

            byte[] data = sha1Enc.ComputeHash(Encoding.UTF8.GetBytes(pw));
            foreach (var singleData in data)
            {
                hash.Append(singleData.ToString("x2"));
            }

            packet.userID = userID;
            packet.pwd = hash.ToString().ToUpper();
            packet.authPlatform = authPlatform;
            packet.platform = platform;
            packet.deviceID = deviceID;
            packet.clientVersion = clientVersion;
            packet.extraDataSection = extraDataSection;
            packet.extraDataColumn = extraDataColumn;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_MANUAL_LOGIN_REQ, packet));
        }

        public void send_SU_Auto_Login_REQ(string authkey, long userSN, int clientVersion, string extraDataSection, string extraDataColumn)
        {
            SU_AUTO_LOGIN_REQ packet = new SU_AUTO_LOGIN_REQ();
            packet.authkey = authkey;
            packet.userSN = userSN;
            packet.clientVersion = clientVersion;
            packet.extraDataSection = extraDataSection;
            packet.extraDataColumn = extraDataColumn;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_AUTO_LOGIN_REQ, packet));
        }

        public void send_SU_SERVERINFO_REQ(long userSN, int mcc)
        {
            SU_SERVERINFO_REQ packet = new SU_SERVERINFO_REQ();
            packet.userSN = userSN;
            packet.mcc = mcc;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_SERVERINFO_REQ, packet));
        }

        public void send_SU_OUT_MEMBER_RESET_REQ(long userSN)
        {
            SU_OUT_MEMBER_RESET_REQ packet = new SU_OUT_MEMBER_RESET_REQ();
            packet.userSN = userSN;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_OUT_MEMBER_RESET_REQ, packet));
        }

        public void send_SU_SERVER_MAINTENANCE_TIME_REQ(string whiteip, long userSN, int serverid)
        {
            SU_SERVER_MAINTENANCE_TIME_REQ packet = new SU_SERVER_MAINTENANCE_TIME_REQ();
            packet.userSN = userSN;
            packet.serverid = serverid;
            packet.whiteip = whiteip;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_SERVER_MAINTENANCE_TIME_REQ, packet));
        }

        public void send_SU_LOGIN_CHANGE_INFO_REQ(string UID, string pw, int authPlatform, long userID, int serverID)
        {
            SU_LOGIN_CHANGE_INFO_REQ packet = new SU_LOGIN_CHANGE_INFO_REQ();

            SHA1 sha1Enc = SHA1.Create();
            StringBuilder hash = new StringBuilder();

            byte[] data = sha1Enc.ComputeHash(Encoding.UTF8.GetBytes(pw));
            foreach (var singleData in data)
            {
                hash.Append(singleData.ToString("x2"));
            }

            packet.uid = UID;
            packet.pwd = hash.ToString().ToUpper();
            packet.authPlatform = authPlatform;
            // The long userID argument goes to packet.userID, while the string UID goes to uid.
            packet.userID = userID;
            packet.serverID = serverID;

            packetQueue.Enqueue(new PacketQueueInstance(COMMAND.SU_LOGIN_CHANGE_INFO_REQ, packet));
        }

        public void ReSend()
        {
            // Repeats the last recorded command and packet; before any __send call these are
            // COMMAND.NONE and null.
            __send(lastSendcommand, lastSendPacket);
        }

        private void SetNotReturnPacketList()
        {
        }

        private void __send(COMMAND command, object packet)
        {
            // Recorded before serialization so that a failed write can be repeated by ReSend.
            this.lastSendPacket = packet;
            this.lastSendcommand = command;

            // The payload buffer holds 32,768 bytes, and the MemoryStream over it cannot grow, so
            // a larger packet makes serialization throw. Because serialization runs before the try
            // block, that exception reaches the caller instead of being stored in errorMessage.
            byte[] dataBuffer = new byte[32768];
            byte[] headerbuffer;
            ushort nRet = 0;

            // Only commands with numeric values from 7001 to 7043 are serialized and written; any
            // other command returns here with nothing sent and the flags untouched.
            if ( (ushort)command > 7000
                && (ushort)command < 7044)
            {
                headerbuffer = new byte[5];
                nRet = SerializePacket(dataBuffer, packet);
                // The header stores the total frame length, payload plus the 5 header bytes: a
                // 20-byte payload gives 25.
                SerializeHeader(headerbuffer, nRet, (ushort)command);
            }
            else
            {
                return;
            }

            try
            {
                // Header and payload go out as two separate Send calls; a payload of zero bytes
                // sends the header alone.
                _parent.Sock.Send(headerbuffer);

                if(nRet > 0)
                {
                    _parent.Sock.Send(dataBuffer, nRet, SocketFlags.None);
                }

                _parent.WriteLog(Connector.LOGTYPE.SS, string.Format("{0}", (ushort)command));
                
                // For commands that expect a reply, the parent's response timeout starts only
                // after the bytes are written.
                if (NeedTimeoutCheck(command))
                {
                    _parent.StartTimeoutCheck();
                }

                
                // Reached only when every write succeeded, so the busy state, restart counter and
                // stored error are cleared together.
                this._isBusy = false;
                this._isFinish = true;
                this.retryCount = 0;
                this.errorMessage = string.Empty;
            }
            catch (Exception e)
            {
                // The flags stay busy and unfinished, so the next Send either repeats this packet
                // or, if the connection dropped, starts the restart sequence.
                this.errorMessage = e.Message;
            }
        }

        private bool NeedTimeoutCheck(COMMAND command)
        {
            // Decides by the enum member's name: any command whose name ends in _NFY is treated as
            // one-way.
            if (command.ToString().EndsWith("_NFY") || NotReturnPacketList.Contains(command))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private void SerializeHeader(byte[] buffer, ushort size, ushort command)
        {
            int nRet;

            // HEADER is built from the frame length and command and serialized into the caller's
            // 5-byte buffer; the byte count RawSerializer reports is discarded.
            HEADER headerBuffer = new HEADER((ushort)(size + 5), command);
            RawSerializer rs = new RawSerializer(headerBuffer.GetType(), false);
            MemoryStream ms = new MemoryStream(buffer);

            rs.Serialize(headerBuffer, ms, out nRet);
        }

        private ushort SerializeHeaderEx(byte[] buffer)
        {
            // Writes two fixed bytes at offsets 5 and 6, just past a 5-byte header, and returns 2
            // as the count written, so the buffer must be at least 7 bytes long.
            buffer[5] = 94;
            buffer[6] = 124;

            return 2;
        }

        private ushort SerializePacket(byte[] buffer, object packet)
        {
            int nRet;
            // RawSerializer is created from the packet's runtime type, so the layout follows the
            // concrete packet class; the byte count it reports becomes the payload length.
            RawSerializer rs = new RawSerializer(packet.GetType(), false);
            MemoryStream ms = new MemoryStream(buffer);

            rs.Serialize(packet, ms, out nRet);
            return (ushort)nRet;
        }
    }
}
