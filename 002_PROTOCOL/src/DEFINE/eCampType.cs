// Written from its callers: only the members they read.
public enum eCampType
{
    SELECT = 1,
}
