/*
 * Drives the group chat tab, which holds one of two states in _mode: a chat room list
 * (ChatMode_List, with _uniqueKey 0) or an open room (ChatMode_Group keyed by the room id). Renew
 * always returns to the list and, when given a positive room id, opens that room through
 * SetGroupChat. SetGroupChat switches to the chatroom category, rebuilds the grid, and sends a
 * room-get request plus a read mark for the newest cached chat. Sends and notifications are
 * forwarded to _mode. The page's own grid is fed only when a chat matches the mode's category and
 * key.
 */
using System;
using System.Collections.Generic;
using ValtaNix;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using CHAT;
using UnityEngine;
using eCHAT_CATEGORY = DEFINE.GameDefine.eCHAT_CATEGORY;

public class ChatPage_Group : IChatPage
{
	private ChatIndividualDlg	_individualDlg;
	private IChatMode _mode;

    public ChatPage_Group(ScrollGrid.InfinityGrid chatgrid, GameObject guildAlram, GameObject roomAttribute, UILabel roomTitleLabel, GameObject roomInspector, GameObject input, GameObject sendButton, ChatSystemDlg parent, DynamicGrid dynamicgrid, GameObject tablHighlight, GameObject xbutton)
			: base(chatgrid, guildAlram, roomAttribute, roomTitleLabel, roomInspector, input, sendButton, parent, dynamicgrid, tablHighlight, xbutton)
    {
		// The individual dialog is fetched once here and handed to every mode this page creates.
		this._individualDlg = UIFormManager.Instance.GetUIForm<ChatIndividualDlg>("ChatIndividualDlg", "UI Root");

		if(UIAnchor.UseFiexedSize)
		{
			_individualDlg.SetStatic();
			UIPanel[] panels = _individualDlg.GetComponentsInChildren<UIPanel>(true);
			// In fixed-size layout, each panel of the dialog gets consecutive depth and sorting
			// values starting from these numbers, so the panels keep their relative order; for
			// example, the third panel gets depth 100008 and order 10008.
			int depth = 100006;
			int order = 10006;
			foreach(var panel in panels)
			{
				panel.depth = depth;
				panel.startingRenderQueue = depth;
				panel.sortingOrder = order;
				depth++; order++;
			}

			var depos = _individualDlg.transform.localPosition;
			// Only x is replaced; y and z of the local position are kept.
			depos.x = 709f;
			_individualDlg.transform.localPosition = depos;
		}

		_roomInspector = roomInspector;
	}

	// message 보내기 - dlg전용
	public override void SendChat(byte type, string message)
	{
		// _mode is first assigned in Renew, so Renew has to run before any send is forwarded.
		_mode.SendChat(type, message);
	}

	// message 보내기 - 기타
	public override void SendChat(CHAT_INFO chat)
	{
		_mode.SendChat(chat);
	}

	/// <summary>
	/// 채팅 추가
	/// </summary>
	public override void AddNewChat(eCHAT_CATEGORY category, long uniqueKey, CHAT_INFO chat)
	{
		// 채팅 추가
		if(Valid(category, uniqueKey))
		{
			PushBack(chat); //서버가 보내주는 ChatID순서대로 들어온다고 봐야한다.
		}

		// The mode is notified even when the grid ignored the chat.
		_mode.AddNewChat(category, uniqueKey, chat);

	}

	public override void AddOldChats(eCHAT_CATEGORY category, long uniqueKey, List<CHAT_INFO> chats)
	{
		// 채팅 추가
		if(Valid(category, uniqueKey))
		{
			PushFront(chats);
		}

		_mode.AddOldChat(category, uniqueKey, chats);
	}

	public override int Renew(long uniqueID)
	{
		int ret = base.Renew(uniqueID);

		// The list mode is built with _uniqueKey as it stands before the reset on the next line.
		this._mode = new ChatMode_List(_individualDlg, this._uniqueKey);
		this._uniqueKey = 0; //chatroomID가 0이면 리스트 모드다.

		//처리해야할 것 적는다.
		EnableGuildAlram(false);
		EnableChatTitle(true);
		SetTitleText(string.Empty); // no room's title in the list
		EnableSendButton(false);
		EnableXButton(false);

		// 채팅 그리드 정보 갱신
		ClearChatGrid();
		_roomInspector.SetActive(false);

		// A positive id opens that room at once and returns 1; otherwise the list stays shown and
		// 0 is returned. In both cases base.Renew's result is not passed on.
		if(uniqueID > 0)
		{
			ChatRoom_Initial chatroom = NrTSingleton<ChatRoomManager>.Instance.GetChatRoom_Init(uniqueID);

			// A room unknown to ChatRoomManager still opens, with an empty title.
			SetGroupChat(uniqueID, chatroom != null ? chatroom.title : string.Empty);

			return 1;
		}

		return 0;
	}

	public override void Close()
	{
        base.Close();

		_individualDlg.gameObject.SetActive(false);
		_roomInspector.SetActive(false);

		_hasInit = false;
	}

	public void SetGroupChat(long chatroomID, string title)
	{
		// 이전 페이지 삭제
		if(_individualDlg)
		{
			this._individualDlg.gameObject.SetActive(false);
		}

		this._category = eCHAT_CATEGORY.CHAT_CATEGORY_CHATROOM;
		this._uniqueKey = chatroomID;
		// The mode is replaced before the grid refresh, so Valid and the grid work against the new
		// room; the room inspector and its UIButton are handed to the group mode.
		this._mode = new ChatMode_Group(this._individualDlg, this._uniqueKey, this._roomInspector, this._roomInspector.GetComponent<UIButton>());

		_roomInspector.SetActive(true);

		// A room titled Raid is shown as "< Raid >".
		this.SetTitleText(string.Format("< {0} >", title));

		// 채팅 그리드 정보 갱신
		ClearChatGrid();
		UpdateChatGrid();
		EnableSendButton(true);

		// 방에 들어왔음을 서버로 보냄
		{
			var fbb = NFlatBufferBuilder.FBB;
			Func<object> createPacket2 = () =>
			{
				return GS_CHATROOM_GET_REQ.CreateGS_CHATROOM_GET_REQ(fbb, chatroomID);
			};

			// Requests the room's data from the server with the room id captured in the closure.
			NFlatBufferBuilder.SendBytes<GS_CHATROOM_GET_REQ>(ePACKET_ID.GS_CHATROOM_GET_ACK, ePACKET_ID.GS_CHATROOM_GET_REQ, createPacket2);
		}

		// 읽었다고 서버로 보냄
		List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(_category, this._uniqueKey);

		// With no cached chats no read mark is sent. Otherwise the ChatID of the last cached
		// entry, the newest since chats are appended in ChatID order, is reported.
		if(chats.Count > 0)
		{
			Func<object> createPacket = () =>
			{
				var fbb = NFlatBufferBuilder.FBB;
				return GS_CHATROOM_READ_REQ.CreateGS_CHATROOM_READ_REQ(fbb, _uniqueKey, chats[chats.Count - 1].ChatID);
			};

			NFlatBufferBuilder.SendBytes<GS_CHATROOM_READ_REQ>(ePACKET_ID.GS_CHATROOM_READ_ACK, ePACKET_ID.GS_CHATROOM_READ_REQ, createPacket);
		}
	}

	public void NfyNewMemberJoin(long chatroomID, CHATROOMMEMBER member)
	{
		_mode.NfyNewMemberJoin(chatroomID, member);
	}

	public void NfyMemberLeave(long chatroomID, long userID)
	{
		_mode.NfyMemberLeave(chatroomID, userID);
	}

	public void NfyLeave(long chatroomID)
	{
		this._individualDlg.NfyLeaveChatRoom(chatroomID);
	}

    private void UpdateChatGrid()
    {
		List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(_category, _uniqueKey);

		if(chats.Count < 10) {
			NrTSingleton<ChatManager>.Instance.QueryGetMoreChat(_category, _uniqueKey);
		} else {
			this._dynamicGrid.MoveTo(chats.Count - 1);
			_hasInit = true;
		}
    }

    private bool Valid(eCHAT_CATEGORY category, long uniqueKey)
    {
		// Matches on both category and key, so while the list mode holds key 0 only chats with key
		// 0 and the mode's category reach the grid.
		return (this._mode.Category == category) && (this._mode.UniqueKey == uniqueKey);
    }

}
