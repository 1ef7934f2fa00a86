/// <summary>
/// Builds chat sender objects per chat category, keeps one copied chat in a static clipboard, and
/// defines an abstract chat base that unpacks a flatbuffer chat record into read-only properties.
/// ChatSenderFactory picks a sender class from the category and passes the unique key through
/// unchanged. ChatClipboard's state is static, so every caller shares the single copied chat and
/// its flag. Subclasses of IChat fill their fields through the protected flatbuffer constructor and
/// supply their own Copy and Send.
/// </summary>
public static class ChatSenderFactory
{
    public static IChatSender CreateChatSender(DEFINE.GameDefine.eCHAT_CATEGORY category, long uniqueKey)
    {
        // Stays null for any category other than NATION, GUILD or PERSONAL, so callers get null
        // back and must check it.
        IChatSender sender = null;
        switch (category)
        {
            case DEFINE.GameDefine.eCHAT_CATEGORY.NATION: sender = new NationChatSender(uniqueKey); break;
            case DEFINE.GameDefine.eCHAT_CATEGORY.GUILD: sender = new GuildChatSender(uniqueKey); break;
            case DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL: sender = new PersonalChatSender(uniqueKey); break;
        }
        return sender;
    }
}
public static class ChatClipboard
{
    public static string Name { get; set; }

    public static PROTOCOL.COMMON.CHAT_INFO Chat { get; set; }

    public static bool HasCopied { get; set; }

    /// <summary>
    /// Sets the flag and the chat together but leaves Name as it was; nothing in this class resets
    /// HasCopied to false.
    /// </summary>
    public static void Copy(PROTOCOL.COMMON.CHAT_INFO chat)
    {
        HasCopied = true;
        Chat = chat;
    }
}
public abstract class IChat
{
    public abstract IChat Copy();
    public abstract void Send(DEFINE.GameDefine.eCHAT_CATEGORY category, long uniqueKey);

    protected IChat() { }

    /// <summary>
    /// Copies ids and the send time directly and turns each byte-array name or message into a
    /// string; UniqueKey, both image indexes, Code, ID and Param are not set here and keep their
    /// default values.
    /// </summary>
    protected IChat(PROTOCOL.FLATBUFFERS.CHAT_INFO_BASE chat)
    {
        ChatID = chat.ChatID;
        SendTime = chat.SendTime;

        ChatType = chat.ChatType;

        UserIDSender = chat.UserIDSender;
        GuildIDSender = chat.GuildIDSender;

        GuildNameSender = TKString.BytesString(chat.GetGuildNameSenderBytes());
        LordNameSender = TKString.BytesString(chat.GetLordNameSenderBytes());
        Message = TKString.BytesString(chat.GetMessageBytes());

        UserIDReceiver = chat.UserIDReceiver;
        GuildNameReceiver = TKString.BytesString(chat.GetGuildNameReceiverBytes());
        LordNameReceiver = TKString.BytesString(chat.GetLordNameReceiverBytes());
    }
    #region COMMON.CHAT_INFO
    public long ChatID { get; private set; }
    public long UniqueKey { get; private set; }
    public long SendTime { get; private set; }
    public byte ChatType { get; private set; }                          // DEFINE.GameDefine.eCHAT_TYPE
    public long UserIDSender { get; private set; }                      // 보낸 유저 ID
    public long GuildIDSender { get; private set; }                     // 보낸 길드 ID
    public string LordNameSender { get; private set; }
    public string GuildNameSender { get; private set; }
    public int LordImgIndexSender { get; private set; }
    public string Message { get; private set; }
    public long UserIDReceiver { get; private set; }                    // (귓속말) 받은 유저 ID
    public string GuildNameReceiver { get; private set; }    // (귓속말) 받은 길드 이름
    public string LordNameReceiver { get; private set; }    // (귓속말) 받은 영주 이름
    public int LordImgIndexReceiver { get; private set; }    // (귓속말) 받은 영주 이미지 인덱스
    #endregion

    public byte Code { get; private set; }
    public long ID { get; private set; }
    public string Param { get; private set; }
}
