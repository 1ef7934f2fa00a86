// Written from its callers: only the members they read.
public enum BUILDING_KIND
{
    CASTLE = 1,
    REPULSE_CAVE = 63,
    WALL = 16,
    LAUNCHING_SITE = 24,
    BUILDING_SHIPYARD_BERTH = 7,
    BUILDING_HANGAR = 22,
    BUILDING_BUNKER = REPULSE_CAVE,
    HOSPITAL = 19,
    REPAIR = 101,
    BUILDING_KIND_DAMBLING = 20,
    BUILDING_KIND_BLACKSMITH = 23,
}
