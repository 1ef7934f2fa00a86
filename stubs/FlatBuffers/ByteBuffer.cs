// Stand-in for the FlatBuffers runtime (outside code): a byte array read and written as little-endian
// scalars, in the form the game's generated tables and loaders call. Written from those callers.
using System;
using System.Buffers.Binary;

namespace FlatBuffers
{
    public class ByteBuffer
    {
        private byte[] _buffer;

        public ByteBuffer(byte[] buffer) : this(buffer, 0) { }

        public ByteBuffer(byte[] buffer, int pos)
        {
            _buffer = buffer;
            Position = pos;
        }

        /// <summary>Where the data starts: the root offset of a finished buffer sits here.</summary>
        public int Position { get; set; }

        public int Length { get { return _buffer.Length; } }

        /// <summary>The whole backing array; the data of a finished buffer starts at Position.</summary>
        public byte[] Data { get { return _buffer; } }

        public byte Get(int index) { return _buffer[index]; }
        public sbyte GetSbyte(int index) { return (sbyte)_buffer[index]; }
        public short GetShort(int index) { return BinaryPrimitives.ReadInt16LittleEndian(_buffer.AsSpan(index, 2)); }
        public ushort GetUshort(int index) { return BinaryPrimitives.ReadUInt16LittleEndian(_buffer.AsSpan(index, 2)); }
        public int GetInt(int index) { return BinaryPrimitives.ReadInt32LittleEndian(_buffer.AsSpan(index, 4)); }
        public uint GetUint(int index) { return BinaryPrimitives.ReadUInt32LittleEndian(_buffer.AsSpan(index, 4)); }
        public long GetLong(int index) { return BinaryPrimitives.ReadInt64LittleEndian(_buffer.AsSpan(index, 8)); }
        public ulong GetUlong(int index) { return BinaryPrimitives.ReadUInt64LittleEndian(_buffer.AsSpan(index, 8)); }
        public float GetFloat(int index) { return BitConverter.Int32BitsToSingle(GetInt(index)); }
        public double GetDouble(int index) { return BitConverter.Int64BitsToDouble(GetLong(index)); }

        internal void PutByte(int index, byte value) { _buffer[index] = value; }
        internal void PutShort(int index, short value) { BinaryPrimitives.WriteInt16LittleEndian(_buffer.AsSpan(index, 2), value); }
        internal void PutInt(int index, int value) { BinaryPrimitives.WriteInt32LittleEndian(_buffer.AsSpan(index, 4), value); }
        internal void PutLong(int index, long value) { BinaryPrimitives.WriteInt64LittleEndian(_buffer.AsSpan(index, 8), value); }

        /// <summary>Copies length bytes from start.</summary>
        internal byte[] ToArray(int start, int length)
        {
            byte[] result = new byte[length];
            Buffer.BlockCopy(_buffer, start, result, 0, length);
            return result;
        }
    }
}
