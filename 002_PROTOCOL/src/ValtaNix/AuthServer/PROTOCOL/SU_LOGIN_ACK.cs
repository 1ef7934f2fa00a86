/*
 * Combines userSN, masterlevel, authkey and authPlatformType with a patch flag, extra data, and
 * the last-connected world and character in one reply. Result is an int code, and SN_Reset is a
 * long.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_LOGIN_ACK
    {
        public long userSN;
        public int masterlevel;
        [ValtaNix.Net.Serialization.Length(37)]
        public string authkey;
        public int authPlatformType;
        public bool needClientPatch;
        public int extraDataLength;
        [ValtaNix.Net.Serialization.Length(5121)]
        public string extraDataContext;
        public int lastConnectWorldID;
        public int lastConnectCharID;
        [ValtaNix.Net.Serialization.Length(129)]
        public string lastConnectCharName;
        public int lastConnectCharLevel;
        public int Result;
        public long SN_Reset;
    }
}
