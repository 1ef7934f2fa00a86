/*
 * Ex row variants that add an ableCount limit. Among positions below the maximum that hold no
 * entry, those below ableCount are shown open and the rest closed. Before each slot is redrawn it
 * is reset, and a filled column 0 turns off its FX. The air and army versions run the base pass
 * first and then fully redraw each slot, while the ship version replaces the base pass entirely.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GridItem_ExShipData : GridItem_SlotShipData
{
    /// <summary>
    /// This is the number of positions that can take an entry. Empty positions below it show as
    /// open and the rest as closed.
    /// </summary>
    public int ableCount;

    public GridItem_ExShipData(int row, int maxCount, SByte force, List<Ship> ships , int ableCount) : base(row, maxCount, force, ships)
    {
        this.ableCount = ableCount;
    }

    /// <summary>
    /// The base SetSlot is not called, so this loop alone decides each slot's state.
    /// </summary>
    public override void SetSlot(List<SlotItem> slots)
    {
        List<Ship> shipList = Ships;
        for (var j = 0; j < 5; ++j)
        {
            int slotIndex = Row * 5 + j;

            if (slotIndex == 0)
            {
                slots[j].Plus_Clear();
            }
            // The ship view is reset each time, so a slot that fails both lookups ends up blank
            // instead of showing stale data.
            slots[j].Ship.Reset();
            if (slotIndex >= SlotMaxCount)
            {
                slots[j].Plus_Clear();
            }
            else if( slotIndex >= shipList.Count)
            {
                // For example, with 3 ships, ableCount 5 and maxCount 8: row 0 fills indexes 0-2
                // and opens 3-4. Row 1 closes 5-7, and index 8 and above are cleared.
                if (slotIndex >= ableCount)
                {
                    slots[j].Plus_Close();
                }
                else
                {
                    slots[j].Plus_Open();
                }
            }
            else
            {
                long shipUID = shipList[slotIndex].ShipUID;

                Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(shipUID);
                if (shipInfo != null)
                {
                    var shipSlotItem = slots[j].Ship;
                    
                    shipSlotItem.Set(shipInfo);

                    // Column 0 may have had its FX turned on by an earlier Plus_Open or
                    // Plus_Close, so a filled first slot turns it off.
                    if (j == 0)
                    {
                        slots[j].Ship.DisableFX();
                    }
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

public class GridItem_ExAirData : GridItem_SlotAirData
{
    public int ableCount;
    public bool outOfRange;
    
    public GridItem_ExAirData(int row, int maxCount, SByte force, List<Squadron> air , bool isCarrierDeploy, int ableCount , bool outOfRange) : base(row, maxCount, force, air, isCarrierDeploy)
    {
        this.ableCount = ableCount;
        this.outOfRange = outOfRange;
    }

    public override void SetSlot(List<SlotItem> slots)
    {
        // The base pass runs first, but every slot is reset and redrawn below, so its output does
        // not last.
        base.SetSlot(slots);
        
        //-------------------------------------------------
        // 전투기
        //-------------------------------------------------
        for (var j = 0; j < 5; ++j)
        {
            slots[j].Air.Reset();
            int iter = Row * 5 + j;
            if (iter >= SlotMaxCount)
            {
                slots[j].Plus_Clear();

                continue;
            }
                
            // An empty position opens only if its index is below ableCount. For example, with 2
            // squadrons and ableCount 4, indexes 2-3 open and 4 and above close, up to the
            // maximum.
            if (iter >= Count)
            {
                if (iter >= ableCount)
                {
                    slots[j].Plus_Close();
                }
                else
                {
                    slots[j].Plus_Open();
                }

                continue;
            }

            var airSlotItem = slots[j].Air;
            {
                long squadronid = Air(iter).m_lSquadronID;

                var squadron = NrTSingleton<User>.Instance.GetSquadron(squadronid);
                if (squadron != null)
                {
                    Datas.AircraftInfoData aircraftInfoData =
                        Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
                    // When the aircraft data is missing, continue leaves the slot in its reset
                    // state with no plus or FX.
                    if (aircraftInfoData == null)
                        continue;

                    airSlotItem.Init(squadron, aircraftInfoData, false);

                    if (j == 0)
                    {
                        slots[j].Air.DisableFX();
                    }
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

    /// <summary>
    /// This reports the flag given to the constructor and does not compute it from the slots.
    /// </summary>
    public override bool IsOutOfRange()
    {
        return outOfRange;
    }
}

public class GridItem_ExArmyData : GridItem_SlotArmyData
{
    public int ableCount;

    public GridItem_ExArmyData(int row, int maxCount, SByte force, List<KeyValuePair<int, int>> armys, int ableCount) : base(row, maxCount, force, armys)
    {
        this.ableCount = ableCount;
    }

    public override void SetSlot(List<SlotItem> slots)
    {
        // The base pass marks empty positions closed, but each slot is reset and redrawn here
        // using ableCount.
        base.SetSlot(slots);
        List<KeyValuePair<int, int>> armyList = Armys;
        int maxCount = SlotMaxCount;
        int slotIndex = Row * 5;

        for (var j = 0; j < 5; j++, slotIndex++)
        {
            slots[j].Army.Reset();
            if (slotIndex >= maxCount)
            {
                slots[j].Plus_Clear();
            }
            else if( slotIndex >= armyList.Count)
            {
                if (slotIndex >= ableCount)
                {
                    slots[j].Plus_Close();
                }
                else
                {
                    slots[j].Plus_Open();
                }
            }
            else
            {
                var uniqueid = armyList[slotIndex].Key;
                var count = armyList[slotIndex].Value;
                Datas.ArmyInfoData aid = Datas.ArmyInfo.Find(uniqueid);
                if (count > 0)
                {
                    slots[j].Army.Set(uniqueid, count, aid);
                    
                    if (j == 0)
                    {
                        slots[j].Army.DisableFX();
                    }
                }
                else
                {
                    slots[j].Army.Reset();
                    if (slotIndex >= ableCount)
                    {
                        slots[j].Plus_Close();
                    }
                    else
                    {
                        slots[j].Plus_Open();
                    }
                }

            }
        }
    }
}

public class GridItem_ExMissileData : GridItem_SlotMissileData
{
    public GridItem_ExMissileData(int row, int maxCount, SByte force,
        List<PROTOCOL.COMMON.MISSILE_INFO> _missileList) : base(row, maxCount, force, _missileList)
    {
    }

    public override void SetSlot(List<SlotItem> slots)
    {
        // The base call and the loop below run the same per-slot pass, so each slot is set twice
        // to the same state.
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
                if (missileInfo != null)
                {
                    var missileSlotItem = slots[j].Missile;
                    missileSlotItem.Set(missileInfo);
                }
            }
        }
    }
}
