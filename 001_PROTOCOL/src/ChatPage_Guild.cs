/*
 * Drives the guild chat tab: messages go out as GS_CHAT_GUILD_SEND_REQ flatbuffers, and incoming
 * chats enter the grid when their category is guild. Whether the user belongs to a guild, read
 * from the User singleton, gates the page. For a user without a guild, Renew shows the guild alarm
 * and hides the title and send button, and UpdateChatGrid neither scrolls nor queries history. The
 * CHAT_INFO overload dispatches on chat type to builders that differ in whether they add a param
 * vector, and it also handles mail share.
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

public class ChatPage_Guild : IChatPage
{
    public ChatPage_Guild(ScrollGrid.InfinityGrid chatgrid, GameObject guildAlram, GameObject roomAttribute, UILabel roomTitleLabel, GameObject roomInspector, GameObject input, GameObject sendButton, ChatSystemDlg parent, DynamicGrid dynamicgrid, GameObject tablHighlight, GameObject xbutton)
			: base(chatgrid, guildAlram, roomAttribute, roomTitleLabel, roomInspector, input, sendButton, parent, dynamicgrid, tablHighlight, xbutton)
    {
        // Fixed for the page's lifetime; Valid checks incoming chats against this guild category.
        this._category = eCHAT_CATEGORY.CHAT_CATEGORY_GUILD;
    }

    // message 보내기
    public override void SendChat(byte type, string message)
    {
        //길드 채팅이라고 설정한다.
        var fbb = NFlatBufferBuilder.FBB;
        Func<object> createPacket = () =>
        {
            var talkVOffset = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(message));
            // Unlike the CHAT_INFO path, the caller's type byte is sent as given.
            return GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(fbb, type, talkVOffset);
        };

        NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, createPacket);
    }

    public override void AddNewChat(eCHAT_CATEGORY category, long uniqueKey, CHAT_INFO chat)
    {
        // Only the category is compared, so any guild chat is accepted regardless of key.
        if (Valid(category, uniqueKey))
        {
            PushBack(chat); //서버가 보내주는 ChatID순서대로 들어온다고 봐야한다.
        }
    }

    public override void AddOldChats(eCHAT_CATEGORY category, long uniqueKey, List<CHAT_INFO> chats)
    {
        // 채팅 추가
        if (Valid(category, uniqueKey))
        {
            PushFront(chats);
        }
    }

    public override int Renew(long uniqueID)
    {
        // The base result is returned unchanged.
        int ret = base.Renew(uniqueID);

        //처리해야할 것 적는다.
        _roomInspector.SetActive(false);
        CheckGuild(NrTSingleton<User>.Instance.HasGuild()); //아직 길드에 속해있지 않은 상태에서는 길드 채팅이 비활성화된다.
        EnableSendButton(NrTSingleton<User>.Instance.HasGuild()); //아직 길드에 속해있지 않은 상태에서는 전송 버튼이 비활성화 된다.
        EnableXButton(false);
        // The title comes from the localized UI_CHAT_GUILD_SUBTITLE text.
        SetTitleText(NTextManager.Instance.GetText("UI_CHAT_GUILD_SUBTITLE"));

        // 채팅 그리드 정보 갱신
        ClearChatGrid();
        UpdateChatGrid();

        return ret;
    }

	public override void Close()
	{
        base.Close();

		_hasInit = false;
	}

    // message 보내기
    public override void SendChat(CHAT_INFO chat)
    {
        // Five types are handled; any other type is dropped without a packet.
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
            case eCHAT_TYPE.eCHAT_MAIL_SHARE:
                SendChat_MailShare(chat);
                break;
        }
    }

    void CheckGuild(bool hasGuild)
    {
        // The alarm and the title are always opposite: with a guild the title shows and the alarm
        // hides, and without one the reverse happens.
        EnableGuildAlram(!hasGuild);
        EnableChatTitle(hasGuild);
    }

    private void UpdateChatGrid()
    {
        // Without a guild nothing is fetched and _hasInit stays false, leaving the cleared grid
        // empty.
        if (NrTSingleton<User>.Instance.HasGuild ())
		{
			List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(_category, _uniqueKey);

			// With 9 cached chats more history is queried; with 12, the grid moves to index 11 and
			// the page counts as initialized.
			if(chats.Count < 10) {
				NrTSingleton<ChatManager>.Instance.QueryGetMoreChat(_category, _uniqueKey);
			} else {
				this._dynamicGrid.MoveTo(chats.Count - 1);
				_hasInit = true;
			}
		}
    }

    private bool Valid(eCHAT_CATEGORY category, long uniqueKey)
    {
        return (_category == category);
    }

    private bool Invalid(eCHAT_CATEGORY category, long uniqueKey)
    {
        // The inverse of Valid, so it is true for any category other than guild.
        return !Valid(category, uniqueKey);
    }

    private void SendChat_Normal(CHAT_INFO chat)
    {
        var fbb = NFlatBufferBuilder.FBB;
        Func<object> createPacket = () =>
        {
            var talkVOffset = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(chat.Message));
            // chat.ChatType is passed through, so the type byte is whatever the chat carries.
            return GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(fbb, chat.ChatType, talkVOffset);
        };

        NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, createPacket);
    }

    private void SendChat_Equip(CHAT_INFO chat)
    {
        var fbb = NFlatBufferBuilder.FBB;
        Func<object> createPacket = () =>
        {
            var talkVOffset = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(chat.Message));
            // The param string is written as its own vector before the table. Equipment and mail
            // share chats use the same layout and differ only in the type byte taken from the
            // chat.
            var paramOffset = GS_CHAT_GUILD_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(chat.Param));
            return GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(fbb, chat.ChatType, talkVOffset, paramOffset);
        };

        NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, createPacket);
    }

    private void SendChat_GuildJoin(CHAT_INFO chat)
    {

    }

    private void SendChat_GuildLeave(CHAT_INFO chat)
    {

    }

    private void SendChat_MailShare(CHAT_INFO chat)
    {
        var fbb = NFlatBufferBuilder.FBB;
        Func<object> createPacket = () =>
        {
            var talkVOffset = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(chat.Message));
            var paramOffset = GS_CHAT_GUILD_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(chat.Param));
            return GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(fbb, chat.ChatType, talkVOffset, paramOffset);
        };

        NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, createPacket);
    }
}
