// Written from its callers: only the members they read.
[System.Flags]
public enum BIT_FLAG_BUILDING
{
    FIRE = 1,
    RUPTURE = 2,
    FIGHT = 4,
}
