/*
 * Sends userSN, serverid and a whiteip string tagged Length(16), the same size as LEN_IP.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_SERVER_MAINTENANCE_TIME_REQ
    {
        public long userSN;
        public int serverid;
        [ValtaNix.Net.Serialization.Length(16)]
        public string whiteip;
    }
}
