using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a field fleet's squadron: its slots of aircraft (each kind owns four of the twelve), the
/// group's animator, the missiles its aircraft fire at the fleet's target with the hit there, and
/// each aircraft's damage smoke or fire.
/// </summary>
public class FSquadronAniController : MonoBehaviour
{
	private const Recycler.KIND_OBJ KIND_MISSILE = Recycler.KIND_OBJ.FX_Field_Aircraft_Missile01;
	private const Recycler.KIND_OBJ KIND_MISSILE_HIT = Recycler.KIND_OBJ.FX_Field_MissileHit;
	private const Recycler.KIND_OBJ KIND_DAMAGE_SMOKE = Recycler.KIND_OBJ.FX_Field_ShipDurability01;
	private const Recycler.KIND_OBJ KIND_DAMAGE_FIRE = Recycler.KIND_OBJ.FX_Field_ShipDurability02;

	public enum AttackState
	{
		NONE = 0,
		ATTACK,
	}

	public enum DamageState
	{
		OFF,
		SMOKE,
		FIRE,
	}

	public Transform[] m_AircraftTransform = new Transform[FleetCommand.m_ciMaxAircraftCount];
	public RecycleProp[] m_AircraftObjectRecycle = new RecycleProp[FleetCommand.m_ciMaxAircraftCount];
	public Animator AircraftAnimator;

	private AttackState curAttackState = AttackState.NONE;
	private Vector3 targetPos;
	private readonly Dictionary<GameObject, GameObject> damageSmoke = new Dictionary<GameObject, GameObject>();
	private readonly Dictionary<GameObject, GameObject> damageFire = new Dictionary<GameObject, GameObject>();

	void Awake()
	{
		if (AircraftAnimator == null)
			AircraftAnimator = GetComponentInChildren<Animator>();
	}

	void OnDisable()
	{
		curAttackState = AttackState.NONE;
		CancelInvoke();
	}

	public void RunAnimation(string name)
	{
		if (AircraftAnimator != null)
			AircraftAnimator.Play(name, 0);
	}

	/// <summary>
	/// Each shown aircraft fires a missile, and after the flight the hit shows at the fleet's
	/// target. A repeated ATTACK waits until the strike ends.
	/// </summary>
	public void SetAttackEffect(AttackState astate, FleetCommand fcmd)
	{
		if (curAttackState == astate)
			return;

		curAttackState = astate;
		if (curAttackState == AttackState.NONE || fcmd == null)
		{
			CancelInvoke();
			curAttackState = AttackState.NONE;
			return;
		}

		targetPos = fcmd.GetCarrierEndPos();
		for (int i = 0; i < m_AircraftTransform.Length; i++)
		{
			Transform aircraft = m_AircraftTransform[i];
			if (aircraft == null || !aircraft.gameObject.activeInHierarchy)
				continue;

			GameObject fx = FXManager.Instance.AcquireInstance(KIND_MISSILE, aircraft.gameObject, true, 2f, -1);
			if (fx != null)
			{
				fx.transform.localPosition = Vector3.zero;
				fx.transform.rotation = Quaternion.LookRotation(targetPos - aircraft.position);
			}
		}

		Invoke("missile_hit_target", Random.Range(0.4f, 0.5f));
		Invoke("end_attack", Random.Range(1.4f, 1.6f));
	}

	private void missile_hit_target()
	{
		GameObject fx = FXManager.Instance.AcquireInstance(KIND_MISSILE_HIT, null, true, 2f, -1);
		if (fx != null)
			fx.transform.position = targetPos;
	}

	private void end_attack()
	{
		curAttackState = AttackState.NONE;
		CancelInvoke();
	}

	/// <summary>
	/// Smoke on the aircraft for SMOKE, smoke and fire for FIRE, nothing for OFF.
	/// </summary>
	public void SetDamageLevel(GameObject aircraft, DamageState dstate)
	{
		if (aircraft == null)
			return;

		Release(damageSmoke, KIND_DAMAGE_SMOKE, aircraft);
		Release(damageFire, KIND_DAMAGE_FIRE, aircraft);

		if (dstate >= DamageState.SMOKE)
			Acquire(damageSmoke, KIND_DAMAGE_SMOKE, aircraft);
		if (dstate == DamageState.FIRE)
			Acquire(damageFire, KIND_DAMAGE_FIRE, aircraft);
	}

	public void ReleaseAllEffect()
	{
		CancelInvoke();
		curAttackState = AttackState.NONE;
		foreach (GameObject aircraft in new List<GameObject>(damageSmoke.Keys))
			Release(damageSmoke, KIND_DAMAGE_SMOKE, aircraft);
		foreach (GameObject aircraft in new List<GameObject>(damageFire.Keys))
			Release(damageFire, KIND_DAMAGE_FIRE, aircraft);
	}

	private static void Acquire(Dictionary<GameObject, GameObject> effects, Recycler.KIND_OBJ kind, GameObject aircraft)
	{
		GameObject fx = FXManager.Instance.AcquireInstance(kind, aircraft, true, -1);
		if (fx == null)
			return;
		fx.transform.localEulerAngles = Vector3.zero;
		effects[aircraft] = fx;
	}

	private static void Release(Dictionary<GameObject, GameObject> effects, Recycler.KIND_OBJ kind, GameObject aircraft)
	{
		GameObject fx;
		if (!effects.TryGetValue(aircraft, out fx))
			return;
		effects.Remove(aircraft);
		if (fx != null)
			FXManager.Instance.ReleaseInstance(kind, fx);
	}
}
