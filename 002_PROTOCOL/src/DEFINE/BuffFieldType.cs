// Written from its callers: only the members they read.
public enum BuffFieldType
{
    VIP = 0,
    VIP_ACTIVE = 1,
}
