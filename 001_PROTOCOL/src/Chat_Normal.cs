/*
 * Chat subtype whose Copy returns a new empty Chat_Normal without the source data and whose Send
 * does nothing.
 */
using PROTOCOL.FLATBUFFERS;

public class Chat_Normal : IChat
{
	public Chat_Normal()
	{
	}

	public Chat_Normal(CHAT_INFO_BASE chat)
		: base(chat)
	{
	}

	public override IChat Copy()
	{
		IChat copy = new Chat_Normal();
		return copy;
	}

	public override void Send(DEFINE.GameDefine.eCHAT_CATEGORY category, long uniqueKey)
	{
	}
}
