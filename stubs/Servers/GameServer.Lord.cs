// Stand-in for the game server's part of the lord: his rename and portrait, paid with the gold
// price of the ticket's ItemInfo row (a type TICKET row whose Value1 is the ticket type, Value6 its
// gold price) or with one such ticket. The lord's name is the player's nickname. His skills:
// each lord level brings the skill points of its LordInfo row (SkillPoint[0]); a skill rises a
// level a point while LordSkillInfo has a row of that level, once the skills its level-0 row
// requires have their levels.
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using static DEFINE.GameDefine;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>
        /// The lord's portrait (ImageID of GS_LORD_BASE_SET_ACK); 0 until the player picks one.
        /// </summary>
        public short LordImage;

        /// <summary>
        /// The lord's skills' levels by skill kind.
        /// </summary>
        public readonly Dictionary<int, short> LordSkills = new Dictionary<int, short>();

        /// <summary>
        /// The skill points left: those of the lord's levels so far less those spent.
        /// </summary>
        public short LordSkillPoint()
        {
            int total = 0;
            foreach (JObject row in Tables.Rows("LordInfo", "LordInfos"))
            {
                if ((int)row["Level"] <= Level && row["SkillPoint"] is JArray points && points.Count > 0)
                    total += (int)points[0];
            }
            return (short)(total - LordSkills.Values.Sum(l => l));
        }
    }

    public sealed partial class GameServer
    {
        /// <summary>
        /// Renames the lord: -60 when another player's lord has the name; the ticket when one is
        /// used (Kind, Value2 of the request), else the ticket row's gold price.
        /// </summary>
        void GS_LORD_BASE_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_REQ.GetRootAsGS_LORD_BASE_SET_REQ(body);
            // The portrait's change sends no name; it is paid with the portrait ticket.
            string name = req.NameLength > 0 ? TKString.BytesString(req.GetNameBytes()) : user.NickName;
            int ticketType = (int)(req.NameLength > 0 ? eTICKET_TYPE.LORD_NAME_CHANGE : eTICKET_TYPE.PORTRAIT_CHANGE_TICKET);
            JObject ticket = Tables.Rows("ItemInfo", "ItemInfos").OfType<JObject>().FirstOrDefault(r =>
                (int?)r["Type"] == (int)eITEM_TYPE.TICKET && (int?)r["Value1"] == ticketType);
            int result = 0, itemKind = 0, itemCount = 0;
            lock (user)
            {
                if (Users.Any(u => u != user && u.NickName == name))
                    result = -60;
                else if (req.Kind != 0)
                {
                    user.Items.TryGetValue(req.Kind, out itemCount);
                    if (ticket == null || req.Kind != (int)ticket["Kind"] || itemCount < req.Value2)
                        result = -1;
                    else
                        itemCount = AddItem(user, itemKind = req.Kind, -req.Value2);
                }
                else
                {
                    long price = ticket == null ? 0 : (long?)ticket["Value6"] ?? 0;
                    if (user.Gold < price)
                        result = -1;
                    else
                        user.Gold -= price;
                }
                if (result == 0)
                {
                    user.NickName = name;
                    if (req.ImageIndex != 0)
                        user.LordImage = (short)req.ImageIndex;
                }
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            VectorOffset nameOffset = PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_ACK.CreateNameVector(fbb, TKString.StringBytes(user.NickName));
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_ACK.CreateGS_LORD_BASE_SET_ACK(fbb, result, user.Uid, user.Gold,
                itemKind, itemCount, user.LordImage, nameOffset).Value);
            Send(user, ePACKET_ID.GS_LORD_BASE_SET_ACK, fbb);
        }

        /// <summary>
        /// Raises a lord skill by the points sent: -1 with too few points, a level the skill has
        /// no row for, or a required skill below its level.
        /// </summary>
        void GS_LORD_SKILLUPGRADE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_LORD_SKILLUPGRADE_REQ.GetRootAsGS_LORD_SKILLUPGRADE_REQ(body);
            int result = 0;
            short level, points;
            lock (user)
            {
                user.LordSkills.TryGetValue(req.SkillKind, out level);
                int next = level + req.SkillPointCnt;
                JObject first = Tables.Rows("LordSkillInfo", "LordSkillInfos").OfType<JObject>().FirstOrDefault(r => (int)r["Kind"] == req.SkillKind && ((int?)r["Level"] ?? 0) == 0);
                bool hasRow = Tables.Rows("LordSkillInfo", "LordSkillInfos").Any(r => (int)r["Kind"] == req.SkillKind && ((int?)r["Level"] ?? 0) == next);
                bool required = first != null && (first["RequireSkill"] as JArray ?? new JArray()).All(r =>
                    (int)r["Key"] == 0 || (user.LordSkills.TryGetValue((int)r["Key"], out short held) && held >= (int)r["Value"]));
                if (req.SkillPointCnt <= 0 || req.SkillPointCnt > user.LordSkillPoint() || !hasRow || !required)
                    result = -1;
                else
                    user.LordSkills[req.SkillKind] = level = (short)next;
                points = user.LordSkillPoint();
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_LORD_SKILLUPGRADE_ACK.CreateGS_LORD_SKILLUPGRADE_ACK(fbb, result, req.SkillCategory, req.SkillKind, level, points).Value);
            Send(user, ePACKET_ID.GS_LORD_SKILLUPGRADE_ACK, fbb);
        }
    }
}
