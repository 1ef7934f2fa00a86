/*
 * Walks the player through fleet organisation in the AttackOrganizationDlg_Monster form. CoStep
 * waits, with no time limit, for the form to exist. Each frame it then checks the phase held in
 * m_eCurStep, moves on once the form shows that phase is done, and otherwise keeps the spotlight
 * and guide arrow on that phase's target. Reaching eStepMax reports the step's own type as cleared
 * through the TutorialManager. A clear message passing ValidType removes the spotlight and arrow
 * and marks the step clear.
 */
using System.Collections;
using UnityEngine;

public class Tutorialstep_ShipOrg : TutorialStep
{
    public enum eStepType
    {
        eStep1 = 0,//상세화면
        eStep2,     //아이템 선택
        eStep3,     //편성버튼
        eStepMax
    }

    /// <summary>
    /// Current phase; CoStep advances it by one each time the form shows the phase is done.
    /// </summary>
    public eStepType m_eCurStep;

    public Tutorialstep_ShipOrg() : base(TutorialStep_Type.SHIP_ORG) { }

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

    /// <summary>
    /// Release does nothing; the arrow and spotlight are removed only in OnClear.
    /// </summary>
    public override void Release()
    {
    }

    private IEnumerator CoStep()
    {
        // The walk starts at eStep2, so the detail-screen phase eStep1 is not run by this
        // coroutine.
        m_eCurStep = eStepType.eStep2;

        yield return null;

        AttackOrganizationDlg_Monster dlg = null;
        while (dlg == null)
        {
            dlg = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Monster>("AttackOrganizationDlg_Monster");
            yield return null;
        }

        while (m_eCurStep < eStepType.eStepMax)
        {
            GameObject targetObject = null;
            switch (m_eCurStep)
            {
                case eStepType.eStep1://상세화면
                    if (dlg.mCurPhase == AttackOrganizationDlg.ePhase.PHASE_DETAIL)
                    {
                        // An advancing frame has no target, so the arrow is detached until the
                        // next frame picks the next phase's target.
                        m_eCurStep++;
                        targetObject = null;
                    }
                    else
                        targetObject = dlg.GetFirstShipSlot();
                    break;
                case eStepType.eStep2://아이템 선택
                    {
                        // If the first item is missing or is not a GridItem_DetailShip, the target
                        // stays null and the phase waits without an arrow.
                        JCGridItem item = dlg.GetFirstShipItem();
                        if (item != null)
                        {
                            GridItem_DetailShip slotItem = item as GridItem_DetailShip;
                            if (slotItem != null)
                            {
                                if (dlg.AlreadySelectedItem(slotItem.ShipID))
                                {
                                    m_eCurStep++;
                                    targetObject = null;
                                }
                                else
                                    targetObject = slotItem.gameObject;
                            }
                        }
                    }
                    break;
                case eStepType.eStep3://편성버튼
                    if (dlg.mCurPhase == AttackOrganizationDlg.ePhase.PHASE_NORMAL)
                    {
                        m_eCurStep++;
                        targetObject = null;
                    }
                    else
                        targetObject = dlg.GetChangeSummaryButton();
                    break;

            }

            // The spotlight and arrow are applied again every frame while a target exists, so they
            // follow the target object if it changes.
            if (targetObject != null)
            {
                NrTSingleton<TutorialManager>.Instance.SpotGuide(targetObject, SpotGuide.FOLLOW_TYPE.TRACKING, true);
                AttachGuideArrowToObject(targetObject);
            }
            else
                DetachGuideArrow();

            yield return null;
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(StepType, string.Empty, string.Empty);
    }

    private void AttachGuideArrowToObject(GameObject go)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(go);
    }

    private void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }
}
