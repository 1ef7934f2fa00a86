// Written from its callers: only the members they read.
public enum eBUILD_KIND
{
    INTELLIGENCE = 14,
}
