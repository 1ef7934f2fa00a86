/*
 * Waits for the deploy dialog to appear, triggers its quick-choice selection for the player, then
 * reports its own step clear, so the step completes without player input. Clearing needs only a
 * matching type, and it stops the spot guide and arrow held by the TutorialManager.
 */
using UnityEngine;
using System.Collections;

public class Tutorialstep_ShipDeploy : TutorialStep
{
    public Tutorialstep_ShipDeploy()
        : base(TutorialStep_Type.SHIP_ORG, false)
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
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        DetachGuideArrow();
        Clear = true;
    }

    public override void Release()
    {

    }

    IEnumerator CoStep()
    {
        m_eCurStep = eStepType.eStep1;

        yield return null;

        AttackOrganizationDlg_Deploy dlg = null;
        // Polls every frame with no timeout until the form is found.
        while (dlg == null)
        {
            dlg = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Deploy>("AttackOrganizationDlg_Deploy");
            yield return null;
        }

        dlg.SelectQuickChoice();
        // Uses SHIP_ORG, the type passed to the base constructor, with empty values, since
        // ClearStep checks only the type.
        NrTSingleton<TutorialManager>.Instance.OnClear(StepType, string.Empty, string.Empty);
    }

    void AttachGuideArrowToObject(GameObject go)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(go);
    }
   
    void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }

    public enum eStepType
    {
        eStep1,
        eStep2,
        eStep3,
        eStep4,
        eStep5,
        eStep6,
        eStepMax
    }

    public eStepType m_eCurStep;
}
