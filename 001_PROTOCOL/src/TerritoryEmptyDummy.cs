/*
 * Handles taps on empty territory plots, which are numbered by PosIndex. Fixed slots at or below
 * MAX_FIXED_INDEX are ignored. A plot covered by a forest shows the forest's unlock-condition
 * popup. When Territory reports that nothing more can be built, a limit popup appears instead.
 * Otherwise the tapped plot is stored in the static CurClickObject, and the camera glides over 0.3
 * seconds to a point offset from the plot. When that move ends, OpenUIOnFocusEnd applies quest and
 * tutorial checks before it opens MainBuildDlg.
 */
using ValtaNix;
using System.Collections;
using UnityEngine;

//=====================================================================================
// TerritoryEmptyDummy

public class TerritoryEmptyDummy : MonoBehaviour
{
	/// <summary>
	/// Plots with PosIndex 0 through 22 are ignored by OnClick.
	/// </summary>
	public const int MAX_FIXED_INDEX = 22;

	private int _posIndex;                                                            // Territory 맵 가로 세로 Index

	public int PosIndex { get{return _posIndex;} set{_posIndex = value;} }

    //=====================================================================================
    // 건물 짓기 창을 연다.

    public System.Collections.Generic.List<int> listEnableBuildingKind = new System.Collections.Generic.List<int>();

    /// <summary>
    /// Static, so the last plot tapped or focused is shared by every instance; it is not cleared in
    /// this class.
    /// </summary>
    public static TerritoryEmptyDummy CurClickObject = null;

	public void OnClick()
    {
        //advMain을 통해 돌아왔을 때 터치 무시하는 문제점을 해결.
        if (PosIndex <= MAX_FIXED_INDEX)
            return;

        // Checks run in order and stop at the first match: forest on the plot, then the build
        // limit, then the normal build flow.
        if (NrTSingleton<Territory>.Instance.HasForest(PosIndex))
        {
            TerritoryForest targetForest = NrTSingleton<Territory>.Instance.GetForestByPosIndex(PosIndex);
            PopUpAlarmDlg.OpenUIForm_UI_MYCITY_RESOURCE_FIELD_UNLOCK_CONDITION_MESSAGE(targetForest);
        }
        else if (!NrTSingleton<Territory>.Instance.CanBuild())
        {
            PopUpAlarmDlg.OpenUIForm_UI_MYCITY_RESOURCE_FIELD_MAX_CONDITION_MESSAGE(true);
        }
        else
		{
			// Only a buildable plot clears the RESOURCEPLATE tutorial step and becomes
			// CurClickObject; the camera then centres it and the build menu opens.
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.RESOURCEPLATE, string.Empty, string.Empty);


			CurClickObject = this;
			// Targets the plot position plus (0.5, 0, 0.5). OpenUIOnFocusEnd is passed as the
			// callback, so the build dialog waits for the camera move to finish.
			GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, transform.position + _posForCache, 0.3f, true, OpenUIOnFocusEnd, true, true);
		}
    }

    //=====================================================================================
    // 카메라를 포커싱만 한다.

	public void Focus()
    {
        CurClickObject = this;
        // Uses the same camera move as OnClick but passes no callback, so no dialog opens.
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, transform.position + _posForCache, 0.3f, true, null, true, true);
    }
    Vector3 _posForCache = new Vector3(0.5f, 0f, 0.5f);
	//=====================================================================================

	public void FocusAndOpenDlg(int buildingKind)
    {
    }

    /// <summary>
    /// Waits half a second, then opens MainBuildDlg.
    /// </summary>
    IEnumerator coDelayedUIOpen()
    {
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        UIFormManager.Instance.OpenUIForm<MainBuildDlg>("MainBuildDlg", "UI Root", true);
    }

    IEnumerator CoDelayedUIOpen(int buildingkind)
    {
        // Yielding the nested coroutine resumes only after it has opened MainBuildDlg, so the
        // GetUIForm lookup below finds that dialog.
        yield return coDelayedUIOpen();

        MainBuildDlg dlg = UIFormManager.Instance.GetUIForm<MainBuildDlg>("MainBuildDlg", "UI Root");
        dlg.SetTargetByBuildingKind(buildingkind);
        yield break;
    }

    private void OpenUIOnFocusEnd()
    {

        // While quest 551 is in PROCESSING state, a repair-first message is shown and the build
        // dialog stays closed.
        IQuest questSystemPoint = NrTSingleton<QuestManager>.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.PROCESSING, 551);
        if (questSystemPoint != null)
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_REPAIR_RAMPART_FIRST"));
            return;
        }

        #region 퀘스트 특정단계에서 특정 자원포 오픈.
        if (UIFormManager.Instance.FindUIForm<SpotGuideDlg>("SpotGuideDlg") != null)
        {
            if (NrTSingleton<QuestManager>.Instance.RecommandQuest != null)
            {
                // With SpotGuideDlg open and recommended condition kind 171 or 350, a guide
                // waiting in WAIT is started and the build dialog is skipped. Any other case falls
                // through to MainBuildDlg.
                if (NrTSingleton<QuestManager>.Instance.RecommandQuest.ConditionKind == 171 ||
                   NrTSingleton<QuestManager>.Instance.RecommandQuest.ConditionKind == 350)
                {
                    TutorialGuide CurrentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
                    if (CurrentGuide != null && CurrentGuide.State == TutorialGuide.TutorialState.WAIT)
                    {
                        CurrentGuide.Start();
                        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
                        return;
                    }
                }
            }
        }
        #endregion

        UIFormManager.Instance.OpenUIForm<MainBuildDlg>("MainBuildDlg", "UI Root", true);
    }


//=====================================================================================
    // 보이기/안보이기

	public void Visible(bool value)
	{
		gameObject.SetActive(value);
	}
}
