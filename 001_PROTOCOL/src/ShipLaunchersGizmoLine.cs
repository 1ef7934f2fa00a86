/*
 * Draws an editor gizmo line lineLength units along the forward axis while lineOn is set.
 */
using UnityEngine;

public class ShipLaunchersGizmoLine : MonoBehaviour {

	public Color typeColors;
	public bool lineOn = true;
	public float lineLength = 2f;
	
	void OnDrawGizmos()
	{
		if (lineOn)
		{
			Gizmos.color = typeColors;
			Gizmos.DrawLine(transform.position, transform.position + transform.forward * lineLength);
		}
	}
}
