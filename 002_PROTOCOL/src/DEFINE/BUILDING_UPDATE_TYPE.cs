// Written from its callers: only the members they read.
public enum BUILDING_UPDATE_TYPE
{
    BUILDING_UPDATE_TYPE_DELETED = 0,
}
