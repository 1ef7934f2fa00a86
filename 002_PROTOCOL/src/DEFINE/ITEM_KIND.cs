// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum ITEM_KIND
    {
        // ShipInfo's Type of a ship, as the hall of honour (ShipDecommissionDlg) lists them.
        SHIP = 2,
    }
}
