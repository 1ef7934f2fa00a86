using System;
using System.Collections.Generic;
using System.Text;
using DEFINE;
using FlatBuffers;
using PROTOCOL.COMMON;
using PROTOCOL.GAME.ID;
using UnityEngine;
using ValtaNix;

/// <summary>
/// Helpers the whole game shares: the server clock (times are seconds since 1970-01-01 UTC, the
/// game clock runs at the server's offset from UTC), time texts, the rounding of buffed values,
/// resource to gold exchange, name checks, field status flags, and the ways out of the game.
/// </summary>
public static class PublicMethod
{
    public const long ONE_HOUR = 3600L;
    public const long ONE_DAY = 86400L;

    /// <summary>
    /// Separates the values of a chat message's Param (rally id, x, y, ...).
    /// </summary>
    public const char STR_PREFEX_PARAM_CHAT = '|';

    /// <summary>
    /// Server UTC clock minus the device's UTC clock, in ticks: DateTime.UtcNow plus this is the
    /// server's UTC time.
    /// </summary>
    public static long _serverTimeValue = 0L;

    /// <summary>
    /// The event notice flag the login answer carries.
    /// </summary>
    public static int _eventNotice = 0;

    // Game clock minus UTC clock on the server, in seconds.
    static long _gameTimeGap = 0L;

    // A value this close above a whole number still rounds down (and below, still up): the buff
    // sums are floating point.
    const double REVISE_EPSILON = 0.0001;

    static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    #region server clock

    /// <summary>
    /// Takes the server's game and UTC clocks (seconds) from the login answer.
    /// </summary>
    public static void SetServerUTCTime(long srvGameTime, long srvUTCTime)
    {
        _serverTimeValue = EPOCH.AddSeconds(srvUTCTime).Ticks - DateTime.UtcNow.Ticks;
        _gameTimeGap = srvGameTime - srvUTCTime;
    }

    static long NowUTCSeconds()
    {
        return (DateTime.UtcNow.Ticks + _serverTimeValue - EPOCH.Ticks) / TimeSpan.TicksPerSecond;
    }

    /// <summary>
    /// Milliseconds of the device's clock, for intervals.
    /// </summary>
    public static long GetTick()
    {
        return DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
    }

    /// <summary>
    /// The server's UTC time now, in seconds, plus addSec.
    /// </summary>
    public static long GetUTCDueDay(long addSec = 0L)
    {
        return NowUTCSeconds() + addSec;
    }

    public static long GetDueDay_UTC(long addSec = 0L)
    {
        return GetUTCDueDay(addSec);
    }

    public static long GetNowFixedTime_UTC()
    {
        return GetUTCDueDay(0L);
    }

    public static long time()
    {
        return GetUTCDueDay(0L);
    }

    /// <summary>
    /// The server's game time now, in seconds, plus addSec.
    /// </summary>
    public static long GetDueDay(long addSec = 0L)
    {
        return NowUTCSeconds() + _gameTimeGap + addSec;
    }

    /// <summary>
    /// The date of a game-clock time in seconds.
    /// </summary>
    public static DateTime GetDueDate(long gameTime)
    {
        return new DateTime(EPOCH.AddSeconds(gameTime).Ticks, DateTimeKind.Unspecified);
    }

    /// <summary>
    /// The UTC date of a UTC time in seconds.
    /// </summary>
    public static DateTime GetDueDate_Utc(long utcTime)
    {
        return EPOCH.AddSeconds(utcTime);
    }

    /// <summary>
    /// Seconds from now until a UTC time; negative once it has passed.
    /// </summary>
    public static long leftUTCDueDay(long utcTime)
    {
        return utcTime - GetUTCDueDay(0L);
    }

    public static long leftUTCSeconds(long utcTime)
    {
        return leftUTCDueDay(utcTime);
    }

    /// <summary>
    /// Seconds since a UTC time; negative while it is ahead.
    /// </summary>
    public static long overUTCSeconds(long utcTime)
    {
        return GetUTCDueDay(0L) - utcTime;
    }

    /// <summary>
    /// The time left until a UTC time as TimeToString shows it, 0 once it has passed.
    /// </summary>
    public static string leftUTCString(long utcTime)
    {
        return TimeToString(Math.Max(0L, leftUTCDueDay(utcTime)));
    }

    public static string leftGameTimeToUTCString(long utcTime)
    {
        return leftUTCString(utcTime);
    }

    /// <summary>
    /// Seconds within the free-completion window of a work.
    /// </summary>
    public static long GetFreeTime()
    {
        return User.GetFreeBuildTime();
    }

    #endregion

    #region time texts

    public static int GetDayFromSec(long sec)
    {
        return (int)(sec / ONE_DAY);
    }

    /// <summary>
    /// The hours past the whole days: 30 hours give 6.
    /// </summary>
    public static int GetHourFromSec(long sec)
    {
        return (int)(sec % ONE_DAY / ONE_HOUR);
    }

    /// <summary>
    /// "hh:mm:ss", with the days in front once a span reaches a day ("1" + day unit + " 02:00:00").
    /// A negative span shows with a minus sign.
    /// </summary>
    public static string TimeToString(long sec)
    {
        string sign = sec < 0 ? "-" : string.Empty;
        sec = Math.Abs(sec);
        long days = sec / ONE_DAY;
        string clock = string.Format("{0:00}:{1:00}:{2:00}", sec % ONE_DAY / ONE_HOUR, sec % ONE_HOUR / 60, sec % 60);
        if (days > 0)
            return string.Format("{0}{1}{2} {3}", sign, days, NTextManager.Instance.GetText("MEASURE_DAY_COUNT"), clock);
        return sign + clock;
    }

    /// <summary>
    /// Digits only: "hh:mm:ss" with hours, else "mm:ss" (minutes then run past 59).
    /// </summary>
    public static string ConvertTimeDigitString(long sec, bool withHour = true)
    {
        sec = Math.Max(0L, sec);
        if (withHour)
            return string.Format("{0:00}:{1:00}:{2:00}", sec / ONE_HOUR, sec % ONE_HOUR / 60, sec % 60);
        return string.Format("{0:00}:{1:00}", sec / 60, sec % 60);
    }

    public static string ConvertTime(long sec)
    {
        return ConvertTimeDigitString(sec, true);
    }

    /// <summary>
    /// How long ago a lord logged out, as the mail times show it ("3" hours "ago").
    /// </summary>
    public static string GetStringLoginTime(long logoutTime)
    {
        return PublicUIMethod.GetRelativeTimeString(logoutTime) + NTextManager.Instance.GetText("UI_MAIL_BEFORE");
    }

    #endregion

    #region buffed values

    /// <summary>
    /// Basis points to a rate: 10000 is 1.0.
    /// </summary>
    public static double BP_RATE(double value)
    {
        return value / 10000.0;
    }

    /// <summary>
    /// A cost: rounded up, so a fraction still costs a whole one.
    /// </summary>
    public static long REVISE_REQUIRED(double value, double epsilon = REVISE_EPSILON)
    {
        return (long)Math.Ceiling(value - epsilon);
    }

    /// <summary>
    /// A reward: rounded down.
    /// </summary>
    public static long REVISE_REWARD(double value)
    {
        return (long)Math.Floor(value + REVISE_EPSILON);
    }

    /// <summary>
    /// A waiting time: rounded up to the whole second.
    /// </summary>
    public static long REVISE_WAITINGTIME(double value)
    {
        return (long)Math.Ceiling(value - REVISE_EPSILON);
    }

    /// <summary>
    /// A capacity: rounded down.
    /// </summary>
    public static long REVISE_STORAGE(double value)
    {
        return (long)Math.Floor(value + REVISE_EPSILON);
    }

    /// <summary>
    /// A period that must not reach 0: rounded to the nearest second, at least 1.
    /// </summary>
    public static long REVISE_CLOSE_WAITINGTIME(double value)
    {
        return Math.Max(1L, (long)Math.Round(value, MidpointRounding.AwayFromZero));
    }

    /// <summary>
    /// A count that builds up over time: whole units reached so far.
    /// </summary>
    public static long REVISE_CLOSE_STORAGE(double value)
    {
        return (long)Math.Floor(value + REVISE_EPSILON);
    }

    /// <summary>
    /// The gold worth of an amount of one resource (or of seconds).
    /// </summary>
    public static double exchange_resource_to_gold(GameDefine.eEXCHANGE_GOLD_TO type, double amount)
    {
        double perGold;
        switch (type)
        {
            case GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_FOOD: perGold = Datas.ConstInfo.ResourceValueFoodPerGold; break;
            case GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_IRON: perGold = Datas.ConstInfo.ResourceValueIronPerGold; break;
            case GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_OIL: perGold = Datas.ConstInfo.ResourceValueOilPerGold; break;
            case GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_SILVER: perGold = Datas.ConstInfo.ResourceValueSilverPerGold; break;
            case GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_TIMESEC: perGold = Datas.ConstInfo.TimeValuePerGold; break;
            default: return 0.0;
        }
        double rate = BP_RATE(perGold);
        return (rate > 0.0 && amount > 0.0) ? amount / rate : 0.0;
    }

    /// <summary>
    /// The gold worth of the four resources and the seconds together, each part rounded up.
    /// </summary>
    public static long exchange_resource_to_gold(long food, long iron, long oil, long silver, double timeSec)
    {
        return REVISE_REQUIRED(exchange_resource_to_gold(GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_FOOD, food))
            + REVISE_REQUIRED(exchange_resource_to_gold(GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_IRON, iron))
            + REVISE_REQUIRED(exchange_resource_to_gold(GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_OIL, oil))
            + REVISE_REQUIRED(exchange_resource_to_gold(GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_SILVER, silver))
            + REVISE_REQUIRED(exchange_resource_to_gold(GameDefine.eEXCHANGE_GOLD_TO.EXCHANGE_TIMESEC, timeSec));
    }

    /// <summary>
    /// The sum of one value column (0 to 2) of the building table over every building of that
    /// kind the territory holds, at each one's level.
    /// </summary>
    public static double GetCurrentBuildingMaxAmount(int buildingKind, int valueIndex)
    {
        double total = 0.0;
        foreach (BUILD_INFO info in NrTSingleton<Territory>.Instance.BuildingDic.Values)
        {
            if (info.i32BuildKind != buildingKind)
                continue;
            Datas.BuildingInfoData data = Datas.BuildingInfo.Find(buildingKind, info.i32Level);
            if (data == null)
                continue;
            total += valueIndex == 0 ? data.Value0 : (valueIndex == 1 ? data.Value1 : data.Value2);
        }
        return total;
    }

    #endregion

    #region checks

    /// <summary>
    /// A world cell inside the map: both coordinates from 0 to the table's largest.
    /// </summary>
    public static bool IsValidCoordPosition(int x, int y)
    {
        int max = Datas.ConstInfo.CoordMaxValue;
        return x >= 0 && y >= 0 && x <= max && y <= max;
    }

    /// <summary>
    /// The empire's NPC guilds hold the ids 2 to 1999.
    /// </summary>
    public static bool IsEmpireNPC(long guildID)
    {
        return guildID > 1 && guildID < 2000;
    }

    /// <summary>
    /// Whether a local push is worth booking: the wait must pass the table's blocking limit.
    /// </summary>
    public static bool IsSendPushMsg(int leftSec)
    {
        return leftSec > Datas.ConstInfo.PushMessageBlockTimeLimit;
    }

    public static bool UsingIsleFireFlag(uint status)
    {
        return (status & (uint)GameDefine.eFIELD_ISLE_STATUS.FIELD_ISLEFLAG_FIRE) != 0;
    }

    public static bool UsingCarrierFireFlag(uint status)
    {
        return (status & (uint)GameDefine.eFIELD_CARRIER_STATUS.FIELD_CARRIER_FLAG_FIRE) != 0;
    }

    /// <summary>
    /// The smoke of a carrier whose isle burns: its callers pass the carrier's status.
    /// </summary>
    public static bool UsingIsleSmokeFlag(uint status)
    {
        return (status & (uint)GameDefine.eFIELD_CARRIER_STATUS.FIELD_CARRIER_FLAG_SMOKE) != 0;
    }

    /// <summary>
    /// The carrier is deployed out on the field.
    /// </summary>
    public static bool CarrierDeploedStatus(long status)
    {
        return (status & (long)GameDefine.eFIELD_CARRIER_STATUS.FIELD_CARRIER_FLAG_DEPLOY) != 0;
    }

    /// <summary>
    /// False while one of the player's fleets is on its way to trade with that city.
    /// </summary>
    public static bool Check_MyFieldWork_GotoOccupancy_TradeCity(int cityKind)
    {
        foreach (FieldWorkInfo work in NrTSingleton<Territory>.Instance.FieldWorkDic.Values)
        {
            if (work.commandType == (byte)GameDefine.eFIELD_COMMAND_TYPE.TRADE_CITY && work.value1 == cityKind)
                return false;
        }
        return true;
    }

    /// <summary>
    /// The player's fleet that supports the cell (x, y), or null.
    /// </summary>
    public static FieldWorkInfo IsSupportShip(int x, int y)
    {
        foreach (FieldWorkInfo work in NrTSingleton<Territory>.Instance.FieldWorkDic.Values)
        {
            if (work.moveType == (byte)GameDefine.eFIELD_MOVE_GOTO.GOTO_FLEET_SUPPORT && work.end_cell_X == x && work.end_cell_Y == y)
                return work;
        }
        return null;
    }

    /// <summary>
    /// True when the text holds no word of the blacklist; replaced gets the text with each such
    /// word starred out.
    /// </summary>
    public static bool CheckNickNameFilteringText(string text, out string replaced)
    {
        replaced = text ?? string.Empty;
        bool clean = true;
        for (int i = 0; i < Datas.BlacklistText.Length; ++i)
        {
            string word = Datas.BlacklistText.Get(i).Text;
            if (string.IsNullOrEmpty(word))
                continue;
            int at = replaced.IndexOf(word, StringComparison.OrdinalIgnoreCase);
            while (at >= 0)
            {
                clean = false;
                replaced = replaced.Substring(0, at) + new string('*', word.Length) + replaced.Substring(at + word.Length);
                at = replaced.IndexOf(word, at + word.Length, StringComparison.OrdinalIgnoreCase);
            }
        }
        return clean;
    }

    /// <summary>
    /// The text holds an emoji or other pictograph (surrogate pairs, symbols and dingbats).
    /// </summary>
    public static bool CheckingEmojiText(string text)
    {
        foreach (char c in text)
        {
            if (char.IsSurrogate(c) || (c >= '\u2600' && c <= '\u27BF') || (c >= '\u2B00' && c <= '\u2BFF') || c == '\uFE0F')
                return true;
        }
        return false;
    }

    /// <summary>
    /// The text holds a character that is neither a letter nor a digit.
    /// </summary>
    public static bool CheckingSpecialCharcater(string text)
    {
        foreach (char c in text)
        {
            if (!char.IsLetterOrDigit(c))
                return true;
        }
        return false;
    }

    /// <summary>
    /// The text holds an arrow or another character names may not use even as a letter.
    /// </summary>
    public static bool CheckingNameExcludeCharcater(string text)
    {
        foreach (char c in text)
        {
            if ((c >= '\u2190' && c <= '\u21FF') || (c >= '\u27F0' && c <= '\u27FF') || (c >= '\u2900' && c <= '\u297F')
                || char.IsControl(c) || c == '\u3164' || c == '\u115F' || c == '\u1160')
                return true;
        }
        return false;
    }

    /// <summary>
    /// The pieces joined back without separators: the thousands groups of an input.
    /// </summary>
    public static string ConvertStringArrayToString(string[] parts)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string part in parts)
            sb.Append(part);
        return sb.ToString();
    }

    /// <summary>
    /// A mail's appended items: every three numbers of the text are one item's type, kind and
    /// count, whatever separates them.
    /// </summary>
    public static void ParseAppedings(string text, List<PROTOCOL.COMMON.ITEM_INFO> appendings)
    {
        if (string.IsNullOrEmpty(text) || appendings == null)
            return;
        List<int> numbers = new List<int>();
        int i = 0;
        while (i < text.Length)
        {
            bool negative = text[i] == '-' && i + 1 < text.Length && char.IsDigit(text[i + 1]);
            if (!negative && !char.IsDigit(text[i]))
            {
                ++i;
                continue;
            }
            int start = i;
            i += negative ? 1 : 0;
            while (i < text.Length && char.IsDigit(text[i]))
                ++i;
            int value;
            if (int.TryParse(text.Substring(start, i - start), out value))
                numbers.Add(value);
        }
        for (int n = 0; n + 2 < numbers.Count; n += 3)
        {
            PROTOCOL.COMMON.ITEM_INFO item = new PROTOCOL.COMMON.ITEM_INFO();
            item.ItemType = numbers[n];
            item.ItemKind = numbers[n + 1];
            item.ItemNum = numbers[n + 2];
            appendings.Add(item);
        }
    }

    #endregion

    #region objects and views

    /// <summary>
    /// The camera that draws the UI root.
    /// </summary>
    public static Camera GetNGUICamera()
    {
        GameObject root = GameObject.Find("UI Root");
        Camera camera = root != null ? root.GetComponentInChildren<Camera>() : null;
        return camera != null ? camera : UICamera.mainCamera;
    }

    /// <summary>
    /// The name of the stage the game shows, as the UI commands are keyed.
    /// </summary>
    public static string GetCurWorld()
    {
        return GameMain.Instance != null ? GameMain.Instance.mainStage : string.Empty;
    }

    /// <summary>
    /// Makes a copy of a bundled prefab under parent, named as the prefab.
    /// </summary>
    public static GameObject CreateObject(string prefabPath, Transform parent)
    {
        GameObject prefab = Assets.Bundles.Load<GameObject>(prefabPath);
        if (prefab == null)
            return null;
        GameObject copy = UnityEngine.Object.Instantiate(prefab, parent);
        copy.name = prefab.name;
        return copy;
    }

    /// <summary>
    /// A ship object taken from the recycler gets the default layer again on its whole hierarchy,
    /// whatever view used it before.
    /// </summary>
    public static void ReyclerShipScriptDefaultSetting(GameObject ship)
    {
        if (ship == null)
            return;
        ship.transform.SetLayersRecursively(LayerMask.NameToLayer("Default"));
    }

    /// <summary>
    /// Shows or hides the head-up title over an object.
    /// </summary>
    public static void VisibleHeadUpIcon(GameObject target, bool visible)
    {
        if (target == null)
            return;
        Transform headup = target.transform.FindChildRecursive("DM_Headup");
        if (headup != null)
            headup.gameObject.SetActive(visible);
    }

    /// <summary>
    /// The territory camera follows the player's drags and pinches again, or not while a ship's
    /// own view takes the screen.
    /// </summary>
    public static void EnableTerritoryShipCamera(bool enable)
    {
        if (GameCameraController.Instance == null)
            return;
        GameCameraController.Instance.EnableCameraMove(enable);
        GameCameraController.Instance.EnableCameraZoom(enable);
    }

    /// <summary>
    /// Moves the territory camera onto the first building of a kind over duration seconds.
    /// </summary>
    public static void SetTargetCameraPos(int buildingKind, float duration, bool onlyMove = false)
    {
        if (TerritoryController.Instance == null)
            return;
        TerritoryBuildingController building = TerritoryController.Instance.GetBuildingController_ByKind(buildingKind);
        if (building != null)
            building.Focus(duration, onlyMove, false, true);
    }

    /// <summary>
    /// Writes the names and sizes of the textures loaded now to the log.
    /// </summary>
    public static void Log_CurrentUsing_Texture2D()
    {
        Texture2D[] textures = Resources.FindObjectsOfTypeAll<Texture2D>();
        long total = 0;
        foreach (Texture2D texture in textures)
        {
            total += (long)texture.width * texture.height * 4;
            NDream.WDebug.FLog(string.Format("Texture2D {0} {1}x{2}", texture.name, texture.width, texture.height));
        }
        NDream.WDebug.FLog(string.Format("Texture2D count {0}, about {1} KB", textures.Length, total / 1024));
    }

    #endregion

    #region guild buildings on the field

    /// <summary>
    /// The cells a guild fortress claims for its guild on each side of its own cells. No table
    /// holds this figure: it is a guess.
    /// </summary>
    const int GUILD_FORTRESS_REGION_HALF_SIZE = 5;

    /// <summary>
    /// The side, in field cells, of a guild building kind (its table row's size); one cell for a
    /// kind the table lacks.
    /// </summary>
    public static int GuildBuildingCellSize(int kind)
    {
        Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(kind);
        if (data == null || data.Size == null)
            return 1;

        return data.Size.Key;
    }

    /// <summary>
    /// The cells a guild building claims around its own on each side, which no other guild may
    /// build on: the fortress founds its guild's region; the other kinds claim only their cells.
    /// </summary>
    public static int BuildingRegionHalfSize(int kind)
    {
        return kind == GameDefine.KIND_BUILD_GUILD_FORTRESS ? GUILD_FORTRESS_REGION_HALF_SIZE : 0;
    }

    /// <summary>
    /// Whether a guild building kind stands only inside its guild's completed region: the depot,
    /// cannon tower, buoy and fence do; the fortress founds the region, and the mine and the radar
    /// stand out on the field.
    /// </summary>
    public static bool BuildingOnlyInRegion(int kind)
    {
        switch (kind)
        {
            case GameDefine.KIND_BUILD_GUILD_DEPOT:
            case GameDefine.KIND_BUILD_GUILD_CANNON_TOWER:
            case GameDefine.KIND_BUILD_GUILD_BUOY:
            case GameDefine.KIND_BUILD_GUILD_FENCE:
                return true;
        }

        return false;
    }

    /// <summary>
    /// The bounds of the resource kinds a field resource island carries, in
    /// GameDefine.eRESOURCE_TYPE's numbers (farm 1 to gold mine 5): a field object whose
    /// resourceType lies between MITHRIL and OIL opens the resource selector.
    /// </summary>
    public enum EXTRAS : byte
    {
        MITHRIL = (byte)GameDefine.eRESOURCE_TYPE.eFOOD,
        OIL = (byte)GameDefine.eRESOURCE_TYPE.eGOLDMINE,
    }

    #endregion

    #region ships

    /// <summary>
    /// The upgrade passive one of the player's ships holds, or null when the ship is not the
    /// player's or its upgrades earned none.
    /// </summary>
    public static Datas.ShipUpgradePassiveInfoData GetShipUpgradePassiveInfoData(long shipUID)
    {
        Ship ship = NrTSingleton<User>.Instance.GetShipInfo(shipUID);
        if (ship == null || ship.passiveSkill.Kind == 0)
            return null;

        return Datas.ShipUpgradePassiveInfo.Find(ship.passiveSkill.Kind);
    }

    #endregion

    #region requests and the ways out

    /// <summary>
    /// Asks for the guild list; its answer opens the list.
    /// </summary>
    public static void Find_GuildList()
    {
        NrTSingleton<User>.Instance.Send_GS_GUILD_LIST_REQ(true);
    }

    /// <summary>
    /// Asks the server to end the player's membership; its answer logs out.
    /// </summary>
    public static void SendOutMember()
    {
        long uid = NrTSingleton<User>.Instance.UID;
        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_OUTMEMBER_SET_REQ>(ePACKET_ID.GS_OUTMEMBER_SET_REQ, ePACKET_ID.GS_OUTMEMBER_SET_ACK,
            () => PROTOCOL.FLATBUFFERS.GS_OUTMEMBER_SET_REQ.CreateGS_OUTMEMBER_SET_REQ(NFlatBufferBuilder.FBB, uid));
    }

    /// <summary>
    /// A note of what the player did, for the client log: the game has no request for it, so it
    /// goes to the log.
    /// </summary>
    public static void SendClientLog(int logKind, long v1, long v2, long v3, long v4, long v5, long v6, long v7, long v8)
    {
        NDream.WDebug.FLog(string.Format("ClientLog {0}: {1} {2} {3} {4} {5} {6} {7} {8}", logKind, v1, v2, v3, v4, v5, v6, v7, v8));
    }

    public static void GameExit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Signs out of the platform account and back to the start, waiting for a touch.
    /// </summary>
    public static void LogoutGame()
    {
        Dradevo.Auth.Logout(result => { });
        NrTSingleton<CAutoRelogin>.Instance.Logout(false);
    }

    /// <summary>
    /// Leaves the game server only: back to the start with the login dialog ready to log in again.
    /// </summary>
    public static void OnlyGameLogout()
    {
        NrTSingleton<CAutoRelogin>.Instance.Logout(true);
    }

    /// <summary>
    /// Drops the connection and logs in again.
    /// </summary>
    public static void LogoutAndRestartGame()
    {
        NrTSingleton<CAutoRelogin>.Instance.GoRelogin();
    }

    /// <summary>
    /// After the membership ended: the saved login key is dropped and the player signs out.
    /// </summary>
    public static void WithdrawLogoutGame()
    {
        PlayerPrefs.SetString("AuthKey", string.Empty);
        LogoutGame();
    }

    #endregion
}
