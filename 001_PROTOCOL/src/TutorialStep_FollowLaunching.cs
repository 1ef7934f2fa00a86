/*
 * Drives the tutorial step that follows a launched ship with the camera. OnStep starts a coroutine
 * that blocks input and waits up to three seconds for a GS_SHIP_SET_ACK, whose handler records the
 * ship id. The ship's GameObject is then looked up. If it is missing, the step reports itself
 * cleared at once. Otherwise the main UI is hidden and the camera zooms in and tracks the ship for
 * the configured duration, then zooms back out. Once the user's launch has ended, completion is
 * reported to the TutorialManager.
 */
using System.Collections;
using UnityEngine;
using static Util;
using DG.Tweening;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;

public class TutorialStep_FollowLaunching : TutorialStep
{
    float _duration;
    /// <summary>
    /// Set by OnAck; it ends the wait loop in WaitingForShipSetAck early.
    /// </summary>
    bool _reponse = false;
    long _shipid;
    Coroutine _routine;

    public TutorialStep_FollowLaunching(float duration) : base(TutorialStep_Type.FOLLOW_LAUNCHING)
    {
        _duration = duration;
    }

    public override void OnStep()
    {
        base.OnStep();

        _routine = StaticCoroutine.DoCoroutine(WaitingForShipSetAck());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {
        Clear = true;
        Release();
    }

    public override void Release()
    {
        if (_routine != null)
        {
            StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }

        FlatBufferReceiver.Remove<GS_SHIP_SET_ACK>(OnAck);
    }

    IEnumerator WaitingForShipSetAck()
    {
        PublicUIMethod.BlockInput(true);

        FlatBufferReceiver.Add<GS_SHIP_SET_ACK>(OnAck);

        float time = 0.0f;
        // The timeout is a sum of frame deltas, so it stops advancing while Time.timeScale is
        // zero. If no ack arrives, _shipid keeps whatever value it already held.
        while (false == _reponse && time < 3.0f)
        {
            time += Time.deltaTime;
            yield return null;
        }

        FlatBufferReceiver.Remove<GS_SHIP_SET_ACK>(OnAck);

        ProcessAck();
    }

    void OnAck(FlatBuffers.Table table)
    {
        GS_SHIP_SET_ACK res = table as GS_SHIP_SET_ACK;

        if (res != null)
        {
            _shipid = res.ShipID;
            _reponse = true;
        }
    }

    void ProcessAck()
    {
        TerritoryObjectController controller = TerritoryController.Instance.GetShipController(_shipid);

        if (controller == null)
        {
            ClearThisStep();
            return;
        }

        if (controller._goShip == null)
        {
            ClearThisStep();
            return;
        }

        FollowShip(controller._goShip);
    }

    void FollowShip(GameObject ship)
    {
        PublicUIMethod.MainUI(false);

        StaticCoroutine.DoCoroutine(Follow(ship));
    }

    IEnumerator Follow(GameObject go)
    {
        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        PublicUIMethod.BlockInput(false);
                
        // Zooms in by 15; the Zoom(15) after the loop restores the previous level, and ForceZoom
        // stays on in between.
        GameCameraController.Instance.Zoom(-15.0f);

        NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING);
        GameCameraController.Instance.ForceZoom = true;

        float time = 0.0f;
        while (time < _duration)
        {
            time += Time.deltaTime;

            // The camera target is re-aimed every frame, so it keeps up with the moving ship.
            GameCameraController.Instance.SetTargetPos(go.transform.position + GetCamYOffset(go), true);
            yield return null;
        }
        
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();

        GameCameraController.Instance.Zoom(15.0f);
        GameCameraController.Instance.ForceZoom = false;

        PublicUIMethod.MainUI(true);

        yield return WaitEndOfLaunching();

        ClearThisStep();
    }

    Vector3 GetCamYOffset(GameObject go)
    {
        // Mathf.Lerp clamps its factor to 0..1. A ship at y=2 or lower gets no offset, y=7.5 gives
        // t=0.5 and an offset of 2.5, and y=13 or higher gets the full 5. The offset is applied
        // equally on x and z.
        float y = Mathf.Lerp(0.0f, 5.0f, (go.transform.position.y - 2.0f) / 11.0f);

        return new Vector3(y, 0.0f, y);
    }

    IEnumerator WaitEndOfLaunching()
    {
        while (NrTSingleton<User>.Instance.IsShipLaunching())
        {
            yield return null;
        }
    }

    void ClearThisStep()
    {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.FOLLOW_LAUNCHING, string.Empty, string.Empty);
    }
}
