// Written from its callers: only the members they read.
public enum EDisplayType
{
    eDisplayType_Normal = 0,
}
