/*
 * Zooms the game camera in or out by a fixed amount and switches the main UI state through
 * PublicUIMethod.MainUI. After half a second with input blocked, it reports itself cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialStep_CamControll : TutorialStep
{
    /// <summary>
    /// MOVE has no case in OnStep, so it makes no camera change but still runs End and clears.
    /// </summary>
    public enum CAMCONTROL_TYPE
    {
        ZOOMIN,
        ZOOMOUT,
        MOVE,
    }

    CAMCONTROL_TYPE _controltype;
    float _zoomvalue = 0;

    Coroutine _routine = null;

    public TutorialStep_CamControll(CAMCONTROL_TYPE controltype, float zoomvalue)
        : base(TutorialStep_Type.CAMCONTROL, false)
    {
        _controltype = controltype;
        _zoomvalue = zoomvalue;
    }

    public override void OnStep()
    {
        base.OnStep();

        switch(_controltype)
        {
            case CAMCONTROL_TYPE.ZOOMIN:
                ZoomIn();
                PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
                break;

            case CAMCONTROL_TYPE.ZOOMOUT:
                ZoomOut();
                PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
                break;
        }

        _routine = Util.StaticCoroutine.DoCoroutine(this.End());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            this.OnClear();
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {
        this.Release();
        this.Clear = true;
    }

    /// <summary>
    /// Unblocks input in case End is stopped during its wait.
    /// </summary>
    public override void Release()
    {
        PublicUIMethod.BlockInput(false);
        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    /// <summary>
    /// Zooming in passes the negated value and zooming out passes the value itself: a zoomvalue of
    /// 2 gives Zoom(-2) and Zoom(2).
    /// </summary>
    void ZoomIn()
    {
        GameCameraController.Instance.Zoom(-_zoomvalue);
    }

    void ZoomOut()
    {
        GameCameraController.Instance.Zoom(_zoomvalue);
    }

    IEnumerator End()
    {
        PublicUIMethod.BlockInput(true);

        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        PublicUIMethod.BlockInput(false);

        TutorialManager.Instance.OnClear(TutorialStep_Type.CAMCONTROL);
    }
}
