// The game server stand-in's tutorial: the tutorials the player was given and how far each is
// (eTUTORIAL_NFY: 0 running, 1 done), the intro (read once its tutorial, INTRO_SCENE_1, is done),
// the tutorial's free completion of a work, the pirate fleets attacked (the first fleet's quest) and
// Mari's tutorial flags.
using System.Collections.Generic;
using System.Linq;
using DEFINE;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>Each tutorial the player was given, with its status (eTUTORIAL_NFY).</summary>
        public readonly Dictionary<int, byte> Tutorials = new Dictionary<int, byte>();

        /// <summary>The flags of Mari's tutorial (eMARIGOLD_TUTORIAL_STATUS) the player passed.</summary>
        public long MariTutorialStatus;

        /// <summary>The pirate fleets the player's fleets fought, by their MonsterInfo level.</summary>
        public readonly Dictionary<int, int> MonsterAttacks = new Dictionary<int, int>();
    }

    public sealed partial class GameServer
    {
        const byte TUTORIAL_DONE = (byte)GameDefine.eTUTORIAL_NFY.STATUS_COMPLETED;

        /// <summary>A new tutorial of the player: kept with the status the game gives it.</summary>
        void GS_TUTORIAL_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_TUTORIAL_SET_REQ.GetRootAsGS_TUTORIAL_SET_REQ(body);
            lock (user)
                user.Tutorials[req.Kind] = req.Status;
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_TUTORIAL_SET_ACK.CreateGS_TUTORIAL_SET_ACK(fbb, 0, req.Kind, req.Status).Value);
            Send(user, ePACKET_ID.GS_TUTORIAL_SET_ACK, fbb);
        }

        /// <summary>
        /// A tutorial's status; the intro's tutorial done, the intro counts as read (the game hears
        /// it as GS_USER_TUTORIAL_SET_ACK, the answer that carries the flag).
        /// </summary>
        void GS_TUTORIAL_UPDATE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_TUTORIAL_UPDATE_REQ.GetRootAsGS_TUTORIAL_UPDATE_REQ(body);
            bool introRead;
            lock (user)
            {
                user.Tutorials[req.Kind] = req.Status;
                introRead = !user.ReadIntro && req.Kind == (int)GameDefine.eTUTORIAL_TYPE.INTRO_SCENE_1 && req.Status == TUTORIAL_DONE;
                if (introRead)
                    user.ReadIntro = true;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_TUTORIAL_UPDATE_ACK.CreateGS_TUTORIAL_UPDATE_ACK(fbb, 0, req.Kind, req.Status).Value);
            Send(user, ePACKET_ID.GS_TUTORIAL_UPDATE_ACK, fbb);
            if (!introRead)
                return;
            fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_USER_TUTORIAL_SET_ACK.CreateGS_USER_TUTORIAL_SET_ACK(fbb, 0, user.Uid, 1).Value);
            Send(user, ePACKET_ID.GS_USER_TUTORIAL_SET_ACK, fbb);
        }

        /// <summary>
        /// The tutorial's work ends now (the game asks it of the step that waits for it), and the
        /// tutorial is done.
        /// </summary>
        void GS_TUTORIAL_WORK_COMPLETE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_COMPLETE_REQ.GetRootAsGS_TUTORIAL_WORK_COMPLETE_REQ(body);
            FlatBufferBuilder notice = null;
            int result = 0;
            lock (user)
            {
                if (!user.Works.TryGetValue(req.WorkID, out GameUser.Work work))
                    result = PROTOCOL.ERROR_CODE.ERR_MSG_INVALID;
                else
                {
                    notice = CompleteWork(user, work);
                    user.Tutorials[req.TutorialKind] = TUTORIAL_DONE;
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_TUTORIAL_WORK_COMPLETE_ACK.CreateGS_TUTORIAL_WORK_COMPLETE_ACK(fbb, result, req.TutorialKind, result == 0 ? TUTORIAL_DONE : (byte)0).Value);
            Send(user, ePACKET_ID.GS_TUTORIAL_WORK_COMPLETE_ACK, fbb);
            if (notice != null)
                Send(user, ePACKET_ID.GS_WORK_COMPLETE_NFY, notice);
        }

        /// <summary>The tutorial's fleet on the field is back: the tutorial is done.</summary>
        void GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ.GetRootAsGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(body);
            lock (user)
                user.Tutorials[req.TutorialKind] = TUTORIAL_DONE;
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK.CreateGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(fbb, 0, req.TutorialKind, TUTORIAL_DONE).Value);
            Send(user, ePACKET_ID.GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK, fbb);
        }

        /// <summary>
        /// The tutorial's monster stands on the sea next to the player's isle (the cell east of it:
        /// a guess, no caller shows where).
        /// </summary>
        void GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            fbb.Finish(GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK.CreateGS_TUTORIAL_FIELD_MONSTER_CREATE_ACK(fbb, (short)(user.CellX + 1), (short)user.CellY).Value);
            Send(user, ePACKET_ID.GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK, fbb);
        }

        /// <summary>
        /// A fleet of the player fought the pirate fleet of that MonsterInfo kind: counted by its
        /// level (the quests of ATTACK_SAILING_MONSTER, as the first fleet's, read it), and the
        /// quests that moved are told.
        /// </summary>
        void MonsterAttacked(GameUser user, int kind)
        {
            int level = (int?)Tables.Find("MonsterInfo", "MonsterInfos", "Kind", kind)?["Level"] ?? 0, count;
            lock (user)
            {
                user.MonsterAttacks.TryGetValue(level, out count);
                user.MonsterAttacks[level] = count + 1;
            }
            QuestsMoved(user);
        }

        /// <summary>The pirate fleets of that level the player's fleets fought.</summary>
        static long MonsterAttacks(GameUser user, int level)
        {
            int count;
            lock (user)
                user.MonsterAttacks.TryGetValue(level, out count);
            return count;
        }

        /// <summary>
        /// Where the tutorial's field object of that level is (its guide leads the camera there):
        /// the lair of the player's server holding a monster of that MonsterInfo level nearest the
        /// isle, as the monster search finds it; none, the game's error.
        /// </summary>
        void GS_FIELD_OBJECT_FIND_REQ(GameUser user, ByteBuffer body)
        {
            short level = PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_FIND_REQ.GetRootAsGS_FIELD_OBJECT_FIND_REQ(body).Level;
            GameUser.MonsterHouse found = Users.Where(u => u.ServerID == user.ServerID).SelectMany(MonsterHouses)
                .Where(h => { lock (h) return h.Monsters.Values.Any(kind => (int?)Tables.Find("MonsterInfo", "MonsterInfos", "Kind", kind)?["Level"] == level); })
                .OrderBy(h => (h.X - user.CellX) * (h.X - user.CellX) + (h.Y - user.CellY) * (h.Y - user.CellY)).FirstOrDefault();
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_FIELD_OBJECT_FIND_ACK.CreateGS_FIELD_OBJECT_FIND_ACK(fbb, (short)(found?.X ?? -1), (short)(found?.Y ?? -1),
                found == null ? PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0).Value);
            Send(user, ePACKET_ID.GS_FIELD_OBJECT_FIND_ACK, fbb);
        }

        /// <summary>
        /// A flag of Mari's tutorial passed: kept once; the answer carries what it adds to the
        /// game's sum of the flags (nothing when it was kept before).
        /// </summary>
        void GS_USERINFO_TUTORIAL_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_USERINFO_TUTORIAL_SET_REQ.GetRootAsGS_USERINFO_TUTORIAL_SET_REQ(body);
            long added;
            lock (user)
            {
                added = (user.MariTutorialStatus & req.TutorialStatus) != 0 ? 0 : req.TutorialStatus;
                user.MariTutorialStatus |= added;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_USERINFO_TUTORIAL_SET_ACK.CreateGS_USERINFO_TUTORIAL_SET_ACK(fbb, 0, user.Uid, added).Value);
            Send(user, ePACKET_ID.GS_USERINFO_TUTORIAL_SET_ACK, fbb);
        }
    }
}
