// Written from its callers: only the members they read.
public enum ePopUpAlarm
{
    PopUpAlarmDlg = 0,
    Atlas_Common = 1,
    UnitSetting_Dlg = 2,
}
