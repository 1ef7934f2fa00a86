// Written from its callers: only the members they read.
public enum COMMANDTYPE
{
    UPGRADE = 0,
}
