// Written from its callers: only the members they read.
public enum TUTORIAL_TYPE
{
    FLEET_TRADE = 0,
}
