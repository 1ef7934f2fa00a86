// Written from its callers: only the members they read.
public enum eLANGUAGE_CODE
{
    ENG = 0,
    KOR = 1,
    JPN = 2,
}
