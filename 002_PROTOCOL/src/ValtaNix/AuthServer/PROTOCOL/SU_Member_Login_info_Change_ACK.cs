/*
 * Returns an int result and userSN; result is an int here but a bool in several other ACKs.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Member_Login_info_Change_ACK
    {
        public int result;
        public long userSN;
    }
}
