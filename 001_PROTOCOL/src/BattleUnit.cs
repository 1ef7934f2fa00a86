/*
 * Moves one replay soldier or vehicle through a two-slot order queue. MakeOrder and MoveAttack
 * write a reserved order into m_ResOrder and return how long its animation plus delay lasts.
 * ReservOrder counts that delay down by frame time, then promotes the reservation into m_CurOrder,
 * applies the order's sound, NavMeshAgent and facing changes, and starts its animation.
 * MoveTransform and MoveAttackTransform steer the agent for the current order and report whether
 * movement should continue. FindNearEnemy searches a dictionary of enemy GameObject lists for the
 * closest enemy whose current order isn't DIE.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Framework;
using DEFINE;

public class BattleUnit : BattleObject
{
	public GameDefine.eUNIT_CLASS_TYPE m_unitClass;	// unit의 classification (군인, 기갑)
	private float      m_StopDistance;                  // 얼마까지 도달하면 멈출건지
	private GameObject m_TargetUnit = null;             // 찾은 Target
	public Dictionary<int, List<GameObject>> m_EnemyUnits; // 적유닛리스트 TGT검색을 위해;

	/// <summary>
	/// Initialised to true; while true, idle, attack and victory orders pick one of two animation
	/// variants at random, and death spawns no impact effect.
	/// </summary>
	bool m_IsNaviMesh = true;

	/// <summary>
	/// The walk speed is used for every move-attack class, and the run speed for a MOVE order that
	/// has no duration.
	/// </summary>
	public float m_WalkSpeed = 1.6f;
	public float m_RunSpeed = 4.57f;
	/// <summary>
	/// Countdown that decides when MoveAttackTransform re-runs the target search.
	/// </summary>
	int checkFind = 1;


	private Ray r;
	void OnDrawGizmos()
	{
        
	}

	void Awake()
	{
		// Found on this object or a child; with a null animator, orders take no time and play
		// nothing.
		m_animator = GetComponentInChildren<Animator>();
	}

	public override void Init(bool isReplayRadar, CEachCombatObject combatObject, long lUnitID, int iUnitKind, bool attacker )
	{
        m_isReplayRadar = isReplayRadar;
        m_combatObject = combatObject;

        m_eObjectType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_UNIT;
		m_lUID = lUnitID;
		// The kind argument is read as the unit class, which picks the move-attack animation and
		// the attack sounds.
		m_unitClass = (GameDefine.eUNIT_CLASS_TYPE)iUnitKind;
		m_isAttacker = attacker;

        if(m_isReplayRadar)
        {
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
    /// Counts a unit as dead as soon as a DIE order is reserved, before that order becomes current.
    /// </summary>
    public bool Dead()
    {
        if (m_ResOrder.type == OrderType.DIE)
            return true;
        if (m_CurOrder.type == OrderType.DIE)
            return true;
        return false;
	}
	// delay: 대기시간
	// distance : 도착지점
	public float MoveAttack(float delay, float distance, Dictionary<int, List<GameObject>> enemyUnits)
	{
		// Stores the stop distance and enemy lists, picks the nearest target, and reserves a
		// MOVEATTACK order; the returned value is MakeOrder's duration.
		m_StopDistance = distance;
		m_EnemyUnits = enemyUnits;
		FindNearEnemy();

		return MakeOrder(delay, OrderType.MOVEATTACK, Vector3.zero, 0.0f, 0.0f, Quaternion.identity, Vector3.zero, 0.0f);
	}

	// override!!
	public override float MakeOrder(float delay, OrderType Order, Vector3 pos, float heading, float movevtime, Quaternion rot, Vector3 pos2, float heading2, bool destory = false)
	{
		//1번째 매복오더 세팅일때 Destory체크
		if (destory)
		{
			// Only a true value is stored, so a later call with false leaves m_deadDestory set.
			m_deadDestory = destory;
		}

		// 죽음에 대한 요청이면 기본 Init상태에만 선언이 가능하므로
		if (IsDead())
			return 0.0f;

        // Once the unit is dying, only a DEAD order is accepted, while the IsDead check above
        // blocks every order, DEAD included.
        if (IsDie() && Order != OrderType.DEAD)
        {
            return 0.0f;
        }

		// 중복 대기 차단
        if (m_ResOrder.type == Order)
			return 0.0f;

		// 정지 오더라면 대기 모션으로 변경, 다른거라면 아무처리도 없이 끝냄
		if (Order == OrderType.STOP)
		{
			// STOP replaces only an empty reservation and does so with IDLE; if anything is
			// already reserved, STOP is dropped.
			if (m_ResOrder.type != OrderType.NONE)
				return 0.0f;

			Order = OrderType.IDLE;
		}

		// Orders with no case below, and move-attack for a class other than the three listed, get
		// an empty clip name.
		string animationName = string.Empty;
		switch (Order)
		{
		case OrderType.IDLE:
			if (m_IsNaviMesh)
			{
				// Random.Range with int arguments excludes the upper bound, so this yields 0 or 1.
				switch (UnityEngine.Random.Range(0, 2))
				{
				case 0:
					animationName = "Idle01";
					break;
				case 1:
					animationName = "Idle02";
					break;
				}
			}
			else
				animationName = "Idle01";
			break;

		case OrderType.ATTACK:
			if (m_IsNaviMesh)
			{
				switch (UnityEngine.Random.Range(0, 2))
				{
				case 0:
					animationName = "Attack01";
					break;
				case 1:
					animationName = "Attack02";
					break;
				}
			}
			else
				animationName = "Attack01";
			break;

		case OrderType.RUN:
			animationName = "Run";
			break;

		case OrderType.HIT:
				animationName = "Army_Damage";
			break;

		case OrderType.DIE:
				animationName = "Army_Die";
			break;

		case OrderType.VICTORY:
			if (m_IsNaviMesh)
			{
				switch (UnityEngine.Random.Range(0, 2))
				{
				case 0:
					animationName = "Victory01";
					break;
				case 1:
					animationName = "Victory02";
					break;
				}
			}
			else
				animationName = "Victory01";
			break;

		case OrderType.MOVE:
			animationName = "Run";
			break;

		case OrderType.MOVEATTACK:
			switch (m_unitClass)
			{
			case GameDefine.eUNIT_CLASS_TYPE.INFANTRY:
				animationName = "Run";
				break;
			case GameDefine.eUNIT_CLASS_TYPE.MOUNTED:
				animationName = "Run";
				break;
			case GameDefine.eUNIT_CLASS_TYPE.WHEELED_VEHICLE:
				animationName = "Walk";
				break;
			}
			break;
		default:
			animationName = string.Empty;
			break;
		}

		// The duration is the matching clip's length plus delay, so a 0.8 s Run clip with delay
		// 0.5 returns 1.3. With no animator, an empty name or no clip of that name, it returns 0,
		// yet the order is still reserved and its delay still counts down in ReservOrder.
		float time = 0.0f;
		float end = 0.0f;
		if (m_animator != null && string.IsNullOrEmpty(animationName) == false)
		{
			AnimationClip[] clips = m_animator.runtimeAnimatorController.animationClips;
			for (int index = 0; index < clips.Length; index++)
			{
				AnimationClip pClip = clips[index];
				if (pClip.name != animationName)
					continue;

				end = pClip.length;
				time = end + delay;
				break;
			}
		}

		// Only type, move time, clip length, delay, position and clip name are kept; heading, rot,
		// pos2 and heading2 are not stored here.
		m_ResOrder.Clear();
		m_ResOrder.type = Order;
		m_ResOrder.movevtime = movevtime;
		m_ResOrder.animtime = end;
		m_ResOrder.delay = delay;
		m_ResOrder.pos = pos;
		m_ResOrder.aniname = animationName;

		return time;
	}

    /// <summary>
    /// Subtracts Time.deltaTime from the reserved delay on each call. When the delay reaches zero
    /// or below, it copies the reservation into m_CurOrder, clears the reservation and restarts
    /// m_fixeddelta at zero, then applies the effects of the new order.
    /// </summary>
    private void ReservOrder()
    {
        if (m_ResOrder.type == OrderType.NONE)
            return;
        m_ResOrder.delay -= Time.deltaTime;
        if (m_ResOrder.delay > 0.0f)
            return;
        m_CurOrder.Copy(m_ResOrder);
        m_ResOrder.Clear();
        m_fixeddelta = 0.0f;

        bool transition = true;
        switch (m_CurOrder.type)
        {
            case OrderType.IDLE:
                {
                    // Idle stops the agent and clears any current path so the unit stands still.
                    if (m_NMAgent != null && m_NMAgent.enabled == true)
                    {
                        if (m_NMAgent.hasPath == true)
                        {
                            m_NMAgent.Stop();
                            m_NMAgent.ResetPath();
                        }
                    }
                }
                break;
            case OrderType.DIE:
                {
                    // Range(16, 18) gives 16 or 17, so this plays battle16 or battle17.
                    AudioManager.Instance.PlaySFX(gameObject, "battle" + UnityEngine.Random.Range(16, 18).ToString("D2"));

                    // The impact effect is spawned only when m_IsNaviMesh is false and the unit's
                    // position is on screen.
                    if (!m_IsNaviMesh)
                    {
                        if (ReplayMapMono.Instance.isInScreenPos(transform.position))
                        {
                            Recycler.KIND_OBJ kindFx = 0;
                            if (ReplayBattleStage_Radar.isRallyCombat)
                            {
                                kindFx = Recycler.KIND_OBJ.FX_R_Replay_IN_Rally;
                            }
                            else
                            {
                                kindFx = Recycler.KIND_OBJ.FX_R_Replay_IN;
                            }

                            GameObject inFxObj = FXManager.Instance.AcquireInstance(kindFx, ReplayMapMono.Instance.fmParent.gameObject, true, 5.0f);
                            if (inFxObj != null)
                            {
                                inFxObj.transform.position = transform.position;
                                inFxObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
                            }
                        }
                    }

                    if (m_NMAgent != null)
                    {

                        if (m_NMAgent.enabled == true)
                        {
                            if (m_NMAgent.hasPath == true)
                            {
                                m_NMAgent.Stop();
                                m_NMAgent.ResetPath();
                            }                            
                        }
                        // The agent is disabled after its path is cleared, so it no longer moves a
                        // dead unit.
                        m_NMAgent.enabled = false;
                    }

                }
                break;
            case OrderType.HIT:
                {
                    AudioManager.Instance.PlaySFX(gameObject, "battle" + UnityEngine.Random.Range(16, 18).ToString("D2"));
                    // HIT restarts its clip from the beginning through Rebind and Play instead of
                    // cross-fading into it.
                    transition = false;
                }
                break;
            case OrderType.ATTACK:
                {
                    // When the target is missing or dying and a new one is found, the unit turns
                    // to face it; otherwise it keeps its current facing.
                    if (checkTargetDie() && FindNearEnemy())
                    {
                        //타겟 바라보기.
                        Vector3 targetDir = (m_TargetUnit.transform.position - transform.position).normalized;
                        transform.forward = targetDir;
                    }

                    if (m_NMAgent != null)
                    {
                        if (m_NMAgent.enabled == true)
                        {
                            if (m_NMAgent.hasPath == true)
                            {
                                m_NMAgent.Stop();
                                m_NMAgent.ResetPath();
                            }
                        }
                    }

                    switch (m_unitClass)
                    {
                        case GameDefine.eUNIT_CLASS_TYPE.INFANTRY:
                        case GameDefine.eUNIT_CLASS_TYPE.MOUNTED:
                            // Infantry and mounted units play battle04 to battle06, and wheeled
                            // vehicles play battle10 to battle12.
                            AudioManager.Instance.PlaySFX(gameObject, "battle" + UnityEngine.Random.Range(4, 7).ToString("D2"), AudioManager.ePlayType.OVERLAP, 0.5f);
                            break;
                        case GameDefine.eUNIT_CLASS_TYPE.WHEELED_VEHICLE:
                            if (!m_IsNaviMesh)
                                AudioManager.Instance.PlaySFX(gameObject, "battle" + UnityEngine.Random.Range(10, 13).ToString("D2"), AudioManager.ePlayType.OVERLAP, 0.6666667f);
                            else
                                AudioManager.Instance.PlaySFX(gameObject, "battle" + UnityEngine.Random.Range(10, 13).ToString("D2"), AudioManager.ePlayType.OVERLAP, 0.5f);
                            break;
                    }
                    
                }
                break;
            case OrderType.MOVE:
                {
                    if (m_NMAgent != null)
                    {
                        // With a duration, the speed is set so the unit arrives on time: a target
                        // 8 units away over 2 s gives speed 4.
                        if (m_CurOrder.movevtime > 0.0f)
                            m_NMAgent.speed = Vector3.Distance(m_CurOrder.pos, transform.position) / m_CurOrder.movevtime;
                        else
                            m_NMAgent.speed = m_RunSpeed;
                        // A stopping distance of zero makes the agent go all the way to the order
                        // position.
                        m_NMAgent.stoppingDistance = 0;
                    }
                }
                break;
            case OrderType.MOVEATTACK:
                {
                    if (m_NMAgent != null)
                    {
                        switch (m_unitClass)
                        {
                            case GameDefine.eUNIT_CLASS_TYPE.INFANTRY:
                                m_NMAgent.speed = m_WalkSpeed;
                                break;
                            case GameDefine.eUNIT_CLASS_TYPE.MOUNTED:
                                m_NMAgent.speed = m_WalkSpeed;
                                break;
                            case GameDefine.eUNIT_CLASS_TYPE.WHEELED_VEHICLE:
                                m_NMAgent.speed = m_WalkSpeed;
                                break;
                        }
                    }
                }
                break;
            case OrderType.VICTORY:
                // Picks battle07 to battle09.
                AudioManager.Instance.PlaySFX(gameObject, "battle" + UnityEngine.Random.Range(07, 10).ToString("D2"));
                break;
        }

        if (m_animator != null && string.IsNullOrEmpty(m_CurOrder.aniname) == false)
        {
            if (transition)
            {
                // Every order except HIT blends into its clip over 0.4 s.
                m_animator.CrossFade(m_CurOrder.aniname, 0.4f);
            }
            else
            {
                m_animator.Rebind();
                m_animator.Play(m_CurOrder.aniname);
            }
        }
    }

	/// <summary>
	/// Returns whether the MOVE should continue: false once a timed order's m_fixeddelta has
	/// reached its move time, and true otherwise, including for untimed orders. The destination is
	/// set only while the agent has no path, so an existing path is never replaced.
	/// </summary>
	private bool MoveTransform()
	{
		Vector3 dir = (m_CurOrder.pos - transform.position).normalized;

		if (m_CurOrder.movevtime > 0.0f && m_fixeddelta >= m_CurOrder.movevtime)
			return false;

		if (m_NMAgent != null)
		{
			if (m_NMAgent.enabled == true)
			{
				if (m_NMAgent.hasPath == false)
				{
					m_NMAgent.destination = m_CurOrder.pos;
				}
			}
		}

		return true;
	}

	private bool MoveAttackTransform()
	{
		if (m_EnemyUnits == null || m_TargetUnit == null)
			return false;

		// checkFind starts at 1, so the first call keeps the current target and drops the counter
		// to 0. Every later call finds 0, resets it and re-runs FindNearEnemy before decrementing
		// again, and a failed search returns false with no target left.
		if(checkFind <= 0)
		{
			checkFind = 1;
			if (FindNearEnemy() == false)
				return false;
		}
		checkFind--;

		//타겟 바라보기.
		Vector3 targetDir = (m_TargetUnit.transform.position - transform.position).normalized;
		transform.forward = targetDir;

		if (m_NMAgent != null)
		{
			if (m_NMAgent.enabled == true)
			{
				if (m_NMAgent.hasPath == false)
				{
					// The target's position is taken only when the agent has no path, so the path
					// is not re-aimed at a moving target on each call.
					m_NMAgent.destination = m_TargetUnit.transform.position;
				}
			}
		}

		// True means keep moving: with a stop distance of 2, a target 5 away returns true and one
		// 1.5 away returns false.
		if (Mathf.Abs(Vector3.Distance(m_TargetUnit.transform.position, transform.position)) > m_StopDistance)
			return true;

		return false;
	}

	/// <summary>
	/// Returns true when the target needs replacing, meaning none is set or its current order is
	/// DIE; the target is expected to carry a BattleUnit component.
	/// </summary>
	private bool checkTargetDie()
	{
		if (m_TargetUnit == null)
			return true;

		BattleUnit enemy = m_TargetUnit.GetComponent<BattleUnit>();
		if (enemy.m_CurOrder.type == OrderType.DIE)
			return true;

		return false;
	}

	private bool FindNearEnemy()
	{
		if (m_EnemyUnits == null)
			return false;

		// The target is cleared first, so a search that finds no candidate leaves no target.
		m_TargetUnit = null;
		// Starting bound for the search, so an enemy 10000 units or more away is never picked.
		float nearDistance = 10000;

		Dictionary<int, List<GameObject>>.ValueCollection values = m_EnemyUnits.Values;
		foreach (List<GameObject> unitList in values)
		{
			foreach (GameObject enemyUnit in unitList)
			{
				float distance = Mathf.Abs(Vector3.Distance(transform.position, enemyUnit.transform.position));
				// The DIE check runs only for closer candidates, and a dying unit is skipped
				// without lowering the bound.
				if (nearDistance > distance)
				{
					BattleUnit enemy = enemyUnit.GetComponent<BattleUnit>();
					if (enemy.m_CurOrder.type == OrderType.DIE)
						continue;

					nearDistance = distance;
					m_TargetUnit = enemyUnit;
				}
			}
		}

		if (m_TargetUnit != null)
			return true;

		return false;
	}
}
