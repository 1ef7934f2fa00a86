/// <summary>
/// Row data of GridItem_RewardItem: a reward of a challenge and how many.
/// </summary>
public class GridItem_ReawrdItemInfo : GridItem_PackageInfo
{
	public GridItem_ReawrdItemInfo(int itemKind, int itemCount) : base(itemKind, itemCount)
	{
	}
}

/// <summary>
/// A reward row of the challenge detail, shown as a package item row: icon, name and count.
/// </summary>
public class GridItem_RewardItem : GridItem_Package
{
}
