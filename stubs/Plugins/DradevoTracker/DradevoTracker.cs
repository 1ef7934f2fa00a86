// Plain stand-in for the platform's tracker SDK (analytics events: funnel steps, play time, level,
// goods, items, contents, payments). Nothing is sent anywhere: with SetIsDebug(true) each event
// is written to the log. Device queries answer from this device.
using UnityEngine;

namespace Welmeza.Tracker
{
    public enum DRADEVO_TRACKER_MARKET
    {
        GOOGLE,
        APPLE,
        FACEBOOK_GAME_ROOM
    }

    public enum DRADEVO_TRACKER_AUTH_TYPE
    {
        DRADEVO
    }

    public enum DRADEVO_TRACKER_LOG_SERVER
    {
        QA,
        REVIEW,
        LIVE
    }
}

public static class DradevoTracker
{
    static bool isDebug;

    static void Track(string eventName, params object[] values)
    {
        if (isDebug)
            Debug.Log("[Tracker] " + eventName + " " + string.Join(", ", values));
    }

    public static void SetIsDebug(bool debug) { isDebug = debug; }
    public static void SetLogServer(Welmeza.Tracker.DRADEVO_TRACKER_LOG_SERVER server) { Track("SetLogServer", server); }
    public static void SetGameBulidVersion(string version) { Track("SetGameBulidVersion", version); }

    public static void Initialize(int gameID, Welmeza.Tracker.DRADEVO_TRACKER_MARKET market, Welmeza.Tracker.DRADEVO_TRACKER_AUTH_TYPE authType, int gCode)
    {
        Track("Initialize", gameID, market, authType, gCode);
    }

    public static string GetDeviceOsVersion() { return SystemInfo.operatingSystem; }
    public static string GetDeviceModel() { return SystemInfo.deviceModel; }
    public static string GetDeviceUDID() { return SystemInfo.deviceUniqueIdentifier; }
    /// <summary>This device has no advertising id.</summary>
    public static string GetDeviceADID() { return string.Empty; }

    public static void TrackerEventFunnelInstallGame() { Track("FunnelInstallGame"); }
    public static void TrackerEventFunnelInitializeStart() { Track("FunnelInitializeStart"); }
    public static void TrackerEventFunnelInitializeEnd() { Track("FunnelInitializeEnd"); }
    public static void TrackerEventFunnelDownloadStart() { Track("FunnelDownloadStart"); }
    public static void TrackerEventFunnelDownloadEnd() { Track("FunnelDownloadEnd"); }
    public static void TrackerEventFunnelPolicyStart() { Track("FunnelPolicyStart"); }
    public static void TrackerEventFunnelPolicyEnd() { Track("FunnelPolicyEnd"); }
    public static void TrackerEventFunnelAuthStart() { Track("FunnelAuthStart"); }
    public static void TrackerEventFunnelAuthEnd() { Track("FunnelAuthEnd"); }
    public static void TrackerEventFunnelInGame() { Track("FunnelInGame"); }
    public static void TrackerEventFunnelTutorialStart() { Track("FunnelTutorialStart"); }
    public static void TrackerEventFunnelTutorialEnd() { Track("FunnelTutorialEnd"); }
    public static void TrackerEventFunnelKpi(int kpiID, string kpiName) { Track("FunnelKpi", kpiID, kpiName); }
    public static void TrackerEventGamePlayStart() { Track("GamePlayStart"); }
    public static void TrackerEventGamePlayEnd() { Track("GamePlayEnd"); }
    public static void TrackerEventLogout() { Track("Logout"); }
    public static void TrackerEventLevelUp(int level) { Track("LevelUp", level); }

    public static void TrackerEventChangeUserInfo(int worldID, string serverID, int gameUserLevel, string authKey, string gameUserKey, string gameSubUserKey)
    {
        Track("ChangeUserInfo", worldID, serverID, gameUserLevel, authKey, gameUserKey, gameSubUserKey);
    }

    public static void TrackerEventGoods(int actionID, string actionName, int gameMoneyID, string gameMoneyName, int gameMoneyChangeValue, string gameMoneyCategory, string mainCategory, string subCategory)
    {
        Track("Goods", actionID, actionName, gameMoneyID, gameMoneyName, gameMoneyChangeValue, gameMoneyCategory, mainCategory, subCategory);
    }

    public static void TrackerEventItem(int actionID, string actionName, int itemID, string itemName, int itemChangeValue, string mainCategory, string subCategory, string itemMainCategory, string itemSubCategory)
    {
        Track("Item", actionID, actionName, itemID, itemName, itemChangeValue, mainCategory, subCategory, itemMainCategory, itemSubCategory);
    }

    public static void TrackerEventContents(int id, string name, int success, int score, int playTime, string mainCategory, string subCategory)
    {
        Track("Contents", id, name, success, score, playTime, mainCategory, subCategory);
    }

    public static void TrackerEventPay(int pgID, string currencyCode, string productCode, string productName, double price, string orderID, string mainCategory, string subCategory)
    {
        Track("Pay", pgID, currencyCode, productCode, productName, price, orderID, mainCategory, subCategory);
    }
}
