// Stand-in for the game server's rankings: each ranking kind (RANKING.RANK_TYPE) ranks the lords
// the stand-in holds on the player's server (each account's played territory and its others there)
// by the value it keeps of them for that kind, highest first (battle power as the tables give it,
// GameServer.BattlePower); a kind whose value the stand-in keeps of no one (guilds, equipment's
// power, kills, trade) ranks no one. The player's own
// place in each kind answers the rankings' menu; a kind's list answers its detail.
using System.Collections.Generic;
using System.Linq;
using DEFINE;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using RANKING;

namespace Servers
{
    public sealed partial class GameServer
    {
        /// <summary>
        /// The player's value in the ranking of that kind; null when the stand-in keeps none.
        /// </summary>
        static long? RankingValue(GameUser user, int kind)
        {
            switch ((RANK_TYPE)kind)
            {
                case RANK_TYPE.RANK_LORD_LEVEL:
                    return user.Level;
                case RANK_TYPE.RANK_LORD_BATTLEPOWER:
                    return BattlePower(user);
                case RANK_TYPE.RANK_LORD_CASTLELEVEL:
                    GameUser.Building castle = user.Buildings.Find(b => b.Kind == GameDefine.KIND_BUILD_CASTLE);
                    return castle == null ? (long?)null : castle.Level;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The lords of that server ranked in that kind, first place first. Lords of the same value
        /// keep the order they were founded in (a guess: no caller shows how the real server orders
        /// a tie).
        /// </summary>
        List<GameUser> Ranking(int kind, int serverID)
        {
            HashSet<GameUser> lords = new HashSet<GameUser>(Users);
            foreach (List<GameUser> territoriesOfAnAccount in territories.Values)
                lock (territoriesOfAnAccount)
                    lords.UnionWith(territoriesOfAnAccount);
            return lords.Where(u => u.ServerID == serverID && RankingValue(u, kind).HasValue)
                .OrderByDescending(u => RankingValue(u, kind).Value)
                .ThenBy(u => u.Uid)
                .ToList();
        }

        void GS_RANKING_MYRANK_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_RANKING_MYRANK_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_RANKING_MYRANK_GET_REQ.GetRootAsGS_RANKING_MYRANK_GET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<MYRANKING>> ranks = new List<Offset<MYRANKING>>();
            foreach (int kind in System.Enum.GetValues(typeof(RANK_TYPE)))
                ranks.Add(MYRANKING.CreateMYRANKING(fbb, kind, Ranking(kind, user.ServerID).IndexOf(user) + 1));
            // A place counts from 1; 0 is unranked, as the client reads it.
            VectorOffset rankVector = GS_RANKING_MYRANK_GET_ACK.CreateMyRankVector(fbb, ranks.ToArray());
            // The rankings are counted on each request, so they are as of now.
            fbb.Finish(GS_RANKING_MYRANK_GET_ACK.CreateGS_RANKING_MYRANK_GET_ACK(fbb, 0, rankVector, Now(), req.UIOpen).Value);
            Send(user, ePACKET_ID.GS_RANKING_MYRANK_GET_ACK, fbb);
        }

        void GS_RANKING_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            int kind = PROTOCOL.FLATBUFFERS.GS_RANKING_LIST_GET_REQ.GetRootAsGS_RANKING_LIST_GET_REQ(body).RankingSetKind;
            List<GameUser> ranking = Ranking(kind, user.ServerID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<RANKERINFO>[] rankers = new Offset<RANKERINFO>[ranking.Count];
            for (int i = 0; i < rankers.Length; ++i)
            {
                // A lord of no guild, with no picture uploaded.
                GameUser ranker = ranking[i];
                VectorOffset name = RANKERINFO.CreateNameVector(fbb, TKString.StringBytes(ranker.NickName));
                rankers[i] = RANKERINFO.CreateRANKERINFO(fbb, name, Point: RankingValue(ranker, kind).Value, UserID: ranker.Uid);
            }
            VectorOffset rankerVector = GS_RANKING_LIST_GET_ACK.CreateRankingInfoVector(fbb, rankers);
            fbb.Finish(GS_RANKING_LIST_GET_ACK.CreateGS_RANKING_LIST_GET_ACK(fbb, 0, kind, ranking.IndexOf(user) + 1, rankerVector).Value);
            Send(user, ePACKET_ID.GS_RANKING_LIST_GET_ACK, fbb);
        }
    }
}
