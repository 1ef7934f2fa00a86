/*
 * Returns a bool result, a 37-length OTPKey and an OTP_EXTRATYPE, the same enum the request
 * carries.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_OTP_Auth_Set_ACK
    {
        public bool result;
        [ValtaNix.Net.Serialization.Length(37)]
        public string OTPKey;
        public OTP_EXTRATYPE ExtraType;
    }
}
