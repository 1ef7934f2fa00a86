/*
 * Runs a camera sequence for a ship skill: a camera controller turns toward the transform in
 * lookTargetLists at curLookAtIndex. The EventKey methods move that index, switch which camera in
 * camList is active and raise flags. The Set...Info methods fill the look targets and the missile,
 * torpedo or submarine launchers. SetInfo reparents this object to the attacker and activates it,
 * so OnEnable resets the index and flags, snaps the preset camera rigs and aims at the first
 * target. Update then turns toward the current target, and OnDisable falls back to the first
 * camera and calls the disable callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ManualBattleShipSkillActionManger : MonoBehaviour
{
	/// <summary>
	/// camList, rotSpeedList and lookTargetLists are matched by index; the index event uses camList
	/// and rotSpeedList only when their counts equal the count of lookTargetLists.
	/// </summary>
	public List <Camera> camList			= new List <Camera>();
	
	public List <Transform>	lookTargetLists = new List<Transform>();
	public List <float>		rotSpeedList	 = new List<float>();
	public float looRotSpeed = 40f;

	/// <summary>
	/// Grandparent transform of the active skill camera; rotating it aims that camera.
	/// </summary>
	public Transform camConroller = null;

	public Camera skillCam = null;

	public int curLookAtIndex = 0;

	/// <summary>
	/// Paired by index: on enable, each transform here is parented to, and snapped onto, the
	/// transform at the same index in preSetCamConTargets.
	/// </summary>
	public List<Transform>	preSetCamConList = new List<Transform>();
	public List<Transform>	preSetCamConTargets = new List<Transform>();

	public bool m_bStartAttackedEffect = false;
	public bool m_bCamEnd = false;
	
	public ShipSkillLauncher 					m_ShipSkillMissileLauncher   = null;
	public P2ShipSkillRocketTorpedoLauncher 	m_ShipSkillTorpedoLauncher   = null;
	public P2SkillCamSubmarineVMissile			m_ShipSkillCamSubmarineVMissile = null;

	Action								m_DisableAction = null;
	Action<Camera, bool>				m_SwapCameraAction = null;
	Action 								m_MissileActiveAction = null;
	/// <summary>
	/// The coroutines run on this component, so deactivating this object stops them; each one gets
	/// a 0.5 second fly time.
	/// </summary>
	void EventKeyBlockMissileAction() // 발사 취소.
	{
		float flyTime = 0.5f;
		if(m_ShipSkillMissileLauncher != null)
		{
			StartCoroutine(m_ShipSkillMissileLauncher.OnBlockMissileAction(flyTime) );
		}

		if(m_ShipSkillCamSubmarineVMissile != null)
		{
			StartCoroutine(m_ShipSkillCamSubmarineVMissile.OnBlockMissileAction(flyTime) );
		}
	}
	
	/// <summary>
	/// Picks the camera by index and does nothing if that camera is already skillCam. Otherwise it
	/// activates that camera, disables all others, rebinds camConroller to its grandparent and
	/// notifies m_SwapCameraAction. A null entry at the index leaves skillCam unchanged while the
	/// rest are still disabled.
	/// </summary>
	void SwapCamAction(Camera cam, int index)
	{
		if(camList[index] != skillCam)
		{
			for(int i = 0; i < camList.Count; ++i)
			{
				if(i == index)
				{
					if( camList[i] != null )
					{
						skillCam = camList[i];
						camConroller = skillCam.transform.parent.parent; //prescalingroot 

						camList[i].gameObject.SetActive(true);

						if(m_SwapCameraAction != null)
						{
							m_SwapCameraAction(camList[i], true);
						}
					}
				}
				else
				{
					if( camList[i] != null )
					{
						camList[i].gameObject.SetActive(false);
					}
				}
			}
		}
	}

	void Start ()
	{		
		// Fills in defaults, one per look target, so the counts match for
		// EventKeySetLookTargetListIndex; for example, three targets give rotSpeedList [40, 40,
		// 40] and three references to skillCam.
		if(rotSpeedList.Count == 0)
		{
			for(int i=0; i < lookTargetLists.Count; ++i)
			{
				rotSpeedList.Add(looRotSpeed);
			}
		}

		if(camList.Count == 0)
		{
			for(int i=0; i < lookTargetLists.Count; ++i)
			{
				this.camList.Add(skillCam); 
			}
		}
		
	}

	/// <summary>
	/// t must be a valid index into lookTargetLists; when the camera switches,
	/// ReplayEnvironmentManager.lensCamera follows it so the lens effect tracks the new camera.
	/// </summary>
	void EventKeySetLookTargetListIndex(int t)
	{
		if(rotSpeedList.Count == lookTargetLists.Count)
		{
			looRotSpeed = rotSpeedList[t];
		}

		if(camList.Count == lookTargetLists.Count)
		{
			SwapCamAction(camList[t], t);
			
			ReplayEnvironmentManager.lensCamera = camList[t];
		}
		curLookAtIndex = t;
	}

	void EventKeySetTargetShipCam() // 이 때부터 
	{
		m_bStartAttackedEffect = true;
	}

	/// <summary>
	/// Deactivating this object runs OnDisable below, and lensCamera returns to the scene camera.
	/// </summary>
	void EventKeyCameraEnd()
	{
		m_bCamEnd = true;

		this.gameObject.SetActive(false);

		if(m_ShipSkillMissileLauncher != null)
		{
			m_ShipSkillMissileLauncher.gameObject.SetActive(false);
		}

		ReplayEnvironmentManager.lensCamera = ReplayEnvironmentManager.sceneCamera;
	}
	
	void OnEnable()
	{
		curLookAtIndex = 0;
		
		m_bStartAttackedEffect = false;
		m_bCamEnd = false;
		
		// Skipped when the lists are empty or differ in length.
		if(preSetCamConList.Count > 0 && preSetCamConList.Count == preSetCamConTargets.Count)
		{
			Debug.Log("하이어라키 카메라 셋업");
			for(int i=0; i<preSetCamConList.Count; ++i)
			{
				preSetCamConList[i].parent = preSetCamConTargets[i];

				preSetCamConList[i].position = preSetCamConTargets[i].position;
				preSetCamConList[i].rotation = preSetCamConTargets[i].rotation;
			}
		}
		
		// Aims instantly at lookTargetLists[0], without the rate limit that Update uses;
		// camConroller must already be set and that entry must be non-null.
		camConroller.forward = lookTargetLists[curLookAtIndex].position - camConroller.position;
	}

	void OnDisable()
	{
		foreach (Camera cam in camList)
		{
			if(cam != null)
			{
				cam.gameObject.SetActive(false);
			}
		}

		// camList needs at least one entry, and the first camera is left active as the default for
		// the next run.
		camList[0].gameObject.SetActive(true);
		skillCam = camList[0];
		camConroller = camList[0].transform.parent.parent;

		if(m_DisableAction != null)
		{
			m_DisableAction();
		}
	}
	
	void Update ()
	{
		if(this.gameObject.activeSelf)
		{
			// A null target at the current index, such as slot 2 after
			// SetLaunchVerticalMissileInfo, leaves the controller's rotation unchanged.
			if(camConroller != null && lookTargetLists[curLookAtIndex] != null )
			{
	//			相机朝向每一帧都在向着目标方向旋转，单边运动时不影响轨迹，多边运动时 其当前位置距离轨迹线更近。
				Quaternion dayQuat = Quaternion.LookRotation(lookTargetLists[curLookAtIndex].position - camConroller.position );
				// RotateTowards caps each step at looRotSpeed times deltaTime degrees; for
				// example, 40 at 60 fps turns at most about 0.67 degrees per frame.
				camConroller.rotation = Quaternion.RotateTowards(camConroller.rotation, dayQuat, looRotSpeed * Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Zeroes the local pose so the rig sits exactly on the attacker. lookTargetLists needs two
	/// entries, and both are assigned before SetActive so that OnEnable aims at the attacker.
	/// </summary>
	public void SetInfo(Transform attacker, Transform target)
	{
		this.transform.parent = attacker;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.identity;
		this.transform.localScale = Vector3.one;
		
		// Set LookPos 
		lookTargetLists[0] = attacker;
		lookTargetLists[1] = target;
		
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// Resets the launcher for a single missile. targetLists, m_ArriveActionList, m_MissileHitType
	/// and m_MissileDataInfo are parallel lists, and each is cleared and given one entry. The skill
	/// kind comes from the first attack entry of the source damage.
	/// </summary>
	public void SetLaunchHorizonMissileInfo(Transform launchPoint, ReplayScenePhase2MissileInfo missileInfo)
	{
		m_ShipSkillMissileLauncher.m_eSkillKind = missileInfo.GetSourceDamage().m_AttackData[0].m_eSkillKind;
		
		m_ShipSkillMissileLauncher.launchPoints[0] = launchPoint;
		
		m_ShipSkillMissileLauncher.targetLists.Clear();
		m_ShipSkillMissileLauncher.targetLists.Add(missileInfo.Target.transform);
				
		m_ShipSkillMissileLauncher.m_ArriveActionList.Clear();
		m_ShipSkillMissileLauncher.m_ArriveActionList.Add(missileInfo.MissileArrive);
		m_ShipSkillMissileLauncher.m_MissileHitType.Clear();
		m_ShipSkillMissileLauncher.m_MissileHitType.Add (missileInfo.GetHitType());
		m_ShipSkillMissileLauncher.m_MissileDataInfo.Clear();
		m_ShipSkillMissileLauncher.m_MissileDataInfo.Add (missileInfo);
	}

	#region Missile Vertical Anim
	
	public void SetLaunchVerticalMissileInfo(Camera curCamera, Transform launchPoint, ReplayScenePhase2MissileInfo missileInfo, int iMissileCount)
	{
		// Slot 2 reuses the first camera with no look target, so Update holds the rotation there;
		// slots 3 and 4 look at the missile's target. camList needs three entries and
		// lookTargetLists needs five.
		camList[2] = camList[0];
		lookTargetLists[2] = null;
		lookTargetLists[3] = missileInfo.Target.transform;
		lookTargetLists[4] = missileInfo.Target.transform;
		
		preSetCamConTargets[0] = missileInfo.Target.transform;
		
		m_ShipSkillMissileLauncher.fireCount = iMissileCount;
		
		m_ShipSkillMissileLauncher.m_eSkillKind = missileInfo.GetSourceDamage().m_AttackData[0].m_eSkillKind;
		
		m_ShipSkillMissileLauncher.launchPoints[0] = launchPoint;
		
		m_ShipSkillMissileLauncher.targetLists.Clear();
		m_ShipSkillMissileLauncher.targetLists.Add(missileInfo.Target.transform);
		
		m_ShipSkillMissileLauncher.m_ArriveActionList.Clear();
		m_ShipSkillMissileLauncher.m_ArriveActionList.Add(missileInfo.MissileArrive);
		m_ShipSkillMissileLauncher.m_MissileHitType.Clear();
		m_ShipSkillMissileLauncher.m_MissileHitType.Add (missileInfo.GetHitType());
		m_ShipSkillMissileLauncher.m_MissileDataInfo.Clear();
		m_ShipSkillMissileLauncher.m_MissileDataInfo.Add (missileInfo);
	}
	
	/// <summary>
	/// Appends without clearing, so it must be called after SetLaunchVerticalMissileInfo; each
	/// extra missile adds one entry to every parallel list.
	/// </summary>
	public void SetLaunchVerticalSubMissileInfo( ReplayScenePhase2MissileInfo missileInfo) // 추가 미사일 장착
	{
		m_ShipSkillMissileLauncher.targetLists.Add(missileInfo.Target.transform);
		
		m_ShipSkillMissileLauncher.m_ArriveActionList.Add(missileInfo.MissileArrive);// 도착 함수 
		m_ShipSkillMissileLauncher.m_MissileHitType.Add (missileInfo.GetHitType());
		m_ShipSkillMissileLauncher.m_MissileDataInfo.Add (missileInfo);
	}
	#endregion
	
	public void SetLaunchTorpedoInfo(Transform launchPoint, Transform torpedoTransform, Transform targetTransform)
	{// 토필도 + 샤크 시리즈 
		// The torpedo becomes look target 2 even when no torpedo launcher is assigned.
		lookTargetLists[2] = torpedoTransform;
		
		if(m_ShipSkillTorpedoLauncher != null)
		{
			m_ShipSkillTorpedoLauncher.launchPoint = launchPoint;
			m_ShipSkillTorpedoLauncher.target = targetTransform;
			
			m_ShipSkillTorpedoLauncher.SetTorpedoObject(lookTargetLists[2].gameObject);
		}
		
	}

	#region 잠수함 버티컬 미사일 
	public void SetLaunchShipMissileSubmarineInfo(Camera curCamera, Transform launchPoint, ReplayScenePhase2MissileInfo missileInfo, int iMissileCount)
	{//잠수함 -> 수상함공격 수직 스킬
		// Reads the component from this object on each call, then stores it in
		// m_ShipSkillCamSubmarineVMissile for EventKeyBlockMissileAction.
		P2SkillCamSubmarineVMissile script = this.gameObject.GetComponent<P2SkillCamSubmarineVMissile>();

		if(script == null)
		{// 미사일 스크립트가 없다면 즉시 타격
			missileInfo.MissileArrive();
			return;
		}
		
		script.LaunchPoint = launchPoint;
		script.targetObj = missileInfo.Target.transform;
		script.m_ArriveAction = missileInfo.MissileArrive; // 도착 함수 
		script.m_MissileHitType = missileInfo.GetHitType();
		script.m_MissileDataInfo = missileInfo;
		
		m_ShipSkillCamSubmarineVMissile = script;
	}
	#endregion

	#region DelegateAction
	/// <summary>
	/// Each setter keeps a single callback and replaces any earlier one.
	/// </summary>
	public void SetDisableAction(Action action)
	{
		m_DisableAction = action;
	}

	public void SetSwapCameraAction(Action<Camera, bool> swapCameraAction)
	{
		m_SwapCameraAction = swapCameraAction;
	}

	public void SetMissileActiveAction(Action action)
	{
		m_MissileActiveAction = action;
	}
	#endregion

	/// <summary>
	/// Public entry for the missile-active event; it does nothing until SetMissileActiveAction has
	/// supplied a callback.
	/// </summary>
	public void MissileActiveEventKey()
	{
		if(m_MissileActiveAction != null)
		{
			m_MissileActiveAction();
		}
	}
}
