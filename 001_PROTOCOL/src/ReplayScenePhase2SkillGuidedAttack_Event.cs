/*
 * Forwards the three reveal calls to the assigned guided-attack skill, and does nothing while
 * m_Skill is unassigned.
 */
using UnityEngine;

public class ReplayScenePhase2SkillGuidedAttack_Event : MonoBehaviour
{
    public  ReplayScenePhase2SkillGuidedAttack      m_Skill;

	public void OnTargetObject()
    {
        if(m_Skill != null)
        {
            m_Skill.OnTargetObject();
        }
    }

    public void OnLockObject()
    {
        if (m_Skill != null)
        {
            m_Skill.OnLockObject();
        }
    }

    public void OnMissile()
    {
        if (m_Skill != null)
        {
            m_Skill.OnMissile();
        }
    }
}
