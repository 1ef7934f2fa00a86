/*
 * Runs a tutorial step that, for GOTO_RESOURCE, completes the player's pending resource-collection
 * field work on the server behind a fade-out screen with text, then reports the step as cleared.
 * OnStep starts CoStep, which looks up the work and wraps Send_Server_Complete in the screen
 * transition. It then calls TutorialManager.OnClear with AFTER_TIME_PAST. ClearStep accepts any
 * event of this step type regardless of its values.
 */
using UnityEngine;
using System.Collections;
using PROTOCOL.GAME.ID;

public class TutorialStep_AfterTimePast : TutorialStep
{
    /// <summary>
    /// Selects which pending work CoStep looks up and completes.
    /// </summary>
    public enum TIMEPAST_TYPE
    {
        GOTO_RESOURCE,
        BUILD_SHIP,
    }


    Coroutine _routine = null;



    TIMEPAST_TYPE _type;
    public TutorialStep_AfterTimePast(TIMEPAST_TYPE type)
        : base(TutorialStep_Type.AFTER_TIME_PAST, false)
    {
        _type = type;
    }

    public override void OnStep()
    {
        base.OnStep();

        Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    /// <summary>
    /// value1 and value2 are ignored; the type match alone clears the step.
    /// </summary>
    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (this.ValidType(steptype))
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
            if (null != _routine)
            {
                Util.StaticCoroutine.KillCoroutine(_routine);
                _routine = null;
            }
        }

    /// <summary>
    /// A request is sent only when work was found with a positive ship group id. Without a
    /// ScreenTransitionDlg it is sent at once. Otherwise the order is fade out, wait 1 s, send,
    /// wait 1 s, fade in, close, so the completion happens while the screen is covered. OnClear is
    /// reported in every case, even when nothing was sent.
    /// </summary>
    IEnumerator CoStep()
    {
        bool send = false;
        long workid = 0;
        switch(_type)
        {
            case TIMEPAST_TYPE.GOTO_RESOURCE:
                {
                    // Looks up the resource field work of normal empire ships. If there
                    // is no work, nothing is sent.
                    FieldWorkInfo work = NrTSingleton<Territory>.Instance.GetFieldWork((int)SHIP_BELONGS_TYPE.EMPIRE_NORMAL, (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RESOURCE_COLLECT);
                    if(work != null)
                    {
                        send = true;
                        workid = work.shipGroupIDX;
                    }
                }
                break;
            case TIMEPAST_TYPE.BUILD_SHIP:
                {

                }
                break;
        }

        if (send == true && workid > 0)
        {
            ScreenTransitionDlg dlg = UIFormManager.Instance.OpenUIForm<ScreenTransitionDlg>("ScreenTransitionDlg", "UI Root", true);
            if (null == dlg)
            {
                Send_Server_Complete(workid);
            }
            else
            {
                dlg.SetText(ValtaNix.NTextManager.Instance.GetText("TUTO_MARYGOLD_SCENE_FADEOUT_TIMESAGO"));

                yield return dlg.FadeOut();

                yield return YieldInstructionCache.WaitForSeconds(1f);

                Send_Server_Complete(workid);

                yield return YieldInstructionCache.WaitForSeconds(1f);

                yield return dlg.FadeIn();

                dlg.Close();
            }
        }

        TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.AFTER_TIME_PAST);
    }

    /// <summary>
    /// Dispatches by _type; only GOTO_RESOURCE sends a request.
    /// </summary>
    private void Send_Server_Complete(long id)
    {
        switch(_type)
        {
            case TIMEPAST_TYPE.GOTO_RESOURCE:
                {
                    Send_Server_Work_Field_Complete(id);
                }
                break;
            case TIMEPAST_TYPE.BUILD_SHIP:
                {
                }
                break;
        }
    }

    
    /// <summary>
    /// Builds a GS_TUTORIAL_WORK_COMPLETE_REQ with 0 as its first field and the parent guide's
    /// Kind; the packet is built inside a lambda that is handed to SendBytes, not built here.
    /// </summary>
    void Send_Server_Work_Complete()
    {
        System.Func<object> fdelegate = (System.Func<object>)(() =>
        {
            return PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_COMPLETE_REQ.CreateGS_TUTORIAL_WORK_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0, Parent.Kind);
        });
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_COMPLETE_REQ>(ePACKET_ID.GS_TUTORIAL_WORK_COMPLETE_REQ, ePACKET_ID.GS_TUTORIAL_WORK_COMPLETE_REQ, fdelegate, false);
    }

    /// <summary>
    /// Sends the ship group id found in CoStep together with the parent guide's Kind, again through
    /// a builder lambda passed to SendBytes.
    /// </summary>
    void Send_Server_Work_Field_Complete(long shipgroupid)
    {
        System.Func<object> fdelegate = (System.Func<object>)(() =>
        {
            return PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ.CreateGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, shipgroupid, Parent.Kind);
        });
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ>(ePACKET_ID.GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ, ePACKET_ID.GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ, fdelegate, false);
    }

}
