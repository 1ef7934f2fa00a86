using UnityEngine;

/// <summary>
/// The shadow plate under a ship model: it lies flat on the sea whatever way the hull rolls or
/// pitches, turning only with the ship's heading. Screens find a model's shadow by this
/// component and show or hide its object.
/// </summary>
public class ShadowController : MonoBehaviour
{
	void LateUpdate()
	{
		transform.rotation = Quaternion.Euler(0f, transform.parent != null ? transform.parent.eulerAngles.y : 0f, 0f);
	}
}
