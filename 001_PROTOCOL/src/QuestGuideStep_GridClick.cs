/*
 * A quest-guide step that points at a named control inside one item of a dialog's infinity grid.
 * CoStep blocks input, waits up to three seconds for the dialog and takes its grid. It fetches the
 * item at _itemIndex and checks that the named control in it is a usable button or toggle before
 * attaching the guide arrow. Unlike the dialog-click step, input stays blocked through all checks
 * and for half a second after the arrow appears, and each failure path unblocks input before
 * ending the guide. Clicks clear or end the step as in the dialog-click step, and a drag that
 * scrolls the grid ends the guide.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using ScrollGrid;

public class QuestGuideStep_GridClick : TutorialStep
{
    #region _member
    private Coroutine _step = null;
    /// <summary>
    /// True while this step holds the input block; Release and every early exit of CoStep reset it,
    /// so input is not left blocked.
    /// </summary>
    private bool _inputBlocked;
    /// <summary>
    /// Set by CoStep once the dialog is found and read by OnDrag, so a drag before that point ends
    /// the guide.
    /// </summary>
    private InfinityGrid _infinityGrid;
    private int _itemIndex;
    private string _dlgName = string.Empty;
    private string _controlName = string.Empty;
    #endregion

    #region public
    public QuestGuideStep_GridClick(string dlgname, string itemIndex, string controlname, bool ignoreprecondition = false) : base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
    {
        _dlgName = dlgname;
        // Parsed when the step is built, so a non-numeric index throws FormatException inside
        // StartQuestGuide rather than later.
        _itemIndex = int.Parse(itemIndex);
        _controlName = controlname;
    }

    public override void OnStep()
    {
        base.OnStep();
        _step = Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    /// <summary>
    /// Returns false once already cleared; otherwise it clears when the type and both names match
    /// and reports Clear.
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
    /// Cancel matches the same dialog and control and simply clears the step.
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
    /// this step still holds it, which covers a cancel during the 0.5 second hold.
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
    /// Null, from OnEscape, ends the guide. Otherwise the nearest UIForm parent gives the dialog
    /// name, a Back_Collider click inside the guided dialog is ignored, and only an object with a
    /// direct OBJECT_GUIDE_ARROW child clears the step.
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

        if (dlgName == _dlgName && ctlName.Contains("Back_Collider"))
            return;

        if (gameObject.transform.Find(Recycler.KIND_OBJ.OBJECT_GUIDE_ARROW.ToString()) != null)
        {
            TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, dlgName, ctlName);
        }
        else
        {
            TutorialManager.Instance.CompleteCurrentGuide();
        }
    }

    /// <summary>
    /// Any drag ends the guide unless the grid is known and reports SCROLL_DIR.NOT, because a
    /// scrolling grid can move the arrowed item.
    /// </summary>
    public override void OnDrag(GameObject gameObject)
    {
        if (_infinityGrid == null || _infinityGrid.GetCurrentScrollDir() != SCROLL_DIR.NOT)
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
        // Frame-by-frame poll, capped at three seconds of summed deltaTime.
        while (dlg == null && time < 3f)
        {
            time += Time.deltaTime;
            dlg = UIFormManager.Instance.GetDlg(_dlgName, true);

            //임시처리
            if (_dlgName == "MainBuildSelectDlg")
            {
                if (dlg != null && dlg.Visible == false)
                {
                    dlg = null;
                }
            }

            yield return null;
        }

        if ( Valid(dlg) == false)
        {
            _inputBlocked = false;
            PublicUIMethod.BlockInput(false);
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        // Stored before the item lookup, so from here on OnDrag judges drags against this grid.
        _infinityGrid = dlg.GetInfinityGrid();

        GameObject gridItem = GetInfinityGridItem(_infinityGrid, _itemIndex);
        if (gridItem == null)
        {
            _inputBlocked = false;
            PublicUIMethod.BlockInput(false);
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        Transform control = gridItem.transform.FindChildRecursive(_controlName);
        if (control == null)
        {
            _inputBlocked = false;
            PublicUIMethod.BlockInput(false);
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        UIButton button = control.GetComponent<UIButton>();
        // Only isEnabled is checked here; unlike the dialog-click step, the disable colour is not
        // compared.
        if (null != button && false == button.isEnabled)
        {
            _inputBlocked = false;
            PublicUIMethod.BlockInput(false);
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        UIToggle toggleMode = control.GetComponent<UIToggle>();
        if (null != toggleMode && false == toggleMode.enabled)
        {
            _inputBlocked = false;
            PublicUIMethod.BlockInput(false);
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        if (button == null && toggleMode == null)
        {
            _inputBlocked = false;
            PublicUIMethod.BlockInput(false);
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }
            

        TutorialManager.Instance.AttachGuideArrowToObject(control.gameObject);
        // Input stays blocked for 0.5 seconds after the arrow is attached; if the step is released
        // during this wait, Release lifts the block instead.
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        _inputBlocked = false;
        PublicUIMethod.BlockInput(false);
    }
    #endregion
}
