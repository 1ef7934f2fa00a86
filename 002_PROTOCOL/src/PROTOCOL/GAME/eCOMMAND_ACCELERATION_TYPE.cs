namespace PROTOCOL.GAME
{
    /// <summary>
    /// Written from its caller: the work an acceleration request names in its command type slot,
    /// under GameDefine's command types.
    /// </summary>
    public enum eCOMMAND_ACCELERATION_TYPE : sbyte
    {
        BUILD = DEFINE.GameDefine.eCOMMAND_TYPE.BUILD_TYPE,
    }
}
