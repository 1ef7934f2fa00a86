/*
 * Runs one flock. It collects child Boid components or boids added later, gives them one shared
 * Settings and DbgViews, and picks a leader when the mode needs one. In FixedUpdate every boid
 * moves each step, while force recalculation is spread over UpdateDivider steps. With
 * forceFollowTarget, the whole flock is also shifted toward the current waypoint.
 */
using System.Collections.Generic;
using UnityEngine;
using Flocking;

public class BoidController : MonoBehaviour
{
	public bool initAtStart;
	public bool randomPosition;
	public bool forceFollowTarget;
	/// <summary>
	/// Must be at least 1, because FixedUpdate takes the remainder by it. With 3, each boid
	/// recalculates its forces every third step.
	/// </summary>
	public int UpdateDivider = 1;
	public Settings cntxt = new Settings();

	private Boid leader;
	public DbgViews dbgview = new DbgViews();
	private List<Boid> boidlist = new List<Boid>();
	private int divideUpdate = 0;

	void Start()
	{
		if (!initAtStart)
			return;

		InitBoids();
	}

	public void SetTargetData(Vector3 dir, float ratio)
	{
		this.cntxt.targetDir = dir;
		this.cntxt.targetPathRatio = ratio;
	}

	public void SetPathFollow(IPathFollow ipf)
	{
		this.cntxt.iPathFollower = ipf;
	}

	public void InitBoids()
	{
		var bs = GetComponentsInChildren<Boid>();
		// Leader modes declared before AnyLeader, and Vee formation, need a designated leader.
		bool needLeader = cntxt.leadermode < LeaderMode.AnyLeader || cntxt.formation == FormationMove.Vee;

		for (int i = 0; i < bs.Length; i++)
		{
			var boid = bs[i];
			if (boid.gameObject.activeSelf == false || boid.enabled == false)
				continue;

			boid.SetContext(cntxt, dbgview);
			if (randomPosition)
				boid.SetRandomValues();
			
			if (needLeader && leader == null && bs[i].isLeader)
				leader = bs[i];
			boidlist.Add(boid);
		}

		// If no boid was flagged as leader, a random one is chosen and flagged.
		if (needLeader && leader == null && boidlist.Count > 0)
		{
			leader = boidlist[UnityEngine.Random.Range(0, boidlist.Count)];
			leader.isLeader = true;
		}
		cntxt.enableTargetCollider = false;
	}

	/// <summary>
	/// Unlike InitBoids, does not choose a random leader.
	/// </summary>
	public void AddBoid(Boid boid)
	{
		boid.SetContext(cntxt, dbgview);
		bool needLeader = cntxt.leadermode < LeaderMode.AnyLeader || cntxt.formation == FormationMove.Vee;

		if (randomPosition)
			boid.SetRandomValues();

		if (needLeader && leader == null && boid.isLeader)
			leader = boid;

		boidlist.Add(boid);
	}

	/// <summary>
	/// Disabling the component stops FixedUpdate.
	/// </summary>
	public void ClearBoids()
	{
		boidlist.Clear();
		this.enabled = false;
		cntxt.enableTargetCollider = false;
	}

	void FixedUpdate()
	{
		float leaderFollowMinDist = float.MaxValue;

		Settings t = cntxt;
		t.avgCenter = t.avgVelocity = Vector3.zero;
		Boid closestBoid = null;
		// For example, with divider 3 and the counter at 4, uidx is 1, so boids 1, 4, 7 and so on
		// recalculate.
		int uidx = ++divideUpdate % UpdateDivider;
		Boid boid;
		for (int i = 0; i < boidlist.Count; i++)
		{
			boid = boidlist[i];
			if (i % UpdateDivider == uidx)
				boid.CalcFlockForces(boidlist, leader);

			boid.Move();
			// These are accumulated during the loop, so boids computing forces see partial sums.
			// avgCenter is divided only when a closest boid was found.
			cntxt.avgCenter += boid.curpos;
			cntxt.avgVelocity += boid.velforce;

			if (forceFollowTarget && cntxt.curWayPoint != null)
			{
				var d = cntxt.curWayPoint.position - boid.curpos;
				var sm = d.magnitude;
				if (closestBoid == null || sm < leaderFollowMinDist)
				{
					closestBoid = boid;
					leaderFollowMinDist = sm;
				}
			}
		}

		// Projects the closest boid's offset to the waypoint onto the centre-to-waypoint
		// direction. Every boid is moved by that length minus 0.5, for example 2 gives a shift of
		// 1.5, and only when the result is positive.
		if (closestBoid != null)
		{
			cntxt.avgCenter /= boidlist.Count;
			Vector3 a = cntxt.curWayPoint.position - cntxt.avgCenter;
			a = Vector3.Project(cntxt.curWayPoint.position - closestBoid.curpos, a);

			float mag = a.magnitude - 0.5f;

			if (Tools.IsValid(a) && mag > 0F)
			{
				a = a.normalized * mag;
				for (int i = 0; i < boidlist.Count; i++)
					boidlist[i].MoveTo(a);
			}
		}
	}
}
