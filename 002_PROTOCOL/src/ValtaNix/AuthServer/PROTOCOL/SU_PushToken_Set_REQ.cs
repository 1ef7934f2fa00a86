/*
 * Sends userSN, hashID (41), pushToken (513), and an int field written as @global because global
 * is a contextual keyword.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_PushToken_Set_REQ
    {
        public long userSN;
        [ValtaNix.Net.Serialization.Length(41)]
        public string hashID;
        [ValtaNix.Net.Serialization.Length(513)]
        public string pushToken;
        public int @global;
    }
}
