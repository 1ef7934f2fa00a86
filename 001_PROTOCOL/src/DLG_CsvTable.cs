/// <summary>
/// The dialog table: each eDLG entry is the object name UIFormManager opens and finds the form by.
/// </summary>
public static class DLG_CsvTable
{
    public static class eDLG
    {
        public const string GuildCooperationDlg = "GuildCooperationDlg";
        public const string MainItemDlg = "MainItemDlg";
        public const string MasterLvDlg = "MasterLvDlg";
        public const string MessageBoxDlg = "MessageBoxDlg";
        public const string PopUpAlarmDlg = "PopUpAlarmDlg";
        public const string Popup_Guild_Supply = "Popup_Guild_Supply";
    }
}
