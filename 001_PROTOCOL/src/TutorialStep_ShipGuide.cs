/*
 * Moves the camera to a ship and, unless told only to move, clicks the ship on the player's
 * behalf. The constructor flags pick the ship: crew-managable first, then one under repair,
 * otherwise any ship. Without a ship, the guide is reset. The step is reported clear when the
 * focus callback OnStopCam fires or after three seconds of frame time, both with the parent kind
 * and index as values.
 */
using DEFINE;
using System.Collections;
using UnityEngine;

public class TutorialStep_ShipGuide : TutorialStep
{
    Coroutine                   _routine;

    TerritoryObjectController   _ship;  // 포커싱 배
    bool                        _onlymove;
    bool                        _shipcrew;
    bool                        _repair;

    public TutorialStep_ShipGuide(bool ignorePrecondition = false, bool onlymove = false, bool shipcrew = false, bool repair = false)
         : base(TutorialStep_Type.SHIPGUIDE, ignorePrecondition)
    {
        _onlymove = onlymove;
        _shipcrew = shipcrew;
        _repair = repair;
    }

    public override void OnStep()
    {
        base.OnStep();        
        _routine = Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        // Must pass the base Valid check of the values; OnStopCam and CheckLimit send the parent
        // kind and index strings.
        if (ValidType(steptype) && Valid(value1, value2))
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
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        Clear = true;
    }

    public override void Release()
    {
        if (_routine != null)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }

        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
    }
    
    IEnumerator ClearAfterSec(float sec)
    {
        PublicUIMethod.BlockInput(true);
        yield return YieldInstructionCache.WaitForSeconds(sec);
        PublicUIMethod.BlockInput(false);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.SHIPGUIDE, string.Empty, string.Empty);
    }

    IEnumerator CoStep()
    {
        if (_shipcrew)
        {
            _ship = TerritoryController.Instance.FindManagableShip(); // 승조원 관리 가능한 선박으로 최초의 한번만 선택한다.        
        }
        else if (_repair)
        {
            _ship = TerritoryController.Instance.FindRepairShip();  // 수리중인 배
        }
        else
        {
            _ship = TerritoryController.Instance.GetShipAny();
        }

        if (_ship == null)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        float OPEN_TIME_INTERVAL = 0.6f;

        _ship.Focus(OPEN_TIME_INTERVAL, OnStopCam);        

        // Runs inside the same coroutine as the focus call, so Release killing _routine also stops
        // this timer.
        yield return CheckLimit();
    }

    IEnumerator CheckLimit()
    {
        // 카메라 움직임이 제거될 경우를 대비
        float elapsedtime = 0.0f;
        while (elapsedtime < 3.0f)
        {
            // Sums Time.deltaTime, so the limit follows scaled game time; at 60 fps it ends after
            // about 180 frames.
            elapsedtime += Time.deltaTime;
            yield return null;
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.SHIPGUIDE, Parent.Kind.ToString(), Index.ToString());
    }

    void OnStopCam()
    {
        // With _onlymove false, the ship is clicked after the camera arrives, as if the player had
        // tapped it.
        if (_onlymove == false)
        {
            _ship.OnClick();
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.SHIPGUIDE, Parent.Kind.ToString(), Index.ToString());
    }
}
