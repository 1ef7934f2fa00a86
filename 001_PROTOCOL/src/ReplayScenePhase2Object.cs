/*
 * Base for replay combat objects that projectiles strike. It keeps a UID, a cached transform and a
 * flag set whenever a hit or death is shown. Evade, hit and die hand off to the attached animation
 * component, while a cannon miss spawns a splash effect beside the object with a gun-miss sound.
 */
using UnityEngine;

public class ReplayScenePhase2Object : MonoBehaviour
{
    protected long m_lUID = 0;
    public ReplayScenePhase2ObjectAni m_AniInfo;

    public Transform m_FXPos;
    public Transform m_DMPickingPos;
    public Transform m_FXCCPos;

    protected Transform m_myTransform;

    protected bool m_isUpdateDamage = false;

    protected Camera m_CurCamera;

    protected BattleReplayDlg02 m_CurHeadUpDlg;

    public virtual void Awake()
    {
        m_myTransform = transform;
    }

    /// <summary>
    /// Re-caches the transform as well, so it works even if called before Awake, and clears the
    /// damage flag for the new UID.
    /// </summary>
    protected void InitUID(long lUID)
    {
        m_myTransform = transform;
        m_lUID = lUID;
        m_isUpdateDamage = false;
    }

    public long GetUID()
    {
        return m_lUID;
    }

    public virtual void EvadeMissile(Transform missileTransform)
    {
        m_AniInfo.PlayEvadeMissile(missileTransform);
    }

    public virtual void MissCannon()
    {
        GameObject MissEffect = ReplayObjectManager.Instance.GetPhase2TorpedoMiss();
        if(MissEffect != null)
        {
            // Starts 15 units to the right, shifts -10 to 20 units along forward and -5 to 5 along
            // right. Example: rolls of 0 and 5 put the splash 20 units to the right of the object.
            Vector3 vPos = m_myTransform.right * 15.0f + m_myTransform.position;
            vPos = UnityEngine.Random.Range(-10.0f, 20.0f) * m_myTransform.forward + vPos;
            vPos = UnityEngine.Random.Range(-5.0f, 5.0f) * m_myTransform.right + vPos;
            MissEffect.transform.position = vPos;

            AudioManager.Instance.Play3DSound(MissEffect, "ship_gun_miss", false, 1, 250, 1.0f, 0f);
        }
    }

    /// <summary>
    /// Empty here; MissileInfo calls it when a non-normal shot comes within 20 units of a ship.
    /// </summary>
    public virtual void BlockMissile(Vector3 position)
    {

    }

    public virtual void Hit(int iDamage, bool bCCDamage)
    {
        // The damage value is not used; PlayHit receives 0.
        m_AniInfo.PlayHit(0, false);
        m_isUpdateDamage = true;
    }

    public virtual void Die(int iDamage)
    {        
        m_AniInfo.PlayDie(iDamage,false);
        m_isUpdateDamage = true;
    }


    public virtual Transform GetEffectParent()
    {
        return m_FXPos;
    }

    public virtual void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public virtual void SetParent(Transform parent, bool worldPositionStay)
    {
        m_myTransform.SetParent(parent, worldPositionStay);
    }
    
    public virtual Transform GetTransform()
    {
        return m_myTransform;
    }

    public virtual Camera GetCurCamera()
    {
        return m_CurCamera;
    }
}
