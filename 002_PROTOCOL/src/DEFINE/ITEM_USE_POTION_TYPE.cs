// Written from its callers: only the members they read.
public static class ITEM_USE_POTION_TYPE
{
    // A stamina potion's Value1, which the confirm screen reads as the stamina resource.
    public const int STAMINA = (int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_STAMINA;
    public const int CHANGE_ITEM = 1;
}
