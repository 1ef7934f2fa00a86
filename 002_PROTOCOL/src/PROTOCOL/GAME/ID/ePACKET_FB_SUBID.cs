namespace PROTOCOL.GAME.ID
{
    /// <summary>
    /// Written from its callers: the sub id of a FlatBuffers packet sent under a group's
    /// FLATBUFFER_SEND id, which is the packet's own id.
    /// </summary>
    public enum ePACKET_FB_SUBID : int
    {
        GS_COMMAND_FREE_COMPLETE_REQ = ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ,
        GS_GUILD_WORK_SUPPORT_REQUEST_REQ = ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,
    };
}
