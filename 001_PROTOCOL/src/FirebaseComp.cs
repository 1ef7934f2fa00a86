/*
 * Keeps the latest awakened component as a static instance and handles the app moving to the
 * background and back. Once startup is complete and the player is in game, pausing sends option
 * data to the server, pauses audio, sets Time.timeScale to 0 and reports play end. Resuming
 * requests field data, restores time and audio and reports play start. It also forwards
 * profile-path strings to one registered callback and shows an app-update dialog.
 */
using System;
using ValtaNix;

using UnityEngine;

/// <summary>
/// 파이어베이스
/// </summary>
public class FirebaseComp : MonoBehaviour
{
    static FirebaseComp instance = null;
    static string registrationid = string.Empty;


    private System.Action<string> profileDelegate = null;
    public bool isPaused =false;


    public static bool SoonExitGame = false;
    public static FirebaseComp Instance
    {
        get { return instance; }
    }
    void Start()
    {

    } 

    void Awake()
    {
        FirebaseComp.instance = this;
    }

    public static string RegistrationID
    {
        get
        {
            return GWPlugin.GetPushToken();
        }
    }

    void InitializeFirebase()
    {

    }

    public void CallUpdateProfilepathChange(string strData)
    {
        // Nothing happens until SetProfilePathCallback registers a handler; registering again
        // replaces the earlier one.
        if (null != profileDelegate)
        {
            profileDelegate(strData);
        }
    }

    public void SetProfilePathCallback(System.Action<string> func)
    {
        this.profileDelegate = func;
    }

    /// <summary>
    /// 마켓에 임시 업데이트 나왔다 UI는 1만 사용하는듯
    /// </summary>
    public void GoDownloadMarket()
    {
        string LTextCenter = NTextManager.GetLText("UI_BUTTON_CLIENT_PATCH");
        var diaologLogBuilder = new ImportantMessageBoxDlg.Builder();
        diaologLogBuilder
                .SetText(NTextManager.GetLText("UI_COMMON_INFO"), NTextManager.GetLText("UI_INFO_APP_UPDATE"))
                .SetOneBtton()
                .SetButtonText(LTextCenter, LTextCenter)
                .SetButtonCB(
                    (r) => 
                    {
                        // The button shows a dialog from the same builder again, then opens the
                        // localized link text in the browser.
                        ImportantMessageBoxDlg.Show(diaologLogBuilder.Build());
                        GWPlugin.SetBrowserUrl(NTextManager.GetLText("UI_BUTTON_CLIENT_PATCH_GOOGLE_LINK"));
                    }
                );
        
        ImportantMessageBoxDlg.Show(diaologLogBuilder.Build());
    }

    void OnApplicationPause(bool pause)
    {
        if (Starter.IsStartComplete == false)
            return;

        // A repeated notification with the same state is ignored.
        if (this.isPaused == pause)
            return;

        // With no login processor at all, handling continues.
        if (LoginProcessor.Instance != null && !LoginProcessor.Instance.InGame) {
            return;
        }
        // Recorded only after every guard passes, so ignored events leave it unchanged.
        isPaused = pause;

        // 마켓 앱 나갔다가 들어오면 호출된다.

        if (pause)
        {
            // 설정값 자동 저장과 게임 내 BGM, 효과음 종료
            GameMain.Instance.SendOptionDataToServer();
            AudioListener.pause = true;
            Time.timeScale = 0; // 진행중인 게임을 멈추게 함;
            
            //탈주카운트넣기
            DradevoTracker.TrackerEventGamePlayEnd();
        }
        else
        {
            //탈주복구
            FieldMapManager.Get(GameLogic.Field.FieldType.MtUndefine).SendRequestFieldData();
            
            // 게임 진행 재개
            Time.timeScale = 1; 
            AudioListener.pause = false;

            //탈주카운트넣기
            DradevoTracker.TrackerEventGamePlayStart();
        }
    }
}
