// Written from its callers: only the members they read.
public enum ERROR_ITEM
{
    GUILD_FUND_ERROR_NOT_MASTER = 0,
    GUILD_FUND_ERROR_CONDITION_NOT_MATCH = 1,
}
