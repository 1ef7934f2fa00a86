/*
 * Two int codes, USER_FACE (0) and ALLI_FACE (1), carried in the OTP set packets.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public enum OTP_EXTRATYPE : int
    {
        USER_FACE = 0,
        ALLI_FACE = 1,
    };
}
