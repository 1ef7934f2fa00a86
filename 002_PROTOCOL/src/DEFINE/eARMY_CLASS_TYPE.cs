// Written from its callers: only the members they read.
public enum eARMY_CLASS_TYPE
{
    CLASS_ARMORED = 0,
    CLASS_TANK = 1,
    CLASS_ARTILLERY = 2,
}
