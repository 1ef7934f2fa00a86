// Plain stand-in for the install-attribution SDK: nothing is sent anywhere. It keeps its settings;
// with setIsDebug(true) each event is written to the log. This device has no install attribution,
// so no conversion data comes back to the object named in loadConversionData.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    static string devKey = string.Empty;
    static string appId = string.Empty;
    static bool isDebug;

    public static void setAppsFlyerKey(string key) { devKey = key; }
    public static void setAppID(string id) { appId = id; }
    public static void setIsDebug(bool debug) { isDebug = debug; }

    public static void loadConversionData(string callbackObject)
    {
        if (isDebug)
            Debug.Log("[AppsFlyer] loadConversionData for " + callbackObject + ": no install attribution on this device");
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> values)
    {
        if (!isDebug)
            return;
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, string> pair in values)
            pairs.Add(pair.Key + "=" + pair.Value);
        Debug.Log("[AppsFlyer] " + appId + " " + eventName + " " + string.Join(", ", pairs.ToArray()));
    }
}
