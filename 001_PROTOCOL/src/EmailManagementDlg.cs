/*
 * Runs a multi-panel email account dialog. Six panels share one form: EmailLogin,
 * TemporayPassword, MailChangeDlg, RecievePassword, SignUp and SignUpComplete. ShowDialog leaves
 * exactly one of them active and pushes it onto _dlgHistory. Every close button, and Close()
 * itself, goes through Click_Close, which steps back one panel until a single entry is left and
 * only then really closes the form. Open resets the history, flags, input fields and sign-up frame
 * alpha, so OpenUIType and SetEmailEnrollMode must run after Open for their state to survive.
 * Regex helpers check the email and password formats.
 */
using ValtaNix;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EmailManagementDlg : UIForm
{
    /// <summary>
    /// Back-stack of shown panels, with the visible one on top. ShowDialog pushes when addHistory
    /// is true, Click_Close pops, and Open clears it.
    /// </summary>
    private Stack<Components> _dlgHistory = new Stack<Components>();
    /// <summary>
    /// Keys used by BindControl, GetControl and SetActive. The CompValueType(typeof(UIInput))
    /// attribute marks the entries that are bound with UIInput as their value type.
    /// </summary>
    public enum Components
    {
        // Dialog
        EmailLogin,
        [CompValueType(typeof(UIInput))] TemporayPassword,
        MailChangeDlg,
        [CompValueType(typeof(UIInput))] RecievePassword,
        SignUp,
        SignUpComplete,
        Button_CloseEmailLogin,
        [CompValueType(typeof(UIInput))] Input_EmailLoginLoginID,
        [CompValueType(typeof(UIInput))] Input_EmailLoginLoginPW,
        Button_EmailLoginConfirm,
        Button_EmailLoginLostPW,
        Button_EmailLoginSignUp,
        Button_X2,
        Input_EmailID2,
        Button_Confirm2,
        Button_Customer,
        Button_X3,
        Label_SaveEmail,
        Button_ReSendEmail,
        Button_Complete,
        Button_X4,
        [CompValueType(typeof(UIInput))] Input_SignEmail,
        [CompValueType(typeof(UIInput))] Input_SignPW,
        [CompValueType(typeof(UIInput))] Input_CheckSignPW,
        Button_SignComplete,
        Button_Confirm3,
        Button_X5,
        Button_Change,
        Label_NowEmail,
        Label_EmailCheck2,
        MailAgain,
        Button_Again,
        Button_Change2,
        Password_Change2,
        Button_Save,
        [CompValueType(typeof(UIInput))] Input_ChangePW,
        [CompValueType(typeof(UIInput))] Input_ChangeNewPW,
        [CompValueType(typeof(UIInput))] Input_ChangeNewPWCheck,
        Password_Change,
        [CompValueType(typeof(UIInput))] Input_ChangeEmail,
        ResizeObject,
        Sprite_Frame,
        Sprite_Frame_SignUp,
        Sprite_Frame_SignUpComplete,
    }

    /// <summary>
    /// Cached in BindUIControls so InitData can clear the login fields directly on every Open.
    /// </summary>
    private UIInput _loginID;
    private UIInput _loginPW;

    /// <summary>
    /// Open resets this to false; only SetEmailEnrollMode sets it to true.
    /// </summary>
    private bool _emailEnroll = false;
    /// <summary>
    /// Open resets this; ImmediateClose reads it to decide whether to hide LoginDlg's button.
    /// </summary>
    private bool _signComplete = false;

    /// <summary>
    /// Remembers the panel last requested through OpenUIType.
    /// </summary>
    private Components _openUIType;
    /// <summary>
    /// InitMailChageDlgInfo resets this to false each time MailChangeDlg is shown.
    /// </summary>
    private bool _emailChangeMode = false;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        // These must be cached before Open runs, because InitData dereferences them without a null
        // check.
        _loginID = this.GetControl<UIInput>(Components.Input_EmailLoginLoginID);
        _loginPW = this.GetControl<UIInput>(Components.Input_EmailLoginLoginPW);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_CloseEmailLogin, this.Click_Close);
        this.BindEvent<UIButton>(Components.Button_X2, this.Click_Close);
        this.BindEvent<UIButton>(Components.Button_X3, this.Click_Close);
        this.BindEvent<UIButton>(Components.Button_X4, this.Click_Close);
        this.BindEvent<UIButton>(Components.Button_X5, this.Click_Close);

        this.BindEvent<UIButton>(Components.Button_Confirm2, this.Click_Confirm2);
        this.BindEvent<UIButton>(Components.Button_Customer, this.Click_Customer);
        this.BindEvent<UIButton>(Components.Button_Confirm3, this.Click_Close);
        this.BindEvent<UIButton>(Components.Button_ReSendEmail, this.Click_ReSendEmail);
        this.BindEvent<UIButton>(Components.Button_Complete, this.Click_Close);
        this.BindEvent<UIButton>(Components.Button_EmailLoginConfirm, this.Click_EmailLoginConfirm);
        this.BindEvent<UIButton>(Components.Button_EmailLoginLostPW, this.Click_EmailLoginLostPW);
        this.BindEvent<UIButton>(Components.Button_EmailLoginSignUp, this.Click_EmailLoginSignUp);
        this.BindEvent<UIButton>(Components.Button_SignComplete, this.Click_SignComplete);

        this.BindEvent<UIButton>(Components.Button_Change2, this.Click_ButtonChange2);
        this.BindEvent<UIButton>(Components.Button_Again, this.Click_Button_Again);
        this.BindEvent<UIButton>(Components.Button_Change, this.Click_ButtonChange);
        this.BindEvent<UIButton>(Components.Button_Save, this.Click_Button_Save);
    }

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// 외부에서 UI Open 할때 열고싶은 UI 가 뭔지 지정
    /// </summary>
    /// <param name="openUIType"></param>
    public void OpenUIType(Components openUIType)
    {
        // Example: OpenUIType(EmailLogin) after Open shows the login panel and leaves the history
        // as [EmailLogin], so the next close fully closes the form.
        _openUIType = openUIType;
        ShowDialog(_openUIType, true);
    }

    public void SetEmailEnrollMode()
    {
        // Raises both sign-up frames to full opacity from the 0.78 that Open sets. Open undoes
        // this, so call it after Open.
        GetControl<UISprite>(Components.Sprite_Frame_SignUp).alpha = 1.0f;
        GetControl<UISprite>(Components.Sprite_Frame_SignUpComplete).alpha = 1.0f;
        _emailEnroll = true;
    }

    public override void Open()
    {
        // Clears the history, so a panel shown before Open is not on the stack. A later close then
        // finds Count 0 and closes the form outright.
        _dlgHistory.Clear();
        _emailEnroll = false;
        _signComplete = false;

        GetControl<UISprite>(Components.Sprite_Frame_SignUp).alpha = 0.78f;
        GetControl<UISprite>(Components.Sprite_Frame_SignUpComplete).alpha = 0.78f;

        // Uses the fields cached in BindUIControls, so binding must already have happened.
        InitData();

        base.Open();
    }

    public override void Close()
    {
        // Close is redirected to the back-navigation path. Calling Close on a nested panel returns
        // to the previous panel instead of hiding the form.
        Click_Close();
    }

    private void ImmediateClose()
    {
        // Hides the form first. The StartStage check below only adjusts LoginDlg afterwards.
        base.Close();

        if (GameMain.Instance.mainStage.Equals("StartStage"))
        {
            LoginDlg loginDlg = UIFormManager.Instance.GetUIForm<LoginDlg>("LoginDlg", "UI Root");

            if (_signComplete)
            {
                loginDlg.VisibleButton(false);
            }
        }
    }

    /// <summary>
    /// Example: the history is [EmailLogin, SignUp], so a close pops SignUp and shows EmailLogin.
    /// With [EmailLogin] or an empty stack, the form closes.
    /// </summary>
    private void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (_dlgHistory.Count > 1)
        {
            _dlgHistory.Pop();
            // Passes false because the previous panel is already on the stack; pushing it again
            // would duplicate it.
            ShowDialog(_dlgHistory.Peek(), false);
        }
        else
        {
            ImmediateClose();
        }
    }

    private void Click_ReSendEmail()
    {
    }

    private void Click_EmailLoginLostPW()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ShowDialog(Components.TemporayPassword);
    }

    private void Click_EmailLoginSignUp()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ShowDialog(Components.SignUp);
    }

    private void Click_SignComplete()
    {
    }

    private void Click_EmailLoginConfirm()
    {
    }

    /// <summary>
    /// Turns off all six panels before turning on the requested one, so no two panels overlap. Any
    /// component can be passed, but only these six are hidden first.
    /// </summary>
    private void ShowDialog(Components dlg, bool addHistory = true)
    {
        SetActive(Components.EmailLogin, false);
        SetActive(Components.TemporayPassword, false);
        SetActive(Components.MailChangeDlg, false);
        SetActive(Components.RecievePassword, false);
        SetActive(Components.SignUp, false);
        SetActive(Components.SignUpComplete, false);
        SetActive(dlg, true);

        // The mail-change panel is reset to its view state every time it appears, including when
        // it is reached by going back.
        if (dlg == Components.MailChangeDlg)
        {
            InitMailChageDlgInfo();
        }

        if (addHistory)
        {
            _dlgHistory.Push(dlg);
        }
    }

    private void RefreshUserEmail()
    {
    }

    /// <summary>
    /// Returns the panel to view mode. The current-email label and the Password_Change section are
    /// shown, and the email input and Password_Change2 section are hidden.
    /// </summary>
    private void InitMailChageDlgInfo()
    {
        _emailChangeMode = false;
        RefreshUserEmail();

        SetActive(Components.Label_NowEmail, true);
        SetActive(Components.Input_ChangeEmail, false);
        SetActive(Components.Password_Change, true); ;
        SetActive(Components.Password_Change2, false); ;
    }

    /// <summary>
    /// Empties every text input in all panels so no data from a previous session shows on reopen.
    /// </summary>
    private void InitData()
    {
        GetControl<UIInput>(Components.Input_EmailID2).value = string.Empty;
        GetControl<UIInput>(Components.Input_SignEmail).value = string.Empty;
        GetControl<UIInput>(Components.Input_SignPW).value = string.Empty;
        GetControl<UIInput>(Components.Input_CheckSignPW).value = string.Empty;
        GetControl<UIInput>(Components.Input_ChangePW).value = string.Empty;
        GetControl<UIInput>(Components.Input_ChangeNewPW).value = string.Empty;
        GetControl<UIInput>(Components.Input_ChangeNewPWCheck).value = string.Empty;
        _loginID.value = string.Empty;
        _loginPW.value = string.Empty;
    }

    private void Click_Confirm2()
    {
    }

    private void Click_Customer()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        SocialManager.Instance.ShowCustomerService();
    }

    private void Click_ButtonChange()
    {
    }

    private void Click_ButtonChange2()
    {
    }

    private void Click_Button_Again()
    {
    }

    private void Click_Button_Save()
    {
    }

    public static bool IsValidateEmailAddress(string strIn)
    {
        return System.Text.RegularExpressions.Regex.IsMatch(strIn, "^[_a-zA-Z0-9-.]+@[.a-zA-Z0-9-]+.[a-zA-Z]+$");
    }

    /// <summary>
    /// Example: "abcd1234" passes (8 characters, a letter and a digit), "abcdefgh" fails (no digit
    /// or listed symbol), and "ab1" fails on length.
    /// </summary>
    private bool IsValidatePassword(string strIn)
    {
        // 문자+숫자 또는 문자 특수문자 형식 만족 및 8~14자리수
        return System.Text.RegularExpressions.Regex.IsMatch(strIn, "^(?=.*[a-zA-Z]+)(?=.*[!@#$%^*+=-]|.*[0-9]+).{8,14}$");
    }
}
