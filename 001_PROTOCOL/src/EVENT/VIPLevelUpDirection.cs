/*
 * Queued direction for a VIP level-up. It hides the C4 camera layer and the UI, waits 0.4 seconds
 * in a coroutine, and then opens VIPLevelUpDlg. The dialog's callback restores drawing when the
 * queue is empty and releases the queue slot.
 */
using System.Collections;
using ValtaNix;
using UnityEngine;

namespace EVENT
{
    public class VIPLevelUpDirection : EventDirection
    {
        public VIPLevelUpDirection()
        {
        }

        public override void Start()
        {
            GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);

            UIFormManager.Instance.HideDrawingByRenderLayer();

            GameMain.Instance.UpdateCoroutine(StartAction());
        }

        public override void End()
        {
        }

        void EndCallback()
        {
            // Checked before Remove, because Remove starts the next queued direction, so drawing
            // stays hidden across back-to-back directions.
            if (NrTSingleton<EventDirectionQueueManager>.Instance.IsEmptyQueue())
            {
                GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);

                UIFormManager.Instance.ShowDrawingByRenderLayer();
            }

            NrTSingleton<EventDirectionQueueManager>.Instance.Remove(this);
        }

        IEnumerator StartAction()
        {
            yield return FocusToCastle();

            ShowDlg();
        }

        /// <summary>
        /// Only waits 0.4 seconds; no camera work happens here.
        /// </summary>
        IEnumerator FocusToCastle()
        {
            yield return YieldInstructionCache.WaitForSeconds(0.4f);
        }

        void ShowDlg()
        {
            VIPLevelUpDlg dlg = UIFormManager.Instance.GetUIForm<VIPLevelUpDlg>("VIPLevelUpDlg", "UI Root");
            dlg.SetCallback(EndCallback);
            dlg.Open();
        }

    }
}
