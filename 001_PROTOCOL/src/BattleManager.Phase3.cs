using System;
using System.Collections.Generic;
using System.Linq;

using DEFINE;

using WellRandom = Framework.WellRandom.Random;

/// <summary>
/// Phase 3, the landing, in the turn order the replay plays: turn 0 the air strike on the troops
/// (the defender's anti-air missiles fire at the aircraft), turn 1 the ships' bombardment, turns 2
/// and 3 the attacker's missiles, turn 4 the defender's anti-troop missiles, then the ground fight
/// until a side has no troops left. The landing stops after turn 1 or 4 when a side is already
/// wiped out, so the replay tells from the turn count how it ended.
/// </summary>
public static partial class BattleManager
{
    /// <summary>The attack speeds are in 1/10000.</summary>
    private const int UNIT_BASE_SPEED = 10000;
    private const int GROUND_FIGHT_TURN_MAX = 8;

    private static readonly GameDefine.eUNIT_CLASS_TYPE[] UnitClasses =
    {
        GameDefine.eUNIT_CLASS_TYPE.ARMORED,
        GameDefine.eUNIT_CLASS_TYPE.TANK,
        GameDefine.eUNIT_CLASS_TYPE.ARTILLERY,
    };

    /// <summary>damage falls on the troops of target, on the classes in turn from a drawn one.</summary>
    private static void HitTroops(BattleUser target, int damage, WellRandom WellRand, ref long sum)
    {
        if (damage <= 0)
            return;
        int first = WellRand.Range(0, UnitClasses.Length - 1);
        for (int i = 0; i < UnitClasses.Length && damage > 0; ++i)
        {
            GameDefine.eUNIT_CLASS_TYPE unitClass = UnitClasses[(first + i) % UnitClasses.Length];
            int health = target.GetUnitGroupHealthFromClass(unitClass);
            if (health <= 0)
                continue;
            int hit = Math.Min(health, damage);
            int dead = 0;
            target.DecUnitGroupHealthFromClass(unitClass, hit, ref dead);
            damage -= hit;
            switch (unitClass)
            {
                case GameDefine.eUNIT_CLASS_TYPE.ARMORED: target.m_Damage.m_deadArmored += dead; target.m_Damage.m_decHPArmored += hit; break;
                case GameDefine.eUNIT_CLASS_TYPE.TANK: target.m_Damage.m_deadTank += dead; target.m_Damage.m_decHPTank += hit; break;
                default: target.m_Damage.m_deadArtillery += dead; target.m_Damage.m_decHPArtillery += hit; break;
            }
            sum += (int)unitClass * 3 + hit * 4 + dead * 5;
        }
    }

    private static Result.PerTurn StartTurn(BattleUser attacker, BattleUser defender, Result result)
    {
        ClearDamage(attacker);
        ClearDamage(defender);
        return result.AddTurn(attacker, defender);
    }

    public static void BattleCompute3Phase(BattleUser attacker, BattleUser defender, uint battleType, ref bool isFinishedBattleAll, ref bool isNextBattleStep, ref short isAttackerWin, WellRandom WellRand, WellRandom WellRandTurn, long[] checkSum, Result result)
    {
        long sum = 0;

        // Turn 0: the air strike, and the anti-air missiles against it.
        Result.PerTurn turn = StartTurn(attacker, defender, result);
        List<CombatAircraft> aircrafts = AliveAircrafts(attacker).ToList();
        int antiAir = defender.GetMissileAttack(GameDefine.eMISSILE_TARGET_TYPE.AIR, defender.GetMissileCount(GameDefine.eMISSILE_TARGET_TYPE.AIR), UNIT_BASE_SPEED);
        foreach (CombatAircraft aircraft in aircrafts)
        {
            if (antiAir > 0)
            {
                int hit = Math.Min(antiAir, aircraft.GetCurDurability());
                aircraft.m_Damage.m_decHPObject += hit;
                antiAir -= hit;
            }
            HitTroops(defender, aircraft.GetCurGunPowerToTroop(), WellRand, ref sum);
        }
        ApplyAircraftDamage(attacker);
        turn.isSkiped = aircrafts.Count == 0;
        turn.Update();

        // Turn 1: the ships' bombardment.
        turn = StartTurn(attacker, defender, result);
        List<CombatShip> ships = attacker.m_ListShips.Where(p => p.IsAttackAble()).ToList();
        foreach (CombatShip ship in ships)
            HitTroops(defender, ship.GetCurGunPowerToTroop(), WellRand, ref sum);
        turn.isSkiped = ships.Count == 0;
        turn.Update();

        bool attackerTroops = attacker.GetTotalUnitCount() > 0;
        bool defenderTroops = defender.GetTotalUnitCount() > 0;
        if (attackerTroops && defenderTroops)
        {
            // Turns 2 and 3: the attacker's missiles; turn 4: the defender's anti-troop missiles.
            for (int t = 2; t <= 4; ++t)
            {
                BattleUser shooter = t < 4 ? attacker : defender;
                BattleUser target = t < 4 ? defender : attacker;
                turn = StartTurn(attacker, defender, result);
                int count = shooter.GetMissileCount(GameDefine.eMISSILE_TARGET_TYPE.NORMAL);
                int launch = t < 4 ? (count + 1) / 2 : count;
                int attack = shooter.GetMissileAttack(GameDefine.eMISSILE_TARGET_TYPE.NORMAL, launch, UNIT_BASE_SPEED);
                int used = 0;
                shooter.DecMissile(launch, ref used, GameDefine.eMISSILE_TARGET_TYPE.NORMAL);
                shooter.m_Damage.m_decUseMissile += launch;
                HitTroops(target, attack, WellRand, ref sum);
                turn.isSkiped = launch <= 0;
                turn.Update();
            }

            // The ground fight.
            for (int t = 0; t < GROUND_FIGHT_TURN_MAX; ++t)
            {
                if (attacker.GetTotalUnitCount() <= 0 || defender.GetTotalUnitCount() <= 0)
                    break;
                turn = StartTurn(attacker, defender, result);
                int attackerAttack = attacker.GetUnitGroupAttackFromClass(GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS, UNIT_BASE_SPEED);
                int defenderAttack = defender.GetUnitGroupAttackFromClass(GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS, UNIT_BASE_SPEED);
                HitTroops(defender, attackerAttack, WellRandTurn, ref sum);
                HitTroops(attacker, defenderAttack, WellRandTurn, ref sum);
                turn.Update();
            }
        }

        AddCheckSum(checkSum, 3, sum);
        isAttackerWin = (short)(attacker.GetTotalUnitCount() > 0 && defender.GetTotalUnitCount() <= 0 ? 1 : (int)GameDefine.BATTLE_WIN.BW_DEFENDER_WIN);
        isFinishedBattleAll = true;
        isNextBattleStep = false;
    }
}
