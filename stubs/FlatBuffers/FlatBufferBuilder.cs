// Stand-in for the FlatBuffers runtime (outside code): builds a little-endian buffer from its end toward
// its front, in the form the game's generated Create/Start/Add/End/Finish methods call. Written from those callers.
using System;

namespace FlatBuffers
{
    public class FlatBufferBuilder
    {
        private ByteBuffer _bb;
        // Free bytes left at the front of the buffer; data is written just before them.
        private int _space;
        // Largest alignment any written value asked for: Finish aligns the whole buffer to it.
        private int _minAlign = 1;
        // Field places of the table being built (offsets from the end), one per field slot; null outside a table.
        private int[] _vtable;
        private int _objectStart;
        private int _vectorNumElems;

        public FlatBufferBuilder(int initialSize)
        {
            if (initialSize <= 0)
                initialSize = 1;
            _bb = new ByteBuffer(new byte[initialSize]);
            _space = initialSize;
        }

        /// <summary>Forgets everything written, so the builder (and its buffer) can build the next table from empty.</summary>
        public void Clear()
        {
            _space = _bb.Length;
            _bb.Position = 0;
            _minAlign = 1;
            _vtable = null;
            _vectorNumElems = 0;
        }

        /// <summary>Bytes written so far: the offset of the last thing written, counted from the end.</summary>
        public int Offset { get { return _bb.Length - _space; } }

        /// <summary>The builder's buffer; after Finish its Position is where the data starts.</summary>
        public ByteBuffer DataBuffer { get { return _bb; } }

        /// <summary>Copies the written bytes (from Position to the end).</summary>
        public byte[] SizedByteArray()
        {
            return _bb.ToArray(_bb.Position, _bb.Length - _bb.Position);
        }

        private void GrowFront(int needed)
        {
            int oldSize = _bb.Length;
            int newSize = oldSize * 2;
            while (newSize - oldSize + _space < needed)
                newSize *= 2;
            byte[] bytes = new byte[newSize];
            Buffer.BlockCopy(_bb.Data, 0, bytes, newSize - oldSize, oldSize);
            _bb = new ByteBuffer(bytes, newSize - oldSize + _bb.Position);
            _space += newSize - oldSize;
        }

        private void Pad(int count)
        {
            for (int i = 0; i < count; i++)
                _bb.PutByte(--_space, 0);
        }

        /// <summary>
        /// Makes room for a value of `size` bytes written after `additionalBytes` more, padding so that the
        /// value ends up aligned to `size`.
        /// </summary>
        public void Prep(int size, int additionalBytes)
        {
            if (size > _minAlign)
                _minAlign = size;
            int alignSize = (-(Offset + additionalBytes)) & (size - 1);
            if (_space < alignSize + size + additionalBytes)
                GrowFront(alignSize + size + additionalBytes);
            Pad(alignSize);
        }

        private void PutBool(bool x) { _bb.PutByte(_space -= 1, (byte)(x ? 1 : 0)); }
        private void PutSbyte(sbyte x) { _bb.PutByte(_space -= 1, (byte)x); }
        public void PutByte(byte x) { _bb.PutByte(_space -= 1, x); }
        public void PutShort(short x) { _bb.PutShort(_space -= 2, x); }
        private void PutUshort(ushort x) { _bb.PutShort(_space -= 2, (short)x); }
        public void PutInt(int x) { _bb.PutInt(_space -= 4, x); }
        private void PutUint(uint x) { _bb.PutInt(_space -= 4, (int)x); }
        public void PutLong(long x) { _bb.PutLong(_space -= 8, x); }
        private void PutUlong(ulong x) { _bb.PutLong(_space -= 8, (long)x); }
        public void PutFloat(float x) { _bb.PutInt(_space -= 4, BitConverter.SingleToInt32Bits(x)); }
        private void PutDouble(double x) { _bb.PutLong(_space -= 8, BitConverter.DoubleToInt64Bits(x)); }

        // Aligned writes of one value: vector elements, and the table fields below.
        public void AddBool(bool x) { Prep(1, 0); PutBool(x); }
        public void AddSbyte(sbyte x) { Prep(1, 0); PutSbyte(x); }
        public void AddByte(byte x) { Prep(1, 0); PutByte(x); }
        public void AddShort(short x) { Prep(2, 0); PutShort(x); }
        public void AddUshort(ushort x) { Prep(2, 0); PutUshort(x); }
        public void AddInt(int x) { Prep(4, 0); PutInt(x); }
        public void AddUint(uint x) { Prep(4, 0); PutUint(x); }
        public void AddLong(long x) { Prep(8, 0); PutLong(x); }
        public void AddUlong(ulong x) { Prep(8, 0); PutUlong(x); }
        public void AddFloat(float x) { Prep(4, 0); PutFloat(x); }
        public void AddDouble(double x) { Prep(8, 0); PutDouble(x); }

        /// <summary>Writes a uoffset pointing at something already written (off, counted from the end).</summary>
        public void AddOffset(int off)
        {
            Prep(4, 0);
            if (off > Offset)
                throw new ArgumentException("FlatBuffers: offset points past the data written so far");
            PutInt(Offset - off + 4);
        }

        /// <summary>Starts a vector of count elements of elemSize bytes, its elements aligned to alignment.</summary>
        public void StartVector(int elemSize, int count, int alignment)
        {
            NotNested();
            _vectorNumElems = count;
            Prep(4, elemSize * count);
            Prep(alignment, elemSize * count);
        }

        /// <summary>Writes the element count in front of the elements added since StartVector.</summary>
        public VectorOffset EndVector()
        {
            PutInt(_vectorNumElems);
            return new VectorOffset(Offset);
        }

        private void NotNested()
        {
            if (_vtable != null)
                throw new InvalidOperationException("FlatBuffers: a table is being built; end it before starting a vector or another table");
        }

        public void StartObject(int numfields)
        {
            NotNested();
            _vtable = new int[numfields];
            _objectStart = Offset;
        }

        private void Slot(int voffset)
        {
            _vtable[voffset] = Offset;
        }

        // A table field is written only when it differs from its default: a reader gives the default back.
        public void AddBool(int o, bool x, bool d) { if (x != d) { AddBool(x); Slot(o); } }
        public void AddSbyte(int o, sbyte x, sbyte d) { if (x != d) { AddSbyte(x); Slot(o); } }
        public void AddByte(int o, byte x, byte d) { if (x != d) { AddByte(x); Slot(o); } }
        public void AddShort(int o, short x, short d) { if (x != d) { AddShort(x); Slot(o); } }
        public void AddUshort(int o, ushort x, ushort d) { if (x != d) { AddUshort(x); Slot(o); } }
        public void AddInt(int o, int x, int d) { if (x != d) { AddInt(x); Slot(o); } }
        public void AddUint(int o, uint x, uint d) { if (x != d) { AddUint(x); Slot(o); } }
        public void AddLong(int o, long x, long d) { if (x != d) { AddLong(x); Slot(o); } }
        public void AddUlong(int o, ulong x, ulong d) { if (x != d) { AddUlong(x); Slot(o); } }
        public void AddFloat(int o, float x, double d) { if (x != d) { AddFloat(x); Slot(o); } }
        public void AddDouble(int o, double x, double d) { if (x != d) { AddDouble(x); Slot(o); } }
        public void AddOffset(int o, int x, int d) { if (x != d) { AddOffset(x); Slot(o); } }

        /// <summary>A struct is written inline just before this call; x is its offset, which must be the last thing written.</summary>
        public void AddStruct(int o, int x, int d)
        {
            if (x != d)
            {
                if (x != Offset)
                    throw new InvalidOperationException("FlatBuffers: a struct must be written inline, just before it is added");
                Slot(o);
            }
        }

        /// <summary>
        /// Ends the table: writes its vtable in front of it and, at the table's start, the distance back to
        /// that vtable. Returns the table's offset.
        /// </summary>
        public int EndObject()
        {
            if (_vtable == null)
                throw new InvalidOperationException("FlatBuffers: EndObject without StartObject");
            AddInt(0);
            int objectOffset = Offset;

            int used = _vtable.Length;
            while (used > 0 && _vtable[used - 1] == 0)
                used--;
            for (int i = used - 1; i >= 0; i--)
                AddShort((short)(_vtable[i] != 0 ? objectOffset - _vtable[i] : 0));
            AddShort((short)(objectOffset - _objectStart));
            AddShort((short)((used + 2) * 2));

            // The vtable lies before the table, so the table's first int is the positive distance back to it.
            _bb.PutInt(_bb.Length - objectOffset, Offset - objectOffset);
            _vtable = null;
            return objectOffset;
        }

        /// <summary>Writes the root offset in front of everything; the buffer then reads from DataBuffer.Position.</summary>
        public void Finish(int rootTable)
        {
            Prep(_minAlign, 4);
            AddOffset(rootTable);
            _bb.Position = _space;
        }
    }
}
