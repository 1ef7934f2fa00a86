/*
 * Carries only userSN.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_OUT_MEMBER_RESET_REQ
    {
        public long userSN;
    }
}
