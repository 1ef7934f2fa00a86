/*
 * Holds the client's copy of the territory the server reports, along with the notifications around
 * it. Packet handlers call the Add, Remove, Set and Update methods, which write into the
 * dictionaries before raising the static events, so subscribers always read data that is already
 * stored. Lookups scan the dictionaries and return null or -1 when nothing matches. Unit and
 * missile entries are created on first write by kind, and reserved field events wait in a list
 * until their moment is executed. AllClear and ReloginDataAllClear empty the data; they differ in
 * the reserved events and the relogin flag.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using PROTOCOL.COMMON;

/// <summary>
/// The player's territory as the server reports it: buildings by position, works in progress and
/// those waiting for their reward, units, missiles, ships, the fleets' field works and the
/// plundered equipment on its way. Packet handlers keep it current; screens and the territory's
/// objects read it.
/// </summary>
public partial class Territory : NrTSingleton<Territory>
{
    public delegate void CarrierForwardDeployCallback();

    // What the territory's objects and screens follow as the server's news comes in.
    public static event Action<WORK_INFO> onAddWork;
    public static event Action<WORK_INFO> onRemoveWork;
    public static event Action onChangeWork;
    public static event Action<WORK_REWARD_STANDBY> onAddWorkRewardStandby;
    public static event Action<WORK_REWARD_STANDBY> onRemoveWorkRewardStandby;
    public static event Action<UNIT_INFO> onUpdateUnitInfo;
    public static event Action<MISSILE_INFO> onUpdateMissileInfo;

    /// <summary>
    /// The territory object (building, ship, carrier) the player has picked last: it becomes the
    /// current one of its kind, and no object of the other kinds stays picked.
    /// </summary>
    public static void SetCurTerritoryController(UnityEngine.MonoBehaviour controller)
    {
        // Each "as" cast gives null for a controller of another type, so at most one of the three
        // statics stays set. Passing null clears all three.
        TerritoryBuildingController.CurBuildingController = controller as TerritoryBuildingController;
        TerritoryObjectController.CurTerritoryObjectController = controller as TerritoryObjectController;
        TerritoryCarrierController.curCarrierController = controller as TerritoryCarrierController;
    }

    /// <summary>
    /// Called when the carrier's forward deployment changes.
    /// </summary>
    public CarrierForwardDeployCallback _OnChangeCarrierDeploy;

    /// <summary>
    /// Keyed by position index, so a building reported at a taken position replaces the one there.
    /// </summary>
    public Dictionary<int, BUILD_INFO> BuildingDic = new Dictionary<int, BUILD_INFO>();
    public Dictionary<long, WORK_INFO> WorkDic = new Dictionary<long, WORK_INFO>();
    public Dictionary<long, WORK_REWARD_STANDBY> WorkRewardStandbyDic = new Dictionary<long, WORK_REWARD_STANDBY>();
    public Dictionary<int, UNIT_INFO> UnitDic = new Dictionary<int, UNIT_INFO>();
    public Dictionary<long, SHIP_INFO> ShipDic = new Dictionary<long, SHIP_INFO>();
    public Dictionary<long, FieldWorkInfo> FieldWorkDic = new Dictionary<long, FieldWorkInfo>();
    public Dictionary<long, PLUNDER_EQUIP_INFO> WorkPlunderEquipDic = new Dictionary<long, PLUNDER_EQUIP_INFO>();

    /// <summary>
    /// Filled on demand by MissileOf and read through GetMissileData and GetMissileList.
    /// </summary>
    readonly Dictionary<int, MISSILE_INFO> _missileDic = new Dictionary<int, MISSILE_INFO>();
    // Works started since the last look at the work notice.
    readonly HashSet<long> _workInstants = new HashSet<long>();
    /// <summary>
    /// Reserved callbacks; each one leaves the list when its moment is executed.
    /// </summary>
    readonly List<FieldEventDelegate> _fieldChangeEvents = new List<FieldEventDelegate>();

    private Territory()
    {
    }

    #region Buildings

    public void AddBuildingData(PROTOCOL.FLATBUFFERS.BUILD build)
    {
        BUILD_INFO info = new BUILD_INFO();
        info.i64IDX = build.IDX;
        info.i16PosIndex = build.PosIndex;
        info.i32BuildKind = build.BuildKind;
        info.i32Level = build.Level;
        info.i8Status = (byte)build.Status;
        info.i32CollectCnt = build.CollectCnt;
        info.i64Production_StartTime = build.ProductionStartTime;
        info.accelerate_start = build.Acceleratestart;
        info.accelerate_end = build.Accelerateend;
        info.durability = build.Durability;
        // A new BUILD_INFO replaces the object at that position, so references held to the old one
        // see no later changes.
        BuildingDic[info.i16PosIndex] = info;
    }

    public void RemoveBuild(short posIndex)
    {
        BuildingDic.Remove(posIndex);
    }

    /// <summary>
    /// The first building of the kind, or null when the territory has none.
    /// </summary>
    public BUILD_INFO GetBuildInfo(int kind)
    {
        // Returns the first match in the dictionary's enumeration order. When the territory has
        // several buildings of the kind, the code does not fix which one comes back.
        foreach (BUILD_INFO info in BuildingDic.Values)
        {
            if (info.i32BuildKind == kind)
                return info;
        }
        return null;
    }

    public BUILD_INFO GetBuildInfoFromID(long buildIdx)
    {
        foreach (BUILD_INFO info in BuildingDic.Values)
        {
            if (info.i64IDX == buildIdx)
                return info;
        }
        return null;
    }

    public BUILD_INFO GetBuildInfoFromPosIDX(int posIndex)
    {
        BUILD_INFO info;
        return BuildingDic.TryGetValue(posIndex, out info) ? info : null;
    }

    /// <summary>
    /// The position of the building with that id; -1 when there is none.
    /// </summary>
    public int GetPosIndex_FromIdx(long buildIdx)
    {
        // Goes through the id scan of GetBuildInfoFromID rather than the position key.
        BUILD_INFO info = GetBuildInfoFromID(buildIdx);
        return info != null ? info.i16PosIndex : -1;
    }

    /// <summary>
    /// The highest level among the buildings of the kind; 0 when there is none.
    /// </summary>
    public int GetBuildLevelFromKind(int kind)
    {
        int level = 0;
        foreach (BUILD_INFO info in BuildingDic.Values)
        {
            // For example, two buildings of the kind at levels 3 and 5 give 5. If every level is 0
            // or below, the result stays 0.
            if (info.i32BuildKind == kind && info.i32Level > level)
                level = info.i32Level;
        }
        return level;
    }

    public int GetBuildLevelByIndex(int posIndex)
    {
        BUILD_INFO info = GetBuildInfoFromPosIDX(posIndex);
        return info != null ? info.i32Level : 0;
    }

    public int GetCastleLevel()
    {
        return GetBuildLevelFromKind(GameDefine.KIND_BUILD_CASTLE);
    }

    public int GetBuildingCount(int kind)
    {
        int count = 0;
        foreach (BUILD_INFO info in BuildingDic.Values)
        {
            if (info.i32BuildKind == kind)
                ++count;
        }
        return count;
    }

    public void SetProductionStartTime(int posIndex, long startTime)
    {
        BUILD_INFO info = GetBuildInfoFromPosIDX(posIndex);
        // An unknown position leaves everything unchanged.
        if (info != null)
            info.i64Production_StartTime = startTime;
    }

    public void SetProductionStartTimeByIdx(long buildIdx, long startTime)
    {
        BUILD_INFO info = GetBuildInfoFromID(buildIdx);
        if (info != null)
            info.i64Production_StartTime = startTime;
    }

    #endregion

    #region Works

    /// <summary>
    /// Keeps the work, replacing the one of the same id; false, keeping nothing, for a work whose
    /// end has passed (a work done at once, ending this second, is kept for the end that follows).
    /// </summary>
    public bool AddWorkData(WORK_INFO work)
    {
        if (work == null || PublicMethod.leftUTCDueDay(work.COMPLETETIME) < 0)
            return false;
        // The work is stored before the events are raised, so onAddWork and onChangeWork handlers
        // already find it in WorkDic.
        WorkDic[work.IDX] = work;
        if (onAddWork != null)
            onAddWork(work);
        if (onChangeWork != null)
            onChangeWork();
        return true;
    }

    public bool RemoveWorkData(long workIdx)
    {
        WORK_INFO work = GetWorkInfo(workIdx);
        if (work == null)
            return false;
        // The work is removed before the events, so onRemoveWork handlers receive the object but
        // no longer find it in WorkDic.
        WorkDic.Remove(workIdx);
        if (onRemoveWork != null)
            onRemoveWork(work);
        if (onChangeWork != null)
            onChangeWork();
        return true;
    }

    public WORK_INFO GetWorkInfo(long workIdx)
    {
        WORK_INFO work;
        return WorkDic.TryGetValue(workIdx, out work) ? work : null;
    }

    public void RefreshWorkInfo(WORK_INFO work)
    {
        // Only replaces a work that is already known; an unknown id is ignored. Only onChangeWork
        // is raised, never onAddWork.
        if (work == null || !WorkDic.ContainsKey(work.IDX))
            return;
        WorkDic[work.IDX] = work;
        if (onChangeWork != null)
            onChangeWork();
    }

    /// <summary>
    /// Gives the territory's buildings and ships the works they run.
    /// </summary>
    public void WorkStateShowUI()
    {
        if (TerritoryController.Instance != null)
            TerritoryController.Instance.SetWorkData_ByServer();
    }

    /// <summary>
    /// The building running that work goes back to its normal state.
    /// </summary>
    public void WorkStateHideUI(long workIdx)
    {
        WORK_INFO work = GetWorkInfo(workIdx);
        if (work == null || TerritoryController.Instance == null)
            return;
        TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByIdx(work.TARGET_IDX);
        // The building is reset only while its current work is this one, so ending a work does not
        // reset a building that runs another.
        if (controller != null && controller.BuildingData != null && controller.BuildingData.workInfo != null
            && controller.BuildingData.workInfo.IDX == workIdx)
            controller.ChangeStateNormal();
    }

    /// <summary>
    /// Marks a work as new for the work notice.
    /// </summary>
    public void AddWorkInstant(long workIdx)
    {
        // A HashSet, so marking the same work twice has no further effect.
        _workInstants.Add(workIdx);
    }

    public void AddWorkInstant(WORK_INFO work)
    {
        if (work != null)
            _workInstants.Add(work.IDX);
    }

    public bool ContainsWorkInstant(long workIdx)
    {
        return _workInstants.Contains(workIdx);
    }

    public void RemoveWorkInstant(long workIdx)
    {
        _workInstants.Remove(workIdx);
    }

    /// <summary>
    /// The id of a work on the object (building, ship, carrier...); -1 when it has none.
    /// </summary>
    public long GetWorkIDXFromObjectID(long targetIdx)
    {
        // When the object has several works, this is the first one met in WorkDic.
        WORK_INFO work = GetWorkInfoByTargetIDX(targetIdx);
        return work != null ? work.IDX : -1;
    }

    public List<long> GetWorkIDXFromObjectIDList(long targetIdx)
    {
        var workIds = new List<long>();
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (work.TARGET_IDX == targetIdx)
                workIds.Add(work.IDX);
        }
        return workIds;
    }

    public WORK_INFO GetWorkInfoByTargetIDX(long targetIdx)
    {
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (work.TARGET_IDX == targetIdx)
                return work;
        }
        return null;
    }

    public List<WORK_INFO> GetWorkInfoListByTargetIDX(long targetIdx)
    {
        var works = new List<WORK_INFO>();
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (work.TARGET_IDX == targetIdx)
                works.Add(work);
        }
        return works;
    }

    /// <summary>
    /// The work of that command type on the object; null when there is none.
    /// </summary>
    public WORK_INFO GetWorkIDFrom_IDnType(long targetIdx, int commandType)
    {
        // Returns the first work met that matches both the target and the command type.
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (work.TARGET_IDX == targetIdx && work.COMMANDTYPE == commandType)
                return work;
        }
        return null;
    }

    public long GetWorkIDFromObjectIDNCommandType(long targetIdx, int commandType)
    {
        WORK_INFO work = GetWorkIDFrom_IDnType(targetIdx, commandType);
        return work != null ? work.IDX : -1;
    }

    public WORK_INFO GetWorkInfoFromCommandType(int commandType)
    {
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (work.COMMANDTYPE == commandType)
                return work;
        }
        return null;
    }

    public void GetWorkListbyCommandType(int commandType, out List<WORK_INFO> works)
    {
        // Always a new list, which is empty rather than null when no work matches.
        works = new List<WORK_INFO>();
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (work.COMMANDTYPE == commandType)
                works.Add(work);
        }
    }

    /// <summary>
    /// Adds the works of that command type to the given dictionary, by work id.
    /// </summary>
    public void GetWorkDic(Dictionary<long, WORK_INFO> works, GameDefine.eCOMMAND_TYPE commandType)
    {
        foreach (WORK_INFO work in WorkDic.Values)
        {
            // The caller's dictionary is not cleared; works are added or overwritten by id.
            if (work.COMMANDTYPE == (int)commandType)
                works[work.IDX] = work;
        }
    }

    public List<WORK_INFO> GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE commandType)
    {
        List<WORK_INFO> works;
        GetWorkListbyCommandType((int)commandType, out works);
        return works;
    }

    public int GetWorkCountByBuildIdx(long buildIdx)
    {
        int count = 0;
        foreach (WORK_INFO work in WorkDic.Values)
        {
            // Counts every work on the target, whatever its command type.
            if (work.TARGET_IDX == buildIdx)
                ++count;
        }
        return count;
    }

    #endregion

    #region Works waiting for their reward

    public void AddWorkRewardStandby(WORK_REWARD_STANDBY standby)
    {
        if (standby == null)
            return;
        // A standby with a known id replaces the entry, and the add event is raised for a
        // replacement too.
        WorkRewardStandbyDic[standby.IDX] = standby;
        if (onAddWorkRewardStandby != null)
            onAddWorkRewardStandby(standby);
    }

    public void RemoveWorkRewardStandby(long workIdx)
    {
        // An unknown id does nothing and raises no event.
        WORK_REWARD_STANDBY standby = GetWorkRewardStandbyByIdx(workIdx);
        if (standby == null)
            return;
        WorkRewardStandbyDic.Remove(workIdx);
        if (onRemoveWorkRewardStandby != null)
            onRemoveWorkRewardStandby(standby);
    }

    public WORK_REWARD_STANDBY GetWorkRewardStandbyByIdx(long workIdx)
    {
        WORK_REWARD_STANDBY standby;
        return WorkRewardStandbyDic.TryGetValue(workIdx, out standby) ? standby : null;
    }

    public WORK_REWARD_STANDBY GetWorkRewardStandbyByCommandType(int commandType)
    {
        foreach (WORK_REWARD_STANDBY standby in WorkRewardStandbyDic.Values)
        {
            if (standby.COMMANDTYPE == commandType)
                return standby;
        }
        return null;
    }

    public WORK_REWARD_STANDBY GetWorkRewardStandbyBy_IDXnType(long targetIdx, int commandType)
    {
        foreach (WORK_REWARD_STANDBY standby in WorkRewardStandbyDic.Values)
        {
            if (standby.TARGET_IDX == targetIdx && standby.COMMANDTYPE == commandType)
                return standby;
        }
        return null;
    }

    public bool ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE commandType)
    {
        return GetWorkRewardStandbyByCommandType((int)commandType) != null;
    }

    public bool ContainsWorkRewardStandby(long workIdx)
    {
        return WorkRewardStandbyDic.ContainsKey(workIdx);
    }

    public int GetRewardStandbyWorkCount(GameDefine.eCOMMAND_TYPE commandType)
    {
        int count = 0;
        foreach (WORK_REWARD_STANDBY standby in WorkRewardStandbyDic.Values)
        {
            if (standby.COMMANDTYPE == (int)commandType)
                ++count;
        }
        return count;
    }

    #endregion

    #region Units and missiles

    UNIT_INFO UnitOf(int kind)
    {
        UNIT_INFO unit;
        // An unknown kind gets a stored entry with a count of 0, so any write leaves the kind in
        // UnitDic.
        if (!UnitDic.TryGetValue(kind, out unit))
        {
            unit = new UNIT_INFO();
            unit.i32UnitKind = kind;
            UnitDic[kind] = unit;
        }
        return unit;
    }

    void SetUnitCount(int kind, int count)
    {
        UNIT_INFO unit = UnitOf(kind);
        // Sets an absolute count. The event fires on every write, even when the value is
        // unchanged.
        unit.i32Cnt = count;
        if (onUpdateUnitInfo != null)
            onUpdateUnitInfo(unit);
    }

    public void AddUnitData(PROTOCOL.FLATBUFFERS.UNIT unit)
    {
        // Adds to the count already held: 10 held plus 5 reported gives 15. An unknown kind starts
        // from 0.
        SetUnitCount(unit.UnitKind, GetUnitCount(unit.UnitKind) + unit.UnitCount);
    }

    public void AddUnitData(PROTOCOL.FLATBUFFERS.GS_WORK_COMPLETE_NFY completed)
    {
        SetUnitCount(completed.Kind, GetUnitCount(completed.Kind) + completed.Num);
    }

    public void AddUnitData(PROTOCOL.FLATBUFFERS.GS_WORK_REWARD_STANDBY_COMPLETE_NFY completed)
    {
        SetUnitCount(completed.Kind, GetUnitCount(completed.Kind) + completed.Num);
    }

    /// <summary>
    /// Sets how many units of the kind the territory has.
    /// </summary>
    public void UpdateUnitInfo(int kind, int count)
    {
        // Replaces the count instead of adding to it.
        SetUnitCount(kind, count);
    }

    public UNIT_INFO GetUnitData(int kind)
    {
        UNIT_INFO unit;
        // Unlike UnitOf, this read never creates an entry.
        return UnitDic.TryGetValue(kind, out unit) ? unit : null;
    }

    public int GetUnitCount(int kind)
    {
        UNIT_INFO unit = GetUnitData(kind);
        return unit != null ? unit.i32Cnt : 0;
    }

    public int TotalUnitCount()
    {
        int count = 0;
        foreach (UNIT_INFO unit in UnitDic.Values)
            count += unit.i32Cnt;
        return count;
    }

    MISSILE_INFO MissileOf(int kind)
    {
        MISSILE_INFO missile;
        if (!_missileDic.TryGetValue(kind, out missile))
        {
            missile = new MISSILE_INFO();
            missile.i32MissileKind = kind;
            _missileDic[kind] = missile;
        }
        return missile;
    }

    void SetMissileCount(int kind, int count)
    {
        MISSILE_INFO missile = MissileOf(kind);
        missile.i32Cnt = count;
        if (onUpdateMissileInfo != null)
            onUpdateMissileInfo(missile);
    }

    public void AddMissileData(PROTOCOL.FLATBUFFERS.MISSILE missile)
    {
        // Adds to the count already held, starting from 0 for an unknown kind, and raises
        // onUpdateMissileInfo.
        SetMissileCount(missile.MissileKind, GetMissileCount(missile.MissileKind) + missile.MissileCount);
    }

    public void AddMissileData(PROTOCOL.FLATBUFFERS.GS_WORK_REWARD_STANDBY_COMPLETE_NFY completed)
    {
        SetMissileCount(completed.Kind, GetMissileCount(completed.Kind) + completed.Num);
    }

    public void UpdateMissileInfo(int kind, int count)
    {
        SetMissileCount(kind, count);
    }

    public MISSILE_INFO GetMissileData(int kind)
    {
        MISSILE_INFO missile;
        return _missileDic.TryGetValue(kind, out missile) ? missile : null;
    }

    public int GetMissileCount(int kind)
    {
        MISSILE_INFO missile = GetMissileData(kind);
        return missile != null ? missile.i32Cnt : 0;
    }

    public List<MISSILE_INFO> GetMissileList()
    {
        // Returns a new list over the same MISSILE_INFO objects. Adding to or removing from the
        // list leaves _missileDic alone, but changing an entry's fields changes the stored one.
        return new List<MISSILE_INFO>(_missileDic.Values);
    }

    public int TotalMissileCount()
    {
        int count = 0;
        foreach (MISSILE_INFO missile in _missileDic.Values)
            count += missile.i32Cnt;
        return count;
    }

    #endregion

    #region Ships

    public SHIP_INFO GetShipInfo(long shipId)
    {
        SHIP_INFO ship;
        return ShipDic.TryGetValue(shipId, out ship) ? ship : null;
    }

    public int GetShipHasCount()
    {
        return ShipDic.Count;
    }

    public int GetShipNumByKind(int kind)
    {
        int count = 0;
        foreach (SHIP_INFO ship in ShipDic.Values)
        {
            if (ship.ShipKind == kind)
                ++count;
        }
        return count;
    }

    #endregion

    #region Field works

    public Dictionary<long, FieldWorkInfo> GetFieldWorkInfos()
    {
        // Returns the live dictionary, not a copy, so a caller's changes change the territory's
        // data.
        return FieldWorkDic;
    }

    public FieldWorkInfo GetFieldWorkFromShipGroupIDX(long shipGroupIdx)
    {
        FieldWorkInfo work;
        return FieldWorkDic.TryGetValue(shipGroupIdx, out work) ? work : null;
    }

    /// <summary>
    /// True when the fleet is one of the player's own field works.
    /// </summary>
    public bool IsMyWorkField(long shipGroupIdx)
    {
        return FieldWorkDic.ContainsKey(shipGroupIdx);
    }

    public void RemoveFieldWork(long shipGroupIdx)
    {
        FieldWorkDic.Remove(shipGroupIdx);
    }

    public void ClearFieldWork()
    {
        FieldWorkDic.Clear();
    }

    #endregion

    #region Events reserved for the next field change

    public void ReserveFieldChangeEvent(FieldEventDelegate fieldEvent)
    {
        // Skips null and any event already in the list.
        if (fieldEvent != null && !_fieldChangeEvents.Contains(fieldEvent))
            _fieldChangeEvents.Add(fieldEvent);
    }

    public void ReserveFieldChangeEvent(Action<int> onEvent, FieldEventType fireFlag)
    {
        ReserveFieldChangeEvent(new FieldEventDelegate() { OnEvent = onEvent, FireFlag = fireFlag });
    }

    public void RemoveFieldChangeEvent(FieldEventDelegate fieldEvent)
    {
        _fieldChangeEvents.Remove(fieldEvent);
    }

    /// <summary>
    /// Runs, once each, the reserved events that fire at this moment of the field stage.
    /// </summary>
    public void ExcuteReservedFieldChangeEvent(FieldEventType moment)
    {
        // Due events are taken out before any of them runs, so a callback that reserves or removes
        // events does not disturb this loop. An event reserved during the loop for the same moment
        // waits for the next call. An event flagged for several moments leaves the list at the
        // first of them that is executed.
        List<FieldEventDelegate> due = _fieldChangeEvents.FindAll(e => e.IsFlaged(moment));
        _fieldChangeEvents.RemoveAll(e => e.IsFlaged(moment));
        foreach (FieldEventDelegate fieldEvent in due)
        {
            if (fieldEvent.OnEvent != null)
                fieldEvent.OnEvent(fieldEvent.Value);
        }
    }

    #endregion

    #region Plundered equipment

    // Kept by the id of the plundered equipment.
    public void AddPlunderEquipWorkData(PLUNDER_EQUIP_INFO equip)
    {
        if (equip != null)
            WorkPlunderEquipDic[equip._EquipItem._id] = equip;
    }

    public PLUNDER_EQUIP_INFO GetWorkPlunderEquipInfo(long equipId)
    {
        PLUNDER_EQUIP_INFO equip;
        return WorkPlunderEquipDic.TryGetValue(equipId, out equip) ? equip : null;
    }

    public void RemoveWorkPlunderEquipData(long equipId)
    {
        WorkPlunderEquipDic.Remove(equipId);
    }

    #endregion

    /// <summary>
    /// Forgets the whole territory, as at a logout.
    /// </summary>
    public void AllClear()
    {
        // The placed objects go first, and then the data they were built from.
        ClearTerritoryObjects();
        BuildingDic.Clear();
        WorkDic.Clear();
        WorkRewardStandbyDic.Clear();
        UnitDic.Clear();
        ShipDic.Clear();
        FieldWorkDic.Clear();
        WorkPlunderEquipDic.Clear();
        _missileDic.Clear();
        _workInstants.Clear();
        // Unlike ReloginDataAllClear, this also drops the reserved field events.
        _fieldChangeEvents.Clear();
        ClearParts();
    }

    /// <summary>
    /// Forgets what the server sends again at a reconnection; reserved field events stay.
    /// </summary>
    public void ReloginDataAllClear()
    {
        // The flag is set before anything is cleared.
        _reloginState = true;
        ClearTerritoryObjects();
        BuildingDic.Clear();
        WorkDic.Clear();
        WorkRewardStandbyDic.Clear();
        UnitDic.Clear();
        ShipDic.Clear();
        FieldWorkDic.Clear();
        WorkPlunderEquipDic.Clear();
        _missileDic.Clear();
        _workInstants.Clear();
        // _fieldChangeEvents is left as it is, so callbacks reserved before the reconnection still
        // run at their moment.
        ClearParts();
    }

    /// <summary>
    /// The territory's placed objects go with its data, and the ships and squadrons are asked for
    /// again, so the next territory load places what the server sends anew.
    /// </summary>
    void ClearTerritoryObjects()
    {
        if (TerritoryController.Instance != null)
            TerritoryController.Instance.Clear();
        // Resetting these flags marks the ship and squadron data as not received yet.
        NrTSingleton<User>.Instance.bSetShipData = false;
        NrTSingleton<User>.Instance.bSetSquadronData = false;
    }
}
