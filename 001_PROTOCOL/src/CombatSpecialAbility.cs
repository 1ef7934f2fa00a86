/*
 * Keeps a skill's special abilities, at most one per kind, and applies them during a skill use.
 * Each Use method looks up its own kind and returns false when the ability is absent or has too
 * few options; otherwise it changes values passed by ref, raises crowd-control power, lowers a
 * ship's skill gauge, or reserves a new buff on a target's active buffs. CombatSkill calls the
 * per-shot methods from Attack and UseActiveBuff from its own UseActiveBuff.
 */
using System;
using System.Collections.Generic;
using DEFINE;

/// 기함 특수 능력 메모리 형태
public class ShipSkillSpecialAbility
{
    /// 능력 타입
    public GameDefine.eSHIP_SKILL_SPECIAL_ABILITY m_Kind = 0;

    /// 옵션
    public List<int> m_Option = new List<int>();
    /// 버프용 특수능력 능력치
    public int m_buffPowerRate = 0;

    /// 내부
    private void Clear()
    {
        m_Kind = 0;
        m_Option.Clear();
        m_buffPowerRate = 0;
    }
}

/// 각 키종류별 기함스킬의 특수능력을 해당하는 클래스에 한번에 처리하기 위한 목적으로 제작한다. CCSpecialObj 와 상당부분 비슷하다.
public class CombatSpecialAbility
{
    /// <summary>
    /// Keyed by ability kind; Add refuses duplicates, so the first ability of each kind stays.
    /// </summary>
    private Dictionary<GameDefine.eSHIP_SKILL_SPECIAL_ABILITY,ShipSkillSpecialAbility> m_specialAbilityData = new Dictionary<GameDefine.eSHIP_SKILL_SPECIAL_ABILITY, ShipSkillSpecialAbility>();

    public CombatSpecialAbility()
    {

    }

    public Dictionary<GameDefine.eSHIP_SKILL_SPECIAL_ABILITY, ShipSkillSpecialAbility> GetData()
    {
        return this.m_specialAbilityData;
    }

    private static bool IsActiveBuffAbility(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY kind)
    {
        if (kind == GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.DURING_BATTLE_FIRE_INTERVAL_INCREASE
            || kind == GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.DURING_BATTLE_ACCURACY_UP
            || kind == GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.DURING_BATTLE_CROWD_CONTROL_ATTACK)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false without replacing anything when the kind is already stored.
    /// </summary>
    public bool Add(ShipSkillSpecialAbility specialAbility)
    {
        if (m_specialAbilityData.ContainsKey(specialAbility.m_Kind) == true)
        {
            return false;
        }

        m_specialAbilityData[specialAbility.m_Kind] = specialAbility;

        return true;
    }

    /// 찾는 특수능력을 찾는다. 없는 경우 해당하는 요소를 null 리턴
    public ShipSkillSpecialAbility Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY kind)
    {
        if (m_specialAbilityData.ContainsKey(kind) == false)
        {
            return null;
        }
        // Only reached once ContainsKey has passed, so the indexer cannot throw here.
        return m_specialAbilityData[kind];
    }

    /// 기함 특수능력 완벽 명중 처리
    public bool UseAfterHittingPerfectHit(ref bool isPrecisionFire)
    {
        ShipSkillSpecialAbility specialAbility = Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.PERFECT_HIT_AFTER_HITTING);
        if(specialAbility == null)
        {
            return false;
        }

        // Only ever sets the flag to true and never clears it, so an earlier true is kept.
        isPrecisionFire = true;

        return true;
    }

    /// 기함 특수능력 C.C 위력 상승
    public bool UseCrowdControlPowerIncrease(CombatCrowdControlDefence crowdControlDefence)
    {
        ShipSkillSpecialAbility specialAbility = Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.HIT_NEXT_TURN_CROWD_CONTROL_POWER_UP);

        if (specialAbility == null)
        {
            return false;
        }

        if(specialAbility.m_Option.Count < 1)
        {
            return false;
        }

        // Option[0] is added to every crowd control on the defender, both those in the active list
        // and those in the reserve list.
        foreach (KeyValuePair<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> pair in crowdControlDefence.GetCCList())
        {
            pair.Value.AddPowerRate(specialAbility.m_Option[0]);
        }
        foreach (KeyValuePair<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> pair in crowdControlDefence.CrowdControlReserveList)
        {
            pair.Value.AddPowerRate(specialAbility.m_Option[0]);
        }

        return true;
    }

    /// 기함 특수능력 액티브 버프 공격 정밀도 상승
    public bool UseActiveBuffAccuracy(CombatActiveBuff combatActvieBuff, GameDefine.eSHIP_SKILL_KIND eSkillKind, Action<ActiveBuffInfo> removeCallback)
    {
        ShipSkillSpecialAbility specialAbility = Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.DURING_BATTLE_ACCURACY_UP);

        if (specialAbility == null)
        {
            return false;
        }

        if (specialAbility.m_Option.Count < 4)
        {
            return false;
        }
        /// 특수능력이 버프라서 set 이벤트에 스킬 에니메이션/ 이펙트가 실행되기 전에 스킬 에니메이션/이펙트 실행 정보를 넣어준다.
        ActiveBuffInfo buffInfo = new ActiveBuffInfo();
        // Buff layout shared by the three buff abilities: power is Option[0] plus m_buffPowerRate
        // as a percent, Option[1] is passed next, Option[2] above 0 becomes the bool, and
        // Option[3] is cast to a byte. Example: options [10, 3, 1, 2] with rate 5 give power 15,
        // 3, true, 2.
        buffInfo.Set(GameDefine.eCOMBAT_ABILITY_TYPE.ACCURACY, specialAbility.m_Option[0] + specialAbility.m_buffPowerRate, Datas.VALUE_TYPE.PERCENT, specialAbility.m_Option[1], specialAbility.m_Option[2] > 0, (byte)specialAbility.m_Option[3], eSkillKind, removeCallback);
        // Added as a reserve entry rather than applied at once.
        combatActvieBuff.AddReserve(buffInfo);

        return true;
    }

    /// 기함 특수능력 첫 한발 완벽 명중 처리
    public bool UseFirstPerfectHit(ref bool isPrecisionFire)
    {
        ShipSkillSpecialAbility specialAbility = Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.PERFECT_HIT_FIRST_SHOT);
        if (specialAbility == null)
        {
            return false;
        }

        isPrecisionFire = true;

        return true;
    }

    /// 기함 특수능력 액티브 버프 사격턴 상승
    public bool UseActiveBuffTurn(CombatActiveBuff combatActvieBuff, GameDefine.eSHIP_SKILL_KIND eSkillKind, Action<ActiveBuffInfo> removeCallback)
    {
        ShipSkillSpecialAbility specialAbility = Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.DURING_BATTLE_FIRE_INTERVAL_INCREASE);

        if (specialAbility == null)
        {
            return false;
        }

        if (specialAbility.m_Option.Count < 4)
        {
            return false;
        }

        /// 특수능력이 버프라서 set 이벤트에 스킬 에니메이션/ 이펙트가 실행되기 전에 스킬 에니메이션/이펙트 실행 정보를 넣어준다.
        ActiveBuffInfo buffInfo = new ActiveBuffInfo();
        // Same option layout as the accuracy buff, but it targets PRO_TURN.
        buffInfo.Set(GameDefine.eCOMBAT_ABILITY_TYPE.PRO_TURN, specialAbility.m_Option[0] + specialAbility.m_buffPowerRate, Datas.VALUE_TYPE.PERCENT, specialAbility.m_Option[1], specialAbility.m_Option[2] > 0, (byte)specialAbility.m_Option[3], eSkillKind,removeCallback);
        combatActvieBuff.AddReserve(buffInfo);

        return true;
    }

    /// 기함 특수능력 스킬게이지 감소 적용
    public bool UseSkillPointDecrease(CombatShip pCombatShip)
    {
        ShipSkillSpecialAbility specialAbility = Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.SKILL_POINT_DECREASE);

        if (specialAbility == null || pCombatShip == null)
        {
            return false;
        }

        if (specialAbility.m_Option.Count < 1)
        {
            return false;
        }

        // Lowers the gauge of the given ship, which is the damaged defender when called from
        // Attack, by Option[0].
        pCombatShip.DecreaseSkillGauge(specialAbility.m_Option[0]);

        return true;
    }

    /// 기함 특수능력 구축함에 대한 데미지 상승 적용
    public bool UseVsDestroyerDamageIncrease(ref int additionalPowerRate)
    {
        ShipSkillSpecialAbility specialAbility = Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.DAMAGE_UP_VS_DESTROYER);

        if (specialAbility == null)
        {
            return false;
        }

        if (specialAbility.m_Option.Count < 1)
        {
            return false;
        }

        // Adds to the value passed in. Example: 0 plus Option[0] = 20 gives 20, and the missile's
        // rate is reset before each shot so the bonus does not build up.
        additionalPowerRate = additionalPowerRate + specialAbility.m_Option[0];

        return true;
    }

    /// 기함 특수능력 액티브 버프 공격 C.C 적용
    public bool UseActiveAttackCrowdControl(CombatActiveBuff combatActvieBuff, GameDefine.eSHIP_SKILL_KIND eSkillKind, Action<ActiveBuffInfo> removeCallback)
    {
        ShipSkillSpecialAbility specialAbility = Find(GameDefine.eSHIP_SKILL_SPECIAL_ABILITY.DURING_BATTLE_CROWD_CONTROL_ATTACK);
        if (specialAbility == null)
        {
            return false;
        }

        if (specialAbility.m_Option.Count < 4)
        {
            return false;
        }
        /// 특수능력이 버프라서 set 이벤트에 스킬 에니메이션/ 이펙트가 실행되기 전에 스킬 에니메이션/이펙트 실행 정보를 넣어준다.
        ActiveBuffInfo buffInfo = new ActiveBuffInfo();
        // Same layout as the other buff abilities, applied to CROWD_CONTROL.
        buffInfo.Set(GameDefine.eCOMBAT_ABILITY_TYPE.CROWD_CONTROL, specialAbility.m_Option[0] + specialAbility.m_buffPowerRate, Datas.VALUE_TYPE.PERCENT, specialAbility.m_Option[1], specialAbility.m_Option[2] > 0, (byte)specialAbility.m_Option[3], eSkillKind, removeCallback);
        combatActvieBuff.AddReserve(buffInfo);

        return true;
    }

    /// <summary>
    /// Tries all three buff abilities on each ship in the list; each one adds a reserve only if the
    /// skill has that ability, and objects that are not ships are skipped.
    /// </summary>
    public void UseActiveBuff(List<CEachCombatObject> targetList,GameDefine.eSHIP_SKILL_KIND eSkillKind, Action<ActiveBuffInfo> removeCallback)
    {
        for (int ii = 0; ii < targetList.Count; ii++)
        {
            CEachCombatObject eachObject = targetList[ii];
            if (eachObject == null)
            {
                continue;
            }

            if (eachObject.GetEachCombatObjectType() == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP)
            {
                CombatShip pTargetShip = (CombatShip)eachObject;

                /// 각 버프데이터별 특수능력 발동 상세설명은 기획 서류 참고. 2017.10.25 ////////////////////////

                /// 액티브 버프 정밀도 상승
                UseActiveBuffAccuracy(pTargetShip.GetActiveBuff(), eSkillKind, removeCallback);

                /// 사격 턴 증가
                UseActiveBuffTurn(pTargetShip.GetActiveBuff(), eSkillKind, removeCallback);

                /// 액티브 버프 공격 C.C 적용
                UseActiveAttackCrowdControl(pTargetShip.GetActiveBuff(), eSkillKind, removeCallback);
            }
        }
    }
}
