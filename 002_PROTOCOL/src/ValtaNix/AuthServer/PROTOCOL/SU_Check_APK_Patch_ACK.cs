/*
 * Holds one bool, needClientPatch; SU_LOGIN_ACK carries the same flag.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Check_APK_Patch_ACK
    {
        public bool needClientPatch;
    }
}
