using UnityEngine;

/// <summary>
/// Keeps a phase 2 targeting guide frame on FollowObj: with dampOn it eases toward the target's
/// position and rotation each frame (damping per second), otherwise it sits exactly on it.
/// </summary>
public class ReplayP2SmoothFollow : MonoBehaviour
{
	public Transform FollowObj;
	public bool dampOn = false;
	public float damping = 5.0f;

	void LateUpdate()
	{
		if (FollowObj == null)
			return;

		if (dampOn)
		{
			float t = Mathf.Clamp01(damping * Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, FollowObj.position, t);
			transform.rotation = Quaternion.Slerp(transform.rotation, FollowObj.rotation, t);
		}
		else
		{
			transform.position = FollowObj.position;
			transform.rotation = FollowObj.rotation;
		}
	}
}
