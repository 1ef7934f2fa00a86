/*
 * Passes the end of the rig's rotate animation to the registered missile so its flight begins;
 * with none registered it does nothing.
 */
using UnityEngine;

public class ReplayScenePhase2MissileRotateAni : MonoBehaviour
{
    public ReplayScenePhase2MissileInfo m_MissileInfo;
 
    public void SetMissileMoveInfo(ReplayScenePhase2MissileInfo missileInfo)
    {
        m_MissileInfo = missileInfo;
    }
    public void MissileRotateAniEnd()
    {
        if (m_MissileInfo != null)
        {
            m_MissileInfo.MissileMoveStart(false);
        }
    }
}
