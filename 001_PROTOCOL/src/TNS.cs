/*
 * A timed variant of SNS. AddNode stores each time period as the previous node's distance.
 * BuildSpline skips the triple smoothing, and each Smooth call also applies Constrain.
 */
using UnityEngine;

public class TNS : SNS
{
	private SplineData	splineData	= null;
		
	public TNS() : base() {}
	public void AddNode(Vector3 pos, float pTimePeriod)
	{
		splineData = null;
		
		if (nodeCount == 0)
		{
			maxDistance	= 0.0f;
		}
		else
		{
			// The period passed with the first node is ignored. For nodes A, B(2), C(3), the
			// distances are 2 and 3 and maxDistance is 5.
			splineData = listData[listData.Count-1];		
			splineData.distance = pTimePeriod;
			maxDistance		+= splineData.distance;			
		}
		
		splineData = new SplineData();
		splineData.position	= pos	;
		
		listData.Add(splineData );
		
		nodeCount = listData.Count;		
	}
	
	public override void BuildSpline()
	{
		RNS_BuildSpline();
	}
	
	public override void Smooth()
	{
		base.Smooth();
		Constrain();
	}

	public void Constrain()
	{
		for (int i = 1 ; i < nodeCount-1 ; i++)
		{
			float prev	= (listData[i].position - listData[i-1].position).magnitude;							
			prev /= listData[i-1].distance;        
			float next	= (listData[i+1].position - listData[i].position).magnitude;	
			next /= listData[i].distance; 
			// The factor 4pn/(p+n)^2 is 1 when the speeds in and out are equal, and smaller
			// otherwise. For p=1 and n=3 it is 12/16 = 0.75.
			listData[i].velocity	*= (4 * prev * next) / (((prev+next) * (prev+next))) ;
		}
	}
}
