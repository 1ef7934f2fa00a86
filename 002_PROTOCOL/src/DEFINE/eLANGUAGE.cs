// Written from its callers: only the members they read.
public enum eLANGUAGE
{
    JAPANESE = 0,
    CHINESE = 1,
}
