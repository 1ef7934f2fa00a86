/*
 * Holds one guild work order, a command at a cell with a kind, a level and a start-to-completion
 * time window. Set copies it in one step from the FlatBuffers GUILD_WORK message.
 */
namespace PROTOCOL.COMMON
{
    public class GUILD_WORK
    {
        public long GuildID         = 0;
        public byte CommandType     = 0;
        public short CellX          = 0;
        public short CellY          = 0;
        public int  Kind            = 0;
        public int  Level           = 0;
        public long StartTime       = 0;
        public long CompleteTime    = 0;

        public void Set(PROTOCOL.FLATBUFFERS.GUILD_WORK guildwork)
        {
            GuildID			= guildwork.GuildID;
            // The message's command type is narrowed to byte.
            CommandType		= ( byte )guildwork.CommandType;
            CellX			= guildwork.CellX;
            CellY			= guildwork.CellY;
            Kind			= guildwork.Kind;
            Level			= guildwork.Level;
            StartTime		= guildwork.StartTime;
            CompleteTime	= guildwork.CompleteTime;
        }
    }
}
