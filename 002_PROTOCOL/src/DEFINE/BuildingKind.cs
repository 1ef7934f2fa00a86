// Written from its callers: only the members they read.
public static class BuildingKind
{
    /// <summary>
    /// Members are not in numeric order, and 7, 8 and 9 sit apart from the run of codes starting at
    /// 100.
    /// </summary>
    public const int WAREHOUSE = 9;
    public const int SHIPYARD = 7;
    public const int BUILDING_CASTLE = 1;
    public const int BUILDING_DOCK = 8;
    public const int SQUARE = 100;
    public const int INFIRMARY = 101;
    public const int GUILD_RESOURCE_MINE = 102;
    /// <summary>
    /// Equal to the DEFINE.GameDefine constant by definition; as a const, the value is copied into
    /// each caller when that caller is built.
    /// </summary>
    public const int GUILD_RESOURCE_DEPOT = DEFINE.GameDefine.KIND_BUILD_GUILD_DEPOT;
    public const int GUILD_FORTRESS = DEFINE.GameDefine.KIND_BUILD_GUILD_FORTRESS;
    public const int GUILD_MOAT = 105;
    public const int CENTER = 106;
    public const int RAMPART = DEFINE.GameDefine.KIND_BUILD_RAMPART;
    public const int IMPR_DOCKYARD = 108;
    public const int RAID_DOCKYARD = 109;
    public const int BUILDING_FACTORY = 110;
    public const int BUILDING_ARMY = 111;
    public const int BUILDING_INTELVITALSPACE = 112;
    public const int BUILDING_HOSPITAL = DEFINE.GameDefine.KIND_BUILD_HOSPITAL;
}
