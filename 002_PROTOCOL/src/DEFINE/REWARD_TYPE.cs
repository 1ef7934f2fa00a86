// Written from its callers: only the members they read.
public enum REWARD_TYPE
{
    REWARD_TYPE_RESOURCE_GET = 0,
    REWARD_TYPE_WAREHOUSE_GET = 1,
}
