/*
 * Returns userSN and a 37-length authkey.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Member_Insert_ACK
    {
        public long userSN;
        [ValtaNix.Net.Serialization.Length(37)]
        public string authkey;
    }
}
