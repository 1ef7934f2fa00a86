/*
 * Animation hooks for a replay object. The play methods do nothing at this level, and the class
 * owns the object's damage popups and their camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReplayScenePhase2ObjectAni : MonoBehaviour
{
    public Animator m_Animator;
    public GameObject m_DMGun;
    protected List<N3DFReplayShipDamageDlg> m_DamageDlgList = new List<N3DFReplayShipDamageDlg>();
    
    
    public virtual void InitDamageDlg(Camera cameraN3d, bool isAttacker)
    {
        // Destroys every existing popup before the list is cleared; nothing is added back at this
        // level.
        m_DamageDlgList.ForEach(delegate(N3DFReplayShipDamageDlg dlg){ Destroy(dlg.gameObject); });        
        m_DamageDlgList.Clear();

    }


    public virtual void PlayEvadeMissile(Transform missileTransform)
    {
        
    }

    public virtual void PlayHit(int iDamage, bool isTargetAttacker)
    {

    }

    public virtual void PlayDie(int iDamage, bool isTargetAttacker)
    {

    }

    public virtual void PlayRetreat()
    {

    }

    public virtual void SetCurCamera(Camera curCamera)
    {
        for (int i = 0; i < m_DamageDlgList.Count; ++i)
            m_DamageDlgList[i].SetCamera(curCamera);
    }

    public virtual void RunAnimation(string aniName)
    {
        // Without an animator the call is ignored.
        if (m_Animator != null)
            m_Animator.Play(aniName);
    }
}
