/*
 * Sends a tutorial work-complete request for the work that matches a given command type, then
 * reports its own clear at once. The step therefore finishes inside OnStep without waiting for the
 * reply.
 */
using UnityEngine;
using DEFINE;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;

public class TutorialStep_ReqWorkComplete : TutorialStep
{
    GameDefine.eCOMMAND_TYPE    _commandtype;

    public TutorialStep_ReqWorkComplete(GameDefine.eCOMMAND_TYPE commandtype)
         : base(TutorialStep_Type.REQ_WORK_COMPLETE, false)
    {
        _commandtype = commandtype;
    }

    public override void OnStep()
    {
        base.OnStep();
        ReqWorkComplete();
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.REQ_WORK_COMPLETE, string.Empty, string.Empty);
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
    
    void ReqWorkComplete()
    {
        // The command type is narrowed to a byte for the lookup. When no work matches, nothing is
        // sent, yet OnStep still clears the step.
        PROTOCOL.COMMON.WORK_INFO work = NrTSingleton<Territory>.Instance.GetWorkInfoFromCommandType((byte)_commandtype);
        if (work != null)
        {            
            // The request carries the work IDX and the parent tutorial kind, and is paired with
            // the GS_TUTORIAL_WORK_COMPLETE_ACK packet id.
            FlatBuffers.NFlatBufferBuilder.SendBytes<GS_TUTORIAL_WORK_COMPLETE_REQ>(ePACKET_ID.GS_TUTORIAL_WORK_COMPLETE_REQ,
                        ePACKET_ID.GS_TUTORIAL_WORK_COMPLETE_ACK,
                        () => GS_TUTORIAL_WORK_COMPLETE_REQ.
                                CreateGS_TUTORIAL_WORK_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, work.IDX, Parent.Kind
                                ), false
                       );
        }
    }
}
