using UnityEngine;


/////////////////////////////////////////////////////////////////////////
//
//  함선 정보 팝업창
//
// 

// 함선 정보 팝업
public partial class ShipyardDetailDlg : UIForm
{
    // 컨트롤러 타입
    public enum Components
    {
        //=====================================================
        // 공용
        //=====================================================
        Back_Collider,              // 전체 뒷 배경용
        MoreInfo_Popup_Grid_Info,   // 그리드
        MoreInfo_GridItem,          // 그리드 아이템
        MoreInfo_Popup,             // 심플 배경

        //=====================================================
        //함대 정보
        //=====================================================
        // 위치 , 타이틀 , 아이콘
        Sprite_KindAirCraft,    // 타입 아이콘
        Sprite_AirCraft,        // 이미지
        /// <summary>
        /// Always hidden by InitPopUp.
        /// </summary>
        Label_Tier,             // 단계 표시 (1 2 3)

        Label_Name_00,          // 배 이름

        Label_DetailInfo,       // 항공기 상세 정보
        
        // 우주선 
        Ship_Info,              // 우주선 정보
        Sprite_Ship_Type,               // 우주선 클래스
        Label_DetailInfo_Ship,          // 우주선 정보

        /// <summary>
        /// Shown when no upgrade passive applies, including the catalogue view with no owned ship.
        /// </summary>
        Ship_Type_NoHaving,               // 우주선 소속 정보 설정 유무 
        Sprite_Ship_Type_NoHaving,        // 우주선 소속 정보 아이콘
        Label_Ship_Type_NoHaving,          // 우주선 클래스

        /// <summary>
        /// Shown only for an owned ship that has an upgrade passive.
        /// </summary>
        Ship_Type_Having,               // 우주선 소속 정보 설정 유무 
        Sprite_Ship_Type_Having,        // 우주선 소속 정보 아이콘
        Label_Ship_Type_Having,         // 우주선 클래스 

        Label_Ship_Passive,     // 우주선 패시브 클래스

        //=====================================================
        // 선박
        //=====================================================
        Popup_Hangar_Btn_Close,           // 취소

        /// <summary>
        /// Its height is changed by AdjustHeight; the baseline is captured in Init.
        /// </summary>
        Sprite_Bg,                      // 팝업 배경

        /// <summary>
        /// Both buff panels are always hidden by InitPopUp.
        /// </summary>
        Debuff_Having,                  // 선체버프 유
        Debuff_NoHaving,                  // 선체버프 무

        //=====================================================
        // 스킬 창용 버튼
        //=====================================================
        Skill,                          // 스킬 창

        Sprite_SkillBgIcon_01,          // 스킬1 아이콘
        Sprite_SkillBgIcon_02,          // 스킬2 아이콘
        Label_SkillName01,              // 스킬1 이름
        Label_SkillName02,              // 스킬2 이름

        Sprite_Bg_01,                   // 스킬창 설명 용 박스1
        Sprite_Bg_02,                   // 스킬창 설명 용 박스2

        Sprite_Ship_ActiveSkill_Icon,
        Label_Ship_ActiveSkill_Name,
        Label_Ship_ActiveSkill_Info,
        /// <summary>
        /// Click is bound, but SetContentsShip always hides it.
        /// </summary>
        Button_Ship_Passive,
        Sprite_Passive_icon,

        // 라벨 표시 용도
        Label_Grade_Info,

        // 아군 함선
        Btn_Sell_popup,      // 판매버튼 
        Label_Sell,          // 판매버튼 라벨
        Btn_Upgrade_popup,      // 업그레이드 버튼
        Label_Upgrade,          // 업그레이드 라벨

        /// <summary>
        /// Always hidden by InitPopUp.
        /// </summary>
        Sprite_Btn_Bg,          // 업그레이드 버튼 배경
    }
}
