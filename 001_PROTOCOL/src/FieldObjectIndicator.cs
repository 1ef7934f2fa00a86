/*
 * Sends the player to the field and points at a target there. Help checks that the player can move
 * to the field and, for a level-0 carrier target, that the carrier is forward-deploying. CoStep
 * takes the progress quest, or the recommended quest when there is none. It stops if that quest
 * requires a carrier start while the carrier is moving forward, and it may play a talk tutorial
 * chosen by quest kind and wait for it to finish. It then moves to the field and starts a
 * TutorialStep_FieldObjectGuide with the object type, the level and every collected kind; End
 * clears that step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 필드의 어떤 대상을 지시한다
/// </summary>
public class FieldObjectIndicator : IQuestHelper
{
	public delegate void FindMonsterCallback();

	public GameLogic.Field.Field.Occupancy	ObjectType;
	/// <summary>
	/// Target kinds: the constructor adds one and AddKind adds more, and all of them are handed
	/// together to the field guide step.
	/// </summary>
	public List<int>						Kind = new List<int>();
	public short							MonsterLevel;
	private TutorialStep _step = null;

	public FieldObjectIndicator(GameLogic.Field.Field.Occupancy type, int kind, short level) : base(typeof(FieldStage))
	{
		ObjectType = type;
		Kind.Add(kind);
		MonsterLevel = level;
	}

	public override void Help()
	{
        if ((NrTSingleton<User>.Instance.CheckCanMoveToField()) == false)
            return;

		// 캐리어가 전개중이 아닐 때는 드랍이 나오지 않는다.
		if (ObjectType == GameLogic.Field.Field.Occupancy.CARRIER && MonsterLevel == 0)
		{
			if (NrTSingleton<Territory>.Instance.IsForwardDeploying() == false)
			{
				PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_QUEST_CARRIER_NOT_FORWARDPLACE"));
				return;
			}
		}

		Util.StaticCoroutine.DoCoroutine(CoStep());
	}

	private IEnumerator CoStep()
    {
        // 필드로 출발 가능한 상태 인지 체크 후 진행
        if ((NrTSingleton<User>.Instance.CheckCanMoveToField()) == true)
        {
            int processQuestKind = 0;
            string questNotice = string.Empty;

            IQuest processQuest = null;
            // The progress quest takes precedence; with neither quest present, processQuestKind
            // stays 0.
            if (NrTSingleton<QuestManager>.Instance.ProgressQuest != null)
                processQuest = NrTSingleton<QuestManager>.Instance.ProgressQuest;
            else if (NrTSingleton<QuestManager>.Instance.RecommandQuest != null)
                processQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;

            if (processQuest != null)
            {
                processQuestKind = processQuest.Kind;

                // 캐리어 전개가 출발에 필수인 퀘스트인지 체크
                if (processQuest.RecommendStartingPosition() == 1)
                {
                    bool isForwardMoving = NrTSingleton<Territory>.Instance.IsForwardMoving();
                    if (isForwardMoving == true)
                    {
                        PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_QUEST_CARRIER_MOVING"));
                        yield break;
                    }
                }
            }

            // The recommended-guide kinds are matched first, and the tutorial kinds only in the
            // default branch. Any other kind leaves questNotice empty, which skips the talk.
            switch (processQuestKind)
            {
                // 전진배치 가이드
                case (int)QuestKind.RECOMMEND_GUIDE_CARRIER_FORWARD: questNotice = "TUTORIAL_OLIVIA_06"; break;
                case (int)QuestKind.RECOMMEND_GUIDE_CARRIER: questNotice = "TUTORIAL_OLIVIA_07"; break;
                case (int)QuestKind.RECOMMEND_START_ANYQUEST: questNotice = "TUTORIAL_OLIVIA_08"; break;
                default:
                    {
                        // 튜토리얼 알림
                        switch (processQuestKind)
                        {
                            case (int)QuestKind.TUTORIAL_GUIDE_CARRIER_MAIN: questNotice = "TUTORIAL_OLIVIA_04"; break;
                            case (int)QuestKind.TUTORIAL_GUIDE_CARRIER_SUB: questNotice = "TUTORIAL_OLIVIA_05"; break;
                        }
                    }
                    break;
            }

            if (string.IsNullOrEmpty(questNotice) == false)
            {
                TutorialGuide guide = new TutorialGuide((int)TutorialGuide.TutorialGuideKind.FIND_INDICATOR, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.NO_COMPLETE);
                TutorialStep_MarigoldTalk step = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty,
                            string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.0f, false, true);
                step.AddScript(questNotice);
                guide.AddStep(step);
                NrTSingleton<TutorialManager>.Instance.Add(guide.Kind, guide);

                NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(guide.Kind); //시나리오는 예외적으로 필드에 나갔다 와도 클리어가 되지 않았다면 다시 시작

                // Holds back the scene change until TutorialManager reports no current guide, that
                // is, until the talk has finished.
                while (NrTSingleton<TutorialManager>.Instance.CurrentGuide != null)
                    yield return null;
            }


            // Saves the territory camera position and blocks input before the coroutine yields to
            // the field transition.
            GameCameraController.Instance.SaveTerritoryCamPos();

            GameCameraController.Instance.ChangingSceneForTutorial = true;
            PublicUIMethod.BlockInputSecondary(true);
            yield return FieldMapManager.Get().fManager.CoToField();

            yield return YieldInstructionCache.WaitForSeconds(0.5f);

            // Kind.ToArray passes a copy, so kinds added after this point do not reach the step.
            _step = new TutorialStep_FieldObjectGuide(ObjectType, MonsterLevel, false, Kind.ToArray());
            _step.OnStep();
        }
    }
	public void AddKind(int kind)
	{
		Kind.Add(kind);
	}

	public override void End()
	{
		if (_step != null)
			_step.OnClear();

		_step = null;
	}
}
