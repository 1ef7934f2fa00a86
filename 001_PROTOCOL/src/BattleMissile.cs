/*
 * A missile unit for battle replay or radar views. Init records its combat identity and picks the
 * collider-name filters that OnTriggerEnter relies on. ReloadMissile shows the turret child, and
 * AttackMissile hides it and launches a pooled BattleShot toward a point just below the missile on
 * z, tinted by side. When a shot aimed at m_Id enters the trigger, it plays a hit sound and effect
 * and, for some shots, drives the cached radar stage.
 */
using UnityEngine;
using DG.Tweening;
using System.Linq;
using System;
using Framework;

public class BattleMissile : BattleObject
{
	/// <summary>
	/// Looked up once in Awake; OnTriggerEnter checks it for null before calling into it.
	/// </summary>
	private ReplayBattleStage_Radar battleStageRadarState;

	GameObject m_Turret01Object			= null;

	/// <summary>
	/// Compared against BattleShot.tarShipId, so only shots aimed at this id count as hits; -1
	/// until assigned.
	/// </summary>
	public long m_Id = -1;

	//------------------------------------------------------------------------------

	void Awake()
	{
		Framework.CFSM.CoState cFSM = GameMain.Instance.Stages.FindeState(Type.GetType("ReplayBattleStage_Radar"));
		this.battleStageRadarState = (ReplayBattleStage_Radar)cFSM;
	}

	//----------------------------------------------------------

	public override void Init(
		bool						isReplayRadar,
		CEachCombatObject			combatObject,
		long						lMissileID,
		int							iMissileKind,
		bool						attacker )
	{
		//	변수 세팅
		m_isReplayRadar			= isReplayRadar;
		m_combatObject			= combatObject;
		m_eObjectType			= CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_MISSILE;
		m_lUID					= lMissileID;
		m_lKind					= iMissileKind;
		m_isAttacker			= attacker;
		//공격턴에 발사된 미사일 트레일 렌더 컬러
		InitLineRender( m_isAttacker );

		// In replay mode both filters hold the same name, so one match is enough.
		if( m_isReplayRadar )
		{
			m_CollCheckPassName			= "FX_R_Replay_Missile";
			m_CollCheckPassNameMulti	= "FX_R_Replay_Missile";
		}
		else
		{
			m_CollCheckPassName			= "FX_Field_ShipCannonball";
			m_CollCheckPassNameMulti	= "FX_Field_ShipCannonball_Multi";
		}

		//	부모타겟 구조물
		m_Turret01Object				= NkUtil.GetChild(gameObject, "R_Turret_01");					
		// Starts hidden until ReloadMissile shows it.
		m_Turret01Object.SetActive( false );

		//	공격시 회전용
		m_targetAttPos.z = transform.position.z - 0.7f;
	}

	//------------------------------------------------------------------------------

	//----------------------------------------------------------
	//	미사일 타격 처리

	void Hit( Vector3 pos )
	{
		AudioManager.Instance.PlaySFX(
			this.gameObject,
			"battle15",
			AudioManager.ePlayType.OVERLAP,
			0.0f,
			1.0f,
			true );

		Recycler.KIND_OBJ kind = Recycler.KIND_OBJ.NONE;

		// Rally combat uses the water-drop variant of the hit effect.
		if (ReplayBattleStage_Radar.isRallyCombat)
		{
			kind = Recycler.KIND_OBJ.FX_FIELD_HIT_MISSILE_WATERDROP_H;
		}
		else
		{
			kind = Recycler.KIND_OBJ.FX_FIELD_HIT_MISSILE;
		}

		GameObject hitEffect = FXManager.Instance.AcquireInstance
		(
			kind,
			ReplayMapMono.Instance.fmParent.gameObject,
			true,
			5.0f,
			-1
		);

		if(hitEffect != null)
		{
			hitEffect.transform.position = pos;
			// Resets the rotation, since a pooled instance may keep the orientation from its last
			// use.
			hitEffect.transform.localRotation = Quaternion.Euler(0, 0, 0);
		}
	}

	// 하드코딩..
	void OnTriggerEnter( Collider coll )
	{
		//	충돌처리용 패스아니면 리턴
		if( !coll.name.Contains( m_CollCheckPassName ) && !coll.name.Contains( m_CollCheckPassNameMulti ) )
		{
			return;
		}

		//	BattleShot 아니면 리턴
		BattleShot battleShot	= ( coll.gameObject as GameObject ).GetComponent<BattleShot>();
		if( battleShot == null )
		{
			return;
		}
		//	해당 미사일의 타겟이 아니면 리턴 (추후 레인보우 어택처리등을 위해 놔둠)
		if( battleShot.tarShipId != m_Id )
		{
			return;
		}

		//	미사일 타격 이펙트
		Hit( battleShot.transform.position );

		// Only shots flagged collinderBall advance the stage, calling the wall-door hit before the
		// soldier fall.
		if( battleShot.collinderBall && battleStageRadarState != null)
		{
			this.battleStageRadarState.HitWallDoor();
			this.battleStageRadarState.fallSoldiers();
		}
	}

	//------------------------------------------------------------------------------

	//고유 공격명령
	public void AttackMissile( float fMoveTime )
	{
		// A dead missile neither hides its turret nor fires.
		if( !IsAlive() ) { return; }

		//	날라간 미사일 비활성화
		if( m_Turret01Object != null ) { m_Turret01Object.SetActive( false ); }

		//	미사일 타겟 조정
		m_targetAttPos					= transform.position;
		m_targetAttPos.z				= transform.position.z - 0.7f;

		float v							= 0.0f;

		if( m_lUID <= 0 ) v				= 0;

		// v is zero on every path, so this vector is always (0, 0, -0.108).
		Vector3 vAttackUpMoveMissile	= new Vector3( v, 0, -0.108f );

		v								= 0;

		if( m_lUID <= 0 ) v				= 0;

		Vector3 vAttackMoveMissile		= new Vector3( m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z + v );

		// With v and v2 both zero, every miss branch aims at m_targetAttPos itself.
		if( m_attackMiss )
		{
			//miss되는 것 처럼 연출
			float v2					= 0;
			if( m_lUID == -1 || m_lUID == 0 )	//A:0, F:-1(L), -2(S)
			{
				v2						= 0;
				vAttackMoveMissile		= new Vector3( m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z - v2 );
			}
			else
			{
				v						= 0;
				v2						= 0;
				if( m_isAttacker )
				{
					vAttackMoveMissile	= new Vector3( m_targetAttPos.x + v, m_targetAttPos.y, m_targetAttPos.z - v2 );
				}
				else
				{
					vAttackMoveMissile	= new Vector3( m_targetAttPos.x + v, m_targetAttPos.y, m_targetAttPos.z + v2 );

				}
			}

		}
		//	적 1/2 사거리 미만 충돌시 행로변경
		else if( m_lUID == -1 || m_lUID == 0 )	//A:0, F:-1(L), -2(S)
		{
			// For uid -1 or 0 on a non-miss, the target is pushed 0.5 along z, e.g. z 4.3 becomes
			// 4.8.
			vAttackMoveMissile			= new Vector3( m_targetAttPos.x, m_targetAttPos.y, m_targetAttPos.z + 0.5f );
		}

		Vector3 vAttackDownMoveMissile	= Vector3.zero;

		int kind						= 0;
		Recycler.KIND_OBJ objKind		= Recycler.KIND_OBJ.NONE;
		// The pooled projectile kind depends on replay mode and, outside replay, on rally combat.
		if( m_isReplayRadar )
		{
			objKind						= Recycler.KIND_OBJ.ATTACK_REPLAY_PROJECTILE;
			kind						= Recycler.KindId.GetKindValue( Recycler.RecycleType.REPLAY, (int)objKind );
		}
		else
		{   //rally combat : 연합전, dessert combat : 식민지, 
			if(ReplayBattleStage_Radar.isRallyCombat)
			{
				objKind					= Recycler.KIND_OBJ.ATTACK_RADAR_RALLY_COMBAT_PROJECTILE_ARROW;
			}
			else
			{
				objKind					= Recycler.KIND_OBJ.ATTACK_RADAR_PROJECTILE_ARROW;
			}

			kind						= Recycler.KindId.GetKindValue( Recycler.RecycleType.RADAR, (int)objKind );
		}

		// If the pool returns nothing, no shot is fired and movevtime is left unchanged.
		GameObject shotObject					= RecycleManager.Instance.AcquireInstance( kind );
		if( shotObject != null )
		{
			shotObject.SetActive( true );
			shotObject.transform.SetParent( transform );

			BattleShot shot				= shotObject.GetComponent<BattleShot>();
			if( shot == null )
			{
				shot					= shotObject.AddComponent<BattleShot>();
			}

			if( shot != null )
			{
				// The movevtime == 0 test is evaluated before the increment below. With fMoveTime
				// 0.2, the first call passes true, and the next passes false because movevtime is
				// then 0.2.
				shot.ShotEnemy
				(
					m_isReplayRadar,
					kind,
					vAttackUpMoveMissile,
					vAttackMoveMissile,
					-1,
					CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_NONE,
					m_lUID,
					CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_MISSILE,
					m_CurOrder.movevtime == 0,
					m_isAttacker ? BattleShot.SHOT_TRANSFORM_TYPE.ATTACK : BattleShot.SHOT_TRANSFORM_TYPE.DEFENCE,
					ReplayBattleStage_Radar.isRallyCombat,
					m_attackMiss,
					true
				);

				//	다른 미사일과 발사시간 조정
				m_CurOrder.movevtime += fMoveTime;
			}

			// Reading .material gives this renderer its own material instance, so the tint does
			// not touch the shared material.
			MeshRenderer mRender			= shotObject.gameObject.GetComponentInChildren<MeshRenderer>();
			if( mRender != null )
			{
				if( m_isAttacker )
				{
					mRender.material.color	= m_AttackerMissileColor;
				}
				else
				{
					mRender.material.color	= m_DefenderMissileColor;
				}
			}

			ParticleSystem particle			= shotObject.gameObject.GetComponentInChildren<ParticleSystem>();
			if( particle != null )
			{
				ParticleSystem.MainModule particleMain	= particle.main;
				// MinMaxGradient is a struct copy, so the edited colour only takes effect when it
				// is assigned back to startColor.
				ParticleSystem.MinMaxGradient col		= particleMain.startColor;
				if( m_isAttacker )
				{
					col.color					= m_AttackerMissileColor;
				}
				else
				{
					col.color					= m_DefenderMissileColor;
				}
				particleMain.startColor = col;
			}

		}
	}

	//고유 장전명령
	public void ReloadMissile()
	{
		// Makes the turret visible again for the next AttackMissile, which hides it.
		if( m_Turret01Object != null )
		{
			m_Turret01Object.SetActive( true );
		}
	}

}
