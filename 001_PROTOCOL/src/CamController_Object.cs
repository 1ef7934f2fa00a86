using UnityEngine;

/// <summary>
/// Sits on a territory building or ship: Set brings the territory camera close to the object
/// (the object's position plus _offset, at zoom _zoomValue), keeping where it was; Reset gives the
/// camera back where it was. Set_Pos only centres the camera on the object.
/// </summary>
public class CamController_Object : MonoBehaviour
{
    public float _zoomValue = 10.0f;
    public Vector3 _offset = Vector3.zero;
    public float _smoothTime = 0.3f;

    private bool _isSet;
    private Vector3 _prevTargetPos;
    private float _prevZoom;

    private Vector3 FocusPos
    {
        get { return transform.position + _offset; }
    }

    public void Set()
    {
        GameCameraController cam = GameCameraController.Instance;
        if (cam == null)
            return;

        if (!_isSet)
        {
            _prevTargetPos = cam.GetTargetPos();
            _prevZoom = cam.TARGET_ZOOM;
            _isSet = true;
        }

        cam.TARGET_ZOOM = _zoomValue;
        cam.SetTargetPos(FocusPos, _smoothTime, false, null, false);
    }

    public void Set_Pos()
    {
        GameCameraController cam = GameCameraController.Instance;
        if (cam == null)
            return;
        cam.SetTargetPos(FocusPos, false);
    }

    public void Reset()
    {
        GameCameraController cam = GameCameraController.Instance;
        if (cam == null || !_isSet)
            return;

        _isSet = false;
        cam.TARGET_ZOOM = _prevZoom;
        cam.SetTargetPos(_prevTargetPos, _smoothTime, false, null, false);
    }
}
