/*
 * Drives the visuals of a carrier group move: animator clips, a deployment cloud effect for
 * MOVE_IN and MOVE_OUT, child ship appear and disappear animations, smoke or fire effects on three
 * fxDummy anchors, and a camera jump. curMoveState is set by SetCarrierGroupMoveEffect and read by
 * RunChildShipAnimation, which FCarrierGroupMoveAniEvent calls. It is reset to NONE on disable, in
 * end_Move and in ReleaseAllEffect. StartCarrierGroupMoveEffect picks the state and clip from
 * m_eCarrierFieldMoveType.
 */
using UnityEngine;

public class FCarrierGroupMoveAniController : MonoBehaviour
{
	public enum MoveState
	{
		NONE,
		MOVE_NEAR,
		MOVE_IN,
		MOVE_OUT,
		MOVE_END
	}

	public enum DamageState
	{
		OFF,
		SMOKE,
		FIRE
	}

	public Transform EffectDummyRoot;

	public Animator CarrierGroupMoveAnimator;

	/// <summary>
	/// Requesting the state already held returns early, so the same move does not restart its
	/// animation.
	/// </summary>
	private MoveState curMoveState;

	public RecycleProp m_CloudObjectRecycle;

	public FleetCommand m_FleetCommand;

	public CarrierDeploymentCloud m_CarrierDeploymentCloud;

	private Recycler.KIND_OBJ dmgEffectKind;

	public MeshRenderer m_CarrierRenderer;

	public Transform[] m_CarrierGroupShipPlateTransform = new Transform[5];

	public RecycleProp[] m_CarrierGroupShipObjectRecycle = new RecycleProp[5];

	public ShipAniController[] m_CarrierGroupShipAniController = new ShipAniController[5];

	public Transform[] m_CarrierGroupAircraftTransform = new Transform[7];

	public RecycleProp[] m_CarrierGroupAircraftObjectRecycle = new RecycleProp[7];

	public Vector3 m_CloudPosition = default(Vector3);

	public Vector3 m_NextCameraPos = default(Vector3);

	/// <summary>
	/// StartCarrierGroupMoveEffect maps 176 and 179 to MOVE_NEAR, 177 and 180 to MOVE_IN, and 178
	/// and 181 to MOVE_OUT. Any other value does nothing.
	/// </summary>
	public byte m_eCarrierFieldMoveType = 176;

	/// <summary>
	/// Parallel to fxDummy by index. SetCarrierFireEffect keeps at most one of smoke or fire alive
	/// per slot.
	/// </summary>
	private GameObject[] damageEffectSmoke = new GameObject[3];

	private GameObject[] damageEffectFire = new GameObject[3];

	public Transform[] fxDummy = new Transform[3];

	private void Start()
	{
	}

	private void OnEnable()
	{
		CancelInvoke();
	}

	private void OnDisable()
	{
		curMoveState = MoveState.NONE;
		CancelInvoke();
	}

	private void end_Move()
	{
		curMoveState = MoveState.NONE;
		CancelInvoke();
	}

	public void SetCarrierGroupMoveEffect(MoveState astate, string animationName)
	{
		// Without a FleetCommand nothing runs, not even the animator clip.
		if (m_FleetCommand == null || curMoveState == astate)
		{
			return;
		}
		curMoveState = astate;
		// A request for NONE only cancels pending Invoke calls and plays no clip.
		if (curMoveState == MoveState.NONE)
		{
			CancelInvoke();
			return;
		}
		if (astate == MoveState.MOVE_IN || astate == MoveState.MOVE_OUT)
		{
			// The cloud is acquired once, parented under the fleet's cloud transform, and kept for
			// later moves.
			if (m_CloudObjectRecycle == null)
			{
				int kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.GAMEOBJECT, 2235);
				GameObject cloudObject = RecycleManager.Instance.AcquireInstance(kindValue);
				if (cloudObject == null)
				{
					// When the cloud is not found, the carrier clip still plays but the cloud step
					// is skipped.
					NDream.WDebug.FLogErrorFormat("Not found field Cloud FX_Field_CarrierDeployment kind{0}", kindValue);
					RunCarrierAnimation(animationName);
					return;
				}
				else
				{
					m_CloudObjectRecycle = cloudObject.GetComponent<RecycleProp>();
					cloudObject.transform.parent = m_FleetCommand.m_CloudTransfrom;
					cloudObject.transform.localPosition = Vector3.zero;
					cloudObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				}
			}
			// The world position and rotation are set on every call, overriding the local
			// placement made at acquisition.
			m_CloudObjectRecycle.transform.position = m_CloudPosition;
			m_CloudObjectRecycle.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			m_CloudObjectRecycle.gameObject.SetActive(true);
			if (m_CarrierDeploymentCloud == null)
			{
				m_CarrierDeploymentCloud = m_CloudObjectRecycle.GetComponent<CarrierDeploymentCloud>();
			}
			if (m_CarrierDeploymentCloud != null)
			{
				m_CarrierDeploymentCloud.gameObject.SetActive(true);
				// SetDisable runs before Play, so each move starts the cloud from a reset state.
				m_CarrierDeploymentCloud.SetDisable();
			}
			if (astate == MoveState.MOVE_IN)
			{
				if (m_CarrierDeploymentCloud != null)
				{
					m_CarrierDeploymentCloud.Play("FX_Field_CarrierDeployment_In");
				}
			}
			else if (astate == MoveState.MOVE_OUT && m_CarrierDeploymentCloud != null)
			{
				m_CarrierDeploymentCloud.Play("FX_Field_CarrierDeployment_Out");
			}
		}
		RunCarrierAnimation(animationName);
	}

	public void StartCarrierGroupMoveEffect()
	{
		if (m_eCarrierFieldMoveType == 176 || m_eCarrierFieldMoveType == 179)
		{
			SetCarrierGroupMoveEffect(MoveState.MOVE_NEAR, "FX_Field_CarrierShip_End");
		}
		else if (m_eCarrierFieldMoveType == 177 || m_eCarrierFieldMoveType == 180)
		{
			SetCarrierGroupMoveEffect(MoveState.MOVE_IN, "FX_Field_CarrierShip_Start");
		}
		else if (m_eCarrierFieldMoveType == 178 || m_eCarrierFieldMoveType == 181)
		{
			SetCarrierGroupMoveEffect(MoveState.MOVE_OUT, "FX_Field_CarrierShip_End");
		}
	}

	public void EndCarrierGroupMoveEffect()
	{
		RunCarrierAnimation("FX_Field_CarrierShip_End");
	}

	public void ReleaseAllEffect()
	{
		curMoveState = MoveState.NONE;
		ReleaseDamageEffect();
	}

	public void ReleaseDamageEffect()
	{
		for (int i = 0; i < 3; i++)
		{
			if (damageEffectSmoke[i] != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_Field_Smoke, damageEffectSmoke[i]);
				damageEffectSmoke[i] = null;
			}
			if (damageEffectFire[i] != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_Burning_Ship, damageEffectFire[i]);
				damageEffectFire[i] = null;
			}
		}
	}

	public void RunCarrierAnimation(string name)
	{
		if (CarrierGroupMoveAnimator != null)
		{
			// Layer -1 with normalized time 0 restarts the clip from its start even if it is
			// already playing.
			CarrierGroupMoveAnimator.Play(name, -1, 0f);
		}
	}

	public void RunChildShipAnimation()
	{
		string name = "";
		if (curMoveState == MoveState.MOVE_IN)
		{
			for (int i = 0; i < 5; i++)
			{
				if ((bool)m_CarrierGroupShipAniController[i])
				{
					name = "Carrier_Apper";
					m_CarrierGroupShipAniController[i].RunAnimation(name);
				}
			}
			return;
		}
		// MOVE_NEAR and NONE run no child ship animation.
		if (curMoveState != MoveState.MOVE_OUT)
		{
			return;
		}
		for (int j = 0; j < 5; j++)
		{
			if ((bool)m_CarrierGroupShipAniController[j])
			{
				name = "Carrier_DisApper";
				m_CarrierGroupShipAniController[j].RunAnimation(name);
			}
		}
	}

	public void SetCarrierFireEffect(DamageState dstate)
	{
		if (dstate == DamageState.OFF)
		{
			ReleaseDamageEffect();
			return;
		}
		// FIRE is the default, and only SMOKE overrides it.
		dmgEffectKind = Recycler.KIND_OBJ.FX_Burning_Ship;
		if (dstate == DamageState.SMOKE)
		{
			dmgEffectKind = Recycler.KIND_OBJ.FX_Field_Smoke;
		}
		// All current effects are released first, so each call acquires new instances for every
		// slot that has an anchor.
		ReleaseDamageEffect();
		for (int i = 0; i < 3; i++)
		{
			// Slots without an anchor get no effect.
			if (null == fxDummy[i])
			{
				continue;
			}
			if (dstate == DamageState.SMOKE)
			{
				if (damageEffectSmoke[i] == null)
				{
					damageEffectSmoke[i] = FXManager.Instance.AcquireInstance(dmgEffectKind, fxDummy[i].gameObject);
				}
				if ((bool)damageEffectSmoke[i])
				{
					// The effect's rotation is zeroed relative to its anchor.
					damageEffectSmoke[i].transform.localEulerAngles = Vector3.zero;
				}
				if (damageEffectFire[i] != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_Burning_Ship, damageEffectFire[i]);
					damageEffectFire[i] = null;
				}
			}
			else if (dstate == DamageState.FIRE)
			{
				if (damageEffectFire[i] == null)
				{
					damageEffectFire[i] = FXManager.Instance.AcquireInstance(dmgEffectKind, fxDummy[i].gameObject);
				}
				if ((bool)damageEffectFire[i])
				{
					damageEffectFire[i].transform.localEulerAngles = Vector3.zero;
				}
				if (damageEffectSmoke[i] != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_Field_Smoke, damageEffectSmoke[i]);
					damageEffectSmoke[i] = null;
				}
			}
		}
	}

	public void ForceMoveCamera()
	{
		// Runs only for the move-in codes, on the player's own command, and when the static camera
		// flag is set. It detaches the camera from the fleet, then targets m_NextCameraPos.
		if ((m_eCarrierFieldMoveType == 177 || m_eCarrierFieldMoveType == 180) && m_FleetCommand.myCommand && FieldMapManager.m_bIsCarrierMoveCamera)
		{
			GameCameraController.Instance.SetFieldFleetCommand(null);
			GameCameraController.Instance.SetTargetPos(m_NextCameraPos);
		}
	}
}
