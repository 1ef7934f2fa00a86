/*
 * Holds a flat copy of one aircraft's table data (name, build costs, build time and combat specs)
 * for use as grid item data. The constructor copies everything from Datas.AircraftInfoData.
 * shipIndex, shipUID, maxLodage, the enable flags, waitFieldCommand and _baseTable are not set by
 * it and keep their defaults until other code sets them.
 */
using UnityEngine;
using System;
using GameLogic.Buff;

public class GridItem_AircraftInfo
{

	public int shipIndex;
	public Int64 shipUID;
	public int	m_iAircraftKind = 0;
	public string shipCode = string.Empty;

	public string strName = string.Empty;
	//선박 제조 비용, Cost 양이 너무 많을 것 같아 Int32형으로 두지 않고 Int64로 둔다.
	public Int64 foodCost = 0;
	public Int64 oilCost = 0;
	public Int64 ironCost = 0;
    public Int64 silverCost = 0;
	//선박 제조 시간은 x 초
	public Int64 makeTime = 0;

	//선박의 제조 가능 수
	public int maxLodage = 0;

	//선박 고유 특성
	public int specGunPowerToAircraft = 0;
	public int specGunPowerToShip = 0;
	public int specGunPowerToArmy = 0;
	public int spedFireSpeed = 0;
	public int specArmor = 0;
	public int durability = 0;
	public int specSpeed = 0;
	public int specTurn = 0;
	public int specCritical = 0;

	public string explain = string.Empty;
	public bool enableShip;
	public bool PrevEnableShip;
	/// <summary>
	/// Set and cleared by GridItem_AircraftUnit's Select and NoSelect.
	/// </summary>
	public bool waitFieldCommand;

	public StatTable _baseTable = new StatTable();

    /// <summary>
    /// The argument is read field by field without a null check, so it must not be null.
    /// </summary>
    public GridItem_AircraftInfo( Datas.AircraftInfoData shipDataInfo )
	{
		m_iAircraftKind = shipDataInfo.Kind;
		shipCode = shipDataInfo.Code;
		strName = shipDataInfo.Name;
		foodCost = shipDataInfo.BuildFood;
		oilCost = shipDataInfo.BuildOil;
		ironCost = shipDataInfo.BuildIron;
        silverCost = shipDataInfo.BuildSilver;
		makeTime = shipDataInfo.BuildTime;
		specGunPowerToAircraft = shipDataInfo.SpecGunpowerToAircraft;
		specGunPowerToShip = shipDataInfo.SpecGunpowerToShip;
		specGunPowerToArmy = shipDataInfo.SpecGunpowerToArmy;
		spedFireSpeed = shipDataInfo.SpecFireSpeed;
		specArmor = shipDataInfo.SpecArmor;
		// durability comes from SpecDurability, and GridItem_AircraftUnit shows it on the third
		// line of the condition label.
		durability = shipDataInfo.SpecDurability;
		specSpeed = shipDataInfo.SpecSpeed;
		specTurn = shipDataInfo.SpecTurn;
		// specCritical is filled from CriticalRatio.
		specCritical = shipDataInfo.CriticalRatio;
		explain = shipDataInfo.Instruction;
	}
}
