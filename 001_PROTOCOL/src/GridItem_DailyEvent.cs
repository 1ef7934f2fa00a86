/*
 * Shows one daily-event method as a grid row with an extension window beneath it. The info object
 * either explains how points are earned or lists the rewards for each point grade, and
 * isPointExplain chooses between them. SetGridData and SetData both store the info, set the
 * subtitle, open extension window 0 or 1 to match the flag, and rebuild that window's items. In
 * reward mode, each grade adds a header row with its summed point value, followed by its reward
 * items split into rows of at most seven.
 */
using UnityEngine;
using System.Collections.Generic;

using EVENT;
using Datas;

using PROTOCOL;
using PROTOCOL.COMMON;

public class GridItem_DailyEventInfo : InfinityGridItemInfo {
	public string methodName;
	public List<int> pointKind = new List<int>();
	public bool isPointExplain;
	public string detailString;
	public DailyEventData dailyEventData;

	public GridItem_DailyEventInfo(string _methodName, List<int> _pointKind, bool _isPointExplain, string _detailString, DailyEventData _hellEventData = null) {
		methodName = _methodName;
		pointKind = _pointKind;
		isPointExplain = _isPointExplain;	//true : 점수 설명, false : 보상 설명
		detailString = _detailString;
		dailyEventData = _hellEventData;
	}
}

public class GridItem_DailyEvent : InfinityGridItem
{
	public enum Components
	{
		Label_Subtitle_Method,
	}

	public GridItem_DailyEventInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		// SetItemInfo does nothing until _info is set, so this call only has an effect when data
		// already exists.
		SetItemInfo();
	}

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_DailyEventInfo;
		SetItemInfo();

		// Window variant 0 is used for point explanations and variant 1 for reward lists.
		if(_info.isPointExplain) {
			SetExtensionWindow(true, 0);
		}
		else {
			SetExtensionWindow(true, 1);
		}
		UpdateExtWindowItem_HellEvent();
	}

	public void SetData(GridItem_DailyEventInfo data)
	{
		if(data == null)
			return;

		_info = data;
		SetItemInfo();

		if(_info.isPointExplain) {
			SetExtensionWindow(true, 0);
		}
		else {
			SetExtensionWindow(true, 1);
		}

		UpdateExtWindowItem_HellEvent();
	}

	void SetItemInfo()
	{
		if(_info == null)
			return;

		SetText(Components.Label_Subtitle_Method,  _info.methodName );
	}

	public void UpdateExtWindowItem_HellEvent()
	{
		base.UpdateExtWindowItem();
		
		if(_info.isPointExplain)
		{
			List<object> explainItems = new List<object>();
			// Only the method name from the first entry of the first point kind is shown, but the
			// whole pointKind list is passed on. With no kinds or no entries the window gets zero
			// items.
			if( _info.pointKind.Count > 0 )
			{
				List<DailyEventPointListInfo> pointListInfo = null;
				pointListInfo = DailyEventPointInfo.Find(_info.pointKind[0]);
				if( pointListInfo != null && pointListInfo.Count > 0 ) {
					string methodName = string.Empty;
					methodName = pointListInfo[0].MethodName;
					
					explainItems.Add(new ExtWindowItem_DailyEventExplainInfo( methodName , _info.pointKind, true ));
				}
			}

			this.InitExtensionWindow<ExtWindowItem_DailyEventExplain>(explainItems.Count);
			SetExtesionWindowItemInfo(explainItems);
		}
		else
		{
			List<object> rewardRows = new List<object>();
			
			// Without event data, the method returns before the window is initialised or filled.
			if(_info.dailyEventData == null)
				return;
			
			// Grades are walked from the last index to the first. reward[i] is paired with
			// pointGrade[i], and rewardKind[j] with rewardCount[j].
			for(int i = _info.dailyEventData.pointGrade.Count - 1; i >= 0; i--)
			{
				List<ITEM_INFO>  rewardItemInfoList= new List<ITEM_INFO>();
				for(int j = 0 ; j < _info.dailyEventData.reward[i].rewardKind.Count ; j++)
				{
					ITEM_INFO  rewardItemInfo= new ITEM_INFO();
					rewardItemInfo.ItemKind =_info.dailyEventData.reward[i].rewardKind[j];
					rewardItemInfo.ItemNum	=_info.dailyEventData.reward[i].rewardCount[j];
					rewardItemInfoList.Add(rewardItemInfo);
				}
				
				int currentPointGrade = _info.dailyEventData.pointGrade[i];
				int summonPoint = 0;
				
				for(int j = 0; j < rewardItemInfoList.Count; j++)
				{
					ItemInfoData itemData = ItemInfo.Find(rewardItemInfoList[j].ItemKind);
					if(itemData != null)
					{
						// The point sum adds Value6 times the count for each item that is known.
						// For example, 3 items with value 10 and 2 items with value 5 give 40.
						// Unknown kinds add nothing.
						summonPoint += itemData.Value6 * rewardItemInfoList[j].ItemNum;
					}
				}
				// Header row for the grade. It has a null item list.
				rewardRows.Add(new ExtWindowItem_DailyEventRewardItemListInfo(currentPointGrade, summonPoint, null));
				
				List<ITEM_INFO> tempItemInfoList = new List<ITEM_INFO>();
				for(int j = 0; j < rewardItemInfoList.Count; j++)
				{
					tempItemInfoList.Add(rewardItemInfoList[j]);
					// Full rows are copied out because tempItemInfoList is cleared and reused. For
					// example, 9 rewards produce rows of 7 and 2 after the header.
					if(tempItemInfoList.Count >= 7)
					{
						List<ITEM_INFO> insertItemInfoList = new List<ITEM_INFO>();
						insertItemInfoList.AddRange(tempItemInfoList);
						rewardRows.Add(new ExtWindowItem_DailyEventRewardItemListInfo(currentPointGrade, summonPoint, insertItemInfoList));
						tempItemInfoList.Clear();
					}
				}
				if(tempItemInfoList.Count > 0)
				{
					rewardRows.Add(new ExtWindowItem_DailyEventRewardItemListInfo(currentPointGrade, summonPoint, tempItemInfoList));
				}
			}

			this.InitExtensionWindow<ExtWindowItem_DailyEventRewardItemList>(rewardRows.Count);
			SetExtesionWindowItemInfo(rewardRows);
		}
	}

}
