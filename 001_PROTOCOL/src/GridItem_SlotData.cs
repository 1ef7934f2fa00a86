/*
 * Row models for a slot grid that shows five slots per row. Each subclass holds a list of
 * carriers, ships, squadrons, army pairs or missiles. Its SetSlot maps the row's five columns to
 * list indexes Row*5 to Row*5+4 and shows each SlotItem as filled, open, closed or cleared. Filled
 * slots are looked up live through the User singleton at display time, so what appears depends on
 * the user's data at that moment. The caller must pass at least five SlotItems of the matching
 * subtype, because the loops index slots[0..4] and cast through the typed accessors.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class GridItem_SlotData : GridItemData
{
    /// <summary>
    /// Each kind set here matches one subclass's constructor.
    /// </summary>
    public enum EGridItemType
    {
        CARRIER,
        SHIP,
        SQUADRON,
        ARMY,
        MISSILE,
    }

    [UnityEngine.SerializeField]
    private EGridItemType mType;

    private int mRow;
    int slotMaxCount;
    private bool mForce;
    
    /// <summary>
    /// Only a force value of exactly 1 gives true. Zero, negative and every other value give false.
    /// </summary>
    public GridItem_SlotData(EGridItemType type , int row, int slotMaxCount, SByte force)
    {
        mType = type;
        mRow = row;
        this.slotMaxCount = slotMaxCount;
        mForce = (force == 1) ? true : false;
    }
    
    
    public EGridItemType SlotType => mType;

    public int Row => mRow;

    public int SlotMaxCount => slotMaxCount;

    public bool Force => mForce;

    /// <summary>
    /// The base class leaves the slots untouched. Subclasses that call it first add nothing by
    /// doing so.
    /// </summary>
    public virtual void SetSlot(List<SlotItem> slots)
    {

    }

    /// <summary>
    /// This is false unless a subclass overrides it. GridItem_ExAirData returns its stored flag.
    /// </summary>
    public virtual bool IsOutOfRange()
    {
        return false;
    }
}

public class GridItem_SlotCarrierData : GridItem_SlotData
{
    private List<Carrier> mCarrierList;

    public List<Carrier> CarrierList => mCarrierList;

    /// <summary>
    /// The maximum slot count is taken from the carrier list's size, so it equals
    /// CarrierList.Count.
    /// </summary>
    public GridItem_SlotCarrierData(int row, SByte force, List<Carrier> carrierList) : base(EGridItemType.CARRIER , row, carrierList.Count, force)
    {
        this.mCarrierList = carrierList;
    }

    public override void SetSlot(List<SlotItem> slots)
    {
        base.SetSlot(slots);

        //-------------------------------------------------
        // 항모
        //-------------------------------------------------
        for (int j = 0; j < 5; ++j)
        {
            // Column j of row r maps to list index r*5+j. For example, row 2, column 3 gives index
            // 13.
            var slotIndex = Row * 5 + j;

            // Clearing index 0 does not stop the checks below, so the first slot may still be
            // opened or filled next.
            if (slotIndex == 0)
            {
                slots[j].Plus_Clear();
            }
            
            // Since SlotMaxCount equals the list's Count here, any index past the list falls into
            // this branch.
            if (slotIndex >= SlotMaxCount)
            {
                slots[j].Plus_Clear();
            }
            else if (slotIndex >= CarrierList.Count)
            {
                slots[j].Plus_Open();
            }
            else
            {
                Int64 carrierID = CarrierList[slotIndex].m_iCarrierID;
                var member = NrTSingleton<User>.Instance.GetCarrierInfo(carrierID);
                if (member != null)
                {
                    // The as-cast gives null if slots[j] is not a CarrierSlotItem. When the
                    // carrier lookup returns null, the slot is left as it was.
                    var carrierSlotItem = slots[j] as CarrierSlotItem;

                    carrierSlotItem.Set(member);                    
                }
                else
                {
                }
            }
        }
    }
}

public class GridItem_SlotShipData : GridItem_SlotData
{
    public GridItem_SlotShipData(int row, int maxCount, SByte force, List<Ship> ships) : base(EGridItemType.SHIP , row, maxCount, force)
    {
        this.Ships = ships;
    }

    public List<Ship> Ships { get; private set; }

    public void SetShips(List<Ship> ship)
    {
        Ships = ship;
    }

    internal Ship FindShip(Ship ship)
    {
        return Ships.Find(x => x.ShipUID == ship.ShipUID);
    }

    public override void SetSlot(List<SlotItem> slots)
    {
        List<Ship> shipList = Ships;

        //-------------------------------------------------
        // 함정
        //-------------------------------------------------

        for (int j = 0; j < 5; ++j)
        {
            int slotIndex = Row * 5 + j;

            if (slotIndex == 0)
            {
                slots[j].Plus_Clear();
            }
            
            if (slotIndex >= SlotMaxCount)
            {
                slots[j].Plus_Clear();
            }
            else if(slotIndex >= shipList.Count)
            {
                slots[j].Plus_Open();
            }
            else
            {
                long shipUID = shipList[slotIndex].ShipUID;

                // The regular ship lookup is tried first, then the bunker lookup. If both return
                // null, the slot keeps whatever it showed before.
                Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(shipUID);
                if (shipInfo != null)
                {
                    var shipSlotItem = slots[j].Ship;
                    
                    shipSlotItem.Set(shipInfo);
                }
                else
                {
                    var bunkerShipInfo = NrTSingleton<User>.Instance.GetBunkerShipInfo(shipUID);
                    if (bunkerShipInfo != null)
                    {
                        var shipSlotItem = slots[j].Ship;
                        
                        shipSlotItem.Set(bunkerShipInfo);
                    }
                    else
                    {
                    }
                }
            }
        }
    }
}

public class GridItem_SlotAirData : GridItem_SlotData
{
    private List<Squadron> mAir;

    public GridItem_SlotAirData(int row, int maxCount, SByte force, List<Squadron> air , bool isCarrierDeploy) : base(EGridItemType.SQUADRON ,row, maxCount, force)
    {
        // Each incoming squadron is looked up again by its ID, and the lookup result is stored in
        // the same order. The list's length therefore always matches the input.
        var airList = new List<Squadron>();
        for (var j = 0; j < air.Count; ++j)
        {
            var squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(air[j].m_lSquadronID);
            airList.Add(squadron);
        }

        mAir = airList;
    }

    /// <summary>
    /// Here the list is kept as given, and its size becomes the maximum slot count.
    /// </summary>
    public GridItem_SlotAirData(int row, SByte force, List<Squadron> squadronList) : base(EGridItemType.SQUADRON , row , squadronList.Count , force)
    {
        mAir = squadronList;
    }


    public int Count => mAir.Count;

    public Squadron Air(int i) => mAir[i];

    internal void SetSquadrons(List<Squadron> squadronList)
    {
        mAir = squadronList;
    }

    internal Squadron FindAir(Squadron ship)
    {
        return mAir.Find(x => x.m_lSquadronID == ship.m_lSquadronID);
    }

    /// <summary>
    /// Unlike the ship row, positions past the maximum or past the squadron count are both cleared,
    /// never opened, and slot index 0 gets no special handling.
    /// </summary>
    public override void SetSlot(List<SlotItem> slots)
    {
        base.SetSlot(slots);
        //-------------------------------------------------
        // 전투기
        //-------------------------------------------------
        for (var j = 0; j < 5; ++j)
        {
            int slotIndex = Row * 5 + j;
            if (slotIndex >= SlotMaxCount)
            {
                slots[j].Plus_Clear();

                continue;
            }
                
            if (slotIndex >= Count)
            {
                slots[j].Plus_Clear();

                continue;
            }

            var airSlotItem = slots[j].Air;
            {
                Int64 squadronid = Air(slotIndex).m_lSquadronID;

                var squadron = NrTSingleton<User>.Instance.GetSquadron(squadronid);
                if (squadron != null)
                {
                    Datas.AircraftInfoData aircraftInfoData =
                        Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
                    // If no aircraft data exists for this kind and level, the slot is skipped and
                    // keeps its earlier state.
                    if (aircraftInfoData == null)
                        continue;

                    airSlotItem.Init(squadron, aircraftInfoData, false);
                }
                else
                {
                    var bunkerSquadron = NrTSingleton<User>.Instance.GetBunkerSquadronInfo(squadronid);
                    if (bunkerSquadron != null)
                    {
                        Datas.AircraftInfoData aircraftInfoData = Datas.AircraftInfo.Find(bunkerSquadron.m_iAircraftKind, bunkerSquadron.m_sSquadronLevel);
                        if (aircraftInfoData == null)
                            continue;

                        airSlotItem.Init(bunkerSquadron, aircraftInfoData, true);
                    }
                    else
                    {
                    }
                }
            }
        }
    }
}

/// <summary>
/// Each pair holds an army unique ID as Key and a unit count as Value.
/// </summary>
public class GridItem_SlotArmyData : GridItem_SlotData
{
    private List<KeyValuePair<int, int>> mArmys;

    public GridItem_SlotArmyData(int row, int maxCount, SByte force, List<KeyValuePair<int, int>> armys) : base(EGridItemType.ARMY , row, maxCount, force)
    {
        this.mArmys = armys;
    }



    public List<KeyValuePair<int, int>> Armys
    {
        set => mArmys = value;
        get => mArmys;
    }

    /// <summary>
    /// This matches by Key only. If nothing matches, Find returns the default pair (0, 0).
    /// </summary>
    internal KeyValuePair<int, int> FindArmy(KeyValuePair<int, int> ship)
    {
        return mArmys.Find(x => x.Key == ship.Key);
    }

    public override void SetSlot(List<SlotItem> slots)
    {
        base.SetSlot(slots);

        List<KeyValuePair<int, int>> armyList = Armys;

        int maxCount = SlotMaxCount;
        // slotIndex starts at the row's first index and advances in the loop header together with
        // j.
        int slotIndex = Row * 5;
        for (var j = 0; j < 5; j++, slotIndex++)
        {
            if (slotIndex >= maxCount)
            {
                slots[j].Plus_Clear();
            }
            else if (slotIndex >= armyList.Count)
            {
                // Positions below the maximum but past the list are shown closed, not open.
                slots[j].Plus_Close();
            }
            else
            {
                var uniqueid = armyList[slotIndex].Key;
                var count = armyList[slotIndex].Value;
                Datas.ArmyInfoData aid = Datas.ArmyInfo.Find(uniqueid);
                // A pair with count 0 or less resets the slot instead of showing the unit. The
                // ArmyInfo lookup has already run by then.
                if (count > 0)
                {
                    slots[j].Army.Set(uniqueid, count, aid);
                }
                else
                {
                    slots[j].Army.Reset();
                }
            }
        }

    }
}

/// <summary>
/// This row uses only the missile list's size. The maximum count passed to the constructor is never
/// read in SetSlot.
/// </summary>
public class GridItem_SlotMissileData : GridItem_SlotData
{
    private List<PROTOCOL.COMMON.MISSILE_INFO> missileList;

    public GridItem_SlotMissileData(int row, int maxCount, SByte force, List<PROTOCOL.COMMON.MISSILE_INFO> _missileList) : base(EGridItemType.MISSILE ,row, maxCount, force)
    {
        missileList = _missileList;
    }

    public List<PROTOCOL.COMMON.MISSILE_INFO> MissileList => missileList;

    public override void SetSlot(List<SlotItem> slots)
    {
        base.SetSlot(slots);

        List<PROTOCOL.COMMON.MISSILE_INFO> missileList = MissileList;
        var slotIndex = Row * 5;
        for (var j = 0; j < 5; ++j,++slotIndex)
        {
            if (slotIndex >= missileList.Count)
            {
                slots[j].Plus_Clear();
            }
            else
            {
                var missileInfo = missileList[slotIndex];
                // A null entry in the list leaves its slot unchanged.
                if (missileInfo != null)
                {
                    var missileSlotItem = slots[j].Missile;
                    missileSlotItem.Set(missileInfo);
                }
            }
        }
    }
}
