/*
 * Holds one ship type's display data for the ship grid items. The constructor copies costs, build
 * time and combat specs from a ShipInfoData row. Index, UID, code and the enable and selection
 * flags are not set there and are left for callers. waitFieldCommand serves as the selection flag
 * that the grid items' Select and NoSelect toggle.
 */
using UnityEngine;
using Datas;
using DEFINE;

public class GridItem_ShipInfo
{
	/// <summary>
	/// These are not filled in by the constructor. They keep their defaults of 0 or empty until a
	/// caller assigns them.
	/// </summary>
	public int	           shipIndex;
	public long	           shipUID;
    public string          shipCode = string.Empty;   
	public int	           shipKind; 	
    public string          strName = string.Empty;
    public GameDefine.eSHIP_CLASS_TYPE shipClass;
    public long	           foodCost;     // 식량
    public long	           ironCost;     // 철
    public long            oilCost;      // 석유
	public long	           silverCost;
    public long            makeTime;
    public string          explain = string.Empty;
    public int	           maxLodage;
    public int             specGunPowerToAircraft; 
    public int             specGunPowerToShip;
    public int             specGunPowerToTroop;
    public int             spedFireSpeed;
    public int             specArmor;
    /// <summary>
    /// Copied from SpecDurability. Grid items show it as the ship's durability figure.
    /// </summary>
    public int             durability;
    public int             specSpeed;
    public int             specTurn;
    public int             specGunpowder;          // 군수물품
    public int             specPirates;            //비적
    /// <summary>
    /// False by default. GridItem_ShipForSale grays and locks entries where this is false.
    /// </summary>
    public bool            enableShip;
    public bool            PrevEnableShip;
    public bool            waitFieldCommand;

    /// <summary>
    /// Each instance gets its own new table, so no two ship infos share stat state.
    /// </summary>
    public GameLogic.Buff.StatTable _baseTable = new GameLogic.Buff.StatTable();

    #region [private 함수]
    public GridItem_ShipInfo(ShipInfoData shipDataInfo)
    {
        shipKind                   = shipDataInfo.Kind;
        strName                    = shipDataInfo.Name;
        shipClass                  = (GameDefine.eSHIP_CLASS_TYPE)shipDataInfo.UnitClass;
        foodCost                   = shipDataInfo.BuildFood;
        oilCost                    = shipDataInfo.BuildOil;
        ironCost                   = shipDataInfo.BuildIron;
        silverCost                 = shipDataInfo.BuildSilver;
        makeTime                   = shipDataInfo.BuildTime;
        maxLodage                  = shipDataInfo.SpecMaxloadge;
        specGunPowerToAircraft     = shipDataInfo.SpecGunpowerToAircraft; 
        specGunPowerToShip         = shipDataInfo.SpecGunpowerToShip;
        specGunPowerToTroop        = shipDataInfo.SpecGunpowerToTroop;
        spedFireSpeed              = shipDataInfo.SpecFireSpeed;
        specArmor                  = shipDataInfo.SpecArmor;
        durability                 = shipDataInfo.SpecDurability;
        specSpeed                  = shipDataInfo.SpecSpeed;
        specTurn                   = shipDataInfo.SpecTurn;
        specGunpowder              = shipDataInfo.SpecGunpowder;  // 군수물품
        // Filled from SpecAmry as the data row names it.
        specPirates                = shipDataInfo.SpecAmry; //비적
        explain                    = shipDataInfo.Instruction;
    }
    #endregion
}
