// Written from its callers: only the members they read.
public enum EBUFFSTAT
{
    EBUFFSTAT_USE_TJ_SKILL_COOLTIME = 0,
}
