/*
 * Runs one player-steered naval battle on top of the shared combat engine. Prepare snapshots both
 * fleets and opens the head-up dialog, and PrepareLoadSceneAsync reserves and loads the ships,
 * missiles, aircraft and effects the replay needs. StartManualBattle_New, or
 * StartManualBattleMiniGame, then plays the opening camera and any aircraft bombing, and loops
 * ManualBattleTurnProcess until m_isManualBattleEnd is set. Each action turn picks one acting ship
 * through BattleManager and waits for the player's target when that ship is theirs and auto is
 * off; it computes the attack with the seeded WellRand streams, then animates projectiles and
 * waits until hit callbacks match the shots fired. Per-turn state is held in shared fields, and
 * Update ends the battle as a loss once the deadline passes or the server reports completion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using DG.Tweening;
using DEFINE;

public class ManualBattle : MonoBehaviour
{
    /// <summary>
    /// Result snapshots of the ally ships, built and sorted in Prepare. PrepareLoadSceneAsync
    /// reserves one ship model and one block of missile slots per entry in list order, so the
    /// resource counts and slot layout follow these lists.
    /// </summary>
    public List<BattleManager.Result.Ship> m_AllyResultShips = new List<BattleManager.Result.Ship>();
    public List<BattleManager.Result.Ship> m_EnemyResultShips = new List<BattleManager.Result.Ship>();

    /// <summary>
    /// Prepare always sets this to true. It decides which of turn records 0 and 1 is read as the
    /// ally's attack on enemy ships and which as the enemy's attack on ally ships.
    /// </summary>
    public bool IsPlayerAttacker;
    /// <summary>
    /// Phase result that PrepareLoadSceneAsync, AttackShipToAircraft and ManualBattleTurnProcess
    /// read turn records from, and that BattlePhase2AircraftBombing writes new records into in
    /// place. It is dereferenced without a null check, so it must be assigned before any of those
    /// run.
    /// </summary>
    public BattleManager.Result BattleResult { get; set; }
    public BattleReplayDlg02 m_BattleReplayDlg;
    /// <summary>
    /// Live fleets passed to Prepare. Turn-end processing, ship removal and the skill checks all
    /// work on these objects directly, unlike the phase-start copies below.
    /// </summary>
    BattleUser unionAttacker; 
    BattleUser unionDefender;
    /// <summary>
    /// Separate BattleUser objects built from the fleets before MakeSquadronGroup and OnBattleStart
    /// change the live ones; Prepare hands them to the dialog's side-info panel.
    /// </summary>
    BattleUser m_PhaseStartAlly;
    BattleUser m_PhaseStartEnemy;
    /// <summary>
    /// The player's user id. GetAlly and GetEnemy on turn records take it to tell which side's
    /// ships and aircraft to read.
    /// </summary>
    public long m_lAllyUID;
    bool m_IsPrepareSceneLoadStart = false;
    /// <summary>
    /// Raised only at the very end of PrepareLoadSceneAsync, after every reserved resource has
    /// finished loading.
    /// </summary>
    bool m_IsPrepareSceneLoadEnd = false;
    bool m_IsStartCameraMoveEnd = false;
    public bool IsStartCameraMoveEnd
    {
        get { return m_IsStartCameraMoveEnd; }
        set { m_IsStartCameraMoveEnd = value; }
    }
    public ManualBattleSceneData m_CurManualBattleSceneData;

    /// <summary>
    /// Pause in seconds after a turn of the older routine that fired projectiles, and after the
    /// bombing replay in AttackShipToAircraft.
    /// </summary>
    public float m_fGapTimeNextTurn = 1.0f;
    /// <summary>
    /// Set when the action turns begin in both start coroutines. Drag targeting through
    /// SelectAttackTarget is ignored before then, and SetPlayerWin reads it to tell a win that came
    /// before any turn.
    /// </summary>
    public bool m_isManualBattleFightShipTurnStart = false;
    /// <summary>
    /// Set once the start coroutine has placed the ships and groups and shown the start button.
    /// </summary>
    public bool m_isManualBattleStart = false;
    /// <summary>
    /// Raised by SetPlayerWin, SetPlayerLose or the timeout in UpdateManualBattle. The turn loops
    /// in both start coroutines and the wait for the player's choice stop on it, and Update stops
    /// its checks.
    /// </summary>
    public bool m_isManualBattleEnd = false;
    /// <summary>
    /// False while a turn's attack is being resolved and animated, set true once that turn's
    /// projectiles have landed.
    /// </summary>
    public bool m_isWaitNextTurn = false;

    /// <summary>
    /// When true, action turns do not wait for the player's target and the skill head-up icons are
    /// not shown. Prepare restores it from the PlayerPrefs key ManualBattleAuto and SetAutoBattle
    /// saves it there.
    /// </summary>
    public bool m_isAutoBattle;
    /// <summary>
    /// Flipped by SetTurnEnd after each non-preemptive turn, and reset to false by both start
    /// coroutines before the turn loop.
    /// </summary>
    bool m_bIsCurSkillTurn = false;       //현재공격의 스킬인지 일반인지
    /// <summary>
    /// Turn counter. Both start coroutines set it to BattleManager.PREEMPTIVE_BATTLE_TURN, each
    /// SetTurnEnd or SetTurnEnd_New call adds one, and ManualBattleTurnProcess derives the turn
    /// kind from it modulo the preset cycle length.
    /// </summary>
    public int m_iCurTurn;
    int m_iCurPhase;
    /// <summary>
    /// Seconds the start coroutines wait after the turn loop ends, before they return.
    /// </summary>
    public float m_fWaitBattleEndTime = 1.0f;
    /// <summary>
    /// Random streams seeded with 0 and passed by ref into the combat calls here (PickAttackShip,
    /// AttackSequence, skill use, turn-end processing), with their state logged after each step.
    /// Any extra draw shifts every later result, which is why visual choices such as
    /// GetRandomTargetShip use UnityEngine.Random instead.
    /// </summary>
    public Framework.WellRandom.Random m_WellRand = new Framework.WellRandom.Random(0);
    public Framework.WellRandom.Random m_WellRandTurn = new Framework.WellRandom.Random(0);
    /// <summary>
    /// One record per finished turn, appended by SetTurnEnd and SetTurnEnd_New and cleared by both
    /// start coroutines before ships are placed.
    /// </summary>
    public List<ManualBattleTurnData> m_ManualBattleTurnDatas = new List<ManualBattleTurnData>();

    /// <summary>
    /// Deadline compared through PublicMethod.leftUTCDueDay. Prepare takes it from the server
    /// battle data or, in the mini-game, from the tutorial skip remaining time.
    /// </summary>
    public long m_lPlayEndTime = 0;             //플레이 종료 시간...
    public long m_lLeftPlayTime = 0;            //남은 플레이 시간..
    /// <summary>
    /// Latched once by UpdateManualBattle. After that Update stops its checks, CheckBattleEnd
    /// reports a loss right away, and ManualBattleTurnProcess skips turn-end processing.
    /// </summary>
    bool m_bTimeOver = false;

    /// <summary>
    /// True once a target has been chosen through the single-argument SelectAttackTarget, or when
    /// CheckAllGroupSelectTarget finds every attacker targeted; that method recomputes and returns
    /// it.
    /// </summary>
    bool m_bSelectAttackTarget = false;

    /// <summary>
    /// Enemy ship chosen through the single-argument SelectAttackTarget.
    /// </summary>
    ReplayScenePhase2Ship m_TargetEnemyShip;

    /// <summary>
    /// Player squadron groups filled by SetPhaseAttackerShip when a battle starts. Target setting,
    /// manual skill checks, group selection and attack-line clearing all walk these groups.
    /// </summary>
    public List<ManualBattleGroup> m_ManualBattleAttackerGroupList = new List<ManualBattleGroup>();
    /// <summary>
    /// Ships taking part in the current turn, rebuilt by SetCurTurnAttackTargetList: attackers from
    /// groups with a living ship, and defenders from the scene's current phase defenders.
    /// </summary>
    public List<ReplayScenePhase2Ship> m_RealAttackerList = new List<ReplayScenePhase2Ship>();
    public List<ReplayScenePhase2Ship> m_RealDefenderList = new List<ReplayScenePhase2Ship>();

    bool m_bPlayerWin;
    /// <summary>
    /// Mirrors whether the dialog's timer is visible; SetShowTimer keeps the flag and the dialog in
    /// step.
    /// </summary>
    public bool m_bShowTimer = false;
    bool m_bZeroTurnWin;
    bool m_bUserRetreat;

    /// <summary>
    /// Shots fired and hits reported in the current turn. Both reset to zero at turn start; shots
    /// rise as projectiles are created and hits rise in HitMissileCallback. Both turn routines wait
    /// until hits reach shots, so every counted shot must report a hit before the turn can end.
    /// </summary>
    public int m_iShootMissileCount;
    public int m_iHitMissileCount;

    /// <summary>
    /// Group picked through SelectedManualBattleGroup. While it is set, a drag from a player ship
    /// retargets the whole group instead of just the dragged ship.
    /// </summary>
    public ManualBattleGroup m_CurSelectedGroup;
    /// <summary>
    /// The defender's lord level, copied in Prepare.
    /// </summary>
    public int m_MonsterLevel = 1;

    /// <summary>
    /// True while the drag tutorial dialog opened by ShowFirstTutorialDragDlg is up;
    /// ClearFirstTutorialDragDlg only closes the dialog when this is set.
    /// </summary>
    bool m_isShowTutorialDragUI = false;

    /// <summary>
    /// Running checksum passed by ref into the skill and attack calls of the per-target attack path
    /// in SetShipAttack_OLD.
    /// </summary>
    long m_lCheckSum;

    /// <summary>
    /// Which phase-2 replay runs next. AttackShipToAircraft spins while it is eTypeAircraftBombing,
    /// and OnBombingEnd sets it back to eTypeFightShip to release that wait.
    /// </summary>
    public ReplayManager_2Phase.EReplayPhase2Type m_NextReplayPhase2Type = ReplayManager_2Phase.EReplayPhase2Type.eTypeFightShip;

    /// <summary>
    /// True while NewManualBattleProcess_New waits for the player's action on their ship.
    /// SetAttackTarget and SwipeChangeTarget only act while it is set, and the turn moves on once
    /// it is cleared or auto mode is on.
    /// </summary>
    public bool m_bSelectBehaviorWait;
    /// <summary>
    /// Reset to false in every action turn before the attack runs; FindSinkActionTargetUid_New
    /// reads it.
    /// </summary>
    public bool m_bSelectSkill;
    /// <summary>
    /// Ship whose action is being chosen or played this turn. Swipes retarget it, and it is cleared
    /// to null near the end of the turn.
    /// </summary>
    public ReplayScenePhase2Ship m_CurActionShip;
    /// <summary>
    /// The ship that acted last, kept so the turn-end log in ManualBattleTurnProcess can write it
    /// after NewManualBattleProcess_New has returned.
    /// </summary>
    public ReplayScenePhase2Ship m_DummyAttackShip;
    /// <summary>
    /// The opposing and own real lists for the acting ship, set each action turn. The computed
    /// target UID is looked up in the opposing list first and then in the own list.
    /// </summary>
    public List<ReplayScenePhase2Ship> m_CurTargetList;
    public List<ReplayScenePhase2Ship> m_CurAllyList;

    public enum EMAMUAL_BATTLE_PHASE
    {
        EPHASE_DESTROYER,
        EPHASE_FRIGATE,
        EPHASE_SUBMARINE,
        EPHASE_MAX,
    }

    /// <summary>
    /// True when the current turn's focus info asks the camera to focus on a sinking; the turn
    /// pauses briefly before firing and switches back to the group camera view afterwards.
    /// </summary>
    bool m_bSetFocusView = false;
    public bool IsPlayerWin
    {
        get { return m_bPlayerWin; }
    }
    /// <summary>
    /// True when SetPlayerWin ran before any fight-ship turn had started.
    /// </summary>
    public bool IsZeroTurnWin
    {
        get { return m_bZeroTurnWin; }
    }

    public bool IsUserRetreat
    {
        get { return m_bUserRetreat; }
        set { m_bUserRetreat = value; }
    }

    /// <summary>
    /// Sets up a new battle between the player's fleet and the enemy. It snapshots both fleets,
    /// groups their squadrons, builds and sorts the result-ship lists, opens the hidden head-up
    /// dialog, and restores the deadline, auto flag and replay speed. It must run before
    /// PrepareLoadSceneAsync, which reserves resources from the result lists. It also expects those
    /// lists to start empty, because each new entry is updated by index right after it is added.
    /// </summary>
    internal void Prepare(BattleUser ally, BattleUser enemy)
    {
        // Every prepared battle treats the player as the attacking side and sets the static
        // manual-battle flag that the PlayerPrefs checks below and in SetAutoBattle depend on.
        IsPlayerAttacker = true;

        m_isManualBattle = true;
        m_isManualBattleFightShipTurnStart = false;
        m_isManualBattleStart = false;
        m_isManualBattleEnd = false;

        unionAttacker = ally;
        unionDefender = enemy;

        m_PhaseStartAlly = new BattleUser(ally);
        m_PhaseStartEnemy = new BattleUser(enemy);

        m_lAllyUID = ally.m_uid;

        // Both fleets are grouped with the same count, the smaller of the two squadron counts;
        // e.g. 4 ally squadrons against 3 enemy squadrons groups both fleets by 3.
        var squadronMatch = Mathf.Min(ally.m_ListSquadron.Count, enemy.m_ListSquadron.Count);
        ally.MakeSquadronGroup(squadronMatch, (int)GameDefine.eSHIP_CLASS_TYPE.SUBMARINE);   //기항전에서는 2마리 짜리는 없어야함..
        enemy.MakeSquadronGroup(squadronMatch, (int)GameDefine.eSHIP_CLASS_TYPE.SUBMARINE);  //기항전에서는 2마리 짜리는 없어야함..
        ally.OnBattleStart();
        enemy.OnBattleStart();

        for (int i = 0; i < ally.m_ListShips.Count; ++i)
        {
            m_AllyResultShips.Add(new BattleManager.Result.Ship(ally.m_ListShips[i]));
            m_AllyResultShips[i].Update();
        }
        for (int i = 0; i < enemy.m_ListShips.Count; ++i)
        {
            m_EnemyResultShips.Add(new BattleManager.Result.Ship(enemy.m_ListShips[i]));
            m_EnemyResultShips[i].Update();
        }

        // Both lists are replaced by the order ReplayManager_2Phase.SortShips returns, so the
        // reservation loops in PrepareLoadSceneAsync see ships in that order.
        m_AllyResultShips = ReplayManager_2Phase.SortShips(m_AllyResultShips);
        m_EnemyResultShips = ReplayManager_2Phase.SortShips(m_EnemyResultShips);

        // If the dialog cannot be opened, Prepare stops here and leaves the deadline, monster
        // level, auto flag and speed unset.
        var replayDlg = UIFormManager.Instance.OpenUIForm<BattleReplayDlg02>("BattleReplayDlg02", "UI Root", true);
        if (replayDlg == null)
            return;

        replayDlg.InitTopInfo(ally, enemy, true);
        replayDlg.InitSideInfo(GameDefine.ReplayStep.REPLAY_ROUND_1_PHASE_2_MANUAL, m_PhaseStartAlly, m_PhaseStartEnemy);
        // The dialog is filled but kept hidden; the start coroutines show it once the scene is
        // ready.
        replayDlg.Hide();
        replayDlg.SetActiveChangeSpeed(true);
        m_BattleReplayDlg = replayDlg;

        m_IsStartCameraMoveEnd = false;

        // Normal battles end at the server's battle end time, while the mini-game runs against a
        // due time computed from the tutorial skip constant.
        if (!ManualBattleManager.isMiniGame)
        {
            m_lPlayEndTime = ManualBattleManager.m_BattleData.BattleEndTime;
        }
        else
        {
            m_lPlayEndTime = PublicMethod.GetUTCDueDay(Datas.ConstInfo.TutorialSkipRemainTime);
        }

        m_bSetFocusView = false;
        m_MonsterLevel = unionDefender.m_lordlevel;

        if (m_isManualBattle && !ManualBattleManager.isMiniGame)
        {
            // Auto mode carries over between battles: 1 turns it on and 0 turns it off, and any
            // other stored value leaves the current flag as it is.
            int iAuto = PlayerPrefs.GetInt("ManualBattleAuto", 0);
            if (iAuto == 0)
                m_isAutoBattle = false;
            else if (iAuto == 1)
                m_isAutoBattle = true;
            m_BattleReplayDlg.SetAutoBattleButton();
        }

        if (m_isManualBattle && !ManualBattleManager.isMiniGame)
        {
            // The stored integer is cast straight to the replay speed enum, so it must be one of
            // that enum's values; 0 is used when nothing is stored.
            int speedInfo = PlayerPrefs.GetInt("ManualBattleSpeed", 0);
            ReplayBattle.ReplaySpeed = (ReplayBattle.eREPLAY_SPEED)speedInfo;
            m_BattleReplayDlg.SetChangeSpeedButton();
        }
    }
    public void HideSideInfo()
    {
        if (m_BattleReplayDlg == null)
            return;

        m_BattleReplayDlg.HideSideInfo();
    }
    /// <summary>
    /// Hides the dialog and every ship's HP popup on both sides. SetPlayerLose and SetPlayerWin
    /// call it, and it reads the scene data without a null check, so that data must be assigned
    /// before the battle can end.
    /// </summary>
    public void HideHeadUpDlg()
    {
        if (m_BattleReplayDlg == null)
            return;

        m_BattleReplayDlg.Hide();

        foreach (var ship in m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip != null)
            {
                if (replayShip.m_HPDlg)
                    replayShip.m_HPDlg.showPopup(false);
            }
        }
        foreach (var ship in m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip != null)
            {
                if (replayShip.m_HPDlg)
                    replayShip.m_HPDlg.showPopup(false);
            }
        }
    }
    /// <summary>
    /// Decides from the first two turn records whether the phase-2 replay opens with aircraft
    /// bombing or straight ship fighting. It then reserves the matching ships, plates, missiles,
    /// aircraft and effects with the object manager, loads them all, and raises
    /// m_IsPrepareSceneLoadEnd. It needs BattleResult and the result-ship lists that Prepare
    /// builds.
    /// </summary>
    public IEnumerator PrepareLoadSceneAsync()
    {
        // IsPlayerAttacker chooses which of turn records 0 and 1 is the ally's attack on enemy
        // ships; the other is the enemy's attack on ally ships.
        var turnData0AAtoDS = IsPlayerAttacker ? BattleResult.GetTurnData(0) : BattleResult.GetTurnData(1);
        var turnData1DAtoAS = IsPlayerAttacker ? BattleResult.GetTurnData(1) : BattleResult.GetTurnData(0);
        m_NextReplayPhase2Type = ReplayManager_2Phase.GetNextReplayPhase2Type(turnData0AAtoDS, turnData1DAtoAS);
        ManualBattleManager.Instance.objectManager.ClearResourcePath();
        switch (m_NextReplayPhase2Type)
        {
            case ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing:

                // Bombing needs ship models and plates, an extra explosion effect, per-ship
                // missile slots and up to ReplayBattle.ShowMaxAircraftCount aircraft per side. The
                // aircraft ids used by ReserveAircraft must match those GetAircraftObject reads.
                ReserveShip(false, m_AllyResultShips, true);
                ReserveShip(true, m_EnemyResultShips, true);
                ManualBattleManager.Instance.objectManager.AddShipExplosionEffect();

                // Each ship gets m_siMissileMultiple missile slots, which is the block size
                // SetAttack assumes when it computes a slot from the ship's position.
                ReserveMissileByShip(false, m_AllyResultShips, true, 1, ReplayManager_2Phase.m_siMissileMultiple);
                ReserveMissileByShip(true, m_EnemyResultShips, true, 1, ReplayManager_2Phase.m_siMissileMultiple);

                //폭격시 항공기
                ReserveAircraft(false, turnData0AAtoDS.GetAlly(m_lAllyUID).aircrafts.Take(ReplayBattle.ShowMaxAircraftCount).ToList());
                ReserveAircraft(true, turnData1DAtoAS.GetEnemy(m_lAllyUID).aircrafts.Take(ReplayBattle.ShowMaxAircraftCount).ToList());

                //섬광 프리팹, 폭발 이펙트
                ManualBattleManager.Instance.objectManager.AddPhase2AircraftEffect();
                break;

            case ReplayManager_2Phase.EReplayPhase2Type.eTypeFightShip:
                // The ship-fight case reserves the same ships, plates and missile slots but no
                // aircraft and no extra explosion effect.
                ReserveShip(false, m_AllyResultShips, true);
                ReserveMissileByShip(false, m_AllyResultShips, true, 1, ReplayManager_2Phase.m_siMissileMultiple);
                ReserveShip(true, m_EnemyResultShips, true);
                ReserveMissileByShip(true, m_EnemyResultShips, true, 1, ReplayManager_2Phase.m_siMissileMultiple);
                break;
        }

        ManualBattleManager.Instance.objectManager.AddPhase2Effect();
        ManualBattleManager.Instance.objectManager.AddManualBattleEffect();

        // Control returns here only after every reserved resource has loaded, so the flag below is
        // the caller's signal that the scene objects can be taken.
        yield return StartCoroutine(ManualBattleManager.Instance.objectManager.LoadResourcesAsync(true));
        m_IsPrepareSceneLoadEnd = true;
    }

    /// <summary>
    /// Each frame refreshes the time left. Once the battle has timed out or ended nothing more
    /// runs, and the mini-game branch does no per-frame work here. In battle-test mode even the
    /// timer refresh is skipped.
    /// </summary>
    void Update()
    {
        if (ManualBattleManager.isBattleTest)
            return;

        m_lLeftPlayTime = PublicMethod.leftUTCDueDay(m_lPlayEndTime);

        if (m_bTimeOver == true || m_isManualBattleEnd == true)
            return;

        if (ManualBattleManager.isMiniGame)
        {
        }
        else
        {
            UpdateManualBattle();
        }
    }

    /// <summary>
    /// Ends the battle as a loss when the deadline has passed or the server reports the battle
    /// complete. This sets m_bTimeOver and m_isManualBattleEnd, so Update stops calling it and the
    /// loss is applied once.
    /// </summary>
    void UpdateManualBattle()
    {
		if (m_lLeftPlayTime <= 0 || ManualBattleManager.IsServerComplete)
        {
            m_lLeftPlayTime = 0;
            m_bTimeOver = true;             //시간 종료.. 
            m_isManualBattleEnd = true;
            SetShowTimer(false);
            SetPlayerLose();                //시간 종료로 인해 질 때 한번만..             
        }
    }

    /// <summary>
    /// Plays the aircraft bombing replay. Each side's aircraft animation is scheduled after its
    /// fixed delay unless its turn record was skipped, and the attacked ships return anti-aircraft
    /// fire three seconds after the matching aircraft start. The coroutine then waits until
    /// OnBombingEnd moves m_NextReplayPhase2Type away from bombing, followed by the usual gap.
    /// </summary>
    IEnumerator AttackShipToAircraft()
    {
        m_BattleReplayDlg.ShowSituationPopupMessage();

        var turnData0AAtoDS = IsPlayerAttacker ? BattleResult.GetTurnData(0) : BattleResult.GetTurnData(1);
        var turnData1DAtoAS = IsPlayerAttacker ? BattleResult.GetTurnData(1) : BattleResult.GetTurnData(0);
        var turnData2ShipFight = BattleResult.GetTurnData(2);

        if (!turnData0AAtoDS.isSkiped)
        {
            MonoBehaviourInvoke.Invoke(this, () =>
            {
                m_CurManualBattleSceneData.allyAircraftPlates.StartAircraftAnimation(turnData0AAtoDS);
            }, ReplayManager_2Phase.Consts.allyAircraftDelayTime);
        }
        if (!turnData1DAtoAS.isSkiped)
        {
            MonoBehaviourInvoke.Invoke(this, () =>
            {
                m_CurManualBattleSceneData.enemyAircaftPlates.StartAircraftAnimation(turnData1DAtoAS);
            }, ReplayManager_2Phase.Consts.enemyAircraftDelayTime);
        }
        // Enemy aircraft attack ally ships, so the ally ships listed in the enemy-attack record
        // fire back; the block below has enemy ships fire at the ally aircraft in the same way.
        if (!turnData1DAtoAS.isSkiped)
        {
            MonoBehaviourInvoke.Invoke(this, () =>
            {
                ShotAntiaircraftGun(turnData1DAtoAS.GetAlly(m_lAllyUID).ships);
            }, ReplayManager_2Phase.Consts.enemyAircraftDelayTime + 3.0f);
        }
        if (!turnData0AAtoDS.isSkiped)
        {
            MonoBehaviourInvoke.Invoke(this, () =>
            {
                ShotAntiaircraftGun(turnData0AAtoDS.GetEnemy(m_lAllyUID).ships);
            }, ReplayManager_2Phase.Consts.allyAircraftDelayTime + 3.0f);
        }

        // Nothing in this coroutine changes the type. The loop keeps yielding frame by frame until
        // OnBombingEnd, or another writer, sets it to something else.
        while (m_NextReplayPhase2Type == ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing)
        {
            yield return null;
        }

        yield return YieldInstructionCache.WaitForSeconds(m_fGapTimeNextTurn);
    }

    /// <summary>
    /// Turn routine in which every real attacker and defender attacks its current target in one
    /// pass. It computes both sides with SetShipAttack_OLD, updates damaged ships, creates
    /// projectiles with SetAttack, and plays them. After waiting for every hit, it rebuilds targets
    /// and skill icons for the next turn.
    /// </summary>
    IEnumerator NewManualBattleProcess(ManualBattleTurnData curTurnData)
    {
        // On the preemptive turn number, targets are rebuilt and attack lines hidden first; if
        // either side has no usable ship, the coroutine ends without attacking.
        if (m_iCurTurn == BattleManager.PREEMPTIVE_BATTLE_TURN)
        {
            if (!SetCurTurnAttackTargetList(false))
                yield break;
            ClearAttackLines();
        }

        m_isWaitNextTurn = false;

        // Both counters restart here so the hit wait below only counts this turn's projectiles.
        m_iHitMissileCount = 0;
        m_iShootMissileCount = 0;

        // A turn is a skill turn only when it was already marked as a user-behaviour-select turn,
        // which CheckEnableSkillTurn does; any other type is reset to normal.
        bool isSkillTurn = curTurnData.m_TurnType == ManualBattleTurnData.eManualBattleTurnType.eTypeUserBehaviorSelectTurn;
        if (!isSkillTurn)
            curTurnData.m_TurnType = ManualBattleTurnData.eManualBattleTurnType.eTypeNormalTurn;

        // The attacker side computes before the defender side, so their draws from the shared
        // random streams always happen in that fixed order.
        SetShipAttack_OLD(true, isSkillTurn, unionAttacker, unionDefender, m_RealAttackerList, m_RealDefenderList, ref curTurnData);
        SetShipAttack_OLD(false, isSkillTurn, unionDefender, unionAttacker, m_RealDefenderList, m_RealAttackerList, ref curTurnData);

        //데미지 계산으로 배 상태를 일단 반영하고, callback으로 배 상태 계산을 통해 부상-침몰 처리를 업데이트함
        //배 상태가 변하더라도 List에서 제외되는 시점이 아니라면 relation 비교에서 카운트되지 않게 변경!
        if (!ManualBattleManager.isMiniGame)
        {
            BattleManager.UpdateDamagedManualBattleShip(m_RealAttackerList, unionAttacker, true, unionAttacker.m_ListShips, true, false, 1.0f);
            BattleManager.UpdateDamagedManualBattleShip(m_RealDefenderList, unionDefender, false, unionDefender.m_ListShips, true, false, 1.0f);
        }
        else
        {
            BattleManager.UpdateDamagedManualBattleShip_MiniGame(m_RealAttackerList, unionAttacker, true, unionAttacker.m_ListShips, true, false, 1.0f);
            BattleManager.UpdateDamagedManualBattleShip_MiniGame(m_RealDefenderList, unionDefender, false, unionDefender.m_ListShips, true, false, 1.0f);
        }

        // Each created projectile is paired with the Damage that owns it;
        // ShotMissileRotateDelayFightShip plays both lists, and ShotMissileDisable turns them off
        // after the hits.
        List<KeyValuePair<Damage, GameObject>> attackerRotateList = new List<KeyValuePair<Damage, GameObject>>();
        List<KeyValuePair<Damage, GameObject>> defenderRotateList = new List<KeyValuePair<Damage, GameObject>>();

        // Built before the projectiles are created so SetAttack can mark kill effects and collect
        // camera-focus transforms.
        var sinkActionInfo = FindSinkActionTargetUid(curTurnData, m_RealAttackerList, m_RealDefenderList);

        for (var i = 0; i < m_RealAttackerList.Count; ++i)
        {
            var attackerShip = m_RealAttackerList[i];
            SetAttack(attackerShip, m_CurManualBattleSceneData.m_AttackerData, m_CurManualBattleSceneData.m_DefenderData, attackerRotateList, sinkActionInfo);
        }
        for (var i = 0; i < m_RealDefenderList.Count; ++i)
        {
            var attackerShip = m_RealDefenderList[i];
            SetAttack(attackerShip, m_CurManualBattleSceneData.m_DefenderData, m_CurManualBattleSceneData.m_AttackerData, defenderRotateList, sinkActionInfo);
        }

        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteManualBattleTurnStartLog(writer, m_iCurTurn, unionAttacker.m_lordname, m_RealAttackerList, m_WellRand, m_WellRandTurn);
        });
        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteManualBattleTurnStartLog(writer, m_iCurTurn, unionDefender.m_lordname, m_RealDefenderList, m_WellRand, m_WellRandTurn);
        });

        // When the focus info asks for a focus view, the volley starts one second later so the
        // camera can move first.
        m_bSetFocusView = m_CurManualBattleSceneData.CheckFocusView(sinkActionInfo);

        if (m_bSetFocusView)
        { 
            yield return YieldInstructionCache.WaitForSeconds(1.0f);
        }
        yield return StartCoroutine(ReplayManager_2Phase.ShotMissileRotateDelayFightShip(attackerRotateList, defenderRotateList));

        // Blocks until HitMissileCallback has been called once for each counted shot.
        while (m_iHitMissileCount < m_iShootMissileCount)
        {
            yield return null;
        }

        // A focused camera returns to the group view once every hit has landed.
        if (m_bSetFocusView)
        {
            m_CurManualBattleSceneData.m_ReplayCineCamCon.ChangeCineCamState(P2CineCameraController.eCineCameraState.eTypeGroupView, true);
            m_bSetFocusView = false;
        }

        ReplayManager_2Phase.ShotMissileDisable(attackerRotateList, defenderRotateList);

        // The preemptive gauges of both real lists are updated only after the animation has
        // finished.
        ReplayManager_2Phase.UpdateShipPreemptiveGauge(m_RealAttackerList, m_RealDefenderList);

        m_isWaitNextTurn = true;

        // Targets are rebuilt with visible attack lines for the next turn; if either side has no
        // usable ship, the coroutine ends before the skill icons, the pause wait and the ship
        // logs.
        if (!SetCurTurnAttackTargetList(true))
            yield break;

        if (ManualBattleManager.isMiniGame)
            SetShowSkillHeadUpButtonMiniGame(m_RealAttackerList);
        else
            SetShowSkillHeadUpButton(m_RealAttackerList);

        // A paused game holds the turn here before the ship logs and the closing gap.
        while (ManualBattleManager.isPause)
        {
            yield return null;
        }

        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteBattleShipLog(writer, unionAttacker.m_lordname, unionAttacker.m_ListShips);
        });
        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteBattleShipLog(writer, unionDefender.m_lordname, unionDefender.m_ListShips);
        });

        // The gap before the next turn is skipped when no projectile was fired.
        if (m_iShootMissileCount > 0)
            yield return YieldInstructionCache.WaitForSeconds(m_fGapTimeNextTurn);
    }

    /// <summary>
    /// Runs the single-ship overload for each ship in attackerList against that ship's own
    /// m_CurTargetShip, in list order, so the random draws follow that order.
    /// </summary>
    void SetShipAttack_OLD(bool bAttacker, bool bSkillTurn, BattleUser pAttacker, BattleUser pDefender, List<ReplayScenePhase2Ship> attackerList, List<ReplayScenePhase2Ship> defenderList, ref ManualBattleTurnData curTurnData)
    {        
        for (int attackerIndex = 0; attackerIndex < attackerList.Count; ++attackerIndex)
        {
            var attacker = attackerList[attackerIndex];
            var target = attackerList[attackerIndex].m_CurTargetShip;
            SetShipAttack_OLD(bAttacker, bSkillTurn, attacker, target, pDefender, ref curTurnData);
        }
    }

    /// <summary>
    /// Computes one ship's attack. On a skill turn, only attacker-side ships with a selected skill
    /// act, and a skill that fires clears the selection. On a normal turn, a critical roll may fire
    /// the ship's critical skill; otherwise a normal attack is computed and, for non-submarine
    /// attackers, its damage is split across several shots. When attack data exists, the result
    /// snapshots are refreshed and the pair is recorded in curTurnData.
    /// </summary>
    void SetShipAttack_OLD(bool bAttacker, bool bSkillTurn, ReplayScenePhase2Ship attackerShip, ReplayScenePhase2Ship targetShip, BattleUser pDefender, ref ManualBattleTurnData curTurnData)
    {        
        if (bSkillTurn == true)
        {
            if (bAttacker)
            {
                if (attackerShip.m_iSelectSkillIndex >= 0)
                {
                    CombatSkill pc = attackerShip.GetCombatShip().GetSkill(attackerShip.m_iSelectSkillIndex);
                    if (pc != null)
                    {
                        bool b = pc.Use((uint)COMBAT_TARGET_TYPE.INBIT_SHIP_USE, pDefender, ref m_lCheckSum, ref m_WellRand, ref m_WellRandTurn);
                        if (b == true)
                            attackerShip.m_iSelectSkillIndex = -1;
                    }
                }
            }
        }
        else//일반공격
        {
            // Rolls 0 to 9999 against the critical rate taken modulo 10000; e.g. a rate of 2500
            // fires on rolls 0 to 2500, which is 2501 of the 10000 values.
            int durabilityRange = m_WellRand.Range(0, 10000);
            bool bActiveSkill = false;

            uint skillKind = (uint)COMBAT_TARGET_TYPE.INBIT_SHIP_USE;

            if (durabilityRange <= attackerShip.GetCombatShip().GetCurCriticalRate() % 10000)
            {
                // 필살은 이미 CheckEvasion, CalCriticalDamage 를 했고 필살이 걸린 상황이므로
                // 스킬만 발동시켜준다.
                CombatSkill pc = attackerShip.GetCombatShip().GetCriticalAttack();
                bActiveSkill = pc.Use(skillKind, pDefender, ref m_lCheckSum, ref m_WellRand, ref m_WellRandTurn);
            }

            // A normal attack is computed only when no critical skill fired, and it draws only
            // from m_WellRandTurn.
            if (!bActiveSkill == true)
            {
                Damage.AttackData pAttackShip;
                if ((pAttackShip = attackerShip.GetCombatShip().Attack(targetShip.GetCombatShip(), pDefender, null, ref m_lCheckSum, ref m_WellRandTurn)) != null)
                {
                    // 잠수함이 아닌 배의 분할 사격 체크
                    if (skillKind == (uint)COMBAT_TARGET_TYPE.INBIT_SHIP_USE && attackerShip.m_eShipClass != GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
                    {
                        CombatShip pTarget = targetShip.GetCombatShip();

                        if (pTarget == null)
                        {
                            // A target without a combat ship ends the method here, so nothing is
                            // refreshed or recorded for this attacker.
                            return;
                        }

                        int shootCount = 1;
                        List<int> splitDamage = new List<int>();

                        // 구축함이 잠수함 외의 배를 치면 3발
                        if ((int)attackerShip.m_eShipClass == (int)GameDefine.eSHIP_CLASS_TYPE.DESTROYER)
                        {
                            if ((int)pTarget.m_eShipClass != (int)GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
                            {
                                shootCount = 3;
                            }
                        }
                        else if (attackerShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.FRIGATE)
                        {
                            // 호위함이 잠수함을 치면 1발
                            if ((int)targetShip.m_eShipClass == (int)GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
                            {
                                shootCount = 1;
                            }
                            else
                            {
                                // 호위함이 다른 걸 치면 3발
                                shootCount = 3;
                            }
                        }

                        // 발수가 1발일땐 3발처리를 안함.
                        if (shootCount > 1)
                        {
                            // The first attack entry's damage is split evenly and the remainder
                            // goes to the first shot; e.g. 100 over 3 shots gives 33 each, 99 in
                            // all, so the shots become 34, 33 and 33 and still sum to 100.
                            int totalDamage = attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_iAttackDamage;
                            int accDamage = 0;
                            for (int i = 0; i < shootCount; i++)
                            {
                                int myDam = totalDamage / shootCount;
                                splitDamage.Add(myDam);
                                accDamage += myDam;
                            }

                            if (accDamage != totalDamage)
                            {
                                int rest = totalDamage - accDamage;
                                splitDamage[0] += rest;
                            }

                            // Entries beyond the existing attack data are added as copies of entry
                            // 0 with their own index and split damage; existing entries only get
                            // the new damage value.
                            for (int i = 0; i < splitDamage.Count; i++)
                            {
                                if (i >= attackerShip.GetCombatShip().m_Damage.m_AttackData.Count)
                                {
                                    Damage.AttackData ad = new Damage.AttackData(
                                        i, attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_TargetUID, attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_eTargetType, attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_eTargetHitType, attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_isCriticalDamaged, splitDamage[i], attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_eSkillKind, attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_eBulletType);
                                    attackerShip.GetCombatShip().m_Damage.m_AttackData.Add(ad);
                                }
                                else
                                {
                                    attackerShip.GetCombatShip().m_Damage.m_AttackData[i].m_iAttackDamage = splitDamage[i];
                                }
                            }
                        }
                    }
                }
            }
        }

        // Without any attack data, there is nothing to refresh or record for this ship.
        if (attackerShip.GetCombatShip().m_Damage.m_AttackData.Count <= 0) return;

        // Only ATTACK and RESIST hits refresh the target's result snapshot, but the target's
        // pending damage display is reset for every hit type.
        if (attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.ATTACK || attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.RESIST)
        {
            targetShip.ResultShipUpdate();
        }
        targetShip.InitUpdateDamage();
        attackerShip.ResultShipUpdate();
        attackerShip.UpdateHPDlg();

        curTurnData.SetAttackData(bAttacker, attackerShip.GetUID(), targetShip.GetUID());
    }

    /// <summary>
    /// Creates the visible projectile for each attack entry of one ship and counts it in
    /// m_iShootMissileCount. Torpedoes are used when the attacker or the target is a submarine;
    /// otherwise gunnery entries fire cannon shells and the rest fire missiles. Non-gunnery entries
    /// after the first become sub-projectiles attached to the last projectile launched for the same
    /// Damage. Kill effects and focus transforms are set when the sink info names this attacker and
    /// target.
    /// </summary>
    void SetAttack(ReplayScenePhase2Ship attackerShip, BattleUserGameObjectData attackerData, BattleUserGameObjectData defenderData,
        List<KeyValuePair<Damage, GameObject>> attackerRotateList, ReplayScenePhase2Data.FocusViewInfo sinkActionInfo)
    {
        for (int j = 0; j < attackerShip.GetCurTurnDamage().m_AttackData.Count; ++j)
        {
            Transform targetEffectTransform = null;
            ReplayScenePhase2Ship target = null;
            GameObject torpedoObject = null;
            ReplayScenePhase2Torpedo torpedo = null;
            // A target UID of zero or below, or one missing from the defending side, leaves the
            // transform null, and the method then returns, skipping this entry and every later
            // entry of this ship.
            if (attackerShip.GetCurTurnDamage().m_AttackData[j].m_TargetUID > 0 && defenderData.m_ShipObjects.TryGetValue(attackerShip.GetCurTurnDamage().m_AttackData[j].m_TargetUID, out target))
            {
                targetEffectTransform = target.GetEffectParent();
            }
            if (targetEffectTransform == null)
                return;

            // Any submarine on either end of the attack uses the torpedo path.
            if (attackerShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.SUBMARINE || target.GetCombatShip().m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
            {
                torpedoObject = null;
                torpedo = null;
                if (j == 0) 
                {
                    torpedoObject = ReplayManager_2Phase.SetTorpedo(j, attackerShip, target, attackerShip.GetCurTurnDamage(), attackerShip.GetCurTurnDamage().m_AttackData[j].m_eSkillKind, HitMissileCallback, out torpedo).Do((p) => attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(attackerShip.GetCurTurnDamage(), p)));
                }
                else
                {
                    if(attackerShip.GetCurTurnDamage().m_AttackData[j].m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.GUNNERY)
                    {
                        torpedoObject = ReplayManager_2Phase.SetTorpedo(j, attackerShip, target, attackerShip.GetCurTurnDamage(), attackerShip.GetCurTurnDamage().m_AttackData[j].m_eSkillKind, HitMissileCallback, out torpedo).Do((p) => attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(attackerShip.GetCurTurnDamage(), p)));
                    }
                    else
                    {
                        // A follow-up entry attaches only to the newest projectile, and only if
                        // that projectile belongs to this same Damage; otherwise no object is made
                        // and nothing is counted.
                        var lastMissileInfo = attackerRotateList.Last();
                        if (lastMissileInfo.Key == attackerShip.GetCurTurnDamage())
                        {
                            torpedoObject = ReplayManager_2Phase.SetSubTorpedo(j, attackerShip, target, attackerShip.GetCurTurnDamage(), attackerShip.GetCurTurnDamage().m_AttackData[j].m_eSkillKind, HitMissileCallback, lastMissileInfo.Value, out torpedo);
                        }
                    }
                }
                if (torpedoObject != null)
                {
                    ++m_iShootMissileCount;

                    // Torpedo kill effects need a confirmed ATTACK hit on the sink target, while
                    // the missile branch below also accepts RESIST.
                    if (sinkActionInfo.IsAttacker(attackerShip.GetUID())
                        && sinkActionInfo.IsTarget(attackerShip.GetCurTurnDamage().m_AttackData[j].m_TargetUID)
                        && attackerShip.GetCurTurnDamage().m_AttackData[j].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.ATTACK
                        && torpedo != null)
                    {
                        // Only ships on the attacking side set kill effects here; defending ships
                        // get theirs in the check after the branch.
                        if (attackerShip.m_isAttacker)
                        {
                            torpedo.SetKillEffect();
                            target.SetKillEffect();
                        }

                        // With several attack entries, the focus follows the ship itself; with a
                        // single entry, it follows the projectile.
                        if (attackerShip.GetCurTurnDamage().m_AttackData.Count > 1)
                            sinkActionInfo.AddAttackerTransform(attackerShip.transform);
                        else
                            sinkActionInfo.AddAttackerTransform(torpedo.transform);
                        sinkActionInfo.AddTargetTransform(target.transform);
                    }
                }
            }
            else//미사일
            {
                // Finds the ship's position in the attacker dictionary by enumeration, and that
                // position selects the ship's block of missile slots. A ship missing from the
                // dictionary fires nothing and ends the method.
                var index = 0;
                foreach(var ship in attackerData.m_ShipObjects)
                {
                    if (ship.Key == attackerShip.GetUID())
                        break;
                    ++index;
                }
                if (index >= attackerData.m_ShipObjects.Count)
                    return;

                // Slot = position × m_siMissileMultiple + the ship's current missile index; e.g.
                // the third ship (position 2) with a multiple of 3 and missile index 1 uses slot
                // 7. This matches the per-ship blocks reserved by ReserveMissileByShip.
                var missileRotateIndex = index * ReplayManager_2Phase.m_siMissileMultiple + attackerShip.m_iCurMissileIndex;
                var missileRotateData = attackerData.m_MissileRotateDatas[missileRotateIndex];
                var missileInfo = attackerData.m_MissileObjects[missileRotateIndex].Value;
                // The slot's key is replaced with this turn's Damage, so the reused missile info
                // is tied to the damage it now shows.
                attackerData.m_MissileObjects[missileRotateIndex] = new KeyValuePair<Damage, ReplayScenePhase2MissileInfo>(attackerShip.GetCurTurnDamage(), missileInfo);

                var explosionObject = attackerData.m_ExplosionObjects[missileRotateIndex];
                GameObject missileObject = null;
                if (attackerShip.GetCurTurnDamage().m_AttackData[j].m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.GUNNERY)
                {
                    var cannonFireEffectData = attackerData.m_CannonFireObjects[missileRotateIndex];
                    missileObject = ReplayManager_2Phase.SetCannon(j, attackerShip, attackerShip.GetCurTurnDamage().m_AttackData[j].m_eSkillKind, targetEffectTransform, target, cannonFireEffectData, missileInfo, explosionObject, HitMissileCallback).Do((p) => attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(attackerShip.GetCurTurnDamage(), p)));
                }
                else if (j == 0)//스킬미사일일경우
                {
                    missileObject = ReplayManager_2Phase.SetNormalMissile(j, attackerShip, attackerShip.GetCurTurnDamage().m_AttackData[j].m_eSkillKind,
                        targetEffectTransform, target, missileRotateData, missileInfo, explosionObject, HitMissileCallback).Do((p) => attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(attackerShip.GetCurTurnDamage(), p)));
                }
                else
                {
                    var lastMissileInfo = attackerRotateList.Last();
                    if (lastMissileInfo.Key == attackerShip.GetCurTurnDamage())
                    {
                        missileObject = ReplayManager_2Phase.SetSubMissile(j, attackerShip, attackerShip.GetCurTurnDamage().m_AttackData[j].m_eSkillKind,
                                              targetEffectTransform, target, missileRotateData, missileInfo, explosionObject, HitMissileCallback, lastMissileInfo.Value);
                    }
                }

                if (missileObject != null)
                {
                    ++m_iShootMissileCount;

                    if (sinkActionInfo.IsAttacker(attackerShip.GetUID()) && sinkActionInfo.IsTarget(attackerShip.GetCurTurnDamage().m_AttackData[j].m_TargetUID) &&
                        (attackerShip.GetCurTurnDamage().m_AttackData[j].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.ATTACK ||
                         attackerShip.GetCurTurnDamage().m_AttackData[j].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.RESIST))
                    {
                        if (attackerShip.m_isAttacker)
                        {
                            target.SetKillEffect();
                            missileInfo.SetKillEffect(true);
                        }

                        if (attackerShip.GetCurTurnDamage().m_AttackData.Count > 1)
                            sinkActionInfo.AddAttackerTransform(attackerShip.transform);
                        else
                            sinkActionInfo.AddAttackerTransform(missileInfo.transform);
                        sinkActionInfo.AddTargetTransform(target.transform);
                    }
                    else
                    {
                        // A missile that is not part of a sink action has its kill effect switched
                        // off, because the same slot's missile info serves every turn.
                        missileInfo.SetKillEffect(false);
                    }
                }
            }

            // Defending ships mark the sink target whenever the sink info names them, whatever the
            // hit type, and also mark the torpedo when one was made.
            if (attackerShip.m_isAttacker == false)
            {
                if (sinkActionInfo.IsAttacker(attackerShip.GetUID()) && sinkActionInfo.IsTarget(attackerShip.GetCurTurnDamage().m_AttackData[j].m_TargetUID))
                {
                    target.SetKillEffect();

                    if (torpedoObject != null && torpedo != null)
                    {
                        torpedo.SetKillEffect();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Queues the resources one fleet needs before loading. When isLoadingPlate is set, one plate
    /// object sized to the fleet is queued: the defender manual plate or the attacker plate. Then
    /// one ship model is queued per entry by ship kind. GetShipObject later takes the same objects
    /// out by the same count and kinds.
    /// </summary>
    public static void ReserveShip(bool isDefender, List<BattleManager.Result.Ship> lists, bool isLoadingPlate)
    {
        if (isLoadingPlate)
        {
            //편대 명판, 배 번호 명판
            if (isDefender)
            {
                ManualBattleManager.Instance.objectManager.AddDefenderShipManualPlateObject(lists.Count);
            }
            else
            {
                ManualBattleManager.Instance.objectManager.AddAttackerShipPlateObject(lists.Count, false);
            }
        }

        //전함 등급별 배 모델 및 부속모델 예약, 원본은 변경해서는 안됨
        for (int i = 0; i < lists.Count; ++i)
        {
            ManualBattleManager.Instance.objectManager.AddShipObject(lists[i].combatShip.GetKind());
        }
    }

    /// <summary>
    /// Reserves one aircraft object per entry under id 100 + index, plus 50 on the defender side;
    /// e.g. the second defender aircraft uses id 151. GetAircraftObject must use the same ids, and
    /// the two sides' ids stay distinct only while each side has at most 50 aircraft.
    /// </summary>
    public void ReserveAircraft(bool isDefender, List<BattleManager.Result.Aircraft> lists)
    {
        int plus = isDefender ? 50 : 0;
        for (int i = 0; i < lists.Count; ++i)
        {
            //항공기 예약
            ManualBattleManager.Instance.objectManager.AddAircraftObject(i + 100 + plus, lists[i].aircraft.GetKind());
        }
    }

    /// <summary>
    /// Reserves lists.Count × iMultiple slots, each with one missile, one rotation object, one
    /// explosion and one cannon-fire effect. SetAttack's slot index, position × multiple + missile
    /// index, relies on this layout.
    /// </summary>
    public static void ReserveMissileByShip(bool isDefender, List<BattleManager.Result.Ship> lists, bool isHaveRotate, int iAddExplosion, int iMultiple = 1)
    {
        //공격타임, 대포 미사일 이펙트
        for (int i = 0; i < lists.Count * iMultiple; ++i)
        {
            ManualBattleManager.Instance.objectManager.AddMissileObject(0);
            ManualBattleManager.Instance.objectManager.AddMissileRotateObject();
            ManualBattleManager.Instance.objectManager.AddShipExplosionEffect();
            ManualBattleManager.Instance.objectManager.AddCannonFireEffect();
        }
    }

    /// <summary>
    /// Takes the reserved objects from the object manager and turns them into ReplayScenePhase2Ship
    /// instances for one fleet. It first builds a plate, then gives each ship its model, wave and
    /// death effects, picking plate, 3D skill head-up and sail dye, plus the plate arrow and
    /// selection path for defenders. Each result is stored by ship UID, replacing any earlier
    /// entry; a ship whose model is missing is stored as null, and the dictionary loops elsewhere
    /// skip null entries.
    /// </summary>
    public static void GetShipObject(bool isDefender, List<BattleManager.Result.Ship> lists, bool isLoadingPlate, ref IReplayScenePhase2PlateData plateData, ref Dictionary<long, ReplayScenePhase2Ship> shipObjects, Camera curCamera, BattleReplayDlg02 curReplayHeadUpDlg)
    {
        if (isLoadingPlate)
        {
            //편대 명판, 배 번호 명판
            if (isDefender)
            {
                plateData = ManualBattleManager.Instance.objectManager.GetDefenderShipManualPlateObject(lists.Count).GetComponent<IReplayScenePhase2PlateData>();
            }
            else
            {
                plateData = ManualBattleManager.Instance.objectManager.GetAttackerShipPlateObject(lists.Count, false).GetComponent<IReplayScenePhase2PlateData>();
            }
        }

        for (int i = 0; i < lists.Count; ++i)
        {
            long shipUID = lists[i].combatShip.GetUID();
            ReplayScenePhase2Ship replayShip = null;
            ShipDyeController dyeController = null;

            var shipObject = ManualBattleManager.Instance.objectManager.GetShipObject(lists[i].combatShip.GetKind());
            if (shipObject != null)
            {
                replayShip = shipObject.GetComponent<ReplayScenePhase2Ship>();
                if (replayShip == null)
                {
                    replayShip = shipObject.AddComponent<ReplayScenePhase2Ship>();
                }

                var shipWaveObject = ManualBattleManager.Instance.objectManager.GetShipWaveObject();
                var shipDieEffectObject = ManualBattleManager.Instance.objectManager.GetShipDieEffectObject();
                var shipDieExplosionObject = ManualBattleManager.Instance.objectManager.GetShipDieExplosionObject();
                var shipPicking = ManualBattleManager.Instance.objectManager.GetManualBattleShipPickingPlate();
                // The second argument marks the player side: attackers pass true, defenders false.
                replayShip.SetPickingPlate(shipPicking, !isDefender);
                replayShip.InitObject(lists[i], !isDefender, curCamera, curReplayHeadUpDlg, shipWaveObject, shipDieEffectObject, shipDieExplosionObject);


                replayShip.m_SkillHeadup = UIFormManager.Instance.InstantiateUIForm3D<ReplaySkillHeadupDlg>("Battle_Btn_ShipSkillDlg", replayShip.m_HeadupParent.gameObject, curCamera, string.Empty, "UI Root", true);
                if (null != replayShip.m_SkillHeadup && replayShip.m_SkillHeadup.gameObject.layer != LayerMask.NameToLayer("NGUI_2D"))
                {
                    replayShip.m_SkillHeadup.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);   //스킬 아이콘 크기를 줄이는 방법은 아래 방법 밖에 없는듯? 일단 UI_3D에서만 줄인다.
                    replayShip.m_SkillHeadup.InitSkillHeadupDlg(replayShip, curCamera);
                }

                if (isDefender)
                {
                    var plateShipArrow = ManualBattleManager.Instance.objectManager.GetManualBattleEnemyShipPlateArrow();
                    if(plateShipArrow != null)
                    {
                        replayShip.SetEnemyPlateShipArrow(plateShipArrow);
                    }
                }

                // Sail painting is applied only to models that carry a ShipDyeController.
                dyeController = shipObject.GetComponent<ShipDyeController>();
                if (dyeController != null)
                {
                    var sailPainting = lists[i].combatShip.GetSailPaintingInfo();
                    dyeController.SetShipPattern(ref sailPainting);
                }

                if(isDefender)
                {
                    var shipSelectPathObject = ManualBattleManager.Instance.objectManager.GetEffectFieldShipSelectPath();
                    replayShip.SetEffectShipSelect(shipSelectPathObject);
                }
            }

            if (!shipObjects.ContainsKey(shipUID))
            {
                shipObjects.Add(shipUID, replayShip);
            }
            else
            {
                shipObjects[shipUID] = replayShip;
            }
        }
    }

    /// <summary>
    /// Activates the reserved aircraft for one side using the same ids as ReserveAircraft (ally 100
    /// + i, other side 150 + i). Each one is initialised and stored by aircraft UID, or stored as
    /// null when its object is missing.
    /// </summary>
    public void GetAircraftObject(bool isAlly, List<BattleManager.Result.Aircraft> lists, ref Dictionary<long, ReplayScenePhase2Aircraft> aircraftObjects)
    {
        int plus = isAlly ? 0 : 50;
        for (int i = 0; i < lists.Count; ++i)
        {
            ReplayScenePhase2Aircraft replayAircraft = null;

            //항공기
            GameObject aircraftObject = ManualBattleManager.Instance.objectManager.GetObject(i + 100 + plus);
            if (aircraftObject != null)
            {
                aircraftObject.SetActive(true);

                replayAircraft = aircraftObject.GetComponent<ReplayScenePhase2Aircraft>();
                if (replayAircraft == null)
                {
                    replayAircraft = aircraftObject.AddComponent<ReplayScenePhase2Aircraft>();
                }
                replayAircraft.InitObject(lists[i], isAlly, m_CurManualBattleSceneData.m_CurCamera, m_BattleReplayDlg);
            }

            if (!aircraftObjects.ContainsKey(lists[i].aircraft.GetUID()))
            {
                aircraftObjects.Add(lists[i].aircraft.GetUID(), replayAircraft);
            }
            else
            {
                aircraftObjects[lists[i].aircraft.GetUID()] = replayAircraft;
            }
        }
    }

    public void StopManualBattle()
    {
        ClearTutorialDlg();
    }

    /// <summary>
    /// Toggles auto mode. In a normal manual battle it also saves the new value to PlayerPrefs so
    /// the next Prepare restores it, but the mini-game never saves it.
    /// </summary>
    public void SetAutoBattle()
    {
        m_isAutoBattle = !m_isAutoBattle;

        if (m_isManualBattle && !ManualBattleManager.isMiniGame)
        {
            if (m_isAutoBattle)
            {
                PlayerPrefs.SetInt("ManualBattleAuto", 1);
            }
            else
            {
                PlayerPrefs.SetInt("ManualBattleAuto", 0);
            }
            PlayerPrefs.Save();
        }
    }

    public bool GetAutoBattle()
    {
        return m_isAutoBattle;
    }

    /// <summary>
    /// Dead ships cannot be chosen; a living one becomes the chosen target, and ship picking is
    /// switched off.
    /// </summary>
    public void SelectAttackTarget(ReplayScenePhase2Ship target)
    {
        if (target.IsAlive() == false)
            return;

        m_bSelectAttackTarget = true;
        m_TargetEnemyShip = target;
        m_CurManualBattleSceneData.ShipPickingOff();
    }

    /// <summary>
    /// Handles a drag from one ship to another during fight-ship turns with auto off. Only a drag
    /// from a living player ship to a living enemy ship counts. It retargets the selected group
    /// when there is one, otherwise only the dragged ship.
    /// </summary>
    public void SelectAttackTarget(ReplayScenePhase2Ship clickShip, ReplayScenePhase2Ship releaseShip)
    {
        if (m_isManualBattleFightShipTurnStart == false) return;
        if (m_isAutoBattle == true) return;

        if (clickShip.m_isAttacker == true && releaseShip.m_isAttacker == false)
        {
            if (clickShip.IsAlive() == false || releaseShip.IsAlive() == false)
                return;

            if (m_CurSelectedGroup != null)
            {
                m_CurSelectedGroup.SetNextTargetShip(releaseShip);
            }
            else
            {
                clickShip.SetNextTargetShip(releaseShip);
            }
        }
    }

    /// <summary>
    /// Decides the result from the replay ships. A timeout is a loss; otherwise the battle is lost
    /// when no attacker ship is alive and won when no defender ship is alive, and nothing changes
    /// while both sides have a living ship. The attacker side is checked first, so the player loses
    /// when both sides are empty. Null entries count as dead.
    /// </summary>
    public void CheckBattleEnd()
    {
        if (m_bTimeOver == true)
        {
            SetPlayerLose();
            return;
        }

        bool bAttackerAllDead = true;

        foreach (var ship in m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip != null)
            {
                if (replayShip.IsAlive())
                {
                    bAttackerAllDead = false;
                    break;
                }
            }
        }
        //플레이어 100% 패배
        if (bAttackerAllDead)
        {
            SetPlayerLose();
            return;
        }

        bool bDefenderAllDead = true;

        foreach (var ship in m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip != null)
            {
                if (replayShip.IsAlive())
                {
                    bDefenderAllDead = false;
                    break;
                }
            }
        }
        //적 100% 패배(플레이어 승)
        if (bDefenderAllDead)
        {
            SetPlayerWin();
            return;
        }
    }

    /// <summary>
    /// Records the turn and advances the counter; only non-preemptive turns flip m_bIsCurSkillTurn.
    /// </summary>
    public void SetTurnEnd(ManualBattleTurnData curTurnData, bool isPreemptiveBattleTurn)
    {
        m_ManualBattleTurnDatas.Add(curTurnData);
        ++m_iCurTurn;

        if (isPreemptiveBattleTurn == false)
            m_bIsCurSkillTurn = !m_bIsCurSkillTurn;
    }

    /// <summary>
    /// Stores the turn type and the acting ship's chosen skill index, or -10000 when no ship acted,
    /// then appends the record and advances the counter. The ship's skill and normal-attack choices
    /// are cleared afterwards, so the index must be read before that reset, and the next action
    /// starts unselected.
    /// </summary>
    public void SetTurnEnd_New(ManualBattleTurnData curTurnData, ManualBattleTurnData.eManualBattleTurnType eTurnType, ReplayScenePhase2Ship attackerShip)
    {
        curTurnData.m_TurnType = eTurnType;
        if (attackerShip == null)
            curTurnData.m_SelectedSkillIndex = -10000;
        else
            curTurnData.m_SelectedSkillIndex = attackerShip.m_iSelectSkillIndex;
        m_ManualBattleTurnDatas.Add(curTurnData);
        ++m_iCurTurn;

        if (attackerShip != null)
        {
            attackerShip.m_iSelectSkillIndex = -1;
            attackerShip.m_bSelectNormalAttack = false;
        }
    }

    /// <summary>
    /// Counts one shot for the projectiles that ReplayManager_2Phase.SetAttack creates in
    /// NewManualBattleProcess_New.
    /// </summary>
    public void MakeMissileCallback()
    {
        ++m_iShootMissileCount;
    }

    /// <summary>
    /// Counts one hit, and for ATTACK hits only shakes the camera with DOTween for one second:
    /// strength 1.0 when bAttacker is true and 0.5 otherwise, with 10 vibrations and 90 degrees of
    /// randomness.
    /// </summary>
    public void HitMissileCallback(bool bAttacker, GameDefine.eCOMBAT_HIT_TYPE eHitType)
    {
        ++m_iHitMissileCount;

        if (eHitType == GameDefine.eCOMBAT_HIT_TYPE.ATTACK)
        {
            if(bAttacker)
            {
                m_CurManualBattleSceneData.m_CurCamera.transform.DOShakeRotation(1.0f, 1.0f, 10, 90);
            }
            else
            {
                m_CurManualBattleSceneData.m_CurCamera.transform.DOShakeRotation(1.0f, 0.5f, 10, 90);
            }
        }
    }

    #region bombing phase
    /// <summary>
    /// 항공기 폭격 phase에서 다음 턴으로 넘어간다.
    /// </summary>
    internal void OnBombingEnd()
    {
        // This releases the wait loop in AttackShipToAircraft.
        m_NextReplayPhase2Type = ReplayManager_2Phase.EReplayPhase2Type.eTypeFightShip;
    }

    /// <summary>
    /// Applies the damage of one bombing wave. Wave 1 copies the turn record onto both sides and
    /// plays bombing hits on the enemy ships, and wave 2 does the same for the ally ships. A null
    /// or skipped record, or any other wave number, does nothing.
    /// </summary>
    internal void OnExplodingShips(int bombingSequence, BattleManager.Result.PerTurn curTurnData)
    {
        if (bombingSequence == 1)
        {
            if (curTurnData == null)
            {
                return;
            }

            if (!curTurnData.isSkiped)
            {
                SetTurnDamage(curTurnData);
                ApplyBombingShipDamage(curTurnData.GetEnemy(m_lAllyUID).ships, false);
            }
        }
        else if (bombingSequence == 2)
        {
            if (curTurnData == null)
            {
                return;
            }

            if (!curTurnData.isSkiped)
            {
                SetTurnDamage(curTurnData);
                ApplyBombingShipDamage(curTurnData.GetAlly(m_lAllyUID).ships, true);
            }
        }
    }

    /// <summary>
    /// Each ship found on the chosen side plays its bombing hit after a random delay of 0 to 0.5
    /// seconds from UnityEngine.Random, so the hits spread out; ships without a replay object are
    /// skipped.
    /// </summary>
    void ApplyBombingShipDamage(List<BattleManager.Result.Ship> ships, bool isAlly)
    {
        ships.ForEach(p => GetReplayShip(p, isAlly).Do( q => MonoBehaviourInvoke.Invoke(q, q.HitBombing, UnityEngine.Random.Range(0.0f, 0.5f))));
    }

    /// <summary>
    /// Staggers anti-aircraft fire over a fixed window. The ships are copied and shuffled between
    /// ReplayManager.BeginRandom and EndRandom, and ship i in the shuffled order fires at i ×
    /// window / count seconds; e.g. a 2-second window and 4 ships gives 0, 0.5, 1.0 and 1.5 s. A
    /// submarine keeps its time slot but does not fire.
    /// </summary>
    void ShotAntiaircraftGun(List<BattleManager.Result.Ship> ships)
    {
        ReplayManager.BeginRandom();

        float timeGap = ReplayManager_2Phase.Consts.antiaircraftGunStartTimeRandomRange / ships.Count;
        var shuffledShips = ships.ToList();
        shuffledShips.Shuffle();

        for (int i = 0; i < shuffledShips.Count; ++i)
        {
            var ship = shuffledShips[i];
            var time = i * timeGap;

            if (ship.combatShip.m_eShipClass != GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
                GetReplayShip(ship).Do(q => MonoBehaviourInvoke.Invoke(q, q.ShotAntiaircraftGun, time));
        }

        ReplayManager.EndRandom();
    }
    #endregion

    /// <summary>
    /// Ends the battle as a loss and drains each attacker ship's durability to zero by subtracting
    /// its current value, then hides the head-up UI. Every attacker dictionary entry must be
    /// non-null here, since each one is dereferenced.
    /// </summary>
    public void SetPlayerLose()
    {
        m_isManualBattleEnd = true;
        m_bPlayerWin = false;
        m_bZeroTurnWin = false;

        foreach (var ship in m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            var attacker = ship.Value.GetCombatShip();
            attacker.DecCurDurability(attacker.GetCurDurability());
        }

        HideHeadUpDlg();
    }

    /// <summary>
    /// Ends the battle as a win and hides the head-up UI; m_bZeroTurnWin is only ever raised here,
    /// when no fight-ship turn had started yet.
    /// </summary>
    public void SetPlayerWin()
    {
        m_isManualBattleEnd = true;
        m_bPlayerWin = true;

        if (m_isManualBattleFightShipTurnStart == false)
            m_bZeroTurnWin = true;

        HideHeadUpDlg();
    }
    #region execute turn
    /// <summary>
    /// Clears the pending damage of every ship in the list, then removes ships with no durability
    /// or no gunpowder from both the list and the user's ship info, logging each removal. The index
    /// advances only when nothing was removed, so the next ship slides into the same slot; e.g.
    /// removing index 1 of [A, B, C] checks C at index 1 next.
    /// </summary>
    public void RemoveDefeatShipList(BattleUser pUser, List<CombatShip> shipList)
    {
        for (int index = 0; index < shipList.Count; )
        {
            CombatShip pHitShip = shipList[index];
            if (pHitShip == null)
            {
                ++index;
                continue;
            }
            pHitShip.m_Damage.Clear();

            // 0이 되면 그냥 빼버린다. 이미 전투맵에는 보낼 결과는 다 보낸 상태
            // 여기서 빼지 않는 이유는 턴 마다 전투가 끝났는지 체크하는 루틴이 있는데
            // 거기서 한쪽이 없으면 false를 리턴 하게 된다.
            if (pHitShip.GetCurDurability() <= 0 || pHitShip.GetCurCapGunpowder() <= 0)
            {
                BattleManager.WriteBattleLog((writer) =>
                {
                    BattleManager.WriteManualBattleRemoveShipLog(writer, m_iCurTurn, pHitShip);
                });

                shipList.RemoveAt(index);
                pUser.RemoveShipInfoList(pHitShip, false);
            }
            else
            {
                ++index;
            }
        }
    }
    #endregion

    /// <summary>
    /// Counts living attacker ships that have a target, and enables the start button only when that
    /// count equals the full size of the attacker dictionary, dead and null entries included. It
    /// also updates the dialog's count label, and clears the drag tutorial once every entry is
    /// targeted.
    /// </summary>
    public bool CheckAllGroupSelectTarget()
    {
        int groupCount = 0;
        int attackerCount = ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects.Count;
        bool bEnable = true;
        foreach (var ship in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip == null)
                continue;
            if (replayShip.IsAlive() == false)
                continue;
            if(replayShip.m_CurTargetShip == null)
                continue;
            groupCount++;
        }


        if(groupCount == attackerCount)
        {
            m_bSelectAttackTarget = true;
            ClearFirstTutorialDragDlg();
        }
        else
        {
            m_bSelectAttackTarget = false;
        }

        m_BattleReplayDlg.SetEnableStartBattleButton(m_bSelectAttackTarget);
        m_BattleReplayDlg.SetAttackerTargetCount(groupCount, attackerCount);

        return m_bSelectAttackTarget;
    }

    /// <summary>
    /// Picks a target for attackerShip by ship class with weighted odds. Living targets are sorted
    /// into destroyers, frigates and submarines, and the weights come from the attacker class's
    /// ratio list, or the general ratios for any other class. Only classes that have a living ship
    /// and are allowed by the NEARBY_SHIP flag keep their weight. It draws from UnityEngine.Random,
    /// so it never advances the WellRand streams.
    /// </summary>
    static public ReplayScenePhase2Ship GetRandomTargetShip(ReplayScenePhase2Ship attackerShip, List<ReplayScenePhase2Ship> targetShipList)
    {
        if (targetShipList.Count <= 0)
            return null;

        List<ReplayScenePhase2Ship> destroyerList = new List<ReplayScenePhase2Ship>();
        List<ReplayScenePhase2Ship> frigateList = new List<ReplayScenePhase2Ship>();
        List<ReplayScenePhase2Ship> submarineList = new List<ReplayScenePhase2Ship>();

        foreach (ReplayScenePhase2Ship ship in targetShipList)
        {
            if (ship.IsAlive() == false)
                continue;
            if (ship.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.DESTROYER)
            (destroyerList).Add(ship);
            else if (ship.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.FRIGATE)
            (frigateList).Add(ship);
            else if (ship.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
            (submarineList).Add(ship);
        }

        //우선 순위를 계산하여 공격 대상을 결정함..
        uint targetType = (uint)COMBAT_TARGET_TYPE.NEARBY_SHIP;

        double destRatio = 0;
        double friRatio = 0;
        double subRatio = 0;
        double airRatio = 0;

        double[] rels = new double[4];

        List<int> ratioList = null;

        if (attackerShip.GetCombatShip().m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.DESTROYER)
        {
            ratioList = BattleManager.LOCAL_CONST_FOCUS_DESTROYER_TO_SHIP_RATIO;
        }
        else if (attackerShip.GetCombatShip().m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.FRIGATE)
        {
            ratioList = BattleManager.LOCAL_CONST_FOCUS_FRIGATE_TO_SHIP_RATIO;
        }
        else if (attackerShip.GetCombatShip().m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
        {
            ratioList = BattleManager.LOCAL_CONST_FOCUS_SUBMARINE_TO_SHIP_RATIO;
        }

        if (ratioList != null)
        {
            // At most three ratios are copied, in destroyer, frigate, submarine order; a shorter
            // list leaves the rest at zero.
            for (int i = 0; i < Mathf.Min(3, ratioList.Count); ++i)
            {
                rels[i] = ratioList[i];
            }
        }
        else
        {
            rels[0] = BattleManager.LOCAL_CONST_FOCUS_TO_DESTROYER_RATIO;
            rels[1] = BattleManager.LOCAL_CONST_FOCUS_TO_FRIGATE_RATIO;
            rels[2] = BattleManager.LOCAL_CONST_FOCUS_TO_SUBMARINE_RATIO;
        }
        rels[3] = BattleManager.LOCAL_CONST_FOCUS_TO_AIRCRAFT_RATIO;

        //주대상
        int eTarget = 0;
        if (destroyerList.Count > 0 && Util.IS_FLAG(targetType, (int)COMBAT_TARGET_TYPE.SHIP_DESTROYER))
        {
            destRatio = rels[0];

            eTarget++;
        }

        if (frigateList.Count > 0 && Util.IS_FLAG(targetType, (int)COMBAT_TARGET_TYPE.SHIP_FRIGATE))
        {
            friRatio = rels[1];

            eTarget++;
        }

        if (submarineList.Count > 0 && Util.IS_FLAG(targetType, (int)COMBAT_TARGET_TYPE.SHIP_SUBMARINE))
        {
            subRatio = rels[2];

            eTarget++;
        }

        //구조상 빈주대상이 없는 경우가 생길 수 없음.
        //해서, 우선 순위 아이템이 있으면 거기로 공격!

        int rnd = UnityEngine.Random.Range(0, 10000);
        rnd = rnd % 10000;

        // Weights are scaled to parts of 10000; e.g. weights 50, 30 and 20 with an aircraft weight
        // of 0 become 5000, 3000, 2000 and 0. When every weight is zero, the division yields NaN
        // and every comparison below is false.
        rels[0] = destRatio / (destRatio + friRatio + subRatio + airRatio) * 10000;
        rels[1] = friRatio / (destRatio + friRatio + subRatio + airRatio) * 10000;
        rels[2] = subRatio / (destRatio + friRatio + subRatio + airRatio) * 10000;
        rels[3] = airRatio / (destRatio + friRatio + subRatio + airRatio) * 10000;
        destRatio = rels[0];
        friRatio = rels[1];
        subRatio = rels[2];
        airRatio = rels[3];

        List<ReplayScenePhase2Ship> whereTarget = null;
        // Bands are stacked from the top; in the example above, rnd 5000 to 9999 picks destroyers,
        // 2000 to 4999 frigates and 0 to 1999 submarines. airRatio is zero here, so the last band
        // fails only when the weights are NaN.
        if (rnd >= (friRatio + subRatio + airRatio))
        {
            whereTarget = destroyerList;
        }
        else if (rnd >= (subRatio + airRatio))
        {
            whereTarget = frigateList;
        }
        else if (rnd >= (airRatio))
        {
            whereTarget = submarineList;
        }
        else
        {
            whereTarget = null;
        }

        //타겟이 결정 되지 않으면 임의로 결정..
        if (whereTarget == null)
        {
            // The fallback picks any entry of the full list, without the liveness filter used
            // above.
            int index___ = UnityEngine.Random.Range(0, targetShipList.Count);
            return targetShipList[index___];
        }
        else
        {
            int index___ = UnityEngine.Random.Range(0, whereTarget.Count);
            return whereTarget[index___];
        }
    }
    /// <summary>
    /// In manual mode, lights the skill icon over each living ship whose first skill can activate
    /// against its current target, using the real attacker list as buff context, as long as the
    /// ship has no skill selected and is not marked already dead. Every living ship in the list
    /// must have a current target, because its combat ship is read unconditionally.
    /// </summary>
    public void SetShowSkillHeadUpButton(List<ReplayScenePhase2Ship> attackerShiplist)
    {
        if (m_isAutoBattle)
            return;

        //예상 효과
        //타겟의 효과를 우선 체크해서 둘다 발동할 조건이면 효과를 아예 날리기도 한다는건 예외사항.
        List<CEachCombatObject> enemyBuffList = new List<CEachCombatObject>();
        var attackerList = ManualBattleManager.Instance.manualBattle.m_RealAttackerList;
        for (int i = 0; i < attackerList.Count; ++i)
        {
            enemyBuffList.Add(attackerList[i].GetCombatShip());
        }

        bool isShowHeadup = false;

        for (int i = 0; i < attackerShiplist.Count; ++i)
        {
            var attacker = attackerShiplist[i];
            if (attacker.IsAlive() == false)
                continue;

            List<CEachCombatObject> tempTargetList = new List<CEachCombatObject>();
            tempTargetList.Add(attacker.m_CurTargetShip.GetCombatShip());

            CombatSkill ce = attacker.GetCombatShip().GetSkill(0);
            if (ce != null && ce.IsActivation(tempTargetList, enemyBuffList) == CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
            {
                if (attacker.m_iSelectSkillIndex == -1 && attacker.m_bAlreadyDead == false)
                {
                    attacker.m_SkillHeadup.SetActiveSkillIcon(true);
                    isShowHeadup = true;
                }
            }
        }
    }

    /// <summary>
    /// 스킬 발동시 상대편 스킬 발동/ 스킬 준비 상태 확인.
    /// </summary>
    /// <param name="curTurnData"></param>
    /// <returns></returns>
    public bool CheckEnableSkillTurn(ref ManualBattleTurnData curTurnData)
    {
        // The turn is marked as a user-behaviour-select turn before any check, whatever the
        // result. In manual mode, the player side is ready only when some group ship is alive, has
        // chosen a skill, and its first skill can activate against its own target. The enemy fleet
        // is always checked as a whole, and either side being ready is enough.
        curTurnData.m_TurnType = ManualBattleTurnData.eManualBattleTurnType.eTypeUserBehaviorSelectTurn;
        bool bEnable = false;
        bool bPlayerSkillEnable = false;
        bool bEnemySkillEnable = false;
        //플레이어 스킬 체크
        if (m_isAutoBattle)
        {
            //자동일때는 예전 방식으로 체크.
            bPlayerSkillEnable = unionAttacker.IsActivationSkillShipList(unionDefender.m_ListShips.Cast<CEachCombatObject>().ToList(), unionAttacker.m_ListShips.Cast<CEachCombatObject>().ToList());
        }
        else
        {
            //수동일때는 바뀐 타겟을 기준으로 스킬 발동 체크
            List<CEachCombatObject> enemyBuffList = new List<CEachCombatObject>();
            var attackerList = ManualBattleManager.Instance.manualBattle.m_RealAttackerList;
            for (int i = 0; i < attackerList.Count; ++i)
            {
                enemyBuffList.Add(attackerList[i].GetCombatShip());
            }
            // Stops at the first ready group ship; every group ship must have a current target,
            // since it is read before the liveness check.
            for (int i = 0; i < m_ManualBattleAttackerGroupList.Count; ++i)
            {
                for (int j = 0; j < m_ManualBattleAttackerGroupList[i].m_GroupShipList.Count; ++j)
                {
                    var attacker = m_ManualBattleAttackerGroupList[i].m_GroupShipList[j];
                    List<CEachCombatObject> tempTargetList = new List<CEachCombatObject>();
                    tempTargetList.Add(attacker.m_CurTargetShip.GetCombatShip());

                    CombatSkill ce = attacker.GetCombatShip().GetSkill(0);
                    if (ce != null && ce.IsActivation(tempTargetList, enemyBuffList) == CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE
                        && attacker.IsAlive() && attacker.m_iSelectSkillIndex >= 0)
                    {
                        bPlayerSkillEnable = true;
                        break;
                    }
                }
                if (bPlayerSkillEnable)
                    break;
            }
        }

        //적 스킬 체크
        bEnemySkillEnable = unionDefender.IsActivationSkillShipList(unionAttacker.m_ListShips.Cast<CEachCombatObject>().ToList(), unionDefender.m_ListShips.Cast<CEachCombatObject>().ToList());

        bEnable = bPlayerSkillEnable || bEnemySkillEnable;
        return bEnable;
    }
    #region target set
    /// <summary>
    /// Rebuilds both real lists for a turn. Defenders come from the scene's current phase, each
    /// group with a living ship adds its attackers with targets among those defenders, and each
    /// defender gets a class-weighted random target among the new attackers. It returns false as
    /// soon as a side is empty, leaving the lists partly filled. Attack lines are drawn only when
    /// asked for and no group button is held down.
    /// </summary>
    public bool SetCurTurnAttackTargetList(bool bRenderTargetLine)
    {
        m_RealAttackerList.Clear();
        m_RealDefenderList.Clear();

        //일단 플레이어 타겟을 재설정하고
        m_CurManualBattleSceneData.SetPhaseDefenderShip();
        if (m_CurManualBattleSceneData.m_CurPhaseDefenderShips.Count <= 0)
        {
            return false;
        }
        for (int i = 0; i < m_ManualBattleAttackerGroupList.Count; ++i)
        {
            //그룹배치를 안했으면 패스..
            var remainGroupShip = m_ManualBattleAttackerGroupList[i].m_GroupShipList.Where(ship => ship.IsAlive()).ToList();
            if (remainGroupShip.Count <= 0)
                continue;
            m_ManualBattleAttackerGroupList[i].SetTargetShip(ref m_RealAttackerList, m_CurManualBattleSceneData.m_CurPhaseDefenderShips);
        }

        if (m_RealAttackerList.Count <= 0)
        {
            return false;
        }
        //적 타겟 재설정
        for (int i = 0; i < m_CurManualBattleSceneData.m_CurPhaseDefenderShips.Count; ++i)
        {
            // Each defender is passed as the attacker, so its own class decides the weights when
            // choosing among the player ships.
            ReplayScenePhase2Ship targetShip = GetRandomTargetShip(m_CurManualBattleSceneData.m_CurPhaseDefenderShips[i], m_RealAttackerList);

            m_CurManualBattleSceneData.m_CurPhaseDefenderShips[i].m_CurTargetShip = targetShip;
            m_RealDefenderList.Add(m_CurManualBattleSceneData.m_CurPhaseDefenderShips[i]);
        }
        if (m_RealDefenderList.Count <= 0)
        {
            return false;
        }

        //타겟 라인 보이게 함
        if (bRenderTargetLine && ManualBattleManager.Instance.GetPressedShipGroupIndex() < 0)
        {
            ReplayManager_2Phase.ShowCurTarget(m_CurManualBattleSceneData.m_bActiveCineCam, m_CurManualBattleSceneData.m_AttackerData, m_CurManualBattleSceneData.m_DefenderData);
        }

        m_BattleReplayDlg.CheckEnableManualBattleGroupButton(m_ManualBattleAttackerGroupList);

        return true;
    }


    /// <summary>
    /// Copies each fleet ship's crowd-control defence state onto its replay ship, matched by UID
    /// within this turn's real lists; fleet ships missing from those lists are skipped. It yields
    /// once so callers can chain it inside a coroutine.
    /// </summary>
    public IEnumerator CheckOffCrowdControl()
    {
        for (int i = 0; i < unionAttacker.m_ListShips.Count; ++i)
        {
            var turnShip = unionAttacker.m_ListShips[i];
            var replayShip = m_RealAttackerList.Find(p => p.GetCombatShip().GetUID() == turnShip.GetUID());
            if (replayShip != null)
            {
                replayShip.SetCrowdControlEffect(turnShip.GetCCDefence());
            }
        }
        for (int i = 0; i < unionDefender.m_ListShips.Count; ++i)
        {
            var turnShip = unionDefender.m_ListShips[i];
            var replayShip = m_RealDefenderList.Find(p => p.GetCombatShip().GetUID() == turnShip.GetUID());
            if (replayShip != null)
            {
                replayShip.SetCrowdControlEffect(turnShip.GetCCDefence());
            }
        }
        yield return null;
    }

    #endregion 

    /// <summary>
    /// Looks the ship up by UID on the attacker side first, then on the defender side; null when
    /// neither side holds it.
    /// </summary>
    ReplayScenePhase2Ship GetReplayShip(BattleManager.Result.Ship ship)
    {
        var replayShip = GetReplayShip(ship, true);
        if (replayShip == null)
        {
            replayShip = GetReplayShip(ship, false);
        }
        return replayShip;
    }
    ReplayScenePhase2Ship GetReplayShip(BattleManager.Result.Ship ship, bool isAlly)
    {
        Dictionary<long, ReplayScenePhase2Ship> shipObjects = isAlly ? m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects : m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects;

        return shipObjects.ContainsKey(ship.combatShip.GetUID()) ? shipObjects[ship.combatShip.GetUID()] : null;
    }

    #region tutorial
    /// <summary>
    /// A tutorial kind with its server status and the last guide state seen, kept by the first and
    /// second tutorial checks.
    /// </summary>
    class TutorialState
    {
        public int m_iKind;
        public int m_iServerState;
        public int m_iGuideState;

        public TutorialState(int iKind, int iServerState, int iGuideState)
        {
            m_iKind = iKind;
            m_iServerState = iServerState;
            m_iGuideState = iGuideState;
        }
    };
    List<TutorialState> m_TutorialState = new List<TutorialState>();

    /// <summary>
    /// Outside test and mini-game modes, remembers the running guide when it is of kind 25 and
    /// forces that tutorial to be the current guide if another one has taken its place.
    /// </summary>
    public bool SetFirstTutorial()
    {
        if (ManualBattleManager.isBattleTest)
            return false;
        if (ManualBattleManager.isMiniGame)
            return false;
        m_TutorialState.Clear();

        TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (guide != null && guide.Kind == 25)
        {
            TutorialManager.Tutorial tutorial = NrTSingleton<TutorialManager>.Instance.GetTuto(25);
            m_TutorialState.Add(new TutorialState(tutorial.kind, tutorial.status, (int)guide.State));
        }

        if (m_TutorialState.Count > 0)
        {
            //튜토강제...
            if (NrTSingleton<TutorialManager>.Instance.CurrentGuide == null || NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind != m_TutorialState[0].m_iKind)
            {
                NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(m_TutorialState[0].m_iKind);
            }
        }

        guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (guide == null)
            return false;

        if (guide.Kind != 25 && guide.Kind != 76 && guide.Kind != 77)
            return false;

        return false;
    }

    public bool SetSecondTutorial()
    {
        if (ManualBattleManager.isBattleTest)
            return false;
        if (ManualBattleManager.isMiniGame)
            return false;
        m_TutorialState.Clear();

        return false;
    }

    /// <summary>
    /// True when no kind-25 guide is running, or when one is running and its current step is the
    /// manual-battle drag guide; false while it is on any other step.
    /// </summary>
    public bool CheckEndFirstTutorial()
    {
        TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (guide != null && guide.Kind == 25 && guide.IsRunning() == true)
        {
            var dragStep = guide.GetCurrentStep() as TutorialStep_ManualBattleDragGuide;
            if (dragStep != null)
                return true;
            else
                return false;
        }
        return true;
    }

    /// <summary>
    /// Polled every frame by StartManualBattle_New. It returns true once the battle has ended or no
    /// tutorial state remains, and since SetSecondTutorial clears that list, it returns true on the
    /// first call in that flow. Otherwise it drops at most one finished or missing tutorial per
    /// call, records guide-state changes, restarts the first remaining tutorial when no guide is
    /// current, and returns false.
    /// </summary>
    public bool CheckEndSecondTutorial()
    {
        if (m_isManualBattleEnd)
            return true;

        if (m_TutorialState.Count <= 0)
            return true;

        TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;

        for (var i = 0; i < m_TutorialState.Count; i++)
        {
            var tutorial = NrTSingleton<TutorialManager>.Instance.GetTuto(m_TutorialState[i].m_iKind);
            if (tutorial == null)
            {
                m_TutorialState.RemoveAt(i);
                return false;
            }
            if (tutorial.status == 1)
            {
                m_TutorialState.RemoveAt(i);
                return false;
            }
            if (guide != null && guide.Kind == m_TutorialState[i].m_iKind)
            {
                if ((int)guide.State != m_TutorialState[i].m_iGuideState)
                {
                    m_TutorialState[i].m_iGuideState = (int)guide.State;
                }
            }
        }

        if (m_TutorialState.Count > 0)
        {
            if (NrTSingleton<TutorialManager>.Instance.CurrentGuide == null)
            {
                NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(m_TutorialState[0].m_iKind);
            }
        }

        return false;
    }
    /// <summary>
    /// When the current guide is kind 25 and waiting on a dialog click, clears that step as a click
    /// on the start battle button.
    /// </summary>
    public void ClearFirstTutorialStartBattle()
    {
        TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (guide == null)
            return;
        if (guide.Kind != 25)
            return;

        TutorialStep_DlgClick step = guide.GetCurrentStep() as TutorialStep_DlgClick;
        if (step != null)
        {
            step.ClearStep(TutorialStep.TutorialStep_Type.DLGCLICK, "BattleReplayDlg02", "Button_StartBattle");
        }
    }

    public void ClearTutorialDlg()
    {
        ClearFirstTutorialDragDlg();
        ClearFirstTutorialStartBattle();
    }

    #endregion
    /// <summary>
    /// Copies a turn record's per-ship results onto the matching replay ships of both sides in
    /// sorted order; ships without a replay object are skipped.
    /// </summary>
    private void SetTurnDamage(BattleManager.Result.PerTurn curTurn)
    {
        var allyShips = ReplayManager_2Phase.SortShips(curTurn.GetAlly(m_lAllyUID).ships);
        for (var i = 0; i < allyShips.Count; ++i)
        {
            BattleManager.Result.Ship curTurnShip = allyShips[i];
            ReplayScenePhase2Ship shipObject = null;
            if (m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects.TryGetValue(curTurnShip.combatShip.GetUID(), out shipObject))
            {
                shipObject.UpdateResultShip(curTurnShip);
            }
        }
        var enemyShips = ReplayManager_2Phase.SortShips(curTurn.GetEnemy(m_lAllyUID).ships);
        for (var i = 0; i < enemyShips.Count; ++i)
        {
            BattleManager.Result.Ship curTurnShip = enemyShips[i];
            ReplayScenePhase2Ship shipObject = null;
            if (m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects.TryGetValue(curTurnShip.combatShip.GetUID(), out shipObject))
            {
                shipObject.UpdateResultShip(curTurnShip);
            }
        }
    }

    /// <summary>
    /// Runs the phase-1 computation on the live fleets with the shared random streams and returns a
    /// fresh result; the computation can set m_isManualBattleEnd through its ref argument.
    /// </summary>
    public BattleManager.Result BattlePhase1()
    {
        bool isBattleEnd = false;
        long[] winConditionTypes = new long[5];
        short winConditionFlag = 1;
        BattleManager.Result result = new BattleManager.Result(1, false);
        BattleManager.BattleCompute1Phase(unionAttacker, unionDefender, 1, ref m_isManualBattleEnd, ref isBattleEnd,
            ref winConditionFlag, m_WellRand, m_WellRandTurn, winConditionTypes, result);
        Log("After BattlePhase1");
        return result;
    }

    /// <summary>
    /// Runs the phase-2 computation that comes before the manual turns and returns it as a fresh
    /// phase-2 result.
    /// </summary>
    public BattleManager.Result BattlePhase2PreManualBattle()
    {
        bool isBattleEnd = false;
        long[] winConditionTypes = new long[5];
        short winConditionFlag = 1;
        BattleManager.Result result = new BattleManager.Result(2, false);
        BattleManager.BattleCompute2PhasePreManualBattle(unionAttacker, unionDefender, 1, ref m_isManualBattleEnd, ref isBattleEnd,
            ref winConditionFlag, m_WellRand, m_WellRandTurn, winConditionTypes, result);
        Log("After BattlePhase2PreManualBattle");

        return result;
    }

    /// <summary>
    /// Runs the same pre-manual phase-2 computation but writes into the existing BattleResult, so
    /// the turn records that ManualBattleTurnProcess reads next come from this run.
    /// </summary>
    public BattleManager.Result BattlePhase2AircraftBombing()
    {
        bool isBattleEnd = false;
        long[] winConditionTypes = new long[5];
        short winConditionFlag = 1;
        BattleManager.BattleCompute2PhasePreManualBattle(unionAttacker, unionDefender, 1, ref m_isManualBattleEnd, ref isBattleEnd,
            ref winConditionFlag, m_WellRand, m_WellRandTurn, winConditionTypes, BattleResult);
        return BattleResult;
    }

    /// <summary>
    /// 조작 sqd그룹을 선택함.
    /// </summary>
    /// <param name="iIndex"></param>
    public void SelectedManualBattleGroup(int iIndex)
    {
        // Reselecting the current group, or an index past the end, does nothing; otherwise the old
        // group's ships lose their picking highlight and the new group's ships gain it.
        if (m_CurSelectedGroup != null && m_CurSelectedGroup.m_iGroupIndex == iIndex)
            return;

        if (iIndex >= m_ManualBattleAttackerGroupList.Count)
            return;

        if (m_CurSelectedGroup != null)
        {
            for (int j = 0; j < m_CurSelectedGroup.m_GroupShipList.Count; ++j)
            {
                m_CurSelectedGroup.m_GroupShipList[j].SetActivePicking(false, true);
            }
        }

        m_CurSelectedGroup = m_ManualBattleAttackerGroupList[iIndex];
        for (int j = 0; j < m_CurSelectedGroup.m_GroupShipList.Count; ++j)
        {
            m_CurSelectedGroup.m_GroupShipList[j].SetActivePicking(true, false);
        }
    }

    /// <summary>
    /// Drops the selected group, clearing each member's click flag and picking highlight;
    /// bForceClear is passed through to the highlight change.
    /// </summary>
    public void ClearSelectedManualBattleGroup(bool bForceClear)
    {
        if (m_CurSelectedGroup == null)
            return;

        for (int j = 0; j < m_CurSelectedGroup.m_GroupShipList.Count; ++j)
        {
            m_CurSelectedGroup.m_GroupShipList[j].m_bClickShip = false;
            m_CurSelectedGroup.m_GroupShipList[j].SetActivePicking(false, bForceClear);
        }
        m_CurSelectedGroup = null;
    }

    /// <summary>
    /// Shows the HP dialog of every non-null ship on both sides once the opening camera move has
    /// ended.
    /// </summary>
    public void ShowAllShipHPDlg()
    {
        foreach (var ship in m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip != null)
            {
                replayShip.ShowHPDlg();
            }
        }
        foreach (var ship in m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip != null)
            {
                replayShip.ShowHPDlg();
            }
        }
    }

    public void ClearDieShipEffects(ReplayScenePhase2Ship dieShip)
    {
        ReplayManager_2Phase.DieShipHideEffects(dieShip, m_CurManualBattleSceneData.m_AttackerData, m_CurManualBattleSceneData.m_DefenderData);
    }

    /// <summary>
    /// Marks each living enemy by class: the first class returned by
    /// CombatShip.GetDealAdvantageClass for the pressed ship gets the up marker, the second the
    /// down marker, and others are cleared. The initial DESTROYER values are overwritten by the out
    /// arguments.
    /// </summary>
    public void ShowDealAdvantage(ReplayScenePhase2Ship pressedShip)
    {
        //상성
        //선택한 배의 상성 출력
        var dealAdvantageClass = GameDefine.eSHIP_CLASS_TYPE.DESTROYER;
        var dealAdvantageClass2 = GameDefine.eSHIP_CLASS_TYPE.DESTROYER;
        CombatShip.GetDealAdvantageClass(pressedShip.GetCombatShip().m_eShipClass, out dealAdvantageClass, out dealAdvantageClass2);

        foreach (var ship in m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip == null || replayShip.IsAlive() == false)
                continue;

            if (replayShip.GetCombatShip().m_eShipClass == dealAdvantageClass)
            {
                replayShip.m_SkillHeadup.ShowDealAdvantageUp();
            }
            else if (replayShip.GetCombatShip().m_eShipClass == dealAdvantageClass2)
            {
                replayShip.m_SkillHeadup.ShowDealAdvantageDown();
            }
            else
            {
                replayShip.m_SkillHeadup.ClearDealAdvantage();
            }
        }
    }

    /// <summary>
    /// Clears the advantage markers of every living enemy ship.
    /// </summary>
    public void HideDealAdvantage()
    {
        foreach (var ship in m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip == null || replayShip.IsAlive() == false)
                continue;

            replayShip.m_SkillHeadup.ClearDealAdvantage();
        }
    }

    /// <summary>
    /// Hides the attack lines and picking highlight on every living group ship and every living
    /// phase defender; dead ships are left untouched.
    /// </summary>
    public void ClearAttackLines()
    {
        for (int i = 0; i < m_ManualBattleAttackerGroupList.Count; ++i)
        {
            var attackerList = m_ManualBattleAttackerGroupList[i].m_GroupShipList;
            for (int j = 0; j < attackerList.Count; ++j)
            {
                var attacker = attackerList[j];
                if (attacker.IsAlive() == false)
                    continue;

                attacker.ClearAttackLine(false);
                attacker.SetActivePicking(false, false);
            }
        }

        for(int i = 0; i < m_CurManualBattleSceneData.m_CurPhaseDefenderShips.Count; ++i)
        {
            var defenderShip = m_CurManualBattleSceneData.m_CurPhaseDefenderShips[i];
            if (defenderShip.IsAlive() == false)
                continue;

            defenderShip.ClearAttackLine(false);
            defenderShip.SetActivePicking(false, false);
        }
    }

    /// <summary>
    /// Builds focus info for the per-pass turn routine. Unless the turn is a skill turn or no ship
    /// on either side still has durability, it returns empty info, so no focus happens. Otherwise
    /// each attacker with attack data is paired with the defender results it targets, and
    /// GetSinkData builds skill-type or last-turn focus from those pairs. The enemy pair list stays
    /// empty.
    /// </summary>
    ReplayScenePhase2Data.FocusViewInfo FindSinkActionTargetUid(ManualBattleTurnData curTurnData, List<ReplayScenePhase2Ship> realAttackerList, List<ReplayScenePhase2Ship> realDefenderList)
    {
        var sinkActionInfo = new ReplayScenePhase2Data.FocusViewInfo();
        // allShipsDown stays true only if no ship on either side has durability above 0 after this turn's
        // computation.
        bool allShipsDown = true;     //배의 내구도가 0보다 큰지 체크함..
        for (int i = 0; i < realAttackerList.Count; ++i)
        {
            if (realAttackerList[i].GetCurTurnShip().durability > 0)
            {
                allShipsDown = false;
                break;
            }
        }
        for (int i = 0; i < realDefenderList.Count; ++i)
        {
            if (realDefenderList[i].GetCurTurnShip().durability > 0)
            {
                allShipsDown = false;
                break;
            }
        }

        if (curTurnData.m_TurnType != ManualBattleTurnData.eManualBattleTurnType.eTypeUserBehaviorSelectTurn && allShipsDown == false)
        {
            return sinkActionInfo;
        }

        var allyShipList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
        var enemyShipList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();

        for (int i = 0; i < realAttackerList.Count; ++i)
        {
            var attackerShip = realAttackerList[i].GetCurTurnShip();

            var attackerDatas = attackerShip.damage.m_AttackData;
            if (attackerDatas.Count > 0)
            {
                var targetList = new List<BattleManager.Result.Ship>();
                for (var j = 0; j < attackerDatas.Count; ++j)
                {
                    var realDefender = realDefenderList.Find(p => p.GetUID() == attackerDatas[j].m_TargetUID);
                    if (realDefender != null)
                    {
                        targetList.Add(realDefender.GetCurTurnShip());
                    }
                }
                if (targetList.Count > 0)
                {
                    allyShipList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(attackerShip, targetList));
                }
            }
        }

        //명중 상관없이 무조건 타겟 공격하도록...
        if (curTurnData.m_TurnType == ManualBattleTurnData.eManualBattleTurnType.eTypeUserBehaviorSelectTurn)
        {
            ReplayManager_2Phase.GetSinkData(ref sinkActionInfo, ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeSkill,
                allyShipList, enemyShipList);
        }
        else if (allShipsDown)
        {
            ReplayManager_2Phase.GetSinkData(ref sinkActionInfo, ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeLastTurn,
                allyShipList, enemyShipList);
        }

        return sinkActionInfo;
    }

    public void Log(string logHeaderMessage)
    {
    }
    #region Auto Play Mode
    /// <summary>
    /// Keeps the flag and the dialog's timer display in step.
    /// </summary>
    public void SetShowTimer(bool bShow)
    {
        m_bShowTimer = bShow;
        m_BattleReplayDlg.SetShowTimer(bShow);
    }
    #endregion

    #region mini game
    /// <summary>
    /// Runs the mini-game battle. It plays the intro talk tutorial with a skip button and waits for
    /// it to finish, unblocks input, then places ships and groups. After the opening camera and any
    /// bombing replay, it sets the turn counter and loops ManualBattleTurnProcess until the battle
    /// ends, waiting after each turn while a guide runs. Input is blocked again when the loop ends,
    /// and tracker events mark the talk and battle start.
    /// </summary>
    internal IEnumerator StartManualBattleMiniGame()
    {
        // 인트로 스킵 스크립트
        DradevoTracker.TrackerEventFunnelKpi(105030, "talk before battle start");
        NrTSingleton<TutorialManager>.Instance.AddTutorialForce(70001);
        NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(70001);
        IntroSkipDlg skipUI = UIFormManager.Instance.OpenUIForm<IntroSkipDlg>("Skip_Dlg", "UI Root", true);
        if (skipUI != null)
        {
            // Skipping resets the current guide and closes the dialogue window if it is showing.
            skipUI.SetSkipEvent(() =>
            {
                DradevoTracker.TrackerEventFunnelKpi(105031, "talk before battle skip");
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                var dlg = UIFormManager.Instance.FindUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue");
                if (dlg != null && dlg.Visible)
                    dlg.Close();
            });
            skipUI.SetPanelDepth(5000);
        }

        // The battle setup waits until no tutorial guide is running, whether it ended normally or
        // was skipped.
        while (NrTSingleton<TutorialManager>.Instance.IsRunningGuide() == true)
        {
            yield return null;
        }

        if (skipUI != null)
        {
            skipUI.Close();
        }

        DradevoTracker.TrackerEventFunnelKpi(105032, "talk before battle end");
        DradevoTracker.TrackerEventFunnelKpi(105040, "battle start");

        ManualBattleManager.Instance.BlockInput(false);
        ManualBattleManager.IsStartManualBattle = true;

        m_BattleReplayDlg.SetMiniGameUI();

        m_BattleReplayDlg.Hide();
        HideSideInfo();

        ReplayScenePhase2Data.SetFightShipObject(m_CurManualBattleSceneData.m_AttackerData, m_CurManualBattleSceneData.m_DefenderData,
                                                    m_CurManualBattleSceneData.m_PlayerPlateParent, m_CurManualBattleSceneData.m_EnemyPlateParent, false);
        // The mini-game hides the timer, unlike the normal flow, which shows it.
        SetShowTimer(false);

        m_ManualBattleTurnDatas.Clear();

        m_CurManualBattleSceneData.SetPhaseAttackerShip(ref m_ManualBattleAttackerGroupList);
        m_BattleReplayDlg.ShowStartButton(unionAttacker, unionDefender, m_ManualBattleAttackerGroupList);
        m_isManualBattleStart = true;

        m_BattleReplayDlg.HideStartBattleButton();

        m_CurManualBattleSceneData.ChangeCineCam(true);
        yield return YieldInstructionCache.WaitForSeconds(2.0f);
        ClearAttackLines();

        while (!P2CineCameraController.Instance.CamMoveEnd)
        {
            yield return null;
        }

        ShowAllShipHPDlg();



        if (m_isManualBattleEnd == false && m_NextReplayPhase2Type == ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing)
        {
            yield return StartCoroutine(AttackShipToAircraft());
        }
        else if (m_isManualBattleEnd == false && m_NextReplayPhase2Type == ReplayManager_2Phase.EReplayPhase2Type.eTypeFightShip)
        {
        }

        // The end check runs after the bombing replay, so a fleet wiped out by bombing ends the
        // battle before the turn loop.
        CheckBattleEnd();
        m_BattleReplayDlg.Show();

        if (!SetCurTurnAttackTargetList(false))
            yield break;

        // Cycle length = PREEMPTIVE_BATTLE_TURN preemptive slots plus one slot per living ship,
        // repeated LOCAL_CONST_PREEMPTIVE_BATTLE_TURN_REPEAT_COUNT times; e.g. with one preemptive
        // slot, 3 living ships and a repeat count of 2, the cycle is 1 + 6 = 7 turns.
        int iAliveShipCount = BattleManager.GetPreemitiveTurnCountByAliveShip(unionAttacker, unionDefender);
        int iAllShipAttackCount = iAliveShipCount * BattleManager.LOCAL_CONST_PREEMPTIVE_BATTLE_TURN_REPEAT_COUNT;
        int battlePresetTurnTotal = BattleManager.PREEMPTIVE_BATTLE_TURN + iAllShipAttackCount;
        ClearAttackLines();

        m_isManualBattleFightShipTurnStart = true;
        m_bIsCurSkillTurn = false;
        // Starting at PREEMPTIVE_BATTLE_TURN makes the first turn's remainder equal the preemptive
        // count, so while any ship is counted, the first turn is an action turn.
        m_iCurTurn = BattleManager.PREEMPTIVE_BATTLE_TURN;

        NrTSingleton<TutorialManager>.Instance.AddTutorialForce(70002);
        NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(70002);
        while (m_isManualBattleEnd == false)
        {
            yield return ManualBattleTurnProcess(battlePresetTurnTotal);
            while (NrTSingleton<TutorialManager>.Instance.IsRunningGuide() == true)
            {
                yield return null;
            }
            if (m_isManualBattleEnd == false && m_CurManualBattleSceneData.m_bActiveCineCam == false)
            {
                yield return null;
            }

            yield return null;
        }

        ManualBattleManager.IsStartManualBattle = false;
        ManualBattleManager.Instance.BlockInput(true);
        yield return YieldInstructionCache.WaitForSeconds(m_fWaitBattleEndTime);
    }

    public void StopManualBattleMiniGame()
    {
        ClearTutorialDlg();
    }

    /// <summary>
    /// Same checks as CheckBattleEnd, without the timeout case.
    /// </summary>
    public void CheckBattleEndMiniGame()
    {
        bool bAttackerAllDead = true;

        foreach (var ship in m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip != null)
            {
                if (replayShip.IsAlive())
                {
                    bAttackerAllDead = false;
                    break;
                }
            }
        }
        //플레이어 100% 패배
        if (bAttackerAllDead)
        {
            SetPlayerLose();
            return;
        }

        bool bDefenderAllDead = true;

        foreach (var ship in m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip != null)
            {
                if (replayShip.IsAlive())
                {
                    bDefenderAllDead = false;
                    break;
                }
            }
        }
        //적 100% 패배(플레이어 승)
        if (bDefenderAllDead)
        {
            SetPlayerWin();
            return;
        }
    }

    /// <summary>
    /// Clears pending damage on every ship like RemoveDefeatShipList, but removes only ships whose
    /// durability is zero or less, ignoring gunpowder, and writes no log.
    /// </summary>
    public void RemoveDefeatShipListMiniGame(BattleUser pUser, List<CombatShip> shipList, List<ReplayScenePhase2Ship> realShipList)
    {
        for (int index = 0; index < shipList.Count; )
        {
            CombatShip pHitShip = shipList[index];
            if (pHitShip == null)
            {
                ++index;
                continue;
            }
            pHitShip.m_Damage.Clear();

            // 0이 되면 그냥 빼버린다. 이미 전투맵에는 보낼 결과는 다 보낸 상태
            // 여기서 빼지 않는 이유는 턴 마다 전투가 끝났는지 체크하는 루틴이 있는데
            // 거기서 한쪽이 없으면 false를 리턴 하게 된다.
            if (pHitShip.GetCurDurability() <= 0)
            {
                shipList.RemoveAt(index);
                pUser.RemoveShipInfoList(pHitShip, false);
            }
            else
            {
                ++index;
            }
        }
    }

    /// <summary>
    /// Works like SetShowSkillHeadUpButton, but also skips ships without a head-up and remembers
    /// the first ship that got an icon. When any icon was lit, it makes sure tutorial 70003 exists
    /// and is current, then points that guide's empty-click and skill-icon steps at the first ship.
    /// </summary>
    public void SetShowSkillHeadUpButtonMiniGame(List<ReplayScenePhase2Ship> attackerShiplist)
    {
        if (m_isAutoBattle)
            return;

        //예상 효과
        //타겟의 효과를 우선 체크해서 둘다 발동할 조건이면 효과를 아예 날리기도 한다는건 예외사항.
        List<CEachCombatObject> enemyBuffList = new List<CEachCombatObject>();
        var attackerList = ManualBattleManager.Instance.manualBattle.m_RealAttackerList;
        for (int i = 0; i < attackerList.Count; ++i)
        {
            enemyBuffList.Add(attackerList[i].GetCombatShip());
        }
        bool isShowHeadup = false;
        
        int first = -1;

        for (int i = 0; i < attackerShiplist.Count; ++i)
        {
            var attacker = attackerShiplist[i];
            if (attacker.IsAlive() == false)
                continue;

            List<CEachCombatObject> tempTargetList = new List<CEachCombatObject>();
            tempTargetList.Add(attacker.m_CurTargetShip.GetCombatShip());

            // 우선 0번만 체크시킨다.
            CombatSkill ce = attacker.GetCombatShip().GetSkill(0);
            if (ce != null && ce.IsActivation(tempTargetList, enemyBuffList) == CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
            {
                if (attacker.m_iSelectSkillIndex == -1 && attacker.m_bAlreadyDead == false && attacker.m_SkillHeadup != null)
                {
                    attacker.m_SkillHeadup.SetActiveSkillIcon(true);
                    isShowHeadup = true;
                    if (first == -1)
                        first = i;
                }
            }
        }
        
        if (isShowHeadup)
        {
            // Tutorial 70003 is created on first use, then forced to be current if another guide
            // is active.
            var guide = NrTSingleton<TutorialManager>.Instance.GetTuto(70003);
            if (guide == null)
            {
                NrTSingleton<TutorialManager>.Instance.OnNewTutorial(70003);
                guide = NrTSingleton<TutorialManager>.Instance.GetTuto(70003);
            }
            if (NrTSingleton<TutorialManager>.Instance.CurrentGuide == null || NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind != guide.kind)
            {
                NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(guide.kind);
            }

            var curGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
            if (curGuide != null)
            {
                var attacker = attackerShiplist[first];

                var emptyClickStep = curGuide.GetStep(TutorialStep.TutorialStep_Type.EMPTY_CLICK);
                if (emptyClickStep != null)
                {
                    var cseStep = emptyClickStep as TutorialStep_EmptyClick;
                    if (cseStep != null)
                    {
                        cseStep.SetTargetObject(attacker.gameObject, ManualBattleManager.Instance.m_CurManualBattleSceneData.m_CurCamera);
                    }
                }

                var iconClickStep = curGuide.GetStep(TutorialStep.TutorialStep_Type.MANUALBATTLE_SKILLICON);
                if (iconClickStep != null)
                {
                    var cseStep = iconClickStep as TutorialStep_HeadUpIconClick;
                    if (cseStep != null)
                    {
                        cseStep.SetTargetObject(attacker, attacker.m_SkillHeadup.gameObject, ManualBattleManager.Instance.m_CurManualBattleSceneData.m_CurCamera);
                    }
                }
            }
        }
    }

    /// <summary>
    /// In the mini-game, when no guide is running and tutorial 70003 has not been created yet,
    /// checks each skill of the living acting ship against its current target. On the first skill
    /// that can activate, it creates tutorial 70003 and forces it to start. Once that tutorial
    /// exists, the method returns early every time.
    /// </summary>
    void CheckSkillGaugeTutorial(ReplayScenePhase2Ship attackerShip)
    {
        if (ManualBattleManager.isMiniGame == false)
            return;

        if (attackerShip.IsAlive() == false)
            return;

        if (NrTSingleton<TutorialManager>.Instance.IsRunningGuide() == true)
            return;

        TutorialManager.Tutorial tuto = NrTSingleton<TutorialManager>.Instance.GetTuto(70003);
        if (tuto != null)
            return;

        var enemyBuffList = new List<CEachCombatObject>();
        var attackerList = ManualBattleManager.Instance.manualBattle.m_RealAttackerList;
        for (int i = 0; i < attackerList.Count; ++i)
        {
            enemyBuffList.Add(attackerList[i].GetCombatShip());
        }

        bool bEnable = false;
        int firstIndex = -1;
        for (var i = 0; i < attackerShip.GetCombatShip().GetSkillList().Count; ++i)
        {
            var tempSkill = attackerShip.GetCombatShip().GetSkill(i);
            if (tempSkill == null)
                continue;

            List<CEachCombatObject> tempTargetList = new List<CEachCombatObject>();
            tempTargetList.Add(attackerShip.m_CurTargetShip.GetCombatShip());

            var skillCondition = tempSkill.IsActivation(tempTargetList, enemyBuffList);
            if (skillCondition == CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
            {
                bEnable = true;
                firstIndex = i;
                break;
            }
        }

        if (bEnable == true)
        {
            if (tuto == null)
            {
                NrTSingleton<TutorialManager>.Instance.OnNewTutorial(70003);
                tuto = NrTSingleton<TutorialManager>.Instance.GetTuto(70003);
            }
            if (NrTSingleton<TutorialManager>.Instance.CurrentGuide == null || NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind != tuto.kind)
            {
                NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(tuto.kind);
            }
        }
    }

    /// <summary>
    /// Fills the skill-gauge guide. On start, input and the escape button are blocked and an open
    /// message box is closed. Then a skill-attack click step and an attack-button step each open
    /// the tutorial dialog at their stage and unblock input once cleared, followed by a one-second
    /// wait.
    /// </summary>
    public void AddTutorialMiniGameSkillGauge(ref TutorialGuide guide)
    {
        guide.OnStartFunc = () =>
        {
            ManualBattleManager.Instance.BlockInput(true);
            UIFormManager.Instance.BlockEscapeButton(true);

            MessageBoxDlg messageBox = UIFormManager.Instance.FindUIForm<MessageBoxDlg>("MessageBoxDlg");
            if (messageBox != null && messageBox.Visible)
            {
                messageBox.Close();
            }
        };
        guide.AddStep(new TutorialStep_SkillAttackDlgClick(false, true, false, true, () =>
        {
            var tutoDlg = UIFormManager.Instance.OpenUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new", "UI Root", true);
            if (tutoDlg != null)
            {
                tutoDlg.SetCurStep(BattleReplayTutorialDlg_new.eTutorialStep.eStepSkillAttack1);
            }
        }, () =>
        {
            UIFormManager.Instance.CloseUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new");
            ManualBattleManager.Instance.BlockInput(false);
            UIFormManager.Instance.BlockEscapeButton(false);
        }));

        guide.AddStep(new TutorialStep_DlgClick("BattleReplayDlg02", "Button_Attack", false, true, false, true, () =>
        {
            ManualBattleManager.Instance.BlockInput(true);
            var tutoDlg = UIFormManager.Instance.OpenUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new", "UI Root", true);
            if (tutoDlg != null)
            {
                tutoDlg.SetCurStep(BattleReplayTutorialDlg_new.eTutorialStep.eStepSkillAttack2);
            }
        }, () =>
        {
            ManualBattleManager.Instance.BlockInput(false);
            UIFormManager.Instance.CloseUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new");
            UIFormManager.Instance.BlockEscapeButton(false);
        }));

        guide.AddStep(new TutorialStep_WaitForSec(1f, null, null));
    }

    /// <summary>
    /// Builds a guide that blocks input, plays the talk script and waits. Its empty-click step then
    /// shows the class advantage of the first group's first ship with a message, and hides it once
    /// cleared. At least one group holding one ship must exist when that step starts.
    /// </summary>
    public static void AddTutorialMiniGameFirst_OLD(ref TutorialGuide guide)
    {
        guide.OnStartFunc = () =>
        {
        };
        guide.AddStep(new TutorialStep_WaitForSec(0f, () =>
        {
            ManualBattleManager.Instance.BlockInput(true);
        }, null));
        NrTSingleton<TutorialManager>.Instance.SetTutorialTalkScript(guide);
        guide.AddStep(new TutorialStep_WaitForSec(1f, null, null));
        guide.AddStep(new TutorialStep_WaitForSec(1f, null, () =>
        {
            ManualBattleManager.Instance.BlockInput(false);
        }));
        guide.AddStep(new TutorialStep_EmptyClick(152, 54, 350, 400, () =>
        {
            PublicUIMethod.BlockInput(false);

            //일단 첫번째 배만...
            var ship = ManualBattleManager.Instance.manualBattle.m_ManualBattleAttackerGroupList[0].m_GroupShipList[0];
            ManualBattleManager.Instance.manualBattle.ShowDealAdvantage(ship);

            Tutorial_MessageBox tutoDlg = UIFormManager.Instance.FindUIForm<Tutorial_MessageBox>("Tutorial_MessageBox");
            if (tutoDlg != null)
            {
                tutoDlg.SetScript("TUTORIAL_MANUAL_BATTLE_02");
            }
        }, () =>
        {
            ManualBattleManager.Instance.manualBattle.HideDealAdvantage();
            ManualBattleManager.Instance.BlockInput(false);
        }));
        guide.AddStep(new TutorialStep_WaitForSec(1f, null, null));
    }

    /// <summary>
    /// Guide that blocks input, plays the talk script and then waits one second; it leaves input
    /// blocked itself.
    /// </summary>
    public void AddTutorialMiniGameTalk(ref TutorialGuide guide)
    {
        guide.OnStartFunc = () =>
        {

        };
        guide.AddStep(new TutorialStep_WaitForSec(0f, () =>
        {
            ManualBattleManager.Instance.BlockInput(true);
        }, null));
        NrTSingleton<TutorialManager>.Instance.SetTutorialTalkScript(guide);
        guide.AddStep(new TutorialStep_WaitForSec(1f, null, null));
    }

    /// <summary>
    /// Guide for the first mini-game fight. It blocks escape and input, and after a second shows
    /// the dialog with the attack button disabled. Empty clicks then walk through the
    /// class-advantage and target-selection explanations. The last step waits for the attack
    /// button, enabling it when the step starts and restoring input, escape and the retreat button
    /// once it is clicked.
    /// </summary>
    public void AddTutorialMiniGameBattle(ref TutorialGuide guide)
    {
        guide.OnStartFunc = () =>
        {
            UIFormManager.Instance.BlockEscapeButton(true);
            PublicUIMethod.BlockInput(true);
            ManualBattleManager.Instance.BlockInput(true);
        };
        guide.AddStep(new TutorialStep_WaitForSec(1f, null, () =>
        {
            m_BattleReplayDlg.Show();
            m_BattleReplayDlg.SetEnableAttackButton(false);
        }));
        guide.AddStep(new TutorialStep_EmptyClick(() =>
        {
            var tutoDlg = UIFormManager.Instance.OpenUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new", "UI Root", true);
            if (tutoDlg != null)
            {
                tutoDlg.SetCurStep(BattleReplayTutorialDlg_new.eTutorialStep.eStepSynastry);
            }
        }, () =>
        {
            UIFormManager.Instance.CloseUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new");
        }));
        guide.AddStep(new TutorialStep_EmptyClick(() =>
        {
            var tutoDlg = UIFormManager.Instance.OpenUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new", "UI Root", true);
            if (tutoDlg != null)
            {
                tutoDlg.SetCurStep(BattleReplayTutorialDlg_new.eTutorialStep.eStepTargetSelect);
            }
        }, () =>
        {
            UIFormManager.Instance.CloseUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new");
        }));
        guide.AddStep(new TutorialStep_DlgClick("BattleReplayDlg02", "Button_Attack", false, true, false, true, () =>
        {
            ManualBattleManager.Instance.BlockInput(true);
            var tutoDlg = UIFormManager.Instance.OpenUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new", "UI Root", true);
            if (tutoDlg != null)
            {
                tutoDlg.SetCurStep(BattleReplayTutorialDlg_new.eTutorialStep.eStepNormalAttack);
            }
            m_BattleReplayDlg.SetEnableAttackButton(true);
        }, () =>
        {
            ManualBattleManager.Instance.BlockInput(false);
            UIFormManager.Instance.CloseUIForm<BattleReplayTutorialDlg_new>("BattleReplayTutorialDlg_new");
            UIFormManager.Instance.BlockEscapeButton(false);

            m_BattleReplayDlg.ShowRetreatButton();
        }));
        guide.AddStep(new TutorialStep_WaitForSec(1f, null, null));
    }

    public void ShowManualBattleMiniGameUI()
    {
        m_BattleReplayDlg.Show();
        m_BattleReplayDlg.ShowStartButton(unionAttacker, unionDefender, m_ManualBattleAttackerGroupList);
    }

    /// <summary>
    /// True when at most one player ship is not yet marked dead; null entries are ignored.
    /// </summary>
    public bool IsLastDieReplaySceneShip()
    {
        int aliveCount = 0;
        foreach (var ship in m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            var replayShip = ship.Value;
            if (replayShip == null)
                continue;

            if (replayShip.IsDead == false)
                aliveCount++;
        }

        if (aliveCount <= 1)
            return true;

        return false;
    }

    /// <summary>
    /// Click gate for player ships, consulted only in the mini-game. During a drag step it returns
    /// false only for the ship that step expects and true for any other hit or none. During a
    /// skill-icon step it returns true for any ship, and in every other case false.
    /// </summary>
    public bool IsPassClickMyShip(ReplayScenePhase2Ship hitShip)
    {
        if (ManualBattleManager.isMiniGame == false)
            return false;

        var guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (guide != null)
        {
            var curStep = guide.GetCurrentStep();
            if (curStep.StepType == TutorialStep.TutorialStep_Type.MANUALBATTLE_DRAG)
            {
                if (hitShip != null)
                {
                    var dragGuideStep = curStep as TutorialStep_ManualBattleDragGuide;
                    if (dragGuideStep != null)
                    {
                        if (dragGuideStep.CheckAttackerShip(hitShip.GetUID()))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else if(curStep.StepType == TutorialStep.TutorialStep_Type.MANUALBATTLE_SKILLICON)
            {
                if (hitShip != null)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Same gate for enemy ships, using the drag step's expected enemy ship.
    /// </summary>
    public bool IsPassClickEnemyShip(ReplayScenePhase2Ship hitShip)
    {
        if (ManualBattleManager.isMiniGame == false)
            return false;

        var guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (guide != null)
        {
            var curStep = guide.GetCurrentStep();
            if (curStep.StepType == TutorialStep.TutorialStep_Type.MANUALBATTLE_DRAG)
            {
                if (hitShip != null)
                {
                    var dragGuideStep = curStep as TutorialStep_ManualBattleDragGuide;
                    if (dragGuideStep != null)
                    {
                        if (dragGuideStep.CheckEnemyShip(hitShip.GetUID()))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else if(curStep.StepType == TutorialStep.TutorialStep_Type.MANUALBATTLE_SKILLICON)
            {
                if(hitShip != null)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Outside the mini-game, or when the current step is not a skill-icon step, this returns true.
    /// During a skill-icon step, only the step's target ship passes.
    /// </summary>
    public bool IsPassClickSkillButton(ReplayScenePhase2Ship ship)
    {
        if (ManualBattleManager.isMiniGame == false)
            return true;

        var guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (guide != null)
        {
            var curStep = guide.GetCurrentStep();
            if (curStep.StepType == TutorialStep.TutorialStep_Type.MANUALBATTLE_SKILLICON)
            {
                if(ship != null)
                {
                    var skillClickStep = curStep as TutorialStep_HeadUpIconClick;
                    if(skillClickStep != null)
                    {
                        if (skillClickStep.CheckTargetShip(ship.GetUID()))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        return true;
    }

    void UpdateMiniGame()
    {
        //시간 여유 있을 때도 체크

        m_lLeftPlayTime = PublicMethod.leftUTCDueDay(m_lPlayEndTime);
        if (m_lLeftPlayTime <= 0)
        {
            m_lPlayEndTime += 10000L;
            m_BattleReplayDlg.ShowRetreatButton();
        }
    }
    #endregion
    #region first tutorial
    /// <summary>
    /// While guide 70002 is on its drag step, opens the drag dialog and points it from the chosen
    /// player ship's fire position to the chosen enemy ship. The indices select ships by the
    /// dictionaries' enumeration order. On success it sets enemyShip, flags the UI as shown and
    /// returns the dialog's dummy collider; otherwise it returns null. attackerShip is set as soon
    /// as the dialog opens, even when null is returned afterwards.
    /// </summary>
    public BoxCollider ShowFirstTutorialDragDlg(int iAttackerIndex, int iDefenderIndex, ref ReplayScenePhase2Ship attackerShip, ref ReplayScenePhase2Ship enemyShip)
    {
        TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (guide == null || guide.Kind != 70002)
            return null;
        var dragGuideStep = guide.GetCurrentStep() as TutorialStep_ManualBattleDragGuide;
        if (dragGuideStep != null)
        {
            ManualBattleTutorialDragDlg dragDlg = UIFormManager.Instance.OpenUIForm<ManualBattleTutorialDragDlg>("ManualBattleTutorialDragDlg", "UI Root", true);
            if (dragDlg != null)
            {
                dragGuideStep.m_DragDlg = dragDlg;

                var attackerShipList = new List<ReplayScenePhase2Ship>(ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects.Values);
                attackerShip = attackerShipList[iAttackerIndex];
                Transform firePosition = attackerShip.GetEffectParent();

                var enemyShipList = new List<ReplayScenePhase2Ship>(ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects.Values);
                ReplayScenePhase2Ship targetShip = enemyShipList[iDefenderIndex];

                if (firePosition != null && targetShip != null && m_CurManualBattleSceneData.m_CurCamera != null)
                {
                    dragDlg.InitManualBattleTutorialDragDlg(firePosition, targetShip.transform, m_CurManualBattleSceneData.m_CurCamera);
                    m_isShowTutorialDragUI = true;
                    enemyShip = targetShip;
                    return dragDlg.m_DummyPosObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// If the drag UI was shown and the current guide is kind 25 or 70002, reports the drag step as
    /// cleared and closes the dialog. The flag is reset at the end, except when there is no
    /// matching guide, in which case it stays set.
    /// </summary>
    public void ClearFirstTutorialDragDlg()
    {
        if (m_isShowTutorialDragUI == true)
        {
            TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
            if (guide == null)
                return;
            if (guide.Kind != 25 && guide.Kind != 70002)
                return;

            var dragGuideStep = guide.GetCurrentStep() as TutorialStep_ManualBattleDragGuide;
            if (dragGuideStep != null)
            {
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.MANUALBATTLE_DRAG, string.Empty, string.Empty);
            }

            ManualBattleTutorialDragDlg dragDlg = UIFormManager.Instance.FindUIForm<ManualBattleTutorialDragDlg>("ManualBattleTutorialDragDlg");
            if (dragDlg != null)
            {
                dragDlg.Close();
            }
        }

        m_isShowTutorialDragUI = false;
    }
    #endregion
    #region original function
    /// <summary>
    /// Main flow for a normal manual battle. It unblocks input, shows the dialog, places ships and
    /// starts the tutorials, then waits for any quest talk and shows the start button. After the
    /// opening camera and any bombing replay, it sets up the turn cycle and loops
    /// ManualBattleTurnProcess until m_isManualBattleEnd, holding between turns while the cine
    /// camera is inactive. On exit input is blocked again and the end delay elapses.
    /// </summary>
    public IEnumerator StartManualBattle_New()
    {
        ManualBattleManager.Instance.BlockInput(false);
        ManualBattleManager.IsStartManualBattle = true;

        m_BattleReplayDlg.Show();
        HideSideInfo();

        ReplayScenePhase2Data.SetFightShipObject(m_CurManualBattleSceneData.m_AttackerData, m_CurManualBattleSceneData.m_DefenderData,
                                                    m_CurManualBattleSceneData.m_PlayerPlateParent, m_CurManualBattleSceneData.m_EnemyPlateParent, false);

        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteBattleShipLog(writer, unionAttacker.m_lordname, unionAttacker.m_ListShips);
        });

        //튜토리얼 체크..
        SetFirstTutorial();

        SetShowTimer(true);

        //우선 퀘스트 튜토리얼 체크부터..
        Datas.QuestInfoData questInfo = Datas.QuestInfo.Find(10000 + unionDefender.m_lordlevel);
        if (questInfo != null)
        {
            Datas.MonsterInfoData monsterInfo = Datas.MonsterInfo.Find(questInfo.ConditionValue);
            if (monsterInfo != null)
            {
                bool bRewarded = NrTSingleton<QuestManager>.Instance.NormalQuestList.HasCompletedOrRewarded(questInfo.Kind);

                if (!bRewarded)
                {
                    TutorialGuide guide = new TutorialGuide(questInfo.Kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.NONE);
                    NrTSingleton<TutorialManager>.Instance.SetTutorialTalkScript(guide);

                    NrTSingleton<TutorialManager>.Instance.Add(guide.Kind, guide);
                    NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(guide.Kind);
                }
            }
        }

        List<Datas.TutorialTalkData> tutorialTalk = Datas.TutorialTalk.Find(10000 + unionDefender.m_lordlevel);
        // Waits in one-second steps while a guide is current, but only when talk lines exist for
        // the same key; without them the wait is skipped.
        while(NrTSingleton<TutorialManager>.Instance.CurrentGuide != null)
        {
            if (tutorialTalk == null || tutorialTalk.Count <= 0)
                break;
            yield return YieldInstructionCache.WaitForSeconds(1.0f);
        }

        UIFormManager.Instance.BlockEscapeButton(false);

        m_ManualBattleTurnDatas.Clear();

        m_CurManualBattleSceneData.SetPhaseAttackerShip(ref m_ManualBattleAttackerGroupList);
        m_BattleReplayDlg.ShowStartButton(unionAttacker, unionDefender, m_ManualBattleAttackerGroupList);

        SetSecondTutorial();
        // With the list just cleared by SetSecondTutorial, this loop exits on its first check.
        while(true)
        {
            if(CheckEndSecondTutorial())
                break;

            yield return null;
        }


        m_isManualBattleStart = true;

        m_BattleReplayDlg.HideStartBattleButton();

        m_CurManualBattleSceneData.ChangeCineCam(true);
        yield return YieldInstructionCache.WaitForSeconds(2.0f);
        Log("Before AttackShipToAircraft Effect");
        

        ClearAttackLines();

        while (!P2CineCameraController.Instance.CamMoveEnd)
        {
            yield return null;
        }

        ShowAllShipHPDlg();

        if (m_isManualBattleEnd == false && m_NextReplayPhase2Type == ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing)
        {
            yield return StartCoroutine(AttackShipToAircraft());
        }
        else if (m_isManualBattleEnd == false && m_NextReplayPhase2Type == ReplayManager_2Phase.EReplayPhase2Type.eTypeFightShip)
        {
        }
        Log("Before ship battle");
        CheckBattleEnd();

        // If either side has no usable ship for the first turn, the coroutine ends here, before
        // the turn loop.
        if (!SetCurTurnAttackTargetList(false))
            yield break;

        int iAliveShipCount = BattleManager.GetPreemitiveTurnCountByAliveShip(unionAttacker, unionDefender);
        int iAllShipAttackCount = iAliveShipCount * BattleManager.LOCAL_CONST_PREEMPTIVE_BATTLE_TURN_REPEAT_COUNT;
        int battlePresetTurnTotal = BattleManager.PREEMPTIVE_BATTLE_TURN + iAllShipAttackCount;
        ClearAttackLines();

        m_isManualBattleFightShipTurnStart = true;
        m_bIsCurSkillTurn = false;
        m_iCurTurn = BattleManager.PREEMPTIVE_BATTLE_TURN;

        while (m_isManualBattleEnd == false)
        {
            yield return ManualBattleTurnProcess(battlePresetTurnTotal);
            // Between turns it keeps yielding while the battle is running and the cine camera is
            // inactive.
            while (m_isManualBattleEnd == false && m_CurManualBattleSceneData.m_bActiveCineCam == false)
            {
                yield return null;
            }

            yield return null;
        }

        ManualBattleManager.IsStartManualBattle = false;
        ManualBattleManager.Instance.BlockInput(true);
        yield return YieldInstructionCache.WaitForSeconds(m_fWaitBattleEndTime);
    }

    /// <summary>
    /// 선공 배 한 마리 공격 하기.. 선원 스킬에 의한 연타 형태는 무조건 스킵함.. Back up된 NewManualBattleProcess에 비하여 코드 조금 줄이고 선원스킬에 의한 연타를 삭제함.
    /// </summary>
    /// <returns></returns>
    IEnumerator NewManualBattleProcess_New()
    {
        // After the first action turn, targets are rebuilt every turn, while the first turn uses
        // the lists the start coroutine set. If a side is empty, the coroutine ends without
        // recording a turn or advancing the counter.
        if (m_iCurTurn > BattleManager.PREEMPTIVE_BATTLE_TURN)
        {
            if (!SetCurTurnAttackTargetList(false))
                yield break;
            ClearAttackLines();
        }

        m_isWaitNextTurn = false;

        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteManualBattleTurnStartLog(writer, m_iCurTurn, unionAttacker.m_lordname, m_RealAttackerList, m_WellRand, m_WellRandTurn);
        });
        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteManualBattleTurnStartLog(writer, m_iCurTurn, unionDefender.m_lordname, m_RealDefenderList, m_WellRand, m_WellRandTurn);
        });

        ManualBattleTurnData curTurnData = new ManualBattleTurnData();

        BattleUser pAttacker = null, pDefender = null;
        // The acting ship and the acting and opposing users come from BattleManager.PickAttackShip
        // using m_WellRand. When no ship is picked, no replay ship matches, or the ship is dead,
        // the turn is still recorded as type None so the counter advances.
        CombatShip pickShip = BattleManager.PickAttackShip(unionAttacker, unionDefender, ref m_WellRand, ref pAttacker, ref pDefender);
        if (pickShip == null)
        {
            SetTurnEnd_New(curTurnData, ManualBattleTurnData.eManualBattleTurnType.eTypeNone, null);
            Log(string.Format("pickShip == null After turn {0}", m_iCurTurn));
            yield break;
        }

        ReplayScenePhase2Ship attackerShip = FindShip(pickShip.GetUID());
        if(attackerShip == null)
        {
            SetTurnEnd_New(curTurnData, ManualBattleTurnData.eManualBattleTurnType.eTypeNone, null);
            Log(string.Format("attackerShip == null After turn {0}", m_iCurTurn));
            yield break;
        }

        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteManualBattleTurnLog_New1(writer, m_iCurTurn, unionAttacker.m_lordname, attackerShip, m_WellRand, m_WellRandTurn);
        });

        if (attackerShip.IsAlive() == false)
        {
            SetTurnEnd_New(curTurnData, ManualBattleTurnData.eManualBattleTurnType.eTypeNone, attackerShip);
            Log(string.Format("After turn {0}", m_iCurTurn));
            yield break;
        }

        ReplayManager_2Phase.UpdateShipPreemptiveGauge(m_RealAttackerList, m_RealDefenderList);
        m_iHitMissileCount = 0;
        m_iShootMissileCount = 0;

        // 타겟 잡는다.
        if (attackerShip.m_isAttacker == true)
        {
            // Player ships act against defenders and enemy ships against attackers; the own list
            // is kept for targets that land on the acting ship's own side.
            m_CurTargetList = m_RealDefenderList;
            m_CurAllyList = m_RealAttackerList;
        }
        else
        {
            m_CurTargetList = m_RealAttackerList;
            m_CurAllyList = m_RealDefenderList;
        }
        // Choices are reset and a class-weighted random target is proposed. For enemy ships this
        // target is only shown, because their attack below is computed with no preset target and a
        // forced normal attack.
        attackerShip.m_iSelectSkillIndex = -1;
        attackerShip.m_bSelectNormalAttack = false;
        attackerShip.m_CurTargetShip = GetRandomTargetShip(attackerShip, m_CurTargetList);

        #region attack set
        //아군만 타겟 설정 행위
        if (attackerShip.m_isAttacker == true)
        {
            // Only player ships wait for input. In manual mode the ship is marked as clicked, the
            // skill tutorial may start, class advantage and selection animators are shown, and the
            // camera frames the proposed target.
            m_bSelectBehaviorWait = true;
            m_CurActionShip = attackerShip;

            if (m_isAutoBattle == false)
            {
                attackerShip.m_bClickShip = true;

                CheckSkillGaugeTutorial(attackerShip);

                ShowDealAdvantage(attackerShip);//상성
                InitShipSelectAnimators();

                //일단 현재 세팅으로 카메라 세팅
                SetAttackTarget(attackerShip, attackerShip.m_CurTargetShip);
                ReplayBattle.SetTimeScale(1.0f);

                if(m_CurManualBattleSceneData.m_ReplayCineCamCon.m_TargetingModeManager != null)
                {
                    m_CurManualBattleSceneData.m_ReplayCineCamCon.m_TargetingModeManager.OnTargetingMode(true);
                }
            }
        }
        else
        {
            m_bSelectBehaviorWait = false;
        }
        #endregion
        m_bSelectSkill = false;

        attackerShip.SetCurAttackerEffect(true, ReplayObjectManager.Instance.GetCurAttackShipEffectObject(attackerShip.m_isAttacker));

        //공격 버튼을 누를 때까지 대기
        while (m_bSelectBehaviorWait && (m_isAutoBattle == false))
        {
            // If the battle ends while waiting, the turn stops here without being recorded.
            if (m_isManualBattleEnd == true)
                yield break;

            yield return null;
        }
        ReplayBattle.SetTimeScale(1.0f);

        if (attackerShip.m_isAttacker == true && m_isAutoBattle == false)
        {
            if (m_CurManualBattleSceneData.m_ReplayCineCamCon.m_TargetingModeManager != null)
            {
                m_CurManualBattleSceneData.m_ReplayCineCamCon.m_TargetingModeManager.OnTargetingMode(false);
            }

            // The attack button and skill icon are hidden once the player has acted.
            m_BattleReplayDlg.ShowAttackButton(false);
            attackerShip.m_SkillHeadup.SetActiveSkillIcon(false);
        }

        HideShipSelectAnimators();

        #region compute data
        ReplayScenePhase2Ship targetShip = null;
        bool isSuccessCompute = false;
        if (attackerShip.m_isAttacker == true)
        {
            targetShip = attackerShip.m_CurTargetShip;
            // A normal attack is forced unless the player picked a skill or explicitly chose
            // normal attack; in auto mode neither is set, so it is forced.
            bool bforceNormalAttack = (attackerShip.m_iSelectSkillIndex >= 0 || attackerShip.m_bSelectNormalAttack) ? false : true;
            long nCheckSum = 0;
            isSuccessCompute = attackerShip.GetCombatShip().AttackSequence((uint)COMBAT_TARGET_TYPE.INBIT_SHIP_USE, pAttacker, pDefender, ref nCheckSum, ref m_WellRand, ref m_WellRandTurn, bforceNormalAttack, attackerShip.m_iSelectSkillIndex, targetShip.GetCombatShip());
            BattleManager.WriteBattleLog((writer) =>
            {
                BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "Attacker AttackSequence End", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
            });
            if (isSuccessCompute == true)
            {
                // The real target is whatever the computation put in the first attack entry, which
                // may differ from the chosen ship; it is searched on the opposing side first, then
                // on the own side.
                targetShip = m_CurTargetList.Find(p => p.GetUID() == attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_TargetUID);
                if (targetShip == null)
                {
                    targetShip = m_CurAllyList.Find(p => p.GetUID() == attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_TargetUID);
                }
            }
        }
        else
        {
            long nCheckSum = 0;
            // Enemy ships always compute a forced normal attack with no skill index and no preset
            // target.
            isSuccessCompute = pickShip.AttackSequence((uint)COMBAT_TARGET_TYPE.INBIT_SHIP_USE, pAttacker, pDefender, ref nCheckSum, ref m_WellRand, ref m_WellRandTurn, true, -1, null);
            BattleManager.WriteBattleLog((writer) =>
            {
                BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "Defender AttackSequence End", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
            });
            if (isSuccessCompute == true)
            {
                //Loop된 Skill index는 p0.skill에 나타나지 않기 때문에 일반 스킬을 가져온다.
                targetShip = m_CurTargetList.Find(p => p.GetUID() == attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_TargetUID);
                if (targetShip == null)
                {
                    targetShip = m_CurAllyList.Find(p => p.GetUID() == attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_TargetUID);
                }
            }
        }

        // Only a successful computation refreshes the result snapshots and records the attacker
        // and target; ATTACK and RESIST hits also refresh the target's snapshot.
        if (isSuccessCompute == true)
        {
            if (attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.ATTACK || attackerShip.GetCombatShip().m_Damage.m_AttackData[0].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.RESIST)
            {
                targetShip.ResultShipUpdate();
            }
            targetShip.InitUpdateDamage();
            attackerShip.ResultShipUpdate();
            attackerShip.UpdateHPDlg();

            curTurnData.SetAttackData(attackerShip.m_isAttacker, attackerShip.GetUID(), targetShip.GetUID());
        }
        #endregion

        #region attack turn set
        if (attackerShip.m_isAttacker == true)
        {
            attackerShip.m_bClickShip = false;
            attackerShip.ClearAttackLine(true);
            attackerShip.SetActivePicking(true, true);
            attackerShip.m_CurTargetShip.SetActivePicking(true, true);
            attackerShip.SetCurAttackerEffect(false, ReplayObjectManager.Instance.GetCurAttackShipEffectObject(attackerShip.m_isAttacker));
        }
        else
        {
            attackerShip.SetActivePicking(true, true);
            // Enemy ships keep their attacker effect during gunnery and missile attacks and drop
            // it for other skill kinds, then pause 0.8 s before the attack plays.
            if (attackerShip.GetCurTurnDamage().m_AttackData[0].m_eSkillKind != GameDefine.eSHIP_SKILL_KIND.GUNNERY &&
                attackerShip.GetCurTurnDamage().m_AttackData[0].m_eSkillKind != GameDefine.eSHIP_SKILL_KIND.MISSILE)
                attackerShip.SetCurAttackerEffect(false, ReplayObjectManager.Instance.GetCurAttackShipEffectObject(attackerShip.m_isAttacker));
            yield return YieldInstructionCache.WaitForSeconds(0.8f);
        }
        #endregion
        HideDealAdvantage();
        #region write log
        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteManualBattleTurnLog_New1_1(writer, m_iCurTurn, unionAttacker.m_lordname, attackerShip, m_WellRand, m_WellRandTurn);

        });
        #endregion
        #region misc data 
        List<KeyValuePair<Damage, GameObject>> attackerRotateList = new List<KeyValuePair<Damage, GameObject>>();
        List<KeyValuePair<Damage, GameObject>> defenderRotateList = new List<KeyValuePair<Damage, GameObject>>();

        //공격 명중 여부 상관없이 공격 타겟이 침몰액션 ia경우 모션을 보여준다.
        ReplayScenePhase2Data.FocusViewInfo sinkActionInfo = null;
        if (attackerShip.m_isAttacker == true)//어뢰가 폭발하면서 배가 침몰하면 도무지 버틸 수가 없어서 선부.후공 나누는 처리 안함...
        {
            // Player attacks get focus info from FindSinkActionTargetUid_New, while enemy attacks
            // get empty focus info.
            sinkActionInfo = FindSinkActionTargetUid_New(curTurnData, attackerShip, m_RealDefenderList, m_RealAttackerList);
            ReplayManager_2Phase.SetAttack(attackerShip.GetCurTurnShip(), m_CurManualBattleSceneData.m_AttackerData,
                m_CurManualBattleSceneData.m_DefenderData, attackerRotateList, sinkActionInfo, MakeMissileCallback, HitMissileCallback);
        }
        else
        {
            sinkActionInfo = new ReplayScenePhase2Data.FocusViewInfo();
            ReplayManager_2Phase.SetAttack(attackerShip.GetCurTurnShip(), m_CurManualBattleSceneData.m_DefenderData,
                m_CurManualBattleSceneData.m_AttackerData, defenderRotateList, sinkActionInfo, MakeMissileCallback, HitMissileCallback);
        }
        #endregion
        // The skill popup is shown before and again after the optional focus pause.
        m_BattleReplayDlg.ShowSkillPopupMessage(attackerShip.GetShipSkillInfo(attackerShip.GetCurTurnDamage().m_AttackData[0].m_eSkillKind));
        //for focus view, 한방이라도 적을 침몰 시키면 true
        m_bSetFocusView = m_CurManualBattleSceneData.CheckFocusView_New(attackerShip, sinkActionInfo);
        if (m_bSetFocusView)
        {
            yield return YieldInstructionCache.WaitForSeconds(0.4f);
        }
        m_BattleReplayDlg.ShowSkillPopupMessage(attackerShip.GetShipSkillInfo(attackerShip.GetCurTurnDamage().m_AttackData[0].m_eSkillKind));
        if (attackerShip.m_isAttacker)
        {
            yield return StartCoroutine(attackerShip.AttackStart(attackerRotateList));
        }
        else
        {
            yield return StartCoroutine(attackerShip.AttackStart(defenderRotateList));
        }

        // 한발 쏜 거에 대한 데미지 미사일이 업으면 애초에 짜고 들어옴...
        while (m_iHitMissileCount < m_iShootMissileCount)
        {
            yield return null;
        }

        // Preemptive gauges are updated again after the hits, so the display reflects this turn's
        // result.
        ReplayManager_2Phase.UpdateShipPreemptiveGauge(m_RealAttackerList, m_RealDefenderList);

        m_CurManualBattleSceneData.m_ReplayCineCamCon.SetShipsToCenterGroupList(m_CurManualBattleSceneData.m_AttackerData, m_CurManualBattleSceneData.m_DefenderData, true);
        m_CurManualBattleSceneData.m_ReplayCineCamCon.ChangeCineCamState(P2CineCameraController.eCineCameraState.eTypeGroupView, true);

        // Player attacks always pause 1 s; enemy attacks pause 0.5 s only when their proposed
        // target is now dead.
        if (attackerShip.m_isAttacker)
        {
            yield return YieldInstructionCache.WaitForSeconds(1.0f);
        }
        else
        {
            if (attackerShip.m_CurTargetShip.IsAlive() == false)
                yield return YieldInstructionCache.WaitForSeconds(0.5f);
        }
        attackerShip.SetCurAttackerEffect(false, ReplayObjectManager.Instance.GetCurAttackShipEffectObject(attackerShip.m_isAttacker));

        attackerShip.AttackerShipTurnEnd();
        if (attackerShip.m_isAttacker)
        {
            attackerShip.m_bClickShip = false;

            attackerShip.SetActivePicking(false, true);
            attackerShip.m_CurTargetShip.SetActivePicking(false, true);

        }
        else
        {
            attackerShip.SetActivePicking(false, true);
        }


        if (m_bSetFocusView)
        {
            m_CurManualBattleSceneData.m_ReplayCineCamCon.ChangeCineCamState(P2CineCameraController.eCineCameraState.eTypeGroupView, true);
            m_bSetFocusView = false;
        }
        m_CurActionShip = null;

        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteBattleShipLog(writer, unionAttacker.m_lordname, unionAttacker.m_ListShips);
        });
        BattleManager.WriteBattleLog((writer) =>
        {
            BattleManager.WriteBattleShipLog(writer, unionDefender.m_lordname, unionDefender.m_ListShips);
        });

        // The turn counts as user-behaviour-select when the player picked a skill or normal
        // attack, otherwise as normal; SetTurnEnd_New then clears those choices.
        SetTurnEnd_New(curTurnData,
            attackerShip.m_iSelectSkillIndex >= 0 || attackerShip.m_bSelectNormalAttack ?
            ManualBattleTurnData.eManualBattleTurnType.eTypeUserBehaviorSelectTurn : ManualBattleTurnData.eManualBattleTurnType.eTypeNormalTurn,
            attackerShip);
        m_DummyAttackShip = attackerShip;
        // After the battle ends, the turn returns here without the pause wait or the closing gap.
        if (m_isManualBattleEnd == true)
            yield break;

        m_isWaitNextTurn = true;


        while (ManualBattleManager.isPause)
        {
            yield return null;
        }

        //미사일이 있어야만 쉰다.
        if (m_iShootMissileCount > 0)
            yield return YieldInstructionCache.WaitForSeconds(0.3f);
    }

    /// <summary>
    /// New 매뉴얼 배틀에서 Focus view에 대한 타겟 찾아주기.
    /// </summary>
    /// <param name="curTurnData"></param>
    /// <param name="attacker"></param>
    /// <param name="realDefenderList"></param>
    /// <param name="realAttackerList"></param>
    /// <returns></returns>
    ReplayScenePhase2Data.FocusViewInfo FindSinkActionTargetUid_New(ManualBattleTurnData curTurnData, ReplayScenePhase2Ship attacker,
        List<ReplayScenePhase2Ship> realDefenderList, List<ReplayScenePhase2Ship> realAttackerList)
    {
        // Pairs the attacker with every real ship on either side named in its attack entries. If
        // no defender's result still has durability, the pair feeds GetSinkData as last-turn
        // focus. Otherwise the info is built from that single pair with normal focus, whether or
        // not a skill was selected, which requires at least one entry to name a real ship.
        var sinkActionInfo = new ReplayScenePhase2Data.FocusViewInfo();
        bool allEnemiesDown = true;     //적 배의 내구도가 0보다 큰지 체크.. 어뢰의 경우는 다른 배가 맞아 죽더라도 내가 맞은 배에 대한 공격만 보여준다.
        for (int i = 0; i < realDefenderList.Count; ++i)
        {
            if (realDefenderList[i].GetCurTurnShip().durability > 0)
            {
                allEnemiesDown = false;
                break;
            }
        }

        var allyShipList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
        var enemyShipList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();

        var attackerShip = attacker.GetCurTurnShip();

        var attackerDatas = attackerShip.damage.m_AttackData;
        if (attackerDatas.Count > 0)
        {
            var targetList = new List<BattleManager.Result.Ship>();
            for (var j = 0; j < attackerDatas.Count; ++j)
            {
                var realDefender = realDefenderList.Find(p => p.GetUID() == attackerDatas[j].m_TargetUID);
                if (realDefender != null)
                {
                    targetList.Add(realDefender.GetCurTurnShip());
                }
                var realAttacker = realAttackerList.Find(p => p.GetUID() == attackerDatas[j].m_TargetUID);
                if(realAttacker != null)
                {
                    targetList.Add(realAttacker.GetCurTurnShip());
                }
            }
            if (targetList.Count > 0)
            {
                allyShipList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(attackerShip, targetList));
            }
        }

        if(allEnemiesDown)
        {
            ReplayManager_2Phase.GetSinkData(ref sinkActionInfo, ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeLastTurn,
                allyShipList, enemyShipList);
        }
        //명중 상관없이 무조건 타겟 공격하도록...
        else if (m_bSelectSkill)
        {
            sinkActionInfo = ReplayManager_2Phase.SetSinkActionInfo(allyShipList[0]);
            sinkActionInfo.m_eFocusViewType = ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeNormal;
        }
        else
        {
            sinkActionInfo = ReplayManager_2Phase.SetSinkActionInfo(allyShipList[0]);
            sinkActionInfo.m_eFocusViewType = ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeNormal;
        }

        return sinkActionInfo;
    }

    /// <summary>
    /// Searches this turn's attacker list, then the defender list, by UID; null when neither holds
    /// the ship.
    /// </summary>
    public ReplayScenePhase2Ship FindShip(long lUID)
    {
        ReplayScenePhase2Ship pShip = null;
        pShip = m_RealAttackerList.Find(p => p.GetUID() == lUID);
        if (pShip != null)
            return pShip;
        pShip = m_RealDefenderList.Find(p => p.GetUID() == lUID);
        return pShip;
    }

    /// <summary>
    /// 실질적 매뉴얼 배틀 턴 처리
    /// </summary>
    /// <param name="battlePresetTurnTotal"></param>
    /// <returns></returns>
    public IEnumerator ManualBattleTurnProcess(int battlePresetTurnTotal)
    {
        // A turn is preemptive when its number modulo the cycle length is below
        // PREEMPTIVE_BATTLE_TURN. The first preemptive slot of each cycle (remainder 0) recomputes
        // the bombing and plays it if there is any, while other preemptive slots just end. Every
        // other turn runs one ship action followed by turn-end processing and the end check. E.g.
        // with a 7-turn cycle and one preemptive slot, turns 7, 14 and 21 are bombing slots.
        bool isPreemptiveBattleTurn = (m_iCurTurn % battlePresetTurnTotal) < BattleManager.PREEMPTIVE_BATTLE_TURN;
        if (isPreemptiveBattleTurn == true)
        {
            ManualBattleTurnData curTurnData = new ManualBattleTurnData();

            if ((m_iCurTurn % battlePresetTurnTotal) == 0)
            {
                BattleManager.WriteBattleLog((writer) =>
                {
                    BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "BattlePhase2AircraftBombing Before", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
                });
                BattlePhase2AircraftBombing();
                var turnData0AAtoDS = IsPlayerAttacker ? BattleResult.GetTurnData(0) : BattleResult.GetTurnData(1);
                var turnData1DAtoAS = IsPlayerAttacker ? BattleResult.GetTurnData(1) : BattleResult.GetTurnData(0);
                ReplayManager_2Phase.EReplayPhase2Type nextPhaseType = ReplayManager_2Phase.GetNextReplayPhase2Type(turnData0AAtoDS, turnData1DAtoAS);
                if (nextPhaseType == ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing)
                {
                    BattleManager.WriteBattleLog((writer) =>
                    {
                        BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "nextPhaseType == ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing Start", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
                    });
                    m_NextReplayPhase2Type = nextPhaseType;
                    m_BattleReplayDlg.ChangeCameraViewButtonEnable(false);
                    yield return StartCoroutine(AttackShipToAircraft());
                    // Ships sunk by bombing are removed before the turn is recorded and the end
                    // check runs.
                    RemoveDefeatShipList(unionAttacker, unionAttacker.m_ListShips);
                    RemoveDefeatShipList(unionDefender, unionDefender.m_ListShips);
                    m_BattleReplayDlg.ChangeCameraViewButtonEnable(true);
                    BattleManager.WriteBattleLog((writer) =>
                    {
                        BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "nextPhaseType == ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing End", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
                    });
                }
                BattleManager.WriteBattleLog((writer) =>
                {
                    BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "BattlePhase2AircraftBombing End", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
                });

                SetTurnEnd_New(curTurnData, ManualBattleTurnData.eManualBattleTurnType.eTypeAircraftBombingTurn, null);
                Log(string.Format("After turn {0}", m_iCurTurn));
                CheckBattleEnd();
            }
            else
            {
                SetTurnEnd_New(curTurnData, ManualBattleTurnData.eManualBattleTurnType.eTypeNone, null);
                Log(string.Format("After turn {0}", m_iCurTurn));
                BattleManager.WriteBattleLog((writer) =>
                {
                    BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "BattlePhase2AircraftBombing Pass", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
                });
            }
        }
        else
        {
            yield return NewManualBattleProcess_New();
            // A timeout during the action skips all turn-end processing for that turn.
            if(m_bTimeOver)
            {
                yield break;
            }
            // Crowd-control and gunpowder-retreat checks each add a one-second pause when they
            // report something to show.
            if (ReplayManager_2Phase.CheckPreEndTurnCrowdControl(unionAttacker, m_CurManualBattleSceneData.m_AttackerData, unionDefender, m_CurManualBattleSceneData.m_DefenderData, true))
            {
                yield return YieldInstructionCache.WaitForSeconds(1.0f);
            }
            if (ReplayManager_2Phase.CheckPreEndTurnRunOutGunpowderRetreat(m_CurManualBattleSceneData.m_AttackerData, m_CurManualBattleSceneData.m_DefenderData))
            {
                yield return YieldInstructionCache.WaitForSeconds(1.0f);
            }

            // 해당 턴에 얻는 버프가 있으면 함수 등록
            AddShipActiveBuffRemoveCallBack(m_RealAttackerList, m_RealDefenderList);

            BattleManager.WriteBattleLog((writer) =>
            {
                BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "ManualBattleTurnProcess OnTurnEnd Before", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
            });
            //전투 처리.
            unionAttacker.OnTurnEnd(ref m_WellRand, isPreemptiveBattleTurn);
            BattleManager.WriteBattleLog((writer) =>
            {
                BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "OnTurnEnd 1", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
            });
            unionDefender.OnTurnEnd(ref m_WellRand, isPreemptiveBattleTurn);
            BattleManager.WriteBattleLog((writer) =>
            {
                BattleManager.WriteManualBattleUseWellRandLog(writer, ManualBattleManager.Instance.manualBattle.m_iCurTurn, "OnTurnEnd 2", ManualBattleManager.Instance.manualBattle.m_WellRand, ManualBattleManager.Instance.manualBattle.m_WellRandTurn);
            });

            // Damaged-ship states are updated before defeated ships are removed, so ships sunk
            // this turn are still in the lists when their state changes.
            if (!ManualBattleManager.isMiniGame)
            {
                for (int i = 0; i < m_RealAttackerList.Count; ++i)
                {
                    BattleManager.UpdateDamagedBattleShip_New(unionAttacker, m_RealAttackerList[i], true, 1.0f,null,false);
                }
                for (int i = 0; i < m_RealDefenderList.Count; ++i)
                {
                    BattleManager.UpdateDamagedBattleShip_New(unionDefender, m_RealDefenderList[i], true, 1.0f, null, false);
                }
            }
            else
            {
                BattleManager.UpdateDamagedManualBattleShip_MiniGame(m_RealAttackerList, unionAttacker, true, unionAttacker.m_ListShips, true, false, 1.0f);
                BattleManager.UpdateDamagedManualBattleShip_MiniGame(m_RealDefenderList, unionDefender, false, unionDefender.m_ListShips, true, false, 1.0f);
            }
            RemoveDefeatShipList(unionAttacker, unionAttacker.m_ListShips);
            RemoveDefeatShipList(unionDefender, unionDefender.m_ListShips);

            yield return CheckOffCrowdControl();

            BattleManager.WriteBattleLog((writer) =>
            {
                BattleManager.WriteManualBattleTurnLog_New2(writer, m_iCurTurn, unionAttacker.m_lordname, m_DummyAttackShip, m_WellRand, m_WellRandTurn);
            });

            // The end check runs after removal and crowd-control sync, so it sees this turn's
            // losses.
            CheckBattleEnd();
            BattleManager.WriteBattleLog((writer) =>
            {
                BattleManager.WriteManualBattleTurnEndLog(writer, m_iCurTurn, unionAttacker.m_lordname, unionAttacker.m_ReportShips);
            });
            BattleManager.WriteBattleLog((writer) =>
            {
                BattleManager.WriteManualBattleTurnEndLog(writer, m_iCurTurn, unionDefender.m_lordname, unionDefender.m_ReportShips);
            });

            Log(string.Format("After turn {0}", m_iCurTurn));
        }

        yield return null;
    }

    #endregion
    #region BattleStartSkipFunction
    /// <summary>
    /// 스와이프해서 타겟 바꾸기
    /// </summary>
    /// <param name="startPos"></param>
    /// <param name="endPos"></param>
    public void SwipeChangeTarget(Vector2 startPos, Vector2 endPos)
    {
        // Works only while the player is choosing and there are at least two defenders. The drag
        // must be mostly horizontal and longer than 10 units. A rightward drag moves to the next
        // defender in m_RealDefenderList and a leftward one to the previous, wrapping around; e.g.
        // with 3 defenders, a left swipe from index 0 selects index 2.
        if (m_bSelectBehaviorWait == false || m_RealDefenderList.Count <= 1)
            return;

        float fDifY = endPos.y - startPos.y;
        float fDifX = endPos.x - startPos.x;

        float fDifMag = Mathf.Abs(fDifX);

        bool bHorzDrag = Mathf.Abs(fDifY) <= Mathf.Abs(fDifX);

        if (bHorzDrag == false || fDifMag <= 10)
        {
            return;
        }

        // 현재 공격 대상을 찾는다.
        ReplayScenePhase2Ship pCurTargetShip = m_CurActionShip.m_CurTargetShip;
        if (pCurTargetShip == null)
            return;

        int selectTargetIndex = -1;
        int targetIndex = -1;
        for (int i = 0; i < m_RealDefenderList.Count; ++i)
        {
            if (m_RealDefenderList[i].GetUID() == pCurTargetShip.GetUID())
            {
                targetIndex = i;
                break;
            }
        }

        if (targetIndex < 0)
            return;

        bool bToNext = fDifX > 0;

        if (bToNext == false)
        {
            selectTargetIndex = (targetIndex - 1) < 0 ? (m_RealDefenderList.Count - 1) : targetIndex - 1;
        }
        else
        {
            selectTargetIndex = (targetIndex + 1) >= m_RealDefenderList.Count ? 0 : targetIndex + 1;
        }

        ReplayScenePhase2Ship selectTargetShip = m_RealDefenderList[selectTargetIndex];
        SetAttackTarget(m_CurActionShip, selectTargetShip);

        PublicSoundMethod.Play_ManualBattleDrag(AudioManager.ePlayType.FORCE);
    }

    /// <summary>
    /// Ignored unless the player is choosing. It sets the target, draws its attack line, frames
    /// attacker and target with the camera, shows the attack button, and highlights only the chosen
    /// enemy.
    /// </summary>
    public void SetAttackTarget(ReplayScenePhase2Ship attackerShip, ReplayScenePhase2Ship targetShip)
    {
        if (!m_bSelectBehaviorWait) return;

        attackerShip.m_CurTargetShip = targetShip;//set taget
        attackerShip.SetTargetAttackLine(attackerShip.m_CurTargetShip, false);//set line

        m_CurManualBattleSceneData.m_ReplayCineCamCon.SetSelectAttackTargetView(attackerShip.transform, attackerShip.m_CurTargetShip.transform);
        m_BattleReplayDlg.SetActionShip(attackerShip);
        m_BattleReplayDlg.ShowAttackButton(true);

        SetSelectShipAnimator(targetShip);//상태를 스타틱으로...
    }

    /// <summary>
    /// 공격 전에 버프 생성 후 플레이완료 이후 버프 파괴 결과 연출.
    /// </summary>
    /// <param name="attackerList"></param>
    /// <param name="defenderList"></param>
    public void AddShipActiveBuffRemoveCallBack(List<ReplayScenePhase2Ship> attackerList, List<ReplayScenePhase2Ship> defenderList)
    {
        // For player ships only, gives reserved buffs of the submarine stealth and aegis radar
        // kinds the ship's ActiveBuffRemoveProcess as their removal callback.
        for (int i = 0; i < attackerList.Count; ++i)
        {
            CombatActiveBuff activeBuff = attackerList[i].GetCombatShip().GetActiveBuff();
            for (int j = 0; j < activeBuff.ActiveBuffReserveList.Count; ++j)
            {
                var buff = activeBuff.ActiveBuffReserveList[j];
                if (buff.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_SUBMARIN_STEALTH)
                {
                    // 포탑 명중률은 항상 갱신해 줘야 한다.
                    //UI update callback
                    buff.m_RemoveCallback = attackerList[i].ActiveBuffRemoveProcess;
                }
                else if (buff.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_AEGIS_RADAR)
                {
                    // 스텔스도 항상 버프 끝에 갱신해 줘야 한다.
                    //UI update callback
                    buff.m_RemoveCallback = attackerList[i].ActiveBuffRemoveProcess;
                }
            }
        }
    }

    /// <summary>
    /// Static, so every instance shares it; Prepare sets it true, and the PlayerPrefs reads and
    /// writes depend on it.
    /// </summary>
    public static bool m_isManualBattle = false;
    /// <summary>
    /// Selection animators are set up on every defender when the player starts choosing and hidden
    /// once the choice is made.
    /// </summary>
    void InitShipSelectAnimators()
    {
        for (int i = 0; i < m_RealDefenderList.Count; ++i)
        {
            m_RealDefenderList[i].InitShipSelectAnimator();
        }
    }
    void HideShipSelectAnimators()
    {
        for (int i = 0; i < m_RealDefenderList.Count; ++i)
        {
            m_RealDefenderList[i].HideShipSelectAnimator();
        }
    }
    /// <summary>
    /// Among living defenders, only the chosen target's selection animator is switched on; dead
    /// ones are left as they are.
    /// </summary>
    void SetSelectShipAnimator(ReplayScenePhase2Ship targetShip)
    {
        if (targetShip == null) return;

        for (int i = 0; i < m_RealDefenderList.Count; ++i)
        {
            if (!m_RealDefenderList[i].IsAlive()) continue;

            if (m_RealDefenderList[i].GetUID() == targetShip.GetUID())
            {
                m_RealDefenderList[i].SetShipSelectAnimator(true);
            }
            else
            {
                m_RealDefenderList[i].SetShipSelectAnimator(false);
            }
        }
    }
    #endregion
}
