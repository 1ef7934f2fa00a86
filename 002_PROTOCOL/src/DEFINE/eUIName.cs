// Written from its callers: only the members they read.
public enum eUIName
{
    MessageBoxDlg = 0,
    StoreGoldDlg = 1,
}
