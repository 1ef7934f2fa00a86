// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum ENUM_UI_FORM
    {
        PopUpAlarmDlg = 0,
        MessageBoxDlg = 1,
    }
}
