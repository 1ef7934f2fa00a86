// Written from its callers: only the members they read.
public enum SHIP_TYPE
{
    CRUISER = 0,
}
