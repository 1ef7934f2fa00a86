/// <summary>
/// Row data of a sail colour list. The colour dialog only keeps the row that is centred.
/// </summary>
public class SailColorGridItemInfo : InfinityGridItemInfo
{
}

/// <summary>
/// One row of a sail colour list; it keeps the data it was given.
/// </summary>
public class GridItem_SailColor : InfinityGridItem
{
	SailColorGridItemInfo info;

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		info = obj[1] as SailColorGridItemInfo;
	}

	internal SailColorGridItemInfo GetInfo()
	{
		return info;
	}
}
