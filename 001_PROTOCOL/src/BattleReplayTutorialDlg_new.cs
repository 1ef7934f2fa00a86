/*
 * A tutorial overlay that shows one hint panel for each step of a battle replay. The caller
 * chooses the step with SetCurStep, which stores it and activates that step's panel. The synastry
 * and target-selection steps only show or hide the back collider's sprite. The three attack steps
 * deactivate the collider object instead.
 */
using UnityEngine;
using ValtaNix;
using PROTOCOL.GAME;

public class BattleReplayTutorialDlg_new : UIForm
{
    public enum Components
    {
        BattleReplay_Synastry,
        BattleReplay_Target,
        BattleReplay_Attack01,
        BattleReplay_Attack02,
        BattleReplay_Attack03,
        Back_Collider,
    }

    public enum eTutorialStep
    {
        eStepSynastry,
        eStepTargetSelect,
        eStepNormalAttack,
        eStepSkillAttack1,
        eStepSkillAttack2,
        eStepMax,
    }

    UISprite m_BackColliderSprite;
    /// <summary>
    /// Starts at eStepMax, which StartStep ignores through its default branch, so no panel appears
    /// until SetCurStep is called.
    /// </summary>
    eTutorialStep m_eCurStep = eTutorialStep.eStepMax;

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        // The sprite is cached so the first two steps can show or hide the collider's image while
        // the collider object itself stays active.
        m_BackColliderSprite = GetControl<UISprite>(Components.Back_Collider);
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Back_Collider, OnClickBackCollider);
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Stores the step and then shows its panel. eStepMax, or any value without a case, leaves
    /// every component unchanged.
    /// </summary>
    public void SetCurStep( eTutorialStep eCurStep)
    {
        m_eCurStep = eCurStep;

        StartStep(m_eCurStep);
    }

    void StartStep( eTutorialStep eStep )
    {
        switch (eStep)
        {
            case eTutorialStep.eStepSynastry:
                {
                    SetActive(Components.BattleReplay_Synastry, true);
                    // Guards against BindUIControls having found no sprite on Back_Collider.
                    if (m_BackColliderSprite != null)
                        m_BackColliderSprite.enabled = true;
                }
                break;
            case eTutorialStep.eStepTargetSelect:
                {
                    SetActive(Components.BattleReplay_Target, true);
                    if (m_BackColliderSprite != null)
                        m_BackColliderSprite.enabled = false;
                }
                break;
            case eTutorialStep.eStepNormalAttack:
                {
                    SetActive(Components.BattleReplay_Attack01, true);
                    // From here on the whole collider object is deactivated, where the target step
                    // only hid its sprite.
                    SetActive(Components.Back_Collider, false);
                }
                break;
            case eTutorialStep.eStepSkillAttack1:
                {
                    SetActive(Components.BattleReplay_Attack02, true);
                    SetActive(Components.Back_Collider, false);
                }
                break;
            case eTutorialStep.eStepSkillAttack2:
                {
                    SetActive(Components.BattleReplay_Attack03, true);
                    SetActive(Components.Back_Collider, false);
                }
                break;
            default:
                break;

        }
    }

    void OnClickBackCollider()
    {
        
    }


}
