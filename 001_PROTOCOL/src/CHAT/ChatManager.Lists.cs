using System;
using System.Collections.Generic;
using System.Text;
using FlatBuffers;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using eCHAT_CATEGORY = DEFINE.GameDefine.eCHAT_CATEGORY;

namespace CHAT
{
	/// <summary>
	/// The chats of every category, one list a category, and the category the player looks at.
	/// Screens read and page through the lists here and listen for what arrives; system messages
	/// (an equipment link, a guild notice) are sent from here.
	/// </summary>
	public class ChatManager : NrTSingleton<ChatManager>
	{
		public event EventHandler<NewChatAddedEventArgs> NewChatAdded;
		public event EventHandler<OldChatsAddedEventArg> OldChatsAdded;
		public event EventHandler<CategoryChangeEventArg> OnCategoryChanged;

		/// <summary>
		/// The category of the latest chat not yet seen; END when there is none.
		/// </summary>
		public eCHAT_CATEGORY _newChatCategory = eCHAT_CATEGORY.END;

		ChatCategory _currentCategory;
		Dictionary<eCHAT_CATEGORY, IChatList> _lists;
		readonly List<CHAT_INFO> _noChats = new List<CHAT_INFO>();

		private ChatManager()
		{
			CreateLists();
		}

		public ChatCategory CurrentCategory
		{
			get { return _currentCategory; }
		}

		void CreateLists()
		{
			_lists = new Dictionary<eCHAT_CATEGORY, IChatList>()
			{
				{ eCHAT_CATEGORY.GENERAL, new ChatList_General() },
				{ eCHAT_CATEGORY.GUILD, new ChatList_Guild() },
				{ eCHAT_CATEGORY.PERSONAL, new ChatList_Personal() },
				{ eCHAT_CATEGORY.GROUP, new ChatList_Group() },
			};
		}

		IChatList List(eCHAT_CATEGORY category)
		{
			IChatList list;
			return _lists.TryGetValue(category, out list) ? list : null;
		}

		/// <summary>
		/// The chats of one conversation, oldest first; an empty list for a category without chats.
		/// </summary>
		public List<CHAT_INFO> GetChats(eCHAT_CATEGORY category, long uniqueKey)
		{
			IChatList list = List(category);
			return list != null ? list.GetChats(uniqueKey) : _noChats;
		}

		/// <summary>
		/// Asks the server for the chats older than those held.
		/// </summary>
		public void QueryGetMoreChat(eCHAT_CATEGORY category, long uniqueKey)
		{
			IChatList list = List(category);
			if (list != null)
				list.QueryGetMoreChat(uniqueKey);
		}

		public void UpdateChat(eCHAT_CATEGORY category, long uniqueKey, CHAT_INFO chat)
		{
			IChatList list = List(category);
			if (list != null)
				list.UpdateChat(uniqueKey, chat);
		}

		/// <summary>
		/// A chat sent or received goes into its category's list; the listeners hear of it when the
		/// list takes it (a chat the list already holds is not told again).
		/// </summary>
		public void AckNewChat(eCHAT_CATEGORY category, long uniqueKey, CHAT_INFO chat)
		{
			IChatList list = List(category);
			if (list == null)
				return;

			CHAT_INFO added = list.AckNewChat(uniqueKey, chat);
			if (added != null && NewChatAdded != null)
				NewChatAdded(this, new NewChatAddedEventArgs(category, uniqueKey, added));
		}

		/// <summary>
		/// Older chats asked for go in front of the list; the listeners hear of those the list keeps.
		/// </summary>
		public void AckOldChats(eCHAT_CATEGORY category, long uniqueKey, List<CHAT_INFO> chats)
		{
			IChatList list = List(category);
			if (list == null)
				return;

			List<CHAT_INFO> added = list.AckOldChats(uniqueKey, chats);
			if (added != null && OldChatsAdded != null)
				OldChatsAdded(this, new OldChatsAddedEventArg(category, uniqueKey, added));
		}

		public void ChangeCategory(eCHAT_CATEGORY category, long uniqueKey)
		{
			_currentCategory.Change(category, uniqueKey);
			if (OnCategoryChanged != null)
				OnCategoryChanged(this, new CategoryChangeEventArg(category, uniqueKey));
		}

		public void Clear(eCHAT_CATEGORY category, long uniqueKey)
		{
			IChatList list = List(category);
			if (list != null)
				list.Clear(uniqueKey);
		}

		/// <summary>
		/// Forgets every chat, as at a new login.
		/// </summary>
		public void ClearAll()
		{
			CreateLists();
			_currentCategory.Clear();
			_newChatCategory = eCHAT_CATEGORY.END;
		}

		/// <summary>
		/// A chat to the guild: message is its text, param what the chat type carries (for example
		/// a rally's id and position).
		/// </summary>
		public void SendChatToGuild(string message, string param, int chatType)
		{
			Func<object> createPacket = () =>
			{
				var messageOffset = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(NFlatBufferBuilder.FBB, TKString.StringBytes(message));
				var paramOffset = GS_CHAT_GUILD_SEND_REQ.CreateParamVector(NFlatBufferBuilder.FBB, TKString.StringBytes(param));
				return GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(NFlatBufferBuilder.FBB, (byte)chatType, messageOffset, paramOffset);
			};
			NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, createPacket);
		}

		/// <summary>
		/// A chat showing a piece of equipment: to everyone, or else to the guild. The equipment
		/// travels as the text EQUIPMENT_INFO.FromString reads back.
		/// </summary>
		public void SendEquipmentChat(EQUIPMENT_INFO equip, string message, int chatType, bool toEveryone = false)
		{
			string param = EquipmentParam(equip);
			if (!toEveryone)
			{
				SendChatToGuild(message, param, chatType);
				return;
			}

			Func<object> createPacket = () =>
			{
				var messageOffset = GS_CHAT_NATION_SEND_REQ.CreateMessageVector(NFlatBufferBuilder.FBB, TKString.StringBytes(message));
				var paramOffset = GS_CHAT_NATION_SEND_REQ.CreateParamVector(NFlatBufferBuilder.FBB, TKString.StringBytes(param));
				return GS_CHAT_NATION_SEND_REQ.CreateGS_CHAT_NATION_SEND_REQ(NFlatBufferBuilder.FBB, (byte)chatType, messageOffset, paramOffset);
			};
			NFlatBufferBuilder.SendBytes<GS_CHAT_NATION_SEND_REQ>(ePACKET_ID.GS_CHAT_NATION_SEND_ACK, ePACKET_ID.GS_CHAT_NATION_SEND_REQ, createPacket);
		}

		// id&grade&image&materials&optValues&optPercentages, each list split by ':'.
		static string EquipmentParam(EQUIPMENT_INFO equip)
		{
			var sb = new StringBuilder();
			sb.Append(equip._id).Append('&').Append(equip._grade).Append('&').Append(equip._image).Append('&');
			sb.Append(string.Join(":", equip._optMaterialKind)).Append('&');
			sb.Append(string.Join(":", equip._optValue)).Append('&');
			sb.Append(string.Join(":", equip._optPercentage));
			return sb.ToString();
		}
	}
}
