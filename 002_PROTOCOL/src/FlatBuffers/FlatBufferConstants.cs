/*
 * Holds the FlatBuffers file identifier length, which that format fixes at four bytes.
 */
namespace FlatBuffers
{
    public static class FlatBufferConstants
    {
        public const int FileIdentifierLength = 4;
    }
}
