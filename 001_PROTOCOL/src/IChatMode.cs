/*
 * Base type for the chat modes that the group and personal pages keep in _mode. It stores the
 * shared individual dialog and a unique key, and exposes them along with the category for the
 * pages' Valid checks. It also declares virtual send and notification hooks with empty base
 * bodies, so a mode overrides only the ones it needs.
 */
using System.Collections.Generic;
using DEFINE;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;
using ValtaNix;
using UnityEngine;
using eCHAT_CATEGORY = DEFINE.GameDefine.eCHAT_CATEGORY;

public class IChatMode
{
	public enum CHATMODE
	{
		LIST,
		PERSONAL,
		GROUP,

		END
	}

	protected ChatIndividualDlg _dlg;
	/// <summary>
	/// No constructor here sets the category, so it keeps the enum's default value until a derived
	/// mode or the setter assigns it.
	/// </summary>
	protected eCHAT_CATEGORY _category;
	protected long _uniqueKey;

	public IChatMode(ChatIndividualDlg dlg, long uniqueKey)
	{
		this._dlg = dlg;
		this._uniqueKey = uniqueKey;
	}

	public CHATMODE Mode { get; protected set; }

	public eCHAT_CATEGORY Category { get { return this._category; } set { this._category = value; } }

	public long UniqueKey { get { return this._uniqueKey; } set { this._uniqueKey = value; } }

	public virtual void SendChat(byte type, string message)
	{
	}

	public virtual void NfyNewMemberJoin(long chatroomID, CHATROOMMEMBER member)
	{
	}

	public virtual void NfyMemberLeave(long chatroomID, long userID)
	{
	}

	public virtual void AddNewChat(eCHAT_CATEGORY category, long chatroomID, CHAT_INFO chat)
	{
	}
	
	public virtual void AddOldChat(eCHAT_CATEGORY category, long chatroomID, List<CHAT_INFO> chats)
	{
	}

	public virtual void SendChat(CHAT_INFO chat)
	{
	}
}
