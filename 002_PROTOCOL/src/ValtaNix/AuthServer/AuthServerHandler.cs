/*
 * Receives callbacks for decoded auth-server replies and connection errors. Every method is an
 * empty virtual, so a subclass overrides only what it needs. Connector and Receiver call these
 * from their update loops, which may run on background threads.
 */
using ValtaNix.AuthServer.PROTOCOL;

namespace ValtaNix.AuthServer
{
    public class AuthServerHandler
    {
        public virtual void OnOTP_AuthKey(SU_OTP_Auth_Set_ACK packet) { }
        public virtual void OnPushTokenSet(SU_PushToken_Set_ACK packet) { }
        public virtual void OnOTP_RegionSchool(SU_OTP_Region_School_Set_ACK packet) { }
        public virtual void OnMember_LoginInfo_Change(SU_Member_Login_info_Change_ACK packet) { }
        public virtual void OnWebViewCheckGet(SU_Board_PGList_ACK packet) { }
        public virtual void OnGetExtraData(SU_EXTRA_DATA_ACK packet) { }

        /// <summary>
        /// Receives RECVERR when the reply timeout passes with no other server listed or when
        /// Receiver reads a bad header. It receives RECONNECTERR when no further server is
        /// available.
        /// </summary>
        public virtual void Occur_PacketError(PACKETERRORTYPE type){}
        public virtual void Occur_SettingError(string msg) { }

        public virtual void OnLogin(SU_LOGIN_ACK packet){ }
        public virtual void OnServerInfo(SU_SERVERINFO_ACK packet) {}
        public virtual void OnOutMemberReset(SU_OUT_MEMBER_RESET_ACK packet) { }
        public virtual void OnServerMaintenanceTime(SU_SERVER_MAINTENANCE_TIME_ACK packet) { }
    }
}
