/*
 * Returns userSN with a world ID, character ID, character level and a 129-length charName.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Login_Bypass_Sel_List_ACK
    {
        public long userSN;
        public int worldID;
        public int charID;
        public int charLevel;
        [ValtaNix.Net.Serialization.Length(129)]
        public string charName;
    }
}
