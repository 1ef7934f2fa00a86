using System.Collections.Generic;
using PROTOCOL.COMMON;

/// <summary>
/// The fleets out on the field: the player's own (FieldWorkDic) and every fleet the server shows
/// on the field window, the player's included.
/// </summary>
public partial class Territory
{
    readonly Dictionary<long, FieldWorkInfo> _serverFieldWorkDic = new Dictionary<long, FieldWorkInfo>();

    static FieldWorkInfo MakeFieldWork(long shipGroupIdx, long[] ships, long[] squadrons, int commandType, int moveType,
        int startX, int startY, int endX, int endY, long startTime, long completeTime,
        long value1, long value2, long value3, long value4, long userId, int autoRepair)
    {
        FieldWorkInfo work = new FieldWorkInfo();
        work.shipGroupIDX = shipGroupIdx;
        foreach (long ship in ships)
            work.AddShipID(ship);
        for (int i = 0; i < squadrons.Length && i < work.m_lSquadronIDs.Length; ++i)
            work.m_lSquadronIDs[i] = squadrons[i];
        work.commandType = (byte)commandType;
        work.moveType = (byte)moveType;
        work.start_cell_X = (short)startX;
        work.start_cell_Y = (short)startY;
        work.end_cell_X = (short)endX;
        work.end_cell_Y = (short)endY;
        work.startTime = startTime;
        work.compleateTime = completeTime;
        work.value1 = value1;
        work.value2 = value2;
        work.value3 = value3;
        work.value4 = value4;
        work.userID = userId;
        work.autoRepair = (byte)autoRepair;
        return work;
    }

    /// <summary>
    /// Keeps one of the player's fleets on the field, replacing what the group held.
    /// </summary>
    public void AddFieldWork(long shipGroupIdx, long[] ships, long[] squadrons, int commandType, int moveType, int storyId,
        int startX, int startY, int endX, int endY, long startTime, long completeTime,
        long value1, long value2, long value3, long value4, long userId, int autoRepair, List<ARMY_FREIGHT_INFO> armyList)
    {
        FieldWorkInfo work = MakeFieldWork(shipGroupIdx, ships, squadrons, commandType, moveType, startX, startY, endX, endY,
            startTime, completeTime, value1, value2, value3, value4, userId, autoRepair);
        work.storyID = storyId;
        if (armyList != null)
            work.AddArmyFreight(armyList);
        FieldWorkDic[shipGroupIdx] = work;
    }

    /// <summary>
    /// Keeps a fleet the server shows on the field.
    /// </summary>
    public void AddServerFieldWork(long shipGroupIdx, long[] ships, long[] squadrons, int commandType, int moveType,
        int startX, int startY, int endX, int endY, long startTime, long completeTime,
        long value1, long value2, long value3, long value4, long userId, int carrierKind, int autoRepair, CARRIER_SAIL_PAINTING painting)
    {
        FieldWorkInfo work = MakeFieldWork(shipGroupIdx, ships, squadrons, commandType, moveType, startX, startY, endX, endY,
            startTime, completeTime, value1, value2, value3, value4, userId, autoRepair);
        work.CarrierKind = carrierKind;
        work.CarrierPaintdata = painting;
        _serverFieldWorkDic[shipGroupIdx] = work;
    }

    public FieldWorkInfo GetMyFieldWorkFromShipGroupIDX(long shipGroupIdx)
    {
        return GetFieldWorkFromShipGroupIDX(shipGroupIdx);
    }

    public FieldWorkInfo GetServerFieldWorkFromShipGroupIDX(long shipGroupIdx)
    {
        FieldWorkInfo work;
        return _serverFieldWorkDic.TryGetValue(shipGroupIdx, out work) ? work : null;
    }

    public void RemoveServerFieldWork(long shipGroupIdx)
    {
        _serverFieldWorkDic.Remove(shipGroupIdx);
    }

    /// <summary>
    /// The fleet, the player's own first, else as the server shows it.
    /// </summary>
    public FieldWorkInfo GetFieldWorkInfo(long shipGroupIdx)
    {
        return GetFieldWorkFromShipGroupIDX(shipGroupIdx) ?? GetServerFieldWorkFromShipGroupIDX(shipGroupIdx);
    }

    /// <summary>
    /// The rally the fleet belongs to, which may be another player's.
    /// </summary>
    public FieldWorkInfo GetRallyWorkField(long shipGroupIdx)
    {
        return GetFieldWorkInfo(shipGroupIdx);
    }

    /// <summary>
    /// The player's fleet heading for that cell; null when none is.
    /// </summary>
    public FieldWorkInfo GetMyFieldWorkFromEndCell(int cellX, int cellY)
    {
        foreach (FieldWorkInfo work in FieldWorkDic.Values)
        {
            if (work.end_cell_X == cellX && work.end_cell_Y == cellY)
                return work;
        }
        return null;
    }

    public void UpdateCompleteTime(long shipGroupIdx, long completeTime)
    {
        FieldWorkInfo work = GetFieldWorkFromShipGroupIDX(shipGroupIdx);
        if (work != null)
            work.compleateTime = completeTime;
        work = GetServerFieldWorkFromShipGroupIDX(shipGroupIdx);
        if (work != null)
            work.compleateTime = completeTime;
    }

    public int GetFieldWorkUICount()
    {
        return FieldWorkDic.Count;
    }

    void ClearServerFieldWorks()
    {
        _serverFieldWorkDic.Clear();
    }
}
