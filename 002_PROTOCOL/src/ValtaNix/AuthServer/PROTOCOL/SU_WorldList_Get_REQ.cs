/*
 * Carries only userSN.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_WorldList_Get_REQ
    {
        public long userSN;
    }
}
