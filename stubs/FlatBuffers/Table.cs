// Stand-in for the FlatBuffers runtime (outside code): the base classes of the game's generated tables
// and structs, in the old class form they derive from (fields bb and bb_pos). Written from those callers.
using System;
using System.Text;

namespace FlatBuffers
{
    /// <summary>
    /// A table starts with an int that points back to its vtable: the vtable holds its own size, the
    /// table's size, then one short per field giving the field's place in the table (0 = absent).
    /// </summary>
    public abstract class Table
    {
        protected int bb_pos;
        protected ByteBuffer bb;

        /// <summary>Place of the field whose vtable entry is at vtableOffset, relative to the table; 0 when absent.</summary>
        protected int __offset(int vtableOffset)
        {
            int vtable = bb_pos - bb.GetInt(bb_pos);
            return vtableOffset < bb.GetShort(vtable) ? bb.GetShort(vtable + vtableOffset) : 0;
        }

        /// <summary>Follows the uoffset stored at offset.</summary>
        protected int __indirect(int offset)
        {
            return offset + bb.GetInt(offset);
        }

        /// <summary>Reads the UTF-8 string whose uoffset is stored at offset.</summary>
        protected string __string(int offset)
        {
            offset += bb.GetInt(offset);
            int len = bb.GetInt(offset);
            return Encoding.UTF8.GetString(bb.Data, offset + 4, len);
        }

        /// <summary>Element count of the vector held by the field at offset (relative to the table).</summary>
        protected int __vector_len(int offset)
        {
            offset += bb_pos;
            offset += bb.GetInt(offset);
            return bb.GetInt(offset);
        }

        /// <summary>Absolute place of the first element of the vector held by the field at offset.</summary>
        protected int __vector(int offset)
        {
            offset += bb_pos;
            return offset + bb.GetInt(offset) + 4;
        }

        /// <summary>The bytes of the vector in the field at vtableOffset, or null when absent.</summary>
        protected ArraySegment<byte>? __vector_as_arraysegment(int vtableOffset)
        {
            int o = __offset(vtableOffset);
            if (o == 0)
                return null;
            return new ArraySegment<byte>(bb.Data, __vector(o), __vector_len(o));
        }
    }

    /// <summary>A struct is stored inline, at a fixed place in its table or vector.</summary>
    public abstract class Struct
    {
        protected int bb_pos;
        protected ByteBuffer bb;
    }
}
