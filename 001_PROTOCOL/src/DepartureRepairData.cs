/*
 * Singleton that keeps a fleet organisation, a departure side and a callback, all set by SetData.
 * From them it derives the ships and squadrons that need repair before departure. Both list
 * methods rebuild their cached lists from the user's live records, and the count methods only read
 * those caches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DepartureRepairData : NrTSingleton<DepartureRepairData>
{
    public OrgData _orgData;
    public System.Action _curActionFucn;
    public DEFINE.GameDefine.eDEPARTURE_SIDE _departureSide = DEFINE.GameDefine.eDEPARTURE_SIDE.NONE;
    public List<Ship> _repairShipList = new List<Ship>();
    public List<Squadron> _repairSquadronList = new List<Squadron>();

    private DepartureRepairData()
    {
    }

    public void SetData(OrgData orgData, DEFINE.GameDefine.eDEPARTURE_SIDE curBeginPos, System.Action actionFunc)
    {
        _orgData = orgData;
        _departureSide = curBeginPos;
        _curActionFucn = actionFunc;
    }

    public OrgData GetDepartureData()
    {
        return _orgData;
    }

    /// <summary>
    /// Looks up each organised ship by UID in the user's data and keeps those that need any repair.
    /// SetData must have run first, because _orgData is read here.
    /// </summary>
    public List<Ship> GetShipDepartureRepairList()
    {
        _repairShipList.Clear();
        foreach (Ship orgShip in _orgData.GetShipList(_departureSide))
        {
            Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(orgShip.ShipUID);
            if (ship.CheckNeedRepair(Ship.eShipRepairPosType.eTypeAll))
                _repairShipList.Add(ship);
        }
        return _repairShipList;
    }

    public List<Squadron> GetSquadronDepartureRepairList()
    {
        _repairSquadronList.Clear();
        foreach (Squadron orgSquadron in _orgData.GetSquadronList(_departureSide))
        {
            Squadron squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(orgSquadron.m_lSquadronID);
            if (squadron.CheckNeedRepair(Squadron.eSquadronRepairType.eTypeAll))
                _repairSquadronList.Add(squadron);
        }
        return _repairSquadronList;
    }

    /// <summary>
    /// Returns the size from the last GetShipDepartureRepairList call, or 0 before any call.
    /// </summary>
    public int GetShipDepartureRepairCnt()
    {
        return _repairShipList.Count;
    }

    public int GetSquadronDepartureRepairCnt()
    {
        return _repairSquadronList.Count;
    }

    /// <summary>
    /// Runs the callback given to SetData, if one was set.
    /// </summary>
    public void Close()
    {
        if (_curActionFucn != null)
            _curActionFucn();
    }
}
