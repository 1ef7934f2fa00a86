/**
 * COMMON STRUCT
 */


namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Snapshot of a lord's profile, built only through its constructor from the FlatBuffers
    /// LORD_INFO message.
    /// </summary>
    public class LORD_INFO
    {
        public long UID         = 0;
        public short Level      = 0;
        public int  Exp         = 0;
        public int Stamina      = 0;
        public short ImageID    = 0;
        public char[]  Name         = new char[21];

        /// <summary>
        /// Has exactly one slot, and the loop below copies only index 0.
        /// </summary>
        public short[] SkillPoint = new short[1];

        public LORD_INFO( PROTOCOL.FLATBUFFERS.LORD_INFO lord_info )
        {
            this.UID        = lord_info.UID;
            this.Level      = lord_info.Level;
            this.Exp        = lord_info.Exp;
            this.Stamina    = lord_info.Stamina;
            this.ImageID    = lord_info.ImageID;

            // The name is decoded to a string and passed to TKString.StringChar with Name by ref.
            TKString.StringChar( TKString.BytesString( lord_info.GetNameBytes() ), ref Name );

            for( int i = 0 ; i < 1 ; ++i )
                this.SkillPoint[i] = lord_info.GetSkillPoint( i );
        }
    }
}
