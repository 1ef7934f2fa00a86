// Plain stand-in for the in-app event tracker (app events for install attribution: castle levels,
// tutorial steps, groups, purchases), written from the game's callers. Nothing is sent anywhere:
// each event goes to the log with its values.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public enum LogEventType
{
    Castle_Level_Start,
    Castle_Level_Complete,
    Level_Achieved,
    Completed_Tutorial,
    Farm_Complete,
    Sawmill_Complete,
    Username_Registration,
    Join_Group,
    Purchase
}

/// <summary>The values of one event, by name.</summary>
public abstract class LogEventInfo
{
    public readonly Dictionary<string, string> Values = new Dictionary<string, string>();

    public override string ToString()
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<string, string> pair in Values)
            parts.Add(pair.Key + "=" + pair.Value);
        return string.Join(", ", parts.ToArray());
    }
}

public class LogCastleLevelInfo : LogEventInfo
{
    public LogCastleLevelInfo(int level)
    {
        Values["level"] = level.ToString(CultureInfo.InvariantCulture);
    }
}

public class LogLevelAchievedInfo : LogEventInfo
{
    public LogLevelAchievedInfo(string level)
    {
        Values["level"] = level;
    }
}

public class LogCompletedTutorialInfo : LogEventInfo
{
    public LogCompletedTutorialInfo(string tutorial)
    {
        Values["tutorial"] = tutorial;
    }
}

public class LogJoinGroupInfo : LogEventInfo
{
    public LogJoinGroupInfo(string castleLevel)
    {
        Values["castle_level"] = castleLevel;
    }
}

public class LogPurchaseInfo : LogEventInfo
{
    public LogPurchaseInfo(string paymentKey, string sku, string userKey, double price, string currency, string castleLevel)
    {
        Values["payment_key"] = paymentKey;
        Values["sku"] = sku;
        Values["user_key"] = userKey;
        Values["price"] = price.ToString(CultureInfo.InvariantCulture);
        Values["currency"] = currency;
        Values["castle_level"] = castleLevel;
    }
}

public class InAppEventLogger
{
    static InAppEventLogger instance;

    public static InAppEventLogger Instance
    {
        get
        {
            if (instance == null)
                instance = new InAppEventLogger();
            return instance;
        }
    }

    /// <summary>info may be null for events that carry no values.</summary>
    public void LogAppEvent(LogEventType type, LogEventInfo info)
    {
        Debug.Log("[AppEvent] " + type + (info == null ? string.Empty : " " + info));
    }
}
