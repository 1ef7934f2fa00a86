// Written from its callers: only the members they read.
public enum eFUNITURE_KIND
{
    FK_SHIPYARD = 7,
}
