namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Written from its caller: guild building kinds, under the kind numbers GameDefine holds.
    /// </summary>
    public enum GUILD_BUILDING
    {
        DEPOT = DEFINE.GameDefine.KIND_BUILD_GUILD_DEPOT,
    }
}
