/*
 * Holds one rally-join error code, RESOURCEISLE_FULL, numbered 5566.
 */
namespace PROTOCOL.FLATBUFFERS
{
    public enum GS_FIELD_COMMAND_RALLY_JOIN_ACK_ERROR_CODE : int
    {
        RESOURCEISLE_FULL = 5566,
    };
}
