/*
 * Extends RNS by smoothing node velocities after the base spline is built; BuildSpline smooths
 * three times. RNS_BuildSpline gives subclasses the plain RNS build without smoothing.
 */
using UnityEngine;

public class SNS : RNS
{
	private Vector3 newVelocity	= Vector3.zero;
	private Vector3 oldVelocity	= Vector3.zero;
	public SNS() : base() {}

	public override void BuildSpline()
	{
		base.BuildSpline();
		Smooth();
		Smooth();
		Smooth();
	}
	
	protected void RNS_BuildSpline()
	{
		base.BuildSpline();
	}
	
	public virtual void Smooth()
	{
		newVelocity		= Vector3.zero;
		oldVelocity		= GetStartVelocity(0);
		
		for (int i = 1 ; i < nodeCount-1 ; ++i)
		{			
			// Blends the end and start velocities at node i, each weighted by the length of the
			// segment on the other side. With distances 2 before and 6 after, the end velocity
			// weighs 0.75 and the start velocity 0.25.
			newVelocity	= (GetEndVelocity(i) * listData[i].distance + GetStartVelocity(i) * listData[i-1].distance);
			newVelocity		/= (listData[i-1].distance + listData[i].distance);
			
			// Writes lag one node behind, so node i-1 receives the value computed on the previous
			// pass. Indexing nodeCount-2 needs at least two nodes.
			listData[i-1].velocity	= oldVelocity;
			oldVelocity		= newVelocity;
		}

		listData[nodeCount-1].velocity	= GetEndVelocity(nodeCount-1);
		listData[nodeCount-2].velocity	= oldVelocity; 
	}
}
