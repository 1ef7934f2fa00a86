/*
 * Sends userSN, authplatform, uid (Length 129) and pwd (Length 65).
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Member_Login_info_Change_REQ
    {
        public long userSN;
        public int authplatform;
        [ValtaNix.Net.Serialization.Length(129)]
        public string uid;
        [ValtaNix.Net.Serialization.Length(65)]
        public string pwd;
    }
}
