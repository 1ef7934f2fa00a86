/*
 * Carries userSN, an auth key, the client version, and extra-data section and column strings,
 * tagged with Length attributes of 37, 65 and 65.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_AUTO_LOGIN_REQ
    {
        public long userSN;
        [ValtaNix.Net.Serialization.Length(37)]
        public string authkey;
        public int clientVersion;
        [ValtaNix.Net.Serialization.Length(65)]
        public string extraDataSection;
        [ValtaNix.Net.Serialization.Length(65)]
        public string extraDataColumn;
    }
}
