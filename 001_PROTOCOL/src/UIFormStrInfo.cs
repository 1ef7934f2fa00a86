/// <summary>
/// Prefab names that screens open common forms by.
/// </summary>
public static class UIFormStrInfo
{
	public const string MESSAGE_BOX_DLG = MessageBoxDlg.s_strDlgFileName;
	public const string POPUP_ALARM_DLG = PopUpAlarmDlg.NAME;
}
