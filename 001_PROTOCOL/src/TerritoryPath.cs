/*
 * Registers each path object in a static list and treats its child transforms as ordered
 * waypoints, exposing their positions, endpoints and summed segment length. Awake adds the
 * instance and caches its children, and OnDestroy removes it, so GetPath searches only live paths
 * by GameObject name.
 */
using System.Collections.Generic;
using UnityEngine;

public class TerritoryPath : MonoBehaviour
{
	public static List<TerritoryPath> list = new List<TerritoryPath>();

	private Transform[] waypoints;

	public Transform[] Waypoints => waypoints;

	public Vector3[] Points
	{
		get
		{
			// Rebuilt from the current transforms on every access, so Length and TotalDistance
			// each allocate a fresh array.
			Vector3[] points = new Vector3[waypoints.Length];
			for (int i = 0; i < waypoints.Length; i++)
			{
				points[i] = waypoints[i].position;
			}
			return points;
		}
	}

	public int Length => Points.Length;

	public Vector3 begin
	{
		get
		{
			if (waypoints != null && waypoints.Length > 0)
			{
				return waypoints[0].position;
			}
			// With no cached waypoints, the world origin is returned instead of failing.
			return Vector3.zero;
		}
	}

	public Vector3 end
	{
		get
		{
			if (waypoints != null && waypoints.Length > 0)
			{
				return waypoints[waypoints.Length - 1].position;
			}
			return Vector3.zero;
		}
	}

	public float TotalDistance => GetTotalDistance(Points);

	private void Awake()
	{
		list.Add(this);
		// Children are read once here, so later additions or reordering are not seen;
		// RenameWaypoints reads them afresh.
		waypoints = transform.GetChildren();
	}

	private void OnDestroy()
	{
		list.Remove(this);
	}

	[ContextMenu("RenameWaypoints")]
	private void RenameWaypoints()
	{
		Transform[] children = transform.GetChildren();
		for (int i = 0; i < children.Length; i++)
		{
			// D2 pads to two digits, so the first child becomes Waypoint_01.
			children[i].gameObject.name = $"Waypoint_{i + 1:D2}";
		}
	}

	public static TerritoryPath GetPath(string name)
	{
		foreach (TerritoryPath item in list)
		{
			// The first path with a matching name wins when names repeat.
			if (item.gameObject.name.Equals(name))
			{
				return item;
			}
		}
		return null;
	}

	public static float GetTotalDistance(Vector3[] points)
	{
		float totalDistance = 0f;
		// With fewer than two points the loop does not run and the total is 0; three points sum
		// two segments.
		int lastIndex = points.Length - 1;
		for (int i = 0; i < lastIndex; i++)
		{
			float segmentDistance = Vector3.Distance(points[i], points[i + 1]);
			totalDistance += segmentDistance;
		}
		return totalDistance;
	}
}
