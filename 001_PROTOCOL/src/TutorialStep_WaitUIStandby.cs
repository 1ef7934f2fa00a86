/*
 * Holds the tutorial until the UI manager reports standby. OnStep starts CheckStandby, which polls
 * UIFormManager.IsStandBy once per frame with no timeout and then asks TutorialManager to clear
 * the step. An earlier ClearStep with a valid type clears directly, and Release kills the poll so
 * its own clear request never runs.
 */
using UnityEngine;
using System.Collections;
using DEFINE;

/// <summary>
/// 새로 대화상자가 표시될 때까지 대기할 경우 사용.
/// </summary>
public class TutorialStep_WaitUIStandby : TutorialStep
{
    Coroutine _routine;

    public TutorialStep_WaitUIStandby()
        : base(TutorialStep_Type.WAIT_FOR_UISTANDBY, false)
    {
    }

    public override void OnStep()
    {
        base.OnStep();

        _routine = Util.StaticCoroutine.DoCoroutine(CheckStandby());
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
        // Release comes before Clear is set, so the poll is stopped first.
        Release();

        Clear = true;
    }

    public override void Release()
    {
        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    IEnumerator CheckStandby()
    {
        while(false == UIFormManager.Instance.IsStandBy())
        {
            yield return null;
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAIT_FOR_UISTANDBY, string.Empty, string.Empty);
    }
}
