namespace PROTOCOL.GAME
{
    /// <summary>
    /// Written from its caller: territory building kinds, under the kind numbers GameDefine holds.
    /// </summary>
    public enum BUILDING
    {
        WORK_SHOP = DEFINE.GameDefine.KIND_BUILD_WORKSHOP,
    }
}
