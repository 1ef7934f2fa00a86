/// <summary>
/// Adds a Squadron to the row data; SetData sets the index, squadron and type, nothing else.
/// </summary>
public class GridItem_TerritoryUnitInfo_Squadron : GridItem_TerritoryUnitInfo
{
    public Squadron m_Squadron = new Squadron();

    public void SetData(int idx, Squadron squadron, GridItem_TerritoryUnitInfo.GridItem_Type Type)
    {
        m_ItemIndex = idx;
        m_Squadron = squadron;
        m_Type = Type;
    }
}
