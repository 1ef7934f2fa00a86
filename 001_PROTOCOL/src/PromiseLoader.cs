using System;
using System.Collections;
using RSG;
using UnityEngine;
using ValtaNix;

/// <summary>
/// The login and loading sequence, as a chain of promises: the web login (which names the game
/// server), the text tables and game scene, the game server login, then the field preload. Each
/// step reports its share of the login screen's bar. A failed step stops the chain, tells the
/// player and leaves the login screen waiting for a touch to try again.
/// </summary>
public class PromiseLoader : MonoBehaviour
{
    public static PromiseLoader Instance = null;

    public delegate void ProcessUpdate(Progressor.SubType type, float ratio);

    /// <summary>
    /// The bar of the whole sequence: each step fills its own share of it.
    /// </summary>
    public class Progressor
    {
        public enum SubType
        {
            Login,
            Ndt,
            Scene,
            Server,
            Preload,
            max,
        }

        static readonly float[] shares = { 0.1f, 0.1f, 0.5f, 0.1f, 0.2f };
        readonly float[] ratios = new float[(int)SubType.max];

        public void Reset()
        {
            Array.Clear(ratios, 0, ratios.Length);
        }

        public float Ratio(SubType type)
        {
            return ratios[(int)type];
        }

        /// <summary>
        /// Sets how far one step is, from 0 to 1, and returns how far the whole sequence is.
        /// </summary>
        public float Set(SubType type, float ratio)
        {
            ratios[(int)type] = Mathf.Clamp01(ratio);
            float total = 0f;
            for (int i = 0; i < ratios.Length; ++i)
                total += shares[i] * ratios[i];
            return total;
        }
    }

    const float CONNECT_TIMEOUT = 10f;

    readonly Progressor progressor = new Progressor();
    bool isRunning = false;

    void Awake()
    {
        Instance = this;
    }

    public bool IsRunning
    {
        get { return isRunning; }
    }

    /// <summary>
    /// The whole login, once the player's account is signed in.
    /// </summary>
    public void StartLogoutAfterLogin(Action onComplete)
    {
        if (isRunning)
            return;
        isRunning = true;
        progressor.Reset();
        GameLoadProcessor.Instance.SetProcessUpdate(OnProgress);

        Promise.Sequence(
            () => Step(WasLogin),
            () => GameLoadProcessor.Instance.LoadGameData(),
            () => Step(GameServerLogin),
            () => Step(Preload)
        ).Done(() => Complete(onComplete), OnFail);
    }

    /// <summary>
    /// The login again after the player picked another server.
    /// </summary>
    public void StartServerChangeLogin()
    {
        StartLogoutAfterLogin(GameMain.OnLoginComplete);
    }

    /// <summary>
    /// Only the game server login, for a reconnection.
    /// </summary>
    public void StartRelogin(Action onComplete)
    {
        if (isRunning)
            return;
        isRunning = true;
        Step(GameServerLogin).Done(() => Complete(onComplete), OnFail);
    }

    IPromise Step(Func<Action, Action<Exception>, IEnumerator> step)
    {
        return new Promise((resolve, reject) => { StartCoroutine(step(resolve, reject)); });
    }

    void Complete(Action onComplete)
    {
        isRunning = false;
        if (onComplete != null)
            onComplete();
    }

    void OnProgress(Progressor.SubType type, float ratio)
    {
        float total = progressor.Set(type, ratio);
        LoginDlg.SetDownloading(total, type.ToString());
    }

    IEnumerator WasLogin(Action resolve, Action<Exception> reject)
    {
        OnProgress(Progressor.SubType.Login, 0f);
        var result = Assets.Scripts.Network.WAS.ErrorCode.GeneralError;
        string message = string.Empty;
        yield return NrTSingleton<LoginStageWorker>.Instance.SendWasLogin((code, msg) => { result = code; message = msg; });

        if (result != Assets.Scripts.Network.WAS.ErrorCode.Success)
        {
            reject(new Exception(message));
            yield break;
        }
        OnProgress(Progressor.SubType.Login, 1f);
        resolve();
    }

    IEnumerator GameServerLogin(Action resolve, Action<Exception> reject)
    {
        OnProgress(Progressor.SubType.Server, 0f);
        LoginProcessor.Instance.LoginResult = null;

        if (!NrTSingleton<LoginStageWorker>.Instance.ConnectServer())
        {
            reject(new Exception(NTextManager.GetLText("ERROR_SOCKET_ERROR")));
            yield break;
        }

        float until = Time.realtimeSinceStartup + CONNECT_TIMEOUT;
        while (!PROTOCOL.BaseNet_Game.GetInstance().isConnected)
        {
            if (Time.realtimeSinceStartup > until)
            {
                reject(new Exception(NTextManager.GetLText("ERROR_RECEIVE_TIMEOUT")));
                yield break;
            }
            yield return null;
        }
        OnProgress(Progressor.SubType.Server, 0.5f);

        NrTSingleton<LoginStageWorker>.Instance.SendLogin();
        while (LoginProcessor.Instance.LoginResult == null)
            yield return null;

        int loginResult = LoginProcessor.Instance.LoginResult.Value;
        if (loginResult != 0)
        {
            reject(new Exception(string.Format("{0} ({1})", NTextManager.GetLText("ERROR_RETURN_FAIL"), loginResult)));
            yield break;
        }
        OnProgress(Progressor.SubType.Server, 1f);
        resolve();
    }

    IEnumerator Preload(Action resolve, Action<Exception> reject)
    {
        if (!GameLoadProcessor.Instance.IsPreloadComplete)
        {
            GameLoadProcessor.Instance.Preload();
            while (progressor.Ratio(Progressor.SubType.Preload) < 1f)
                yield return null;
        }
        OnProgress(Progressor.SubType.Preload, 1f);
        resolve();
    }

    void OnFail(Exception ex)
    {
        isRunning = false;
        NDebug.LogError("Login failed: {0}", ex.Message);

        ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder();
        builder.SetText(NTextManager.GetLText("ERROR_SYSTEM_COMMON"), ex.Message).SetOneBtton();
        ImportantMessageBoxDlg.Show(builder.Build());

        LoginDlg dlg = UIFormManager.Instance.GetUIForm<LoginDlg>();
        if (dlg != null)
        {
            dlg.ActiveLoginSlider(false);
            dlg.ActiveTouchWaiting(true);
        }
    }
}
