/*
 * Keeps the territory's side state next to the server data in the other part of this class: two
 * worker slots, forests by id, the carrier's forward deployment and an assault target. The work
 * queries here filter the shared WorkDic by command type. Changes to the forward deployment notify
 * through _OnChangeCarrierDeploy. The slot getters call UpdateState before State is read, so each
 * read reflects the current expiry. ClearParts resets all of this and is called from both of the
 * territory's clear methods.
 */
using System.Collections.Generic;
using DEFINE;
using PROTOCOL.COMMON;
using UnityEngine;

/// <summary>
/// The territory's workers, works by kind, forests, the carrier's forward deployment and the
/// assault in progress.
/// </summary>
public partial class Territory
{
    // Slot 0 is the territory's own worker; slot 1 is the one that can be hired for a time.
    const int WORKSLOT_COUNT = 2;
    const int HIRED_WORKSLOT = 1;
    /// <summary>
    /// Both slots exist from construction and are only released, never replaced, so indexes 0 and 1
    /// always hold an instance.
    /// </summary>
    readonly WorkSlot[] _workSlots = new WorkSlot[] { new WorkSlot(), new WorkSlot() };

    public Dictionary<int, TerritoryForest> ForestDic = new Dictionary<int, TerritoryForest>();

    /// <summary>
    /// Together with _hasForwardDeployPos this gives three states: not deployed (false, false),
    /// moving out (true, false) and standing at the position (true, true).
    /// </summary>
    bool _isForwardDeploying = false;
    bool _hasForwardDeployPos = false;
    int _forwardDeployPosX = 0;
    int _forwardDeployPosY = 0;

    /// <summary>
    /// The assault state is plain data: unlike the forward deployment, none of its changes calls a
    /// listener.
    /// </summary>
    bool _isAssaulting = false;
    int _assaultPosX = 0;
    int _assaultPosY = 0;

    #region Workers

    public WorkSlot GetWorkSlot(int index)
    {
        // Unlike the setters below, this does no range check, so only 0 and HIRED_WORKSLOT are
        // valid; any other index throws IndexOutOfRangeException. UpdateState runs first so the
        // caller reads a state that matches the current time.
        _workSlots[index].UpdateState();
        return _workSlots[index];
    }

    public void SetWorkToWorkSlot(int index, WORK_INFO work)
    {
        // An index outside 0..1 is ignored silently.
        if (index >= 0 && index < WORKSLOT_COUNT)
            _workSlots[index].SetWork(work);
    }

    public void RemoveWorkFromSlot(int index)
    {
        if (index >= 0 && index < WORKSLOT_COUNT)
            _workSlots[index].RemoveWork();
    }

    /// <summary>
    /// Until when the hired worker stays.
    /// </summary>
    public void SetWorkSlotExpireTime(long expireTime)
    {
        _workSlots[HIRED_WORKSLOT].ExpireTime = expireTime;
        // Recomputes the state at once, so State matches the new expiry at the next read.
        _workSlots[HIRED_WORKSLOT].UpdateState();
    }

    /// <summary>
    /// Hires the second worker for the given time; the server answers with its new expiry.
    /// </summary>
    public void HireWorkSlot(long requireTime, long needGold)
    {
        WorkSlot slot = _workSlots[HIRED_WORKSLOT];
        slot.SetHireTimeAndNeedGold(requireTime);
        slot.HireWorkSlot();
    }

    public int GetWorkerCommandCount()
    {
        int count = 0;
        // Each slot is refreshed before its state is checked. With two slots the result is 0, 1 or
        // 2.
        foreach (WorkSlot slot in _workSlots)
        {
            slot.UpdateState();
            if (slot.State == WorkSlot.WORKSLOT_STATE.WORKING)
                ++count;
        }
        return count;
    }

    /// <summary>
    /// True when a worker can build the kind to that level: the own worker when idle, or the
    /// hired one when idle and hired for at least the building time.
    /// </summary>
    public bool CheckWorkslotForUpgrade(int kind, int level)
    {
        // Any state of the own worker other than WORKING frees it. The hired slot is only
        // consulted when the own worker is busy.
        WorkSlot own = GetWorkSlot(0);
        if (own.State != WorkSlot.WORKSLOT_STATE.WORKING)
            return true;

        WorkSlot hired = GetWorkSlot(HIRED_WORKSLOT);
        // The hired worker must be in the WAITING state; every other state refuses.
        if (hired.State != WorkSlot.WORKSLOT_STATE.WAITING)
            return false;
        Datas.BuildingInfoData info = Datas.BuildingInfo.Find(kind, level);
        // An unknown kind and level gives a build time of 0, so any waiting hired worker passes.
        // For example, a build time of 3600 against a RemainTime of 4000 returns true, and against
        // 3000 returns false.
        double buildTime = info != null ? info.BuildTime : 0.0;
        return hired.RemainTime() >= buildTime;
    }

    public long GetBuildIDXFromWorkID(long workIdx)
    {
        WORK_INFO work = GetWorkInfo(workIdx);
        // Returns -1 when the work id is unknown.
        return work != null ? work.TARGET_IDX : -1;
    }

    #endregion

    #region Works by kind

    /// <summary>
    /// Each array lists the command types of one group of works. Each Count and Dic pair below
    /// shares the same array, so a count always matches the dictionary filled for it.
    /// </summary>
    static readonly GameDefine.eCOMMAND_TYPE[] BuildWorks = { GameDefine.eCOMMAND_TYPE.BUILD_TYPE, GameDefine.eCOMMAND_TYPE.EXTEND_TYPE, GameDefine.eCOMMAND_TYPE.REMOVE_TYPE };
    static readonly GameDefine.eCOMMAND_TYPE[] ResearchWorks = { GameDefine.eCOMMAND_TYPE.SKILL_TYPE, GameDefine.eCOMMAND_TYPE.ROYALSOCIETY_SKILL_TYPE };
    static readonly GameDefine.eCOMMAND_TYPE[] MakeWorks = { GameDefine.eCOMMAND_TYPE.ARMY_TYPE, GameDefine.eCOMMAND_TYPE.SHIP_TYPE, GameDefine.eCOMMAND_TYPE.SQUADRON_TYPE, GameDefine.eCOMMAND_TYPE.MISSILE_TYPE, GameDefine.eCOMMAND_TYPE.CRAFT_EQUIPMENT, GameDefine.eCOMMAND_TYPE.CRAFT_EQUIPMENT_2 };
    static readonly GameDefine.eCOMMAND_TYPE[] TerritoryRepairWorks = { GameDefine.eCOMMAND_TYPE.BUILDING_REPAIR_TYPE, GameDefine.eCOMMAND_TYPE.SHIP_REPAIR_TYPE, GameDefine.eCOMMAND_TYPE.SQUADRON_REPAIR_TYPE };
    static readonly GameDefine.eCOMMAND_TYPE[] CarrierRepairWorks = { GameDefine.eCOMMAND_TYPE.CARRIER_REPAIR_TYPE, GameDefine.eCOMMAND_TYPE.CARRIER_ARMY_REPAIR };
    static readonly GameDefine.eCOMMAND_TYPE[] ShipUpgradeWorks = { GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE };

    void CollectWorks(GameDefine.eCOMMAND_TYPE[] types, Dictionary<long, WORK_INFO> into)
    {
        // Works are written by id into the caller's dictionary, which is not cleared first.
        // Entries already in it stay, and a work with the same id overwrites the old entry.
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (System.Array.IndexOf(types, (GameDefine.eCOMMAND_TYPE)work.COMMANDTYPE) >= 0)
                into[work.IDX] = work;
        }
    }

    int CountWorks(GameDefine.eCOMMAND_TYPE[] types)
    {
        // A fresh dictionary each call makes the count the number of matching works in WorkDic.
        // For example, two BUILD works and one REMOVE work give 3 for BuildWorks.
        var works = new Dictionary<long, WORK_INFO>();
        CollectWorks(types, works);
        return works.Count;
    }

    public int GetBuildWorkCount() { return CountWorks(BuildWorks); }
    public void GetBuildWorkDic(Dictionary<long, WORK_INFO> works) { CollectWorks(BuildWorks, works); }
    public int GetResearchWorkCount() { return CountWorks(ResearchWorks); }
    public void GetResearchWorkDic(Dictionary<long, WORK_INFO> works) { CollectWorks(ResearchWorks, works); }
    public int GetMakeWorkCount() { return CountWorks(MakeWorks); }
    public void GetMakeWorkDic(Dictionary<long, WORK_INFO> works) { CollectWorks(MakeWorks, works); }
    public int GetTerritoryRepairWorkCount() { return CountWorks(TerritoryRepairWorks); }
    public void GetTerritoryRepairWorkDic(Dictionary<long, WORK_INFO> works) { CollectWorks(TerritoryRepairWorks, works); }
    public int GetCarrierRepairWorkCount() { return CountWorks(CarrierRepairWorks); }
    public void GetCarrierRepairWorkDic(Dictionary<long, WORK_INFO> works) { CollectWorks(CarrierRepairWorks, works); }
    public int GetShipUpgradeWorkCount() { return CountWorks(ShipUpgradeWorks); }
    public void GetShipUpgradeWorkDic(Dictionary<long, WORK_INFO> works) { CollectWorks(ShipUpgradeWorks, works); }

    public int GetArmyWorkCount()
    {
        // Only army training counts here, while MakeWorks also holds ships, squadrons, missiles
        // and equipment crafting.
        return CountWorks(new[] { GameDefine.eCOMMAND_TYPE.ARMY_TYPE });
    }

    public int GetHospitalWorkCount()
    {
        return CountWorks(new[] { GameDefine.eCOMMAND_TYPE.HOSPITAL_TREATMENT_TYPE });
    }

    /// <summary>
    /// Of the works of that command type, the one that ends last; null when there is none.
    /// </summary>
    public WORK_INFO GetFirstWorkDescending(int commandType)
    {
        WORK_INFO last = null;
        foreach (WORK_INFO work in WorkDic.Values)
        {
            // The strict comparison keeps the first work met when two works end at the same time.
            if (work.COMMANDTYPE == commandType && (last == null || work.COMPLETETIME > last.COMPLETETIME))
                last = work;
        }
        return last;
    }

    public WORK_INFO GetWorkInfoFromKind(int kind)
    {
        foreach (WORK_INFO work in WorkDic.Values)
        {
            // Matches KIND alone, whatever the command type, and returns the first work met.
            if (work.KIND == kind)
                return work;
        }
        return null;
    }

    public long GetWorkIDX_FireDurabilityType()
    {
        WORK_INFO work = GetWorkInfoFromCommandType((int)GameDefine.eCOMMAND_TYPE.ISLE_FIRE_DURABILITY_TYPE);
        return work != null ? work.IDX : -1;
    }

    #endregion

    #region Buildings of one kind

    public BUILD_INFO GetBuildInfo_Hangar() { return GetBuildInfo(GameDefine.KIND_BUILD_HANGAR); }
    public BUILD_INFO GetBuildInfo_AirFactory() { return GetBuildInfo(GameDefine.KIND_BUILD_AIRFACTORY); }
    /// <summary>
    /// The building the army trains in (its callers are the army training's answers): the barracks.
    /// </summary>
    public BUILD_INFO GetBuildInfo_Pub() { return GetBuildInfo(GameDefine.KIND_BUILD_BARRACK); }
    public BUILD_INFO GetBuildInfo_BoomHouse() { return GetBuildInfo(GameDefine.KIND_BUILD_POWDERKEG); }

    /// <summary>
    /// This data comes from the placed building controller, not from BuildingDic. It is null while
    /// TerritoryController.Instance is null or no controller of that kind exists.
    /// </summary>
    public TerritoryBuilding GetBuildInfo_RoyalSociety()
    {
        TerritoryBuildingController controller = TerritoryController.Instance != null
            ? TerritoryController.Instance.GetBuildingController_ByKind(GameDefine.KIND_BUILD_ROYALSOCIETY) : null;
        return controller != null ? controller.BuildingData : null;
    }

    #endregion

    #region Forests

    public void AddForestData(PROTOCOL.FLATBUFFERS.FOREST forest)
    {
        TerritoryForest territoryForest = new TerritoryForest();
        territoryForest.forestId = forest.ForestId;
        territoryForest.forestState = (byte)forest.ForestState;
        // A known forest id replaces the old entry, so a repeated server list updates forests
        // rather than duplicating them.
        ForestDic[forest.ForestId] = territoryForest;
    }

    public TerritoryForest GetForest(int forestId)
    {
        TerritoryForest forest;
        return ForestDic.TryGetValue(forestId, out forest) ? forest : null;
    }

    public TerritoryForest GetForestByPosIndex(int posIndex)
    {
        // A linear search over all forests; the first forest met at the position wins.
        foreach (TerritoryForest forest in ForestDic.Values)
        {
            if (forest.PosIndex == posIndex)
                return forest;
        }
        return null;
    }

    /// <summary>
    /// True when a forest still covers the position.
    /// </summary>
    public bool HasForest(int posIndex)
    {
        TerritoryForest forest = GetForestByPosIndex(posIndex);
        // Only the LOCK state counts. A forest in any other state gives false, and so does a
        // position with no forest.
        return forest != null && forest.forestState == (byte)GameDefine.eFOREST_STATE.LOCK;
    }

    #endregion

    #region The carrier's forward deployment

    /// <summary>
    /// The carrier has set out for a forward position.
    /// </summary>
    public void SetForwardDeploying(bool deploying)
    {
        _isForwardDeploying = deploying;
        // Stopping the deployment drops the arrival flag, but the coordinates stay until the next
        // SetForwardDeployPos or ResetForwardDeploy.
        if (!deploying)
            _hasForwardDeployPos = false;
        if (_OnChangeCarrierDeploy != null)
            _OnChangeCarrierDeploy();
    }

    /// <summary>
    /// The carrier stands at the forward position.
    /// </summary>
    public void SetForwardDeployPos(int x, int y)
    {
        // Setting the position also marks the carrier as deploying, so an arrival needs no earlier
        // SetForwardDeploying(true).
        _isForwardDeploying = true;
        _hasForwardDeployPos = true;
        _forwardDeployPosX = x;
        _forwardDeployPosY = y;
        if (_OnChangeCarrierDeploy != null)
            _OnChangeCarrierDeploy();
    }

    public void ResetForwardDeploy()
    {
        // Unlike SetForwardDeploying(false), this also zeroes the coordinates.
        _isForwardDeploying = false;
        _hasForwardDeployPos = false;
        _forwardDeployPosX = 0;
        _forwardDeployPosY = 0;
        if (_OnChangeCarrierDeploy != null)
            _OnChangeCarrierDeploy();
    }

    public bool IsForwardDeploying()
    {
        return _isForwardDeploying;
    }

    /// <summary>
    /// On its way to the forward position, not yet there.
    /// </summary>
    public bool IsForwardMoving()
    {
        // It is true only in the (deploying, no position) state, which SetForwardDeploying(true)
        // enters and SetForwardDeployPos leaves.
        return _isForwardDeploying && !_hasForwardDeployPos;
    }

    /// <summary>
    /// The int coordinates are narrowed to short, so values outside -32768..32767 wrap; for
    /// example, 40000 becomes -25536.
    /// </summary>
    public short GetForwardDeployFieldPosX() { return (short)_forwardDeployPosX; }
    public short GetForwardDeployFieldPosY() { return (short)_forwardDeployPosY; }

    #endregion

    #region Assault

    /// <summary>
    /// Replaces any earlier target.
    /// </summary>
    public void SetAssault(int x, int y)
    {
        _isAssaulting = true;
        _assaultPosX = x;
        _assaultPosY = y;
    }

    public void ResetAssault()
    {
        _isAssaulting = false;
        _assaultPosX = 0;
        _assaultPosY = 0;
    }

    public bool IsAssaulting() { return _isAssaulting; }
    public int GetAssaultFieldPosX() { return _assaultPosX; }
    public int GetAssaultFieldPosY() { return _assaultPosY; }

    #endregion

    void ClearParts()
    {
        // The slots are released, not recreated. The forward deployment is cleared directly here
        // without calling _OnChangeCarrierDeploy, unlike in ResetForwardDeploy.
        foreach (WorkSlot slot in _workSlots)
            slot.Release();
        ForestDic.Clear();
        _isForwardDeploying = false;
        _hasForwardDeployPos = false;
        _forwardDeployPosX = 0;
        _forwardDeployPosY = 0;
        ResetAssault();
        ClearServerFieldWorks();
    }
}
