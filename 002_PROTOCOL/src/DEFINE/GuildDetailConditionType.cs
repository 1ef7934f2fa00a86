// Written from its callers: only the members they read.
public enum GuildDetailConditionType
{
    eGUILD_DETAIL_BY_ID = 2,
}
