/*
 * A tutorial step that performs no action: its coroutine only yields a single frame and Release
 * frees nothing. It finishes only when ClearStep receives a type ValidType accepts, which sets
 * Clear.
 */
using UnityEngine;
using System.Collections;
using DEFINE;
using PROTOCOL;
using RSG;

public class TutorialStep_UnitFocus : TutorialStep
{
    public TutorialStep_UnitFocus()
        : base(TutorialStep_Type.UNITFOCUS, false)
    {
    }

    public override void OnStep()
    {
        base.OnStep();
     
        Util.StaticCoroutine.DoCoroutine(CoStep());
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
    }

    IEnumerator CoStep()
    {
        yield return null;
    }
}
