/*
 * Drives a replay ship's visual reactions: hit, death and retreat animations, a short red tint
 * flash on its renderers, a gun burst when it blocks a missile, and floating damage dialogs. Awake
 * gathers the renderers, and InitDamageDlg builds up to five dialogs. PlayHit, PlayDie,
 * PlayRetreat and ShowDamageDlg each write to the dialog at m_iNextDamageDlgIndex and then advance
 * it in a ring through SetNextDamageDlgIndex. m_bAlreadyDead is set by PlayDie or PlayRetreat and
 * cleared by InitDamageDlg, and it holds back later flashes and most later dialogs. SetParentShip
 * must run before PlayDie or SubmarineStealthEndStart, because both read m_ParentShip without a
 * check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReplayScenePhase2ShipAni : ReplayScenePhase2ObjectAni
{
    /// <summary>
    /// Ring index of the dialog that gets the next message; it stays below both
    /// m_siDamageDlgMaxCount and the list count.
    /// </summary>
    private int m_iNextDamageDlgIndex = 0;

    /// <summary>
    /// Tint written back when a flash ends, or when it is stopped early.
    /// </summary>
    public Color   m_OriginColor   = new Color(0.0f, 0.0f, 0.0f);
    public Color   m_HitChangedColor  = new Color(1.0f, 0.2f, 0.2f);
    
    public  GameObject    m_TargetObject;
    private bool m_bAlreadyDead;

    /// <summary>
    /// Holds the renderer on m_TargetObject plus those on its direct children. Renderer.material
    /// gives each renderer its own material instance, so tints touch only this ship.
    /// </summary>
    private List<Renderer> m_RendererList = new List<Renderer>();
    /// <summary>
    /// One cached 0.2 second wait, reused by every flash.
    /// </summary>
    private WaitForSeconds     m_ChangeTime     = new WaitForSeconds(0.2f);
    private Coroutine          m_ChangeColor    = null;

    private Coroutine          m_BlockMissileCoroutine = null;
    private float m_fBlockMissileInterval = 0.5f;
    private ReplayScenePhase2Ship m_ParentShip;

    public Animator             m_ShipSubAnimator;
    public ReplayScenePhase2ShipSubAniEvent m_ShipSubAniEvent;

    private Transform m_BlockMissile = null;

    private void Awake()
    {
        // Only direct children are scanned, so renderers on grandchildren are never tinted.
        int iPartsCount = m_TargetObject.transform.childCount;
        m_RendererList.Clear();
        Renderer parentRenderer = m_TargetObject.GetComponent<Renderer>();
        if(parentRenderer != null)
        {
            m_RendererList.Add(parentRenderer);
        }
        
        for (int i = 0; i < iPartsCount; ++i)
        {
            GameObject targetObject = m_TargetObject.transform.GetChild(i).gameObject;
            Renderer rendererNode = targetObject.GetComponent<Renderer>();
            if(rendererNode != null)
            {
                m_RendererList.Add(rendererNode);
            }
        }

        // Called here to reset every collected renderer to m_OriginColor from the start.
        StopChangeColor();
        m_BlockMissileCoroutine = null;
    }

    public void OnDisable()
    {
        StopChangeColor();
    }

    public void OnDestroy()
    {
        StopChangeColor();
    }

    /// <summary>
    /// Dialogs are added only if m_DamageDlgList is non-null after the base call. Each is created
    /// under the parent's "DM_Headup" child, starts inactive and gets the camera.
    /// </summary>
    public override void InitDamageDlg(Camera cameraN3d, bool isAttacker)
    {
        base.InitDamageDlg(cameraN3d, isAttacker);

        if(m_DamageDlgList != null)
        {
            // transform.parent must exist, otherwise this line throws.
            GameObject headupObject = NkUtil.GetChild(transform.parent.gameObject, "DM_Headup");
            for (int i = 0; i < m_siDamageDlgMaxCount; ++i)
            {
                N3DFReplayShipDamageDlg dmDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DFReplayShipDamageDlg>("N3DFReplayShipDamageDlg01", headupObject, cameraN3d, "DM_Headup", "UI Root", true);
                if(dmDlg != null)
                {
                    // NGUI 시점인지?
                    if(dmDlg.gameObject.layer == LayerMask.NameToLayer("NGUI_2D"))
                    {
                        // On the defending side, NGUI_2D dialogs are moved 15 local units down.
                        // Dialogs on any other layer are scaled to 0.1 instead.
                        if(false == isAttacker)
                        {
                            // 함선의 원근짐작이 되어 있는데, N3D Ngui는 동일한 공간에 동일하게 z축 순서로 렌더링이 되지만,
                            // 그렇지 않은 경우 보정이 필요해보인다.
                            Vector3 v3LocalPos = dmDlg.transform.localPosition;
                            v3LocalPos.y -= 15.0f;
                            dmDlg.transform.localPosition = v3LocalPos;
                        }
                    }
                    else
                    {
                        dmDlg.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    }
                    
                    dmDlg.gameObject.SetActive(false);
                    dmDlg.SetCamera(cameraN3d);
                    m_DamageDlgList.Add(dmDlg);
                }
            }
        }

        // Re-initialising marks the ship alive again, so flashes and dialogs resume.
        m_bAlreadyDead = false;
    }

    public override void PlayEvadeMissile(Transform missileTransform)
    {
        if (missileTransform == null)
            return;

        // Cleared again by HideDMGun when the burst ends.
        m_BlockMissile = missileTransform;

        if (m_DMGun != null)
        {
            // The gun is aimed once, at the missile's position at call time; it does not follow
            // the missile afterwards.
            Vector3 v3Dir = missileTransform.position - m_DMGun.transform.position;
            m_DMGun.transform.forward = v3Dir;
            m_DMGun.SetActive(true);
        }

        AudioManager.Instance.Play3DSound(this.gameObject, "ship_vulcan_fire", true, 1, 250, 1, 0);

        // Uses the same delay as HideDMGun, so the "miss" dialog shows as the gun stops. Each call
        // queues its own Invoke, so three quick blocks give three miss dialogs.
        Invoke("ShowDamageDlg", m_fBlockMissileInterval);

        // Restarting the coroutine keeps the gun firing until 0.5 s after the latest block.
        if (m_BlockMissileCoroutine != null)
        {
            StopCoroutine(m_BlockMissileCoroutine);
        }

        m_BlockMissileCoroutine = StartCoroutine(HideDMGun());
    }

    private IEnumerator HideDMGun()
    {
        yield return YieldInstructionCache.WaitForSeconds(m_fBlockMissileInterval);

        if (m_DMGun != null)
        {
            m_DMGun.SetActive(false);
        }

        AudioManager.Instance.StopLoop3DSound(this.gameObject, "ship_vulcan_fire");
        m_BlockMissileCoroutine = null;
        m_BlockMissile = null;
    }

    private void ShowDamageDlg()
    {
        if (m_DamageDlgList != null && m_DamageDlgList.Count > 0 && false == m_bAlreadyDead)
        {
            m_DamageDlgList[m_iNextDamageDlgIndex].setMiss();
            SetNextDamageDlgIndex();
        }
    }

    public override void PlayHit(int iDamage, bool isTargetAttacker)
    {
        // The damage animation and flash play only while alive. The damage number below does not
        // check m_bAlreadyDead, but it needs damage above zero.
        if (m_Animator != null && m_bAlreadyDead == false)
        {
            m_Animator.Play("T_Ship_Animation_Damage");

            // Stopping the running flash first makes a fresh hit restart the full 0.2 s. Without
            // it, an older coroutine would reset the tint partway through the new flash.
            StopChangeColor();

            m_ChangeColor = StartCoroutine(ChangeColor());
        }

        if (m_DamageDlgList != null && m_DamageDlgList.Count > 0 && iDamage > 0)
        {
            m_DamageDlgList[m_iNextDamageDlgIndex].setDamage(isTargetAttacker, 0.0f, iDamage);
            SetNextDamageDlgIndex();
        }
    }

    /// <summary>
    /// The die animation and the wave "die" flag are set on every call. The damage dialog shows
    /// only on the first death with positive damage.
    /// </summary>
    public override void PlayDie(int iDamage, bool isTargetAttacker)
    {
        if (m_Animator != null)
        {
            m_Animator.Play("T_Ship_Animation_Die");
        }

        if (m_ParentShip.m_ShipWaveAnimator != null)
        {
            m_ParentShip.m_ShipWaveAnimator.SetBool("die", true);
        }

        if (m_DamageDlgList != null && m_DamageDlgList.Count > 0 && 0 < iDamage && false == m_bAlreadyDead)
        {
            m_DamageDlgList[m_iNextDamageDlgIndex].setDamage(isTargetAttacker, 0.0f, iDamage);
            SetNextDamageDlgIndex();
        }

        m_bAlreadyDead = true;
    }

    public void DieEvent()
    {
        // Deactivating the object also runs OnDisable, which restores the tint.
        this.gameObject.SetActive(false);
    }

    private static int  m_siDamageDlgMaxCount = 5;
    /// <summary>
    /// Example with 3 dialogs: 0→1→2→0. With 5 or more, the cap of 5 wraps 4→0.
    /// </summary>
    private void SetNextDamageDlgIndex()
    {
        m_iNextDamageDlgIndex++;
        if(m_siDamageDlgMaxCount <= m_iNextDamageDlgIndex || m_DamageDlgList.Count <= m_iNextDamageDlgIndex)
        {
            m_iNextDamageDlgIndex = 0;
        }
    }

    public override void PlayRetreat()
    {
        if (m_Animator != null)
        {
            m_Animator.Play("T_Ship_Animation_Out");
        }

        // Shows the out-of-gunpowder message, then marks the ship dead so later hits neither flash
        // nor show a miss.
        if (null != m_DamageDlgList && m_DamageDlgList.Count > 0 && false == m_bAlreadyDead)
        {
            m_DamageDlgList[m_iNextDamageDlgIndex].RunOutGunpowder();
            SetNextDamageDlgIndex();
        }

        m_bAlreadyDead = true;
    }

    IEnumerator ChangeColor()
    {
        for (int i = 0; i < m_RendererList.Count; ++i)
        {
            m_RendererList[i].material.SetColor("_TintColor", m_HitChangedColor);
        }
        yield return m_ChangeTime;

        for (int i = 0; i < m_RendererList.Count; ++i)
        {
            m_RendererList[i].material.SetColor("_TintColor", m_OriginColor);
        }
    }

    /// <summary>
    /// Can be called when no flash is running; it still resets every renderer to m_OriginColor.
    /// </summary>
    public void StopChangeColor()
    {
        if(m_ChangeColor != null)
        {
            StopCoroutine(m_ChangeColor);
        }
        m_ChangeColor = null;

        for (int i = 0; i < m_RendererList.Count; ++i)
        {
            m_RendererList[i].material.SetColor("_TintColor", m_OriginColor);
        }
    }

    public override void SetCurCamera(Camera curCamera)
    {
        base.SetCurCamera(curCamera);
    }

    public void SetParentShip(ReplayScenePhase2Ship parentShip)
    {
        m_ParentShip = parentShip;
    }

    /// <summary>
    /// Ends submarine stealth by playing the floating animation and clearing the wave animator's
    /// "stealth" flag.
    /// </summary>
    public void SubmarineStealthEndStart()
    {
        if (m_ShipSubAnimator != null)
        {
            m_ShipSubAnimator.Play("T_Ship_Submarine_Floating");
        }

        if (m_ParentShip.m_ShipWaveAnimator != null)
        {
            m_ParentShip.m_ShipWaveAnimator.SetBool("stealth", false);
        }
    }

    /// <summary>
    /// Does nothing when no sub-animation event component is assigned.
    /// </summary>
    public void AegisRadarEnd()
    {
        if (m_ShipSubAniEvent != null)
        {
            m_ShipSubAniEvent.AegisRadarEffectRemove();
        }
    }

    public void SonarEnd()
    {
        if (m_ShipSubAniEvent != null)
        {
            m_ShipSubAniEvent.SonarEffectRemove();
        }
    }
}
