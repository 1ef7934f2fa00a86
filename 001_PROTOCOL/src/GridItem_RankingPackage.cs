using System.Collections.Generic;

public class GridItem_RankingPackageInfo : InfinityGridItemInfo
	{
		public List<PROTOCOL.COMMON.ITEM_INFO> rewardItems = new List<PROTOCOL.COMMON.ITEM_INFO>();

		public int currentRanking;

		public int nextRanking;

		public int maxRanking;

		public GridItem_RankingPackageInfo(int _cur, int _next, int _max, List<PROTOCOL.COMMON.ITEM_INFO> list)
		{
			currentRanking = _cur;
			nextRanking = _next;
			maxRanking = _max;
			rewardItems = list;
		}
	}

	public class GridItem_RankingPackage : InfinityGridItem
	{
		public enum Components
		{
			Label_Title_00
		}

		private GridItem_RankingPackageInfo _info;

		public override void BindControls()
		{
			base.BindControls();
			BindControl<GridItem_RankingPackage.Components>();
		}

		protected override void BindEvents()
		{
			base.BindEvents();
		}

		public override void SetGridData(params object[] obj)
		{
			base.SetGridData(obj);
			_info = (obj[1] as GridItem_RankingPackageInfo);
			if (_info != null)
			{
				// Check order matters. A gap of one names a single rank. nextRanking 0 marks the
				// last tier, which runs up to maxRanking. Otherwise the tier ends one before the
				// next, e.g. current 4 and next 11 gives ranks 4 to 10.
				if (_info.nextRanking - _info.currentRanking == 1)
				{
					SetText(GridItem_RankingPackage.Components.Label_Title_00, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_RANK"), _info.currentRanking));
				}
				else if (_info.nextRanking == 0)
				{
					SetText(GridItem_RankingPackage.Components.Label_Title_00, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_RANKS"), _info.currentRanking, _info.maxRanking));
				}
				else
				{
					SetText(GridItem_RankingPackage.Components.Label_Title_00, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_RANKS"), _info.currentRanking, _info.nextRanking - 1));
				}
				SetExtensionWindow(true, 0);
			}
		}

		protected override void UpdateExtWindowItem()
		{
			base.UpdateExtWindowItem();
			List<object> list = new List<object>();
			List<PROTOCOL.COMMON.ITEM_INFO> rewardItems = _info.rewardItems;
			List<PROTOCOL.COMMON.ITEM_INFO> list2 = new List<PROTOCOL.COMMON.ITEM_INFO>();
			// Splits rewards into rows of at most six, e.g. 14 items give rows of 6, 6 and 2. A
			// full row is copied because list2 is cleared and reused; the final partial row can
			// take list2 itself. No rewards give zero rows.
			for (int i = 0; i < rewardItems.Count; i++)
			{
				list2.Add(rewardItems[i]);
				if (list2.Count >= 6)
				{
					List<PROTOCOL.COMMON.ITEM_INFO> list3 = new List<PROTOCOL.COMMON.ITEM_INFO>();
					list3.AddRange(list2);
					list.Add(new ExtWindowItem_GetItemRankingPopupInfo(list3));
					list2.Clear();
				}
			}
			if (list2.Count > 0)
			{
				list.Add(new ExtWindowItem_GetItemRankingPopupInfo(list2));
			}
			InitExtensionWindow<ExtWindowItem_GetItemRankingPopup>(list.Count);
			SetExtesionWindowItemInfo(list);
		}
	}
