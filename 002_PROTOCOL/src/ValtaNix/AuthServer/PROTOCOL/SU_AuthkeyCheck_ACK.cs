/*
 * Reply fields: userSN, masterlevel, a 37-length authkey, and authPlatform as a plain int.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_AuthkeyCheck_ACK
    {
        public long userSN;
        public int masterlevel;
        [ValtaNix.Net.Serialization.Length(37)]
        public string authkey;
        public int authPlatform;
    }
}
