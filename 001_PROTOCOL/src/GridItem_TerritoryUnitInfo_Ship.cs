/// <summary>
/// Adds a Ship to the row data; SetData sets the index, ship and type.
/// </summary>
public class GridItem_TerritoryUnitInfo_Ship : GridItem_TerritoryUnitInfo
{
    public Ship m_Ship = new Ship();

    public void SetData(int idx, Ship ship, GridItem_TerritoryUnitInfo.GridItem_Type Type)
    {
        m_ItemIndex = idx;
        m_Ship = ship;
        m_Type = Type;
    }
}
