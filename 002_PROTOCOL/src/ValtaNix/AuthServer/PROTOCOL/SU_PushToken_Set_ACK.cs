/*
 * Returns the pushToken string tagged Length(513).
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_PushToken_Set_ACK
    {
        [ValtaNix.Net.Serialization.Length(513)]
        public string pushToken;
    }
}
