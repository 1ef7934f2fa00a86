using System;

/// <summary>
/// Signs the player in to the platform account before the game login: with the account the
/// device remembers, through the platform's login screen, or by switching to another account.
/// Callbacks get whether it worked and the platform's message ("UIClose" when the player closed
/// the login screen without signing in).
/// </summary>
public static class DradevoLogin
{
    public const string UI_CLOSE = "UIClose";

    static bool _isDradevoUIclosed = true;

    /// <summary>
    /// False while the platform's login screen is open.
    /// </summary>
    public static bool IsDradevoUIclosed
    {
        get { return _isDradevoUIclosed; }
    }

    /// <summary>
    /// Signs in with the device's account, then opens the login screen, whose first opening
    /// starts the game login.
    /// </summary>
    public static void GoBaseLogin(Action<bool, string> onDone)
    {
        Dradevo.Auth.LoginByUI(Dradevo.Auth.LoginUIType.AUTO_LOGIN, result =>
        {
            if (result.Success)
                UIFormManager.Instance.OpenUIForm<LoginDlg>("LoginDlg", "UI Root", true);
            onDone(result.Success, result.ErrorMessage);
        });
    }

    /// <summary>
    /// Opens the platform's login screen; a sign-in there goes on as GoBaseLogin does.
    /// </summary>
    public static void GoLoginUI(Action<bool, string> onDone)
    {
        _isDradevoUIclosed = false;
        Dradevo.Auth.LoginByUI(Dradevo.Auth.LoginUIType.LOGIN_UI, result =>
        {
            _isDradevoUIclosed = true;
            if (!result.Success)
            {
                onDone(false, UI_CLOSE);
                return;
            }
            UIFormManager.Instance.OpenUIForm<LoginDlg>("LoginDlg", "UI Root", true);
            onDone(true, result.ErrorMessage);
        });
    }

    /// <summary>
    /// Signs in again from the login screen: with the same account, or after choosing another.
    /// The caller starts the game login.
    /// </summary>
    public static void GoReloginDradevo(bool sameAccount, Action<bool, string> onDone)
    {
        Dradevo.Auth.LoginUIType uiType = sameAccount ? Dradevo.Auth.LoginUIType.AUTO_LOGIN : Dradevo.Auth.LoginUIType.SWITCH_ACCOUNT_UI;
        _isDradevoUIclosed = sameAccount;
        Dradevo.Auth.LoginByUI(uiType, result =>
        {
            _isDradevoUIclosed = true;
            onDone(result.Success, result.Success ? result.ErrorMessage : (sameAccount ? result.ErrorMessage : UI_CLOSE));
        });
    }
}
