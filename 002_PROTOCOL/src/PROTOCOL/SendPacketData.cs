/*
 * Bundles send and receive IDs, a position, a size and a byte array into one internal struct;
 * copying the struct shares the same array.
 */
namespace PROTOCOL
{
    internal struct SendPacketData
    {
        internal int sendId;
        internal int position;
        internal int sizePacket;
        internal int recvID;
        internal byte[] data;
    }
}
