/*
 * Drives one unit in a battle replay through a queue of timed orders: STOP, IDLE, MOVE, STRAIGHT,
 * RUN, ATTACK, HIT, DIE, DEAD and VICTORY. The public order helpers all go through MakeOrder.
 * ReserveOrder, run from each FixedUpdate, promotes the reserved order to current once its delay
 * runs out and starts its motion, animation, sound or shots. Update then moves the unit along
 * straight lines and Dubins curves, and FixedUpdate ends timed orders by queueing the next one.
 * Incoming shots trigger hit or death handling, the damage dialog and HP bars. The unit also
 * manages a path line, picking markers and smoke or fire effects tied to its durability.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using Framework;
using Framework.CFSM;
using UnityEngine;
using UnityEngine.AI;

public class BattleObject : MonoBehaviour
{
	/// <summary>
	/// Order kinds the replay can give a unit. NONE is an alias of INVALID, which ReserveOrder
	/// reads as "nothing reserved".
	/// </summary>
	public enum OrderType
	{
		INVALID,
		STOP,
		IDLE,
		MOVE,
		STRAIGHT,
		RUN,
		ATTACK,
		HIT,
		DIE,
		DEAD,
		VICTORY,
		MOVEATTACK,
		NONE = INVALID,
	}

	/// <summary>
	/// One order's parameters. The same object is reused through Copy and Clear, so the fields must
	/// be kept complete in both.
	/// </summary>
	public class UnitOrder
	{
		public OrderType type = OrderType.IDLE;

		public float animtime;

		/// <summary>
		/// Once-guard used by Update and FixedUpdate, so that the end of a timed order triggers its
		/// follow-up order only a single time.
		/// </summary>
		public int count;

		public float delay;

		public Vector3 pos = Vector3.zero;

		public float heading;

		/// <summary>
		/// Explicit duration for MOVE, RUN and STRAIGHT; zero means the duration comes from
		/// distance and speed. During ATTACK it is reused as a count of shots already fired.
		/// </summary>
		public float movevtime;

		/// <summary>
		/// Optional second waypoint. When it is non-zero, MOVE and RUN chain a second leg to it
		/// once the first leg's time is up.
		/// </summary>
		public Vector3 pos2 = Vector3.zero;

		public float heading2;

		public Quaternion rot = default(Quaternion);

		public float error = 0.3f;

		public string aniname = string.Empty;

		public void Copy(UnitOrder Order)
		{
			type = Order.type;
			animtime = Order.animtime;
			count = Order.count;
			delay = Order.delay;
			pos = Order.pos;
			heading = Order.heading;
			movevtime = Order.movevtime;
			pos2 = Order.pos2;
			heading2 = Order.heading2;
			rot = Order.rot;
			error = Order.error;
			aniname = Order.aniname;
		}

		/// <summary>
		/// Resets to INVALID, which marks an empty reservation for ReserveOrder.
		/// </summary>
		public void Clear()
		{
			type = OrderType.INVALID;
			animtime = 0f;
			count = 0;
			delay = 0f;
			pos = Vector3.zero;
			heading = 0f;
			movevtime = 0f;
			pos2 = Vector3.zero;
			heading2 = 0f;
			rot = Quaternion.identity;
			error = 0.3f;
			aniname = string.Empty;
		}
	}

	public bool m_isReplayRadar;

	public CEachCombatObject m_combatObject;

	public CEachCombatObject.eCOMBAT_OBJECT_TYPE m_eObjectType;

	public long m_lUID = 0L;

	public long m_lPickedObjectUID = 0L;

	public int m_lKind = 0;

	public int _line = 0;

	public int _pos = 0;

	public bool m_isAttacker = false;

	public bool m_picked;

	public N3DFReplayShipDlg _N3DFReplayHPDlg;

	public N3DFReplayShipDamageDlg _N3DFReplayDamageDlg;

	public BezierPathRenderer m_lineRenderer;

	public long m_LineTarget = 0L;

	public Animator m_animator;

	public int m_iMissileCount = 1;

	public float m_fTurnRadius = 0.3f;

	protected NavMeshAgent m_NMAgent;

	protected float m_MoveSpeed = 0.5f;

	protected DubinsPath.OneDubinsPath m_Dubins;

	protected DubinsPath.DubinsGeneratePaths m_DubinsPath = new DubinsPath.DubinsGeneratePaths();

	protected Vector3 m_targetAttPos = Vector3.zero;

	protected Vector3 m_targetFor = Vector3.zero;

	protected Camera m_pCamera;

	protected bool m_attackMiss = true;

	public Damage m_Damage = new Damage();

	/// <summary>
	/// Pending order, promoted when its delay reaches zero. m_CurOrder is the order being played
	/// and m_PrevOrder the one it replaced.
	/// </summary>
	protected UnitOrder m_ResOrder = new UnitOrder();

	protected UnitOrder m_CurOrder = new UnitOrder();

	protected UnitOrder m_PrevOrder = new UnitOrder();

	/// <summary>
	/// Time since the current order started, counted in frames for Update (m_delta) and in physics
	/// steps for FixedUpdate (m_fixeddelta). Both are reset on each promotion.
	/// </summary>
	protected float m_delta = 0f;

	protected float m_fixeddelta = 0f;

	protected bool m_deadDestory = false;

	protected List<Vector2> m_pathsLines = new List<Vector2>();

	protected Transform FX_DM;

	public int groupLoop;

	protected GameObject damageEffectSmoke;

	protected GameObject damageEffectFire;

	protected Recycler.KIND_OBJ dmgEffectKind = Recycler.KIND_OBJ.FX_Battle_ParticleDamagePlane2220;

	protected string m_CollCheckPassName;

	protected string m_CollCheckPassNameMulti;

	protected Color m_AttackerMissileColor = new Color(0.066f, 0.953f, 0.38f);

	protected Color m_DefenderMissileColor = new Color(0.73f, 0.218f, 0.175f);

	/// <summary>
	/// Creates or fetches the NavMeshAgent only the first time it is called, while m_NMAgent is
	/// null; later calls keep the first speed and priority. Speed is the base speed scaled by the
	/// stage speed-up.
	/// </summary>
	public void SetNaviMesh(bool IsNaviMesh = true, int priority = 1)
	{
		if (IsNaviMesh && m_NMAgent == null)
		{
			m_NMAgent = GetComponent<NavMeshAgent>();
			if (m_NMAgent == null)
			{
				m_NMAgent = base.gameObject.AddComponent<NavMeshAgent>();
			}
			if (m_NMAgent != null)
			{
				m_NMAgent.speed = m_MoveSpeed * ReplayBattleStage_Radar.speedup;
				m_NMAgent.radius = 0.05f;
				m_NMAgent.autoBraking = true;
				m_NMAgent.avoidancePriority = priority;
			}
		}
	}

	/// <summary>
	/// Returns the pooled path line and damage effects to their pools when the unit is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		if (m_lineRenderer != null && m_lineRenderer.gameObject != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_Field_PathLine2002, m_lineRenderer.gameObject);
			m_lineRenderer = null;
		}
		ReleaseDamageEffect();
	}

	private void Update()
	{
		if (m_pCamera != null)
		{
			if (_N3DFReplayHPDlg != null)
			{
				_N3DFReplayHPDlg.LookAtCamera_3DUI(m_pCamera);
			}
			if (_N3DFReplayDamageDlg != null)
			{
				_N3DFReplayDamageDlg.LookAtCamera_3DUI(m_pCamera);
			}
		}
		// STRAIGHT lerps from pos to pos2 over animtime. For example, 1 second into a 2-second
		// order the unit sits halfway; once time is up, a STOP is queued instead.
		m_delta += Time.deltaTime;
		switch (m_CurOrder.type)
		{
		case OrderType.STRAIGHT:
			if (m_delta >= m_CurOrder.animtime)
			{
				MakeOrder(0f, OrderType.STOP, Vector3.zero, 0f, 0f, Quaternion.identity, Vector3.zero, 0f);
				break;
			}
			base.transform.position = Vector3.Lerp(m_CurOrder.pos, m_CurOrder.pos2, Mathf.Clamp(m_delta / m_CurOrder.animtime, 0f, 1f));
			if (m_targetFor != Vector3.zero)
			{
				// Turns gradually toward the travel direction. The lerp fraction is one frame's
				// deltaTime, so the turn is not completed in a single frame.
				base.transform.forward = Vector3.Lerp(base.transform.forward, m_targetFor, Mathf.Clamp(Time.deltaTime, 0f, 1f));
			}
			break;
		case OrderType.RUN:
		{
			// When the run's time has elapsed, chains a run to pos2 if one was given, otherwise
			// stops. count keeps this from firing again on later frames.
			if (m_delta >= m_CurOrder.animtime && m_CurOrder.count == 0)
			{
				if (m_CurOrder.pos2 != Vector3.zero)
				{
					Run(0f, m_CurOrder.pos2, 0f);
				}
				else
				{
					Stop(0f);
				}
				m_CurOrder.count++;
			}
			else if (m_Dubins != null)
			{
				// Samples the Dubins curve by normalised progress and takes the heading from the
				// step just moved.
				float progress = Mathf.Clamp(m_delta / m_CurOrder.animtime, 0f, 1f);
				Vector3 position = base.transform.position;
				Vector3 nextPosition = m_Dubins.GetPosition(progress);
				base.transform.position = nextPosition;
				if (Vector3.Distance(nextPosition, position) > 1.4013e-41f)
				{
					m_targetFor = (nextPosition - position).normalized;
				}
			}
			if (m_targetFor != Vector3.zero)
			{
				// The slerp weight grows with progress, so the facing locks onto the travel
				// direction by the end of the run.
				base.transform.forward = Vector3.Slerp(base.transform.forward, m_targetFor, Mathf.Clamp(m_delta / m_CurOrder.animtime, 0f, 1f));
			}
			break;
		}
		}
	}

	private void FixedUpdate()
	{
		// Runs first so that a newly promoted order is timed from this step on.
		ReserveOrder();
		m_fixeddelta += Time.fixedDeltaTime;
		switch (m_CurOrder.type)
		{
		case OrderType.ATTACK:
			// ATTACK and HIT last for animtime physics-seconds, then queue a STOP once.
			if (m_fixeddelta > m_CurOrder.animtime && m_CurOrder.count == 0)
			{
				m_CurOrder.count++;
				Stop(0f);
			}
			break;
		case OrderType.HIT:
			if (m_fixeddelta > m_CurOrder.animtime && m_CurOrder.count == 0)
			{
				m_CurOrder.count++;
				Stop(0f);
			}
			break;
		case OrderType.DIE:
			if (m_fixeddelta > m_CurOrder.animtime && m_CurOrder.count == 0)
			{
				m_CurOrder.count++;
				// A finished DIE becomes DEAD.
				MakeOrder(0f, OrderType.DEAD, Vector3.zero, 0f, 0f, Quaternion.identity, Vector3.zero, 0f);
			}
			break;
		case OrderType.DEAD:
			// DEAD destroys the GameObject only when m_deadDestory is set. DieDestory passes
			// destory: true to MakeOrder for this purpose.
			if (m_deadDestory)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			break;
		case OrderType.MOVE:
			// MOVE ends on time rather than on arrival. It chains to pos2 if set, otherwise it
			// stops.
			if (m_fixeddelta >= m_CurOrder.animtime && m_CurOrder.count == 0)
			{
				if (m_CurOrder.pos2 != Vector3.zero)
				{
					Move(0f, m_CurOrder.pos2, 0f, 0f);
				}
				else
				{
					Stop(0f);
				}
				m_CurOrder.count++;
			}
			break;
		case OrderType.INVALID:
		case OrderType.IDLE:
		case OrderType.STOP:
		case OrderType.STRAIGHT:
		case OrderType.RUN:
		case OrderType.VICTORY:
		case OrderType.MOVEATTACK:
			break;
		}
	}

	/// <summary>
	/// Fires one pooled shot from a local muzzle offset toward m_targetAttPos, tinted by side.
	/// m_Damage.m_AttackData must hold at least one entry, because its first target is passed to
	/// the shot.
	/// </summary>
	protected virtual void Attack(bool isFirst = false)
	{
		if (!IsAlive())
		{
			return;
		}
		float offset = 0f;
		if (m_lUID <= 0)
		{
			offset = 0f;
		}
		Vector3 targetPos = new Vector3(offset, 0f, -0.108f);
		offset = 0f;
		if (m_lUID <= 0)
		{
			offset = 0f;
		}
		// A hit on a unit whose UID is -1 or 0 aims 0.5 further along z; the other branches keep
		// the target position.
		Vector3 endPos = new Vector3(m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z + offset);
		if (m_attackMiss)
		{
			float missOffset = 0f;
			if (m_lUID == -1L || m_lUID == 0)
			{
				missOffset = 0f;
				endPos = new Vector3(m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z - missOffset);
			}
			else
			{
				offset = 0f;
				missOffset = 0f;
				if (m_isAttacker)
				{
					endPos = new Vector3(m_targetAttPos.x + offset, m_targetAttPos.y, m_targetAttPos.z - missOffset);
				}
				else
				{
					endPos = new Vector3(m_targetAttPos.x + offset, m_targetAttPos.y, m_targetAttPos.z + missOffset);
				}
			}
		}
		else if (m_lUID == -1L || m_lUID == 0)
		{
			endPos = new Vector3(m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z + 0.5f);
		}
		int kindValue = 0;
		// Radar replays use the radar shot from the BATTLE pool. Other replays use the torpedo in
		// rally combat and the cannon otherwise, taken from the mini-game FX pool.
		Recycler.KIND_OBJ kind_OBJ = 0;
		if (m_isReplayRadar)
		{
			kind_OBJ = Recycler.KIND_OBJ.Battle_ReplayRadarShot308;
			kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.BATTLE, (int)kind_OBJ);
		}
		else
		{
			kind_OBJ = ((!ReplayBattleStage_Radar.isRallyCombat) ? Recycler.KIND_OBJ.Battle_ReplayShotCannon2013 : Recycler.KIND_OBJ.Battle_ReplayShotTorpedo2016);
			kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.FX_MINIGAMEFX, (int)kind_OBJ);
		}
		GameObject shotObject = RecycleManager.Instance.AcquireInstance(kindValue);
		if (shotObject != null)
		{
			shotObject.SetActive(value: true);
			shotObject.transform.SetParent(FX_DM);
			BattleShot shot = shotObject.GetComponent<BattleShot>();
			if (shot == null)
			{
				shot = shotObject.AddComponent<BattleShot>();
			}
			if (shot != null)
			{
				// movevtime == 0 tells the shot it is the first of this attack; movevtime is then
				// incremented, so later missiles pass false.
				shot.ShotEnemy(m_isReplayRadar, kindValue, targetPos, endPos, m_Damage.m_AttackData[0].m_TargetUID, m_Damage.m_AttackData[0].m_eTargetType, m_lUID, m_eObjectType, m_CurOrder.movevtime == 0f, m_isAttacker ? BattleShot.SHOT_TRANSFORM_TYPE.SECOND : BattleShot.SHOT_TRANSFORM_TYPE.THIRD, ReplayBattleStage_Radar.isRallyCombat, m_attackMiss, isFirst);
			}
			m_CurOrder.movevtime += 1f;
		}
		if (shotObject == null)
		{
			return;
		}
		// Reading material creates a per-renderer material, so the tint does not spread to other
		// shots using the same material.
		MeshRenderer componentInChildren = shotObject.gameObject.GetComponentInChildren<MeshRenderer>();
		if (componentInChildren != null)
		{
			if (m_isAttacker)
			{
				componentInChildren.material.color = m_AttackerMissileColor;
			}
			else
			{
				componentInChildren.material.color = m_DefenderMissileColor;
			}
		}
		ParticleSystem componentInChildren2 = shotObject.gameObject.GetComponentInChildren<ParticleSystem>();
		if (componentInChildren2 != null)
		{
			// MainModule and MinMaxGradient are structs, so the modified gradient must be assigned
			// back for the colour to apply.
			ParticleSystem.MainModule main = componentInChildren2.main;
			ParticleSystem.MinMaxGradient startColor = main.startColor;
			if (m_isAttacker)
			{
				startColor.color = m_AttackerMissileColor;
			}
			else
			{
				startColor.color = m_DefenderMissileColor;
			}
			main.startColor = startColor;
		}
	}

	private void ReserveOrder()
	{
		if (m_ResOrder.type == OrderType.INVALID)
		{
			return;
		}
		// Time.deltaTime inside FixedUpdate equals the fixed step. A delay of 0.1 with 0.02-second
		// steps is therefore promoted after about five steps.
		m_ResOrder.delay -= Time.deltaTime;
		if (!(m_ResOrder.delay > 0f))
		{
			// Taken before m_fixeddelta is reset, so a HIT that replaces a HIT can keep the old
			// HIT's remaining time.
			float prevTimeLeft = m_CurOrder.animtime - m_fixeddelta;
			m_PrevOrder.Copy(m_CurOrder);
			m_CurOrder.Copy(m_ResOrder);
			m_ResOrder.Clear();
			m_fixeddelta = 0f;
			m_delta = 0f;
			bool crossFade = true;
			switch (m_CurOrder.type)
			{
			case OrderType.IDLE:
				// IDLE, DIE and MOVE drop any NavMesh path left over from the previous order.
				if (m_NMAgent != null && m_NMAgent.enabled && m_NMAgent.hasPath)
				{
					m_NMAgent.Stop();
					m_NMAgent.ResetPath();
				}
				break;
			case OrderType.DIE:
				if (m_NMAgent != null && m_NMAgent.enabled && m_NMAgent.hasPath)
				{
					m_NMAgent.Stop();
					m_NMAgent.ResetPath();
				}
				if (m_NMAgent != null)
				{
					m_NMAgent.enabled = false;
				}
				// Death hides the UI, unpicks the unit and plays an explosion sound, but only
				// while the unit is on screen.
				crossFade = false;
				DisableLines();
				if (_N3DFReplayHPDlg != null)
				{
					_N3DFReplayHPDlg.gameObject.SetActive(value: false);
				}
				if (_N3DFReplayDamageDlg != null)
				{
					_N3DFReplayDamageDlg.gameObject.SetActive(value: false);
				}
				Picking(on: false, 0L);
				if (ReplayMapMono.Instance.isInScreenPos(base.gameObject.transform.position) && ReplayMapMono.Instance.isInScreenPos(base.gameObject.transform.position))
				{
					// Random.Range with ints excludes its upper bound, so this picks sound names
					// battle13 to battle15.
					AudioManager.Instance.PlaySFX(base.gameObject, "battle" + UnityEngine.Random.Range(13, 16).ToString("D2"), AudioManager.ePlayType.OVERLAP, 0f, 1f, bStop: true);
					AudioManager.Instance.PlaySFX(base.gameObject, "battlecannon", AudioManager.ePlayType.OVERLAP, 0f, 1f, bStop: true);
				}
				break;
			case OrderType.RUN:
				DisableLines();
				m_Dubins = null;
				if (m_DubinsPath != null)
				{
					// Converts the current yaw from degrees to radians for the Dubins solver; for
					// example, 90 degrees becomes about 1.5708.
					float f = base.transform.eulerAngles.y * ((float)Math.PI / 180f);
					if (m_CurOrder.pos2 == Vector3.zero)
					{
						m_Dubins = m_DubinsPath.GetShortestDubinsPaths(m_fTurnRadius, base.transform.position, f, m_CurOrder.pos, m_CurOrder.heading);
					}
					else
					{
						m_Dubins = m_DubinsPath.GetShortestDubinsPaths(m_fTurnRadius, base.transform.position, f, m_CurOrder.pos, m_CurOrder.heading);
					}
				}
				if (m_Dubins != null)
				{
					if (m_CurOrder.movevtime > 0f)
					{
						// Without an explicit time, the run lasts path length divided by base
						// speed; for example, 1.5 units at 0.5 gives 3 seconds.
						m_CurOrder.animtime = m_CurOrder.movevtime;
					}
					else
					{
						m_CurOrder.animtime = m_Dubins.totalLength / m_MoveSpeed;
					}
				}
				break;
			case OrderType.MOVE:
				DisableLines();
				if (m_NMAgent != null && m_NMAgent.enabled && m_NMAgent.hasPath)
				{
					m_NMAgent.Stop();
					m_NMAgent.ResetPath();
				}
				if (m_NMAgent != null)
				{
					// An explicit time sets the agent speed to fit it: 2 units in 4 seconds gives
					// speed 0.5. Otherwise speed is 0.5 times the speed-up, and animtime is
					// distance divided by speed; 3 units at speed-up 2 gives 3 seconds.
					if (m_CurOrder.movevtime > 0f)
					{
						m_NMAgent.speed = Vector3.Distance(m_CurOrder.pos, base.transform.position) / m_CurOrder.movevtime;
						m_CurOrder.animtime = m_CurOrder.movevtime;
					}
					else
					{
						m_NMAgent.speed = m_MoveSpeed * ReplayBattleStage_Radar.speedup;
						m_CurOrder.animtime = Vector3.Distance(m_CurOrder.pos, base.transform.position) / m_NMAgent.speed;
					}
					m_NMAgent.stoppingDistance = 0f;
				}
				if (m_NMAgent != null && m_NMAgent.enabled && !m_NMAgent.hasPath)
				{
					m_NMAgent.destination = m_CurOrder.pos;
				}
				break;
			case OrderType.STRAIGHT:
				DisableLines();
				// STRAIGHT always starts from where the unit stands now, whatever pos the caller
				// passed.
				m_CurOrder.pos = base.transform.position;
				if (m_CurOrder.movevtime > 0f)
				{
					m_CurOrder.animtime = m_CurOrder.movevtime;
				}
				else
				{
					m_CurOrder.animtime = Vector3.Distance(m_CurOrder.pos2, m_CurOrder.pos) / m_MoveSpeed;
				}
				m_targetFor = (m_CurOrder.pos2 - m_CurOrder.pos).normalized;
				break;
			case OrderType.ATTACK:
				crossFade = false;
				m_targetAttPos = m_CurOrder.pos;
				// Any non-zero hit type marks the attack as a miss, which Attack and the shot use.
				m_attackMiss = ((m_Damage.m_AttackData[0].m_eTargetHitType != 0) ? true : false);
				if (ReplayMapMono.Instance.isInScreenPos(base.gameObject.transform.position))
				{
					AudioManager.Instance.PlaySFX(base.gameObject, "battle" + UnityEngine.Random.Range(1, 4).ToString("D2"), AudioManager.ePlayType.OVERLAP, 0f, 1f, bStop: true);
				}
				// The first shot leaves at once. Outside rally combat, each extra missile is
				// scheduled by name at a random 0 to 0.5 second delay.
				Attack(isFirst: true);
				if (!ReplayBattleStage_Radar.isRallyCombat)
				{
					for (int i = 1; i < m_iMissileCount; i++)
					{
						Invoke("AttackMissile", UnityEngine.Random.Range(0f, 0.5f));
					}
				}
				break;
			case OrderType.HIT:
				crossFade = false;
				if (ReplayMapMono.Instance.isInScreenPos(base.gameObject.transform.position))
				{
					AudioManager.Instance.PlaySFX(base.gameObject, "battle" + UnityEngine.Random.Range(13, 16).ToString("D2"), AudioManager.ePlayType.OVERLAP, 0f, 1f, bStop: true);
					if (m_isReplayRadar)
					{
						GameObject ringEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_Radar_ParticleRingPlane_Green309, ReplayMapMono.Instance.fmParent.gameObject, true, 5f);
						if (ringEffect != null)
						{
							ringEffect.transform.position = base.transform.position;
							ringEffect.transform.localRotation = Quaternion.identity;
						}
					}
				}
				break;
			}
			// Animation is skipped when there is no animator or clip name, but the order's side
			// effects above have already been applied.
			if (!(m_animator != null) || string.IsNullOrEmpty(m_CurOrder.aniname))
			{
				return;
			}
			if (m_PrevOrder.type == OrderType.HIT && m_CurOrder.type == OrderType.HIT)
			{
				// Back-to-back hits do not restart the clip; the new HIT only lasts as long as the
				// old one had left. For example, animtime 1.0 with 0.4 elapsed leaves 0.6.
				m_CurOrder.animtime = Mathf.Max(0f, prevTimeLeft);
			}
			else if (!crossFade)
			{
				// Hard cuts such as ATTACK, HIT and DIE rebind the animator so the clip starts
				// from a reset pose. Other orders blend over 0.05 seconds.
				m_animator.Rebind();
				m_animator.Play(m_CurOrder.aniname);
			}
			else
			{
				m_animator.CrossFade(m_CurOrder.aniname, 0.05f);
			}
		}
	}

	/// <summary>
	/// Sets up identity and side. m_isAttacker must be set before InitLineRender, which reads the
	/// field and not its parameter. The object type starts as eTYPE_NONE.
	/// </summary>
	public virtual void Init(bool isReplayRadar, CEachCombatObject combatObject, long lUID, int iKind, bool attacker)
	{
		m_isReplayRadar = isReplayRadar;
		m_combatObject = combatObject;
		m_eObjectType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_NONE;
		m_lUID = lUID;
		m_lKind = iKind;
		m_isAttacker = attacker;
		InitLineRender(m_isAttacker);
		if (m_isReplayRadar)
		{
			// The names of colliders whose trigger contacts count as incoming shots in
			// OnTriggerEnter.
			m_CollCheckPassName = "FX_R_Replay_Missile";
			m_CollCheckPassNameMulti = "FX_R_Replay_Missile";
		}
		else
		{
			m_CollCheckPassName = "FX_Field_ShipCannonball";
			m_CollCheckPassNameMulti = "FX_Field_ShipCannonball_Multi";
		}
	}

	/// <summary>
	/// Takes a path line from the FX pool and keeps it hidden until a target line is drawn. The
	/// line style differs by side.
	/// </summary>
	public void InitLineRender(bool isAttacker)
	{
		GameObject pathLine = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_Field_PathLine2002, FXManager.Instance.gameObject);
		if (m_lineRenderer == null)
		{
			m_lineRenderer = pathLine.GetComponent<BezierPathRenderer>();
			pathLine.transform.position = Vector3.zero;
			pathLine.SetActive(value: true);
			m_lineRenderer.enabled = false;
		}
		if (m_lineRenderer != null)
		{
			if (m_isAttacker)
			{
				m_lineRenderer.SetLineTypes(0, 0, 0.075f);
			}
			else
			{
				m_lineRenderer.SetLineTypes(2, 0, 0.075f);
			}
			m_lineRenderer.SetLineSpeed(1f);
		}
		else if (pathLine != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_Field_PathLine2002, pathLine);
		}
	}

	public void setLinePos(int line, int pos)
	{
		_line = line;
		_pos = pos;
	}

	private float easeInOutQuad(float start, float end, float value)
	{
		return value;
	}

	/// <summary>
	/// A death that is only reserved already counts, so IsAlive turns false as soon as DIE is
	/// queued.
	/// </summary>
	public bool IsDie()
	{
		if (m_ResOrder.type == OrderType.DIE)
		{
			return true;
		}
		if (m_CurOrder.type == OrderType.DIE)
		{
			return true;
		}
		return false;
	}

	public bool IsDead()
	{
		if (m_ResOrder.type == OrderType.DEAD)
		{
			return true;
		}
		if (m_CurOrder.type == OrderType.DEAD)
		{
			return true;
		}
		return false;
	}

	public bool IsAlive()
	{
		if (IsDie())
		{
			return false;
		}
		if (IsDead())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The helpers below each reserve one order kind through MakeOrder and return its result. The
	/// base MakeOrder returns 0.
	/// </summary>
	public float Stop(float delay)
	{
		return MakeOrder(delay, OrderType.STOP, Vector3.zero, 0f, 0f, Quaternion.identity, Vector3.zero, 0f);
	}

	public float Straight(float delay, Vector3 pos, float movetime)
	{
		return MakeOrder(delay, OrderType.STRAIGHT, pos, 0f, movetime, Quaternion.identity, pos, 0f);
	}

	public float Move(float delay, Vector3 pos, float heading, float movetime)
	{
		// MOVE needs a NavMeshAgent; its avoidance priority is taken from the unit's line index.
		SetNaviMesh(IsNaviMesh: true, _line);
		return MakeOrder(delay, OrderType.MOVE, pos, heading, movetime, Quaternion.identity, Vector3.zero, 0f);
	}

	public float Move2(float delay, Vector3 pos, float heading, Vector3 pos2, float heading2)
	{
		SetNaviMesh(IsNaviMesh: true, _line);
		return MakeOrder(delay, OrderType.MOVE, pos, heading, 0f, Quaternion.identity, pos2, heading2);
	}

	public float Run(float delay, Vector3 pos, float heading)
	{
		return MakeOrder(delay, OrderType.RUN, pos, heading, 0f, Quaternion.identity, Vector3.zero, 0f);
	}

	public float Run2(float delay, Vector3 pos, float heading, Vector3 pos2, float heading2)
	{
		return MakeOrder(delay, OrderType.RUN, pos, heading, 0f, Quaternion.identity, pos2, heading2);
	}

	public float Attack(float delay, Vector3 tPos)
	{
		return MakeOrder(delay, OrderType.ATTACK, tPos, 0f, 0f, Quaternion.identity, Vector3.zero, 0f);
	}

	public float Die(float delay = 0f)
	{
		return MakeOrder(delay, OrderType.DIE, Vector3.zero, 0f, 0f, Quaternion.identity, Vector3.zero, 0f);
	}

	public float DieDestory(float delay)
	{
		return MakeOrder(delay, OrderType.DIE, Vector3.zero, 0f, 0f, Quaternion.identity, Vector3.zero, 0f, destory: true);
	}

	public float Dead(float delay)
	{
		return MakeOrder(delay, OrderType.DEAD, Vector3.zero, 0f, 0f, Quaternion.identity, Vector3.zero, 0f);
	}

	public float Hit(float delay = 0f)
	{
		return MakeOrder(delay, OrderType.HIT, Vector3.zero, 0f, 0f, Quaternion.identity, Vector3.zero, 0f);
	}

	/// <summary>
	/// Dying or dead units do not celebrate; this returns 0 without reserving.
	/// </summary>
	public float Victory(float delay)
	{
		if (!IsAlive())
		{
			return 0f;
		}
		return MakeOrder(delay, OrderType.VICTORY, Vector3.zero, 0f, 0f, Quaternion.identity, Vector3.zero, 0f);
	}

	public virtual float MakeOrder(float delay, OrderType Order, Vector3 pos, float heading, float movevtime, Quaternion rot, Vector3 pos2, float heading2, bool destory = false)
	{
		return 0f;
	}

	/// <summary>
	/// Keeps the camera so that Update can turn the 3D dialogs toward it every frame; a null camera
	/// is ignored.
	/// </summary>
	public void LookAtCamera(Camera pCamera)
	{
		if (!(pCamera == null))
		{
			m_pCamera = pCamera;
			if (_N3DFReplayHPDlg != null)
			{
				_N3DFReplayHPDlg.LookAtCamera_3DUI(pCamera);
			}
			if (_N3DFReplayDamageDlg != null)
			{
				_N3DFReplayDamageDlg.LookAtCamera_3DUI(pCamera);
			}
		}
	}

	public virtual void OnClick()
	{
		// Looks up the replay stage by type name and reports the click only while the unit is
		// alive.
		CoState coState = GameMain.Instance.Stages.FindeState(Type.GetType("ReplayBattleStage_Radar"));
		if (coState != null)
		{
			ReplayBattleStage_Radar replayBattleStage_Radar = (ReplayBattleStage_Radar)coState;
			if (replayBattleStage_Radar != null && IsAlive())
			{
				replayBattleStage_Radar.OnObjectClick(m_eObjectType, m_lUID);
			}
		}
	}

	/// <summary>
	/// A pick with a UID of zero or less is ignored. Both picking marker children must exist or
	/// nothing changes. Unpicking also hides the target line.
	/// </summary>
	public virtual void Picking(bool on, long pickedshipID = 0L)
	{
		if (on && pickedshipID <= 0)
		{
			return;
		}
		if (NkUtil.GetChild(base.gameObject, "Picking_Attacker") == null || NkUtil.GetChild(base.gameObject, "Picking_Defender") == null)
		{
			return;
		}
		m_picked = on;
		m_lPickedObjectUID = pickedshipID;
		if (on)
		{
			NkUtil.GetChild(base.gameObject, "Picking_Attacker").gameObject.SetActive(m_isAttacker);
			NkUtil.GetChild(base.gameObject, "Picking_Defender").gameObject.SetActive(!m_isAttacker);
		}
		else
		{
			NkUtil.GetChild(base.gameObject, "Picking_Attacker").gameObject.SetActive(value: false);
			NkUtil.GetChild(base.gameObject, "Picking_Defender").gameObject.SetActive(value: false);
			DisableLines();
		}
	}

	/// <summary>
	/// The target line is shown when this unit is picked and has a positive attack target, or when
	/// the unit it has picked is its own attack target; either way the given target must be alive.
	/// </summary>
	public bool CheckIndicate(BattleObject targetObject)
	{
		if (m_picked && m_Damage.m_AttackData[0].m_TargetUID > 0 && targetObject != null && targetObject.IsAlive())
		{
			return true;
		}
		if (m_lPickedObjectUID == m_Damage.m_AttackData[0].m_TargetUID && targetObject != null && targetObject.IsAlive())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rebuilds the line only when the target changes, projecting both ends onto the x-z plane.
	/// DisableLines resets m_LineTarget to 0, so the next call draws again.
	/// </summary>
	public void GenerateTargetLine(long target, Vector3 pos1, Vector3 pos2)
	{
		if (m_LineTarget != target)
		{
			m_pathsLines.Clear();
			m_pathsLines.Add(new Vector2(pos1.x, pos1.z));
			m_pathsLines.Add(new Vector2(pos2.x, pos2.z));
			GenerateLines(m_pathsLines);
			m_LineTarget = target;
		}
	}

	public void DisableLines()
	{
		if (m_lineRenderer != null)
		{
			m_lineRenderer.enabled = false;
		}
		m_LineTarget = 0L;
	}

	private float GenerateLines(List<Vector2> paths)
	{
		if (m_lineRenderer != null)
		{
			m_lineRenderer.enabled = true;
			return m_lineRenderer.GenerateLines(paths, 0f, 0f);
		}
		return 0f;
	}

	/// <summary>
	/// Turns Vector3.Angle, which is 0 to 180 degrees, into a clockwise angle from 0 to 360. For
	/// example, a target 30 degrees to the left gives 330; a result just under 360 wraps to about
	/// 0.
	/// </summary>
	public float ContAngle(Vector3 fwd, Vector3 targetDir)
	{
		float angle = Vector3.Angle(fwd, targetDir);
		if (AngleDir(fwd, targetDir, Vector3.up) == -1)
		{
			angle = 360f - angle;
			if (angle > 359.9999f)
			{
				angle -= 360f;
			}
			return angle;
		}
		return angle;
	}

	/// <summary>
	/// The sign of the cross product projected on up gives the side: 1 for one side, -1 for the
	/// other and 0 when the directions are collinear.
	/// </summary>
	public int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		Vector3 v = Vector3.Cross(fwd, targetDir);
		float dot = Vector3.Dot(v, up);
		if (dot > 0.0)
		{
			return 1;
		}
		if (dot < 0.0)
		{
			return -1;
		}
		return 0;
	}

	private void OnTriggerEnter(Collider coll)
	{
		// Only colliders whose names contain the shot names set in Init count as shots.
		if (!coll.name.Contains(m_CollCheckPassName) && !coll.name.Contains(m_CollCheckPassNameMulti))
		{
			return;
		}
		BattleShot shot = coll.gameObject.GetComponent<BattleShot>();
		if (!(shot == null))
		{
			BattleShotArriveAction(shot.m_eTargetType, shot.tarShipId);
		}
	}

	public void BattleShotArriveAction(CEachCombatObject.eCOMBAT_OBJECT_TYPE eType, long lTargetID)
	{
		// Ignores shots aimed at another unit or object type.
		if (m_eObjectType != eType || lTargetID != m_lUID)
		{
			return;
		}
		// Dies when this shot removed HP and durability is at or below 0; otherwise it plays a
		// hit.
		if (m_Damage.m_decHPObject > 0 && m_Damage.m_ratioDurability <= 0f)
		{
			Die(0f);
		}
		else
		{
			Hit(0f);
		}
		// With no HP lost in any category the method returns here, without showing damage and
		// without clearing m_Damage.
		if (m_Damage.m_decHPObject <= 0 && m_Damage.m_decHPArmored <= 0 && m_Damage.m_decHPTank <= 0 && m_Damage.m_decHPArtillery <= 0)
		{
			return;
		}
		if (ReplayMapMono.Instance.isInScreenPos(base.gameObject.transform.position) && _N3DFReplayDamageDlg != null)
		{
			_N3DFReplayDamageDlg.setDamage(m_isAttacker, 0f, m_Damage.m_decHPObject);
		}
		if (_N3DFReplayHPDlg != null)
		{
			if (m_eObjectType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP)
			{
				CombatShip combatShip = m_combatObject as CombatShip;
				if (combatShip != null)
				{
					_N3DFReplayHPDlg.setSliderValue(m_Damage.m_ratioDurability, combatShip.GetCurCapGunpowder(), combatShip.GetCurSkillGauge(), combatShip.GetCurPreemptiveGauge());
				}
			}
			else
			{
				_N3DFReplayHPDlg.setSliderValue(m_Damage.m_ratioDurability, 0, 0, 0);
			}
		}
		// Clears the damage after displaying it, so the next shot's data starts empty.
		m_Damage.Clear();
	}

	/// <summary>
	/// Maps the durability ratio to effect levels: 0.05 gives fire, 0.3 gives smoke and 0.8 gives
	/// none. The bounds 0.1 and 0.6 fall in the heavier level.
	/// </summary>
	public void SetDamageLevel(float durabilityratio)
	{
		if (durabilityratio <= 0.1f)
		{
			SetDamageLevel(ShipAniController.DamageState.FIRE);
		}
		else if (durabilityratio <= 0.6f)
		{
			SetDamageLevel(ShipAniController.DamageState.SMOKE);
		}
		else
		{
			SetDamageLevel(ShipAniController.DamageState.OFF);
		}
	}

	private void SetDamageLevel(ShipAniController.DamageState dstate)
	{
		switch (dstate)
		{
		// OFF leaves any existing smoke or fire in place.
		case ShipAniController.DamageState.OFF:
			break;
		case ShipAniController.DamageState.SMOKE:
			if (damageEffectSmoke == null)
			{
				damageEffectSmoke = FXManager.Instance.AcquireInstance(dmgEffectKind, FX_DM.gameObject);
			}
			if (damageEffectSmoke != null)
			{
				damageEffectSmoke.transform.localEulerAngles = Vector3.zero;
			}
			if (damageEffectFire != null)
			{
				// Fire uses the pool kind right after dmgEffectKind, and must be released under
				// that same kind.
				FXManager.Instance.ReleaseInstance(dmgEffectKind + 1, damageEffectFire);
				damageEffectFire = null;
			}
			break;
		case ShipAniController.DamageState.FIRE:
			if (damageEffectSmoke != null)
			{
				FXManager.Instance.ReleaseInstance(dmgEffectKind, damageEffectSmoke);
				damageEffectSmoke = null;
			}
			if (damageEffectFire == null)
			{
				damageEffectFire = FXManager.Instance.AcquireInstance(dmgEffectKind + 1, FX_DM.gameObject);
			}
			if (damageEffectFire != null)
			{
				damageEffectFire.transform.localEulerAngles = Vector3.zero;
			}
			break;
		}
	}

	public void ReleaseDamageEffect()
	{
		if (damageEffectSmoke != null)
		{
			FXManager.Instance.ReleaseInstance(dmgEffectKind, damageEffectSmoke);
			damageEffectSmoke = null;
		}
		if (damageEffectFire != null)
		{
			FXManager.Instance.ReleaseInstance(dmgEffectKind + 1, damageEffectFire);
			damageEffectFire = null;
		}
	}

	/// <summary>
	/// Stops smoke and fire from looping so they fade out instead of being cut off. This is done
	/// only while the unit is on screen, and the effects stay held until ReleaseDamageEffect.
	/// </summary>
	public void ExtinctDamageEffect()
	{
		if (!ReplayMapMono.Instance.isInScreenPos(base.gameObject.transform.position))
		{
			return;
		}
		if (damageEffectSmoke != null)
		{
			ParticleSystem smoke = damageEffectSmoke.transform.FindChildRecursive("Smoke").GetComponent<ParticleSystem>();
			if (smoke != null)
			{
				ParticleSystem.MainModule main = smoke.main;
				main.loop = false;
			}
		}
		if (damageEffectFire != null)
		{
			ParticleSystem fire = damageEffectFire.transform.FindChildRecursive("Fire").GetComponent<ParticleSystem>();
			if (fire != null)
			{
				ParticleSystem.MainModule main2 = fire.main;
				main2.loop = false;
			}
			ParticleSystem fireSmoke = damageEffectFire.transform.FindChildRecursive("Smoke").GetComponent<ParticleSystem>();
			if (fireSmoke != null)
			{
				ParticleSystem.MainModule main3 = fireSmoke.main;
				main3.loop = false;
			}
		}
	}
}
