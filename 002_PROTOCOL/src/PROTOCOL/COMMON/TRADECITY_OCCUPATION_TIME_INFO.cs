/**
 * COMMON STRUCT
 */


namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Client copy of one guild's occupation time at a trade city, built from the
    /// TRADECITY_OCCUPATION_TIME_INFO_GS row, with the client time it was received at.
    /// </summary>
    public class TRADECITY_OCCUPATION_TIME_INFO
    {
        public long   m_lGuildID = 0;
        public string m_GuildName = string.Empty;
        public string m_GuildNickName = string.Empty;
        public short  m_sGuildSymbol = 0;
        public short  m_sGuildFlag = 0;
        public int    m_iOccupationTime = 0;
        public long   m_lUpdateTime = 0;

        public TRADECITY_OCCUPATION_TIME_INFO( PROTOCOL.FLATBUFFERS.TRADECITY_OCCUPATION_TIME_INFO_GS info, long curTime )
        {
            SetData( info, curTime );
        }

        /// <summary>Overwrites every field from a newer row of the same guild.</summary>
        public void SetData( PROTOCOL.FLATBUFFERS.TRADECITY_OCCUPATION_TIME_INFO_GS info, long curTime )
        {
            this.m_lGuildID        = info.GuildID;
            this.m_GuildName       = TKString.BytesString( info.GetGuildNameBytes() );
            this.m_GuildNickName   = TKString.BytesString( info.GetGuildNickNameBytes() );
            this.m_sGuildSymbol    = info.GuildSymbol;
            this.m_sGuildFlag      = info.GuildFlag;
            this.m_iOccupationTime = info.OccupationTime;
            this.m_lUpdateTime     = curTime;
        }
    }
}
