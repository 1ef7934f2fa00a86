/*
 * A quest-guide step that scrolls a dialog's infinity grid to one item and then clears itself,
 * without waiting for a click. CoStep blocks input while it waits up to three seconds for the
 * dialog, then unblocks it. It jumps the grid to _itemIndex, tells the dialog about the jump and
 * reports the clear to TutorialManager. A missing dialog or grid ends the whole current guide
 * instead.
 */
using UnityEngine;
using Datas;
using System.Collections.Generic;
using System.Collections;
using ScrollGrid;


public class QuestGuideStep_GridItemJump : TutorialStep
{
    #region _member
    private Coroutine _step = null;
    /// <summary>
    /// True while CoStep holds the input block, so Release can lift it if the step is stopped
    /// during the wait.
    /// </summary>
    private bool _inputBlocked;
    private int _itemIndex;
    private string _dlgName = string.Empty;
    #endregion

    #region public
    public QuestGuideStep_GridItemJump(string dlgname, int jumpIndex, bool ignoreprecondition = false) : base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
    {
        _dlgName = dlgname;
        _itemIndex = jumpIndex;
    }

    public override void OnStep()
    {
        base.OnStep();
        _step = Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    /// <summary>
    /// Returns false once already cleared; otherwise it clears when the type and dialog name match.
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
    /// Compares only the dialog name, so the clear reported at the end of CoStep with an empty
    /// control name still matches this step.
    /// </summary>
    public override bool IsValidComponent(string dlgName, string controlName)
    {
        if (dlgName == _dlgName)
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
        // Per-frame poll capped at three seconds of summed deltaTime; for MainBuildSelectDlg, a
        // hidden dialog keeps the wait going.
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
        _inputBlocked = false;
        PublicUIMethod.BlockInput(false);

        if (Valid(dlg) == false)
        {
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        InfinityGrid grid = dlg.GetInfinityGrid();
        if (grid == null)
        {
            TutorialManager.Instance.CompleteCurrentGuide();
            yield break;
        }

        // The grid is moved before the dialog is told about the target, and the step clears only
        // after both have happened.
        grid.JumpOnTarget(_itemIndex, true, true);


        dlg.OnGridJumpTargetFromQuestGuide(_itemIndex);
        // Goes through TutorialManager so the clear reaches ClearStep the same way a click would,
        // with the dialog name as the only key that is compared.
        TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, _dlgName, string.Empty);
    }
    #endregion

}
