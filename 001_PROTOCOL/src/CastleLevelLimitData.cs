/*
 * Stores level limits, each paired with the time it ends, and reports the limit in force now,
 * judged against the UTC due-day time from PublicMethod.
 */
using System.Collections.Generic;
using UnityEngine;

public class CastleLevelLimitData
{
    private int mLimitLevel;
    private long mLimitLevelClearTime;
    public CastleLevelLimitData(int level, long limitClearTime)
    {
        mLimitLevel = level;
        mLimitLevelClearTime = limitClearTime;
    }

    public int LimitLevel { get { return mLimitLevel; } }
    public long LimitLevelClearTime { get { return mLimitLevelClearTime; } }

    public void Clear()
    {
        mLimitLevel = 0;
        mLimitLevelClearTime = 0;
    }

    public void SetCastleLevelLimitInfo(int level, long limitClearTime)
    {
        mLimitLevel = level;
        mLimitLevelClearTime = limitClearTime;
    }
}

public class CastleLevelLimitInfo
{
    public List<CastleLevelLimitData> _listCastleLevelLimit = new List<CastleLevelLimitData>();
    public CastleLevelLimitInfo() { }
    public void Clear() { _listCastleLevelLimit.Clear(); }
    
    public void AddLimitData(int level, long clearTime)
    {
        _listCastleLevelLimit.Add(new CastleLevelLimitData(level,clearTime));
    }
    
    /// <summary>
    /// Returns the first entry, in list order, whose clear time is still after now, so insertion
    /// order decides which limit wins; null entries are skipped. Example: (10, 100) then (15, 200)
    /// at time 150 gives 15 and 200; at 250 nothing matches and the fixed fallback below is
    /// returned.
    /// </summary>
    public void GetCurrentCastleLimitInfo(out int limitLevel, out long limitClearTime)
    {
		long curTimeUTC = PublicMethod.GetDueDay_UTC();

        for (int i = 0; i < _listCastleLevelLimit.Count; i++)
        {
            CastleLevelLimitData data = _listCastleLevelLimit[i];
            if (data == null)
                continue;

            if (curTimeUTC < data.LimitLevelClearTime)
            {
                limitLevel = data.LimitLevel;
                limitClearTime = data.LimitLevelClearTime;
                return;
            }
        }
        limitLevel = 24;
        limitClearTime = 0;
    }
}
