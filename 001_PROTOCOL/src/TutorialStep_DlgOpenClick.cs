/*
 * Guides the player to click one named control inside one named dialog. OnStep optionally starts a
 * spot guide and launches CoStep. CoStep blocks input while it waits for the dialog, then checks
 * that the control exists and holds an enabled UIButton. If so it attaches the guide arrow and
 * spot effect; if not it resets the current guide. ClearStep and CancelStep both end the step only
 * when the reported dialog and control names match. Release undoes the arrow, any arrow scaling,
 * the spot effect and any input block still in place.
 */
using UnityEngine;
using System.Collections;



public class TutorialStep_DlgOpenClick : TutorialStep
{
    string _dlgName = string.Empty;
    string _dlgSourceName = string.Empty;
    string _controlName = string.Empty;
    bool _spot              = false;

    Coroutine _step = null;
    bool _blockingInput = false;

    float backupGuideRingScale = 0f;

    bool m_bOtherObjectClickClearTutorial = false;
    bool m_bWaitOpenDlg = false;

    public TutorialStep_DlgOpenClick(string dlgname, string controlname, bool ignoreprecondition = false, bool spot = true, bool bOtherObjectClickClearTutorial = false, bool bWaitOpenDlg = false) : base(TutorialStep.TutorialStep_Type.DLGCLICK, ignoreprecondition)
    {
        _dlgName = dlgname;
        _controlName = controlname;
        _spot = spot;

        m_bOtherObjectClickClearTutorial = bOtherObjectClickClearTutorial;
        m_bWaitOpenDlg = bWaitOpenDlg;

        backupGuideRingScale = 0f;

    }

    public void SetDlgSourceName(string className)
    {
        _dlgSourceName = className;
    }

    public override void OnStep()
    {
        base.OnStep();

        // The spot starts with no target here. AttachEffectToObject retargets it onto the control
        // once CoStep has found it.
        if (_spot == true)
            NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.TRACKING);

        _step = Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        if (Clear)
            return false;

        // A match needs the right step type, value1 equal to either the dialog name or the source
        // name, and value2 equal to the control name. Any other report resets the guide when
        // m_bOtherObjectClickClearTutorial is set, including one of a different type.
        if (ValidType(steptype) && ValidValue(value1, value2))
        {
            OnClear();
        }
        else if (m_bOtherObjectClickClearTutorial == true)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            if( ValidValue(value1, value2) )
            {
                // Cancelling ends the step the same way clearing does, through OnClear, and
                // reports true.
                OnCancel();
                return true;
            }
        }
        return false;
    }


    public override void OnClear()
    {
        Release();
        Clear = true;
    }

    public override void Release()
    {
        DetachGuideArrow();
        ReleaseEffect();

        if (_step != null)
        {
            Util.StaticCoroutine.KillCoroutine(_step);
            _step = null;
            // The input block is lifted here only when the coroutine is killed before it has
            // lifted the block itself.
            if (_blockingInput)
            {
                _blockingInput = false;
                PublicUIMethod.BlockInput(false);
            }
        }
    }

    bool ValidValue(string value1, string value2)
    {
        // value1 may name the dialog set by SetDlgSourceName instead of _dlgName, so clicks
        // reported under either name count.
        return ((value1 == _dlgName || value1 == _dlgSourceName) && value2 == _controlName);
    }

    bool Valid(UIForm dlg)
    {
        if (dlg == null)
            return false;

        if( dlg.name != _dlgName && dlg.name != _dlgSourceName )
            return false;

        return true;
    }

    void AttachGuideArrowToObject(GameObject go)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(go);
    }

    void AttachEffectToObject(GameObject go)
    {
        // Either layer branch starts a tracking spot guide on go.
        if (_spot == true)
        {
            if (go.layer == LayerMask.NameToLayer("NGUI_2D"))
                NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING);
            else
                NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING);
        }
    }

    void OnCancel()
    {
        OnClear();
    }



    void DetachGuideArrow()
    {
        // A zero backup means CoStep never rescaled the arrow, so there is no scale to restore.
        if (backupGuideRingScale != 0f)
            NrTSingleton<TutorialManager>.Instance.ScalingGuideArrow(backupGuideRingScale);

        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }

    void ReleaseEffect()
    {

        if (_spot == true)
            NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
    }

    IEnumerator CoStep()
    {
        _blockingInput = true;
        PublicUIMethod.BlockInput(true);
        UIForm dlg = null;
        float time = 0f;

        // The wait gives up after about 3 seconds of frame time. With m_bWaitOpenDlg set, time
        // never advances, so it waits for the dialog with no limit.
        while (dlg == null && time < 3f) 
        {
            if (m_bWaitOpenDlg == false)
                time += Time.deltaTime;

            dlg = UIFormManager.Instance.GetDlg(_dlgName, true);

            // For MainBuildSelectDlg, finding the form is not enough: it must also be Visible, or
            // the search keeps going.
            if (_dlgName == "MainBuildSelectDlg" && dlg != null && dlg.Visible == false)
            {
                dlg = null;
            }

            // While waiting for MainBottomDlg, ShowMenu_Auto on MainTopDlg is called on every
            // frame until the dialog is found.
            if (_dlgName == "MainBottomDlg")
            {
                UIFormManager.Instance.GetUIForm<MainTopDlg>().ShowMenu_Auto();
            }
            yield return null;
        }
        _blockingInput = false;
        PublicUIMethod.BlockInput(false);
        // Valid also rejects a null dialog, which is what a timed-out search leaves behind.
        if (Valid(dlg) == false)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        Transform control = dlg.transform.FindChildRecursive(_controlName);
        if (control == null)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }



        UIButton button = control.GetComponent<UIButton>();
        // A control with no UIButton, or with a disabled one, is treated like a missing control,
        // and the guide is reset.
        if (button == null || !button.isEnabled)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(control.gameObject);

        // Only for MainFieldSelectDlg, the current arrow scale is saved and the arrow is enlarged
        // to 1.2. DetachGuideArrow restores the saved scale.
        if ( dlg as MainFieldSelectDlg )
        {
            backupGuideRingScale = NrTSingleton<TutorialManager>.Instance.GetScalingGuideArrow();
            NrTSingleton<TutorialManager>.Instance.ScalingGuideArrow(1.2f);
        }

        AttachEffectToObject(control.gameObject);
    }

    public string GetCurDlgName()
    {
        return _dlgName;
    }
}
