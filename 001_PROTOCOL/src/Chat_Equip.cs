/*
 * Chat subtype whose Copy returns a new empty Chat_Equip without the source data and whose Send
 * does nothing.
 */
using PROTOCOL.FLATBUFFERS;

public class Chat_Equip : IChat
{
	public Chat_Equip()
	{
	}

	public Chat_Equip(CHAT_INFO_BASE chat)
		: base(chat)
	{
	}

	public override IChat Copy()
	{
		IChat copy = new Chat_Equip();
		return copy;
	}

	public override void Send(DEFINE.GameDefine.eCHAT_CATEGORY category, long uniqueKey)
	{
	}
}
