/*
 * Drives a ship's combat visuals: cannon volleys with sound, a delayed hit effect on the target,
 * smoke and fire damage effects, its Animator and an optional effect object. Effects are requested
 * from FXManager for EffectDummyRoot. SetShipKind should come first, because the ship kind selects
 * the cannon count in Datas.ShipInfo and widens the muzzle spread. Attack timing is built from
 * Invoke calls, and CancelInvoke in end_attack, OnEnable and OnDisable drops any call still
 * pending.
 */
using UnityEngine;

public class AircraftAniController : MonoBehaviour
{
	private const Recycler.KIND_OBJ KIND_CANNON_FIRE = (Recycler.KIND_OBJ)2012;
	private const Recycler.KIND_OBJ KIND_CANNON_HIT = (Recycler.KIND_OBJ)2212;
	private const Recycler.KIND_OBJ KIND_DAMAGE_SHIP = (Recycler.KIND_OBJ)2220;
	private const Recycler.KIND_OBJ KIND_DAMAGE_TERRITORY_SHIP = (Recycler.KIND_OBJ)2120;

	void Start()
	{
		// Without an effect root the Animator is never looked up, so RunAnimation and
		// RunFlyAnimation do nothing on this object.
		if (EffectDummyRoot == null)
			return;

		AircraftAnimator = GetComponentInChildren<Animator>();
	}

	void OnEnable()
	{
		CancelInvoke();
		targetFO = null;
	}

	void OnDisable()
	{
		targetFO = null;
		curAttackState = AttackState.NONE;
		CancelInvoke();
	}

	/// <summary>
	/// Stays -1 until SetShipKind is called, and serves both as the Datas.ShipInfo key and in the
	/// spread formula of attack_cannon.
	/// </summary>
	int shipKind = -1;

	public void SetShipKind(int kind) { shipKind = kind; }
	
	public enum AttackState
	{
		NONE = 0,
		ATTACK,
	}
	private AttackState curAttackState = AttackState.NONE;
	
	public void SetAttackEffect( AttackState astate, FieldObject fo )
	{
		// A repeated state is ignored, so while ATTACK is current a further ATTACK call starts
		// nothing until end_attack resets the state to NONE after 0.8 to 0.9 seconds.
		if (curAttackState == astate)
			return;

		curAttackState = astate;
		if (curAttackState == AttackState.NONE)
		{
			CancelInvoke();
			return;
		}

		attack_cannon();

		Datas.ShipInfoData shipInfo = Datas.ShipInfo.Find(shipKind);
		if (shipInfo == null)
		{
			// With no ship info only the immediate shot happens: end_attack clears the state and
			// cancels everything, and no hit is scheduled.
			end_attack();
			return;
		}

		// One shot has already fired, and each extra cannon gets its own later window. For
		// example, SpecCannonCount 3 adds shots at 0.05 to 0.1 s and 0.1 to 0.15 s, and any count
		// above 5 still gives five shots.
		if (shipInfo.SpecCannonCount >= 2)
			Invoke("attack_cannon", Random.Range(0.05f, 0.1f));
		if (shipInfo.SpecCannonCount >= 3)
			Invoke("attack_cannon", Random.Range(0.1f, 0.15f));
		if (shipInfo.SpecCannonCount >= 4)
			Invoke("attack_cannon", Random.Range(0.15f, 0.2f));
		if (shipInfo.SpecCannonCount >= 5)
			Invoke("attack_cannon", Random.Range(0.2f, 0.25f));

		Invoke("end_attack", Random.Range(0.8f, 0.9f));

		// After a hit, targetFO holds this object's own transform, which skips scheduling another
		// hit until OnEnable or OnDisable sets it back to null.
		if (fo != null && targetFO != transform)
		{
			targetFO = FieldObject.GetFieldTargetTransform(fo);
			Invoke("cannon_hit_target", Random.Range(0.18f, 0.25f));
		}
	}
	
	public Transform EffectDummyRoot;

	private void attack_cannon()
	{
		if (EffectDummyRoot == null)
			return;

		GameObject fx = FXManager.Instance.AcquireInstance(KIND_CANNON_FIRE, EffectDummyRoot.gameObject, true, 2f, -1);
		// Random.Range with integers excludes the upper bound, so the clip is one of battle01 to
		// battle03.
		AudioManager.Instance.Play3DSound(gameObject, "battle" + Random.Range(1, 4).ToString("D2"), false, 3, 20, 1f, 0f);

		if (fx != null)
		{
			fx.transform.localPosition = Vector3.zero;
			fx.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

			// Shots scatter sideways by up to plus or minus spread; for example, shipKind 4 gives
			// 0.1 + 4 × 0.0175 = 0.17.
			float spread = 0.1f + shipKind * 0.0175f;
			fx.transform.localPosition = new Vector3(Random.Range(-spread, spread), 0f, 0f);

			if (curAttackState == AttackState.ATTACK)
				fx.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
	}
	
	private Transform targetFO = null;
	
	private void cannon_hit_target()
	{
		if (targetFO == null)
			return;

		// The hit effect gets no anchor object and is placed at the target's world position with
		// the target's local scale.
		GameObject fx = FXManager.Instance.AcquireInstance(KIND_CANNON_HIT, null, true, -1);
		fx.transform.position = targetFO.transform.position;
		fx.transform.localScale = targetFO.localScale;

		targetFO = transform;
	}
	private void end_attack()
	{
		curAttackState = AttackState.NONE;
		CancelInvoke();
	}
		
	public enum DamageState
	{
		OFF,
		SMOKE,
		FIRE,
	}
	
	private Recycler.KIND_OBJ dmgEffectKind;
	private GameObject damageEffectSmoke = null;
	private GameObject damageEffectFire = null;
	public void ReleaseAllEffect()
	{
		ReleaseDamageEffect();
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
	/// With an effect root, each call releases both effects and rebuilds them. SMOKE gives smoke
	/// only, and FIRE gives smoke from the first block, since FIRE is declared after SMOKE, plus
	/// fire of the next kind. Without a root only OFF has an effect, which is to release what
	/// exists.
	/// </summary>
	public void SetDamageLevel( DamageState dstate, bool isTerritoryShip )
	{
		dmgEffectKind = KIND_DAMAGE_SHIP;
		if (isTerritoryShip)
			dmgEffectKind = KIND_DAMAGE_TERRITORY_SHIP;

		if (dstate == DamageState.OFF)
			ReleaseDamageEffect();

		if (EffectDummyRoot == null)
			return;

		ReleaseDamageEffect();

		if (dstate >= DamageState.SMOKE)
		{
			if (damageEffectSmoke == null)
				damageEffectSmoke = FXManager.Instance.AcquireInstance(dmgEffectKind, EffectDummyRoot.gameObject, false, -1);

			if (damageEffectSmoke != null)
				damageEffectSmoke.transform.localEulerAngles = Vector3.zero;

			if (damageEffectFire != null && dstate == DamageState.SMOKE)
			{
				FXManager.Instance.ReleaseInstance(dmgEffectKind + 1, damageEffectFire);
				damageEffectFire = null;
			}
		}

		if (dstate == DamageState.FIRE)
		{
			if (damageEffectSmoke == null)
				damageEffectSmoke = FXManager.Instance.AcquireInstance(dmgEffectKind, EffectDummyRoot.gameObject, false, -1);

			if (damageEffectFire == null)
				damageEffectFire = FXManager.Instance.AcquireInstance(dmgEffectKind + 1, EffectDummyRoot.gameObject, false, -1);

			if (damageEffectSmoke)
				damageEffectSmoke.transform.localEulerAngles = Vector3.zero;

			if (damageEffectFire)
				damageEffectFire.transform.localEulerAngles = Vector3.zero;
		}
	}
	
	private Animator AircraftAnimator;
	public void RunAnimation(string name)
	{
		if (AircraftAnimator != null)
			AircraftAnimator.Play(name, 0);
	}

	public void RunFlyAnimation(bool value)
	{
		if (AircraftAnimator != null)
			AircraftAnimator.SetBool("IsFly", value);
	}

	public GameObject m_FXEffect;
	public void SetActiveEffect(bool bActive)
	{
		if (m_FXEffect != null)
			m_FXEffect.SetActive(bActive);
	}

}// class AircraftAniController : MonoBehaviour
