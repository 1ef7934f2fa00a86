/*
 * Defines the base for category-specific chat lists and ChatContainer, which stores chats in a
 * list with one entry per ChatID. The container records the highest ChatID it has seen and the
 * lowest, for paging older history. Subclasses implement per-key fetch, acknowledge, update and
 * clear operations, and use LimitLocalDB to trim the local SQLite store. The container's Exceeds
 * and LimitID give a size threshold and the ChatID at the start of its last 100 entries.
 */
using CHAT;
using DEFINE;
using PROTOCOL.COMMON;
using SQLITE.QUERY;
using System;
using System.Collections.Generic;

namespace CHAT
{
	public abstract class IChatList
	{
		protected GameDefine.eCHAT_CATEGORY _category;

		protected ChatContainer chatcontainer = new ChatContainer();

		public IChatList(GameDefine.eCHAT_CATEGORY category)
		{
			_category = category;
		}

		public abstract List<CHAT_INFO> GetChats(long uniqueKey);

		public abstract void QueryGetMoreChat(long key);

		public abstract CHAT_INFO AckNewChat(long uniqueKey, CHAT_INFO chat);

		public abstract List<CHAT_INFO> AckOldChats(long unqiueKey, List<CHAT_INFO> chats);

		public abstract void UpdateChat(long uniqueKey, CHAT_INFO chat);

		public abstract void Clear(long uniqueKey);

		public abstract CHAT_INFO GetLastChat(long uniqueKey);

		/// <summary>
		/// Builds a Query_LimitChat for the category, key and pivot ChatID and executes it right
		/// away.
		/// </summary>
		protected void LimitLocalDB(GameDefine.eCHAT_CATEGORY category, long uniqueKey, long pivotID)
		{
			ISQLiteQuery query = new Query_LimitChat(category, uniqueKey, pivotID);
			query.Excute();
		}
	}
	public class ChatContainer
	{
		/// <summary>
		/// Static, so every container shares the same limit.
		/// </summary>
		private static int MaxLocalDBCount = 100;

		protected List<CHAT_INFO> _chats = new List<CHAT_INFO>();

		/// <summary>
		/// Highest ChatID added so far. It starts at 0 and only ever goes up.
		/// </summary>
		public long lastestChatID
		{
			get;
			protected set;
		}

		/// <summary>
		/// Lowest ChatID added so far. It starts at long.MaxValue so the first chat sets it, and
		/// adding IDs 50 then 30 leaves 30.
		/// </summary>
		public long currentChatID
		{
			get;
			protected set;
		}

		/// <summary>
		/// Set to 10 in the constructor and never changed in this class.
		/// </summary>
		public int loadChatCnt
		{
			get;
			protected set;
		}

		public bool hasInit
		{
			get;
			private set;
		}

		public ChatContainer()
		{
			currentChatID = long.MaxValue;
			loadChatCnt = 10;
		}

		/// <summary>
		/// Duplicate check is a linear Find by ChatID. New chats are appended without sorting, so
		/// list order is call order.
		/// </summary>
		public bool AddChat(CHAT_INFO chat)
		{
			CHAT_INFO existing = Get(chat.ChatID);
			if (existing == null)
			{
				_chats.Add(chat);
				UpdateID(chat.ChatID);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same duplicate rule as AddChat. An index outside 0..Count throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public bool Insert(int index, CHAT_INFO chat)
		{
			CHAT_INFO existing = Get(chat.ChatID);
			if (existing == null)
			{
				_chats.Insert(index, chat);
				UpdateID(chat.ChatID);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Replaces the first chat with the same ChatID. It does nothing if there is none and does
		/// not touch the tracked IDs.
		/// </summary>
		public void UpdateChat(CHAT_INFO chat)
		{
			for (int i = 0; i < _chats.Count; i++)
			{
				if (_chats[i].ChatID == chat.ChatID)
				{
					_chats[i] = chat;
					break;
				}
			}
		}

		/// <summary>
		/// Returns the live list, not a copy. GetNewChats returns the same list.
		/// </summary>
		public List<CHAT_INFO> GetChats()
		{
			return _chats;
		}

		public List<CHAT_INFO> GetNewChats()
		{
			return _chats;
		}

		public CHAT_INFO GetLastChat()
		{
			if (_chats.Count == 0)
			{
				return null;
			}
			return _chats[_chats.Count - 1];
		}

		/// <summary>
		/// Scans from the newest end and returns the first chat whose ChatType is 0 or 1, or null.
		/// </summary>
		public CHAT_INFO GetLastDisplayableChat()
		{
			for (int i = _chats.Count - 1; i >= 0; i--)
			{
				if (_chats[i].ChatType == 0 || _chats[i].ChatType == 1)
				{
					return _chats[i];
				}
			}
			return null;
		}

		public void Init()
		{
			hasInit = true;
		}

		/// <summary>
		/// Leaves lastestChatID, currentChatID and hasInit as they were.
		/// </summary>
		public void Clear()
		{
			_chats.Clear();
		}

		/// <summary>
		/// With MaxLocalDBCount at 100 this is true from 121 chats on.
		/// </summary>
		public bool Exceeds()
		{
			return _chats.Count > MaxLocalDBCount + 20;
		}

		/// <summary>
		/// Picks the chat at Count - 100, which is the oldest of the last 100. With 130 chats that
		/// is index 30. Below 100 chats it returns 0.
		/// </summary>
		public long LimitID()
		{
			if (_chats.Count < MaxLocalDBCount)
			{
				return 0L;
			}
			CHAT_INFO limitChat = _chats[_chats.Count - MaxLocalDBCount];
			if (limitChat == null)
			{
				return 0L;
			}
			return limitChat.ChatID;
		}

		private CHAT_INFO Get(long chatid)
		{
			return _chats.Find((CHAT_INFO first) => first.ChatID == chatid);
		}

		private void UpdateID(long chatID)
		{
			UpdateLastestID(chatID);
			UpdateCurrentID(chatID);
		}

		private void UpdateLastestID(long chatID)
		{
			lastestChatID = Math.Max(lastestChatID, chatID);
		}

		private void UpdateCurrentID(long chatID)
		{
			currentChatID = Math.Min(currentChatID, chatID);
		}
	}
}
