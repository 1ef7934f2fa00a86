/*
 * A quest-guide step that points the player at one control in one dialog. When started, it blocks
 * input and polls for the dialog for up to three seconds. It then checks that the named control
 * exists and is a usable button or toggle, and attaches the guide arrow to it. A click on the
 * arrowed control clears the step through TutorialManager.OnClear, which comes back through
 * ClearStep; any other click, or any failed check, ends the whole current guide.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class QuestGuideStep_DlgClick : TutorialStep
{
    #region _member
    /// <summary>
    /// Handle of the running CoStep, so that Release can stop it if the step is cleared or
    /// cancelled mid-wait.
    /// </summary>
    private Coroutine _step = null;
    private string _dlgName = string.Empty;
    private string _controlName = string.Empty;
    /// <summary>
    /// Set while this step holds the input block, so Release lifts the block only if this step put
    /// it on, and a killed coroutine cannot leave input blocked.
    /// </summary>
    private bool _inputBlocked = false;
    #endregion

    #region public
    public QuestGuideStep_DlgClick(string dlgname, string controlname, bool ignoreprecondition = false) : base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
    {
        _dlgName = dlgname;
        _controlName = controlname;
    }

    public override void OnStep()
    {
        base.OnStep();
        _step = Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    /// <summary>
    /// Returns false once already cleared, so a repeated clear is not reported again. Otherwise it
    /// clears when the type and both names match and returns the resulting Clear flag.
    /// </summary>
    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (Clear)
            return false;

        if (ValidType(steptype) && IsValidComponent(value1, value2))
        {
            OnClear();
        }

        return Clear;
    }

    /// <summary>
    /// Cancelling matches the same way as clearing and has the same effect.
    /// </summary>
    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype) && IsValidComponent(value1, value2))
        {
            OnCancel();
            return true;
        }

        return false;
    }

    public override void OnClear()
    {
        Release();
        Clear = true;
    }

    /// <summary>
    /// Order: the arrow is detached, the coroutine is killed, then the input block is lifted if
    /// this step still holds it.
    /// </summary>
    public override void Release()
    {
        DetachGuideArrow();

        if (_step != null)
        {
            Util.StaticCoroutine.KillCoroutine(_step);
            _step = null;
        }

        if (_inputBlocked)
        {
            _inputBlocked = false;
            PublicUIMethod.BlockInput(false);
        }
    }

    /// <summary>
    /// Both names must match exactly; a match on the dialog alone is not enough.
    /// </summary>
    public override bool IsValidComponent(string dlgName, string controlName)
    {
        if (dlgName == _dlgName && controlName == _controlName)
            return true;

        return false;
    }
    #endregion

    #region _private
    private bool Valid(UIForm dlg)
    {
        if (dlg == null || dlg.name != _dlgName)
            return false;

        return true;
    }

    private void OnCancel()
    {
        OnClear();
    }
    #endregion

    #region _virtual
    /// <summary>
    /// A null object comes from OnEscape and ends the guide. The dialog name is taken from the
    /// nearest UIForm above the clicked object, inactive ones included.
    /// </summary>
    public override void OnClick(GameObject gameObject)
    {
        if (gameObject == null)
        {
            TutorialManager.Instance.CompleteCurrentGuide();
            return;
        }
            

        UIForm[] dlgs = gameObject.GetComponentsInParent<UIForm>(true);

        string dlgName = string.Empty;
        string ctlName = string.Empty;

        if (dlgs != null && dlgs.Length > 0)
            dlgName = dlgs[0].name;
        
        if (gameObject != null)
            ctlName = gameObject.name;

        // Clicks on a Back_Collider of the guided dialog are ignored, so tapping the backdrop
        // neither clears nor ends the step.
        if (dlgName == _dlgName && ctlName.Contains("Back_Collider"))
            return;

        // Only an object with a direct child named after OBJECT_GUIDE_ARROW counts as the guided
        // control; any other click ends the guide.
        if (gameObject.transform.Find(Recycler.KIND_OBJ.OBJECT_GUIDE_ARROW.ToString()) != null)
        {
            TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, dlgName, ctlName);
        }
        else
        {
            TutorialManager.Instance.CompleteCurrentGuide();
        }
    }
    #endregion

    #region _control
    private void DetachGuideArrow()
    {
        TutorialManager.Instance.DetachGuideArrowFromObject();
    }
    #endregion

    #region Coroutine
    IEnumerator CoStep()
    {
        //dlg 기다리기
        PublicUIMethod.BlockInput(true);
        _inputBlocked = true;
        UIForm dlg = null;
        float time = 0f;
        // Polls once per frame with Time.deltaTime summed, so the wait is about three seconds at
        // any frame rate; at 60 fps that is roughly 180 polls.
        while (dlg == null && time < 3f)
        {
            time += Time.deltaTime;
            dlg = UIFormManager.Instance.GetDlg(_dlgName, true);

            //임시처리
            if( _dlgName == "MainBuildSelectDlg")
            {
                if(dlg != null && dlg.Visible == false)
                {
                    dlg = null;
                }
            }

            yield return null;
        }
        // Input is released as soon as waiting ends, before the control checks run.
        _inputBlocked = false;
        PublicUIMethod.BlockInput(false);

        if (Valid(dlg) == false)
        {
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        Transform control = dlg.transform.FindChildRecursive(_controlName);

        if (control == null)
        {
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }
            
        Color disableColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.DISABLE);
        UIButton button = control.GetComponent<UIButton>();
        if (null != button)
        {
            // A button that is still enabled but drawn in the disable colour is treated as
            // unusable.
            if (button.isEnabled == false || button.defaultColor == disableColor)
            {
                TutorialManager.Instance.CompleteCurrentGuide();
                yield break;
            }
        }

        UIToggle toggleMode = control.GetComponent<UIToggle>();
        if (null != toggleMode && false == toggleMode.enabled)
        {
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        // The control must carry a button or a toggle; anything else cannot be cleared by a click
        // through this step.
        if (button == null && toggleMode == null)
        {
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }
            
        TutorialManager.Instance.AttachGuideArrowToObject(control.gameObject);
    }
    #endregion _Coroutine
}
