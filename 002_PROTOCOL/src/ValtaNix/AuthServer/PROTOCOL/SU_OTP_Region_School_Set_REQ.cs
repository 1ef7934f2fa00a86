/*
 * Sends userSN, schoolID, authLevel and worldID with a 129-length nickName.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_OTP_Region_School_Set_REQ
    {
        public long userSN;
        public int schoolID;
        public int authLevel;
        public int worldID;
        [ValtaNix.Net.Serialization.Length(129)]
        public string nickName;
    }
}
