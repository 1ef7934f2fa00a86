/*
 * Runs the login screen. It binds the controls, restores the last typed ID from PlayerPrefs, and
 * lets the player sign in either by typing credentials or by touching the waiting prompt. The
 * touch path calls DradevoLogin.GoReloginDradevo and, on success, passes GameMain.OnLoginComplete
 * to PromiseLoader.Instance.StartLogoutAfterLogin. Loading progress reaches the dialog through the
 * static SetDownloading and InitLoadingSlider, which find the open instance via UIFormManager.
 * UIUpdate then eases the slider toward the target each frame and rotates a tip every four
 * seconds. Open raises LoginProcessor.Instance.IsLoginStart on the first open and after each
 * SetServerChangeSetting.
 */
using ValtaNix;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class LoginDlg : UIForm
{
    /// <summary>
    /// Names the child controls that BindControl&lt;Components&gt;() binds and that GetControl,
    /// SetActive and SetText look up; the trailing comments give each control's expected type.
    /// </summary>
    public enum Components
    {
        Main,                      // UISprite
        Button,                    // UIButton
        Button_InServer,           // UIButton
        Button_AuthSignUp,         // UIButton
        SignUpPanel,               // UIButton
        Button_Join,               // UIButton
        Label_SignUpInputID,       // UILabel
        Label_SignUpInputPW,       // UILabel
        Label_SignUpConfirmPW,     // UILabel
        LoginPanel,                // UISprite
        Button_Login,              // UIButton
        Label_LoginInputID,        // UILabel
        Label_LoginInputPW,        // UILabel
        Input_ID,                  // UIInput
        Input_PW,                  // UIInput
        Slider_Loading,            // UISlider
        Label_Ver,                 // UILabel
        Button_OutServer,          // UIButton
        Label_Step,                // UILabel
        Label_Per,                 // UILabel
        Button_Facebook,           // UIButton
        Button_Google,            // UIButton
        Button_Guest,              // UIButton
        Button_Email,              // UIButton
        Sprite2,                   // UIButton
        Label_InServer,            // UILabel
        Label_TouchWaiting,        // UILabel
        Sprite_Window,             // UISprite
        Label_Zho,
		Button_Another,
		Sprite_TouchWaiting,
		Label_Another,
	}
	//! 컨트롤 바인드.
	public override void BindUIControls()
	{
        base.BindUIControls();
        BindControl<Components>();

        _lblPer = GetControl<UILabel>(Components.Label_Per);

        labelHealthyGameChina = GetControl<UILabel>(Components.Label_Zho);
        // Cleared here so that UIUpdate sees an empty text and fills it from NTextManager;
        // UIUpdate repeats that lookup on every frame while the text stays empty.
        labelHealthyGameChina.text = string.Empty;
    }

	//! 이벤트 바인드.
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_AuthSignUp, OnClickButton_SignUpPopup);
		BindEvent<UIButton>(Components.Button_Login, OnClickButton_Login);
		BindEvent<UIButton>(Components.Button_Join, OnClickButton_SignUp);
		BindEvent<UIButton>(Components.Button_OutServer, OnClickButton_OutServer);

		BindEvent<UIButton>(Components.Button_Guest, OnClickButton_Guest);
		// This sprite gets a raw click listener that passes the clicked GameObject, unlike the
		// BindEvent buttons, which is why OnClickTouchWaiting takes a GameObject parameter.
		UIEventListener.Get(GetGameObject(Components.Sprite_TouchWaiting)).onClick = OnClickTouchWaiting;
        BindEvent<UIButton>(Components.Button_Another, OnAnotherButtonClick);
	}

	/// <summary>
	/// Switches to a different account by calling GoReloginDradevo with false. On success the
	/// loading slider appears and the post-login chain starts; on failure the touch prompt and this
	/// button come back so the player can try again.
	/// </summary>
	private void OnAnotherButtonClick()
	{
		InitSlider();
        ActiveTouchWaiting(false);
        DradevoLogin.GoReloginDradevo(false, (success, errmsg) => {
            if (success)
            {
                ActiveLoginSlider(true);
                PromiseLoader.Instance.StartLogoutAfterLogin(GameMain.OnLoginComplete);
            }
            else
            {
                ActiveTouchWaiting(true);
            }
        });
    }
    GameObject objestBI;
    /// <summary>
    /// Destroys any previous logo and then loads GameLogo_{language}.prefab with the language code
    /// upper-cased. When that load returns null it falls back to GameLogo_Eng.prefab, and it
    /// parents the instance under the child named Main. For example, a language of "en" tries
    /// GameLogo_EN.prefab first.
    /// </summary>
    public void ChangeBI()
    {
        if (objestBI != null)
        {
            objestBI.transform.SetParent(null, false);
            Object.DestroyImmediate(objestBI);
            objestBI = null;
        }

        string strName = "Assets/Bundles/UI/Prefabs/GameLogo_Eng.prefab";
		string path = string.Format("Assets/Bundles/UI/Prefabs/GameLogo_{0}.prefab", NrTSingleton<Language>.Instance.GetLanguage().ToUpper()); 

		GameObject logoPrefab = null;
		logoPrefab = Assets.Bundles.Load<GameObject>(path);
		if (logoPrefab == null)
		{
            path = strName;
            logoPrefab = Assets.Bundles.Load<GameObject>(path);
        }

		if (logoPrefab != null)
		{
            objestBI = Object.Instantiate(logoPrefab) as GameObject;
            // Named after the path that actually loaded, so the fallback gives the name
            // GameLogo_Eng.prefab.
            objestBI.name = System.IO.Path.GetFileName(path);
            if (!objestBI.activeSelf)
                objestBI.SetActive(true);
        }

        if (objestBI != null)
        {
            Transform root =TransformExtensionMethods.FindChildRecursive(transform, "Main");
            objestBI.transform.SetParent(root, false);
        }
    }
    /// <summary>
    /// Static, so it lasts across dialog instances: only the first Open in the process raises
    /// IsLoginStart without a server change.
    /// </summary>
    private static bool isFirstStart = true;
	public override void Init()
	{
        IsStatic = true;
        base.Init();

        if (GetControl<UIInput>(Components.Input_ID) != null)
            GetControl<UIInput>(Components.Input_ID).defaultText = "LOGIN";
        if (GetControl<UIInput>(Components.Input_PW) != null)
            GetControl<UIInput>(Components.Input_PW).defaultText = "PASSWORD";

        if (GetControl<UIInput>(Components.Input_ID) != null)
            GetControl<UIInput>(Components.Input_ID).value = PlayerPrefs.GetString("LastLoginID", string.Empty);
        if (GetControl<UIInput>(Components.Input_PW) != null)
            GetControl<UIInput>(Components.Input_PW).value = string.Empty;
        PlayerPrefs.DeleteKey("LastLoginPW");

        SetText(Components.Label_Ver, string.Format("Ver {0}", DEFINE.GameDefine.VERSION));
        SetActive(Components.Button_Another, false);
        SetText(Components.Label_Step, NTextManager.GetLText(PublicUIMethod.GetRandomFirstTipTextKey()));
        SetText(Components.Label_Another, NTextManager.GetLText("UI_SIGNINADIFFERENTACCOUNT"));
        // Starts with the touch prompt, the Another button and the loading slider hidden, and with
        // the slider reset.
        ActiveTouchWaiting(false);
        ActiveLoginSlider(false);
        InitSlider();
    }

	public override void SetControl()
	{
		base.SetControl();
    }
    public void SetVersion()
    {
        SetText(Components.Label_Ver, string.Format("Ver {0}", DEFINE.GameDefine.VERSION));
    }

	public override void Open()
	{
		base.Open();

		UIFormManager.Instance.CloseUIForm<IntroLoginDlg>("LoginDlg");

        // IsLoginStart is raised after a server change or on the very first open; later ordinary
        // opens leave it unchanged. The server-change flag is consumed here, so each
        // SetServerChangeSetting call triggers a single start.
        if (isServerChanged)
        {
            LoginProcessor.Instance.IsLoginStart = true;
            isServerChanged = false;
        }
        else
        {
            if (isFirstStart)
            {
                LoginProcessor.Instance.IsLoginStart = true;
                isFirstStart = false;
            }
        }

        SetText(Components.Label_Step, NTextManager.GetLText(PublicUIMethod.GetRandomFirstTipTextKey()));
		// Records when this tip appeared so that UIUpdate waits four seconds before replacing it.
		lastTipSetTime = Time.realtimeSinceStartup;
    }

    public override void Close()
    {
        base.Close();
    }

	/// <summary>
	/// Polls the game connection every 0.3 s and sends the login once it reports connected; there
	/// is no timeout, so it waits for as long as the connection stays down.
	/// </summary>
	IEnumerator LoginCoroutine()
	{
		while (false == PROTOCOL.BaseNet_Game.GetInstance().isConnected)
			yield return YieldInstructionCache.WaitForSeconds(0.3f);

		NrTSingleton<LoginStageWorker>.Instance.SendLogin();
	}

	/// <summary>
	/// Shows either the login panel (active) or the loading slider, never both. Main stays visible
	/// and the sign-up panel and Button are hidden.
	/// </summary>
	public void ActiveLoginControls(bool active)
	{
		SetActive(Components.Main, true);
        SetActive(Components.Button, false);
        SetActive(Components.SignUpPanel, false);
        SetActive(Components.LoginPanel, active);
        SetActive(Components.Slider_Loading, !active);
    }

    void ActiveDradevoLogin(bool enable)
    {
    }

    bool isServerChanged = false;

	public void SetServerChangeSetting()
	{
		isServerChanged = true;
    }

	public void VisibleButton(bool visible)
	{
		SetActive(Components.Button, visible);
		SetActive(Components.Slider_Loading, !visible);
	}
    /// <summary>
    /// Set by SetReloginLoginDlg and cleared on the next touch of the waiting prompt. It makes that
    /// touch call GoReloginDradevo with false instead of true.
    /// </summary>
    bool isReloginLoginDlg = false;
    public void ActiveTouchWaiting(bool active)
    {
        SetActive(Components.Label_TouchWaiting, active);
		SetActive(Components.Button_Another, active);
    }
	public void SetReloginLoginDlg()
	{
		SetActive(Components.Label_TouchWaiting, true);
		SetActive(Components.Button_Another, false);
		isReloginLoginDlg = true;
	}

    /// <summary>
    /// The slider value drops to zero in both cases. When shown, the slider also has its target,
    /// duration and percent label cleared through InitSlider on the open instance.
    /// </summary>
    public void ActiveLoginSlider(bool active)
    {
        SetActive(Components.Slider_Loading, active);
        GetControl<UISlider>(Components.Slider_Loading).value = 0;
        if (active)
        {
            InitLoadingSlider();
        }
    }

    bool _isFirstMenu;
    UILabel labelHealthyGameChina;

    public bool IsFirstMenu()
    {
        return _isFirstMenu;
    }

    public void BackToFirstMenu()
    {
    }

    public static bool IsValidEmail(string strIn)
    {
        // Return true if strIn is in valid e-mail format.
        return Regex.IsMatch(strIn,
            @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
    }

    /// <summary>
    /// Requires five or more characters, each a lowercase letter, a digit, @, a dot or an
    /// underscore; "user1" passes, while "User1" and "abc" fail.
    /// </summary>
    bool IsValidText(string strIn)
    {
        return Regex.IsMatch(strIn, @"^[a-z0-9@._]{5,}$");
    }

    void OnClickButton_Guest()
    {
    }

    void OnClickButton_LoginPopup()
    {
        _isFirstMenu = false;

        GetTransform(Components.SignUpPanel).gameObject.SetActive(false);
        GetTransform(Components.LoginPanel).gameObject.SetActive(true);
    }

    void OnClickButton_SignUpPopup()
    {
        _isFirstMenu = false;

        GetTransform(Components.SignUpPanel).gameObject.SetActive(true);
        GetTransform(Components.LoginPanel).gameObject.SetActive(false);
    }

    /// <summary>
    /// Hands the typed ID and password to LoginStageWorker, saves only the ID for next time, swaps
    /// the login panel for the slider and raises IsLoginStart. The values are not validated here.
    /// </summary>
    void OnClickButton_Login()
    {
        _isFirstMenu = false;

        var id = GetControl<UIInput>(Components.Input_ID).value;
        var pw = GetControl<UIInput>(Components.Input_PW).value;

        NrTSingleton<LoginStageWorker>.Instance.SetUserLoginID(id);
        NrTSingleton<LoginStageWorker>.Instance.SetUserLoginPW(pw);

        PlayerPrefs.SetString("LastLoginID", id);
        PlayerPrefs.DeleteKey("LastLoginPW");
        ActiveLoginControls(false);
        LoginProcessor.Instance.IsLoginStart = true;
    }

    void OnClickButton_SignUp()
    {
    }

    void OnClickButton_OutServer()
    {
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        _isFirstMenu = false;

        GetGameObject(Components.LoginPanel).SetActive(true);
    }

    /// <summary>
    /// Shows a one-button error box and returns false when the device reports no network reach.
    /// </summary>
    bool CheckNetworkStatus()
    {
        if (!GWPlugin.IsNetworkReachable())
        {
            ImportantMessageBoxDlg.Builder al = new ImportantMessageBoxDlg.Builder();
            al.SetText(NTextManager.Instance.GetText("UI_ACCESS_ERROR_TITLE"), NTextManager.Instance.GetText("UI_ACCESS_ERROR_NETWORK_WIFI")).SetOneBtton();
            ImportantMessageBoxDlg.Show(al.Build());
            return false;
        }

        return true;
    }
    private float lastTipSetTime = 0;

    public override void UIUpdate()
    {
        base.UIUpdate();
        // Pinned to the origin on every frame, so any move of this dialog's own transform is
        // undone.
        transform.localPosition = Vector3.zero;

        if (labelHealthyGameChina.text == string.Empty)
        {
            labelHealthyGameChina.text = NTextManager.Instance.GetText("UI_HEALTHY_GAME_MESSAGE_ZHO_ONLY");
        }

        // Animates only after SetLoading has set a positive duration and a target of at most 1;
        // InitSlider sets the duration to zero, which stops it.
        if (fTotalTime > 0 && fTargetPercent <= 1)
        {
            var control = this.GetControl<UISlider>(Components.Slider_Loading);

            // The factor is elapsed time divided by duration and is clamped to 1 by Mathf.Lerp.
            // Because each frame lerps from the current value, the slider closes the gap faster
            // than linearly; with 1 s of a 2 s duration gone, it covers half the remaining gap on
            // that frame.
            control.value = Mathf.Lerp(control.value, fTargetPercent, fTotalTime <= 0 ? 0 : (Time.time - fStartTime) / fTotalTime);

            int iPercent = (int)(control.value * 100);
            // Keeps the highest percent seen, so the label never counts down; nothing in this
            // class lowers it.
            iPer = iPer < iPercent ? iPercent : iPer;
            if (null != _lblPer)
            {
                _lblPer.text = string.Format("{0}%", iPer);
                _lblPer.Invalidate(false);
            }
        }

        // Rotates to a new random tip every four seconds of unscaled real time.
        if (lastTipSetTime + 4f < Time.realtimeSinceStartup)
        {
            SetText(Components.Label_Step, NTextManager.GetLText(PublicUIMethod.GetRandomFirstTipTextKey()));
            lastTipSetTime = Time.realtimeSinceStartup;
        }
    }

	UILabel _lblPer;
	int iPer = 0;

    public void SetLoading(float fPercent, string message, bool bForce = false)
    {
        // The duration grows with the step and shrinks near the end. From 0.2 to 0.5 it is
        // 0.3*300*0.6 = 54 s; from 0.5 to 0.9 it is 0.4*300*0.2 = 24 s. A target at or below the
        // current one gives a duration of zero or less, which stops the animation in UIUpdate.
        fTotalTime = (fPercent - fTargetPercent) * 300.0f * Mathf.Clamp01(1.0f - fPercent + 0.1f);

        fTargetPercent = fPercent;
        LoadingText = message;
        fStartTime = Time.time;
        // Runs one update straight away so that the slider starts moving in this same frame.
        UIUpdate();
    }

    public void InitSlider()
    {
        fTotalTime = 0; fTargetPercent = 0;
        fStartTime = Time.time;
        GetControl<UISlider>(Components.Slider_Loading).value = 0;
        SetText(Components.Label_Per, string.Empty);
    }

    private float fTargetPercent = 0;
    private string LoadingText;
    private float fStartTime;
    private float fTotalTime;

    /// <summary>
    /// Lets loaders report progress without holding a dialog reference; does nothing when
    /// UIFormManager has no LoginDlg.
    /// </summary>
    public static void SetDownloading(float fPercent, string message, bool bForce = false)
    {
        LoginDlg dlg = UIFormManager.Instance.GetUIForm<LoginDlg>();
        if (dlg != null)
        {
            dlg.SetLoading(fPercent, message, bForce);
        }
    }
    public static void InitLoadingSlider()
    {
        LoginDlg dlg = UIFormManager.Instance.GetUIForm<LoginDlg>();
        if (dlg != null)
        {
            dlg.InitSlider();
        }
    }
    /// <summary>
    /// Normally retries GoReloginDradevo with true; after SetReloginLoginDlg it clears that flag
    /// and passes false instead. Both paths start the post-login chain on success and restore the
    /// prompt and the Another button on failure.
    /// </summary>
    void OnClickTouchWaiting(GameObject go)
    {
        ActiveTouchWaiting(false);
        InitSlider();
        if (!isReloginLoginDlg)
        {
            DradevoLogin.GoReloginDradevo(true, (s, r) => {
                if (s)
                {
                    ActiveLoginSlider(true);
                    PromiseLoader.Instance.StartLogoutAfterLogin(GameMain.OnLoginComplete);
                }
                else
                {
                    ActiveTouchWaiting(true);
                }

            });
        }
        else
        {
            isReloginLoginDlg = false;
            DradevoLogin.GoReloginDradevo(false, (success, errmsg) => {
                if (success)
                {
                    ActiveLoginSlider(true);
                    PromiseLoader.Instance.StartLogoutAfterLogin(GameMain.OnLoginComplete);
                }
                else
                {
                    ActiveTouchWaiting(true);
                }
            });
        }
    }
}
