/*
 * Sends login data: userID and deviceID tagged 129, pwd tagged 65, and two platform ints. It then
 * carries clientVersion and the same extra-data section and column fields as SU_AUTO_LOGIN_REQ.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_MANUAL_LOGIN_REQ
    {
        [ValtaNix.Net.Serialization.Length(129)]
        public string userID;
        [ValtaNix.Net.Serialization.Length(65)]
        public string pwd;
        public int authPlatform;
        public int platform;
        [ValtaNix.Net.Serialization.Length(129)]
        public string deviceID;
        public int clientVersion;
        [ValtaNix.Net.Serialization.Length(65)]
        public string extraDataSection;
        [ValtaNix.Net.Serialization.Length(65)]
        public string extraDataColumn;
    }
}
