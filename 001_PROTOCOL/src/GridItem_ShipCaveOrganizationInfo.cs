/*
 * Holds the data for one ship cell in an organization grid: values copied once from a ShipInfoData
 * record, plus a cell type. The constructor fills name, class, build costs, build time and spec
 * values; shipCode, shipIndex, shipUID and curDurability keep their defaults unless a caller sets
 * them. UpdateShipFreight then refreshes durability from the user's bunker ship data, which needs
 * shipUID to be set first.
 */
using System;
using UnityEngine;
using ValtaNix;
using DEFINE;
using NDream;
using PROTOCOL;

/// <summary>
/// Ship 셀 표현 정보
/// </summary>
public class GridItem_ShipCaveOrganizationInfo : InfinityGridItemInfo
{
	/// <summary>
	/// Cell kinds; the constructor only ever sets eTypeShip, and any other value is assigned
	/// outside this class.
	/// </summary>
	public enum GridItem_ShipCaveType
	{
		eTypeNone           =       0,
		eTypeShip           =               1,
        eTypeEmpty          =               2,
        eTypeLock           =               3,
        eTypeMax            =               4,
	}
    public string shipCode = string.Empty;
    public int shipIndex = 0;
    public Int64 shipUID = 0;
    public int shipKind = 0;
    public GameDefine.eSHIP_CLASS_TYPE m_eShipClass = 0;
    public string strName = string.Empty;

    public Int64 foodCost = 0;
    public Int64 ironCost = 0;
    public Int64 oilCost = 0;
    public Int64 silverCost = 0;
    public Int64 makeTime = 0;

    public int maxLodage = 0;
    public int specGunPowerToAircraft = 0;
    public int specGunPowerToShip = 0;
    public int specGunPowerToTroop = 0;
    public int specFireSpeed = 0;
    public int specArmor = 0;
    public int durability = 0;
    public int specSpeed = 0;
    public int specTurn = 0;
    public int specGunpowder = 0;
    public int specPirates = 0;

    public int curDurability = 0;
    public string explain = string.Empty;

    public GridItem_ShipCaveType type = GridItem_ShipCaveType.eTypeShip;

    public GridItem_ShipCaveOrganizationInfo(Datas.ShipInfoData shipDataInfo)
    {
        // A null record leaves every field at its default, including type eTypeShip.
        if (null == shipDataInfo)
            return;

        shipKind = shipDataInfo.Kind;
        m_eShipClass = (GameDefine.eSHIP_CLASS_TYPE)shipDataInfo.UnitClass;

        strName = shipDataInfo.Name;

        foodCost = shipDataInfo.BuildFood;
        oilCost = shipDataInfo.BuildOil;
        ironCost = shipDataInfo.BuildIron;
        silverCost = shipDataInfo.BuildSilver;
        makeTime = shipDataInfo.BuildTime;

        maxLodage = shipDataInfo.SpecMaxloadge;
        specGunPowerToAircraft = shipDataInfo.SpecGunpowerToAircraft;
        specGunPowerToShip = shipDataInfo.SpecGunpowerToShip;
        specGunPowerToTroop = shipDataInfo.SpecGunpowerToTroop;
        specFireSpeed = shipDataInfo.SpecFireSpeed;
        specArmor = shipDataInfo.SpecArmor;
        durability = shipDataInfo.SpecDurability;
        specSpeed = shipDataInfo.SpecSpeed;
        specTurn = shipDataInfo.SpecTurn;
        specGunpowder = shipDataInfo.SpecGunpowder;
        // specPirates is taken from SpecAmry.
        specPirates = shipDataInfo.SpecAmry;

        explain = shipDataInfo.Instruction;
        type = GridItem_ShipCaveType.eTypeShip;
    }

    public void UpdateShipFreight()
    {
        // The ship is looked up by shipUID; if it is not found, durability keeps its last value,
        // such as the spec value from the constructor.
        var minfo = NrTSingleton<User>.Instance.GetBunkerShipInfo(shipUID);
        if (null == minfo)
        {
            return;
        }

        // The live value replaces the spec durability copied in the constructor.
        durability = minfo.ShipDuability;
    }
}
