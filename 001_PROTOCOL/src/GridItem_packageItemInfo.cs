/// <summary>
/// Row data of GridItem_Package_Item: one package of the package shop. isFree marks a free
/// reward row instead of a package for sale.
/// </summary>
public class GridItem_packageItemInfo : InfinityGridItemInfo
{
    public PackageShopItem PackageItem;
    public bool isFree = false;

    public GridItem_packageItemInfo(PackageShopItem item)
    {
        PackageItem = item;
    }
}
