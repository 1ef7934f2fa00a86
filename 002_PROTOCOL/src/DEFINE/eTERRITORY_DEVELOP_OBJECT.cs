// Written from its callers: only the members they read.
public enum eTERRITORY_DEVELOP_OBJECT
{
    eTDO_BARRACK = 6,
}
