// Written from its callers: only the members they read.
public static class ITEM_TYPE
{
    public const int TYPE_TREASURE = 0;
    public const int ITEM_TYPE_MATERIAL = 1;
    public const int ITEM_TYPE_REPSE = 2;
    public const int ITEM_TYPE_REPSE_SOUL = 3;
    public const int USE_POTION = 4;
    public const int USE_ITEM = 5;
}
