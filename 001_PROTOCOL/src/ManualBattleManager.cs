/*
 * Runs one manual (player-controlled) battle session, either a normal battle or a mini-game. A
 * static entry method stores the battle notification and a close callback in static fields and
 * starts loading the battle scene asynchronously. When the manager in that scene starts, it
 * prepares the replay data and computes the whole battle outcome before any presentation. It then
 * waits for the scene and background to load, plays the interactive battle coroutine, and shows
 * the progress dialog. CommonEndProcess then restores quality, time scale and audio, resets the
 * static flags and invokes the close callback. The entry method must run before the scene loads,
 * because Prepare reads m_BattleData.Data.
 */
using PROTOCOL.FLATBUFFERS;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using ValtaNix;
using DG.Tweening;

public class ManualBattleManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently awakened manager replaces any earlier one.
	/// </summary>
	public static ManualBattleManager Instance = null;

	/// <summary>
	/// Holds the quality level that Prepare captures before raising it, so that CommonEndProcess
	/// can restore it.
	/// </summary>
	public class BackupData
	{
		public int qualityLevel;
	}

	public delegate void OnChangeScene();
	public delegate void OnSkipPhase();
	public delegate void OnReadyNextScene();
	public delegate void OnSceneChangeComplete();
	public delegate void OnEffectAction();

	BackupData backup = new BackupData();
	
	public Camera camera;
	public ReplayBattle replayBattle;
	public ReplayObjectManager objectManager;
	public ManualBattle manualBattle;

	public BattleManager.Result BattleResultPhase1	{ get; set; }
	
	/// <summary>
	/// Set by the StartManualBattle entry methods and invoked once near the end of CommonEndProcess
	/// if it is non-null.
	/// </summary>
	public static OnChangeScene CloseReplay			{ get; set; }
	public static OnSkipPhase	SkipPhase			{ get; set; }
	public static OnReadyNextScene ReadyNextScene	{ get; set; }
	public static OnSceneChangeComplete SceneChangeComplete	{ get; set; }
	public static OnEffectAction EffectAction		{ get; set; }

    /// <summary>
    /// Written by the static entry methods before the battle scene loads, and read by Prepare
    /// through its Data member.
    /// </summary>
    public static GS_MANUAL_BATTLE_NFY  m_BattleData { get; set; }

	// Debug.
	public bool isEnableLog = false;
	public bool isOnlyLogic = false;

	/// <summary>
	/// The close methods call Stop on this, so they expect ManualBattleProcess or
	/// ManualBattleMiniGameProcess to have assigned it first.
	/// </summary>
	private StoppableCoroutine currentPhaseCoroutine;

	/// <summary>
	/// Load operation for the battle scene from the entry methods. PrepareManualBattleData checks
	/// it, and RemoveReplayResource forces activation, waits for it and clears it.
	/// </summary>
	public static AsyncOperation m_NextSceneRequest = null;

    public ManualBattleSceneData m_CurManualBattleSceneData = null;

	public static bool isBattleTest = false;
    public static bool isAdditive = false;
	public static bool isMiniGame = false;

	public static bool isPause		= false;
    public bool bNewManualBattle = false;

	public static bool IsPlayManualBattle = false;
	public static bool IsStartManualBattle = false;

	/// <summary>
	/// Reset to false in Prepare. When it becomes true, ManualBattleProcess stops waiting on the
	/// progress dialog.
	/// </summary>
	public static bool IsServerComplete = false;

	// 미니게임
	public bool m_bRetreatMiniGame = false;

	/// <summary>
	/// DontDestroyOnLoad keeps the manager alive across Single-mode scene loads, and the ambient
	/// sound and music are swapped for the replay track.
	/// </summary>
	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		AudioManager.Instance.Stop_AMB_BGM();								// 리플레이 오디오 세팅

		// 배틀 브금 틀기
		AudioManager.Instance.PlayBGM("bgm_replay", 1);

		PublicUIMethod.SetActiveFieldNavi(false);
	}
	
	/// <summary>
	/// Prepare must run before InitMiniGameData, because the mini-game setup writes into the Ally
	/// and Enemy data that replayBattle.Prepare fills. IsPlayManualBattle stays true until
	/// CommonEndProcess clears it.
	/// </summary>
	public IEnumerator Start()
	{
		Prepare();

		if (isMiniGame)
		{
			InitMiniGameData();							// 미니게임이면 기본세팅
		}

		IsPlayManualBattle = true;						// 자동 -> 수동 배틀 전환 체크

		yield return StartCoroutine(PrepareManualBattleData());

		if (!isMiniGame)
		{
			yield return StartCoroutine(ManualBattleProcess());	// UI는 나중에
		}
		else
		{
			yield return StartCoroutine(ManualBattleMiniGameProcess());
		}

		CommonEndProcess();
	}

	void Update()
	{
		// Saves a screenshot named from the current time in year_month_day_hourminutesecond form
		// when F12 is released.
		if (Input.GetKeyUp(KeyCode.F12))
		{
			string year		= System.DateTime.Now.ToString("yyyy_MM_dd_HHmmss");
			string fileName = "Screenshot_" + year + ".png";

			Debug.Log("ScreenShot Complete!!");

			ScreenCapture.CaptureScreenshot(fileName);
		}
	}

	/// <summary>
	/// The audio setup depends on the type of the current game state. Territory gets the sea
	/// ambience, plus rain if it is raining, and territory music. Field gets the sea ambience and
	/// field music. Any other state has all sound stopped. Ambience and music restart only when the
	/// listener is enabled.
	/// </summary>
	private void CommonEndProcess()
	{
		Time.timeScale = 1;
		QualitySettings.SetQualityLevel(backup.qualityLevel);

		if (!isMiniGame)			// 미니게임이면 생략 & 오디오 세팅
		{
			if (GameMain.Instance.GetCurCoState().GetType() == typeof(TerritoryStage))
			{
				GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
				if (GameCameraController.Instance.audioListener.enabled)
				{
					AudioManager.Instance.StopAllAMB();
                    AudioManager.Instance.PlayAMB("amb_T_sea", 1);
                    if (GameMain.Instance.CheckRaining())
                        AudioManager.Instance.PlayAMB("amb_T_rain", 1);

					AudioManager.Instance.StopBGM();
					AudioManager.Instance.PlayTerritoryBGMFadeIn();
				}
			}
			else if (GameMain.Instance.GetCurCoState().GetType() == typeof(FieldStage))
			{
				GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
				if (GameCameraController.Instance.audioListener.enabled)
				{
					AudioManager.Instance.StopAllAMB();
					AudioManager.Instance.PlayAMB("amb_F_sea", 1);
					AudioManager.Instance.StopBGM();
					AudioManager.Instance.PlayFieldBGMFadeIn();
				}
			}
			else
			{
				AudioManager.Instance.Stop_AMB_BGM();
			}
		}

		// Parenting under a new object in the active scene moves the manager out of the
		// DontDestroyOnLoad root, so it goes away with that scene instead of persisting.
		transform.parent = new GameObject().transform;

		// 종료 시점에 변경되어야 되는 프로퍼티 변경
		ManualBattle.m_isManualBattle = false;
		IsPlayManualBattle = false;
		IsStartManualBattle = false;
		isMiniGame = false;
		isPause = false;

		// The callback runs after the reset, so it already sees IsPlayManualBattle as false.
		if (CloseReplay != null)
		{
			CloseReplay();
		}

		StartCoroutine(RemoveReplayResource());
	}

	
	//================================================
	// 수동전투 시작 매니저 (외부에서 호출함수)
	//================================================
	public static void StartManualBattle(GS_MANUAL_BATTLE_NFY BattleData, OnChangeScene closeAction, bool additive = false, bool miniGame = false)
	{	
		// The static state must be stored before the load begins. Additive keeps the current scene
		// loaded underneath, while Single replaces it.
		m_BattleData = BattleData;
		CloseReplay = closeAction;
		isAdditive = additive;
		isMiniGame = miniGame;
		isPause = false;

		LoadSceneMode loadSceneMode = LoadSceneMode.Single;

		if (isAdditive)
		{
			loadSceneMode = LoadSceneMode.Additive;
		}
		
		m_NextSceneRequest = SceneManager.LoadSceneAsync("ManualBattleScene", loadSceneMode);

		// The game tip covers the load and is hidden again in PrepareManualBattleData.
		BattleReplayGameTip.SetActive(true);
	}
    /// <summary>
    /// Identical to StartManualBattle except that it loads ManualBattleScene_New. The tutorial path
    /// in ManualBattleStartPreProcess uses this one.
    /// </summary>
    public static void StartManualBattle_New(GS_MANUAL_BATTLE_NFY BattleData, OnChangeScene closeAction, bool additive = false, bool miniGame = false)
    {
        m_BattleData = BattleData;
        CloseReplay = closeAction;
        isAdditive = additive;
        isMiniGame = miniGame;
        isPause = false;

        LoadSceneMode loadSceneMode = LoadSceneMode.Single;

        if (isAdditive)
        {
            loadSceneMode = LoadSceneMode.Additive;
        }

        m_NextSceneRequest = SceneManager.LoadSceneAsync("ManualBattleScene_New", loadSceneMode);

        BattleReplayGameTip.SetActive(true);
    }

	//================================================
	// 수동전투 데이터 준비
	//================================================
	private void Prepare()
	{
		backup.qualityLevel = QualitySettings.GetQualityLevel();
		// Switches to the last entry in the quality list. For example, with six levels it selects
		// index 5.
		QualitySettings.SetQualityLevel(QualitySettings.names.Length - 1);
		
		// Used only when no ReplayBattle was assigned to the public field.
		if (replayBattle == null)
		{
			replayBattle = new ReplayBattle();
		}
		
		replayBattle.Prepare(m_BattleData.Data);
		
		// The manual battle receives the random source and turn counter that replayBattle.Prepare
		// set up from the battle data.
		manualBattle.m_WellRand		= replayBattle.WellRand;
		manualBattle.m_WellRandTurn	= replayBattle.WellRandTurn;
		
		// Hides the main game camera while the battle scene renders.
		if (GameCameraController.Instance)
		{
			GameCameraController.Instance.SetActiveCameraObject(false);
		}
		
		IsServerComplete = false;
	}

	//========================================VVV
	// 수동전투 유닛, UI 생성, 배경신 로딩
	//========================================VVV
	private IEnumerator PrepareManualBattleData()
	{
		// Relies on m_NextSceneRequest having been set by an entry method.
		if (!m_NextSceneRequest.isDone)
		{
			yield return null;
		}

		BattleReplayGameTip.SetActive(false);

		ManualBattlePenaltyByMonsterLv(replayBattle.Ally, replayBattle.Enemy);
		
		// Works on the same Ally and Enemy objects that InitMiniGameData may already have
		// modified.
		manualBattle.Prepare(replayBattle.Ally, replayBattle.Enemy);

		//============================ 전투연산 시작부분 ============================

		// 실제 전투는 여기서 진행, 턴별 결과값 받아서 이후 Phase 2 에서 연출할 꺼임.
		BattleResultPhase1 = manualBattle.BattlePhase1();

		//===========================================================================

		manualBattle.BattleResult = manualBattle.BattlePhase2PreManualBattle();
		
		// By this point the battle outcome is fully computed and only presentation is left.
		// Background scene loading follows, then m_CurManualBattleSceneData must be assigned for
		// InitManualSceneData.
		yield return null;
		
		yield return StartCoroutine(manualBattle.PrepareLoadSceneAsync());

		m_CurManualBattleSceneData.InitManualSceneData();
	}

	//================================================
	// 수동전투 시작, 전투페이즈 진행
	//================================================
	private IEnumerator ManualBattleProcess()
	{
        // Wrapped as a stoppable coroutine so that CloseReplayProcess can halt the interactive
        // battle.
        currentPhaseCoroutine = this.StartCoroutineStoppable(manualBattle.StartManualBattle_New());

	    yield return currentPhaseCoroutine.WaitFor();
		
		// Scene-transition callbacks are cleared once the battle coroutine finishes.
		ReadyNextScene			= null;
		SceneChangeComplete		= null;
		
		// Copies of both sides are handed to the progress dialog.
		BattleUser backupAttacker = new BattleUser(replayBattle.Ally);
		BattleUser backupDefender = new BattleUser(replayBattle.Enemy);

        BattleReplayProgressDlg dlg = UIFormManager.Instance.GetUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg", "UI Root");
	    if (dlg != null)
	    {
	        dlg.SetUser((DEFINE.GameDefine.ReplayStep)3, backupAttacker, backupDefender, false);
	        dlg.Open();

	        // Polls once per frame until the dialog closes, or exits early once IsServerComplete
	        // is set.
	        while (UIFormManager.Instance.isShow(dlg))
	        {
                if (IsServerComplete)
                    break;

	            yield return null;
	        }
	        
	        // The tip is shown again to cover the teardown that CommonEndProcess starts.
	        BattleReplayGameTip.SetActive(true);
	    }
	}

	//================================================
	// 수동전투 강제로 종료
	//================================================
	public void CloseReplayProcess()
	{
		// The player is marked as losing before the coroutine and the battle are stopped, so a
		// forced close counts as a loss.
		manualBattle.SetPlayerLose();
		currentPhaseCoroutine.Stop();
		manualBattle.StopManualBattle();
	}

	//================================================
	// 수동전투 자동으로 설정
	//================================================
	public void SetAutoBattle()
	{
		manualBattle.SetAutoBattle();
	}

	//================================================
	// 수동전투 자동 여부 반환
	//================================================
	public bool GetAutoBattle()
	{
		return manualBattle.GetAutoBattle();
	}

    public System.Collections.IEnumerator RemoveReplayResource()
    {
        // A load held back from activation is released and awaited to completion before the
        // reference is dropped. When there is no request, only one frame passes.
        if (m_NextSceneRequest != null)
        {
            if (m_NextSceneRequest.allowSceneActivation == false)
                m_NextSceneRequest.allowSceneActivation = true;

            while (m_NextSceneRequest.isDone == false)
            {
                yield return null;
            }

            m_NextSceneRequest = null;
        }
        yield return null;
    }

	public bool OnClickStartBattle()
	{
		// Starts the battle only when every group has a target; otherwise it returns false and
		// nothing changes.
		if (manualBattle.CheckAllGroupSelectTarget())
		{
			manualBattle.m_isManualBattleStart = true;
			return true;
		}

		return false;
	}

	private void ManualBattlePenaltyByMonsterLv(BattleUser ally, BattleUser enemy)
	{
	}

	//================================================
	// 수동전투 시작 전처리
	//================================================
	public static void ManualBattleStartPreProcess(GS_MANUAL_BATTLE_NFY nfy)
	{
		// 튜토리얼이고 현재 단계가 수동전투 단계라면(튜토리얼 연출 : FOLLOW_FIELDSHIP) 배틀 연출을 열지 않는다.=> 튜토리얼 끝나고 열린다.
		// 튜토리얼 정상 추격단계에서는 배틀 연출을 열지 않는다.
		bool bBlockEventAdd = false;
		// In a REPAIR tutorial, the follow-fieldship step is cleared when it is current and valid,
		// or the guide is advanced when another step is current. Either way the battle then starts
		// at once instead of being queued.
		TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide as TutorialGuide;
		if (guide != null)
		{
			if (guide.Kind == TutorialManager.GUIDE_KIND.REPAIR)
			{
				TutorialStep_FollowFieldShip fsStep = guide.GetCurrentStep() as TutorialStep_FollowFieldShip;
				if (fsStep != null)
				{
					if (fsStep.IsValid(DEFINE.GameDefine.eFIELD_COMMAND_TYPE.FIELDCMD_CHECK, (int)TutorialManager.GUIDE_STEP.FOLLOW_FIELDSHIP_START))	
					{
						NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.FOLLOW_FIELDSHIP, string.Empty, string.Empty);
					}
				}
				else
				{
					guide.ProcessNextStepClearing(TutorialStep.TutorialStep_Type.FOLLOW_FIELDSHIP, string.Empty, string.Empty);
				}

				bBlockEventAdd = true;	// 배틀 연출을 열지 않고 강제로 튜토리얼에게 배틀을 부여한다.
			}
		}
		
		// Stored before branching, because the tutorial path reads it back when it starts the
		// battle.
		NrTSingleton<User>.Instance.manualBattleData = nfy;

		if (!bBlockEventAdd)
		{
            // The normal path queues a battle direction event instead of loading the scene
            // directly.
            NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new EVENT.ManualBattleDirection(nfy));
		}
        else
        {
            // The tutorial path prepares the field replay, starts the new-style battle scene and
            // hides the open dialogs.
            FieldMapManager.PrepareReplay();
            ManualBattleManager.StartManualBattle_New(NrTSingleton<User>.Instance.manualBattleData, EVENT.ManualBattleDirection.CloseManualBattleProcess);
            UIFormManager.Instance.HideShowingDlg(false);
        }

		// Both paths force the field position to the battle's target coordinates.
		NrTSingleton<User>.Instance.SetForceField_Pos(nfy.TargetX, nfy.TargetY);
	}

	//================================================
	// 수동전투 완료 예외처리
	//================================================
	public void ManualBattleTutorialComplete()
	{
		// A win force-completes the current tutorial guide, and a loss resets it.
		if (manualBattle.IsPlayerWin)
		{
			TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
			if (guide != null)
			{
				NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce(guide.Kind);
			}
		}
		else
		{
			TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
            if (guide != null)
            {
                guide.Reset();
            }
		}
	}

	public int GetPressedShipGroupIndex()
	{
        // The bNewManualBattle flag chooses between the two input managers. The method returns 0
        // when the chosen one does not exist.
        if (!bNewManualBattle)
        {
            if (ManualBattleInputManager.Instance != null)
            {
                return ManualBattleInputManager.Instance.GetPressedShipGroupIndex();
            }
        }
        else
        {
            if (ManualBattleInputManager_New.Instance != null)
            {
                return ManualBattleInputManager_New.Instance.GetPressedShipGroupIndex();
            }
        }

		return 0;
	}

    public void BlockInput(bool bBlock)
    {
        // Does nothing when the selected input manager does not exist.
        if (!bNewManualBattle)
        {
            if (ManualBattleInputManager.Instance != null)
            {
                ManualBattleInputManager.Instance.BlockInput(bBlock);
            }
        }
        else
        {
            if (ManualBattleInputManager_New.Instance != null)
            {
                ManualBattleInputManager_New.Instance.BlockInput(bBlock);
            }
        }
    }

	//===========================================================
	// 미니게임 기본세팅
	//===========================================================
	private void InitMiniGameData()
	{
		// 미니게임 데이터 초기화
		m_bRetreatMiniGame = false;

		// 로드 텍스트는 따로 뺀다
		replayBattle.Ally.m_lordname = ValtaNix.NTextManager.Instance.GetText("UI_MANUAL_BATTLE_PLAYERNAME");
		// Both lord names come from the text table, so the battle data's own names are replaced.
		replayBattle.Enemy.m_lordname = ValtaNix.NTextManager.Instance.GetText("UI_MANUAL_BATTLE_ENEMYNAME");

		// 화약 셋팅.
		for (int i = 0; i < replayBattle.Ally.m_ReportShips.Count; i++)
		{
			// Every ship on both sides gets current and maximum gunpowder set to the same value,
			// so each starts full.
			CombatShip pCombatShip = replayBattle.Ally.m_ReportShips[i];
			pCombatShip.m_curCapGunpowder = 100000;
			pCombatShip.m_maxCapGunpowder = 100000;
		}

		for (int i = 0; i < replayBattle.Enemy.m_ReportShips.Count; i++)
		{
			CombatShip pCombatShip = replayBattle.Enemy.m_ReportShips[i];
			pCombatShip.m_curCapGunpowder = 100000;
			pCombatShip.m_maxCapGunpowder = 100000;
		}
	}

	//================================================
	// 수동전투 미니게임 프로세스
	//================================================
	private IEnumerator ManualBattleMiniGameProcess()
	{
		// Same stoppable pattern as ManualBattleProcess, so that CloseMiniGameProcess can halt it.
		currentPhaseCoroutine = this.StartCoroutineStoppable(manualBattle.StartManualBattleMiniGame());

		yield return currentPhaseCoroutine.WaitFor();

		ReadyNextScene = null;
		SceneChangeComplete = null;

		BattleUser backupAttacker = new BattleUser(replayBattle.Ally);
		BattleUser backupDefender = new BattleUser(replayBattle.Enemy);

		// After a retreat the progress dialog is skipped. Unlike the normal battle, this wait has
		// no early exit on IsServerComplete.
		if (m_bRetreatMiniGame == false)
		{
            BattleReplayProgressDlg dlg = UIFormManager.Instance.GetUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg", "UI Root");
			if (dlg != null)
			{
                dlg.SetUser((DEFINE.GameDefine.ReplayStep)3, backupAttacker, backupDefender, false);
				dlg.Open();

                while (UIFormManager.Instance.isShow(dlg))
                {
                    yield return null;
                }
			}
		}
        
        BattleReplayGameTip.SetActive(true);
	}

    public void CloseMiniGameProcess()
    {
        // The mini-game counterpart of CloseReplayProcess, marking a loss before stopping the
        // game.
        manualBattle.SetPlayerLose();
        currentPhaseCoroutine.Stop();
        manualBattle.StopManualBattleMiniGame();
    }
}
