// Written from its callers: only the members they read.
public enum ENUM_SQUADRON_TYPE
{
    ST_FIGHTER = 0,
}
