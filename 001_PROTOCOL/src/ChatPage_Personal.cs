/*
 * Drives the one-to-one chat tab. Like the group page, it holds either a list state
 * (ChatMode_List, key 0) or an open conversation (ChatMode_Personal keyed by the other user's id)
 * in _mode. Renew returns to the list and, given a positive user id whose conversation has a send
 * time above 0, opens it through SetPersonalChat and scrolls to the newest cached chat.
 * SetPersonalChat switches to the personal category, builds the mode with lord and guild names,
 * attaches Click_X to the X button, and refreshes the grid. Click_X's confirm box calls Leave on
 * Yes, which removes the conversation from ChatRoomManager.
 */
using System;
using System.Collections.Generic;
using ValtaNix;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using CHAT;
using UnityEngine;
using eCHAT_CATEGORY = DEFINE.GameDefine.eCHAT_CATEGORY;

public class ChatPage_Personal : IChatPage
{
	private ChatIndividualDlg	_individualDlg;
	private IChatMode _mode;

    public ChatPage_Personal(ScrollGrid.InfinityGrid chatgrid, GameObject guildAlram, GameObject roomAttribute, UILabel roomTitleLabel, GameObject roomInspector, GameObject input, GameObject sendButton, ChatSystemDlg parent, DynamicGrid dynamicgrid, GameObject tablHighlight, GameObject xbutton)
			: base(chatgrid, guildAlram, roomAttribute, roomTitleLabel, roomInspector, input, sendButton, parent, dynamicgrid, tablHighlight, xbutton)
    {
		// The individual dialog is fetched once and shared with every mode this page creates.
		this._individualDlg = UIFormManager.Instance.GetUIForm<ChatIndividualDlg>("ChatIndividualDlg", "UI Root");

		if(UIAnchor.UseFiexedSize)
		{
			_individualDlg.SetStatic();
			UIPanel[] panels = _individualDlg.GetComponentsInChildren<UIPanel>(true);
			// Panels get consecutive depth and sorting values from these starting numbers, keeping
			// their order; the second panel gets depth 100007 and order 10007.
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
			depos.x = 709f;
			_individualDlg.transform.localPosition = depos;
		}

		_roomInspector = roomInspector;
	}

	// message 보내기 - dlg전용
	public override void SendChat(byte type, string message)
	{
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

		// The list mode receives _uniqueKey as it stands before the reset to 0 below.
		this._mode = new ChatMode_List(this._individualDlg, this._uniqueKey);
		this._uniqueKey = 0; //chatroomID가 0이면 리스트 모드다.

		//처리해야할 것 적는다.
		EnableGuildAlram(false);
		EnableChatTitle(true);
		EnableSendButton(false);
		EnableXButton(false);

		// 채팅 그리드 정보 갱신
		ClearChatGrid();
		_roomInspector.SetActive(false);

		if (uniqueID > 0)
		{
			NewCntInfo chat = NrTSingleton<ChatRoomManager>.Instance.GetPersonalChat(uniqueID);

			// A conversation with no recorded send time leaves the list shown but still returns 1.
			if (chat.LastSendTime() > 0)
			{
				// Guild and lord names are looked up relative to the current user's UID.
				SetPersonalChat(uniqueID, chat.GetGuildName(NrTSingleton<User>.Instance.UID), chat.GetLordName(NrTSingleton<User>.Instance.UID));

				List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(_category, uniqueID);
				// This scroll runs even when UpdateChatGrid chose to query more history instead;
				// with 3 cached chats it moves to index 2.
				this._dynamicGrid.MoveTo(chats.Count - 1);
			}

			return 1;
		}

		return 0;
	}

	public override void Close()
	{
        base.Close();
		// Both objects are checked before hiding, so Close can run before they are assigned.
		if(null != _individualDlg)
		{
			this._individualDlg.gameObject.SetActive(false);
		}

		if(null != _roomInspector)
		{
			this._roomInspector.SetActive(false);
		}

		_hasInit = false;
	}

	/// <summary>
	/// 1:1 채팅을 보여줌
	/// </summary>
	public void SetPersonalChat(long userID, string guildname, string lordname)
	{
		var chatForm = UIFormManager.Instance.GetUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root");

		// Personal 리스트에서 지워질때 또한 이전 UID와 같아서 함수가 호출되버리기 때문에 리스트로 돌아갈 수 없다.
		if (userID == NrTSingleton<User>.Instance.UID && chatForm != null)
		{
			// When userID equals the current user's UID and the chat form exists, the form is
			// closed and no mode is built.
			chatForm.Close();
			return;
		}

		// 이전 페이지 삭제
		if(_individualDlg)
		{
			if(chatForm != null)
			{
				// The dialog gets a forward depth relative to the chat form, with 10 passed,
				// before it is hidden.
				this._individualDlg.SetFowardDepth(chatForm, 10);
			}

			this._individualDlg.gameObject.SetActive(false);
		}

		this._category = eCHAT_CATEGORY.CHAT_CATEGORY_PERSONAL;
		this._uniqueKey = userID;
		// The mode is replaced before the grid refresh, so Valid matches the new conversation's
		// category and user id.
		this._mode = new ChatMode_Personal(this._individualDlg, this._uniqueKey, lordname, guildname);

		var pButton = _xButton.GetComponent<UIButton>();
		if (pButton != null)
		{
			// Click_X is attached to the X button's onClick list here.
			EventDelegate.Add(pButton.onClick, new EventDelegate.Callback(Click_X));
		}

		// The lord name goes through Datas.AiNameInfo.Parse before being wrapped as "< name >".
		this.SetTitleText(string.Format("< {0} >", Datas.AiNameInfo.Parse(lordname)));

		// 채팅 그리드 정보 갱신
		ClearChatGrid();
		UpdateChatGrid();
		EnableXButton(true);
		EnableSendButton(true);
	}

    private void UpdateChatGrid()
    {
		List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(_category, _uniqueKey);

		// Fewer than 10 cached chats triggers a history query; 10 or more scrolls to the last
		// index and sets _hasInit.
		if(chats.Count < 10) {
			NrTSingleton<ChatManager>.Instance.QueryGetMoreChat(_category, _uniqueKey);
		} else {
			this._dynamicGrid.MoveTo(chats.Count - 1);
			_hasInit = true;
		}
    }

    private bool Valid(eCHAT_CATEGORY category, long uniqueKey)
    {
		// Both category and key must match, so while the list mode holds key 0 only chats with key
		// 0 reach the grid.
		return (this._mode.Category == category) && (this._mode.UniqueKey == uniqueKey);
    }

	private void Click_X()
	{
		MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
		if (dlg != null)
		{
			dlg.Open();
			// Yes runs Leave; No has no callback.
			dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
				NTextManager.Instance.GetText("UI_CAHT_CONFIRM_MESSAGE_DELETE_ROOM"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Leave,
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null);
		}
	}

	void Leave()
	{
		// _uniqueKey here is the user id stored by SetPersonalChat.
		NrTSingleton<ChatRoomManager>.Instance.RemovePersonalChat(this._uniqueKey);
	}
}
