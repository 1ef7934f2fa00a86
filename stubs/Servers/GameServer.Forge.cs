// Stand-in for the game server's workshop (job 07): the odds, silver and time of a craft the player
// sets up from materials. Silver and time are the row of the workshop table (WorkshopInfo.json) for
// the number of filled slots and the lowest grade among the materials, the row the client reads.
using System.Linq;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameServer
    {
        const int FullRatio = 10000; // the odds are in hundredths of a percent, 10000 in all

        /// <summary>
        /// The odds of each tier of the piece, its silver and seconds. The request carries how many
        /// materials of each grade sit in the slots (grade g at g-1). No table gives the odds: the
        /// stand-in gives tier g the share of the materials of grade g (a guess).
        /// </summary>
        void GS_EQUIP_RATIO_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_EQUIP_RATIO_GET_REQ.GetRootAsGS_EQUIP_RATIO_GET_REQ(body);
            int[] grades = Enumerable.Range(0, req.MaterialGradeLength).Select(i => req.GetMaterialGrade(i)).ToArray();
            int count = grades.Sum();
            int lowest = System.Array.FindIndex(grades, n => n > 0) + 1;
            JObject row = Tables.Rows("WorkshopInfo", "WorkshopInfos").Cast<JObject>().FirstOrDefault(r =>
                (int)r["ItemGrade"] == lowest && (int)r["OptionSlotNum"] == req.SlotCount);

            var fbb = new FlatBufferBuilder(128);
            var ratios = new Offset<EQUIP_RATIO>[grades.Length];
            int given = 0;
            for (int i = 0; i < grades.Length; i++)
            {
                int ratio = count == 0 ? 0 : grades[i] * FullRatio / count;
                given += ratio;
                if (i == grades.Length - 1)
                    ratio += FullRatio - given; // what the division left goes to the top tier
                ratios[i] = EQUIP_RATIO.CreateEQUIP_RATIO(fbb, i + 1, ratio);
            }
            VectorOffset vector = GS_EQUIP_RATIO_GET_ACK.CreateRatiosVector(fbb, ratios);
            fbb.Finish(GS_EQUIP_RATIO_GET_ACK.CreateGS_EQUIP_RATIO_GET_ACK(fbb, vector, grades.Length,
                row == null ? 0 : (int)row["RequireSilver"], row == null ? 0 : (long)row["RequireSecond"]).Value);
            Send(user, ePACKET_ID.GS_EQUIP_RATIO_GET_ACK, fbb);
        }
    }
}
