/// <summary>
/// Holds the package shop item for one grid row, set at construction.
/// </summary>
public class GridItem_CpackageInfo : InfinityGridItemInfo
{
	public PackageShopItem PackageItem;
	
	public GridItem_CpackageInfo(PackageShopItem packageItem)
	{
		PackageItem = packageItem;
	}
}
