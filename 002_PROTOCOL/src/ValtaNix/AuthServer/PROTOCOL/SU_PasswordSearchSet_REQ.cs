/*
 * Sends a uid string tagged Length(129).
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_PasswordSearchSet_REQ
    {
        [ValtaNix.Net.Serialization.Length(129)]
        public string uid;
    }
}
