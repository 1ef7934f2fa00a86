// Stand-in for the game server's battles: the fight at a lord's isle that a fleet or an air
// strike sent there meets (GameServer.FieldAttacks calls FightAtIsle), settled by one plain rule (see
// FightAtIsle), its losses applied to both lords and told to their games, and its report mail to both
// (the title as JsonBattleTitle, the report as a GS_MAIL_BATTLE_REPORT table in the mail's param);
// the replay watch that the report's replay button tells (the watch counts for the replay quest), and
// the manual battle's choice: a fleet that meets its battle with manual battle set waits for the
// player's choice until its wait ends; taking the command starts the battle, giving it up leaves the
// battle to the fleet.
using System;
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
            /// <summary>The strength left after the battle and the strength lost (the report's BeforeBattlePower and AfterBattlePower, as the client reads them).</summary>
            public int PowerBefore;
            public int PowerAfter;
            /// <summary>Each ship: its kind, durability before and after the battle, and its most.</summary>
            public readonly List<int[]> Ships = new List<int[]>();
            /// <summary>Each squadron: its aircraft's kind and level, their count before and after the battle, and an aircraft's most durability.</summary>
            public readonly List<int[]> Squadrons = new List<int[]>();
            /// <summary>Each kind of soldiers: its kind, count before, dead.</summary>
            public readonly List<int[]> Units = new List<int[]>();
            public int DeadSoldiers;
            public int InjuredSoldiers;
            public int SurvivedSoldiers;
            /// <summary>The resources the side took (the attacker) or lost.</summary>
            public long Food, Iron, Oil, Silver;

            public int DeadShips { get { return Ships.Count(s => s[2] <= 0); } }
        }

        /// <summary>
        /// The report of a battle at a lord's isle, put in the mail box of each side's lord (BATTLE_RESOURCE,
        /// the mail type whose rows open Mail_BattleReportDlg): one report, each lord's title from his side
        /// (the attacker's battle ATTACK_TO_CASTLE_BY_TROOP or, for an air strike, CASTLE_STRIKE_ATTACK; the
        /// defender's DEFENCE_TO_CASTLE_TROOP or CASTLE_STRIKE_DEFENCE), won or lost, naming the other lord,
        /// with the result of each phase (1 won, 2 lost, 0 not fought, from the attacker's side). Returns the
        /// attacker's mail.
        /// </summary>
        public GameUser.Mail DeliverBattleReport(GameUser attackerLord, GameUser defenderLord, BattleSide attacker, BattleSide defender, bool attackerWon, bool strike,
            sbyte[] phases)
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
                phases[0], phases[1], phases[2], attKill, defKill, BATTLE_REPORT_VERSION);
            Offset<GS_MAIL_BATTLE_REPORT> report = GS_MAIL_BATTLE_REPORT.CreateGS_MAIL_BATTLE_REPORT(fbb, head,
                GS_MAIL_BATTLE_REPORT.CreateAttackersVector(fbb, new[] { att }), GS_MAIL_BATTLE_REPORT.CreateDefendersVector(fbb, new[] { def }));
            fbb.Finish(report.Value);
            byte[] param = fbb.SizedByteArray();

            GameUser.Mail attackerMail = null;
            foreach (bool toAttacker in new[] { true, false })
            {
                BattleSide other = toAttacker ? defender : attacker;
                GameDefine.eBATTLE_TYPE type = toAttacker ? (strike ? GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_ATTACK : GameDefine.eBATTLE_TYPE.ATTACK_TO_CASTLE_BY_TROOP)
                    : (strike ? GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_DEFENCE : GameDefine.eBATTLE_TYPE.DEFENCE_TO_CASTLE_TROOP);
                GameUser.Mail mail = DeliverMail(toAttacker ? attackerLord : defenderLord, new GameUser.Mail
                {
                    MailType = (short)GameDefine.eMAIL_TYPE.BATTLE_RESOURCE,
                    Category = (byte)GameDefine.eMAIL_CATEGORY.BATTLE,
                    Title = JsonConvert.SerializeObject(new
                    {
                        BattleID = battleID, BattleType = (int)type, IsWin = attackerWon == toAttacker,
                        Phase1Win = (int)phases[0], Phase2Win = (int)phases[1], Phase3Win = (int)phases[2],
                        GuildName = string.Empty, LordName = other.LordName, LordLevel = (int)other.LordLevel,
                        CastleLevel = (int)(toAttacker ? defenderLord : attackerLord).CastleLevel,
                    }),
                    ParamBytes = param,
                    LordName = other.LordName,
                });
                attackerMail = attackerMail ?? mail;
            }
            return attackerMail;
        }

        static Offset<MAIL_USER> ReportUser(FlatBufferBuilder fbb, BattleSide side)
        {
            Offset<MAIL_SHIP>[] ships = side.Ships.Select((s, i) => MAIL_SHIP.CreateMAIL_SHIP(fbb,
                MAIL_SHIP_BASE.CreateMAIL_SHIP_BASE(fbb, side.Uid * 100 + i + 1, (byte)s[0], s[1], s[2], s[3]))).ToArray();
            VectorOffset shipVector = MAIL_USER.CreateShipVector(fbb, ships);
            Offset<MAIL_SQUADRON>[] squadrons = side.Squadrons.Select((q, i) => MAIL_SQUADRON.CreateMAIL_SQUADRON(fbb, i + 1, AircraftOffset: MAIL_SQUADRON.CreateAircraftVector(fbb,
                Enumerable.Range(0, q[2]).Select(a => MAIL_AIRCRAFT.CreateMAIL_AIRCRAFT(fbb, (i + 1) * 100 + a, (byte)q[0], (short)q[1], q[4], a < q[3] ? q[4] : 0, q[4])).ToArray()))).ToArray();
            VectorOffset squadronVector = MAIL_USER.CreateSquadronVector(fbb, squadrons);
            VectorOffset unitVector = MAIL_USER.CreateUnitsVector(fbb, side.Units.Select(u => MAIL_UNIT.CreateMAIL_UNIT(fbb, (byte)u[0], u[1], u[1] - u[2], 0, u[2])).ToArray());
            VectorOffset name = MAIL_USER.CreateLordNameVector(fbb, TKString.StringBytes(side.LordName));
            Offset<MAIL_ASSET> asset = MAIL_ASSET.CreateMAIL_ASSET(fbb, side.Food, side.Iron, side.Oil, side.Silver);
            return MAIL_USER.CreateMAIL_USER(fbb, side.Uid, LordNameOffset: name, LordLevel: side.LordLevel, CellX: side.CellX, CellY: side.CellY,
                BeforeBattlePower: side.PowerBefore, AfterBattlePower: side.PowerAfter, AssetOffset: asset, ShipOffset: shipVector, SquadronOffset: squadronVector, UnitsOffset: unitVector);
        }

        static readonly object s_battleLock = new object();

        /// <summary>
        /// The fight at a lord's isle that a fleet meets on arrival (the isle's Attack: ships and squadrons;
        /// its Air strike: squadrons alone). The game server's battle is not rebuilt; one plain rule settles
        /// it: each side's strength is the durability it brings: its ships' durability, its aircraft's (each
        /// its AircraftInfo row's SpecDurability, at the squadron's HPRate over ConstInfo's SquadronHpMaxRate)
        /// and its soldiers' (each its ArmyInfo row's SpecDurability; the isle's, as a fleet carries none). The
        /// isle defends with its ships in port (not in the bunker, not out in a fleet), its squadrons at home
        /// and its soldiers. The attacker wins when his strength is the greater. Each side loses the share of
        /// what it brought that the other's strength is of both: its ships that share of their durability,
        /// taken ship by ship in their order (a ship at 0 is sunk), each squadron that share of its aircraft,
        /// each kind of soldiers that share dead (rounded half up). A winning attacker takes from the isle what
        /// his ships afloat carry (their ShipInfo SpecMaxloadge), a quarter of it of each resource, no more than
        /// the isle holds; his fleet brings it home (the loot returned: food, iron, oil, silver). Both lords'
        /// games hear of their losses and of the outcome, and both get the report.
        /// </summary>
        public long[] FightAtIsle(GameUser attackerLord, GameUser defenderLord, long groupIdx, long[] shipIDs, long[] squadronIDs)
        {
            BattleSide att = new BattleSide { Uid = attackerLord.Uid, LordName = attackerLord.NickName, LordLevel = attackerLord.Level, CellX = attackerLord.CellX, CellY = attackerLord.CellY };
            BattleSide def = new BattleSide { Uid = defenderLord.Uid, LordName = defenderLord.NickName, LordLevel = defenderLord.Level, CellX = defenderLord.CellX, CellY = defenderLord.CellY };
            GameUser.Ship[] attShips, defShips;
            GameUser.Squadron[] attSquadrons, defSquadrons;
            KeyValuePair<int, int>[] soldiers, none = new KeyValuePair<int, int>[0];
            long[] loot = new long[4];
            bool won;
            lock (s_battleLock)
            lock (attackerLord)
            lock (defenderLord)
            {
                int cave = ConstValue("CaveShipPositionindex");
                attShips = shipIDs.Select(id => attackerLord.Ships.Find(s => s.ShipID == id)).Where(s => s != null).ToArray();
                attSquadrons = squadronIDs.Select(id => attackerLord.Squadrons.Find(q => q.SquadronID == id)).Where(q => q != null).ToArray();
                defShips = defenderLord.Ships.Where(s => s.PositionIndex != cave && s.Durability > 0 && !defenderLord.Fleets.Exists(f => f.ShipIDs.Contains(s.ShipID))).ToArray();
                defSquadrons = defenderLord.Squadrons.Where(q => q.AircraftCount > 0 && !defenderLord.Fleets.Exists(f => f.SquadronIDs.Contains(q.SquadronID))).ToArray();
                soldiers = defenderLord.Units.Where(u => u.Value > 0).ToArray();
                long a = Strength(attShips, attSquadrons, none), d = Strength(defShips, defSquadrons, soldiers);
                won = a > d;
                att.PowerAfter = (int)Suffer(att, attShips, attSquadrons, none, attackerLord, a + d == 0 ? 0 : (double)d / (a + d));
                def.PowerAfter = (int)Suffer(def, defShips, defSquadrons, soldiers, defenderLord, a + d == 0 ? 0 : (double)a / (a + d));
                att.PowerBefore = (int)a - att.PowerAfter;
                def.PowerBefore = (int)d - def.PowerAfter;
                if (won)
                {
                    long quarter = attShips.Where(s => s.Durability > 0).Sum(s => (long?)Tables.Find("ShipInfo", "ShipInfos", "Kind", s.Kind)?["SpecMaxloadge"] ?? 0) / 4;
                    att.Food = def.Food = loot[0] = Math.Min(quarter, defenderLord.Food);
                    att.Iron = def.Iron = loot[1] = Math.Min(quarter, defenderLord.Iron);
                    att.Oil = def.Oil = loot[2] = Math.Min(quarter, defenderLord.Oil);
                    att.Silver = def.Silver = loot[3] = Math.Min(quarter, defenderLord.Silver);
                    defenderLord.Food -= loot[0];
                    defenderLord.Iron -= loot[1];
                    defenderLord.Oil -= loot[2];
                    defenderLord.Silver -= loot[3];
                }
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            VectorOffset ships = GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.CreateShipVector(fbb, attShips.Select(s => SHIP.CreateSHIP(fbb, s.ShipID, s.Kind, s.Durability, groupIdx, ShipPositionIndex: s.PositionIndex)).ToArray());
            VectorOffset squadrons = GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.CreateSquadronVector(fbb, attSquadrons.Select(q => SquadronData(fbb, q)).ToArray());
            fbb.Finish(GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.CreateGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(fbb, AttackerWin: won ? 1 : 0, ShipOffset: ships, SquadronOffset: squadrons, IsAttacker: 1).Value);
            Send(attackerLord, ePACKET_ID.GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK, fbb);

            fbb = new FlatBufferBuilder(256);
            Offset<ASSET> asset = ASSET.CreateASSET(fbb, defenderLord.Food, defenderLord.Iron, defenderLord.Oil, defenderLord.Silver, defenderLord.Gold);
            ships = GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.CreateShipVector(fbb, defShips.Select(s => SHIP.CreateSHIP(fbb, s.ShipID, s.Kind, s.Durability, ShipPositionIndex: s.PositionIndex)).ToArray());
            VectorOffset units = GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.CreateUnitVector(fbb, soldiers.Select(u => UNIT.CreateUNIT(fbb, u.Key, defenderLord.Units[u.Key])).ToArray());
            squadrons = GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.CreateSquadronVector(fbb, defSquadrons.Select(q => SquadronData(fbb, q)).ToArray());
            fbb.Finish(GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.CreateGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(fbb, asset, ships, units, SquadronOffset: squadrons).Value);
            Send(defenderLord, ePACKET_ID.GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY, fbb);
            lock (defenderLord)
                Send(defenderLord, ePACKET_ID.GS_SHIP_GET_NFY, ShipList(defenderLord));

            foreach (GameUser lord in new[] { attackerLord, defenderLord })
            {
                fbb = new FlatBufferBuilder(32);
                fbb.Finish(GS_FIELD_BATTLE_RESULT_NFY.CreateGS_FIELD_BATTLE_RESULT_NFY(fbb, (sbyte)(won == (lord == attackerLord) ? 1 : 0)).Value);
                Send(lord, ePACKET_ID.GS_FIELD_BATTLE_RESULT_NFY, fbb);
            }

            sbyte result = (sbyte)(won ? 1 : 2);
            DeliverBattleReport(attackerLord, defenderLord, att, def, won, attShips.Length == 0,
                new sbyte[] { attSquadrons.Length > 0 ? result : (sbyte)0, attShips.Length > 0 ? result : (sbyte)0, 0 });
            return loot;
        }

        /// <summary>The durability the side brings (FightAtIsle's rule).</summary>
        static long Strength(IEnumerable<GameUser.Ship> ships, IEnumerable<GameUser.Squadron> squadrons, IEnumerable<KeyValuePair<int, int>> soldiers)
        {
            long hpMax = Math.Max(1, ConstValue("SquadronHpMaxRate"));
            return ships.Sum(s => (long)s.Durability)
                + squadrons.Sum(q => q.AircraftCount * ((long?)AircraftRow(q.AircraftKind, q.Level)?["SpecDurability"] ?? 0) * q.HPRate / hpMax)
                + soldiers.Sum(u => u.Value * ((long?)Tables.Find("ArmyInfo", "ArmyInfos", "Kind", u.Key)?["SpecDurability"] ?? 0));
        }

        /// <summary>The side loses the share of what it brought (FightAtIsle's rule), as its report tells it; returns the strength it lost.</summary>
        static long Suffer(BattleSide side, GameUser.Ship[] ships, GameUser.Squadron[] squadrons, KeyValuePair<int, int>[] soldiers, GameUser lord, double share)
        {
            long before = Strength(ships, squadrons, soldiers);
            long lost = (long)Math.Round(ships.Sum(s => (long)s.Durability) * share, MidpointRounding.AwayFromZero);
            foreach (GameUser.Ship ship in ships)
            {
                int was = ship.Durability, take = (int)Math.Min(was, lost);
                lost -= take;
                ship.Durability -= take;
                side.Ships.Add(new[] { ship.Kind, was, ship.Durability, (int?)Tables.Find("ShipInfo", "ShipInfos", "Kind", ship.Kind)?["SpecDurability"] ?? was });
            }
            foreach (GameUser.Squadron squadron in squadrons)
            {
                int was = squadron.AircraftCount;
                squadron.AircraftCount -= (int)Math.Round(was * share, MidpointRounding.AwayFromZero);
                side.Squadrons.Add(new[] { squadron.AircraftKind, squadron.Level, was, squadron.AircraftCount, (int?)AircraftRow(squadron.AircraftKind, squadron.Level)?["SpecDurability"] ?? 0 });
            }
            foreach (KeyValuePair<int, int> unit in soldiers)
            {
                int dead = (int)Math.Round(unit.Value * share, MidpointRounding.AwayFromZero);
                lord.Units[unit.Key] = unit.Value - dead;
                side.Units.Add(new[] { unit.Key, unit.Value, dead });
                side.DeadSoldiers += dead;
                side.SurvivedSoldiers += unit.Value - dead;
            }
            return before - Strength(ships, squadrons, soldiers.Select(u => new KeyValuePair<int, int>(u.Key, lord.Units[u.Key])));
        }

        /// <summary>
        /// The fleet home from a fight brings its loot (FightAtIsle's) into the lord's stores; his top bar shows them,
        /// and his port its ships as the fight left them (the ship list, as at the login).
        /// </summary>
        public static void LootHome(GameUser user, long[] loot)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(64), ships;
            lock (user)
            {
                user.Food += loot[0];
                user.Iron += loot[1];
                user.Oil += loot[2];
                user.Silver += loot[3];
                fbb.Finish(GS_ASSET_UPDATE_NFY.CreateGS_ASSET_UPDATE_NFY(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold).Value);
                ships = ShipList(user);
            }
            Send(user, ePACKET_ID.GS_ASSET_UPDATE_NFY, fbb);
            Send(user, ePACKET_ID.GS_SHIP_GET_NFY, ships);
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
