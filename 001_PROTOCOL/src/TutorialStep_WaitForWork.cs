/*
 * Waits for a work command of a given type. ClearStep clears only when the step type is valid and
 * value1 matches the command type through IsSame. Alongside, CoStep counts five seconds of frame
 * time and then resets the current guide without clearing; clearing first kills that countdown
 * through Release.
 */
using UnityEngine;
using System.Collections;
using DEFINE;

public class TutorialStep_WaitForWork : TutorialStep 
{
    public TutorialStep_WaitForWork(GameDefine.eCOMMAND_TYPE type)
        : base(TutorialStep_Type.WAITFORWORK, false)
    {
        _type = type;
    }

    GameDefine.eCOMMAND_TYPE _type;

    Coroutine _routine;

    public override void OnStep()
    {
        base.OnStep();

        _routine = Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype) && IsSame(value1, (int)_type))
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
        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    IEnumerator CoStep()
    {
        float time = 0;
        // At 60 frames per second this is about 300 frames.
        while (time < 5.0f)
        {
            time += Time.deltaTime;
            yield return null;
        }

        NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
    }
}
