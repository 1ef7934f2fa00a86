/*
 * Sends userSN, a 37-length authkey and a serverid.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_AuthkeyCheck_REQ
    {
        public long userSN;
        [ValtaNix.Net.Serialization.Length(37)]
        public string authkey;
        public int serverid;
    }
}
