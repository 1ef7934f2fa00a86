namespace PROTOCOL.GAME.ID
{
    /// <summary>
    /// The server group a request is meant for: the game server's core group and the web login.
    /// </summary>
    public enum ePROTOCOL_CATEGORIES : int
    {
        EPC_GS_CORE = 0,
        EPC_WEB_AUTH = 1,
    };
}
