/*
 * Keeps at most one pooled guide-ring effect: attaching takes it from the FX pool under a parent
 * with particle start size 4, and detaching sets size 10 and returns it. Each assignment is passed
 * to the quest guide manager.
 */
using UnityEngine;

public class GuideRingEffect
{
    private GameObject _goFxGuideRing;

    public bool IsActive
    {
        get { return GoFxGuideRing != null;  }
    }

    private GameObject GoFxGuideRing
    {
        get { return _goFxGuideRing; }
        set
        {
            _goFxGuideRing = value;
            NrTSingleton<QuestGuideManager>.Instance.SetFieldObjectGuideRing(_goFxGuideRing);
        }
    }

    public void AttachGuideRingEffect(GameObject parent)
    {
        // Repeat attaches are ignored while a ring is held.
        if (GoFxGuideRing != null)
            return;

        GoFxGuideRing = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_OBJ_0111, parent, false, -1);
        ScalingGuideRingEffect(4);
    }

    public void DettachGuideRingEffect()
    {
        if (GoFxGuideRing != null)
        {
            // Scaling must come before the reference is cleared, or it would do nothing.
            ScalingGuideRingEffect(10);
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_OBJ_0111, GoFxGuideRing);
            GoFxGuideRing = null;
        }
    }

    private void ScalingGuideRingEffect(int startsize)
    {
        if (GoFxGuideRing != null)
        {
            // Only the first ParticleSystem found is resized.
            ParticleSystem goFxGuideRingParticle = GoFxGuideRing.GetComponentInChildren<ParticleSystem>();
            if (goFxGuideRingParticle != null)
            {
                ParticleSystem.MainModule main = goFxGuideRingParticle.main;
                main.startSize = startsize;
            }
        }
    }
}
