/*
 * Keeps one-to-one chat, one ChatContainer per conversation key, and mirrors it into the local
 * SQLite store. Unlike the other lists, AckOldChats writes the server's page to the store first
 * and reads the page back from the store. Only then does it fill the container, so what is shown
 * comes from the store. A key of 0 picks the conversation with the newest chat in GetChats, and
 * means all conversations in GetLastChat and Clear.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.COMMON;

namespace CHAT
{
	public class ChatList_Personal : IChatList
	{
		/// <summary>
		/// Maps each conversation key to that conversation's chats.
		/// </summary>
		private Dictionary< long, ChatContainer >	_dicChatList = new Dictionary<long, ChatContainer>();
		/// <summary>
		/// Empty list returned by GetChats for unknown keys; the same instance is shared by every
		/// miss.
		/// </summary>
		private List< PROTOCOL.COMMON.CHAT_INFO >	_nullList = new List<PROTOCOL.COMMON.CHAT_INFO>();

		public ChatList_Personal() : base( DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL )
		{
		}

		public override void QueryGetMoreChat( long userID_Receive )
		{
			// The container key is the sum of the other user's ID and the own UID; for example,
			// 100 and 7 give 107. The request itself carries the unsummed userID_Receive.
			long key = userID_Receive + NrTSingleton<User>.Instance.UID;

			if ( ContainsKey( key ) == false )
			{
				_dicChatList.Add( key, new ChatContainer() );
			}

			System.Func<object> f = delegate ()
			{
				return PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_GET_REQ.CreateGS_CHAT_PERSONAL_GET_REQ( FlatBuffers.NFlatBufferBuilder.FBB, userID_Receive, _dicChatList[ key ].currentChatID, _dicChatList[key].loadChatCnt);
			};
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_GET_REQ>( ePACKET_ID.GS_CHAT_PERSONAL_GET_REQ, ePACKET_ID.GS_CHAT_PERSONAL_GET_REQ, f );
		}

		public override List<CHAT_INFO> GetChats( long uniqueKey )
		{
			if ( 0 == uniqueKey )
			{
				// With key 0, the conversation whose last chat has the highest ChatID is used. If
				// no conversation holds a chat the key stays 0, and the empty list comes back
				// unless a container exists under 0.
				uniqueKey = GetLastChatUniqueKey();
			}

			if ( ContainsKey( uniqueKey ) == true )
			{
				return _dicChatList[ uniqueKey ].GetChats();
			}
			else
			{
				return _nullList;
			}
		}

		public override CHAT_INFO AckNewChat( long uniqueKey, PROTOCOL.COMMON.CHAT_INFO chat )
		{
			if ( ContainsKey( uniqueKey ) == false )
			{
				_dicChatList.Add( uniqueKey, new ChatContainer() );
			}

			// The store is written only after the container accepts the chat; the chat is returned
			// either way.
			if ( SaveToManager( uniqueKey, chat ) == true )
			{
				SaveToLocalDB( uniqueKey, chat );
				
				if ( Exceeds( uniqueKey ) == true )
				{
					LimitLocalDB( _category, NrTSingleton<User>.Instance.UID, _dicChatList[ uniqueKey ].LimitID() );
				}
			}

			return chat;
		}

		public override List<CHAT_INFO> AckOldChats( long uniqueKey, List<CHAT_INFO> chats )
		{
			if ( ContainsKey( uniqueKey ) == false )
			{
				_dicChatList.Add(uniqueKey, new ChatContainer());
			}

			List< CHAT_INFO > tempList = null;

			// Rows are written before anything enters the container, so every received chat is
			// stored regardless of what the container later accepts.
			SaveToLocalDB( uniqueKey, chats );

			if ( Exceeds( uniqueKey ) == true )
			{
				LimitLocalDB( _category, NrTSingleton<User>.Instance.UID, _dicChatList[ uniqueKey ].LimitID() );
			}

			// The page is read back from the store whether or not the container was over its
			// limit; an empty or null read falls back to the server's list.
			tempList = ReadChatFromDB( uniqueKey );

			if ( tempList == null
			  || tempList.Count == 0 )
			{
				tempList = chats;
			}

			// Sorts whichever list is returned, so when the fallback is taken, the caller's own
			// list is reordered in place.
			tempList.Sort( delegate(CHAT_INFO chat1, CHAT_INFO chat2)
			   {
				   return chat1.ChatID.CompareTo(chat2.ChatID);
			   } );
			
			// The container is filled after sorting so that the backward insert at index 0 keeps
			// ascending order.
			AddChats( uniqueKey, tempList );

			return tempList;
		}

		public override CHAT_INFO GetLastChat( long uniqueKey )
		{
			if ( 0 == uniqueKey )
			{
				return GetLastChatFromAll();
			}
			else if ( true == ContainsKey( uniqueKey ) )
			{
				return _dicChatList[ uniqueKey ].GetLastChat();
			}
			
			return null;
		}

		CHAT_INFO GetLastChatFromAll()
		{
			CHAT_INFO newestChat = null;

			Dictionary< long, ChatContainer >.Enumerator enumerator = _dicChatList.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				CHAT_INFO lastChat = enumerator.Current.Value.GetLastChat();

				if ( null == lastChat )
				{
					continue;
				}

				// Highest ChatID across conversations wins; on a tie the conversation enumerated
				// first is kept.
				if ( null == newestChat
				  || newestChat.ChatID < lastChat.ChatID )
				{
					newestChat = lastChat;
				}
			}

			return newestChat;
		}

		/// <summary>
		/// Same scan as GetLastChatFromAll but yields the key instead of the chat; returns 0 when
		/// no conversation holds a chat.
		/// </summary>
		long GetLastChatUniqueKey()
		{
			CHAT_INFO newestChat = null;
			long      key        = 0;

			Dictionary< long, ChatContainer >.Enumerator enumerator = _dicChatList.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				CHAT_INFO lastChat = enumerator.Current.Value.GetLastChat();

				if ( null == lastChat )
				{
					continue;
				}

				if ( null == newestChat
				  || newestChat.ChatID < lastChat.ChatID )
				{
					newestChat = lastChat;
					key        = enumerator.Current.Key;
				}
			}

			return key;
		}

		bool ContainsKey( long userID_Receive )
		{
			return _dicChatList.ContainsKey( userID_Receive );
		}

		void SaveToLocalDB( long uniqueKey, CHAT_INFO chat )
		{
			SQLITE.QUERY.Query_AddPersonalChat query = new SQLITE.QUERY.Query_AddPersonalChat( _category, NrTSingleton<User>.Instance.UID, chat );
			query.Excute();
		}
		
		void SaveToLocalDB( long uniqueKey, List<CHAT_INFO> chats )
		{
			for ( int i = 0; i < chats.Count; i++ )
			{
				SaveToLocalDB( uniqueKey, chats[ i ] );
			}
		}

		bool SaveToManager( long uniqueKey, CHAT_INFO chat )
		{
			if ( ContainsKey( uniqueKey ) == false )
			{
				_dicChatList.Add( uniqueKey, new ChatContainer() );
			}

			return _dicChatList[ uniqueKey ].AddChat( chat );
		}

		List< CHAT_INFO > ReadChatFromDB( long key )
		{
			if ( ContainsKey( key ) == false )
			{
				_dicChatList.Add( key, new ChatContainer() );
			}

			SQLITE.QUERY.Query_GetPersonalChat query = new SQLITE.QUERY.Query_GetPersonalChat( NrTSingleton<User>.Instance.UID, key, _dicChatList[ key ].currentChatID, _dicChatList[ key ].loadChatCnt );
			query.Excute();

			return query.chatList;
		}

		public override void UpdateChat( long uniqueKey, PROTOCOL.COMMON.CHAT_INFO chat )
		{
		}

		bool AddChats( long chatroomID, List<CHAT_INFO> chats )
		{
			bool result = true;

			if ( ContainsKey( chatroomID ) == false )
			{
				_dicChatList.Add( chatroomID, new ChatContainer() );
			}
			
			for ( int i = chats.Count - 1; i > -1; i-- )
			{
				if ( _dicChatList[ chatroomID ].Insert( 0, chats[ i ] ) == true )
				{
					result = false;
				}
			}

			return result;
		}

		public override void Clear( long uniqueKey )
		{
			if ( 0 == uniqueKey )
			{
				ClearAll();
			}
			else if ( ContainsKey( uniqueKey ) == true )
			{
				_dicChatList[ uniqueKey ].Clear();
			}
		}

		void ClearAll()
		{
			// Each container is cleared before every entry is removed, so later access to any
			// conversation starts with a new container.
			Dictionary< long, ChatContainer >.Enumerator enumerator = _dicChatList.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				enumerator.Current.Value.Clear();
			}

			_dicChatList.Clear();
		}

		bool Exceeds( long uniqueKey )
		{
			if ( ContainsKey( uniqueKey ) == true )
			{
				return _dicChatList[ uniqueKey ].Exceeds();
			}

			// A conversation with no container counts as over the limit.
			return true;
		}

		bool NotExceeds( long uniqueKey )
		{
			return !Exceeds( uniqueKey );
		}
	}

}
