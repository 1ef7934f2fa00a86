/*
 * Answers repair questions about the user's ships and squadrons and builds and sends repair
 * requests to the game server. The queries scan the shared collections _ListShipInfo,
 * _dicShipInfo, _dicShipBunkerInfo, m_DicSquadron and m_DicSquadronBunkerInfo. Each one skips null
 * entries, and where its filter says so, it also skips units tied to a group or a carrier. The
 * list builders turn qualifying units into FlatBuffers UNIT_REPAIR_INFO offsets on the shared
 * builder FBB. The click handlers check counts first and show an alarm when nothing needs repair.
 * Otherwise they pass a building callback to SendBytes, in some cases only after a confirmation
 * box, and the list builders run inside that callback.
 */
using System;
using System.Collections.Generic;

public partial class User : NrTSingleton<User>
{
    /// <summary>
    /// Returns true as soon as one unit in the bunker dictionaries needs repair and is not already
    /// repairing. Ships in a group or on a carrier are skipped, and squadrons are tested with the
    /// territory type. If both dictionaries are empty, the result is false. GetBunkerUnitRepairType
    /// uses the same filters in the same order, so a change here should be made there too.
    /// </summary>
    public bool HasNeedRepairBunkerUnit()
    {
        foreach (KeyValuePair<long, Ship> shipPair in _dicShipBunkerInfo)
        {
            var ship = shipPair.Value;
            if (ship == null)
                continue;
            // A ship already under repair does not count as needing repair, even if its durability
            // is below maximum.
            if (ship.IsShipRepairing)
                continue;
            // A positive ShipGroupID or CarrierID excludes the ship. Zero or a negative value
            // counts as unassigned.
            if (ship.ShipGroupID > 0 || ship.CarrierID > 0)
                continue;
            // Relies on None being the lowest eShipRepairType, so any value above it means repair
            // is needed.
            if (ship.GetRepairType() > Ship.eShipRepairType.None)
                return true;
        }

        // Ships are scanned first, so a damaged ship returns before any squadron is looked at.
        foreach (KeyValuePair<long, Squadron> squadronPair in m_DicSquadronBunkerInfo)
        {
            var squadron = squadronPair.Value;
            if (squadron == null)
                continue;
            if (squadron.IsSquadronRepairing())
                continue;

            // Squadrons here are tested with CheckNeedRepair for the territory type, not with
            // IsNeedRepair as in the other methods.
            if (squadron.CheckNeedRepair(Squadron.eSquadronRepairType.eTypeTerritory))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Uses the same filters as HasNeedRepairBunkerUnit but reports which kind of unit matched.
    /// Ships take priority: if a ship and a squadron both qualify, the result is SHIP.
    /// </summary>
    public void GetBunkerUnitRepairType(out BaseGridDlg.ShowState repairType)
    {
        // Assigned before the loops because an out parameter must be set on every path, including
        // when nothing qualifies and the value stays NONE.
        repairType = BaseGridDlg.ShowState.NONE;
        foreach (KeyValuePair<long, Ship> shipPair in _dicShipBunkerInfo)
        {
            var ship = shipPair.Value;
            if (ship == null)
                continue;
            if (ship.IsShipRepairing)
                continue;
            if (ship.ShipGroupID > 0 || ship.CarrierID > 0)
                continue;
            if (ship.GetRepairType() > Ship.eShipRepairType.None)
            {
                repairType = BaseGridDlg.ShowState.SHIP;
                return;
            }
        }

        foreach (KeyValuePair<long, Squadron> squadronPair in m_DicSquadronBunkerInfo)
        {
            var squadron = squadronPair.Value;
            if (squadron == null)
                continue;
            if (squadron.IsSquadronRepairing())
                continue;

            if (squadron.CheckNeedRepair(Squadron.eSquadronRepairType.eTypeTerritory))
            {
                repairType = BaseGridDlg.ShowState.SQUADRON;
                return;
            }
        }
    }

    /// <summary>
    /// Reads the ship list rather than the dictionaries. A ship counts only if its m_posIndex is
    /// between 0 and 10 inclusive, it is not in auto battle, and it belongs to no group or carrier.
    /// Unlike the bunker checks, this does not skip ships that are already repairing.
    /// </summary>
    public bool IsNeedShipRepair()
    {
        for (int i = 0; i < _ListShipInfo.Count; ++i)
        {
            if (_ListShipInfo[i] == null)
                continue;
            // Example: an m_posIndex of -1 or 11 is skipped, while 0 and 10 are kept.
            if (_ListShipInfo[i].m_posIndex < 0 || _ListShipInfo[i].m_posIndex > 10)
                continue;
            if (_ListShipInfo[i].m_AutoBattle)
                continue;
            if (_ListShipInfo[i].ShipGroupID > 0)
                continue;
            if (_ListShipInfo[i].CarrierID > 0)
                continue;

            if (_ListShipInfo[i].GetRepairType() > Ship.eShipRepairType.None)
                return true;
        }
        return false;
    }

    /// <summary>
    /// True if any ship in _dicShipInfo is repairing. Values are dereferenced directly, so every
    /// entry in this dictionary must be non-null here.
    /// </summary>
    public bool IsShipRepairing()
    {
        foreach (KeyValuePair<long, Ship> shipInfo in _dicShipInfo)
        {
            if (shipInfo.Value.IsShipRepairing)
                return true;
        }

        return false;
    }

    /// <summary>
    /// The first ship in enumeration order that has no group or carrier and is damaged or repairing
    /// decides the result. It is true if that ship's m_posIndex is zero or more and false if
    /// negative. No later ship is examined, and false is also returned when no ship qualifies.
    /// </summary>
    public bool ShowShipRepairButton()
    {
        foreach (KeyValuePair<long, Ship> shipInfo in _dicShipInfo)
        {
            var ship = shipInfo.Value;

            if (ship.ShipGroupID > 0 || ship.CarrierID > 0)
                continue;

            // Damage here means current durability below maximum, read directly rather than
            // through GetRepairType.
            if (ship.GetCurDuability() < ship.GetMaxDurability() || ship.IsShipRepairing)
            {
                if (ship.m_posIndex < 0)
                    return false;
                else
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Defaults to eTypeAll and checks only m_DicSquadron, not the bunker squadrons.
    /// </summary>
    public bool IsNeedSquadronRepair(Squadron.eSquadronRepairType type = Squadron.eSquadronRepairType.eTypeAll)
    {
        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadron)
        {
            var squadron = pair.Value;
            if (squadron == null)
                continue;

            if (squadron.IsNeedRepair(type))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Counts any repairing squadron, whatever its carrier, group or position.
    /// </summary>
    public bool IsSquadronRepairing()
    {
        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadron)
        {
            var squadron = pair.Value;
            if (squadron == null)
                continue;

            if (squadron.IsSquadronRepairing())
                return true;
        }

        return false;
    }

    /// <summary>
    /// Like IsSquadronRepairing, but limited to squadrons with no carrier and no group, a positive
    /// aircraft kind and a positive position. ShowSquadronRepairButton uses the same filter.
    /// </summary>
    public bool IsTerrtorySquadronRepairing()
    {
        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadron)
        {
            var squadron = pair.Value;
            if (squadron == null)
                continue;
            if (squadron.m_lCarrierID > 0)
                continue;
            // A squadron is left out if m_iAircraftKind or m_sSquadronPosition is zero or below,
            // or if m_lShipGroupID is positive.
            if (squadron.m_iAircraftKind <= 0 || squadron.m_sSquadronPosition <= 0 || squadron.m_lShipGroupID > 0)
                continue;
            if (squadron.IsSquadronRepairing())
                return true;
        }

        return false;
    }

    // 비행대 수리 버튼 표시 여부.
    public bool ShowSquadronRepairButton()
    {
        // The button shows when at least one filtered squadron is either repairing or needs
        // territory repair. So, unlike IsTerrtorySquadronRepairing, damage alone is enough.
        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadron)
        {
            var squadron = pair.Value;
            if (squadron == null)
                continue;
            if (squadron.m_lCarrierID > 0)
                continue;
            if (squadron.m_iAircraftKind <= 0 || squadron.m_sSquadronPosition <= 0 || squadron.m_lShipGroupID > 0)
                continue;
            if (squadron.IsSquadronRepairing() || squadron.IsNeedRepair(Squadron.eSquadronRepairType.eTypeTerritory))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Ships are checked first, then squadrons, and a squadron is reached only if no ship matched.
    /// </summary>
    public bool IsBunkerUnitRepairing()
    {
        // As in ShowShipRepairButton, the first ship with no group or carrier that is damaged or
        // repairing decides the result, here by returning its IsBunkerUnit flag. Values are
        // dereferenced without a null check.
        foreach (KeyValuePair<long, Ship> shipInfo in _dicShipBunkerInfo)            
        {
            Ship ship = shipInfo.Value;
            if (ship.ShipGroupID > 0 || ship.CarrierID > 0)
                continue;

            if (ship.GetCurDuability() < ship.GetMaxDurability() || ship.IsShipRepairing)
            {
                if (ship.IsBunkerUnit == false)
                    return false;
                else
                    return true;
            }
        }

        // A squadron qualifies if it has IsBunkerUnit set, a positive aircraft kind, no group and
        // no carrier, and is repairing or needs territory repair. Position is not checked here,
        // unlike in ShowSquadronRepairButton.
        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadronBunkerInfo)
        {
            Squadron squadron = pair.Value;
            if (squadron == null)
                continue;
            if (squadron.IsBunkerUnit == false)
                continue;
            if (squadron.m_iAircraftKind <= 0 || squadron.m_lShipGroupID > 0 || squadron.m_lCarrierID > 0)
                continue;
            if (squadron.IsSquadronRepairing() || squadron.IsNeedRepair(Squadron.eSquadronRepairType.eTypeTerritory))
                return true;
        }

        return false;
    }

    // 시즌 이벤트 지급 조건 만족.
    public bool IsCanRewardSeasonEventFreeItem()
    {
        // Delegates entirely to the event manager singleton; no repair state is read.
        return NrTSingleton<EVENT.EventManager>.Instance.Get_Season_Event_Free_Gold_Time_Check();
    }

    /// <summary>
    /// Collects ship ids from _ListShipInfo whose repair type is above None, each at most once.
    /// Group, carrier, position and repairing state are not filtered, so the result can include
    /// ships that IsNeedShipRepair would skip.
    /// </summary>
    public List<long> GetRepairShipIDList()
    {
        var shipIdList = new List<long>();
        for (int i = 0; i < _ListShipInfo.Count; ++i)
        {
            if (_ListShipInfo[i] == null)
                continue;

            // The duplicate check scans the ids collected so far. Example: ships with ids 5, 7 and
            // 5, all damaged, give [5, 7].
            bool isNotRepeated = true;
            for (int repeatCheckCount = 0; repeatCheckCount < shipIdList.Count; ++repeatCheckCount)
            {
                if (shipIdList[repeatCheckCount] == _ListShipInfo[i].ShipUID)
                    isNotRepeated = false;
            }

            if (_ListShipInfo[i].GetRepairType() > Ship.eShipRepairType.None)
            {
                if (!isNotRepeated)
                    continue;

                shipIdList.Add(_ListShipInfo[i].ShipUID);
            }
        }

        return shipIdList;
    }

    /// <summary>
    /// Reads only m_DicSquadron, so bunker squadrons are never in this list, even though
    /// GetSquadronRepairCount counts them.
    /// </summary>
    public List<long> GetRepairSquadronIDList(Squadron.eSquadronRepairType type)
    {
        var squadronIdList = new List<long>();

        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadron)
        {
            var squadron = pair.Value;
            if (squadron == null)
                continue;

            if (squadron.IsNeedRepair(type))
                squadronIdList.Add(squadron.m_lSquadronID);
        }

        return squadronIdList;
    }

    /// <summary>
    /// Excludes carrier ships only; group ships and ships already repairing are still counted. The
    /// click handlers use this count as their gate before sending.
    /// </summary>
    public int GetShipRepairCount()
    {
        var rstShipCounts = 0;
        for (int i = 0; i < _ListShipInfo.Count; ++i)
        {
            var ship = _ListShipInfo[i];
            if (ship == null)
                continue;
            if (0 < ship.CarrierID)
                continue;

            if (ship.GetRepairType() > Ship.eShipRepairType.None)
                ++rstShipCounts;
        }
        return rstShipCounts;
    }

    /// <summary>
    /// Counterpart of GetShipRepairCount for carrier ships. It counts entries with a positive
    /// CarrierID in _dicShipInfo and in _dicShipBunkerInfo and adds the two totals.
    /// </summary>
    public int GetCarrierShipRepairCount()
    {
        var rstShipCounts = 0;
        // The Count guards only skip empty enumerations; with both dictionaries empty, the result
        // is 0.
        if ( 0 < _dicShipInfo.Count )
        {
            foreach ( var shipPair in _dicShipInfo )
            {
                if ( shipPair.Value == null )
                    continue;
                if ( 0 >= shipPair.Value.CarrierID )
                    continue;

                if ( Ship.eShipRepairType.None < shipPair.Value.GetRepairType() )
                    ++rstShipCounts;
            }
        }

        if ( 0 < _dicShipBunkerInfo.Count )
        {
            foreach( var bunkerShipPair in _dicShipBunkerInfo )
            {
                if ( bunkerShipPair.Value == null )
                    continue;
                if ( 0 >= bunkerShipPair.Value.CarrierID )
                    continue;

                if ( Ship.eShipRepairType.None < bunkerShipPair.Value.GetRepairType() )
                    ++rstShipCounts;
            }
        }        
        return rstShipCounts;
    }



    /// <summary>
    /// Ships from both the base and storage dictionaries go into one request list. Entries already
    /// repairing or in a group are skipped; a null selectList means no selection filter. Only ships
    /// whose repair type is above None get an entry.
    /// </summary>
    public void GetShipRepairList(List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO>> unitRepairList, List<long> selectList = null, bool isImmediately = false)
    {
        // Base ships are added before bunker ships, so request entries follow that order, each
        // dictionary in its own enumeration order.
        List<Ship> listShip = new List<Ship>();
        listShip.Clear();
        if (0 < _dicShipInfo.Count)
        {
            Dictionary<long, Ship>.Enumerator shipenumerator = _dicShipInfo.GetEnumerator();

            while (shipenumerator.MoveNext())
            {
                listShip.Add(shipenumerator.Current.Value);
            }
        }

        if (0 < _dicShipBunkerInfo.Count)
        {
            Dictionary<long, Ship>.Enumerator shipenumerator = _dicShipBunkerInfo.GetEnumerator();

            while (shipenumerator.MoveNext())
            {
                listShip.Add(shipenumerator.Current.Value);
            }
        }

        for (List<Ship>.Enumerator iter = listShip.GetEnumerator(); iter.MoveNext();)
        {
            Ship shipInfo = iter.Current;
            if (null == shipInfo)
                continue;

            // Group ships are excluded here, but carrier ships are not, unlike in several of the
            // queries above.
            if (0 < shipInfo.ShipGroupID)
                continue;

            // With a non-null selectList, a ship is kept only if its ShipUID appears in the list;
            // the check is a linear search per ship.
            if (null != selectList && false == selectList.Contains(shipInfo.ShipUID))
                continue;

            if (false == shipInfo.IsShipRepairing && shipInfo.GetRepairType() > Ship.eShipRepairType.None)
            {
                // Ship entries use UnitType 1 and WorkType 49, where squadron entries use 2 and
                // 50. RepairValue is the ship's full m_maxDurability, with a RepairCount of 1.
                PROTOCOL.COMMON.UNIT_REPAIRINFO unit_repairinfo = new PROTOCOL.COMMON.UNIT_REPAIRINFO();
                unit_repairinfo.UnitType = 1;
                unit_repairinfo.UnitID = shipInfo.ShipUID;
                unit_repairinfo.WorkType = 49;
                unit_repairinfo.RepairValue = shipInfo.m_maxDurability;
                unit_repairinfo.RepairCount = 1;
                unit_repairinfo.Status = 0;
                unit_repairinfo.StartTime = 0;
                unit_repairinfo.CompleteTime = 0;
                unit_repairinfo.NeedRepairTime = 0;
                // For a timed request, the timing fields are set only if IsImmediateRepair returns
                // false. StartTime becomes GetUTCDueDay(0), CompleteTime becomes GetUTCDueDay of
                // the needed time, and Status becomes 1. Otherwise the times and Status stay 0.
                if (false == isImmediately)
                {
                    long nNeedRepairTime = 0;
                    if (false == shipInfo.IsImmediateRepair(out nNeedRepairTime))
                    {
                        unit_repairinfo.StartTime = PublicMethod.GetUTCDueDay(0);
                        unit_repairinfo.CompleteTime = PublicMethod.GetUTCDueDay(nNeedRepairTime);
                        unit_repairinfo.Status = 1;
                    }
                }
                else
                {
                    // For an immediate request, only NeedRepairTime is filled from the out value,
                    // whatever IsImmediateRepair returns, and the times and Status stay 0.
                    long nNeedRepairTime = 0;
                    shipInfo.IsImmediateRepair(out nNeedRepairTime);
                    unit_repairinfo.NeedRepairTime = nNeedRepairTime;
                }

                // The offset is created on FBB, so the enclosing request must be built on that
                // same builder. The third field is always passed as 0U.
                FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO> UNIT_REPAIR_INFO_UNIT_REPAIR_INFO_temp = PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO.CreateUNIT_REPAIR_INFO(FlatBuffers.NFlatBufferBuilder.FBB, unit_repairinfo.UnitID, unit_repairinfo.UnitType, 0U, unit_repairinfo.WorkType, unit_repairinfo.StartTime, unit_repairinfo.CompleteTime, unit_repairinfo.RepairValue, unit_repairinfo.RepairCount, unit_repairinfo.Status, unit_repairinfo.NeedRepairTime);
                unitRepairList.Add(UNIT_REPAIR_INFO_UNIT_REPAIR_INFO_temp);
            }
        }
    }

    // 비행대 수리 개수.
    public int GetSquadronRepairCount(Squadron.eSquadronRepairType type)
    {
        // Unlike GetRepairSquadronIDList, this counts both m_DicSquadron and
        // m_DicSquadronBunkerInfo, so the same type can give a larger count than that list's
        // length.
        var rstSquadronRepairCounts = 0;
        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadron)
        {
            var squadron = pair.Value;
            if (squadron == null)
                continue;

            if (squadron.IsNeedRepair(type))
                rstSquadronRepairCounts++;
        }

        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadronBunkerInfo)
        {
            var squadron = pair.Value;
            if (squadron == null)
                continue;

            if (squadron.IsNeedRepair(type))
                rstSquadronRepairCounts++;
        }

        return rstSquadronRepairCounts;
    }

    /// <summary>
    /// True when any squadron in m_DicSquadron is repairing or passes CheckNeedRepair for the
    /// territory type. The counters matter only for being above zero.
    /// </summary>
    public bool IsSquadronUnderRepairing()
    {
        int repairCount = 0;
        int repairMaxEnduranceCount = 0;

        foreach (KeyValuePair<long, Squadron> pair in m_DicSquadron)
        {
            var squadron = pair.Value;
            if (squadron != null)
            {
                if (squadron.IsSquadronRepairing())
                    ++repairCount;

                if (squadron.CheckNeedRepair(Squadron.eSquadronRepairType.eTypeTerritory))
                   ++repairMaxEnduranceCount;
            }
        }

        return 0 < repairCount || 0 < repairMaxEnduranceCount;
    }

    /// <summary>
    /// Mirrors GetShipRepairList for squadrons from m_DicSquadron and then m_DicSquadronBunkerInfo.
    /// Need is always tested with eTypeAll, and there is no repairing or carrier filter. Only a
    /// positive m_lShipGroupID or a miss in selectList excludes a squadron.
    /// </summary>
    public void GetSquadronRepairList(List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO>> unitRepairList, List<long> selectList = null, bool isImmediately = false)
    {
        List<Squadron> listSquadron = new List<Squadron>();
        listSquadron.Clear();
        if(0 < m_DicSquadron.Count)
        {
            Dictionary<long, Squadron>.Enumerator squadronEnumerator = m_DicSquadron.GetEnumerator();
            while (squadronEnumerator.MoveNext())
            {
                listSquadron.Add(squadronEnumerator.Current.Value);
            }
        }

        if(0 < m_DicSquadronBunkerInfo.Count)
        {
            Dictionary<long, Squadron>.Enumerator squadronEnumerator = m_DicSquadronBunkerInfo.GetEnumerator();
            while(squadronEnumerator.MoveNext())
            {
                listSquadron.Add(squadronEnumerator.Current.Value);
            }
        }

        for (List<Squadron>.Enumerator iter = listSquadron.GetEnumerator(); iter.MoveNext();)
        {
            Squadron squadronInfo = iter.Current;
            if (null == squadronInfo)
                continue;

            if (0 < squadronInfo.m_lShipGroupID)
                continue;

            if (null != selectList && false == selectList.Contains(squadronInfo.m_lSquadronID))
                continue;

            if (true == squadronInfo.IsNeedRepair(Squadron.eSquadronRepairType.eTypeAll))
            {
                PROTOCOL.COMMON.UNIT_REPAIRINFO unit_repairinfo = new PROTOCOL.COMMON.UNIT_REPAIRINFO();
                // Squadron entries use RepairValue from ConstInfo.SquadronHpMaxRate and a
                // RepairCount of 4, instead of the per-unit maximum and the count of 1 used for
                // ships.
                unit_repairinfo.UnitType = 2;
                unit_repairinfo.UnitID = squadronInfo.m_lSquadronID;
                unit_repairinfo.WorkType = 50;
                unit_repairinfo.RepairValue = Datas.ConstInfo.SquadronHpMaxRate;
                unit_repairinfo.RepairCount = 4;
                unit_repairinfo.Status = 0;
                unit_repairinfo.StartTime = 0;
                unit_repairinfo.CompleteTime = 0;
                unit_repairinfo.NeedRepairTime = 0;
                if (false == isImmediately)
                {
                    // IsImmediateRepair gives a double here, and the cast to long drops the
                    // fraction. For example, 120.9 becomes 120 before GetUTCDueDay is called.
                    double nNeedRepairTime = 0;
                    if (false == squadronInfo.IsImmediateRepair(out nNeedRepairTime))
                    {
                        unit_repairinfo.StartTime = PublicMethod.GetUTCDueDay(0);
                        unit_repairinfo.CompleteTime = PublicMethod.GetUTCDueDay((long)nNeedRepairTime);
                        unit_repairinfo.Status = 1;
                    }
                }
                else
                {
                    double nNeedRepairTime = 0;
                    squadronInfo.IsImmediateRepair(out nNeedRepairTime);
                    unit_repairinfo.NeedRepairTime = (long)nNeedRepairTime;
                }

                FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO> UNIT_REPAIR_INFO_UNIT_REPAIR_INFO_temp = PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO.CreateUNIT_REPAIR_INFO(FlatBuffers.NFlatBufferBuilder.FBB, unit_repairinfo.UnitID, unit_repairinfo.UnitType, 0U, unit_repairinfo.WorkType, unit_repairinfo.StartTime, unit_repairinfo.CompleteTime, unit_repairinfo.RepairValue, unit_repairinfo.RepairCount, unit_repairinfo.Status, unit_repairinfo.NeedRepairTime);
                unitRepairList.Add(UNIT_REPAIR_INFO_UNIT_REPAIR_INFO_temp);
            }
        }
    }

    /// <summary>
    /// Checks, in order, squadrons and then ships from the base and bunker dictionaries, then the
    /// hospital and a pending work entry, and returns at the first hit. CARRIER_REPAIR and
    /// CARRIER_DEPARTURE_REPAIR select the carrier side; every other side value is treated as
    /// territory.
    /// </summary>
    public bool IsNeedRepairOrRepairing(BaseGridDlg.RepairSide side)
    {
        var isCarrierSide = side == BaseGridDlg.RepairSide.CARRIER_REPAIR || side == BaseGridDlg.RepairSide.CARRIER_DEPARTURE_REPAIR;
        // The lambda captures isCarrierSide and runs the enumerator it receives to the first
        // match. Each call is given a fresh GetEnumerator, so the two dictionaries are scanned
        // independently.
        Func<Dictionary<long, Squadron>.Enumerator, bool> repairCheckSquadronFunc = (Dictionary<long, Squadron>.Enumerator enumerator) =>
        {
            while (enumerator.MoveNext())
            {
                Squadron squadronInfo = enumerator.Current.Value;
                if (squadronInfo != null)
                {
                    if (isCarrierSide)
                    {
                        if (squadronInfo.IsNeedRepairOrReparing(Squadron.eSquadronRepairType.eTypeCarrier))
                            return true;
                    }
                    else
                    {
                        if (squadronInfo.IsNeedRepairOrReparing(Squadron.eSquadronRepairType.eTypeTerritory))
                            return true;
                    }
                }
            }

            return false;
        };

        if (repairCheckSquadronFunc(m_DicSquadron.GetEnumerator()))
            return true;

        if (repairCheckSquadronFunc(m_DicSquadronBunkerInfo.GetEnumerator()))
            return true;


        // Ships use eShipRepairPosType for the side choice, while squadrons use
        // eSquadronRepairType.
        Func<Dictionary<long, Ship>.Enumerator, bool> repairCheckShipFunc = (Dictionary<long, Ship>.Enumerator enumerator) =>
        {
            while (enumerator.MoveNext())
            {
                Ship shipInfo = enumerator.Current.Value;
                if (shipInfo != null)
                {
                    if (isCarrierSide)
                    {
                        if (shipInfo.IsNeedRepairOrReparing(Ship.eShipRepairPosType.eTypeCarrier))
                            return true;
                    }
                    else
                    {
                        if (shipInfo.IsNeedRepairOrReparing(Ship.eShipRepairPosType.eTypeTerritory))
                            return true;
                    }
                }
            }

            return false;
        };

        if (repairCheckShipFunc(_dicShipInfo.GetEnumerator()))
            return true;

        if (repairCheckShipFunc(_dicShipBunkerInfo.GetEnumerator()))
            return true;

        if (isCarrierSide)
        {
            // Looks up the carrier by the user's CARRIERID through the singleton. A missing
            // carrier or hospital simply falls through to the work check.
            Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
            if (null != carrier && null != carrier.carrierHospital)
            {
                if (0 < carrier.carrierHospital.m_vHospitalUnit.Count)
                {
                    return true;
                }
            }

            // A non-null result from GetWorkIDFrom_IDnType for CARRIERID and 23 counts as repair
            // in progress.
            if (null != NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(NrTSingleton<User>.Instance.CARRIERID, 23))
                return true;
        }
        else
        {
            // On the territory side, any unit in the user's _Hospital, or a non-null result of
            // GetWorkInfoFromCommandType(23), counts as repair in progress.
            if (0 < NrTSingleton<User>.Instance._Hospital.m_vHospitalUnit.Count)
                return true;

            if (null != NrTSingleton<Territory>.Instance.GetWorkInfoFromCommandType(23))
                return true;
        }

        return false;
    }

    public void OnClickBase_AllShipRepair()
    {
        // The id list is captured when the click happens, so the request carries the ships that
        // needed repair when the box opened. An empty list returns silently, with no alarm.
        var shipIdList = GetRepairShipIDList();

        if (shipIdList.Count <= 0)
            return;

        var messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        messageBoxDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), ValtaNix.NTextManager.Instance.GetText("UI_SHIP_REPAIR_CONFIRM_ALL"),
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
            {
                // The callback creates the id vector before the request table on FBB, because a
                // FlatBuffers table can only refer to vectors that are already finished.
                Func<object> action = () =>
                {
                    var SelectShipIDs = PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ.CreateShipIDVector(FlatBuffers.NFlatBufferBuilder.FBB, shipIdList.ToArray());
                    return PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ.CreateGS_SHIP_REPAIR_REQ(FlatBuffers.NFlatBufferBuilder.FBB, SelectShipIDs, 0, 0, 0, 0, 0, true, false);
                };

                // Both packet id arguments are the request id here, while
                // OnClick_AllShipSquadronRepair passes the ACK id as the second.
                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_REPAIR_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_REPAIR_REQ, action, true);
            },
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
            {
                // The cancel callback sends nothing.
                return;
            });
    }

    // 전체 함선 비항대 수리 ( 현재 유닛에서만 다 주입 )
    public void OnClickAllShipSquadronRepair()
	{
        // Ship ids come from _ListShipInfo, and squadron ids are collected for every repair type.
        // The alarm is shown only when both lists are empty, so either kind alone is enough to
        // continue.
        var shipIdList = GetRepairShipIDList();
        var squadronIDList = GetRepairSquadronIDList(Squadron.eSquadronRepairType.eTypeAll);

        if (shipIdList.Count <= 0 && squadronIDList.Count <= 0)
        {
            var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (alarm != null)
                alarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_FORCES_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

            return;
        }

        var messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        messageBoxDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_POPUP_REPAIR_ALLUNIT"),
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
            {
                Func<object> action = () =>
                {
                    // Both id vectors are finished before the request table that refers to them is
                    // created.
                    var SelectShipIDs = PROTOCOL.FLATBUFFERS.GS_SHIP_SQUADRON_REPAIR_REQ.CreateShipIDVector(FlatBuffers.NFlatBufferBuilder.FBB, shipIdList.ToArray());
                    var SelectSquadronIDs = PROTOCOL.FLATBUFFERS.GS_SHIP_SQUADRON_REPAIR_REQ.CreateSquadronIDVector(FlatBuffers.NFlatBufferBuilder.FBB, squadronIDList.ToArray());
                    return PROTOCOL.FLATBUFFERS.GS_SHIP_SQUADRON_REPAIR_REQ.CreateGS_SHIP_SQUADRON_REPAIR_REQ(FlatBuffers.NFlatBufferBuilder.FBB, SelectShipIDs, SelectSquadronIDs, true, false);
                };
                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIP_SQUADRON_REPAIR_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_SQUADRON_REPAIR_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_SQUADRON_REPAIR_REQ, action, true);
            },
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
            {
                return;
            });
    }

    // 외부에서 전체 수리시 수리 정보 만들어서 보내 하기.
    public void OnClick_AllShipSquadronRepair()
    {
        // The gate uses GetShipRepairCount, which excludes carrier ships, and the territory
        // squadron count. The lists sent below come from the dictionaries and use eTypeAll for
        // squadrons, so what passes the gate and what is sent can differ.
        if (GetShipRepairCount() <= 0 && GetSquadronRepairCount(Squadron.eSquadronRepairType.eTypeTerritory) <= 0)
        {
            var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (alarm != null)
                alarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_FORCES_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

            return;
        }

        var messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        messageBoxDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_POPUP_REPAIR_ALLUNIT"),
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
            {
                Func<object> action = () =>
                {
                    // The lists are built when this callback runs, not when the box opens, so
                    // durability and repairing state are read at that point. A side with no
                    // entries goes out as an empty vector.
                    var repairShipList = new List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO>>();
                    GetShipRepairList(repairShipList, null, false);

                    var repairSquadronList = new List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO>>();
                    GetSquadronRepairList(repairSquadronList, null, false);

                    var fbb = FlatBuffers.NFlatBufferBuilder.FBB;

                    var ShipList = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ.CreateShipRepairListVector(fbb, repairShipList.ToArray());
                    var SquadronList = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ.CreateSquadronRepairListVector(fbb, repairSquadronList.ToArray());
                    return PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ.CreateGS_UNIT_REPAIR_REQ(FlatBuffers.NFlatBufferBuilder.FBB, ShipList, SquadronList, false, false);
                };
                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_UNIT_REPAIR_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_UNIT_REPAIR_ACK, action, true);
            },
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
            {
                return;
            });
    }
    
    /// <summary>
    /// Sends the same request as OnClick_AllShipSquadronRepair but with no confirmation box. ALL
    /// gates on either count and fills both lists, while SHIP and SQUADRON each gate on and fill
    /// only their own list. Any other value passes the gate and sends two empty vectors.
    /// </summary>
    public void OnClick_UnitRepair(DEFINE.GameDefine.eREPAIR_TYPE repairType)
    {
        switch(repairType)
        {
            case DEFINE.GameDefine.eREPAIR_TYPE.ALL:
                {
                    if (GetShipRepairCount() <= 0 && GetSquadronRepairCount(Squadron.eSquadronRepairType.eTypeTerritory) <= 0)
                    {
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                        if (alarm != null)
                            alarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_FORCES_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

                        return;
                    }
                }
                break;
            case DEFINE.GameDefine.eREPAIR_TYPE.SHIP:
                {
                    if (GetShipRepairCount() <= 0)
                    {
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                        if (alarm != null)
                            alarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_FORCES_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

                        return;
                    }
                }
                break;
            case DEFINE.GameDefine.eREPAIR_TYPE.SQUADRON:
                {
                    if (GetSquadronRepairCount(Squadron.eSquadronRepairType.eTypeTerritory) <= 0)
                    {
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                        if (alarm != null)
                            alarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_FORCES_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

                        return;
                    }
                }
                break;
            default:
                break;
        }
                    
        // The callback repeats the switch so that only the chosen lists are filled on FBB when the
        // message is built; the list that was not chosen still goes out as an empty vector.
        Func<object> action = () =>
        {
            var repairShipList = new List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO>>();
            var repairSquadronList = new List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO>>();
            switch (repairType)
            {
                case DEFINE.GameDefine.eREPAIR_TYPE.ALL:
                    {
                        GetShipRepairList(repairShipList, null, false);
                        GetSquadronRepairList(repairSquadronList, null, false);
                    }
                    break;
                case DEFINE.GameDefine.eREPAIR_TYPE.SHIP:
                    {
                        GetShipRepairList(repairShipList, null, false);
                    }
                    break;
                case DEFINE.GameDefine.eREPAIR_TYPE.SQUADRON:
                    {
                        GetSquadronRepairList(repairSquadronList, null, false);
                    }
                    break;
                default:
                    break;
            }

            var fbb = FlatBuffers.NFlatBufferBuilder.FBB;
            // Both vectors are created on the builder before CreateGS_UNIT_REPAIR_REQ, which
            // refers to them.
            var ShipList = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ.CreateShipRepairListVector(fbb, repairShipList.ToArray());
            var SquadronList = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ.CreateSquadronRepairListVector(fbb, repairSquadronList.ToArray());
            return PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ.CreateGS_UNIT_REPAIR_REQ(FlatBuffers.NFlatBufferBuilder.FBB, ShipList, SquadronList, false, false);
        };
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_UNIT_REPAIR_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_UNIT_REPAIR_ACK, action, true);
    }
}
