// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum FlatResultCode
    {
        FAIL_NO_NEED_MOVE_WORLD = 0,
        FAIL_WORLD_MAP_MOVE_TICKET = 1,
        FAIL_ITEM_IS_LIVEMAP_SERVER = 2,
        FAIL_TERRITORYWARE_USER = 3,
        FAIL_SERVER_MOVE_JOIN_GUILD = 4,
        LAST_WEEK_GUILD_RANK_REWARD_NOT_CLEAR = 5,
        FAIL_CANNOT_MOVE_SERVER = 6,
    }
}
