namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Written from its caller, which compares a packet's int BuildKind with it: guild building
    /// kinds, under the kind numbers GameDefine holds. The warehouse is the guild depot.
    /// </summary>
    public static class GUILD_BUILD_KIND
    {
        public const int GUILD_BUILD_KIND_WAREHOUSE = DEFINE.GameDefine.KIND_BUILD_GUILD_DEPOT;
    }
}
