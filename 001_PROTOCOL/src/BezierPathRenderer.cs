using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws a route on the sea from its X/Z way points, each corner rounded by a quadratic Bezier
/// curve, and gives the point and heading at any share of the route (0 = start, 1 = end), shifted
/// by a formation offset (x to the right of the heading, z ahead of it). The line's colour, dash
/// type and width come from tables set on the prefab; its texture scrolls with the march speed.
/// </summary>
public class BezierPathRenderer : MonoBehaviour
{
	private const int SEGMENTS_PER_CORNER = 8;
	private const float BASE_SCROLL_SPEED = 1f;

	public LineRenderer lineRenderer;
	public Color[] lineColors = new Color[] { Color.green, Color.red, Color.yellow, Color.blue };
	public Material[] lineMaterials = new Material[0];

	private readonly List<Vector3> curve = new List<Vector3>();
	private readonly List<float> distances = new List<float>();
	private float totalLength;
	private float scrollSpeed = BASE_SCROLL_SPEED;
	private float scrollOffset;
	private bool isActive = true;

	private LineRenderer Line
	{
		get
		{
			if (lineRenderer == null)
				lineRenderer = GetComponent<LineRenderer>();
			return lineRenderer;
		}
	}

	public void SetLineTypes(int colorIndex, int lineType, float width)
	{
		LineRenderer line = Line;
		if (line == null)
			return;

		if (lineColors != null && lineColors.Length > 0)
		{
			Color color = lineColors[Mathf.Clamp(colorIndex, 0, lineColors.Length - 1)];
			line.startColor = color;
			line.endColor = color;
		}
		if (lineMaterials != null && lineMaterials.Length > 0)
			line.sharedMaterial = lineMaterials[Mathf.Clamp(lineType, 0, lineMaterials.Length - 1)];
		line.startWidth = width;
		line.endWidth = width;
	}

	/// <summary>
	/// The texture scrolls at the march's speed rate (1 = normal speed).
	/// </summary>
	public void SetLineSpeed(float acceleration)
	{
		scrollSpeed = BASE_SCROLL_SPEED * acceleration;
	}

	public void SetLineSpeedConst(float speed)
	{
		scrollSpeed = speed;
	}

	/// <summary>
	/// Builds the curve through the way points and draws it, leaving out startGap at its start and
	/// endGap at its end (around the fleet and its target). Returns the curve's whole length.
	/// </summary>
	public float GenerateLines(List<Vector2> paths, float startGap = 0f, float endGap = 0f)
	{
		BuildCurve(paths);

		LineRenderer line = Line;
		if (line != null)
		{
			List<Vector3> drawn = new List<Vector3>();
			float from = Mathf.Min(startGap, totalLength);
			float to = Mathf.Max(from, totalLength - endGap);
			if (curve.Count > 0)
				drawn.Add(PointAtDistance(from));
			for (int i = 1; i < curve.Count - 1; i++)
			{
				if (distances[i] > from && distances[i] < to)
					drawn.Add(curve[i]);
			}
			if (curve.Count > 1)
				drawn.Add(PointAtDistance(to));

			line.useWorldSpace = false;
			line.positionCount = drawn.Count;
			line.SetPositions(drawn.ToArray());
		}
		return totalLength;
	}

	/// <summary>
	/// The point at the given share of the route, moved by the offset in the frame of the heading
	/// there, and that heading. An empty route leaves both unchanged.
	/// </summary>
	public void GetTargetData(float ratio, Vector3 offset, ref Vector3 position, ref Vector3 direction)
	{
		if (curve.Count == 0)
			return;

		float distance = Mathf.Clamp01(ratio) * totalLength;
		Vector3 point = PointAtDistance(distance);
		Vector3 forward = DirectionAtDistance(distance);
		Vector3 right = new Vector3(forward.z, 0f, -forward.x);

		position = transform.TransformPoint(point + right * offset.x + Vector3.up * offset.y + forward * offset.z);
		direction = transform.TransformDirection(forward);
	}

	public void SetActive(bool active, bool force = false)
	{
		isActive = active;
		if (Line != null)
			Line.enabled = active;
		if (!active && force)
		{
			curve.Clear();
			distances.Clear();
			totalLength = 0f;
			if (Line != null)
				Line.positionCount = 0;
		}
	}

	public bool IsActive()
	{
		return isActive;
	}

	void Update()
	{
		LineRenderer line = Line;
		if (line == null || line.sharedMaterial == null || !isActive)
			return;

		scrollOffset = Mathf.Repeat(scrollOffset - scrollSpeed * Time.deltaTime, 1f);
		line.material.mainTextureOffset = new Vector2(scrollOffset, 0f);
	}

	/// <summary>
	/// Straight legs run between the mid points of the way point legs, and each inner way point is
	/// the control point of the Bezier curve joining its two legs; the first and last way points
	/// stay the ends.
	/// </summary>
	private void BuildCurve(List<Vector2> paths)
	{
		curve.Clear();
		distances.Clear();
		totalLength = 0f;
		if (paths == null || paths.Count == 0)
			return;

		AddCurvePoint(ToPoint(paths[0]));
		for (int i = 1; i < paths.Count - 1; i++)
		{
			Vector3 p0 = (ToPoint(paths[i - 1]) + ToPoint(paths[i])) * 0.5f;
			Vector3 p1 = ToPoint(paths[i]);
			Vector3 p2 = (ToPoint(paths[i]) + ToPoint(paths[i + 1])) * 0.5f;
			for (int s = 0; s <= SEGMENTS_PER_CORNER; s++)
			{
				float t = (float)s / SEGMENTS_PER_CORNER;
				float u = 1f - t;
				AddCurvePoint(u * u * p0 + 2f * u * t * p1 + t * t * p2);
			}
		}
		if (paths.Count > 1)
			AddCurvePoint(ToPoint(paths[paths.Count - 1]));
	}

	private static Vector3 ToPoint(Vector2 p)
	{
		return new Vector3(p.x, 0f, p.y);
	}

	private void AddCurvePoint(Vector3 p)
	{
		if (curve.Count > 0)
		{
			float step = Vector3.Distance(curve[curve.Count - 1], p);
			if (step <= 0f)
				return;
			totalLength += step;
		}
		curve.Add(p);
		distances.Add(totalLength);
	}

	private int SegmentAt(float distance)
	{
		for (int i = 1; i < curve.Count; i++)
		{
			if (distances[i] >= distance)
				return i;
		}
		return curve.Count - 1;
	}

	private Vector3 PointAtDistance(float distance)
	{
		if (curve.Count == 1)
			return curve[0];

		int i = SegmentAt(distance);
		float length = distances[i] - distances[i - 1];
		float t = length > 0f ? (distance - distances[i - 1]) / length : 0f;
		return Vector3.Lerp(curve[i - 1], curve[i], Mathf.Clamp01(t));
	}

	private Vector3 DirectionAtDistance(float distance)
	{
		if (curve.Count == 1)
			return Vector3.forward;

		int i = SegmentAt(distance);
		return (curve[i] - curve[i - 1]).normalized;
	}
}
