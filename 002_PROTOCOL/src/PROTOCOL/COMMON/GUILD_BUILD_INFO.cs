/*
 * Plain record for a guild building on the field: its kind, level, durability, progress, cell,
 * status and time window. It has no loader, so callers assign the fields directly.
 */
using System;

namespace PROTOCOL.COMMON
{
    public class GUILD_BUILD_INFO
    {
        public long FieldObjectID   = 0;
        public int  Kind            = 0;
        public int Level            = 0;
        public int Durability       = 0;
        public short Progress       = 0;
        public short Cell_X         = 0;
        public short Cell_Y         = 0;
        public byte Status          = 0;
        public long StartTime       = 0;
        public long CompleteTime    = 0;
    }
}
