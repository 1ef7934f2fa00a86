using ValtaNix;
using ValtaNix.Net;
using PROTOCOL;
using UnityEngine;
using DG.Tweening;

public class GameFramework : MonoBehaviour
{
    public static GameFramework Instance = null;

    public enum eServerStatus
    {
        BLOCK = 0,
        UNBLOCK = 1,
        CLOSE = 2,
    }

    public bool testdorrobexTest = false;
    /// <summary>
    /// short key setting
    /// 1 external MarketBuild define option
    /// 
    /// </summary>
    public bool bWhiteIP = false;
    public bool bUserIdLogin = false;
    public bool skipTutorialIntro = false;
    public bool external = false;
    public bool bPatch_DialogBox = false;
    public long maintenancestarttime = 0;
    public long maintenanceendtime = 0;
    public bool NDTBinary = false;
    public bool developMode = false;
    public bool IsIntroTest = false;

    public enum eServerType
    {
        MANUAL = 0,
        TESTSERVER_172,
        QA_TESTSERVER_189,
        BT_TESTSERVER_AWS,
    }
    public static eServerType ServerType = eServerType.MANUAL;
    public eServerStatus ServerStatus = eServerStatus.UNBLOCK;
    private string dradevoUrl = "https://zone-qa.example/gbranch/branch/getzone";

    public string authServerIP = "192.168.1.210";
    public int authServerPort = 34000;
    public string gameServerIP = "127.0.0.1";
    public int gameServerPort = 9000;
    public string gameServerID = string.Empty;

    public string WasServerURL = "http://game-web.example/one/game";
    public string ReviewWasServerURL = "http://203.0.113.40/one/game";
    // 라이센스 로그인할때
    public bool autoLogin = true;
    // 사운드 Status
    public bool audioState = true;
    public string maintenance_Msg = string.Empty;

    public string dradevoSN = string.Empty;
    public bool ShopStatus = true;
    public bool MonthlyStatus = true;


    public string LOAD_LOCAL_PATH = string.Empty;
    public bool showIntroAnimation = true;
    bool IsEncrypt = true;

    [HideInInspector] public string key_LocalPath = "LOAD_LOCAL_PATH";

    public const int CONTENT_BATTLEPOWER_REWARD = 30;
    public const int CONTENT_SUBSCRIPTION = 31;
    long m_contentStateFlag = 0;

    public long contentStateFlag
    {
        set { this.m_contentStateFlag = value; }
    }

    void Awake()
    {
        NDebug.EnableError = false;
        NDebug.EnableNormal = false;
        NDebug.EnableWarning = false;

        Instance = this;
#if !ENABLE_TEST
        Object.DontDestroyOnLoad(gameObject);
#endif

        PROTOCOL.NetFB.IsEncrypt = this.IsEncrypt;
    }

    void Start()
    {
    }

    public void Init()
    {
        this.ResLoadTypeSettings();

        NrReceiveGame.Regist_RecvHadlers();
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        fastJSON.JSON.Parameters.EnableAnonymousTypes = true;       
    }

    void LateUpdate()
    {
        if (!NrTSingleton<User>.Instance.IsTerritoryLoadingComplete)
            return;

        NrTSingleton<NrUpdateProcessor>.Instance.MainUpdate();
        NrTSingleton<KeepAliveSender>.Instance.Update();
        NrTSingleton<CAutoRelogin>.Instance.Update();
    }
    
    public void SetStartupOptionFromLocal()
    {
        if (string.IsNullOrEmpty(LOAD_LOCAL_PATH))
            LOAD_LOCAL_PATH = PlayerPrefs.GetString(key_LocalPath, Application.persistentDataPath);
    }

    void ResLoadTypeSettings()
    {
        // NiNjA ResLoad를 할 필요가 없어짐
    }

    void SetAndroidPermissionCallback()
    {
    }


    public bool IsContentStateOn(int contentStateID)
    {
        if (contentStateID < 0 || contentStateID > 63)
            return false;

        long stateflag = 1L << (contentStateID);
        return ((m_contentStateFlag & stateflag) != 0);
    }

    public string GetGameServerIP()
    {
        return gameServerIP;
    }
    public int GetGameServerPort()
    {
        return gameServerPort;
    }

    public string GetAuthServerIP()
    {
        if (ServerType == eServerType.TESTSERVER_172)
            return "203.0.113.172";
        else if (ServerType == eServerType.QA_TESTSERVER_189)
            return "203.0.113.189";
        else if (ServerType == eServerType.BT_TESTSERVER_AWS)
            return "203.0.113.171";
        else
            return authServerIP;
    }

    public int GetAuthServerPort()
    {
        if (ServerType == eServerType.TESTSERVER_172)
            return 34000;
        else if (ServerType == eServerType.QA_TESTSERVER_189)
            return 34000;
        else if (ServerType == eServerType.BT_TESTSERVER_AWS)
            return 34000;
        else
            return authServerPort;
    }

    public string GetWasServerIP()
    {
        if (ServerType == eServerType.TESTSERVER_172)
            return "203.0.113.172";
        else if (ServerType == eServerType.QA_TESTSERVER_189)
            return "203.0.113.189";
        else if (ServerType == eServerType.BT_TESTSERVER_AWS)
            return "203.0.113.171";
        else
            return string.Empty;
    }
}
