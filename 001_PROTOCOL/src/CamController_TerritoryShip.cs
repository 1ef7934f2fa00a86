using System;
using UnityEngine;

/// <summary>
/// Sits on the territory: SetFocus names the ship the territory camera closes in on. When the zoom
/// comes within _focusZoom the camera enters ship focus mode and follows the ship (onZoomIn);
/// zooming back out past it leaves the mode (onZoomOut).
/// </summary>
public class CamController_TerritoryShip : MonoBehaviour
{
    public static event Action<TerritoryObjectController> onZoomIn;
    public static event Action<TerritoryObjectController> onZoomOut;

    /// <summary>The zoom at and below which the camera counts as close on the ship.</summary>
    public float _focusZoom = 10.0f;

    private TerritoryObjectController _focusShip;
    private GameCameraController _listened;

    public void SetFocus(TerritoryObjectController ship)
    {
        _focusShip = ship;
        Listen();
        GameCameraController cam = GameCameraController.Instance;
        if (ship != null && cam != null)
        {
            cam.SetTargetPos(ship.transform.position, false);
            OnChangeZoom(cam.TARGET_ZOOM);
        }
    }

    private void Listen()
    {
        GameCameraController cam = GameCameraController.Instance;
        if (cam == null || cam == _listened)
            return;
        Unlisten();
        cam.onChangeZoom += OnChangeZoom;
        _listened = cam;
    }

    private void Unlisten()
    {
        if (_listened != null)
            _listened.onChangeZoom -= OnChangeZoom;
        _listened = null;
    }

    private void OnChangeZoom(float zoom)
    {
        GameCameraController cam = GameCameraController.Instance;
        if (cam == null || _focusShip == null)
            return;

        if (!cam.IsShipFocusMode && zoom <= _focusZoom)
        {
            cam.IsShipFocusMode = true;
            if (onZoomIn != null)
                onZoomIn(_focusShip);
        }
        else if (cam.IsShipFocusMode && zoom > _focusZoom)
        {
            cam.IsShipFocusMode = false;
            TerritoryObjectController ship = _focusShip;
            _focusShip = null;
            if (onZoomOut != null)
                onZoomOut(ship);
        }
    }

    void LateUpdate()
    {
        GameCameraController cam = GameCameraController.Instance;
        if (cam != null && cam.IsShipFocusMode && _focusShip != null)
            cam.SetTargetPos(_focusShip.transform.position, false);
    }

    void OnDestroy()
    {
        Unlisten();
    }
}
