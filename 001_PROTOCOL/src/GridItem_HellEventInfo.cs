/*
 * Shows one hell-event grid row and fills its extension window from a GridItem_HellEventInfo.
 * SetGridData (which reads the info from obj[1]) and SetData (which takes it directly) run the
 * same steps: store the info, write the method label, pick extension window mode 0 or 1 from
 * isPointExplain, then rebuild the window contents. Mode 0 lists a condition description for each
 * point kind. Mode 1 lists reward rows for three grade tiers.
 */
using System.Collections.Generic;
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;

public class GridItem_HellEventInfo : InfinityGridItemInfo
{
    public string methodName;
    public bool isPointExplain;
    public string detailString;
    public List<int> pointKind = new List<int>();
    public EVENT.HellEventData hellEventData;

    public GridItem_HellEventInfo(string _methodName, List<int> _pointKind, bool _isPointExplain, string _detailString, EVENT.HellEventData _hellEventData = null)
    {
        methodName = _methodName;
        pointKind = _pointKind;
        isPointExplain = _isPointExplain;
        detailString = _detailString;

        hellEventData = _hellEventData;
    }
}

	public class GridItem_HellEvent : InfinityGridItem  
	{
		public enum Components
		{
			Label_Subtitle_Method,
		}

		public GridItem_HellEventInfo _info = null;
		public override void BindControls()
		{
			base.BindControls();
			this.BindControl<Components>();
		}
		protected override void BindEvents()
		{
			base.BindEvents();

			// SetItemInfo returns early while _info is still null, so this call only writes text
			// if data was assigned before events were bound.
			SetItemInfo();
		}

		public override void SetGridData(object[] obj)
		{
			base.SetGridData(obj);

			_info = obj[1] as GridItem_HellEventInfo;

			// 정보 셋팅
			SetItemInfo();

			// 교화달성 방법 검사
			if (_info.isPointExplain)
			{
				SetExtensionWindow(true, 0);
			}
            else
            {
				SetExtensionWindow(true, 1);
			}

			UpdateExtWindowItem_HellEvent();
		}

		public void SetData(GridItem_HellEventInfo data)
		{
			if(data == null)
			{
				return;
			}

			_info = data;

			// 정보 셋팅
			SetItemInfo();

			// 교화달성 방법 검사
			if (_info.isPointExplain)
			{
				SetExtensionWindow(true, 0);
			}
			else
			{
				SetExtensionWindow(true, 1);
			}

			UpdateExtWindowItem_HellEvent();
		}

		private void SetItemInfo()
		{
			if( _info == null)
			{
				return;
			}

            SetText(Components.Label_Subtitle_Method, _info.methodName);
		}

		public void UpdateExtWindowItem_HellEvent()
		{
            base.UpdateExtWindowItem();
			
			// 교화달성 방법 검사
			if (_info.isPointExplain)
			{
				List<object> objs = new List<object>();

				// 해당 보상칸에 속하는 교화 달성 방법 출력 (ExtWindowItem_HellEventExplain)
				for (int i = 0; i < _info.pointKind.Count; ++i)
				{
					List<Datas.HellEventPointInfoData> datalist = null;
					// Only the first entry's EventConditionDesc is used. Kinds with no data are
					// skipped, so the window can have fewer rows than pointKind has entries.
					datalist = Datas.HellEventPointInfo.Find(_info.pointKind[i]);

					if (datalist != null && datalist.Count > 0)
					{
						string explainString = string.Empty;
						explainString = datalist[0].EventConditionDesc;
						objs.Add(new ExtWindowItem_HellEventExplainInfo(explainString, _info.pointKind[i], true));
					}
				}

				// 확장창 갱신
				this.InitExtensionWindow<ExtWindowItem_HellEventExplain>(objs.Count);
				SetExtesionWindowItemInfo(objs);
			}
			else
			{
				List<object> objs = new List<object>();

                // 보상만 표시한다.
                if (_info.hellEventData == null)
                {
                    // Without event data this returns before InitExtensionWindow, so the extension
                    // window is not refreshed.
                    return;
                }

                const int PRIZE_NORMAL_INDEX = 2;

                // 보상 정보 출력 (ExtWindowItem_HellEventRewardItemList)
                int loopNum = 3;
                // Tiers run from index 2 down to 0, so the tier-2 rows come first in the window.
                for (int i=(loopNum-1); i>=0; i--)
                {
                    List<PROTOCOL.COMMON.ITEM_INFO> gridItemItemInfo = new List<PROTOCOL.COMMON.ITEM_INFO>();

                    // going 보상물 추가
                    if (i == PRIZE_NORMAL_INDEX)
                    {
                        // Only tier index 2 also gets the keyItemList items, placed ahead of its
                        // rewardList items.
                        gridItemItemInfo.AddRange(_info.hellEventData.keyItemList);
                    }

                    // prize 보상물 추가
                    gridItemItemInfo.AddRange(_info.hellEventData.rewardList[i]);

                    // 가치를 계산한다.
                    int totalMaterialValue = 0;
                    int grade = _info.hellEventData.achivementGradeList[i];
                    for (int j=0; j<gridItemItemInfo.Count; ++j)
                    {
                        Datas.ItemInfoData itemData = Datas.ItemInfo.Find(gridItemItemInfo[j].ItemKind);
                        if (itemData != null)
                        {
                            // The value is the sum of Value6 × ItemNum over every item that has
                            // item data. For example, two items worth 5 and 3 with counts 4 and 2
                            // give 20 + 6 = 26. Items with no data add nothing.
                            totalMaterialValue += (itemData.Value6 * gridItemItemInfo[j].ItemNum);
                        }
                    }

                    // The tier's header row carries no item list and passes the tier index i. The
                    // item rows below pass 0 instead.
                    objs.Add(new ExtWindowItem_HellEventRewardItemListInfo(grade, totalMaterialValue, null, i));

					List<PROTOCOL.COMMON.ITEM_INFO> smallList = new List<PROTOCOL.COMMON.ITEM_INFO>();
					for (int j=0; j<gridItemItemInfo.Count; ++j)
					{
						smallList.Add(gridItemItemInfo[j]);

						// Items are split into rows of 7. For example, 16 items give a header plus
						// rows of 7, 7 and 2, so 4 objects for that tier.
						if (smallList.Count >= 7)
						{
							List<PROTOCOL.COMMON.ITEM_INFO> newList = new List<PROTOCOL.COMMON.ITEM_INFO>();
							// The row gets its own copy because smallList is cleared and reused
							// right after. Storing smallList itself would leave that row empty.
							newList.AddRange(smallList);

							// divdeIndex 를 고정
							objs.Add(new ExtWindowItem_HellEventRewardItemListInfo(grade, totalMaterialValue, newList, 0));
							smallList.Clear();
						}
					}

					// 비우기가 덜된 것
					if (smallList.Count > 0)
					{
						// The leftover list can be stored directly because a fresh smallList is
						// created for the next tier.
						objs.Add(new ExtWindowItem_HellEventRewardItemListInfo(grade, totalMaterialValue, smallList, 0));
					}
                }

				// 확장창 갱신
				this.InitExtensionWindow<ExtWindowItem_HellEventRewardItemList>(objs.Count);
				SetExtesionWindowItemInfo(objs);
			}
		}
	}
