// Written from its callers: only the members they read.
public enum EBuildingKind
{
    TOWNHALL = 2,
    FLOATINGOIL = 4,
    BARRACK = 6,
    SHIPYARD = 7,
    DEPOT = 9,
    OILHARBOR = FLOATINGOIL,
    OFFICERCLUB = 20,
    MISSILESITE = 24,
    WALL = 16,
    COMMAND = 1,
    RESIDENCE = 102,
    CASINO = 103,
    MILITARYACADEMY = 104,
    AIR_BASE = 105,
    WORKSHOP = 106,
    CHURCH = 107,
}
