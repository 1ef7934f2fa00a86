using System.Collections.Generic;
using DEFINE;
using PROTOCOL.COMMON;

/// <summary>
/// The territory's troops and what they eat, the ships kept in the under bunker, and the check
/// that a building is free for new orders.
/// </summary>
public partial class Territory
{
    // The buff that lowers the troops' food use by a rate; the square (meal place) lowers it by
    // its level's Value1 first.
    const int FOOD_CONSUME_DOWN_BUFF = 2080;

    /// <summary>
    /// The units stationed in the territory, all kinds together.
    /// </summary>
    public int TerritoryUnitCount()
    {
        int count = 0;
        foreach (UNIT_INFO unit in UnitDic.Values)
            count += unit.i32Cnt;
        return count;
    }

    // What the stationed units eat a minute, as the army table gives it per unit.
    double RawConsumeFood()
    {
        double food = 0.0;
        foreach (UNIT_INFO unit in UnitDic.Values)
        {
            Datas.ArmyInfoData army = Datas.ArmyInfo.Find(unit.i32UnitKind);
            if (army != null && unit.i32Cnt > 0)
                food += (double)unit.i32Cnt * army.ConsumeFood;
        }
        return food;
    }

    /// <summary>
    /// The food the stationed units eat an hour, before the square and the buffs lower it.
    /// </summary>
    public long TotalConsumeFoodPerHour()
    {
        return System.Math.Max(0L, PublicMethod.REVISE_REQUIRED(PublicMethod.BP_RATE(RawConsumeFood() * 60.0), 0.0));
    }

    /// <summary>
    /// The food the stationed units eat an hour: the square's flat reduction first, then the
    /// food buff's rate, as the carriers' consumption is worked out.
    /// </summary>
    public long BuffedConsumeFoodPerHour()
    {
        double consumption = RawConsumeFood();
        Datas.BuildingInfoData square = Datas.BuildingInfo.Find(GameDefine.KIND_BUILD_MEALPLACE, GetBuildLevelFromKind(GameDefine.KIND_BUILD_MEALPLACE));
        if (square != null)
            consumption -= square.Value1;
        double buffValue, buffExtra;
        NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(FOOD_CONSUME_DOWN_BUFF, out buffValue, out buffExtra, GameLogic.BuffEx.BuffCondition.Default);
        consumption *= 1.0 - PublicMethod.BP_RATE(buffValue);
        return System.Math.Max(0L, PublicMethod.REVISE_REQUIRED(PublicMethod.BP_RATE(consumption * 60.0), 0.0));
    }

    /// <summary>
    /// The troops go hungry once the food stock is gone while they still eat.
    /// </summary>
    public bool IsHungryTroops
    {
        get { return NrTSingleton<User>.Instance.Food <= 0L && BuffedConsumeFoodPerHour() > 0L; }
    }

    /// <summary>
    /// The slots the under bunker's level opens; none without the bunker. The bunker opens one kind
    /// of slot: slot_type names it where a caller does ("Rate").
    /// </summary>
    public int GetUnderBunkerOpenSlotCount(string slot_type = null)
    {
        BUILD_INFO bunker = GetBuildInfo(GameDefine.KIND_BUILD_UNDERBUNKER);
        if (bunker == null)
            return 0;
        Datas.BuildingInfoData data = Datas.BuildingInfo.Find(GameDefine.KIND_BUILD_UNDERBUNKER, bunker.i32Level);
        return data != null ? (int)data.Value0 : 0;
    }

    /// <summary>
    /// The ships put away in the bunker: the user keeps them apart from the port's
    /// (AddBunkerShipInfo), those still at the cave position.
    /// </summary>
    public int GetBunkerShipNum()
    {
        int count = 0;
        foreach (Ship ship in NrTSingleton<User>.Instance._dicShipBunkerInfo.Values)
        {
            if (ship.IsBunkerUnit)
                ++count;
        }
        return count;
    }

    /// <summary>
    /// True when the building takes orders; while it is being built, raised or removed the player
    /// is told so and false comes back.
    /// </summary>
    public bool CheckAreadyRegistWorkAndErrorMessage(long buildIdx)
    {
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (work.TARGET_IDX == buildIdx && System.Array.IndexOf(BuildWorks, (GameDefine.eCOMMAND_TYPE)work.COMMANDTYPE) >= 0)
            {
                PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_NOW_BUILDING"));
                return false;
            }
        }
        return true;
    }
}

/// <summary>
/// The carrier and the vehicles standing in the territory.
/// </summary>
public partial class Territory
{
    /// <summary>
    /// The carrier opens once the castle reaches the table's unlock level.
    /// </summary>
    public bool IsCarrierUnlock()
    {
        return GetCastleLevel() >= Datas.ConstInfo.CarrierUnlockLevel;
    }

    /// <summary>
    /// The player's own carrier is damaged and wants repair.
    /// </summary>
    public bool IsNeedCarrierRepair()
    {
        Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
        return carrier != null && carrier.IsNeedCarrierRepair();
    }

    /// <summary>
    /// The vehicle shown for an army class: the kind of the highest unit of that class the
    /// territory holds (kinds rise with the tier); 0 when it holds none.
    /// </summary>
    public int GetVehicleTier(int armyClass)
    {
        int best = 0;
        foreach (UNIT_INFO unit in UnitDic.Values)
        {
            if (unit.i32Cnt <= 0 || unit.i32UnitKind <= best)
                continue;
            Datas.ArmyInfoData army = Datas.ArmyInfo.Find(unit.i32UnitKind);
            if (army != null && army.ArmyClass == armyClass)
                best = unit.i32UnitKind;
        }
        return best;
    }
}

/// <summary>
/// Free workers, and the player's fleets in rallies or moving with the carrier.
/// </summary>
public partial class Territory
{
    /// <summary>
    /// The workers free for a new build: the own worker when idle, the hired one when hired and
    /// idle.
    /// </summary>
    public int GetCanBuildCount()
    {
        int count = 0;
        for (int i = 0; i < WORKSLOT_COUNT; ++i)
        {
            WorkSlot slot = GetWorkSlot(i);
            if (i == HIRED_WORKSLOT ? slot.State == WorkSlot.WORKSLOT_STATE.WAITING : slot.State != WorkSlot.WORKSLOT_STATE.WORKING)
                ++count;
        }
        return count;
    }

    /// <summary>
    /// One of the player's fleets takes part in a rally.
    /// </summary>
    public bool IsRallyUser()
    {
        foreach (FieldWorkInfo work in FieldWorkDic.Values)
        {
            if (work.commandType == (byte)GameDefine.eFIELD_COMMAND_TYPE.RALLY)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The player's carrier group is on the move across the field.
    /// </summary>
    public bool GetMyCarrierFieldWork()
    {
        foreach (FieldWorkInfo work in FieldWorkDic.Values)
        {
            if (work.commandType == (byte)GameDefine.eFIELD_COMMAND_TYPE.CARRIER_GROUP_MOVE)
                return true;
        }
        return false;
    }
}
