/*
 * While active and given a target, keeps the missile launch rig facing that target every frame.
 * SetMissileData assigns the target and uses the animator and scale transform.
 */
using UnityEngine;
using DEFINE;

public class ReplayScenePhase2MissileRotateData : MonoBehaviour
{
    private Transform m_MyTransform;
    public Animator m_MissileAnimator;
    public Transform m_MissileScaleTransform;
    public ReplayScenePhase2MissileRotateAni m_MissileRotateAni;

    public Transform m_MissileTarget;    


    private void Awake()
    {
        m_MyTransform = transform;
    }

    private void Update()
    {
        if (gameObject.activeInHierarchy && m_MissileTarget != null)
        {
            m_MyTransform.forward = m_MissileTarget.position - m_MyTransform.position;
        }
    }

}
