namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Numbers are shared with the server, so types are only appended.
    /// </summary>
    public enum FLEET_TYPE : int
    {
        NONE = 0,
        ATTACK = 1,
        AIRSTRIKE = 2,
        RALLY_ATTACK = 3,
        RECONNAISSANCE = 4,
        FLEET_SUPPORT = 5,
        RESOURCE_SUPPORT = 6,
        TRADE = 7,
        TRADECITY_OCCUPANCY = 8,
        RESOURCEISLE = 9,
        GUILD_DEPOT = 10,
        CARRIER_UNIT_SUPPLY = 11,
        CARRIER_GROUP_MOVE = 12,
        MONSTER_ATTACK = 13,
        RESOURCE_RECONNIANCE = 14,
        TRADECITY_AIRSTRIKE = 15,
        RESOURCEISLE_RALLYATTACK = 16,
        GUILDBUILDING_ATTACK = 17,
        GUILDBUILDING_RALLYATTACK = 18,
        GUILDBUILDING_RECONNIANCE = 19,
    };
}
