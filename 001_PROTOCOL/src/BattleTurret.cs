/*
 * Drives a turret in the battle replay. Init records the turret's identity and side and picks
 * which collider names count as hits. AttackMissile takes a pooled shot object, parents it to the
 * turret and sends it toward a point 4 units below the turret on the z axis. OnTriggerEnter reacts
 * to cannonballs whose tarShipId matches m_Id: it plays an impact sound and effect, and a shot
 * flagged collinderBall also makes the radar replay stage hit the wall door and drop soldiers.
 * Init and each shot hide the R_Turret_01 child, and ReloadMissile shows it again.
 */
using System;
using UnityEngine;
using Framework;
using DEFINE;

public class BattleTurret : BattleObject
{
	/// <summary>
	/// Compared with BattleShot.tarShipId in OnTriggerEnter; while it stays at -1, only a shot
	/// carrying tarShipId -1 counts as aimed at this turret.
	/// </summary>
	public long m_Id = -1;
	/// <summary>
	/// Looked up once in Awake; it stays null when the stage holds no such state, and
	/// OnTriggerEnter then skips the wall and soldier calls.
	/// </summary>
	private ReplayBattleStage_Radar battleStageRadarState;

	private GameObject m_Turret01Object;

    public BattleTurret()
	{
	}

	void Awake()
	{
		Framework.CFSM.CoState _state = GameMain.Instance.Stages.FindeState(Type.GetType("ReplayBattleStage_Radar"));
		// A null state found here casts to null.
		battleStageRadarState = (ReplayBattleStage_Radar)_state;
	}

	public override void Init(bool isReplayRadar, CEachCombatObject combatObject, long lMissileID, int iMissileKind, bool attacker)
	{
		m_isReplayRadar = isReplayRadar;
		m_combatObject = combatObject;

		// The missile id and kind become this turret's UID and kind; AttackMissile later uses
		// m_lUID to choose its aiming offset.
		m_eObjectType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_TURRET;
		m_lUID = lMissileID;
		m_lKind = iMissileKind;
		m_isAttacker = attacker;
		
		InitLineRender(m_isAttacker);

		// Replay-radar turrets accept missile effects as hits, and field turrets accept ship
		// cannonballs.
		if (m_isReplayRadar)
		{
			m_CollCheckPassName = "FX_R_Replay_Missile";
			m_CollCheckPassNameMulti = "FX_R_Replay_Missile";
		}
		else
		{
			m_CollCheckPassName = "FX_Field_ShipCannonball";
			m_CollCheckPassNameMulti = "FX_Field_ShipCannonball_Multi";
		}

		// AttackMissile hides this child when it fires, and ReloadMissile shows it again.
		m_Turret01Object = NkUtil.GetChild(gameObject, "R_Turret_01");
		m_Turret01Object.SetActive(false);

		// Provisional aim point 0.7 below the turret on z; AttackMissile replaces it with a 4.0
		// offset before every shot.
		m_targetAttPos.z = transform.position.z - 0.7f;
	}

	private void Hit(Vector3 pos)
	{
		AudioManager.Instance.PlaySFX(gameObject, "battle15");
		// Rally combat uses its own impact effect variant.
		Recycler.KIND_OBJ kindObj = 0;
		if (ReplayBattleStage_Radar.isRallyCombat)
			kindObj = Recycler.KIND_OBJ.FX_R_Replay_IN_Rally;
		else
			kindObj = Recycler.KIND_OBJ.FX_R_Replay_IN;

		// The effect is parented under the replay map's fmParent, then moved to the world hit
		// position with zero local rotation.
		GameObject effect = FXManager.Instance.AcquireInstance(kindObj, ReplayMapMono.Instance.fmParent.gameObject, true, 5.0f);
		if (effect != null)
		{
			effect.transform.position = pos;
			effect.transform.localRotation = Quaternion.Euler(0, 0, 0);
		}
	}

	void OnTriggerEnter(Collider coll)
	{		
		// Only colliders whose name contains one of the cannonball names are handled; everything
		// else is ignored.
		if (coll.name.Contains("FX_Field_ShipCannonball") == false && coll.name.Contains("FX_Field_ShipCannonball_Multi") == false)
			return;

		BattleShot shotObj = coll.gameObject.GetComponent<BattleShot>();
		if (shotObj == null)
			return;
		// A shot aimed at another ship or turret passes through without effect.
		if (shotObj.tarShipId != m_Id)
			return;

		Vector3 pos = shotObj.transform.position;
		Hit(pos);

		// Only shots flagged collinderBall drive the stage's wall and soldier reactions, and only
		// when the stage state was found.
		if(shotObj.collinderBall && battleStageRadarState != null)
		{
			battleStageRadarState.HitWallDoor();
			battleStageRadarState.fallSoldiers();
		}
	}

	public void AttackMissile(float fTime)
	{
		// A turret that is no longer alive fires nothing and leaves its child's visibility as it
		// is.
		if (IsAlive() == false)
			return;

		if (m_Turret01Object != null)
			m_Turret01Object.SetActive(false);

		//스폰이 끝난 후 mummory를 호출할 때 오더도 호출되지않아 바로 발포 되서 미리 세팅
		m_targetAttPos = transform.position;
		m_targetAttPos.z = transform.position.z - 4.0f;

		// Each offset in this method is zero, so the source is always the fixed point (0, 0,
		// -0.108) and the target starts as m_targetAttPos.
		float gap = 0;
		if (m_lUID <= 0)
			gap = 0;

		Vector3 source = new Vector3(gap, 0f, -0.108f);
		gap = 0;
		if (m_lUID <= 0)
			gap = 0;
		Vector3 target = new Vector3(m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z + gap);		

		// A miss shot keeps the target at m_targetAttPos in every branch, and a hit shot from a
		// turret with UID -1 or 0 aims 0.5 further along z. For example, a turret at z 10 gives
		// m_targetAttPos.z 6, and a hitting shot from UID 0 aims at z 6.5.
		if (m_attackMiss)
		{
			float rnd = 0f;
			if (m_lUID == -1 || m_lUID == 0)
			{
				rnd = 0f;
				target = new Vector3(m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z - rnd);
			}
			else
			{
				gap = 0;
				rnd = 0;
				if (m_isAttacker)
					target = new Vector3(m_targetAttPos.x + gap, m_targetAttPos.y, m_targetAttPos.z - rnd);
				else
					target = new Vector3(m_targetAttPos.x + gap, m_targetAttPos.y, m_targetAttPos.z + rnd);
			}
		}
		else if(m_lUID == -1 ||m_lUID == 0)
		{
			float plus = 0.5f;
			target = new Vector3(m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z + plus);
		};

		Vector3 shotOffset = Vector3.zero;

		int id = 0;
		Recycler.KIND_OBJ eEffect = 0;
		// Replay-radar turrets draw the shot from the Missile pool; other turrets draw it from the
		// Effect pool, using the rally or normal attacker variant.
		if (m_isReplayRadar)
		{
			eEffect = Recycler.KIND_OBJ.FX_R_Replay_Shot_Enemy;
			id = Recycler.KindId.GetKindValue(Recycler.RecycleType.Missile, (int)eEffect);
		}
		else
		{
			if (ReplayBattleStage_Radar.isRallyCombat)
				eEffect = Recycler.KIND_OBJ.FX_R_Replay_Shot_Attacker_Rally;
			else
				eEffect = Recycler.KIND_OBJ.FX_R_Replay_Shot_Attacker;

			id = Recycler.KindId.GetKindValue(Recycler.RecycleType.Effect, (int)eEffect);
		}

		GameObject shot = RecycleManager.Instance.AcquireInstance(id);
		if (shot != null)
		{
			shot.SetActive(true);
			shot.transform.SetParent(transform);

			BattleShot data = shot.GetComponent<BattleShot>();
			if (data == null)
				data = shot.AddComponent<BattleShot>();

			if (data != null)
			{	
				// The boolean argument is true only while m_CurOrder.movevtime is still zero; once
				// a shot adds a positive fTime, later shots pass false.
				data.ShotEnemy(m_isReplayRadar, id, source, target, -1, CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_NONE, m_lUID, CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_MISSILE, m_CurOrder.movevtime == 0f, m_isAttacker ? BattleShot.SHOT_TRANSFORM_TYPE.Ship_CANNON_ShipAttacker : BattleShot.SHOT_TRANSFORM_TYPE.Ship_CANNON_ShipDefender, ReplayBattleStage_Radar.isRallyCombat , m_attackMiss);

				m_CurOrder.movevtime += fTime;
			}
			// The mesh material is tinted with the attacker or defender colour.
			MeshRenderer eRdr = shot.gameObject.GetComponentInChildren<MeshRenderer>();
			if (eRdr != null)
			{
				if (m_isAttacker)
				{
					
					eRdr.material.color = m_AttackerMissileColor;
				}
				else
				{
					eRdr.material.color = m_DefenderMissileColor;
				}
			}
			ParticleSystem ePSys = shot.gameObject.GetComponentInChildren<ParticleSystem>();
			if (ePSys != null)
			{
				// MainModule and MinMaxGradient are structs, so the colour is set on a copy and
				// must be written back through startColor to take effect.
				ParticleSystem.MainModule eMain = ePSys.main;
				ParticleSystem.MinMaxGradient eColor = eMain.startColor;
				if (m_isAttacker)
				{
					eColor.color = m_AttackerMissileColor;
				}
				else
				{
					eColor.color = m_DefenderMissileColor;
				}
				eMain.startColor = eColor;
			}
		}
	}

	public void ReloadMissile()
	{
		if (m_Turret01Object != null)
			m_Turret01Object.SetActive(true);
	}

}
