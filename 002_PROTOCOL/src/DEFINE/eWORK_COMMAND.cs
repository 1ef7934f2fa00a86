// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eWORK_COMMAND
    {
        BUILD = 0,
        UPGRADE = 1,
        REPAIR = 2,
        REINFORCE = 3,
        BUILD_CANCEL = 4,
        DELETE = 5,
        TRAP_GUILD_BUILD = 6,
        TRAP_GUILD_UPGRADE = 7,
        GUILD_SUPPORT_GATHER = 8,
        GUILD_SUPPORT_RADAR = 9,
        TRADE = 10,
        TRADE_BADAK = 11,
    }
}
