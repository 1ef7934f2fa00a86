using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rally replay helpers of phase 2: the per-participant fleet data, the wait for the held scene
/// load, the bombing hits on the participants' shown ships, and hiding the head-up parts.
/// </summary>
public partial class ReplayManager_2Phase : MonoBehaviour
{
    /// <summary>
    /// Splits one side's ships by their owner (each rally participant, in order of first
    /// appearance): m_ResultShipsDataList gets all the participant's ships, and the dummy list the
    /// ships shown for it on screen, at most ReplayBattle.iRallyMaxShipPlateCount.
    /// </summary>
    void MakeRallyData(bool isAlly, List<BattleManager.Result.Ship> ships)
    {
        List<ReplayRallyShipData> datas = isAlly ? m_RallyAllyShipsData : m_RallyEnemyShipsData;
        List<List<BattleManager.Result.Ship>> dummies = isAlly ? m_RallyAllyShipsDummy : m_RallyEnemyShipsDummy;
        datas.Clear();
        dummies.Clear();

        Dictionary<long, int> ownerIndex = new Dictionary<long, int>();
        foreach (BattleManager.Result.Ship ship in ships)
        {
            long owner = ship.combatShip.m_lordUid;
            int index;
            if (!ownerIndex.TryGetValue(owner, out index))
            {
                index = datas.Count;
                ownerIndex[owner] = index;
                datas.Add(new ReplayRallyShipData());
                dummies.Add(new List<BattleManager.Result.Ship>());
            }
            datas[index].m_ResultShipsDataList.Add(ship);
            if (dummies[index].Count < ReplayBattle.iRallyMaxShipPlateCount)
                dummies[index].Add(ship);
        }
    }

    /// <summary>
    /// Waits until the load of the phase scene has started, lets it activate, and waits until it
    /// has finished.
    /// </summary>
    IEnumerator CheckPrepareSceneLoadEnd()
    {
        while (!m_IsPrepareSceneLoadStart)
            yield return null;

        if (ReplayManager.Instance.nextSceneRequest != null)
            ReplayManager.Instance.nextSceneRequest.allowSceneActivation = true;

        while (!m_IsPrepareSceneLoadEnd)
            yield return null;
    }

    /// <summary>Every participant's shown ship of the side takes its bombing hit after its own random delay.</summary>
    void ApplyBombingShipDamageRally(bool isAlly)
    {
        List<ReplayRallyShipData> datas = isAlly ? m_RallyAllyShipsData : m_RallyEnemyShipsData;
        foreach (ReplayRallyShipData data in datas)
        {
            Util.Do(data.m_CurDataReplayShip, q => MonoBehaviourInvoke.Invoke(q, q.HitBombing, UnityEngine.Random.Range(0f, 0.5f)));
        }
    }

    void HideTurnUI()
    {
        if (replayHeadUpDlg != null)
            replayHeadUpDlg.HideTurnGauge();
    }

    void HideSideInfo()
    {
        if (replayHeadUpDlg != null)
            replayHeadUpDlg.HideSideInfo();
    }

    public void HideHeadUpDlg()
    {
        if (replayHeadUpDlg != null)
            replayHeadUpDlg.Hide();
    }
    /// <summary>
    /// The air raids of both sides and the answering anti-aircraft fire: each side's raid starts
    /// after its own delay (a skipped turn shows none), and the ships under a raid fire back 3 s
    /// after it starts. Ends when the bombing has ended (OnBombingEnd) and one turn gap has passed.
    /// </summary>
    IEnumerator AttackShipToAircraft(BattleManager.Result.PerTurn turnData0AAtoDS, BattleManager.Result.PerTurn turnData1DAtoAS)
    {
        yield return StartCoroutine(AttackShipToAircraft(turnData0AAtoDS, turnData1DAtoAS,
            () => ShotAntiaircraftGun(turnData1DAtoAS.GetAlly(m_lAllyUID).ships),
            () => ShotAntiaircraftGun(turnData0AAtoDS.GetEnemy(m_lAllyUID).ships)));
    }

    /// <summary>As AttackShipToAircraft, with each participant's shown ship firing for its fleet.</summary>
    IEnumerator AttackShipToAircraftRally(BattleManager.Result.PerTurn turnData0AAtoDS, BattleManager.Result.PerTurn turnData1DAtoAS)
    {
        yield return StartCoroutine(AttackShipToAircraft(turnData0AAtoDS, turnData1DAtoAS,
            () => ShotAntiaircraftGunRally(m_RallyAllyShipsData),
            () => ShotAntiaircraftGunRally(m_RallyEnemyShipsData)));
    }

    IEnumerator AttackShipToAircraft(BattleManager.Result.PerTurn turnData0AAtoDS, BattleManager.Result.PerTurn turnData1DAtoAS,
        System.Action allyShipsFire, System.Action enemyShipsFire)
    {
        if (replayHeadUpDlg != null)
            replayHeadUpDlg.ShowSituationPopupMessage();

        if (!turnData0AAtoDS.isSkiped)
        {
            MonoBehaviourInvoke.Invoke(this, () =>
            {
                m_CurReplayScenePhase2Data.allyAircraftPlates.StartAircraftAnimation(turnData0AAtoDS);
            }, Consts.allyAircraftDelayTime);
            MonoBehaviourInvoke.Invoke(this, enemyShipsFire, Consts.allyAircraftDelayTime + 3.0f);
        }
        if (!turnData1DAtoAS.isSkiped)
        {
            MonoBehaviourInvoke.Invoke(this, () =>
            {
                m_CurReplayScenePhase2Data.enemyAircaftPlates.StartAircraftAnimation(turnData1DAtoAS);
            }, Consts.enemyAircraftDelayTime);
            MonoBehaviourInvoke.Invoke(this, allyShipsFire, Consts.enemyAircraftDelayTime + 3.0f);
        }

        while (m_NextReplayPhase2Type == EReplayPhase2Type.eTypeAircraftBombing)
        {
            yield return null;
        }

        yield return YieldInstructionCache.WaitForSeconds(m_fGapTimeNextTurn);
    }
    /// <summary>Shows the side panels with the given ships of each side as they stand at the phase start.</summary>
    void SetSideInfo(List<CombatShip> allyShips, List<CombatShip> enemyShips)
    {
        if (replayHeadUpDlg == null)
            return;

        BattleUser ally = new BattleUser();
        ally.m_uid = m_PhaseStartAlly != null ? m_PhaseStartAlly.m_uid : m_lAllyUID;
        ally.m_ListShips = allyShips;
        BattleUser enemy = new BattleUser();
        enemy.m_uid = m_PhaseStartEnemy != null ? m_PhaseStartEnemy.m_uid : 0;
        enemy.m_ListShips = enemyShips;

        replayHeadUpDlg.InitSideInfo(DEFINE.GameDefine.ReplayStep.PHASE_2, ally, enemy);
        replayHeadUpDlg.ShowSideInfo();
    }
    /// <summary>
    /// The ship fight of a rally replay, turn by turn from the first turn after the two air
    /// strikes: each participant's shown ship fires the shots its fleet's acting ship fired, at the
    /// shown ships of the fleets it hit, and the turn ends once every shot has hit. When the air
    /// strike played first (isFirstTurn false), the first turn also waits one turn gap.
    /// </summary>
    IEnumerator FightShipRally(bool isFirstTurn)
    {
        for (int turnIndex = BattleManager.PREEMPTIVE_BATTLE_TURN; turnIndex < BattleResult.turns.Count; ++turnIndex)
        {
            BattleManager.Result.PerTurn curTurn = BattleResult.GetTurnData(turnIndex);
            if (curTurn == null || curTurn.isSkiped)
                continue;

            if (!isFirstTurn)
                yield return YieldInstructionCache.WaitForSeconds(m_fGapTimeNextTurn);
            isFirstTurn = false;

            SetTurnDamage(curTurn);
            m_iShootMissileCount = 0;
            m_iHitMissileCount = 0;

            List<KeyValuePair<Damage, GameObject>> allyRotateList = new List<KeyValuePair<Damage, GameObject>>();
            List<KeyValuePair<Damage, GameObject>> enemyRotateList = new List<KeyValuePair<Damage, GameObject>>();
            ReplayScenePhase2Data.FocusViewInfo sinkActionInfo = new ReplayScenePhase2Data.FocusViewInfo();

            SetAttackRally(curTurn.GetAlly(m_lAllyUID).ships, m_RallyAllyShipsData, m_RallyEnemyShipsData,
                m_CurReplayScenePhase2Data.m_AttackerData, m_CurReplayScenePhase2Data.m_DefenderData, allyRotateList, sinkActionInfo);
            SetAttackRally(curTurn.GetEnemy(m_lAllyUID).ships, m_RallyEnemyShipsData, m_RallyAllyShipsData,
                m_CurReplayScenePhase2Data.m_DefenderData, m_CurReplayScenePhase2Data.m_AttackerData, enemyRotateList, sinkActionInfo);

            yield return StartCoroutine(ShotMissileRotateDelayFightShipRally(allyRotateList, enemyRotateList));

            // Every staged shot reports through HitMissileCallback.
            while (m_iHitMissileCount < m_iShootMissileCount)
                yield return null;

            ShotMissileDisable(allyRotateList, enemyRotateList);

            yield return StartCoroutine(CheckOffCrowdControl(curTurn));
            yield return StartCoroutine(CheckOffActiveBuff(curTurn));
        }

        m_bPhase2End = true;
    }

    /// <summary>
    /// Stages the shots of the side's acting ships on the shown ships: the shot of a ship that
    /// isn't shown leaves from its fleet's shown ship, and lands on the shown ship of the fleet it
    /// hit (a target of no fleet is dropped).
    /// </summary>
    void SetAttackRally(List<BattleManager.Result.Ship> ships, List<ReplayRallyShipData> ownFleets, List<ReplayRallyShipData> otherFleets,
        BattleUserGameObjectData ownData, BattleUserGameObjectData otherData, List<KeyValuePair<Damage, GameObject>> rotateList, ReplayScenePhase2Data.FocusViewInfo sinkActionInfo)
    {
        foreach (BattleManager.Result.Ship ship in ships)
        {
            if (ship.damage.m_AttackData.Count <= 0)
                continue;

            ReplayScenePhase2Ship shooter = GetRallyShownShip(ownFleets, ship.combatShip.GetUID());
            if (shooter == null)
                continue;

            BattleManager.Result.Ship shot = new BattleManager.Result.Ship(shooter.GetCombatShip());
            shot.damage.Copy(ship.damage);
            foreach (Damage.AttackData attackData in shot.damage.m_AttackData)
            {
                ReplayScenePhase2Ship target = GetRallyShownShip(otherFleets, attackData.m_TargetUID);
                if (target == null)
                    target = GetRallyShownShip(ownFleets, attackData.m_TargetUID);
                attackData.m_TargetUID = target != null ? target.GetUID() : -1;
            }

            SetAttack(shot, ownData, otherData, rotateList, sinkActionInfo, MakeMissileCallback, HitMissileCallback);
        }
    }

    /// <summary>
    /// The shown ship that stands for the ship uid: itself when shown, otherwise its fleet's first
    /// shown ship; null when no fleet has the ship.
    /// </summary>
    static ReplayScenePhase2Ship GetRallyShownShip(List<ReplayRallyShipData> fleets, long uid)
    {
        foreach (ReplayRallyShipData fleet in fleets)
        {
            if (!fleet.m_ResultShipsDataList.Exists(p => p.combatShip.GetUID() == uid))
                continue;

            ReplayScenePhase2Ship first = fleet.m_CurDataReplayShip;
            foreach (ReplayScenePhase2Ship shown in fleet.m_CurDataReplayShipList)
            {
                if (shown == null)
                    continue;
                if (shown.GetUID() == uid)
                    return shown;
                if (first == null)
                    first = shown;
            }
            return first;
        }
        return null;
    }
}
