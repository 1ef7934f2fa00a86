// Stand-in for the game server's battles (job 11): the battle report mail that a fought battle
// leaves, as the client's battle mail reads it (the title as JsonBattleTitle, the report as a
// GS_MAIL_BATTLE_REPORT table in the mail's param), the replay watch that the report's replay
// button tells (the watch counts for the replay quest), and the manual battle's choice: a fleet
// that meets its battle with manual battle set waits for the player's choice until its wait ends;
// taking the command starts the battle, giving it up leaves the battle to the fleet.
using System.Collections.Generic;
using System.Linq;
using DEFINE;
using FlatBuffers;
using Newtonsoft.Json;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>The replays the player watched (GS_BATTLE_REPLAY_WATCH_REQ).</summary>
        public int ReplaysWatched;

        public enum ManualBattle { Waiting, Cancelled, Started }

        /// <summary>The manual battles of the player's fleets, by ship group.</summary>
        public readonly Dictionary<long, ManualBattle> ManualBattles = new Dictionary<long, ManualBattle>();

        /// <summary>When each waiting manual battle's choice ends (the wait notice's end time).</summary>
        public readonly Dictionary<long, long> ManualBattleWaitEnds = new Dictionary<long, long>();
    }

    public sealed partial class GameServer
    {
        /// <summary>The report version that the client's replay plays (older ones it refuses).</summary>
        public const short BATTLE_REPORT_VERSION = 2;

        static long s_lastBattleID;

        /// <summary>One side of a fought battle as its report tells it.</summary>
        public sealed class BattleSide
        {
            /// <summary>0 with no name: the empire's guard; a name that starts with '@' is the empire's lord (AiNameInfo).</summary>
            public long Uid;
            public string LordName = string.Empty;
            public short LordLevel;
            public int CellX;
            public int CellY;
            public int PowerBefore;
            public int PowerAfter;
            /// <summary>Each ship: its kind, durability before and after the battle, and its most.</summary>
            public readonly List<int[]> Ships = new List<int[]>();
            public int DeadSoldiers;
            public int InjuredSoldiers;
            public int SurvivedSoldiers;
            /// <summary>The resources the side took (the attacker) or lost.</summary>
            public long Food, Iron, Oil, Silver;

            public int DeadShips { get { return Ships.Count(s => s[2] <= 0); } }
        }

        /// <summary>
        /// The report of a battle over a resource island (the attacker's BATTLE_RESOURCE mail, its
        /// battle RESOURCE_ATTACK), put in the attacker's mail box: the title with the result of each
        /// phase (1 won, 2 lost, 0 not fought, from the attacker's side) and the items won from the
        /// empire's lord, the report with both sides.
        /// </summary>
        public GameUser.Mail DeliverBattleReport(GameUser to, BattleSide attacker, BattleSide defender, bool attackerWon,
            int resourceType, int resourceLevel, sbyte[] phases, int[] rewards = null, short version = BATTLE_REPORT_VERSION)
        {
            long battleID = System.Threading.Interlocked.Increment(ref s_lastBattleID);
            FlatBufferBuilder fbb = new FlatBufferBuilder(1024);
            Offset<MAIL_USER> att = ReportUser(fbb, attacker);
            Offset<MAIL_USER> def = ReportUser(fbb, defender);
            Offset<MAIL_KILLCOUNT> attKill = MAIL_KILLCOUNT.CreateMAIL_KILLCOUNT(fbb, KillShipCount: defender.DeadShips, KillSoldierCount: defender.DeadSoldiers,
                DeadShipCount: attacker.DeadShips, DeadSoldierCount: attacker.DeadSoldiers, InjuriedCount: attacker.InjuredSoldiers, SurvivedCount: attacker.SurvivedSoldiers);
            Offset<MAIL_KILLCOUNT> defKill = MAIL_KILLCOUNT.CreateMAIL_KILLCOUNT(fbb, KillShipCount: attacker.DeadShips, KillSoldierCount: attacker.DeadSoldiers,
                DeadShipCount: defender.DeadShips, DeadSoldierCount: defender.DeadSoldiers, InjuriedCount: defender.InjuredSoldiers, SurvivedCount: defender.SurvivedSoldiers);
            Offset<MAIL_BATTLE_BASE> head = MAIL_BATTLE_BASE.CreateMAIL_BATTLE_BASE(fbb, battleID, attacker.Uid, defender.Uid, attackerWon,
                phases[0], phases[1], phases[2], attKill, defKill, version);
            Offset<GS_MAIL_BATTLE_REPORT> report = GS_MAIL_BATTLE_REPORT.CreateGS_MAIL_BATTLE_REPORT(fbb, head,
                GS_MAIL_BATTLE_REPORT.CreateAttackersVector(fbb, new[] { att }), GS_MAIL_BATTLE_REPORT.CreateDefendersVector(fbb, new[] { def }));
            fbb.Finish(report.Value);

            return DeliverMail(to, new GameUser.Mail
            {
                MailType = (short)GameDefine.eMAIL_TYPE.BATTLE_RESOURCE,
                Category = (byte)GameDefine.eMAIL_CATEGORY.BATTLE,
                Title = JsonConvert.SerializeObject(new
                {
                    BattleID = battleID, BattleType = (int)GameDefine.eBATTLE_TYPE.RESOURCE_ATTACK, IsWin = attackerWon,
                    Phase1Win = (int)phases[0], Phase2Win = (int)phases[1], Phase3Win = (int)phases[2],
                    GuildName = string.Empty, LordName = defender.LordName, LordLevel = (int)defender.LordLevel, CastleLevel = (int)defender.LordLevel,
                    ResourceType = resourceType, ResourceLevel = resourceLevel, BattleReward = rewards,
                }),
                ParamBytes = fbb.SizedByteArray(),
                LordName = attacker.LordName,
            });
        }

        static Offset<MAIL_USER> ReportUser(FlatBufferBuilder fbb, BattleSide side)
        {
            Offset<MAIL_SHIP>[] ships = side.Ships.Select((s, i) => MAIL_SHIP.CreateMAIL_SHIP(fbb,
                MAIL_SHIP_BASE.CreateMAIL_SHIP_BASE(fbb, side.Uid * 100 + i + 1, (byte)s[0], s[1], s[2], s[3]))).ToArray();
            VectorOffset shipVector = MAIL_USER.CreateShipVector(fbb, ships);
            VectorOffset name = MAIL_USER.CreateLordNameVector(fbb, TKString.StringBytes(side.LordName));
            Offset<MAIL_ASSET> asset = MAIL_ASSET.CreateMAIL_ASSET(fbb, side.Food, side.Iron, side.Oil, side.Silver);
            return MAIL_USER.CreateMAIL_USER(fbb, side.Uid, LordNameOffset: name, LordLevel: side.LordLevel, CellX: side.CellX, CellY: side.CellY,
                BeforeBattlePower: side.PowerBefore, AfterBattlePower: side.PowerAfter, AssetOffset: asset, ShipOffset: shipVector);
        }

        /// <summary>
        /// The fleet (ship group) met its battle with manual battle set (the sea field's arrival
        /// calls this): the player has ConstInfo's ManualBattleWaitTime seconds to choose.
        /// </summary>
        public void WaitManualBattle(GameUser user, long shipGroupID)
        {
            long end = Now() + ConstValue("ManualBattleWaitTime");
            lock (user.ManualBattles)
            {
                user.ManualBattles[shipGroupID] = GameUser.ManualBattle.Waiting;
                user.ManualBattleWaitEnds[shipGroupID] = end;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_MANUAL_BATTLE_WAIT_NFY.CreateGS_MANUAL_BATTLE_WAIT_NFY(fbb, shipGroupID, Now(), end).Value);
            Send(user, ePACKET_ID.GS_MANUAL_BATTLE_WAIT_NFY, fbb);
        }

        /// <summary>The player gave up commanding the battle: the fleet fights it on its own (1: no battle waits).</summary>
        void GS_MANUAL_BATTLE_CANCEL_REQ(GameUser user, ByteBuffer body)
        {
            long group = PROTOCOL.FLATBUFFERS.GS_MANUAL_BATTLE_CANCEL_REQ.GetRootAsGS_MANUAL_BATTLE_CANCEL_REQ(body).ShipGroupID;
            int result = 1;
            lock (user.ManualBattles)
            {
                GameUser.ManualBattle state;
                if (user.ManualBattles.TryGetValue(group, out state) && state == GameUser.ManualBattle.Waiting)
                {
                    user.ManualBattles[group] = GameUser.ManualBattle.Cancelled;
                    result = 0;
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_MANUAL_BATTLE_CANCEL_ACK.CreateGS_MANUAL_BATTLE_CANCEL_ACK(fbb, result).Value);
            Send(user, ePACKET_ID.GS_MANUAL_BATTLE_CANCEL_ACK, fbb);
        }

        /// <summary>
        /// The player takes the command of a waiting battle before its wait ends (1: no battle waits,
        /// or its wait is over; a guess, the client only tells 0 from the rest).
        /// </summary>
        void GS_MANUAL_BATTLE_START_REQ(GameUser user, ByteBuffer body)
        {
            long group = PROTOCOL.FLATBUFFERS.GS_MANUAL_BATTLE_START_REQ.GetRootAsGS_MANUAL_BATTLE_START_REQ(body).ShipGroupID;
            int result = 1;
            lock (user.ManualBattles)
            {
                GameUser.ManualBattle state;
                long end;
                if (user.ManualBattles.TryGetValue(group, out state) && state == GameUser.ManualBattle.Waiting
                    && user.ManualBattleWaitEnds.TryGetValue(group, out end) && Now() <= end)
                {
                    user.ManualBattles[group] = GameUser.ManualBattle.Started;
                    result = 0;
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_MANUAL_BATTLE_START_ACK.CreateGS_MANUAL_BATTLE_START_ACK(fbb, result).Value);
            Send(user, ePACKET_ID.GS_MANUAL_BATTLE_START_ACK, fbb);
        }

        /// <summary>The report's replay button was pressed: a watch counted (the replay quest's).</summary>
        void GS_BATTLE_REPLAY_WATCH_REQ(GameUser user, ByteBuffer body)
        {
            System.Threading.Interlocked.Increment(ref user.ReplaysWatched);
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_BATTLE_REPLAY_WATCH_ACK.CreateGS_BATTLE_REPLAY_WATCH_ACK(fbb, 0).Value);
            Send(user, ePACKET_ID.GS_BATTLE_REPLAY_WATCH_ACK, fbb);
        }
    }
}
