/*
 * Holds one battle report together with the InvasionReportDlg it belongs to, as data for a grid
 * row.
 */
using UnityEngine;

	public class GridItem_InvasionReportInfo : InfinityGridItemInfo
	{
		public BattleReportInfo battleReportInfo;
		public InvasionReportDlg reportdlg = null;

        public GridItem_InvasionReportInfo(BattleReportInfo battleInfo, InvasionReportDlg dlg)
		{
            battleReportInfo = battleInfo;
            reportdlg = dlg;
		}
	}
