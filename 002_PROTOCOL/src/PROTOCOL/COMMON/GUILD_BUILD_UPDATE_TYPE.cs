namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Written from its caller: the Status a guild building update request sends. Drawing a fort
    /// back removes it, sent as the other removal screens send it (eGUILD_BUILD_UPDATE.BUILD_DROP).
    /// </summary>
    public enum GUILD_BUILD_UPDATE_TYPE : sbyte
    {
        DRAGBACK = DEFINE.eGUILD_BUILD_UPDATE.BUILD_DROP,
    }
}
