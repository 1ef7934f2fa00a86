/// <summary>
/// A sender of chats for one chat category and key, made by ChatSenderFactory. Its callers only
/// hold and hand it on.
/// </summary>
public interface IChatSender
{
}
