/*
 * Removes the effect objects attached to a ship's sub-animation. Each removal method destroys the
 * non-null objects in one list and clears that list, so calling it again does nothing.
 * SubmarineFloatingEnd also drops the stealth particle reference and switches the sub-animator to
 * an empty state. ReplayScenePhase2ShipAni calls AegisRadarEffectRemove and SonarEffectRemove.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ReplayScenePhase2ShipSubAniEvent : MonoBehaviour
{
    public Animator m_SubAnimator;
    public ReplayScenePhase2Ship m_ReplayShip;
    public ParticleSystemController m_StealthParticleController;

    public List<GameObject> m_StealthEffectObjects = new List<GameObject>();
    public List<GameObject> m_AegisRadarEffectObjects = new List<GameObject>();
    public List<GameObject> m_SonarEffectObjects = new List<GameObject>();


    public void SubmarineFloatingEnd()
    {
        m_StealthParticleController = null;

        for (int i = 0; i < m_StealthEffectObjects.Count; ++i)
        {
            if (m_StealthEffectObjects[i] != null)
            {
                Destroy(m_StealthEffectObjects[i]);
            }
        }
        // Destroy takes effect at the end of the frame, but the list is cleared at once, so stale
        // entries can't be destroyed twice.
        m_StealthEffectObjects.Clear();

        if (m_SubAnimator != null)
        {
            m_SubAnimator.Play("T_Ship_Submarine_Empty");
        }
    }

    void SubmarineSubmergenceEnd()
    {
    }

    public void AegisRadarEffectRemove()
    {
        for (int i = 0; i < m_AegisRadarEffectObjects.Count; ++i)
        {
            if (m_AegisRadarEffectObjects[i] != null)
            {
                Destroy(m_AegisRadarEffectObjects[i]);
            }
        }
        m_AegisRadarEffectObjects.Clear();
    }

    public void SonarEffectRemove()
    {
        for (int i = 0; i < m_SonarEffectObjects.Count; ++i)
        {
            if (m_SonarEffectObjects[i] != null)
            {
                Destroy(m_SonarEffectObjects[i]);
            }
        }
        m_SonarEffectObjects.Clear();
    }
}
