/*
 * Sends userSN and an int mcc.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_SERVERINFO_REQ
    {
        public long userSN;
        public int mcc;
    }
}
