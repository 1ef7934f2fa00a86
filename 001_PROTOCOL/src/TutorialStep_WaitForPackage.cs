/*
 * A tutorial step that does nothing on its own and holds no state: it stays open until ClearStep
 * is called with a type ValidType accepts, whatever value1 and value2 are, then sets Clear.
 */
using UnityEngine;
using DEFINE;

public class TutorialStep_WaitForPackage : TutorialStep
{
    public TutorialStep_WaitForPackage()
        : base(TutorialStep_Type.WAIT_FOR_PACKAGE, false)
    {
    }

    public override void OnStep()
    {
        base.OnStep();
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
        Release();
        Clear = true;
    }

    public override void Release()
    {
    }
}
