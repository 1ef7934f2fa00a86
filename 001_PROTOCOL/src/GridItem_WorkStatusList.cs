/*
 * Draws one category row of the work-status grid and builds its expandable list. SetGridData takes
 * a GridItem_WorkStatusInfo from obj[1], shows its category name and opens the extension window.
 * UpdateExtWindowItem then asks the Territory singleton for that category's works and wraps each
 * one in an ExtWindowItem_WorkStatusInfo. The category index picks the source: 0 field works, 1
 * builds, 2 research, 3 make, 4 territory repair, 5 carrier repair, 6 ship upgrade. Any other
 * index, or a category whose count is zero, gives an empty list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;


public class GridItem_WorkStatusList : InfinityGridItem
{

	#region Public 변수
	public enum Components
	{
		Label_WorkStatusSubTitle,
	}
	#endregion

	#region Private 변수
	/// <summary>
	/// SetGridData sets this field and UpdateExtWindowItem reads it, so grid data must be set
	/// before the list is built.
	/// </summary>
	public GridItem_WorkStatusInfo _workinfo;
	#endregion

	#region Private 러프
	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}
	protected override void BindEvents()
	{
		base.BindEvents();
	}

	#endregion

	#region 리프레쉬 . 그리드 구성
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		// If obj[1] is not this type, _workinfo is null and the next label write throws.
		_workinfo = obj[1] as GridItem_WorkStatusInfo;

		UILabel SubTitle = GetControl<UILabel>(Components.Label_WorkStatusSubTitle);
		SubTitle.text = string.Format("{0}", _workinfo._category_name);

        SetExtensionWindow(true, 0);
    }

    protected override void UpdateExtWindowItem()
    {
		base.UpdateExtWindowItem();

		/// 확장창 리스트 만들기.
		List<object> itemList = new List<object>();
        ExtWindowItem_WorkStatusInfo item = null;

		// i indexes these arrays, so one category can list at most 60 other jobs. The field array is resized to the field work list.
		// i is a byte.
		FieldWorkInfo[] fieldWorkInfo = new FieldWorkInfo[10];
		WORK_INFO[] workInfo = new WORK_INFO[60];
		byte i = 0;

		//필드탐사, 외교, 괴멸함정, 요새이동 제외
		if(_workinfo._category_index == 0 && NrTSingleton<Territory>.Instance.GetFieldWorkInfos().Count > 0)
		{
			Dictionary<long, FieldWorkInfo> tempFieldWorkList = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();
			// The array is sized to the dictionary. i counts only the works kept, so it always
			// stays below that size.
			fieldWorkInfo = new FieldWorkInfo[tempFieldWorkList.Count];
			
			System.Collections.IEnumerator iter = tempFieldWorkList.Values.GetEnumerator();
			while (iter.MoveNext())
			{
				// Skipped entries don't advance i, so the next entry overwrites the same slot.
				fieldWorkInfo[i] = iter.Current as FieldWorkInfo;

				if(fieldWorkInfo[i].commandType == (byte)FieldWorkInfo.Protocol.MONITORING || 
					fieldWorkInfo[i].commandType == (byte)FieldWorkInfo.Protocol.CITY_ENTRANCE)
				{
					continue;
				}

				if(fieldWorkInfo[i].commandType == (byte)FieldWorkInfo.Protocol.COMMAND_CHASE || 
					fieldWorkInfo[i].moveType == (byte)MOVETYPE.SQUADCHASE ||
					fieldWorkInfo[i].moveType == (byte)MOVETYPE.ABYSS_BREAKTRAP || 
					fieldWorkInfo[i].moveType == (byte)MOVETYPE.ABYSS_FORTRESSMOVE)
				{
					continue;
				}

				// A field row is paired with a new empty WORK_INFO.
				item = new ExtWindowItem_WorkStatusInfo(_workinfo._category_index, fieldWorkInfo[i], new WORK_INFO());
				itemList.Add(item);
				i++;
			}
		}
		else if (_workinfo._category_index == 1)
		{
			// Builds are listed when any are running or a build slot is free.
			if (NrTSingleton<Territory>.Instance.GetBuildWorkCount() > 0 || NrTSingleton<Territory>.Instance.GetCanBuildCount() > 0)
			{
				
				Dictionary<long, WORK_INFO> tempBuildWorkList = new Dictionary<long, WORK_INFO>();

				NrTSingleton<Territory>.Instance.GetBuildWorkDic(tempBuildWorkList);

				int buildCount = 0;
				System.Collections.IEnumerator iter = tempBuildWorkList.Values.GetEnumerator();
				while (iter.MoveNext())
				{
					workInfo[i] = iter.Current as WORK_INFO;
					item = new ExtWindowItem_WorkStatusInfo(_workinfo._category_index, new FieldWorkInfo(), workInfo[i]);
					itemList.Add(item);
					i++;

					// buildCount counts the build rows listed so far and is handed to each
					// placeholder row.
					buildCount = buildCount + 1;
				}

				// Pads the build list to two rows with placeholder items. Example: with one
				// running build and a free slot, sample is 1 and one placeholder gets buildCount
				// 1; with no running builds, two placeholders get buildCount 0 and 1.
				if( itemList.Count < 2 && NrTSingleton<Territory>.Instance.GetCanBuildCount() > 0)
				{
					int sample = 2 - itemList.Count;
					
					for(int j = 0; j < sample; j++)
					{
						item = new ExtWindowItem_WorkStatusInfo(_workinfo._category_index, new FieldWorkInfo(), new WORK_INFO(), true, buildCount);
						itemList.Add(item);
						i++;
						buildCount = buildCount + 1;
					}
				}
			}

		}
		else if (_workinfo._category_index == 2 && NrTSingleton<Territory>.Instance.GetResearchWorkCount() > 0)
		{

			// Categories 2 to 6 follow the same steps: Territory fills an empty dictionary, then
			// each value becomes one row with an empty FieldWorkInfo.
			Dictionary<long, WORK_INFO> tempResearchWorkList = new Dictionary<long, WORK_INFO>();
			NrTSingleton<Territory>.Instance.GetResearchWorkDic(tempResearchWorkList);
			
			System.Collections.IEnumerator iter = tempResearchWorkList.Values.GetEnumerator();
			while (iter.MoveNext())
			{
				workInfo[i] = iter.Current as WORK_INFO;
				item = new ExtWindowItem_WorkStatusInfo(_workinfo._category_index, new FieldWorkInfo(), workInfo[i]);
				itemList.Add(item);
				i++;
			}
		}
		else if (_workinfo._category_index == 3 && NrTSingleton<Territory>.Instance.GetMakeWorkCount() > 0)
		{
			
			Dictionary<long, WORK_INFO> tempMakeWorkList = new Dictionary<long, WORK_INFO>();
			NrTSingleton<Territory>.Instance.GetMakeWorkDic(tempMakeWorkList);
			
			System.Collections.IEnumerator iter = tempMakeWorkList.Values.GetEnumerator();
			while (iter.MoveNext())
			{
				workInfo[i] = iter.Current as WORK_INFO;
				item = new ExtWindowItem_WorkStatusInfo(_workinfo._category_index, new FieldWorkInfo(), workInfo[i]);
				itemList.Add(item);
				i++;
			}
		}
		else if (_workinfo._category_index == 4 && NrTSingleton<Territory>.Instance.GetTerritoryRepairWorkCount() > 0)
		{
			
			Dictionary<long, WORK_INFO> tempTerritoryRepairWorkList = new Dictionary<long, WORK_INFO>();
			NrTSingleton<Territory>.Instance.GetTerritoryRepairWorkDic(tempTerritoryRepairWorkList);
			
			System.Collections.IEnumerator iter = tempTerritoryRepairWorkList.Values.GetEnumerator();
			while (iter.MoveNext())
			{
				workInfo[i] = iter.Current as WORK_INFO;
				item = new ExtWindowItem_WorkStatusInfo(_workinfo._category_index, new FieldWorkInfo(), workInfo[i]);
				itemList.Add(item);
				i++;
			}
		}
		else if (_workinfo._category_index == 5 && NrTSingleton<Territory>.Instance.GetCarrierRepairWorkCount() > 0)
		{
			
			Dictionary<long, WORK_INFO> tempCarrierRepairWorkList = new Dictionary<long, WORK_INFO>();
			NrTSingleton<Territory>.Instance.GetCarrierRepairWorkDic(tempCarrierRepairWorkList);
			
			System.Collections.IEnumerator iter = tempCarrierRepairWorkList.Values.GetEnumerator();
			while (iter.MoveNext())
			{
				workInfo[i] = iter.Current as WORK_INFO;
				item = new ExtWindowItem_WorkStatusInfo(_workinfo._category_index, new FieldWorkInfo(), workInfo[i]);
				itemList.Add(item);
				i++;
			}
		}
		else if (_workinfo._category_index == 6 && NrTSingleton<Territory>.Instance.GetShipUpgradeWorkCount() > 0)
		{
			
			Dictionary<long, WORK_INFO> tempShipUpgradeWorkList = new Dictionary<long, WORK_INFO>();
			NrTSingleton<Territory>.Instance.GetShipUpgradeWorkDic(tempShipUpgradeWorkList);
			
			System.Collections.IEnumerator iter = tempShipUpgradeWorkList.Values.GetEnumerator();
			while (iter.MoveNext())
			{
				workInfo[i] = iter.Current as WORK_INFO;
				item = new ExtWindowItem_WorkStatusInfo(_workinfo._category_index, new FieldWorkInfo(), workInfo[i]);
				itemList.Add(item);
				i++;
			}
		}

		// The window is created with one slot per item before the items are passed in; an empty
		// list gives zero slots.
		InitExtensionWindow<ExtWindowItem_WorkStatus>(itemList.Count);
        SetExtesionWindowItemInfo(itemList);
    }
	#endregion
}
