/*
 * Queued event direction that plays a building's unlock effect in the territory stage. Start hides
 * the C4 camera layer and the UI, registers End as the controller's unlock-ending callback and
 * starts the effect. End shows the layers again only when the queue reports empty, and always
 * removes the direction. In any other stage, or without a controller, Start removes the direction
 * at once.
 */
namespace EVENT
{
    /// <summary>
    /// 건물 언락 연출
    /// </summary>
    public class BuildingUnLockDirection : EventDirection
    {
        private TerritoryBuildingController _controller;

        public BuildingUnLockDirection(TerritoryBuildingController controller)
        {
            _controller = controller;
        }

        public override void Start()
        {
            if (GameMain.Instance.mainStage.Equals("TerritoryStage") && _controller != null)
            {
                GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
                UIFormManager.Instance.HideDrawingByRenderLayer();
                // Assigned before the effect starts, so the controller can call End when the
                // effect finishes.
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
            // IsEmptyQueue is checked before this direction is removed, so drawing is restored
            // only when the queue manager reports empty at that point.
            if (EventDirectionQueueManager.Instance.IsEmptyQueue())
            {
                GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
                UIFormManager.Instance.ShowDrawingByRenderLayer();
            }
            EventDirectionQueueManager.Instance.Remove(this);
        }
    }
}
