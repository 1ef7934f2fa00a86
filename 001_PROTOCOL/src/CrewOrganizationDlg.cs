/*
 * Lets the player choose how many crew of each unit kind to load, showing one scrolling grid row
 * per kind taken from the territory's units or the carrier's freight. InitInfo, or Open for the
 * current territory ship, picks the Save handler and capacity, then SetInfo fills the grid and
 * InitFreightInfoGridItem resets each row. Rows report back through SetLoadable,
 * CalcShipFreightInfo and GetTotalCurFrightCrewCount, which share maxUnitCount, remainFreight and
 * loadable. Save closes the dialog only while no more than five kinds have a loaded count, and
 * Close_End empties the grid before running the stored close callback.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CrewOrganizationDlg : UIForm
{
	/// <summary>
	/// Where the listed crew come from; CARRIER reads the carrier's freight and the other values
	/// read the territory's unit dictionary, and the value is passed to each row as an int.
	/// </summary>
	public enum TYPE_FROM
	{
		CITY,
		FIELD,
		CARRIER,
		DEPLOY,
		CAVE
	}

	/// <summary>
	/// ALL builds rows that are not tied to a ship; SHIP builds rows bound to curShipInfo and
	/// requires an assault-class ship.
	/// </summary>
	public enum TYPE_THROUGH
	{
		ALL,
		SHIP
	}

	public enum Components
	{
		Label_fleet,
		Button_Return,
		Label_Notice,
		Grid_Crew,
		Slider_Powder,
		Label_PowderNum,
		Label_Powder,
		Button_Save,
		Button_Reset,
		Label_Total,
		Label_Boarding
	}

	private InfinityGrid _GridCrew;

	/// <summary>
	/// Capacity left after the current selection, written only by CalcShipFreightInfo and read
	/// through GetRemainFreightNum.
	/// </summary>
	private int remainFreight;

	/// <summary>
	/// Ship being loaded in the SHIP mode; it stays null in the ALL mode, where ShowWarningPopup
	/// and the ship save handlers treat null as nothing to do.
	/// </summary>
	private Ship curShipInfo;

	/// <summary>
	/// Crew capacity shown in the boarding label and used by CalcShipFreightInfo; InitInfo sets it
	/// only in the ALL mode and only when its lookup succeeds, otherwise the previous value stays.
	/// </summary>
	private int maxUnitCount;

	private Action CloseCallback;

	/// <summary>
	/// Whether more crew may be loaded; reset to true by InitFreightInfoGridItem and recomputed by
	/// CalcShipFreightInfo.
	/// </summary>
	private bool loadable = true;

	private UILabel _LabelBoading;

	public CrewOrganizationDlg()
	{
	}

	/// <summary>
	/// The grid's item template gets the row component added if it lacks one and is deactivated so
	/// it serves only as a prefab; the grid starts with an empty data list and is filled later by
	/// SetInfo.
	/// </summary>
	public override void Init()
	{
		base.Init();
		_GridCrew = GetControl<InfinityGrid>(Components.Grid_Crew);
		GameObject itemTemplate = _GridCrew._serializeInfo.item;
		_LabelBoading = GetControl<UILabel>(Components.Label_Boarding);
		if (itemTemplate.GetComponent<GridItem_CrewOrganiztion>() == null)
		{
			itemTemplate.AddComponent<GridItem_CrewOrganiztion>();
		}
		itemTemplate.SetActive(value: false);
		List<object> dataList = new List<object>();
		_GridCrew.Init(dataList, itemTemplate);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
		// Reset reuses InitFreightInfoGridItem, so it restores each row's starting state without
		// rebuilding the list.
		BindEvent<UIButton>(Components.Button_Reset, InitFreightInfoGridItem);
	}

	/// <summary>
	/// Opens only outside the field stage, for the ship of the current territory object, and only
	/// if that ship is assault class; every other case returns without opening the form.
	/// </summary>
	public override void Open()
	{
		if (!GameMain.IsFieldStage && TerritoryObjectController.CurTerritoryObjectController != null)
		{
			TerritoryShip objectData = TerritoryObjectController.CurTerritoryObjectController.ObjectData;
			if (objectData == null || NrTSingleton<User>.Instance == null)
			{
				return;
			}
			Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(objectData.shipID);
			if (shipInfo == null)
			{
				return;
			}
			curShipInfo = shipInfo;
			if (shipInfo.GetClass() != DEFINE.GameDefine.eSHIP_CLASS_TYPE.TYPE_ASSAULT)
			{
				return;
			}
			base.Open();
			SetInfo(TYPE_THROUGH.SHIP, TYPE_FROM.CITY);
			InitFreightInfoGridItem();
			BindEvent<UIButton>(Components.Button_Save, OnClick_Save_ThroughShip);
		}
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
		if (base.gameObject.activeInHierarchy)
		{
			// Shows the loaded total against maxUnitCount each frame while the form is active in
			// the hierarchy.
			_LabelBoading.text = string.Format(NTextManager.Instance.GetText("UI_CREW_ORGANIZATION_TROOP_COUNT_FORMAT"), GetTotalCurFrightCrewCount(), maxUnitCount);
		}
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// The grid is emptied before the close callback runs, so the callback sees no rows left.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();
		Visible = false;
		_GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);
		if (CloseCallback != null)
		{
			CloseCallback();
		}
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		_GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);
	}

	/// <summary>
	/// Stores the close callback, picks the Save handler and capacity, then opens, fills the grid
	/// and resets the rows; SetInfo must run after base.Open and before InitFreightInfoGridItem.
	/// </summary>
	public void InitInfo(TYPE_FROM fromType, TYPE_THROUGH throughType, long id = 0L, Action closeCallback = null)
	{
		CloseCallback = closeCallback;
		switch (throughType)
		{
		case TYPE_THROUGH.ALL:
			switch (fromType)
			{
			case TYPE_FROM.CARRIER:
			{
				BindEvent<UIButton>(Components.Button_Save, OnClick_Save);
				// CARRIER and the default case both take the capacity from the building info of
				// kind 25 at the territory's current level.
				int buildLevelFromKind2 = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(25);
				Datas.BuildingInfoData buildingInfoData2 = Datas.BuildingInfo.Find(25, buildLevelFromKind2);
				if (buildingInfoData2 != null)
				{
					maxUnitCount = (int)buildingInfoData2.Value3;
				}
				break;
			}
			case TYPE_FROM.DEPLOY:
			{
				BindEvent<UIButton>(Components.Button_Save, OnClick_Save_FromCarrier);
				// DEPLOY takes the capacity from the user's current carrier instead of a building.
				Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
				if (carrierInfo != null)
				{
					maxUnitCount = carrierInfo.GetCurCapUnits();
				}
				break;
			}
			default:
			{
				BindEvent<UIButton>(Components.Button_Save, OnClick_Save);
				int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(25);
				Datas.BuildingInfoData buildingInfoData = Datas.BuildingInfo.Find(25, buildLevelFromKind);
				if (buildingInfoData != null)
				{
					maxUnitCount = (int)buildingInfoData.Value3;
				}
				break;
			}
			}
			base.Open();
			SetInfo(throughType, fromType);
			InitFreightInfoGridItem();
			break;
		case TYPE_THROUGH.SHIP:
		{
			// In the SHIP mode a missing or non-assault ship returns before anything opens, and
			// maxUnitCount is left as it was.
			Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(id);
			if (shipInfo == null)
			{
				return;
			}
			if (shipInfo.GetClass() != DEFINE.GameDefine.eSHIP_CLASS_TYPE.TYPE_ASSAULT)
			{
				return;
			}
			curShipInfo = shipInfo;
			// A ship loaded from the carrier gets a save handler that checks repair state rather
			// than durability.
			if (fromType == TYPE_FROM.CARRIER)
			{
				BindEvent<UIButton>(Components.Button_Save, OnClick_Save_FromCarrier_ThroughShip);
			}
			else
			{
				BindEvent<UIButton>(Components.Button_Save, OnClick_Save_ThroughShip);
			}
			base.Open();
			SetInfo(throughType, fromType);
			InitFreightInfoGridItem();
			break;
		}
		}
	}

	/// <summary>
	/// Returns true when the ship path must not go on: silently when no ship is set, and with an
	/// alarm when durability is 1 or lower.
	/// </summary>
	private bool ShowWarningPopup()
	{
		if (curShipInfo == null)
		{
			return true;
		}
		if (curShipInfo.ShipDuability <= 1)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_NOT_ORGANIZE_EMPTY_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns null when the territory has no units, which makes SetInfo leave the grid as it is;
	/// otherwise the grid is cleared and re-initialised before the new list is built.
	/// </summary>
	private List<UNIT_INFO> GetUnitList(TYPE_FROM fromType)
	{
		if (NrTSingleton<Territory>.Instance.UnitDic.Count <= 0)
		{
			return null;
		}
		_GridCrew.Clear();
		Init();
		List<UNIT_INFO> result = new List<UNIT_INFO>();
		switch (fromType)
		{
		case TYPE_FROM.CITY:
		case TYPE_FROM.FIELD:
		case TYPE_FROM.DEPLOY:
		case TYPE_FROM.CAVE:
		{
			foreach (UNIT_INFO value3 in NrTSingleton<Territory>.Instance.UnitDic.Values)
			{
				if (value3 != null)
				{
					result.Add(value3);
				}
			}
			// Sorted by unit kind, highest first; kinds 3, 7, 5 come out as 7, 5, 3.
			result.Sort((UNIT_INFO a, UNIT_INFO b) => b.i32UnitKind.CompareTo(a.i32UnitKind));
			break;
		}
		case TYPE_FROM.CARRIER:
		{
			Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
			// Each freight entry becomes a UNIT_INFO with its kind and current lodging; entries
			// with a kind or count of zero or less are dropped.
			foreach (CARRIER_FREIGHT_INFO value4 in carrierInfo.freightInfoDic.Values)
			{
				if (value4 != null)
				{
					UNIT_INFO uNIT_INFO = new UNIT_INFO();
					uNIT_INFO.i32UnitKind = value4.freightKind;
					uNIT_INFO.i32Cnt = value4.curLodage;
					if (uNIT_INFO.i32UnitKind > 0 && uNIT_INFO.i32Cnt > 0)
					{
						result.Add(uNIT_INFO);
					}
				}
			}
			result.Sort((UNIT_INFO a, UNIT_INFO b) => b.i32UnitKind.CompareTo(a.i32UnitKind));
			break;
		}
		}
		return result;
	}

	/// <summary>
	/// Both modes keep only rows whose kind has army data and whose count is positive, and
	/// crewIndex counts kept rows only, so indexes run 0..n-1 with no gaps when entries are
	/// skipped.
	/// </summary>
	private void SetInfo(TYPE_THROUGH throughType, TYPE_FROM fromType)
	{
		switch (throughType)
		{
		case TYPE_THROUGH.ALL:
		{
			List<UNIT_INFO> unitList = GetUnitList(fromType);
			if (unitList == null)
			{
				return;
			}
			List<object> rowInfos = new List<object>();
			rowInfos.Clear();
			int count = 0;
			for (int j = 0; j < unitList.Count; j++)
			{
				if (unitList[j] == null)
				{
					continue;
				}
				Datas.ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(unitList[j].i32UnitKind);
				if (armyInfoData == null)
				{
					continue;
				}
				if (unitList[j].i32Cnt <= 0)
				{
					continue;
				}
				GridItem_CrewOrganization_AllInfo gridItem_CrewOrganization_AllInfo = new GridItem_CrewOrganization_AllInfo(armyInfoData, (int)fromType);
				gridItem_CrewOrganization_AllInfo.crewCount = unitList[j].i32Cnt;
				gridItem_CrewOrganization_AllInfo.crewIndex = count;
				rowInfos.Add(gridItem_CrewOrganization_AllInfo);
				count++;
			}
			// Rows are inserted at the top and the grid scrolls to the first one.
			_GridCrew.InsertRange(0, rowInfos);
			_GridCrew.JumpOnTarget(0);
			break;
		}
		case TYPE_THROUGH.SHIP:
		{
			// A failed ship check closes the dialog before any row is built.
			if (ShowWarningPopup())
			{
				Close();
				break;
			}
			List<UNIT_INFO> unitList = GetUnitList(fromType);
			if (unitList == null)
			{
				return;
			}
			List<object> rowInfos = new List<object>();
			rowInfos.Clear();
			int count = 0;
			for (int i = 0; i < unitList.Count; i++)
			{
				if (unitList[i] == null)
				{
					continue;
				}
				Datas.ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(unitList[i].i32UnitKind);
				if (armyInfoData == null)
				{
					continue;
				}
				if (unitList[i].i32Cnt <= 0)
				{
					continue;
				}
				GridItem_CrewOrganization_FromShipInfo gridItem_CrewOrganization_FromShipInfo = new GridItem_CrewOrganization_FromShipInfo(curShipInfo, armyInfoData, (int)fromType);
				gridItem_CrewOrganization_FromShipInfo.crewCount = unitList[i].i32Cnt;
				gridItem_CrewOrganization_FromShipInfo.crewIndex = count;
				rowInfos.Add(gridItem_CrewOrganization_FromShipInfo);
				count++;
			}
			_GridCrew.InsertRange(0, rowInfos);
			_GridCrew.JumpOnTarget(0);
			break;
		}
		}
	}

	public void InitGridItem()
	{
		_GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);
	}

	/// <summary>
	/// Returns the first pooled grid object whose row component is active, or null when no row is
	/// showing.
	/// </summary>
	public GameObject GetFirstItem()
	{
		using (List<RollingObject>.Enumerator enumerator = _GridCrew._rollingObjManager.RollingObjList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RollingObject rollingObject = enumerator.Current;
				if (rollingObject != null && !(rollingObject._obj == null))
				{
					GridItem_CrewOrganiztion crewItem = rollingObject._obj.GetComponent<GridItem_CrewOrganiztion>();
					if (crewItem != null && crewItem.gameObject.activeInHierarchy)
					{
						return crewItem.gameObject;
					}
				}
			}
		}
		return null;
	}

	public GameObject GetFirstItemSlider()
	{
		using (List<RollingObject>.Enumerator enumerator = _GridCrew._rollingObjManager.RollingObjList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RollingObject rollingObject = enumerator.Current;
				if (rollingObject != null && !(rollingObject._obj == null))
				{
					GridItem_CrewOrganiztion crewItem = rollingObject._obj.GetComponent<GridItem_CrewOrganiztion>();
					if (crewItem != null && crewItem.gameObject.activeInHierarchy)
					{
						return crewItem.GetSlider();
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Unity's GetComponentsInChildren without the inactive flag returns only active rows, so
	/// hidden pooled objects are not reset; rows with no Info are skipped.
	/// </summary>
	public void InitFreightInfoGridItem()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		loadable = true;
		GridItem_CrewOrganiztion[] componentsInChildren = _GridCrew.gameObject.GetComponentsInChildren<GridItem_CrewOrganiztion>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (!(componentsInChildren[i] == null) && componentsInChildren[i].Info != null)
			{
				componentsInChildren[i].StartInfo();
			}
		}
	}

	/// <summary>
	/// Asks only the first active row; with no active row the answer is false.
	/// </summary>
	public bool AlreadyMax()
	{
		using (List<RollingObject>.Enumerator enumerator = _GridCrew._rollingObjManager.RollingObjList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RollingObject rollingObject = enumerator.Current;
				if (rollingObject != null && !(rollingObject._obj == null))
				{
					GridItem_CrewOrganiztion crewItem = rollingObject._obj.GetComponent<GridItem_CrewOrganiztion>();
					if (crewItem != null && crewItem.gameObject.activeInHierarchy)
					{
						return crewItem.AlreadyMax();
					}
				}
			}
		}
		return false;
	}

	public void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// Saving counts loaded kinds: six or more raises the class alarm and keeps the dialog open,
	/// five or fewer just closes it.
	/// </summary>
	public void OnClick_Save(GameObject sender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ArmyHire", AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.name, sender.name);
		int orderFreightCount = GetOrderFreightCount(TYPE_THROUGH.ALL);
		if (orderFreightCount > 5)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_CLASS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}
		else
		{
			Close();
		}
	}

	public void OnClick_Save_FromCarrier(GameObject sender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ArmyHire", AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.name, sender.name);
		int orderFreightCount = GetOrderFreightCount(TYPE_THROUGH.ALL);
		if (orderFreightCount > 5)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_CLASS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}
		else
		{
			Close();
		}
	}

	public void OnClick_Save_FromDeploy(GameObject sender)
	{
	}

	/// <summary>
	/// With no ship or durability of 1 or lower it returns and the dialog stays open without a
	/// message; otherwise the same five-kind limit as OnClick_Save applies.
	/// </summary>
	public void OnClick_Save_ThroughShip(GameObject sender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ArmyHire", AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.name, sender.name);
		if (curShipInfo == null)
		{
			return;
		}
		if (curShipInfo.ShipDuability <= 1)
		{
			return;
		}
		int orderFreightCount = GetOrderFreightCount(TYPE_THROUGH.SHIP);
		if (orderFreightCount > 5)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_CLASS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}
		else
		{
			Close();
		}
	}

	/// <summary>
	/// Like OnClick_Save_ThroughShip, but a ship whose repair type is destruction blocks the save
	/// in place of the durability test.
	/// </summary>
	public void OnClick_Save_FromCarrier_ThroughShip(GameObject sender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ArmyHire", AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.name, sender.name);
		if (curShipInfo == null)
		{
			return;
		}
		if (curShipInfo.GetRepairType() == Ship.eShipRepairType.eTypeDestruction)
		{
			return;
		}
		int orderFreightCount = GetOrderFreightCount(TYPE_THROUGH.SHIP);
		if (orderFreightCount > 5)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_CLASS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}
		else
		{
			Close();
		}
	}

	public void SetLoadable(bool bValue)
	{
		loadable = bValue;
	}

	public bool IsLodable()
	{
		return loadable;
	}

	public int GetRemainFreightNum()
	{
		return remainFreight;
	}

	/// <summary>
	/// Counts rows, not crew: a row counts when its kind is positive and its loaded count is above
	/// zero. In the SHIP mode only ship rows whose ship is set with a positive UID count, so three
	/// rows loading 10, 0 and 4 crew give 2.
	/// </summary>
	private int GetOrderFreightCount(TYPE_THROUGH type)
	{
		int loadedKindCount = 0;
		for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; i++)
		{
			if (type == TYPE_THROUGH.SHIP)
			{
				if (!(_GridCrew._dataManager._TotalDataList[i] is GridItem_CrewOrganization_FromShipInfo gridItem_CrewOrganization_FromShipInfo))
				{
					continue;
				}
				if (gridItem_CrewOrganization_FromShipInfo.m_shipInfo == null)
				{
					continue;
				}
				if (gridItem_CrewOrganization_FromShipInfo.m_shipInfo.ShipUID <= 0)
				{
					continue;
				}
				int crewKind = gridItem_CrewOrganization_FromShipInfo.crewKind;
				if (crewKind <= 0)
				{
					continue;
				}
				int curFreightCrewCount = gridItem_CrewOrganization_FromShipInfo.curFreightCrewCount;
				if (curFreightCrewCount > 0)
				{
					loadedKindCount++;
				}
			}
			else
			{
				if (!(_GridCrew._dataManager._TotalDataList[i] is GridItem_CrewOrganizationInfo gridItem_CrewOrganizationInfo))
				{
					continue;
				}
				int crewKind2 = gridItem_CrewOrganizationInfo.crewKind;
				if (crewKind2 <= 0)
				{
					continue;
				}
				int curFreightCrewCount2 = gridItem_CrewOrganizationInfo.curFreightCrewCount;
				if (curFreightCrewCount2 > 0)
				{
					loadedKindCount++;
				}
			}
		}
		return loadedKindCount;
	}

	public void UpdateFreight()
	{
		Close();
	}

	/// <summary>
	/// Sums the positive loaded counts of rows that are GridItem_CrewOrganizationInfo; other row
	/// types add nothing.
	/// </summary>
	public int GetTotalCurFrightCrewCount()
	{
		int totalCrewCount = 0;
		for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; i++)
		{
			if (!(_GridCrew._dataManager._TotalDataList[i] is GridItem_CrewOrganizationInfo gridItem_CrewOrganizationInfo))
			{
				continue;
			}
			if (gridItem_CrewOrganizationInfo.curFreightCrewCount > 0)
			{
				totalCrewCount += gridItem_CrewOrganizationInfo.curFreightCrewCount;
			}
		}
		return totalCrewCount;
	}

	/// <summary>
	/// Capacity 100 with 40 loaded gives remainFreight 60 and loadable true; 100 loaded gives 0,
	/// and any value of zero or below sets loadable false.
	/// </summary>
	public void CalcShipFreightInfo()
	{
		remainFreight = maxUnitCount - GetTotalCurFrightCrewCount();
		if (remainFreight <= 0)
		{
			loadable = false;
		}
		else
		{
			loadable = true;
		}
	}
}
