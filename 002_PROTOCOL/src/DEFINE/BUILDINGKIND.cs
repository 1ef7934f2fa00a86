// Written from its callers: only the members they read.
public enum BUILDINGKIND
{
    GOLDMINE = 5,
    IRONMINE = 3,
    OILMINE = 4,
    CROPS = 2,
    BARRACK = 6,
    HELIPORT = 21,
    CASTLE = 1,
    ROYALSOCIETY = 17,
    SHIPMANAGE = 7,
    CHURCH = 100,
    SQUADRON_MANAGE = 22,
    BUILDING_MATERIAL = 102,
    PLANTTAIL = 103,
}
