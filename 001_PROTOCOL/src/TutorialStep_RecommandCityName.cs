/*
 * One frame after starting, copies the coordinate from WareHouseRecommendDlg into the current
 * guide's Coord and reports RECOMMAND_CITY_NAME clear right away, so the step completes by itself.
 * If the dialog or the current guide is absent, no coordinate is copied, but the clear is still
 * reported.
 */
using UnityEngine;
using System.Collections;

public class TutorialStep_RecommandCityName : TutorialStep
{
    public TutorialStep_RecommandCityName()
        : base(TutorialStep_Type.RECOMMAND_CITY_NAME, false)
    {   
    }

    public override void OnStep()
    {
        base.OnStep();
        Util.StaticCoroutine.DoCoroutine(CoStep());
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
        // Only sets the flag, since this step holds no effect or coroutine handle that would need
        // releasing.
        Clear = true;
    }

    public override void Release()
    {        
    }

    IEnumerator CoStep()
    {
        yield return null;

        var dlg = UIFormManager.Instance.FindUIForm<WareHouseRecommendDlg>("WareHouseRecommendDlg");
        if (dlg != null)
        {
            GameObject cityObject = dlg.GetFirstCoord();
            Vector2 coord = dlg.GetCoord();
            if (NrTSingleton<TutorialManager>.Instance.CurrentGuide != null)
            {
                NrTSingleton<TutorialManager>.Instance.CurrentGuide.Coord = coord;
            }
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.RECOMMAND_CITY_NAME, string.Empty, string.Empty);
    }
}
