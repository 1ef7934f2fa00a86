// Written from its callers: only the members they read.
public static class ITEM_USE_POTION_TYPE
{
    public const int STAMINA = 0;
    public const int CHANGE_ITEM = 1;
}
