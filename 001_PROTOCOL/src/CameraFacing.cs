using UnityEngine;

/// <summary>
/// Keeps a 3D-placed UI (the headups, the castle's info) turned to the camera every frame: the
/// reference camera, or the main camera without one. With reverseFace the object looks the way the
/// camera looks, as the headups' own billboard does (an NGUI widget shows its face so); without, it
/// looks back at the camera.
/// </summary>
public class CameraFacing : MonoBehaviour
{
	public Camera referenceCamera = null;
	public bool reverseFace = false;

	void LateUpdate()
	{
		Camera cam = referenceCamera != null ? referenceCamera : Camera.main;
		if (cam == null)
			return;

		Vector3 forward = cam.transform.forward;
		transform.forward = reverseFace ? forward : -forward;
	}
}
