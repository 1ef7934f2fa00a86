/*
 * Declares integer-backed enums used as shared data codes. None of them holds logic, so each value
 * is a fixed number, and renumbering a member changes what existing data means. Several enums
 * declare alias members that reuse another member's value, so two names can compare equal and
 * Enum.ToString on that value may return either name.
 */
namespace Datas
{
    /// <summary>
    /// Members 0–22 and 23–74 form one contiguous run of values; the two aliases below add names,
    /// not values.
    /// </summary>
    public enum eATTACK_MODE 
    {
        NONE = 0,
        ISLE_USER = 1,
        ISLE_EMPIRE = 2,
        USER_RALLY = 3,
        EMPIRE_RALLY = 4,
        TRADE_RALLY = 5,
        CARRIER_BATTLE = 6,
        CARRIER_RALLY = 7,
        RESOURCE_RALLY = 8,
        MONSTER = 9,
        RESOURCE = 10,
        TRADE = 11,
        CARRIER_DEPLOYMENT = 12,
        SUPPORT = 13,
        ISLE_STRIKE = 14,
        ISLE_EMPIRE_STRIKE = 15,
        ALLIENCE_BUILDING = 16,
        SUPPORT_CARRIER = 17,
        ISLE_TRADECITY_STRIKE = 18,
        SUPPORT_GUILDBUILD = 19,
        CARRIER_STRIKE = 20,
        GUILD_OBJECT_RALLY = 21,
        CARRIER_SUPPLY = 22,
        /// <summary>
        /// ATTACK_MONSTER and MONSTER are both 9, so one switch cannot list both as separate case
        /// labels.
        /// </summary>
        ATTACK_MONSTER = MONSTER,
        /// <summary>
        /// BATTLE_READY_NONE equals NONE (0), which is the default of an uninitialized eATTACK_MODE
        /// field.
        /// </summary>
        BATTLE_READY_NONE = NONE,
        ATTACK = 23,
        ATTACK_AIRSTRIKE = 24,
        ATTACK_BOSSRAID = 25,
        ATTACK_DEVASTATION = 26,
        ATTACK_E1 = 27,
        ATTACK_EMPIRE_ISLE = 28,
        ATTACK_ESTER = 29,
        ATTACK_ESTER_RESOURCE = 30,
        ATTACK_MODE_OCCUPATION = 31,
        ATTACK_NEST = 32,
        ATTACK_R1 = 33,
        ATTACK_R5 = 34,
        ATTACK_RAID_ABYSS = 35,
        ATTACK_RAID_FACTORY = 36,
        ATTACK_RAID_LEGION = 37,
        ATTACK_RAID_RESOURCE = 38,
        ATTACK_RAID_SELECTDONE = 39,
        ATTACK_STRIKE = 40,
        ATTACK_STRIKE_EMPIRE_NPC = 41,
        ATTACK_STRIKE_FACTORY = 42,
        ATTACK_STRIKE_MONSTER = 43,
        ATTACK_STRIKE_RESOURCE = 44,
        ATTACK_STRIKE_TERRITORY = 45,
        ATTACK_UNION = 46,
        ATTACK_USER_ISLE = 47,
        ATTK_CARRIER = 48,
        ATTK_FROM_CARRIER = 49,
        BATTLE = 50,
        CARRIER = 51,
        CARRIER_DEPLOY = 52,
        EATTACK_2NDPICK = 53,
        EMPIRE_OBJ = 54,
        EMPIRE_RAID = 55,
        GUILD_HQ = 56,
        M_DEFENCE = 57,
        NORMAL = 58,
        PRESET_4 = 59,
        RALLY_CASTLE = 60,
        RALLY_EMPIRE = 61,
        RALLY_ISLE = 62,
        RALLY_MONSTER = 63,
        RALLY_NPC = 64,
        RALLY_TC = 65,
        SIMULATION_DEFENCE = 66,
        STRIKE_AIRSTRIKE_CARRIER = 67,
        STRIKE_AIRSTRIKE_ISLE = 68,
        STRIKE_AIRSTRIKE_NPC = 69,
        STRIKE_CASTLE = 70,
        TYPE_GUILD_OBJECT = 71,
        etype_for_sm_preemptive = 72,
        etype_to_ann_strike = 73,
        /// <summary>
        /// BATTLE_READY_MAX (74) is one above the highest other member, etype_to_ann_strike (73).
        /// </summary>
        BATTLE_READY_MAX = 74,
    }
  
    /// <summary> 챕터 상태 </summary>
    public enum eCHAPTER_STATE 
    {
        NORMAL = 0,
        EXPIRED = 1,
        COMPLETED = 2,
    }
  
    /// <summary>
    /// Values run 0–3 with no explicit NONE member, so a default-initialized trigger reads as
    /// CASTLE_LEVEL.
    /// </summary>
    public enum eCHAPTER_TRIGGER 
    {
        CASTLE_LEVEL = 0,
        CARRIER_LEVEL = 1,
        RESEARCH_COMP = 2,
        PRE_TRIGGER = 3
    }

    /// <summary> 에픽퀘스트 가이드 </summary>
    public enum eEPIC_QUEST_GUIDE 
    {
        NONE = 0,
        GUIDE = 1,
        TUTORIAL = 2,
        INPUT_COMMAND = 3,
    }
  
    /// <summary> 한정퀘스트 상태 </summary>
    public enum eEPIC_QUEST_STATE 
    {
        /// <summary>
        /// NORMAL is 0, so an unset quest state reads as NORMAL rather than EXPIRED.
        /// </summary>
        NORMAL = 0,
        EXPIRED = 1
    }
  
    /// <summary> 이벤트 ID </summary>
    public enum eEventID 
    {
        NONE = 0,
        CARRIER_UNLOCK = 1,
        COMPLETE_CHAPTER_ECHO_6_OR_11_OR_16_QUEST = 2,
    }
  
    public enum eHelpButtonSize 
    {
        None = 0,
        Small = 1,
        Big = 2,
        /// <summary>
        /// BIG aliases Big (2); normal is 3, so it is not the zero value, which is None.
        /// </summary>
        BIG = Big,
        normal = 3,
    }
  
    /// <summary> 말풍선 위치 </summary>
    public enum eHelpPivot 
    {
        TopRL = 0,
        TopLR = 1,
        TOP_CENTER = 2,
        LEFT = 3,
        RIGHT = 4,
        /// <summary>
        /// End is 5, yet members 6–15 follow it, so End does not bound this enum's range.
        /// </summary>
        End = 5,
        BottomRL = 6,
        BottomLR = 7,
        BOTTOM_CENTER = 8,
        /// <summary>
        /// Left and Right alias LEFT (3) and RIGHT (4) and add no new values.
        /// </summary>
        Left = LEFT,
        Right = RIGHT,
        BOTTOM_RIGHT = 9,
        BOT_CENTER = 10,
        BUTTUM_CENTER = 11,
        Down = 12,
        TOP = 13,
        Up = 14,
        left_up = 15,
    }
    
    /// <summary> 도움말 에셋 UI 타입 </summary>
    public enum eHelpType 
    {
        Guide = 0,
        Popup = 1,
        Tooltip = 2,
        Notice = 3,
    }
  
    /// <summary> 대표 정렬 타입 </summary>
    public enum eQUICK_SORT_TYPE 
    {
        NONE = 0,
        BATTLE = 1,
        CAPA_RESOURCE = 2,
        CAPA_TRADE = 3,
        TIER = 4,
        /// <summary>
        /// QICK_SORT_NONE aliases NONE (0), while QICK_SORT_BATTLE is 10, a separate value from
        /// BATTLE (1).
        /// </summary>
        QICK_SORT_NONE = NONE,
        ALL = 5,
        ATTACK = 6,
        ATTACK_DIVISION = 7,
        FULL_BY_MAX_COST = 8,
        FULL_BY_MAX_LODAGE = 9,
        QICK_SORT_BATTLE = 10,
        QICK_SORT_DURABILITY = 11,
        QICK_SORT_LOADAGE = 12,
        QICK_SORT_TIER = 13,
        QUICK_SORT_TYPE_FIRST_RESOURCE = 14,
        QUICK_SORT_TYPE_LAST_WAREHOUSE = 15,
        SQUADRON_DURABILITY = 16,
        TYPE_FACTION = 17,
        TYPE_FACTION_ARMY = 18,
    }
 
    /// <summary> 사용가능 정예도 타입 </summary>
    public enum eUSE_ORGAN_POINT 
    {
        NONE = 0,
        STAMINA = 1,
        WAR_POINT = 2,
        ITEM_DEPLOYMENT = 3,
        /// <summary>
        /// ALL is 4, an ordinary member between ITEM_DEPLOYMENT and DIRECTION_CHANGE; it is not the
        /// OR of the members before it (1|2|3 = 3).
        /// </summary>
        ALL = 4,
        DIRECTION_CHANGE = 5,
        EVACUATION = 6,
        SACK = 7,
        STRIKE_ITEM = 8,
    }
}
