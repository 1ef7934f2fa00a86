/*
 * Plain data pairing a repair or battle type with progress times.
 */
using UnityEngine;

public class TimeInfo
{
    public enum TimeType
    {
        REPAIR,
        BATTLE
    }

    public long     progressCompleateTime;
    public long     progressTotalSecond;

    public TimeType timeType;
}
