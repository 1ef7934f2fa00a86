using System.Collections.Generic;
using PROTOCOL.COMMON;

/// <summary>
/// A reward tier of the daily or weekly event ranking (EventRankDlg, GridItem_DailyRankingRewardInfo):
/// the ranks it covers as its title, and its reward items under it, six to a row, in the extension
/// window as the ranking packages show theirs.
/// </summary>
public class GridItem_DailyEventRankingReward : InfinityGridItem
{
	private const int ITEMS_PER_ROW = 6;

	public enum Components
	{
		Label_Title_00,
	}

	private GridItem_DailyRankingRewardInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_DailyRankingRewardInfo;
		if (_info == null)
			return;

		SetText(Components.Label_Title_00, EventRankDlg.GetText_Rank(_info.currentRanking, _info.nextRanking));
		SetExtensionWindow(true, 0);
	}

	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();

		List<object> rows = new List<object>();
		for (int i = 0; i < _info.rewardItems.Count; i += ITEMS_PER_ROW)
			rows.Add(new ExtWindowItem_GetItemRankingPopupInfo(_info.rewardItems.GetRange(i, System.Math.Min(ITEMS_PER_ROW, _info.rewardItems.Count - i))));

		InitExtensionWindow<ExtWindowItem_GetItemRankingPopup>(rows.Count);
		SetExtesionWindowItemInfo(rows);
	}
}
