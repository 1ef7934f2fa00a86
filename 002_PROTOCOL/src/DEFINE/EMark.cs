// Written from its callers: only the members they read.
public enum EMark
{
    eMark_None = 0,
    eMark_Percent = 1,
}
