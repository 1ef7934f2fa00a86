/*
 * Presents newly gained units. As a queued direction, it hides the C4 camera layer and the UI,
 * shows GetUnitDlg with the given info, and restores drawing when the dialog closes if nothing
 * else is queued. The static First* helpers instead prepare a first-acquisition cinema. Each one
 * sets the kind or group on a scene data class, looks up the unit info, installs the cinema start
 * handler, and runs a numbered cinema.
 */
using Datas;
using System.Collections;
using UnityEngine;

namespace EVENT
{
    public class GetUnitDirection : EventDirection
    {
        public GetUnitDirection(object info)
        {
            this.info = info;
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

        /// <summary>
        /// IsEmptyQueue is checked before Remove, which would pull the next direction off the
        /// queue. Drawing therefore stays hidden when another direction is about to start and is
        /// restored only after the last one.
        /// </summary>
        void OnCloseDlg()
        {
            if (NrTSingleton<EventDirectionQueueManager>.Instance.IsEmptyQueue())
            {
                GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
                UIFormManager.Instance.ShowDrawingByRenderLayer();
            }

            NrTSingleton<EventDirectionQueueManager>.Instance.Remove(this);
        }

        IEnumerator StartAction()
        {
            ShowDlg();
            yield return null;
        }

        void ShowDlg()
        {
            var dlg = UIFormManager.Instance.GetUIForm<GetUnitDlg>("GetUnitDlg", "UI Root");

            dlg.Open();
            dlg.SetInfo(info);
            dlg.SetCloseEvent(OnCloseDlg);
        }

        /// <summary>
        /// Kind is stored first so that GetShipData, which reads the static in Awake, picks up this
        /// ship.
        /// </summary>
        static public void FirstShip(int kind)
        {
            GetShipData.Kind = kind;

            var info = ShipInfo.Find(kind);

            FirstUnit(info);

            CinemaDirection.Run(11);
        }

        static public void FirstAircraft(int kind)
        {
            GetAircraftData.Kind = kind;

            var info = AircraftInfo.Find(kind, 1);

            FirstUnit(info);

            CinemaDirection.Run(12);
        }

        /// <summary>
        /// The kind value goes into GetVehicleData.Tier, which that class reads in Awake.
        /// </summary>
        static public void FirstArmy(int kind)
        {            
            GetVehicleData.Tier = kind;

            var info = Datas.ArmyInfo.Find(kind); 

            FirstUnit(info);

            CinemaDirection.Run(13);
        }

        static public void FirstCarrier(int group)
        {
            GetCarrierData.Group = group;

            var info = CarrierInfo.GetGroupbyCarrierInfo(group, 1);

            FirstUnit(info);         

            CinemaDirection.Run(14);
        }

        /// <summary>
        /// The handler is assigned, not added, so it replaces any earlier one. The lambda captures
        /// data. When the cinema starts with its object go, the lambda opens the text animation,
        /// copies the connector's tint, and links the dialog to the connector. Nothing is set if
        /// the dialog, the connector or data is null.
        /// </summary>
        private static void FirstUnit(object data)
        {
            CinemaDirection.OnStart = (go) =>
            {
                var dlg = UIFormManager.Instance.OpenUIForm<UI_GetFirstUnitTextAnim>("UI_GetFirstUnitTextAnim", "UI Root", true);
                var connector = go.GetComponent<GetFirstUnitTierUIActionConnector>();

                if (null != dlg && null != connector && null != data)
                {
                    dlg.SetInfo(data);
                    dlg.SetBgColor(connector.uiBackBorderTintColor);

                    connector.UiAction = dlg.gameObject;
                }
            };
        }

        object info;
    }
}
