/*
 * Guides the player through the intelligence agency treasure list in two sub-steps. Sub-step 0
 * finds or opens IntelligenceAgencyDlg, waits a frame or two, and points the spot guide and arrow
 * at its treasure list control, then waits for an outside ClearStep. Any other sub-step polls each
 * frame until IntelligenceAgencyPageDlg exists, then unblocks the escape button and asks
 * TutorialManager to clear. OnStep blocks escape before the coroutine starts.
 */
using UnityEngine;
using System.Collections;
using DEFINE;

public class TutorialStep_Treasure : TutorialStep
{
    int _subStep;

    Coroutine _routine;

    public TutorialStep_Treasure(int subStep)
        : base(TutorialStep_Type.TREASURE, false)
    {
        _subStep = subStep;
    }

    public override void OnStep()
    {
        base.OnStep();

        UIFormManager.Instance.BlockEscapeButton(true);

        _routine = Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    IEnumerator CoStep()
    {
        if (0 == _subStep)
        {
            IntelligenceAgencyDlg treasureBookListDlg = UIFormManager.Instance.FindUIForm<IntelligenceAgencyDlg>("IntelligenceAgencyDlg");
            if (null == treasureBookListDlg)
            {
                // After opening, one extra frame is yielded on top of the one below before the
                // list control is read.
                treasureBookListDlg = UIFormManager.Instance.OpenUIForm<IntelligenceAgencyDlg>("IntelligenceAgencyDlg", "UI Root", true);
                yield return null;
            }

            yield return null;

            GameObject control = null;
            if (null != treasureBookListDlg)
            {
                control = treasureBookListDlg.GetTreasureListControl();
                if (null != control)
                {
                    AttachGuideArrowToObject(control.gameObject);
                }
            }
        }
        else
        {
            // Polls once per frame with no timeout; the step stays open until the page dialog
            // appears.
            while(null == UIFormManager.Instance.FindUIForm<IntelligenceAgencyPageDlg>("IntelligenceAgencyPageDlg"))
            {
                yield return null;
            }

            // Escape is unblocked only on this path; Release does not unblock it.
            UIFormManager.Instance.BlockEscapeButton(false);

            NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TREASURE, string.Empty, string.Empty);
        }
        
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }
        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type septype, string value1, string value2)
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
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        DetachGuideArrow();
        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    void AttachGuideArrowToObject(GameObject go)
    {
        NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING, true);
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(go);
    }

    void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }
}
