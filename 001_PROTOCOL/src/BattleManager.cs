/*
 * Holds the battle numbers and formulas that a replayed report and a battle fought on the client
 * must agree on. Before any damage is computed, SetConst (with a report) or CompleteConst (without
 * one) fills the static LOCAL_CONST_ fields, and every later call reads them; until then the field
 * defaults apply. Compute turns power and armor into damage for the plain, ship and aircraft
 * wrappers. PickAttackShip chooses the next ship by preemptive gauge and draws from the shared
 * WellRandom stream only to break ties. The log writers format ships and random states into a text
 * file that is appended to only while a battle test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DEFINE;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

using WellRandom = Framework.WellRandom.Random;

/// <summary>
/// The battle rules shared by the replays and the manual battle: the constants a report brings,
/// the damage formulas, the battle log, and the per-turn results that the replay scenes play.
/// </summary>
public static partial class BattleManager
{
    //==================================================
    //  Constants (sent with each report, or read from the const table)
    //==================================================
    /// <summary>The turns before the ship fight: the attacker's and then the defender's air strike.</summary>
    public const int PREEMPTIVE_BATTLE_TURN = 2;

    /// <summary>
    /// These are the defaults until SetConst or CompleteConst runs: there is no pure part and armor
    /// counts at full weight (10000 in 1/10000), so damage is power minus armor.
    /// </summary>
    public static int LOCAL_CONST_PURE_DAMAGE_RATIO = 0;
    public static int LOCAL_CONST_DEFENSE_VALUE_RATIO = 10000;
    public static int LOCAL_CONST_NEED_GUNPOWDER_COUNT = 1;
    public static int LOCAL_CONST_FOCUS_TO_DESTROYER_RATIO = 1;
    public static int LOCAL_CONST_FOCUS_TO_FRIGATE_RATIO = 1;
    public static int LOCAL_CONST_FOCUS_TO_SUBMARINE_RATIO = 1;
    public static int LOCAL_CONST_FOCUS_TO_AIRCRAFT_RATIO = 1;
    /// <summary>
    /// The list constants hold one entry per element read from the report, or exactly three from
    /// the const table. They are replaced on each load, not appended to.
    /// </summary>
    public static List<int> LOCAL_CONST_FOCUS_DESTROYER_TO_SHIP_RATIO = new List<int>();
    public static List<int> LOCAL_CONST_FOCUS_FRIGATE_TO_SHIP_RATIO = new List<int>();
    public static List<int> LOCAL_CONST_FOCUS_SUBMARINE_TO_SHIP_RATIO = new List<int>();
    public static List<int> LOCAL_CONST_DAMAGE_DESTROYER_TO_SHIP_RATIO = new List<int>();
    public static List<int> LOCAL_CONST_DAMAGE_FRIGATE_TO_SHIP_RATIO = new List<int>();
    public static List<int> LOCAL_CONST_DAMAGE_SUBMARINE_TO_SHIP_RATIO = new List<int>();
    public static int LOCAL_CONST_PREEMPTIVE_BATTLE_TURN_REPEAT_COUNT = 1;
    public static int LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_MAX = 0;
    public static int LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_RATIO = 0;
    public static int LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_MAX = 0;
    public static int LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_RATIO = 0;
    public static int LOCAL_CONST_CROWD_CONTROL_MAX_ADDITIONAL_POWER_RATE = 0;

    /// <summary>Takes the constants the server fought the battle with, so the replay computes the same.</summary>
    public static void SetConst(GS_MAIL_BATTLE_REPORT report)
    {
        MAIL_BATTLE_CONST c = report.ConstValue;
        // A report without constants falls back to the local table, so the replay then uses
        // whatever table this client has loaded.
        if (c is null)
        {
            CompleteConst();
            return;
        }

        LOCAL_CONST_PURE_DAMAGE_RATIO = c.CONSTPUREDAMAGERATIO;
        LOCAL_CONST_DEFENSE_VALUE_RATIO = c.CONSTDEFENSEVALUERATIO;
        LOCAL_CONST_NEED_GUNPOWDER_COUNT = c.CONSTNEEDGUNPOWDERCOUNT;
        LOCAL_CONST_FOCUS_TO_DESTROYER_RATIO = c.CONSTFOCUSTODESTROYERRATIO;
        LOCAL_CONST_FOCUS_TO_FRIGATE_RATIO = c.CONSTFOCUSTOFRIGATERATIO;
        LOCAL_CONST_FOCUS_TO_SUBMARINE_RATIO = c.CONSTFOCUSTOSUBMARINERATIO;
        LOCAL_CONST_FOCUS_TO_AIRCRAFT_RATIO = c.CONSTFOCUSTOAIRCRAFTRATIO;
        LOCAL_CONST_FOCUS_DESTROYER_TO_SHIP_RATIO = ReadList(c.CONSTFOCUSDESTROYERTOSHIPRATIOLength, c.GetCONSTFOCUSDESTROYERTOSHIPRATIO);
        LOCAL_CONST_FOCUS_FRIGATE_TO_SHIP_RATIO = ReadList(c.CONSTFOCUSFRIGATETOSHIPRATIOLength, c.GetCONSTFOCUSFRIGATETOSHIPRATIO);
        LOCAL_CONST_FOCUS_SUBMARINE_TO_SHIP_RATIO = ReadList(c.CONSTFOCUSSUBMARINETOSHIPRATIOLength, c.GetCONSTFOCUSSUBMARINETOSHIPRATIO);
        LOCAL_CONST_DAMAGE_DESTROYER_TO_SHIP_RATIO = ReadList(c.CONSTDAMAGEDESTROYERTOSHIPRATIOLength, c.GetCONSTDAMAGEDESTROYERTOSHIPRATIO);
        LOCAL_CONST_DAMAGE_FRIGATE_TO_SHIP_RATIO = ReadList(c.CONSTDAMAGEFRIGATETOSHIPRATIOLength, c.GetCONSTDAMAGEFRIGATETOSHIPRATIO);
        LOCAL_CONST_DAMAGE_SUBMARINE_TO_SHIP_RATIO = ReadList(c.CONSTDAMAGESUBMARINETOSHIPRATIOLength, c.GetCONSTDAMAGESUBMARINETOSHIPRATIO);
        LOCAL_CONST_PREEMPTIVE_BATTLE_TURN_REPEAT_COUNT = c.CONSTPREEMPTIVEBATTLETURNREPEATCOUNT;
        LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_MAX = c.CONSTSHIPDAMAGEDSKILLGAUGEMAX;
        LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_RATIO = c.CONSTSHIPDAMAGEDSKILLGAUGERATIO;
        LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_MAX = c.CONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX;
        LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_RATIO = c.CONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO;
        LOCAL_CONST_CROWD_CONTROL_MAX_ADDITIONAL_POWER_RATE = c.CONSTCROWDCONTROLMAXADDITIONALPOWERRATE;
    }

    /// <summary>Takes the constants from the loaded const table (a battle fought here, with no report).</summary>
    public static void CompleteConst()
    {
        LOCAL_CONST_PURE_DAMAGE_RATIO = (int)Datas.ConstInfo.PureDamageRatio;
        LOCAL_CONST_DEFENSE_VALUE_RATIO = (int)Datas.ConstInfo.DefenseValueRatio;
        LOCAL_CONST_NEED_GUNPOWDER_COUNT = Datas.ConstInfo.NeedGunpowderCount;
        LOCAL_CONST_FOCUS_TO_DESTROYER_RATIO = Datas.ConstInfo.FocusToDestroyerRatio;
        LOCAL_CONST_FOCUS_TO_FRIGATE_RATIO = Datas.ConstInfo.FocusToFrigateRatio;
        LOCAL_CONST_FOCUS_TO_SUBMARINE_RATIO = Datas.ConstInfo.FocusToSubmarineRatio;
        LOCAL_CONST_FOCUS_TO_AIRCRAFT_RATIO = Datas.ConstInfo.FocusToAircraftRatio;
        LOCAL_CONST_FOCUS_DESTROYER_TO_SHIP_RATIO = ToList(Datas.ConstInfo.FocusDestroyerToShipRatio);
        LOCAL_CONST_FOCUS_FRIGATE_TO_SHIP_RATIO = ToList(Datas.ConstInfo.FocusFrigateToShipRatio);
        LOCAL_CONST_FOCUS_SUBMARINE_TO_SHIP_RATIO = ToList(Datas.ConstInfo.FocusSubmarineToShipRatio);
        LOCAL_CONST_DAMAGE_DESTROYER_TO_SHIP_RATIO = ToList(Datas.ConstInfo.DamageDestroyerToShipRatio);
        LOCAL_CONST_DAMAGE_FRIGATE_TO_SHIP_RATIO = ToList(Datas.ConstInfo.DamageFrigateToShipRatio);
        LOCAL_CONST_DAMAGE_SUBMARINE_TO_SHIP_RATIO = ToList(Datas.ConstInfo.DamageSubmarineToShipRatio);
        LOCAL_CONST_PREEMPTIVE_BATTLE_TURN_REPEAT_COUNT = Datas.ConstInfo.PreemptiveBattleTurnRepeatCount;
        LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_MAX = Datas.ConstInfo.ShipDamagedSkillGaugeMax;
        LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_RATIO = Datas.ConstInfo.ShipDamagedSkillGaugeRatio;
        LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_MAX = Datas.ConstInfo.ShipDefencePreemptiveGaugeMax;
        LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_RATIO = Datas.ConstInfo.ShipDefencePreemptiveGaugeRatio;
        LOCAL_CONST_CROWD_CONTROL_MAX_ADDITIONAL_POWER_RATE = Datas.ConstInfo.CrowdControlMaxAdditionalPowerRate;
    }

    /// <summary>
    /// Copies a FlatBuffers vector through its index getter. A length of 0 gives an empty list,
    /// never null.
    /// </summary>
    private static List<int> ReadList(int length, Func<int, int> get)
    {
        List<int> list = new List<int>(length);
        for (int i = 0; i < length; ++i)
            list.Add(get(i));
        return list;
    }

    /// <summary>
    /// The const table stores these ratios as a triple, so the list always has exactly three
    /// entries, in First, Second, Third order.
    /// </summary>
    private static List<int> ToList(Datas.IntTriple triple)
    {
        return new List<int> { triple.First, triple.Second, triple.Third };
    }

    //==================================================
    //  Damage
    //==================================================
    /// <summary>
    /// One hit: the pure part of the power (PURE_DAMAGE_RATIO, in 1/10000) goes through whole; the
    /// rest is cut by the armor, weighted by DEFENSE_VALUE_RATIO (in 1/10000). Never below 0.
    /// </summary>
    private static int Compute(double power, int armor)
    {
        // Zero or negative power deals no damage, even when the pure ratio is set.
        if (power <= 0)
            return 0;
        // Example with PURE_DAMAGE_RATIO 2000 and DEFENSE_VALUE_RATIO 10000. Power 100 against
        // armor 50 gives pure 20 and rest 100 - 20 - 50 = 30, so 50 damage. Against armor 90 the
        // rest is -10, which is clamped to 0, so only the pure 20 goes through.
        double pure = power * LOCAL_CONST_PURE_DAMAGE_RATIO / 10000.0;
        // Negative armor counts as 0, so it never adds to the damage.
        double rest = power - pure - Math.Max(0, armor) * (LOCAL_CONST_DEFENSE_VALUE_RATIO / 10000.0);
        // The cast truncates toward zero, so 49.9 becomes 49.
        return (int)Math.Max(0.0, pure + Math.Max(0.0, rest));
    }

    /// <summary>
    /// ComputeDamage, ComputeShipDamage and ComputeAircraftDamage share the one formula and differ
    /// only in the type of power they take.
    /// </summary>
    public static int ComputeDamage(int firePower, int def)
    {
        return Compute(firePower, def);
    }

    public static int ComputeShipDamage(double gunPower, int armor)
    {
        return Compute(gunPower, armor);
    }

    public static int ComputeAircraftDamage(double gunPower, int armor)
    {
        return Compute(gunPower, armor);
    }

    //==================================================
    //  Turn order of the ship fight
    //==================================================
    /// <summary>The ships of both sides that can still attack: each gets one preemptive turn a round.</summary>
    public static int GetPreemitiveTurnCountByAliveShip(BattleUser attacker, BattleUser defender)
    {
        // Counts only ships whose IsAttackAble is true, on both sides; with none the count is 0.
        return attacker.m_ListShips.Count(p => p.IsAttackAble()) + defender.m_ListShips.Count(p => p.IsAttackAble());
    }

    /// <summary>
    /// The ship that acts next: the one of either side with the fullest preemptive gauge; ties are
    /// drawn with WellRand. Its gauge is spent. pAttacker gets its side, pDefender the other.
    /// </summary>
    public static CombatShip PickAttackShip(BattleUser attacker, BattleUser defender, ref WellRandom WellRand, ref BattleUser pAttacker, ref BattleUser pDefender)
    {
        // Each candidate is paired with true when it belongs to attacker and false when it belongs
        // to defender; that flag later decides pAttacker and pDefender.
        List<KeyValuePair<CombatShip, bool>> best = new List<KeyValuePair<CombatShip, bool>>();
        // Starting at int.MinValue makes the first attack-able ship always take the lead, whatever
        // its gauge.
        int bestGauge = int.MinValue;
        foreach (var side in new[] { new KeyValuePair<BattleUser, bool>(attacker, true), new KeyValuePair<BattleUser, bool>(defender, false) })
        {
            foreach (CombatShip ship in side.Key.m_ListShips)
            {
                if (!ship.IsAttackAble())
                    continue;
                int gauge = ship.GetCurPreemptiveGauge();
                // A strictly fuller gauge drops every earlier tie, and an equal one is added.
                // Example: gauges 30, 50, 50 leave the two 50s as candidates, with the attacker's
                // ships listed before the defender's.
                if (gauge > bestGauge)
                {
                    bestGauge = gauge;
                    best.Clear();
                }
                if (gauge == bestGauge)
                    best.Add(new KeyValuePair<CombatShip, bool>(ship, side.Value));
            }
        }

        // With no attack-able ship on either side, null is returned, no gauge is touched, and
        // pAttacker and pDefender keep what the caller passed in.
        if (best.Count == 0)
            return null;

        // A random number is drawn only on ties, so the WellRand stream advances only then. A
        // change in when it is drawn shifts every later draw of the battle.
        var pick = best.Count == 1 ? best[0] : best[WellRand.Range(0, best.Count - 1)];
        pAttacker = pick.Value ? attacker : defender;
        pDefender = pick.Value ? defender : attacker;
        // Only the chosen ship's gauge is spent; tied ships that lost the draw keep theirs.
        pick.Key.InitPreemptiveGauge();
        return pick.Key;
    }

    //==================================================
    //  Battle log (kept while a battle test runs)
    //==================================================
    private static string BattleLogPath
    {
        // The log sits in the app's persistent data folder and is appended to across runs; nothing
        // here clears it.
        get { return Path.Combine(Application.persistentDataPath, "BattleLog.txt"); }
    }

    /// <summary>Appends what write writes to the battle log; only battle tests keep one.</summary>
    public static void WriteBattleLog(Action<TextWriter> write)
    {
        // Outside a manual or replay battle test the write delegate is never called, so any text
        // built inside it costs nothing in normal play.
        if (!ManualBattleManager.isBattleTest && !ReplayBattle.isBattleTestFile)
            return;
        // Each call opens the file in append mode and closes it when write returns, so lines from
        // earlier calls are kept even if a later one throws.
        using (StreamWriter writer = new StreamWriter(BattleLogPath, true))
        {
            write(writer);
        }
    }

    private static string ShipLine(CombatShip ship)
    {
        // This single line format is shared by every ship list the log writes.
        return string.Format("uid={0} kind={1} hp={2}/{3} gunpowder={4} skill={5} preemptive={6}", ship.GetUID(), ship.GetKind(), ship.GetCurDurability(), ship.GetMaxDurability(), ship.GetCurCapGunpowder(), ship.GetCurSkillGauge(), ship.GetCurPreemptiveGauge());
    }

    public static void WriteManualBattleUseWellRandLog(TextWriter writer, int turn, string step, WellRandom wellRand, WellRandom wellRandTurn)
    {
        // The two random streams are written in their string form, so the random state at each
        // step appears in the log.
        writer.WriteLine("[turn {0}] {1} rand({2}) randTurn({3})", turn, step, wellRand, wellRandTurn);
    }

    public static void WriteManualBattleTurnStartLog(TextWriter writer, int turn, string lordName, List<ReplayScenePhase2Ship> ships, WellRandom wellRand, WellRandom wellRandTurn)
    {
        writer.WriteLine("[turn {0}] start {1} rand({2}) randTurn({3})", turn, lordName, wellRand, wellRandTurn);
        foreach (ReplayScenePhase2Ship ship in ships)
            writer.WriteLine("    " + ShipLine(ship.GetCombatShip()));
    }

    public static void WriteBattleShipLog(TextWriter writer, string lordName, List<CombatShip> ships)
    {
        writer.WriteLine("ships of {0}: {1}", lordName, ships.Count);
        foreach (CombatShip ship in ships)
            writer.WriteLine("    " + ShipLine(ship));
    }

    public static void WriteManualBattleRemoveShipLog(TextWriter writer, int turn, CombatShip ship)
    {
        writer.WriteLine("[turn {0}] removed {1}", turn, ShipLine(ship));
    }

    private static void WriteTurnLog(TextWriter writer, string what, int turn, string lordName, ReplayScenePhase2Ship ship, WellRandom wellRand, WellRandom wellRandTurn)
    {
        // A null ship is written as a dash, so a turn with no acting ship still leaves a line.
        writer.WriteLine("[turn {0}] {1} {2} {3} rand({4}) randTurn({5})", turn, what, lordName, ship == null ? "-" : ShipLine(ship.GetCombatShip()), wellRand, wellRandTurn);
    }

    /// <summary>
    /// The New1, New1_1 and New2 writers differ only in the word written after the turn: acts,
    /// attacked or bombing.
    /// </summary>
    public static void WriteManualBattleTurnLog_New1(TextWriter writer, int turn, string lordName, ReplayScenePhase2Ship ship, WellRandom wellRand, WellRandom wellRandTurn)
    {
        WriteTurnLog(writer, "acts", turn, lordName, ship, wellRand, wellRandTurn);
    }

    public static void WriteManualBattleTurnLog_New1_1(TextWriter writer, int turn, string lordName, ReplayScenePhase2Ship ship, WellRandom wellRand, WellRandom wellRandTurn)
    {
        WriteTurnLog(writer, "attacked", turn, lordName, ship, wellRand, wellRandTurn);
    }

    public static void WriteManualBattleTurnLog_New2(TextWriter writer, int turn, string lordName, ReplayScenePhase2Ship ship, WellRandom wellRand, WellRandom wellRandTurn)
    {
        WriteTurnLog(writer, "bombing", turn, lordName, ship, wellRand, wellRandTurn);
    }

    public static void WriteManualBattleTurnEndLog(TextWriter writer, int turn, string lordName, List<CombatShip> ships)
    {
        writer.WriteLine("[turn {0}] end {1}", turn, lordName);
        foreach (CombatShip ship in ships)
            writer.WriteLine("    " + ShipLine(ship));
    }
}
