/*
 * Holds a reward level with a UTC time in seconds. PastDay compares whole day numbers (seconds /
 * 86400), so any time on a later UTC day counts as past.
 */
using STransform = SimpleJSON.JSON;
using Datas;
using UnityEngine;

public class DailyReward
{
    public byte level;
    public long utctime;

    public DailyReward(byte _level, long _utctime = 0)
    {
        level = _level;
        utctime = _utctime;
    }

    public bool PastDay()
    {
        long dayIndex = utctime / 86400L;
        long now = PublicMethod.GetDueDay_UTC(0) / 86400L;
 
        return (now > dayIndex) ? true : false;
    }
}
