// Written from its callers: only the members they read.
public enum BUILDING_STATUS
{
    BUILDING_STATUS_FINISHED = 0,
    BUILDING_STATUS_PLANNED = 1,
}
