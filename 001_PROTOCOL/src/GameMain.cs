using System;
using System.Collections;
using System.Collections.Generic;
using Framework.CFSM;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

/// <summary>
/// The game's main object: owns the stage machine (StartStage, TerritoryStage, FieldStage, ...),
/// steps it every frame, runs coroutines for objects that have none, and keeps the map roots the
/// stages show. Start initialises the framework and enters StartStage, which opens the login.
/// </summary>
public class GameMain : MonoBehaviour
{
    public static GameMain Instance = null;

    /// <summary>
    /// Called with the new stage after every stage change.
    /// </summary>
    public event Action<CoState> onChangeScene;

    public CoFSM Stages { get; private set; }

    // The root objects of the maps the stages show, by the stage that shows each.
    static readonly Dictionary<Type, string> mapRootNames = new Dictionary<Type, string>()
    {
        { typeof(TerritoryStage), "@TerritoryRoot" },
        { typeof(FieldStage), "@FieldRoot" },
        { typeof(FieldMapStage), "@FieldMapRoot" },
    };
    readonly Dictionary<Type, GameObject> mapRoots = new Dictionary<Type, GameObject>();
    // Each stage is made on first entry and kept.
    readonly Dictionary<Type, CoState> stages = new Dictionary<Type, CoState>();

    Coroutine monthlyBonusListRoutine = null;
    GameObject rainFx = null;

    void Awake()
    {
        Instance = this;
        Stages = new CoFSM(true);
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        GameFramework.Instance.Init();
        TableTextLoader.LoadFirstLoadingText();
        RunStartStage();
    }

    void Update()
    {
        Stages.UpdateCoState();
    }

    public string mainStage
    {
        get { return Stages.mainStateName; }
    }

    public CoState GetCurCoState()
    {
        return Stages.curMainState;
    }

    /// <summary>
    /// Enters the stage of the given type, made on first use and kept after. Entering the stage
    /// that runs starts it again.
    /// </summary>
    public void ChangeStage(Type stageType)
    {
        CoState stage;
        if (!stages.TryGetValue(stageType, out stage))
        {
            stage = (CoState)Activator.CreateInstance(stageType);
            stages[stageType] = stage;
        }

        Stages.ChangeMainState(stage);

        if (onChangeScene != null)
            onChangeScene(stage);
    }

    public void RunStartStage()
    {
        ChangeStage(typeof(StartStage));
    }

    public Coroutine UpdateCoroutine(IEnumerator routine)
    {
        return StartCoroutine(routine);
    }

    public static bool IsStartStage { get { return IsStage(typeof(StartStage)); } }
    public static bool IsTerritoryStage { get { return IsStage(typeof(TerritoryStage)); } }
    public static bool IsFieldStage { get { return IsStage(typeof(FieldStage)); } }
    public static bool IsFieldMapStage { get { return IsStage(typeof(FieldMapStage)); } }
    public static bool IsStoryStage { get { return IsStage(typeof(StoryStage)); } }
    public static bool IsWorldMapStage { get { return IsStage(typeof(WorldMapStage)); } }

    static bool IsStage(Type stageType)
    {
        return Instance != null && Instance.mainStage == stageType.Name;
    }

    /// <summary>
    /// The login and the loading have finished: the game enters its first stage.
    /// </summary>
    public static void OnLoginComplete()
    {
        LoginProcessor.Instance.InGame = true;
        PublicUIMethod.ShowLoadingSpin(false);
        UIFormManager.Instance.CloseUIForm<LoginDlg>("LoginDlg");
        NrTSingleton<LoginStageWorker>.Instance.EnterGameMode();
    }

    /// <summary>
    /// Finds the map roots once the maps are loaded.
    /// </summary>
    public void InitMapDataRoot()
    {
        mapRoots.Clear();
        foreach (var pair in mapRootNames)
        {
            GameObject root = GameObject.Find(pair.Value);
            if (root != null)
                mapRoots[pair.Key] = root;
        }
    }

    public GameObject GetMapData(Type stageType)
    {
        GameObject root;
        return mapRoots.TryGetValue(stageType, out root) ? root : null;
    }

    /// <summary>
    /// Shows the map root of the given stage and hides the others.
    /// </summary>
    public void SetActiveMapRoot(Type stageType)
    {
        foreach (var pair in mapRoots)
        {
            if (pair.Value != null)
                pair.Value.SetActive(pair.Key == stageType);
        }
    }

    /// <summary>
    /// Asks for the monthly reward list after the given delay.
    /// </summary>
    public void StartMonthlyBonusList(float delay)
    {
        monthlyBonusListRoutine = StartCoroutine(CoMonthlyBonusList(delay));
    }

    public void StopMonthlyBonusList()
    {
        if (monthlyBonusListRoutine != null)
        {
            StopCoroutine(monthlyBonusListRoutine);
            monthlyBonusListRoutine = null;
        }
    }

    IEnumerator CoMonthlyBonusList(float delay)
    {
        yield return new WaitForSeconds(delay);
        monthlyBonusListRoutine = null;
        NrTSingleton<User>.Instance.MonthRewardShop.SendGS_SHOP_MONTHREWARD_LIST_GET_REQ();
    }

    /// <summary>
    /// Starts the territory rain effect, with its sound when the territory is shown.
    /// </summary>
    public void StartRainFx()
    {
        if (rainFx == null && RecycleManager.Instance != null)
            rainFx = RecycleManager.Instance.AcquireInstance((int)Recycler.KIND_OBJ.FX_Territory_Rain);
        if (rainFx == null)
            return;

        rainFx.SetActive(true);
        if (IsTerritoryStage && GameFramework.Instance.audioState)
            AudioManager.Instance.PlayAMB("amb_T_rain", 1f);
    }

    public bool CheckRaining()
    {
        return rainFx != null && rainFx.activeSelf;
    }

    public void ReleaseRainFx()
    {
        if (rainFx == null)
            return;

        AudioManager.Instance.StopAMB("amb_T_rain");
        RecycleManager.Instance.ReleaseInstance((int)Recycler.KIND_OBJ.FX_Territory_Rain, rainFx);
        rainFx = null;
    }

    /// <summary>
    /// Starts the manual battle the server sent; closing it returns to the stage that ran.
    /// </summary>
    public void StartManualBattle(GS_MANUAL_BATTLE_NFY nfy)
    {
        Type returnStage = GetCurCoState() != null ? GetCurCoState().GetType() : typeof(TerritoryStage);
        ManualBattleManager.StartManualBattle(nfy, () => ChangeStage(returnStage));
    }

    /// <summary>
    /// Keeps the option settings on the device and sends them to the server.
    /// </summary>
    public void SendOptionDataToServer()
    {
        OptionManager.Instance.SaveSystemSettingToPlayerPrefs();
        NrTSingleton<User>.Instance.SendGS_OptionUpdate_Req();
    }
}
