/*
 * Keeps group chat per chat room: each room ID maps to its own ChatContainer, created on first use
 * by whichever method touches that room. Rows are mirrored into the local SQLite store under that
 * room ID. QueryGetMoreChat asks the server for an older page, and AckNewChat and AckOldChats take
 * the server's replies. GetChats, GetLastChat and Clear read or reset the containers. A key of 0
 * means every room for GetLastChat and Clear.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;

namespace CHAT
{
	public class ChatList_Group : IChatList
	{
		/// <summary>
		/// Maps each room ID to that room's chats. Entries are removed only by ClearAll.
		/// </summary>
		private Dictionary< long, ChatContainer >	_dicChatList = new Dictionary<long, ChatContainer>();
		/// <summary>
		/// Empty list handed out by GetChats for unknown rooms; the same instance is returned on
		/// every miss.
		/// </summary>
		private List< CHAT_INFO >					_nullList = new List<CHAT_INFO>();

		public ChatList_Group() : base( DEFINE.GameDefine.eCHAT_CATEGORY.GROUP_CHAT )
		{
		}

		public override void QueryGetMoreChat( long chatroomID )
		{
			// The container is created before the closure is built, because the closure indexes
			// the dictionary by chatroomID when it runs. The container stays created even when the
			// room lookup below returns null and nothing is sent.
			if ( ContainsKey( chatroomID ) == false )
			{
				_dicChatList.Add( chatroomID, new ChatContainer() );
			}

			ChatRoom_Initial chatroom = NrTSingleton<ChatRoomManager>.Instance.GetChatRoom_Init( chatroomID );
			if( chatroom != null )
			{
				System.Func<object> f = delegate ()
				{
					// The room's firstChatID is sent alongside the paging values read from the
					// container at send time.
					return PROTOCOL.FLATBUFFERS.GS_CHAT_GROUP_GET_REQ.CreateGS_CHAT_GROUP_GET_REQ( FlatBuffers.NFlatBufferBuilder.FBB, chatroomID, _dicChatList[ chatroomID ].currentChatID, _dicChatList[chatroomID].loadChatCnt, chatroom.firstChatID );
				};
				FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_GROUP_GET_REQ>( ePACKET_ID.GS_CHAT_GROUP_GET_REQ, ePACKET_ID.GS_CHAT_GROUP_GET_ACK, f );
			}
		}

		public override List<CHAT_INFO> GetChats( long uniqueKey )
		{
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

			if ( SaveToManager( uniqueKey, chat ) == true )
			{
				SaveToLocalDB( uniqueKey, chat );

				if ( Exceeds( uniqueKey ) == true )
				{
					LimitLocalDB( _category, uniqueKey, _dicChatList[ uniqueKey ].LimitID() );
				}
			}

			// The chat is returned even when the container rejects it and nothing is stored,
			// unlike the general feed, which returns null.
			return chat;
		}

		public override List<CHAT_INFO> AckOldChats( long uniqueKey, List<CHAT_INFO> chats )
		{
			if ( ContainsKey( uniqueKey ) == false )
			{
				_dicChatList.Add(uniqueKey, new ChatContainer());
			}

			chats.Sort( delegate(CHAT_INFO chat1, CHAT_INFO chat2)
				{
					return chat1.ChatID.CompareTo(chat2.ChatID);
				} );

			List< CHAT_INFO > tempList = null;

			if ( AddChats( uniqueKey, chats ) == true )
			{
				SaveToLocalDB( uniqueKey, chats );

				if ( Exceeds( uniqueKey ) == true )
				{
					LimitLocalDB( _category, uniqueKey, _dicChatList[ uniqueKey ].LimitID() );
				}

				// Exceeds is asked again after LimitLocalDB, so whether the page is reloaded from
				// the store depends on the container state at this point. An empty reload falls
				// back to the sorted server list.
				if ( Exceeds( uniqueKey ) == true )
				{
					tempList = ReadChatFromDB( uniqueKey );

					if ( tempList == null
					  || tempList.Count == 0 )
					{
						tempList = chats;
					}
				}
				else
				{
					tempList = chats;
				}
			}

			// Stays null when AddChats reports any rejected insert; the rows are then neither
			// stored nor returned.
			return tempList;
		}

		public override CHAT_INFO GetLastChat( long uniqueKey )
		{
			if ( 0 == uniqueKey )
			{
				return GetLastChatFromAll();
			}
			else if( true == ContainsKey( uniqueKey ) )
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

				// Keeps the chat with the highest ChatID over all rooms, skipping rooms with no
				// chats. On a tie the room enumerated first wins; for example, last IDs 40, 52, 52
				// give the first 52.
				if ( null == newestChat
				  || newestChat.ChatID < lastChat.ChatID )
				{
					newestChat = lastChat;
				}
			}

			return newestChat;
		}

		bool ContainsKey( long userID_Receive )
		{
			if ( true == _dicChatList.ContainsKey( userID_Receive ) )
			{
				return true;
			}

			return false;
		}

		void SaveToLocalDB( long uniqueKey, PROTOCOL.COMMON.CHAT_INFO chat )
		{
			SQLITE.QUERY.Query_AddGroupChat query = new SQLITE.QUERY.Query_AddGroupChat( _category, NrTSingleton<User>.Instance.UID, chat, uniqueKey );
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

			SQLITE.QUERY.Query_GetGroupChat query = new SQLITE.QUERY.Query_GetGroupChat( NrTSingleton<User>.Instance.UID, key, _dicChatList[ key ].currentChatID, _dicChatList[ key ].loadChatCnt );
			query.Excute();

			return query.chatList;
		}

		bool AddChats( long chatroomID, List<CHAT_INFO> chats )
		{
			bool result = true;

			if ( ContainsKey( chatroomID ) == false )
			{
				_dicChatList.Add( chatroomID, new ChatContainer() );
			}
			
			// Inserting from the last item at index 0 keeps the ascending batch in order at the
			// front of the room's container.
			for ( int i = chats.Count - 1; i > -1; i-- )
			{
				if ( _dicChatList[ chatroomID ].Insert( 0, chats[ i ] ) == false )
				{
					result = false;
				}
			}

			return result;
		}

		bool Exceeds( long chatroomID )
		{
			if ( ContainsKey( chatroomID ) == true )
			{
				return _dicChatList[ chatroomID ].Exceeds();
			}

			// A room with no container counts as over the limit.
			return true;
		}

		bool NotExceeds( long chatroomID )
		{
			return !Exceeds( chatroomID );
		}

		public override void UpdateChat( long uniqueKey, PROTOCOL.COMMON.CHAT_INFO chat )
		{
		}

		public override void Clear( long uniqueKey )
		{
			if ( 0 == uniqueKey )
			{
				ClearAll();
			}
			else if( ContainsKey( uniqueKey ) == true )
			{
				_dicChatList[ uniqueKey ].Clear();
			}
		}

		void ClearAll()
		{
			// Each container is cleared first and then every entry is removed, so the next access
			// to any room starts with a new container.
			Dictionary< long, ChatContainer >.Enumerator enumerator = _dicChatList.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				enumerator.Current.Value.Clear();
			}

			_dicChatList.Clear();
		}
	}
}
