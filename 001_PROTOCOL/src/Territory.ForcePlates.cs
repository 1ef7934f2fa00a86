using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the territory shows of the player's forces: the top vehicle of each army class on its
/// vehicle plate, and each squadron's aircraft on the squadron plate of its position.
/// </summary>
public partial class Territory
{
    /// <summary>
    /// The squadron plates of the airfield, Squadron_Plate_01 to _06.
    /// </summary>
    public const int m_siMaxSquadronPlate = 6;

    // The vehicle kind standing on each army class's plate.
    readonly Dictionary<int, int> _vehicleKindByClass = new Dictionary<int, int>();

    /// <summary>
    /// Puts every army class's vehicle on its plate, once the unit list has been loaded.
    /// </summary>
    public void CreateTerritoryVehicle()
    {
        foreach (int armyClass in Datas.ArmyInfo.FindArmyClasses())
            PlaceTerritoryVehicle(armyClass);
    }

    /// <summary>
    /// After the count of unit kind changed: its class's plate shows the class's new top vehicle
    /// (GetVehicleTier), or nothing when the territory holds none of the class.
    /// </summary>
    public void UpdateTerritoryVehicle(int kind)
    {
        Datas.ArmyInfoData army = Datas.ArmyInfo.Find(kind);
        if (army != null)
            PlaceTerritoryVehicle(army.ArmyClass);
    }

    // The plate of an army class is the vehicle plate of the same number (classes 1 to 3).
    void PlaceTerritoryVehicle(int armyClass)
    {
        TerritoryController controller = TerritoryController.Instance;
        if (controller == null || armyClass <= 0 || armyClass > 3)
            return;
        TerritoryVehicleEmptyDummy dummy = controller.GetVehiclePositionDummy(armyClass);
        int tier = GetVehicleTier(armyClass);

        int shown;
        if (_vehicleKindByClass.TryGetValue(armyClass, out shown) && shown != tier)
        {
            controller.ReleaseToPoolTerritoryVehicle(shown);
            _vehicleKindByClass.Remove(armyClass);
            if (dummy != null)
                dummy.setPosition = false;
        }
        if (tier <= 0 || dummy == null || controller.GetVehicleController(tier) != null)
            return;

        GameObject vehicleObject = RecycleManager.Instance.AcquireInstance(tier);
        if (vehicleObject == null)
        {
            NDream.WDebug.FLogError("Territory vehicle not found. Kind : " + tier);
            return;
        }
        vehicleObject.transform.parent = dummy.transform;
        vehicleObject.transform.localPosition = Vector3.zero;
        vehicleObject.transform.localRotation = Quaternion.identity;
        vehicleObject.SetActive(true);

        TerritoryVehicleController vehicle = vehicleObject.GetComponent<TerritoryVehicleController>();
        if (vehicle == null)
            vehicle = vehicleObject.AddComponent<TerritoryVehicleController>();
        vehicle.Kind = tier;
        vehicle.recyclerObject = vehicleObject;
        controller.AddTerritoryVehicleController(tier, vehicle);
        _vehicleKindByClass[armyClass] = tier;
        dummy.setPosition = true;
    }

    /// <summary>
    /// Each squadron plate shows the aircraft of the squadron standing at its position; a plate
    /// whose position holds no squadron gives its aircraft back.
    /// </summary>
    public void UpdateTerritorySquadrons()
    {
        TerritoryController controller = TerritoryController.Instance;
        if (controller == null)
            return;
        User user = NrTSingleton<User>.Instance;
        for (int i = 1; i <= m_siMaxSquadronPlate; ++i)
        {
            SquadronPlate plate = controller.GetSquadronPositionDummy(i);
            if (plate == null)
                continue;
            Squadron squadron = user.GetSquadronByPosition(i);
            if (squadron == null || squadron.m_iAircraftKind <= 0)
            {
                plate.ReleaseObject();
                continue;
            }
            int recycleKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.CHARKINDVALUE__AIRCRAFT, 150 + squadron.m_iAircraftKind);
            plate.UpdateSquadronObject(squadron, i, recycleKind);
        }
    }

    /// <summary>
    /// A squadron that is gone leaves its plate empty.
    /// </summary>
    public void DeleteTerritorySquadrons(long squadronID)
    {
        TerritoryController controller = TerritoryController.Instance;
        if (controller == null)
            return;
        SquadronPlate plate = controller.GetSquadronDummy(squadronID);
        if (plate != null)
            plate.ReleaseObject();
    }
}

/// <summary>
/// The territory's capacities: missiles the factory can hold, ships the dock and bunker can keep.
/// </summary>
public partial class Territory
{
    /// <summary>
    /// The missile stock the factory allows before buffs: its level's Value0, as the meal place's
    /// Value0 caps the troops.
    /// </summary>
    public int TotalMissileGetMax()
    {
        return (int)PublicMethod.GetCurrentBuildingMaxAmount(DEFINE.GameDefine.KIND_BUILD_MISSILEFACTORY, 0);
    }

    /// <summary>
    /// The player keeps as many ships as the dock (building 7, Value3) and the open bunker slots
    /// hold.
    /// </summary>
    public bool DoesHaveShipMax()
    {
        int capacity = GetUnderBunkerOpenSlotCount();
        Datas.BuildingInfoData dock = Datas.BuildingInfo.Find(7, GetBuildLevelFromKind(7));
        if (dock != null)
            capacity += (int)dock.Value3;
        return ShipDic.Count >= capacity;
    }
}
