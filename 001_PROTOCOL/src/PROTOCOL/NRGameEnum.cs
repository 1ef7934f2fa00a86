// Written from its callers: only the members they read.
namespace PROTOCOL
{
    public static class NRGameEnum
    {
        /// <summary>
        /// User.FacebookStatus as GS_SOCIAL_LOGIN_STATUS_ACK sets it: 0 is not linked
        /// (GameDefine.eUNLINK_STATUS.UNLINK), 1 is logged in.
        /// </summary>
        public enum FACEBOOK_STATE
        {
            LOGINED = 1,
        }
    }
}
