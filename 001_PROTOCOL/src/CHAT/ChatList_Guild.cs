/*
 * Keeps guild chat in the single base-class container and mirrors it into the local SQLite store.
 * Requests for older chats are sent only while the user has a guild. Replies come back through
 * AckOldChats, which sorts them, inserts them ahead of the held chats and stores them. If the
 * container is then over its limit, it trims the store and returns a page read back from it.
 * AckNewChat adds, stores and trims the same way, but always returns the chat it was given.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.COMMON;

namespace CHAT
{
	public class ChatList_Guild : IChatList
	{
		public ChatList_Guild() : base( DEFINE.GameDefine.eCHAT_CATEGORY.GUILD )
		{
		}

		public override void QueryGetMoreChat( long key )
		{
			if( NrTSingleton< User >.Instance.HasGuild() == true )
			{
				// The closure reads the container's current ID and load count when SendBytes runs
				// it, not when it is created.
				System.Func<object> f = delegate ()
				{
					return PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_GET_REQ.CreateGS_CHAT_GUILD_GET_REQ( FlatBuffers.NFlatBufferBuilder.FBB, chatcontainer.currentChatID, chatcontainer.loadChatCnt);
				};
				FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_GET_REQ>( ePACKET_ID.GS_CHAT_GUILD_GET_REQ, ePACKET_ID.GS_CHAT_GUILD_GET_ACK, f );
			}
		}

		public override List<CHAT_INFO> GetChats( long uniqueKey )
		{
			return chatcontainer.GetChats();
		}

		public override CHAT_INFO AckNewChat( long uniqueKey, CHAT_INFO chat )
		{
            // The store is written only when the container accepts the chat. The chat is returned
            // either way.
            if ( SaveToManager( chat ) == true )
			{
				SaveToLocalDB( uniqueKey, chat );

				if ( Exceeds( uniqueKey ) == true )
				{
					LimitLocalDB( _category, NrTSingleton<User>.Instance.UID, chatcontainer.LimitID() );
				}
			}

			return chat;
		}

		public override List<CHAT_INFO> AckOldChats( long uniqueKey, List<CHAT_INFO> chats )
		{
			// Sorting ascending by ChatID is required before AddChats, which inserts backward at
			// the front.
			chats.Sort( delegate(CHAT_INFO chat1, CHAT_INFO chat2)
			   {
				   return chat1.ChatID.CompareTo(chat2.ChatID);
			   } );

			List< CHAT_INFO > tempList = null;

			if ( AddChats( chats ) == true )
			{
				SaveToLocalDB( uniqueKey, chats );

				if ( Exceeds( uniqueKey ) == true )
				{
					LimitLocalDB( _category, NrTSingleton<User>.Instance.UID, chatcontainer.LimitID() );

					// The reloaded page replaces the server list; an empty or null read falls back
					// to the sorted server chats.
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

			// Null when any insert was rejected, in which case nothing is stored.
			return tempList;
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

		List< CHAT_INFO > ReadChatFromDB( long uniqueKey )
		{
			SQLITE.QUERY.Query_GetGuildChat query = new SQLITE.QUERY.Query_GetGuildChat( _category, NrTSingleton<User>.Instance.UID, uniqueKey, chatcontainer.currentChatID, chatcontainer.loadChatCnt );
			query.Excute();

			return query.chatList;
		}

		bool AddChats( List<CHAT_INFO> chats )
		{
			bool result = true;

			// For example, [3,5,8] is inserted as 8, then 5, then 3 at index 0, so the batch sits
			// ascending ahead of older content.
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
