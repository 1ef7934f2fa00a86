/*
 * Holds a monster search's count and start time; UpdateFindMonster sets both together and Clear
 * zeroes them.
 */
using UnityEngine;

public class FindMonster
{
    public int FindCount { get { return findCount; } set { findCount = value; } }
    public long FindStartTime { get { return findStartTime; } set { findStartTime = value; } }
    /// <summary>
    /// Checks the count on the User singleton's findMonster; true only while it is above zero.
    /// </summary>
    public bool IsFree() {
        if( NrTSingleton<User>.Instance.findMonster.FindCount <= 0)
            return false;
        return true;
    }
    public void Clear() {
        findCount = 0;
        findStartTime = 0;
    }

    public void UpdateFindMonster(int _count, long _startTime) {
        findCount = _count;
        findStartTime = _startTime;
    }


    private int findCount;
    private long findStartTime;
}
