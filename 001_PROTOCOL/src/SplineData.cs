using UnityEngine;

/// <summary>
/// One node of a spline (RNS and its smoothed forms): its position, the velocity the curve has
/// there, and the distance (or, in TNS, the time) to the next node.
/// </summary>
public class SplineData
{
	public Vector3 position = Vector3.zero;
	public Vector3 velocity = Vector3.zero;
	public float distance = 0.0f;
}
