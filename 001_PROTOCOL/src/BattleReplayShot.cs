/*
 * A pooled projectile for the battle replay: ShotEnemy arms and places it, shows a muzzle effect
 * when it is on screen, and jumps it in one arc to the target point. OnTriggerEnter decides which
 * contacts end the flight. When a contact ends it, the visual is hidden, the collider disabled,
 * the tween killed and ShotDestroy run half a second later. ShotDestroy returns the object to
 * RecycleManager under the kind passed to ShotEnemy.
 */
using UnityEngine;
using DG.Tweening;
using System;
using Datas;
using Framework.CFSM;
using Vector3 = UnityEngine.Vector3;
public class BattleReplayShot : MonoBehaviour
{

	public enum ObjectType
	{
		eObjectShip = 0,
		eObjectAircraft = 1,
		eObjectWall = 2,
		eObjectArtillery = 3,
		eObjectMax = 4 
	}
	public enum SHOT_TRANSFORM_TYPE
	{        
		ONLY_LOCAL_POSTION = 0, //원래 위치를 변경하지않고 로컬 좌표계만 사용 
		ONLY_WORLD_POSTION, //원래 위치를 변경하지않고 월드 좌표계만 사용
		ONLY_LOCAL_POSTION_AND_CHANGE_PARENT, //부모를 바꾸고 로컬 좌표계만 사용
		ONLY_LOCAL_POSTION_AND_CHANGE_PARENT_ANGLE, //부모를 바꾸고 로컬 좌표계만 사용 + 모델 각도를 뒤로 돌림
		ONLY_WORLD_POSTION_AND_CHANGE_PARENT, //부모를 바꾸고 월드 좌표계만 사용
		ONLY_WORLD_POSTION_AND_CHANGE_PARENT_ANGLE, //부모를 바꾸고 월드좌표계만 사용 + 모델 각도를 뒤로 돌림
	}
	private bool m_isReplayRadar = false;
	/// <summary>
	/// Pool kind used on release; ShotDestroy zeroes it, so a firing is released at most once.
	/// </summary>
	private int Recyclekind = 0;
	private GameObject bulletObject = null;
	private bool playMulti = false;
	public ObjectType m_eTargetType;
	/// <summary>
	/// Id of the intended target. Ships, walls, doors and turrets with another id are passed
	/// through, and ShowMissShot looks the target up by it.
	/// </summary>
	public long tarShipId = -10;
	public long attShipId = 0;
	public ObjectType m_eAttackerType;
	public bool collinderBall = true;

	private bool missShot = false;
	private bool firstShot = false;
	private Collider m_Collider;

	/// <summary>
	/// Names of the shot's own prefabs, set per mode in ShotEnemy; colliders whose names contain
	/// either are ignored, so shots pass through each other.
	/// </summary>
	private string m_CollCheckPassName = "";
	private string m_CollCheckPassNameMulti = "";

	private void OnDestroy()
	{
		ShotDestroy();
	}

	/// <summary>
	/// Runs for each firing of a pooled instance and reassigns every per-shot field before use.
	/// </summary>
	public void ShotEnemy(
		bool isReplayRadar,
		int kind, 
		Vector3 oPos, 
		Vector3 tPos, 
		long targetId, 
		ObjectType targetType, 
		long attackId, 
		ObjectType attackerType, 
		bool collide, 
		SHOT_TRANSFORM_TYPE local = SHOT_TRANSFORM_TYPE.ONLY_LOCAL_POSTION, 
		bool multi = false, 
		bool _missShot = false, 
		bool _firstShot = false
		)
	{
		m_isReplayRadar = isReplayRadar;
		Recyclekind = kind;
		bulletObject = null;
		collinderBall = collide;
		playMulti = multi;
		tarShipId = targetId;
		m_eTargetType = targetType;
		attShipId = attackId;
		m_eAttackerType = attackerType;
		missShot = _missShot;
		firstShot = _firstShot;

		switch (local)
		{
		case SHOT_TRANSFORM_TYPE.ONLY_LOCAL_POSTION:
                gameObject.transform.localPosition = oPos;
			break;
		case SHOT_TRANSFORM_TYPE.ONLY_WORLD_POSTION:
                gameObject.transform.position = oPos;
			break;
		// The position is set before SetParent, which keeps the world position by default, so a
		// local start point is read in the old parent's space.
		case SHOT_TRANSFORM_TYPE.ONLY_LOCAL_POSTION_AND_CHANGE_PARENT:
		case SHOT_TRANSFORM_TYPE.ONLY_LOCAL_POSTION_AND_CHANGE_PARENT_ANGLE:
			gameObject.transform.localPosition = oPos;
			gameObject.transform.SetParent(ReplayMapMono.Instance.recycleParent);      
			break;
		case SHOT_TRANSFORM_TYPE.ONLY_WORLD_POSTION_AND_CHANGE_PARENT:
		case SHOT_TRANSFORM_TYPE.ONLY_WORLD_POSTION_AND_CHANGE_PARENT_ANGLE:
			gameObject.transform.position = oPos;
			gameObject.transform.SetParent(ReplayMapMono.Instance.recycleParent);      
			break;          
		}
            gameObject.transform.localRotation = Quaternion.Euler(0,0,0);

		Recycler.KIND_OBJ firingEffectKind = Recycler.KIND_OBJ.NONE;

		// 찍는 함선이 해삿당에서 보이는 위치에 있을때만 머즐 이펙트 실행
		if( ReplayMapMono.Instance.isInScreenPos(gameObject.transform.position) )
		{
			firingEffectKind = Recycler.KIND_OBJ.NONE;
			
			if (playMulti)
				firingEffectKind = Recycler.KIND_OBJ.FX_PREFAB_BATTLE_FIELD_MULTI_FIRING_EFFECT;
			else
				firingEffectKind = Recycler.KIND_OBJ.FX_PREFAB_BATTLE_FIELD_FIRING_EFFECT; 

			GameObject FiringEffect = FXManager.Instance.AcquireInstance(firingEffectKind, ReplayMapMono.Instance.fmParent.gameObject, true, 5.0f);
			if(FiringEffect != null)
			{
				FiringEffect.transform.position = gameObject.transform.position;
				// The _ANGLE modes turn the muzzle effect 180 degrees about Y; the other modes use
				// identity rotation.
				if( local == SHOT_TRANSFORM_TYPE.ONLY_LOCAL_POSTION_AND_CHANGE_PARENT_ANGLE || local == SHOT_TRANSFORM_TYPE.ONLY_WORLD_POSTION_AND_CHANGE_PARENT_ANGLE)
				{
					FiringEffect.transform.localRotation = Quaternion.Euler(0 , 180, 0);
				}
				else
				{
					FiringEffect.transform.localRotation = Quaternion.Euler(0,0,0);
				}
			}
		}		

		GameObject bullet = null;
		// Radar mode uses the FX_R_Replay_Missile/Missile child and a BoxCollider. Otherwise it
		// uses the single or multi cannonball child's Bullet and a SphereCollider. Both are
		// enabled here and disabled on impact.
		if (m_isReplayRadar == true)
		{
			m_CollCheckPassName = "FX_R_Replay_Missile";
			m_CollCheckPassNameMulti = "FX_R_Replay_Missile";

			bullet = this.gameObject.transform.Find(m_CollCheckPassName).gameObject;
			if (bullet != null)
			{
				bulletObject = bullet.transform.Find("Missile").gameObject;
			}
			//missile
			m_Collider = this.gameObject.GetComponent<BoxCollider>();
		}
		else
		{
			m_CollCheckPassName = "FX_Field_ShipCannonball";
			m_CollCheckPassNameMulti = "FX_Field_ShipCannonball_Multi";
			if (playMulti == true)
				bullet = this.gameObject.transform.Find(m_CollCheckPassNameMulti).gameObject;
			else
				bullet = this.gameObject.transform.Find(m_CollCheckPassName).gameObject;

			if (bullet != null)
			{
				bulletObject = bullet.transform.Find("Bullet").gameObject;
			}
			m_Collider = this.gameObject.GetComponent<SphereCollider>();
		}
		if (bulletObject != null)
			bulletObject.SetActive(true);
		if (m_Collider != null)
			m_Collider.enabled = true;


		// Dividing and multiplying by 0.01 cancel, so dd is the distance rounded to a whole
		// number: 5.36 gives 5.
		double dd = System.Math.Round(Vector3.Distance(gameObject.transform.position, tPos) / 0.01 * 0.01);
		float AttackDelay = 0.0f;

		float flytime = 0.5f;//위로 튀어오르는 높이

		// With dd 5 and speedup 1, the branch for either id being 0 or -1 gives 1.2*5/2.68, about
		// 2.24 s, and the other gives 1.2*5/1.95, about 3.08 s. Only the first branch randomises
		// the arc height.
		if (tarShipId == 0 || tarShipId == -1 || attShipId == 0 || attShipId == -1) //포위치에서 해삿당 중앙위치
		{
			flytime = UnityEngine.Random.Range(0.5f, 1.0f);
			AttackDelay = 1.2f * (float)(dd / 2.68f) / ReplayBattleStage_Radar.speedup;
		}
		else
		{
			AttackDelay = 1.2f * (float)(dd / 1.95f) / ReplayBattleStage_Radar.speedup;
		}
		float atteckTime = AttackDelay;
            // Linear jump of height flytime to tPos; reaching the end without a stopping contact
            // releases the shot at once.
            gameObject.transform.DOJump(tPos, flytime, 1, atteckTime, false)
		    .SetEase(Ease.Linear)
		    .OnComplete(()=>
			{
				ShotDestroy();
			});
	}

	/// <summary>
	/// A miss is reported only by a shot flagged both as missed and as first, whenever it is
	/// disabled.
	/// </summary>
	void OnDisable()
	{
		if (missShot)
		{
			if (firstShot)
			{
				ShowMissShot();
			}
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.name.Contains(m_CollCheckPassName) || coll.name.Contains(m_CollCheckPassNameMulti) || coll.name.Contains("@CamRoot") == true)
			return;

		var collGo = coll.gameObject;
		BattleShip BShip = collGo.GetComponent<BattleShip>();
		if (BShip != null)
		{
			if (BShip.m_lUID != tarShipId)
				return;
		}
		else if (collGo.name.Equals("R_WaterPlane"))
		{
			if( ReplayMapMono.Instance.isInScreenPos(gameObject.transform.position) )
			{
				GameObject HitWaterEffectGo = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_PREFAB_BATTLE_FIELD_HIT_WATER_EFFECT, ReplayMapMono.Instance.fmParent.gameObject, true, 2.0f);
				if(HitWaterEffectGo != null)
				{
					AudioManager.Instance.PlaySFX( HitWaterEffectGo , "battlecannon" , AudioManager.ePlayType.OVERLAP);
					HitWaterEffectGo.transform.position = gameObject.transform.position;
					HitWaterEffectGo.transform.localRotation = Quaternion.Euler(0,0,0);
				}
			}				
			if (bulletObject != null)
			{
				bulletObject.SetActive(false);
			}
			if (m_Collider != null)
				m_Collider.enabled = false;

			// DOKill(false) kills without completing, so the OnComplete release does not run and
			// the 0.5 s Invoke releases instead.
			transform.DOKill(false);
			Invoke("ShotDestroy", 0.5f);
			return;
		}
		else
		{
			if (BShip != null && BShip.m_lUID != tarShipId)
				return;

			// Any other collider, or an object whose id matches tarShipId, stops the shot.
			BattleWallDoor BWallDoor = collGo.GetComponent<BattleWallDoor>();
			if (BWallDoor != null && BWallDoor.m_Id != tarShipId)
				return;

			BattleWall BWall = collGo.GetComponent<BattleWall>();
			if (BWall != null && BWall.m_Id != tarShipId)
				return;

			BattleTurret BTurret = collGo.GetComponent<BattleTurret>();
			if (BTurret != null && BTurret.m_Id != tarShipId)
				return;
		}
		if (bulletObject != null)
		{
			bulletObject.SetActive(false);
		}
		if (m_Collider != null)
			m_Collider.enabled = false;

		transform.DOKill(false);
		Invoke("ShotDestroy", 0.5f);
	}

	/// <summary>
	/// Skips inactive objects. Zeroing Recyclekind makes later calls from OnDestroy or the Invoke
	/// do nothing.
	/// </summary>
	public void ShotDestroy()
	{
		if (gameObject.activeInHierarchy == false) return;
		if (Recyclekind != 0)
		{
			RecycleManager.Instance.ReleaseInstance(Recyclekind, gameObject);
			Recyclekind = 0;
		}
	}

	/// <summary>
	/// Finds the radar replay stage by type name and, for a ship or aircraft found under tarShipId,
	/// sets a miss on its damage display. Other target types, or a missing stage or target, do
	/// nothing.
	/// </summary>
	void ShowMissShot()
	{
		CoState battleStage = GameMain.Instance.Stages.FindeState(Type.GetType("ReplayBattleStage_Radar"));
		if (battleStage != null)
		{
			ReplayBattleStage_Radar tempStage = (ReplayBattleStage_Radar)battleStage;
			switch (m_eTargetType)
			{
			case ObjectType.eObjectShip:
				{
					BattleShip tempShip = null;
					GameObject tempObj = null;

					tempStage.dicShips.TryGetValue (tarShipId, out tempObj);
					if(tempObj != null)	tempShip = tempObj.GetComponent<BattleShip>();

					if (tempShip != null)
					{
						tempShip._N3DFReplayDamageDlg.setMiss();
					}
				}
				break;
			case ObjectType.eObjectAircraft:
				{
					BattleAircraft tempAircraft = null;
					GameObject tempObj = null;

					tempStage.dicAircrafts.TryGetValue (tarShipId, out tempObj);
					if(tempObj != null)	 tempAircraft = tempObj.GetComponent<BattleAircraft>();

					if (tempAircraft != null)
					{
						tempAircraft._N3DFReplayDamageDlg.setMiss();
					}
				}
				break;
			default:
				break;
			}
		}
	}
}
