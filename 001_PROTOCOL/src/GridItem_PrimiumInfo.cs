/*
 * Wraps a monthly bonus entry for the premium grid. PurchaseIndex copies the entry's Kind; a null
 * entry leaves null and 0.
 */
using UnityEngine;
using DEFINE;
using Datas;
using Welmeza;
using ValtaNix;


public class GridItem_PrimiumInfo : InfinityGridItemInfo
{
	public MonthlybonusInfoData MonthRewardInfo = null;
	public int PurchaseIndex = 0;
	
	public GridItem_PrimiumInfo(MonthlybonusInfoData _monthRewardInfo)
	{
		if (_monthRewardInfo != null)
		{
			MonthRewardInfo = _monthRewardInfo;
			
			PurchaseIndex = MonthRewardInfo.Kind;
		}
	}
}
