/*
 * Waits for the server's mail list reply before moving on. CoStep registers OnAck for
 * GS_MAIL_LIST_GET_ACK, polls each frame until the reply sets _receive or five seconds of frame
 * time pass, then unregisters and asks TutorialManager to clear the step, resetting the current
 * guide first on timeout.
 */
using UnityEngine;
using System.Collections;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class TutorialStep_WaitForMailList : TutorialStep
{
    Coroutine _routine;

    bool _receive;

    public TutorialStep_WaitForMailList()
        : base(TutorialStep_Type.WAIT_FOR_MAILLIST, false)
    {
    }

    public override void OnStep()
    {
        base.OnStep();

        _routine = Util.StaticCoroutine.DoCoroutine(CoStep());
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
        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    void OnAck(Table table)
    {
        _receive = true;
    }

    IEnumerator CoStep()
    {
        FlatBufferReceiver.Add<GS_MAIL_LIST_GET_ACK>(OnAck);

        float time = 0.0f;

        // Time is summed from Time.deltaTime, so at 60 frames per second the limit is about 300
        // frames.
        while (false == _receive && time < 5.0f)
        {
            time += Time.deltaTime;
            yield return null;
        }

        FlatBufferReceiver.Remove<GS_MAIL_LIST_GET_ACK>(OnAck);

        // The step is cleared after a timeout too; only the guide reset sets the two outcomes
        // apart.
        if (time >= 5.0f)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAIT_FOR_MAILLIST, string.Empty, string.Empty);
    }
}
