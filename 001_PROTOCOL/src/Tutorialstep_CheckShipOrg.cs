/*
 * Checks that the player has placed a ship in the first slot of the monster attack organization
 * dialog. CoStep polls for up to m_fStepTime seconds for that dialog. If it is found with a ship
 * in the first slot, the step is reported cleared. Otherwise the current guide is reset and the
 * organization and monster info dialogs are closed.
 */
using UnityEngine;
using System.Collections;

public class Tutorialstep_CheckShipOrg : TutorialStep
{
    private float m_fStepTime = 3;

    public Tutorialstep_CheckShipOrg()
        : base(TutorialStep_Type.CHECK_SHIP_ORG, false)
    {
    }

    public override void OnStep()
    {
        base.OnStep();

        Util.StaticCoroutine.DoCoroutine(this.CoStep());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            this.OnClear();
        }

        return this.Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    /// <summary>
    /// Clearing stops the spot guide and detaches the arrow; Release does nothing, so this cleanup
    /// happens only through OnClear.
    /// </summary>
    public override void OnClear()
    {
        TutorialManager.Instance.StopSpotGuide();
        DetachGuideArrow();

        this.Clear = true;
    }

    public override void Release()
    {

    }

    IEnumerator CoStep()
    {
        float fStepTime = 0;

        AttackOrganizationDlg_Monster dlg = null;
        // Looked up once before polling, so the monster info dialog closed on failure is the one
        // open when the step started.
        MonsterInfo_Dlg monsterDlg = UIFormManager.Instance.FindUIForm<MonsterInfo_Dlg>("MonsterInfo_Dlg");

        while (null == dlg && fStepTime < m_fStepTime)
        {
            fStepTime += Time.deltaTime;

            dlg = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Monster>("AttackOrganizationDlg_Monster");

            yield return null;
        }

        if (null != dlg && true == dlg.CheckFirstShipSlotHaveShip())
        {
            // Reports with its own StepType, which ClearStep accepts without checking the values.
            TutorialManager.Instance.OnClear(StepType);
        }
        else
        {
            TutorialGuide guide = TutorialManager.Instance.CurrentGuide;
            guide.Reset();

            if (null != dlg)
                dlg.Close();

            if (null != monsterDlg)
                monsterDlg.Close();
        }
    }

    void AttachGuideArrowToObject(GameObject go)
    {
        TutorialManager.Instance.AttachGuideArrowToObject(go);
    }

    void DetachGuideArrow()
    {
        TutorialManager.Instance.DetachGuideArrowFromObject();
    }
}
