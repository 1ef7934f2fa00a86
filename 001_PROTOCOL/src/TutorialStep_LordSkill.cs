/*
 * Guides the player to the first button of a lord skill category in LordTreeDlg. OnStep defers to
 * a coroutine that, one frame later, attaches the guide arrow and spotlight to that button. When
 * the category has no button, the coroutine reports LORDSKILL complete instead. If the dialog
 * isn't open, nothing is shown.
 */
using System.Collections;
using UnityEngine;
using static Util;

public class TutorialStep_LordSkill : TutorialStep
{
    byte _category;

    public TutorialStep_LordSkill(byte category = 0)
        : base(TutorialStep_Type.LORDSKILL)
    {
        _category = category;
    }

    public override void OnStep()
    {
        StaticCoroutine.DoCoroutine(CoStep());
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
        // Stops the spotlight and detaches the arrow, undoing both calls made in CoStep.
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        DetachGuideArrow();
    }

    IEnumerator CoStep()
    {
        yield return null;

        var dlg = UIFormManager.Instance.GetUIForm<LordTreeDlg>("LordTreeDlg");
        if (dlg != null)
        {
            GameObject firstButton = dlg.GetFirstButton(_category);
            if (firstButton != null)
            {
                AttachGuideArrowToObject(firstButton);
                NrTSingleton<TutorialManager>.Instance.SpotGuide(firstButton, SpotGuide.FOLLOW_TYPE.TRACKING);
            }
            else
            {
                // ClearStep checks only the step type, so these empty values are enough for it to
                // accept the clear.
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.LORDSKILL, string.Empty, string.Empty);
            }
        }
    }

    void AttachGuideArrowToObject(GameObject target)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(target);
    }

    void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }
}
