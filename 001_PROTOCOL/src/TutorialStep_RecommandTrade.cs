/*
 * Guides the player to the recommended trade city. One frame after starting, it reads
 * WareHouseRecommendDlg, stores its coordinate on the current guide, and puts a tracking spot
 * guide and the manager's guide arrow on the city object. If the dialog or the city object is
 * missing, the current guide is reset instead. Any TRADECITY_RECOMMAND clear event ends the step,
 * and OnClear calls Release to remove the spot guide and the arrow.
 */
using UnityEngine;
using System.Collections;

public class TutorialStep_RecommandTrade : TutorialStep
{
    public TutorialStep_RecommandTrade()
        : base(TutorialStep_Type.TRADECITY_RECOMMAND, false)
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
        Release();
        Clear = true;
    }

    public override void Release()
    {
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }

    IEnumerator CoStep()
    {
        yield return null;

        // recommand CityName 셋팅
        var dlg = UIFormManager.Instance.FindUIForm<WareHouseRecommendDlg>("WareHouseRecommendDlg");

        if (dlg != null)
        {
            GameObject city = dlg.GetFirstCoord();
            Vector2 coord = dlg.GetCoord();

            if (NrTSingleton<TutorialManager>.Instance.CurrentGuide != null)
            {
                NrTSingleton<TutorialManager>.Instance.CurrentGuide.Coord = coord;
            }

            // The coordinate has already been stored even when no city object exists and the guide
            // is then reset.
            if (city != null)
            {
                NrTSingleton<TutorialManager>.Instance.SpotGuide(city.gameObject, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);
                NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(city.gameObject);
            }
            else
            {
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            }
        }
        else
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }
    }
}
