/*
 * Shows troop status: current units against square capacity, hourly food use, and injured units
 * against infirmary capacity. It works in two modes, picked by InitFromTerriroty or
 * InitFromCarrier. Each mode fills the grid with its own rows and calls its matching update
 * method. m_isCarrier is set by those init methods and decides whether Territory unit-info events
 * redraw the labels. Open subscribes to that event and Close unsubscribes. CloseProcess empties
 * the grid so the next init starts from no rows.
 */
using DG.Tweening;
using Datas;
using GameLogic;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using RSG;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using UNIT_INFO = PROTOCOL.COMMON.UNIT_INFO;

public class CorpsStatusDlg_ : UIForm
{
	public enum Components
	{
		Button_Return,
		Back_Collider,
		Label_TotalUnitNum,
		Label_FoodConsumptionNum,
		Label_Injury,
		Label_InjuryNum,
		Label_Prisoner,
		Label_PrisonerNum,
		Grid_MiddleList,
		Button_X,
		Label_Contents,
		Sprite_Item,
		Button_Confirm,
		Sprite_Grade,
		Label_ItemVol_01,
		Sprite_Dark01,
		Label_ItemNum_2
	}

	/// <summary>
	/// Row list for the middle section; built once empty in BindUIEvents and refilled by each init
	/// method.
	/// </summary>
	private ScrollGrid.InfinityGrid _grid;

	/// <summary>
	/// True after InitFromCarrier and false after InitFromTerriroty; while true, territory unit
	/// events leave the carrier figures alone.
	/// </summary>
	private bool m_isCarrier;

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<CorpsStatusDlg_.Components>();
		this._grid = base.GetControl<ScrollGrid.InfinityGrid>(CorpsStatusDlg_.Components.Grid_MiddleList);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(CorpsStatusDlg_.Components.Button_Return, new EventDelegate.Callback(this.OnClick_Button_Return), 0);
		List<object> emptyRows = new List<object>();
		// The template is renamed and given the GridItem_CorpsStatus component before Init, so the
		// grid is initialized with a template that carries that row component.
		this._grid._serializeInfo.item.name = "GridItem";
		this._grid._serializeInfo.item.AddComponent<GridItem_CorpsStatus>();
		this._grid.Init(emptyRows, this._grid._serializeInfo.item, new Type[0]);
	}

	public override void Init()
	{
		base.Init();
		this.ignoreOpenCheck = true;
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	public override void Close()
	{
		base.Close();
		Territory.onUpdateUnitInfo -= new Action<UNIT_INFO>(this.Territory_onUpdateUnitInfo);
		// After the dialog closes, PlayShoutAll runs half a second later; the true argument makes
		// DOTween ignore Unity's time scale for this delay.
		DOVirtual.DelayedCall(0.5f, delegate
		{
			TerritoryUnit_Officer.PlayShoutAll();
		}, true);
	}

	private void Territory_onUpdateUnitInfo(UNIT_INFO unitInfo)
	{
		// In carrier mode the labels hold freight totals, and UpdateInfo would overwrite them with
		// territory-wide numbers.
		if (this.m_isCarrier)
		{
			return;
		}
		this.UpdateInfo();
	}

	public override void Open()
	{
		base.Open();
		// In territory mode, each unit info change redraws the territory figures through UpdateInfo.
		Territory.onUpdateUnitInfo += new Action<UNIT_INFO>(this.Territory_onUpdateUnitInfo);
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		// Removes every row currently held, so a reopened dialog does not keep the previous mode's
		// rows beside the new ones that InsertRange adds at index 0.
		this._grid.RemoveRange(0, this._grid._dataManager._TotalDataCount);
	}

	/// <summary>
	/// Territory mode: units and injured are shown as count/max with thousand separators, food as a
	/// per-hour figure, and the prisoner labels are hidden.
	/// </summary>
	public void UpdateInfo()
	{
		int maxUnitCount = (int)PublicMethod.GetCurrentBuildingMaxAmount(BuildingKind.SQUARE, 0);
		int unitCount = 0;
		// With no Territory instance the unit count stays 0, giving for example "0/1,000".
		if (NrTSingleton<Territory>.Instance != null)
		{
			unitCount = NrTSingleton<Territory>.Instance.TerritoryUnitCount();
		}
		string unitText = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString((long)unitCount), PublicUIMethod.ThousandSeparateString((long)maxUnitCount));
		base.SetText(CorpsStatusDlg_.Components.Label_TotalUnitNum, unitText);
		long foodPerHour = (int)NrTSingleton<Territory>.Instance.BuffedConsumeFoodPerHour();
		string foodText = string.Format("{0}/h", PublicUIMethod.ThousandSeparateString(foodPerHour));
		base.SetText(CorpsStatusDlg_.Components.Label_FoodConsumptionNum, foodText);
		base.GetGameObject(CorpsStatusDlg_.Components.Label_Injury).SetActive(true);
		base.GetGameObject(CorpsStatusDlg_.Components.Label_InjuryNum).SetActive(true);
		int maxInjuredCount = (int)PublicMethod.GetCurrentBuildingMaxAmount(BuildingKind.INFIRMARY, 0);
		int injuredCount = 0;
		// Injured count stays 0 unless both the user and its hospital exist.
		if (NrTSingleton<User>.Instance != null && NrTSingleton<User>.Instance._Hospital != null)
		{
			injuredCount = NrTSingleton<User>.Instance._Hospital.GetUnitTotalCount();
		}
		string injuryText = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString((long)injuredCount), PublicUIMethod.ThousandSeparateString((long)maxInjuredCount));
		base.SetText(CorpsStatusDlg_.Components.Label_InjuryNum, injuryText);
		base.GetGameObject(CorpsStatusDlg_.Components.Label_Prisoner).SetActive(false);
		base.GetGameObject(CorpsStatusDlg_.Components.Label_PrisonerNum).SetActive(false);
	}

	/// <summary>
	/// Carrier mode: sums the units and food of the carrier's freight entries and hides both the
	/// injury and prisoner labels.
	/// </summary>
	public void UpdateCarrierInfo(long carrierID)
	{
		Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(carrierID);
		int maxUnitCount = (int)PublicMethod.GetCurrentBuildingMaxAmount(BuildingKind.SQUARE, 0);
		int unitCount = 0;
		if (carrierInfo.freightInfoDic.Count > 0)
		{
			List<CARRIER_FREIGHT_INFO> freightList = new List<CARRIER_FREIGHT_INFO>();
			Dictionary<long, CARRIER_FREIGHT_INFO>.Enumerator enumerator = carrierInfo.freightInfoDic.GetEnumerator();
			while (enumerator.MoveNext())
			{
				freightList.Add(enumerator.Current.Value);
			}
			// Units are the sum of curLodage over all freight entries; entries holding 30 and 20
			// show "50/max".
			for (int i = 0; i < freightList.Count; i++)
			{
				unitCount += freightList[i].curLodage;
			}
		}
		string unitText = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString((long)unitCount), PublicUIMethod.ThousandSeparateString((long)maxUnitCount));
		base.SetText(CorpsStatusDlg_.Components.Label_TotalUnitNum, unitText);
		long foodConsumption = 0L;
		if (carrierInfo.freightInfoDic.Count > 0)
		{
			Dictionary<long, CARRIER_FREIGHT_INFO>.Enumerator enumerator = carrierInfo.freightInfoDic.GetEnumerator();
			while (enumerator.MoveNext())
			{
				// An entry adds food only if it is non-null, has a positive freightKind, has army
				// data and has positive curLodage; 10 units at ConsumeFood 3 add 30.
				if (enumerator.Current.Value != null && enumerator.Current.Value.freightKind > 0)
				{
					CARRIER_FREIGHT_INFO freightInfo = enumerator.Current.Value;
					ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(freightInfo.freightKind);
					if (!(armyInfoData == null))
					{
						if (freightInfo.curLodage > 0)
						{
							foodConsumption += freightInfo.curLodage * armyInfoData.ConsumeFood;
						}
					}
				}
			}
		}
		double consumption = foodConsumption;
		// The square's data at its current build level gives Value1, which is taken off the summed
		// consumption; with no data for that level nothing is taken off.
		int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(BuildingKind.SQUARE);
		BuildingInfoData buildingInfoData = BuildingInfo.Find(BuildingKind.SQUARE, buildLevelFromKind);
		double reduction = 0.0;
		if (buildingInfoData != null)
		{
			reduction = buildingInfoData.Value1;
		}
		consumption -= reduction;
		int id = 2080;
		double buffValue;
		double buffExtra;
		NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(id, out buffValue, out buffExtra, GameLogic.BuffEx.BuffCondition.Default);
		// The summed buff value for id 2080 scales consumption by one minus its BP_RATE; a rate of
		// 0.1 leaves 90 percent.
		consumption *= 1.0 - PublicMethod.BP_RATE(buffValue);
		// The scaled value is multiplied by 60, then passed through BP_RATE and REVISE_REQUIRED.
		// Math.Max keeps the "/h" label from showing a negative number.
		foodConsumption = PublicMethod.REVISE_REQUIRED(PublicMethod.BP_RATE(consumption * 60.0), 0.0);
		long foodPerHour = Math.Max(0L, foodConsumption);
		string foodText = string.Format("{0}/h", PublicUIMethod.ThousandSeparateString(foodPerHour));
		base.SetText(CorpsStatusDlg_.Components.Label_FoodConsumptionNum, foodText);
		base.GetGameObject(CorpsStatusDlg_.Components.Label_Injury).SetActive(false);
		base.GetGameObject(CorpsStatusDlg_.Components.Label_InjuryNum).SetActive(false);
		base.GetGameObject(CorpsStatusDlg_.Components.Label_Prisoner).SetActive(false);
		base.GetGameObject(CorpsStatusDlg_.Components.Label_PrisonerNum).SetActive(false);
	}

	private void OnClick_Confirm()
	{
		UIFormManager.Instance.CloseUIForm<CorpsStatusDlg>("CorpsStatusDlg");
	}

	private void OnClick_Button_Return()
	{
		UIFormManager.Instance.CloseUIForm<CorpsStatusDlg>("CorpsStatusDlg");
	}

	public static CorpsStatusDlg OpenCorpsStatusDlg()
	{
		return UIFormManager.Instance.OpenUIForm<CorpsStatusDlg>("CorpsStatusDlg", "UI Root", true);
	}

	/// <summary>
	/// Territory mode: adds a troop row and an armory row with ID 0, then fills the labels from
	/// territory data.
	/// </summary>
	public void InitFromTerriroty()
	{
		this.m_isCarrier = false;
		List<object> rows = new List<object>();
		rows.Add(new GridItem_CorpsStatusInfo(0, NTextManager.Instance.GetText("UI_REVIEWINGSTAND_TROOP_TITLE"), GridItem_CorpsStatusInfo.GridSettingItemType.TerritoryUnit, 0L));
		rows.Add(new GridItem_CorpsStatusInfo(1, NTextManager.Instance.GetText("UI_REVIEWINGSTAND_ARMORY_TITLE"), GridItem_CorpsStatusInfo.GridSettingItemType.ForgeNCannon, 0L));
		this._grid.InsertRange(0, rows);
		this.UpdateInfo();
	}

	/// <summary>
	/// Carrier mode: adds a single troop row bound to carrierID, then fills the labels from that
	/// carrier's freight.
	/// </summary>
	public void InitFromCarrier(long carrierID)
	{
		this.m_isCarrier = true;
		List<object> rows = new List<object>();
		rows.Add(new GridItem_CorpsStatusInfo(0, NTextManager.Instance.GetText("UI_REVIEWINGSTAND_TROOP_TITLE"), GridItem_CorpsStatusInfo.GridSettingItemType.CarrierUnit, carrierID));
		this._grid.InsertRange(0, rows);
		this.UpdateCarrierInfo(carrierID);
	}
}
