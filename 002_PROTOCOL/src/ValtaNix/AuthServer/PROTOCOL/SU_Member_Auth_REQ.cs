/*
 * Sends authPlatform, then deviceID and uid (Length 129 each) and pwd (Length 65).
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Member_Auth_REQ
    {
        public int authPlatform;
        [ValtaNix.Net.Serialization.Length(129)]
        public string deviceID;
        [ValtaNix.Net.Serialization.Length(129)]
        public string uid;
        [ValtaNix.Net.Serialization.Length(65)]
        public string pwd;
    }
}
