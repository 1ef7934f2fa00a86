using UnityEngine;

/// <summary>
/// 3D geometry for the field fleets: the signed angle between two directions about an axis, and
/// whether a segment meets a sphere.
/// </summary>
public static class UMath3d
{
	/// <summary>
	/// The angle in degrees from a to b seen about normal (both laid flat on the plane normal to
	/// it): positive when turning from a to b goes clockwise looking down the normal (b to the
	/// right of a, for the up axis), negative the other way, 0 when they point the same way.
	/// </summary>
	public static float SignedVectorAngle(Vector3 a, Vector3 b, Vector3 normal)
	{
		Vector3 pa = Vector3.ProjectOnPlane(a, normal);
		Vector3 pb = Vector3.ProjectOnPlane(b, normal);
		float angle = Vector3.Angle(pa, pb);
		return Vector3.Dot(normal, Vector3.Cross(pa, pb)) < 0f ? -angle : angle;
	}

	/// <summary>
	/// True when some point of the segment from p0 to p1 lies within radius of center.
	/// </summary>
	public static bool LineSphereIntersection(Vector3 p0, Vector3 p1, Vector3 center, float radius)
	{
		Vector3 d = p1 - p0;
		float lengthSq = d.sqrMagnitude;
		float t = lengthSq > 0f ? Mathf.Clamp01(Vector3.Dot(center - p0, d) / lengthSq) : 0f;
		Vector3 closest = p0 + d * t;
		return (closest - center).sqrMagnitude <= radius * radius;
	}
}
