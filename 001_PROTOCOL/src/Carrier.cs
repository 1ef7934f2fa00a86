/*
 * Holds one carrier's client-side state: its ID, kind, level, status, durability, position,
 * freight entries and the current stats after buffs are applied. The SetCarrierInfo overloads fill
 * the raw fields and then call SetCarrierBaseStat. That method looks up the table row for the
 * kind, adds or removes anchor buffs depending on position, links the carrier's buff manager to
 * the user's, and recomputes max durability. SetCarrierUpgradeBuff recomputes the cur* stats from
 * the row's spec values through the carrier's buff manager. The freight dictionary drives the
 * counts and IsNeedOrganize. The remaining methods build UI grid rows that compare current stats
 * with the entry fetched for the same Group with argument 1, or with a next-upgrade entry.
 */
using System;
using System.Collections.Generic;
using GameLogic.BuffEx;
using GameLogic.Field;
using ValtaNix;
using PROTOCOL.COMMON;
using UnityEngine;

public class Carrier
{
	/// <summary>
	/// Current durability, written through Value by both SetCarrierInfo overloads; detail rows and
	/// IsNeedCarrierRepair read it from here.
	/// </summary>
	public ObservableValue<int> m_iCarrierDuability = new ObservableValue<int>(0);

	public int m_iPosX;

	public int m_iPosY;

	/// <summary>
	/// Key for the per-carrier buff manager and the territory controller lookup, so it must be set
	/// before those are used; Clear resets it to 0.
	/// </summary>
	public long m_iCarrierID;

	public int m_iCarrierKind;

	public int m_iCarrierLevel;

	/// <summary>
	/// Only bit 0 is tested in this class, by IsNeedCarrierRepair, to choose the durability target.
	/// </summary>
	public int m_iCarrierStatus;

	/// <summary>
	/// Repair target used when status bit 0 is set; GetCarrierDetailInfo also shows it in field
	/// mode.
	/// </summary>
	public int m_iCarrierMaxRepairDuability;

	/// <summary>
	/// Copied into curCarrierExtraReapirCostRate by SetCarrierUpgradeBuff; no buff is applied to
	/// it.
	/// </summary>
	public double carrierExtraRepairCostRate;

	public int CarrierInterceptionMissileRatio;

	/// <summary>
	/// The cur* fields below are derived values: SetCarrierUpgradeBuff recomputes them, and
	/// InitCurStat zeroes most of them.
	/// </summary>
	public int curSquadronCapacity;

	public int curSpecArmyCapacity;

	public int curSpecShipCapacity;

	/// <summary>
	/// Also written by InitCalcDuability unless the user's useServerCarrierDurability flag is set.
	/// </summary>
	public int curCarrierMaxDurability;

	public double curSpecSelfRepairPenalty;

	public int curArmyRepairCapacity;

	public int curAirCraftRange;

	public double curCarrierExtraReapirCostRate;

	public string curCarrierInstruction = string.Empty;

	public int curCarrierInterceptionMissileRatio;

	/// <summary>
	/// Table row for m_iCarrierKind. It stays null until SetCarrierBaseStat finds the kind, and
	/// many methods return early or empty lists while it is null.
	/// </summary>
	private Datas.CarrierInfoData m_NrCarrierDataInfo;

	/// <summary>
	/// Keyed by freightKind widened to long. Entries with freightType 0 are the unit entries used
	/// by FreightUnitDic and IsNeedOrganize.
	/// </summary>
	public Dictionary<long, CARRIER_FREIGHT_INFO> freightInfoDic = new Dictionary<long, CARRIER_FREIGHT_INFO>();

	/// <summary>
	/// Written only by the SetCarrierInfo overloads; a value of 0 makes SetCarrierBaseStat add the
	/// anchor buffs.
	/// </summary>
	private int m_CarrierPosition = 10000;

	public Hospital carrierHospital = new Hospital();

	/// <summary>
	/// Its i64CarrierID must be above 0 for GetCarrierCamoInfo to return it.
	/// </summary>
	private CARRIER_SAIL_PAINTING sailPaintingInfo = new CARRIER_SAIL_PAINTING();

	/// <summary>
	/// Looked up by m_iCarrierID on every call, so a changed ID switches to another manager.
	/// </summary>
	private BuffCarrierManager GetBuffCarrierManager()
	{
		return BuffStatManager.GetCarrier(m_iCarrierID);
	}

	/// <summary>
	/// Builds a new dictionary on every read, holding only freightType 0 entries. The values are
	/// the same objects held in freightInfoDic, so changing them changes the stored entries.
	/// </summary>
	public Dictionary<long, CARRIER_FREIGHT_INFO> FreightUnitDic
	{
		get
		{
			Dictionary<long, CARRIER_FREIGHT_INFO> dic = new Dictionary<long, CARRIER_FREIGHT_INFO>();
			Dictionary<long, CARRIER_FREIGHT_INFO>.Enumerator enumerator = freightInfoDic.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Value.freightType == 0)
				{
					dic.Add(enumerator.Current.Key, enumerator.Current.Value);
				}
			}
			return dic;
		}
	}

	public int Position
	{
		get
		{
			return m_CarrierPosition;
		}
	}

	/// <summary>
	/// Removes the anchor buffs while the table row is still set, then zeroes the ID; freight and
	/// the row are left in place.
	/// </summary>
	public void Clear()
	{
		RemoveCarrierAnchorBuff();
		m_iCarrierID = 0L;
	}

	public void ArmyFreightClear()
	{
		freightInfoDic.Clear();
	}

	/// <summary>
	/// Buffs are removed before the row is nulled, because RemoveCarrierAnchorBuff returns early
	/// when the row is null.
	/// </summary>
	public void InitCarrierDataInfo()
	{
		RemoveCarrierAnchorBuff();
		m_NrCarrierDataInfo = null;
	}

	public Datas.CarrierInfoData GetNrCarrierData()
	{
		return m_NrCarrierDataInfo;
	}

	public void SetCarrierStatus(int Status)
	{
		m_iCarrierStatus = Status;
	}

	/// <summary>
	/// Fields are assigned first because SetCarrierBaseStat reads kind, position, level and ID.
	/// </summary>
	public void SetCarrierInfo(long carrierID, int carrierKind, int carrierDuability, int carrierMaxRepairDuability, int CarrierStatus, int carrierPosition, int carrierLevel)
	{
		m_iCarrierID = carrierID;
		m_iCarrierKind = carrierKind;
		m_iCarrierDuability.Value = carrierDuability;
		m_iCarrierMaxRepairDuability = carrierMaxRepairDuability;
		m_iCarrierStatus = CarrierStatus;
		m_CarrierPosition = carrierPosition;
		m_iCarrierLevel = carrierLevel;
		SetCarrierBaseStat(NrTSingleton<User>.Instance.GetBuffStatManager());
	}

	/// <summary>
	/// Same as the other overload, with values taken from a CARRIER_INFO.
	/// </summary>
	public void SetCarrierInfo(CARRIER_INFO carrierInfo)
	{
		m_iCarrierID = carrierInfo.CarrierID;
		m_iCarrierKind = carrierInfo.CarrierKind;
		m_iCarrierDuability.Value = carrierInfo.CarrierDuarbility;
		m_iCarrierMaxRepairDuability = carrierInfo.CarrierMaxRepaireDuarbility;
		m_iCarrierStatus = carrierInfo.CarrierStatus;
		m_CarrierPosition = carrierInfo.CarrierPosition;
		m_iCarrierLevel = carrierInfo.CarrierLevel;
		SetCarrierBaseStat(NrTSingleton<User>.Instance.GetBuffStatManager());
	}

	/// <summary>
	/// If the kind has no table row, it returns at once, leaving the previous row, buffs and max
	/// durability unchanged.
	/// </summary>
	public void SetCarrierBaseStat(BuffStatManager buffStatManager)
	{
		Datas.CarrierInfoData nrCarrierData = Datas.CarrierInfo.Find(m_iCarrierKind);
		if (nrCarrierData == null)
		{
			return;
		}
		m_NrCarrierDataInfo = nrCarrierData;
		if (m_CarrierPosition == 0)
		{
			AddCarrierAnchorBuff(m_iCarrierLevel);
		}
		else
		{
			RemoveCarrierAnchorBuff();
		}
		// Set before InitCalcDuability, which reads durability through this same manager.
		GetBuffCarrierManager().Parent = buffStatManager;
		InitCalcDuability();
	}

	/// <summary>
	/// Adds each of the row's buff kinds at the given level to the user's BUFF_CARRIER_ANCHOR owner
	/// slot; it does nothing without a row.
	/// </summary>
	internal void AddCarrierAnchorBuff(int level)
	{
		if (m_NrCarrierDataInfo == null)
		{
			return;
		}
		for (int i = 0; i < m_NrCarrierDataInfo.BuffKindLength; i++)
		{
			int buffKind = m_NrCarrierDataInfo.GetBuffKind(i);
			NrTSingleton<User>.Instance.GetBuffStatManager()[(int)DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_CARRIER_ANCHOR].AddBuff(buffKind, level);
		}
	}

	/// <summary>
	/// Deletes from the anchor slot the buff kinds listed in whatever row is current at the time of
	/// the call.
	/// </summary>
	internal void RemoveCarrierAnchorBuff()
	{
		if (m_NrCarrierDataInfo == null)
		{
			return;
		}
		for (int i = 0; i < m_NrCarrierDataInfo.BuffKindLength; i++)
		{
			int buffKind = m_NrCarrierDataInfo.GetBuffKind(i);
			NrTSingleton<User>.Instance.GetBuffStatManager()[(int)DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_CARRIER_ANCHOR].DeleteBuff(buffKind);
		}
	}

	/// <summary>
	/// With the server flag off, max durability is the buffed SpecDurability rounded up, e.g.
	/// 1234.2 becomes 1235. It dereferences the row, so a row must be set.
	/// </summary>
	public void InitCalcDuability()
	{
		if (!NrTSingleton<User>.Instance.useServerCarrierDurability)
		{
			curCarrierMaxDurability = (int)Math.Ceiling(GetBuffCarrierManager().GetDurability(m_NrCarrierDataInfo.SpecDurability));
		}
	}

	/// <summary>
	/// Acts only when a controller exists for this ID; the bool cast uses Unity's object existence
	/// check.
	/// </summary>
	public void UpdateCarrierHeadUpIcon()
	{
		TerritoryCarrierController carrierController = TerritoryController.Instance.GetCarrierController(m_iCarrierID);
		if ((bool)carrierController)
		{
			carrierController.DeleteOrganize();
			carrierController.ShowHeadupDlg();
		}
	}

	/// <summary>
	/// True when any unit entry with a positive max holds less than its max (e.g. cur 3 of max 5),
	/// or when the total load is below capacity. With no entries, it is true whenever
	/// GetCurCapUnits is above 0.
	/// </summary>
	public bool IsNeedOrganize()
	{
		Dictionary<long, CARRIER_FREIGHT_INFO>.Enumerator enumerator = freightInfoDic.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.Value.freightType == 0 && enumerator.Current.Value.maxLodage > 0 && enumerator.Current.Value.curLodage < enumerator.Current.Value.maxLodage)
			{
				return true;
			}
		}
		// This total counts every freight type, not only units.
		if (GetTotalFreightCount() < GetCurCapUnits())
		{
			return true;
		}
		return false;
	}

	internal void SetCarrierSailPaintingInfo(ref PROTOCOL.FLATBUFFERS.CARRIER_SAIL_PAINTING_INFO data)
	{
		SetCarrierSailPaintingInfo(data.CarrierID, data.CType, data.CPattern, data.CMask);
	}

	public void SetCarrierSailPaintingInfo(long carrierid, uint type, uint pattern, ushort mask)
	{
		sailPaintingInfo.i64CarrierID = carrierid;
		sailPaintingInfo.carrierType = type;
		sailPaintingInfo.carrierPattern = pattern;
		sailPaintingInfo.carrierMask = mask;
	}

	/// <summary>
	/// Returns the held instance itself. Null is returned when no painting carrier ID above 0 has
	/// been set.
	/// </summary>
	public CARRIER_SAIL_PAINTING GetCarrierCamoInfo()
	{
		if (sailPaintingInfo == null)
		{
			return null;
		}
		if (sailPaintingInfo.i64CarrierID <= 0)
		{
			return null;
		}
		return sailPaintingInfo;
	}

	/// <summary>
	/// Example: status 3 has bit 0 set, so durability 80 is compared with the repair max 100 and
	/// the result is true. Equal values give false.
	/// </summary>
	public bool IsNeedCarrierRepair()
	{
		bool arrivePortBattleCarrier = (m_iCarrierStatus & 1) == 1;
		int needDuability = (arrivePortBattleCarrier ? m_iCarrierMaxRepairDuability : curCarrierMaxDurability);
		if (m_iCarrierDuability.Value < needDuability)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Spec values are passed through the buff manager. Durability is rounded up and the capacities
	/// and ratios are rounded down. Aircraft range and ship capacity are copied without buffs.
	/// </summary>
	public void SetCarrierUpgradeBuff(int skillKind = 0)
	{
		if (m_NrCarrierDataInfo == null)
		{
			return;
		}
		// InitCurStat clears curCarrierInstruction, and nothing below sets it again.
		InitCurStat();
		curSquadronCapacity = (int)Math.Floor(GetBuffCarrierManager().GetSquadronCapacity(m_NrCarrierDataInfo.SpecSquadronCapacity));
		curSpecArmyCapacity = (int)Math.Floor(GetBuffCarrierManager().GetArmyCapacity(m_NrCarrierDataInfo.SpecArmyCapacity));
		curArmyRepairCapacity = (int)Math.Floor(GetBuffCarrierManager().GetArmyRepairCapacity(m_NrCarrierDataInfo.SpecArmyRepairCapacity));
		curCarrierMaxDurability = (int)Math.Ceiling(GetBuffCarrierManager().GetDurability(m_NrCarrierDataInfo));
		curCarrierInterceptionMissileRatio = (int)Math.Floor(GetBuffCarrierManager().GetInterceptionMissileRatio(m_NrCarrierDataInfo.CarrierInterceptionMissileRatio));
		// Floored to an int and then stored in a double field, so fractions are lost.
		curSpecSelfRepairPenalty = (int)Math.Floor(GetBuffCarrierManager().GetSelfRepiar(m_NrCarrierDataInfo.SpecSelfRepairPenalty));
		curAirCraftRange = m_NrCarrierDataInfo.SpecAircraftRange;
		curSpecShipCapacity = m_NrCarrierDataInfo.SpecShipCapacity;
		curCarrierExtraReapirCostRate = carrierExtraRepairCostRate;
		// With the server flag off, this replaces the whole-row durability value computed above
		// with the SpecDurability-based one.
		InitCalcDuability();
	}

	/// <summary>
	/// An existing kind gets only curLodage added, and only when the carrier IDs match: stored 4
	/// plus incoming 3 gives 7. maxLodage is left as is, and an ID mismatch is ignored. A new kind
	/// stores the caller's object itself.
	/// </summary>
	public void AddCarrierFreight(CARRIER_FREIGHT_INFO freight)
	{
		if (freightInfoDic.ContainsKey(freight.freightKind))
		{
			if (freightInfoDic[freight.freightKind].carrierID == freight.carrierID)
			{
				freightInfoDic[freight.freightKind].curLodage += freight.curLodage;
			}
		}
		else
		{
			freightInfoDic.Add(freight.freightKind, freight);
		}
	}

	/// <summary>
	/// Unlike the other overload, this replaces the whole entry with a fresh object instead of
	/// adding loads.
	/// </summary>
	public void AddCarrierFreight(PROTOCOL.FLATBUFFERS.CARRIER_FREIGHT freight)
	{
		CARRIER_FREIGHT_INFO dat = new CARRIER_FREIGHT_INFO();
		dat.carrierID = freight.CarrierID;
		dat.freightType = freight.FreightType;
		dat.freightKind = freight.FreightKind;
		dat.curLodage = freight.CurLodage;
		dat.maxLodage = freight.MaxLodage;
		if (freightInfoDic.ContainsKey(freight.FreightKind))
		{
			freightInfoDic[freight.FreightKind] = dat;
		}
		else
		{
			freightInfoDic.Add(freight.FreightKind, dat);
		}
	}

	/// <summary>
	/// Does not touch curCarrierInterceptionMissileRatio or curCarrierExtraReapirCostRate.
	/// </summary>
	public void InitCurStat()
	{
		curCarrierMaxDurability = 0;
		curSquadronCapacity = 0;
		curSpecArmyCapacity = 0;
		curSpecShipCapacity = 0;
		curSpecSelfRepairPenalty = 0.0;
		curArmyRepairCapacity = 0;
		curAirCraftRange = 0;
		curCarrierInstruction = string.Empty;
	}

	/// <summary>
	/// A negative loadageType matches any type, and a freightKind of 0 or less matches any kind.
	/// Example: entries type 0/kind 5 cur 2 max 4 and type 1/kind 7 cur 1 max 3 give 2 for
	/// loadageType 0, and 4 with bMaxCount.
	/// </summary>
	public int GetFreightCount(int loadageType = -1, int freightKind = -1, bool bMaxCount = false)
	{
		int count = 0;
		int freightCount = freightInfoDic.Count;
		int loopCount = 0;
		Dictionary<long, CARRIER_FREIGHT_INFO>.Enumerator enumerator = freightInfoDic.GetEnumerator();
		while (enumerator.MoveNext() && loopCount <= freightCount)
		{
			if (loadageType >= 0 && enumerator.Current.Value.freightType != loadageType)
			{
				continue;
			}
			if (freightKind > 0 && enumerator.Current.Value.freightKind != freightKind)
			{
				continue;
			}
			if (!bMaxCount)
			{
				count += enumerator.Current.Value.curLodage;
			}
			else
			{
				count += enumerator.Current.Value.maxLodage;
			}
			loopCount++;
		}
		return count;
	}

	/// <summary>
	/// Sums curLodage, or maxLodage when bMaxCount is set, over every entry regardless of type.
	/// </summary>
	public int GetTotalFreightCount(bool bMaxCount = false)
	{
		int count = 0;
		int loopCount = 0;
		int freightCount = freightInfoDic.Count;
		Dictionary<long, CARRIER_FREIGHT_INFO>.Enumerator enumerator = freightInfoDic.GetEnumerator();
		while (enumerator.MoveNext() && loopCount <= freightCount)
		{
			if (!bMaxCount)
			{
				count += enumerator.Current.Value.curLodage;
			}
			else
			{
				count += enumerator.Current.Value.maxLodage;
			}
			loopCount++;
		}
		return count;
	}

	/// <summary>
	/// Returns the cached army capacity when it is above 0. Otherwise it recomputes it from the
	/// row, so a computed 0 is recomputed on every call. Without a row, it returns the cached value
	/// as is.
	/// </summary>
	public int GetCurCapUnits()
	{
		if (m_NrCarrierDataInfo == null)
		{
			return curSpecArmyCapacity;
		}
		if (curSpecArmyCapacity > 0)
		{
			return curSpecArmyCapacity;
		}
		curSpecArmyCapacity = (int)Math.Floor(GetBuffCarrierManager().GetArmyCapacity(m_NrCarrierDataInfo.SpecArmyCapacity));
		return curSpecArmyCapacity;
	}

	/// <summary>
	/// An existing entry gets only cur and max updated; its type and carrierID stay. A new kind
	/// stores a copy, not the caller's object.
	/// </summary>
	public void SetCarrierFreightInfo(CARRIER_FREIGHT_INFO info)
	{
		if (freightInfoDic.TryGetValue(info.freightKind, out var freightInfo))
		{
			freightInfo.curLodage = info.curLodage;
			freightInfo.maxLodage = info.maxLodage;
			return;
		}
		freightInfo = new CARRIER_FREIGHT_INFO();
		freightInfo.carrierID = info.carrierID;
		freightInfo.freightType = info.freightType;
		freightInfo.freightKind = info.freightKind;
		freightInfo.curLodage = info.curLodage;
		freightInfo.maxLodage = info.maxLodage;
		freightInfoDic.Add(info.freightKind, freightInfo);
	}

	/// <summary>
	/// Creates an entry without assigning carrierID, and updates an existing one the same way as
	/// the other overload.
	/// </summary>
	public void SetCarrierFreightInfo(int freightType, int freightKind, int curLodage, int maxLodage, int reminderHP = 0)
	{
		CARRIER_FREIGHT_INFO carrierFreight = null;
		long key = freightKind;
		if (freightInfoDic.TryGetValue(key, out carrierFreight))
		{
			carrierFreight.curLodage = curLodage;
			carrierFreight.maxLodage = maxLodage;
		}
		else
		{
			carrierFreight = new CARRIER_FREIGHT_INFO();
			carrierFreight.freightType = freightType;
			carrierFreight.freightKind = freightKind;
			carrierFreight.curLodage = curLodage;
			carrierFreight.maxLodage = maxLodage;
			freightInfoDic.Add(freightKind, carrierFreight);
		}
	}

	/// <summary>
	/// Runs only while the main stage is "FieldStage". A missing field object, GameObject or dye
	/// component ends it silently; Unity's == null also treats destroyed objects as null.
	/// </summary>
	public static void UpdateFieldCarrierAircraft(long lCarrierID)
	{
		if (GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			FieldObject fieldObject = FieldMapManager.Get(FieldType.PARTIZAN_ISLAND).fManager.GetFieldObject_Carrier(lCarrierID);
			if (!(fieldObject == null))
			{
				GameObject carrierObj = fieldObject.GetRealObject();
				if (!(carrierObj == null))
				{
					CarrierDyeController CarrierDye = carrierObj.GetComponent<CarrierDyeController>();
					if (CarrierDye != null)
					{
						CarrierDye.ShowCarrierOnAircraft(lCarrierID);
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts deployed ships across the user's ship and bunker dictionaries; no carrier ID is
	/// checked.
	/// </summary>
	public int GetShipCountInCarrier()
	{
		int totalCnt = 0;
		User instance = NrTSingleton<User>.Instance;
		Dictionary<long, Ship>.Enumerator enumerator = instance._dicShipInfo.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Ship ship = enumerator.Current.Value;
			if (ship != null && ship.IsDeploy)
			{
				totalCnt++;
			}
		}
		enumerator = instance._dicShipBunkerInfo.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Ship bunkerShip = enumerator.Current.Value;
			if (bunkerShip != null && bunkerShip.IsDeploy)
			{
				totalCnt++;
			}
		}
		return totalCnt;
	}

	/// <summary>
	/// Same count as GetShipCountInCarrier, for the user's squadron and squadron bunker
	/// dictionaries.
	/// </summary>
	public int GetSquadronCountInCarrier()
	{
		int totalCnt = 0;
		User instance = NrTSingleton<User>.Instance;
		Dictionary<long, Squadron>.Enumerator enumerator = instance.m_DicSquadron.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Squadron squadron = enumerator.Current.Value;
			if (squadron != null && squadron.IsDeploy)
			{
				totalCnt++;
			}
		}
		enumerator = instance.m_DicSquadronBunkerInfo.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Squadron bunkerSquadron = enumerator.Current.Value;
			if (bunkerSquadron != null && bunkerSquadron.IsDeploy)
			{
				totalCnt++;
			}
		}
		return totalCnt;
	}

	/// <summary>
	/// Builds rows 3 to 11. Field mode shows live durability and loaded counts; otherwise each row
	/// shows the gain over the Group entry. The delegate captures fAmount itself, so each row gets
	/// its value at call time, and only row 3 sets it.
	/// </summary>
	public void GetCarrierDetailInfo(bool IsField, out List<object> objectList)
	{
		List<object> objectListTemp = new List<object>();
		if (m_NrCarrierDataInfo == null)
		{
			objectList = objectListTemp;
			return;
		}
		Datas.CarrierInfoData nrOriginalInfo = Datas.CarrierInfo.GetGroupbyCarrierInfo(m_NrCarrierDataInfo.Group, 1);
		if (nrOriginalInfo == null)
		{
			objectList = objectListTemp;
			return;
		}
		float fAmount = 0f;
		Action<int, string, string> itemAdd = delegate(int index, string curInfo, string addInfo)
		{
			GridItem_CarrierDetailInfo objGrid = new GridItem_CarrierDetailInfo();
			objGrid.SetInfo(index, curInfo, addInfo, IsField, true, fAmount);
			objectListTemp.Add(objGrid);
		};
		int rowIndex = 0;
		string curText = string.Empty;
		string addText = string.Empty;
		double fCur = 0.0;
		double fAdd = 0.0;
		fCur = (IsField ? m_iCarrierDuability.Value : curCarrierMaxDurability);
		// Example in field mode: durability 600 and repair max 800 give add text "800" and fAmount
		// 0.75. Outside field mode, max 1200 against a base of 1000 gives "200".
		fAdd = (IsField ? m_iCarrierMaxRepairDuability : fCur - nrOriginalInfo.SpecDurability);
		curText = fCur.ToString();
		addText = ((0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		rowIndex = 3;
		fAmount = (IsField ? (m_iCarrierDuability.Value / (float)fAdd) : 0f);
		itemAdd(rowIndex, curText, addText);
		rowIndex = 4;
		// Example: 900 / 1200 * 100 gives "75.0%". A max durability of 0 makes the float division
		// yield infinity or NaN.
		double repairPercent = m_iCarrierMaxRepairDuability / (float)curCarrierMaxDurability * 100f;
		fCur = (IsField ? repairPercent : 100.0);
		fAdd = 0.0;
		curText = fCur.ToString("F1") + "%";
		addText = ((!IsField && 0.0 < fAdd) ? (fAdd.ToString("F1") + "%") : string.Empty);
		itemAdd(rowIndex, curText, addText);
		rowIndex = 5;
		fCur = curSquadronCapacity;
		fAdd = fCur - nrOriginalInfo.SpecSquadronCapacity;
		curText = fCur.ToString();
		// In field mode, rows 5 to 7 show the squadrons, ships and total freight loaded, instead
		// of the gain.
		addText = (IsField ? GetSquadronCountInCarrier().ToString() : ((0.0 < fAdd) ? fAdd.ToString() : string.Empty));
		itemAdd(rowIndex, curText, addText);
		rowIndex = 6;
		fCur = curSpecShipCapacity;
		fAdd = fCur - nrOriginalInfo.SpecShipCapacity;
		curText = fCur.ToString();
		addText = (IsField ? GetShipCountInCarrier().ToString() : ((0.0 < fAdd) ? fAdd.ToString() : string.Empty));
		itemAdd(rowIndex, curText, addText);
		rowIndex = 7;
		fCur = curSpecArmyCapacity;
		fAdd = fCur - nrOriginalInfo.SpecArmyCapacity;
		curText = fCur.ToString();
		addText = (IsField ? GetTotalFreightCount().ToString() : ((0.0 < fAdd) ? fAdd.ToString() : string.Empty));
		itemAdd(rowIndex, curText, addText);
		rowIndex = 8;
		fCur = curAirCraftRange;
		fAdd = fCur - nrOriginalInfo.SpecAircraftRange;
		curText = fCur.ToString();
		addText = ((!IsField && 0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curText, addText);
		rowIndex = 9;
		// Example: 2550 / 100 gives 25.5, shown as "25.5%".
		fCur = curCarrierInterceptionMissileRatio / 100f;
		fAdd = fCur - (float)(int)nrOriginalInfo.CarrierInterceptionMissileRatio / 100f;
		curText = fCur.ToString("F1") + "%";
		addText = ((!IsField && 0.0 < fAdd) ? (fAdd.ToString("F1") + "%") : string.Empty);
		itemAdd(rowIndex, curText, addText);
		rowIndex = 10;
		// Armour and speed come straight from the table row, with no buffs.
		fCur = m_NrCarrierDataInfo.SpecArmour;
		fAdd = fCur - (double)nrOriginalInfo.SpecArmour;
		curText = fCur.ToString();
		addText = ((!IsField && 0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curText, addText);
		rowIndex = 11;
		fCur = m_NrCarrierDataInfo.SpecSpeed;
		fAdd = fCur - (double)nrOriginalInfo.SpecSpeed;
		curText = fCur.ToString();
		addText = ((!IsField && 0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curText, addText);
		objectList = objectListTemp;
	}

	/// <summary>
	/// Compares current values with the next entry's raw specs and shows the difference only when
	/// the next value is higher, e.g. squadron capacity 6 against 8 gives "2". NrNextInfo is
	/// dereferenced without a null check.
	/// </summary>
	public void GetCarrierUpgradeInfo(Datas.CarrierInfoData NrNextInfo, out List<object> objectList)
	{
		List<object> objectListTemp = new List<object>();
		if (m_NrCarrierDataInfo == null)
		{
			objectList = objectListTemp;
			return;
		}
		float fAmount = 0f;
		Action<int, string, string> itemAdd = delegate(int index, string curInfo, string addInfo)
		{
			GridItem_CarrierDetailInfo objGrid = new GridItem_CarrierDetailInfo();
			objGrid.SetInfo(index, curInfo, addInfo, false, true, fAmount);
			objectListTemp.Add(objGrid);
		};
		int rowIndex = 0;
		string curInfo = string.Empty;
		string addInfo = string.Empty;
		double lhs = 0.0;
		double rhs = 0.0;
		double fAdd = 0.0;
		lhs = curCarrierMaxDurability;
		rhs = NrNextInfo.SpecDurability;
		curInfo = lhs.ToString();
		fAdd = rhs - lhs;
		addInfo = ((0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		rowIndex = 3;
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		rowIndex = 4;
		// This row is fixed at 100% with no add text.
		lhs = 100.0;
		rhs = 0.0;
		curInfo = lhs + "%";
		addInfo = ((0.0 < rhs) ? (rhs + "%") : string.Empty);
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		rowIndex = 5;
		lhs = curSquadronCapacity;
		rhs = NrNextInfo.SpecSquadronCapacity;
		curInfo = lhs.ToString();
		fAdd = rhs - lhs;
		addInfo = ((0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		rowIndex = 6;
		lhs = curSpecShipCapacity;
		rhs = NrNextInfo.SpecShipCapacity;
		curInfo = lhs.ToString();
		fAdd = rhs - lhs;
		addInfo = ((0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		rowIndex = 7;
		lhs = curSpecArmyCapacity;
		rhs = NrNextInfo.SpecArmyCapacity;
		curInfo = lhs.ToString();
		fAdd = rhs - lhs;
		addInfo = ((0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		rowIndex = 8;
		lhs = curAirCraftRange;
		curInfo = lhs.ToString();
		fAdd = NrNextInfo.SpecAircraftRange - lhs;
		addInfo = ((0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		rowIndex = 9;
		lhs = curCarrierInterceptionMissileRatio / 100f;
		rhs = NrNextInfo.CarrierInterceptionMissileRatio / 100f;
		curInfo = lhs.ToString("F1") + "%";
		fAdd = rhs - lhs;
		addInfo = ((0.0 < fAdd) ? (fAdd.ToString("F1") + "%") : string.Empty);
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		rowIndex = 10;
		lhs = m_NrCarrierDataInfo.SpecArmour;
		curInfo = lhs.ToString();
		fAdd = (float)NrNextInfo.SpecArmour - lhs;
		addInfo = ((0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		rowIndex = 11;
		lhs = m_NrCarrierDataInfo.SpecSpeed;
		curInfo = lhs.ToString();
		fAdd = (float)NrNextInfo.SpecSpeed - lhs;
		addInfo = ((0.0 < fAdd) ? fAdd.ToString() : string.Empty);
		itemAdd(rowIndex, curInfo, addInfo.ToString());
		objectList = objectListTemp;
	}

	/// <summary>
	/// Adds one row per buff index that lies within the UI row's name, description and icon counts,
	/// has all three non-empty, and has a buff table entry. The UI row is dereferenced without a
	/// null check.
	/// </summary>
	public void GetCarrierBuffInfo(bool IsField, out List<object> objectList)
	{
		List<object> objectListTemp = new List<object>();
		if (m_NrCarrierDataInfo == null)
		{
			objectList = objectListTemp;
			return;
		}
		VaildBuffCount();
		Datas.CarrierUiInfoData nrUiInfo = Datas.CarrierUiInfo.Find(m_iCarrierKind);
		for (int i = 0; i < m_NrCarrierDataInfo.BuffKindLength; i++)
		{
			if (i < nrUiInfo.BuffNameLength)
			{
				string szBuffName = nrUiInfo.GetBuffName(i);
				if (string.IsNullOrEmpty(szBuffName))
				{
					continue;
				}
				if (i < nrUiInfo.BuffDescLength)
				{
					string szBuffDesc = nrUiInfo.GetBuffDesc(i);
					if (!string.IsNullOrEmpty(szBuffDesc) && i < nrUiInfo.IconLength)
					{
						string icon = nrUiInfo.GetIcon(i);
						if (string.IsNullOrEmpty(icon))
						{
							continue;
						}
						Datas.BuffInfoData nrBuffInfo = Datas.BuffInfo.Find(m_NrCarrierDataInfo.GetBuffKind(i));
						if (nrBuffInfo == null)
						{
							continue;
						}
						string sign = string.Empty;
						// Uses level 1 data. A percentage buff's quantity is scaled by 0.01, so
						// 1500 shows as "15%", while other buffs get an empty sign.
						float quantity = (float)nrBuffInfo.GetLevelData(1).quantity;
						if (nrBuffInfo.IsPercentage())
						{
							quantity *= 0.01f;
							sign = string.Format("{0}%", quantity);
						}
						GridItem_CarrierDetailInfo objGrid = new GridItem_CarrierDetailInfo();
						szBuffName = NTextManager.Instance.GetText(szBuffName);
						szBuffDesc = NTextManager.Instance.GetText(szBuffDesc);
						objGrid.SetBuffInfo(i, icon, szBuffName, szBuffDesc, sign, string.Empty);
						objectListTemp.Add(objGrid);
					}
				}
			}
		}
		objectList = objectListTemp;
	}

	/// <summary>
	/// Compares the row's buff-kind count with the UI row's name, description and icon counts. When
	/// several differ, the later message overwrites the earlier one. The table row must be set.
	/// </summary>
	public void VaildBuffCount()
	{
		Datas.CarrierUiInfoData nrUiInfo = Datas.CarrierUiInfo.Find(m_iCarrierKind);
		int buffKindCount = m_NrCarrierDataInfo.BuffKindLength;
		string errorMsg = string.Empty;
		if (buffKindCount != nrUiInfo.BuffNameLength)
		{
			errorMsg = string.Format("client_carrier_ui_info 'BUFF_NAME'column count[{0}] :: common_carrier_info 'BUFF_KIND'column count[{1}]", nrUiInfo.BuffNameLength, m_NrCarrierDataInfo.BuffKindLength);
		}
		if (buffKindCount != nrUiInfo.BuffDescLength)
		{
			errorMsg = string.Format("client_carrier_ui_info 'BUFF_DESC'column count[{0}] :: common_carrier_info 'BUFF_KIND'column count[{1}]", nrUiInfo.BuffDescLength, m_NrCarrierDataInfo.BuffKindLength);
		}
		if (buffKindCount != nrUiInfo.IconLength)
		{
			errorMsg = string.Format("client_carrier_ui_info 'ICON'column count[{0}] :: common_carrier_info 'BUFF_KIND'column count[{1}]", nrUiInfo.IconLength, m_NrCarrierDataInfo.BuffKindLength);
		}
	}

	/// <summary>
	/// With IsCarrier, buff rows come first, then stat rows with current values and their
	/// difference from the Group entry. Otherwise only stat rows appear, with Group values and a
	/// difference of 0. GetNrCarrierData must not be null, because its Group is read.
	/// </summary>
	public static void GetCarrierInfo(Carrier SelectCarrierInfo, bool IsCarrier, out List<object> objectList)
	{
		List<object> objectListTemp = new List<object>();
		if (SelectCarrierInfo == null)
		{
			objectList = objectListTemp;
			return;
		}
		SelectCarrierInfo.VaildBuffCount();
		int rowIndex = 0;
		string szStat = string.Empty;
		string curInfo = string.Empty;
		float buffValue = 0f;
		Datas.CarrierInfoData nrInfo = Datas.CarrierInfo.Find(SelectCarrierInfo.m_iCarrierKind);
		Datas.CarrierInfoData nrOriginalInfo = Datas.CarrierInfo.GetGroupbyCarrierInfo(SelectCarrierInfo.GetNrCarrierData().Group, 1);
		Datas.CarrierUiInfoData nrUiInfo = Datas.CarrierUiInfo.Find(SelectCarrierInfo.m_iCarrierKind);
		if (IsCarrier)
		{
			for (int j = 0; j < nrInfo.BuffKindLength; j++)
			{
				if (j < nrUiInfo.IconLength)
				{
					Datas.BuffInfoData nrBuffInfo = Datas.BuffInfo.Find(nrInfo.GetBuffKind(j));
					// The value is cast to long for the row, so a percentage 1550 scaled to 15.5
					// is passed as 15.
					buffValue = (float)nrBuffInfo.GetLevelData(1).quantity;
					if (nrBuffInfo.IsPercentage())
					{
						buffValue *= 0.01f;
					}
					szStat = NTextManager.Instance.GetText(nrUiInfo.GetBuffName(j));
					// curInfo is still empty here; it is set only after this loop.
					GridItem_MainDetailCarrierInfo objGrid = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, (long)buffValue, nrUiInfo.GetIcon(j), curInfo);
					objectListTemp.Add(objGrid);
				}
			}
		}
		double fCur = 0.0;
		double fAdd = 0.0;
		// Passed as the unit text only to the repair-capacity and interception rows.
		curInfo = PublicUIMethod.GetPercentString();
		szStat = NTextManager.Instance.GetText("UI_CARRIER_DURABILITY");
		fCur = (IsCarrier ? SelectCarrierInfo.curCarrierMaxDurability : nrOriginalInfo.SpecDurability);
		fAdd = (IsCarrier ? ((double)SelectCarrierInfo.curCarrierMaxDurability - nrOriginalInfo.SpecDurability) : 0.0);
		GridItem_MainDetailCarrierInfo statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, string.Empty, fAdd);
		// Every stat row gets the negated mode flag.
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		szStat = NTextManager.Instance.GetText("UI_CARRIER_SHIP_REPAIR_CAPACITY");
		fCur = 100.0;
		fAdd = 0.0;
		statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, curInfo, fAdd);
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		szStat = NTextManager.Instance.GetText("UI_CARRIER_SQUADRON_CAPACITY");
		fCur = (IsCarrier ? SelectCarrierInfo.curSquadronCapacity : nrOriginalInfo.SpecSquadronCapacity);
		fAdd = (IsCarrier ? ((double)SelectCarrierInfo.curSquadronCapacity - nrOriginalInfo.SpecSquadronCapacity) : 0.0);
		statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, string.Empty, fAdd);
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		szStat = NTextManager.Instance.GetText("UI_CARRIER_SHIP_CAPACITY");
		fCur = (IsCarrier ? SelectCarrierInfo.curSpecShipCapacity : nrOriginalInfo.SpecShipCapacity);
		fAdd = (IsCarrier ? ((double)SelectCarrierInfo.curSpecShipCapacity - nrOriginalInfo.SpecShipCapacity) : 0.0);
		statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, string.Empty, fAdd);
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		szStat = NTextManager.Instance.GetText("UI_CARRIER_ARMY_CAPACITY");
		fCur = (IsCarrier ? SelectCarrierInfo.curSpecArmyCapacity : nrOriginalInfo.SpecArmyCapacity);
		fAdd = (IsCarrier ? ((double)SelectCarrierInfo.curSpecArmyCapacity - nrOriginalInfo.SpecArmyCapacity) : 0.0);
		statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, string.Empty, fAdd);
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		szStat = NTextManager.Instance.GetText("UI_CARRIER_AIRCRAFT_RANGE");
		fCur = (IsCarrier ? SelectCarrierInfo.curAirCraftRange : nrOriginalInfo.SpecAircraftRange);
		fAdd = (IsCarrier ? (SelectCarrierInfo.curAirCraftRange - (float)nrOriginalInfo.SpecAircraftRange) : 0.0);
		statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, string.Empty, fAdd);
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		szStat = NTextManager.Instance.GetText("UI_CARRIER_RATIO_INTERCEPT_MISSILE");
		fCur = (IsCarrier ? ((float)SelectCarrierInfo.curCarrierInterceptionMissileRatio / 100f) : ((float)(int)nrOriginalInfo.CarrierInterceptionMissileRatio / 100f));
		fAdd = (IsCarrier ? ((float)SelectCarrierInfo.curCarrierInterceptionMissileRatio / 100f - (float)(int)nrOriginalInfo.CarrierInterceptionMissileRatio / 100f) : 0.0);
		statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, curInfo, fAdd);
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		szStat = NTextManager.Instance.GetText("UI_CARRIER_SHIP_ARMOUR");
		// Armour and speed use the current kind's raw row, with no buffs, unlike the capacity
		// rows.
		fCur = (IsCarrier ? nrInfo.SpecArmour : nrOriginalInfo.SpecArmour);
		fAdd = (IsCarrier ? ((float)nrInfo.SpecArmour - (float)nrOriginalInfo.SpecArmour) : 0.0);
		statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, string.Empty, fAdd);
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		szStat = NTextManager.Instance.GetText("UI_CARRIER_SHIP_SPEED");
		fCur = (IsCarrier ? nrInfo.SpecSpeed : nrOriginalInfo.SpecSpeed);
		fAdd = (IsCarrier ? ((float)nrInfo.SpecSpeed - (float)nrOriginalInfo.SpecSpeed) : 0.0);
		statRow = new GridItem_MainDetailCarrierInfo(rowIndex++, SelectCarrierInfo, szStat, fCur, string.Empty, string.Empty, fAdd);
		statRow.SetDataPos(!IsCarrier);
		objectListTemp.Add(statRow);
		objectList = objectListTemp;
	}
}
