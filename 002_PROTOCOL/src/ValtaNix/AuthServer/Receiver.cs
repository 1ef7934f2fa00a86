/*
 * Reads length-prefixed packets from the Connector's socket without blocking and turns them into
 * handler calls. Each Recv pass polls the socket and reads a 5-byte header once that many bytes
 * are waiting. It then reads the body once Size minus 5 bytes are waiting. The header and state
 * persist between passes, so a body that arrives later is picked up by a following call. A
 * complete body stops the reply timer and is looked up by command in a table filled in the
 * constructor. The bound method deserializes it into its ACK type and calls the matching handler.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net.Sockets;

using ValtaNix;
using ValtaNix.AuthServer.PROTOCOL;
using ValtaNix.Net.Serialization;

namespace ValtaNix.AuthServer
{
    internal class Receiver
    {
        /// <summary>
        /// Matches the HEADER fields, 2 + 1 + 2 bytes. The header's Size counts these 5 bytes as
        /// well as the body.
        /// </summary>
        private const int HEADER_SIZE = 5;

        private Connector _parent;
        /// <summary>
        /// Filled once in the constructor. OnDispatch reads and then drops commands that have no
        /// entry.
        /// </summary>
        private Dictionary<COMMAND, Func> packetMappingDic = new Dictionary<COMMAND, Func>();
        /// <summary>
        /// Position within the current packet. The default is Recv_Header, so a new Receiver starts
        /// by waiting for a header.
        /// </summary>
        private enum RecvState
        {
            Recv_Header,
            Recv_Body,
        }
        private delegate void Func(byte[] packet);

        /// <summary>
        /// Kept across calls, so a header read in one pass supplies Size and Command when its body
        /// arrives in a later pass.
        /// </summary>
        private HEADER _recvheader = new HEADER();
        private RecvState _eRecvState;

        public Receiver(Connector parent)
        {
            _parent = parent;
            BIND(COMMAND.SU_LOGIN_ACK, OnRecv_SU_LOGIN_ACK);
            BIND(COMMAND.SU_SERVERINFO_ACK, OnRecv_SU_SERVERINFO_ACK);
            BIND(COMMAND.SU_Board_PGList_ACK, OnRecv_SU_Board_PGList_ACK);
            BIND(COMMAND.SU_PushToken_Set_ACK, OnRecv_SU_PushToken_Set_ACK);
            BIND(COMMAND.SU_OTP_Region_School_Set_ACK, OnRecv_SU_OTP_Region_School_Set_ACK);
            BIND(COMMAND.SU_OTP_Auth_Set_ACK, OnRecv_SU_OTP_Auth_Set_ACK);
            BIND(COMMAND.SU_EXTRA_DATA_ACK, OnRecv_SU_EXTRA_DATA_ACK);
            BIND(COMMAND.SU_Member_Login_info_Change_ACK, OnRecv_SU_Member_Login_info_Change_ACK);
            BIND(COMMAND.SU_OUT_MEMBER_RESET_ACK, OnRecv_SU_OUT_MEMBER_RESET_ACK);
            BIND(COMMAND.SU_SERVER_MAINTENANCE_TIME_ACK, OnRecv_SU_SERVER_MAINTENANCE_TIME_ACK);
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated command, so binding the same command twice fails in
        /// the constructor.
        /// </summary>
        private void BIND(COMMAND command, Func method)
        {
            packetMappingDic.Add(command, method);
        }

        /// <summary>
        /// Each call reads at most one packet and waits no longer than the 10 µs poll. Any
        /// exception is swallowed so the calling loop keeps running.
        /// </summary>
        public void Recv()
        {
            try
            {
                if (_parent.Poll(SelectMode.SelectRead, 10))
                {
                    if (_eRecvState == RecvState.Recv_Header)
                    {
                        // Nothing is read until all 5 header bytes are available, so a partial
                        // header stays in the socket for a later pass.
                        if (_parent.Sock.Available >= HEADER_SIZE)
                        {
                            int recvSize = RecvHeader(ref _recvheader);
                            _eRecvState = RecvState.Recv_Body;
                        }
                    }

                    if (_eRecvState == RecvState.Recv_Body)
                    {
                        // Size 0 or a command outside BEGIN_AU_PACKET to END_AU_PACKET, the
                        // range the sender uses, is treated as a broken stream; the state stays in
                        // Recv_Body, so the same error repeats on each pass.
                        if (_recvheader.Size == 0 || 
                            (_recvheader.Command <= (ushort)COMMAND.BEGIN_AU_PACKET ||
                            _recvheader.Command >= (ushort)COMMAND.END_AU_PACKET)
                        )
                        {
                            _parent.Handle.Occur_PacketError(PACKETERRORTYPE.RECVERR);
                            return;
                        }

                        // Size includes the header; for example, Size 25 gives a 20-byte body. The
                        // body is read only once all of it is available, so Receive does not wait
                        // on a partial body.
                        int bodySize = _recvheader.Size - HEADER_SIZE;
                        if (_parent.Sock.Available >= bodySize)
                        {
                            byte[] recvBuffer = new byte[bodySize];
                            int recvSize = _parent.Sock.Receive(recvBuffer);

                            // A complete packet ends the wait started by StartTimeoutCheck, so
                            // CoreUpdate's 10-second check does not fire.
                            _parent.StopTimeoutCheck();

                            // Returns to header state before dispatch, so an exception in a
                            // handler still leaves the reader at the next packet's header.
                            _eRecvState = RecvState.Recv_Header;
                            OnDispatch((COMMAND)_recvheader.Command, recvBuffer);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the header bytes and fills the caller's HEADER through RawSerializer. On an
        /// exception it returns 0, the header keeps its earlier values, and Recv still moves to
        /// Recv_Body.
        /// </summary>
        private int RecvHeader(ref HEADER header)
        {
            try
            {
                byte[] recvBuffer = new byte[HEADER_SIZE];
                int recvSize = _parent.Sock.Receive(recvBuffer);

                RawSerializer serializer = new RawSerializer(header.GetType(), false);
                MemoryStream ms = new MemoryStream(recvBuffer);
                serializer.Deserialize(ref header, ms);

                return (recvSize);
            }
            catch (Exception)
            {
            }
            return (0);
        }

        /// <summary>
        /// Fills the given new packet object from the body bytes with RawSerializer, using the
        /// object's runtime type for the layout, and returns that same object.
        /// </summary>
        private Object DeserializePacket(byte[] buffer, Object packet)
        {
            RawSerializer serializer = new RawSerializer(packet.GetType(), false);
            MemoryStream ms = new MemoryStream(buffer);
            serializer.Deserialize(packet, ms);
            return (packet);
        }

        /// <summary>
        /// Returns 0 after logging the command as RS and running the bound method, or -1 for an
        /// unbound command. Recv ignores the result.
        /// </summary>
        private int OnDispatch(COMMAND command, byte[] packet)
        {
            Func func = null;
            if (packetMappingDic.TryGetValue(command, out func))
            {
                _parent.WriteLog(Connector.LOGTYPE.RS, string.Format("{0}", command));
                func(packet);
                return (0);
            }
            return (-1);
        }

        /// <summary>
        /// Each OnRecv method decodes the body into its ACK type and passes it to the handler on
        /// the receiving thread. Some also note the receipt through NDebug.
        /// </summary>
        private void OnRecv_SU_Board_PGList_ACK(byte[] packet)
        {
            SU_Board_PGList_ACK rev = (SU_Board_PGList_ACK)DeserializePacket(packet, new SU_Board_PGList_ACK());
            _parent.Handle.OnWebViewCheckGet(rev);
            NDebug.Log("Receive SU_Board_PGList_ACK");
        }

        private void OnRecv_SU_OTP_Auth_Set_ACK(byte[] packet)
        {
            SU_OTP_Auth_Set_ACK rev = (SU_OTP_Auth_Set_ACK)DeserializePacket(packet, new SU_OTP_Auth_Set_ACK());
            _parent.Handle.OnOTP_AuthKey(rev);
        }

        private void OnRecv_SU_PushToken_Set_ACK(byte[] packet)
        {
            SU_PushToken_Set_ACK rev = (SU_PushToken_Set_ACK)DeserializePacket(packet, new SU_PushToken_Set_ACK());
            _parent.Handle.OnPushTokenSet(rev);
        }

        private void OnRecv_SU_OTP_Region_School_Set_ACK(byte[] packet)
        {
            SU_OTP_Region_School_Set_ACK rev = (SU_OTP_Region_School_Set_ACK)DeserializePacket(packet, new SU_OTP_Region_School_Set_ACK());
            _parent.Handle.OnOTP_RegionSchool(rev);
        }

        private void OnRecv_SU_Member_Login_info_Change_ACK(byte[] packet)
        {
            SU_Member_Login_info_Change_ACK rev = (SU_Member_Login_info_Change_ACK)DeserializePacket(packet, new SU_Member_Login_info_Change_ACK());
            _parent.Handle.OnMember_LoginInfo_Change(rev);
        }

        private void OnRecv_SU_EXTRA_DATA_ACK(byte[] packet)
        {
            SU_EXTRA_DATA_ACK rev = (SU_EXTRA_DATA_ACK)DeserializePacket(packet, new SU_EXTRA_DATA_ACK());
            _parent.Handle.OnGetExtraData(rev);
        }

         private void OnRecv_SU_LOGIN_ACK(byte[] packet)
        {
            SU_LOGIN_ACK rev = (SU_LOGIN_ACK)DeserializePacket(packet, new SU_LOGIN_ACK());
            _parent.Handle.OnLogin(rev);
        }

        private void OnRecv_SU_SERVERINFO_ACK(byte[] packet)
        {
            SU_SERVERINFO_ACK rev = (SU_SERVERINFO_ACK)DeserializePacket(packet, new SU_SERVERINFO_ACK());
            _parent.Handle.OnServerInfo(rev);
            NDebug.Log("Receive OnRecv_SU_SERVERINFO_ACK");
        }

        private void OnRecv_SU_OUT_MEMBER_RESET_ACK(byte[] packet)
        {
            SU_OUT_MEMBER_RESET_ACK rev = (SU_OUT_MEMBER_RESET_ACK)DeserializePacket(packet, new SU_OUT_MEMBER_RESET_ACK());
            _parent.Handle.OnOutMemberReset(rev);
            NDebug.Log("Receive OnRecv_SU_OUT_MEMBER_RESET_ACK");
        }

        private void OnRecv_SU_SERVER_MAINTENANCE_TIME_ACK(byte[] packet)
        {
            SU_SERVER_MAINTENANCE_TIME_ACK rev = (SU_SERVER_MAINTENANCE_TIME_ACK)DeserializePacket(packet, new SU_SERVER_MAINTENANCE_TIME_ACK());
            _parent.Handle.OnServerMaintenanceTime(rev);
            NDebug.Log("Receive OnRecv_SU_SERVER_MAINTENANCE_TIME_ACK");
        }
    }
}
