using UnityEngine;

/// <summary>
/// Billboard: every frame the object turns to face the reference camera (the main camera when none
/// is set), keeping the camera's own axis named by axis as its up. reverseFace turns it the other
/// way round, for objects whose readable side is their forward.
/// </summary>
public class CameraFacing : MonoBehaviour
{
    public enum Axis { up, down, left, right, forward, back }

    public Camera referenceCamera;
    public bool reverseFace = false;
    public Axis axis = Axis.up;

    /// <summary>The camera's own direction that axis names.</summary>
    private static Vector3 GetAxis(Transform camera, Axis refAxis)
    {
        switch (refAxis)
        {
            case Axis.down: return -camera.up;
            case Axis.left: return -camera.right;
            case Axis.right: return camera.right;
            case Axis.forward: return camera.forward;
            case Axis.back: return -camera.forward;
            default: return camera.up;
        }
    }

    void Awake()
    {
        if (referenceCamera == null)
            referenceCamera = Camera.main;
    }

    void LateUpdate()
    {
        Camera cam = referenceCamera != null ? referenceCamera : Camera.main;
        if (cam == null)
            return;

        Vector3 face = reverseFace ? cam.transform.forward : -cam.transform.forward;
        transform.rotation = Quaternion.LookRotation(face, GetAxis(cam.transform, axis));
    }
}
