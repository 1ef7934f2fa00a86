// Written from its callers: only the members they read.
public enum QUEST_CONDITION_KIND
{
    SHIP_REPAIR = 0,
    SQUADRON_CLICK = 1,
}
