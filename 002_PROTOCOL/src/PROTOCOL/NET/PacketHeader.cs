using System;
using System.Buffers.Binary;

namespace PROTOCOL
{
    /// <summary>
    /// The 8-byte header in front of every game server packet, both ways: the body size, then the
    /// packet id, each a little-endian int. Size counts only the body that follows the header, so
    /// a reader that has handled the body at index moves on by Size.
    /// </summary>
    public struct PacketHeader
    {
        public const int HEADER_SIZE = 8;

        public int Size;
        public int PacketId;

        public PacketHeader(int packetId, int size)
        {
            PacketId = packetId;
            Size = size;
        }

        public void Write(byte[] buffer, int offset)
        {
            BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(buffer, offset, 4), Size);
            BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(buffer, offset + 4, 4), PacketId);
        }

        public static PacketHeader Read(byte[] buffer, int offset)
        {
            PacketHeader header;
            header.Size = BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(buffer, offset, 4));
            header.PacketId = BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(buffer, offset + 4, 4));
            return header;
        }

        /// <summary>
        /// One whole packet: the header and a copy of the body. The body is copied as it is; a sender
        /// that encrypts encodes the copy after the header.
        /// </summary>
        public static byte[] MakePacket(int packetId, byte[] body, int offset, int length)
        {
            byte[] packet = new byte[HEADER_SIZE + length];
            new PacketHeader(packetId, length).Write(packet, 0);
            Buffer.BlockCopy(body, offset, packet, HEADER_SIZE, length);
            return packet;
        }
    }
}
