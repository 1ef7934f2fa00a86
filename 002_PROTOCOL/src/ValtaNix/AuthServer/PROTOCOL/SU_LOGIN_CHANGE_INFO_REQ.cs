/*
 * Sends uid (129), pwd (65), authPlatform, userID and serverID. Here userID is a long, unlike the
 * 129-length userID string in SU_MANUAL_LOGIN_REQ.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_LOGIN_CHANGE_INFO_REQ
    {
        [ValtaNix.Net.Serialization.Length(129)]
        public string uid;
        [ValtaNix.Net.Serialization.Length(65)]
        public string pwd;
        public int authPlatform;
        public long userID;
        public int serverID;
    }
}
