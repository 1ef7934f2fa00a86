/// <summary>
/// Row data of GridItem_RewardList: a title row (isRewardTitle, rewardTitle, helpDesc), an item
/// reward (itemKind above 0, itemCount) or a resource reward (resourceType, resourceCount).
/// </summary>
public class GridItem_RewardListInfo : InfinityGridItemInfo
{
    public bool isRewardTitle = false;
    public string rewardTitle = string.Empty;
    public string helpDesc = string.Empty;

    public int itemKind = 0;
    public int itemCount = 0;

    public DEFINE.GameDefine.eRESOURCE_TYPE resourceType;
    public int resourceCount = 0;
}
