/*
 * Returns an int Result and userSN.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_OUT_MEMBER_RESET_ACK
    {
        public int Result;
        public long userSN;
    }
}
