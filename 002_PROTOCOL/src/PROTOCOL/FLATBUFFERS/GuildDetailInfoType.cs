namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Written from its caller: how GS_GUILD_DETAILINFO_REQ looks a guild up. Viewing a guild goes
    /// by its id, which the lord and work screens send as 2.
    /// </summary>
    public enum GuildDetailInfoType : sbyte
    {
        GUILD_VIEW = 2,
    };
}
