/*
 * Sends userSN, authplatform, a worldType string tagged Length(6), a 129-length userID and an
 * OTP_EXTRATYPE.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_OTP_Auth_Set_REQ
    {
        public long userSN;
        public int authplatform;
        [ValtaNix.Net.Serialization.Length(6)]
        public string worldType;
        [ValtaNix.Net.Serialization.Length(129)]
        public string userID;
        public OTP_EXTRATYPE ExtraType;
    }
}
