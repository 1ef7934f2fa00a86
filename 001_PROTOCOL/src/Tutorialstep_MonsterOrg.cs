/*
 * Points the player at the button of the monster list entry for a given level in MonsterInfo_Dlg.
 * A coroutine waits for the dialog, then puts a tracking spot guide and the manager's arrow on
 * that entry's button, or resets the guide if there is no such entry. Clearing is driven by a
 * button event rather than a step type: only the enum's default type, with "MonsterInfo_Dlg" and
 * "BTN" as the values, ends the step.
 */
using UnityEngine;
using System.Collections;

public class Tutorialstep_MonsterOrg : TutorialStep
{
    public Tutorialstep_MonsterOrg(int iMonsterLv) : base(TutorialStep.TutorialStep_Type.MONSTER_ORG, false)
    {
        m_iMonsterLv = iMonsterLv;
    }

    public override void OnStep()
    {
        base.OnStep();

        Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        // Once the step is cleared, further calls return false instead of the Clear flag.
        if (Clear)
        {
            return false;
        }

        // Only events sent with the enum's default value are checked; any other type leaves the
        // step uncleared.
        if (steptype == default(TutorialStep_Type))
        {
            if (ValidValue(value1, value2))
            {
                OnClear();
            }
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

    /// <summary>
    /// value1 : Dlg Name
    /// value2 : Button Name
    /// </summary>
    bool ValidValue(string value1, string value2)
    {
        return (value1 == "MonsterInfo_Dlg" && value2 == "BTN");
    }

    IEnumerator CoStep()
    {
        yield return null;
             
        MonsterInfo_Dlg dlg = null;
        // Polls every frame with no timeout until the dialog exists.
        while (dlg == null)
        {
            dlg = UIFormManager.Instance.FindUIForm<MonsterInfo_Dlg>("MonsterInfo_Dlg");
            yield return null;
        }
        
        if (dlg != null)
        {
            GridItem_AttackList gridItem = dlg.GetMonsterItem(m_iMonsterLv);      
            if (gridItem != null)
            {
                NrTSingleton<TutorialManager>.Instance.SpotGuide(gridItem.m_uiButtonBTN.gameObject, SpotGuide.FOLLOW_TYPE.TRACKING, true, null );
                AttachGuideArrowToObject(gridItem.m_uiButtonBTN.gameObject);
                yield return null;
            }
            else
            {
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            }
        }        
    }    

    void AttachGuideArrowToObject(GameObject go)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(go);
    }

    void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }
    
    private int     m_iMonsterLv;
}
