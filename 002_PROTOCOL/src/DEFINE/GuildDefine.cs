namespace DEFINE
{
    /// <summary>
    /// Guild values shared with the server: member ranks, guild log entries, research and guild
    /// skill states.
    /// </summary>
    public static class GuildDefine
    {
        /// <summary>Member ranks with a rank tag (INITIATE to MASTER); the tag of rank r sits at r - 1.</summary>
        public const int RANK_MAX = 5;

        /// <summary>
        /// Ranks rise with their value: 0 is an applicant, 1 to 5 the members up to the master
        /// (see GuildMemberControl, which lists ranks 5 down to 0).
        /// </summary>
        public enum eGUILD_MEMBER_RANK
        {
            eGUILD_MEMBER_RANK_NONE = 0,
            eGUILD_MEMBER_RANK_INITIATE = 1,
            eGUILD_MEMBER_RANK_REGULAR = 2,
            /// <summary>The regular knights: the lowest rank past the apprentices.</summary>
            eGUILD_MEMBER_RANK_SOLDIER = eGUILD_MEMBER_RANK_REGULAR,
            eGUILD_MEMBER_RANK_OFFICER = 3,
            eGUILD_MEMBER_RANK_SUB_MASTER = 4,
            eGUILD_MEMBER_RANK_MASTER = 5,
        }

        /// <summary>The member rank as a plain grade, for comparing with User.GuildMemberRank.</summary>
        public enum eGUILD_GRADE
        {
            GUILD_MASTER = eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER,
        }

        public enum eGUILD_RESEARCH_TYPE
        {
            RESEARCH = 0,
            SKILL,
            END,
        }

        public enum eGUILD_SKILL_STATE
        {
            eGUILD_SKILL_STATE_DISABLE = 0,
            eGUILD_SKILL_STATE_ENABLE,
            eGUILD_SKILL_STATE_WORK,
        }

        public enum eGUILD_REQUIRE_ASSET_TYPE
        {
            eGUILD_REQUIRE_ASSET_TYPE_BUILDING = 1,
            eGUILD_REQUIRE_ASSET_TYPE_SKILL,
        }

        public enum eGUILD_LOG_TYPE
        {
            eGUILD_LOG_NONE = 0,
            eGUILD_LOG_MEMBER_JOIN,
            eGUILD_LOG_MEMBER_LEAVE,
            eGUILD_LOG_MEMBER_OUT,
            eGUILD_LOG_BATTLE_WIN_RESOURCE,
            eGUILD_LOG_BATTLE_LOSE_RESOURCE,
            eGUILD_LOG_DEFENCE_WIN_ISLE,
            eGUILD_LOG_DEFENCE_LOSE_ISLE,
            eGUILD_LOG_BATTLE_WIN_ASSAULT_ISLE,
            eGUILD_LOG_BATTLE_LOSE_ASSAULT_ISLE,
            eGUILD_LOG_BATTLE_WIN_TRADECITY,
            eGUILD_LOG_BATTLE_LOSE_TRADECITY,
            eGUILD_LOG_EVENT_BATTLE_WIN,
            eGUILD_LOG_EVENT_BATTLE_LOSE,
            eGUILD_LOG_RESEARCH_START,
            eGUILD_LOG_RESEARCH_COMPLETE,
            eGUILD_LOG_BUFF_START,
            eGUILD_LOG_BUFF_COMPLETE,
            eGUILD_LOG_BUILD_START,
            eGUILD_LOG_BUILD_COMPLETE,
            eGUILD_LOG_BUILD_FORTRESS_DESTORY,
            eGUILD_LOG_BUILD_BUOY_DESTORY,
            eGUILD_LOG_BUILD_FENCE_DESTORY,
        }
    }
}
