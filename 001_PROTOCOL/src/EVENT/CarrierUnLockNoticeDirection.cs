/*
 * Queued event direction that plays the carrier unlock notice in the territory stage. The carrier
 * controller is looked up in Start using the user's carrier ID, not in the constructor. Start
 * hides the C4 layer and the UI and has the controller call End when its effect finishes. When the
 * queue is empty, End also restores drawing, plays the carrier disappear animation and swaps the
 * carrier model to match the castle level. Outside the territory stage, or when no carrier is
 * found, the direction removes itself.
 */
namespace EVENT
{
    /// <summary>
    /// 캐리어 언락 연출
    /// </summary>
    public class CarrierUnLockNoticeDirection : EventDirection
    {
        private TerritoryCarrierController _controller;

        public CarrierUnLockNoticeDirection()
        {
            _controller = null;
        }

        public override void Start()
        {
            // Looked up only while still null, so a retry after a failed Start searches again.
            if (_controller == null)
            {
                _controller = TerritoryController.Instance.GetCarrierController(NrTSingleton<User>.Instance.CARRIERID);
            }

            if (GameMain.Instance.mainStage.Equals("TerritoryStage") && _controller != null)
            {
                GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
                UIFormManager.Instance.HideDrawingByRenderLayer();
                _controller._unlockEndingCallback = End;
                _controller.StartCarrierUnLockNoticeEffect();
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
                // Reached only through the callback set in Start's success branch, so _controller
                // is non-null here.
                _controller.OnCarrierChangeAni("FX_Territory_Carrier_Change_Disappear");
                Territory.Instance.SetBuildingLevelCarrierModelChange(Territory.Instance.GetCastleLevel());
            }
            EventDirectionQueueManager.Instance.Remove(this);
        }
    }
}
