/*
 * Each nonzero member is a single bit (bit 24, 25, 27 or 28), and PROTOCOL_GAME is 0.
 */
namespace PROTOCOL.BASE.ID
{
    public enum ePROTOCOL_ID : int
    {
        PROTOCOL_GAME = 0,
        PROTOCOL_DBA = 16777216,
        PROTOCOL_LOGIN = 33554432,
        PROTOCOL_SYSTEM = 134217728,
        PROTOCOL_WORLD = 268435456,
    };
}
