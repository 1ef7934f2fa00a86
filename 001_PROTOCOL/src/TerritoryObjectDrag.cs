/*
 * Keeps a target inside the central part of the screen by panning the game camera whenever the
 * target's projected screen position leaves a box covering the middle 80% of the screen. Awake
 * computes the box once from the screen size. Each Update projects the target through the C1
 * camera and moves the camera at a speed that grows with how far the point lies from the centre.
 */
using UnityEngine;

public class TerritoryObjectDrag : MonoBehaviour
{
    public Transform target;

    private Bounds _dragBounds;

    private void Awake()
    {
        // A size of 0.8 of the screen, centred at the middle, leaves a 10% margin on each side; on
        // a 1920-wide screen the box spans x from 192 to 1728.
        _dragBounds.size = new Vector3(Screen.width * 0.8f, Screen.height * 0.8f, 0f);
        _dragBounds.center = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    public void TargetToCenter()
    {
    }

    private void Update()
    {
        if (!(target == null))
        {
            float maxDistance = 0f;
            Vector2 halfWidthPoint = new Vector2(Screen.width * 0.5f, 0f);
            maxDistance = Vector2.Distance(Vector2.zero, halfWidthPoint);
            Camera camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
            Vector3 screenPoint = camera.WorldToScreenPoint(target.position);
            // The box has zero depth at z 0, so the projected depth must be cleared or Contains
            // would reject every point.
            screenPoint.z = 0f;
            if (!_dragBounds.Contains(screenPoint))
            {
                Vector2 direction = _dragBounds.center - screenPoint;
                float distance = Vector3.Distance(_dragBounds.center, screenPoint);
                // Speed is relative to half the screen width: at width 1920 the divisor is 960, so
                // a point 1200 px from the centre gives 1200 / 960 * 300 = 375 per second.
                float speed = distance / maxDistance * 300f;
                Vector2 deltaScreenPosition = direction.normalized * speed * Time.deltaTime;
                GameCameraController.Instance.MoveCamera(deltaScreenPosition);
            }
        }
    }
}
