/*
 * Holds the tutorial until User reports that a ship repair is needed. OnStep starts CoWait, which
 * polls IsNeedShipRepair once per frame and, once it returns true, asks TutorialManager to clear
 * this step; OnClear only sets Clear.
 */
using UnityEngine;
using System.Collections;

public class TutorialStep_WaitForShipRepair : TutorialStep
{
    public TutorialStep_WaitForShipRepair()
        :base(TutorialStep_Type.WAIT_FOR_SHIPREPAIR, false)
    {
    }

    public override void OnStep()
    {
        Util.StaticCoroutine.DoCoroutine(CoWait());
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
    }

    public override void Release()
    {
    }

    IEnumerator CoWait()
    {
        // Loops while no repair is needed, with no timeout; the coroutine never ends if that stays
        // false.
        while (!NrTSingleton<User>.Instance.IsNeedShipRepair())
        {
            yield return null;
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAIT_FOR_SHIPREPAIR, string.Empty, string.Empty);
    }
}
