/*
 * Runs the login and loading screen. Init shows the build version and texts. Open hides the
 * progress bar and touch prompt and shows a random tip. UIUpdate swaps the tip every 4 seconds
 * and, once CopyStart is set, mirrors VersionChecker.CopyRate onto the bar. Download progress is
 * counted per file after SetAllDownloadCount sets the total. The touch prompt and the
 * other-account button are shown and hidden together through ActiveTouchUI. Tapping either one
 * hides them and starts a Dradevo login, and they come back if that login fails or its UI is
 * closed. Static helpers reach the form named LoginDlg under UI Root.
 */
using System.Text;
using UnityEngine;

public class IntroLoginDlg : UIForm
{
	public enum Components
	{
		Main = 0,
		Button,
		Button_InServer,
		Button_AuthSignUp,
		SignUpPanel,
		Button_Join,
		Label_SignUpInputID,
		Label_SignUpInputPW,
		Label_SignUpConfirmPW,
		LoginPanel,
		Button_Login,
		Label_LoginInputID,
		Label_LoginInputPW,
		Input_ID,
		Input_PW,
		Slider_Loading,
		Label_Ver,
		Button_OutServer,
		Label_Step,
		Label_Per,
		Button_Facebook,
		Button_Google,
		Button_Guest,
		Button_Email,
		Sprite2,
		Label_InServer,
		Label_TouchWaiting,
		Sprite_Window,
		Label_Zho,
        Button_Another,
        Sprite_TouchWaiting,
        Label_Another,
    }

    public enum ProgressType
	{
		ResourceDownload,
		ResourceCopy,
    }

    /// <summary>
    /// Total expected downloads and the number finished so far; DownloadProgress divides the second
    /// by the first.
    /// </summary>
    int DownloadCount;
    int currentDownload;
	bool copyStart = false;
	
	public bool CopyStart{
		set{
			copyStart = value;
		}
	}

	/// <summary>
	/// fTargetPercent holds the last percent passed to SetDownloading and is the starting point for
	/// the next step's time estimate.
	/// </summary>
	float fTargetPercent = 0f;
	string LoadingText;
	float fStartTime;
	float fTotalTime;
	float lastTipSetTime;

    public IntroLoginDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

          this.BindEvent<UIButton>(Components.Button_Another, delegate()
            {
                OnClickAnotherLogin();
            });

        UIEventListener.Get(GetGameObject(Components.Sprite_TouchWaiting)).onClick = delegate (GameObject go)
        {
            OnClickTouchWaiting(go);
        };

    }

    /// <summary>
    /// The login UI opens only when IsDradevoUIclosed is true. The touch UI comes back only when the
    /// callback reports "UIClose", or when DradevoUIClosed is called.
    /// </summary>
    void OnClickAnotherLogin()
    {
        
        ActiveTouchUI(false);
        ActiveTouchUI(false);

        if (DradevoLogin.IsDradevoUIclosed)
        {
            // The callback restores the touch UI only when the message is exactly "UIClose";
            // success or any other error leaves it hidden.
            DradevoLogin.GoLoginUI((bool success, string errmsg) =>
            {
                if (errmsg == "UIClose")
                {
                    ActiveTouchUI(true);
                }

            });
        }


    }



    public override void Init()
    {
        IsStatic = true;

        var cof = NBuildSettings.Instance.GetApplier<BS_ProjectCOF>();
        int version = cof.Version;
        SetText(Components.Label_Ver, version.ToString());
        SetText(Components.Label_Step, ValtaNix.NTextManager.GetLText("ERROR_COPY_RESOURCE"));

		SetText(Components.Label_TouchWaiting,ValtaNix.NTextManager.GetLText("UI_TAP_TO_STRAT"));

        SetText(Components.Label_Another, ValtaNix.NTextManager.GetLText("UI_SIGNINADIFFERENTACCOUNT"));
        
      			base.Init();


    }

    public override void SetControl()
    {
        base.SetControl();


    }

    public override void Open()
    {
        base.Open();

        
        SetActive(Components.Slider_Loading, false);
        SetActive(Components.Label_Per, false);
        SetActive(Components.Label_Ver, true);

		SetActive(Components.Label_TouchWaiting, false);
        SetActive(Components.Button_Another, false);

		SetText(Components.Label_Step, ValtaNix.NTextManager.GetLText(PublicUIMethod.GetRandomFirstTipTextKey()));
		// Starts the 4-second tip timer checked in UIUpdate. Real time is used, so the timer keeps
		// running when Time.timeScale is 0.
		lastTipSetTime = Time.realtimeSinceStartup;
    }

    public void SetAllDownloadCount(int cnt)
    {
        DownloadCount = cnt;
        currentDownload = 0;
    }

    void ActiveTouchUI(bool enable)
    {
        SetActive(Components.Label_TouchWaiting, enable);

        SetActive(Components.Button_Another, enable);
    }

    public void DownloadProgress()
    {

        // The counter advances before the zero check, so calls made before SetAllDownloadCount
        // still count, but nothing is drawn while the total is 0. Example: 3 of 8 gives 0.375,
        // shown as 37% because the int cast truncates.
        currentDownload++;

        if (DownloadCount == 0)
            return;

        float v = currentDownload / (float)DownloadCount;

       

        GetControl<UISlider>(Components.Slider_Loading).value = v;

        StringBuilder sb = new StringBuilder();

        sb.AppendFormat("{0}%", (int)(v * 100f));
        SetText(Components.Label_Per,sb.ToString());



        
    }

    void CopyProgress()
    {

        // CopyRate is treated as a 0 to 1 fraction, the same scale as the slider and the percent
        // label.
        float v = VersionChecker.CopyRate;

        GetControl<UISlider>(Components.Slider_Loading).value = v;

        StringBuilder sb = new StringBuilder();

        sb.AppendFormat("{0}%", (int)(v * 100f));
        SetText(Components.Label_Per, sb.ToString());

    }

	void downcomp()
	{
		// Only the label is forced to 100%; the slider keeps its last value.
		SetText(Components.Label_Per, "100%");	
	}

    public void SetDownloading(float fPercent, string text)
    {

        // Example: moving from 0.2 to 0.5 gives 0.3 × 300 × Clamp01(0.6) = 54. The clamp factor
        // shrinks near the end and reaches 0 at a percent of 1.1 or more.
        fTotalTime = (fPercent - fTargetPercent) * 300f * Mathf.Clamp01((1f - fPercent + 0.1f));
        fTargetPercent = fPercent;
        LoadingText = text;
        fStartTime = Time.time;

        // The slider jumps straight to the new target with no easing.
        GetControl<UISlider>(Components.Slider_Loading).value = fTargetPercent;

    }

    public void InitSlider(ProgressType ptype)
    {
		SetActive(Components.Slider_Loading, true);
		SetActive(Components.Label_Per, true);

        string str = ValtaNix.NTextManager.Instance.GetText("LOGIN_MESSAGE_DOWNLOAD_PATCH");  //download_patchFile

        GetControl<UISlider>(Components.Slider_Loading).value = 0;
        SetText(Components.Label_Per, "0%");


        // Both progress kinds set the step label to a random first tip.
        switch (ptype)
        {
            case ProgressType.ResourceCopy:
                SetText(Components.Label_Step, ValtaNix.NTextManager.GetLText(PublicUIMethod.GetRandomFirstTipTextKey()));
                break;
            case ProgressType.ResourceDownload:
                SetText(Components.Label_Step, ValtaNix.NTextManager.GetLText(PublicUIMethod.GetRandomFirstTipTextKey()));
                break;
            default:
                break;
        }
    }

    void OnClickTouchWaiting(GameObject go)
    {
        ActiveTouchUI(false);

        // A successful login leaves the prompt hidden; only a failure brings it back.
        DradevoLogin.GoBaseLogin((bool s, string r) =>
        {
            if (!s)
                ActiveTouchUI(true);

        });
    }

    public static void ShowDlg(bool enable)
    {
        // Unlike the other helpers, this one uses GetUIForm rather than OpenUIForm, and it does
        // nothing when that returns null.
        var dlg = UIFormManager.Instance.GetUIForm<IntroLoginDlg>("LoginDlg", "UI Root");
        if (null != dlg)
        {
            if (enable)
                dlg.Show();
            else
                dlg.Hide();
        }
    
    }

    public static void OpenDlg()
    {
        var dlg = UIFormManager.Instance.OpenUIForm<IntroLoginDlg>("LoginDlg", "UI Root", true);

        if (null != dlg)
        {
        }

    
    }

	public static void DownloadComplete()
	{
		var dlg = UIFormManager.Instance.OpenUIForm<IntroLoginDlg>("LoginDlg", "UI Root", true);

		if (null != dlg)
		{
			dlg.downcomp();
		}
	}


    public static void DradevoUIClosed()
    {

        // The touch prompt and the other-account button are restored on the form returned by
        // OpenUIForm for LoginDlg.
        var dlg = UIFormManager.Instance.OpenUIForm<IntroLoginDlg>("LoginDlg", "UI Root", true);

        if (null != dlg)
        {
            dlg.ActiveTouchUI(true);
        }

    }

    public override void UIUpdate()
    {
        if (copyStart)
        {
            CopyProgress();
        }
        // Example: a tip set at 10.0 s is replaced on the first update after 14.0 s.
        if (lastTipSetTime + 4 < Time.realtimeSinceStartup)
        {
            SetText(Components.Label_Step, ValtaNix.NTextManager.GetLText(PublicUIMethod.GetRandomFirstTipTextKey()));
            lastTipSetTime = Time.realtimeSinceStartup;
        }
    }
}
