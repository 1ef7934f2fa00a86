// Written from its callers: only the members they read.
public enum QuestKind
{
    RECOMMEND_GUIDE_CARRIER_FORWARD = 0,
    RECOMMEND_GUIDE_CARRIER = 1,
    RECOMMEND_START_ANYQUEST = 2,
    TUTORIAL_GUIDE_CARRIER_MAIN = 3,
    TUTORIAL_GUIDE_CARRIER_SUB = 4,
}
