namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Written from its callers: the Status a guild building update carries, the value a guild
    /// building's info keeps (DEFINE.FIELD_OBJECT_GUILD_STATUS). A demolished building has no
    /// value there: it takes the next one.
    /// </summary>
    public enum GUILD_BUILD_STATUS : byte
    {
        STATUS_COMPLETE = DEFINE.FIELD_OBJECT_GUILD_STATUS.COMPLETE,
        STATUS_DESTROY = DEFINE.FIELD_OBJECT_GUILD_STATUS.WAIT + 1,
    }
}
