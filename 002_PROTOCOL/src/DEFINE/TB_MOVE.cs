// Written from its callers: only the members they read.
public enum TB_MOVE
{
    BACK_CAMP = 0,
    BACK_CAMP_HELPDEFENCE = 1,
}
