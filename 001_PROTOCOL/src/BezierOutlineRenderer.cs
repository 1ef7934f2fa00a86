using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws a region's outline from the corner points added to it, in the object's local frame, each
/// corner rounded by a quadratic Bezier curve. An ally's outline and another's take their own
/// colour, and an outline still being taken (in progress) its own material.
/// </summary>
public class BezierOutlineRenderer : MonoBehaviour
{
	private const int SEGMENTS_PER_CORNER = 4;

	public bool isAlly;
	public bool isProgress;
	public float cornerRadius = 0.25f;
	public Color allyColor = Color.blue;
	public Color otherColor = Color.red;
	public Material normalMaterial;
	public Material progressMaterial;
	public LineRenderer lineRenderer;

	private readonly List<Vector3> path = new List<Vector3>();

	private LineRenderer Line
	{
		get
		{
			if (lineRenderer == null)
				lineRenderer = GetComponent<LineRenderer>();
			return lineRenderer;
		}
	}

	public void Clear()
	{
		path.Clear();
		if (Line != null)
			Line.positionCount = 0;
	}

	public void AddPath(Vector3 point)
	{
		path.Add(point);
	}

	/// <summary>
	/// Builds the line through the added points: straight along each side, rounded at each inner
	/// corner within cornerRadius (at most half a side).
	/// </summary>
	public void GenerateLines()
	{
		LineRenderer line = Line;
		if (line == null)
			return;

		List<Vector3> points = new List<Vector3>();
		if (path.Count > 0)
			points.Add(path[0]);
		for (int i = 1; i < path.Count - 1; i++)
		{
			Vector3 prev = path[i - 1];
			Vector3 corner = path[i];
			Vector3 next = path[i + 1];
			float inLength = Mathf.Min(cornerRadius, Vector3.Distance(prev, corner) * 0.5f);
			float outLength = Mathf.Min(cornerRadius, Vector3.Distance(corner, next) * 0.5f);
			Vector3 p0 = corner + (prev - corner).normalized * inLength;
			Vector3 p2 = corner + (next - corner).normalized * outLength;
			for (int s = 0; s <= SEGMENTS_PER_CORNER; s++)
			{
				float t = (float)s / SEGMENTS_PER_CORNER;
				float u = 1f - t;
				points.Add(u * u * p0 + 2f * u * t * corner + t * t * p2);
			}
		}
		if (path.Count > 1)
			points.Add(path[path.Count - 1]);

		line.useWorldSpace = false;
		line.positionCount = points.Count;
		line.SetPositions(points.ToArray());

		Color color = isAlly ? allyColor : otherColor;
		line.startColor = color;
		line.endColor = color;
		Material material = isProgress ? progressMaterial : normalMaterial;
		if (material != null)
			line.sharedMaterial = material;
	}
}
