/*
 * Models one combat ship in a battle. Set loads its stats and its modifiers against each enemy
 * ship class. AttackSequence runs the ship's turn: it tries a chosen skill first, then a critical
 * attack, then a plain Attack on a selected target. Attack spends gunpowder, rolls hit and
 * critical from the turn generator, applies armor penetration, adds the result to the defender's
 * pending damage and folds it into a running checksum. Damaged later turns that pending damage
 * into lost durability and gauge gains. Every random value comes from two shared generators in a
 * fixed order, so the order of calls decides every outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DEFINE;
using static Damage;
using Framework.WellRandom;
using PROTOCOL;

/// <summary>
/// 전투 함정 데이터 구조
/// </summary>
public class CombatShip : CEachCombatObject, System.ICloneable
{
    public long m_lordUid;          // 소유주 uid
    public string m_lordName = string.Empty;       // 소유주 이름
    CombatShipSailPainting m_SailPainting = new CombatShipSailPainting(); // 돛 그림 정보
    public int m_plateIdx;          // 전투시 차지하는 자리
    public bool m_plateoffset;      // 자리 옵셋
    public bool m_isAttackThisTurn;      // 공격여부

    /// <summary>
    /// Each of these three tables holds a base value plus one value per enemy ship class.
    /// SetAbility fills them in Set, and GetAbility(targetClass) reads them in the accuracy, turn
    /// and armor-penetration calculations.
    /// </summary>
    CCombatTargetShipAbility m_curTurnToShipClass = new CCombatTargetShipAbility();                 // 상대 함정에 대한 선회성능(by predicate)
    CCombatTargetShipAbility m_curAccuracyRateToShipClass = new CCombatTargetShipAbility();         // 상대 함정에 대한 명중률(by predicate)
    CCombatTargetShipAbility m_curArmorPenetrationRateToShipClass = new CCombatTargetShipAbility(); // 상대 함정에 대한 장갑 관통력(by predicate)

    /// <summary>
    /// Spent by DecCurCapGunpowder on every Attack. IsAttackAble refuses to attack once it reaches
    /// 0, and Set starts it equal to the max.
    /// </summary>
    public int m_curCapGunpowder;           // 모자 화약 = 공격력
    public int m_maxCapGunpowder;           // 모자 화약 맥스 = 공격력맥스
    public int m_curGunPowerToCarrier;          // 항모에 대한 공격력
    public int m_curAttackSkillGaugeRatio;          // 일반공격시 스킬 게이지 획득 비율

    public int m_curBattleStartChargeSkillGaugeRatio;   // 전투 시작시 스킬 게이지 충전 비율
    public int m_curCriticalAttackRate;     // 크리티컬 지수
    public int m_curArmorPenetrationRate;   // 장갑 관통 지수
    /// <summary>
    /// Read in thousandths. DecCurDurability removes ceil(damage × rate / 1000) before applying
    /// damage, so 200 means a 20% reduction.
    /// </summary>
    public int m_curDamegeDecreaseRate;     // 비율 데미지 감소
    public int m_curTurnChargePreemptiveGauge;      // 턴 종료시 선제 공격 충전

    public int m_curBattleStartChargePreemptiveGauge; // 전투 시작시 선제 공격 충전
    /// <summary>
    /// Set and InitPreemptiveGauge reset it to 0. IncreasePreemptiveGauge stops it going below 0
    /// but sets no upper bound.
    /// </summary>
    public int m_curPreemptiveGauge;       // 게이지가 100이면 선제 공격 가능
    /// <summary>
    /// AddSkill limits this list to two entries. Position matters because GetSkill and
    /// AttackSequence's iSelectSkillIndex address skills by index.
    /// </summary>
    List<CombatSkill> m_ListSkill = new List<CombatSkill>(); // 전투 스킬
    CombatSkill m_criticalAttack = new CombatSkill();       // 크리티컬 공격

    CombatCrowdControlDefence m_crowdControlDefence = new CombatCrowdControlDefence();  // crowd control defence
    CombatActiveBuff m_activeBuff = new CombatActiveBuff(); //    Active Buff

    public int m_oriBattlePower;        // 원본 전투력
    int m_curSkillGauge;                // 현재 스킬 게이지 량
    /// <summary>
    /// Raised by AddSkill to the highest cost among the added skills, so IncreaseSkillGauge caps
    /// the gauge at the most expensive skill's cost.
    /// </summary>
    int m_maxSkillGauge;                // 최대 스킬 게이지 량
    /// <summary>
    /// When false, IncreaseSkillGauge clears the gauge instead of adding to it.
    /// </summary>
    bool m_bIncreseableSkillGauge = true; // 스킬 게이지 상승 가능 여부

    public GameDefine.eSHIP_CLASS_TYPE m_eShipClass;

    public CombatShip()
    {
        // GetPowerRate and Attack test this type before casting a defender to CombatShip, so the
        // type tag must match the class.
        m_i32EachCombatObjectType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP;
    }

    public int GetCurGunPowerToCarrier()
    {
        return m_curGunPowerToCarrier;
    }

    public int GetCurAttackSkillGaugeRatio()
    {
        return m_curAttackSkillGaugeRatio;
    }

    public int GetCurBattleStartChargeSkillGaugeRatio()
    {
        return m_curBattleStartChargeSkillGaugeRatio;
    }

    public int GetCurCriticalRate()
    {
        return m_curCriticalAttackRate;
    }

    public int GetCurArmorPenetrationRate()
    {
        return m_curArmorPenetrationRate;
    }

    public int GetCurDamegeDecreaseRate()
    {
        return m_curDamegeDecreaseRate;
    }

    public int GetCurTurnChargePreemptiveGauge()
    {
        return m_curTurnChargePreemptiveGauge;
    }

    public int GetCurBattleStartChargePreemptiveGauge()
    {
        return m_curBattleStartChargePreemptiveGauge;
    }

    public int GetCurPreemptiveGauge()
    {
        return m_curPreemptiveGauge;
    }

    public int GetOriBattlePower()
    {
        return m_oriBattlePower;
    }

    public CombatSkill GetSkill(int index)
    {
        // An index at or past the end yields null, and AttackSequence checks for null before using
        // the skill.
        if (index < m_ListSkill.Count)
            return m_ListSkill[index];

        return null;
    }

    public List<CombatSkill> GetSkillList()
    {
        return m_ListSkill;
    }

    public CombatSkill GetCriticalAttack()
    {
        return m_criticalAttack;
    }

    public CombatCrowdControlDefence GetCCDefence()
    {
        return m_crowdControlDefence;
    }

    public CombatActiveBuff GetActiveBuff()
    {
        return m_activeBuff;
    }

    public bool GetIsAttackThisTurn()
    {
        return m_isAttackThisTurn;
    }

    public void SetIsAttackThisTurn(bool isAttackThisTurn)
    {
        m_isAttackThisTurn = isAttackThisTurn;
    }

    public override void DecCurDurability(int decreaseValue)
    {
        // Example: 500 damage with rate 200 gives ceil(500 × 200 × 0.001) = 100 removed, so the
        // base class receives 400.
        decreaseValue -= Mathf.CeilToInt(decreaseValue * m_curDamegeDecreaseRate * 0.001f);
        base.DecCurDurability(decreaseValue);
    }

    public CCombatTargetShipAbility GetTurnToShipClass()
    {
        return m_curTurnToShipClass;
    }

    public CCombatTargetShipAbility GetAccuracyRateToShipClass()
    {
        return m_curAccuracyRateToShipClass;
    }

    public CCombatTargetShipAbility GetArmorPenetrationRateToShipClass()
    {
        return m_curArmorPenetrationRateToShipClass;
    }

    public int CalculateAccuracy(GameDefine.eSHIP_CLASS_TYPE targetShipClass, int accuracyRateBonus)
    {                      
        // Accuracy goes through three steps. The per-class accuracy for the target's class is
        // adjusted by active buffs, then by crowd-control defence. The result, plus any skill
        // bonus, is combined with the base accuracy through BuffRef.GetTotalDirectly.
        int buffedAbility = m_activeBuff.CalculateActiveBuff (GameDefine.eCOMBAT_ABILITY_TYPE.ACCURACY_RATE_TO, m_curAccuracyRateToShipClass.GetAbility (targetShipClass));
        int ccdAbility = m_crowdControlDefence.CalculateAbility (GameDefine.eCOMBAT_ABILITY_TYPE.ACCURACY_RATE_TO, buffedAbility);
        int accuracy = (int) GameLogic.BuffEx.BuffRef.GetTotalDirectly (m_baseAccuracy, ccdAbility + accuracyRateBonus);
        // Clamped to at least 1. A non-positive result would otherwise leave IsShipHit no hit band
        // at all.
        return accuracy>0 ? accuracy : 1;
    }

    public int CalculateTurn(GameDefine.eSHIP_CLASS_TYPE targetShipClass)
    {
        // Uses the same buff-then-CC pipeline as CalculateAccuracy, applied to the per-class turn
        // value, but with no lower clamp. IsShipHit receives it as the defender's evasion weight.
        int buffedAbility = m_activeBuff.CalculateActiveBuff (GameDefine.eCOMBAT_ABILITY_TYPE.TURN_TO, m_curTurnToShipClass.GetAbility (targetShipClass));
        int ccdAbility = m_crowdControlDefence.CalculateAbility (GameDefine.eCOMBAT_ABILITY_TYPE.TURN_TO, buffedAbility);                    
        int turn = (int) GameLogic.BuffEx.BuffRef.GetTotalDirectly (m_baseTurn, ccdAbility);
        return turn;
    }
    /// <summary>
    /// 설정
    /// </summary>
    public void Set(
        BattleUser pOwnerUser,
		long uid,           // 소유주 타격 세력 uid
        string lordName,    // 소유주 타격 세력 이름
        long shipID, 
        int shipKind, 
        int shipDurability,
        int shipMaxDurability, 
        int gunPowerToAircraft,
        int gunPowerToShip,
        int gunPowerToTroop,
        int fireSpeed,
        int Armor, 
        int baseTurn,       //  함대 고유 선회 수치
        int TurnRate,
        int capGunpower,
        CombatShipSailPainting sailPainting,
        int gunPowerToCarrier,
        int attackSkillGaugeRatio,
        int baseAccuray,
        int accuracyRate,
        int autoRecoveryRate, 
        int criticalAttackRate,
        int turnToDestroyer,
        int turnToFrigate,
        int turnToSubmarine,
        int accuracyRateToDestroyer,
        int accuracyRateToFrigate,
        int accuracyRateToSubmarine,
        int armorPenetrationRate,
        int armorPenetrationRateToDestroyer,
        int armorPenetrationRateToFrigate,
        int armorPenetrationRateToSubmarine,
        int battleStartChargeSkillGaugeRatio,
        int damegeDecreaseRate,
        int turnChargePreemptiveGauge,
        int battleStartChargePreemptiveGauge,
        int oriBattlePower
        )
    {
        m_pOwnerUser = pOwnerUser;
        m_lordUid = uid;
        m_lordName = lordName;
        m_i64UID = shipID;
        m_i32Kind = shipKind;
        m_maxDurability = shipMaxDurability;
        m_curDurability = shipDurability;
        // Records the durability at load time, separate from the current value that
        // DecCurDurability lowers.
        m_oriDurability = m_curDurability;
        m_curGunPowerToAircraft = gunPowerToAircraft;
        m_curGunPowerToShip = gunPowerToShip;
        m_curGunPowerToTroop = gunPowerToTroop;
        m_curFireSpeed = fireSpeed;
        m_curArmor = Armor;
        m_baseTurn = baseTurn;
        m_curTurnRate = TurnRate;
        // Gunpowder starts full, so the current value and the max are equal after Set.
        m_curCapGunpowder = m_maxCapGunpowder = capGunpower;
        m_SailPainting = sailPainting;
        m_curGunPowerToCarrier = gunPowerToCarrier;
        m_curAttackSkillGaugeRatio = attackSkillGaugeRatio;
        m_curBattleStartChargeSkillGaugeRatio = battleStartChargeSkillGaugeRatio;
        m_baseAccuracy = baseAccuray;
        m_curAccuracyRate = accuracyRate;
        m_curArmorPenetrationRate = armorPenetrationRate;
        m_curCriticalAttackRate = criticalAttackRate;
        m_curDamegeDecreaseRate = damegeDecreaseRate;
        m_curTurnChargePreemptiveGauge = turnChargePreemptiveGauge;
        m_curBattleStartChargePreemptiveGauge = battleStartChargePreemptiveGauge;
        // The preemptive gauge always starts empty after Set, whatever it held before.
        m_curPreemptiveGauge = 0;
        m_oriBattlePower = oriBattlePower;

        // autoRecoveryRate is passed only to the crowd-control defence object, not stored on the
        // ship.
        m_crowdControlDefence.Set(autoRecoveryRate);        

        //      함대 고유 옵션 체크
        Datas.ShipInfoData shipInfo = Datas.ShipInfo.Find(m_i32Kind);
        // The ship table entry for m_i32Kind overrides the baseTurn and baseAccuray arguments
        // assigned above and sets the class. With no entry, m_eShipClass keeps its previous value
        // and the arguments stand.
        if(null != shipInfo)
        {
            m_eShipClass = (GameDefine.eSHIP_CLASS_TYPE)shipInfo.UnitClass;
            m_baseTurn = shipInfo.SpecTurn;
            m_baseAccuracy = shipInfo.SpecAccuracy;
        }

        // The general rate goes in as the base value beside the three class-specific ones.
        // GetAbility(NONE), the default in CalculateArmorPenetration, reads from these tables.
        m_curTurnToShipClass.SetAbility(TurnRate, turnToDestroyer, turnToFrigate, turnToSubmarine);
        m_curAccuracyRateToShipClass.SetAbility(accuracyRate, accuracyRateToDestroyer, accuracyRateToFrigate, accuracyRateToSubmarine);
        m_curArmorPenetrationRateToShipClass.SetAbility(armorPenetrationRate, armorPenetrationRateToDestroyer, armorPenetrationRateToFrigate, armorPenetrationRateToSubmarine);
    }

    public object Clone()
    {
        // Builds a new ship and copies the scalar stats. The sail painting, crowd-control defence,
        // active buff and per-class tables are replaced with their own Clone results rather than
        // shared references. The skill list, critical attack, skill gauge values and
        // gauge-increase flag keep the new object's constructor defaults.
        CombatShip targetShip = new CombatShip();
        targetShip.m_lordUid = m_lordUid;
        targetShip.m_lordName = m_lordName;
        targetShip.m_SailPainting = m_SailPainting;
        targetShip.m_plateIdx = m_plateIdx;
        targetShip.m_plateoffset = m_plateoffset;
        targetShip.m_curCapGunpowder = m_curCapGunpowder;
        targetShip.m_maxCapGunpowder = m_maxCapGunpowder;
        targetShip.m_curGunPowerToCarrier = m_curGunPowerToCarrier;

        targetShip.m_eShipClass = m_eShipClass;

        targetShip.m_pOwnerUser = m_pOwnerUser;
        targetShip.m_i64UID = m_i64UID;
        targetShip.m_i32EachCombatObjectType = m_i32EachCombatObjectType;
        targetShip.m_i32Kind = m_i32Kind;
        targetShip.m_maxDurability = m_maxDurability;
        targetShip.m_oriDurability = m_oriDurability;
        targetShip.m_curDurability = m_curDurability;
        targetShip.m_curGunPowerToAircraft = m_curGunPowerToAircraft;
        targetShip.m_curGunPowerToShip = m_curGunPowerToShip;
        targetShip.m_curGunPowerToTroop = m_curGunPowerToTroop;
        targetShip.m_curFireSpeed = m_curFireSpeed;
        targetShip.m_curArmor = m_curArmor;
        targetShip.m_baseTurn = m_baseTurn;
        targetShip.m_curTurnRate = m_curTurnRate;

        targetShip.m_baseAccuracy = m_baseAccuracy;
        targetShip.m_curAccuracyRate = m_curAccuracyRate;
        targetShip.m_curCapGunpowder = m_curCapGunpowder;
        targetShip.m_maxCapGunpowder = m_maxCapGunpowder;
        // This replaces the shared painting reference assigned earlier with a cloned one.
        targetShip.m_SailPainting = m_SailPainting.Clone();
        targetShip.m_curGunPowerToCarrier = m_curGunPowerToCarrier;
        targetShip.m_curAttackSkillGaugeRatio = m_curAttackSkillGaugeRatio;
        targetShip.m_curBattleStartChargeSkillGaugeRatio = m_curBattleStartChargeSkillGaugeRatio;
        targetShip.m_curCriticalAttackRate = m_curCriticalAttackRate;
        targetShip.m_curArmorPenetrationRate = m_curArmorPenetrationRate;
        targetShip.m_curDamegeDecreaseRate = m_curDamegeDecreaseRate;
        targetShip.m_curTurnChargePreemptiveGauge = m_curTurnChargePreemptiveGauge;
        targetShip.m_curBattleStartChargePreemptiveGauge = m_curBattleStartChargePreemptiveGauge;
        targetShip.m_curPreemptiveGauge = m_curPreemptiveGauge;
        targetShip.m_oriBattlePower = m_oriBattlePower;
        // Buff and CC state get their own Clone results, so per-attack updates on the copy go to
        // separate objects.
        targetShip.m_crowdControlDefence = m_crowdControlDefence.Clone();
        targetShip.m_activeBuff = m_activeBuff.Clone();

        targetShip.m_curTurnToShipClass = m_curTurnToShipClass.Clone();
        targetShip.m_curAccuracyRateToShipClass = m_curAccuracyRateToShipClass.Clone();
        targetShip.m_curArmorPenetrationRateToShipClass = m_curArmorPenetrationRateToShipClass.Clone();

        targetShip.m_isAttackThisTurn = m_isAttackThisTurn;
        return targetShip;
    }

    /// <summary>
    /// 함대간 함대 Tier 비교
	/// param a,b -> CombatUnit
    /// </summary>
    public static int CompareUnitTier(CombatUnit a, CombatUnit b)
    {
        // Orders by m_i32Kind ascending (−1, 0, 1), in the form List.Sort expects for a Comparison
        // delegate.
        if (a.m_i32Kind > b.m_i32Kind)
        {
            return 1;
        }
        else if (a.m_i32Kind < b.m_i32Kind)
        {
            return -1;
        }

        return 0;
    }

    public static int OnlyReportUnitTier(CombatUnit a, CombatUnit b)
    {
        // Mirror of CompareUnitTier: it orders by m_i32Kind descending.
        if (a.m_i32Kind < b.m_i32Kind)
        {
            return 1;
        }
        else if (a.m_i32Kind > b.m_i32Kind)
        {
            return -1;
        }

        return 0;
    }
    /// <summary>
    /// 현재 화약량
    /// </summary>
    public int GetCurCapGunpowder()
    {
        return m_curCapGunpowder;
    }
    /// <summary>
    /// 최대 화약량
    /// </summary>
    public int GetMaxCapGunpowder()
    {
        return m_maxCapGunpowder;
    }

    public CombatShipSailPainting GetSailPaintingInfo()
    {
        return m_SailPainting;
    }

    /// <summary>
    /// 화약 소모
    /// </summary>
    public double DecCurCapGunpowder()
    {
        // Gunpowder needed scales with fire speed in units of 10000. Example: fireSpeed 15000 with
        // a constant of 10 needs 15.
        double needGunpowderCount = m_curFireSpeed / 10000.0 * BattleManager.LOCAL_CONST_NEED_GUNPOWDER_COUNT;
        double ratio = 1.0;

        // When the store runs short, the attack still fires at reduced strength. Example: 6 left
        // of 15 needed gives ratio 0.4 and empties the store.
        if (m_curCapGunpowder < needGunpowderCount)
        {
            ratio = m_curCapGunpowder / needGunpowderCount;
            m_curCapGunpowder = 0;
        }
        else
        {
            // A fractional need is rounded up. A need of 12.3 removes 13, and the ratio stays 1.0.
            m_curCapGunpowder = m_curCapGunpowder - (int)Math.Ceiling(needGunpowderCount);
        }

        return ratio;
    }

    /// <summary>
    /// 공격력 비율 리턴
    /// </summary>
    public override double GetPowerRate(CEachCombatObject defenceObject = null)
    {
        // The default 1.0 applies when no defender is given, when the defender is not a ship, or
        // when no table entry matches.
        double ret = 1.0;

        if (null != defenceObject &&
            CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP == defenceObject.GetEachCombatObjectType())
        {
            // 전투력 보정 테이블
            List<int> civil_ratio = null;

            // The attacker's class chooses the ratio table. A class outside the three listed
            // leaves civil_ratio null and ret at 1.0.
            if (GameDefine.eSHIP_CLASS_TYPE.DESTROYER == m_eShipClass)
            {
                civil_ratio = BattleManager.LOCAL_CONST_DAMAGE_DESTROYER_TO_SHIP_RATIO;
            }
            else if (GameDefine.eSHIP_CLASS_TYPE.FRIGATE == m_eShipClass)
            {
                civil_ratio = BattleManager.LOCAL_CONST_DAMAGE_FRIGATE_TO_SHIP_RATIO;
            }
            else if (GameDefine.eSHIP_CLASS_TYPE.SUBMARINE == m_eShipClass)
            {
                civil_ratio = BattleManager.LOCAL_CONST_DAMAGE_SUBMARINE_TO_SHIP_RATIO;
            }

            if (null != civil_ratio)
            {
                // The cast relies on the ship-type check on the enclosing if.
                GameDefine.eSHIP_CLASS_TYPE eDefenceClassType = ((CombatShip)defenceObject).m_eShipClass;

                // Table slots are fixed by defender class: 0 destroyer, 1 frigate, 2 submarine.
                // The Count checks keep a short table from being indexed. Values are in units of
                // 10000, so 12000 means ×1.2.
                if (GameDefine.eSHIP_CLASS_TYPE.DESTROYER == eDefenceClassType &&
                        civil_ratio.Count >= 1)
                {
                    ret = civil_ratio[0] / 10000.0;
                }
                else if (GameDefine.eSHIP_CLASS_TYPE.FRIGATE == eDefenceClassType &&
                        civil_ratio.Count >= 2)
                {
                    ret = civil_ratio[1] / 10000.0;
                }
                else if (GameDefine.eSHIP_CLASS_TYPE.SUBMARINE == eDefenceClassType &&
                        civil_ratio.Count >= 3)
                {
                    ret = civil_ratio[2] / 10000.0;
                }
            }
        }

        // 공격력 계산
        return m_curFireSpeed / 10000.0 * ret;
    }

    /// <summary>
    /// 함정 공격 성공 여부 체크
    /// param rand -> rand값
    /// param targetShipClass -> 상대 함종
    /// param defenceTurnValue -> 방어 측 회항 값
    /// </summary>
    public bool IsShipHit(float rand, GameDefine.eSHIP_CLASS_TYPE targetShipClass, int defenceTurnValue, int AccuracyRateBonus = 0)
    {
        // The hit roll is weighted. Accuracy is the hit band, and accuracy plus the defender's
        // turn is the whole range.
        int accuracyRateValue = CalculateAccuracy(targetShipClass, AccuracyRateBonus);
        int totalRate = 0;
        totalRate = (accuracyRateValue + defenceTurnValue);

        int checkTotalRate = 0;
        // The roll is scaled into [0, totalRate); the modulo folds a product equal to totalRate
        // back to 0. Example: accuracy 80, turn 20, rand 0.75 gives 75 < 80, a hit. rand 0.85
        // gives 85, a miss.
        checkTotalRate = (int)(rand * totalRate) % totalRate;
        if (checkTotalRate < accuracyRateValue)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 공격 타겟 구하기
    /// param pDefender -> BattleUser
    /// </summary>
    public CEachCombatObject GetAttackTarget(BattleUser pDefender, UInt32 targetType, ref Framework.WellRandom.Random WellRand)
    {
        if (null == pDefender)
        {
            return null;
        }

        // This consumes one WellRand draw per call, but only when a defender exists.
        int randVal = WellRand.Range(0, 10000);

        // The defender picks which of its objects is hit, using the draw, the target type and this
        // ship's class.
        CEachCombatObject defenceObject = pDefender.GetEachCombatObjectForTarget(targetType, randVal, m_eShipClass);

        return defenceObject;
    }

    /// <summary>
    /// 함정의 공격(타겟, 공격력, 명중율 적용)
    /// param pDefenceObject -> 방어측, BattleUser
    /// param pSkillMissileData -> 선제 공격 스킬 정보
    /// </summary>
    public Damage.AttackData Attack(CEachCombatObject pDefenceObject, BattleUser pDefender, ShipSkillMissileData pSkillMissileData, ref Int64 checkSum, ref Framework.WellRandom.Random WellRandTurn)
    {
        // A null target returns before any gunpowder is spent.
        if (null == pDefenceObject)
            return null;

        double gunPower = 0;
        // Gunpowder is consumed here before the hit roll, so a miss still costs a shot.
        double powerRate = DecCurCapGunpowder();

        gunPower = GetPowerRate(pDefenceObject) * powerRate;

        // gunPower only gates the attack here. The damage below scales GetCurGunPowerToShip or
        // GetCurGunPowerToAircraft by the gunpowder ratio instead. When the gate fails, no
        // AttackData is recorded.
        if (gunPower <= 0)
        {
            return null;
        }

        // The entry's index is its position in this ship's attack list. Later code in
        // AttackSequence reads entry 0 of that list.
        AttackData data = new AttackData(m_Damage.m_AttackData.Count);
        m_Damage.m_AttackData.Add(data);

        double gunPowerAircraft = 0;
        double gunPowerShip = 0;        
        bool isMiss = false;

        // Drawn for every attack, even precision fire or a miss, so WellRandTurn advances by the
        // same count on each call.
        float accuracyRand = WellRandTurn.NextFloat();
        int AccuracyRateBonus = 0; //추가 명중률
        int PowerRate = 10000;     //공격력증가 (10000 = 100%)
        int CriticalRate = 0;      //크리티컬 공격력
        int CriticalPowerRate = 10000; //크리티컬 증가공격력 (10000 = 100%)
        bool IsPrecisionFire = false;

        int checkSumDamage = 0;
        // Missile data replaces the normal-attack defaults. Rates are in units of 10000:
        // m_PowerRate 12000 plus m_AdditionalPowerRate 3000 gives ×1.5.
        if (pSkillMissileData != null)
        {
            AccuracyRateBonus = pSkillMissileData.m_AccuracyRateBonus;
            PowerRate = pSkillMissileData.m_PowerRate + pSkillMissileData.m_AdditionalPowerRate;
            CriticalRate = pSkillMissileData.m_CriticalRate;
            CriticalPowerRate = pSkillMissileData.m_CriticalPowerRate + pSkillMissileData.m_AdditionalPowerRate;
            IsPrecisionFire = pSkillMissileData.m_IsPrecisionFire;
        }

        if (CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP == pDefenceObject.GetEachCombatObjectType())
        {
            CombatShip defenceShip = (CombatShip)pDefenceObject;
            // The defender's buff and CC objects are notified that it was targeted before any roll
            // is made.
            defenceShip.CheckingShipTargeted();
            // Precision fire skips the hit roll entirely and always deals damage.
            if (IsPrecisionFire)
            {
                gunPowerShip = GetCurGunPowerToShip() * powerRate;
            }
            else
            {
                if (IsShipHit(accuracyRand, defenceShip.m_eShipClass, defenceShip.CalculateTurn(m_eShipClass), AccuracyRateBonus))
                {
                    //적중 성공                 
                    gunPowerShip = GetCurGunPowerToShip() * powerRate;
                }
                else
                {
                    //적중 실패                 
                    isMiss = true;
                    data.m_eTargetHitType = GameDefine.eCOMBAT_HIT_TYPE.MISSILE_MISSING;
                }
            }

            // Only reached on a hit. A miss leaves damage 0 and adds nothing to checkSum.
            if (gunPowerShip > 0)
            {
                // Effective armor after penetration against this defender's class. See
                // CalculateArmorPenetration.
                int curArmorIncludedPenetration = CalculateArmorPenetration(defenceShip.GetCurArmor(), defenceShip.m_eShipClass);
                int rand = WellRandTurn.Range(0, 10000) % 10000;
                // A second WellRandTurn draw decides the critical hit. A critical uses
                // CriticalPowerRate in place of PowerRate; the two multipliers never stack.
                if (rand <= CriticalRate)
                {
                    gunPowerShip *= CriticalPowerRate * 0.0001f;
                    data.m_isCriticalDamaged = true;
                }
                else
                {
                    gunPowerShip *= (float)PowerRate* 0.0001f;
                }
                // Both the damage formula and the armor term come from BattleManager, and the
                // result is an integer damage value.
                checkSumDamage = BattleManager.ComputeShipDamage(gunPowerShip, curArmorIncludedPenetration);

                if (checkSumDamage > 0)
                {
                    // Damage is only queued on the defender here. Damaged applies it to durability
                    // later.
                    defenceShip.m_Damage.m_decHPObject += checkSumDamage;
                    data.m_iAttackDamage = checkSumDamage;
                    // 스킬(미사일) 사용은 스킬게이지는 증가시키지 않는다.
                    if (pSkillMissileData == null)
                    {    //공격한 유닛의 스킬 게이지 충전(비율)
                        // Only normal attacks that deal positive damage raise the attacker's
                        // gauge. Skill missiles pass pSkillMissileData and are excluded.
                        IncreaseSkillGauge(GetCurAttackSkillGaugeRatio());
                    }
                                           
                }

                // The weights 2 to 5 cover target UID, kind, this hit's damage and the defender's
                // accumulated pending damage. Weight 6 covers the attacker's gauge, read after the
                // increase above. Changing the order of these updates changes the checksum.
                checkSum += defenceShip.GetUID() * 2 + defenceShip.GetKind() * 3 + checkSumDamage * 4 + defenceShip.m_Damage.m_decHPObject * 5 + GetCurSkillGauge() * 6;
            }
        }
        else if (CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT == pDefenceObject.GetEachCombatObjectType())
        {
            // Aircraft use the base-class IsHit against their buffed turn. This path has no
            // critical roll, no power-rate multiplier and no skill-gauge gain.
            if (!IsHit(accuracyRand, pDefenceObject.GetBuffedTurn()))
            {
                isMiss = true;
            }

            if (isMiss)   //miss
            {
                data.m_eTargetHitType = GameDefine.eCOMBAT_HIT_TYPE.MISSILE_MISSING;
            }
            else   //hit
            {
                gunPowerAircraft = GetCurGunPowerToAircraft() * powerRate;
            }

            if (gunPowerAircraft > 0)
            {
                int curArmorIncludedPenetration = CalculateArmorPenetration(pDefenceObject.GetCurArmor());
                checkSumDamage = BattleManager.ComputeAircraftDamage(gunPowerAircraft, curArmorIncludedPenetration);
                if (checkSumDamage > 0)
                {
                    pDefenceObject.m_Damage.m_decHPObject += checkSumDamage;
                    data.m_iAttackDamage = checkSumDamage;
                }

                // Unlike the ship branch, this checksum uses the defending user's m_uid rather
                // than the target's UID, and has no skill-gauge term.
                checkSum += pDefender.m_uid * 2 + pDefenceObject.GetKind() * 3 + checkSumDamage * 4 + pDefenceObject.m_Damage.m_decHPObject * 5;
            }
        }

        // The skill caller gets the dealt damage back, or 0 on a miss.
        if (pSkillMissileData != null)
            pSkillMissileData.m_HitDamageToTarget = checkSumDamage;

        // Target identity is filled in even on a miss, so the entry still records who was fired
        // at.
        data.m_TargetUID = pDefenceObject.GetUID();
        data.m_eTargetType = pDefenceObject.GetEachCombatObjectType();
        return data;
    }

    public bool AttackSequence(UInt32 targetType, BattleUser pAttacker, BattleUser pDefender, ref Int64 checkSum
        , ref Framework.WellRandom.Random WellRand , ref Framework.WellRandom.Random WellRandTurn, bool bCheckSkillAttack = true, int iSelectSkillIndex = -1, CEachCombatObject pMainTargetObject = null)
    {
        // A ship with no fire speed, no gunpowder or no durability takes no action and consumes no
        // random draws.
        if (null == pAttacker || null == pDefender || false == IsAttackAble())
        {
            return false;
        }

        /// 항모가 없는데 항모를 타겟으로 하지 않는다.
        if (targetType == (UInt32)GameDefine.eEACH_COMBAT_UNIT_TYPE.ECU_AIRCRAFT &&
            pDefender.m_AircraftList.Count <= 0)
        {
            return false;
        }

        // The attacker's buff and CC objects are notified of the attack before any skill or shot
        // is resolved.
        CheckingShipAttack();

        if (true == bCheckSkillAttack)
        {
            // Enemy ships are the attack candidates and friendly ships the buff candidates. A used
            // skill ends the turn without a normal attack.
            CombatSkill skill = PickActiveSkill(pDefender.m_ListShips.Cast<CEachCombatObject>().ToList(), pAttacker.m_ListShips.Cast<CEachCombatObject>().ToList(), ref WellRand);
            BattleManager.WriteBattleLog(writer => BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "AttackSequence PickActiveSkill bCheckSkillAttack = true", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn));

            // A picked skill that fails in Use falls through to the critical and normal attack
            // steps.
            if (null != skill && skill.Use(targetType, pDefender, ref checkSum, ref WellRand, ref WellRandTurn))
            {
                BattleManager.WriteBattleLog(writer
                    => BattleManager.WriteManualBattleUseWellRandLog
                    (writer,
                    ManualBattleManager.Instance.manualBattle.m_iCurTurn,
                    "AttackSequence PickActiveSkill bCheckSkillAttack = true skill.Use", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn)
                    );

                return true;
            }
        }
        else if (iSelectSkillIndex >= 0)
        {
            // When automatic picking is off, a caller-chosen skill index is used against the troop
            // type with the given main target. An out-of-range index returns null and falls
            // through.
            CombatSkill skill = GetSkill(iSelectSkillIndex);
            if (null != skill && skill.Use((UInt32)GameDefine.eEACH_COMBAT_UNIT_TYPE.ECU_TROOP, pDefender, ref checkSum, ref WellRand, ref WellRandTurn, pMainTargetObject))
            {
                BattleManager.WriteBattleLog(writer => BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "AttackSequence PickActiveSkill bCheckSkillAttack = false skill.Use", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn));

                return true;
            }
        }

        BattleManager.WriteBattleLog(writer => BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "AttackSequence CheckSkill End", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn));

        // Drawn on every path that reaches here, even when the target type rules out a critical,
        // so the WellRand sequence stays fixed.
        int criticalRand = WellRand.Range(0, 10000);
        BattleManager.WriteBattleLog(writer => BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "AttackSequence criticalRand", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn));

        bool isAttackCompleted = false;
        CEachCombatObject defenceObject = null;

        // Critical attacks apply only to the troop target type. Example: a critical rate of 1500
        // succeeds for draws 0 to 1500.
        if (targetType == (UInt32)GameDefine.eEACH_COMBAT_UNIT_TYPE.ECU_TROOP &&
            criticalRand <= GetCurCriticalRate() % 10000)
        {
            CombatSkill criticalAttack = GetCriticalAttack();
            if (true == criticalAttack.Use(targetType, pDefender, ref checkSum, ref WellRand, ref WellRandTurn, pMainTargetObject))
            {
                isAttackCompleted = true;
                // The critical attack's target is read back from the first attack entry it
                // recorded and looked up among the defender's ships.
                defenceObject = pDefender.FindInShipList(m_Damage.m_AttackData[0].m_TargetUID);

                BattleManager.WriteBattleLog(writer => BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "AttackSequence criticalAttack.Use", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn));
            }
        }

        if (isAttackCompleted == false)
        {
            // A caller-supplied main target skips random target selection and saves a WellRand
            // draw.
            if (pMainTargetObject == null)
                defenceObject = GetAttackTarget(pDefender, targetType, ref WellRand);
            else
                defenceObject = pMainTargetObject;

            BattleManager.WriteBattleLog(writer => BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "AttackSequence GetAttackTarget", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn));

            // Attack returns null for a null target or zero power, and the turn then reports no
            // attack.
            if (null != Attack(defenceObject, pDefender, null, ref checkSum, ref WellRandTurn))
            {
                isAttackCompleted = true;
            }

            BattleManager.WriteBattleLog(writer => BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "AttackSequence Attack(", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn));
        }

        if (true == isAttackCompleted)
        {
            // Against the troop type, non-submarine attackers split their first hit into several
            // displayed hits. The split only rewrites attack entries; the pending damage already
            // added to the defender is unchanged.
            if (targetType == (UInt32)GameDefine.eEACH_COMBAT_UNIT_TYPE.ECU_TROOP && m_eShipClass != GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
            {
                CombatShip targetShip = defenceObject as CombatShip;
                if (targetShip != null)
                {
                    int total_attack_count = 1;
                    List<int> attack_damage_list = new List<int>();
                    // Destroyers and frigates both make three hits against non-submarine ships and
                    // one against a submarine. Every other case keeps one hit.
                    if (m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.DESTROYER)
                    {
                        if (targetShip.m_eShipClass != GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
                            total_attack_count = 3;
                    }
                    else if (m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.FRIGATE)
                    {
                        if (targetShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
                            total_attack_count = 1;
                        else
                            total_attack_count = 3;
                    }

                    if (total_attack_count > 1)
                    {
                        int total_attack_damage = m_Damage.m_AttackData[0].m_iAttackDamage;
                        int total_attack_damage_after_divide = 0;
                        for (int i = 0; i < total_attack_count; ++i)
                        {
                            // Integer division floors each share, and the remainder goes to the
                            // first hit. Example: 100 over 3 gives 33 each, sum 99, so the result
                            // is 34, 33, 33.
                            int damage = total_attack_damage / total_attack_count;
                            attack_damage_list.Add(damage);
                            total_attack_damage_after_divide += damage;
                        }

                        if (total_attack_damage_after_divide != total_attack_damage)
                        {
                            int diff = total_attack_damage - total_attack_damage_after_divide;
                            attack_damage_list[0] += diff;
                        }

                        for (int i = 0; i < attack_damage_list.Count; ++i)
                        {
                            // Existing entries are overwritten in place. Missing ones are created
                            // by copying target, hit type, critical flag, skill kind and bullet
                            // type from entry 0.
                            if (i >= m_Damage.m_AttackData.Count)
                            {
                                Damage.AttackData addAttackData = new Damage.AttackData
                                    (i, m_Damage.m_AttackData[0].m_TargetUID, 
                                    m_Damage.m_AttackData[0].m_eTargetType, m_Damage.m_AttackData[0].m_eTargetHitType, m_Damage.m_AttackData[0].m_isCriticalDamaged, 
                                    attack_damage_list[i], m_Damage.m_AttackData[0].m_eSkillKind, m_Damage.m_AttackData[0].m_eBulletType);
                                m_Damage.m_AttackData.Add(addAttackData);
                            }
                            else
                            {
                                m_Damage.m_AttackData[i].m_iAttackDamage = attack_damage_list[i];
                            }
                        }
                    }
                }
            }

            return true;
        }

        return false;
    }

    public int CalculateArmorPenetration(int enemyArmor, GameDefine.eSHIP_CLASS_TYPE classType = GameDefine.eSHIP_CLASS_TYPE.NONE)
    {
        // This rate is a percentage (0.01), unlike the 10000-based rates elsewhere. Example: armor
        // 200 at 15 removes ceil(30) = 30, leaving 170 effective armor.
        int targetUnitArmor = (int)Math.Ceiling(enemyArmor * (m_curArmorPenetrationRateToShipClass.GetAbility(classType) * 0.01f));
        return enemyArmor - targetUnitArmor;
    }

    /// <summary>
    /// 공격가능상태 체크
    /// </summary>
    public bool IsAttackAble()
    {
        // All three resources must be positive. Running out of any one of them stops the ship from
        // attacking.
        if (m_curFireSpeed <= 0)
        {
            return false;
        }

        if (m_curCapGunpowder <= 0)
        {
            return false;
        }

        if (m_curDurability <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 선제 게이지 증감
    /// </summary>
    public void IncreasePreemptiveGauge(int increase)
    {
        // A negative increase works as a decrease and is floored at 0.
        m_curPreemptiveGauge += increase;
        if (m_curPreemptiveGauge < 0)
            m_curPreemptiveGauge = 0;
    }

    /// <summary>
    /// 전투 종료시 초기화
    /// </summary>
    public void InitPreemptiveGauge()
    {
        m_curPreemptiveGauge = 0;
    }

    /// <summary>
    /// 방어 중일때 받은 데미지가 존재하면 선제 게이지 보정
    /// </summary>
    public bool Damaged(bool isIncreasableHitGauge)
    {
        // Nothing happens unless damage was queued by an attack. DecCurDurability applies the
        // damage reduction.
        if (m_Damage.m_decHPObject > 0)
        {
            DecCurDurability(m_Damage.m_decHPObject);

            if (isIncreasableHitGauge)
            {
                // The share of max durability lost, capped at 1.0 and truncated to four decimals.
                // Example: 250 of 1000 gives 0.25. The factor uses the damage queued before
                // reduction.
                float fGagueFactor = m_Damage.m_decHPObject / (float)GetMaxDurability();
                if (fGagueFactor > 1.0f)
                    fGagueFactor = 1.0f;
                else
                    fGagueFactor = (int)(fGagueFactor * 10000) / 10000.0f;

                // The ratio constant is scaled by the factor, rounded up, and capped by its own
                // max constant.
                int preemptiveGaugeAmount = (int)Math.Ceiling(fGagueFactor * BattleManager.LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_RATIO);
                if (preemptiveGaugeAmount > BattleManager.LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_MAX)
                    preemptiveGaugeAmount = BattleManager.LOCAL_CONST_SHIP_DEFENCE_PREEMPTIVE_GAUGE_MAX;

                IncreasePreemptiveGauge(preemptiveGaugeAmount);
                //방어중일때 공격당한 유닛 스킬 게이지 충전
                int skillGaugeAmount = (int)Math.Ceiling(fGagueFactor * BattleManager.LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_RATIO);
                // The skill-gauge gain is scaled and capped the same way, then passed through
                // IncreaseSkillGauge, which enforces the gauge max and the increase flag.
                if (skillGaugeAmount > BattleManager.LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_MAX)
                    skillGaugeAmount = BattleManager.LOCAL_CONST_SHIP_DAMAGED_SKILL_GAUGE_MAX;
                IncreaseSkillGauge(skillGaugeAmount);
            }

            return true;
        }

        return false;
    }

    public void AddSkill(PROTOCOL.FLATBUFFERS.MAIL_COMBAT_SKILL mailCombatSkill, ref Framework.WellRandom.Random WellRand)
    {
        // Skills beyond the second are silently ignored.
        if (m_ListSkill.Count >= 2)
            return;

        CombatSkill skill = new CombatSkill();
        skill.Set(this, mailCombatSkill, ref WellRand);

        m_ListSkill.Add(skill);

        // The gauge max tracks the most expensive skill so far. A later skill with a lower cost
        // leaves it unchanged.
        if (m_maxSkillGauge < skill.GetCost())
        {
            m_maxSkillGauge = skill.GetCost();
        }
    }

    public int GetCurSkillGauge()
    {
        return m_curSkillGauge;
    }

    public int GetMaxSkillGauge()
    {
        return m_maxSkillGauge;
    }

    public void InitSkillGauge()
    {
        m_curSkillGauge = 0;
    }

    public void IncreaseSkillGauge(int increase)
    {
        // A disabled gauge is cleared on every attempted increase, not merely frozen.
        if (false == m_bIncreseableSkillGauge)
        {
            m_curSkillGauge = 0;
            return;
        }

        // Clamped to the max set by AddSkill. With max 0 (no skills), the gauge stays at 0.
        m_curSkillGauge += increase;
        if (m_curSkillGauge > m_maxSkillGauge)
        {
            m_curSkillGauge = m_maxSkillGauge;
        }
    }

    public void DecreaseSkillGauge(int decrease)
    {
        // Floored at 0, so spending more than the gauge holds simply empties it.
        m_curSkillGauge -= decrease;
        if (m_curSkillGauge < 0)
        {
            m_curSkillGauge = 0;
        }
    }

    public void SetIncreseableSkillGauge(bool bIncreseableGauge)
    {
        m_bIncreseableSkillGauge = bIncreseableGauge;
    }

    /// <summary>
    /// Picks a skill, or null, for AttackSequence. It first finds the highest cost among skills
    /// whose activation condition holds, and the highest cost among all skills.
    /// </summary>
    public CombatSkill PickActiveSkill(List<CEachCombatObject> attackTargetList, List<CEachCombatObject> activeBuffTargetList, ref Framework.WellRandom.Random WellRand)
    {
        bool bExistActivation = false;
        int maxCost_Activation = 0;
        int maxCost_NonActivation = 0;
        for (int index = 0; index < m_ListSkill.Count; index++)
        {
            CombatSkill skill = m_ListSkill[index];
            if (skill == null)
                continue;

            int cost = skill.GetCost();

            // Activation is judged against the enemy list for attack skills and the friendly list
            // for buff skills.
            if (skill.IsActivation(attackTargetList, activeBuffTargetList) == CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
            {
                if (maxCost_Activation < cost)
                {
                    maxCost_Activation = cost;
                }

                bExistActivation = true;
            }

            if (maxCost_NonActivation < cost)
            {
                maxCost_NonActivation = cost;
            }
        }

        // Without an activatable skill of positive cost, no skill is used and no random draw is
        // consumed.
        if (bExistActivation == false || maxCost_Activation == 0)
            return null;

        // A lambda cannot capture a ref parameter, so the generator is read into a local for
        // FindFunc to use.
        var localWellRand = WellRand;

        // Collects skills with exactly the given cost and picks one at random. The match is on
        // cost only, not on activation.
        Func<int, CombatSkill> FindFunc = (int cost) =>
        {
            List<CombatSkill> cost7List = new List<CombatSkill>();
            for (int index = 0; index < m_ListSkill.Count; index++)
            {
                CombatSkill skill = m_ListSkill[index];
                if (skill == null)
                    continue;

                if (skill.GetCost() == cost)
                {
                    cost7List.Add(skill);
                }
            }

            CombatSkill skillTemp = null;
            if (cost7List.Count > 0)
            {
                int randIndex = localWellRand.Range(0, cost7List.Count - 1);
                skillTemp = cost7List[randIndex];
                cost7List.Clear();
            }
            return skillTemp;
        };

        // When the best activatable skill is also the most expensive skill overall, a skill of
        // that cost is picked without an extra roll.
        if (maxCost_Activation == maxCost_NonActivation)
            return FindFunc(maxCost_NonActivation);

        // Otherwise a roll against ShipSkillNonHighestCostUseRate decides whether to fire the
        // cheaper activatable skill now or to use no skill this turn.
        int randnum = WellRand.Range(0, 10000) % 10000;
        if (randnum <= Datas.ConstInfo.ShipSkillNonHighestCostUseRate)
            return FindFunc(maxCost_Activation);

        // 최 고 비용 스킬을 사용하지 않는다.
        return null;
    }

    public static void GetDealAdvantageClass(
        GameDefine.eSHIP_CLASS_TYPE attackerClass,
        out GameDefine.eSHIP_CLASS_TYPE eUpClass,
        out GameDefine.eSHIP_CLASS_TYPE eDownClass)
    {
        // Assumes DESTROYER, FRIGATE and SUBMARINE are consecutive enum values. Example: destroyer
        // gives up frigate and down submarine; submarine gives up destroyer and down frigate.
        int index = (int)attackerClass - (int)GameDefine.eSHIP_CLASS_TYPE.DESTROYER;

        eUpClass = (GameDefine.eSHIP_CLASS_TYPE)(((index + 1) % 3) + (int)GameDefine.eSHIP_CLASS_TYPE.DESTROYER); // 구축함 < 프리깃함 <  잠수함 < 구축함
        eDownClass = (GameDefine.eSHIP_CLASS_TYPE)(((index + 2) % 3) + (int)GameDefine.eSHIP_CLASS_TYPE.DESTROYER);
    }

    public void CheckingShipAttack()
    {
        // Called once per AttackSequence before any action, so both components see the attack
        // event.
        m_crowdControlDefence.CheckingShipAttack();
        m_activeBuff.CheckingShipAttack();
    }
    public void CheckingShipTargeted()
    {
        // Called from Attack on the defending ship before the hit roll.
        m_crowdControlDefence.CheckingShipTargeted();
        m_activeBuff.CheckingShipTargeted();
    }
    public void CheckingAircraftTargeted()
    {
        m_crowdControlDefence.CheckingAircraftTargeted();
        m_activeBuff.CheckingAircraftTargeted();
    }
}
