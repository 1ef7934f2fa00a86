// Written from its callers: only the members they read.
public enum eMSG_TYPE
{
    SUPPORT_ALL = 0,
}
