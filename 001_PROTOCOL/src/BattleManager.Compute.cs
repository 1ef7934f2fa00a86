using System;
using System.Collections.Generic;
using System.Linq;

using DEFINE;

using WellRandom = Framework.WellRandom.Random;

/// <summary>
/// The phases of a battle, computed again on the client from the report so the replay can show
/// each turn: phase 1 the air war between the squadrons, phase 2 the air strikes on the ships and
/// the ship fight, phase 3 the landing of the troops. Every roll comes from the two seeded
/// generators, in a fixed order, so a report always replays the same way; each phase adds its
/// running checksum into its own slot of checkSum.
/// </summary>
public static partial class BattleManager
{
    private const uint TARGET_SHIPS = 1u | 2u | 4u;

    private static void AddCheckSum(long[] checkSum, int phase, long value)
    {
        if (checkSum != null && phase >= 0 && phase < checkSum.Length)
            checkSum[phase] += value;
    }

    private static IEnumerable<CombatAircraft> AliveAircrafts(BattleUser user)
    {
        return user.m_ListSquadron.SelectMany(p => p.m_ListAircrafts).Where(p => p.GetCurDurability() > 0);
    }

    private static void ClearDamage(BattleUser user)
    {
        user.m_ListShips.ForEach(p => p.m_Damage.Clear());
        user.m_ListSquadron.ForEach(s => s.m_ListAircrafts.ForEach(p => p.m_Damage.Clear()));
        user.m_ListUnits.ForEach(p => p.m_Damage.Clear());
        user.m_Damage.Clear();
    }

    /// <summary>One shot of attacker at target: recorded on both, the damage left pending on the target.</summary>
    private static int Shoot(CEachCombatObject attacker, CEachCombatObject target, ref long checkSum)
    {
        int damage = attacker.GetDamage(target);
        target.m_Damage.m_decHPObject += damage;
        attacker.m_Damage.m_AttackData.Add(new Damage.AttackData(attacker.m_Damage.m_AttackData.Count, target.GetUID(), target.GetEachCombatObjectType(), GameDefine.eCOMBAT_HIT_TYPE.eCOMBAT_HIT_TYPE_NONE, false, damage, GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_NONE, GameDefine.eREPLAY_SHIP_BULLET_TYPE.eREPLAY_SHIP_BULLET_TYPE_NONE, new List<GameDefine.eCROWD_CONTROL_KIND>()));
        checkSum += target.GetUID() * 2 + target.GetKind() * 3 + damage * 4 + target.m_Damage.m_decHPObject * 5;
        return damage;
    }

    private static void ApplyAircraftDamage(BattleUser user)
    {
        foreach (CombatAircraft aircraft in user.m_ListSquadron.SelectMany(p => p.m_ListAircrafts))
        {
            if (aircraft.m_Damage.m_decHPObject > 0)
                aircraft.DecCurDurability(aircraft.m_Damage.m_decHPObject);
        }
    }

    //==================================================
    //  Phase 1: the air war
    //==================================================
    /// <summary>
    /// The squadrons are matched group against group; each turn every live aircraft of a group
    /// shoots one aircraft of the opposing group (attacker first), then the hits land together.
    /// </summary>
    public static void BattleCompute1Phase(BattleUser attacker, BattleUser defender, uint battleType, ref bool isFinishedBattleAll, ref bool isNextBattleStep, ref short isAttackerWin, WellRandom WellRand, WellRandom WellRandTurn, long[] checkSum, Result result)
    {
        int groups = Math.Min(attacker.m_ListSquadron.Count, defender.m_ListSquadron.Count);
        attacker.MakeSquadronGroup(groups);
        defender.MakeSquadronGroup(groups);

        int turnMax = (int)GameDefine.ePointUse.TURN_MAX;
        for (int turn = 0; turn < turnMax; ++turn)
        {
            if (!attacker.IsAliveAircraft() || !defender.IsAliveAircraft())
                break;

            ClearDamage(attacker);
            ClearDamage(defender);
            Result.PerTurn perTurn = result.AddTurn(attacker, defender);
            long sum = 0;
            bool anyShot = false;
            for (int g = 0; g < groups; ++g)
            {
                anyShot |= GroupShoot(attacker, defender, g, WellRand, ref sum);
                anyShot |= GroupShoot(defender, attacker, g, WellRand, ref sum);
            }
            ApplyAircraftDamage(attacker);
            ApplyAircraftDamage(defender);
            AddCheckSum(checkSum, 1, sum);
            perTurn.isSkiped = !anyShot;
            perTurn.Update();
        }

        bool attackerAlive = attacker.IsAliveAircraft();
        bool defenderAlive = defender.IsAliveAircraft();
        if (attackerAlive && !defenderAlive)
            result.Phase1Win = ePhaseWin.AttackerWin;
        else if (!attackerAlive && defenderAlive)
            result.Phase1Win = ePhaseWin.DefenderWin;
        else
            result.Phase1Win = ePhaseWin.ATTACKER_DEF;

        isNextBattleStep = true;
    }

    private static bool GroupShoot(BattleUser shooter, BattleUser target, int group, WellRandom WellRand, ref long sum)
    {
        List<List<CombatSquadron>> groups = shooter.GetGroupSquadronList();
        if (group >= groups.Count)
            return false;
        bool shot = false;
        foreach (CombatAircraft aircraft in groups[group].SelectMany(p => p.m_ListAircrafts))
        {
            if (aircraft.GetCurDurability() <= 0)
                continue;
            CombatAircraft victim = target.GetAircraftForGroupTarget(WellRand.Range(0, 10000), group);
            if (victim == null || victim.GetCurDurability() <= 0)
                continue;
            Shoot(aircraft, victim, ref sum);
            shot = true;
        }
        return shot;
    }

    /// <summary>A strike's air war: the turn snapshots with nothing fought and no roll drawn.</summary>
    public static void FakeCompute1PhasePerTurn(BattleUser attacker, BattleUser defender, int turn, Result result)
    {
        Result.PerTurn perTurn = result.AddTurn(attacker, defender);
        perTurn.turn = turn;
        perTurn.isSkiped = true;
    }

    //==================================================
    //  Phase 2: the air strikes and the ship fight
    //==================================================
    /// <summary>The live aircraft of bomber each bomb one ship of target; returns whether any did.</summary>
    private static bool Bombing(BattleUser bomber, BattleUser target, WellRandom WellRand, ref long sum)
    {
        bool shot = false;
        foreach (CombatAircraft aircraft in AliveAircrafts(bomber).ToList())
        {
            CEachCombatObject ship = target.GetEachCombatObjectForTarget(TARGET_SHIPS, WellRand.Range(0, 10000));
            if (ship == null)
                break;
            Shoot(aircraft, ship, ref sum);
            shot = true;
        }
        return shot;
    }

    /// <summary>The pending hits land on the ships of user; the sunk leave the fight.</summary>
    private static void ApplyShipDamage(BattleUser user, bool isIncreasableHitGauge)
    {
        foreach (CombatShip ship in user.m_ListShips.ToList())
        {
            ship.Damaged(isIncreasableHitGauge);
            if (ship.GetCurDurability() <= 0 || ship.GetCurCapGunpowder() <= 0)
                user.RemoveShipInfoList(ship, true);
        }
    }

    /// <summary>Turns 0 and 1: the attacker's air strike on the defender's ships, then the defender's.</summary>
    private static void ComputeBombingTurns(BattleUser attacker, BattleUser defender, WellRandom WellRand, long[] checkSum, Result result)
    {
        for (int side = 0; side < PREEMPTIVE_BATTLE_TURN; ++side)
        {
            BattleUser bomber = side == 0 ? attacker : defender;
            BattleUser target = side == 0 ? defender : attacker;
            ClearDamage(attacker);
            ClearDamage(defender);
            Result.PerTurn perTurn = result.AddTurn(attacker, defender);
            long sum = 0;
            perTurn.isSkiped = !Bombing(bomber, target, WellRand, ref sum);
            ApplyShipDamage(target, false);
            AddCheckSum(checkSum, 2, sum);
            perTurn.Update();
        }
    }

    /// <summary>
    /// The ship fight: each turn the ship with the fullest preemptive gauge acts (its attack
    /// sequence picks a skill or a normal attack), the hits land, the sunk leave, and the turn ends
    /// for both sides. It runs for the alive ships' turns times the repeat count, or until a side
    /// can fight no more.
    /// </summary>
    private static void ComputeShipFight(BattleUser attacker, BattleUser defender, WellRandom WellRand, WellRandom WellRandTurn, long[] checkSum, Result result)
    {
        int turnCount = GetPreemitiveTurnCountByAliveShip(attacker, defender) * LOCAL_CONST_PREEMPTIVE_BATTLE_TURN_REPEAT_COUNT;
        for (int turn = 0; turn < turnCount; ++turn)
        {
            if (!attacker.IsAttackAbleShipList() || !defender.IsAttackAbleShipList())
                break;

            ClearDamage(attacker);
            ClearDamage(defender);
            Result.PerTurn perTurn = result.AddTurn(attacker, defender);
            BattleUser pAttacker = null, pDefender = null;
            CombatShip ship = PickAttackShip(attacker, defender, ref WellRand, ref pAttacker, ref pDefender);
            if (ship == null)
            {
                perTurn.isSkiped = true;
                continue;
            }

            int gaugeBefore = ship.GetCurSkillGauge();
            long sum = 0;
            perTurn.isSkiped = !ship.AttackSequence((uint)COMBAT_TARGET_TYPE.INBIT_SHIP_USE, pAttacker, pDefender, ref sum, ref WellRand, ref WellRandTurn);
            perTurn.isSkillTurn = ship.GetCurSkillGauge() < gaugeBefore;
            ApplyShipDamage(attacker, true);
            ApplyShipDamage(defender, true);
            attacker.OnTurnEnd(ref WellRand);
            defender.OnTurnEnd(ref WellRand);
            AddCheckSum(checkSum, 2, sum);
            perTurn.Update();
        }
    }

    /// <summary>The end of the ship fight: a side with no ship left loses; the attacker wins only by sinking every defender.</summary>
    private static void FinishPhase2(BattleUser attacker, BattleUser defender, ref bool isFinishedBattleAll, ref bool isNextBattleStep, ref short isAttackerWin)
    {
        if (!attacker.IsAliveShipList())
        {
            isAttackerWin = (short)GameDefine.BATTLE_WIN.BW_DEFENDER_WIN;
            isFinishedBattleAll = true;
        }
        else if (!defender.IsAliveShipList())
        {
            isAttackerWin = 1;
            isNextBattleStep = true;
        }
        else
        {
            isAttackerWin = (short)GameDefine.BATTLE_WIN.BW_DEFENDER_WIN;
            isFinishedBattleAll = true;
        }
    }

    public static void BattleCompute2Phase(BattleUser attacker, BattleUser defender, uint battleType, ref bool isFinishedBattleAll, ref bool isNextBattleStep, ref short isAttackerWin, WellRandom WellRand, WellRandom WellRandTurn, long[] checkSum, Result result)
    {
        attacker.OnBattleStart();
        defender.OnBattleStart();
        ComputeBombingTurns(attacker, defender, WellRand, checkSum, result);
        ComputeShipFight(attacker, defender, WellRand, WellRandTurn, checkSum, result);
        FinishPhase2(attacker, defender, ref isFinishedBattleAll, ref isNextBattleStep, ref isAttackerWin);
    }

    /// <summary>
    /// A carrier battle: the same fight; with flag 4 of the battle type there are no air strikes
    /// and the turns only carry the ship fight.
    /// </summary>
    public static void BattleComputeCarrier2Phase(BattleUser attacker, BattleUser defender, uint battleType, ref bool isFinishedBattleAll, ref bool isNextBattleStep, ref short isAttackerWin, WellRandom WellRand, WellRandom WellRandTurn, long[] checkSum, Result result)
    {
        attacker.OnBattleStart();
        defender.OnBattleStart();
        if (!Util.IS_FLAG(battleType, 4u))
            ComputeBombingTurns(attacker, defender, WellRand, checkSum, result);
        ComputeShipFight(attacker, defender, WellRand, WellRandTurn, checkSum, result);
        FinishPhase2(attacker, defender, ref isFinishedBattleAll, ref isNextBattleStep, ref isAttackerWin);
    }

    /// <summary>The air strikes that come before the player takes the ships over in a manual battle.</summary>
    public static void BattleCompute2PhasePreManualBattle(BattleUser attacker, BattleUser defender, uint battleType, ref bool isFinishedBattleAll, ref bool isNextBattleStep, ref short isAttackerWin, WellRandom WellRand, WellRandom WellRandTurn, long[] checkSum, Result result)
    {
        ComputeBombingTurns(attacker, defender, WellRand, checkSum, result);
        if (!attacker.IsAliveShipList() || !defender.IsAliveShipList())
            FinishPhase2(attacker, defender, ref isFinishedBattleAll, ref isNextBattleStep, ref isAttackerWin);
    }
}
