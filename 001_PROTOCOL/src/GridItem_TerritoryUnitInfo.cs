/// <summary>
/// Row data for a territory unit grid: item index, slot and max-level flags, unlock level, state
/// type.
/// </summary>
public class GridItem_TerritoryUnitInfo : InfinityGridItemInfo
{
    public enum GridItem_Type
    {
        eTypeLock,
        eTypeEmpty,
        eTypeOpen,
        eTypeMax
    }

    public int m_ItemIndex;

    public bool m_usingSlot;

    public bool m_bMaxLevel;

    public int m_UnlockLev;

    public GridItem_Type m_Type;
}
