/*
 * Holds one passive buff that CombatSkill.Set reads: its kind and an integer value.
 */
using DEFINE;

public class ShipSkillPassiveBuff
{
    public GameDefine.eSHIP_SKILL_PASSIVE_BUFF_KIND m_Kind = 0;     /// 패시브 버프 종류
    public int m_Value = 0;     /// 수치


                                /// 내부
    private void Clear()
    {
        m_Kind = 0;
        m_Value = 0;
    }
}
