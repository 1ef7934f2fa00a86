/*
 * Points the tutorial guide arrow and spotlight at one entry of the royal society UI. In CATEGORY
 * mode the target is the category object for the given kind in RoyalSocietyDlg_2. In TREE mode,
 * after a further 0.1 second wait, it is the first item of MainRoyalTreeDlg_2. The step clears on
 * any ClearStep of its own type and can't be cancelled.
 */
using System.Collections;
using UnityEngine;
using static Util;

public class TutorialStep_GetRoyalCategory : TutorialStep
{
    public enum MODE
    {
        CATEGORY = 0,
        TREE = 1,
    }

    MODE _mode;
    int _kind;
    Coroutine _routine;

    public TutorialStep_GetRoyalCategory(MODE mode, int kind)
        : base(TutorialStep_Type.ROYALSOCIETY)
    {
        _mode = mode;
        _kind = kind;
    }

    public override void OnStep()
    {
        base.OnStep();

        _routine = StaticCoroutine.DoCoroutine(CoStep());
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
        // Release runs before Clear is set; it removes the arrow and spotlight and kills any
        // pending coroutine.
        Release();
        Clear = true;
    }

    public override void Release()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();

        if (_routine != null)
        {
            StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    IEnumerator CoStep()
    {
        // The dialog lookup is deferred by one frame after OnStep.
        yield return null;

        GameObject control = null;
        if (MODE.CATEGORY == _mode)
        {
            RoyalSocietyDlg dlg = UIFormManager.Instance.FindUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2");
            if (dlg != null)
            {
                control = dlg.GetCategoryGameObject(_kind);
            }
        }
        else if (_mode == MODE.TREE)
        {
            yield return YieldInstructionCache.WaitForSeconds(0.1f);

            MainRoyalTreeDlg treedlg = UIFormManager.Instance.FindUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2");
            if (treedlg != null)
            {
                control = treedlg.GetFirstItem();
            }
        }

        // If the dialog isn't found, control stays null and is still passed to both guide calls.
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(control);
        NrTSingleton<TutorialManager>.Instance.SpotGuide(control, SpotGuide.FOLLOW_TYPE.ONCE);
    }
}
