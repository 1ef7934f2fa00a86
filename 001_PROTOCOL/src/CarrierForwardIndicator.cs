/*
 * Builds a carrier forward-dispatch tutorial guide and force-starts it, unless the carrier is
 * already moving forward or deploying, in which case it shows an alarm and stops. In tutorial mode
 * the guide gets scripted talk, a click on the convert button, a monster search, more talk and a
 * field deploy step. Otherwise the guide gets no steps; instead an arrow is put on the convert
 * button and the top menu is opened. In both cases the guide is then registered with
 * TutorialManager and started at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 캐리어 2차 파견 가이드
/// </summary>
public class CarrierForwardIndicator : IQuestHelper
{
    TutorialStep _step = null;

    /// <summary>
    /// Chooses between the scripted tutorial and the plain arrow guide in CoStep.
    /// </summary>
    bool isTutorial = true;

    public CarrierForwardIndicator(bool isTutorial) : base(typeof(TerritoryStage))
    {
        this.isTutorial = isTutorial;
    }

    public override void Help()
    {
        Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    private IEnumerator CoStep()
    {
        // 이미 전진배치중이거나 전개중이면 수행하지 않는다.
        if (NrTSingleton<Territory>.Instance.IsForwardMoving() == true || NrTSingleton<Territory>.Instance.IsForwardDeploying() == true)
        {
            PopUpAlarmDlg popalarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            popalarm.Add(ValtaNix.NTextManager.Instance.GetText("ERROR_ALREADY_CARRIER_DEPLOY"),
                "Round_Alarm", "Atlas_Common");
            yield break;
        }


        // Kind 86 is the key under which the guide is added and force-started at the end of
        // CoStep.
        TutorialGuide guide = new TutorialGuide(86, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.NO_COMPLETE);

        if (isTutorial == true)
        {


            TutorialStep_MarigoldTalk step = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty,
                            string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.0f, false, true);
            step.AddScript("TUTORIAL_ASSAULT_SEQ01");
            guide.AddStep(step);


            guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Convert", false, true, true));

            guide.Priority = 1;


            guide.Reset();  // 카메라 이동 해서 보여줘야 할게 있음.


            guide.AddStep(new TutorialStep_FindMonster());


            TutorialStep_MarigoldTalk step2 = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty,
                            string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.0f, false, true);
            step2.AddScript("TUTORIAL_ASSAULT_SEQ02");
            guide.AddStep(step2);



            guide.AddStep(new TutorialStep_FieldDeploy());
        }
        else
        {
            // Without the tutorial only an arrow is shown; when the bottom dialog is missing, a
            // null target is still passed to Guide.
            MainBottomDlg bottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
            MainTopDlg topDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");

            GameObject targetObject = null;

            if (bottomDlg != null)
                targetObject = bottomDlg.GetGameObject("Button_Convert");

            GuideArrowDlg _arrowDlg = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
            if (_arrowDlg != null)
                _arrowDlg.Guide(targetObject, new Vector3(0.0f, 0.0f, 0.0f), 0.0f, GuideArrowDlg.CloseCondition.CLICK_CONVERT);

            if (topDlg != null)
                topDlg.ShowMenu_Auto();
        }

        // Runs after both branches, so in the non-tutorial case a guide with no steps is added and
        // started.
        NrTSingleton<TutorialManager>.Instance.Add(guide.Kind, guide);
        NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(guide.Kind);

        yield return null;
    }

    public override void End()
    {
        if (_step != null)
            _step.OnClear();

        _step = null;
    }
}
