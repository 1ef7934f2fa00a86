/*
 * Holds the shared flock configuration, the debug-drawing switches and the vector helpers Boid
 * uses for steering, banking and collider bounds. Fields with Range attributes are tuned in the
 * inspector. The property-only values are runtime state written by the controller and the boids
 * during play.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Flocking
{
	[Serializable]
	public class DbgViews
	{
		public bool vvlc;
		public bool vfrc;
		public bool vsep;
		public bool valn;
		public bool vcoh;
		public bool vatr;
	}
	[Serializable]
	public class Settings
	{
		public FormationMove formation;
		public LeaderMode leadermode;
		public Mode mode;
		public IPathFollow iPathFollower;
		public Transform curWayPoint;

		[Range(0f, 1f)] public float verticalScale;
		[Range(0f, 90f)] public float limitInclineAngle;
		[Range(0.1f, 10f)] public float speedMultiply = 1f;
		[Range(0f, 10f)] public float minSpeed = 0.01f;
		[Range(0f, 1000f)] public float maxSpeed = 1f;
		[Range(0f, 10f)] public float sightRadius = 1.5f;
		[Range(0f, 10f)] public float sightRadomOffset = 0.2f;
		[Range(0.001f, 1f)] public float rotSpeed = 0.5f;
		[Range(0.0001f, 2f)] public float cohStrength = 1f;
		[Range(0.0001f, 2f)] public float sepStrength = 1f;
		[Range(0.0001f, 2f)] public float alnStrength = 1f;
		[Range(0.0001f, 2f)] public float avdStrength = 1f;
		[Range(0.0001f, 2f)] public float atrStrength = 1f;
		[Range(0.0001f, 2f)] public float accStrength = 1f;
		[Range(-1000f, 1000f)] public float inclineFactor = 1f;

		/// <summary>
		/// Auto-properties are not serialized by Unity, so these are not shown in the inspector.
		/// </summary>
		public bool enableTargetCollider { get; set; }
		public Vector3 posTargetCollider { get; set; }
		public float radiusTargetCollider { get; set; }
		public Vector3 avgVelocity { get; set; }
		public Vector3 avgCenter { get; set; }
		public Vector3 targetDir { get; set; }
		public float targetPathRatio { get; set; }
	}

	public static class Tools
	{
		/// <summary>
		/// Fisher–Yates shuffle: each position swaps with a random index from itself to the end.
		/// </summary>
		public static void Shuffle<T>(this IList<T> list)
		{
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				int x = UnityEngine.Random.Range(i, count);
				if (i == x)
					continue;
				var temp = list[x];
				list[x] = list[i];
				list[i] = temp;
			}
		}

		/// <summary>
		/// Comparisons involving NaN are false, so these return false for values with NaN
		/// components.
		/// </summary>
		public static bool IsValid(Quaternion q)
		{
			return q == q;
		}
		public static bool IsValid(Vector3 v)
		{
			return v == v;
		}
		/// <summary>
		/// For unit vectors, a dot product of 1 gives 0, 0 gives 0.5 and -1 gives 1.
		/// </summary>
		public static float AngleToFactor(Vector3 a, Vector3 b)
		{
			return (1 - Vector3.Dot(a, b)) * 0.5f;
		}
		/// <summary>
		/// Returns the part of a perpendicular to b.
		/// </summary>
		public static Vector3 GetSideForce(Vector3 a, Vector3 b)
		{
			var f1 = Vector3.Project(a, b);
			return a - f1;
		}

		static Vector3 RightVectorXZProjected(Vector3 vec)
		{
			//y=0 rightvectorxz=v2(vec.z,-vec.x)
			return new Vector3(0 * vec.x + 1 * vec.z, 0, -1 * vec.x + 0 * vec.z);
		}

		/// <summary>
		/// Positive when vec points along vecNormal, negative when it points against it.
		/// </summary>
		public static float VecProjectedLength(Vector3 vec, Vector3 vecNormal)
		{
			var proj = Vector3.Project(vec, vecNormal);
			return proj.magnitude * Mathf.Sign(Vector3.Dot(proj, vecNormal)); ;
		}

		/// <summary>
		/// Banks about the forward axis by the sideways part of totalForce times -inclineFactor,
		/// clamped to ±limitAngle degrees. For example, a side part of 0.5 with factor 10 gives -5
		/// degrees.
		/// </summary>
		public static Quaternion CalcRotation(float inclineFactor, float limitAngle, Vector3 velocity, Vector3 totalForce)
		{
			if (velocity.sqrMagnitude < 0.00001f)
				return new Quaternion(float.NaN, float.NaN, float.NaN, float.NaN);

			var dr = RightVectorXZProjected(velocity);
			float a = VecProjectedLength(totalForce, dr) * -inclineFactor;
			return Quaternion.LookRotation(velocity) * Quaternion.AngleAxis(Mathf.Clamp(a, -(limitAngle), limitAngle), Vector3.forward);
		}

		static public Vector3 CalcPointOnBounds(Collider cld, Vector3 cur)
		{
			var tr = cld as SphereCollider;
			if (!tr)
				return cld.ClosestPointOnBounds(cur);

			// Sphere radius is scaled by the largest lossyScale axis.
			var pos = tr.transform.position + tr.center;
			var dir = cur - pos;

			var s = tr.transform.lossyScale;
			var radius = tr.radius * Mathf.Max(s.x, s.y, s.z);

			float magnitude = dir.magnitude;
			// A point inside the sphere is returned unchanged.
			if (magnitude < radius)
				return cur;

			// Otherwise the point is moved onto the surface along the line to the centre: radius 1
			// at distance 4 gives centre + 0.25*dir.
			float t = (radius / magnitude);
			return pos + t * dir;
		}
	}
}
