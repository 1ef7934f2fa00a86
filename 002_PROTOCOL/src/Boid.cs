/*
 * Simulates one flock member. Each physics step the controller calls CalcFlockForces, which
 * collects neighbours inside a sight radius into a list shared by all boids and builds cohesion,
 * alignment, separation, attraction and acceleration terms from them and the shared Settings. Move
 * then blends those terms into velforce, clamps the speed and advances curpos. Update only copies
 * curpos to the transform and banks it, so what is drawn follows the simulated position.
 * SetContext must run first, because the force code reads the Settings throughout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Flocking;

public class Boid : MonoBehaviour
{
	public bool isLeader;
	public float sizeRadius = 0.2f;
	/// <summary>
	/// Unit heading. It stays zero until SetRandomValues, an Init call or Move sets it, and while
	/// it is zero Update does nothing.
	/// </summary>
	public Vector3 curdir { get; private set; }
	public Vector3 curpos { get; private set; }
	/// <summary>
	/// Holds the velforce from before the latest Move, so Update can bank using both the old and
	/// the new velocity.
	/// </summary>
	public Vector3 velocity { get; private set; }
	public Vector3 velforce { get; private set; }
	/// <summary>
	/// One Settings object is shared by every boid of a controller, so values written here, such as
	/// targetDir, affect the whole flock.
	/// </summary>
	private Settings cntxt;
	private DbgViews dbgvs;

	/// <summary>
	/// Each force is reset at the start of CalcFlockForces, and Move sums them into totforce.
	/// </summary>
	private Vector3 cohforce;
	private Vector3 alnforce;
	private Vector3 sepforce;
	private Vector3 atrforce;
	private Vector3 accforce;
	private Vector3 totforce;

	/// <summary>
	/// Set in autonomous leader mode when no neighbour is already a local leader; such a boid
	/// steers toward its own random explore target.
	/// </summary>
	private bool isLocalLeader;
	/// <summary>
	/// Either the explore target of a local leader or the formation point filled in by the path
	/// follower.
	/// </summary>
	private Vector3 locTarget;
	private Vector3 locOffset;

	/// <summary>
	/// veeLN and veeRN are the followers holding this boid's left and right Vee slots, and
	/// veeLeader is the boid this one trails.
	/// </summary>
	private Boid veeRN;
	private Boid veeLN;
	private Boid veeLeader;

	/// <summary>
	/// Static, so all boids use one list. It holds only the neighbours of the boid whose
	/// CalcFlockForces is running, and get_closest_neighbour and get_local_leader are meaningful
	/// only during that call.
	/// </summary>
	private static List<NInfo> nbours = new List<NInfo>();

	/// <summary>
	/// Limits the "DIR ZERO" log to once per boid.
	/// </summary>
	private bool dbglog = false;
	/// <summary>
	/// Leaves curdir untouched, so Update stays idle until a heading is set.
	/// </summary>
	public void SetContext(Settings cntxt, DbgViews dbgvs)
	{
		this.cntxt = cntxt;
		this.dbgvs = dbgvs;
		this.curpos = this.transform.position;
		velocity = this.totforce = this.cohforce = this.alnforce = this.sepforce = this.atrforce = this.accforce = Vector3.zero;
	}

	public void SetRandomValues()
	{
		// Random.value lies in 0..1, so each axis ranges over -1..1, with the vertical axis scaled
		// by verticalScale. Scaling by twice sightRadius gives, for a sight radius of 1.5, offsets
		// of up to ±3.
		Vector3 dir = new Vector3(Random.value * 2f - 1f, (Random.value * 2f - 1f) * this.cntxt.verticalScale, Random.value * 2f - 1f);
		dir *= cntxt.sightRadius * 2;
		this.transform.position = this.transform.position + dir;
		this.curpos = this.transform.position;
		// The heading is a random horizontal direction, and the starting speed lies between
		// minSpeed and maxSpeed.
		float angle = Random.Range(0f, Mathf.PI * 2f);
		this.curdir = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle));
		this.velforce = this.velocity = this.curdir * Random.Range(this.cntxt.minSpeed, this.cntxt.maxSpeed);
		transform.position = this.curpos;
		transform.forward = this.curdir;
	}

	public void InitPosDir(Vector3 pos, Vector3 dir)
	{
		// Zeroes the forces and velocity but not velforce, so Move's Lerp continues from the old
		// velforce.
		this.velocity = this.totforce = this.cohforce = this.alnforce = this.sepforce = this.atrforce = this.accforce = Vector3.zero;
		this.transform.position = this.curpos = pos;
		this.transform.forward = this.curdir = dir;
	}

	public void InitPosDirForFollowFormation(Vector3 posTarget, Vector3 dir)
	{
		atrforce = accforce = sepforce = alnforce = cohforce = totforce = velocity = Vector3.zero;
		// Writes dir into the shared Settings, so every boid sees the new targetDir.
		this.cntxt.targetDir = dir;
		if (this.cntxt.targetDir == Vector3.zero)
		{
			if (!this.dbglog)
			{
				NDebug.Log("DIR ZERO");
				this.dbglog = true;
			}
		}
		// Quaternion.Euler treats the angle as degrees. The formation offset is turned by this yaw
		// about the up axis, and the boid is placed 0.05 units behind the resulting point, facing
		// dir.
		float angle = UMath3d.SignedVectorAngle(Vector3.forward, this.cntxt.targetDir, Vector3.up);
		this.locTarget = posTarget + (Quaternion.Euler(0f, angle, 0f) * this.locOffset);
		transform.forward = this.curdir = this.cntxt.targetDir;
		transform.position = this.curpos = this.locTarget - this.cntxt.targetDir * 0.05f;
	}

	public void SetFormationTarget(Vector3 pos)
	{
		this.locOffset = pos;
	}

	void Update()
	{
		if (cntxt == null || curdir == Vector3.zero)
			return;

		transform.position = curpos;
		// CalcRotation returns a NaN quaternion when velocity is nearly zero. IsValid rejects it,
		// so the previous rotation is kept.
		var rot = Tools.CalcRotation(cntxt.inclineFactor * 10, cntxt.limitInclineAngle, velocity, velforce);
		if (Tools.IsValid(rot))
			gameObject.transform.rotation = rot;
	}

	/// <summary>
	/// Order matters: neighbours first, because later steps read nbours. Position forces come
	/// before avoidance, which scales the sepforce built there, and before attraction, which uses a
	/// Vee follower's cohforce as its leader pull.
	/// </summary>
	public void CalcFlockForces(List<Boid> boids, Boid leader)
	{
		totforce = cohforce = alnforce = sepforce = atrforce = accforce = Vector3.zero;

		float r = cntxt.sightRadius;
		// Jitters the sight radius on each call, for example 1.5 ± 0.2 gives a value between 1.3
		// and 1.7.
		if (cntxt.sightRadomOffset != 0F)
			r = cntxt.sightRadius + Random.Range(-cntxt.sightRadomOffset, cntxt.sightRadomOffset);

		nbours = find_neighbours(r, boids);

		calc_position_forces();

		calc_avoidance_forces();

		// A Vee follower steers by the boid it is linked to instead of the flock leader.
		if (cntxt.formation == FormationMove.Vee && veeLeader != null)
			leader = this.veeLeader;

		// A boid that is not yet a local leader looks for one among its neighbours. If it finds
		// none, it becomes one itself and starts choosing explore targets.
		if (cntxt.leadermode == LeaderMode.Autonomouse && !isLocalLeader)
		{
			leader = get_local_leader();

			if (leader == null)
			{
				leader = this;
				isLocalLeader = true;
				StartCoroutine(explorering());
			}
			else
			{
				isLocalLeader = false;
				StopCoroutine(explorering());
			}
		}

		calc_attraction_forces(leader);

		calc_velocity();
	}

	public void Move()
	{
		velocity = velforce;

		// Leaders halve the flocking terms, so attraction and acceleration dominate their
		// steering.
		if (this.isLeader)
			totforce = this.sepforce * 0.5f + this.cohforce * 0.5f + this.alnforce * 0.5f + this.atrforce + this.accforce;
		else
			totforce = this.sepforce + this.cohforce + this.alnforce + this.atrforce + this.accforce;

		// With rotSpeed 0.5, velforce moves halfway toward totforce each step.
		velforce = Vector3.Lerp(velforce, totforce, cntxt.rotSpeed);

		this.curdir = velforce.normalized;
		float f = velforce.magnitude;

		// Speed is clamped to minSpeed..maxSpeed. A zero velforce stays zero, since its normalized
		// form is zero.
		if (f < cntxt.minSpeed)
			velforce = velforce.normalized * cntxt.minSpeed;
		else if (f > cntxt.maxSpeed)
			velforce = velforce.normalized * cntxt.maxSpeed;

		// Uses fixedDeltaTime because the controller calls Move from FixedUpdate.
		this.curpos = this.curpos + velforce * Time.fixedDeltaTime * cntxt.speedMultiply;
	}

	/// <summary>
	/// Shifts the position without touching velocity; the controller uses it to pull the whole
	/// flock.
	/// </summary>
	public void MoveTo(Vector3 dirForce)
	{
		curpos = curpos + dirForce;
	}

	/// <summary>
	/// Returns a push away from nPos of size r1*r2*0.5/dist². For example, radii 0.2 and 0.2 at
	/// distance 0.5 give 0.02/0.25 = 0.08. Positions that nearly coincide give zero instead of
	/// dividing by a near-zero value.
	/// </summary>
	Vector3 get_seperation_force(Vector3 mPos, Vector3 nPos, float r1, float r2)
	{
		Vector3 sep = (mPos - nPos);
		float dist2 = sep.sqrMagnitude;

		if (dist2 > 0.00001f)
		{
			float neightborDist = r1 * r2 * 0.5f;
			float desiredDist = neightborDist / dist2;
			return (sep.normalized * desiredDist);
		}
		return Vector3.zero;
	}

	/// <summary>
	/// Takes the obstacle size from a sphere radius or the largest bounds extent, and the push
	/// direction from the nearest surface point toward pos. Strength falls with squared distance.
	/// AngleToFactor makes the push full when dir heads into the obstacle and zero when it heads
	/// straight away.
	/// </summary>
	Vector3 get_avoidance_force(Vector3 pos, Vector3 dir, float radius, Collider cld)
	{
		float r = radius;
		var Scld = cld as SphereCollider;
		if (Scld != null)
			r = Scld.radius;
		else
		{
			r = Mathf.Max(cld.bounds.size.x, cld.bounds.size.y, cld.bounds.size.z);
		}

		var pos_on_bounds = Tools.CalcPointOnBounds(cld, pos);
		var env_dir = pos - pos_on_bounds;
		float env_dist2 = env_dir.sqrMagnitude;
		float dirFactor = 1;

		var mag = env_dir.magnitude;
		// When pos lies on the surface, the push points away from the collider's centre and
		// env_dist2 becomes 1, the squared length of a unit vector.
		if (mag <= 0.00001f)
		{
			env_dir = (pos - cld.transform.position).normalized;
			env_dist2 = env_dir.sqrMagnitude;
		}
		else
			env_dir /= mag;

		dirFactor = radius * r * 0.5f / env_dist2;

		float r1 = cntxt.sightRadius;
		float r2 = -2f * cntxt.sepStrength * dirFactor * radius / (radius - cntxt.sightRadius);

		float fls = r2 * ((r1 / mag) - 1);

		env_dir = env_dir * fls * Tools.AngleToFactor(env_dir, dir);

		// NaN results fall back to returning dir unchanged.
		if (Tools.IsValid(env_dir))
		{
			return env_dir;
		}

		return dir;
	}

	Vector3 get_explore_target()
	{
		// Picks a point in a box of half-size sightRadius + 5 around the current waypoint, or the
		// origin if there is none. For sightRadius 1.5 that is ±6.5, with the vertical range
		// scaled by verticalScale.
		var l = cntxt.sightRadius + 5;
		var pos = Vector3.zero;
		if (cntxt.curWayPoint != null)
			pos = cntxt.curWayPoint.position;

		pos.x += Random.Range(-l, l);
		pos.y += Random.Range(-l, l) * cntxt.verticalScale;
		pos.z += Random.Range(-l, l);
		return pos;
	}

	IEnumerator explorering()
	{
		while (isLocalLeader || isLeader)
		{
			locTarget = get_explore_target();
			// The integer overload of Random.Range excludes its maximum, so the wait is 9 to 18
			// seconds. After it, a boid that is not the flock leader gives up local leadership and
			// stops, while the flock leader keeps picking targets.
			yield return new WaitForSeconds(Random.Range(9, 19));
			if (!isLeader)
			{
				isLocalLeader = false;
				yield break;
			}
		}
	}

	struct NInfo
	{
		public Boid boid;
		public float dist;
	}

	/// <summary>
	/// Clears and refills the shared list with every other boid strictly closer than radius. Each
	/// call scans the whole flock, so one step costs work proportional to the square of the flock
	/// size.
	/// </summary>
	List<NInfo> find_neighbours(float radius, List<Boid> boids)
	{
		nbours.Clear();
		Vector3 boidPos;
		float dist;
		NInfo ninfo = new NInfo();
		for (int i = 0; i < boids.Count; i++)
		{
			if (this == boids[i])
				continue;

			boidPos = boids[i].curpos;
			dist = Vector3.Distance(boidPos, curpos);

			if (dist < radius)
			{
				ninfo.boid = boids[i];
				ninfo.dist = dist;
				nbours.Add(ninfo);
			}
		}
		return nbours;
	}

	/// <summary>
	/// Returns null when there are no neighbours, since the default NInfo holds no boid. On equal
	/// distances the earlier neighbour wins.
	/// </summary>
	Boid get_closest_neighbour()
	{
		float closest = float.MaxValue;
		NInfo info = new NInfo();
		for (int i = 0; i < nbours.Count; i++)
		{
			if (nbours[i].dist < closest)
			{
				info = nbours[i];
				closest = nbours[i].dist;
			}
		}

		return info.boid;
	}

	/// <summary>
	/// Returns the first neighbour, in flock list order, that is a local leader.
	/// </summary>
	Boid get_local_leader()
	{
		for (int i = 0; i < nbours.Count; i++)
			if (nbours[i].boid.isLocalLeader)
				return nbours[i].boid;

		return null;
	}

	/// <summary>
	/// Called on a candidate by a follower. The flock leader fills its left slot, then its right
	/// one. Any other boid can only pass on the side it occupies itself, so each arm of the Vee
	/// forms a chain. Returns false when the slot is taken or this boid is not yet in the
	/// formation, and the follower tries again on a later step.
	/// </summary>
	bool set_vee_link(Boid boid)
	{
		if (isLeader)
		{
			if (veeLN == null)
				veeLN = boid;
			else if (veeRN == null)
				veeRN = boid;
			else
				return false;
		}
		else
		{
			if (veeLeader != null)
			{
				if (veeLN == null && veeLeader.veeLN == this)
					veeLN = boid;
				else if (veeRN == null && veeLeader.veeRN == this)
					veeRN = boid;
				else
					return false;
			}
			else
				return false;
		}

		return true;
	}

	void calc_position_forces()
	{
		var npos = Vector3.zero;
		var nvel = Vector3.zero;
		var nbsize = 0;
		Boid nb;
		for (int i = 0; i < nbours.Count; i++)
		{
			nb = nbours[i].boid;
			npos = npos + nb.curpos;
			nvel = nvel + nb.velforce;
			sepforce = sepforce + get_seperation_force(curpos, nb.curpos, sizeRadius, nb.sizeRadius);
			nbsize++;
		}

		// A non-leader without a link offers itself to its closest neighbour.
		if (!isLeader && cntxt.formation == FormationMove.Vee && veeLeader == null)
		{
			nb = get_closest_neighbour();
			if (nb != null)
			{
				if (nb.set_vee_link(this))
				{
					veeLeader = nb;
					NDebug.Log($"{name} Follow {nb.name} L:{veeLeader.veeLN} R:{veeLeader.veeRN}");
				}
			}
		}

		if (veeLeader != null)
		{
			// The slot target lies 1.5*sizeRadius times (0.3 back plus one unit to the side) from
			// the leader. For sizeRadius 0.2 that is 0.3 units to the side and 0.09 behind. The
			// left slot uses -right. Separation is then replaced by separation from the leader
			// alone.
			if (veeLeader.veeLN == this)
				this.cohforce = veeLeader.curpos + 1.5f * sizeRadius * (-veeLeader.curdir * 0.3f - veeLeader.transform.right) - curpos;
			else if (veeLeader.veeRN == this)
				this.cohforce = veeLeader.curpos + 1.5f * sizeRadius * (-veeLeader.curdir * 0.3f + veeLeader.transform.right) - curpos;

			this.sepforce = get_seperation_force(curpos, veeLeader.curpos, sizeRadius, veeLeader.sizeRadius);
		}
		else if (nbsize > 0)
		{
			// Without a link, cohesion pulls toward the neighbour centroid and alignment toward
			// the mean neighbour velocity minus this boid's own.
			this.cohforce = npos / nbsize - curpos;
			this.alnforce = nvel / nbsize - velforce;
		}

		// A Vee leader keeps only the part of cohesion along its heading, so its neighbours cannot
		// pull it sideways.
		if (cntxt.formation == FormationMove.Vee && isLeader)
			cohforce = Vector3.Project(cohforce, curdir);

		cohforce = cohforce * cntxt.cohStrength;
		alnforce = alnforce * cntxt.alnStrength;
		cohforce.y = cohforce.y * cntxt.verticalScale;
		alnforce.y = alnforce.y * cntxt.verticalScale;
		alnforce.y = alnforce.y * cntxt.verticalScale;
	}

	void calc_avoidance_forces()
	{
		float r = cntxt.sightRadius;
		// Falls back to twice sizeRadius as this boid's radius for the target collider push.
		if (r <= 0F)
			r = this.sizeRadius * 2;

		if (cntxt.enableTargetCollider == true)
			sepforce += get_seperation_force(curpos, cntxt.posTargetCollider, r, cntxt.radiusTargetCollider);

		// sepStrength is applied here to the whole sepforce, including the neighbour separation
		// built in calc_position_forces.
		sepforce = sepforce * cntxt.sepStrength;
		sepforce.y = sepforce.y * cntxt.verticalScale;
	}

	void calc_attraction_forces(Boid leader)
	{
		if (cntxt.formation == FormationMove.FollowTargetOffset)
		{
			// With no target direction, atrforce stays at the zero it was reset to.
			if (cntxt.targetDir == Vector3.zero)
			{
				if (!dbglog)
				{
					NDebug.Log("DIR ZERO");
					this.dbglog = true;
				}
				return;
			}
			Vector3 dir = cntxt.targetDir;
			// The path follower fills locTarget, and possibly dir, for this boid's offset at the
			// current path ratio.
			cntxt.iPathFollower.GetTargetData(cntxt.targetPathRatio, locOffset, ref locTarget, ref dir);

			atrforce = (locTarget - curpos) * cntxt.atrStrength;
			atrforce.y = atrforce.y * cntxt.verticalScale;
			return;
		}

		var wayPointPos = Vector3.zero;
		var leaderVel = Vector3.zero;
		// The waypoint pull is capped at maxSpeed in length.
		if (cntxt.curWayPoint != null)
		{
			wayPointPos = (cntxt.curWayPoint.position - curpos);
			wayPointPos = Vector3.ClampMagnitude(wayPointPos, cntxt.maxSpeed);
		}

		// A Vee follower's leader pull is its own slot cohesion.
		if (cntxt.formation == FormationMove.Vee && veeLeader != null)
			leaderVel = this.cohforce;
		else if (cntxt.leadermode != LeaderMode.None)
		{
			if (cntxt.leadermode == LeaderMode.Autonomouse)
			{
				if (isLocalLeader)
					leaderVel = locTarget - curpos;
				else if (leader != null && isLeader == false)
					leaderVel = leader.locTarget - curpos;
			}
			else
				leaderVel = leader.curpos - curpos;
		}

		if (cntxt.formation == FormationMove.Vee)
		{
			atrforce = leaderVel * 3;
		}

		if (cntxt.leadermode == LeaderMode.Autonomouse)
		{
			atrforce = leaderVel;
		}
		else if (cntxt.leadermode == LeaderMode.UseAvg)
		{
			// In UseAvg mode leaders steer only toward the waypoint. Followers take 20% waypoint
			// and 80% leader pull, capped at 20% of avgVelocity's length while within sight radius
			// of avgCenter.
			if (isLeader)
				atrforce = wayPointPos;
			else
			{
				// avgCenter and avgVelocity hold whatever the controller has accumulated so far in
				// the current FixedUpdate.
				var mag = (cntxt.avgCenter - curpos).magnitude;
				atrforce = wayPointPos * 0.2f + leaderVel * 0.8f;
				if (mag < cntxt.sightRadius)
				{
					atrforce = Vector3.ClampMagnitude(atrforce, cntxt.avgVelocity.magnitude * 0.2f);
				}
			}
		}
		else
		{
			atrforce = wayPointPos + leaderVel;
		}

		atrforce = atrforce * cntxt.atrStrength;
		atrforce.y = atrforce.y * cntxt.verticalScale;
	}

	/// <summary>
	/// Turns raw attraction into two parts. accforce is the heading turned rotSpeed of the way
	/// toward the target, scaled by the forward component. atrforce becomes a turning term.
	/// </summary>
	void calc_velocity()
	{
		float mag = atrforce.magnitude;

		Vector3 desiredDir = atrforce.normalized;
		accforce = Vector3.Lerp(curdir, desiredDir, cntxt.rotSpeed);

		// Signed length of attraction along the heading.
		float dot = Tools.VecProjectedLength(atrforce, this.curdir);
		float r = this.sizeRadius * 5f;

		// AngleToFactor is 0 when the target lies straight ahead and 1 when it lies behind. Within
		// 5*sizeRadius the term also shrinks linearly, for example with sizeRadius 0.2 and mag 0.5
		// it is halved.
		if (mag >= r)
			atrforce = desiredDir * Tools.AngleToFactor(desiredDir, this.curdir);
		else
			atrforce = desiredDir * (mag / r) * Tools.AngleToFactor(desiredDir, this.curdir);

		// 0.5*dot + 0.5*|dot| equals dot when attraction points forward and 0 otherwise. For
		// example, dot 2 gives 2 and dot -2 gives 0.
		accforce = accforce * ((0.5f * dot) + Mathf.Abs(dot) * 0.5f);
		accforce = Vector3.ClampMagnitude(accforce, cntxt.maxSpeed) * cntxt.accStrength;
		accforce.y = accforce.y * cntxt.verticalScale;
	}
	/// <summary>
	/// Draws the local target and a line to it, and, when the DbgViews flags are set, lines for
	/// velforce and totforce, then restores the Gizmos colour.
	/// </summary>
	private void OnDrawGizmos()
	{
		if (cntxt == null || dbgvs == null)
			return;

		var cClr = Gizmos.color;
		if (isLocalLeader)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(locTarget, 0.1f);
		}

		var a = (this.transform.position);

		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(locTarget, 0.1f);
		Gizmos.color = Color.green;
		Gizmos.DrawLine(a, locTarget);

		Vector3 b;

		if (dbgvs.vvlc)
		{
			b = (a + velforce);
			Gizmos.color = Color.green;
			Gizmos.DrawLine(a, b);
		}

		if (dbgvs.vfrc)
		{
			b = (a + totforce);
			Gizmos.color = Color.red;
			Gizmos.DrawLine(a, b);
		}

		Gizmos.color = cClr;
	}
}
