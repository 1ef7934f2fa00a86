/*
 * Defines the unit records carried by a field carrier and the grid row that shows them. Each
 * record sets its GridType in its constructor, and UpdateItem dispatches on that type to draw a
 * ship, squadron or army layout. Ship and squadron rows re-read the live unit from User by ID and
 * draw durability text and a gauge. When the unit is repairing, they read the repair completion
 * time from Territory's work list into _completeTime. Update then counts that time down each frame
 * and redraws the row once it runs out, and the detail buttons open a popup chosen by the same
 * type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Datas;
using DEFINE;
using PROTOCOL;
using PROTOCOL.COMMON;

/// <summary>
/// Base record for every carrier row; m_eGridType decides which layout and popup the row uses, so
/// each subclass sets it in its constructor.
/// </summary>
public class FieldCarrierUnit_BaseInfo : InfinityGridItemInfo
{
	public enum GridType
	{
		eGridTypeNone,
		eGridTypeShip,
		eGridTypeAir,
		eGridTypeArmy,
		eGridTypeMax
	}

	public GridType m_eGridType;
	public bool IsRepairing;
}

public class FieldCarrierUnit_Ship : FieldCarrierUnit_BaseInfo
{
	public ShipInfoData m_NrShipData;
	public Ship m_Ship;

	public FieldCarrierUnit_Ship()
	{
		m_eGridType = GridType.eGridTypeShip;
	}

	public void SetNrData(Ship shipInfo, ShipInfoData NrShipData)
	{
		m_NrShipData = NrShipData;
		m_Ship = shipInfo;
	}
}

public class FieldCarrierUnit_Squadron : FieldCarrierUnit_BaseInfo
{
	/// <summary>
	/// Grades start at 1, so NORMAL is 1 and LEGENDARY is 4.
	/// </summary>
	public enum GRADE_TYPE
	{
		NORMAL = 1,
		RARE,
		EPIC,
		LEGENDARY
	}

	public AircraftInfoData m_NrSquadronData;
	public Squadron m_Squadron;

	public FieldCarrierUnit_Squadron()
	{
		m_eGridType = GridType.eGridTypeAir;
	}

	public void SetNrData(Squadron shquadronInfo, AircraftInfoData NrSquadronInfo)
	{
		m_Squadron = shquadronInfo;
		m_NrSquadronData = NrSquadronInfo;
	}
}

/// <summary>
/// Army rows are drawn from static data and the two counts alone, with no live lookup.
/// </summary>
public class FieldCarrierUnit_Army : FieldCarrierUnit_BaseInfo
{
	public ArmyInfoData m_NrArmyData;
	public int m_FreightCount;
	public int m_HospitalCount;

	public FieldCarrierUnit_Army()
	{
		m_eGridType = GridType.eGridTypeArmy;
	}

	public void SetNrData(ArmyInfoData NrArmyInfo, int FreightCount, int HospitalCount)
	{
		m_NrArmyData = NrArmyInfo;
		m_FreightCount = FreightCount;
		m_HospitalCount = HospitalCount;
	}
}

public class GridItem_FieldCarrierUnitDetail : InfinityGridItem
{
	public enum Components
	{
		Detail_Ship_Able_Itembox,
		Able_Itembox_Label_Tier,
		Able_Itembox_Ship,
		Able_Itembox_Ship_Type,
		
		Detail_Ship_Able,
		Detail_Ship_Able_Info,
		Able_Info_Label_Ship_Name,
		Able_Info_Label_FleetDapacity_Number,
		Able_Info_Label_Ship_Durability_Number,
		Able_Info_Label_Ship_Durability,
		Able_Info_Ship_Durability_Gauge,
		Able_Info_Ship_Gauge,

		Detail_Ship_Repair,
		Ship_Label_Repair,
		Ship_Label_Repair_Time,
		
		ShipDetailButton,

		Detail_Air_Able_Itembox,
		Able_Itembox_Sprite_Bunker,
		Able_Itembox_Label_Level,
		Able_Itembox_Label_Grade,
		Able_Itembox_Air,
		Able_Itembox_Air_Type,
		Able_Itembox_Grade,

		Detail_Air_Able_Info,
		Able_Info_Label_Air_Name,
		Able_Air_Amount_1,
		Able_Air_Amount_2,
		Able_Air_Amount_3,
		Able_Air_Amount_4,
		Able_Info_Label_Air_Durability_Number,
		Able_Info_Label_Air_Durability,
		Able_Info_Air_Durability_Gauge,
		Able_Info_Air_Gauge,

		Detail_Air_Repair,
		Air_Label_Repair,
		Air_Label_Repair_Time,

		AirDetailButton,

		Detail_Army_Able_Itembox,
		Able_Itembox_Label_Army_Tier,
		Able_Itembox_Army,
		Able_Itembox_Army_Type,

		Detail_Army_Able_Info,
		Able_Info_Label_Army_Name,
		Able_Info2_1_Label_Name,
		Able_Info2_1_Label_Number,
		Able_Info2_2_Label_Name,
		Able_Info2_2_Label_Number,

		Detail_Army_Repair,
		Army_Label_Repair,
		Army_Label_Repair_Time,

		ArmyDetailButton
	}

	private FieldCarrierUnit_BaseInfo info;
	/// <summary>
	/// Repair completion time for the shown unit, or 0 when no countdown runs; written only when a
	/// ship or squadron is found to be repairing.
	/// </summary>
	private long _completeTime;

	/// <summary>
	/// Setting Info does not redraw the row; call UpdateItem afterwards.
	/// </summary>
	public FieldCarrierUnit_BaseInfo Info
	{
		get { return info; }
		set { info = value; }
	}

	#region Initialize

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.ShipDetailButton, OnClick_Detail);
		BindEvent<UIButton>(Components.AirDetailButton, OnClick_Detail);
		BindEvent<UIButton>(Components.ArmyDetailButton, OnClick_Detail);
	}

	public override void SetGridData(object[] obj)
	{
		//GridItem Values
		base.SetGridData(obj);
		// obj[1] must derive from FieldCarrierUnit_BaseInfo; anything else leaves info null and
		// the row untouched.
		info = obj[1] as FieldCarrierUnit_BaseInfo;

		if (info == null) return;

		UpdateItem();
	}
	#endregion

	/// <summary>
	/// Dispatches on m_eGridType; eGridTypeNone and eGridTypeMax draw nothing.
	/// </summary>
	public void UpdateItem()
	{
		if (info == null)
			return;
		switch (info.m_eGridType)
		{
			case FieldCarrierUnit_BaseInfo.GridType.eGridTypeShip:
				UpdateShipInfo() ;
				break;
			case FieldCarrierUnit_BaseInfo.GridType.eGridTypeAir:
				UpdateSquadronInfo();
				break;
			case FieldCarrierUnit_BaseInfo.GridType.eGridTypeArmy:
				UpdateArmyInfo();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Per-frame countdown: returns at once while _completeTime is 0, refreshes the remaining-time
	/// label while time is left, and when it runs out clears the time and redraws, which re-reads
	/// the time if the unit is still repairing.
	/// </summary>
	public void Update()
	{
		if (_completeTime == 0)
		{
			return;
		}

		// A positive result is treated as time still left; army rows fall to default because they
		// never start a countdown.
		long leftTime = PublicMethod.leftUTCDueDay(_completeTime);
		if (leftTime > 0)
		{
			switch (info.m_eGridType)
			{
				case FieldCarrierUnit_BaseInfo.GridType.eGridTypeShip:
					SetText(Components.Ship_Label_Repair_Time, PublicMethod.leftGameTimeToUTCString(_completeTime));
					break;
				case FieldCarrierUnit_BaseInfo.GridType.eGridTypeAir:
					SetText(Components.Air_Label_Repair_Time, PublicMethod.leftGameTimeToUTCString(_completeTime));
					break;
				default:
					break;
			}
		}
		else
		{
			_completeTime = 0;
			UpdateItem();
		}
	}

	public void UpdateShipInfo()
	{
		FieldCarrierUnit_Ship unitInfo = info as FieldCarrierUnit_Ship;
		if (unitInfo == null)
			return;

		// Draws from the live ship found by UID rather than the stored copy; if the lookup fails,
		// the row keeps its earlier content.
		Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(unitInfo.m_Ship.ShipUID);
		if (null == ship)
			return;

		SetText(Components.Able_Itembox_Label_Tier, PublicUIMethod.GetTierString(ship.GetTier()));

		// Sprite names pad the kind to three digits, so kind 7 becomes Ship_007.
		SetSprite(Components.Able_Itembox_Ship, string.Format("Ship_{0:D3}", ship.ShipKind), false);
		SetSprite(Components.Able_Itembox_Ship_Type, PublicUIMethod.GetShipTypeString(ship.GetClass()), false);
		SetText(Components.Able_Info_Label_Ship_Name, ship.GetShipName(true));
		SetText(Components.Able_Info_Label_FleetDapacity_Number, ship.GetCurMaxLodage().ToString());

		ship.InitCalcDuability();
		int curShipDurability = ship.ShipDuability;
		int maxShipDurability = ship.m_maxDurability;
		// The label never shows less than 1, but the gauge below divides the raw durability, so a
		// ship at 0 shows "1 / max" with an empty bar.
		if (curShipDurability <= 0)
			curShipDurability = 1;

		string result = GridDetailInfo.MakeStringDetail(curShipDurability, maxShipDurability);
		SetText(Components.Able_Info_Label_Ship_Durability_Number, result);

		UIProgressBar kProgerssBar = GetControl<UIProgressBar>(Components.Able_Info_Ship_Durability_Gauge);
		if (null != kProgerssBar)
		{
			// Fill is clamped to 0..1; for example, 250 of 1000 gives 0.25, which is above 0.1, so
			// the gauge takes COLOR_0009.
			float fillAmount = ship.ShipDuability / (float)ship.m_maxDurability;
			if (fillAmount > 1f)
			{
				fillAmount = 1f;
			}
			else if (fillAmount < 0f)
			{
				fillAmount = 0f;
			}
			kProgerssBar.value = fillAmount;

			if (fillAmount > 0.1f)
			{
				SetSpriteColor(Components.Able_Info_Ship_Gauge, CommonUiColorInfo.Find(COLOR_INDEX.COLOR_0009));
			}
			else
			{
				SetSpriteColor(Components.Able_Info_Ship_Gauge, CommonUiColorInfo.Find(COLOR_INDEX.COLOR_0008));
			}
		}

		// The repair panel is hidden first and shown again only while the ship is repairing.
		SetActive(Components.Detail_Ship_Repair, false);

		if (ship.IsShipRepairing)
		{
			SetActive(Components.Detail_Ship_Repair, true);
			string repairText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_HANGAR_LISTBOOK_BUTTON_STAT_REPAIR"));
			SetText(Components.Ship_Label_Repair, repairText);
			long targetID = ship.ShipUID;
			GameDefine.eCOMMAND_TYPE cType = GameDefine.eCOMMAND_TYPE.SHIP_REPAIR;
			// Looks up the SHIP_REPAIR work entry for this UID; 0 comes back if none is found,
			// which stops Update's countdown.
			GetRepairCompleteTime(targetID, cType, out _completeTime);
		}
	}

	public void UpdateSquadronInfo()
	{
		FieldCarrierUnit_Squadron unitInfo = info as FieldCarrierUnit_Squadron;
		if (unitInfo == null)
			return;

		// The squadron is fetched live by ID, but its grade comes from the static data and the
		// repair check below uses the stored m_Squadron.
		Squadron squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(unitInfo.m_Squadron.m_lSquadronID);
		if (null == squadron)
			return;

		short iGrade = unitInfo.m_NrSquadronData.Grade;
		string SpriteKey = PublicUIMethod.GetSquadronGradeStringKey(iGrade);

		SetText(Components.Able_Itembox_Label_Grade, SpriteKey);
		SetTextColor(Components.Able_Itembox_Label_Grade, PublicUIMethod.GetColorAircraftGrade(iGrade));
		SpriteKey = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), squadron.m_sSquadronLevel);
		SetText(Components.Able_Itembox_Label_Level, SpriteKey);

		SpriteKey = string.Format("Aircraft_{0:D3}", squadron.m_iAircraftKind);
		SetSprite(Components.Able_Itembox_Air, SpriteKey, false);

		// The crowd control index maps to a kind, and the kind maps to its type icon.
		int kind = Datas.CrowdControlInfo.Find(squadron.m_CrowdIndex).Kind;
		SpriteKey = CrowdControlUiInfo.Find(kind).Icon;
		SetSprite(Components.Able_Itembox_Air_Type, SpriteKey, false);
		SetActive(Components.Able_Itembox_Sprite_Bunker, squadron.IsBunkerUnit);
		SetText(Components.Able_Info_Label_Air_Name, ValtaNix.NTextManager.Instance.GetText(squadron.GetName()));
	
		// Four pips: the first m_sAircraftCount take COLOR_0011 and the rest COLOR_0012, so a
		// count of 3 colours pips 1 to 3 one way and pip 4 the other. Adding i to
		// Able_Air_Amount_1 requires the four members to stay consecutive in Components.
		for (int i = 0; i < 4; ++i)
		{
			UnityEngine.Color color = CommonUiColorInfo.Find(COLOR_INDEX.COLOR_0012);
			if (i < squadron.m_sAircraftCount)
			{
				color = CommonUiColorInfo.Find(COLOR_INDEX.COLOR_0011);
			}
			SetSpriteColor((Components.Able_Air_Amount_1 + i), color);
		}

		int curDur = squadron.GetCurDurablilty();
		int maxDur = squadron.GetMaxDurability();
		// Unlike the ship path, the clamped value also feeds the gauge, so a squadron at 0
		// durability still shows a fill of 1/max.
		if (curDur <= 0)
			curDur = 1;

		SetText(Components.Able_Info_Label_Air_Durability_Number, GridDetailInfo.MakeStringDetail(curDur, maxDur));
		
		UIProgressBar kProgerssBar = GetControl<UIProgressBar>(Components.Able_Info_Air_Durability_Gauge);
		if (null != kProgerssBar)
		{
			float fillAmount = curDur / (float)maxDur;
			if (fillAmount > 1f)
			{
				fillAmount = 1f;
			}
			else if (fillAmount < 0f)
			{
				fillAmount = 0f;
			}
			kProgerssBar.value = fillAmount;

			if (fillAmount > 0.1f)
			{
				SetSpriteColor(Components.Able_Info_Air_Gauge, CommonUiColorInfo.Find(COLOR_INDEX.COLOR_0009));
			}
			else
			{
				SetSpriteColor(Components.Able_Info_Air_Gauge, CommonUiColorInfo.Find(COLOR_INDEX.COLOR_0008));
			}
		}

		SetActive(Components.Detail_Air_Repair, false);
		if (unitInfo.m_Squadron.IsSquadronRepairing())
		{
			SetActive(Components.Detail_Air_Repair, true);
			string repairText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_HANGAR_LISTBOOK_BUTTON_STAT_REPAIR"));
			SetText(Components.Air_Label_Repair, repairText);
			long targetID = unitInfo.m_Squadron.m_lSquadronID;
			GameDefine.eCOMMAND_TYPE cType = GameDefine.eCOMMAND_TYPE.SQUADRON_DURABILITY;
			GetRepairCompleteTime(targetID, cType, out _completeTime);
		}
	}

	public void UpdateArmyInfo()
	{
		FieldCarrierUnit_Army unitInfo = info as FieldCarrierUnit_Army;
		if (unitInfo == null)
			return;

		// Kind serves as the tier, so 5 yields the sprite Tier_005.
		int tier = unitInfo.m_NrArmyData.Kind;
		SetText(Components.Able_Itembox_Label_Army_Tier, PublicUIMethod.GetTierString(tier).ToString());

		string SpriteKey = string.Empty;
		SpriteKey = string.Format("Tier_{0:D3}", tier);
		SetSprite(Components.Able_Itembox_Army, SpriteKey, false);

		GameDefine.eUNIT_CLASS_TYPE type = (GameDefine.eUNIT_CLASS_TYPE)unitInfo.m_NrArmyData.ArmyClass;
		SpriteKey = string.Format("{0}", PublicUIMethod.GetArmyTypeString_Common(type));
		SetSprite(Components.Able_Itembox_Army_Type, SpriteKey, false);
		SetText(Components.Able_Info_Label_Army_Name, ValtaNix.NTextManager.Instance.GetText(unitInfo.m_NrArmyData.Name));

		SetText(Components.Able_Info2_1_Label_Name, ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_CURRENT_ARMY"));
		SetText(Components.Able_Info2_1_Label_Number, unitInfo.m_FreightCount.ToString());

		SetText(Components.Able_Info2_2_Label_Name, ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_DAMAGED_ARMY"));
		SetText(Components.Able_Info2_2_Label_Number, unitInfo.m_HospitalCount.ToString());

		// Army rows never show the repair panel and never set a countdown.
		SetActive(Components.Detail_Army_Repair, false);
	}

	public FieldCarrierUnit_BaseInfo GetInfo()
	{
		return info;
	}

	/// <summary>
	/// Opens a detail popup for the row's type: ships and squadrons open different form types from
	/// the same Popup_Hangar_2 resource, while armies reuse an existing BarrackDetailDlg found by
	/// type name.
	/// </summary>
	public void OnClick_Detail()
	{
		switch (info.m_eGridType)
		{
			case FieldCarrierUnit_BaseInfo.GridType.eGridTypeShip:
				{
					FieldCarrierUnit_Ship unitInfo = info as FieldCarrierUnit_Ship;
					if (unitInfo != null)
					{
						ShipyardDetailDlg dlg = UIFormManager.Instance.OpenUIForm<ShipyardDetailDlg>("Popup_Hangar_2");
						if (dlg)
						{
							dlg.IsFromBunker = false;
							dlg.InitPopUp(unitInfo.m_Ship.ShipKind, unitInfo.m_Ship);
						}
					}
				}
				break;
			case FieldCarrierUnit_BaseInfo.GridType.eGridTypeAir:
				{
					FieldCarrierUnit_Squadron unitInfo = info as FieldCarrierUnit_Squadron;
					if (unitInfo != null)
					{
						Popup_Hangar.eCurrentType popType = Popup_Hangar.eCurrentType.eTypeCarrierSquadronDetail;
						Popup_Hangar popupHangar = UIFormManager.Instance.OpenUIForm<Popup_Hangar>("Popup_Hangar_2");
						if (popupHangar != null)
						{
							popupHangar.InitPopUp(popType, unitInfo.m_Squadron, unitInfo.m_NrSquadronData);
						}
					}
				}
				break;
			case FieldCarrierUnit_BaseInfo.GridType.eGridTypeArmy:
				{
					FieldCarrierUnit_Army unitInfo = info as FieldCarrierUnit_Army;
					if (unitInfo != null)
					{
						BarrackDetailDlg dlg = UIFormManager.Instance.GetUIForm<BarrackDetailDlg>(typeof(BarrackDetailDlg).Name);
						if (dlg)
						{
							dlg.currentTier = unitInfo.m_NrArmyData.Kind;
							// Passes the total count, so 40 carried plus 10 damaged gives 50; the
							// tier is set before Open.
							dlg.SetOnlyDetialInfo(true, unitInfo.m_FreightCount + unitInfo.m_HospitalCount);
							dlg.Open();
						}
					}
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Gathers the work entries of the given command type into a fresh dictionary and returns the
	/// COMPLETETIME of the first entry, in enumeration order, whose TARGET_IDX equals unitID, or 0
	/// when none matches or the list is empty.
	/// </summary>
	private void GetRepairCompleteTime(long unitID, GameDefine.eCOMMAND_TYPE commandType, out long CompleteTime)
	{

		Dictionary<long, WORK_INFO> dicWorkInfo = new Dictionary<long, WORK_INFO>();
		NrTSingleton<Territory>.Instance.GetWorkDic(dicWorkInfo, commandType);
		// Set before the early return so every path assigns the out value.
		CompleteTime = 0;
		if (0 >= dicWorkInfo.Count)
			return ;

		var en = dicWorkInfo.GetEnumerator();
		while (en.MoveNext())
		{
			if (en.Current.Value.TARGET_IDX == unitID)
			{
				CompleteTime = en.Current.Value.COMPLETETIME;
				break;
			}
		}
	}

}
