namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Written from its callers: the move type of a fleet's field work. Resources carried to the
    /// guild depot move as GOTO_GUILD_DEPOT_SET (taking them back is GOTO_GUILD_DEPOT_GET, 18).
    /// </summary>
    public enum eARMY_MOVE_TYPE
    {
        eAMT_DEPOTASSET = DEFINE.GameDefine.eFIELD_MOVE_GOTO.GOTO_GUILD_DEPOT_SET,
    }
}
