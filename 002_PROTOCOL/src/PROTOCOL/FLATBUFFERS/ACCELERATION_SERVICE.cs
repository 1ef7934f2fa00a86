namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Written from its caller: what pays for an acceleration, sent in the item kind slot of
    /// GS_COMMAND_ACCELERATION_REQ. Gold is item kind 5, as the acceleration dialog sends it.
    /// </summary>
    public enum ACCELERATION_SERVICE : int
    {
        GOLD = 5,
    };
}
