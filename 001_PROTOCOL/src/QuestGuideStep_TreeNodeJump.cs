/*
 * A tutorial step that waits for a named dialog and jumps its royal tree to a node. OnStep starts
 * CoStep, which blocks input, polls for the dialog for up to three seconds and then unblocks
 * input. If the dialog is absent or is not a MainRoyalTreeDlg, the current guide is completed;
 * otherwise setPosition is called and TutorialManager is told the step is cleared. Clearing and
 * cancelling both lead to Release, which removes the guide arrow, stops the coroutine and undoes
 * any input block.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuestGuideStep_TreeNodeJump : TutorialStep
{
    string _dlgName = string.Empty;
    int _nodeKind;


    private Coroutine _step;
    /// <summary>
    /// Records whether this step holds the input block, so Release unblocks input only if CoStep
    /// blocked it, and only once.
    /// </summary>
    private bool _inputBlocked;


    public QuestGuideStep_TreeNodeJump(string dlgname, int nodeKind, bool ignoreprecondition = false)
        : base(TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
    {
        _dlgName = dlgname;
        _nodeKind = nodeKind;
    }


    public override void OnStep()
    {
        base.OnStep();

        _step = Util.StaticCoroutine.DoCoroutine(CoStep());
    }


    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        // Once cleared, the step reports false, so a repeated clear is not counted again.
        if (Clear == true)
            return false;

        if (ValidType(steptype) == true && IsValidComponent(value1, value2) == true)
            OnClear();

        return Clear;
    }


    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype) == true && IsValidComponent(value1, value2) == true)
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

    public override bool IsValidComponent(string dlgName, string controlName)
    {
        // Matches on the dialog name alone; the control name is ignored.
        return dlgName == _dlgName;
    }


    bool Valid(UIForm dlg)
    {
        return dlg != null && dlg.name == _dlgName;
    }

    void OnCancel()
    {
        OnClear();
    }

    void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }


    IEnumerator CoStep()
    {
        PublicUIMethod.BlockInput(true);
        _inputBlocked = true;

        UIForm dlg = null;
        float time = 0.0f;
        // Time sums Time.deltaTime up to 3.0, so at 60 frames per second about 180 frames pass
        // before the search gives up.
        while (dlg == null && time < 3.0f)
        {
            time += Time.deltaTime;

            dlg = UIFormManager.Instance.GetDlg(_dlgName, true);

            // 출발 조건에 맞지 않으면 튜토리얼을 끝낸다
            if (_dlgName == "MainBuildSelectDlg" && dlg != null)
            {
                // For MainBuildSelectDlg a hidden instance counts as not found, so the loop keeps
                // polling; if the dialog never becomes visible, the guide ends.
                if (dlg.Visible == false)
                    dlg = null;
            }


            yield return null;
        }

        // Input is released before the checks, so every exit path below leaves input unblocked.
        _inputBlocked = false;
        PublicUIMethod.BlockInput(false);

        if (Valid(dlg) == false)
        {
            NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
            yield break;
        }


        if (typeof(MainRoyalTreeDlg).IsAssignableFrom(dlg.GetType()))
        {
            ((MainRoyalTreeDlg)dlg).setPosition(_nodeKind);
        }
        else
        {
            NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
            yield break;
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.QUESTGUIDE_STEP, _dlgName, string.Empty);
    }
}
