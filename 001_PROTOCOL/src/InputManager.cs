using UnityEngine;

/// <summary>
/// Sits on the camera root beside GameCameraController. The UI camera sends the touches that hit no
/// widget here (GameCameraController makes this object its fall-through), and each is handed on to
/// the matching GameCameraController handler: press, click, drag and its end, scroll, double click
/// and long press. Two or more fingers make a drag a pinch. A scroll ends once no scroll came for
/// SCROLL_END_TIME seconds, and then also counts as a drag end, since scrolling zooms like a drag.
/// </summary>
public class InputManager : MonoBehaviour
{
    public const float SCROLL_END_TIME = 0.2f;

    private GameCameraController _camera;
    private bool _dragging;
    private bool _multiTouch;
    private float _scrollEndTime = -1f;

    private GameCameraController Camera
    {
        get
        {
            if (_camera == null)
                _camera = GetComponent<GameCameraController>();
            if (_camera == null)
                _camera = GameCameraController.Instance;
            return _camera;
        }
    }

    private Vector3 ScreenPos
    {
        get
        {
            if (UICamera.currentTouch != null)
                return UICamera.currentTouch.pos;
            return Input.mousePosition;
        }
    }

    void OnPress(bool isPressed)
    {
        if (Camera == null)
            return;
        Camera.OnPressProc(isPressed, ScreenPos);
        if (!isPressed)
            EndDrag();
    }

    void OnClick()
    {
        if (Camera == null)
            return;
        Camera.OnClickProc(ScreenPos);
    }

    void OnDoubleClick()
    {
        if (Camera == null)
            return;
        Camera.OnDoubleClickProc(ScreenPos);
    }

    void OnLongPress(bool press)
    {
        if (Camera == null || !press)
            return;
        Camera.OnLongPressProc(ScreenPos);
    }

    void OnDrag(Vector2 delta)
    {
        if (Camera == null)
            return;
        _dragging = true;
        _multiTouch = Input.touchCount >= 2;
        Camera.OnDragProc(_multiTouch, delta);
    }

    void OnDragEnd()
    {
        EndDrag();
    }

    void OnScroll(float delta)
    {
        if (Camera == null)
            return;
        Camera.OnScrollProc(delta);
        _scrollEndTime = Time.time + SCROLL_END_TIME;
    }

    void Update()
    {
        if (_scrollEndTime < 0f || Time.time < _scrollEndTime)
            return;
        _scrollEndTime = -1f;
        if (Camera == null)
            return;
        Camera.OnScrollEndProc();
        Camera.OnDragEndProc(false);
    }

    private void EndDrag()
    {
        if (!_dragging)
            return;
        _dragging = false;
        Camera.OnDragEndProc(_multiTouch);
        _multiTouch = false;
    }
}
