using UnityEngine;

/// <summary>
/// Billboard: turns its object every frame to face referenceCamera (the main camera when none is
/// set), keeping the camera's axis as its own up. reverseFace turns it to show its front to the
/// camera, for head-up widgets whose front faces -z.
/// </summary>
public class CameraFacing : MonoBehaviour
{
	public enum Axis { up }

	public Camera referenceCamera;
	public bool reverseFace = false;
	public Axis axis = Axis.up;

	private Vector3 GetAxis(Axis refAxis)
	{
		switch (refAxis)
		{
			case Axis.up:
			default:
				return Vector3.up;
		}
	}

	void LateUpdate()
	{
		Camera cam = referenceCamera != null ? referenceCamera : Camera.main;
		if (cam == null)
			return;

		Quaternion camRotation = cam.transform.rotation;
		// Looks at a point one unit along the camera's view from here (or against it, reversed),
		// so the object lies parallel to the camera's image plane.
		Vector3 target = transform.position + camRotation * (reverseFace ? Vector3.forward : Vector3.back);
		transform.LookAt(target, camRotation * GetAxis(axis));
	}
}
