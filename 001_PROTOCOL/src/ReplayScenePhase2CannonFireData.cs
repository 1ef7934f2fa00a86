/*
 * When enabled, hides the linked missile and plays the gun sound at this object. If the missile's
 * first attack is a cannon or torpedo skill, the missile's arrival is triggered half a second
 * later.
 */
using System.Collections;
using UnityEngine;

public class ReplayScenePhase2CannonFireData : MonoBehaviour
{
    public ReplayScenePhase2MissileInfo m_MissileInfo;

    public void SetMissileInfo(ReplayScenePhase2MissileInfo missileInfo)
    {
        m_MissileInfo = missileInfo;
    }

    private void OnEnable()
    {
        if (m_MissileInfo != null)
        {
            m_MissileInfo.gameObject.SetActive(false);
            // Only the first entry of the attack data decides whether the delayed arrival runs.
            if (m_MissileInfo.GetSourceDamage().m_AttackData[0].m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.FIRE_CANON ||
                m_MissileInfo.GetSourceDamage().m_AttackData[0].m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.ATTACK_TORPEDOE)
            {
                StartCoroutine(StartMissile());
            }
        }

        // The sound plays even when no missile info has been set.
        AudioManager.Instance.Play3DSound(gameObject, "ship_gun_shoot");
    }

    private IEnumerator StartMissile()
    {
        yield return YieldInstructionCache.WaitForSeconds(.5f);
        MissileArrive();
    }

    public void MissileArrive()
    {
        // Needs SetMissileInfo to have been called first. It is public, so other code can trigger
        // the arrival directly as well.
        m_MissileInfo.MissileArrive();
    }
}
