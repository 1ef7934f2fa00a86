using UnityEngine;

/// <summary>
/// Plays a ship model's animations and effects: cannon fire at a target, damage smoke or fire,
/// the wave under the hull (territory idle, launching or field move) and the wind of an
/// accelerated march.
/// </summary>
public class ShipAniController : MonoBehaviour
{
	private const Recycler.KIND_OBJ KIND_CANNON_FIRE = Recycler.KIND_OBJ.FX_Field_ShipCannon;
	private const Recycler.KIND_OBJ KIND_CANNON_HIT = Recycler.KIND_OBJ.FX_Field_CastleHit;
	private const Recycler.KIND_OBJ KIND_DAMAGE_SHIP = Recycler.KIND_OBJ.FX_Field_ShipDurability01;
	private const Recycler.KIND_OBJ KIND_DAMAGE_TERRITORY_SHIP = Recycler.KIND_OBJ.FX_Territory_ShipDurability01;
	private const Recycler.KIND_OBJ KIND_WIND = Recycler.KIND_OBJ.FX_Field_Spray;

	public enum eShipWaveType
	{
		e_WAVE_TYPE_TERRITORY_IDLE,
		e_WAVE_TYPE_TERRITORY_LAUNCHING,
		e_WAVE_TYPE_FIELD_IDLE,
	}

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

	public Transform EffectDummyRoot;

	private Animator ShipAnimator;
	private int shipKind = -1;
	private AttackState curAttackState = AttackState.NONE;
	private Transform targetFO = null;

	private Recycler.KIND_OBJ dmgEffectKind;
	private GameObject damageEffectSmoke = null;
	private GameObject damageEffectFire = null;

	private Recycler.KIND_OBJ waveKind;
	private GameObject waveObject = null;
	private GameObject windObject = null;
	private float windAcceleration = 0f;
	private int effectLayer = -1;

	void Awake()
	{
		ShipAnimator = GetComponentInChildren<Animator>();
	}

	void OnEnable()
	{
		CancelInvoke();
		targetFO = null;
		curAttackState = AttackState.NONE;
	}

	void OnDisable()
	{
		targetFO = null;
		CancelInvoke();
	}

	private GameObject EffectRoot
	{
		get { return EffectDummyRoot != null ? EffectDummyRoot.gameObject : gameObject; }
	}

	public void SetShipKind(int kind) { shipKind = kind; }

	public void RunAnimation(string name)
	{
		if (ShipAnimator != null)
			ShipAnimator.Play(name, 0);
	}

	/// <summary>
	/// Fires the ship's cannons: one shot at once and one more, slightly delayed, per extra cannon
	/// of its kind; the hit shows on the target. A repeated ATTACK waits until the volley ends.
	/// </summary>
	public void SetAttackEffect(AttackState astate, FieldObject fo)
	{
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
		int cannons = shipInfo != null ? shipInfo.SpecCannonCount : 1;
		for (int i = 1; i < cannons; i++)
			Invoke("attack_cannon", Random.Range(0.05f * i, 0.05f * (i + 1)));

		Invoke("end_attack", Random.Range(0.8f, 0.9f));

		if (fo != null)
		{
			targetFO = FieldObject.GetFieldTargetTransform(fo);
			Invoke("cannon_hit_target", Random.Range(0.18f, 0.25f));
		}
	}

	private void attack_cannon()
	{
		GameObject fx = FXManager.Instance.AcquireInstance(KIND_CANNON_FIRE, EffectRoot, true, 2f, -1);
		if (fx != null)
		{
			fx.transform.localPosition = Vector3.zero;
			fx.transform.localEulerAngles = Vector3.zero;
		}
	}

	private void cannon_hit_target()
	{
		if (targetFO == null)
			return;

		GameObject fx = FXManager.Instance.AcquireInstance(KIND_CANNON_HIT, null, true, -1);
		if (fx != null)
		{
			fx.transform.position = targetFO.position;
			fx.transform.localScale = targetFO.localScale;
		}
		targetFO = null;
	}

	private void end_attack()
	{
		curAttackState = AttackState.NONE;
		CancelInvoke();
	}

	/// <summary>
	/// Shows smoke for SMOKE, smoke and fire for FIRE, nothing for OFF. A ship in the territory
	/// (a model in a dialog) uses the territory kinds of the two effects.
	/// </summary>
	public void SetDamageLevel(DamageState dstate, bool isTerritoryShip = false)
	{
		ReleaseDamageEffect();
		dmgEffectKind = isTerritoryShip ? KIND_DAMAGE_TERRITORY_SHIP : KIND_DAMAGE_SHIP;

		if (dstate >= DamageState.SMOKE)
			damageEffectSmoke = AcquireAtRoot(dmgEffectKind);
		if (dstate == DamageState.FIRE)
			damageEffectFire = AcquireAtRoot(dmgEffectKind + 1);
	}

	private void ReleaseDamageEffect()
	{
		if (damageEffectSmoke != null)
			FXManager.Instance.ReleaseInstance(dmgEffectKind, damageEffectSmoke);
		if (damageEffectFire != null)
			FXManager.Instance.ReleaseInstance(dmgEffectKind + 1, damageEffectFire);
		damageEffectSmoke = null;
		damageEffectFire = null;
	}

	/// <summary>
	/// Puts the wave of the given kind under the hull, in place of the one it had.
	/// </summary>
	public void MakeShipWaveObject(eShipWaveType type)
	{
		ReleaseWaveObject();
		switch (type)
		{
		case eShipWaveType.e_WAVE_TYPE_TERRITORY_LAUNCHING:
			waveKind = Recycler.KIND_OBJ.FX_Territory_ShipWave_Launching;
			break;
		case eShipWaveType.e_WAVE_TYPE_FIELD_IDLE:
			waveKind = Recycler.KIND_OBJ.FX_Field_ShipMove;
			break;
		default:
			waveKind = Recycler.KIND_OBJ.FX_Territory_ShipWave_Idle;
			break;
		}
		waveObject = AcquireAtRoot(waveKind);
	}

	private void ReleaseWaveObject()
	{
		if (waveObject != null)
			FXManager.Instance.ReleaseInstance(waveKind, waveObject);
		waveObject = null;
	}

	/// <summary>
	/// A march faster than the normal speed (acceleration above 1) blows wind about the ship; at
	/// normal speed there is none. The wind is rebuilt only when the speed changes, or when asked.
	/// </summary>
	public void MakeWindObject(float acceleration, bool rebuild = false)
	{
		if (!rebuild && windAcceleration == acceleration && (windObject != null) == (acceleration > 1f))
			return;

		ReleaseWindObject();
		windAcceleration = acceleration;
		if (acceleration > 1f)
			windObject = AcquireAtRoot(KIND_WIND);
	}

	private void ReleaseWindObject()
	{
		if (windObject != null)
			FXManager.Instance.ReleaseInstance(KIND_WIND, windObject);
		windObject = null;
	}

	/// <summary>
	/// The sailing animation plays at the march's speed rate, and the wind follows the speed.
	/// </summary>
	public void ShipAccelAnimation(float acceleration)
	{
		if (ShipAnimator != null)
			ShipAnimator.speed = Mathf.Max(1f, acceleration);
		MakeWindObject(acceleration);
	}

	public void ReleaseAllEffect()
	{
		CancelInvoke();
		curAttackState = AttackState.NONE;
		targetFO = null;
		ReleaseDamageEffect();
		ReleaseWaveObject();
		ReleaseWindObject();
	}

	/// <summary>
	/// The ship's effects, those shown and those made later, go on the named layer (the layer of
	/// the camera that shows the model, e.g. a dialog's 3D preview).
	/// </summary>
	public void SetEffectLayer(string layerName)
	{
		effectLayer = LayerMask.NameToLayer(layerName);
		if (effectLayer < 0)
			return;

		GameObject[] effects = { damageEffectSmoke, damageEffectFire, waveObject, windObject };
		for (int i = 0; i < effects.Length; i++)
		{
			if (effects[i] != null)
				SetLayer(effects[i].transform, effectLayer);
		}
	}

	private static void SetLayer(Transform t, int layer)
	{
		t.gameObject.layer = layer;
		for (int i = 0; i < t.childCount; i++)
			SetLayer(t.GetChild(i), layer);
	}

	private GameObject AcquireAtRoot(Recycler.KIND_OBJ kind)
	{
		GameObject fx = FXManager.Instance.AcquireInstance(kind, EffectRoot, true, effectLayer);
		if (fx != null)
			fx.transform.localEulerAngles = Vector3.zero;
		return fx;
	}
}
