using System.Collections.Generic;
using PROTOCOL.COMMON;
using SQLITE.QUERY;

namespace CHAT
{
	/// <summary>
	/// The player's conversations: the one-to-one chats the device keeps in its chat database,
	/// read once a login and kept up to date here.
	/// </summary>
	public class ChatRoomManager : NrTSingleton<ChatRoomManager>
	{
		Dictionary<string, NewCntInfo> _personalChats = null;
		Dictionary<long, ChatRoom> _chatRooms = new Dictionary<long, ChatRoom>();
		Dictionary<long, ChatRoom_Initial> _chatRoomInits = new Dictionary<long, ChatRoom_Initial>();

		private ChatRoomManager()
		{
		}

		// The conversations by the key the chat database gives them: both users' ids in hex, the
		// larger first, so each direction shares one key.
		static string PersonalKey(long userA, long userB)
		{
			return userA > userB ? string.Format("{0:X}{1:x}", userA, userB) : string.Format("{0:X}{1:x}", userB, userA);
		}

		Dictionary<string, NewCntInfo> PersonalChats
		{
			get
			{
				if (_personalChats == null)
				{
					var query = new Query_GetPersonalChatList(NrTSingleton<User>.Instance.UID);
					query.Excute();
					_personalChats = query.ChatList;
				}
				return _personalChats;
			}
		}

		/// <summary>
		/// The conversation with that user; one with no chat (LastSendTime 0) when there is none.
		/// </summary>
		public NewCntInfo GetPersonalChat(long userId)
		{
			NewCntInfo chat;
			PersonalChats.TryGetValue(PersonalKey(userId, NrTSingleton<User>.Instance.UID), out chat);
			return chat;
		}

		/// <summary>
		/// True when any conversation has chats not read yet.
		/// </summary>
		public bool HasNewPersonalChat()
		{
			foreach (NewCntInfo chat in PersonalChats.Values)
			{
				if (chat.newCnt > 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// A chat of a conversation, sent or received: it is the conversation's last, and one received
		/// counts as not read yet.
		/// </summary>
		public void AddPersonalChat(CHAT_INFO chat)
		{
			long uid = NrTSingleton<User>.Instance.UID;
			string key = PersonalKey(chat.UserIDSender, chat.userIDReceiver);
			NewCntInfo info;
			PersonalChats.TryGetValue(key, out info);
			if (info.lastChat != null && info.lastChat.ChatID > chat.ChatID)
				return;
			PersonalChats[key] = new NewCntInfo(chat.UserIDSender, chat.userIDReceiver, info.newCnt + (chat.UserIDSender == uid ? 0 : 1), chat);
		}

		/// <summary>
		/// Deletes the conversation with that user, from the device too.
		/// </summary>
		public void RemovePersonalChat(long userId)
		{
			long uid = NrTSingleton<User>.Instance.UID;
			new Query_RemovePersonalChat(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, uid, userId, uid).Excute();
			PersonalChats.Remove(PersonalKey(userId, uid));
		}

		/// <summary>
		/// The group room with that id, or null when none is known.
		/// </summary>
		public ChatRoom FindChatRoom(long chatRoomID)
		{
			ChatRoom room;
			_chatRooms.TryGetValue(chatRoomID, out room);
			return room;
		}

		/// <summary>
		/// The room list's entry for that room, or null when none is known.
		/// </summary>
		public ChatRoom_Initial GetChatRoom_Init(long chatRoomID)
		{
			ChatRoom_Initial init;
			_chatRoomInits.TryGetValue(chatRoomID, out init);
			return init;
		}

		/// <summary>
		/// A room the player made: kept with its maker as its member, and listed.
		/// </summary>
		public void AddChatRoom(long chatRoomID, string title, ChatRoomMember maker)
		{
			ChatRoom room = new ChatRoom(chatRoomID);
			room.Title = title;
			room.AddMember(maker);
			_chatRooms[chatRoomID] = room;

			ChatRoom_Initial init = new ChatRoom_Initial(chatRoomID);
			init.title = title;
			init.memberCount = room.ChatRoomMembers.Count;
			_chatRoomInits[chatRoomID] = init;
		}

		/// <summary>
		/// A room the server lists for the player (one he was asked into): the room list shows it
		/// under its title.
		/// </summary>
		public void ListChatRoom(long chatRoomID, string title, int memberCount)
		{
			ChatRoom_Initial init = GetChatRoom_Init(chatRoomID) ?? new ChatRoom_Initial(chatRoomID);
			init.title = title;
			init.memberCount = memberCount;
			_chatRoomInits[chatRoomID] = init;
		}

		/// <summary>
		/// The rooms as the room list shows them.
		/// </summary>
		public List<ChatRoom_Initial> GetChatRoom_Inits()
		{
			return new List<ChatRoom_Initial>(_chatRoomInits.Values);
		}

		/// <summary>
		/// The conversations as the personal list shows them.
		/// </summary>
		public List<NewCntInfo> GetPersonalChats()
		{
			return new List<NewCntInfo>(PersonalChats.Values);
		}

		/// <summary>
		/// A user joined a group room: the room gets the member (the room is made when not known yet),
		/// and the room list's entry counts it.
		/// </summary>
		public void NfyMemberJoin(long chatRoomID, PROTOCOL.FLATBUFFERS.CHATROOMMEMBER member)
		{
			if (member == null)
				return;

			ChatRoom room = FindChatRoom(chatRoomID);
			if (room == null)
			{
				room = new ChatRoom(chatRoomID);
				_chatRooms.Add(chatRoomID, room);
			}
			room.AddMember(new ChatRoomMember(member));

			ChatRoom_Initial init = GetChatRoom_Init(chatRoomID);
			if (init != null)
				init.memberCount = room.ChatRoomMembers.Count;
		}

		/// <summary>
		/// A user left a group room. When it is the player, the room, its list entry and its chats
		/// go; otherwise the room loses the member and the list entry counts the rest.
		/// </summary>
		public void LeaveChatRoom(long chatRoomID, long userID)
		{
			if (userID == NrTSingleton<User>.Instance.UID)
			{
				_chatRooms.Remove(chatRoomID);
				_chatRoomInits.Remove(chatRoomID);
				NrTSingleton<ChatManager>.Instance.Clear(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, chatRoomID);
				return;
			}

			ChatRoom room = FindChatRoom(chatRoomID);
			if (room == null)
				return;
			room.ChatRoomMembers.RemoveAll(m => m.UserID == userID);

			ChatRoom_Initial init = GetChatRoom_Init(chatRoomID);
			if (init != null)
				init.memberCount = room.ChatRoomMembers.Count;
		}

		/// <summary>
		/// Forgets the conversations; the next look reads them again.
		/// </summary>
		public void Clear()
		{
			_personalChats = null;
			_chatRooms.Clear();
			_chatRoomInits.Clear();
		}
	}
}
