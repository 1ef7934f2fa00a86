// Written from its callers: only the members they read.
public enum eItemGainType
{
    USE_ON_BACKPACK = 1,
}
