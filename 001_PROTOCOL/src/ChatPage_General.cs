/*
 * Drives the nation-wide chat tab. Outgoing text is packed into a GS_CHAT_NATION_SEND_REQ
 * flatbuffer and sent through NFlatBufferBuilder, while incoming chats from the chat manager enter
 * the grid only when their category matches this page's fixed nation category. Renew sets the
 * shared base widgets for this tab: no guild alarm, no title, send button on, X button and room
 * inspector hidden. It then clears the grid and either scrolls to the newest cached chat or asks
 * for more history. Close clears _hasInit so the next Renew starts over.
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
using eCHAT_TYPE = DEFINE.GameDefine.eCHAT_TYPE;

public class ChatPage_General : IChatPage
{
    public ChatPage_General(ScrollGrid.InfinityGrid chatgrid, GameObject guildAlram, GameObject roomAttribute, UILabel roomTitleLabel, GameObject roomInspector, GameObject input, GameObject sendButton, ChatSystemDlg parent, DynamicGrid dynamicgrid, GameObject tabHighlight, GameObject xbutton)
			: base(chatgrid, guildAlram, roomAttribute, roomTitleLabel, roomInspector, input, sendButton, parent, dynamicgrid, tabHighlight, xbutton)
    {
        //IChatPage 기본 셋업이 끝난 상태이고, 각 페이지마다 다른 처리사항이 들어온다.
        this._category = eCHAT_CATEGORY.CHAT_CATEGORY_NATION;
    }

    // message 보내기
    public override void SendChat(byte type, string message)
    {
        //전체 채팅이라고 설정한다.
        var fbb = NFlatBufferBuilder.FBB;
        // The packet is built lazily: SendBytes receives this delegate rather than a finished
        // packet, and the message vector has to exist in the builder before the table that refers
        // to its offset is created.
        Func<object> createPacket = () =>
        {
            var talkVOffset = GS_CHAT_NATION_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(message));
            return GS_CHAT_NATION_SEND_REQ.CreateGS_CHAT_NATION_SEND_REQ(fbb, type, talkVOffset);
        };

        // Both the ACK and REQ ids of the nation send packet are passed along with the builder
        // delegate.
        NFlatBufferBuilder.SendBytes<GS_CHAT_NATION_SEND_REQ>(ePACKET_ID.GS_CHAT_NATION_SEND_ACK, ePACKET_ID.GS_CHAT_NATION_SEND_REQ, createPacket);
    }

    // message 보내기
    public override void SendChat(CHAT_INFO chat)
    {
        // Dispatches on the chat's type byte; any type outside these four cases is dropped with no
        // packet built.
        switch ((eCHAT_TYPE)chat.ChatType)
        {
            case eCHAT_TYPE.eCHAT_NORMAL:
                SendChat_Normal(chat);
                break;
            case eCHAT_TYPE.eCHAT_EQUIP:
                SendChat_Equip(chat);
                break;
            case eCHAT_TYPE.eCHAT_GUILD_JOIN:
                SendChat_GuildJoin(chat);
                break;
            case eCHAT_TYPE.eCHAT_GUILD_LEAVE:
                SendChat_GuildLeave(chat);
                break;
        }
    }

    /// <summary>
    /// 채팅 추가
    /// </summary>
    public override void AddNewChat(DEFINE.GameDefine.eCHAT_CATEGORY category, long uniqueKey, CHAT_INFO chat)
    {
        // 채팅 추가
        if (Valid(category, uniqueKey))
        {
            // Valid compares only the category, so the uniqueKey argument does not narrow which
            // chats land on this page.
            PushBack(chat); //서버가 보내주는 ChatID순서대로 들어온다고 봐야한다.
        }
    }

    public override void AddOldChats(DEFINE.GameDefine.eCHAT_CATEGORY category, long uniqueKey, List<CHAT_INFO> chats)
    {
        // 채팅 추가
        if (Valid(category, uniqueKey))
        {
            // Older history goes to the front so the grid stays ordered from oldest to newest.
            PushFront(chats);
        }
    }

    public override int Renew(long uniqueID)
    {
        // The base result is returned unchanged; this override only adjusts widget state and the
        // grid.
        int ret = base.Renew(uniqueID);

        //처리해야할 것 적는다.
        EnableGuildAlram(false);
        EnableChatTitle(false);
        EnableSendButton(true);
        EnableXButton(false);
        _roomInspector.SetActive(false);

        // 채팅 그리드 정보 갱신
        ClearChatGrid();
        // The grid is cleared before UpdateChatGrid decides whether to scroll or fetch more
        // history.
        UpdateChatGrid();

        return ret;
    }

	public override void Close()
	{
        base.Close();

		// _hasInit is set only by UpdateChatGrid once enough chats are cached, so it is cleared
		// here when the page closes.
		_hasInit = false;
	}

    private void UpdateChatGrid()
    {
		List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(_category, _uniqueKey);

        // With fewer than 10 cached chats the manager is asked for more and _hasInit stays false.
        // For example, 4 cached chats trigger QueryGetMoreChat, while 25 scroll the grid to index
        // 24, the newest entry, and mark the page initialized.
        if(chats.Count < 10) {
            NrTSingleton<ChatManager>.Instance.QueryGetMoreChat(_category, _uniqueKey);
        } else {
            this._dynamicGrid.MoveTo(chats.Count - 1);
			_hasInit = true;
        }
    }

    private bool Valid(eCHAT_CATEGORY category, long uniqueKey)
    {
        return (_category == category);
    }

    private void SendChat_Normal(CHAT_INFO chat)
    {
    }

    private void SendChat_Equip(CHAT_INFO chat)
    {
        var fbb = NFlatBufferBuilder.FBB;
        Func<object> createPacket = () =>
        {
            var talkVOffset = GS_CHAT_NATION_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(chat.Message));
            var paramOffset = GS_CHAT_NATION_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(chat.Param));
            // Equipment chats carry a second byte vector holding the param string, and the type
            // byte is set to eCHAT_EQUIP rather than taken from chat.ChatType.
            return GS_CHAT_NATION_SEND_REQ.CreateGS_CHAT_NATION_SEND_REQ(fbb, (byte)eCHAT_TYPE.eCHAT_EQUIP, talkVOffset, paramOffset);
        };

        NFlatBufferBuilder.SendBytes<GS_CHAT_NATION_SEND_REQ>(ePACKET_ID.GS_CHAT_NATION_SEND_ACK, ePACKET_ID.GS_CHAT_NATION_SEND_REQ, createPacket);
    }

    private void SendChat_GuildJoin(CHAT_INFO chat)
    {

    }

    private void SendChat_GuildLeave(CHAT_INFO chat)
    {

    }
}
