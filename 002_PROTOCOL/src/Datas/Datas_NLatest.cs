namespace Datas
{
    /// <summary>
    /// Numeric values are exchanged as game data, so existing members keep their numbers and new
    /// modes are appended at the end.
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
        CARRIER_SUPPLY = 22
    }
  
    /// <summary> 챕터 상태 </summary>
    public enum eCHAPTER_STATE 
    {
        NORMAL = 0,
        EXPIRED = 1
    }
  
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
        TUTORIAL = 2
    }
  
    /// <summary> 한정퀘스트 상태 </summary>
    public enum eEPIC_QUEST_STATE 
    {
        NORMAL = 0,
        EXPIRED = 1
    }
  
    /// <summary> 이벤트 ID </summary>
    public enum eEventID 
    {
        NONE = 0,
        CARRIER_UNLOCK = 1
    }
  
    public enum eHelpButtonSize 
    {
        None = 0,
        Small = 1,
        Big = 2
    }
  
    /// <summary> 말풍선 위치 </summary>
    public enum eHelpPivot 
    {
        TopRL = 0,
        TopLR = 1,
        TOP_CENTER = 2,
        LEFT = 3,
        RIGHT = 4,
        End = 5,
        BottomRL = 6,
        BottomLR = 7,
        BOTTOM_CENTER = 8
    }
    
    /// <summary> 도움말 에셋 UI 타입 </summary>
    public enum eHelpType 
    {
        Guide = 0,
        Popup = 1,
        Tooltip = 2
    }
  
    /// <summary> 대표 정렬 타입 </summary>
    public enum eQUICK_SORT_TYPE 
    {
        NONE = 0,
        BATTLE = 1,
        CAPA_RESOURCE = 2,
        CAPA_TRADE = 3,
        TIER = 4
    }
 
    /// <summary> 사용가능 정예도 타입 </summary>
    public enum eUSE_ORGAN_POINT 
    {
        NONE = 0,
        STAMINA = 1,
        WAR_POINT = 2,
        ITEM_DEPLOYMENT = 3
    }
}
