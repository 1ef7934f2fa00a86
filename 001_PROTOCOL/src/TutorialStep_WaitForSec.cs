/*
 * Pauses the tutorial for a fixed number of seconds with input blocked. OnStep starts WaitForSec
 * and then calls the optional start callback; the coroutine blocks input, waits _sec, unblocks
 * input and asks TutorialManager to clear this step. Release kills a coroutine still held and
 * unblocks input.
 */
using UnityEngine;
using System.Collections;

public class TutorialStep_WaitForSec : TutorialStep
{
    float _sec;
    Coroutine _routine;

    private System.Action m_OnStartCallBack;
    private System.Action m_OnEndCallBack;

    public TutorialStep_WaitForSec(float sec, System.Action onStartCallBack = null, System.Action onEndCallBack = null)
        : base(TutorialStep_Type.WAIT_FOR_SEC, false)
    {
        _sec = sec;

        m_OnStartCallBack = onStartCallBack;
        m_OnEndCallBack = onEndCallBack;
    }

    public override void OnStep()
    {
        base.OnStep();

        _routine = Util.StaticCoroutine.DoCoroutine(WaitForSec());

        if (m_OnStartCallBack != null)
            m_OnStartCallBack();
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }

        // The end callback runs on every ClearStep call, even one whose type does not match and
        // leaves the step open.
        if (m_OnEndCallBack != null)
            m_OnEndCallBack();

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {
        Release();
        Clear = true;
    }

    public override void Release()
    {
        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
            // Input is unblocked here only when a coroutine handle is held; with none, input is
            // left as it is.
            PublicUIMethod.BlockInput(false);
        }
    }

    IEnumerator WaitForSec()
    {
        PublicUIMethod.BlockInput(true);

        yield return YieldInstructionCache.WaitForSeconds(_sec);

        PublicUIMethod.BlockInput(false);

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAIT_FOR_SEC, string.Empty, string.Empty);
    }
}
