/*
 * Plays a torpedo launch from a ship or a submarine: water effects, a delayed appearance of the
 * real torpedo, then removal of the launcher. In submarine mode, OnEnable puts a pre-launch effect
 * at the surface at once. Otherwise, Update waits until missileObject sinks to OceanHeight and
 * shows the entry splash there. Until ShowTorpedoObject runs after m_fTorpedoObjectActiveTime
 * seconds, Update pins the torpedo to the missile or to the shoot point. ShowTorpedoObject then
 * moves the torpedo to shootPoint, activates it, calls m_TorpedoActiveAction, starts a looping
 * sail sound and schedules this launcher's destruction.
 */
using System;
using UnityEngine;

public class P2ShipSkillTorpedoLauncher : MonoBehaviour
{
    public Transform missileObject;
    public GameObject fxIntoWater;
    public GameObject fxInPreEffect;
    public float OceanHeight;
    public Transform shootPoint;
    public bool submarineMode;
    /// <summary>
    /// Makes each water effect fire once per enable; OnDisable clears it.
    /// </summary>
    bool inSubOceanOn;

    public float DebugYHeight;
    public float oceanFloorOffset = 0.2f;
    public float m_fTorpedoObjectActiveTime = 1f;
    /// <summary>
    /// While this is false, Update keeps dragging the torpedo along; ShowTorpedoObject sets it.
    /// </summary>
    bool m_bTorpedoObjectOn;
    public DEFINE.GameDefine.eSHIP_CLASS_TYPE m_eSourceShipType = DEFINE.GameDefine.eSHIP_CLASS_TYPE.SUBMARINE;
    public GameObject m_TorpedoObject;
    Transform m_TorpedoTransform;
    public DEFINE.GameDefine.eSHIP_SKILL_KIND m_eSkillType;

    /// <summary>
    /// Called once, right after the torpedo object is activated.
    /// </summary>
    public Action m_TorpedoActiveAction;

    void ForceMakeWaterEffect()
    {
        if (fxIntoWater != null && !fxIntoWater.activeSelf)
        {
            fxIntoWater.transform.position = missileObject.position;
            fxIntoWater.SetActive(true);
        }
    }

    void HideWaterEffectObject(GameObject efx)
    {
        efx.SetActive(false);
    }

    private void OnDisable()
    {
        if (fxIntoWater != null)
        {
            HideWaterEffectObject(fxIntoWater);
        }
        if (fxInPreEffect != null)
        {
            HideWaterEffectObject(fxInPreEffect);
        }
        inSubOceanOn = false;
    }

    private void OnEnable()
    {
        if (submarineMode && !inSubOceanOn)
        {
            if (fxInPreEffect != null)
            {
                Vector3 fxPos = new Vector3(fxInPreEffect.transform.position.x,
                    OceanHeight + oceanFloorOffset, fxInPreEffect.transform.position.z);
                // In submarine mode, the shoot point keeps its x and z but is raised to the
                // surface plus oceanFloorOffset, so the torpedo appears there.
                shootPoint.position = new Vector3(shootPoint.position.x,
                    OceanHeight + oceanFloorOffset, shootPoint.position.z);
                fxInPreEffect.transform.position = fxPos;
                fxInPreEffect.SetActive(true);

                inSubOceanOn = true;
                Invoke("HideWaterEffectObject(fxInPreEffect)", 4);
            }
        }

        // Cleared before ShowTorpedoObject is scheduled, so Update follows the missile again on
        // every enable.
        m_bTorpedoObjectOn = false;

        if (m_TorpedoObject != null)
        {
            m_TorpedoTransform = m_TorpedoObject.transform;
        }

        Invoke("ShowTorpedoObject", m_fTorpedoObjectActiveTime);

        // The shoot sound depends on the source ship class; any class other than SUBMARINE uses
        // the ship sound.
        if (m_eSourceShipType == DEFINE.GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
        {
            AudioManager.Instance.Play3DSound(gameObject, "replay_p2_torpedo_shoot");
        }
        else
        {
            AudioManager.Instance.Play3DSound(gameObject, "ship_torpedo_shoot_ship");
        }
    }

    void Update()
    {
        if (!submarineMode && !inSubOceanOn)
        {
            if (missileObject.position.y <= OceanHeight)
            {
                if (fxIntoWater != null)
                {
                    Vector3 fxPos = new Vector3(missileObject.position.x,
                    OceanHeight + oceanFloorOffset, missileObject.position.z);
                    fxIntoWater.transform.position = fxPos;
                    // Moving the shoot point to the splash makes ShowTorpedoObject put the torpedo
                    // where the missile entered the water.
                    shootPoint.position = fxPos;

                    fxIntoWater.SetActive(true);

                    inSubOceanOn = true;
                    Invoke("HideWaterEffectObject(fxIntoWater)", 4);
                }
            }
        }

        if (!m_bTorpedoObjectOn)
        {
            if (m_TorpedoTransform != null)
            {
                // The shoot-point fallback applies in submarine mode, where the block above does
                // not read missileObject.
                if (missileObject != null)
                {
                    m_TorpedoTransform.position = missileObject.position;
                }
                else
                {
                    m_TorpedoTransform.position = shootPoint.position;
                }
            }
        }

    }
    void ShowTorpedoObject()
    {
        m_bTorpedoObjectOn = true;
        if (m_TorpedoObject != null)
        {
            m_TorpedoObject.transform.position = shootPoint.position;
            m_TorpedoObject.SetActive(true);
            if (m_TorpedoActiveAction != null)
            {
                m_TorpedoActiveAction();
            }

            // TORPEDO_HIGH gets the high-speed loop, and every other skill kind gets the common
            // one.
            if (DEFINE.GameDefine.eSHIP_SKILL_KIND.TORPEDO_HIGH == m_eSkillType)
            {
                AudioManager.Instance.Play3DSound(m_TorpedoObject, "ship_torpedo_sail_highspeed", true);
            }
            else
            {
                AudioManager.Instance.Play3DSound(m_TorpedoObject, "ship_common_torpedo_sail", true);
            }
        }
        // With a splash effect assigned, the launcher is destroyed 2.5 seconds later; without one,
        // at once.
        if (fxIntoWater != null)
        {
            Invoke("DestroyObject", 2.5f);
        }
        else
        {
            DestroyObject();
        }
    }

    void DestroyObject()
    {
        DestroyImmediate(this.gameObject);
    }
}
