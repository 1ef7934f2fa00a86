namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Written from its caller: the guild packets by their packet ids.
    /// </summary>
    public enum GS_GUILD_TYPE : int
    {
        GS_GUILD_SHOP_LIST_GET_REQ = PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SHOP_LIST_GET_REQ,
    };
}
