// Written from its callers: only the members they read.
public enum SHIP_BELONGS_TYPE
{
    EMPIRE_NORMAL = 0,
}
