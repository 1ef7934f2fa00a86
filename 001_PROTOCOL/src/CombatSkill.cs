/*
 * Turns one skill record from a combat message into a ship's active skill, then decides its
 * targets, checks whether it can fire and carries it out. Set must run first: it fills the owner,
 * cost, target count, target-type lists, missile data, crowd-control offense, passive buffs and
 * special abilities, and until it runs the owner stays null, so the other methods return null,
 * false or eCONDITION_NONE. IsActivation reports whether the skill can fire. Use spends the gauge,
 * then passes each missile through Attack against enemies and through UseActiveBuff for allies.
 * CombatSpecialAbility changes the per-missile data and adds buffs along the way.
 */
using System;
using System.Collections.Generic;
using PROTOCOL.FLATBUFFERS;
using Datas;
using DEFINE;

public class CombatSkill
{
    /// <summary>
    /// Stays NONE when Set returns early, and IsActivation then answers eCONDITION_NONE.
    /// </summary>
    private GameDefine.eSHIP_SKILL_KIND m_kind = GameDefine.eSHIP_SKILL_KIND.NONE;
    private GameDefine.eSHIP_SKILL_TYPE m_type = GameDefine.eSHIP_SKILL_TYPE.NONE;

    /// <summary>
    /// Skill gauge spent by one Use; IsActivation, Use and GetSkillGaugeRate all compare the
    /// owner's current gauge against it.
    /// </summary>
    private int m_cost = 0;
    /// <summary>
    /// Number of attack passes in Attack and the count handed to target selection; a negative value
    /// makes Attack use the whole target list, and 0 gives no passes.
    /// </summary>
    private int m_targetCount = 0;

    /// <summary>
    /// Assigned only in Set; every method that needs it checks for null first and returns early.
    /// </summary>
    private CombatShip m_owner = null;

    /// <summary>
    /// Enemy target kinds from the message; MakeSkillEnemyTarget ORs them into a flag mask.
    /// </summary>
    private List<SKILL_TARGET_TYPE> m_attackTargetType = new List<SKILL_TARGET_TYPE>();
    /// <summary>
    /// Ally target kinds from the message; MakeSkillAllyTarget ORs them into a flag mask that may
    /// include SELF.
    /// </summary>
    private List<SKILL_TARGET_TYPE> m_activeBuffTargetType = new List<SKILL_TARGET_TYPE>();
    /// <summary>
    /// One entry per missile; Attack fires every entry at each target in turn.
    /// </summary>
    private List<ShipSkillMissileData> m_missileData = new List<ShipSkillMissileData>();
    /// <summary>
    /// Keyed by kind, so at most one buff per kind; Set keeps the first entry of a kind.
    /// </summary>
    private Dictionary<GameDefine.eSHIP_SKILL_PASSIVE_BUFF_KIND, ShipSkillPassiveBuff> m_passiveBuffData = new Dictionary<GameDefine.eSHIP_SKILL_PASSIVE_BUFF_KIND, ShipSkillPassiveBuff>();
    /// <summary>
    /// Read by Attack for each missile and by UseActiveBuff for buff targets.
    /// </summary>
    private CombatSpecialAbility m_specialAbility = new CombatSpecialAbility();

    /// <summary>
    /// Filled in Set and tried on each ship that takes damage.
    /// </summary>
    private CombatCrowdControlOffense m_crowdControlOffense = new CombatCrowdControlOffense();

    /// <summary>
    /// Table row matched by ship kind, skill kind and type; stays null when no row matches.
    /// </summary>
    public ShipSkillInfoData m_SkillInfoData;
    /// <summary>
    /// Result of IsActivation; the checks run in a fixed order, so a lack of gauge is reported
    /// before a lack of targets.
    /// </summary>
    public enum eSKILL_ACTIVATE_CONDITION
    {
        eCONDITION_NONE,    /// 스킬 발동할 수 없는 불가능한 상황. 별도 처리 없음. 
        eACTIVATE,          /// 스킬 발동 가능.
        eLACK_SKILLGAUGE,   /// 스킬게이지 부족.
        eNOT_VALID_TARGET,  /// 발동가능한 타깃 없음.

        eCONDITION_MAX
    };

    public GameDefine.eSHIP_SKILL_KIND GetKind()
    {
        return this.m_kind;
    }

    public GameDefine.eSHIP_SKILL_TYPE GetType()
    {
        return this.m_type;
    }

    public List<SKILL_TARGET_TYPE> GetAttackTargetType()
    {
        return this.m_attackTargetType;
    }

    public List<SKILL_TARGET_TYPE> GetActiveBuffTargetType()
    {
        return this.m_activeBuffTargetType;
    }

    public List<ShipSkillMissileData> GetMissileData()
    {
        return this.m_missileData;
    }

    public Dictionary<GameDefine.eSHIP_SKILL_PASSIVE_BUFF_KIND, ShipSkillPassiveBuff> GetPassiveBuffData()
    {
        return this.m_passiveBuffData;
    }

    public CombatSpecialAbility GetSpecialAbility()
    {
        return m_specialAbility;
    }

    public int GetCost()
    {
        return this.m_cost;
    }

    public int GetTargetCount()
    {
        return this.m_targetCount;
    }

    public CombatCrowdControlOffense GetCCOffense()
    {
        return this.m_crowdControlOffense;
    }

    /// <summary>
    /// Fills the skill from one message record. It appends to lists and dictionaries without
    /// clearing them, so a second call adds to what the first stored. owner must be non-null,
    /// because owner.GetKind() is called on it.
    /// </summary>
    public void Set(CombatShip owner, MAIL_COMBAT_SKILL mailCombatSkill, ref Framework.WellRandom.Random WellRand)
    {
        // A missing record or a kind of 0 or less leaves the skill unset: owner null and kind
        // NONE.
        if (mailCombatSkill == null || mailCombatSkill.Kind <= 0)
        {
            return;
        }

        m_owner = owner;

        m_kind = (GameDefine.eSHIP_SKILL_KIND)mailCombatSkill.Kind;
        m_type = (GameDefine.eSHIP_SKILL_TYPE)mailCombatSkill.Type;
        
        m_cost = mailCombatSkill.Cost;
        m_targetCount = mailCombatSkill.TargetCount;

        // Looked up after m_kind and m_type are set, because the search matches on both.
        m_SkillInfoData = FindShipSkillInfoData(owner.GetKind(), m_kind, m_type);

        // Target types are cast and kept in message order; duplicates are kept too, which does no
        // harm since they are later ORed into a mask.
        for (int ii = 0; ii < mailCombatSkill.AttackTargetTypeLength; ii++)
        {
            SKILL_TARGET_TYPE target = (SKILL_TARGET_TYPE)mailCombatSkill.GetAttackTargetType(ii);
            m_attackTargetType.Add(target);
        }

        for (int ii = 0; ii < mailCombatSkill.ActiveBuffTargetTypeLength; ii++)
        {
            SKILL_TARGET_TYPE target = (SKILL_TARGET_TYPE)mailCombatSkill.GetActiveBuffTargetType(ii);
            m_activeBuffTargetType.Add(target);
        }

        for (int ii = 0; ii < mailCombatSkill.MissileDataLength; ii++)
        {
            MAIL_SHIP_SKILL_MISSILE_DATA missileData = mailCombatSkill.GetMissileData(ii);
            // Null missile entries are skipped, so m_missileData can be shorter than
            // MissileDataLength.
            if (missileData == null)
            {
                continue;
            }

            // Only the four rate fields are copied; the per-shot fields start at their defaults
            // and are reset again by Attack.
            ShipSkillMissileData setData = new ShipSkillMissileData();
            setData.m_AccuracyRateBonus = missileData.AccuracyRateBonus;
            setData.m_PowerRate = missileData.PowerRate;
            setData.m_CriticalRate = missileData.CriticalRate;
            setData.m_CriticalPowerRate = missileData.CriticalPowerRate;

            m_missileData.Add(setData);
        }

        for (int ii = 0; ii < mailCombatSkill.CrowdControlLength; ++ii)
        {
            MAIL_CROWD_CONTROL mailCrowdControl = mailCombatSkill.GetCrowdControl(ii);

            // Entries with kind 0 or below carry no crowd control and are skipped.
            if (mailCrowdControl.Kind <= 0)
            {
                continue;
            }
            int policyRand = WellRand.Range(0, 0);
            int powerRand = WellRand.Range(0, 0);

            CrowdControlInfo cc = new CrowdControlInfo();
            // Builds the effect from the message's index, kind, power, value type, maintain turn
            // and recovery-ignore turn.
            cc.Set(
                    mailCrowdControl.Index,
                    (GameDefine.eCROWD_CONTROL_KIND)mailCrowdControl.Kind,
                    mailCrowdControl.Power,
                    (VALUE_TYPE)mailCrowdControl.ValueType,
                    mailCrowdControl.MaintainTurn,
                    mailCrowdControl.RecoveryIgnoreTurn
                    );

            // Registered with its rate and casting type; TryCasting in Attack later uses them.
            m_crowdControlOffense.Set(mailCrowdControl.Rate, cc, (CROWD_CONTROL_CASTING_TYPE)mailCrowdControl.CastingType);
        }

        for (int ii = 0; ii < mailCombatSkill.PassiveBuffLength; ii++)
        {
            MAIL_SHIP_SKILL_PASSIVE_BUFF mailPassiveBuff = mailCombatSkill.GetPassiveBuff(ii);
            if (mailPassiveBuff == null)
            {
                continue;
            }

            ShipSkillPassiveBuff passiveBuff = new ShipSkillPassiveBuff();
            passiveBuff.m_Kind = (GameDefine.eSHIP_SKILL_PASSIVE_BUFF_KIND)mailPassiveBuff.Kind;
            // Kind 0 means an empty slot and is dropped.
            if (passiveBuff.m_Kind == 0)
            {
                continue;
            }

            // When a kind repeats, the first value read wins and later ones are ignored.
            if (m_passiveBuffData.ContainsKey(passiveBuff.m_Kind) == true)
            {
                continue;
            }

            passiveBuff.m_Value = mailPassiveBuff.Value;

            m_passiveBuffData[passiveBuff.m_Kind] = passiveBuff;
        }

        for (int ii = 0; ii < mailCombatSkill.SpecialAbilityLength; ++ii)
        {
            MAIL_SHIP_SKILL_SPECIAL_ABILITY mailSpecialAbility = mailCombatSkill.GetSpecialAbility(ii);
            if(mailSpecialAbility == null)
            {
                continue;
            }

            ShipSkillSpecialAbility specialAbility = new ShipSkillSpecialAbility();

            specialAbility.m_Kind = (GameDefine.eSHIP_SKILL_SPECIAL_ABILITY)mailSpecialAbility.Kind;
            // Kind 0 means an empty slot and is dropped before its options are read.
            if (specialAbility.m_Kind == 0)
            {
                continue;
            }

            specialAbility.m_buffPowerRate = mailSpecialAbility.BuffPowerRate;
            /// 효과 전부 사라지지 않도록 보강
            for(int jj = 0; jj < mailSpecialAbility.OptionLength; ++jj)
            {
                // Options are copied in order; CombatSpecialAbility reads them by position
                // (m_Option[0] to m_Option[3]).
                specialAbility.m_Option.Add(mailSpecialAbility.GetOption(jj));
            }

            // Add rejects a kind that is already stored, so the first ability of each kind is
            // kept.
            if (m_specialAbility.Add(specialAbility) == false)
            {
                  continue;
            }
        }
    }

    /// <summary>
    /// ORs enemy target kinds into a flag mask; ally kinds fall to default and add nothing. For
    /// example, [ENEMY_DESTROYER, ENEMY_CRUISER] gives DESTROYER | CRUISER, and an empty list gives
    /// 0.
    /// </summary>
    public uint MakeSkillEnemyTarget(List<SKILL_TARGET_TYPE> targetList)
    {
        uint combatSkillTarget = 0;

        for (int ii = 0; ii < targetList.Count; ii++)
        {
            switch (targetList[ii])
            {
                case SKILL_TARGET_TYPE.ENEMY_DESTROYER:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.DESTROYER;
                    break;

                case SKILL_TARGET_TYPE.ENEMY_CRUISER:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.CRUISER;
                    break;

                case SKILL_TARGET_TYPE.ENEMY_BATTLESHIP:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.BATTLE_SHIP;
                    break;

                case SKILL_TARGET_TYPE.ENEMY_ALL:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.ALL;
                    break;

                default:
                    break;
            }
        }

        return combatSkillTarget;
    }

    /// <summary>
    /// Same as MakeSkillEnemyTarget for ally kinds, plus ALLY_SELF, which sets the SELF flag; enemy
    /// kinds add nothing.
    /// </summary>
    public uint MakeSkillAllyTarget(List<SKILL_TARGET_TYPE> targetList)
    {
        uint combatSkillTarget = 0;

        for (int ii = 0; ii < targetList.Count; ii++)
        {
            switch (targetList[ii])
            {
                case SKILL_TARGET_TYPE.ALLY_DESTROYER:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.DESTROYER;
                    break;

                case SKILL_TARGET_TYPE.ALLY_CRUISER:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.CRUISER;
                    break;

                case SKILL_TARGET_TYPE.ALLY_BATTLESHIP:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.BATTLE_SHIP;
                    break;

                case SKILL_TARGET_TYPE.ALLY_ALL:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.ALL;
                    break;

                case SKILL_TARGET_TYPE.ALLY_SELF:
                    combatSkillTarget |= (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.SELF;
                    break;

                default:
                    break;
            }
        }

        return combatSkillTarget;
    }

    /// <summary>
    /// Asks the defending user for up to m_targetCount targets that match the mask, picked with
    /// WellRand; returns null when either the user or the owner is missing.
    /// </summary>
    public List<CEachCombatObject> GetAttackTarget(BattleUser pTargetUser, uint targetType, ref Framework.WellRandom.Random WellRand, CEachCombatObject mainTarget = null)
    {
        if (pTargetUser == null || m_owner == null)
        {
            return null;
        }

        /// 방어하는 사람과 공격하는 사람 중 CEachCombatObject 의 소유주가 같다면 해당 객체는 버린다.
        if (mainTarget != null && m_owner.GerOwnerUser() == mainTarget.GerOwnerUser())
        {
            // A preferred target on the attacker's own side is dropped rather than attacked.
            mainTarget = null;
        }

        List<CEachCombatObject> valueList = new List<CEachCombatObject>();

        uint iTargetType = targetType;

        // ENEMY_ALL is replaced by the mask built from this skill's own attack target types,
        // narrowing selection to the ship classes the skill lists.
        if (targetType == (uint)SKILL_TARGET_TYPE.ENEMY_ALL)
        {
            iTargetType = MakeSkillEnemyTarget(this.m_attackTargetType);
        }

        // The owner's ship class is also passed to the selection.
        valueList = pTargetUser.GetEachCombatObjectForMultiTarget(iTargetType, ref WellRand, m_targetCount, mainTarget, m_owner.m_eShipClass);

        return valueList;
    }

    /// <summary>
    /// Picks ally targets from the owner's own user in the same way as GetAttackTarget, then makes
    /// sure the owner is included when SELF is in the mask.
    /// </summary>
    public List<CEachCombatObject> GetActiveBuffTarget(BattleUser pTargetUser, uint targetType, ref Framework.WellRandom.Random WellRand, CEachCombatObject mainTarget = null)
    {
        if (pTargetUser == null || m_owner == null)
        {
            return null;
        }

        /// 발동 대상과 공격하는 사람 중 CEachCombatObject 의 소유주가 다르다면 해당 객체는 버린다.
        if(mainTarget != null && m_owner.GerOwnerUser() != mainTarget.GerOwnerUser())
        {
            // A preferred target from another user is not buffed.
            mainTarget = null;
        }

        List<CEachCombatObject> valueList = new List<CEachCombatObject>();

        uint iTargetType = targetType;

        // ALL is swapped for the ally mask made from m_activeBuffTargetType, which is how SELF can
        // enter iTargetType.
        if (targetType == (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.ALL)
        {
            iTargetType = MakeSkillAllyTarget(this.m_activeBuffTargetType);
        }

        valueList = pTargetUser.GetEachCombatObjectForMultiTarget(iTargetType, ref WellRand, m_targetCount, mainTarget, m_owner.m_eShipClass);
        
        // SELF adds the owner to the list even when the selection did not return it.
        if (Util.IS_FLAG(iTargetType, (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.SELF))
        {
            bool isAddOwner = false;
            /// 자기자신이 스킬 버프 타겟에 포함되어 있지 않다면 추가
            for(int ii = 0; ii < valueList.Count; ++ii)
            {
                if(valueList[ii] == this.m_owner)
                {
                    isAddOwner = true;
                }
            }

            // Appended only when missing, so the owner is never buffed twice in one use.
            if(isAddOwner == false)
            {
                valueList.Add(m_owner);
            }
        }


        return valueList;
    }

    /// <summary>
    /// Fires every missile in m_missileData at each chosen target and returns true when at least
    /// one shot produced an attack record. Target selection and crowd control use WellRand;
    /// WellRandTurn goes to the owner's per-shot attack.
    /// </summary>
    private bool Attack(List<CEachCombatObject> targetList, BattleUser pDefender, ref long checkSum, ref Framework.WellRandom.Random WellRand, ref Framework.WellRandom.Random WellRandTurn)
    {
        if (null == m_owner)
        {
            return false;
        }

        if (targetList == null || targetList.Count <= 0)
        {
            return false;
        }

        // A negative count means every target in the list, so the loop runs once per entry.
        int targetCount = this.m_targetCount;
        bool isValidAttackResult = false;

        if (m_targetCount < 0)
        {
            /// 스킬 중 공격 타겟의 수가 -1인 스킬은 적의 종류와 관계없이 모든 적이다. 
            /// 타겟 리스트의 총 길이를 받아온다.
            targetCount = targetList.Count;
        }

        // Lines up the pass count with the list length. Example: count 5 and 3 targets give offset
        // 2, so passes 0 to 4 map to indexes -2, -1, 0, 1, 2, which clamp to 0, 0, 0, 1, 2 and
        // make the first target take three passes. With count 2 and 3 targets the offset is -1,
        // indexes are 1 and 2, and only the last two targets are used.
        int offsetTarget = targetCount - targetList.Count;

        for (int ii = 0; ii < targetCount; ++ii)
        {
            int index = ii - offsetTarget;
            if (index < 0)
            {
                index = 0;
            }

            CEachCombatObject target = targetList[index];

            if (target == null)
            {
                continue;
            }

            // Targets from the same side, non-ships, or ship classes outside the attack mask are
            // skipped without firing.
            if (IsEnableSkillAttackTarget(target) == false)
            {
                continue;
            }

            /// 타입전환
            CombatShip defenderShip = null;
            if (target.GetEachCombatObjectType() == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP)
            {
                defenderShip = (CombatShip)target;
            }

            CombatAircraft defenderAircraft = null;
            if (target.GetEachCombatObjectType() == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT)
            {
                defenderAircraft = (CombatAircraft)target;
            }

            // Set per target once any missile lands on it; from then on, later missiles at that
            // target may become precision shots.
            bool isPrecisionFile = false;

            for (int mdIdx = 0; mdIdx < m_missileData.Count; mdIdx++)
            {
                ShipSkillMissileData missileData = m_missileData[mdIdx];
                if(missileData == null)
                {
                    continue;
                }

                /// 특수 능력으로 계산 되어지는 데이터 초기화

                missileData.InitVolatileData();

                /// 첫 한발은 반드시 명중
                if(mdIdx == 0)
                {
                    // Only the first missile in the list can gain the first-shot perfect hit.
                    m_specialAbility.UseFirstPerfectHit(ref missileData.m_IsPrecisionFire);
                }

                /// 이후 모든 미사일이 반드시 명중
                if(isPrecisionFile == true)
                {
                    // Applies to the remaining missiles only after an earlier missile hit this
                    // same target.
                    m_specialAbility.UseAfterHittingPerfectHit(ref missileData.m_IsPrecisionFire);
                }

                /// 적들의 대한 능력치 감소 계열
                if (defenderShip != null)
                {
                    // Only destroyers get a class bonus; it goes into m_AdditionalPowerRate, which
                    // was just reset to 0.
                    switch (defenderShip.m_eShipClass)
                    {
                        case GameDefine.eSHIP_CLASS_TYPE.DESTROYER:
                            m_specialAbility.UseVsDestroyerDamageIncrease(ref missileData.m_AdditionalPowerRate);
                            break;

                        case GameDefine.eSHIP_CLASS_TYPE.CRUISER:
                            break;

                        case GameDefine.eSHIP_CLASS_TYPE.BATTLE_SHIP:
                            break;

                        default:
                            break;
                    }
                }  

                // m_HitDamageToTarget was reset to 0 just before this call, so a positive value
                // afterwards comes from this attack.
                Damage.AttackData pAttackData = m_owner.Attack(target, pDefender, missileData, ref checkSum, ref WellRandTurn);

                // A null record means this shot produced nothing, and the result flag is left
                // unchanged.
                if (pAttackData != null)
                {
                    /// 대상에 데미지를 주었을때 
                    if(missileData.m_HitDamageToTarget > 0)
                    {
                        /// 매번 타격이 성공하는 것이 아니기 때문에 한번이라도 대상이 타격이 확정 받았다면
                        isPrecisionFile = true;

                        /// 방어자가 배인 경우 C.C 를 시도 한다.
                        if(defenderShip != null)
                        {
                            // Crowd control is tried only on ships, using the target's defence and
                            // the owner's active buffs.
                            m_crowdControlOffense.TryCasting(ref WellRand, ((CombatShip)target).GetCCDefence(), m_owner.GetActiveBuff());
                        }
                    
                        m_specialAbility.UseCrowdControlPowerIncrease(defenderShip.GetCCDefence());
                        m_specialAbility.UseSkillPointDecrease(defenderShip);
                    }

                    // Tags the record with this skill's kind.
                    pAttackData.m_eSkillKind = this.m_kind;
                    isValidAttackResult = true;

                }
            }
        }

        return isValidAttackResult;
    }

    /// <summary>
    /// True only for a target on the other side whose ship class is in the enemy mask.
    /// </summary>
    public bool IsEnableSkillAttackTarget(CEachCombatObject targetObject)
    {
        if (m_owner == null || targetObject.GerOwnerUser() == null)
        {
            return false;
        }

        uint combatSkillTarget = 0;

        // Same owning user means same side, which can never be an attack target.
        if (m_owner.GerOwnerUser() == targetObject.GerOwnerUser())
        {
            return false;
        }

        combatSkillTarget = MakeSkillEnemyTarget(this.m_attackTargetType);
        return IsEnableSkillTarget(combatSkillTarget, targetObject);
    }

    /// <summary>
    /// True only for a target on the owner's side; the owner itself passes when SELF is set, and
    /// other ships pass when their class is in the ally mask.
    /// </summary>
    public bool IsEnableSkillActiveBuffTarget(CEachCombatObject targetObject)
    {
        if (m_owner == null || targetObject.GerOwnerUser() == null)
        {
            return false;
        }

        uint combatSkillTarget = 0;

        if (m_owner.GerOwnerUser() != targetObject.GerOwnerUser())
        {
            return false;
        }

        combatSkillTarget = MakeSkillAllyTarget(this.m_activeBuffTargetType);

        // Checked before the class test, because IsEnableSkillTarget checks only class flags and
        // would not match SELF.
        if (Util.IS_FLAG(combatSkillTarget, (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.SELF) && m_owner == targetObject)
        {
            return true;
        }

        return IsEnableSkillTarget(combatSkillTarget, targetObject);
    }

    /// <summary>
    /// Matches a target against the DESTROYER, CRUISER and BATTLE_SHIP flags by ship class; other
    /// flags in the mask, such as SELF, are not checked here.
    /// </summary>
    public bool IsEnableSkillTarget(uint skillTargetType, CEachCombatObject targetObject)
    {
        if (m_owner == null || targetObject.GerOwnerUser() == null)
        {
            return false;
        }

        // Aircraft and any other non-ship objects are never valid skill targets.
        if (targetObject.GetEachCombatObjectType() != CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP)
        {
            return false;
        }

        CombatShip objectShip = (CombatShip)targetObject;

        if (Util.IS_FLAG(skillTargetType, (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.DESTROYER) && objectShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.DESTROYER)
        {
            return true;
        }

        if (Util.IS_FLAG(skillTargetType, (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.CRUISER) && objectShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.CRUISER)
        {
            return true;
        }

        if (Util.IS_FLAG(skillTargetType, (uint)GameDefine.eSHIP_SKILL_TARGET_TYPE.BATTLE_SHIP) && objectShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.BATTLE_SHIP)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks in order: owner set, kind set, enough gauge, then at least one valid attack target,
    /// then at least one valid buff target. It stops at the first valid target found, and either
    /// list may be null.
    /// </summary>
    public eSKILL_ACTIVATE_CONDITION IsActivation(List<CEachCombatObject> attackTargetList, List<CEachCombatObject> activeBuffTargetList)
    {
        if (m_owner == null)
        {
            return eSKILL_ACTIVATE_CONDITION.eCONDITION_NONE;
        }

        // NONE is what an unset skill keeps, so it cannot fire.
        if (m_kind == GameDefine.eSHIP_SKILL_KIND.NONE)
        {
            return eSKILL_ACTIVATE_CONDITION.eCONDITION_NONE;
        }

        /// 현재 스킬 게이지가 스킬 소모 게이지보다 적다면
        if (m_owner.GetCurSkillGauge() < m_cost)
        {
            return eSKILL_ACTIVATE_CONDITION.eLACK_SKILLGAUGE;
        }
        // One valid enemy is enough to activate; buff targets are not checked in that case.
        if(attackTargetList != null)
        {
            for (int ii = 0; ii < attackTargetList.Count; ++ii)
            {
                CEachCombatObject target = attackTargetList[ii];

                if (target == null)
                {
                    continue;
                }

                if (IsEnableSkillAttackTarget(target) == true)
                {
                    return eSKILL_ACTIVATE_CONDITION.eACTIVATE;
                }
            }
        }
        if(activeBuffTargetList != null)
        {
            for (int jj = 0; jj < activeBuffTargetList.Count; ++jj)
            {
                CEachCombatObject target = activeBuffTargetList[jj];

                if (target == null)
                {
                    continue;
                }

                if (IsEnableSkillActiveBuffTarget(target) == true)
                {
                    return eSKILL_ACTIVATE_CONDITION.eACTIVATE;
                }
            }
        }
        // Reached when the gauge is enough but neither list holds a valid target.
        return eSKILL_ACTIVATE_CONDITION.eNOT_VALID_TARGET;
    }

    /// <summary>
    /// Fires the skill; returns false with the gauge untouched when the owner is missing, the gauge
    /// is short, or no target of either kind is found. Otherwise it returns true, even if Attack
    /// records no hits.
    /// </summary>
    public bool Use(uint targetType, BattleUser pDefender, ref long checkSum, ref Framework.WellRandom.Random WellRand, ref Framework.WellRandom.Random WellRandTurn, CEachCombatObject mainTarget = null, Action<ActiveBuffInfo> removeBuffAction = null)
    {
        if (null == m_owner)
        {
            return false;
        }

        /// 현재 스킬 게이지가 스킬 소모 게이지보다 적다면
        if (m_owner.GetCurSkillGauge() < m_cost)
        {
            return false;
        }

        // A null target result becomes an empty list, so the counts below need no null check.
        List<CEachCombatObject> attackList = GetAttackTarget(pDefender, targetType, ref WellRand, mainTarget) ?? new List<CEachCombatObject>();
        List<CEachCombatObject> activeBuffList = GetActiveBuffTarget(m_owner.GerOwnerUser(), targetType, ref WellRand, mainTarget) ?? new List<CEachCombatObject>();

        // Checked before spending, so a use with no targets costs nothing.
        if (attackList.Count <= 0 && activeBuffList.Count <= 0)
        {
            return false;
        }

        // The cost is paid before any effect is applied.
        m_owner.DecreaseSkillGauge(m_cost);


        // The owner's buffs tied to skill use are removed before the attack, so they do not apply
        // to this skill's own shots.
        m_owner.GetActiveBuff().RemoveForUseSkill();

        /// - 공격에 대한 판정 기록
        if (attackList.Count > 0)
        {
            // The return value is ignored; Use reports success once the gauge has been spent.
            Attack(attackList, pDefender, ref checkSum, ref WellRand, ref WellRandTurn);
        }
       
        /// - 액티브 버프 적용
        if(activeBuffList.Count > 0)
        {        
            // Buffs come after the attack in the same call.
            UseActiveBuff(activeBuffList, m_kind, removeBuffAction);
        }

        return true;
    }

    /// 현재 스킬 범위를 0 ~ 1 로 리턴
    public float GetSkillGaugeRate()
    {
        // Returns the gauge divided by the cost, for example gauge 30 and cost 60 give 0.5. The
        // value is not clamped, so gauge 90 gives 1.5. A cost of 0 returns 0 rather than dividing
        // by zero.
        if (m_owner == null || m_cost == 0)
        {
            return 0f;
        }
        return m_owner.GetCurSkillGauge() / (float)(m_cost);
    }

    /// Action <ActiveBuffInfo>를 임의로 넣으면 안될것 같아서 부모인 함수에서 이를 처리할 수 있도록 콜백을 해주었다.
    private void UseActiveBuff(List<CEachCombatObject> activeBuffTargetList , GameDefine.eSHIP_SKILL_KIND eSkillKind, Action<ActiveBuffInfo> removeCallback)
    {
        /// 특수 능력
        m_specialAbility.UseActiveBuff(activeBuffTargetList, m_kind,removeCallback);

        // After the special-ability buffs are added, writes one replay record per ally ship.
        for (int ii = 0; ii < activeBuffTargetList.Count; ii++)
        {
            CEachCombatObject eachObject = activeBuffTargetList[ii];
            if (eachObject == null)
            {
                continue;
            }

            CombatShip pTargetShip = null;
            if (eachObject.GetEachCombatObjectType() == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP)
            {
                pTargetShip = (CombatShip)eachObject;
            }

            if(null == pTargetShip)
            {
                continue;
            }

            Damage.AttackData pAttackData;
            // Records an ACCESS hit on the ship's UID with the skill kind. Index ii is the
            // position in the whole list, so skipped entries leave gaps.
            pAttackData = new Damage.AttackData(ii, pTargetShip.GetUID(), CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP, GameDefine.eCOMBAT_HIT_TYPE.ACCESS
                , false, 0, eSkillKind, GameDefine.eREPLAY_SHIP_BULLET_TYPE.MAIN_BULLET2, null);

            m_owner.m_Damage.m_AttackData.Add(pAttackData);
        }
    }

    /// <summary>
    /// Finds the ship's table row, then returns the first of its listed active skills whose type
    /// and kind both match; returns null if the ship or the skill is not found.
    /// </summary>
    private Datas.ShipSkillInfoData FindShipSkillInfoData(int iShipKind, GameDefine.eSHIP_SKILL_KIND eSkillKind, GameDefine.eSHIP_SKILL_TYPE eSkillType)
    {
        /// ShipInfoData <- 스킬키드를 구한다.
        ShipInfoData shipInfoData = ShipInfo.Find(iShipKind);
        if(shipInfoData == null)
        {
            return null;
        }

        // Indexes that have no skill table row are skipped.
        for(int jj = 0; jj < shipInfoData.SpecActiveSkillIndexLength; ++jj)
        {
            int skillIndex = shipInfoData.GetSpecActiveSkillIndex(jj);

            Datas.ShipSkillInfoData skillInfoData = ShipSkillInfo.Find(skillIndex);
            if(skillInfoData == null)
            {
                continue;
            }

            if(skillInfoData.Type == (int)eSkillType && skillInfoData.Kind == (int)eSkillKind)
            {
                return skillInfoData;
            }
        }

        return null;
    }
}
