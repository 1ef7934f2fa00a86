using System;
using System.Collections.Generic;
using UnityEngine;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ValtaNix;

/// <summary>
/// The whisper window beside the chat window: the chat modes (list, personal, group) work through
/// it. In list mode it lists the group rooms (GridItem_GroupChatList) and the one-to-one talks
/// (GridItem_PersonalChatList), whose rows open a room or a talk in the chat window, and its button
/// opens ChatRoomMakeDlg. It makes group rooms, marks group and personal chats read, and keeps the
/// room list's entries up to date with the group notices it hears.
/// </summary>
public class ChatIndividualDlg : UIForm
{
	public enum Components
	{
		Grid_GroupChatList,
		Grid_PersonalChatList,
		Button_MakeRoom,
	}

	private ScrollGrid.InfinityGrid _groupGrid;
	private ScrollGrid.InfinityGrid _personalGrid;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_MakeRoom, Click_MakeRoom);
	}

	/// <summary>
	/// Each list's row template gets its row component; the lists fill on Open.
	/// </summary>
	public override void Init()
	{
		base.Init();
		_groupGrid = InitGrid<GridItem_GroupChatList>(Components.Grid_GroupChatList);
		_personalGrid = InitGrid<GridItem_PersonalChatList>(Components.Grid_PersonalChatList);
	}

	public override void Open()
	{
		base.Open();
		Refresh();
	}

	/// <summary>
	/// The rooms and the talks as the room manager holds them now, the newest first.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();
		List<CHAT.ChatRoom_Initial> roomList = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetChatRoom_Inits();
		roomList.Sort((a, b) => b.chatroomID.CompareTo(a.chatroomID));
		List<object> rooms = new List<object>();
		foreach (CHAT.ChatRoom_Initial room in roomList)
			rooms.Add(new GridItem_GroupChatListInfo(room));
		SetRows(_groupGrid, rooms);

		List<NewCntInfo> talkList = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetPersonalChats();
		talkList.Sort((a, b) => b.lastChat.ChatID.CompareTo(a.lastChat.ChatID));
		List<object> talks = new List<object>();
		foreach (NewCntInfo talk in talkList)
			talks.Add(new GridItem_PersonalChatListInfo(talk));
		SetRows(_personalGrid, talks);
	}

	private ScrollGrid.InfinityGrid InitGrid<T>(Components grid) where T : InfinityGridItem
	{
		ScrollGrid.InfinityGrid infinityGrid = GetControl<ScrollGrid.InfinityGrid>(grid);
		if (infinityGrid == null)
			return null;
		GameObject row = infinityGrid._serializeInfo.item;
		if (row.GetComponent<T>() == null)
			row.AddComponent<T>();
		row.SetActive(false);
		infinityGrid.Init(new List<object>(), row);
		return infinityGrid;
	}

	private static void SetRows(ScrollGrid.InfinityGrid grid, List<object> rows)
	{
		if (grid == null || grid._dataManager == null)
			return;
		grid.RemoveRange(0, grid._dataManager._TotalDataCount);
		grid.InsertRange(0, rows);
	}

	private void Click_MakeRoom()
	{
		PublicSoundMethod.PlayClickCommon();
		UIFormManager.Instance.OpenUIForm<ChatRoomMakeDlg>("ChatRoomMakeDlg", "UI Root", true);
	}

	public void SetStatic()
	{
		SetStatic(true);
	}

	/// <summary>
	/// Asks the server for a new group room with that title and description.
	/// </summary>
	public void CreateChatRoom(string title, string description)
	{
		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;

		Func<object> makepacket = () =>
		{
			VectorOffset vTitle = GS_CHATROOM_CREATE_REQ.CreateTitleVector(fbb, TKString.StringBytes(title));
			VectorOffset vDescription = GS_CHATROOM_CREATE_REQ.CreateDescriptionVector(fbb, TKString.StringBytes(description));
			return GS_CHATROOM_CREATE_REQ.CreateGS_CHATROOM_CREATE_REQ(fbb, vTitle, vDescription);
		};

		NFlatBufferBuilder.SendBytes<GS_CHATROOM_CREATE_REQ>(ePACKET_ID.GS_CHATROOM_CREATE_REQ, ePACKET_ID.GS_CHATROOM_CREATE_ACK, makepacket);
	}

	/// <summary>
	/// Opens the conversation of a personal chat list row in the chat window and reads it.
	/// </summary>
	public void ReadAll(long userIDSender, long userIDReceiver)
	{
		long uid = NrTSingleton<User>.Instance.UID;
		long other = (userIDSender == uid) ? userIDReceiver : userIDSender;

		NewCntInfo info = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetPersonalChat(other);

		ChatSystemDlg chatDlg = UIFormManager.Instance.GetUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root");
		if (chatDlg != null)
			chatDlg.SetPersonalChat(other, info.GetGuildName(uid), info.GetLordName(uid));

		ReadPersonalChatAll(userIDSender, userIDReceiver);
	}

	/// <summary>
	/// The conversation between the two users is read: the chats the chat window holds for the
	/// other user are asked for again, so the unread ones are taken as read.
	/// </summary>
	public void ReadPersonalChatAll(long userIDSender, long userIDReceiver)
	{
		long uid = NrTSingleton<User>.Instance.UID;
		long other = (userIDSender == uid) ? userIDReceiver : userIDSender;

		NrTSingleton<CHAT.ChatManager>.Instance.QueryGetMoreChat(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, other);
	}

	/// <summary>
	/// A new chat of a group room becomes the room list entry's last chat.
	/// </summary>
	public void AddNewGroupChat(long chatroomID, CHAT_INFO chat)
	{
		CHAT.ChatRoom_Initial init = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetChatRoom_Init(chatroomID);
		if (init != null)
			init.lastChat = chat;
	}

	/// <summary>
	/// The server has read the group room: the room list's entry has no unread chat left.
	/// </summary>
	public void ReadGroupChat(long chatroomID)
	{
		CHAT.ChatRoom_Initial init = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetChatRoom_Init(chatroomID);
		if (init != null)
			init.newCount = 0;
	}

	/// <summary>
	/// A user joined a group room while this window shows: the room list's entry counts the room's
	/// members again.
	/// </summary>
	public void NfyMemberJoin(long chatroomID, CHATROOMMEMBER member)
	{
		CHAT.ChatRoom room = NrTSingleton<CHAT.ChatRoomManager>.Instance.FindChatRoom(chatroomID);
		CHAT.ChatRoom_Initial init = NrTSingleton<CHAT.ChatRoomManager>.Instance.GetChatRoom_Init(chatroomID);
		if (room != null && init != null)
			init.memberCount = room.ChatRoomMembers.Count;
	}

	/// <summary>
	/// The local user left the group room: the chat goes back to the group rooms' list (the
	/// window stays, as the group page keeps it).
	/// </summary>
	public void NfyLeaveChatRoom(long chatroomID)
	{
		NrTSingleton<CHAT.ChatManager>.Instance.ChangeCategory(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, 0);
	}
}
