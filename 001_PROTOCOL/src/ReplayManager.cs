using PROTOCOL.FLATBUFFERS;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;

/// <summary>
/// Coordinates a mail battle report replay: the report and callbacks are set statically before the
/// replay scene loads, then the object in that scene rebuilds the battle and plays phases 1 to 3
/// through their phase managers, and hands control back through CloseReplay.
/// </summary>
public class ReplayManager : MonoBehaviour
{
	public static ReplayManager Instance = null;

	public delegate void OnChangeScene();
	public delegate void OnSkipPhase();
	public delegate void OnReadyNextScene();
	public delegate void OnSceneChangeComplete();
	public delegate void OnEffectAction();

	public Camera camera;
	public ReplayBattle replayBattle;
	public ReplayObjectManager objectManager;
	public ReplayManager_1Phase replayManager_1Phase;
	public ReplayManager_2Phase replayManager_2Phase;
	public ReplayManager_3Phase replayManager_3Phase;

	public static OnChangeScene CloseReplay			{ get; set; }
	public static OnSkipPhase	SkipPhase			{ get; set; }
	public static OnReadyNextScene ReadyNextScene	{ get; set; }
	public static OnSceneChangeComplete SceneChangeComplete	{ get; set; }
	public static OnEffectAction EffectAction		{ get; set; }

	/// <summary>Set by the mail dialog before the replay scene loads.</summary>
	public static GS_MAIL_BATTLE_REPORT Report		{ get; set; }
	public static bool IsStrike = false;

	/// <summary>True from the replay start until the close; other screens hold back meanwhile.</summary>
	public static bool IsPlayReplay = false;
	/// <summary>True while a phase shows its turns (the phase managers raise and lower it).</summary>
	public static bool IsStartReplay = false;

	/// <summary>The scene load a phase holds back until its cutscene is ready.</summary>
	public AsyncOperation nextSceneRequest = null;

	private StoppableCoroutine currentPhaseCoroutine;

	// Presentation draws (delays, shuffles) between BeginRandom and EndRandom follow their own
	// sequence, seeded from the battle, so a replay looks the same every time it is played.
	private static int randomSeed = 0;
	private static int randomCount = 0;

	void Awake()
	{
		Instance = this;
		if (objectManager == null)
			objectManager = new ReplayObjectManager();
		AudioManager.Instance.Stop_AMB_BGM();
		AudioManager.Instance.PlayBGM("bgm_replay", 1);
	}

	public IEnumerator Start()
	{
		Prepare();

		currentPhaseCoroutine = this.StartCoroutineStoppable(ReplayProcess());
		yield return currentPhaseCoroutine.WaitFor();

		CommonEndProcess();
	}

	private void Prepare()
	{
		IsPlayReplay = true;
		IsStartReplay = false;

		if (replayBattle == null)
		{
			replayBattle = new ReplayBattle();
		}
		replayBattle.Prepare(Report);

		randomSeed = (int)(replayBattle.BattleID ^ (replayBattle.BattleID >> 32));
		randomCount = 0;

		ReplayBattle.InitTimeScale();

		if (GameCameraController.Instance)
		{
			GameCameraController.Instance.SetActiveCameraObject(false);
		}
	}

	/// <summary>
	/// The phases are computed in order, since each starts from the fleets the previous one left;
	/// a phase is shown only when its manager is in the scene.
	/// </summary>
	private IEnumerator ReplayProcess()
	{
		BattleManager.Result phase1 = replayBattle.BattlePhase1();
		if (replayManager_1Phase != null)
		{
			ReplayManager_1Phase p1 = replayManager_1Phase;
			p1.IsPlayerAttacker = replayBattle.isPlayerAttacker;
			p1.BattleResult = phase1;
			p1.Prepare(replayBattle.Ally, replayBattle.Enemy);
			SetPhaseHandlers(p1.SkipPhase, p1.ReadyNextScene, p1.SceneChangeComplete, p1.EffectAction);
			yield return StartCoroutine(p1.StartReplay());
		}

		if (replayBattle.isFinishedBattleAll)
			yield break;

		BattleUser phase2Ally = new BattleUser(replayBattle.Ally);
		BattleUser phase2Enemy = new BattleUser(replayBattle.Enemy);
		BattleManager.Result phase2 = replayBattle.BattlePhase2();
		if (replayManager_2Phase != null)
		{
			ReplayManager_2Phase p2 = replayManager_2Phase;
			p2.IsPlayerAttacker = replayBattle.isPlayerAttacker;
			p2.BattleResult = phase2;
			p2.m_PhaseStartAlly = phase2Ally;
			p2.m_PhaseStartEnemy = phase2Enemy;
			SetPhaseHandlers(null, () => { if (p2.readyNextScene > 0) p2.readyNextScene--; }, null, null);
			StartCoroutine(p2.PrepareLoadSceneAsyncRally(p2.m_NextReplayPhase2Type));
			yield return StartCoroutine(p2.StartReplayRally());
		}

		if (replayBattle.isFinishedBattleAll)
			yield break;

		BattleManager.Result phase3 = replayBattle.BattlePhase3();
		if (replayManager_3Phase != null)
		{
			ReplayManager_3Phase p3 = replayManager_3Phase;
			p3.IsPlayerAttacker = replayBattle.isPlayerAttacker;
			p3.BattleResult = phase3;
			p3.Init(replayBattle.Ally, replayBattle.Enemy);
			SetPhaseHandlers(() => p3.SkipPhase(), p3.ReadyNextScene, p3.SceneChangeComplete, p3.EffectAction);
			p3.StartPrepare();
			yield return StartCoroutine(p3.StartReplay());
		}
	}

	private static void SetPhaseHandlers(OnSkipPhase skip, OnReadyNextScene ready, OnSceneChangeComplete complete, OnEffectAction effect)
	{
		SkipPhase = skip;
		ReadyNextScene = ready;
		SceneChangeComplete = complete;
		EffectAction = effect;
	}

	private void CommonEndProcess()
	{
		Time.timeScale = 1;
		SetPhaseHandlers(null, null, null, null);

		IsPlayReplay = false;
		IsStartReplay = false;

		if (objectManager != null)
			objectManager.ClearObjects();

		if (CloseReplay != null)
		{
			CloseReplay();
		}

		StartCoroutine(RemoveReplayResource());
	}

	/// <summary>Stops the phase in progress; the end process then runs as after a normal end.</summary>
	public void CloseReplayProcess()
	{
		if (currentPhaseCoroutine != null)
			currentPhaseCoroutine.Stop();
		StopAllCoroutines();
		CommonEndProcess();
	}

	public void CloseReplayUI()
	{
		CloseForm<BattleReplayDlg02>("BattleReplayDlg02");
		CloseForm<BattleReplayProgressDlg>("BattleReplayProgressDlg");
		CloseForm<ReplayStartDlg>("ReplayStartDlg");
	}

	private static void CloseForm<T>(string name) where T : UIForm, new()
	{
		T form = UIFormManager.Instance.GetUIForm<T>(name, "UI Root");
		if (form != null)
			form.Close();
	}

	/// <summary>Opens the start banner for both sides and plays it; the caller waits on the result.</summary>
	public Coroutine PlayStartAnimation()
	{
		ReplayStartDlg dlg = UIFormManager.Instance.OpenUIForm<ReplayStartDlg>("ReplayStartDlg", "UI Root");
		if (dlg == null)
			return null;
		dlg.Set(0, replayBattle.Ally, replayBattle.Enemy);
		return StartCoroutine(dlg.StartPlayAnimation());
	}

	public static void BeginRandom()
	{
		UnityEngine.Random.InitState(randomSeed + randomCount++);
	}

	public static void EndRandom()
	{
		UnityEngine.Random.InitState(Environment.TickCount);
	}

	private IEnumerator RemoveReplayResource()
	{
		if (nextSceneRequest != null)
		{
			// A load held with activation off never finishes until activation is allowed.
			nextSceneRequest.allowSceneActivation = true;
			while (nextSceneRequest.isDone == false)
			{
				yield return null;
			}
			nextSceneRequest = null;
		}
		yield return null;
	}
}
