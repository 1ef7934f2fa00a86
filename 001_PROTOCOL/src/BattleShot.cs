/*
 * A pooled shot placed and armed at its start point, with no motion of its own. ShotEnemy stores
 * the target, positions the shot, aims the radar model toward tPos and enables the visual and
 * collider. Any trigger contact except another shot or the camera root ends it. On a stopping
 * contact it hides the visual, disables the collider, kills tweens and releases the object 0.1 s
 * later. A miss flag is kept, but reporting it does nothing here.
 */
using UnityEngine;
using DG.Tweening;
using System;
using Datas;
using Framework.CFSM;
using Vector3 = UnityEngine.Vector3;

public class BattleShot : MonoBehaviour
{

	public enum SHOT_TRANSFORM_TYPE
	{        
		ONLY_LOCAL_POSTION = 0, //원래 위치를 변경하지않고 로컬 좌표계만 사용 
		ONLY_WORLD_POSTION, //원래 위치를 변경하지않고 월드 좌표계만 사용
		ONLY_LOCAL_POSTION_AND_CHANGE_PARENT, //부모를 바꾸고 로컬 좌표계만 사용
		ONLY_LOCAL_POSTION_AND_CHANGE_PARENT_ANGLE, //부모를 바꾸고 로컬 좌표계만 사용 + 모델 각도를 뒤로 돌림
		ONLY_WORLD_POSTION_AND_CHANGE_PARENT, //부모를 바꾸고 월드 좌표계만 사용
		ONLY_WORLD_POSTION_AND_CHANGE_PARENT_ANGLE, //부모를 바꾸고 월드좌표계만 사용 + 모델 각도를 뒤로 돌림
		/// <summary>
		/// Values 6 to 11 match no case in ShotEnemy's switch, so the shot's position is left as it
		/// was.
		/// </summary>
		ATTACK = 6,
		DEFENCE = 7,
		SECOND = 8,
		Ship_CANNON_ShipAttacker = 9,
		Ship_CANNON_ShipDefender = 10,
		THIRD = 11,
	}
	private bool m_isReplayRadar = false;
	private int Recyclekind = 0;
	private GameObject bulletObject = null;
	private bool playMulti = false;
	public CEachCombatObject.eCOMBAT_OBJECT_TYPE m_eTargetType;
	public long tarShipId = -10;
	public long attShipId = 0;
	public CEachCombatObject.eCOMBAT_OBJECT_TYPE m_eAttackerType;
	public bool collinderBall = true;
	/// <summary>
	/// Target point from the last ShotEnemy call; it is only stored here.
	/// </summary>
	private Vector3 m_TargetPos = new Vector3 (0, 0, 0);

	private bool missShot = false;
	private bool firstShot = false;
	private Collider m_Collider;

	private string m_CollCheckPassName = "";
	private string m_CollCheckPassNameMulti = "";

	void OnDestroy()
	{
		ShotDestroy();
	}

	/// <summary>
	/// Reassigns every per-shot field on each firing of a pooled instance.
	/// </summary>
	public void ShotEnemy(
		bool isReplayRadar,
		int kind, 
		Vector3 oPos, 
		Vector3 tPos, 
		long targetId, 
		CEachCombatObject.eCOMBAT_OBJECT_TYPE targetType, 
		long attackId, 
		CEachCombatObject.eCOMBAT_OBJECT_TYPE attackerType, 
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
		m_TargetPos = tPos;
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

		// The direction is taken after positioning, so it runs from the shot's new world position
		// to tPos.
		Vector3 direction = tPos - gameObject.transform.position;
		GameObject bullet = null;
		// Radar mode uses the missile pass names and the Missile child directly. It also turns the
		// RotateObject child to face the target.
		if (m_isReplayRadar == true)
		{
			if (m_eAttackerType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_MISSILE)
			{
				m_CollCheckPassName = "FX_R_Replay_Missile";
				m_CollCheckPassNameMulti = "FX_R_Replay_Missile";
			}
			else
			{
				m_CollCheckPassName = "FX_R_Replay_Missile";
				m_CollCheckPassNameMulti = "FX_R_Replay_Missile";
			}               
			
			Transform T = gameObject.transform.Find("Missile");
			if (T != null)
			{
				bulletObject = T.gameObject;
			}
			//missile
			m_Collider = this.gameObject.GetComponent<BoxCollider>();

			Transform TR = gameObject.transform.Find("RotateObject");
			if (TR != null)
			{
				GameObject RotateObj = TR.gameObject;
				if (RotateObj != null)
				{
					RotateObj.transform.forward = direction;
				}
			}
		}
		else
		{
			// Cannon mode picks the single or multi cannonball child, its Bullet and a
			// SphereCollider.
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
	}

	void OnDisable()
	{
		if (missShot)
		{
			if (firstShot)
				ShowMissShot();
		}
	}

	/// <summary>
	/// Unlike BattleReplayShot, there is no target-id filter: any ship, wall or other collider
	/// stops the shot.
	/// </summary>
	void OnTriggerEnter(Collider coll)
	{
		if (coll.name.Contains(m_CollCheckPassName) || coll.name.Contains(m_CollCheckPassNameMulti) || coll.name.Contains("@CamRoot") == true)
			return;

		var collGo = coll.gameObject;
			
		// Water also plays the splash and the battlecannon sound, but only if the point is on
		// screen.
		if (collGo.name.Equals("R_WaterPlane"))
		{
			if( ReplayMapMono.Instance.isInScreenPos(gameObject.transform.position) )
			{
				GameObject WaterEff = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_PREFAB_BATTLE_FIELD_HIT_WATER_EFFECT, ReplayMapMono.Instance.fmParent.gameObject, true, 2.0f);
				if(WaterEff != null)
				{
					AudioManager.Instance.PlaySFX( WaterEff , "battlecannon" , AudioManager.ePlayType.OVERLAP);
					WaterEff.transform.position = gameObject.transform.position;
					WaterEff.transform.localRotation = Quaternion.Euler(0,0,0);
				}
			}				
			if (bulletObject != null)
			{
				bulletObject.SetActive(false);
			}
			if (m_Collider != null){
				
				m_Collider.enabled = false;

			}

			// DOKill(false) stops tweens without completing them; the 0.1 s Invoke then releases
			// the object.
			transform.DOKill(false);
			Invoke("ShotDestroy", 0.1f);
			return;
		}

		if (bulletObject != null)
		{
			bulletObject.SetActive(false);
		}
		if (m_Collider != null){
			
			m_Collider.enabled = false;

		}
		transform.DOKill(false);
		Invoke("ShotDestroy", 0.1f);
	}

	/// <summary>
	/// Skips inactive objects. Zeroing Recyclekind releases a firing at most once, even when
	/// OnDestroy follows the Invoke.
	/// </summary>
	public void ShotDestroy()
	{
		if (gameObject.activeInHierarchy == false) {
			return;
		}

		if (Recyclekind != 0)
		{
			RecycleManager.Instance.ReleaseInstance(Recyclekind, gameObject);
			Recyclekind = 0;
		}

	}

	void ShowMissShot()
	{
	}
}
