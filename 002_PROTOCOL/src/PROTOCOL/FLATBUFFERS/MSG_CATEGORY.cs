/*
 * Message categories are ushort-backed and numbered 0–4, with EVENT as the default.
 */
namespace PROTOCOL.FLATBUFFERS
{
    public enum MSG_CATEGORY : ushort
    {
        EVENT = 0,
        SERVER = 1,
        CLIENT = 2,
        GAME = 3,
        GM = 4,
    };
}
