/*
 * Shows a details dialog for the subscription with buttons that open the privacy policy and the
 * terms of use in an external browser. Open calls UpdateData, which fills the detail text and both
 * button labels from localized strings. Both button URLs are also read from localized text, so
 * changing a link means changing the text table entry, not the code.
 */
using ValtaNix;
using UnityEngine;
using Datas;
using ScrollGrid;

public class MonthlyBillingQuestionDlg : UIForm
{
    public static bool IsOpen = false;

    /// <summary>
    /// Keys registered by BindControl and used by BindEvent and SetText to reach this form's
    /// controls.
    /// </summary>
    public enum Components
    {
        Button_Close,
        Label_Detail,
        Label_Policy,
        Label_Terms,
        Button_Policy,
        Button_Terms
    }

    public MonthlyBillingQuestionDlg()
    {

    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        //컨트롤 등록.
        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_Close, new EventDelegate.Callback(this.OnClick_Exit));
        this.BindEvent<UIButton>(Components.Button_Policy, new EventDelegate.Callback(this.OnClick_Button_Policy));
        this.BindEvent<UIButton>(Components.Button_Terms, new EventDelegate.Callback(this.OnClick_Button_Terms));
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        // When the previous form is still open, the tween is skipped, as in MonthlyBillingDlg.
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        base.Open();
        UpdateData();
    }

    public override void Close()
    {
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        base.Close();

    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public void UpdateData()
    {
        // With no StandingordersInfo rows, or a null first record, the labels keep whatever text
        // they had.
        if (StandingordersInfo.Length == 0)
            return;

        StandingordersInfoData standingordersInfoData = Datas.StandingordersInfo.Get(0);
        if (standingordersInfoData == null)
            return;

        // price stays empty, so the detail text's {0} placeholder is filled with nothing.
        string price = string.Empty;
        SetText(Components.Label_Detail, string.Format(NTextManager.Instance.GetText("UI_SUBSCRIPTION_PURCHASE_DESC_AOS"), price));
        SetText(Components.Label_Policy, NTextManager.Instance.GetText("UI_SUBSCRIPTION_PERSONAL_DATE_BUTTON"));
        SetText(Components.Label_Terms, NTextManager.Instance.GetText("UI_SUBSCRIPTION_ACCESS_TERMS_BUTTON"));
    }

    private void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<MonthlyBillingQuestionDlg>("MonthlyBillingQuestionDlg");
    }

    private void OnClick_Button_Policy()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // The URL is the localized value of the key, so it can differ per language.
        Application.OpenURL(NTextManager.Instance.GetText("UI_COMMON_PERSONAL_DATE_LINK"));
    }

    private void OnClick_Button_Terms()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // The terms URL is likewise taken from the text table at click time.
        Application.OpenURL(NTextManager.Instance.GetText("UI_COMMON_TERMS_OF_USE_LINK"));
    }
}
