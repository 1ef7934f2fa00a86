// Written from its callers: only the members they read.
public static class ITEM_TYPE
{
    public const int TYPE_TREASURE = 0;
    public const int ITEM_TYPE_MATERIAL = 1;
    public const int ITEM_TYPE_REPSE = 2;
    public const int ITEM_TYPE_REPSE_SOUL = 3;
    // The stamina shop lists as potions the items its confirm screen buys as RESOURCE_POINT.
    public const int USE_POTION = (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_POINT;
    public const int USE_ITEM = 5;
}
