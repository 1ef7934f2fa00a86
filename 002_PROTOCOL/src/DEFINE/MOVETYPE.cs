// Written from its callers: only the members they read.
public enum MOVETYPE
{
    SQUADCHASE = 0,
    ABYSS_BREAKTRAP = 1,
    ABYSS_FORTRESSMOVE = 2,
}
