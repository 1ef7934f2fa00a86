/*
 * Queued event direction that shows the castle level-up in the territory stage. Start hides the UI
 * and runs a coroutine that focuses the camera on the castle, waits, and then opens the level-up
 * dialog. The dialog's callback, EndCallback, restores the UI when the queue is empty and removes
 * the direction. End itself does nothing, so the direction finishes only through that callback.
 */
using System.Collections;

namespace EVENT
{
    /// <summary>
    /// 성 레벨업 연출
    /// </summary>
    public class CastleLevelUpDirection : EventDirection
    {
        public CastleLevelUpDirection() { }

        public override void Start()
        {
            if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
            {
                UIFormManager.Instance.HideDrawingByRenderLayer();
                GameMain.Instance.UpdateCoroutine(StartAction());
            }
            else
            {
                EventDirectionQueueManager.Instance.Remove(this);
            }
        }

        public override void End()
        {
        }

        /// <summary>
        /// 종료 시점 콜백
        /// </summary>
        private void EndCallback()
        {
            if (EventDirectionQueueManager.Instance.IsEmptyQueue())
            {
                UIFormManager.Instance.ShowDrawingByRenderLayer();
            }

            EventDirectionQueueManager.Instance.Remove(this);
        }

        IEnumerator StartAction()
        {
            yield return FocusToCastle();
            ShowDlg();
        }

        IEnumerator FocusToCastle()
        {
            // Assumes a castle building controller exists; a null result would fail on the Focus
            // call.
            TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(DEFINE.GameDefine.KIND_BUILD_CASTLE);
            controller.Focus(0.4f, true, false, true);
            // Waits the same 0.4 seconds passed to Focus before the dialog opens.
            yield return YieldInstructionCache.WaitForSeconds(0.4f);


        }


        void ShowDlg()
        {
            var levelUpDlg = UIFormManager.Instance.GetUIForm<CastleLevelUpDlg>("CastleLevelUpDlg", "UI Root");
            // The callback is set before Open, so it is already in place when the dialog can
            // close.
            levelUpDlg.SetCallback(EndCallback);
            levelUpDlg.Open();
        }
    }
}
