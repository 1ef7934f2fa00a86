/*
 * Defines the event payloads raised when chats arrive or the active chat view changes. Each
 * payload pairs a chat category with the unique key that selects a room or conversation within it.
 * Also defines a value type holding the currently selected category and key.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;

namespace CHAT
{
	/// <summary>
	/// Carries one new chat together with the category and key it was filed under.
	/// </summary>
	public class NewChatAddedEventArgs : System.EventArgs
	{
		public readonly DEFINE.GameDefine.eCHAT_CATEGORY				category;
		public readonly long								uniqueKey;
		public readonly PROTOCOL.COMMON.CHAT_INFO			chat;

		public NewChatAddedEventArgs( DEFINE.GameDefine.eCHAT_CATEGORY category, long uniqueKey, PROTOCOL.COMMON.CHAT_INFO chat )
		{
			this.category = category;
			this.uniqueKey = uniqueKey;
			this.chat = chat;
		}
	}

	/// <summary>
	/// Carries a batch of older chats; the list is held by reference, so later changes to it are
	/// visible through this field.
	/// </summary>
	public class OldChatsAddedEventArg : System.EventArgs
	{
		public readonly DEFINE.GameDefine.eCHAT_CATEGORY				category;
		public readonly long								uniqueKey;
		public readonly List< PROTOCOL.COMMON.CHAT_INFO >	chats;

		public OldChatsAddedEventArg( DEFINE.GameDefine.eCHAT_CATEGORY category, long uniqueKey, List< PROTOCOL.COMMON.CHAT_INFO > chats )
		{
			this.category = category;
			this.uniqueKey = uniqueKey;
			this.chats = chats;
		}
	}

	public class CategoryChangeEventArg : System.EventArgs
	{
		public readonly DEFINE.GameDefine.eCHAT_CATEGORY				category;
		public readonly long								uniqueKey;

		public CategoryChangeEventArg( DEFINE.GameDefine.eCHAT_CATEGORY _category, long _uniqueKey )
		{
			category	= _category;
			uniqueKey	= _uniqueKey;
		}
	}

	public struct ChatCategory
	{
		public DEFINE.GameDefine.eCHAT_CATEGORY	Category;
		public long								UniqueKey;

		/// <summary>
		/// Persists only the category, as its integer value, under a per-user PlayerPrefs key; the
		/// unique key is kept in memory only. Because this is a struct, calling this on a copy
		/// leaves the original unchanged.
		/// </summary>
		public void Change( DEFINE.GameDefine.eCHAT_CATEGORY category, long uniquekey )
		{
			Category	= category;
			UniqueKey	= uniquekey;
			PlayerPrefs.SetInt( string.Format( "Chat_{0}", NrTSingleton<User>.Instance.UID ) , (int)category );
		}

		/// <summary>
		/// Resets to the general category with key 0 without touching the stored preference.
		/// </summary>
		public void Clear()
		{
			Category	= DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL;
			UniqueKey	= 0;
		}		
	}
}
