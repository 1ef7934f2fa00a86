// Written from its callers: only the members they read.
public static class ErrorDefine
{
    /// <summary>
    /// Plain int constants rather than an enum, so they compare directly with any int code. Values
    /// run from 1 to 21 with no repeats, and a new entry needs a value that is not yet used.
    /// </summary>
    public const int LACK_STAMINA = 1;
    public const int ERROR_TRADE_CITY_SHORTAGE_LEVEL = 2;
    public const int SAILING_REQUEST = 3;
    public const int NPC_ENOUGH_TICKET = 4;
    public const int RICH_ISLAND_ENTER_ENOUGHTICKET = 5;
    public const int RAID_ENTER_ENOUGHTICKET = 6;
    public const int ERROR_GUILD_DEPOT_RESOURCE_INSUFFICIENT_FOR_PURCHASE = 7;
    public const int ERROR_GUILD_DEPOT_RESOURCE_INSUFFICIENT = 8;
    public const int NOT_SHARE_TRADE_INFO_BEFORE_GUILD = 9;
    public const int SAILING_ALREADY_REINFORCEMENT = 10;
    public const int ERROR_EVENT_CARRIER_MAX = 11;
    public const int SAILING_ALREADY_RESOURCE_ISLAND = 12;
    public const int ERROR_SQUADRON_NO_AIRCRAFT = 13;
    public const int ERROR_SAILING_FLEET_EXISTS_TO_TARGET = 14;
    public const int ERROR_SAILING_FLEET_LIMIT_MESSAGE_MAX = 15;
    public const int ERROR_ORGANIZATION_MISMATCH = 16;
    public const int CARRIER_CAPACITY_LIMIT_FOOD = 17;
    public const int CARRIER_CAPACITY_LIMIT_HAVEN = 18;
    public const int ERROR_CANT_MOVE_FLEET = 19;
    public const int ERROR_MANUAL_BATTLE_MANUALLY = 20;
    /// <summary>
    /// As consts, these values are copied into callers when the callers are built, so renumbering
    /// an entry only reaches callers that are rebuilt.
    /// </summary>
    public const int ERROR_ALREADY_TICKET_USED_RAID_MONSTER = 21;
}
