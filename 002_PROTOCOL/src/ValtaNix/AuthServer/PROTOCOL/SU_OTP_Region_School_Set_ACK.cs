/*
 * Returns a bool result and a 37-length OTPKey.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_OTP_Region_School_Set_ACK
    {
        public bool result;
        [ValtaNix.Net.Serialization.Length(37)]
        public string OTPKey;
    }
}
