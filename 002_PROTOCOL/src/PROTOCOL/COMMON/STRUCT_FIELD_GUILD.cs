/*
 * Plain records for a 2D point and for a guild object on the field. FIELD_GUILD_INFO allocates a
 * 100-entry Paths array whose elements start null, so each VECTOR2 must be created before it is
 * used.
 */
namespace PROTOCOL.COMMON
{
    public class VECTOR2
    {
        public float fXPos;
        public float fYPos;
        public VECTOR2() { }
    }

    public class FIELD_GUILD_INFO
    {
        public long FieldObjectID = 0;
        public long GuildID = 0;
        public short Cell_X = 0;
        public short Cell_Y = 0;
        public int  Kind = 0;
        public int  Level = 0;
        public int  HP = 0;
        public byte Status = 0;
        public long DisposTime = 0;
        public short FlagID = 0;
        public char[] GuildNickName = new char[4];
        public long[] Value = new long[5];
        public VECTOR2[]  Paths = new VECTOR2[100];
    }
}
