// Written from its callers: only the members they read. The numbers are guesses; each is a failure,
// and GS_SERVER_CHANGE_ACK's handler reads 0 as success.
namespace DEFINE
{
    public enum FlatResultCode
    {
        FAIL_NO_NEED_MOVE_WORLD = 1,
        FAIL_WORLD_MAP_MOVE_TICKET = 2,
        FAIL_ITEM_IS_LIVEMAP_SERVER = 3,
        FAIL_TERRITORYWARE_USER = 4,
        FAIL_SERVER_MOVE_JOIN_GUILD = 5,
        LAST_WEEK_GUILD_RANK_REWARD_NOT_CLEAR = 6,
        FAIL_CANNOT_MOVE_SERVER = 7,
    }
}
