namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Written from its caller: the chat type a chat request carries, under GameDefine's chat types.
    /// </summary>
    public enum eGS_CHAT_TYPE : byte
    {
        GS_CHAT_TYPE_GUILD_MAIL_SHARE = DEFINE.GameDefine.eCHAT_TYPE.MAIL_SHARE,
    };
}
