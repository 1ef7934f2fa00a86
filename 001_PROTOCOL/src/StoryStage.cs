/*
 * Entering the story state switches the top and bottom main dialogs to their story form, shows
 * this state's map root and selects the story camera; its update coroutine only waits frame after
 * frame.
 */
using Framework.CFSM;
using System.Collections;

/// <summary>
/// Story state: the story map, with the main UI in its story form and the story camera.
/// </summary>
public class StoryStage : CoState
{
    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());

        MainTopDlg mtopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
        // Either dialog may not be open yet, and then its story setup is skipped.
        if (mtopDlg)
            mtopDlg.SetStage(MainTopDlg.eMAINTOP_STAGE.eMAINTOP_STAGE_STORY);

        MainBottomDlg mbottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
        if (mbottomDlg)
        {
            mbottomDlg.SetStage(MainBottomDlg.eMAINBOTTOM_STAGE.eMAINBOTTOM_STAGE_STORY);
            mbottomDlg.ToStory();
        }

        // The state's own type selects which map root is active.
        GameMain.Instance.SetActiveMapRoot(GetType());
        GameCameraController.Instance.SetCurComponent(GameCameraController.CamComponentType.Story);
    }

    public override void OnClear()
    {
    }

    public override IEnumerator OnUpdate()
    {
        while (true)
            yield return null;
    }
}
