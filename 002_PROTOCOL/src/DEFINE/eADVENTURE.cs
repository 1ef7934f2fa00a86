// Written from its callers: only the members they read.
public enum eADVENTURE
{
    ShipUpgradeDlg = 0,
}
