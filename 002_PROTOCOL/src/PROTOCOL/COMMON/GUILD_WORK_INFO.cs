/*
 * Plain record of a guild work entry with its owner, type, time window and support counts.
 * LordName starts at 21 characters, and profilePath starts null because it has no initializer.
 */
namespace PROTOCOL.COMMON
{
    public class GUILD_WORK_INFO
    {
        public long WorkID          = 0;
        public long GuildID         = 0;
        public long UserID          = 0;
        public short LordImage      = 0;
        public byte WorkType        = 0;
        public int  WorkKind        = 0;
        public long StartTime       = 0;
        public long CompleteTime    = 0;
        public int  SupportCount    = 0;
        public int  MaxSupportCount = 0;
        public char[] LordName      = new char[21];
        public string profilePath; 
    }
}
