/*
 * Moves the field camera to the current tutorial guide's coordinate and points out the trade port
 * there. OnStep blocks input, starts an untargeted spot guide and runs one of three coroutines:
 * JustMove only pans the camera and clears from the camera-stop callback; PointOut marks the
 * matching port with a tracking spot guide and a ring effect but does not clear; CoStep pans,
 * waits, marks the port and clears through TutorialManager whether or not a port was found.
 * Release undoes the input block, spot guide, ring, arrow and coroutine.
 */
using UnityEngine;
using System.Collections;
using DEFINE;

public class TutorialStep_TradeCityGuide : TutorialStep
{
    int cellx;
    int celly;
    /// <summary>
    /// Ring particle instance taken from FXManager while a port is marked; null when none is
    /// attached, which is the guard AttachEffect and DetachEffect test.
    /// </summary>
    GameObject _effectRing;

    /// <summary>
    /// In OnStep _justmove wins over _pointout; with both false the full CoStep path runs.
    /// </summary>
    bool _justmove;
    bool _pointout;

    Coroutine _routine;

    public TutorialStep_TradeCityGuide(bool justmove = false, bool pointout = false)
        : base(TutorialStep_Type.TRADECITY_GUIDE, false)
    {
        _justmove = justmove;
        _pointout = pointout;
    }

    public override void OnStep()
    {
        base.OnStep();

        PublicUIMethod.BlockInput(true);

        NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.ONCE, true);

        if (_justmove)
        {
            _routine = Util.StaticCoroutine.DoCoroutine(JustMove());
        }
        else if (_pointout)
        {
            _routine = Util.StaticCoroutine.DoCoroutine(PointOut());
        }
        else
        {
            _routine = Util.StaticCoroutine.DoCoroutine(CoStep());
        }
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
        // Release runs before Clear is set, so input, spot guide, ring, arrow and the running
        // coroutine are torn down first.
        Release();
        Clear = true;
    }

    public override void Release()
    {
        PublicUIMethod.BlockInput(false);

        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();

        DetachEffect();
        DetachGuideArrow();

        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    IEnumerator CoStep()
    {
        // Input is blocked again one frame after OnStep, then a full second passes before the
        // guide coordinate is read.
        yield return null;

        PublicUIMethod.BlockInput(true);

        yield return YieldInstructionCache.WaitForSeconds(1.0f);
        //무역도시 대륙찾기
        Vector2 pos = GetTradecityPosition();

        // A zero coordinate means there is no current guide, so the camera move and port search
        // are skipped and the step just clears.
        if (pos != Vector2.zero)
        {
            // The 2D guide coordinate maps to world x and z; the 1.5 second wait lets the camera
            // arrive before ports are searched.
            GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Field, new Vector3(pos.x, 0.0f, pos.y), true);
            yield return YieldInstructionCache.WaitForSeconds(1.5f);
            FieldMapMono mono = FieldMapManager.Get();
            // The coordinate is truncated to ints for the port lookup, e.g. (12.7, 40.2) is looked
            // up at (12, 0, 40).
            int portId = mono.fMap.GetTradePortID(new Vector3((int)pos.x, 0, (int)pos.y));
            FieldFixture[] ports = GameObject.FindObjectsOfType<FieldFixture>();
            for (int i = 0; i < ports.Length; ++i)
            {
                FieldFixturePort port = ports[i].gameObject.GetComponentInChildren<FieldFixturePort>();
                if (null != port && port.portId == portId)
                {
                    Transform tr = port.gameObject.transform.FindChildRecursive("DM_TradeCity");
                    // Size 3 becomes the ring's start size; the ring anchors on the DM_TradeCity
                    // child when found, otherwise on a null anchor.
                    AttachGuideArrow(port.gameObject, 3, null != tr ? tr.gameObject : null);
                    PublicUIMethod.BlockInput(false);

                    NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY_GUIDE, string.Empty, string.Empty);
                    yield break;
                }
            }
        }

        PublicUIMethod.BlockInput(false);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY_GUIDE, string.Empty, string.Empty);
    }

    IEnumerator JustMove()
    {
        PublicUIMethod.BlockInput(true);

        yield return null;

        PublicUIMethod.BlockInput(true);

        Vector2 pos = Vector2.zero;
        if (null != NrTSingleton<TutorialManager>.Instance.CurrentGuide)
        {
            pos = NrTSingleton<TutorialManager>.Instance.CurrentGuide.Coord;
        }

        // With a zero coordinate no camera move starts, so OnStopCam never fires and input stays
        // blocked until the step is cleared or released from outside.
        if (pos != Vector2.zero)
        {
            GameCameraController.Instance.SetTargetPos(
                GameCameraController.CamComponentType.Field,
                new Vector3(pos.x, 0.0f, pos.y), 0.3f, true, OnStopCam, true);
        }
    }

    /// <summary>
    /// Same port search as CoStep without the camera move or waits; it never clears the step, and
    /// when no port matches input stays blocked until Release.
    /// </summary>
    IEnumerator PointOut()
    {
        PublicUIMethod.BlockInput(true);

        //무역도시 대륙찾기
        Vector2 pos = GetTradecityPosition();

        if (pos != Vector2.zero)
        {
            FieldMapMono mono = FieldMapManager.Get();
            int portId = mono.fMap.GetTradePortID(new Vector3((int)pos.x, 0, (int)pos.y));
            FieldFixture[] ports = GameObject.FindObjectsOfType<FieldFixture>();
            for (int i = 0; i < ports.Length; ++i)
            {
                FieldFixturePort port = ports[i].gameObject.GetComponentInChildren<FieldFixturePort>();
                if (null != port && port.portId == portId)
                {
                    Transform tr = port.gameObject.transform.FindChildRecursive("DM_TradeCity");
                    AttachGuideArrow(port.gameObject, 3, null != tr ? tr.gameObject : null);
                    PublicUIMethod.BlockInput(false);
                    yield break;
                }
            }
        }
    }

    Vector2 GetTradecityPosition()
    {
        TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (null != guide)
        {
            return guide.Coord;
        }
        return Vector2.zero;
    }

    void OnStopCam()
    {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY_GUIDE, string.Empty, string.Empty);
    }

    void AttachGuideArrow(GameObject target, int size, GameObject dummy)
    {
        //타겟 지정.
        NrTSingleton<TutorialManager>.Instance.SpotGuide(target, SpotGuide.FOLLOW_TYPE.TRACKING, true);
        AttachEffect(dummy, size);
    }

    void AttachEffect(GameObject anchor, int size)
    {
        // Only one ring exists at a time; a second call while one is attached changes nothing, not
        // even its size.
        if (null == _effectRing)
        {
            _effectRing = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.kParticle_Ring, anchor);
            ScalingEffect(size);
        }
    }

    void DetachEffect()
    {
        if (null != _effectRing)
        {
            // Sets the start size to 10 before handing the instance back, so it is not pooled at
            // the size AttachEffect gave it.
            ScalingEffect(10);
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.kParticle_Ring, _effectRing);
            _effectRing = null;
        }
    }

    void ScalingEffect(int startsize)
    {
        if (null != _effectRing)
        {
            ParticleSystem ps = _effectRing.GetComponentInChildren<ParticleSystem>();
            if (null != ps)
            {
                ParticleSystem.MainModule main = ps.main;
                main.startSize = startsize;
            }
        }
    }

    void AttachGuideArrowToObject(GameObject target)
    {
        NrTSingleton<TutorialManager>.Instance.SpotGuide(target, SpotGuide.FOLLOW_TYPE.TRACKING, true);
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(target);
    }

    void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }
}
