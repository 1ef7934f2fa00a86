/*
 * Runs batches of simulated battles between generated or saved users and writes the outcomes as
 * CSV tables under BattleTestResult. Each button method loads the constant tables and passes one
 * of four generator coroutines to StartEditorCoroutine. EditorUpdate advances editorCoroutine one
 * step per call and calls StopEditorCoroutine once it is exhausted. Each generator builds a
 * triangular or full grid of attacker/defender pairings as Result.Sub or LandingBattleResult.Sub
 * objects, and fights them through MakeReport and Battle. The Battle* methods accumulate wins and
 * before/after strength into each sub. The Write* methods then emit one plain-count CSV and one
 * CSV with rates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

using static BattleManager;
using PROTOCOL.FLATBUFFERS;
using BattleTest;
using PROTOCOL;

using Saved = BattleTest.Saved;
using AircraftTier = BattleTest.Saved.AircraftTier;
using SquadronLevel = BattleTest.Saved.SquadronLevel;
using ShipTier = BattleTest.Saved.ShipTier;

/// <summary>
/// 전투 테스트 후 파일 쓰기를 위한 Component.
/// </summary>
public class BattleTestToFile : ButtonMonoBehaviour
{
    /// <summary>
    /// Exposes the static button-name list below to the base class.
    /// </summary>
    public override List<string> Buttons => buttons;

    /// <summary>
    /// Aircraft matchups for StartShipsWithSettings; each entry gives both sides' aircraft and
    /// produces one table in the AircraftAndShip file.
    /// </summary>
    public List<AircraftSetting> settings;

    /// <summary>
    /// Sets how many saved attacker and defender users StartLandingBattles loads by index.
    /// </summary>
    public LandingBattleSetting landingBattleSetting = new LandingBattleSetting();
    /// <summary>
    /// Battles fought per pairing; in parallel mode it is also the number of passes made over the
    /// collected works.
    /// </summary>
    public int battleCount = 100;
    /// <summary>
    /// When set, the generators collect subs into a work list instead of fighting them inline, and
    /// each Battle* call fights a single battle.
    /// </summary>
    public bool OnParallel = false;

    /// <summary>
    /// Enumerator stepped by EditorUpdate; null means no run is active.
    /// </summary>
    private IEnumerator editorCoroutine = null;


    /// <summary>
    /// Relative folder name, so output lands under the process working directory.
    /// </summary>
    readonly string directory = "BattleTestResult";
    /// <summary>
    /// Each entry matches the name of a public parameterless method of this class.
    /// </summary>
    private static List<string> buttons = new List<string>
    {
        "ShipsWithSettings",
        "Aircrafts",
        "Ships",
        "LandingBattle",
        "Stop",
    };

    /// <summary>
    /// Circled digits used to label ship users, indexed by ship tier value; indices 0 to 14 are
    /// covered, and a higher tier would throw IndexOutOfRangeException in MakeShipUser.
    /// </summary>
    static string[] tierMarks = new[] { "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨", "⑩", "⑪", "⑫", "⑬", "⑭", "⑮" };


    /// <summary>
    /// Sets a static flag on ReplayBattle, so it affects every ReplayBattle in the process until
    /// SetEndTest clears it.
    /// </summary>
    public void SetStartTest()
    {
        ReplayBattle.isBattleTestFile = true;
    }

    public void SetEndTest()
    {
        ReplayBattle.isBattleTestFile = false;
    }

    /// <summary>
    /// Builds the aircraft-versus-aircraft run after the constant tables are loaded.
    /// </summary>
    public void Aircrafts()
    {
        InitConst();
        StartEditorCoroutine(StartAircrafts());
    }

    /// <summary>
    /// Loads the static data tables that users and battles are built from, and finishes with
    /// BattleManager.CompleteConst after every table has been loaded.
    /// </summary>
    static void InitConst()
    {
        Datas.ConstInfo.Load();
        Datas.ShipSkillInfo.Load();
        Datas.CrowdControlInfo.Load();
        Datas.AircraftInfo.Load();
        Datas.ArmyInfo.Load();
        Datas.ShipInfo.Load();
        BattleManager.CompleteConst();
    }

    public void LandingBattle()
    {
        InitConst();
        StartEditorCoroutine(StartLandingBattles());
    }

    public void StartEditorCoroutine(IEnumerator iEnum)
    {
    }

    public void Ships()
    {
        InitConst();
        StartEditorCoroutine(StartShips());
    }

    public void ShipsWithSettings()
    {
        InitConst();
        StartEditorCoroutine(StartShipsWithSettings());
    }

    /// <summary>
    /// Advances the active run by one yield per call; when MoveNext returns false the run has
    /// finished, and StopEditorCoroutine is called.
    /// </summary>
    public void EditorUpdate()
    {
        if(editorCoroutine != null)
        {
            if (!this.editorCoroutine.MoveNext())
                StopEditorCoroutine();
        }
    }

    public void StartTest()
    {
        SetStartTest();
    }

    public void Stop()
    {
        StopEditorCoroutine();
    }

    public void StopEditorCoroutine()
    {
    }

    /// <summary>
    /// Fights every squadron tier/level against every tier/level at or below it, building one
    /// Result row per attacker with one Sub per defender, then writes the Aircraft CSVs.
    /// </summary>
    public IEnumerator StartAircrafts()
    {
        var results = new List<Result>();

        // Counts every tier/level combination, then takes the triangular number n(n+1)/2 of
        // unordered pairs including mirror matches; for example, 12 combinations give 78.
        int baseCount = Enum.GetValues(typeof(AircraftTier)).Length * Enum.GetValues(typeof(SquadronLevel)).Length;
        baseCount = ((baseCount * baseCount) + baseCount) / 2;
        int workCount = 0;

        yield return null;

        var works = new List<Result.Sub>();

        // Enum.GetValues returns values sorted by underlying value, which the early breaks below
        // rely on.
        foreach (AircraftTier tier in Enum.GetValues(typeof(AircraftTier)))
        {
            foreach (SquadronLevel level in Enum.GetValues(typeof(SquadronLevel)))
            {
                Result result = new Result();
                result.type = Result.Type.Aircraft;
                foreach (AircraftTier otier in Enum.GetValues(typeof(AircraftTier)))
                {
                    // The defender's tier never exceeds the attacker's, so each pairing appears
                    // once.
                    if (otier > tier) break;
                    foreach (SquadronLevel olevel in Enum.GetValues(typeof(SquadronLevel)))
                    {
                        // Within the same tier, the defender's level stops at the attacker's. The
                        // first attacker row therefore has one sub, the next has two, and so on,
                        // giving a triangular table.
                        if (otier == tier && olevel > level) break;

                        var sub = new Result.Sub();
                        sub.attackerAircraft = new Result.Sub.Aircraft(tier, level);
                        sub.defenderAircraft = new Result.Sub.Aircraft(otier, olevel);

                        // Parallel mode only collects the sub here. The inline path yields once
                        // per pairing so each editor step fights one pairing's battleCount
                        // battles.
                        if (OnParallel)
                        {
                            works.Add(sub);
                        }
                        else
                        {
                            yield return null;
                            BattleAircraft(sub);
                        }
                        result.subResults.Add(sub);
                    }
                }

                // The row label comes from a throwaway user so it uses the same A##L# format as
                // the defender names.
                result.attackerName = MakeAircraftUser(tier, level).LordName;

                results.Add(result);
            }
        }

        if (OnParallel)
        {
            // The outer loop makes battleCount passes. Each pass hands every collected sub to
            // DoParallel with the battle method, and a single battle per sub per pass adds to its
            // counters.
            yield return null;

            // for step
            for (int i = 0; i < battleCount; i++)
            {
                yield return null;
                DoParallel(works, BattleAircraft);
                yield return null;
            }
        }

        // Writes the same results twice: once as plain win counts, and once with
        // remaining-strength percentages.
        WriteAircraftResults(results, true);
        WriteAircraftResults(results, false);

        Stop();
    }

    public void DoParallel<T>(IEnumerable<T> works, Action<T> work)
    {
    }

    /// <summary>
    /// Fights fleets of five ships, each fleet from ShipGradeCombinations, against every fleet of
    /// the same or a lower grade, then writes the Ship CSVs.
    /// </summary>
    public IEnumerator StartShips()
    {
        var results = new List<Result>();

        var tiers = Enum.GetValues(typeof(ShipTier));
        int tierMax = tiers.Length;
        // Tiers are grouped in threes per grade; for example, 7 tiers give ceil(7/3) = 3 grades.
        int gradeMax = (int)Math.Ceiling(tierMax / 3f);
        // Counts 17 fleets per full group of three tiers, plus 1 when one tier is left over or 6
        // when two are left over, then takes the triangular pair count. For example, 7 tiers give
        // 2*17+1 = 35, and 35*36/2 = 630.
        int baseCount = tierMax / 3 * 17 + (tierMax % 3 == 1 ? 1 : tierMax % 3 == 2 ? 6 : 0);
        baseCount = ((baseCount * baseCount) + baseCount) / 2;
        int workCount = 0;

        yield return null;

        var works = new List<Result.Sub>();

        // var user1            tier  level
        for (int i = 0; i < gradeMax; i++)
        {
            // Attacker fleets of grade i; each fleet becomes one output row.
            var combinations = ShipGradeCombinations(i);
            for (int ik = 0; ik < combinations.Count; ik++)
            {
                var com = combinations[ik];

                Result result = new Result();
                result.type = Result.Type.ShipWithAircraft;
                
                // var user2            tier  level
                for (int j = 0; j < gradeMax; j++)
                {
                    // Defender grades stop at the attacker's grade, and within the same grade at
                    // the attacker's own index, so every pair of fleets is fought once.
                    if (j > i) break;

                    var oCombinations = ShipGradeCombinations(j);
                    for (int jk = 0; jk < oCombinations.Count; jk++)
                    {
                        if (i == j && jk > ik) break;
                        var oCom = oCombinations[jk];

                        var sub = new Result.Sub();

                        sub.battleCount = this.battleCount;
                        // The attacker list is copied because com is reused across every sub in
                        // this row; oCom comes from a fresh ShipGradeCombinations call.
                        sub.attackerShips = new List<int>(com);
                        sub.defenderShips = oCom;

                        if (OnParallel)
                        {
                            works.Add(sub);
                        }
                        else
                        {
                            yield return null;
                            BattleShip(sub);
                        }
                        result.subResults.Add(sub);
                    }
                }

                // Row label is the attacker fleet's circled tier marks.
                result.attackerName = MakeShipUser(com).LordName;

                results.Add(result);
            }
        }

        if (OnParallel)
        {
            yield return null;

            // for step
            for (int i = 0; i < battleCount; i++)
            {
                yield return null;
                DoParallel(works, BattleShip);
                yield return null;
            }
        }

        WriteShipResults(results, true);
        WriteShipResults(results, false);

        Stop();
    }

    /// <summary>
    /// Repeats the ship grid once per AircraftSetting, giving both fleets the setting's squadrons,
    /// and collects one result table per setting for WriteBattleResults. Nothing is fought or
    /// written when settings is null.
    /// </summary>
    public IEnumerator StartShipsWithSettings()
    {
        yield return null;

        if (settings != null)
        {
            int workCount = 0;
            int settingCount = settings.Count;
            var collector = new List<List<Result>>();

            // Iterates over a snapshot, so changes to the settings list made while the coroutine
            // is suspended do not affect this run.
            var copySettings = new List<AircraftSetting>(settings);
            yield return null;

            foreach (var setting in copySettings)
            {
                var results = new List<Result>();

                var tiers = Enum.GetValues(typeof(ShipTier));
                int tierMax = tiers.Length;
                int gradeMax = (int)Math.Ceiling(tierMax / 3f);
                int baseCount = tierMax / 3 * 17 + (tierMax % 3 == 1 ? 1 : tierMax % 3 == 2 ? 6 : 0);
                baseCount = ((baseCount * baseCount) + baseCount) / 2;

                var works = new List<Result.Sub>();

                for (int i = 0; i < gradeMax; i++)
                {
                    var combinations = ShipGradeCombinations(i);
                    for (int ik = 0; ik < combinations.Count; ik++)
                    {
                        var com = combinations[ik];

                        Result result = new Result();
                        result.type = Result.Type.Ship;

                        for (int j = 0; j < gradeMax; j++)
                        {
                            if (j > i) break;

                            var oCombinations = ShipGradeCombinations(j);
                            for (int jk = 0; jk < oCombinations.Count; jk++)
                            {
                                if (i == j && jk > ik) break;
                                var oCom = oCombinations[jk];

                                var sub = new Result.Sub();

                                sub.battleCount = this.battleCount;
                                sub.attackerShips = new List<int>(com);
                                sub.defenderShips = oCom;
                                // Every sub in this setting's table shares the same aircraft pair,
                                // which WriteBattleResults reads back from the first sub.
                                sub.attackerAircraft = new Result.Sub.Aircraft(setting.attacker, setting.attackerLevel);
                                sub.defenderAircraft = new Result.Sub.Aircraft(setting.defender, setting.defenderLevel);
                                
                                if (OnParallel)
                                {
                                    works.Add(sub);
                                }
                                else
                                {
                                    // Unlike the other runs, the inline path does not yield per
                                    // pairing, so a whole setting's grid is fought in one editor
                                    // step.
                                    BattleShip(sub);
                                }
                                result.subResults.Add(sub);
                            }
                        }

                        result.attackerName = MakeShipUser(com).LordName;

                        results.Add(result);
                    }
                }

                if (OnParallel)
                {
                    yield return null;

                    // for step
                    for (int i = 0; i < battleCount; i++)
                    {
                        yield return null;
                        DoParallel(works, BattleShip);
                        yield return null;
                    }
                }

                // One table per setting, in settings order.
                collector.Add(results);

                workCount++;

                yield return null;
            }

            yield return null;

            // Rows are written only after every setting has finished.
            WriteBattleResults(collector, true);
            WriteBattleResults(collector, false);
        }

        Stop();
    }

    /// <summary>
    /// Fights every saved attacker user against every saved defender user in the landing phase,
    /// with one row per attacker, then writes the Landing CSVs.
    /// </summary>
    public IEnumerator StartLandingBattles()
    {
        var results = new List<LandingBattleResult>();
        List<string> attackers = new List<string>();
        List<string> defenders = new List<string>();
        if (landingBattleSetting != null)
        {
            for (int i = 0; i < this.landingBattleSetting.attackersMax; i++)
            {
                // Users are stored as JSON strings under the keys attacker0 to attackerN-1, and
                // are rebuilt from the JSON for each battle.
                attackers.Add(BattleTestMain.LoadUserToJson(string.Format("attacker{0}", i)));
            }
            for (int i = 0; i < this.landingBattleSetting.defendersMax; i++)
            {
                defenders.Add(BattleTestMain.LoadUserToJson(string.Format("defender{0}", i)));
            }
        }

        // Full grid rather than a triangle, because attackers and defenders come from separate
        // lists.
        int baseCount = this.landingBattleSetting.attackersMax * this.landingBattleSetting.defendersMax;
        int workCount = 0;

        yield return null;

        var works = new List<LandingBattleResult.Sub>();

        foreach (var attacker in attackers)
        {
            LandingBattleResult result = new LandingBattleResult();

            foreach (var defender in defenders)
            {
                LandingBattleResult.Sub sub = new LandingBattleResult.Sub();
                sub.attackerJson = attacker;
                sub.defenderJson = defender;

                if (OnParallel)
                {
                    works.Add(sub);
                }
                else
                {
                    yield return null;
                    BattleLanding(sub);
                }
                result.subResults.Add(sub);
            }

            // Builds a user from the JSON only to read its LordName for the row label.
            result.attackerName = BattleTestMain.InstanciateUser(attacker).LordName;

            results.Add(result);
        }

        if (OnParallel)
        {
            yield return null;

            // for step
            for (int i = 0; i < battleCount; i++)
            {
                yield return null;
                DoParallel(works, BattleLanding);
                yield return null;
            }
        }

        WriteLandingBattleResults(results, true);
        WriteLandingBattleResults(results, false);

        Stop();
    }

    /// <summary>
    /// Fights battleCount aircraft battles for one pairing, or one battle in parallel mode, and
    /// adds wins and durability totals into sub. Users are rebuilt each iteration so every battle
    /// starts at full strength.
    /// </summary>
    private void BattleAircraft(Result.Sub sub)
    {
        // The only nonzero slot is index 1, and the result is read from phase key 1 below.
        long[] phase = { 0, 1, 0, 0 };

        var aircraftTier = sub.attackerAircraft.tier;
        var aircraftLevel = sub.attackerAircraft.level;
        var defenderTier = sub.defenderAircraft.tier;
        var defenderLevel = sub.defenderAircraft.level;

        // Set here so later rate calculations have the count even when the caller did not set it.
        sub.battleCount = this.battleCount;
        User attacker = null;
        User defender = null;
        var max = sub.battleCount;
        if (OnParallel)
            max = 1;

        for (int i = 0; i < max; i++)
        {
            attacker = MakeAircraftUser(aircraftTier, aircraftLevel);
            defender = MakeAircraftUser(defenderTier, defenderLevel);


            var report = MakeReport(attacker, defender, phase);
            var results = Battle(report);

            // Reads the phase 1 result; the last recorded turn holds the final state of both
            // sides.
            var result = results[1];
            BattleManager.Result.PerTurn lastTurn = result.GetTurnData(result.turns.Count - 1);

            bool attackerWin = false;

            // The winner is the side with more surviving aircraft. A tie is decided by the higher
            // summed durability of the survivors, and a further tie by a coin flip.
            int aCount = lastTurn.attacker.aircrafts.Where(p => p.IsAlive()).Count();
            int dCount = lastTurn.defender.aircrafts.Where(p => p.IsAlive()).Count();
            if (aCount > dCount)
            {
                attackerWin = true;
            }
            else if (aCount == dCount)
            {
                int aSum = lastTurn.attacker.aircrafts.Where(p => p.IsAlive()).Sum(q => q.durability);
                int dSum = lastTurn.defender.aircrafts.Where(p => p.IsAlive()).Sum(q => q.durability);
                if (aSum > dSum)
                {
                    attackerWin = true;
                }
                else if (aSum == dSum)
                {
                    // Range(0, 2) yields 0 or 1, so each side wins an exact tie half the time.
                    attackerWin = Util.Thread.Random.Range(0, 2) == 0;
                }
            }
            if (attackerWin)
            {
                sub.attackerWinCount++;
            }

            // before adds the original durability of every reported aircraft, and after adds the
            // durability still alive, so Counter.Rate gives the percentage kept; for example, 300
            // before and 150 after gives 50.
            sub.attackerAircraftCount.before += lastTurn.attacker.user.m_ReportSquadron.Sum(p => p.m_ReportAircrafts.Sum(q => q.GetOriDurability()));
            sub.defenderAircraftCount.before += lastTurn.defender.user.m_ReportSquadron.Sum(p => p.m_ReportAircrafts.Sum(q => q.GetOriDurability()));

            sub.attackerAircraftCount.after += lastTurn.attacker.aircrafts.Where(p => p.IsAlive()).Sum(q => q.durability);
            sub.defenderAircraftCount.after += lastTurn.defender.aircrafts.Where(p => p.IsAlive()).Sum(q => q.durability);
        }

        // Uses the last battle's defender, which has the same name in every iteration.
        sub.defenderName = defender.LordName;
    }

    /// <summary>
    /// Fights ship battles for one pairing and adds ship survival into sub, plus aircraft
    /// durability when the sub carries aircraft settings. battleCount is taken from sub, so the
    /// caller must set it first.
    /// </summary>
    private void BattleShip(Result.Sub sub)
    {
        // Ship battles mark slot 2; with aircraft present slot 1 is marked too, so both phase
        // results are read below.
        long[] phase = { 0, 0, 1, 0 };
        if (sub.attackerAircraft != null)
            phase = new long[] { 0, 1, 1, 0 };

        User attacker = null;
        User defender = null;
        var max = sub.battleCount;
        if (OnParallel)
            max = 1;

        for (int i = 0; i < max; i++)
        {
            // Both sides are given the same three-squadron setup from their own aircraft setting
            // when the attacker has one.
            if (sub.attackerAircraft != null)
            {
                attacker = MakeShipUserWithAircraft(sub.attackerShips, sub.attackerAircraft);
                defender = MakeShipUserWithAircraft(sub.defenderShips, sub.defenderAircraft);
            }
            else
            {
                attacker = MakeShipUser(sub.attackerShips);
                defender = MakeShipUser(sub.defenderShips);
            }

            var report = MakeReport(attacker, defender, phase);
            var results = Battle(report);

            // Victory uses the same rule as aircraft battles (alive count, then durability, then a
            // coin flip), applied to ships in phase 2.
            var result = results[2];
            BattleManager.Result.PerTurn lastTurn = result.GetTurnData(result.turns.Count - 1);

            bool attackerWin = false;

            int aCount = lastTurn.attacker.ships.Where(p => p.IsAlive()).Count();
            int dCount = lastTurn.defender.ships.Where(p => p.IsAlive()).Count();
            if (aCount > dCount)
            {
                attackerWin = true;
            }
            else if (aCount == dCount)
            {
                int aSum = lastTurn.attacker.ships.Where(p => p.IsAlive()).Sum(q => q.durability);
                int dSum = lastTurn.defender.ships.Where(p => p.IsAlive()).Sum(q => q.durability);
                if (aSum > dSum)
                {
                    attackerWin = true;
                }
                else if (aSum == dSum)
                {
                    attackerWin = Util.Thread.Random.Range(0, 2) == 0;
                }
            }
            if(attackerWin)
            {
                sub.attackerWinCount++;
            }

            // Ship counters count whole ships rather than durability: the fleet size before, and
            // the survivors after.
            sub.attackerShipCount.before += lastTurn.attacker.user.m_ReportShips.Count;
            sub.defenderShipCount.before += lastTurn.defender.user.m_ReportShips.Count;

            sub.attackerShipCount.after += aCount;
            sub.defenderShipCount.after += dCount;

            // The aircraft counters come from the phase 1 result of the same battle.
            if (sub.attackerAircraft != null)
            {
                result = results[1];
                lastTurn = result.GetTurnData(result.turns.Count - 1);

                sub.attackerAircraftCount.before += lastTurn.attacker.user.m_ReportSquadron.Sum(p => p.m_ReportAircrafts.Sum(q => q.GetOriDurability()));
                sub.defenderAircraftCount.before += lastTurn.defender.user.m_ReportSquadron.Sum(p => p.m_ReportAircrafts.Sum(q => q.GetOriDurability()));

                sub.attackerAircraftCount.after += lastTurn.attacker.aircrafts.Where(p => p.IsAlive()).Sum(q => q.durability);
                sub.defenderAircraftCount.after += lastTurn.defender.aircrafts.Where(p => p.IsAlive()).Sum(q => q.durability);
            }
        }

        sub.defenderName = defender.LordName;
    }

    /// <summary>
    /// Fights landing battles between two saved users. Only battles that reach phase 3 are counted,
    /// and the surviving unit figures of the winning side are recorded.
    /// </summary>
    private void BattleLanding(LandingBattleResult.Sub sub)
    {
        long[] phase = { 0, 0, 0, 1 };

        sub.battleCount = this.battleCount;

        User attacker = null;
        User defender = null;
        var max = sub.battleCount;
        if (OnParallel)
            max = 1;

        for (int i = 0; i < max; i++)
        {
            // Users are recreated from JSON for each battle so no damage carries over.
            attacker = BattleTestMain.InstanciateUser(sub.attackerJson).ToUser();
            defender = BattleTestMain.InstanciateUser(sub.defenderJson).ToUser();
            var report = MakeReport(attacker, defender, phase);
            var results = Battle(report);

            // Phase 3 is missing when Battle skipped it or the battle ended earlier, so
            // phase3Count can be smaller than battleCount.
            bool hasPhase3 = results.ContainsKey(3);

            if (hasPhase3)
            {
                sub.phase3Count++;

                var result = results[3];
                BattleManager.Result.PerTurn lastTurn = result.GetTurnData(result.turns.Count - 1);

                bool attackerWin = false;

                // Compares how many unit entries still have a positive count. The attacker needs
                // strictly more; a tie counts as a defender win.
                int aCount = lastTurn.attacker.units.Where(p => p.count > 0).Count();
                int dCount = lastTurn.defender.units.Where(p => p.count > 0).Count();
                if (aCount > dCount)
                {
                    attackerWin = true;
                }

                if (attackerWin)
                {
                    sub.attackerWinCount++;
                    // Each of the winner's units is stored as kind, max count as before, and
                    // current count as after, then merged by kind into the side's Units.
                    lastTurn.attacker.user.m_ReportUnits.ForEach(p => sub.attackerUnits.Add(new LandingBattleResult.Sub.Unit(p.m_i32Kind, p.m_MaxCount, p.m_i32Count)));
                }
                else
                {
                    lastTurn.defender.user.m_ReportUnits.ForEach(p => sub.defenderUnits.Add(new LandingBattleResult.Sub.Unit(p.m_i32Kind, p.m_MaxCount, p.m_i32Count)));
                }
            }
        }

        sub.defenderName = defender.LordName;
    }

    /// <summary>
    /// Returns every five-ship fleet for a grade, with ships listed by tier value. Grade g uses
    /// tiers 3g, 3g+1 and 3g+2, and each fleet lists lower tiers first.
    /// </summary>
    public List<List<int>> ShipGradeCombinations(int grade)
    {
        var tiers = Enum.GetValues(typeof(ShipTier));
        int tierMax = tiers.Length;

        List<List<int>> combinations = null;
        var next = grade * 3;
        var nn = next + 1;
        var nnn = nn + 1;
        // Grade 0 is built from three windows starting at tiers 0, 1 and 2, with 11 fleets each,
        // for 33 fleets reaching up to tier 4. This branch does not check tierMax.
        if (grade == 0)
        {
            combinations = new List<List<int>>();
            for (int startTier = 0; startTier < 3; startTier++)
            {
                next = startTier;
                nn = next + 1;
                nnn = nn + 1;
                combinations.AddRange(new List<List<int>> {
                    new List<int>{ next, next, next, next, next },
                    new List<int>{ next, next, next, next, nn },
                    new List<int>{ next, next, next, nn, nn },
                    new List<int>{ next, next, nn, nn, nn },
                    new List<int>{ next, nn, nn, nn, nn },
                    new List<int>{ next, next, next, nn, nnn },
                    new List<int>{ next, next, nn, nn, nnn },
                    new List<int>{ next, next, nn, nnn, nnn },
                    new List<int>{ next, nn, nn, nn, nnn },
                    new List<int>{ next, nn, nn, nnn, nnn },
                    new List<int>{ next, nn, nnn, nnn, nnn },
                });
            }
        }
        else
        {
            // Gives 17 fleets: five mixes of the first two tiers, the all-nn fleet, four nn/nnn
            // mixes, all-nnn, and six fleets that use all three tiers.
            combinations = new List<List<int>> {
                new List<int>{ next, next, next, next, next },
                    new List<int>{ next, next, next, next, nn },
                    new List<int>{ next, next, next, nn, nn },
                    new List<int>{ next, next, nn, nn, nn },
                    new List<int>{ next, nn, nn, nn, nn },
                    new List<int>{ nn, nn, nn, nn, nn },
                    new List<int>{ nn, nn, nn, nn, nnn },
                    new List<int>{ nn, nn, nn, nnn, nnn },
                    new List<int>{ nn, nn, nnn, nnn, nnn },
                    new List<int>{ nn, nnn, nnn, nnn, nnn },
                    new List<int>{ nnn, nnn, nnn, nnn, nnn },
                    new List<int>{ next, next, next, nn, nnn },
                    new List<int>{ next, next, nn, nn, nnn },
                    new List<int>{ next, next, nn, nnn, nnn },
                    new List<int>{ next, nn, nn, nn, nnn },
                    new List<int>{ next, nn, nn, nnn, nnn },
                    new List<int>{ next, nn, nnn, nnn, nnn },
                };

            // Trims the list to the tiers that exist. With 7 tiers, grade 2 has next = 6 and nn =
            // 7, so only {6,6,6,6,6} remains. GetRange(0, 6) keeps the entries that use only next
            // and nn.
            if (next >= tierMax)
                combinations.Clear();
            else if (nn >= tierMax)
                combinations = combinations.GetRange(0, 1);
            else if (nnn >= tierMax)
                combinations = combinations.GetRange(0, 6);
        }
        return combinations;
    }

    /// <summary>
    /// Builds a user with three identical squadrons of the given tier and level.
    /// </summary>
    public User MakeAircraftUser(AircraftTier tier, SquadronLevel level)
    {
        Saved.User att = Saved.User.Create();
        att.Squadron.Add(new Saved.Squadron { tier = tier, level = level });
        att.Squadron.Add(new Saved.Squadron { tier = tier, level = level });
        att.Squadron.Add(new Saved.Squadron { tier = tier, level = level });
        // Name is one-based, with a two-digit tier; for example, tier index 2 and level index 0
        // give "A03L1", matching Result.Sub.Aircraft.Name.
        att.LordName = string.Format("A{0:00}L{1}", (int)tier + 1, (int)level + 1);

        return att.ToUser();
    }

    /// <summary>
    /// Builds a user with one ship per list entry. Its name is the concatenated circled marks; for
    /// example, {0,0,1,1,2} gives "①①②②③".
    /// </summary>
    public User MakeShipUser(List<int> tiers)
    {
        Saved.User att = Saved.User.Create();
        string name = string.Empty;
        foreach (var tier in tiers)
        {
            att.Ship.Add((ShipTier)tier);
            name += tierMarks[tier];
        }
        att.LordName = name;
        return att.ToUser();
    }

    /// <summary>
    /// Same as MakeShipUser plus three identical squadrons from the aircraft setting. The name
    /// still shows only ships, so aircraft appear only in the per-setting header line.
    /// </summary>
    public User MakeShipUserWithAircraft(List<int> tiers, Result.Sub.Aircraft aircraft)
    {
        Saved.User att = Saved.User.Create();
        att.Squadron.Add(new Saved.Squadron { tier = aircraft.tier, level = aircraft.level });
        att.Squadron.Add(new Saved.Squadron { tier = aircraft.tier, level = aircraft.level });
        att.Squadron.Add(new Saved.Squadron { tier = aircraft.tier, level = aircraft.level });
        string name = string.Empty;
        foreach (var tier in tiers)
        {
            att.Ship.Add((ShipTier)tier);
            name += tierMarks[tier];
        }
        att.LordName = name;
        return att.ToUser();
    }

    /// <summary>
    /// Wraps single users in lists for the multi-user overload.
    /// </summary>
    public GS_MAIL_BATTLE_REPORT MakeReport(User attacker, User defender, long[] phaseCheckSum)
    {
        var attackers = new List<User> { attacker };
        var defenders = new List<User> { defender };
        return MakeReport(attackers, defenders, phaseCheckSum);
    }

    public GS_MAIL_BATTLE_REPORT MakeReport(List<User> attackers, List<User> defenders, long[] phaseCheckSum)
    {
        // The phase array is forwarded as the report's phase checksum; the remaining arguments are
        // fixed for every test battle.
        return BattleTestMain.MakeReportData(attackers, defenders, true, phaseCheckSum, 0L);
    }

    /// <summary>
    /// Replays a report phase by phase and returns the results keyed 1, 2 and 3. Phases 1 and 2
    /// always run but are kept only if not skipped, and phase 3 runs only when the battle is not
    /// already finished.
    /// </summary>
    public Dictionary<int, BattleManager.Result>Battle(GS_MAIL_BATTLE_REPORT report)
    {
        var result = new Dictionary<int, BattleManager.Result>();

        var battleInstance = new ReplayBattle();
        battleInstance.Prepare(report);
        var result1 = battleInstance.BattlePhase1();
        // A skipped phase leaves no key, so callers that index results[1] or results[2] depend on
        // the phase array enabling that phase.
        if (!battleInstance.IsSkipedPhase(1))
        {
            result[1] = result1;
        }
        var result2 = battleInstance.BattlePhase2();
        if (!battleInstance.IsSkipedPhase(2))
        {
            result[2] = result2;
        }
        if (!battleInstance.isFinishedBattleAll)
        {
            var result3 = battleInstance.BattlePhase3();
            if (!battleInstance.IsSkipedPhase(3))
            {
                result[3] = result3;
            }
        }
        return result;
    }

    /// <summary>
    /// File name is a second-resolution timestamp plus "Aircraft" or "Aircraft_Rate"; the using
    /// block disposes the writer from GetStreamWriter.
    /// </summary>
    public void WriteAircraftResults(List<Result> results, bool withRate)
    {
        string fileName = "Aircraft";
        if (withRate)
            fileName += "_Rate";

        using (StreamWriter sw = GetStreamWriter(System.IO.Path.Combine(this.directory, DateTime.Now.ToString("yyyyMMddHHmmss") + fileName + ".csv")))
        {
            WriteResults(results, sw, withRate);
        }
    }

    public void WriteShipResults(List<Result> results, bool withRate)
    {
        string fileName = "Ship";
        if (withRate)
            fileName += "_Rate";

        using (StreamWriter sw = GetStreamWriter(System.IO.Path.Combine(this.directory, DateTime.Now.ToString("yyyyMMddHHmmss") + fileName + ".csv")))
        {
            WriteResults(results, sw, withRate);
        }
    }

    /// <summary>
    /// Writes every setting's table into one file. Each table is preceded by a line giving the two
    /// aircraft names and their remaining-strength percentages.
    /// </summary>
    public void WriteBattleResults(List<List<Result>> collector, bool withRate)
    {
        string fileName = "AircraftAndShip";
        if (withRate)
            fileName += "_Rate";

        using (StreamWriter sw = GetStreamWriter(System.IO.Path.Combine(this.directory, DateTime.Now.ToString("yyyyMMddHHmmss") + fileName + ".csv")))
        {
            foreach (var results in collector)
            {
                sw.Write(sw.NewLine);
                // Every sub in a setting shares the same aircraft, so the first sub stands for the
                // whole table.
                var result = results[0];
                var sub = result.subResults[0];
                sw.Write(string.Format("{0},{1},{2}%,{3}%"
                    , sub.attackerAircraft.Name
                    , sub.defenderAircraft.Name
                    , sub.AttackerRate(Result.Type.Aircraft)
                    , sub.DefenderRate(Result.Type.Aircraft)));
                sw.Write(sw.NewLine);

                WriteResults(results, sw, withRate);

                sw.Write(sw.NewLine);
            }
        }
    }

    /// <summary>
    /// Writes a header of defender names, then one row per attacker with one cell per sub.
    /// </summary>
    private void WriteResults(List<Result> results, StreamWriter sw, bool withRate)
    {
        // The header comes from the last row because the tables are triangular, so the last row
        // has the most subs and names every defender.
        Result first = results[results.Count - 1];
        sw.Write("users");
        foreach (var sub in first.subResults)
        {
            sw.Write("," + sub.defenderName);
        }
        sw.Write(sw.NewLine);

        for (int r = 0; r < results.Count; r++)
        {
            Result result = results[r];
            sw.Write(result.attackerName);
            foreach (var sub in result.subResults)
            {
                if (withRate)
                {
                    // Cells are quoted because the rate form holds a newline: win count, then
                    // attacker%:defender%.
                    sw.Write(string.Format(",\"{0}\n{1}%:{2}%\"", sub.attackerWinCount, sub.AttackerRate(result.type), sub.DefenderRate(result.type)));
                }
                else
                {
                    sw.Write(string.Format(",\"{0}\"", sub.attackerWinCount));
                }
            }
            sw.Write(sw.NewLine);
        }
    }

    /// <summary>
    /// Same layout as WriteResults, with phase 3 and unit statistics in each rate cell.
    /// </summary>
    private void WriteLandingBattleResults(List<LandingBattleResult> results, bool withRate)
    {
        string fileName = "Landing";
        if (withRate)
            fileName += "_Rate";

        using (StreamWriter sw = GetStreamWriter(System.IO.Path.Combine(this.directory, DateTime.Now.ToString("yyyyMMddHHmmss") + fileName + ".csv")))
        {
            // Every landing row has the same defenders, so the last row serves as the header.
            LandingBattleResult first = results[results.Count - 1];
            sw.Write("users");
            foreach (var sub in first.subResults)
            {
                sw.Write("," + sub.defenderName);
            }
            sw.Write(sw.NewLine);

            for (int r = 0; r < results.Count; r++)
            {
                LandingBattleResult result = results[r];
                sw.Write(result.attackerName);
                foreach (var sub in result.subResults)
                {
                    if (withRate)
                    {
                        // Gives the phase 3 reach rate, each side's win rate out of phase 3
                        // battles, and the winner's unit survival per kind.
                        sw.Write(string.Format(",\"phase3:{0}%\nattacker win:{1}%\n{2}defender win:{3}%\n{4}\"",
                            sub.Phase3Rate,
                            sub.AttackerWinRate,
                            sub.attackerUnits.GetUnitString(),
                            sub.DefenderWinRate,
                            sub.defenderUnits.GetUnitString()));
                    }
                    else
                    {
                        sw.Write(string.Format(",\"{0}\"", sub.attackerWinCount));
                    }
                }
                sw.Write(sw.NewLine);
            }
        }
    }

    /// <summary>
    /// One output row: the attacker label, the scoring type, and one Sub per defender in column
    /// order.
    /// </summary>
    public class Result
    {
        public enum Type
        {
            Aircraft,
            Ship,
            ShipWithAircraft,
        }

        /// <summary>
        /// Accumulated result of one attacker/defender pairing over all its battles.
        /// </summary>
        public class Sub
        {
            public class Aircraft
            {
                public AircraftTier tier;
                public SquadronLevel level;

                public Aircraft(AircraftTier t, SquadronLevel l)
                {
                    this.tier = t;
                    this.level = l;
                }

                public string Name => string.Format("A{0:00}L{1}", (int)tier + 1, (int)level + 1);
            }

            /// <summary>
            /// Pairs a starting total with a surviving total summed over every battle of the
            /// pairing.
            /// </summary>
            public struct Counter
            {
                public int before;
                public int after;

                /// <summary>
                /// Percentage kept, rounded; for example, before 400 and after 100 gives 25.
                /// </summary>
                public int Rate => Mathf.RoundToInt(after / (float)before * 100);
            }

            public Aircraft attackerAircraft;
            public Aircraft defenderAircraft;
            public List<int> attackerShips;
            public List<int> defenderShips;
            public string defenderName;
            public int attackerWinCount;
            public int battleCount;
            public Counter attackerAircraftCount = new Counter();
            public Counter defenderAircraftCount = new Counter();
            public Counter attackerShipCount = new Counter();
            public Counter defenderShipCount = new Counter();

            /// <summary>
            /// A 0 to 1 fraction, not a percentage like the other rates.
            /// </summary>
            public float AttackerWinRate => attackerWinCount / (float)battleCount;

            /// <summary>
            /// Both ship types score on ship survival; only Aircraft uses aircraft durability.
            /// </summary>
            public int AttackerRate(Type type)
            {
                switch (type)
                {
                    case Type.Aircraft:
                        return this.attackerAircraftCount.Rate;
                    case Type.Ship:
                        return this.attackerShipCount.Rate;
                    case Type.ShipWithAircraft:
                        return this.attackerShipCount.Rate;
                }
                return 0;
            }

            public int DefenderRate(Type type)
            {
                switch (type)
                {
                    case Type.Aircraft:
                        return this.defenderAircraftCount.Rate;
                    case Type.Ship:
                        return this.defenderShipCount.Rate;
                    case Type.ShipWithAircraft:
                        return this.defenderShipCount.Rate;
                }
                return 0;
            }
        }

        public string attackerName;
        public Type type;
        public List<Sub> subResults = new List<Sub>();
    }

    /// <summary>
    /// Inspector-editable aircraft matchup used by StartShipsWithSettings.
    /// </summary>
    [Serializable]
    public class AircraftSetting
    {
        public AircraftTier attacker;
        public SquadronLevel attackerLevel;
        public AircraftTier defender;
        public SquadronLevel defenderLevel;
    }

    /// <summary>
    /// Number of saved attacker and defender users to load; with the default of 0, no users are
    /// loaded.
    /// </summary>
    [Serializable]
    public class LandingBattleSetting
    {
        public int attackersMax = 0;
        public int defendersMax = 0;
    }

    /// <summary>
    /// One landing output row: the attacker label and one Sub per defender.
    /// </summary>
    public class LandingBattleResult
    {
        public class Sub
        {
            public class Unit
            {
                public int tier;
                public int before;
                public int after;
                public int max;

                /// <summary>
                /// max starts equal to before, and Add never changes it, so it keeps the first
                /// recorded battle's max count.
                /// </summary>
                public Unit(int tier, int before, int after)
                {
                    this.tier = tier;
                    this.before = before;
                    this.after = after;
                    this.max = before;
                }

                public Unit(Unit unit)
                {
                    tier = unit.tier;
                    before = unit.before;
                    after = unit.after;
                    max = unit.max;
                }

                /// <summary>
                /// Survival percentage over all merged battles; for example, before 200 and after
                /// 50 give 25.
                /// </summary>
                public int Rate => Mathf.RoundToInt(after / (float)before * 100);

                /// <summary>
                /// Merges only a unit of the same kind and ignores any other.
                /// </summary>
                public void Add(Unit unit)
                {
                    if (unit.tier == this.tier)
                    {
                        this.before += unit.before;
                        this.after += unit.after;
                    }
                }
            }

            public class Units
            {
                /// <summary>
                /// Keyed by unit kind, with one merged Unit per kind.
                /// </summary>
                private Dictionary<int, Unit> units = new Dictionary<int, Unit>();

                public Units()
                {
                }

                /// <summary>
                /// The first unit of a kind is copied, so later merges do not change the caller's
                /// object.
                /// </summary>
                public void Add(Unit unit)
                {
                    if (!units.ContainsKey(unit.tier))
                    {
                        units.Add(unit.tier, new Unit(unit));
                    }
                    else
                    {
                        units[unit.tier].Add(unit);
                    }
                }

                /// <summary>
                /// One line per kind as kind:rate%(max); for example, "3:25%(100)".
                /// </summary>
                public string GetUnitString()
                {
                    var unitText = string.Empty;
                    Util.ForEach(units, p => unitText += string.Format("{0}:{1}%({2})\n", p.Key, p.Value.Rate, p.Value.max));
                    return unitText;
                }
            }

            public string attackerJson;
            public string defenderJson;
            public Units attackerUnits = new Units();
            public Units defenderUnits = new Units();
            public string defenderName;
            public int phase3Count;
            public int attackerWinCount;
            public int battleCount;

            /// <summary>
            /// Share of battles that reached phase 3; for example, 40 of 100 gives 40.
            /// </summary>
            public int Phase3Rate => Mathf.RoundToInt(phase3Count / (float)battleCount * 100);

            /// <summary>
            /// Based on phase 3 battles only; for example, 10 wins out of 40 gives 25, and
            /// DefenderWinRate then gives 75.
            /// </summary>
            public int AttackerWinRate => Mathf.RoundToInt(attackerWinCount / (float)phase3Count * 100);

            public int DefenderWinRate => Mathf.RoundToInt((phase3Count - attackerWinCount) / (float)phase3Count * 100);
        }

        public string attackerName;
        public List<Sub> subResults = new List<Sub>();
    }

    /// <summary>
    /// Opens a new file for writing, creating the folder when needed and replacing any existing
    /// file. The caller owns and must dispose the returned writer.
    /// </summary>
    public static StreamWriter GetStreamWriter(string path, Encoding encoding = null)
    {
        StreamWriter sw = null;

        string dirPath = Path.GetDirectoryName(path);
        if (!String.IsNullOrEmpty(dirPath) && !Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }

        if (File.Exists(path))
        {
            File.Delete(path);
        }

        FileStream fs = File.Create(path);
        if (encoding == null)
        {
            // Without an encoding argument, text is written as UTF-8, and Encoding.UTF8 emits a
            // byte-order mark at the start of the new file.
            sw = new StreamWriter(fs, Encoding.UTF8);
        }
        else
        {
            sw = new StreamWriter(fs, encoding);
        }

        return sw;
    }
}
