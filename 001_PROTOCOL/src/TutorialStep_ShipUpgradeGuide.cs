/*
 * Points the player at a control in the ship upgrade dialog. A coroutine waits one frame and finds
 * the open ShipUpgradeDlg form. It then takes either the first upgrade item or the first upgrade
 * button, depending on the button type given at construction. That object gets both the guide
 * arrow and a tracking spotlight from the TutorialManager. A clear message that passes ValidType
 * clears the step whatever its values, and removes the arrow and spotlight; cancel requests are
 * always refused.
 */
using System.Collections;
using UnityEngine;

public class TutorialStep_ShipUpgradeGuide : TutorialStep
{
    public enum Button_Type
    {
        UPGRADEITEM,
        UPGRADEBUTTON,
    }

    private Button_Type _buttontype;

    public TutorialStep_ShipUpgradeGuide(int upgradeKind, Button_Type buttontype) : base(TutorialStep_Type.SHIP_UPGRADE) { _buttontype = buttontype; }

    public override void OnStep()
    {
        base.OnStep();
        Util.StaticCoroutine.DoCoroutine(CoOnStep());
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
        DetachGuideArrow();

        Clear = true;
    }

    public override void Release()
    {
        DetachGuideArrow();
    }

    private IEnumerator CoOnStep()
    {
        // The form lookup happens one frame after OnStep; if the form is not found then, nothing
        // is highlighted and the step still waits for a clear message.
        yield return null;

        GameObject guideTarget = null;

        ShipUpgrade2Dlg dlg = UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg");
        if (dlg == null) yield break;

        switch (_buttontype)
        {
            case Button_Type.UPGRADEBUTTON: guideTarget = dlg.GetFirstUpgradeButton(); break;
            case Button_Type.UPGRADEITEM: guideTarget = dlg.GetFirstUpgradeItem(); break;
        }

        GuideObject(guideTarget);
    }

    private void GuideObject(GameObject guideTarget)
    {
        AttachGuideArrowToObject(guideTarget);
        NrTSingleton<TutorialManager>.Instance.SpotGuide(guideTarget, SpotGuide.FOLLOW_TYPE.TRACKING, true);
    }

    private void AttachGuideArrowToObject(GameObject guideTarget)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(guideTarget);
    }

    /// <summary>
    /// Shared by OnClear and Release so the arrow and the spotlight are removed together in both
    /// paths.
    /// </summary>
    private void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
    }

}
