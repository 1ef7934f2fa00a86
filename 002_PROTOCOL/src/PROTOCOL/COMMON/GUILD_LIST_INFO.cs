/*
 * Plain record for one row of a guild list. Both name arrays start at 21 characters, and there is
 * no loader.
 */
namespace PROTOCOL.COMMON
{
    public class GUILD_LIST_INFO
    {
        public long GuildID     =0;
        public short Rank       =0;
        public char[]  GuildName    = new char [21];
        public int  Point       =0;
        public char[] MasterName    = new char [21];
        public short CurGuildNum    =0;
        public short MaxGuildNum    =0;
        public byte isRecruit       =0;
    }
}
