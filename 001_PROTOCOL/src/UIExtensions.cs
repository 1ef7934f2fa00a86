/*
 * Extension methods that present ships and carriers in the UI and keep a per-ship cache of pooled
 * 3D models. SetUIDetail fills a fixed set of labels, showing each stat as its current value plus
 * the difference from the table's base spec through GetUpgradeString. GetShipStatusDetail builds
 * an ordered list of localized stat rows instead. MakeShipModel creates or reuses one model per
 * ship UID, and RemoveShipModel or RemoveAllShipModels hand models back to the recycle pool
 * through ReleaseModel.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.COMMON;
using DEFINE;
using Datas;
using ValtaNix;

internal static class UIExtensions
{
	/// <summary>
	/// Expects exactly twelve labels in a fixed order: class, max load, accuracy, durability, gun
	/// power to aircraft, ship and troop, fire speed, armor, speed, turn and gunpowder. Null
	/// labels, a null ship or an unknown ship kind return without touching anything, while a wrong
	/// count throws.
	/// </summary>
	public static void SetUIDetail(this Ship ship, params UILabel[] labels)
	{
		if (labels == null) return;
		if (ship == null) return;
		if (labels.Length != 12) throw new System.Exception("Ship contetns count not match.");

		ShipInfoData shipInfoData = ShipInfo.Find(ship.ShipKind);
		if (shipInfoData == null) return;

		int bonus = 0, curValue = 0;

		// Unit classes other than 2 and 3 keep the class 1 text.
		string txt = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_1");
		if (shipInfoData.UnitClass == 1)
			txt = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_1");
		else if (shipInfoData.UnitClass == 2)
			txt = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_2");
		else if (shipInfoData.UnitClass == 3)
			txt = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_3");

		labels[0].text = txt;

		// Each bonus is the current value minus the table spec, so anything above the base spec
		// appears as the bracketed bonus. Example: current 130 against spec 100 shows 130 with
		// (+30).
		bonus = (ship.GetCurMaxLodage() - shipInfoData.SpecMaxloadge);
		labels[1].text = string.Format("{0}", GetUpgradeString(ship.GetCurMaxLodage(), bonus));

		curValue = ship.GetCurAccuracy();
		bonus = (ship.GetCurAccuracy() - shipInfoData.SpecAccuracy);
		labels[2].text = string.Format("{0}", GetUpgradeString(curValue, bonus));

		curValue = ship.GetMaxDurability();
		bonus = (ship.GetMaxDurability() - shipInfoData.SpecDurability);
		// Shows the ship's current durability over the maximum, and only the maximum carries the
		// bonus.
		labels[3].text = string.Format("{0}/{1}", ship.ShipDuability, GetUpgradeString(curValue, bonus));

		curValue = ship.GetCurGunPowerToAircraft();
		bonus = (ship.GetCurGunPowerToAircraft() - shipInfoData.SpecGunpowerToAircraft);
		labels[4].text = string.Format("{0}", GetUpgradeString(curValue, bonus));

		curValue = ship.GetCurGunPowerToShip();
		bonus = (ship.GetCurGunPowerToShip() - shipInfoData.SpecGunpowerToShip);
		labels[5].text = string.Format("{0}", GetUpgradeString(curValue, bonus));

		curValue = ship.GetCurGunPowerToTroop();
		bonus = (ship.GetCurGunPowerToTroop() - shipInfoData.SpecGunpowerToTroop);
		labels[6].text = string.Format("{0}", GetUpgradeString(curValue, bonus));

		curValue = ship.GetCurFireSpeed();
		bonus = (ship.GetCurFireSpeed() - shipInfoData.SpecFireSpeed);
		labels[7].text = string.Format("{0}", GetUpgradeString(curValue, bonus));

		curValue = ship.GetCurArmor();
		bonus = (ship.GetCurArmor() - shipInfoData.SpecArmor);
		labels[8].text = string.Format("{0}", GetUpgradeString(curValue, bonus));

		// Speed is read with no buff stat kind passed.
		curValue = ship.GetCurSpeed(GameDefine.eBUFF_STAT_KIND.None);
		bonus = (ship.GetCurSpeed(GameDefine.eBUFF_STAT_KIND.None) - shipInfoData.SpecSpeed);
		labels[9].text = string.Format("{0}", GetUpgradeString(curValue, bonus));

		curValue = ship.GetCurTurn();
		bonus = (ship.GetCurTurn() - shipInfoData.SpecTurn);
		labels[10].text = string.Format("{0}", GetUpgradeString(curValue, bonus));
		
		curValue = ship.GetCurCapGunpowder();
		bonus = (ship.GetCurCapGunpowder() - shipInfoData.SpecGunpowder);
		labels[11].text = string.Format("{0}", GetUpgradeString(curValue, bonus));
	}

	/// <summary>
	/// Returns fifteen rows, each with a status type, a localized title and a value string from
	/// PublicUIMethod; isShipYard is passed through to that formatter unchanged. An unknown ship
	/// kind yields an empty list.
	/// </summary>
	public static List<Ship.ShipStatusDetailInfo> GetShipStatusDetail(this Ship ship, bool isShipYard = false)
	{
		List<Ship.ShipStatusDetailInfo> statusRows = new List<Ship.ShipStatusDetailInfo>();
		
		ShipInfoData shipInfo = ShipInfo.Find( ship.ShipKind );
		if ( shipInfo == null ) return statusRows;
		
		// Rows reach callers in the order they are added here, so a new stat goes where it should
		// appear.
		Ship.ShipStatusDetailInfo stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_CLASS,
		                                                               NTextManager.Instance.GetText( "UI_SHIP_DETAIL_CLASS" ),
		                                                               PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_CLASS, ship, shipInfo, isShipYard )
		                                                               );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_GUNPOWDER_TO_AIRCRAFT,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_GUNPOWER_AIRCRAFT" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_GUNPOWDER_TO_AIRCRAFT, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_GUNPOWDER_TO_TROOP,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_GUNPOWER_TROOP" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_GUNPOWDER_TO_TROOP, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_GUNPOWDER_TO_SHIP,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_GUNPOWER_SHIP" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_GUNPOWDER_TO_SHIP, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_CRITICAL_ATTACK_RATE,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_CRITICAL_ATTACK_RATE" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_CRITICAL_ATTACK_RATE, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_ARMOUR,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_ARMOUR" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_ARMOUR, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_DURABILITY,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_DURABILITY" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_DURABILITY, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_TURN,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_TURN" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_TURN, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_SHOT_SPEED,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_ACCURACY" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_SHOT_SPEED, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_TOTAL_GUNPOWDER,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_GUNPOWDER" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_TOTAL_GUNPOWDER, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_SPEED,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_SPEED" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_SPEED, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_CHARGE_GAUGE,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_GAUGE_RATE" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_CHARGE_GAUGE, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_REPAIR_PER_SECOND,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_AUTO_RECOVERY_RATE" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_REPAIR_PER_SECOND, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_MAX_LODAGE,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_MAXLOAD" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_MAX_LODAGE, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		stat = new Ship.ShipStatusDetailInfo( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_PICKING_SPEED,
		                                     NTextManager.Instance.GetText( "UI_SHIP_DETAIL_PICKINGSPEED" ),
		                                     PublicUIMethod.GetShipStatusValueString( GameDefine.eSHIP_STATUS_TYPE.eSHIP_STATUS_PICKING_SPEED, ship, shipInfo, isShipYard )
		                                     );
		statusRows.Add(stat);
		
		return statusRows;
	}

	/// <summary>
	/// Returns the plain number when there is no bonus. Otherwise it returns the number followed by
	/// the bonus in parentheses inside an NGUI color tag. Example: (130, 30) gives
	/// 130[A5E945](+30)[-], and (130, 0) gives 130.
	/// </summary>
	public static string GetUpgradeString(this int curStat, int upgradeStat)
	{
		string txt = "{0}[A5E945](+{1})[-]";
		return (upgradeStat == 0) ? curStat.ToString() : string.Format(txt, curStat.ToString(), upgradeStat);
	}

	//
	// 3D Model buffering Models
	//
	static Dictionary<long, KeyValuePair<int, GameObject>> shipModels = new Dictionary<long, KeyValuePair<int, GameObject>>();

	/// <summary>
	/// Looks the ship UID up in the static cache of (recycler key, model). A miss takes a model
	/// from the recycler and records the key it reports for later release. Every call, cached or
	/// not, hides the head-up icon and resets scripts, and withPainting applies the sail pattern
	/// when both the dye controller and the painting info exist. A null ship or a failed creation
	/// returns null.
	/// </summary>
	public static GameObject MakeShipModel(this Ship ship, bool withPainting = false)
	{
		if (ship == null) return null;
		GameObject value = null;
		
		if (shipModels.ContainsKey(ship.ShipUID))
			value = shipModels[ship.ShipUID].Value;
		else
		{
			int key = 0;
			// key is filled by reference and must be kept, since ReleaseModel returns the instance
			// under that same key.
			value = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ.SHIP, ship.ShipKind, ref key);
			if (value == null) return null;

			shipModels.Add(ship.ShipUID, new KeyValuePair<int, GameObject>(key, value));

			// The idle wave object is added only on creation, so a cached model keeps whatever
			// wave object it got then.
			ShipAniController ani = value.GetComponent<ShipAniController>();
			if (ani != null)
				ani.MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE);
		}

		PublicMethod.VisibleHeadUpIcon(value, false);
		PublicMethod.ReyclerShipScriptDefaultSetting(value);

		if (withPainting)
		{
			ShipDyeController dye = value.GetComponent<ShipDyeController>();
			if (dye != null)
			{
				SHIP_SAIL_PAINTING sailPainting = ship.GetShipSailPaintingInfo();
				if (sailPainting != null)
					dye.SetShipPattern(ref sailPainting);
			}
		}

		return value;
	}

	/// <summary>
	/// Releases the cached model for this ship and forgets it; ships with no cached model are
	/// ignored.
	/// </summary>
	public static void RemoveShipModel(this Ship ship)
	{
		if (ship == null) return;
		
		if (shipModels.ContainsKey(ship.ShipUID)) 
		{
			KeyValuePair<int, GameObject> kvp = shipModels[ship.ShipUID];
			GameObject value = kvp.Value;
			int key = kvp.Key;
			
			ReleaseModel(value, key);
			// Removing after release keeps the cache from pointing at an instance already back in
			// the pool.
			shipModels.Remove(ship.ShipUID);
		}
	}

	public static void RemoveAllShipModels()
	{
		// Releases every model while enumerating and clears only after the loop, because removing
		// entries during enumeration would throw.
		Dictionary<long, KeyValuePair<int, GameObject>>.ValueCollection.Enumerator e = shipModels.Values.GetEnumerator();
		while (e.MoveNext())
		{
			GameObject value = e.Current.Value;
			int key = e.Current.Key;

			ReleaseModel(value, key);
		}

		shipModels.Clear();
	}

	/// <summary>
	/// Undoes what MakeShipModel set: resets scripts, shows the head-up icon again and returns the
	/// instance to RecycleManager under its recorded key.
	/// </summary>
	static void ReleaseModel(GameObject model, int kind)
	{
		PublicMethod.ReyclerShipScriptDefaultSetting(model);
		PublicMethod.VisibleHeadUpIcon(model, true);
		RecycleManager.Instance.ReleaseInstance(kind, model);
	}

	/// <summary>
	/// Requires exactly nine labels and throws otherwise; null arguments or an unknown carrier kind
	/// return early. Labels 0 to 5 get squadron capacity, freight, ship capacity, durability, a
	/// fixed zero and aircraft range. The first and third show zero as their used count.
	/// </summary>
	public static void SetUIDetail(this Carrier carrier, params UILabel[] labels)
	{
		if (labels == null) return;
		if (carrier == null) return;
		if (labels.Length != 9) throw new System.Exception("Carrier contetns count not match.");

		CarrierInfoData carrierInfoData = CarrierInfo.Find(carrier.m_iCarrierKind);
		if (carrierInfoData == null) return;

		labels[0].text = string.Format("{0}/{1}", 0, carrier.curSquadronCapacity);
		labels[1].text = string.Format("{0}/{1}", carrier.GetTotalFreightCount(), carrier.curSpecArmyCapacity);
		labels[2].text = string.Format("{0}/{1}", 0, carrier.curSpecShipCapacity);
		labels[3].text = string.Format("{0}/{1}", carrier.m_iCarrierDuability, carrier.curCarrierMaxDurability);
		labels[4].text = string.Format("{0}", 0);
		labels[5].text = string.Format("{0}", carrier.curAirCraftRange);
	}
}
