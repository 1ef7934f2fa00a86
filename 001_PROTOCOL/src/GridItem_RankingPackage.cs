/*
 * Shows one reward tier of a ranking. The title states which ranks the tier covers, and an
 * extension window lists the tier's reward items in rows. GridItem_RankingPackageInfo carries the
 * tier's rank, the next tier's rank, the last rank and the reward list.
 */
using System.Collections.Generic;

public class GridItem_RankingPackageInfo : InfinityGridItemInfo
	{
		public List<PROTOCOL.COMMON.ITEM_INFO> rewardItems = new List<PROTOCOL.COMMON.ITEM_INFO>();

		public int currentRanking;

		public int nextRanking;

		public int maxRanking;

		/// <summary>
		/// Stores the caller's list object rather than a copy, so later changes to that list appear
		/// in the rows.
		/// </summary>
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
				// Picks the title. A gap of exactly one between nextRanking and currentRanking
				// gives a single rank: 5 and 6 show rank 5 with UI_RANK. A nextRanking of 0 gives
				// a range from currentRanking to maxRanking. Otherwise the range ends one below
				// nextRanking: 4 and 11 cover ranks 4 to 10.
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
				// The extension window is opened only when info is present. Its rows are built in
				// UpdateExtWindowItem.
				SetExtensionWindow(true, 0);
			}
		}

		/// <summary>
		/// Reads _info without a null check, so it relies on SetGridData having stored it. The
		/// count passed to InitExtensionWindow always matches the list handed to
		/// SetExtesionWindowItemInfo.
		/// </summary>
		protected override void UpdateExtWindowItem()
		{
			base.UpdateExtWindowItem();
			List<object> rowInfos = new List<object>();
			List<PROTOCOL.COMMON.ITEM_INFO> rewardItems = _info.rewardItems;
			List<PROTOCOL.COMMON.ITEM_INFO> rowItems = new List<PROTOCOL.COMMON.ITEM_INFO>();
			// Splits rewards into rows of at most six, e.g. 14 items give rows of 6, 6 and 2. A
			// full row is copied because rowItems is cleared and reused; the final partial row can
			// take rowItems itself. No rewards give zero rows.
			for (int i = 0; i < rewardItems.Count; i++)
			{
				rowItems.Add(rewardItems[i]);
				if (rowItems.Count >= 6)
				{
					List<PROTOCOL.COMMON.ITEM_INFO> fullRowItems = new List<PROTOCOL.COMMON.ITEM_INFO>();
					fullRowItems.AddRange(rowItems);
					rowInfos.Add(new ExtWindowItem_GetItemRankingPopupInfo(fullRowItems));
					rowItems.Clear();
				}
			}
			if (rowItems.Count > 0)
			{
				rowInfos.Add(new ExtWindowItem_GetItemRankingPopupInfo(rowItems));
			}
			InitExtensionWindow<ExtWindowItem_GetItemRankingPopup>(rowInfos.Count);
			SetExtesionWindowItemInfo(rowInfos);
		}
	}
