/*
 * Picks which attack the phase-2 focus view shows after a sinking or a side's last turn, picks the
 * bullet visual for each attack, and runs the rally replay. GetNextReplayPhase2Type chooses
 * between the aircraft path and the ship-fight path from the two turn records.
 * PrepareLoadSceneAsyncRally stores that choice in m_NextReplayPhase2Type, reserves ships,
 * missiles and aircraft, loads resources and loads the next scene in the background. The start
 * coroutines wait on CheckPrepareSceneLoadEnd and then play the aircraft phase and the ship fight,
 * so preparation has to be started before them. Turns 0 and 1 are swapped by IsPlayerAttacker,
 * while turn 2 is always read as the ship fight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static BattleManager;
using DEFINE;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class ReplayManager_2Phase : MonoBehaviour
{
    /// <summary>
    /// Narrows the pairs of shooter and hit targets down to one and writes it into sinkActionInfo
    /// through SetSinkActionInfo. If both lists are empty, or the type is neither eTypeSink nor
    /// eTypeLastTurn, sinkActionInfo is left unchanged. Each stage returns as soon as exactly one
    /// candidate is left: first all pairs, then pairs with a sunk target, then pairs that also
    /// dealt damage. Past that, the attacker side wins over the defender side, and a sort by kind
    /// and UID picks the final pair.
    /// </summary>
    public static void GetSinkData_New(ref ReplayScenePhase2Data.FocusViewInfo sinkActionInfo
        , ReplayScenePhase2Data.FocusViewInfo.eFocusViewType eSinkType
        , List<KeyValuePair<Result.Ship, List<Result.Ship>>> attackerDamageList, List<KeyValuePair<Result.Ship, List<Result.Ship>>> defenderDamageList)
    {
        if (eSinkType == ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeSink)
        {
            // 최종 공격에서 아무도 안했음
            if (attackerDamageList.Count <= 0 && defenderDamageList.Count <= 0)
            {
                return;
            }
            // 최종 공격에서 공격측이나 방어측이 1명만 한거임 ->  그 사람 보여주기
            else if (attackerDamageList.Count + defenderDamageList.Count == 1)
            {
                if (attackerDamageList.Count > 0)
                    sinkActionInfo = SetSinkActionInfo(attackerDamageList[0]);
                if (defenderDamageList.Count > 0)
                    sinkActionInfo = SetSinkActionInfo(defenderDamageList[0]);
                return;
            }

            // 공격측이나 방어측이 2명 이상
            var attackerSinkList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();
            var defenderSinkList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();

            // A pair counts as a sink once any of its targets has durability at or below zero. The
            // break stops a pair from being added twice when several of its targets sank.
            for (int i = 0; i < attackerDamageList.Count; i++)
            {
                KeyValuePair<Result.Ship, List<Result.Ship>> cur = attackerDamageList[i];
                for (int j = 0; j < cur.Value.Count; j++)
                {
                    Result.Ship eachShip = cur.Value[j];
                    if (eachShip.durability <= 0)
                    {
                        attackerSinkList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                        break;
                    }
                }
            }

            for (int i = 0; i < defenderDamageList.Count; i++)
            {
                KeyValuePair<Result.Ship, List<Result.Ship>> cur = defenderDamageList[i];
                for (int j = 0; j < cur.Value.Count; j++)
                {
                    Result.Ship eachShip = cur.Value[j];
                    if (eachShip.durability <= 0)
                    {
                        defenderSinkList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                        break;
                    }
                }
            }

            var attackerNonSinkAndDamageGreaterZeroList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();
            var defenderNonSinkAndDamageGreaterZeroList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();

            // Nothing sank on either side, so the filter keeps pairs that dealt positive damage.
            // The sink lists then fall back to every pair, so the later choice still has
            // candidates.
            if (attackerSinkList.Count <= 0 && defenderSinkList.Count <= 0)
            {
                for (int i = 0; i < attackerDamageList.Count; i++)
                {
                    KeyValuePair<Result.Ship, List<Result.Ship>> cur = attackerDamageList[i];
                    for (int j = 0; j < cur.Value.Count; j++)
                    {
                        Result.Ship eachShip = cur.Value[j];
                        // m_AttackData is read at the target's index j, so each shooter's attack
                        // data must hold at least as many entries as its target list.
                        if (cur.Key.damage.m_AttackData[j].m_iAttackDamage > 0)
                        {
                            attackerNonSinkAndDamageGreaterZeroList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                            break;
                        }
                    }
                }

                for (int i = 0; i < defenderDamageList.Count; i++)
                {
                    KeyValuePair<Result.Ship, List<Result.Ship>> cur = defenderDamageList[i];
                    for (int j = 0; j < cur.Value.Count; j++)
                    {
                        Result.Ship eachShip = cur.Value[j];
                        if (cur.Key.damage.m_AttackData[j].m_iAttackDamage > 0)
                        {
                            defenderNonSinkAndDamageGreaterZeroList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                            break;
                        }
                    }
                }

                // From here the sink lists are the caller's own lists, so the Sort further down
                // can reorder attackerDamageList or defenderDamageList in place.
                attackerSinkList = attackerDamageList;
                defenderSinkList = defenderDamageList;
            }
            else
            {
                // 공격측이나 방어측에서 1명만 했으면 바로 리턴
                if (attackerSinkList.Count + defenderSinkList.Count == 1)
                {
                    if (attackerSinkList.Count > 0)
                        sinkActionInfo = SetSinkActionInfo(attackerSinkList[0]);
                    if (defenderSinkList.Count > 0)
                        sinkActionInfo = SetSinkActionInfo(defenderSinkList[0]);
                    return;
                }

                // In this branch attackerNonSinkAndDamageGreaterZeroList and
                // defenderNonSinkAndDamageGreaterZeroList receive pairs where the same index j
                // both sank its target and recorded positive damage.
                for (int i = 0; i < attackerSinkList.Count; i++)
                {
                    KeyValuePair<Result.Ship, List<Result.Ship>> cur = attackerSinkList[i];
                    for (int j = 0; j < cur.Value.Count; j++)
                    {
                        Result.Ship eachShip = cur.Value[j];
                        if (eachShip.durability <= 0 && cur.Key.damage.m_AttackData[j].m_iAttackDamage > 0)
                        {
                            attackerNonSinkAndDamageGreaterZeroList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                            break;
                        }
                    }
                }

                for (int i = 0; i < defenderSinkList.Count; i++)
                {
                    KeyValuePair<Result.Ship, List<Result.Ship>> cur = defenderSinkList[i];
                    for (int j = 0; j < cur.Value.Count; j++)
                    {
                        Result.Ship eachShip = cur.Value[j];
                        if (eachShip.durability <= 0 && cur.Key.damage.m_AttackData[j].m_iAttackDamage > 0)
                        {
                            defenderNonSinkAndDamageGreaterZeroList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                            break;
                        }
                    }
                }
            }

            var inTheEndSinkList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();
            // No pair passed the damage filter, so one side's whole sink list is used, attacker
            // side first. This list is never empty here: without sinks the sink lists are the full
            // damage lists, which hold at least two pairs together, and with sinks at least two
            // sink pairs exist.
            if (attackerNonSinkAndDamageGreaterZeroList.Count <= 0 && defenderNonSinkAndDamageGreaterZeroList.Count <= 0)
            {
                if (attackerSinkList.Count > 0)
                    inTheEndSinkList = attackerSinkList;
                else if (defenderSinkList.Count > 0)
                    inTheEndSinkList = defenderSinkList;
            }
            else
            {
                if (attackerNonSinkAndDamageGreaterZeroList.Count + defenderNonSinkAndDamageGreaterZeroList.Count == 1)
                {
                    if (attackerNonSinkAndDamageGreaterZeroList.Count > 0)
                        sinkActionInfo = SetSinkActionInfo(attackerNonSinkAndDamageGreaterZeroList[0]);
                    if (defenderNonSinkAndDamageGreaterZeroList.Count > 0)
                        sinkActionInfo = SetSinkActionInfo(defenderNonSinkAndDamageGreaterZeroList[0]);
                    return;
                }
                // Two or more pairs passed the filter. If the attacker side has any, the
                // defender's pairs are dropped entirely, even when they outnumber the attacker's.
                if (attackerNonSinkAndDamageGreaterZeroList.Count > 0)
                    inTheEndSinkList = attackerNonSinkAndDamageGreaterZeroList;
                else if (defenderNonSinkAndDamageGreaterZeroList.Count > 0)
                    inTheEndSinkList = defenderNonSinkAndDamageGreaterZeroList;

            }

            // Sorts higher GetKind values first and, within one kind, lower UIDs first, so index 0
            // is the pick. Example: kind/UID pairs (3,10), (5,20), (5,7) sort to (5,7), (5,20),
            // (3,10), and UID 7 is chosen. Pairs equal on both keys return -1.
            inTheEndSinkList.Sort(delegate (KeyValuePair<Result.Ship, List<Result.Ship>> first, KeyValuePair<Result.Ship, List<Result.Ship>> second)
            {
                if (first.Key.combatShip.GetKind() > second.Key.combatShip.GetKind())
                {
                    return -1;
                }
                else if (first.Key.combatShip.GetKind() < second.Key.combatShip.GetKind())
                {
                    return 1;
                }
                else
                {
                    if (first.Key.combatShip.GetUID() < second.Key.combatShip.GetUID())
                    {
                        return -1;
                    }
                    else if (first.Key.combatShip.GetUID() > second.Key.combatShip.GetUID())
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            });
            // Every path that reaches this line leaves at least one pair in inTheEndSinkList, as
            // traced above, so index 0 exists.
            sinkActionInfo = SetSinkActionInfo(inTheEndSinkList[0]);
        }
        // 자기 턴에 마지막으로 공격한 ship
        else if (eSinkType == ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeLastTurn)
        {
            // 최종 공격에서 아무도 안했음
            if (attackerDamageList.Count <= 0 && defenderDamageList.Count <= 0)
            {
                return;
            }
            // 최종 공격에서 공격측이나 방어측이 1명만 한거임 ->  그 사람 보여주기
            else if (attackerDamageList.Count + defenderDamageList.Count == 1)
            {
                if (attackerDamageList.Count > 0)
                    sinkActionInfo = SetSinkActionInfo(attackerDamageList[0]);
                if (defenderDamageList.Count > 0)
                    sinkActionInfo = SetSinkActionInfo(defenderDamageList[0]);
                return;
            }

            // 공격측이나 방어측이 2명 이상
            var attackerSinkList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();
            var defenderSinkList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();

            // This branch runs the same selection as the eTypeSink branch, step for step. That
            // includes the early returns on a single candidate.
            for (int i = 0; i < attackerDamageList.Count; i++)
            {
                KeyValuePair<Result.Ship, List<Result.Ship>> cur = attackerDamageList[i];
                for (int j = 0; j < cur.Value.Count; j++)
                {
                    Result.Ship eachShip = cur.Value[j];
                    if (eachShip.durability <= 0)
                    {
                        attackerSinkList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                        break;
                    }
                }
            }

            for (int i = 0; i < defenderDamageList.Count; i++)
            {
                KeyValuePair<Result.Ship, List<Result.Ship>> cur = defenderDamageList[i];
                for (int j = 0; j < cur.Value.Count; j++)
                {
                    Result.Ship eachShip = cur.Value[j];
                    if (eachShip.durability <= 0)
                    {
                        defenderSinkList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                        break;
                    }
                }
            }

            var attackerNonSinkAndDamageGreaterZeroList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();
            var defenderNonSinkAndDamageGreaterZeroList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();

            // As in the sink branch, with no sinks the damage-dealing pairs are kept and the sink
            // lists fall back to the full damage lists, which the sort below may reorder in place.
            if (attackerSinkList.Count <= 0 && defenderSinkList.Count <= 0)
            {
                for (int i = 0; i < attackerDamageList.Count; i++)
                {
                    KeyValuePair<Result.Ship, List<Result.Ship>> cur = attackerDamageList[i];
                    for (int j = 0; j < cur.Value.Count; j++)
                    {
                        Result.Ship eachShip = cur.Value[j];
                        if (cur.Key.damage.m_AttackData[j].m_iAttackDamage > 0)
                        {
                            attackerNonSinkAndDamageGreaterZeroList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                            break;
                        }
                    }
                }

                for (int i = 0; i < defenderDamageList.Count; i++)
                {
                    KeyValuePair<Result.Ship, List<Result.Ship>> cur = defenderDamageList[i];
                    for (int j = 0; j < cur.Value.Count; j++)
                    {
                        Result.Ship eachShip = cur.Value[j];
                        if (cur.Key.damage.m_AttackData[j].m_iAttackDamage > 0)
                        {
                            defenderNonSinkAndDamageGreaterZeroList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                            break;
                        }
                    }
                }

                attackerSinkList = attackerDamageList;
                defenderSinkList = defenderDamageList;
            }
            else
            {
                // 공격측이나 방어측에서 1명만 했으면 바로 리턴
                if (attackerSinkList.Count + defenderSinkList.Count == 1)
                {
                    if (attackerSinkList.Count > 0)
                        sinkActionInfo = SetSinkActionInfo(attackerSinkList[0]);
                    if (defenderSinkList.Count > 0)
                        sinkActionInfo = SetSinkActionInfo(defenderSinkList[0]);
                    return;
                }

                for (int i = 0; i < attackerSinkList.Count; i++)
                {
                    KeyValuePair<Result.Ship, List<Result.Ship>> cur = attackerSinkList[i];
                    for (int j = 0; j < cur.Value.Count; j++)
                    {
                        Result.Ship eachShip = cur.Value[j];
                        // A pair qualifies only when the same index j both sank its target and
                        // recorded positive damage, with m_AttackData read at the target's index.
                        if (eachShip.durability <= 0 && cur.Key.damage.m_AttackData[j].m_iAttackDamage > 0)
                        {
                            attackerNonSinkAndDamageGreaterZeroList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                            break;
                        }
                    }
                }

                for (int i = 0; i < defenderSinkList.Count; i++)
                {
                    KeyValuePair<Result.Ship, List<Result.Ship>> cur = defenderSinkList[i];
                    for (int j = 0; j < cur.Value.Count; j++)
                    {
                        Result.Ship eachShip = cur.Value[j];
                        if (eachShip.durability <= 0 && cur.Key.damage.m_AttackData[j].m_iAttackDamage > 0)
                        {
                            defenderNonSinkAndDamageGreaterZeroList.Add(new KeyValuePair<Result.Ship, List<Result.Ship>>(cur.Key, cur.Value));
                            break;
                        }
                    }
                }
            }

            var inTheEndSinkList = new List<KeyValuePair<Result.Ship, List<Result.Ship>>>();
            if (attackerNonSinkAndDamageGreaterZeroList.Count <= 0 && defenderNonSinkAndDamageGreaterZeroList.Count <= 0)
            {
                if (attackerSinkList.Count > 0)
                    inTheEndSinkList = attackerSinkList;
                else if (defenderSinkList.Count > 0)
                    inTheEndSinkList = defenderSinkList;
            }
            else
            {
                if (attackerNonSinkAndDamageGreaterZeroList.Count + defenderNonSinkAndDamageGreaterZeroList.Count == 1)
                {
                    if (attackerNonSinkAndDamageGreaterZeroList.Count > 0)
                        sinkActionInfo = SetSinkActionInfo(attackerNonSinkAndDamageGreaterZeroList[0]);
                    if (defenderNonSinkAndDamageGreaterZeroList.Count > 0)
                        sinkActionInfo = SetSinkActionInfo(defenderNonSinkAndDamageGreaterZeroList[0]);
                    return;
                }

                if (attackerNonSinkAndDamageGreaterZeroList.Count > 0)
                    inTheEndSinkList = attackerNonSinkAndDamageGreaterZeroList;
                else if (defenderNonSinkAndDamageGreaterZeroList.Count > 0)
                    inTheEndSinkList = defenderNonSinkAndDamageGreaterZeroList;

            }

            // Higher kind first, then lower UID, and index 0 becomes the focus, the same ordering
            // as in the sink branch.
            inTheEndSinkList.Sort(delegate (KeyValuePair<Result.Ship, List<Result.Ship>> first, KeyValuePair<Result.Ship, List<Result.Ship>> second)
            {
                if (first.Key.combatShip.GetKind() > second.Key.combatShip.GetKind())
                {
                    return -1;
                }
                else if (first.Key.combatShip.GetKind() < second.Key.combatShip.GetKind())
                {
                    return 1;
                }
                else
                {
                    if (first.Key.combatShip.GetUID() < second.Key.combatShip.GetUID())
                    {
                        return -1;
                    }
                    else if (first.Key.combatShip.GetUID() > second.Key.combatShip.GetUID())
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            });
            sinkActionInfo = SetSinkActionInfo(inTheEndSinkList[0]);
        }
    }

    /// <summary>
    /// Returns eTypeFightShip only when both turn records are flagged isSkiped. If either turn ran,
    /// the aircraft bombing phase comes first. Both arguments must be non-null, since isSkiped is
    /// read from each.
    /// </summary>
    public static EReplayPhase2Type GetNextReplayPhase2Type(Result.PerTurn turnData0AAtoDS, Result.PerTurn turnData1DAtoAS)
    {
        if (turnData0AAtoDS.isSkiped && turnData1DAtoAS.isSkiped)
        {
            // 항공 공격이 없으면 함선 전투 진입
            return EReplayPhase2Type.eTypeFightShip;
        }
        else
        {
            return EReplayPhase2Type.eTypeAircraftBombing;
        }
    }

    /// <summary>
    /// Copies each ship's current preemptive gauge from its combat ship into its HP dialog, for
    /// both sides. Each ship is handled on its own, so list order does not matter.
    /// </summary>
    public static void UpdateShipPreemptiveGauge(List<ReplayScenePhase2Ship> attackerShipList, List<ReplayScenePhase2Ship> defenderShipList)
    {
        for (int i = 0; i < attackerShipList.Count; i++)
        {
            attackerShipList[i].m_HPDlg.SetPreemptiveGauge(attackerShipList[i].GetCombatShip().GetCurPreemptiveGauge());
        }
        for (int i = 0; i < defenderShipList.Count; i++)
        {
            defenderShipList[i].m_HPDlg.SetPreemptiveGauge(defenderShipList[i].GetCombatShip().GetCurPreemptiveGauge());
        }
    }

    /// <summary>
    /// Chooses the replay bullet visual for one attack by writing curAttackData.m_eBulletType.
    /// CLEANING and the air-defense-shelter skills always give AIR_DEFFENSE. Otherwise a UBOAT on
    /// either side gives TORPEDO, or MINE when the UBOAT attacks with PINAL. Otherwise MAIN, RICO
    /// and THUND_REST_TORPEDO give CANNON and anything else gives MINE. Example: a MAIN shot from a
    /// non-UBOAT ship at a UBOAT gives TORPEDO, not CANNON.
    /// </summary>
    public static void SetAttackBulletData(Damage.AttackData curAttackData, ReplayScenePhase2Ship attackerShip, ReplayScenePhase2Ship targetShip)
    {
        // 청소 / 방공호 -> 대공형
        if (((curAttackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.CLEANING
            || curAttackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.AIR_DEFENSE_SHELTER
            || curAttackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.AIR_DEFENSE_SHELTER_EXT)))
        {
            // 대공
            curAttackData.m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.AIR_DEFFENSE;
        }
        else
        {
            // 잠수함은 어뢰형으로 바꿈
            if ((attackerShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.UBOAT || targetShip.GetCombatShip().m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.UBOAT))
            {
                // The attacker's class is read from the replay ship, while the target's class
                // comes from its combat ship.
                if (attackerShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.UBOAT && curAttackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.PINAL)
                {
                    curAttackData.m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.MINE;
                }
                else
                {
                    // 잠수함은 어뢰형으로 바꿈
                    curAttackData.m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.TORPEDO;
                }
            }
            // 포함 도탄
            else if (curAttackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.MAIN
                  || curAttackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.RICO)
            {
                // 캐논형
                curAttackData.m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.CANNON;
            }
            // 뇌격 어뢰
            else if (curAttackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.THUND_REST_TORPEDO)
            {
                // 캐논형
                curAttackData.m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.CANNON;
            }
            else
            {
                // 그 외에 함선 스킬은 기뢰형으로
                curAttackData.m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.MINE;
            }

            // 캐논형이지만 캐논이 없다면
            if (curAttackData.m_eBulletType == GameDefine.eREPLAY_SHIP_BULLET_TYPE.CANNON && attackerShip.m_ShipCannon == null)
            {
                // A CANNON result falls back to MINE when the attacker has no m_ShipCannon, so
                // only ships with a cannon object ever fire CANNON. The UBOAT branch never yields
                // CANNON, so this check only changes the surface-ship results.
                curAttackData.m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.MINE;
            }
        }
    }

    #region Rally Replay 
    /// <summary>
    /// Caching이 적용되는 버전 - 항공전 시점
    /// </summary>
    public IEnumerator PrepareLoadSceneAsyncRally(EReplayPhase2Type eReplayType)
    {
        // Clears the object manager's resource paths before this coroutine adds effects and calls
        // LoadResourcesAsync.
        ReplayManager.Instance.objectManager.ClearResourcePath();

        // Turns 0 and 1 are swapped when the player is not the attacker. turnData0AAtoDS and
        // turnData1DAtoAS are therefore fixed relative to the player, while turn 2 is read the
        // same way for both roles.
        Result.PerTurn turnData0AAtoDS = IsPlayerAttacker ? BattleResult.GetTurnData(0) : BattleResult.GetTurnData(1);
        Result.PerTurn turnData1DAtoAS = IsPlayerAttacker ? BattleResult.GetTurnData(1) : BattleResult.GetTurnData(0);
        Result.PerTurn turnData2ShipFight = BattleResult.GetTurnData(2);

        // The eReplayType argument is overwritten here, so the caller's value has no effect. The
        // computed type is also kept in m_NextReplayPhase2Type, which the start coroutines read.
        eReplayType = GetNextReplayPhase2Type(turnData0AAtoDS, turnData1DAtoAS);
        m_NextReplayPhase2Type = eReplayType;

        if (eReplayType == EReplayPhase2Type.eTypeAircraftBombing)
        {
            // Ally ships come from turn 1 and enemy ships from turn 0, each looked up relative to
            // m_lAllyUID.
            List<Result.Ship> allyShips = turnData1DAtoAS.GetAlly(m_lAllyUID).ships.ToList();
            List<Result.Ship> enemyShips = turnData0AAtoDS.GetEnemy(m_lAllyUID).ships.ToList();

            MakeRallyData(true, allyShips);
            MakeRallyData(false, enemyShips);
        }
        else if (eReplayType == EReplayPhase2Type.eTypeFightShip)
        {
            // 데이터 체크
            if (turnData2ShipFight != null)
            {
                List<Result.Ship> allyShips = turnData2ShipFight.GetAlly(m_lAllyUID).ships.ToList();
                List<Result.Ship> enemyShips = turnData2ShipFight.GetEnemy(m_lAllyUID).ships.ToList();

                // Ships and missiles are reserved right here on the ship-fight path, because the
                // reserve block further down only runs for aircraft bombing.
                MakeRallyData(true, allyShips);
                MakeRallyData(false, enemyShips);
                // 여기서 슈팅 데이터 넘김
                ReserveShip_Rally(false, m_RallyAllyShipsDummy, true, true);
                ReserveShip_Rally(true, m_RallyEnemyShipsDummy, true, true);
                ReserveMissileByShip_Rally(false, m_RallyAllyShipsDummy, true, 1, m_siMissileMultiple);
                ReserveMissileByShip_Rally(true, m_RallyEnemyShipsDummy, true, 1, m_siMissileMultiple);
            }
            else
            {
                // Without turn-2 data the next phase becomes eTypeEnd, but eReplayType stays
                // eTypeFightShip. Effects and resources are still loaded and the scene load still
                // starts below.
                m_NextReplayPhase2Type = EReplayPhase2Type.eTypeEnd;
            }
        }


        // 데이터 채우기
        if (eReplayType == EReplayPhase2Type.eTypeAircraftBombing)
        {
            // 항모기 수 박아서
            ReserveShip_Rally(false, m_RallyAllyShipsDummy, true, true);
            ReserveShip_Rally(true, m_RallyEnemyShipsDummy, true, true);

            // 미니맵 배 Object 보여줌 (Active)
            ReplayManager.Instance.objectManager.AddShipExplosionEffect();

            // 다이나믹 로딩 가능하도록 데이터 전체 기입
            ReserveMissileByShip_Rally(false, m_RallyAllyShipsDummy, true, 1, m_siMissileMultiple);
            ReserveMissileByShip_Rally(true, m_RallyEnemyShipsDummy, true, 1, m_siMissileMultiple);

            // AttackDlg에 넘겨줄 데이터 셋 -> 항공전까지 진행임
            var aircraftDataByTurn0to1 = turnData0AAtoDS.GetAlly(m_lAllyUID).aircrafts.Take(ReplayBattle.ShowMaxAircraftCount).ToList();
            var aircraftDataByTurn1to0 = turnData1DAtoAS.GetEnemy(m_lAllyUID).aircrafts.Take(ReplayBattle.ShowMaxAircraftCount).ToList();
            ReserveAircraft(false, aircraftDataByTurn0to1);
            ReserveAircraft(true, aircraftDataByTurn1to0);

            // 미니맵 항모기 Obejct 보여줌 (Active)
            ReplayManager.Instance.objectManager.AddPhase2AircraftEffect();
        }

        // The phase-2 effect is added on every path. The coroutine then waits for
        // LoadResourcesAsync to finish before the scene load begins.
        ReplayManager.Instance.objectManager.AddPhase2Effect();
        yield return StartCoroutine(ReplayManager.Instance.objectManager.LoadResourcesAsync(true));

        // m_IsPrepareSceneLoadEnd is cleared before the load starts and set again only after the
        // wait loop ends. m_IsPrepareSceneLoadStart marks that the load has begun.
        m_IsPrepareSceneLoadEnd = false;
        ReplayManager.Instance.nextSceneRequest = SceneManager.LoadSceneAsync(m_P2SceneName[1]);
        // With allowSceneActivation false, Unity keeps the loaded scene inactive and keeps isDone
        // false. The loop below therefore ends only after other code sets allowSceneActivation to
        // true.
        ReplayManager.Instance.nextSceneRequest.allowSceneActivation = false;

        m_IsPrepareSceneLoadStart = true;
        while (!ReplayManager.Instance.nextSceneRequest.isDone)
        {
            // isDone is polled once per second, so m_IsPrepareSceneLoadEnd can be set up to a
            // second after the operation completes.
            yield return YieldInstructionCache.WaitForSeconds(1f);
        }
        m_IsPrepareSceneLoadEnd = true;
    }

    internal IEnumerator StartReplayRally_OLD()
    {
        // Waits on CheckPrepareSceneLoadEnd and then plays the rally. It links rally data to scene
        // ships, runs AttackShipToAircraftRally when the aircraft phase was chosen, then runs the
        // ship fight when turn 2 exists and is not skipped. Unlike StartReplayRally, it never sets
        // ReplayManager.IsStartReplay.
        yield return StartCoroutine(CheckPrepareSceneLoadEnd());
        readyNextScene = 2;
        Result.PerTurn turnData0AAtoDS = IsPlayerAttacker ? BattleResult.GetTurnData(0) : BattleResult.GetTurnData(1);
        Result.PerTurn turnData1DAtoAS = IsPlayerAttacker ? BattleResult.GetTurnData(1) : BattleResult.GetTurnData(0);
        Result.PerTurn turnData2ShipFight = BattleResult.GetTurnData(2);

        replayHeadUpDlg.Show();

        HideSideInfo();
        HideTurnUI();
        SetSideInfo(m_PhaseStartAlly.m_ListShips, m_PhaseStartEnemy.m_ListShips);

        yield return YieldInstructionCache.WaitForSeconds(2.0f);

        // Links each ally rally entry to its scene ship through the UID of the first ship in
        // m_RallyAllyShipsDummy at the same index. The data and dummy lists must line up index by
        // index, and each dummy entry must be non-empty. The link runs both ways: the scene ship
        // gets the result list, and the entry gets the scene ship.
        for (int i = 0; i < m_RallyAllyShipsData.Count; i++)
        {
            ReplayScenePhase2Ship reserveShipData = m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects[m_RallyAllyShipsDummy[i][0].combatShip.GetUID()];
            reserveShipData.m_ResultShipList = m_RallyAllyShipsData[i].m_ResultShipsDataList;
            m_RallyAllyShipsData[i].m_CurDataReplayShip = reserveShipData;
        }
        for (int i = 0; i < m_RallyEnemyShipsData.Count; i++)
        {
            // Enemy entries are looked up in m_DefenderData, while allies above use
            // m_AttackerData.
            ReplayScenePhase2Ship reserveShipData = m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects[m_RallyEnemyShipsDummy[i][0].combatShip.GetUID()];
            reserveShipData.m_ResultShipList = m_RallyEnemyShipsData[i].m_ResultShipsDataList;
            m_RallyEnemyShipsData[i].m_CurDataReplayShip = reserveShipData;
        }

        // Walks turns and attacker ships from last to first and keeps, per GetKind value, the UID
        // of the first sunk ship it meets. Example: if turn 2 lists ship 4 and then ship 9, both
        // of kind 2 with durability at or below zero, kind 2 maps to 9 because the inner loop also
        // runs backward. The ContainsKey check stops Add from throwing on a repeated kind.
        var lastShipDieList = new Dictionary<int, long>();
        for (int i = BattleResult.turns.Count - 1; i >= 0; i--)
        {
            Result.PerTurn turnData = BattleResult.GetTurnData(i);
            for (int j = turnData.attacker.ships.Count - 1; j >= 0; j--)
            {
                Result.Ship resultShip = turnData.attacker.ships[j];

                if (resultShip.durability <= 0 && !lastShipDieList.ContainsKey(resultShip.combatShip.GetKind()))
                {
                    lastShipDieList.Add(resultShip.combatShip.GetKind(), resultShip.combatShip.GetUID());
                }
            }
        }


        // Groups the ally rally entries by the kind of their linked combat ship. This step reads
        // m_CurDataReplayShip, so it must run after the linking loops above.
        Dictionary<int, List<ReplayRallyShipData>> rallyShipsList = new Dictionary<int, List<ReplayRallyShipData>>();
        for (int i = 0; i < m_RallyAllyShipsData.Count; i++)
        {
            ReplayRallyShipData rallyShipData = m_RallyAllyShipsData[i];
            List<ReplayRallyShipData> sameKindShips = null;
            if (rallyShipsList.TryGetValue(rallyShipData.m_CurDataReplayShip.GetCombatShip().GetKind(), out sameKindShips) == false)
            {
                sameKindShips = new List<ReplayRallyShipData>();
                rallyShipsList.Add(rallyShipData.m_CurDataReplayShip.GetCombatShip().GetKind(), sameKindShips);
            }
            sameKindShips.Add(rallyShipData);
        }

        // The ship fight counts as the first turn only when no aircraft phase played before it.
        bool isFightShipFirstTurn = true;

        if (m_NextReplayPhase2Type == EReplayPhase2Type.eTypeAircraftBombing)
        {
            isFightShipFirstTurn = false;
            yield return StartCoroutine(AttackShipToAircraftRally(turnData0AAtoDS, turnData1DAtoAS));
        }

        // Touch is enabled only after the aircraft phase has finished playing.
        m_IsEnableTouch = true;

        // Turn 2 is checked again here, since it can be null or skipped even after an aircraft
        // phase.
        if (turnData2ShipFight != null && !turnData2ShipFight.isSkiped)
        {
            yield return StartCoroutine(FightShipRally(isFightShipFirstTurn));
        }


        {
            // Final pause of three turn gaps before the head-up dialog is hidden; with
            // m_fGapTimeNextTurn at 0.5 that is 1.5 seconds.
            yield return YieldInstructionCache.WaitForSeconds(m_fGapTimeNextTurn * 3f);
            HideHeadUpDlg();
        }
    }

    internal IEnumerator StartReplayRally()
    {
        // Plays the same sequence as StartReplayRally_OLD but skips the rally linking and grouping
        // steps. It uses AttackShipToAircraft for the aircraft phase and raises
        // ReplayManager.IsStartReplay for the whole run.
        yield return StartCoroutine(CheckPrepareSceneLoadEnd());
        readyNextScene = 2;

        // IsStartReplay is set only after the prepared scene load is confirmed and cleared only in
        // the final block, so it stays true through both phases.
        ReplayManager.IsStartReplay = true;

        Result.PerTurn turnData0AAtoDS = IsPlayerAttacker ? BattleResult.GetTurnData(0) : BattleResult.GetTurnData(1);
        Result.PerTurn turnData1DAtoAS = IsPlayerAttacker ? BattleResult.GetTurnData(1) : BattleResult.GetTurnData(0);
        Result.PerTurn turnData2ShipFight = BattleResult.GetTurnData(2);

        replayHeadUpDlg.Show();

        HideSideInfo();
        HideTurnUI();
        SetSideInfo(m_PhaseStartAlly.m_ListShips, m_PhaseStartEnemy.m_ListShips);

        // Two-second pause after the side info is set, before any phase plays.
        yield return YieldInstructionCache.WaitForSeconds(2.0f);

        bool isFightShipFirstTurn = true;

        if (m_NextReplayPhase2Type == EReplayPhase2Type.eTypeAircraftBombing)
        {
            isFightShipFirstTurn = false;
            // The aircraft phase runs only when PrepareLoadSceneAsyncRally chose
            // eTypeAircraftBombing, and the ship fight that follows is then not treated as the
            // first turn.
            yield return StartCoroutine(AttackShipToAircraft(turnData0AAtoDS, turnData1DAtoAS));
        }

        m_IsEnableTouch = true;

        if (turnData2ShipFight != null && !turnData2ShipFight.isSkiped)
        {
            // The ship fight needs turn 2 to exist and not be skipped, whatever phase was
            // prepared.
            yield return StartCoroutine(FightShipRally(isFightShipFirstTurn));
        }


        {
            // After a pause of three turn gaps, IsStartReplay is cleared before the head-up dialog
            // is hidden.
            yield return YieldInstructionCache.WaitForSeconds(m_fGapTimeNextTurn * 3f);
            ReplayManager.IsStartReplay = false;
            HideHeadUpDlg();
        }
    }
    #endregion
}
