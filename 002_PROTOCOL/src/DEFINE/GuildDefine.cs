// Written from its callers: only the members they read.
namespace DEFINE
{
    public static class GuildDefine
    {
        public enum eGUILD_MEMBER_RANK
        {
            eGUILD_MEMBER_RANK_NONE = 0,
            eGUILD_MEMBER_RANK_INITIATE = 1,
            eGUILD_MEMBER_RANK_REGULAR = 2,
            eGUILD_MEMBER_RANK_SOLDIER = 3,
            eGUILD_MEMBER_RANK_OFFICER = 4,
            eGUILD_MEMBER_RANK_SUB_MASTER = 5,
            eGUILD_MEMBER_RANK_MASTER = 6,
        }

        public enum eGUILD_LOG_TYPE
        {
            eGUILD_LOG_NONE = 0,
            eGUILD_LOG_MEMBER_JOIN = 1,
            eGUILD_LOG_MEMBER_LEAVE = 2,
            eGUILD_LOG_MEMBER_OUT = 3,
            eGUILD_LOG_BATTLE_WIN_RESOURCE = 4,
            eGUILD_LOG_BATTLE_LOSE_RESOURCE = 5,
            eGUILD_LOG_DEFENCE_WIN_ISLE = 6,
            eGUILD_LOG_DEFENCE_LOSE_ISLE = 7,
            eGUILD_LOG_BATTLE_WIN_ASSAULT_ISLE = 8,
            eGUILD_LOG_BATTLE_LOSE_ASSAULT_ISLE = 9,
            eGUILD_LOG_BATTLE_WIN_TRADECITY = 10,
            eGUILD_LOG_BATTLE_LOSE_TRADECITY = 11,
            eGUILD_LOG_EVENT_BATTLE_WIN = 12,
            eGUILD_LOG_EVENT_BATTLE_LOSE = 13,
            eGUILD_LOG_RESEARCH_START = 14,
            eGUILD_LOG_RESEARCH_COMPLETE = 15,
            eGUILD_LOG_BUFF_START = 16,
            eGUILD_LOG_BUFF_COMPLETE = 17,
            eGUILD_LOG_BUILD_START = 18,
            eGUILD_LOG_BUILD_COMPLETE = 19,
            eGUILD_LOG_BUILD_FORTRESS_DESTORY = 20,
            eGUILD_LOG_BUILD_BUOY_DESTORY = 21,
            eGUILD_LOG_BUILD_FENCE_DESTORY = 22,
        }

        public const int RANK_MAX = (int)eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER + 1;

        public enum eGUILD_RESEARCH_TYPE
        {
            RESEARCH = 0,
            SKILL = 1,
        }

        public enum eGUILD_SKILL_STATE
        {
            eGUILD_SKILL_STATE_ENABLE = 0,
            eGUILD_SKILL_STATE_DISABLE = 1,
            eGUILD_SKILL_STATE_WORK = 2,
        }
    }
}
