/// <summary>
/// Shows an account-link popup with one of three button groups, chosen by region. Open hides all
/// three groups. It then calls SetTextNBtns_ForChina when User.IsChina() is true, which shows the
/// single email button, and otherwise SetTextNBtns_ForAos, which shows Google, Facebook and email
/// buttons. Each of these methods fills the labels of its group and binds that group's buttons, so
/// the click handlers depend on which path ran. The exit button closes the popup, and the static
/// SyncAccountInfo asks an open OptionAccountDlg to reload its account info.
/// </summary>
public class PopupAccountDlg : UIForm
{
    /// <summary>
    /// Members are handed to BindControl and then used as keys for SetActive, SetText and
    /// BindEvent. The One_, Two_ and Three_ prefixes keep each group's container, buttons and
    /// labels together so a group can be switched on as a unit.
    /// </summary>
    public enum Components
    {
    	Button_Exit,
    	Button_Confirm,	
    	One_Button,
    	Button_One_Confirm,
    	Label_One_Confirm,
    	Two_Button,
    	Button_Two_Confirm_1,
    	Button_Two_Confirm_2,
    	Label_Two_Confirm_1,
    	Label_Two_Confirm2,
    	Three_Button,
    	Button_Three_Confirm_1,
    	Button_Three_Confirm_2,
    	Button_Three_Confirm_3,
    	Label_Three_Confirm_1,
    	Label_Three_Confirm_2,
    	Label_Three_Confirm_3,
    	END
    }

    public PopupAccountDlg()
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
		// Only Exit is bound here. The group buttons are bound in the SetTextNBtns methods because
		// their handlers depend on the region branch taken in Open.
		this.BindEvent<UIButton>(Components.Button_Exit, new EventDelegate.Callback(this.Click_Exit));
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();

        // Every group starts hidden so that only the group chosen below ends up visible.
        SetActive(Components.One_Button, false);
        SetActive(Components.Two_Button, false);
        SetActive(Components.Three_Button, false);

        if (User.IsChina())
        {
            SetTextNBtns_ForChina();
        }
        else
        {
            SetTextNBtns_ForAos();
        }
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    /// <summary>
    /// Three-button layout. Label and button number N share an action: 1 is Google, 2 is Facebook
    /// and 3 is email.
    /// </summary>
    private void SetTextNBtns_ForAos()
    {
        //#3
        SetActive(Components.One_Button, false);
        SetActive(Components.Two_Button, false);
        SetActive(Components.Three_Button, false);

        // The method hides all three groups again before showing its own, so it gives the same
        // result when called on its own and not only after Open.
        SetActive(Components.Three_Button, true);

        SetText(Components.Label_Three_Confirm_1, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_GOOGLE"));
        SetText(Components.Label_Three_Confirm_2, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_FACEBOOK"));
        SetText(Components.Label_Three_Confirm_3, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_EMAIL"));
        this.BindEvent<UIButton>(Components.Button_Three_Confirm_1, new EventDelegate.Callback(this.Click_GoogleLink));
        this.BindEvent<UIButton>(Components.Button_Three_Confirm_2, new EventDelegate.Callback(this.Click_LoginFacebook));
        this.BindEvent<UIButton>(Components.Button_Three_Confirm_3, new EventDelegate.Callback(this.Click_EmailLink));
    }

    /// <summary>
    /// Two-button layout. Slot 1 is Facebook and slot 2 is email. Like the other layouts, it hides
    /// every group before showing its own.
    /// </summary>
    private void SetTextNBtns_ForIos()
    {
        //#2
        SetActive(Components.One_Button, false);
        SetActive(Components.Two_Button, false);
        SetActive(Components.Three_Button, false);

        SetActive(Components.Two_Button, true);

        SetText(Components.Label_Two_Confirm_1, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_FACEBOOK"));
        SetText(Components.Label_Two_Confirm2, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_EMAIL"));
        this.BindEvent<UIButton>(Components.Button_Two_Confirm_1, new EventDelegate.Callback(this.Click_LoginFacebook));
        this.BindEvent<UIButton>(Components.Button_Two_Confirm_2, new EventDelegate.Callback(this.Click_EmailLink));
    }

    /// <summary>
    /// One-button layout with only the email action. Open uses it when User.IsChina() returns true.
    /// </summary>
    private void SetTextNBtns_ForChina()
    {
        //#1
        SetActive(Components.One_Button, false);
        SetActive(Components.Two_Button, false);
        SetActive(Components.Three_Button, false);

        SetActive(Components.One_Button, true);

        SetText(Components.Label_One_Confirm, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_EMAIL"));
        this.BindEvent<UIButton>(Components.Button_One_Confirm, new EventDelegate.Callback(this.Click_EmailLink));
    }

    private void Click_LoginFacebook()
    {
    }

    private void Click_Confirm()
    {
        // Plays the common click sound on the main UI camera's object with the FORCE play type.
        // The trailing numbers are passed through as given.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
            AudioManager.ePlayType.FORCE, 0, 0, 1);
    }

    private void Click_EmailLink()
    {
    }

    private void Click_GoogleLink()
    {
    }

    /// <summary>
    /// Plays the click sound and closes this popup, then looks up the OptionAccountDlg form by
    /// name.
    /// </summary>
    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
        OptionAccountDlg dlg = UIFormManager.Instance.FindUIForm<OptionAccountDlg>("OptionAccountDlg");
        if (null != dlg)
        {
        }
    }

    /// <summary>
    /// Static helper that can be called without an instance of this popup. If the OptionAccountDlg
    /// lookup yields nothing, it does nothing at all.
    /// </summary>
    public static void SyncAccountInfo()
    {
        OptionAccountDlg optionAccountDlg = UIFormManager.Instance.FindUIForm<OptionAccountDlg>("OptionAccountDlg");
        if (optionAccountDlg)
        {
            optionAccountDlg.SetAccountInfo();
        }
    }
}
