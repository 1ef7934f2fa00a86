/*
 * Holds the data for one goods entry: reward item pairs, a day, a shop kind, and isReward and
 * IsClickMore flags.
 */
using UnityEngine;
using PROTOCOL.GAME;
using ValtaNix;

public class GridItem_GoodsInfo : InfinityGridItemInfo
{
    public int Day;
    public bool isReward;
    public int ShopKind;
    public Datas.IntPairList RewardItems = new Datas.IntPairList();
    public bool IsClickMore = true;

	/// <summary>
	/// Replaces the default empty IntPairList with the list passed in. IsClickMore defaults to true
	/// and isReward to false.
	/// </summary>
	public GridItem_GoodsInfo(Datas.IntPairList _RewardItems, int _day, int _shopKind, bool _IsClickMore = true, bool _isReward = false)
	{
		RewardItems = _RewardItems;
		Day = _day;
		ShopKind = _shopKind;
		isReward = _isReward;
        IsClickMore = _IsClickMore;
	}
}
