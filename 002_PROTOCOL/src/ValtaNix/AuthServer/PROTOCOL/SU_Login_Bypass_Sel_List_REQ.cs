/*
 * Carries only userSN.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Login_Bypass_Sel_List_REQ
    {
        public long userSN;
    }
}
