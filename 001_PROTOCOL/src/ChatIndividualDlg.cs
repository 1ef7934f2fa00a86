using System;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ValtaNix;

/// <summary>
/// The whisper window beside the chat window: the chat modes (list, personal, group) work through
/// it. It makes group rooms, marks group and personal chats read, and keeps the room list's entries
/// up to date with the group notices it hears.
/// </summary>
public class ChatIndividualDlg : UIForm
{
	public void SetStatic()
	{
		SetStatic(true);
	}

	/// <summary>
	/// Asks the server for a new group room with that title and description.
	/// </summary>
	public void CreateChatRoom(string title, string description)
	{
		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;

		Func<object> makepacket = () =>
		{
			VectorOffset vTitle = GS_CHATROOM_CREATE_REQ.CreateTitleVector(fbb, TKString.StringBytes(title));
			VectorOffset vDescription = GS_CHATROOM_CREATE_REQ.CreateDescriptionVector(fbb, TKString.StringBytes(description));
			return GS_CHATROOM_CREATE_REQ.CreateGS_CHATROOM_CREATE_REQ(fbb, vTitle, vDescription);
		};

		NFlatBufferBuilder.SendBytes<GS_CHATROOM_CREATE_REQ>(ePACKET_ID.GS_CHATROOM_CREATE_REQ, ePACKET_ID.GS_CHATROOM_CREATE_ACK, makepacket);
	}

	/// <summary>
	/// Opens the conversation of a personal chat list row in the chat window and reads it.
	/// </summary>
	public void ReadAll(long userIDSender, long userIDReceiver)
	{
		long uid = NrTSingleton<User>.Instance.UID;
		long other = (userIDSender == uid) ? userIDReceiver : userIDSender;

		NewCntInfo info = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetPersonalChat(other);

		ChatSystemDlg chatDlg = UIFormManager.Instance.GetUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root");
		if (chatDlg != null)
			chatDlg.SetPersonalChat(other, info.GetGuildName(uid), info.GetLordName(uid));

		ReadPersonalChatAll(userIDSender, userIDReceiver);
	}

	/// <summary>
	/// The conversation between the two users is read: the chats the chat window holds for the
	/// other user are asked for again, so the unread ones are taken as read.
	/// </summary>
	public void ReadPersonalChatAll(long userIDSender, long userIDReceiver)
	{
		long uid = NrTSingleton<User>.Instance.UID;
		long other = (userIDSender == uid) ? userIDReceiver : userIDSender;

		NrTSingleton<CHAT.ChatManager>.Instance.QueryGetMoreChat(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, other);
	}

	/// <summary>
	/// A new chat of a group room becomes the room list entry's last chat.
	/// </summary>
	public void AddNewGroupChat(long chatroomID, CHAT_INFO chat)
	{
		CHAT.ChatRoom_Initial init = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetChatRoom_Init(chatroomID);
		if (init != null)
			init.lastChat = chat;
	}

	/// <summary>
	/// The server has read the group room: the room list's entry has no unread chat left.
	/// </summary>
	public void ReadGroupChat(long chatroomID)
	{
		CHAT.ChatRoom_Initial init = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetChatRoom_Init(chatroomID);
		if (init != null)
			init.newCount = 0;
	}

	/// <summary>
	/// A user joined a group room while this window shows: the room list's entry counts the room's
	/// members again.
	/// </summary>
	public void NfyMemberJoin(long chatroomID, CHATROOMMEMBER member)
	{
		CHAT.ChatRoom room = NrTSingleton<CHAT.ChatRoomManager>.Instance.FindChatRoom(chatroomID);
		CHAT.ChatRoom_Initial init = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetChatRoom_Init(chatroomID);
		if (room != null && init != null)
			init.memberCount = room.ChatRoomMembers.Count;
	}

	/// <summary>
	/// The local user left the group room: the window closes.
	/// </summary>
	public void NfyLeaveChatRoom(long chatroomID)
	{
		Close();
	}
}
