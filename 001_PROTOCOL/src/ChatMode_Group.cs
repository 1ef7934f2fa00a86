/*
 * Runs a group chat room identified by _uniqueKey. Each outgoing action (send, invite, kick,
 * leave, mark read, fetch room, user search) is built as a FlatBuffers request inside a closure
 * and handed to NFlatBufferBuilder.SendBytes with its request and acknowledgement packet IDs.
 * Typed text first passes through ParseCommand, so a line starting with a slash can become an
 * invite, kick, leave or translate action instead of chat. Incoming chats are forwarded to
 * ChatIndividualDlg, and each batch is followed by a read marker for its newest chat ID. Kicks
 * look members up in the room cached by ChatRoomManager, which the constructor requests from the
 * server when it is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using DEFINE;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;

public class ChatMode_Group : IChatMode
{
	/// <summary>
	/// Hides the dialog and fetches room data only when ChatRoomManager has no cached room for this
	/// key; it also registers this instance with the user search dialog when that form exists.
	/// </summary>
	public ChatMode_Group(ChatIndividualDlg dlg, long uniqueKey, GameObject roomInspector, UIButton roomButton) : base(dlg, uniqueKey)
	{
		Mode = CHATMODE.GROUP;
		Category = GameDefine.eCHAT_CATEGORY.Group;

		EventDelegate.Add(roomButton.onClick, Click_RoomInspector);

		_dlg.gameObject.SetActive(false);

		CHAT.ChatRoom chatRoom = NrTSingleton<CHAT.ChatRoomManager>.Instance.FindChatRoom(uniqueKey);

		if (chatRoom == null)
		{
			ReqChatroomGet();
		}

		ChatUserSearchDlg dlgUserSearch = UIFormManager.Instance.GetUIForm<ChatUserSearchDlg>("ChatUserSearchDlg", "UI Root");

		if (dlgUserSearch != null)
		{
			dlgUserSearch.SetChatmode(this);
		}
	}

	public override void SendChat(byte type, string message)
	{
		// A recognised command consumes the text, and nothing is sent as chat.
		if( ParseCommand(message) == true )
		{
			return;
		}

		FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;

		// The packet is built lazily: SendBytes receives this closure with the request and ack IDs
		// rather than finished bytes, and the param vector is left at its default.
		Func<object> makepacket = () =>
		{
			VectorOffset strmessage = GS_CHAT_GROUP_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(message));
			return GS_CHAT_GROUP_SEND_REQ.CreateGS_CHAT_GROUP_SEND_REQ(fbb, _uniqueKey, type, strmessage, default(VectorOffset));
		};

		NFlatBufferBuilder.SendBytes<GS_CHAT_GROUP_SEND_REQ>(ePACKET_ID.GS_CHAT_GROUP_SEND_REQ, ePACKET_ID.GS_CHAT_GROUP_SEND_ACK, makepacket);
	}

	public override void NfyNewMemberJoin(long chatroomID, PROTOCOL.FLATBUFFERS.CHATROOMMEMBER member)
	{

	}

	public override void NfyMemberLeave(long chatroomID, long userID)
	{

	}

	/// <summary>
	/// Shows the chat in the dialog, then marks the room read up to that chat's ID.
	/// </summary>
	public override void AddNewChat(DEFINE.GameDefine.eCHAT_CATEGORY category, long chatroomID, PROTOCOL.COMMON.CHAT_INFO chat)
	{
		_dlg.AddNewGroupChat(chatroomID, chat);
		ReadGroupChatAll(chat.ChatID);
	}

	public override void AddOldChat(DEFINE.GameDefine.eCHAT_CATEGORY category, long chatroomID, List<PROTOCOL.COMMON.CHAT_INFO> chats)
	{
		// Returning early on an empty batch also keeps the last-element index below from becoming
		// -1.
		if( chats.Count == 0 )
		{
			return;
		}

		base.AddOldChat(category, chatroomID, chats);

		// Marks the room read up to the ID of the last element in the batch.
		ReadGroupChatAll(chats[chats.Count - 1].ChatID);
	}

	public override void SendChat(PROTOCOL.COMMON.CHAT_INFO chat)
	{
		// Of these cases, Equip is the one that sends a packet, carrying the chat's Param; chat
		// types outside the switch are ignored.
		switch( (GameDefine.eCHAT_TYPE)chat.ChatType )
		{
			case GameDefine.eCHAT_TYPE.Normal:
				this.SendChat_Normal(chat);
				break;

			case GameDefine.eCHAT_TYPE.Equip:
				this.SendChat_Equip(chat);
				break;

			case GameDefine.eCHAT_TYPE.GuildJoin:
				this.SendChat_GuildJoin(chat);
				break;

			case GameDefine.eCHAT_TYPE.GuildLeave:
				this.SendChat_GuildLeave(chat);
				break;
		}
	}

	public void AckSearchUser(long userID, string guildname, string lordname, int lordImgID)
	{
		InviteMember(userID, guildname, lordname, lordImgID);
	}

	/// <summary>
	/// Resolves the member from the cached room; when the room is not cached or the user is not a
	/// member, an alarm popup shows the not-joined error and nothing is sent.
	/// </summary>
	public void KickMember(long userID)
	{
		CHAT.ChatRoom chatRoom = NrTSingleton<CHAT.ChatRoomManager>.Instance.FindChatRoom(_uniqueKey);

		CHAT.ChatRoomMember member = (chatRoom != null) ? chatRoom.FindMember(userID) : null;

		if (member != null)
		{
			// Targeting the local user is dropped silently, with no popup.
			if (member.UserID == NrTSingleton<User>.Instance.UID)
			{
				return;
			}

			FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;
			Func<object> makepacket = () =>
				{
					VectorOffset guildname = CHATROOMMEMBER.CreateGuildNameVector(fbb, TKString.StringBytes(member.GuildName));
					VectorOffset lordname = CHATROOMMEMBER.CreateLordNameVector(fbb, TKString.StringBytes(member.LordName));

					// The kick record carries the cached ID, guild name and lord name; the image
					// ID is 0 and the trailing vector is default.
					Offset<CHATROOMMEMBER> offset = CHATROOMMEMBER.CreateCHATROOMMEMBER(fbb, member.UserID, guildname, lordname, 0, default(VectorOffset));

					return GS_CHATROOM_KICK_REQ.CreateGS_CHATROOM_KICK_REQ(fbb, _uniqueKey, offset);
				};

			NFlatBufferBuilder.SendBytes<GS_CHATROOM_KICK_REQ>(ePACKET_ID.GS_CHATROOM_KICK_REQ, ePACKET_ID.GS_CHATROOM_KICK_ACK, makepacket);
		}
		else
		{
			PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			alarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_CHAT_NOT_JOINED_PLAYER"),
				"Round_Alarm",
				UICom_AlarmInfo.ALARM_TYPE.NONE,
				"Atlas_Common",
				string.Empty);
		}
	}

	/// <summary>
	/// Same flow as the ID overload, but the member is looked up by lord name, which is how the
	/// /kick command reaches it.
	/// </summary>
	public void KickMember(string lordname)
	{
		CHAT.ChatRoom chatRoom = NrTSingleton<CHAT.ChatRoomManager>.Instance.FindChatRoom(_uniqueKey);

		CHAT.ChatRoomMember member = (chatRoom != null) ? chatRoom.FindMember(lordname) : null;

		if (member != null)
		{
			// 내가 나 강퇴하지 않도록...

			if (member.UserID == NrTSingleton<User>.Instance.UID)
			{
				return;
			}

			FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;
			Func<object> makepacket = () =>
				{
					VectorOffset guildname = CHATROOMMEMBER.CreateGuildNameVector(fbb, TKString.StringBytes(member.GuildName));
					VectorOffset lordname_ = CHATROOMMEMBER.CreateLordNameVector(fbb, TKString.StringBytes(member.LordName));

					Offset<CHATROOMMEMBER> offset = CHATROOMMEMBER.CreateCHATROOMMEMBER(fbb, member.UserID, guildname, lordname_, 0, default(VectorOffset));

					return GS_CHATROOM_KICK_REQ.CreateGS_CHATROOM_KICK_REQ(fbb, _uniqueKey, offset);
				};

			NFlatBufferBuilder.SendBytes<GS_CHATROOM_KICK_REQ>(ePACKET_ID.GS_CHATROOM_KICK_REQ, ePACKET_ID.GS_CHATROOM_KICK_ACK, makepacket);
		}
		else
		{
			PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			alarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_CHAT_NOT_JOINED_PLAYER"),
				"Round_Alarm",
				UICom_AlarmInfo.ALARM_TYPE.NONE,
				"Atlas_Common",
				string.Empty);
		}
	}

	public void Leave()
	{
		FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;
		Func<object> leave = () => { return GS_CHATROOM_LEAVE_REQ.CreateGS_CHATROOM_LEAVE_REQ(fbb, _uniqueKey); };

		NFlatBufferBuilder.SendBytes<GS_CHATROOM_LEAVE_REQ>(ePACKET_ID.GS_CHATROOM_LEAVE_REQ, ePACKET_ID.GS_CHATROOM_LEAVE_ACK, leave);
	}

	// member
	public void InviteMember(long userID, string guildName, string lordName, int lordImgId)
	{
		FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;

		Func<object> invite = () =>
			{
				VectorOffset offsetguildname = CHATROOMMEMBER.CreateGuildNameVector(fbb, TKString.StringBytes(guildName));
				VectorOffset offsetlordname = CHATROOMMEMBER.CreateLordNameVector(fbb, TKString.StringBytes(lordName));

				// Unlike the kick request, the invite carries the caller-supplied image ID.
				Offset<CHATROOMMEMBER> offset = CHATROOMMEMBER.CreateCHATROOMMEMBER(fbb, userID, offsetguildname, offsetlordname, lordImgId, default(VectorOffset));
				return GS_CHATROOM_INVITE_REQ.CreateGS_CHATROOM_INVITE_REQ(fbb, _uniqueKey, offset);
			};

		NFlatBufferBuilder.SendBytes<GS_CHATROOM_INVITE_REQ>(ePACKET_ID.GS_CHATROOM_INVITE_REQ, ePACKET_ID.GS_CHATROOM_INVITE_ACK, invite);
	}

	// parse
	private bool ParseCommand(string message)
	{
		// Only text starting with '/' is treated as a command; null or empty text goes on to be
		// sent as ordinary chat.
		if (string.IsNullOrEmpty(message) || message[0] != '/')
		{
			return false;
		}

		// Splitting on single spaces turns repeated spaces into empty words: "/kick  Bob" gives
		// commands[1] == "" and looks up an empty name.
		string[] commands = message.Split(' ');

		// Command names are matched case-insensitively, e.g. "/Invite Bob" searches for "Bob".
		if (commands[0].ToLower() == "/invite")
		{
			// Without an argument this falls through to return false, so "/invite" alone is sent
			// as a normal chat line.
			if (commands.Length > 1)
			{
				SearchUser(commands[1]);
				return true;
			}
		}
		else if (commands[0].ToLower() == "/kick")
		{
			if (commands.Length > 1)
			{
				KickMember(commands[1]);
				return true;
			}
		}
		else if (commands[0].ToLower() == "/members")
		{
			ShowMembers();
			return true;
		}
		else if (commands[0].ToLower() == "/leave")
		{
			Leave();
			return true;
		}
		else if (commands[0].ToLower() == "/trans")
		{
			// Needs two words after the command: "/trans hello en" translates "hello" into "en";
			// only one word of text is taken, and anything after the third word is dropped.
			if (commands.Length > 2)
			{
				Translate(commands[1], commands[2]);
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Only sends the search request; AckSearchUser, given the found user's details, is what issues
	/// the invite.
	/// </summary>
	private void SearchUser(string lordName)
	{
		FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;

		Func<object> fbbInvitationInfo = () =>
		{
			VectorOffset vo = GS_SEARCHUSER_REQ.CreateLordNameVector(fbb, TKString.StringBytes(lordName));
			return GS_SEARCHUSER_REQ.CreateGS_SEARCHUSER_REQ(fbb, vo);
		};

		NFlatBufferBuilder.SendBytes<GS_SEARCHUSER_REQ>(ePACKET_ID.GS_SEARCHUSER_REQ, ePACKET_ID.GS_SEARCHUSER_ACK, fbbInvitationInfo);
		
	}

	private void ShowMembers()
	{

	}

	/// <summary>
	/// Requests the room for _uniqueKey; the constructor calls it when the room is not cached.
	/// </summary>
	private void ReqChatroomGet()
	{
		Func<object> fbb = () => { return GS_CHATROOM_GET_REQ.CreateGS_CHATROOM_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _uniqueKey); };

		NFlatBufferBuilder.SendBytes<GS_CHATROOM_GET_REQ>(ePACKET_ID.GS_CHATROOM_GET_REQ, ePACKET_ID.GS_CHATROOM_GET_ACK, fbb);
	}

	// packet
	private void SendChat_Normal(PROTOCOL.COMMON.CHAT_INFO chat)
	{
	}

	private void SendChat_Equip(PROTOCOL.COMMON.CHAT_INFO chat)
	{
		FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;

		Func<object> equippacket = () =>
		{
			VectorOffset message = GS_CHAT_GROUP_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(chat.Message));
			VectorOffset param = GS_CHAT_GROUP_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(chat.Param));

			return GS_CHAT_GROUP_SEND_REQ.CreateGS_CHAT_GROUP_SEND_REQ(fbb, _uniqueKey, (byte)GameDefine.eCHAT_TYPE.Equip, message, param);
		};

		NFlatBufferBuilder.SendBytes<GS_CHAT_GROUP_SEND_REQ>(ePACKET_ID.GS_CHAT_GROUP_SEND_REQ, ePACKET_ID.GS_CHAT_GROUP_SEND_ACK, equippacket);
	}

	private void SendChat_GuildJoin(PROTOCOL.COMMON.CHAT_INFO chat)
	{
	}

	private void SendChat_GuildLeave(PROTOCOL.COMMON.CHAT_INFO chat)
	{
	}

	/// <summary>
	/// Sends a read marker for this room up to chatID.
	/// </summary>
	private void ReadGroupChatAll(long chatID)
	{
		Func<object> fbb = () =>
			{
				return GS_CHATROOM_READ_REQ.CreateGS_CHATROOM_READ_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _uniqueKey, chatID);
			};

		NFlatBufferBuilder.SendBytes<GS_CHATROOM_READ_REQ>(ePACKET_ID.GS_CHATROOM_READ_REQ, ePACKET_ID.GS_CHATROOM_READ_ACK, fbb);
	}

	/// <summary>
	/// Opens the room information dialog bound to this mode, when that form is available.
	/// </summary>
	private void Click_RoomInspector()
	{
		ChatgroupInformationDlg dlg = UIFormManager.Instance.GetUIForm<ChatgroupInformationDlg>("ChatgroupInformationDlg", "UI Root");

		if (dlg != null)
		{
			dlg.SetMode(this);
			dlg.Open();
		}
	}

	private void Translate(string text, string targetLanguage)
	{
		var transUnit = NrTSingleton<TranslateHelper>.Instance.Translate(text, targetLanguage);

		// The translated text is sent as Normal chat through SendChat, so it passes through
		// ParseCommand again just like typed input.
		SendChat((byte)GameDefine.eCHAT_TYPE.Normal, transUnit.text);
	}
}
