/*
 * Pairs a guild ID with its rank. The fields are assigned directly.
 */
namespace PROTOCOL.COMMON
{
    public class GUILD_RANKING_INFO
    {
        public long guildID     = 0;
        public short Rank       = 0;
    }
}
