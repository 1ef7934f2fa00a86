// Written from its callers: only the members they read.
public enum eUIFormType
{
    ShipAllRepairDlg = 0,
}
