/*
 * Returns userSN, masterlevel and a 37-length authkey.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Member_Auth_ACK
    {
        public long userSN;
        public int masterlevel;
        [ValtaNix.Net.Serialization.Length(37)]
        public string authkey;
    }
}
