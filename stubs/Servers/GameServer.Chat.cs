// Stand-in for the game server's chat: the nation's channel, one-to-one talks, group rooms and the
// guild's channel, kept in memory while the stand-in runs and pushed to the players they reach (a
// player who blocked the sender gets none of his chats); the players a player blocked. The chat
// types a room's notices carry are the client's (eCHAT_TYPE), the lowest level that may talk in the
// nation's channel is the constant the client shows in its refusal (ConstInfo.ChatBlockMinLevel).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DEFINE;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>
        /// The players this player blocked, by user id, as the block list shows them.
        /// </summary>
        public readonly Dictionary<long, BlockedUser> BlockedUsers = new Dictionary<long, BlockedUser>();

        /// <summary>
        /// The newest chat of each talk that this player read, by the other player's id.
        /// </summary>
        public readonly Dictionary<long, long> ReadTalks = new Dictionary<long, long>();

        public sealed class BlockedUser
        {
            public long Uid;
            public string LordName;
            public string GuildName;
            public short Level;
            public short Image;
        }
    }

    public sealed partial class GameServer
    {
        /// <summary>
        /// One chat as the server keeps it; RoomID is the group room's (0 elsewhere).
        /// </summary>
        public sealed class ChatLine
        {
            public long ChatID;
            public byte ChatType;
            public string Message = string.Empty;
            public string Param = string.Empty;
            public long SenderUid;
            public string SenderLord = string.Empty;
            public string SenderGuild = string.Empty;
            public short SenderLevel;
            public long ReceiverUid;
            public string ReceiverLord = string.Empty;
            public string ReceiverGuild = string.Empty;
            public long SendTime;
            public long RoomID;
        }

        public sealed class ChatRoomMember
        {
            public long Uid;
            public string LordName = string.Empty;
            public string GuildName = string.Empty;
            public int LordImgID;
        }

        public sealed class ChatRoom
        {
            public long ID;
            public string Title = string.Empty;
            public string Description = string.Empty;
            public readonly List<ChatRoomMember> Members = new List<ChatRoomMember>();
            /// <summary>The last chat each member read, by user id.</summary>
            public readonly Dictionary<long, long> ReadChatID = new Dictionary<long, long>();
        }

        readonly object chatLock = new object();
        long lastChatID;
        long lastChatRoomID;

        /// <summary>The nation's channel, oldest first.</summary>
        public readonly List<ChatLine> NationChats = new List<ChatLine>();

        /// <summary>The one-to-one chats of every pair of players, oldest first.</summary>
        public readonly List<ChatLine> PersonalChats = new List<ChatLine>();

        /// <summary>The group rooms by id; each room's chats are the chats kept under its id.</summary>
        public readonly Dictionary<long, ChatRoom> ChatRooms = new Dictionary<long, ChatRoom>();

        public readonly List<ChatLine> GroupChats = new List<ChatLine>();

        public readonly List<ChatLine> GuildChats = new List<ChatLine>();

        #region The second player

        /// <summary>
        /// A player logged in through the stand-in's own state, with no client of his own (a test's
        /// second account): his chats reach the first player as any player's do.
        /// </summary>
        public GameUser SignInWithoutClient(string accountID)
        {
            return users.GetOrAdd(accountID, id => new GameUser(System.Threading.Interlocked.Increment(ref lastUid), id));
        }

        public void SignOut(string accountID)
        {
            GameUser gone;
            users.TryRemove(accountID, out gone);
        }

        /// <summary>
        /// Runs a request as that player sends it: the request's table, answered by the method named
        /// after it.
        /// </summary>
        public void Request(GameUser user, ePACKET_ID id, FlatBufferBuilder request)
        {
            MethodInfo answer = typeof(GameServer).GetMethod(id.ToString(), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                answer.Invoke(this, new object[] { user, new ByteBuffer(request.SizedByteArray(), 0) });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        #endregion

        #region Nation

        void GS_CHAT_NATION_SEND_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_NATION_SEND_REQ.GetRootAsGS_CHAT_NATION_SEND_REQ(body);
            if (user.Level < ConstValue("ChatBlockMinLevel"))
            {
                Send(user, ePACKET_ID.GS_CHAT_NATION_SEND_ACK, ChatAck((int)eRESULT.SAILING_CHATTING_BLOCK_LEVEL, null));
                return;
            }

            ChatLine chat = NewChat(user, req.ChatType, req.GetMessageBytes().BytesString(), req.GetParamBytes().BytesString());
            lock (chatLock)
                NationChats.Add(chat);

            Send(user, ePACKET_ID.GS_CHAT_NATION_SEND_ACK, ChatAck(0, chat));
            FlatBufferBuilder nfy = new FlatBufferBuilder(256);
            nfy.Finish(GS_CHAT_NATION_SEND_NFY.CreateGS_CHAT_NATION_SEND_NFY(nfy, new Offset<GS_CHAT_NATION_SEND_ACK>(ChatAckTable(nfy, 0, chat))).Value);
            foreach (GameUser other in Users)
            {
                if (other != user && !other.BlockedUsers.ContainsKey(user.Uid))
                    Send(other, ePACKET_ID.GS_CHAT_NATION_SEND_NFY, nfy);
            }
        }

        /// <summary>
        /// The chats older than the one asked from, newest ChatCnt of them, without those of players
        /// the asker blocked.
        /// </summary>
        void GS_CHAT_NATION_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_NATION_GET_REQ.GetRootAsGS_CHAT_NATION_GET_REQ(body);
            List<ChatLine> chats;
            lock (chatLock)
                chats = Older(NationChats.Where(c => !user.BlockedUsers.ContainsKey(c.SenderUid)), req.FromChatID, req.ChatCnt);

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset list = GS_CHAT_NATION_GET_ACK.CreateChatInfoListVector(fbb, ChatInfos(fbb, chats));
            fbb.Finish(GS_CHAT_NATION_GET_ACK.CreateGS_CHAT_NATION_GET_ACK(fbb, SERVER_ID, list).Value);
            Send(user, ePACKET_ID.GS_CHAT_NATION_GET_ACK, fbb);
        }

        #endregion

        #region Personal

        /// <summary>
        /// A talk to one player: the sender gets it back, the receiver as a notice unless he blocked
        /// the sender. A receiver the stand-in doesn't know is refused.
        /// </summary>
        void GS_CHAT_PERSONAL_SEND_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_SEND_REQ.GetRootAsGS_CHAT_PERSONAL_SEND_REQ(body);
            GameUser receiver = Users.FirstOrDefault(u => u.Uid == req.UserIDReceiver);
            if (receiver == null || receiver == user)
            {
                FlatBufferBuilder refused = new FlatBufferBuilder(64);
                refused.Finish(ChatAckTable(refused, (int)eRESULT.FAIL, null));
                Send(user, ePACKET_ID.GS_CHAT_PERSONAL_SEND_ACK, refused);
                return;
            }

            ChatLine chat = NewChat(user, req.ChatType, req.GetMessageBytes().BytesString(), req.GetParamBytes().BytesString());
            chat.ReceiverUid = receiver.Uid;
            chat.ReceiverLord = receiver.NickName;
            lock (chatLock)
                PersonalChats.Add(chat);

            FlatBufferBuilder ack = new FlatBufferBuilder(256);
            ack.Finish(ChatAckTable(ack, 0, chat));
            Send(user, ePACKET_ID.GS_CHAT_PERSONAL_SEND_ACK, ack);
            if (!receiver.BlockedUsers.ContainsKey(user.Uid))
                Send(receiver, ePACKET_ID.GS_CHAT_PERSONAL_SEND_NFY, PersonalNfy(chat));
        }

        /// <summary>
        /// The player reads his talk with the other: the talk is read up to its newest chat. The
        /// client's protocol has no answer to it (there is no personal GET answer; the personal chats
        /// reach it as the notices of their sending, pushed already), so nothing is sent back.
        /// </summary>
        void GS_CHAT_PERSONAL_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_PERSONAL_GET_REQ.GetRootAsGS_CHAT_PERSONAL_GET_REQ(body);
            long other = req.UserIDReceive;
            lock (chatLock)
            {
                ChatLine newest = PersonalChats.LastOrDefault(c => c.SenderUid == other && c.ReceiverUid == user.Uid);
                if (newest != null)
                    user.ReadTalks[other] = newest.ChatID;
            }
        }

        static FlatBufferBuilder PersonalNfy(ChatLine chat)
        {
            FlatBufferBuilder nfy = new FlatBufferBuilder(256);
            nfy.Finish(GS_CHAT_PERSONAL_SEND_NFY.CreateGS_CHAT_PERSONAL_SEND_NFY(nfy, 0, new Offset<GS_CHAT_PERSONAL_SEND_ACK>(ChatAckTable(nfy, 0, chat))).Value);
            return nfy;
        }

        #endregion

        #region Guild

        /// <summary>
        /// The guild a player belongs to (0: none).
        /// </summary>
        static long GuildOf(GameUser user)
        {
            return user.GuildID;
        }

        void GS_CHAT_GUILD_SEND_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.GetRootAsGS_CHAT_GUILD_SEND_REQ(body);
            long guild = GuildOf(user);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            if (guild == 0)
            {
                fbb.Finish(GS_CHAT_GUILD_SEND_ACK.CreateGS_CHAT_GUILD_SEND_ACK(fbb, (int)eRESULT.GUILD_NO_GUILD).Value);
                Send(user, ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, fbb);
                return;
            }

            ChatLine chat = NewChat(user, req.ChatType, req.GetMessageBytes().BytesString(), req.GetParamBytes().BytesString());
            chat.RoomID = guild;
            lock (chatLock)
                GuildChats.Add(chat);
            fbb.Finish(GS_CHAT_GUILD_SEND_ACK.CreateGS_CHAT_GUILD_SEND_ACK(fbb, 0, 0, 0, ChatInfo(fbb, chat)).Value);
            Send(user, ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, fbb);

            FlatBufferBuilder nfy = new FlatBufferBuilder(256);
            nfy.Finish(GS_CHAT_GUILD_SEND_NFY.CreateGS_CHAT_GUILD_SEND_NFY(nfy, 0, GS_CHAT_GUILD_SEND_ACK.CreateGS_CHAT_GUILD_SEND_ACK(nfy, 0, 0, 0, ChatInfo(nfy, chat))).Value);
            foreach (GameUser other in Users)
            {
                if (other != user && GuildOf(other) == guild && !other.BlockedUsers.ContainsKey(user.Uid))
                    Send(other, ePACKET_ID.GS_CHAT_GUILD_SEND_NFY, nfy);
            }
        }

        void GS_CHAT_GUILD_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_GET_REQ.GetRootAsGS_CHAT_GUILD_GET_REQ(body);
            long guild = GuildOf(user);
            List<ChatLine> chats;
            lock (chatLock)
                chats = Older(GuildChats.Where(c => guild != 0 && c.RoomID == guild && !user.BlockedUsers.ContainsKey(c.SenderUid)), req.FromChatID, req.ChatCnt);

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset list = GS_CHAT_GUILD_GET_ACK.CreateChatInfoListVector(fbb, ChatInfos(fbb, chats));
            fbb.Finish(GS_CHAT_GUILD_GET_ACK.CreateGS_CHAT_GUILD_GET_ACK(fbb, guild == 0 ? (int)eRESULT.GUILD_NO_GUILD : 0, list).Value);
            Send(user, ePACKET_ID.GS_CHAT_GUILD_GET_ACK, fbb);
        }

        #endregion

        #region Group rooms

        /// <summary>
        /// A new room with its maker as its one member.
        /// </summary>
        void GS_CHATROOM_CREATE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHATROOM_CREATE_REQ.GetRootAsGS_CHATROOM_CREATE_REQ(body);
            ChatRoom room = new ChatRoom
            {
                Title = req.GetTitleBytes().BytesString(),
                Description = req.GetDescriptionBytes().BytesString(),
            };
            lock (chatLock)
            {
                room.ID = ++lastChatRoomID;
                room.Members.Add(new ChatRoomMember { Uid = user.Uid, LordName = user.NickName });
                ChatRooms.Add(room.ID, room);
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset title = GS_CHATROOM_CREATE_ACK.CreateTitleVector(fbb, TKString.StringBytes(room.Title));
            VectorOffset description = GS_CHATROOM_CREATE_ACK.CreateDescriptionVector(fbb, TKString.StringBytes(room.Description));
            VectorOffset guildName = GS_CHATROOM_CREATE_ACK.CreateGuildNameVector(fbb, TKString.StringBytes(string.Empty));
            VectorOffset lordName = GS_CHATROOM_CREATE_ACK.CreateLordNameVector(fbb, TKString.StringBytes(user.NickName));
            fbb.Finish(GS_CHATROOM_CREATE_ACK.CreateGS_CHATROOM_CREATE_ACK(fbb, 0, room.ID, title, description, 0, guildName, lordName).Value);
            Send(user, ePACKET_ID.GS_CHATROOM_CREATE_ACK, fbb);
        }

        /// <summary>
        /// The room entered: its table, as the client's packet has it (no field of its own).
        /// </summary>
        void GS_CHATROOM_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_CHATROOM_GET_ACK.CreateGS_CHATROOM_GET_ACK(fbb, CHATROOM.CreateCHATROOM(fbb)).Value);
            Send(user, ePACKET_ID.GS_CHATROOM_GET_ACK, fbb);
        }

        /// <summary>
        /// A member asks a player in: the room gets him, the asker the answer, every other member
        /// (the one asked too) the notice of the new member, the one asked the room in his room
        /// list (GS_CHATROOM_LIST_NFY), and the room the notice chat.
        /// </summary>
        void GS_CHATROOM_INVITE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHATROOM_INVITE_REQ.GetRootAsGS_CHATROOM_INVITE_REQ(body);
            CHATROOMMEMBER asked = req.Member;
            ChatRoom room = MemberRoom(user, req.ChatRoomID);
            GameUser invited = asked == null ? null : Users.FirstOrDefault(u => u.Uid == asked.UserID);
            if (room == null || invited == null || room.Members.Any(m => m.Uid == invited.Uid))
                return;

            ChatRoomMember member = new ChatRoomMember { Uid = invited.Uid, LordName = invited.NickName, LordImgID = asked.LordImgId };
            lock (chatLock)
                room.Members.Add(member);

            FlatBufferBuilder ack = new FlatBufferBuilder(128);
            ack.Finish(GS_CHATROOM_INVITE_ACK.CreateGS_CHATROOM_INVITE_ACK(ack, room.ID, Member(ack, member)).Value);
            Send(user, ePACKET_ID.GS_CHATROOM_INVITE_ACK, ack);

            FlatBufferBuilder nfy = new FlatBufferBuilder(128);
            nfy.Finish(GS_CHATROOM_NEWMEMBER_JOIN_NFY.CreateGS_CHATROOM_NEWMEMBER_JOIN_NFY(nfy, room.ID, Member(nfy, member)).Value);
            foreach (GameUser other in RoomUsers(room))
            {
                if (other != user)
                    Send(other, ePACKET_ID.GS_CHATROOM_NEWMEMBER_JOIN_NFY, nfy);
            }
            FlatBufferBuilder list = new FlatBufferBuilder(128);
            VectorOffset title = CHATROOM_INITIAL.CreateTitleVector(list, TKString.StringBytes(room.Title));
            VectorOffset rooms = GS_CHATROOM_LIST_NFY.CreateChatRoomsVector(list, new[] { CHATROOM_INITIAL.CreateCHATROOM_INITIAL(list, room.ID, title, room.Members.Count) });
            list.Finish(GS_CHATROOM_LIST_NFY.CreateGS_CHATROOM_LIST_NFY(list, rooms).Value);
            Send(invited, ePACKET_ID.GS_CHATROOM_LIST_NFY, list);
            RoomNotice(room, invited, invited, GameDefine.eCHAT_TYPE.CHATROOM_JOIN);
        }

        /// <summary>
        /// A member puts another out: the room loses him, the kicker gets the answer, the one put
        /// out the notice that he left, and the room the notice chat.
        /// </summary>
        void GS_CHATROOM_KICK_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHATROOM_KICK_REQ.GetRootAsGS_CHATROOM_KICK_REQ(body);
            ChatRoom room = MemberRoom(user, req.ChatRoomID);
            ChatRoomMember member = room == null || req.Member == null ? null : room.Members.FirstOrDefault(m => m.Uid == req.Member.UserID && m.Uid != user.Uid);
            FlatBufferBuilder ack = new FlatBufferBuilder(128);
            if (member == null)
            {
                ack.Finish(GS_CHATROOM_KICK_ACK.CreateGS_CHATROOM_KICK_ACK(ack, (int)eRESULT.FAIL, req.ChatRoomID).Value);
                Send(user, ePACKET_ID.GS_CHATROOM_KICK_ACK, ack);
                return;
            }

            GameUser kicked = Users.FirstOrDefault(u => u.Uid == member.Uid);
            lock (chatLock)
                room.Members.Remove(member);
            ack.Finish(GS_CHATROOM_KICK_ACK.CreateGS_CHATROOM_KICK_ACK(ack, 0, room.ID, Member(ack, member)).Value);
            Send(user, ePACKET_ID.GS_CHATROOM_KICK_ACK, ack);
            if (kicked != null)
            {
                Send(kicked, ePACKET_ID.GS_CHATROOM_LEAVE_NFY, LeaveNfy(room.ID, kicked.Uid));
                RoomNotice(room, kicked, kicked, GameDefine.eCHAT_TYPE.CHATROOM_KICKED);
            }
        }

        /// <summary>
        /// A member leaves: he gets the answer, the others the notice and the room the notice chat.
        /// </summary>
        void GS_CHATROOM_LEAVE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHATROOM_LEAVE_REQ.GetRootAsGS_CHATROOM_LEAVE_REQ(body);
            ChatRoom room = MemberRoom(user, req.ChatRoomID);
            FlatBufferBuilder ack = new FlatBufferBuilder(64);
            if (room == null)
            {
                ack.Finish(GS_CHATROOM_LEAVE_ACK.CreateGS_CHATROOM_LEAVE_ACK(ack, (int)eRESULT.FAIL, req.ChatRoomID, user.Uid).Value);
                Send(user, ePACKET_ID.GS_CHATROOM_LEAVE_ACK, ack);
                return;
            }

            lock (chatLock)
                room.Members.RemoveAll(m => m.Uid == user.Uid);
            ack.Finish(GS_CHATROOM_LEAVE_ACK.CreateGS_CHATROOM_LEAVE_ACK(ack, 0, room.ID, user.Uid).Value);
            Send(user, ePACKET_ID.GS_CHATROOM_LEAVE_ACK, ack);
            FlatBufferBuilder nfy = LeaveNfy(room.ID, user.Uid);
            foreach (GameUser other in RoomUsers(room))
                Send(other, ePACKET_ID.GS_CHATROOM_LEAVE_NFY, nfy);
            RoomNotice(room, user, user, GameDefine.eCHAT_TYPE.CHATROOM_LEAVE);
        }

        /// <summary>
        /// The member has read the room up to that chat.
        /// </summary>
        void GS_CHATROOM_READ_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHATROOM_READ_REQ.GetRootAsGS_CHATROOM_READ_REQ(body);
            ChatRoom room = MemberRoom(user, req.ChatRoomID);
            if (room == null)
                return;
            lock (chatLock)
                room.ReadChatID[user.Uid] = Math.Max(req.ChatID, room.ReadChatID.TryGetValue(user.Uid, out long read) ? read : 0);

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_CHATROOM_READ_ACK.CreateGS_CHATROOM_READ_ACK(fbb, room.ID, room.ReadChatID[user.Uid]).Value);
            Send(user, ePACKET_ID.GS_CHATROOM_READ_ACK, fbb);
        }

        void GS_CHAT_GROUP_SEND_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_GROUP_SEND_REQ.GetRootAsGS_CHAT_GROUP_SEND_REQ(body);
            ChatRoom room = MemberRoom(user, req.ChatRoomID);
            if (room == null)
            {
                FlatBufferBuilder refused = new FlatBufferBuilder(64);
                refused.Finish(GS_CHAT_GROUP_SEND_ACK.CreateGS_CHAT_GROUP_SEND_ACK(refused, (int)eRESULT.FAIL, req.ChatRoomID).Value);
                Send(user, ePACKET_ID.GS_CHAT_GROUP_SEND_ACK, refused);
                return;
            }

            ChatLine chat = NewChat(user, req.ChatType, req.GetMessageBytes().BytesString(), req.GetParamBytes().BytesString());
            chat.RoomID = room.ID;
            PushRoomChat(room, chat, user);
        }

        void GS_CHAT_GROUP_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_GROUP_GET_REQ.GetRootAsGS_CHAT_GROUP_GET_REQ(body);
            ChatRoom room = MemberRoom(user, req.ChatRoomID);
            List<ChatLine> chats = new List<ChatLine>();
            if (room != null)
            {
                lock (chatLock)
                    chats = Older(GroupChats.Where(c => c.RoomID == room.ID && !user.BlockedUsers.ContainsKey(c.SenderUid)), req.StartChatID, req.ChatCount);
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset list = GS_CHAT_GROUP_GET_ACK.CreateChatsVector(fbb, ChatInfos(fbb, chats));
            fbb.Finish(GS_CHAT_GROUP_GET_ACK.CreateGS_CHAT_GROUP_GET_ACK(fbb, req.ChatRoomID, list).Value);
            Send(user, ePACKET_ID.GS_CHAT_GROUP_GET_ACK, fbb);
        }

        ChatRoom MemberRoom(GameUser user, long roomID)
        {
            lock (chatLock)
            {
                ChatRoom room;
                return ChatRooms.TryGetValue(roomID, out room) && room.Members.Any(m => m.Uid == user.Uid) ? room : null;
            }
        }

        List<GameUser> RoomUsers(ChatRoom room)
        {
            lock (chatLock)
                return Users.Where(u => room.Members.Any(m => m.Uid == u.Uid)).ToList();
        }

        /// <summary>
        /// A room's chat: kept, the sender gets the answer and the other members the notice.
        /// </summary>
        void PushRoomChat(ChatRoom room, ChatLine chat, GameUser sender)
        {
            lock (chatLock)
                GroupChats.Add(chat);

            FlatBufferBuilder ack = new FlatBufferBuilder(256);
            ack.Finish(GS_CHAT_GROUP_SEND_ACK.CreateGS_CHAT_GROUP_SEND_ACK(ack, 0, room.ID, ChatInfo(ack, chat)).Value);
            FlatBufferBuilder nfy = new FlatBufferBuilder(256);
            nfy.Finish(GS_CHAT_GROUP_SEND_NFY.CreateGS_CHAT_GROUP_SEND_NFY(nfy, 0, GS_CHAT_GROUP_SEND_ACK.CreateGS_CHAT_GROUP_SEND_ACK(nfy, 0, room.ID, ChatInfo(nfy, chat))).Value);
            foreach (GameUser member in RoomUsers(room))
            {
                if (member == sender)
                    Send(member, ePACKET_ID.GS_CHAT_GROUP_SEND_ACK, ack);
                else if (!member.BlockedUsers.ContainsKey(chat.SenderUid))
                    Send(member, ePACKET_ID.GS_CHAT_GROUP_SEND_NFY, nfy);
            }
        }

        /// <summary>
        /// The room's notice that a player joined, left or was put out: a chat of that type naming
        /// him, to every member still in the room.
        /// </summary>
        void RoomNotice(ChatRoom room, GameUser sender, GameUser about, GameDefine.eCHAT_TYPE type)
        {
            ChatLine chat = NewChat(sender, (byte)type, string.Empty, string.Empty);
            chat.RoomID = room.ID;
            chat.ReceiverUid = about.Uid;
            chat.ReceiverLord = about.NickName;
            PushRoomChat(room, chat, null);
        }

        static FlatBufferBuilder LeaveNfy(long roomID, long userID)
        {
            FlatBufferBuilder nfy = new FlatBufferBuilder(64);
            nfy.Finish(GS_CHATROOM_LEAVE_NFY.CreateGS_CHATROOM_LEAVE_NFY(nfy, 0, GS_CHATROOM_LEAVE_ACK.CreateGS_CHATROOM_LEAVE_ACK(nfy, 0, roomID, userID)).Value);
            return nfy;
        }

        static Offset<CHATROOMMEMBER> Member(FlatBufferBuilder fbb, ChatRoomMember member)
        {
            VectorOffset guildName = CHATROOMMEMBER.CreateGuildNameVector(fbb, TKString.StringBytes(member.GuildName));
            VectorOffset lordName = CHATROOMMEMBER.CreateLordNameVector(fbb, TKString.StringBytes(member.LordName));
            return CHATROOMMEMBER.CreateCHATROOMMEMBER(fbb, member.Uid, guildName, lordName, member.LordImgID);
        }

        #endregion

        #region Block list

        /// <summary>
        /// The player blocks another (any player but himself): his chats reach this player no more.
        /// </summary>
        void GS_BLOCKUSER_SET_REQ(GameUser user, ByteBuffer body)
        {
            BLOCKUSER_INFO info = PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_SET_REQ.GetRootAsGS_BLOCKUSER_SET_REQ(body).BlockUserInfo;
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            if (info == null || info.BlockUserID <= 0 || info.BlockUserID == user.Uid)
            {
                fbb.Finish(GS_BLOCKUSER_SET_ACK.CreateGS_BLOCKUSER_SET_ACK(fbb, (int)eRESULT.FAIL).Value);
                Send(user, ePACKET_ID.GS_BLOCKUSER_SET_ACK, fbb);
                return;
            }

            GameUser.BlockedUser blocked = new GameUser.BlockedUser
            {
                Uid = info.BlockUserID,
                LordName = info.GetBlockUserNameBytes().BytesString(),
                GuildName = info.GetBlockUserGuildNickNameBytes().BytesString(),
                Level = info.BlockUserLevel,
                Image = info.BlockUserImage,
            };
            lock (chatLock)
                user.BlockedUsers[blocked.Uid] = blocked;

            VectorOffset name = BLOCKUSER_INFO.CreateBlockUserNameVector(fbb, TKString.StringBytes(blocked.LordName));
            VectorOffset guild = BLOCKUSER_INFO.CreateBlockUserGuildNickNameVector(fbb, TKString.StringBytes(blocked.GuildName));
            Offset<BLOCKUSER_INFO> answer = BLOCKUSER_INFO.CreateBLOCKUSER_INFO(fbb, blocked.Uid, name, guild, blocked.Level, blocked.Image);
            fbb.Finish(GS_BLOCKUSER_SET_ACK.CreateGS_BLOCKUSER_SET_ACK(fbb, 0, answer).Value);
            Send(user, ePACKET_ID.GS_BLOCKUSER_SET_ACK, fbb);
        }

        /// <summary>
        /// The players taken off the block list; the answer names those that were on it.
        /// </summary>
        void GS_BLOCKUSER_REMOVE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_REMOVE_REQ.GetRootAsGS_BLOCKUSER_REMOVE_REQ(body);
            List<long> removed = new List<long>();
            lock (chatLock)
            {
                for (int i = 0; i < req.BlockUserIDLength; i++)
                {
                    if (user.BlockedUsers.Remove(req.GetBlockUserID(i)))
                        removed.Add(req.GetBlockUserID(i));
                }
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset ids = GS_BLOCKUSER_REMOVE_ACK.CreateBlockUserIDVector(fbb, removed.ToArray());
            fbb.Finish(GS_BLOCKUSER_REMOVE_ACK.CreateGS_BLOCKUSER_REMOVE_ACK(fbb, 0, ids).Value);
            Send(user, ePACKET_ID.GS_BLOCKUSER_REMOVE_ACK, fbb);
        }

        #endregion

        #region Chats

        ChatLine NewChat(GameUser sender, byte type, string message, string param)
        {
            return new ChatLine
            {
                ChatID = System.Threading.Interlocked.Increment(ref lastChatID),
                ChatType = type,
                Message = message ?? string.Empty,
                Param = param ?? string.Empty,
                SenderUid = sender.Uid,
                SenderLord = sender.NickName,
                SenderLevel = sender.Level,
                SendTime = Now(),
            };
        }

        /// <summary>
        /// The newest count chats below fromChatID, oldest first.
        /// </summary>
        static List<ChatLine> Older(IEnumerable<ChatLine> chats, long fromChatID, int count)
        {
            List<ChatLine> older = chats.Where(c => fromChatID <= 0 || c.ChatID < fromChatID).ToList();
            return older.Skip(Math.Max(0, older.Count - Math.Max(0, count))).ToList();
        }

        static Offset<CHAT_INFO_BASE> ChatInfo(FlatBufferBuilder fbb, ChatLine chat)
        {
            VectorOffset guildReceiver = CHAT_INFO_BASE.CreateGuildNameReceiverVector(fbb, TKString.StringBytes(chat.ReceiverGuild));
            VectorOffset guildSender = CHAT_INFO_BASE.CreateGuildNameSenderVector(fbb, TKString.StringBytes(chat.SenderGuild));
            VectorOffset lordReceiver = CHAT_INFO_BASE.CreateLordNameReceiverVector(fbb, TKString.StringBytes(chat.ReceiverLord));
            VectorOffset lordSender = CHAT_INFO_BASE.CreateLordNameSenderVector(fbb, TKString.StringBytes(chat.SenderLord));
            VectorOffset message = CHAT_INFO_BASE.CreateMessageVector(fbb, TKString.StringBytes(chat.Message));
            VectorOffset param = CHAT_INFO_BASE.CreateParamVector(fbb, TKString.StringBytes(chat.Param));
            return CHAT_INFO_BASE.CreateCHAT_INFO_BASE(fbb, chat.ChatID, chat.ChatType, guildReceiver, guildSender, lordReceiver, lordSender, message, param,
                LordLevel: chat.SenderLevel, SendTime: chat.SendTime, ServerID: SERVER_ID, UserIDReceiver: chat.ReceiverUid, UserIDSender: chat.SenderUid);
        }

        static Offset<CHAT_INFO_BASE>[] ChatInfos(FlatBufferBuilder fbb, List<ChatLine> chats)
        {
            return chats.Select(c => ChatInfo(fbb, c)).ToArray();
        }

        /// <summary>
        /// The answer to a nation or personal chat: its result (field 0) and the chat (field 1), the
        /// fields the client reads.
        /// </summary>
        static int ChatAckTable(FlatBufferBuilder fbb, int result, ChatLine chat)
        {
            Offset<CHAT_INFO_BASE> info = chat != null ? ChatInfo(fbb, chat) : default(Offset<CHAT_INFO_BASE>);
            fbb.StartObject(2);
            if (chat != null)
                fbb.AddOffset(1, info.Value, 0);
            fbb.AddInt(0, result, 0);
            return fbb.EndObject();
        }

        static FlatBufferBuilder ChatAck(int result, ChatLine chat)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            fbb.Finish(ChatAckTable(fbb, result, chat));
            return fbb;
        }

        /// <summary>
        /// A constant of the client's ConstInfo table (0 when the table doesn't set it).
        /// </summary>
        static int ConstValue(string field)
        {
            JObject constants = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Tables", "ConstInfo.json")));
            return constants[field] != null ? (int)constants[field] : 0;
        }

        #endregion
    }
}
