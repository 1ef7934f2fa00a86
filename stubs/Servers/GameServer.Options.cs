// Stand-in for the game server's part of the options, the account and the profile: the options
// the player saved (language, pushes, translation, privacy, fixed UI), kept with the player and
// handed back when the option menu asks for them; the search of a player by his lord's name; the
// game master's commands, kept as sent; the sign-in's link state (the device's own account, a
// guest); the profile image's cool time; and the deletion of another territory of the account.
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>
        /// The options as the last GS_OPTION_UPDATE_REQ sent them. A language below 0 means the
        /// player saved none yet: the client then sends its own defaults.
        /// </summary>
        public int OptionLanguage = -1;
        public sbyte OptionPushAll;
        public sbyte[] OptionPush = new sbyte[0];
        public long OptionTransLanguages;
        public sbyte OptionOpenPrivacy;
        public sbyte OptionUIFixed;
        public sbyte OptionVideoRecUI;

        /// <summary>
        /// The game master's commands the player sent, in order.
        /// </summary>
        public readonly List<string> GmCommands = new List<string>();

        /// <summary>
        /// When the player may next upload a profile image (UTC seconds); 0 until he uploads one.
        /// </summary>
        public long ProfileCoolTime;
    }

    public sealed partial class GameServer
    {
        void GS_OPTION_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            VectorOffset push = GS_OPTION_GET_ACK.CreatePushOptionVector(fbb, user.OptionPush);
            fbb.Finish(GS_OPTION_GET_ACK.CreateGS_OPTION_GET_ACK(fbb, 0, user.OptionLanguage, user.OptionPushAll, push,
                user.OptionTransLanguages, user.OptionOpenPrivacy, user.OptionUIFixed, user.OptionVideoRecUI).Value);
            Send(user, ePACKET_ID.GS_OPTION_GET_ACK, fbb);
        }

        void GS_OPTION_UPDATE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_OPTION_UPDATE_REQ.GetRootAsGS_OPTION_UPDATE_REQ(body);
            sbyte[] push = new sbyte[req.PushOptionLength];
            for (int i = 0; i < push.Length; ++i)
                push[i] = req.GetPushOption(i);

            user.OptionLanguage = req.LanguageType;
            user.OptionPushAll = req.PushAll;
            user.OptionPush = push;
            user.OptionTransLanguages = req.TransLanguages;
            user.OptionOpenPrivacy = req.OpenPrivacy;
            user.OptionUIFixed = req.UIFixed;
            user.OptionVideoRecUI = req.VideRecUI;

            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_OPTION_UPDATE_ACK.CreateGS_OPTION_UPDATE_ACK(fbb, 0).Value);
            Send(user, ePACKET_ID.GS_OPTION_UPDATE_ACK, fbb);
        }

        /// <summary>
        /// The player whose lord has that name (the names are the players' nicknames); not found
        /// answers SEARCHUSER_LIST_NOT_EXIST_USER.
        /// </summary>
        void GS_SEARCHUSER_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_REQ.GetRootAsGS_SEARCHUSER_REQ(body);
            string name = TKString.BytesString(req.GetLordNameBytes());
            GameUser found = Users.FirstOrDefault(u => u.NickName == name);

            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            if (found == null)
            {
                fbb.Finish(GS_SEARCHUSER_ACK.CreateGS_SEARCHUSER_ACK(fbb, (int)eRESULT.SEARCHUSER_LIST_NOT_EXIST_USER).Value);
            }
            else
            {
                VectorOffset guild = GS_SEARCHUSER_ACK.CreateGuildNameVector(fbb, TKString.StringBytes(string.Empty));
                VectorOffset lord = GS_SEARCHUSER_ACK.CreateLordNameVector(fbb, TKString.StringBytes(found.NickName));
                VectorOffset profile = GS_SEARCHUSER_ACK.CreateProfilePathVector(fbb, TKString.StringBytes(string.Empty));
                fbb.Finish(GS_SEARCHUSER_ACK.CreateGS_SEARCHUSER_ACK(fbb, 0, found.Uid, guild, lord, 0, 0, profile).Value);
            }
            Send(user, ePACKET_ID.GS_SEARCHUSER_ACK, fbb);
        }

        void GS_CHAT_GM_COMMAND_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAT_GM_COMMAND_REQ.GetRootAsGS_CHAT_GM_COMMAND_REQ(body);
            lock (user.GmCommands)
                user.GmCommands.Add(TKString.BytesString(req.GetChatStringBytes()));

            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_CHAT_GM_COMMAND_ACK.CreateGS_CHAT_GM_COMMAND_ACK(fbb, 0).Value);
            Send(user, ePACKET_ID.GS_CHAT_GM_COMMAND_ACK, fbb);
        }

        /// <summary>
        /// Deletes another territory (character) of the player's account; the one playing, or one
        /// of no territory of the account, is refused (FAIL).
        /// </summary>
        void GS_CHAR_DELETE_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_CHAR_DELETE_SET_REQ.GetRootAsGS_CHAR_DELETE_SET_REQ(body);
            GameUser deleted = req.DeleteUID == user.Uid ? null : TerritoriesOf(user).Find(t => t.Uid == req.DeleteUID);
            if (deleted != null)
            {
                List<GameUser> list = territories[user.AccountID];
                lock (list)
                    list.Remove(deleted);
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_CHAR_DELETE_SET_ACK.CreateGS_CHAR_DELETE_SET_ACK(fbb, deleted == null ? (int)eRESULT.FAIL : 0, user.Uid, req.DeleteUID).Value);
            Send(user, ePACKET_ID.GS_CHAR_DELETE_SET_ACK, fbb);
        }

        /// <summary>
        /// The sign-in stand-in signs in the device's own account, a guest linked to nothing.
        /// </summary>
        void GS_SOCIAL_LOGIN_STATUS_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_SOCIAL_LOGIN_STATUS_ACK.CreateGS_SOCIAL_LOGIN_STATUS_ACK(fbb, 0, Guest: 1).Value);
            Send(user, ePACKET_ID.GS_SOCIAL_LOGIN_STATUS_ACK, fbb);
        }

        void GS_PROFILE_UPDATE_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_PROFILE_UPDATE_ACK.CreateGS_PROFILE_UPDATE_ACK(fbb, 0, user.ProfileCoolTime).Value);
            Send(user, ePACKET_ID.GS_PROFILE_UPDATE_ACK, fbb);
        }
    }
}
