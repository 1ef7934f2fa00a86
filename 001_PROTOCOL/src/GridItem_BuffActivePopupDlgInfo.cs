
/// <summary>
/// Row data for a buff popup list, used either as a title row or as a buff entry. The two-argument
/// constructor sets only isTitle and titleKey.
/// </summary>
public class GridItem_BuffActivePopupDlgInfo : InfinityGridItemInfo
{
	public bool isTitle;

	public string titleKey;

	public string buffNameKey;
	public int buffLevel;

	public long startTime;
	public long completeTime;

	public int limitLevel;
	public Datas.BuffInfoData buffData;

	public GridItem_BuffActivePopupDlgInfo()
	{
	}

	public GridItem_BuffActivePopupDlgInfo(bool isTitle, string titleKey)
	{
		this.isTitle = isTitle;
		this.titleKey = titleKey;
	}
}
