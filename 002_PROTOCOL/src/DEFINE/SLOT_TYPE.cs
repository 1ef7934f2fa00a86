// Written from its callers: only the members they read.
public enum SLOT_TYPE
{
    SLOT_CAPTAIN = 0,
}
