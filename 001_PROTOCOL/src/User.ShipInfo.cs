/*
 * Keeps the user's fleet bookkeeping on User. Ships and squadrons move between an active store
 * (_dicShipInfo with the parallel _ListShipInfo, and m_DicSquadron), a bunker store
 * (_dicShipBunkerInfo, m_DicSquadronBunkerInfo) and a recovery list, and the add and swap methods
 * remove an entry from its old store before placing it in the new one. Lookup, count and
 * sortie-list methods read these stores, and the sortie lists also pull in bunker units when
 * defending. A second group of methods turns resource shortfalls into gold or ruby costs from the
 * user's Food, Iron, Oil, Silver and Gold. A third keeps per-ship-group and per-city trade records
 * and works out the warehouse capacity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PROTOCOL.COMMON;

using Datas;
using DEFINE;

using GameLogic.BuffEx;

public partial class User : NrTSingleton<User>
{
    /// <summary>
    /// Counts active squadrons that are fully set up. Bunker-flagged entries are skipped, and the
    /// rest count only when ID, aircraft kind, level and position are all above zero, so a squadron
    /// at position 0, for example, is left out.
    /// </summary>
    public int GetValidSquadronCount()
    {
        int iCount = 0;

        foreach (KeyValuePair<long, Squadron> iter in m_DicSquadron)
        {
            Squadron squadronInfo = iter.Value;

            if (squadronInfo.IsBunkerUnit == true)
                continue;
            ;
            if (squadronInfo.m_lSquadronID > 0 &&  squadronInfo.m_iAircraftKind > 0 && squadronInfo.m_sSquadronLevel > 0 && squadronInfo.m_sSquadronPosition > 0 )
            {
                iCount++;
            }
            
        }

        return iCount;
    }

    //! 해당 스쿼드론 총 개수를 가져온다.
    public int GetSquadronNumByKind(int kind)
    {
        // Counts active squadrons whose aircraft kind matches, skipping null values; bunker
        // squadrons are counted separately by GetBunkerSquadronNumByKind.
        int iCount = 0;

        foreach (var iter in m_DicSquadron)
        {
            if (iter.Value == null)
                continue;

            if (iter.Value.m_iAircraftKind == kind)
                iCount++;
        }

        return iCount;
    }

    /// <summary>
    /// Counts empty bunker slots: entries of the bunker dictionary that are flagged as bunker units
    /// and have aircraft kind 0, so a slot is held as a Squadron object even when no aircraft is
    /// assigned.
    /// </summary>
    public int GetBunkerSquadronEmptySlotCount()
    {
        int iCount = 0;

        foreach (KeyValuePair<long, Squadron> iter in m_DicSquadronBunkerInfo)
        {
            Squadron squadron = iter.Value;

            if (squadron.IsBunkerUnit == false)
                continue;
            ;
            if (squadron.m_iAircraftKind == 0)
            {
                iCount++;
            }
        }

        return iCount;
    }

    /// <summary>
    /// Counts occupied bunker slots, meaning bunker-flagged entries with both a positive aircraft
    /// kind and a positive squadron ID.
    /// </summary>
    public int GetValidBunkerSquadronCount()
    {
        int iCount = 0;

        foreach (KeyValuePair<long, Squadron> iter in m_DicSquadronBunkerInfo)
        {
            Squadron squadron = iter.Value; ;

            if (squadron.IsBunkerUnit == false)
                continue;

            if (squadron.m_iAircraftKind > 0 &&
                squadron.m_lSquadronID > 0)
            {
                iCount++;
            }
        }

        return iCount;
    }

    //! 해당 스쿼드론 총 개수를 가져온다.
    public int GetHasSquadronByKindCount(int Kind)
    {
        // Adds the active and bunker counts, so a kind with 2 active squadrons and 1 bunker
        // squadron gives 3.
        return GetSquadronNumByKind(Kind) + GetBunkerSquadronNumByKind(Kind);
    }

    /// <summary>
    /// Moves a ship into the bunker. It is taken out of the active dictionary and the active list,
    /// its position is set to the cave position index, and it is added to the bunker dictionary
    /// under its ShipUID only when that UID is not already a key there.
    /// </summary>
    public void AddBunkerShipInfo(Ship shipInfo)
    {
        if (shipInfo == null)
            return;

        long ShipId = shipInfo.ShipUID;
        if (_dicShipInfo.ContainsKey(shipInfo.ShipUID))
            _dicShipInfo.Remove(shipInfo.ShipUID);

        // SingleOrDefault throws InvalidOperationException when more than one list entry has this
        // UID, so the active list must hold each ship at most once.
        Ship bunkerInfo = _ListShipInfo.SingleOrDefault(r => r.ShipUID == ShipId);
        if (bunkerInfo != null)
            _ListShipInfo.Remove(bunkerInfo);

        shipInfo.m_posIndex = ConstInfo.CaveShipPositionindex;
        Ship ship = null;
        if (_dicShipBunkerInfo.TryGetValue(shipInfo.ShipUID, out ship) == true)
        {
            ship = shipInfo;
            return;
        }

        _dicShipBunkerInfo.Add(shipInfo.ShipUID, shipInfo);
    }

    /// <summary>
    /// Moves a squadron from the active dictionary into the bunker dictionary under its squadron
    /// ID. As with ships, the bunker dictionary is written only when that ID is not already there,
    /// and unlike ships no position is changed here.
    /// </summary>
    public void AddBunkerSquadronInfo(Squadron squadronInfo)
    {
        if (squadronInfo == null)
            return;

        long lSquadroID = squadronInfo.m_lSquadronID;
        if (m_DicSquadron.ContainsKey(lSquadroID))
            m_DicSquadron.Remove(lSquadroID);

        Squadron squadron = null;
        if (m_DicSquadronBunkerInfo.TryGetValue(squadronInfo.m_lSquadronID, out squadron) == true)
        {
            squadron = squadronInfo;
            return;
        }

        m_DicSquadronBunkerInfo.Add(squadronInfo.m_lSquadronID, squadronInfo);
    }

    /// <summary>
    /// Puts a ship into the recovery list. Any earlier recovery entry with the same UID is dropped
    /// first, so the list keeps one entry per ship. The ship then leaves the active dictionary and
    /// list, and its group ID and durability are reset to 0 before it is appended; callers still
    /// holding the same Ship object see the reset.
    /// </summary>
    public void AddRecoveryShip(Ship ship)
    {
        if (ship == null)
            return;

        long id = ship.ShipUID;
        Ship recovery = recoveryShips.SingleOrDefault(r => r.ShipUID == id);
        if (recovery != null)
        {
            recoveryShips.Remove(recovery);
        }

        if (_dicShipInfo.ContainsKey(id) == true)
            _dicShipInfo.Remove(id);

        Ship bunkerinfo = _ListShipInfo.SingleOrDefault(r => r.ShipUID == id);
        if (bunkerinfo != null)
        {
            _ListShipInfo.Remove(bunkerinfo);
        }


        ship.ShipGroupID = 0;
        ship.ShipDuability = 0;
        recoveryShips.Add(ship);
    }

    public int GetRecoveryShipCount()
    {
        return recoveryShips.Count;
    }

    /// <summary>
    /// Builds a fresh T plus a fresh Ship and Carrier, and compares them with Equals to choose the
    /// lookup. When the T instance equals the new Ship the ship store is searched, when it equals
    /// the new Carrier the carrier store is searched, and otherwise the new T itself is returned.
    /// Which branch runs depends on how Equals is implemented for these types, and an ID with no
    /// match yields null.
    /// </summary>
    public T GetInfo<T>(long ID) where T : new()
    {
        T t = new T();
        Ship tempShip = new Ship();
        Carrier tempCarrier = new Carrier();

        if (t.Equals(tempShip))
        {
            tempShip = GetShipInfo(ID);
            t = (T)(object)tempShip;
        }
        else if (t.Equals(tempCarrier))
        {
            tempCarrier = GetCarrierInfo(ID);
            t = (T)(object)tempCarrier;
        }
        return t;
    }

    /// <summary>
    /// Scans the active ship values for a matching ShipUID instead of using the dictionary key, and
    /// returns the first match or null.
    /// </summary>
    public Ship GetShipInfoAll(long shipID)
    {
        int iCount = _dicShipInfo.Count;
        int i = 0;
        foreach (KeyValuePair<long, Ship> iter in _dicShipInfo)
        {
            if (i > iCount)
                break;

            if (iter.Value.ShipUID == shipID)
                return iter.Value; ;

            i++;
        }

        return null;
    }

    /// <summary>
    /// Same linear search over the active dictionary only. Bunker and recovery ships are not found
    /// here; GetSearchShipInfo, GetBunkerShipInfo and GetRecoveryShipInfo cover those.
    /// </summary>
    public Ship GetShipInfo(long shipID)
    {
        int i = 0;
        int iCount = _dicShipInfo.Count;
        foreach (KeyValuePair<long, Ship> iter in _dicShipInfo)
        {
            if (i > iCount)
                break;

            if (iter.Value.ShipUID == shipID)
                return iter.Value;

            i++;
        }

        return null;
    }

    /// <summary>
    /// Tries the active dictionary first and the bunker dictionary second, both by key. A failed
    /// TryGetValue leaves the out value null, so the result is null when neither store holds the
    /// ID; recovery ships are not searched.
    /// </summary>
    public Ship GetSearchShipInfo(long shipID)
    {
        Ship ship = null;

        if (_dicShipInfo.TryGetValue(shipID, out ship) == false && _dicShipBunkerInfo.TryGetValue(shipID, out ship) == false)
            return ship;

        return ship;
    }

    /// <summary>
    /// Same two-step search for squadrons: active squadrons by key, then bunker squadrons, with
    /// null when neither has the ID.
    /// </summary>
    public Squadron GetSearchSquadronInfo(long squadronID)
    {
        Squadron squadron = null;

        if (m_DicSquadron.TryGetValue(squadronID, out squadron) == false && m_DicSquadronBunkerInfo.TryGetValue(squadronID, out squadron) == false)
            return squadron;

        return squadron;
    }

    /// <summary>
    /// Builds the list of ships offered for a sortie. Candidates come from the active list, not the
    /// dictionary, and are filtered by IsShipOrganable for the given side. When the mode is defence
    /// simulation or the side is defence, bunker ships that pass the same check are appended. The
    /// result is sorted using the mode and quick-sort type from info, so info must not be null.
    /// </summary>
    public List<Ship> GetOrganShipList(GameDefine.eDEPARTURE_SIDE side, OrganizationInfoData info)
    {
        List<Ship> ships = new List<Ship>();

        // 보유 중인 함선 중에
        for (int i = 0; i < _ListShipInfo.Count; i++)
        {
            Ship ship = _ListShipInfo[i];

            // 출격할 수 없는 함선은 패스
            if (!ship.IsShipOrganable(side))
                continue;

            ships.Add(ship);
        }

        // 방어 시뮬레이션일 경우, Bunker 함선도 출진리스트에 추가
        if (info.Type == Datas.eATTACK_MODE.SIMULATION_DEFENCE ||
            side == GameDefine.eDEPARTURE_SIDE.DEFENCE)
        {
            foreach (KeyValuePair<long, Ship> iter in _dicShipBunkerInfo)
            {
                Ship bunkerShip = iter.Value;

                // 출격할 수 없는 함선은 패스
                if (!bunkerShip.IsShipOrganable(side))
                    continue;

                ships.Add(bunkerShip);
            }
        }

        // 정렬
        ships.Sort(new Ship.ShipComparer(info.Type, info.QuickType));

        return ships;
    }

    /// <summary>
    /// Squadron counterpart of GetOrganShipList. A squadron is taken only when IsSquadronOrganable
    /// returns FLEET_SHIP_READY for the side and the two distances, which are passed through
    /// unchanged and default to 0. Bunker squadrons are added under the same defence rule, and the
    /// list is then sorted by SquadronComparer.
    /// </summary>
    internal List<Squadron> GetOrganSquadronList(GameDefine.eDEPARTURE_SIDE side, OrganizationInfoData info, float distanceToTarget = 0, float rallyDistance = 0)
    {
        List<Squadron> squadrons = new List<Squadron>();

        foreach (KeyValuePair<long, Squadron> iter in m_DicSquadron)
        {
            long lKey = iter.Key;
            Squadron squadron = iter.Value;

            // 출격할 수 없는 스쿼드론은 패스
            if (squadron.IsSquadronOrganable(side, distanceToTarget, rallyDistance) != GameDefine.READY_STATE_ERRCODE.FLEET_SHIP_READY)
                continue;

            squadrons.Add(squadron);
        }

        // 방어 시뮬레이션일 경우, Bunker 함선도 출진리스트에 추가
        if (info.Type == Datas.eATTACK_MODE.SIMULATION_DEFENCE ||
            side == GameDefine.eDEPARTURE_SIDE.DEFENCE)
        {
            foreach (KeyValuePair<long, Squadron> iter in m_DicSquadronBunkerInfo)
            {
                long lKey = iter.Key;
                Squadron squadron = iter.Value;

                // 출격할 수 없는 스쿼드론은 패스
                if (squadron.IsSquadronOrganable(side, distanceToTarget, rallyDistance ) != GameDefine.READY_STATE_ERRCODE.FLEET_SHIP_READY)
                    continue;

                squadrons.Add(squadron);
            }
        }

        // 정렬
        if (info != null)
            squadrons.Sort(new Squadron.SquadronComparer(info.Type, info.QuickType));
        else
            squadrons.Sort(new Squadron.SquadronComparer(info.Type, Datas.eQUICK_SORT_TYPE.ATTACK));

        return squadrons;
    }

    /// <summary>
    /// Returns (unit kind, count) pairs with a positive count, sorted by ArmyComparer. On the
    /// attack side the counts come from the territory's unit dictionary. On any other side they
    /// come from the freight on the carrier named by CARRIERID, as freightKind and curLodage, and
    /// the list is empty when CARRIERID is not above 0.
    /// </summary>
    public List<KeyValuePair<int, int>> GetOrganArmyList(GameDefine.eDEPARTURE_SIDE mCurBeginPos)
    {
        List<KeyValuePair<int, int>> armyCounts = new List<KeyValuePair<int, int>>();

        if (mCurBeginPos == GameDefine.eDEPARTURE_SIDE.ATTACK)
        {
            Dictionary<int, UNIT_INFO> dicUnitData = Territory.Instance.UnitDic;

            foreach (var iter in dicUnitData)
            {

                if (iter.Value.i32Cnt > 0)
                {
                    armyCounts.Add(new KeyValuePair<int, int>(iter.Key, iter.Value.i32Cnt));
                }
            }
        }
        else
        {
            if( CARRIERID >0)
            {
                Dictionary<long, CARRIER_FREIGHT_INFO> freight = GetCarrierInfo(CARRIERID).FreightUnitDic;
                foreach (var iter in freight)
                {
                    if (iter.Value.curLodage > 0)
                    {
                        armyCounts.Add(new KeyValuePair<int, int>(iter.Value.freightKind, iter.Value.curLodage));
                    }
                }
            }

        }

        armyCounts.Sort(new ArmyComparer());
        return armyCounts;
    }

    /// <summary>
    /// Same as GetOrganArmyList, except that on the non-attack side each carried kind also counts
    /// the units of that kind in the carrier's hospital: 10 loaded plus 4 in hospital gives 14. A
    /// kind is listed only when its loaded count is above 0, so kinds held only in the hospital do
    /// not appear, and a missing carrier gives an empty list.
    /// </summary>
    public List<KeyValuePair<int, int>> GetOrganArmyWithHospitalList(GameDefine.eDEPARTURE_SIDE mCurBeginPos)
    {
        List<KeyValuePair<int, int>> armyCounts = new List<KeyValuePair<int, int>>();

        if( mCurBeginPos == GameDefine.eDEPARTURE_SIDE.ATTACK)
        {
            Dictionary<int, UNIT_INFO> dicUnitData = Territory.Instance.UnitDic;
            foreach (var iter in dicUnitData)
            {
                if (iter.Value.i32Cnt > 0)
                {
                    armyCounts.Add(new KeyValuePair<int, int>(iter.Key, iter.Value.i32Cnt));
                }
            }
        }
        else
        {
            if (CARRIERID > 0)
            {
                Carrier carrier = GetCarrierInfo(CARRIERID);

                if (carrier != null)
                {
                    Dictionary<long, CARRIER_FREIGHT_INFO> freight = carrier.FreightUnitDic;
                    foreach (var iter in freight)
                    {
                        if (iter.Value.curLodage > 0)
                        {
                            int curNum = carrier.carrierHospital.GetUnitCount(iter.Value.freightKind) + iter.Value.curLodage;
                            armyCounts.Add(new KeyValuePair<int, int>(iter.Value.freightKind, curNum));
                        }
                    }

                }
            }
        }

        armyCounts.Sort(new ArmyComparer());
        return armyCounts;
    }

    /// <summary>
    /// Searches carriers by the m_iCarrierID field of each value, not by dictionary key, and
    /// returns the first match or null.
    /// </summary>
    public Carrier GetCarrierInfo(long carrierID)
    {
        foreach (KeyValuePair<long, Carrier> iter in _dicACCInfo)
        {
            if (iter.Value.m_iCarrierID == carrierID)
                return iter.Value;
        }

        return null;
    }

    /// <summary>
    /// Returns the carrier dictionary itself rather than a copy, so changes made by the caller
    /// change the user's carriers.
    /// </summary>
    public Dictionary<long, Carrier> GetCarrierList()
    {
        return _dicACCInfo;
    }
    /// <summary>
    /// 해당 주력함 종류가 있는지 체크
    /// </summary>
    /// <param name="CarrierGroup"> 있는지 체크하려는 주력함의 Group (전투,수송,정찰 등등) </param>
    /// <returns></returns>
    public bool HasCarrierCheck(int CarrierGroup)
    {
        // Looks up each owned carrier's kind in CarrierInfo and returns true at the first one
        // whose Group equals CarrierGroup; with no carriers the answer is false.
        foreach( var iter  in this.GetCarrierList() )
        {
            CarrierInfoData info = CarrierInfo.Find(iter.Value.m_iCarrierKind);
            if (CarrierGroup == info.Group)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Linear search of the bunker ship values by ShipUID, returning null when no bunker ship
    /// matches.
    /// </summary>
    public Ship GetBunkerShipInfo(long shipID)
    {
        int iCount = _dicShipBunkerInfo.Count;
        int i = 0;
        foreach (KeyValuePair<long, Ship> iter in _dicShipBunkerInfo)
        {
            if (i > iCount)
                break;

            if (iter.Value.ShipUID == shipID)
                return iter.Value;

            i++;
        }

        return null;
    }

    /// <summary>
    /// Linear search of the bunker squadron values by squadron ID, returning null when none
    /// matches.
    /// </summary>
    public Squadron GetBunkerSquadronInfo(long squadronID)
    {
        int iCount = m_DicSquadronBunkerInfo.Count;
        int i = 0;
        foreach (KeyValuePair<long, Squadron> iter in m_DicSquadronBunkerInfo)
        {
            if (i > iCount)
                break;

            if (iter.Value.m_lSquadronID == squadronID)
                return iter.Value;

            i++;
        }

        return null;
    }


    /// <summary>
    /// Counts bunker squadrons with the given aircraft kind; iKind is the running match count and
    /// is the value returned.
    /// </summary>
    public int GetBunkerSquadronNumByKind(int squadronKind)
    {
        int iCount = m_DicSquadronBunkerInfo.Count;
        int iKind = 0;
        foreach (KeyValuePair<long, Squadron> iter in m_DicSquadronBunkerInfo)
        {
            if (iKind > iCount)
                break;

            if (iter.Value.m_iAircraftKind == squadronKind)
                iKind++;
        }
        return iKind;
    }

    /// <summary>
    /// Returns the first recovery ship with the UID, or null, because List.Find gives the default
    /// value when nothing matches.
    /// </summary>
    public Ship GetRecoveryShipInfo(long shipID)
    {
        Ship ship = recoveryShips.Find(p => p.ShipUID == shipID);
        return ship;
    }

    /// <summary>
    /// Counts bunker ships of the given ship kind, whatever their state.
    /// </summary>
    public int GetBunkerShipNumByKind(int iShipKind)
    {
        int iCount = _dicShipBunkerInfo.Count;
        int iKind = 0;
        foreach (KeyValuePair<long, Ship> iter in _dicShipBunkerInfo)
        {
            if (iKind > iCount)
                break;

            if (iter.Value.ShipKind == iShipKind)
                iKind++;
        }

        return iKind;
    }

    /// <summary>
    /// Swaps an active ship with a bunker ship. An insertID of 0 or less means nothing goes into
    /// the bunker and only the bunker ship comes out. A positive insertID that is not in the active
    /// dictionary, or a takeoutID that is not in the bunker, returns false with nothing changed.
    /// The ship coming out gets the inserted ship's former position, or takeoutPosIndex when
    /// nothing is inserted: with the inserted ship at position 3, takeout ends at 3.
    /// </summary>
    public bool ChangeShipAndBunker(long insertID, long takeoutID, int takeoutPosIndex)
    {
        Ship insert = null;
        Ship takeout = null;

        if (insertID > 0 && _dicShipInfo.TryGetValue(insertID, out insert) == false)
            return false;

        if (_dicShipBunkerInfo.TryGetValue(takeoutID, out takeout) == false)
            return false;

        int posindex = takeoutPosIndex;

        if (insert != null)
        {
            // The inserted ship's position is saved before the next line overwrites it; otherwise
            // takeout would get its own old position back.
            posindex = insert.m_posIndex;
            insert.m_posIndex = takeout.m_posIndex;
            AddBunkerShipInfo(insert);
        }

        takeout.m_posIndex = posindex;
        AddShipInfo(takeout);
        return true;
    }

    /// <summary>
    /// Squadron swap. Unlike the ship version, insertID must name an active squadron, so there is
    /// no take-out-only case. The inserted squadron takes the bunker squadron's position and the
    /// bunker squadron takes takeoutPosIndex. Both lookups run before any field changes, so a false
    /// return leaves all positions untouched.
    /// </summary>
    public bool ChangeSquadronAndBunker(long insertID, long takeoutID, short takeoutPosIndex)
    {
        Squadron insert = null;
        Squadron takeout = null;

        if (m_DicSquadron.TryGetValue(insertID, out insert) == false)
            return false;

        if (m_DicSquadronBunkerInfo.TryGetValue(takeoutID, out takeout) == false)
            return false;

        insert.m_sSquadronPosition = takeout.m_sSquadronPosition;
        takeout.m_sSquadronPosition = takeoutPosIndex;

        AddBunkerSquadronInfo(insert);
        AddSquadron(takeout);

        return true;
    }

    /// <summary>
    /// Replaces the stored bunker squadron only when the ID is already a key; an unknown ID is
    /// ignored rather than added.
    /// </summary>
    public void UpdateBunkerSquadron(long lSquadronID, Squadron containSquadron)
    {
        if (m_DicSquadronBunkerInfo.ContainsKey(lSquadronID))
            m_DicSquadronBunkerInfo[lSquadronID] = containSquadron;
    }

    /// <summary>
    /// Writes durability and status to the active ship found by key, then to each active-list entry
    /// with the same UID, notifying Territory for each list match. When the ID is not an active
    /// ship nothing happens. Status is cast straight to eShipStateType and defaults to 0.
    /// </summary>
    public void UpdateShipInfo(long shipID, int duability, byte status = 0)
    {
        Ship ship = null;

        if (_dicShipInfo.TryGetValue(shipID, out ship))
        {
            ship.ShipDuability = duability;
            ship.m_byStatus = (Ship.eShipStateType)status;

            for (int i = 0; i < _ListShipInfo.Count; i++)
            {
                if (_ListShipInfo[i] == null)
                    continue;

                if (_ListShipInfo[i].ShipUID == shipID)
                {
                    _ListShipInfo[i].ShipDuability = duability;
                    _ListShipInfo[i].m_byStatus = (Ship.eShipStateType)status;

                    NrTSingleton<Territory>.Instance.UpdateShipInfo(shipID, duability, status);

                    // 함선 갱신 오퍼레이터를 설정해 주어 매 프레임 삭제 해 줘야 한다.
                    NrTSingleton<Territory>.Instance.SetShipUpdateEffect(shipID);
                }
            }
        }
    }

    /// <summary>
    /// Indexes into the active list. Only the upper bound is checked, so an index at or above Count
    /// gives null while a negative index throws ArgumentOutOfRangeException.
    /// </summary>
    public Ship GetShipInfoIndex(int index)
    {
        if (index >= _ListShipInfo.Count)
            return null;

        return _ListShipInfo[index];
    }

    /// <summary>
    /// A shipID of -1 empties both the active dictionary and the active list. Any other ID removes
    /// that key and the first list entry with the same UID, and leaves other entries alone.
    /// </summary>
    public void ClearShipInfo(long shipID = -1)
    {
        if (shipID == -1)
        {
            _dicShipInfo.Clear();
            _ListShipInfo.Clear();
        }
        else
        {
            if (_dicShipInfo.ContainsKey(shipID))
                _dicShipInfo.Remove(shipID);
        }

        for (int i = 0; i < _ListShipInfo.Count; i++)
        {
            if (_ListShipInfo[i].ShipUID == shipID)
            {
                _ListShipInfo.Remove(_ListShipInfo[i]);
                break;
            }
        }
    }

    /// <summary>
    /// Looks up the bunker dictionary by key (a ship UID widened from int), not by position. An
    /// empty dictionary returns null, while a non-empty one without that key throws
    /// KeyNotFoundException.
    /// </summary>
    public Ship GetBunkerShipInfoIndex(int key)
    {
        if (_dicShipBunkerInfo.Count <= 0)
            return null;

        return _dicShipBunkerInfo[key];
    }

    /// <summary>
    /// Bunker counterpart of UpdateShipInfo: only the dictionary entry changes, Territory is not
    /// notified, and unknown IDs are ignored.
    /// </summary>
    public void UpdateBunkerShipInfo(long shipID, int duability, byte status = 0)
    {
        Ship ship = null;

        if (_dicShipBunkerInfo.TryGetValue(shipID, out ship))
        {
            ship.ShipDuability = duability;
            ship.m_byStatus = (Ship.eShipStateType)status;
        }
    }

    /// <summary>
    /// A value of -1 clears every bunker ship, and any other ID removes just that key if present;
    /// ClearSquadron and ClearBunkerSquadronInfo follow the same rule for their dictionaries.
    /// </summary>
    public void ClearBunkerShipInfo(long shipID = -1)
    {
        if (shipID == -1)
        {
            _dicShipBunkerInfo.Clear();
        }
        else
        {
            if (_dicShipBunkerInfo.ContainsKey(shipID))
                _dicShipBunkerInfo.Remove(shipID);
        }
    }

    public void ClearSquadron(long lSquadronID = -1)
    {
        if (lSquadronID == -1)
        {
            m_DicSquadron.Clear();
        }
        else
        {
            if (m_DicSquadron.ContainsKey(lSquadronID))
                m_DicSquadron.Remove(lSquadronID);
        }
    }

    public void ClearBunkerSquadronInfo(long squadronID = -1)
    {
        if (squadronID == -1)
        {
            m_DicSquadronBunkerInfo.Clear();
        }
        else
        {
            if (m_DicSquadronBunkerInfo.ContainsKey(squadronID))
                m_DicSquadronBunkerInfo.Remove(squadronID);
        }
    }

    /// <summary>
    /// Moves an active ship to the recovery list through AddRecoveryShip, so its group ID and
    /// durability become 0. A value of -1 does nothing, and an ID that is not in the active
    /// dictionary is not added to recovery.
    /// </summary>
    public void MoveShipInfoToRecovery(long shipID = -1)
    {
        if (shipID == -1)
            return;

        if (_dicShipInfo.ContainsKey(shipID))
        {
            AddRecoveryShip(_dicShipInfo[shipID]);
            _dicShipInfo.Remove(shipID);
        }

        for (int i = 0; i < _ListShipInfo.Count; i++)
        {
            if (_ListShipInfo[i].ShipUID == shipID)
            {
                _ListShipInfo.Remove(_ListShipInfo[i]);
                break;
            }
        }
    }

    /// <summary>
    /// Takes a ship out of the recovery list and returns it. It goes back into the active
    /// dictionary and onto the end of the active list only when the ID is not already active; if it
    /// is, the existing active entry stays and the recovery entry is still dropped. A value of -1
    /// or an unknown ID returns null with nothing changed.
    /// </summary>
    public Ship RecoverRecoveryShipInfo(long shipID = -1)
    {
        Ship ship = null;

        if (shipID == -1)
            return null;

        ship = GetRecoveryShipInfo(shipID);
        if (ship == null)
            return null;

        recoveryShips.Remove(ship);

        if (_dicShipInfo.ContainsKey(shipID) == false)
        {
            _dicShipInfo[shipID] = ship;
            _ListShipInfo.Add(ship);
        }

        return ship;
    }

    /// <summary>
    /// Drops a recovery ship without restoring it anywhere; unknown IDs do nothing.
    /// </summary>
    public void RemoveRecoveryShipInfo(long shipID)
    {
        Ship ship = null;
        ship = GetRecoveryShipInfo(shipID);

        if (ship == null)
            return;

        recoveryShips.Remove(ship);
    }

    /// <summary>
    /// Returns the gold needed to cover the shortfall of one resource after the user's holdings are
    /// counted. With 300 Food held and 500 required, 200 is converted through
    /// exchange_resource_to_gold and then REVISE_REQUIRED. Time is never offset by holdings, so the
    /// whole time amount is converted, and types outside the five cases cost 0.
    /// </summary>
    public long CalcNeedGoldFromMyAsset(GameDefine.eEXCHANGE_GOLD_TO requiredType, double requiredAmount)
    {
        switch (requiredType)
        {
            case GameDefine.eEXCHANGE_GOLD_TO.FOOD:
                requiredAmount -= Food;
                break;
            case GameDefine.eEXCHANGE_GOLD_TO.OIL:
                requiredAmount -= Oil;
                break;
            case GameDefine.eEXCHANGE_GOLD_TO.IRON:
                requiredAmount -= Iron;
                break;
            case GameDefine.eEXCHANGE_GOLD_TO.SILVER:
                requiredAmount -= Silver;
                break;
            case GameDefine.eEXCHANGE_GOLD_TO.TIME_SEC:
                // 시간요소는 돈으로 변환 가능할 뿐 차감되지는 않음
                break;
            default:
                return 0;
        }

        // 유저가 원하는 자원 이상 확보
        if (requiredAmount <= Double.Epsilon)
            return 0;

        return PublicMethod.REVISE_REQUIRED(PublicMethod.exchange_resource_to_gold(requiredType, requiredAmount));
    }

    public long CalcNeedGoldFromMyAssets(BuffAssistant.RequireToProduce res)
    {
        return CalcNeedGoldFromMyAssets(res.Food, res.Iron, res.Oil, res.Silver, res.TimeSec);
    }

    /// <summary>
    /// Prices all shortfalls in one call. Holdings below 0 are treated as 0, each shortfall is
    /// clamped to 0, and time is only clamped. With 1000 Food required and 400 held, 600 is
    /// converted; with 50 Iron required and 200 held, Iron adds nothing. Unlike
    /// CalcNeedGoldFromMyAsset, the result is not passed through REVISE_REQUIRED.
    /// </summary>
    public long CalcNeedGoldFromMyAssets(long reqFood, long reqIron, long reqOil, long reqSilver, long reqTimeSec)
    {
        long myFood = (Food < 0L) ? 0L : Food;
        long myIron = (Iron < 0L) ? 0L : Iron;
        long myOil = (Oil < 0L) ? 0L : Oil;
        long mySilver = (Silver < 0L) ? 0L : Silver;

        reqFood   -= myFood;
        reqFood   = (reqFood >= 0L) ? reqFood : 0L;
        reqIron   -= myIron;
        reqIron   = (reqIron >= 0L) ? reqIron : 0L;
        reqOil    -=  myOil;
        reqOil    = (reqOil >= 0L) ? reqOil : 0L;
        reqSilver -=  mySilver;
        reqSilver = (reqSilver >= 0L) ? reqSilver : 0L;
        reqTimeSec = (reqTimeSec >= 0L) ? reqTimeSec : 0L;

        return PublicMethod.exchange_resource_to_gold(reqFood, reqIron, reqOil, reqSilver, reqTimeSec);
    }

    /// <summary>
    /// Returns the ruby cost of the missing key items. With 5 needed and 2 in the inventory, 3 are
    /// missing and the cost is 3 times the item's Value6. Having enough items, or finding no item
    /// data, gives 0.
    /// </summary>
    public long CalcNeedKeyItemToGold(int iItemType, int iNeedCount)
    {
        long needRubyCount = 0;

        int myItemCount = NrTSingleton<Inventory>.Instance.GetItemNum(iItemType);

        // 현재 전체 필요 개수에서 내 아이템 개수를 제외하엿을때 더 필요한 아이템 개수
        int needItemCount = iNeedCount - myItemCount;

        if (needItemCount <= 0)
        {
            // 내가 가진 아이템 만으로 충분하여 루비가 더 필요 없음
            return needRubyCount;
        }

        ItemInfoData itemData = ItemInfo.Find(iItemType);
        if (itemData == null)
            return 0;

        needRubyCount = itemData.Value6 * needItemCount;

        return needRubyCount;

    }




    /// <summary>
    /// Splits one requirement into the part paid from stock and the part paid in gold, resetting
    /// needGold first. For 500 Food with 300 held, 200 is converted into needGold and
    /// requiredAmount drops to 300, the amount to take from stock. For time the whole amount is
    /// lacking, so requiredAmount ends at 0. The return value says whether Gold covers needGold.
    /// </summary>
    public bool ConvertRequirementToGoldFromMyAsset(GameDefine.eEXCHANGE_GOLD_TO requiredType, ref double requiredAmount, ref long needGold)
    {
        needGold = 0;

        // 유저가 원하는 자원 이상 확보
        if (requiredAmount <= Double.Epsilon)
            return false;

        double lackAmount = 0.0;
        
        switch (requiredType)
        {
            case GameDefine.eEXCHANGE_GOLD_TO.FOOD:
                lackAmount = requiredAmount - Food;
                break;
            case GameDefine.eEXCHANGE_GOLD_TO.IRON:
                lackAmount = requiredAmount - Iron;
                break;
            case GameDefine.eEXCHANGE_GOLD_TO.OIL:
                lackAmount = requiredAmount - Oil;
                break;
            case GameDefine.eEXCHANGE_GOLD_TO.SILVER:
                lackAmount = requiredAmount - Silver;
                break;
            case GameDefine.eEXCHANGE_GOLD_TO.TIME_SEC:
                lackAmount = requiredAmount;
                break;
            default:
                return false;
        }

        if (lackAmount > Double.Epsilon)
        {
            needGold = PublicMethod.REVISE_REQUIRED(PublicMethod.exchange_resource_to_gold(requiredType, lackAmount));
            // 변환이 끝났으니 원하는 자원량에서 부족한 양을 빼주어 1차 변환 마무리
            requiredAmount = requiredAmount - lackAmount;
        }

        return ( (Gold >= needGold) ? true : false );
    }

    /// <summary>
    /// Multi-resource version of the split. Each ref requirement becomes the amount taken from
    /// stock: the holding when the holding is short, otherwise the full requirement. Time is set to
    /// 0 because it is paid entirely in gold. needGold prices all positive shortfalls together; for
    /// example, 800 Iron required with 500 held leaves reqIron at 500 and 300 priced. The return
    /// value says whether Gold covers needGold.
    /// </summary>
    public bool ConvertRequirementToGoldFromMyAssets(ref long reqFood, ref long reqIron, ref long reqOil, ref long reqSilver,
                                                       ref long reqTimeSec, ref long needGold)
    {
        long lackFood   = reqFood - Food;
        reqFood         = (lackFood > 0L) ? Food : reqFood;
        long lackIron   = reqIron - Iron;
        reqIron         = (lackIron > 0L) ? Iron : reqIron;
        long lackOil    = reqOil - Oil;
        reqOil          = (lackOil > 0L) ? Oil : reqOil;
        long lackSilver = reqSilver - Silver;
        reqSilver       = (lackSilver > 0L) ? Silver : reqSilver;


        long lackTimeSec = reqTimeSec;
        reqTimeSec = 0L;
        needGold = PublicMethod.REVISE_REQUIRED( PublicMethod.exchange_resource_to_gold( (lackFood > 0L) ? lackFood : 0L,
                                                                                            (lackIron > 0L) ? lackIron : 0L,
                                                                                             (lackOil > 0L) ? lackOil : 0L,
                                                                                           (lackSilver > 0L) ? lackSilver : 0L,
                                                                                         (double)((lackTimeSec > 0L) ? lackTimeSec : 0L)));
        return ((Gold >= needGold) ? true : false);
    }

    /// <summary>
    /// True only when Food, Iron, Oil and Silver each meet the requirement; the time in the
    /// requirement is not checked, and &amp;= evaluates every comparison.
    /// </summary>
    public bool IsEnoughResource(BuffAssistant.RequireToProduce required)
    {
        bool enought = true;
        enought &= (Food >= required.Food);
        enought &= (Iron >= required.Iron);
        enought &= (Oil >= required.Oil);
        enought &= (Silver >= required.Silver);
        return enought;
    }
    /// <summary>
    /// Compares one holding with the required amount; types other than these six return false, so
    /// an unsupported type never counts as enough.
    /// </summary>
    public bool IsEnoughResource(GameDefine.eRESOURCE_TYPE res, long required)
    {
        switch( res )
        {
            case GameDefine.eRESOURCE_TYPE.RES_FOOD:
                return (Food >= required);
            case GameDefine.eRESOURCE_TYPE.RES_OIL:
                return (Oil >= required);
            case GameDefine.eRESOURCE_TYPE.RES_IRON:
                return (Iron >= required);
            case GameDefine.eRESOURCE_TYPE.RES_SILVER:
                return(Silver >= required);
            case GameDefine.eRESOURCE_TYPE.RES_GOLD:
                return (Gold >= required);
            case GameDefine.eRESOURCE_TYPE.RES_HONORPOINT:
                return (HonorPoint >= required);
            default:
                return false;
        }
    }
    public bool IsEnoughFood(long required)
    {
        // These wrappers fix the resource type and defer to the general check.
        return IsEnoughResource(GameDefine.eRESOURCE_TYPE.RES_FOOD, required);
    }
    public bool IsEnoughOil(long required)
    {
        return IsEnoughResource(GameDefine.eRESOURCE_TYPE.RES_OIL, required);
    }
    public bool IsEnoughIron(long required)
    {
        return IsEnoughResource(GameDefine.eRESOURCE_TYPE.RES_IRON, required);
    }
    public bool IsEnoughSilver(long required)
    {
        return IsEnoughResource(GameDefine.eRESOURCE_TYPE.RES_SILVER, required);
    }
    public bool IsEnoughGold(long required)
    {
        return IsEnoughResource(GameDefine.eRESOURCE_TYPE.RES_GOLD, required);
    }

    // 교역 창고 관련 
    public long MakeWareHouseGetKey(long key1, long key2)
    {
        // Packs two keys into one as key1 * 1000 + key2, so 5 and 42 give 5042; the packed keys
        // stay distinct only while key2 is between 0 and 999.
        return key1 * 1000 + key2;
    }

    /// <summary>
    /// Records trade entries per ship group. A list is created the first time a group ID is seen,
    /// and entries are matched by TradeID. A new TradeID gets a copy of all fields; for a known one
    /// only TradeItemCount is updated, so price, city and the other fields keep the first values
    /// received.
    /// </summary>
    public void AddShipGroupTradeInfo(long ShipGrouID, PROTOCOL.FLATBUFFERS.SHIPGROUP_TRADEINFO shipTradeInfo)
    {
        if (!ShipGroupTradeInfoDic.ContainsKey(ShipGrouID))
        {
            // Entries are filed under the ShipGrouID argument, while the copied ShipGroupID field
            // comes from the message.
            ShipGroupTradeInfoDic.Add(ShipGrouID, new List<SHIPGROUP_TRADEINFO>());
        }

        SHIPGROUP_TRADEINFO stInfo = null;
        int findIndex = ShipGroupTradeInfoDic[ShipGrouID].FindIndex(delegate(SHIPGROUP_TRADEINFO Result)
        {
            return Result.TradeID == shipTradeInfo.TradeID;
        });

        if (findIndex == -1)
        {
            stInfo = new SHIPGROUP_TRADEINFO();
            stInfo.CommandType = shipTradeInfo.CommandType;
            stInfo.m_i32CityKind = shipTradeInfo.CityKind;
            stInfo.m_i64BuyPrice = shipTradeInfo.BuyPrice;
            stInfo.m_i64TradeCityPricePerUnit = shipTradeInfo.CityBuyPrice;
            stInfo.ShipGroupID = shipTradeInfo.ShipGroupID;
            stInfo.TradeID = shipTradeInfo.TradeID;
            stInfo.TradeItemCount = shipTradeInfo.TradeItemCount;
            stInfo.TradeItemKind = shipTradeInfo.TradeItemKind;
            ShipGroupTradeInfoDic[ShipGrouID].Add(stInfo);
        }
        else
        {
            ShipGroupTradeInfoDic[ShipGrouID][findIndex].TradeItemCount = shipTradeInfo.TradeItemCount;
        }
    }

    /// <summary>
    /// Returns the stored list itself, or null when the group has no entries yet.
    /// </summary>
    public List<SHIPGROUP_TRADEINFO> GetShipGroupTradeInfo(long ShipGrouID)
    {
        if (!ShipGroupTradeInfoDic.ContainsKey(ShipGrouID))
        {
            return null;
        }

        return ShipGroupTradeInfoDic[ShipGrouID];
    }

    /// <summary>
    /// Empties a city's item list, replacing a null list with a new one. A city that has no key yet
    /// gets none here, so GetTradeItemInfos still returns null for it.
    /// </summary>
    public void ClearTradeItemInfo(int pCityKind)
    {
        if (_dictTradeCityInfo.ContainsKey(pCityKind))
        {
            if (_dictTradeCityInfo[pCityKind] == null)
            {
                _dictTradeCityInfo[pCityKind] = new List<TRADEITEM_INFO>();
            }
            else
            {
                _dictTradeCityInfo[pCityKind].Clear();
            }
        }
    }

    /// <summary>
    /// Appends a copy of the item to the city's list, creating the list on first use. Nothing is
    /// matched or replaced, so refreshing a city means calling ClearTradeItemInfo first; otherwise
    /// entries pile up.
    /// </summary>
    public void AddTradeItemInfo(int pCityKind, PROTOCOL.FLATBUFFERS.TRADEITEM pInfo)
    {
        if (!_dictTradeCityInfo.ContainsKey(pCityKind))
        {
            _dictTradeCityInfo.Add(pCityKind, new List<TRADEITEM_INFO>());
        }
        TRADEITEM_INFO tradeItemInfo = new TRADEITEM_INFO();
        tradeItemInfo.CurItemState = pInfo.CurItemState;
        tradeItemInfo.CurPricePerUnit = pInfo.CurPricePerUnit;
        tradeItemInfo.CurRemainAmount = pInfo.CurRemainAmount;
        tradeItemInfo.ItemKind = pInfo.ItemKind;
        tradeItemInfo.Tax = pInfo.Tax;
        _dictTradeCityInfo[pCityKind].Add(tradeItemInfo);
    }

    /// <summary>
    /// Returns the city's live list, or null when the city was never added.
    /// </summary>
    public List<TRADEITEM_INFO> GetTradeItemInfos(int pCityKind)
    {
        if (!_dictTradeCityInfo.ContainsKey(pCityKind))
        {
            return null;
        }

        return _dictTradeCityInfo[pCityKind];
    }

    /// <summary>
    /// Returns the kind of the first warehouse trade item with this TradeID, or -1 when no item
    /// matches.
    /// </summary>
    public int GetTradeItemKindFromTradeID(long tradeID)
    {
        for (int i = 0; i < ListWareHouseTradeItem.Count; i++)
        {
            if (ListWareHouseTradeItem[i].TradeID == tradeID)
            {
                return ListWareHouseTradeItem[i].TradeItemKind;
            }
        }

        return -1;
    }

    /// <summary>
    /// 창고의 최대 수용량을 가져오는 함수
    /// </summary>
    /// <returns></returns>
    public int GetWareHouseMaxAmount()
    {
        // Capacity comes from building kind 13 at its current level. That level's Value0 is the
        // base passed to the buff total for BUILDING_INCREASE_STORAGECOST with a default
        // condition, then REVISE_STORAGE is applied and the result is cut to int. Without that
        // building the capacity is 0.
        BUILD_INFO tempBuildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(13);
        if (tempBuildInfo == null)
        {
            return 0;
        }
        var iWarehouseStorageNum = (int)PublicMethod.REVISE_STORAGE(this.GetBuffStatManager().GetTotal((int)GameDefine.eBUFF_STAT_KIND.BUILDING_INCREASE_STORAGECOST,
                                                                                                      BuildingInfo.Find(13, tempBuildInfo.i32Level).Value0,
                                                                                                      default(GameLogic.BuffEx.BuffCondition)));
        return iWarehouseStorageNum;
    }
}
