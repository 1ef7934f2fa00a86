/*
 * Runs a one-to-one chat. The receiver's lord and guild names given at construction go into every
 * GS_CHAT_PERSONAL_SEND_REQ along with _uniqueKey, and each packet is built inside a closure
 * passed to SendBytes with the request and ack IDs. Unlike the group mode, typed text is sent as
 * is, with no slash-command parsing. The dialog is hidden at construction.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using DEFINE;

public class ChatMode_Personal : IChatMode
{
	/// <summary>
	/// Set once by the constructor and reused for every send; nothing in this class changes them
	/// afterwards.
	/// </summary>
	string _lordnameReceiver = null;
	string _guildnameReceiver = null;

	public ChatMode_Personal(ChatIndividualDlg dlg, long uniqueKey, string lordnameReceiver, string guildnameReceiver) : base(dlg, uniqueKey)
	{
		Mode = CHATMODE.PERSONAL;
		Category = GameDefine.eCHAT_CATEGORY.Individual;

		_lordnameReceiver = lordnameReceiver;
		_guildnameReceiver = guildnameReceiver;

		dlg.gameObject.SetActive(false);
	}

	// req
	public override void SendChat(byte type, string message)
	{
		FlatBuffers.FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;
		System.Func<object> fbbInvitationInfo = () =>
		{
			var vMessage = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(message));
			var vGuildNameReceiver = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateGuildNameReceiverVector(fbb, TKString.StringBytes(_guildnameReceiver));
			var vLordNameReceiver = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateLordNameReceiverVector(fbb, TKString.StringBytes(_lordnameReceiver));

			// The param vector is left at its default for plain text messages.
			return PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateGS_CHAT_PERSONAL_SEND_REQ(fbb,
				_uniqueKey,
				vGuildNameReceiver,
				vLordNameReceiver,
				type,
				vMessage,
				default(FlatBuffers.VectorOffset));
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ>(ePACKET_ID.GS_CHAT_PERSONAL_SEND_REQ, ePACKET_ID.GS_CHAT_PERSONAL_SEND_ACK, fbbInvitationInfo);
	}

	/// <summary>
	/// Ignores both the category and the receiver parameter; the read marker uses the sender and
	/// receiver IDs carried by the chat itself.
	/// </summary>
	public override void AddNewChat(DEFINE.GameDefine.eCHAT_CATEGORY category, long userIDReceiver, PROTOCOL.COMMON.CHAT_INFO chat)
	{
		_dlg.ReadPersonalChatAll(chat.UserIDSender, chat.userIDReceiver);
	}

	public override void SendChat(PROTOCOL.COMMON.CHAT_INFO chat)
	{
		// Of the listed types, Equip is the one that sends a packet here; types outside the switch
		// are ignored.
		switch ((GameDefine.eCHAT_TYPE)chat.ChatType)
		{
			case GameDefine.eCHAT_TYPE.Normal:
				this.SendChat_Normal(chat);
				break;

			case GameDefine.eCHAT_TYPE.Equip:
				this.SendChat_Equip(chat);
				break;

			case GameDefine.eCHAT_TYPE.GuildJoin:
				this.SendChat_GuildJoin(chat);
				break;

			case GameDefine.eCHAT_TYPE.GuildLeave:
				this.SendChat_GuildLeave(chat);
				break;
		}
	}

	// packet
	private void SendChat_Normal(PROTOCOL.COMMON.CHAT_INFO chat)
	{
	}

	private void SendChat_Equip(PROTOCOL.COMMON.CHAT_INFO chat)
	{
		FlatBuffers.FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;

		System.Func<object> equippacket = () =>
		{
			// Equip sends carry the chat's Param vector alongside the message, and the type byte
			// is fixed to Equip.
			var vMessage = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(chat.Message));
			var vParam = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(chat.Param));
			var vGuildNameReceiver = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateGuildNameReceiverVector(fbb, TKString.StringBytes(_guildnameReceiver));
			var vLordNameReceiver = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateLordNameReceiverVector(fbb, TKString.StringBytes(_lordnameReceiver));

			return PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.CreateGS_CHAT_PERSONAL_SEND_REQ(fbb,
				_uniqueKey,
				vGuildNameReceiver,
				vLordNameReceiver,
				(byte)GameDefine.eCHAT_TYPE.Equip,
				vMessage,
				vParam);
		};

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ>(ePACKET_ID.GS_CHAT_PERSONAL_SEND_REQ, ePACKET_ID.GS_CHAT_PERSONAL_SEND_ACK, equippacket);
	}

	private void SendChat_GuildJoin(PROTOCOL.COMMON.CHAT_INFO chat)
	{
	}

	private void SendChat_GuildLeave(PROTOCOL.COMMON.CHAT_INFO chat)
	{
	}
}
