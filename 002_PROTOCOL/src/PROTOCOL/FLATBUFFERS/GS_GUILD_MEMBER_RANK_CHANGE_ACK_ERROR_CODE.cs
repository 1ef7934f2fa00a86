/*
 * Holds one guild rank-change error code, MEMBER_MASTER_CHANGE, numbered 500.
 */
namespace PROTOCOL.FLATBUFFERS
{
    public enum GS_GUILD_MEMBER_RANK_CHANGE_ACK_ERROR_CODE : int
    {
        MEMBER_MASTER_CHANGE = 500,
    };
}
