/*
 * Declares the packet header: a total Size, a CheckSum the constructor zeroes, and a Command code.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct HEADER
    {
        public ushort Size;
        public byte CheckSum;
        public ushort Command;

        public HEADER(ushort size, ushort command)
        {
            Size = size;
            CheckSum = 0;
            Command = command;
        }
    }
}
