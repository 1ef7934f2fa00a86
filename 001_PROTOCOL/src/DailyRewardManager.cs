using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Orders the rewards of a login bonus day for GetDailyItemDlg.
/// </summary>
public class DailyRewardManager : MonoSingleton<DailyRewardManager>
{
    /// <summary>
    /// Highest tier (the grade of the reward's item record) first; rewards without a record count
    /// as tier 0, and equal tiers keep their order.
    /// </summary>
    public void SortByTierDescending(List<DailyRewardItemInfo> items, out List<DailyRewardItemInfo> sorted)
    {
        sorted = items.OrderByDescending(item =>
        {
            Datas.ItemInfoData data = Datas.ItemInfo.Find(item._kind);
            return data != null ? data.Grade : 0;
        }).ToList();
    }
}
