/// <summary>
/// The chat senders ChatSenderFactory makes, one per chat category, each for the chat key it is
/// made with.
/// </summary>
public class NationChatSender : IChatSender
{
    private readonly long _uniqueKey;

    public NationChatSender(long uniqueKey)
    {
        _uniqueKey = uniqueKey;
    }
}

public class GuildChatSender : IChatSender
{
    private readonly long _uniqueKey;

    public GuildChatSender(long uniqueKey)
    {
        _uniqueKey = uniqueKey;
    }
}

public class PersonalChatSender : IChatSender
{
    private readonly long _uniqueKey;

    public PersonalChatSender(long uniqueKey)
    {
        _uniqueKey = uniqueKey;
    }
}
