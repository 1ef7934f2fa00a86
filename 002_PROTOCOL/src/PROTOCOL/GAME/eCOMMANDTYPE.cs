namespace PROTOCOL.GAME
{
    /// <summary>
    /// Written from its caller: the move type slot of a field command request. A move along the
    /// path the request carries, as the scout dialog sends the same request
    /// (GameDefine.eMOVE_TYPE.WAY_FIELD_PATH).
    /// </summary>
    public enum eCOMMANDTYPE : byte
    {
        eCOMMAND_MOVE = DEFINE.GameDefine.eMOVE_TYPE.WAY_FIELD_PATH,
    }
}
