/*
 * Records a battle phase turn by turn as snapshots of both sides. AddTurn wraps each BattleUser in
 * a User, which wraps every ship, squadron, aircraft, unit and missile and reads their durability,
 * counts and other state at that moment. The combat objects stay referenced, so calling
 * PerTurn.Update after the turn is fought reads their state again and takes their Damage. Each
 * turn therefore holds its state at creation and, once updated, its state after the fight. Turns
 * are kept in order and numbered by their index in turns.
 */
using System.Collections.Generic;
using System.Linq;

public static partial class BattleManager
{
    public enum ePhaseWin
    {
        ATTACKER_DEF,
        AttackerWin,
        DefenderWin,
    }

    /// <summary>
    /// What one phase of a battle did, turn by turn, as the replay scenes and the manual battle
    /// play it back. Each turn keeps a snapshot of both sides: their ships, aircraft and troops,
    /// the damage each took and what is left of them.
    /// </summary>
    public class Result
    {
        public readonly int phase;
        public readonly bool isCarrierBattle;
        /// <summary>
        /// Starts as ATTACKER_DEF; neither the constructor nor AddTurn sets it, so it stays that
        /// way unless something outside assigns it.
        /// </summary>
        public ePhaseWin Phase1Win = ePhaseWin.ATTACKER_DEF;
        /// <summary>
        /// Filled only by AddTurn, so turns[i].turn is always i; GetTurnData relies on this.
        /// </summary>
        public List<PerTurn> turns = new List<PerTurn>();

        public Result(int phase, bool isCarrierBattle = false)
        {
            this.phase = phase;
            this.isCarrierBattle = isCarrierBattle;
        }

        /// <summary>The turn at that index, or null past the last.</summary>
        public PerTurn GetTurnData(int turn)
        {
            if (turn < 0 || turn >= turns.Count)
                return null;
            return turns[turn];
        }

        /// <summary>Starts the next turn with a snapshot of both sides.</summary>
        public PerTurn AddTurn(BattleUser attacker, BattleUser defender)
        {
            PerTurn turn = new PerTurn(attacker, defender);
            // Numbered by the count before the add, so the first turn is 0 and its number matches
            // its index in turns.
            turn.turn = turns.Count;
            // Copied from the Result so a PerTurn taken on its own still knows its phase.
            turn.phase = phase;
            turns.Add(turn);
            return turn;
        }

        public class PerTurn
        {
            public int turn;
            public int phase;
            /// <summary>Nobody could act this turn.</summary>
            public bool isSkiped;
            /// <summary>The acting ship used a skill this turn.</summary>
            public bool isSkillTurn;
            public User attacker;
            public User defender;

            public PerTurn(BattleUser attacker, BattleUser defender)
            {
                this.attacker = new User(attacker);
                this.defender = new User(defender);
            }

            /// <summary>The side of the user uid (the defender's when the uid attacks on neither side).</summary>
            public User GetAlly(long uid)
            {
                return attacker.user.m_uid == uid ? attacker : defender;
            }

            public User GetEnemy(long uid)
            {
                // If the uid is on neither side, this gives the attacker and GetAlly gives the
                // defender, so the two never return the same side.
                return attacker.user.m_uid == uid ? defender : attacker;
            }

            /// <summary>Takes the damage and what is left of every object after the turn was fought.</summary>
            public void Update()
            {
                // Both sides have to be updated; a PerTurn whose Update is never called keeps the
                // snapshot from AddTurn and no damage.
                attacker.Update();
                defender.Update();
            }
        }

        public class User
        {
            public BattleUser user;
            public List<Ship> ships;
            public List<Aircraft> aircrafts;
            public List<Squadron> squadrons;
            public List<Unit> units;
            /// <summary>The troops left of each class.</summary>
            public int armored;
            public int tank;
            public int artillery;
            public List<Missile> missiles;

            public User(BattleUser user)
            {
                this.user = user;
                ships = user.m_ListShips.Select(p => new Ship(p)).ToList();
                // Squadrons have to be built before aircrafts, which is flattened from their
                // lists.
                squadrons = user.m_ListSquadron.Select(p => new Squadron(p)).ToList();
                // Holds the same Aircraft objects as squadrons, so updating this list also
                // refreshes the aircraft seen through squadrons.
                aircrafts = squadrons.SelectMany(p => p.aircrafts).ToList();
                units = user.m_ListUnits.Select(p => new Unit(p)).ToList();
                // Class totals come from the BattleUser's class lists, not from units. For
                // example, armored counts of 30 and 20 give armored = 50.
                CountUnits();
                missiles = user.m_ListMissile.Select(p => new Missile(p)).ToList();
            }

            public void Update()
            {
                ships.ForEach(p => p.Update());
                aircrafts.ForEach(p => p.Update());
                units.ForEach(p => p.Update());
                // Recounted because the counts can change during the turn.
                CountUnits();
                missiles.ForEach(p => p.Update());
            }

            private void CountUnits()
            {
                armored = user.m_ArmoredList.Sum(p => p.m_i32Count);
                tank = user.m_TankList.Sum(p => p.m_i32Count);
                artillery = user.m_ArtilleryList.Sum(p => p.m_i32Count);
            }
        }

        public class Ship
        {
            public CombatShip combatShip;
            public Damage damage = new Damage();
            /// <summary>
            /// Set only by the constructor; Update leaves it alone. If it is 100 and Update later
            /// reads 60, the ship lost 40 durability this turn.
            /// </summary>
            public int startTurnDurability;
            public int durability;
            public int capGunpowder;
            /// <summary>
            /// Read from the combat ship both at creation and by Update.
            /// </summary>
            public int skillGauge;
            public CombatCrowdControlDefence crowdControlDefence;
            public CombatActiveBuff activeBuff;

            public Ship(CombatShip ship)
            {
                combatShip = ship;
                startTurnDurability = durability = ship.GetCurDurability();
                capGunpowder = ship.GetCurCapGunpowder();
                skillGauge = ship.GetCurSkillGauge();
                crowdControlDefence = ship.GetCCDefence();
                activeBuff = ship.GetActiveBuff();
            }

            public bool IsAlive()
            {
                // Zero or negative durability counts as destroyed.
                return durability > 0;
            }

            /// <summary>
            /// Takes the ship's state now. isClear drops the hits recorded so far instead of
            /// copying the ship's pending ones (they have been played).
            /// </summary>
            public void Update(bool isClear = false)
            {
                // Clearing leaves damage empty, while durability and the other fields below are
                // still read from the ship.
                if (isClear)
                    damage.Clear();
                else
                    damage.Copy(combatShip.m_Damage);
                durability = combatShip.GetCurDurability();
                capGunpowder = combatShip.GetCurCapGunpowder();
                skillGauge = combatShip.GetCurSkillGauge();
                crowdControlDefence = combatShip.GetCCDefence();
                activeBuff = combatShip.GetActiveBuff();
            }
        }

        public class Aircraft
        {
            /// <summary>
            /// The live combat aircraft, kept so Update can read its state again.
            /// </summary>
            public CombatAircraft aircraft;
            public Damage damage = new Damage();
            public int durability;

            public Aircraft(CombatAircraft aircraft)
            {
                this.aircraft = aircraft;
                // Read again by Update. The squadron's wrapper does not refresh this, so
                // User.Update reaches these aircraft only through its flattened aircrafts list.
                durability = aircraft.GetCurDurability();
            }

            public bool IsAlive()
            {
                return durability > 0;
            }

            public void Update()
            {
                damage.Copy(aircraft.m_Damage);
                durability = aircraft.GetCurDurability();
            }
        }

        public class Squadron
        {
            public CombatSquadron squadron;
            public List<Aircraft> aircrafts;

            public Squadron(CombatSquadron squadron)
            {
                this.squadron = squadron;
                // Aircraft wrappers are made once here. Aircraft added to the combat squadron
                // later never appear in the snapshot.
                aircrafts = squadron.m_ListAircrafts.Select(p => new Aircraft(p)).ToList();
            }
        }

        public class Unit
        {
            public CombatUnit unit;
            public Damage damage = new Damage();
            public int count;

            public Unit(CombatUnit unit)
            {
                this.unit = unit;
                // Troop count at creation. Update replaces it with the count after the turn; it is
                // also the figure the class totals sum.
                count = unit.m_i32Count;
            }

            public void Update()
            {
                damage.Copy(unit.m_Damage);
                count = unit.m_i32Count;
            }
        }

        public class Missile
        {
            public CombatMissile missile;
            public Damage damage = new Damage();
            public int count;

            public Missile(CombatMissile missile)
            {
                this.missile = missile;
                // Same pattern as Unit: the count at creation, replaced by Update after the turn.
                count = missile.m_i32Count;
            }

            public void Update()
            {
                damage.Copy(missile.m_Damage);
                count = missile.m_i32Count;
            }
        }
    }
}
