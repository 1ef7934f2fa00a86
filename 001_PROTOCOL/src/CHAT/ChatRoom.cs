using System.Collections.Generic;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;

namespace CHAT
{
	/// <summary>
	/// One member of a group chat room: who they are and the guild they belong to.
	/// </summary>
	public class ChatRoomMember
	{
		public long UserID;
		public string GuildName;
		public string LordName;
		public int LordImgID;

		public ChatRoomMember(CHATROOMMEMBER member)
		{
			UserID = member.UserID;
			GuildName = member.GetGuildNameBytes().BytesString();
			LordName = member.GetLordNameBytes().BytesString();
			LordImgID = member.LordImgId;
		}

		public ChatRoomMember(long userID, string guildName, string lordName, int lordImgID)
		{
			UserID = userID;
			GuildName = guildName;
			LordName = lordName;
			LordImgID = lordImgID;
		}
	}

	/// <summary>
	/// A group chat room with the members it has.
	/// </summary>
	public class ChatRoom
	{
		public long ChatRoomID;
		public string Title = string.Empty;
		public List<ChatRoomMember> ChatRoomMembers = new List<ChatRoomMember>();

		public ChatRoom(long chatRoomID)
		{
			ChatRoomID = chatRoomID;
		}

		public ChatRoomMember FindMember(long userID)
		{
			return ChatRoomMembers.Find(member => member.UserID == userID);
		}

		public ChatRoomMember FindMember(string lordName)
		{
			return ChatRoomMembers.Find(member => member.LordName == lordName);
		}

		/// <summary>
		/// Adds the member, or replaces the one with the same user id.
		/// </summary>
		public void AddMember(ChatRoomMember member)
		{
			ChatRoomMembers.RemoveAll(m => m.UserID == member.UserID);
			ChatRoomMembers.Add(member);
		}
	}

	/// <summary>
	/// A room as the room list shows it: its title, member count, unread count, last chat, and
	/// the first chat id that older chats are asked for from.
	/// </summary>
	public class ChatRoom_Initial
	{
		public long chatroomID;
		public string title = string.Empty;
		public long firstChatID;
		public int newCount;
		public int memberCount;
		public CHAT_INFO lastChat;

		public ChatRoom_Initial(long chatroomID)
		{
			this.chatroomID = chatroomID;
		}

		public string LastMessage()
		{
			return lastChat != null ? lastChat.GetMessage() : string.Empty;
		}
	}
}
