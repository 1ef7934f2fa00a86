/*
 * Queued event direction that plays a forest's unlock effect in the territory stage. Start hides
 * the C4 layer and the UI and has the forest controller call End when its effect finishes. When
 * the queue reports empty, End restores drawing and destroys that forest by its id. Outside the
 * territory stage, or without a controller, the direction removes itself immediately.
 */
namespace EVENT
{
    /// <summary>
    /// 숲 언락연출
    /// </summary>
    public class ForestUnLockDirection : EventDirection
    {
        private TerritoryForestController _controller;

        public ForestUnLockDirection(TerritoryForestController controller)
        {
            _controller = controller;
        }

        public override void Start()
        {
            if (GameMain.Instance.mainStage.Equals("TerritoryStage") && _controller != null)
            {
                GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
                UIFormManager.Instance.HideDrawingByRenderLayer();
                // Set before the effect starts so the controller's completion reaches End.
                _controller._unlockEndingCallback = End;
                _controller.StartUnLockEffect();
            }
            else
            {
                EventDirectionQueueManager.Instance.Remove(this);
            }
        }

        public override void End()
        {
            if (EventDirectionQueueManager.Instance.IsEmptyQueue())
            {
                GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
                UIFormManager.Instance.ShowDrawingByRenderLayer();
                // Runs only in the empty-queue branch; _controller is non-null here because End is
                // reached through the callback set in Start.
                TerritoryController.Instance.DestroyTerritoryForest(_controller.Forest.forestId, true);
            }
            EventDirectionQueueManager.Instance.Remove(this);
        }
    }
}
