// Stand-in for the game server's part of the options, the account and the profile: the options
// the player saved (language, pushes, translation, privacy, fixed UI), kept with the player and
// handed back when the option menu asks for them.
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
    }
}
