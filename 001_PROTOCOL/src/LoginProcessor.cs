using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The login's state on the main object: starts the login when the login screen asks for it,
/// keeps the game server's answer for PromiseLoader, and shows on the main thread the popups that
/// network threads queue.
/// </summary>
public class LoginProcessor : MonoBehaviour
{
    public static LoginProcessor Instance = null;

    /// <summary>
    /// Set by the login screen; the next frame starts the login.
    /// </summary>
    public bool IsLoginStart = false;

    /// <summary>
    /// True from the end of the login to the logout.
    /// </summary>
    public bool InGame = false;

    /// <summary>
    /// True once the login snapshot has set up every object.
    /// </summary>
    public bool IsAllObjSetting = false;

    /// <summary>
    /// The game server's answer to the login: null while none came, 0 for success.
    /// </summary>
    public int? LoginResult = null;

    readonly Queue<Action> subThreadPopups = new Queue<Action>();

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        lock (subThreadPopups)
        {
            while (subThreadPopups.Count > 0)
                subThreadPopups.Dequeue()();
        }

        if (IsLoginStart)
        {
            IsLoginStart = false;
            StartLogin();
        }
    }

    /// <summary>
    /// With a signed-in account the login runs at once; without one the login screen waits for
    /// a touch, which signs in first.
    /// </summary>
    void StartLogin()
    {
        LoginDlg dlg = UIFormManager.Instance.GetUIForm<LoginDlg>();
        if (Dradevo.Auth.HasAccessToken())
        {
            if (dlg != null)
                dlg.ActiveLoginSlider(true);
            PromiseLoader.Instance.StartLogoutAfterLogin(GameMain.OnLoginComplete);
        }
        else if (dlg != null)
        {
            dlg.ActiveTouchWaiting(true);
        }
    }

    public void GameLoginComplete(int result)
    {
        LoginResult = result;
    }

    public void AddSubThreadErrorPopup(Action popup)
    {
        lock (subThreadPopups)
            subThreadPopups.Enqueue(popup);
    }

    public void ReloginGameServer(Action onComplete)
    {
        PromiseLoader.Instance.StartRelogin(onComplete);
    }

    public void OnLogout()
    {
        InGame = false;
        IsAllObjSetting = false;
        IsLoginStart = false;
        LoginResult = null;
    }
}
