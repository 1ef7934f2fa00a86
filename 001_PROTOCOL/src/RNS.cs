using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rounded non-uniform spline: a cubic curve through listData's positions whose node velocities
/// follow from the positions and the segment distances. SNS smooths the velocities further and
/// TNS measures the segments in time.
/// </summary>
public class RNS
{
	protected List<SplineData> listData = new List<SplineData>();
	protected int nodeCount = 0;
	protected float maxDistance = 0.0f;

	public RNS() {}

	/// <summary>
	/// Sets each inner node's velocity to the bisector of the directions to its neighbours, then the
	/// end nodes' velocities from their segments. The segment distances must already be set.
	/// </summary>
	public virtual void BuildSpline()
	{
		for (int i = 1 ; i < nodeCount-1 ; ++i)
		{
			Vector3 toNext = (listData[i+1].position - listData[i].position).normalized;
			Vector3 toPrev = (listData[i-1].position - listData[i].position).normalized;
			listData[i].velocity = (toNext - toPrev).normalized;
		}

		if (nodeCount < 2)
			return;

		listData[0].velocity = GetStartVelocity(0);
		listData[nodeCount-1].velocity = GetEndVelocity(nodeCount-1);
	}

	/// <summary>
	/// The velocity at node index as the start of its segment: the one that, with the next node's
	/// velocity, gives a cubic whose second derivative is zero at the start.
	/// </summary>
	protected Vector3 GetStartVelocity(int index)
	{
		Vector3 chord = (listData[index+1].position - listData[index].position) * 3.0f / listData[index].distance;
		return (chord - listData[index+1].velocity) * 0.5f;
	}

	/// <summary>
	/// The velocity at node index as the end of the segment before it, with a zero second
	/// derivative at the end.
	/// </summary>
	protected Vector3 GetEndVelocity(int index)
	{
		Vector3 chord = (listData[index].position - listData[index-1].position) * 3.0f / listData[index-1].distance;
		return (chord - listData[index-1].velocity) * 0.5f;
	}
}
