/*
 * Runs the targeting-mode HUD. OnTargetingMode only records the requested mode and raises
 * _trigger, and the next Update acts once on it. Switching on snaps the guide frames onto the
 * objects they follow, activates them and the HUD, and plays the "Start" animation. Switching off
 * restores normal time scale, disables guide-frame damping and plays "End".
 */
using UnityEngine;

public class P2ReplayTargetingModeManager : MonoBehaviour
{
    public P2CineCameraController P2CineCamCon;
    public float originCineCamFOV;
    public bool _trigger = false;
    public bool targetingModeOn = false;

    public GameObject MainHUDObject;
    public GameObject[] guideFrames;

    /// <summary>
    /// Copies each frame's FollowObj pose so that smoothing starts from the target rather than from
    /// a stale position; every frame needs a ReplayP2SmoothFollow with FollowObj set.
    /// </summary>
    void ResetGuideFramesPosition()
    {
        if (guideFrames.Length > 0)
        {
            for (int i = 0; i < guideFrames.Length; i++)
            {
                ReplayP2SmoothFollow script = guideFrames[i].GetComponent<ReplayP2SmoothFollow>();
                guideFrames[i].transform.position = script.FollowObj.position;
                guideFrames[i].transform.rotation = script.FollowObj.rotation;
            }
        }
    }

    void Start()
    {
        ResetGuideFramesPosition();
    }

    public void OnTargetingMode(bool bTargetingModeOn)
    {
        targetingModeOn      = bTargetingModeOn;

        if (bTargetingModeOn)
        {
            _trigger              = true;
            targetingModeOn       = true;
            // Records the camera FOV at the moment targeting starts; nothing in this class reads
            // it again.
            originCineCamFOV      = P2CineCamCon.CineCam.fieldOfView;
        }
        else
        {
            _trigger        = true;
            targetingModeOn = false;
        }
    }

    // Update is called once per frame
    public void Update()
    {
        if (this.targetingModeOn == true)
        {
            // The trigger limits the activation and animation work to the first frame after each
            // OnTargetingMode call.
            if (_trigger == true)
            {
                ResetGuideFramesPosition();

                for (int i = 0; i < guideFrames.Length; i++)
                {
                    guideFrames[i].SetActive(true);
                }
                MainHUDObject.SetActive(true);
                Animator Anim = MainHUDObject.GetComponent<Animator>();
                Anim.Play("Start", 0, 0.0f);
                _trigger = false;
            }
        }
        else
        {
            if (_trigger == true)
            {
                ReplayBattle.SetTimeScale(1f);

                // MainHUDObject must carry both a P2ReplayTargetModeGuideFWay and an Animator for
                // the switch-off step.
                P2ReplayTargetModeGuideFWay script = MainHUDObject.GetComponent<P2ReplayTargetModeGuideFWay>();
                script.SetSmoothFollowModeOn(false);

                Animator Anim = MainHUDObject.GetComponent<Animator>();
                Anim.Play("End", 0, 0.0f);
     
                _trigger = false;
            }
        }   
    }
}
