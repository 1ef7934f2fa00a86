using UnityEngine;

/// <summary>
/// Moves a territory unit along a path of the territory (a TerritoryPath found by name, or its
/// way points) at moveSpeed units a second, facing the way it goes. A CatmullRom path runs
/// through the points on a smooth curve; a Linear one runs straight from point to point.
/// </summary>
public class TerritoryUnitMovement : MonoBehaviour
{
	private const int CURVE_SEGMENTS = 8;

	public int recycleKind;
	public float moveSpeed = 1f;

	protected Vector3[] points = new Vector3[0];
	protected float[] distances = new float[0];
	protected float[] wayPointDistances = new float[0];
	protected float distance;
	protected bool isPlay;

	private string pathName;
	private DG.Tweening.PathType pathType = DG.Tweening.PathType.Linear;

	public bool IsPlay => isPlay;

	/// <summary>
	/// Takes the named territory path as the unit's route, without moving it.
	/// </summary>
	public void SetPath(string name, DG.Tweening.PathType type)
	{
		pathName = name;
		pathType = type;
		TerritoryPath path = TerritoryPath.GetPath(name);
		SetPoints(path != null ? path.Points : new Vector3[0]);
	}

	/// <summary>
	/// Sails the named path; from its start when fromBegin is set, else from where the unit is on
	/// it.
	/// </summary>
	public void Play(string name, bool fromBegin)
	{
		if (name != pathName || points.Length == 0)
			SetPath(name, pathType);

		if (fromBegin)
			distance = 0f;
		isPlay = points.Length > 1;
		Place();
	}

	/// <summary>
	/// The unit goes at once to the end of its path and stops there.
	/// </summary>
	public void MoveToFinish()
	{
		distance = TotalDistance;
		Place();
		isPlay = false;
	}

	protected float TotalDistance => distances.Length > 0 ? distances[distances.Length - 1] : 0f;

	protected void SetPoints(Vector3[] wayPoints)
	{
		bool curve = pathType == DG.Tweening.PathType.CatmullRom && wayPoints.Length > 2;
		points = curve ? CatmullRom(wayPoints) : wayPoints;
		distances = new float[points.Length];
		for (int i = 1; i < points.Length; i++)
			distances[i] = distances[i - 1] + Vector3.Distance(points[i - 1], points[i]);
		wayPointDistances = new float[wayPoints.Length];
		for (int i = 0; i < wayPoints.Length; i++)
			wayPointDistances[i] = distances[curve ? i * CURVE_SEGMENTS : i];
		distance = 0f;
	}

	protected void SetPathType(DG.Tweening.PathType type)
	{
		pathType = type;
	}

	protected virtual void Update()
	{
		if (!isPlay)
			return;

		distance += moveSpeed * Time.deltaTime;
		if (distance >= TotalDistance)
		{
			distance = TotalDistance;
			Place();
			isPlay = false;
			OnPathEnd();
			return;
		}
		Place();
	}

	protected virtual void OnPathEnd()
	{
	}

	protected int SegmentAt(float d)
	{
		for (int i = 1; i < points.Length; i++)
		{
			if (distances[i] >= d)
				return i;
		}
		return points.Length - 1;
	}

	/// <summary>
	/// Puts the unit at the current distance along the path, facing along it, moved sideways by
	/// SideOffset (to the right of the heading).
	/// </summary>
	protected virtual float SideOffset => 0f;

	protected void Place()
	{
		float sideOffset = SideOffset;
		if (points.Length == 0)
			return;
		if (points.Length == 1)
		{
			transform.position = points[0];
			return;
		}

		int i = SegmentAt(distance);
		float length = distances[i] - distances[i - 1];
		float t = length > 0f ? Mathf.Clamp01((distance - distances[i - 1]) / length) : 1f;
		Vector3 forward = points[i] - points[i - 1];
		forward.y = 0f;
		Vector3 position = Vector3.Lerp(points[i - 1], points[i], t);
		if (forward.sqrMagnitude > 0f)
		{
			forward.Normalize();
			position += new Vector3(forward.z, 0f, -forward.x) * sideOffset;
			transform.rotation = Quaternion.LookRotation(forward);
		}
		transform.position = position;
	}

	private static Vector3[] CatmullRom(Vector3[] p)
	{
		Vector3[] result = new Vector3[(p.Length - 1) * CURVE_SEGMENTS + 1];
		for (int i = 0; i < p.Length - 1; i++)
		{
			Vector3 p0 = p[i > 0 ? i - 1 : i];
			Vector3 p1 = p[i];
			Vector3 p2 = p[i + 1];
			Vector3 p3 = p[i + 2 < p.Length ? i + 2 : i + 1];
			for (int s = 0; s < CURVE_SEGMENTS; s++)
			{
				float t = (float)s / CURVE_SEGMENTS;
				float t2 = t * t;
				float t3 = t2 * t;
				result[i * CURVE_SEGMENTS + s] = 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
			}
		}
		result[result.Length - 1] = p[p.Length - 1];
		return result;
	}
}
