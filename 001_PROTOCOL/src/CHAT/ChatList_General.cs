/*
 * Keeps the general chat feed in the single base-class container and mirrors it into the local
 * SQLite store. New chats from the server go through AckNewChat, which adds the chat to the
 * container, writes the row, and trims the store once the container reports it is over its limit.
 * QueryGetMoreChat requests older pages. The replies come back through AckOldChats, which sorts
 * them by ChatID and inserts them ahead of the held chats. When the container is over its limit,
 * it returns a page read back from the store instead.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.COMMON;

namespace CHAT
{
	public class ChatList_General : IChatList
	{
		public ChatList_General() : base( DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL )
		{
		}

		public override void QueryGetMoreChat( long key )
		{
			// The closure reads currentChatID and loadChatCnt when SendBytes invokes it, not when
			// it is created, so the request pages from the container's state at send time.
			System.Func<object> f = delegate ()
			{
				return PROTOCOL.FLATBUFFERS.GS_CHAT_NATION_GET_REQ.CreateGS_CHAT_NATION_GET_REQ( FlatBuffers.NFlatBufferBuilder.FBB, chatcontainer.currentChatID, chatcontainer.loadChatCnt);
			};
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_NATION_GET_REQ>( ePACKET_ID.GS_CHAT_NATION_GET_REQ, ePACKET_ID.GS_CHAT_NATION_GET_ACK, f );
		}		

		public override CHAT_INFO AckNewChat( long uniqueKey, CHAT_INFO chat )
		{
			// Returns null when the container rejects the chat, so callers must treat null as
			// nothing new. The store is written only after the container accepts the chat.
			if ( SaveToManager( chat ) == true )
			{
				SaveToLocalDB( NrTSingleton<User>.Instance.UID, chat );

				if ( Exceeds( uniqueKey ) == true )
				{
					LimitLocalDB( _category, NrTSingleton<User>.Instance.UID, chatcontainer.LimitID() );
				}

				return chat;
			}

			return null;
		}

		public override List<CHAT_INFO> AckOldChats( long uniqueKey, List<CHAT_INFO> chats )
		{
			// Ascending ChatID order is needed before AddChats, because AddChats walks the list
			// backward and inserts at the front.
			chats.Sort( delegate(CHAT_INFO first, CHAT_INFO second)
				{
					return first.ChatID.CompareTo(second.ChatID);
				} );
			
			List< CHAT_INFO > tempList = null;

			if ( AddChats( chats ) == true )
			{
				SaveToLocalDB( NrTSingleton<User>.Instance.UID, chats );

				if ( Exceeds( uniqueKey ) == true )
				{
					LimitLocalDB( _category, NrTSingleton<User>.Instance.UID, chatcontainer.LimitID() );

					// After trimming, the page is reloaded from the store using the container's
					// current ID and count. An empty or null read falls back to the server's
					// sorted list.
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

			// Stays null when any insert was rejected; in that case nothing is written to the
			// store.
			return tempList;
		}

		public override List<CHAT_INFO> GetChats( long uniqueKey )
		{
			return chatcontainer.GetChats();
		}

		public override CHAT_INFO GetLastChat( long uniqueKey )
		{
			return chatcontainer.GetLastChat();
		}		

		void SaveToLocalDB( long uniqueKey, CHAT_INFO chat )
		{
			SQLITE.QUERY.Query_AddChat query = new SQLITE.QUERY.Query_AddChat( _category, NrTSingleton<User>.Instance.UID, chat );
			query.Excute();
		}

		void SaveToLocalDB( long uniqueKey, List<CHAT_INFO> chats )
		{
			for ( int i = 0; i < chats.Count; i++ )
			{
				SaveToLocalDB( uniqueKey, chats[ i ] );
			}
		}

		bool SaveToManager( CHAT_INFO chat )
		{
			return chatcontainer.AddChat( chat );
		}

		List< CHAT_INFO > ReadChatFromDB( long key )
		{
			SQLITE.QUERY.Query_GetNationChat query = new SQLITE.QUERY.Query_GetNationChat( _category, NrTSingleton<User>.Instance.UID, key, chatcontainer.currentChatID, chatcontainer.loadChatCnt );
			query.Excute();

			return query.chatList;
		}

		bool AddChats( List<CHAT_INFO> chats )
		{
			bool result = true;

			// Inserting from the last item at index 0 leaves the batch ascending at the front. For
			// example, [3,5,8] is inserted as 8, then 5, then 3.
			for ( int i = chats.Count - 1; i > -1; i-- )
			{
				if ( chatcontainer.Insert( 0, chats[ i ] ) == false )
				{
					result = false;
				}
			}

			return result;
		}

		bool Exceeds( long uniqueKey )
		{
			return chatcontainer.Exceeds();
		}

		bool NotExceeds( long uniqueKey )
		{
			return !Exceeds( uniqueKey );
		}

		public override void UpdateChat( long uniqueKey, PROTOCOL.COMMON.CHAT_INFO chat )
		{
			chatcontainer.UpdateChat(chat);
		}

		public override void Clear( long uniqueKey )
		{
			chatcontainer.Clear();
		}
	}
}
