/// <summary>
/// Data for one corps-status grid row: the window index (stored in the inherited ExtWndIndex), a
/// title, one of four setting categories, and an optional unique id that defaults to 0.
/// </summary>
public class GridItem_CorpsStatusInfo : InfinityGridItemInfo
{
	public enum GridSettingItemType
	{
		TerritoryUnit,	// 부대
		ForgeNCannon,
		Aircraft,
		CarrierUnit,
	}

	public string ItemTitle;
	public GridSettingItemType ItemType;
	public long ItemUID;
	public GridItem_CorpsStatusInfo( int pExtWndsIndex, string pTitle, GridSettingItemType pItemType, long uid = 0L)
	{
		ExtWndIndex = pExtWndsIndex;
		ItemTitle = pTitle;
		ItemType = pItemType;
        ItemUID = uid;
	}
}
