/*
 * Drives the per-ship visuals of a phase 2 replay over two UID-keyed dictionaries of scene ship
 * objects, the attacker and defender m_ShipObjects. Instance methods read them from
 * m_CurReplayScenePhase2Data, while the static helpers take the two BattleUserGameObjectData sets
 * as arguments so they can be used without a manager instance. Anti-aircraft fire is staggered in
 * a shuffled order drawn inside ReplayManager.BeginRandom/EndRandom, so it looks the same on every
 * replay. Per-turn checks copy crowd-control and buff state from a turn result onto the matching
 * scene ships. The click, target and death helpers keep highlights, attack lines and picking
 * plates consistent between the two sides.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class ReplayManager_2Phase : MonoBehaviour
{
	/// <summary>
	/// 대공포 사격.
	/// </summary>
    private void ShotAntiaircraftGun(List<BattleManager.Result.Ship> ships)
    {
        // Seeds the presentation sequence from the battle plus a running count, so this shuffle
        // repeats identically on each viewing as long as the calls come in the same order.
        ReplayManager.BeginRandom();
        // Spreads the start times evenly over the configured range, e.g. a range of 1.0 with 4
        // ships gives a term of 0.25 and start times 0, 0.25, 0.5 and 0.75.
        float term = Consts.antiaircraftGunStartTimeRandomRange / ships.Count;
        List<BattleManager.Result.Ship> randomShip = ships.ToList<BattleManager.Result.Ship>();
        // The copy is shuffled so the caller's list keeps its order; only the firing order is
        // randomised, never the spacing.
        randomShip.Shuffle<BattleManager.Result.Ship>();

        for (int i = 0; i < randomShip.Count; i++)
        {
            BattleManager.Result.Ship s = randomShip[i];
            // The time comes from the shuffled index of every ship, battleships included, so a
            // skipped battleship leaves an empty slot in the sequence rather than pulling later
            // ships forward.
            float time = i * term;
            
            if (s.combatShip.m_eShipClass != DEFINE.GameDefine.eSHIP_CLASS_TYPE.BATTLE)
            {
                // The scene object is found by UID, first among the attackers and then among the
                // defenders, and the staggered time is passed as the delay for its shot.
                GetReplayShip(s).Do(q => MonoBehaviourInvoke.Invoke(q, q.ShotAntiaircraftGun, time));
            }
        }

        // Reseeds from the tick count so draws made after this point no longer follow the replay
        // sequence.
        ReplayManager.EndRandom();
    }

	/// <summary>
	/// Rally server - 대공포 사격
	/// </summary>
    private void ShotAntiaircraftGunRally(List<ReplayRallyShipData> ships)
    {
        // Same stagger and shuffle as the non-rally version, but each rally entry already carries
        // its scene ship, so no dictionary lookup is needed.
        ReplayManager.BeginRandom();
        float term = Consts.antiaircraftGunStartTimeRandomRange / ships.Count;
        List<ReplayRallyShipData> randomShip = ships.ToList<ReplayRallyShipData>();
        randomShip.Shuffle<ReplayRallyShipData>();

        for (int i = 0; i < randomShip.Count; i++)
        {
            ReplayRallyShipData s = randomShip[i];
            float time = i * term;

            if (s.m_CurDataReplayShip.m_eShipClass != DEFINE.GameDefine.eSHIP_CLASS_TYPE.BATTLE)
            {
                s.m_CurDataReplayShip.Do(q => MonoBehaviourInvoke.Invoke(q, q.ShotAntiaircraftGun, time));
            }
        }

        ReplayManager.EndRandom();
    }

    /// <summary>
    /// Checks the attacker side before the defender side, so a UID present on both resolves to the
    /// attacker ship; null when neither side has it.
    /// </summary>
    private ReplayScenePhase2Ship GetReplayShip(BattleManager.Result.Ship ship)
    {
        var s = GetReplayShip(ship, true);

        if (s == null)
        {
            s = GetReplayShip(ship, false);
        }

        return s;
    }

    private ReplayScenePhase2Ship GetReplayShip(BattleManager.Result.Ship ship, bool isAlly)
    {
        // isAlly true always selects the attacker data, whichever side the player is on.
        var s = isAlly ? m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects : m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects;

        // Keyed by the combat ship's UID, which has to match the key used when the scene objects
        // were registered.
        if (s.ContainsKey(ship.combatShip.GetUID()))
        {
            return s[ship.combatShip.GetUID()];
        }

        return null;
    }

    public static bool CheckPreEndTurnCrowdControl(
        BattleUser attacker, 
        BattleUserGameObjectData attackerData, 
        BattleUser defender, 
        BattleUserGameObjectData defenderData, 
        bool bManualBattle)
    {
        bool bPlayed = false;
        
        // Every ship on both sides runs its pre-turn-end crowd-control step; there is no early
        // exit, and bPlayed only records whether any of them reported playing something.
        foreach (var ship in attackerData.m_ShipObjects)
        {
            var replayShip = ship.Value;

            if (replayShip.PreTurnEndCrowdControlProcess() == true)
            {
                bPlayed = true;
            }
        }

        foreach (var ship in defenderData.m_ShipObjects)
        {
            var replayShip = ship.Value;

            if (replayShip.PreTurnEndCrowdControlProcess() == true)
            {
                bPlayed = true;
            }
        }

        return bPlayed;
    }

    public IEnumerator CheckOffCrowdControl(BattleManager.Result.PerTurn curTurn)
    {
        // A null or skipped turn ends the coroutine at once without waiting a frame; otherwise one
        // frame is yielded after all updates.
        if(curTurn != null && curTurn.isSkiped == false)
        {
            // Ally ships of the turn, selected by m_lAllyUID, are matched against the attacker
            // dictionary and enemy ships against the defender dictionary; ships with no scene
            // object are passed over.
            for (int i = 0; i < curTurn.GetAlly(m_lAllyUID).ships.Count; i++)
            {
                var s = curTurn.GetAlly( m_lAllyUID ).ships[i];
                ReplayScenePhase2Ship curAttackerReplayShip = null;

                if (m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects.TryGetValue(s.combatShip.GetUID(), out curAttackerReplayShip) == true)
                {
                    // Both the crowd-control effect and the active buff display are refreshed from
                    // this turn's result.
                    curAttackerReplayShip.SetCrowdControlEffect(s.crowdControlDefence);
                    // 버프 갱신코드 추가 
                    curAttackerReplayShip.SetActiveBuffEffect(s.activeBuff);
                }
            }

            for (int i = 0; i < curTurn.GetEnemy(m_lAllyUID).ships.Count; i++)
            {
                var s = curTurn.GetEnemy(m_lAllyUID).ships[i];
                ReplayScenePhase2Ship curDefenderReplayShip = null;

                if (m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects.TryGetValue(s.combatShip.GetUID(), out curDefenderReplayShip) == true)
                {
                    curDefenderReplayShip.SetCrowdControlEffect(s.crowdControlDefence);
                    // 버프 갱신코드 추가
                    curDefenderReplayShip.SetActiveBuffEffect(s.activeBuff);
                }
            }
            yield return null;
        }        
    }

    public IEnumerator CheckOffActiveBuff(BattleManager.Result.PerTurn curTurn)
    {
        // Follows the same matching as CheckOffCrowdControl but refreshes only the crowd-control
        // effect; buff displays keep their current state.
        if (curTurn != null && curTurn.isSkiped == false)
        {
            for (int i = 0; i < curTurn.GetAlly(m_lAllyUID).ships.Count; i++)
            {
                var s = curTurn.GetAlly(m_lAllyUID).ships[i];
                ReplayScenePhase2Ship curAttackerReplayShip = null;

                if (m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects.TryGetValue(s.combatShip.GetUID(), out curAttackerReplayShip) == true)
                {
                    curAttackerReplayShip.SetCrowdControlEffect(s.crowdControlDefence);
                    
                }
            }

            for (int i = 0; i < curTurn.GetEnemy(m_lAllyUID).ships.Count; i++)
            {
                var s = curTurn.GetEnemy(m_lAllyUID).ships[i];
                ReplayScenePhase2Ship curDefenderReplayShip = null;

                if (m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects.TryGetValue(s.combatShip.GetUID(), out curDefenderReplayShip) == true)
                {
                    curDefenderReplayShip.SetCrowdControlEffect(s.crowdControlDefence);                    
                }
            }
            yield return null;
        }        
    }

	/// <summary>
	/// Set enable _ ship head up.
	/// </summary>
    void SetActive_ShipHeadUp(bool show)
    {
        // Null entries are skipped; the same show or hide is applied to every ship of both sides.
        foreach ( var shipPair in this.m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects )
        {
            ReplayScenePhase2Ship ship = shipPair.Value;
            
            if( ship == null )
            {
                continue;
            }

            if( show )
            {
                ship.ShowShipHeadUp();
            }
            else
            {
                ship.HideShipHeadup();
            }
        }

        foreach ( var shipPair in this.m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects )
        {
            ReplayScenePhase2Ship ship = shipPair.Value;

            if( ship == null )
            {
                continue;
            }

            if( show )
            {
                ship.ShowShipHeadUp();
            }
            else
            {
                ship.HideShipHeadup();
            }
        }
    }

	/// <summary>
	/// Checks the pre end turn run out gunpowder retreat.
	/// </summary>
	/// <returns><c>true</c>, if pre end turn run out gunpowder retreat was checked, <c>false</c> otherwise.</returns>
	/// <param name="attackerData"></param>
	/// <param name="defenderData"></param>
    public static bool CheckPreEndTurnRunOutGunpowderRetreat(BattleUserGameObjectData attackerData, BattleUserGameObjectData defenderData)
    {
            // Follows the same pattern as CheckPreEndTurnCrowdControl, but null entries are
            // skipped before the retreat animation is asked for, and the result is true when any
            // ship on either side played it.
            bool bPlayed = false;

            foreach (var ship in attackerData.m_ShipObjects)
            {
                var replayShip = ship.Value;

                if (replayShip != null && replayShip.RunOutGunpowderRetreatAnimation() == true)
                {
                    bPlayed = true;
                }
            }

            foreach (var ship in defenderData.m_ShipObjects)
            {
                var replayShip = ship.Value;

                if (replayShip != null && replayShip.RunOutGunpowderRetreatAnimation() == true)
                {
                    bPlayed = true;
                }
            }

            return bPlayed;
    }

	/// <summary>
	/// Shows the replay icon. 선박 레이다 아이콘 보이기. : skip시 사용 
	/// </summary>
	/// <param name="isShowIcon">If set to <c>true</c> is show icon.</param>
    public void ShowReplayIcon( bool isShowIcon )
    {
        // Applies the same radar-icon flag to every non-null ship of both sides.
        foreach (var ship in m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects)
        {
            var replayShip = ship.Value;

            if( replayShip != null )
            {
                replayShip.ShowShipRadarIcon(isShowIcon);
            }
        }
        foreach (var ship in m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects)
        {
            var replayShip = ship.Value;

            if( replayShip != null )
            {
                replayShip.ShowShipRadarIcon(isShowIcon);
            }
        }
    }

    public void ShowAllShipHPDlg()
    {
        // HP Dlg 다시 갱신
        foreach (var attacker in this.m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects)
        {
            var curAttackerShip = attacker.Value;
            // Only living ships get their HP dialog shown again; dead ships are left as they are.
            if (curAttackerShip != null
                && curAttackerShip.IsAlive() == true)
            {
                curAttackerShip.ShowHPDlg();
            }
        }

        foreach (var defender in this.m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects)
        {
            var curDefenderShip = defender.Value;
            if (curDefenderShip != null
                && curDefenderShip.IsAlive() == true)
            {
                curDefenderShip.ShowHPDlg();
            }
        }
    }

    public void ClearDieShipEffects(ReplayScenePhase2Ship dieShip)
    {
        // Instance wrapper that supplies the current scene's attacker and defender data to the
        // static helper.
        DieShipHideEffects(dieShip, this.m_CurReplayScenePhase2Data.m_AttackerData, this.m_CurReplayScenePhase2Data.m_DefenderData);
    }

        public static void DieShipHideEffects(ReplayScenePhase2Ship dieShip, BattleUserGameObjectData attacker, BattleUserGameObjectData defender)
        {
            // For a dying attacker, cleanup happens only when it is the clicked ship; a dying
            // attacker that was not clicked is left untouched here.
            if (dieShip.m_isAttacker == true)
            {
                if (dieShip.m_bClickShip == true)
                {
                    dieShip.ClearAttackLine(true);

                    if (dieShip.m_CurTargetShip != null)
                    {
                        // Collects the living targets of the other living attackers, keyed by UID
                        // so a target shared by several ships is stored once.
                        var targetOtherList = new Dictionary<long, ReplayScenePhase2Ship>();
                        foreach (var curAttackerShip in attacker.m_ShipObjects)
                        {
                            var curAttacker = curAttackerShip.Value;
                            if (curAttacker != null
                                && curAttacker.IsAlive() == true
                                && curAttacker.GetUID() != dieShip.GetUID())
                            {
                                if (curAttacker.m_CurTargetShip != null && curAttacker.m_CurTargetShip.IsAlive() == true)
                            {
                                if (targetOtherList.ContainsKey(curAttacker.m_CurTargetShip.GetUID()) == false)
                                {
                                    targetOtherList.Add(curAttacker.m_CurTargetShip.GetUID(), curAttacker.m_CurTargetShip);
                                }
                            }
                            }
                        }

                        // The dying ship's target loses its picking only when no other living
                        // attacker still aims at it; e.g. if A dies targeting D1 and B still
                        // targets D1, D1 stays picked, but if B targets D2 instead, D1 is
                        // unpicked.
                        if (targetOtherList.ContainsKey(dieShip.m_CurTargetShip.GetUID()) == false)
                        {
                            dieShip.m_CurTargetShip.SetActivePicking(false, true);
                        }
                    }
                }
            }
            else
            {
                // A dying defender clears its own attack line and picking, then every living
                // attacker aimed at it is cleaned up below.
                dieShip.ClearAttackLine(true);
                dieShip.SetActivePicking(false, true);

                foreach (var curAttackerShip in attacker.m_ShipObjects)
                {
                    var curAttacker = curAttackerShip.Value;
                    if (curAttacker != null
                        && curAttacker.IsAlive() == true)
                    {
                        // The current target is checked before the next target, and the else-if
                        // handles a ship that matches both only once.
                        if (curAttacker.m_CurTargetShip != null
                            && curAttacker.m_CurTargetShip.GetUID() == dieShip.GetUID())
                        {
                            curAttacker.ClearAttackLine(true);
                            // The clicked ship keeps its picking state after its line is cleared;
                            // only the other attackers lose theirs.
                            if (curAttacker.m_bClickShip == false)
                            {
                                curAttacker.SetActivePicking(false, true);
                            }
                        }
                        else if (curAttacker.m_NextTargetShip != null
                            && curAttacker.m_NextTargetShip.GetUID() == dieShip.GetUID())
                        {
                            curAttacker.ClearAttackLine(true);
                            if (curAttacker.m_bClickShip == false)
                            {
                                curAttacker.SetActivePicking(false, true);
                            }
                        }
                    }
                }
            }
        }

        public static void ClickMyShip(
            ReplayScenePhase2Ship clickShip,
            BattleUserGameObjectData attacker,
            BattleUserGameObjectData defender)
        {
            // Only a non-null attacker ship can be selected this way; clicks on defenders or on
            // nothing change no highlight.
            if (clickShip == null || clickShip.m_isAttacker == false)
            {
                return;
            }

            // All other attacker ships and every defender lose the highlight first, so the clicked
            // ship ends up as the only highlighted one.
            foreach(var attackerShip in attacker.m_ShipObjects)
            {
                var ship = attackerShip.Value;
                if (ship != null
                    && ship.GetUID() != clickShip.GetUID())
                {
                    ship.ShowClickMyShipEffect(false);
                    // 다른 자기 배는 형광 테투리 끈다
                }
            }

            foreach (var defenderShip in defender.m_ShipObjects) // 적들은 선택시 바로 가능한게 없으니 다 끈다
            {
                var ship = defenderShip.Value;
                if (ship != null)
                {
                    ship.ShowClickMyShipEffect(false);
                }
            }

            clickShip.ShowClickMyShipEffect(true); // 클릭한 배는 형광 테투리 킨다
        }

        public static void SetEnemyTarget(
            ReplayScenePhase2Ship curAttackerShip, 
            ReplayScenePhase2Ship clickShip,
            BattleUserGameObjectData attacker,
            BattleUserGameObjectData defender)
        {
            // Acts only when the clicked ship is a defender; curAttackerShip must not be null,
            // since it is dereferenced both in the loop and when the target is assigned.
            if (clickShip == null || clickShip.m_isAttacker == true)
            {
                return;
            }
            
            foreach (var attackerShip in attacker.m_ShipObjects)
            {
                var ship = attackerShip.Value;
                if (ship != null
                    && ship.GetUID() != curAttackerShip.GetUID())
                {
                    ship.ShowClickMyShipEffect(false);
                    // 다른 자기 배는 형광 테투리 끈다
                }
            }

            foreach (var defenderShip in defender.m_ShipObjects) // 적들은 선택시 바로 가능한게 없으니 다 끈다
            {
                var ship = defenderShip.Value;
                if (ship != null)
                {
                    ship.ShowClickMyShipEffect(false);
                }
            }

            // Records the clicked defender as the attacker's current target, and the highlight
            // moves back onto the attacker rather than onto the target.
            curAttackerShip.m_CurTargetShip = clickShip;
            curAttackerShip.ShowClickMyShipEffect(true); // 클릭한 배는 형광 테투리 킨다
        }

        public static void ShowCurTarget(bool bActiveCineCam, BattleUserGameObjectData attacker, BattleUserGameObjectData defender)
        {
            // Clears picking on every defender first, so only the clicked ship's target can end up
            // picked at the end.
            foreach (var defenderShip in defender.m_ShipObjects)
            {
                var pickingTarget = defenderShip.Value;

                if (pickingTarget != null)
                {
                    pickingTarget.SetActivePicking(false, true);
                }
            }

            ReplayScenePhase2Ship deactivePickingShip = null;

            foreach (var attackerShip in attacker.m_ShipObjects)
            {
                var ship = attackerShip.Value;
                if (ship != null && ship.m_CurTargetShip != null)
                {
                    if (ship.m_bClickShip == true)
                    {
                        // When more than one attacker is marked as clicked, the last one met in
                        // dictionary order decides which target is picked again.
                        deactivePickingShip = ship.m_CurTargetShip;
                    }

                    if (bActiveCineCam == true)
                    {
                        // 클릭한 배의 타겟은 공격선은 표시만 해준다. 켜주지 않는다.
                        // (켜주면 해당 공격선 지나갈 때, 탈 선까지 가는 시간동안 팽창하는 처리하게 됨.)
                        if (ship.m_bClickShip == true)
                        {
                            ship.SetTargetAttackLine(ship.m_CurTargetShip, false);
                        }
                        else
                        {
                            ship.SetTargetAttackLine(ship.m_CurTargetShip, true);
                        }
                    }
                    else
                    {
                        // 다른 배들의 공격선만 표시하고, 켜주고 효과O.
                        ship.SetTargetAttackLine(ship.m_CurTargetShip, false);
                    }
                }
            }

            // Runs after the clearing loop so this one target's picking survives it, and its
            // pending plate clear is cancelled so the plate does not vanish later.
            if (deactivePickingShip != null)
            {
                deactivePickingShip.SetActivePicking(true, false);

                deactivePickingShip.StopReserveClearPickingPlate();
            }

            // Both sounds are forced every time this runs, even when no attacker had a target.
            PublicSoundMethod.Play_ManualBattleDrag(AudioManager.ePlayType.FORCE);
            PublicSoundMethod.Play_ManualBattleSnap(AudioManager.ePlayType.FORCE);
        }
}
