// Written from its callers: only the members they read.
public enum ParamType
{
    DATE = 0,
    TEXT = 1,
    TEXTKEY = 2,
}
