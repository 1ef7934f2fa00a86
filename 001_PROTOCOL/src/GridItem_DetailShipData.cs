/*
 * Pairs a ship with a selected flag. Tier and ShipUID read straight from the ship, so it must not
 * be null.
 */
using Datas;

public class GridItem_DetailShipData : GridItemData
{
    public Ship Ship;
    public bool Selected;

    public GridItem_DetailShipData(Ship ship, bool selected)
    {
        this.Ship = ship;
        this.Selected = selected;
    }

    public int Tier
    {
        get
        {
            return Ship.GetTier();
        }
    }

    public long ShipUID
    {
        get
        {
            return Ship.ShipUID;
        }
    }
}
