/*
 * Switches smooth-follow damping on the targeting manager's guide frames, and hides its own
 * GameObject when AnimEventHideCurrenObject is called.
 */
using UnityEngine;

public class P2ReplayTargetModeGuideFWay : MonoBehaviour {
    public float slowTimeScale = 0.01f;
    public P2ReplayTargetingModeManager TarModeManager;
    public void SetSmoothFollowModeOn()
    {
        // Each guide frame must have a ReplayP2SmoothFollow component. Nothing runs when no
        // manager is assigned.
        if (TarModeManager != null)
        {
            for (int i = 0; i < TarModeManager.guideFrames.Length; i++)
            {
                ReplayP2SmoothFollow SFscript = TarModeManager.guideFrames[i].GetComponent<ReplayP2SmoothFollow>();
                SFscript.dampOn = true;
            }
        }
    }

    /// <summary>
    /// The manager calls this overload with false when targeting mode is switched off.
    /// </summary>
    public void SetSmoothFollowModeOn(bool state)
    {
        if (TarModeManager != null)
        {
            for (int i = 0; i < TarModeManager.guideFrames.Length; i++)
            {
                ReplayP2SmoothFollow SFscript = TarModeManager.guideFrames[i].GetComponent<ReplayP2SmoothFollow>();
                SFscript.dampOn = state;
            }
        }
    }

    void AnimEventHideCurrenObject()
    {
        this.gameObject.SetActive(false);
    }

    void AnimEventTimeScaleToSlow()
    {
    }

    void AnimEventTimeScaleToNormal()
    {
    }
}
