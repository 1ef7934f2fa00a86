using UnityEngine;

/// <summary>
/// Prefab references for attack, corps and battle-log UI. They are assigned on the asset inside the
/// bundle rather than in code.
/// </summary>
public class SAssetAttackOrgan : ScriptableObject
{
    private static SAssetAttackOrgan instance;

    /** @brief 자원 - Ship 정보 팝업 프리팹 */
    public GameObject Attack_Detail_Ship;

    /** @brief 자원 - Air 정보 팝업 프리팹 */
    public GameObject Attack_Detail_Air;
    
    /** @brief 자원 - Army 정보 팝업 프리팹 */
    public GameObject Attack_Detail_Army;
    
    /** @brief 자원 - 라인 프리팹 */
    public GameObject Attack_Line;
    
    /** @brief 자원 - 슬롯 프리팹 */
    public GameObject Attack_Slot;
    
    /** @brief 자원 - 슬롯설명 프리팹 */
    public GameObject Attack_SlotDesc;
    
    /** @brief 자원 - 제목 프리팹 */
    public GameObject Attack_Subtitle;
    
    /** @brief 자원 - Edit 버튼 프리팹 */
    public GameObject Attack_EditBtn;


    /** @brief 군단 - Aircraft 컨테이너 */
    public GameObject Corps_Aircraft;
    
    /** @brief 군단 - 이동 버튼 */
    public GameObject Corps_MoveBtn;
    
    /** @brief 군단 - 유닛없는 슬롯의 명령 버튼 */
    public GameObject Corps_MoveBtn_NoUnit;
    
    /** @brief 군단 - 슬롯 Corps Status 버튼 */
    public GameObject Corps_Slot_CorpsStatus;
    
    /** @brief 군단 - 제목 버튼 */
    public GameObject Corps_Subtitle_Btn;

    /** @brief 배틀로그 - 하늘군 정보 팝업 프리팹 */
    public GameObject MailBattleDetail_Air;
    
    /** @brief 배틀로그 - 육군 정보 팝업 프리팹 */
    public GameObject MailBattleDetail_Army;
    
    /** @brief 배틀로그 - 배틀로그 리포트 하단 버튼 프리팹 */
    public GameObject MailBattleDetail_Button;
    
    /** @brief 배틀로그 - 배틀로그 리포트 하단 설명 프리팹 */
    public GameObject MailBattleDetail_Desc;
    
    /** @brief 배틀로그 - 배틀로그 리포트 그룹 프리팹 */
    public GameObject MailBattleDetail_Group;
    
    /** @brief 배틀로그 - 유도탄 정보 팝업 프리팹 */
    public GameObject MailBattleDetail_Missile;
    
    /** @brief 배틀로그 - 함대 정보 팝업 프리팹 */
    public GameObject MailBattleDetail_Ship;
    
    /** @brief 배틀로그 - 배틀로그 리포트 랭크 프리팹 */
    public GameObject MailBattleDetail_Tab;
    
    /** @brief 배틀로그 - 배틀로그 리포트 타이틀 프리팹 */
    public GameObject MailBattleDetail_Title;
    
    /** @brief 배틀로그 - 배틀로그 리포트 함대 레벨 프리팹 */
    public GameObject MailBattleDetail_Upgrade;
    
    /// <summary>
    /// Loads the asset on first use and caches it. A null result is not cached, so every later call
    /// tries the bundle load again. The path must match where the asset sits in the bundle.
    /// </summary>
    public static SAssetAttackOrgan Load()
    {
        if ( instance == null )
        {
            instance = Assets.Bundles.Load<SAssetAttackOrgan>(
                "Assets/Bundles/Main/ScriptableObject/SAssetAttackOrgan.asset");
        }
        return instance;
    }
}
