/*
 * Plays out one ship in the phase-2 battle replay and in manual battle. It keeps its own
 * durability, gunpowder and skill gauge while hits play out, and shows them through an HP dialog,
 * a skill headup, crowd-control effects and death effects. InitObject binds a result ship and
 * finds the effect anchors, and the other members read what it sets. Hit lowers the local
 * durability and calls Die at zero, and Die tears down the overlays once, guarded by
 * m_bAlreadyDead. The attack line and picking plates follow the chosen target and are hidden by
 * one-second timers, while AttackStart picks a staging coroutine from the first attack's skill
 * kind.
 */
using System;
using System.Collections.Generic;
using Assets;
using Datas;
using DEFINE;
using DG.Tweening;
using UnityEngine;
using static DEFINE.GameDefine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class ReplayScenePhase2Ship : ReplayScenePhase2Object
{
	/// <summary>
	/// Pairs a crowd-control info with the effect GameObject shown for it. These are the values of
	/// m_DicCrowdControlObject, keyed by crowd-control kind. The info is set to null when the kind
	/// ends at turn end, but the entry stays in the dictionary.
	/// </summary>
	public class CrowdControlObject
	{
		public CrowdControlInfo m_crowdControlInfo;
		public GameObject m_crowdControlObject;

		public CrowdControlObject(CrowdControlInfo info, GameObject gameObject)
		{
			m_crowdControlInfo = info;
			m_crowdControlObject = gameObject;
		}
	}

	/// <summary>
	/// Position slot of this ship. Its parity picks which pair of torpedo induction transforms the
	/// torpedo getters return.
	/// </summary>
	public int CurPosIndex
	{
		get
		{
			return m_iCurPosIndex;
		}

		set
		{
			m_iCurPosIndex = value;
		}
	}

	/// <summary>
	/// Shows the shared avoid-missile effect on this ship, turned toward the blocked missile's
	/// position. SetParent with false keeps the effect's local values, so it sits relative to
	/// m_FXPos rather than staying where it was in the world.
	/// </summary>
	public override void BlockMissile(Vector3 position)
	{
		if (ReplayObjectManager.Instance != null)
        {
			Transform avoidMissile = ReplayObjectManager.Instance.GetPhase2ShipAvoidMissile().transform;

			avoidMissile.SetParent(m_FXPos, false);
			avoidMissile.LookAt(position);
			avoidMissile.localScale = Vector3.one * 3.0f;
		}
	}

	/// <summary>
	/// Reads the local durability that Hit lowers, not the result ship's value, so it turns true as
	/// soon as the played-out damage reaches zero.
	/// </summary>
	public bool IsDead
	{
		get
		{
			if(m_iCurDurability <= 0)
			{
				return true;
			}

			return false;
		}
	}

	public int GetCurDurability()
	{
		return m_iCurDurability;
	}

	/// <summary>
	/// Each read returns the current index and then advances it, wrapping at
	/// ReplayManager_2Phase.m_siMissileMultiple. With a multiple of 3, successive reads give 0, 1,
	/// 2, 0, 1. Reading it only to inspect the value also moves it on.
	/// </summary>
	public int m_iCurMissileIndex
	{
		get
		{
			int recent = m_icurMissileIndex;
			m_icurMissileIndex++;

			if(m_icurMissileIndex >= ReplayManager_2Phase.m_siMissileMultiple)
			{
				m_icurMissileIndex = 0;
			}

			return recent;			
		}
	}	

	// Use this for initialization
	public override void Awake () 
	{
		// Fills m_AttackParentList from the transforms under m_DMLaunchers. GetAttackParent later
		// looks launch points up by name in this list, so without the launchers transform every
		// lookup returns null.
		base.Awake();

		m_AttackParentList.Clear();
		if(m_DMLaunchers != null)
		{
			Transform[] AttackParentList = m_DMLaunchers.GetChildren();
			for(int i = 0; i < AttackParentList.Length; i++)
			{
				m_AttackParentList.Add(AttackParentList[i]);
			}
		}
	}
	
	/// <summary>
	/// Deletes the HP dialog that SetHPDlg created as a child UI form, so it does not outlive the
	/// ship.
	/// </summary>
	public void OnDestroy()
	{
		if(m_HPDlg != null)
		{
			m_HPDlg.Delete();
		}
	}
	
	/// <summary>
	/// Binds this scene object to a result ship for a turn. It seeds the local durability,
	/// gunpowder and skill gauge from the result, finds the effect anchors by child name when they
	/// are not assigned, and reparents the optional wave and death effects under the ship with
	/// those effects hidden. It creates the battle line once and resets the targeting and death
	/// state. Call it before SetShipMovement, because that passes on the wave particle controller
	/// set here.
	/// </summary>
	public void InitObject(BattleManager.Result.Ship ship, bool isAttacker, Camera curCamera, BattleReplayDlg02 curHeadUpDlg, GameObject waveObject = null, GameObject shipDieEffect = null, GameObject shipDieExplosion = null)
	{
		InitUID(ship.combatShip.GetUID());
		
		m_CurTurnShip = ship;
		m_isAttacker = isAttacker;
		m_CurCamera = curCamera;
		m_CurHeadUpDlg = curHeadUpDlg;
		
		// Durability starts from the value at the start of the turn, and Hit lowers it as the
		// damage plays out.
		m_iCurDurability = m_CurTurnShip.startTurnDurability;
		m_iCurCapGunpowder = m_CurTurnShip.capGunpowder;
		m_iCurSkillGauge = m_CurTurnShip.skillGauge;
		
		// Each anchor is looked up only when it is still unassigned, so calling InitObject again
		// for a later turn reuses the transforms found before.
		if(m_AniInfo == null)
		{
			m_AniInfo = m_myTransform.FindChildRecursive("T_Ship_Root").GetComponent<ReplayScenePhase2ShipAni>();
		}		
		
		if(m_FXPos == null)
		{
			m_FXPos = m_myTransform.FindChildRecursive("DM_FX");
		}
		
		if(m_FXCCPos == null)
		{
			m_FXCCPos = m_myTransform.FindChildRecursive("DM_FXCC");
		}

		// Both FX anchors are switched back on because Die turns m_FXCCPos off when a ship dies.
		m_FXPos.gameObject.SetActive(true);
		m_FXCCPos.gameObject.SetActive(true);
		
		if(m_MissileParent == null)
		{
			m_MissileParent = m_myTransform.FindChildRecursive("DM_Missile_1");
		}
		
		GameObject objHeadup = NkUtil.GetChild(gameObject, "DM_Headup");
		if(objHeadup != null)
		{
			objHeadup.transform.localPosition = new Vector3(-2f, -5f, 0f);
		}
		
		if(m_AniInfo != null)
		{
			m_AniInfo.InitDamageDlg(m_CurCamera, isAttacker);
			
			ReplayScenePhase2ShipAni shipAni = m_AniInfo as ReplayScenePhase2ShipAni;
			if(shipAni != null)
			{
				shipAni.SetParentShip(this);
			}
		}
		
		if(Gun == null)
		{
			Transform gunTransform = m_myTransform.FindChildRecursive("DM_Gun");
			Gun = gunTransform != null ? gunTransform.GetComponent<ParticleSystem>() : null;
		}
		
		if(Gun != null && m_AniInfo != null)
		{
			m_AniInfo.m_DMGun = Gun.gameObject;
		}
		
		// The wave effect stays hidden here, and SetActive(true) turns it on later. Its particle
		// size controller and animator are cached for movement and for the stealth skill.
		if(waveObject != null && m_WaveParent != null)
		{
			waveObject.transform.parent = m_WaveParent;
			waveObject.transform.localPosition = Vector3.zero;
			waveObject.transform.localRotation = Quaternion.identity;
			waveObject.transform.localScale = Vector3.one;
			m_WaveEffect = waveObject;
			m_WaveEffect.SetActive(false);
			m_WaveParticleController = m_WaveEffect.GetComponent<FXparticleSizeController>();
			m_ShipWaveAnimator = m_WaveEffect.GetComponent<Animator>();
		}
		
		if(shipDieEffect != null && m_FXPos != null)
		{
			m_ShipDieEffect = shipDieEffect;
			m_ShipDieEffect.transform.parent = m_FXPos;
			m_ShipDieEffect.transform.localPosition = Vector3.zero;
			m_ShipDieEffect.SetActive(false);
		}
		
		if(shipDieExplosion != null && m_FXPos != null)
		{
			m_ShipDieExplosion = shipDieExplosion;
			m_ShipDieExplosion.transform.parent = m_FXPos;
			m_ShipDieExplosion.transform.localPosition = Vector3.zero;
			m_ShipDieExplosion.SetActive(false);
		}
		
		if(m_ShipBoxCollider != null)
		{
			m_ShipBoxCollider.enabled = true;
		}	
			
		// Clearing m_bReserveDie here means a death zoom from an earlier turn does not carry over
		// into the new one.
		m_eShipClass = m_CurTurnShip.combatShip.m_eShipClass;
		m_bReserveDie = false;
		
		// The battle line is built only once per ship. If the prefab fails to load the method
		// returns here, so the cannon attacker flag and the resets below run only when the line
		// already exists or the prefab loads.
		if(m_BattleLine == null)
		{
			// resource load
            var pickPrefab = Bundles.Load<GameObject>("Assets/Bundles/Background/Common/Prefabs/FX_P2User_BattleLine.prefab");
            if (pickPrefab == null)
            {
                return;
            }

            var battleLine = UnityEngine.Object.Instantiate(pickPrefab);
            if (battleLine != null)
            {
                m_BattleLine = battleLine.GetComponent<BezierPathRenderer>();
                // Attackers and defenders get different first line-type arguments. SetGroupIndex
                // later replaces that first argument with the group index.
                if (m_isAttacker)
                {
                    m_BattleLine.SetLineTypes(0, 0, 5);
                }
                else
                {
                    m_BattleLine.SetLineTypes(3, 0, 5);
                }

                battleLine.transform.position = Vector3.zero;
                battleLine.SetActive(true);
            }
		}
		
		if(m_ShipCannon != null)
		{
			m_ShipCannon.SetAttacker(isAttacker);
		}
		
		// Clears the targeting, selection and death flags so the ship starts the turn alive and
		// with no target.
		m_iManualBattleGroupIndex = 0;
		m_CurTargetShip = null;
		m_bSelectedGroup = false;
		m_bAlreadyDead = false;
	}
	
	/// <summary>
	/// Finds the radar icon once and hides it, then makes sure the ship model under m_AniInfo is
	/// visible.
	/// </summary>
	public void InitShipIcon()
	{
		if(m_RadarIconShip == null)
		{
			Transform radarTrans = m_myTransform.FindChildRecursive("T_Ship_Radar");
			if(radarTrans != null)
			{
				m_RadarIconShip = radarTrans.gameObject;
				m_RadarIconShip.SetActive(false);
			}
		}	
		
		if(m_AniInfo != null)
		{
			m_AniInfo.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Replaces the bound result ship but leaves the local durability, gunpowder and gauge alone.
	/// UpdateHPDlg copies the gunpowder and gauge from it.
	/// </summary>
	public void UpdateResultShip(BattleManager.Result.Ship resultShip)
	{
		m_CurTurnShip = resultShip;
	}
	
	/// <summary>
	/// Keeps the explosion effect hidden under m_FXPos. HitBombing turns it on and Die turns it
	/// off.
	/// </summary>
	public void SetShipExplosionEffect(GameObject explosionEffect)
	{
		if(explosionEffect == null)
		{
			return;
		}
		
		m_ShipExplosionEffect = explosionEffect;
		if(m_FXPos != null)
		{  			
			m_ShipExplosionEffect.transform.parent = m_FXPos;
		}
		
		m_ShipExplosionEffect.SetActive(false);
	}
	
	public void SetMissileParent(Transform missileParent)
	{
		m_MissileParent = missileParent;
	}
	
	public Transform GetMissileParent()
	{
		return m_MissileParent;
	}
	
	/// <summary>
	/// Applies the current turn's bombing damage from the result ship's Damage record. Zero or
	/// negative damage does nothing, and in that case the explosion effect is not shown either.
	/// </summary>
	public void HitBombing()
	{		
		int iDamage = GetCurTurnDamage().m_decHPObject;
		
		if(iDamage <= 0)
		{
			return;
		}
		
		if(m_ShipExplosionEffect != null)
		{
			m_ShipExplosionEffect.SetActive(true);
		}
		
		Hit(iDamage, false);
	}
	
	/// <summary>
	/// Plays one hit against the local durability. A ship that is already dead only plays the hit
	/// animation. Otherwise durability goes down, clamped at zero, the headup and HP bar are
	/// updated, and the ship either dies or plays the hit. For damage that is not crowd control,
	/// the turn's crowd-control list is then applied. m_isUpdateDamage is set on every path.
	/// </summary>
	override public void Hit(int iDamage, bool bCCDamage)
	{
		bool alreadyDead = m_iCurDurability <= 0 ? true : false;

		//if mini game, last hit not boss
		if((ManualBattleManager.isMiniGame && m_isAttacker && alreadyDead == false && m_iCurDurability <= iDamage && ManualBattleManager.Instance.manualBattle.IsLastDieReplaySceneShip()))
		{
			// With durability 30 and damage 50, damage becomes 29, so the ship is left at 1
			// durability instead of dying.
			iDamage = m_iCurDurability - 1;
		}
		if(alreadyDead)
		{
			m_AniInfo.PlayHit(iDamage, !m_isAttacker);
		}
		else
		{
			m_iCurDurability -= iDamage;
			
			if(m_iCurDurability <= 0)
			{
				m_iCurDurability = 0;
			}						
			
			if(m_CurHeadUpDlg != null)
			{
				m_CurHeadUpDlg.Damage(m_lUID, iDamage);
			}
					
			if(m_HPDlg != null)
			{
				// The slider gets a fraction of max durability, for example 150 of 600 gives 0.25.
				m_HPDlg.setSliderValue(m_iCurDurability / (float)m_CurTurnShip.combatShip.GetMaxDurability(),
									   m_iCurCapGunpowder,
									   m_iCurSkillGauge,							
									   GetCombatShip().GetCurPreemptiveGauge());
			}

			if(m_iCurDurability <= 0)
			{
				Die(iDamage);
			}
			else
			{
				m_AniInfo.PlayHit(iDamage, !m_isAttacker);
			}
			
			// Crowd-control damage skips this step, so the burn damage from
			// PreTurnEndCrowdControlProcess does not call OnCrowdControlEffect again from inside
			// Hit.
			if(bCCDamage == false)
			{
				// In manual battle the reserved crowd-control entries are applied first, so
				// GetCCList includes them.
				if(ManualBattle.m_isManualBattle)
				{
					m_CurTurnShip.crowdControlDefence.ApplyReserve();
				}

				OnCrowdControlEffect(m_CurTurnShip.crowdControlDefence.GetCCList());
			}
		}

		m_isUpdateDamage = true;
	}
	
	/// <summary>
	/// Ends a ship in rally replay. When m_isRallyRetreat is set it plays the retreat animation and
	/// runs the teardown without a death animation. Otherwise it goes through Die(0), which plays
	/// the death animation with zero damage.
	/// </summary>
	public void RallyReplayDie()
	{
		if(m_bAlreadyDead)
		{
			return;
		}

		if(m_isRallyRetreat == true)
		{
			m_AniInfo.PlayRetreat();

            Die();
		}
		else
		{
			Die(0);
		}
	}
	
	/// <summary>
	/// Marks the ship as no longer selected before the teardown, so the selected-group guard in
	/// ClearAttackLine does not keep the attack line up. It then plays the death animation and runs
	/// the shared teardown. A second call does nothing.
	/// </summary>
	override public void Die(int iDamage)
	{
		if(m_bAlreadyDead)
		{
			return;
		}
		
		m_bSelectedGroup = false;
		
		m_AniInfo.PlayDie(iDamage, !m_isAttacker);
		
		Die();
		
		m_isUpdateDamage = true;
	}
	
	/// <summary>
	/// Shared teardown. It sets m_bAlreadyDead first, so the crowd-control, headup and movement
	/// methods that check it ignore later calls. It then shows the death effects, hides the HP bar,
	/// picking plate, headup, attack line and crowd-control effects, and asks the active battle
	/// manager to clear this ship's death effects. Last it stops movement, runs the die callback
	/// and removes skill sub-effects. It does not check m_bAlreadyDead itself, so each caller
	/// checks it first.
	/// </summary>
	private void Die()
	{		
		m_bAlreadyDead = true;
		
		if(m_ShipDieEffect != null)
		{
			m_ShipDieEffect.SetActive(true);
		}
		
		if(m_ShipDieExplosion != null)
		{
			// For a kill effect, the explosion's AudioSource is routed to the EVENT mixer group
			// before it plays.
			if(IsKillEffect == true)
			{
				AudioManager audioManager = AudioManager.Instance;
				audioManager.SetMixerGroup(AudioManager.eType.EVENT, m_ShipDieExplosion.GetComponent<AudioSource>(), true);
			}
			
			m_ShipDieExplosion.SetActive(true);
		}
		
		if(m_HPDlg != null)
		{
			m_HPDlg.gameObject.SetActive(false);
		}	
		
		if(m_CurPickingPlate != null)
		{
			m_CurPickingPlate.gameObject.SetActive(false);
		}		

		HideShipHeadup();
		ClearAttackLine();
		SetActivePicking(false);
		
		if(m_ShipExplosionEffect != null)
		{
			m_ShipExplosionEffect.SetActive(false);
		}
		
		if(m_SkillHeadup != null)
		{
			m_SkillHeadup.gameObject.SetActive(false);
		}
		
		if(m_FXCCPos != null)
		{
			m_FXCCPos.gameObject.SetActive(false);
		}
		
		OffAllCrowdControlEffect();
	    ClearDieShipEffect();          
	    
	    HideShipSelectAnimator();
	
		StopShipMovement();
		if(m_DieAction != null)
		{
			m_DieAction();
		}
		
		DestroyChildObject();
	}	
	
	/// <summary>
	/// Turning the ship on also turns on its wave effect. Turning it off leaves the wave effect as
	/// the base class leaves it.
	/// </summary>
	override public void SetActive(bool isActive)
	{
		base.SetActive(isActive);
		
		if(isActive && m_WaveEffect != null)
		{
			m_WaveEffect.SetActive(true);
		}
	}
	
	public void InitUpdateDamage()
	{
		m_isUpdateDamage = false;
	}
	
	/// <summary>
	/// Accessors below read from the bound result ship, so they need InitObject to have run.
	/// </summary>
	public BattleManager.Result.Ship GetCurTurnShip()
	{
		return m_CurTurnShip;
	}
	
	public Damage GetCurTurnDamage()
	{
		return m_CurTurnShip.damage;
	}
	
	public CombatShip GetCombatShip()
	{
		return m_CurTurnShip.combatShip;
	}
	
	public void ResultShipUpdate(bool isClear = false)
	{
		m_CurTurnShip.Update(isClear);
	}
	
	/// <summary>
	/// Resets the gun's rotation and then yaws it by 230 degrees for a defender or 50 for an
	/// attacker. The two angles are 180 degrees apart, so the two sides fire in opposite
	/// directions. The gun is switched off again after the configured duration.
	/// </summary>
	public void ShotAntiaircraftGun()
	{
		if(Gun != null)
		{
			Gun.transform.localRotation = Quaternion.identity;
			if(m_isAttacker == false)
			{
				Gun.transform.Rotate(Vector3.up, 230);
			}
			else
			{
				Gun.transform.Rotate(Vector3.up, 50);				
			}
			
			Gun.gameObject.SetActive(true);
			MonoBehaviourInvoke.Invoke(this, () =>{
				DisableAntiaircraftGun();
			}, ReplayManager_2Phase.Consts.antiaircraftGunDuration);
		}
	}
	
	/// <summary>
	/// Stops the particle system on the gun's first child and hides the gun. ShotAntiaircraftGun
	/// schedules this call.
	/// </summary>
	public void DisableAntiaircraftGun()
	{		
		Gun.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
		Gun.gameObject.SetActive(false);
	}

	/// <summary>
	/// While the player holds a click on this ship (m_bClickShip), every request to hide the plate
	/// is turned into a request to show it. Hiding the plate also hides the enemy plate arrow,
	/// using the same force flag.
	/// </summary>
	public void SetActivePicking(bool isActive, bool bForce = false)
	{
		if(m_CurPickingPlate == null)
		{
			return;
		}

        if (m_bClickShip)
        {
            isActive = true;
        }

		if(isActive == false)
		{
			m_CurPickingPlate.SetOn(isActive, bForce);
			SetActiveEnemyPlateArrow(false, bForce);
		}
		else
		{
			m_CurPickingPlate.SetOn(isActive, bForce);
		}
	}
	
	/// <summary>
	/// Takes gunpowder and skill gauge from the result ship but keeps the local durability that Hit
	/// tracks, so the bar shows the damage played so far rather than the turn's final durability.
	/// </summary>
	public void UpdateHPDlg()
	{	
		m_iCurCapGunpowder = m_CurTurnShip.capGunpowder;
		m_iCurSkillGauge = m_CurTurnShip.skillGauge;
		if(m_HPDlg != null)
		{
			m_HPDlg.setSliderValue(m_iCurDurability / (float)m_CurTurnShip.combatShip.GetMaxDurability(),
								   m_iCurCapGunpowder,
								   m_iCurSkillGauge,
								   GetCombatShip().GetCurPreemptiveGauge());
		}
	}

	/// <summary>
	/// Saves the main camera's position, angles and field of view before the death zoom.
	/// StartCameraZoonOut tweens back to the saved position, Euler angles and field of view.
	/// </summary>
	public void ReserveDie(Camera mainCamera, Action<bool> callback)
	{
		m_bReserveDie = true;
		
		m_BeforeMainCameraPosition = mainCamera.transform.position;
		m_BeforeMainCameraEulerAngle = mainCamera.transform.eulerAngles;
		m_BeforeMainCameraRotate = mainCamera.transform.rotation;
		m_BeforeMainCameraFOV = mainCamera.fieldOfView;
		
		m_MainCamera = mainCamera;

		StartCoroutine(StartCameraZoomIn(callback));
	}
		
	/// <summary>
	/// Calls the callback with false at once, then tweens the camera to m_DieCamTransform. When the
	/// move tween finishes it starts the zoom-out. Without a main camera only the false callback
	/// happens.
	/// </summary>
	public System.Collections.IEnumerator StartCameraZoomIn(Action<bool> callback) 
	{
		if(callback != null)
		{
			callback(false);
		}
		
		if(m_MainCamera != null)
		{
			m_MainCamera.transform.DOMove(m_DieCamTransform.position, ReplayManager_2Phase.m_fGapTimeCameraZoomIn).SetEase(Ease.OutCubic).OnComplete(() => 
			{
				StartCoroutine(StartCameraZoonOut(callback));
			});

			m_MainCamera.transform.DORotate(m_DieCamTransform.eulerAngles, ReplayManager_2Phase.m_fGapTimeCameraZoomIn).SetEase(Ease.OutCubic).OnComplete(() => 
			{
			});
			
			m_MainCamera.DOFieldOfView(ReplayManager.Instance.replayManager_2Phase.m_EndMainCameraFOV, ReplayManager_2Phase.m_fGapTimeCameraZoomIn).SetEase(Ease.OutCubic).OnComplete(() => 
			{
			});
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Holds the close-up for six seconds, then tweens back to the saved camera state. When the
	/// move tween finishes, it clears the zoom flag on the phase-2 manager, ends the snapshot and
	/// calls the callback with true.
	/// </summary>
	public System.Collections.IEnumerator StartCameraZoonOut(Action<bool> callback) 
	{
		yield return YieldInstructionCache.WaitForSeconds(6.0f);
		
		if(m_MainCamera != null)
		{
			m_MainCamera.transform.DOMove(m_BeforeMainCameraPosition, ReplayManager_2Phase.m_fGapTimeCameraZoomIn).SetEase(Ease.OutCubic).OnComplete(() => 
			{				
				ReplayManager.Instance.replayManager_2Phase.m_bShipDieCameraZoomAniStart = false;
				ReplayManager.Instance.replayManager_2Phase.transSnapshot.EndSnapshot();	
				
				if(callback != null)
				{
					callback(true);
				}
			});
			
			m_MainCamera.transform.DORotate(m_BeforeMainCameraEulerAngle, ReplayManager_2Phase.m_fGapTimeCameraZoomIn).SetEase(Ease.OutCubic).OnComplete(() => 
			{
				
			});
			
			m_MainCamera.DOFieldOfView(m_BeforeMainCameraFOV, ReplayManager_2Phase.m_fGapTimeCameraZoomIn).SetEase(Ease.OutCubic).OnComplete(() => 
			{
				
			});
		}
	}
	
	/// <summary>
	/// Liveness depends on the mode. In the manual-battle mini game only the combat ship's
	/// durability counts. In other manual battles a ship also counts as out when it has no
	/// gunpowder left. In replay the result ship's durability and gunpowder are used instead of the
	/// local values.
	/// </summary>
	public bool IsAlive()
	{
        if (ManualBattle.m_isManualBattle)
        {
            if (ManualBattleManager.isMiniGame)
            {
                if (GetCombatShip().GetCurDurability() <= 0)
                    return false;
            }
            else
            {
                if (GetCombatShip().GetCurDurability() <= 0 ||
                    GetCombatShip().GetCurCapGunpowder() <= 0)
                    return false;
            }
        }
        else
        {
            if (m_CurTurnShip.durability <= 0 ||
                m_CurTurnShip.capGunpowder <= 0)
                return false;
        }
		return true;
	}
	
	/// <summary>
	/// Draws this ship's attack line to the target and shows the target's plate. While the ship is
	/// click-held the reserve clear is cancelled, so the line stays up. Otherwise, unless the group
	/// is selected, the target also starts its own one-second hide timer.
	/// </summary>
	public void SetTargetAttackLine(ReplayScenePhase2Ship targetShip, bool bReserveClear = false)
	{
		if(targetShip == null)
		{            
            return;
		}
		
        if (m_bClickShip)
        {
            bReserveClear = false;
        }
		SetAttackLine(targetShip.transform, bReserveClear);
		targetShip.SetActivePicking(true);
		
		if(bReserveClear && m_bSelectedGroup == false)
		{
			targetShip.ReserveClearAttackInfo();
		}
	}

    internal void SetKillEffect()
    {
        IsKillEffect = true;
    }

    /// <summary>
    /// Storing the target transform lets Update redraw the line each frame as the target moves. The
    /// Vector2 overload clears it, so the line stays fixed at the touch point.
    /// </summary>
    public void SetAttackLine(Transform targetTransform, bool bReserveClear = false)
	{
		m_BattleLineTarget = targetTransform;
		SetAttackLineInfo(new Vector2(targetTransform.position.x, targetTransform.position.z), bReserveClear);		
	}
	
	public void SetAttackLine(Vector2 touchPos, bool bReserveClear = false)
	{
		m_BattleLineTarget = null;
		SetAttackLineInfo(touchPos, bReserveClear);		
	}
	
	/// <summary>
	/// A ship with no durability or no gunpowder cannot aim, so the line and plate are hidden
	/// instead. Otherwise any pending one-second clear is stopped first, so an old timer cannot
	/// hide the new line. The line is then drawn in the horizontal plane from the ship's x and z to
	/// the target point, with the line object placed at the ship's height.
	/// </summary>
	public void SetAttackLineInfo(Vector2 touchPos, bool bReserveClear = false)
	{
		if(m_iCurDurability <= 0 || m_iCurCapGunpowder <= 0)
		{
			ClearAttackLine();
			SetActivePicking(false);
			return;
		}
		
		StopReserveClearAttackLine();
		if(m_BattleLine != null)
		{
			m_BattleLine.SetActive(true);
			
			m_BattleLine.transform.position = new Vector3(0, m_myTransform.position.y, 0);
		
			List<Vector2> points = new List<Vector2>();
			points.Add(new Vector2(m_myTransform.position.x, m_myTransform.position.z));
			points.Add(touchPos);
			m_BattleLine.GenerateLines(points);
		}
		
		SetActivePicking(true);

		if(bReserveClear && m_bClickShip == false)
        {
            ReserveClearAttackInfo();
		}
	}
	
	/// <summary>
	/// Redraws only while the line is both active in the hierarchy and active as a line, using the
	/// same x/z projection as SetAttackLineInfo.
	/// </summary>
	public void UpdateAttackLine(Transform targetTransform)
	{
		if(m_BattleLine != null && m_BattleLine.gameObject.activeInHierarchy == true && m_BattleLine.IsActive() && targetTransform != null)
		{
			m_BattleLine.transform.position = new Vector3(0, m_myTransform.position.y, 0);
			
			List<Vector2> points = new List<Vector2>();
			points.Add(new Vector2(m_myTransform.position.x, m_myTransform.position.z));
			points.Add(new Vector2(targetTransform.position.x, targetTransform.position.z));
			m_BattleLine.GenerateLines(points);
		}
	}
	
	/// <summary>
	/// When the group is selected and the current target is alive, the line is kept.
	/// SetShipSelected(false) clears m_bSelectedGroup before it calls here with force.
	/// </summary>
	public void ClearAttackLine(bool bForce = false)
	{
		if(m_bSelectedGroup && m_CurTargetShip.IsAlive())
		{
			return;
		}
		
		if(m_BattleLine != null)
		{
			m_BattleLine.SetActive(false, bForce);
		}		
	}
	
	/// <summary>
	/// Starts both one-second hide timers unless a selected group still has a live target.
	/// </summary>
	public void ReserveClearAttackInfo()
	{
		if(m_bSelectedGroup && m_CurTargetShip.IsAlive())
		{
			return;
		}
		
		StartReserveClearAttackLine();
		StartReserveClearPickingPlate();		
	}
	
	/// <summary>
	/// Keeps at most one pending clear per kind. The Start methods stop the old coroutine first, so
	/// calling them again starts the one-second count over.
	/// </summary>
	public void StopReserveClearAttackLine()
	{
		if(m_ClearAttackLineCoroutine != null)
		{
			StopCoroutine(m_ClearAttackLineCoroutine);
		}
		
		m_ClearAttackLineCoroutine = null;
	}

	public void StopReserveClearPickingPlate()
	{
		if(m_ClearPickingPlateCoroutine != null)
		{
			StopCoroutine(m_ClearPickingPlateCoroutine);
		}
		
		m_ClearPickingPlateCoroutine = null;
	}
	
	public void StartReserveClearAttackLine()
	{
		StopReserveClearAttackLine();
		
		m_ClearAttackLineCoroutine = StartCoroutine(ReserveClearAttackLine());
	}
	
	public void StartReserveClearPickingPlate()
	{
		StopReserveClearPickingPlate();
		
		m_ClearPickingPlateCoroutine = StartCoroutine(ReserveClearPickingPlate());
	}
	
	public System.Collections.IEnumerator ReserveClearAttackLine() 
	{
		yield return YieldInstructionCache.WaitForSeconds(1f);

		ClearAttackLine();
	}
	
	public System.Collections.IEnumerator ReserveClearPickingPlate() 
	{
		yield return YieldInstructionCache.WaitForSeconds(1f);

        SetActivePicking(false);
    }

	public void SetGroupIndex(int iGroupIndex)
	{
		m_iManualBattleGroupIndex = iGroupIndex;
		
		if(m_BattleLine != null)
		{
			m_BattleLine.SetLineTypes(iGroupIndex, 0, 5);
		}		

	}

	/// <summary>
	/// Hides each crowd-control effect object and empties the dictionary. The objects are only
	/// deactivated here.
	/// </summary>
	public void OffAllCrowdControlEffect()
	{
        var enumerator = m_DicCrowdControlObject.GetEnumerator();
        while(enumerator.MoveNext())
        {
            enumerator.Current.Value.m_crowdControlObject.SetActive(false);
        }
        
		m_DicCrowdControlObject.Clear();
	}
	
	/// <summary>
	/// Shows the effects for the given crowd-control kinds. Nothing happens in rally replay or for
	/// a dead ship. A kind that is already known gets its info updated and is reactivated if it was
	/// hidden. A new kind gets an effect from ReplayObjectManager, placed at m_FXCCPos with a reset
	/// transform. The on-process runs for each kind that was added or reactivated, and then the
	/// skill headup's debuff icons are refreshed.
	/// </summary>
	public void OnCrowdControlEffect(Dictionary<DEFINE.GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> crowdControlList)
	{
		if(ReplayBattle.isRallyReplay == true)
		{
			return;
		}
		
		if(m_CurTurnShip.IsAlive() == false || m_bAlreadyDead)
		{
			return;
		}
		
		var enumerator = crowdControlList.GetEnumerator();
		
		while(enumerator.MoveNext())
		{
			bool isAdd = false;
			
			CrowdControlObject uiObject = null;
			
			if(m_DicCrowdControlObject.TryGetValue(enumerator.Current.Key, out uiObject))
			{
				//already exist
				uiObject.m_crowdControlInfo = enumerator.Current.Value;
				
				if(uiObject.m_crowdControlObject.activeInHierarchy == false)
				{
					uiObject.m_crowdControlObject.SetActive(true);
					
					isAdd = true;
				}
			}
			else
			{
				GameObject ccObject = ReplayObjectManager.Instance.GetPhase2CCEffect(enumerator.Current.Key);
				
				if(ccObject != null)
				{
					uiObject = new CrowdControlObject(enumerator.Current.Value, ccObject);
					
					if(m_FXCCPos != null)
					{
						ccObject.transform.parent = m_FXCCPos;
					}
					
					ccObject.transform.localPosition = Vector3.zero;
					ccObject.transform.localRotation = Quaternion.identity;
					ccObject.transform.localScale = Vector3.one;
					
					ccObject.SetActive(true);
					
					m_DicCrowdControlObject.Add(enumerator.Current.Key, uiObject);
				}
				
				// isAdd is also set when no effect object was returned, so the on-process still
				// runs for that kind even though it is not stored.
				isAdd = true;
			}
				
			if(isAdd)
			{
				CrowdControlOnProcess(enumerator.Current.Key);
			}
		}
		
		// The skill headup is created on the first crowd-control update. Scaling, hiding and
		// initialising are done only when it is not on the NGUI_2D layer.
		if(m_SkillHeadup == null)
		{
			m_SkillHeadup = UIFormManager.Instance.InstantiateUIForm3D<ReplaySkillHeadupDlg>("Battle_Btn_ShipSkillDlg", m_HeadupParent.gameObject, m_CurCamera, string.Empty, "UI Root");
			
			if(m_SkillHeadup != null)
			{
				if(m_SkillHeadup.gameObject.layer != LayerMask.NameToLayer("NGUI_2D"))
				{
					m_SkillHeadup.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
					m_SkillHeadup.HideHeadup();
					m_SkillHeadup.InitSkillHeadupDlg(this, m_CurCamera);
				}
			}
		}
		
		if(m_SkillHeadup != null && m_bAlreadyDead == false)
		{
			m_SkillHeadup.SetDebuffIcon(m_DicCrowdControlObject);
		}
	}
	
	/// <summary>
	/// Matches the known effects against the turn-end crowd-control list. A kind that is still
	/// present gets its info refreshed. A kind that has ended gets null info, its object hidden and
	/// its off-process run, while the entry stays in the dictionary for reuse. Only the entries'
	/// fields change, not the dictionary, so the enumeration stays valid. New kinds are then added
	/// through OnCrowdControlEffect.
	/// </summary>
	public void SetCrowdControlEffect(CombatCrowdControlDefence curTurnEndCCDefence)
	{
		if(ReplayBattle.isRallyReplay == true)
		{
			return;
		}
		
		if(m_bAlreadyDead)
		{
			return;
		}
		
		var enumerator = m_DicCrowdControlObject.GetEnumerator();
		
		while(enumerator.MoveNext())
		{
			CrowdControlInfo crowdControlInfo = null;
			
			if(curTurnEndCCDefence.GetCCList().TryGetValue(enumerator.Current.Key, out crowdControlInfo))
			{
				enumerator.Current.Value.m_crowdControlInfo = crowdControlInfo;
			}
			else
			{
				enumerator.Current.Value.m_crowdControlInfo = null;
				
				enumerator.Current.Value.m_crowdControlObject.SetActive(false);
		
				CrowdControlOffProcess(enumerator.Current.Key);
			}
		}
		
		OnCrowdControlEffect(curTurnEndCCDefence.GetCCList());
	}

	/// <summary>
	/// Only bleed has a visual. It switches the ship animator to the water-leak state while the
	/// ship is alive. Silence and burn do nothing here.
	/// </summary>
	public void CrowdControlOnProcess(DEFINE.GameDefine.eCROWD_CONTROL_KIND eKind)
	{
		switch(eKind)
		{
		case DEFINE.GameDefine.eCROWD_CONTROL_KIND.eCC_BLEED:

			if(m_CurTurnShip.IsAlive() && m_bAlreadyDead == false)
			{
				m_AniInfo.m_Animator.Play("T_Ship_Animation_WaterLeak");
			}
			break;
		case DEFINE.GameDefine.eCROWD_CONTROL_KIND.eCC_SILENCE:
			break;
		case DEFINE.GameDefine.eCROWD_CONTROL_KIND.eCC_BURN:
			break;
		}
	}
	
	/// <summary>
	/// Ending bleed returns a live ship's animator to its base animation state. Other kinds do
	/// nothing.
	/// </summary>
	public void CrowdControlOffProcess(DEFINE.GameDefine.eCROWD_CONTROL_KIND eKind)
	{
		switch(eKind)
		{
		case DEFINE.GameDefine.eCROWD_CONTROL_KIND.eCC_BLEED:

			if(m_CurTurnShip.IsAlive() && m_bAlreadyDead == false)
			{
				m_AniInfo.m_Animator.Play("T_Ship_Animation");
			}
			break;
		case DEFINE.GameDefine.eCROWD_CONTROL_KIND.eCC_SILENCE:
			break;
			
		case DEFINE.GameDefine.eCROWD_CONTROL_KIND.eCC_BURN:
			break;
		}
	}
	
	/// <summary>
	/// Applies burn damage once before the turn ends, if a burn entry still has info and the ship
	/// is alive by local durability. SetCrowdControlEffect sets the info of an ended burn to null,
	/// so an ended burn does not count. The damage comes from the combat ship's crowd-control
	/// defence and is played as crowd-control damage. Returns whether burn was applied.
	/// </summary>
	public bool PreTurnEndCrowdControlProcess()
	{
		bool isExist = false;
		
		var enumerator = m_DicCrowdControlObject.GetEnumerator();
		
		while(enumerator.MoveNext())
		{
			var item = enumerator.Current;

			switch(item.Key)
			{
				case DEFINE.GameDefine.eCROWD_CONTROL_KIND.eCC_BURN:
					if(m_bAlreadyDead == false && m_iCurDurability > 0)
					{
						var control = enumerator.Current.Value;
						if(control != null && control.m_crowdControlInfo != null)
						{
							isExist = true;
						}
					}
					break;
			}
		}
			
		if(isExist)
		{
			CombatCrowdControlDefence crowControlDefence = GetCombatShip().GetCCDefence();
			Hit(-crowControlDefence.CalculateCrowdControl(DEFINE.GameDefine.eCROWD_CONTROL_KIND.eCC_BURN, 0), true);
		}
        
		return isExist;
	}

	/// <summary>
	/// Runs the end handling for each buff on the combat ship that has no match in the turn-end
	/// list. A match needs both the same skill kind and the same kind. Nothing happens in rally
	/// replay.
	/// </summary>
	public void SetActiveBuffEffect(CombatActiveBuff curTurnEndActiveBuff)
	{
		if(ReplayBattle.isRallyReplay == true)
		{
			return;
		}
		
		CombatActiveBuff activeBuff = GetCombatShip().GetActiveBuff();
		
		for(int i = 0; i < activeBuff.ActiveBuffList.Count; i++)
		{
			ActiveBuffInfo findBuff = activeBuff.ActiveBuffList[i];
			
			ActiveBuffInfo endFindBuff = curTurnEndActiveBuff.ActiveBuffList.Find
			(
				delegate(ActiveBuffInfo buff)
				{
					if(buff.m_eSkillKind == findBuff.m_eSkillKind &&
					   buff.m_kind == findBuff.m_kind)
					{
						return true;
					}
					
					return false;
				}
			);
			
			if(endFindBuff == null)
			{
				ActiveBuffRemoveProcess(findBuff);
			}
		}
		
		activeBuff = curTurnEndActiveBuff.Clone();
	}
	
	/// <summary>
	/// Only the submarine, aegis and sonar skills have end animations. They run on the ship
	/// animation component when it is a ReplayScenePhase2ShipAni.
	/// </summary>
	public void ActiveBuffRemoveProcess(ActiveBuffInfo activeBuffInfo)
	{
		switch(activeBuffInfo.m_eSkillKind)
		{
		case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_ACTIVE_SUBMARINE:
			if(m_AniInfo != null)
			{
				ReplayScenePhase2ShipAni shipAni = m_AniInfo as ReplayScenePhase2ShipAni;
				if(shipAni != null)
				{
					shipAni.SubmarineStealthEndStart();
				}
			}
			break;
		case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_ACTIVE_AEGISSHIP:
			if(m_AniInfo != null)
			{
				ReplayScenePhase2ShipAni shipAni = m_AniInfo as ReplayScenePhase2ShipAni;
				if(shipAni != null)
				{
					shipAni.AegisRadarEnd();
				}
			}
			break;
		case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_ACTIVE_SONARSHIP:
			if(m_AniInfo != null)
			{
				ReplayScenePhase2ShipAni shipAni = m_AniInfo as ReplayScenePhase2ShipAni;
				if(shipAni != null)
				{
					shipAni.SonarEnd();
				}
			}
			break;
		}			
	}
	
	/// <summary>
	/// Places the enemy arrow at the picking anchor with a reset local transform and caches its
	/// tint component for SetActiveEnemyPlateArrow.
	/// </summary>
	public void SetEnemyPlateShipArrow(GameObject arrowObject)
	{
		if(arrowObject == null) 
		{
			return;
		}
		
		arrowObject.transform.parent = m_DMPickingPos;
		arrowObject.transform.localPosition = Vector3.zero;
		arrowObject.transform.localRotation = Quaternion.identity;
		arrowObject.transform.localScale = Vector3.one;
		m_EnemyPlateArrow = arrowObject.GetComponent<SetTintColorwithChildren>();
	}
	
	public void SetActiveEnemyPlateArrow(bool isActive, bool isForce = true)
	{
		if(m_EnemyPlateArrow == null)
		{
			return;
		}
		
		m_EnemyPlateArrow.SetActive(isActive, isForce);
	}

	/// <summary>
	/// True only when no ship in m_ResultShipList is alive. An empty list gives true.
	/// </summary>
	public bool IsRallyShipAllDie()
	{
		bool isAllDie = true;
		for(int i = 0; i < m_ResultShipList.Count; ++i)
		{
			if(m_ResultShipList[i].IsAlive())
			{
				isAllDie = false;
				break;
			}
		}
		
		return isAllDie;
	}

	public void AddHitedMissileCount()
	{
		m_iCurTurnHitedCount++;
	}
	
	/// <summary>
	/// Retreats a live ship whose result shows no gunpowder. It uses the result value, not
	/// m_iCurCapGunpowder, and the teardown runs without a death animation. Returns true only when
	/// the retreat happened.
	/// </summary>
	public bool RunOutGunpowderRetreatAnimation()
	{
		if(m_bAlreadyDead == false)
		{
			if(m_CurTurnShip.capGunpowder <= 0)
			{
				m_AniInfo.PlayRetreat();

                Die();

                return true;
			}
		}
	
		return false;
	}

	/// <summary>
	/// A dead ship's headup is hidden even when showing is asked for.
	/// </summary>
	public void ShowShipHeadUp()
	{		
		if(m_SkillHeadup == null)
		{
			return;
		}
		
		if(m_bAlreadyDead == false)
		{
			m_SkillHeadup.ShowHeadup();
		}
		else
		{
			m_SkillHeadup.HideHeadup();
		}
	}

	public void HideShipHeadup()
	{
		if(m_SkillHeadup == null)
		{
			return;
		}

		m_SkillHeadup.HideHeadup();
	}
	/// <summary>
	/// Places the picking plate at m_DMPickingPos with a reset local transform and sets it up for
	/// the ship's side. Until this runs, SetActivePicking does nothing.
	/// </summary>
	public void SetPickingPlate(GameObject pickingPlate, bool bIsAttacker)
	{
		if(pickingPlate == null)
		{  
			return;
		}
		
		pickingPlate.transform.parent = m_DMPickingPos;
		pickingPlate.transform.localPosition = Vector3.zero;
		pickingPlate.transform.localRotation = Quaternion.identity;
		pickingPlate.transform.localScale = Vector3.one;
		m_CurPickingPlate = pickingPlate.GetComponent<FX_P2_ReplayShipPicking>();
		if(m_CurPickingPlate != null)
		{
			m_CurPickingPlate.InitPicking(bIsAttacker);
		}
	}

	/// <summary>
	/// Selecting draws the line to m_CurTargetShip and shows both plates. Deselecting force-hides
	/// them. m_CurTargetShip has to be set before either path, because both call SetActivePicking
	/// on it.
	/// </summary>
	public void SetShipSelected(bool isSelected)
	{
		m_bSelectedGroup = isSelected;
		if(m_bSelectedGroup)
		{			
			SetTargetAttackLine(m_CurTargetShip);
			SetActivePicking(true);
			m_CurTargetShip.SetActivePicking(true);
		}
		else
		{
			ClearAttackLine(true);
			SetActivePicking(false,true);
			m_CurTargetShip.SetActivePicking(false, true);
		}
	}
	
	/// <summary>
	/// Ignores dead targets. Outside the wait for the next turn, the ship is kept as the next
	/// target, and becomes the current target right away only before the manual battle starts.
	/// While waiting for the next turn it becomes the current target directly. The line is drawn to
	/// the new ship in every case.
	/// </summary>
	public void SetNextTargetShip(ReplayScenePhase2Ship nextTargetShip)
	{
		if(nextTargetShip.IsAlive() == false)
		{
			return;
		}
		
		if(ManualBattleManager.Instance.manualBattle.m_isWaitNextTurn == false)
		{
			m_NextTargetShip = nextTargetShip;
			
			if(ManualBattleManager.Instance.manualBattle.m_isManualBattleStart == false)
			{
				m_CurTargetShip = m_NextTargetShip;
			}
		}
		else
		{
			m_CurTargetShip = nextTargetShip;
		}
		
		SetTargetAttackLine(nextTargetShip);
	}
	
	/// <summary>
	/// Creates the HP dialog as a child UI form, sets it up from the combat ship's kind, class and
	/// maximums, fills the initial bar, and hides it until ShowHPDlg is called.
	/// </summary>
	public void SetHPDlg()
	{
		// resource load
		N3DFReplayShipDlg replayShipDlg = UIFormManager.Instance.InstantiateUIForm2D<N3DFReplayShipDlg>("ReplayShipHPDlg", gameObject, m_CurCamera, string.Empty, "UI Root");
		
		m_HPDlg = replayShipDlg;
		if(m_HPDlg != null)
		{
			m_HPDlg.initReplayShipDlg(GetCombatShip().GetKind(),
									  GetCombatShip().m_eShipClass,
									  GetCombatShip().GetMaxCapGunpowder(),
									  GetCombatShip().GetMaxSkillGauge(),
									  m_isAttacker,
									  m_CurCamera,
									  gameObject);
			
			m_HPDlg.setSliderValue(m_iCurDurability / (float)GetCombatShip().GetMaxDurability(),
								   m_iCurCapGunpowder,
								   m_iCurSkillGauge,
								   GetCombatShip().GetCurPreemptiveGauge());
			m_HPDlg.gameObject.SetActive(false);
		}
	}
		
	public void ShowHPDlg()
	{
		if(m_HPDlg != null)
		{
			m_HPDlg.ShowHPDlg();
		}
	}

	public void ShowShipRadarIcon(bool isShowIcon)
	{
		isShowIcon = false;

		if(m_RadarIconShip != null)
		{
			m_RadarIconShip.SetActive(isShowIcon);
			m_AniInfo.gameObject.SetActive(!isShowIcon);
		}
	}
	
	/// <summary>
	/// On press, a live ship sets m_bClickShip before drawing, so SetTargetAttackLine does not
	/// start the hide timer. It draws to the current target when alive, else to the next target,
	/// else shows only its own plate. On release it force-hides its own plate, and an attacker also
	/// force-clears the line and the current target's plate.
	/// </summary>
	public void ShowClickMyShipEffect(bool isShow)
	{
		if(isShow && IsAlive())
		{
            m_bClickShip = true;
            if (m_CurTargetShip != null && m_CurTargetShip.IsAlive())
            {
                SetTargetAttackLine(m_CurTargetShip);
                m_CurTargetShip.SetActivePicking(true);
                SetActivePicking(true);
            }
            else if (m_NextTargetShip != null && m_NextTargetShip.IsAlive())
            {                
                SetTargetAttackLine(m_NextTargetShip);
                m_NextTargetShip.SetActivePicking(true);
                SetActivePicking(true);
            }
            else
            {
                ClearAttackLine(true);
                SetActivePicking(true, true);
            }
		}
		else
		{
            m_bClickShip = false;
    		SetActivePicking(false, true);
			if(m_isAttacker)
			{
				ClearAttackLine(true);
				if(m_CurTargetShip != null)
				{
					m_CurTargetShip.SetActivePicking(false, true);
				}
			}
		}
	}

	/// <summary>
	/// Passes the wave particle controller that InitObject cached to the movement component.
	/// </summary>
	public void SetShipMovement(ReplayShipMovement replayShipMovement)
	{
		m_ReplayShipMovement = replayShipMovement;
		
		if(m_ReplayShipMovement != null)
		{
			m_ReplayShipMovement.SetWaveParticleContorller(m_WaveParticleController);
		}
	}
	
	/// <summary>
	/// Only tells the HP dialog that movement started. The movement component itself is not started
	/// here.
	/// </summary>
	public void StartShipMovement_OrbitManager()
	{
		if(m_bAlreadyDead)
		{
			return;
		}		
				
		if(m_HPDlg != null)
		{
			m_HPDlg.ShipMoveStart();
		}
	}
	
	public void StartShipMovement()
	{
		if(m_bAlreadyDead)
		{
			return;
		}
		
		if(m_ReplayShipMovement != null)
		{
			m_ReplayShipMovement.ShipMovementStart();
		}
		
		if(m_HPDlg != null)
		{
			m_HPDlg.ShipMoveStart();
		}
	}
	
	public void StopShipMovement()
	{
		if(m_ReplayShipMovement != null)
		{
			m_ReplayShipMovement.ShipMovementStop();
		}
		
		if(m_HPDlg != null)
		{
			m_HPDlg.ShipMoveStop();
		}
	}

	/// <summary>
	/// Passes the camera on to the HP dialog, the animation component and the skill headup so their
	/// screen positions follow the active view.
	/// </summary>
	public void SetCurrentCamera(Camera currentCamera)
	{
		m_CurCamera = currentCamera;
		
		if(m_HPDlg != null)
		{
			m_HPDlg.SetCurCamera(m_CurCamera);
		}
		
		if(m_AniInfo != null)
		{
			m_AniInfo.SetCurCamera(m_CurCamera);
		}
		
		if(m_SkillHeadup != null)
		{
			m_SkillHeadup.SetCurCamera(m_CurCamera);
		}
	}
	
	public void SetDieAction(Action dieAction)
	{
		m_DieAction = dieAction;
	}
	
	/// <summary>
	/// Keeps a target-tracking line following its target each frame. Once the line is inactive, the
	/// target is dropped, so a later redraw needs SetAttackLine again.
	/// </summary>
	void Update()
	{
		if(m_BattleLine == null)
		{
			return;
		}
		
		if(m_BattleLine.gameObject.activeInHierarchy == true && m_BattleLine.IsActive() && m_BattleLineTarget != null)
		{
			UpdateAttackLine(m_BattleLineTarget);
		}
		else
		{
			if(m_BattleLineTarget != null)
			{
				m_BattleLineTarget = null;
			}
		}
	}

    /// <summary>
    /// Sends the request to clear this ship's death effects to the manager for the current mode,
    /// replay or manual battle.
    /// </summary>
    private void ClearDieShipEffect()
    {
        if(ManualBattle.m_isManualBattle == false)
        {
            if(ReplayManager.Instance != null)
            {
                ReplayManager.Instance.replayManager_2Phase.ClearDieShipEffects(this);    
            }
        }
        else
        {
            if(ManualBattleManager.Instance != null)
            {
                ManualBattleManager.Instance.manualBattle.ClearDieShipEffects(this);
            }			
		}
    }

	/// <summary>
	/// Starting attaches the shared attacker effect under m_FXPos with a reset transform. Stopping
	/// detaches it to the scene root and hides it.
	/// </summary>
	public void SetCurAttackerEffect(bool bStart, GameObject curAttackShipEffect)
	{
		if(curAttackShipEffect == null)
		{
			return;
		}
		
		if(bStart)
		{
			curAttackShipEffect.transform.parent = m_FXPos;
			curAttackShipEffect.transform.localPosition = Vector3.zero;
			curAttackShipEffect.transform.localScale = Vector3.one;
			curAttackShipEffect.transform.localRotation = Quaternion.identity;
			curAttackShipEffect.SetActive(true);			
		}
		else
		{
			curAttackShipEffect.transform.parent = null;
			curAttackShipEffect.SetActive(false);
		}
	}

	/// <summary>
	/// Caches the first Animator under the select effect. The select-animator methods drive it and
	/// do nothing while it is unset.
	/// </summary>
	public void SetEffectShipSelect(GameObject effectShipSelect)
	{
        if (effectShipSelect == null)
        {
            return;
        }
		
		effectShipSelect.transform.parent = m_FXPos;
		effectShipSelect.transform.localPosition = Vector3.zero;
		effectShipSelect.transform.localScale = Vector3.one;
		effectShipSelect.transform.localRotation = Quaternion.identity;
		Animator effectShipSelectAnimator = effectShipSelect.GetComponentInChildren<Animator>();
		m_EffectShipSelect = effectShipSelectAnimator;
	}

	public void AttackerShipTurnEnd()
	{
		if(m_ShipCannon != null)
		{
			m_ShipCannon.EndShipShotTurn();
		}
	}
	
	/// <summary>
	/// Ends the submarine floating and removes the aegis and sonar effects on the sub-animation
	/// event, if it exists. Die calls this last.
	/// </summary>
	public void DestroyChildObject()
	{
		if(m_AniInfo != null)
		{
			ReplayScenePhase2ShipAni shipAni = m_AniInfo as ReplayScenePhase2ShipAni;
			if(shipAni != null)
			{
				if(shipAni.m_ShipSubAniEvent != null)
				{
					shipAni.m_ShipSubAniEvent.SubmarineFloatingEnd();
					shipAni.m_ShipSubAniEvent.AegisRadarEffectRemove();
					shipAni.m_ShipSubAniEvent.SonarEffectRemove();
				}
			}
		}
	}

	/// <summary>
	/// Returns the data of the first skill whose Kind equals the given kind, or null when none
	/// matches. Entries without skill data are skipped.
	/// </summary>
	public ShipSkillInfoData GetShipSkillInfo(eSHIP_SKILL_KIND eSkillKind)
	{
		List<CombatSkill> skillList = GetCombatShip().GetSkillList();
		for(int i = 0; i < skillList.Count; i++)
		{
			CombatSkill skill = skillList[i];
			if(skill != null && skill.m_SkillInfoData != null)
			{
				if(skill.m_SkillInfoData.Kind == (int)eSkillKind)
				{
					return skill.m_SkillInfoData;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Rebind resets the animator before the start state plays, so a replayed selection begins from
	/// the start instead of a leftover state.
	/// </summary>
	public void InitShipSelectAnimator()
	{
		if(m_EffectShipSelect == null)
		{
			return;
		}

		m_EffectShipSelect.gameObject.SetActive(true);			
		m_EffectShipSelect.Rebind();
		m_EffectShipSelect.Play("FX_Field_Ship_Select_Start_01");
		m_EffectShipSelect.SetBool("Select_Ship", false);
	}
	
	public void HideShipSelectAnimator()
	{
		if(m_EffectShipSelect == null)
		{
			return;
		}
		
		m_EffectShipSelect.gameObject.SetActive(false);
	}	

	public void SetShipSelectAnimator(bool isSelect)
	{
		if(m_EffectShipSelect == null)
		{
			return;
		}

		if(isSelect)
		{
			m_EffectShipSelect.SetBool("Select_Ship", true);
		}
		else
		{
			m_EffectShipSelect.SetBool("Select_Ship", false);
		}
	}
	
	/// <summary>
	/// An even CurPosIndex uses the first induction pair and an odd one the L pair. For example, 4
	/// gives m_TorpedoInduction1 and 3 gives m_TorpedoInductionL1. In C#, -1 % 2 is -1, so a
	/// negative odd index also takes the L pair.
	/// </summary>
	public Transform GetTorpedoInductionStartPos()
	{
		if(CurPosIndex % 2 == 0)
		{
 
			return m_TorpedoInduction1;
		}
		else
		{
			return m_TorpedoInductionL1;
		}
	}
	
	public Transform GetTorpedoInductionEndPos()
	{
		if(CurPosIndex % 2 == 0)
		{
			return m_TorpedoInduction2;
		}
		else
		{
			return m_TorpedoInductionL2;
		}
	}
	
	/// <summary>
	/// Stages one attack turn. The first entry's first attack data picks the coroutine: gun or
	/// small missile fired as a cannon bullet, then each skill kind in turn. An empty list ends at
	/// once. Kinds that match none of these activate each shot in order, waiting a random 0.4 to
	/// 0.8 seconds after every entry, including entries that were skipped.
	/// </summary>
	public System.Collections.IEnumerator AttackStart(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate)
	{
		if(attackerMissileRotate.Count <= 0)
		{
			yield break;
		}
		
		if((attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == eSHIP_SKILL_KIND.Attack_Gun || attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == eSHIP_SKILL_KIND.Attack_Small_Missile) &&
		   attackerMissileRotate[0].Key.m_AttackData[0].m_eBulletType == eREPLAY_SHIP_BULLET_TYPE.Cannon)
		{
			yield return NormalAttackCannon(attackerMissileRotate);
		}
		else if(attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == eSHIP_SKILL_KIND.SKILL_ATTACK_GUN)
		{
			yield return AttackSkillRapidFire(attackerMissileRotate);
		}
		else if(attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == eSHIP_SKILL_KIND.SKILL_MISSILE_HORIZON)
		{
			yield return AttackSkillMissileHorizon(attackerMissileRotate, this);
		}
		else if(attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == eSHIP_SKILL_KIND.SKILL_ANTI_SUBMARINE_ROCKET)
		{
			yield return AttackSkillAntiSubmarineRocketTorpedo(attackerMissileRotate, this);
		}
		else if(attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == eSHIP_SKILL_KIND.SKILL_SONAR_DECOY)
		{
			yield return AttackSkillSonar(attackerMissileRotate, this);
		}
		else if(attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == eSHIP_SKILL_KIND.SKILL_MISSILE_VERTICAL)
		{
			yield return AttackSkillMissileVertical(attackerMissileRotate, this);
		}
		else if(attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == eSHIP_SKILL_KIND.SKILL_AEGIS_RADAR)
		{
			yield return AttackSkillAegisRadar(attackerMissileRotate, this);
		}
		else if((int)attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == (int)eSHIP_SKILL_KIND.SKILL_MISSILE_SUBMARINE)
		{
			yield return AttackSkillShipMissileSubmarine(attackerMissileRotate, this);
		}
		else if((int)attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == (int)eSHIP_SKILL_KIND.SKILL_HIGH_SPEED_SUBMARINE)
		{
			yield return AttackSkillHighSpeedTorpedo(attackerMissileRotate, this);
		}
		else if((int)attackerMissileRotate[0].Key.m_AttackData[0].m_eSkillKind == (int)eSHIP_SKILL_KIND.SKILL_STEALTH_SUBMARINE)
		{
			yield return AttackSkillSubmarineStealth(attackerMissileRotate, this);
		}
		else
		{
			for(int i = 0; i < attackerMissileRotate.Count; i++)
			{
                if (attackerMissileRotate.Count > i)
                {
					// Entries without a positive target UID are not activated, but the wait after
					// them still runs.
					if(attackerMissileRotate[i].Key.m_AttackData[0].m_TargetUID > 0) // prevent to Hit data error
					{
						attackerMissileRotate[i].Value.SetActive(true);
						Debug.LogWarningFormat("Active : {0}", i);
					}
				}
				
				ReplayManager.BeginRandom();
				float time = UnityEngine.Random.Range(0.4f, 0.8f);				
				ReplayManager.EndRandom();
				Debug.LogWarningFormat("time : {0}", time);
				
				yield return YieldInstructionCache.WaitForSeconds(time);
			}
		}
	}	
	
	/// <summary>
	/// Waits for the cannon to aim at the first shot's target, then activates the shots 0.1 to 0.3
	/// seconds apart. Without a cannon the shots fire without the aiming step.
	/// </summary>
	private System.Collections.IEnumerator NormalAttackCannon(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate)
	{		
		ReplayScenePhase2CannonFireData cannonFireData = attackerMissileRotate[0].Value.GetComponent<ReplayScenePhase2CannonFireData>();
		
		if(m_ShipCannon != null)
		{			
			yield return m_ShipCannon.StartShipShotTurn(cannonFireData.m_MissileInfo.Target.transform.position);
		}
		
		for(int i = 0; i < attackerMissileRotate.Count; i++)
		{
			if(attackerMissileRotate.Count > i)
			{
				if(attackerMissileRotate[i].Key.m_AttackData[0].m_TargetUID > 0) // prevent to Hit data error
				{
					attackerMissileRotate[i].Value.SetActive(true);
					Debug.LogWarningFormat("Active : {0}", i);
				}
			}
			
			ReplayManager.BeginRandom();
			float time = UnityEngine.Random.Range(0.1f, 0.3f);	
			ReplayManager.EndRandom();
			Debug.LogWarningFormat("time : {0}", time);
			
			yield return YieldInstructionCache.WaitForSeconds(time);
		}		
	}

	/// <summary>
	/// Switches to the rapid-fire skill camera, with a disable action that brings back the camera
	/// that was current before. After the cannon turn and the shots, it waits for the camera
	/// sequence's attacked-effect flag and then lands each valid shot by calling MissileArrive. It
	/// finishes when the camera sequence ends. With no camera object, no shot is fired.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillRapidFire(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate)
	{
		GameObject rapidFireCam = ReplayObjectManager.Instance.GetShipSkillRapidFireCameraObject();
		
		if(rapidFireCam != null)
		{
			ReplayScenePhase2CannonFireData cannonFireData = attackerMissileRotate[0].Value.GetComponent<ReplayScenePhase2CannonFireData>();
			
			Camera backupCamera = m_CurCamera;
			ManualBattleShipSkillActionManger manager = rapidFireCam.GetComponent<ManualBattleShipSkillActionManger>();
			
			manager.SetInfo(m_myTransform, cannonFireData.m_MissileInfo.Target.transform);
			
			ChangeSkillCamera(manager.skillCam, true);
			manager.SetSwapCameraAction(ChangeSkillCamera);
			manager.SetDisableAction(() =>
			{
				ChangeSkillCamera(backupCamera, false);
			});
			
			if(m_ShipCannon != null)
			{
				yield return m_ShipCannon.StartShipShotTurn(cannonFireData.m_MissileInfo.Target.transform.position);
			}
			
			for(int i = 0; i < attackerMissileRotate.Count; i++)
			{
				if(attackerMissileRotate.Count > i)
				{
					if(attackerMissileRotate[i].Key.m_AttackData[0].m_TargetUID > 0) // prevent to Hit data error
					{
						attackerMissileRotate[i].Value.SetActive(true);
						Debug.LogWarningFormat("Active : {0}", i);
					}
				}
				
				ReplayManager.BeginRandom();
				float time = UnityEngine.Random.Range(0.1f, 0.3f);	
				ReplayManager.EndRandom();
				Debug.LogWarningFormat("time : {0}", time);
				
				yield return YieldInstructionCache.WaitForSeconds(time);
			}
			
			while(manager.m_bStartAttackedEffect == false)
			{
				yield return null;
			}
			
			for(int i = 0; i < attackerMissileRotate.Count; i++)
			{
				if(attackerMissileRotate.Count > i)
				{
					if(attackerMissileRotate[i].Key.m_AttackData[0].m_TargetUID > 0) // prevent to Hit data error
					{
						ReplayScenePhase2CannonFireData localInfo = attackerMissileRotate[i].Value.GetComponent<ReplayScenePhase2CannonFireData>();
						localInfo.MissileArrive();
					}
				}
				
				ReplayManager.BeginRandom();
				float time = UnityEngine.Random.Range(0.1f, 0.3f);	
				ReplayManager.EndRandom();
				Debug.LogWarningFormat("time : {0}", time);
				
				yield return YieldInstructionCache.WaitForSeconds(time);
			}
			
			while(manager.m_bCamEnd == false)
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// Launches from DM_ASmissile, or from DM_ASmissile_V when the first is missing. The camera
	/// sequence runs the missile, and the coroutine only waits for its attacked-effect flag and
	/// then its end. The camera is restored through the disable action.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillMissileHorizon(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, ReplayScenePhase2Ship attackerShip)
	{
		GameObject horizonMissileCam = ReplayObjectManager.Instance.GetShipSkillMissileHorizonCameraObject();

		if(horizonMissileCam != null)
		{
			ReplayScenePhase2MissileInfo missileInfo = attackerMissileRotate[0].Value.GetComponent<ReplayScenePhase2MissileInfo>();
			
			Camera backupCamera = m_CurCamera;
			ManualBattleShipSkillActionManger manager = horizonMissileCam.GetComponent<ManualBattleShipSkillActionManger>();
			Transform ASMissile = attackerShip.GetAttackParent("DM_ASmissile");
			Transform ASMissileV = attackerShip.GetAttackParent("DM_ASmissile_V");
			Transform missileStartTransform = ASMissile == null ? ASMissileV : ASMissile;
			manager.SetLaunchHorizonMissileInfo(missileStartTransform, missileInfo);
			manager.SetInfo(m_myTransform, missileInfo.Target.transform);
			ChangeSkillCamera(manager.skillCam, true);
			manager.SetSwapCameraAction(ChangeSkillCamera);
			manager.SetDisableAction(() =>
			{
				ChangeSkillCamera(backupCamera, false);
			});
			
			AudioManager.Instance.Play3DSound(missileStartTransform.gameObject, "ship_common_missile_shoot", false, 1, 250, 1f, 0.5f);
			
			while(manager.m_bStartAttackedEffect == false)
			{
				yield return null;
			}
			
			while(manager.m_bCamEnd == false)
			{
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// Same flow as the horizon missile, but it prefers DM_ASmissile_V and falls back to
	/// DM_ASmissile, and it passes the torpedo's transform and target to the sequence.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillAntiSubmarineRocketTorpedo(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, ReplayScenePhase2Ship attackerShip)
	{
		ReplayScenePhase2Torpedo torpedoInfo = attackerMissileRotate[0].Value.GetComponent<ReplayScenePhase2Torpedo>();
		
		GameObject antiSubmarineRocketCam = ReplayObjectManager.Instance.GetShipSkillAntiSubmarineRocketTorpedoCameraObject();
		if(antiSubmarineRocketCam != null)
		{
			Camera backupCamera = m_CurCamera;
			ManualBattleShipSkillActionManger manager = antiSubmarineRocketCam.GetComponent<ManualBattleShipSkillActionManger>();
			Transform ASMissileV = attackerShip.GetAttackParent("DM_ASmissile_V");
			Transform ASMissile = attackerShip.GetAttackParent("DM_ASmissile");
			Transform missileStartTransform = ASMissileV == null ? ASMissile : ASMissileV;
			manager.SetLaunchTorpedoInfo(missileStartTransform, torpedoInfo.transform, torpedoInfo.GetTarget());		
			manager.SetInfo(m_myTransform, torpedoInfo.GetTarget());
			ChangeSkillCamera(manager.skillCam, true);
			manager.SetSwapCameraAction(ChangeSkillCamera);
			manager.SetDisableAction(() =>
			{
				ChangeSkillCamera(backupCamera, false);
			});
			
			AudioManager.Instance.Play3DSound(missileStartTransform.gameObject, "ship_common_rocket_fire", false, 1, 250, 1f, 0f);
			
			while(manager.m_bStartAttackedEffect == false)
			{
				yield return null;
			}
			
			while(manager.m_bCamEnd == false)
			{
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// Fires the sonar decoy from DM_ASmissile toward the target side's ship root. After the buff
	/// effect shows and two more seconds pass, each target gets an accuracy-up effect, or has its
	/// existing one replayed. When the sonar object turns itself off, every entry lands. A target
	/// that is not a ReplayScenePhase2Ship, or a missing effect object, ends the coroutine early,
	/// and then no MissileArrive call runs.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillSonar(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, ReplayScenePhase2Ship attackerShip)
	{
		GameObject sonarEffect = ReplayObjectManager.Instance.GetShipSkillSonarCameraObject();
		
		if(sonarEffect != null)
		{
			P2SkillSonarDecoyLauncher sonarDecoyLauncher = sonarEffect.GetComponent<P2SkillSonarDecoyLauncher>();
			
			if(sonarDecoyLauncher == null)
				yield break;
			
			sonarDecoyLauncher.launchPoint = attackerShip.GetAttackParent("DM_ASmissile");
			sonarDecoyLauncher.sonarTatgetMaster = attackerShip.GetTargetShipRoot();
			sonarEffect.transform.localPosition = Vector3.zero;
			sonarEffect.transform.localRotation = Quaternion.identity;
			sonarEffect.transform.localScale = Vector3.one;
			sonarEffect.SetActive(true);
			
			while(sonarDecoyLauncher.GetShowBuffEffect() == false)
			{
				yield return null;
			}
			
			yield return YieldInstructionCache.WaitForSeconds(2.0f);
			
			AudioManager.Instance.PlaySFX(attackerShip.gameObject, "ship_sonar_buff_arrow", AudioManager.ePlayType.OVERLAP, 0.2f);			
			
			for(int i = 0; i < attackerMissileRotate.Count; i++)
			{
				ReplayScenePhase2MissileInfo missileInfo = attackerMissileRotate[i].Value.GetComponent<ReplayScenePhase2MissileInfo>();
				
				ReplayScenePhase2Ship targetShip = missileInfo.Target as ReplayScenePhase2Ship;
				
				if(targetShip == null)
				{
					yield break;
				}
				
				ReplayScenePhase2ShipAni shipAni = targetShip.m_AniInfo as ReplayScenePhase2ShipAni;
				if(shipAni != null)
				{
					if(shipAni.m_ShipSubAniEvent != null)
					{
						bool isNoneSonarEffect = false;
						// Only one accuracy-up effect is kept per target. If one exists, its
						// animation is rebound instead of adding a second.
						if(shipAni.m_ShipSubAniEvent.m_SonarEffectObjects.Count > 0)
						{
							isNoneSonarEffect = true;
						}

						if(isNoneSonarEffect == false)
						{
							GameObject effectObject = ReplayObjectManager.Instance.GetShipSkillSonarAccUpEffectObject();
							if(effectObject == null)
							{
								yield break;
							}
							
							P2SkillFxAccUpPointManager fxAccUpPointManager = effectObject.GetComponent<P2SkillFxAccUpPointManager>();
							
							if(fxAccUpPointManager != null)
							{
								fxAccUpPointManager.pointDummy = targetShip.m_AccUppoint;
							}
							
							effectObject.transform.parent = targetShip.m_AccUppoint;
							effectObject.transform.localPosition = Vector3.zero;
							effectObject.transform.localRotation = Quaternion.identity;
							effectObject.transform.localScale = Vector3.one;
							shipAni.m_ShipSubAniEvent.m_SonarEffectObjects.Add(effectObject);
							fxAccUpPointManager.gameObject.SetActive(true);
						}
						else
						{
							GameObject effectObject = shipAni.m_ShipSubAniEvent.m_SonarEffectObjects[0];
							P2SkillFxAccUpPointManager fxAccUpPointManager = effectObject.GetComponent<P2SkillFxAccUpPointManager>();
							
							if(fxAccUpPointManager != null)
							{
								fxAccUpPointManager.RebindAnimation();
							}
						}
					}						
				}
			}
			
			AudioManager.Instance.PlaySFX(attackerShip.gameObject, "ship_sonar_buff_white", AudioManager.ePlayType.OVERLAP, 2f);
			
			while(sonarEffect.gameObject.activeSelf == true)
			{
				yield return null;
			}
			
			for(int i = 0; i < attackerMissileRotate.Count; i++)
			{
				ReplayScenePhase2MissileInfo missileInfo = attackerMissileRotate[i].Value.GetComponent<ReplayScenePhase2MissileInfo>();
				missileInfo.MissileArrive();
			}
			
		}
	}
	
	/// <summary>
	/// The first entry sets up the main vertical missile from DM_ASmissile_V with the number of
	/// attack data entries in its source damage, and each later entry is added as a sub-missile.
	/// The coroutine then waits for the camera sequence, like the other missile skills.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillMissileVertical(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, ReplayScenePhase2Ship attackerShip)
	{
		GameObject horizonMissileCam = ReplayObjectManager.Instance.GetShipSkillMissileVerticalCameraObject();
		
		if(horizonMissileCam != null)
		{
			ReplayScenePhase2MissileInfo missileInfo = attackerMissileRotate[0].Value.GetComponent<ReplayScenePhase2MissileInfo>();
			
			Camera backupCamera = m_CurCamera;
			ManualBattleShipSkillActionManger manager = horizonMissileCam.GetComponent<ManualBattleShipSkillActionManger>();
			
			Transform missileStartTransform = null;
			for(int i = 0; i < attackerMissileRotate.Count; i++)
			{
				if(i == 0)
				{
					missileStartTransform = attackerShip.GetAttackParent("DM_ASmissile_V");
					manager.SetLaunchVerticalMissileInfo(attackerShip.m_CurCamera, missileStartTransform, missileInfo, missileInfo.GetSourceDamage().m_AttackData.Count);
				}
				else
				{
					ReplayScenePhase2MissileInfo subMissileInfo = attackerMissileRotate[i].Value.GetComponent<ReplayScenePhase2MissileInfo>();
					manager.SetLaunchVerticalSubMissileInfo(subMissileInfo);
				}
			}
			
			manager.SetInfo(m_myTransform, missileInfo.Target.transform);			
			ChangeSkillCamera(manager.skillCam, true);
			manager.SetSwapCameraAction(ChangeSkillCamera);
			manager.SetDisableAction(() =>
			{
				ChangeSkillCamera(backupCamera, false);
			});
			
			AudioManager.Instance.Play3DSound(missileStartTransform.gameObject, "ship_common_missile_shoot", false, 1, 250, 1f, 0.5f);
			
			while(manager.m_bStartAttackedEffect == false)
			{
				yield return null;
			}
			
			while(manager.m_bCamEnd == false)
			{
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// Shows the radar effect on the attacker, waits four seconds, then gives each target an aegis
	/// action effect if it has none. Each entry lands in the same pass. A target that is not a
	/// ship, or a missing action object, stops the loop, so the remaining entries do not land.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillAegisRadar(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, ReplayScenePhase2Ship attackerShip)
	{
		GameObject aegisRadarEffect = ReplayObjectManager.Instance.GetShipSkillAegisRadarEffectObject();
		
		if(aegisRadarEffect != null)
		{		
			aegisRadarEffect.transform.parent = attackerShip.m_FXPos;
			aegisRadarEffect.transform.localPosition = Vector3.zero;
			aegisRadarEffect.transform.localRotation = Quaternion.identity;
			aegisRadarEffect.transform.localScale = Vector3.one;
			
			AudioManager.Instance.PlaySFX(aegisRadarEffect.gameObject, "ship_aegis_radar_on", AudioManager.ePlayType.OVERLAP, 1f);
			
			yield return YieldInstructionCache.WaitForSeconds(4.0f);
						
			for(int i = 0; i < attackerMissileRotate.Count; i++)
			{
				ReplayScenePhase2MissileInfo missileInfo = attackerMissileRotate[i].Value.GetComponent<ReplayScenePhase2MissileInfo>();
				
				ReplayScenePhase2Ship targetShip = missileInfo.Target as ReplayScenePhase2Ship;
				
				if(targetShip == null)
				{
					yield break;
				}
				
				ReplayScenePhase2ShipAni shipAni = targetShip.m_AniInfo as ReplayScenePhase2ShipAni;
				if(shipAni != null)
				{
					if(shipAni.m_ShipSubAniEvent != null)
					{
						bool isNoneAegisRadarEffect = false;
						if(shipAni.m_ShipSubAniEvent.m_AegisRadarEffectObjects.Count > 0)
						{
							isNoneAegisRadarEffect = true;
						}
						
						if(isNoneAegisRadarEffect == false)
						{
							GameObject effectObject = ReplayObjectManager.Instance.GetShipSkillAegisRadarActionObject();
							if(effectObject == null)
							{
								yield break;
							}
							
							effectObject.transform.parent = targetShip.m_FXPos;
							effectObject.transform.localPosition = Vector3.zero;
							effectObject.transform.localRotation = Quaternion.identity;
							effectObject.transform.localScale = Vector3.one;
							shipAni.m_ShipSubAniEvent.m_AegisRadarEffectObjects.Add(effectObject);
						    AudioManager.Instance.Play3DSound(effectObject.gameObject, "ship_aegis_buff_get", false, 1, 250, 1f, 0f);
						}
					}						
				}
				
				missileInfo.MissileArrive();
			}
		}
	}
	
	/// <summary>
	/// Launches from DM_Torpedo with the attack data count of the source damage. Unlike the other
	/// camera skills, it waits only for the camera sequence to end.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillShipMissileSubmarine(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, ReplayScenePhase2Ship attackerShip)
	{
		GameObject shipMissileSubmarineCam = ReplayObjectManager.Instance.GetShipSkillShipMissileSubmarineCameraObject();
		
		if(shipMissileSubmarineCam != null)
		{
			ReplayScenePhase2MissileInfo missileInfo = attackerMissileRotate[0].Value.GetComponent<ReplayScenePhase2MissileInfo>();
			
			Camera backupCamera = m_CurCamera;
			ManualBattleShipSkillActionManger manager = shipMissileSubmarineCam.GetComponent<ManualBattleShipSkillActionManger>();
			
			Transform missileStartTransform = null;
			
			missileStartTransform = attackerShip.GetAttackParent("DM_Torpedo");
			manager.SetLaunchShipMissileSubmarineInfo(attackerShip.m_CurCamera, missileStartTransform, missileInfo, missileInfo.GetSourceDamage().m_AttackData.Count);
			
			manager.SetInfo(m_myTransform, missileInfo.Target.transform);			
			ChangeSkillCamera(manager.skillCam, true);
			manager.SetSwapCameraAction(ChangeSkillCamera);
			manager.SetDisableAction(() =>
			{
				ChangeSkillCamera(backupCamera, false);
			});
			
			while(manager.m_bCamEnd == false)
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// The torpedo launcher stays inactive until the camera sequence calls the missile-active
	/// action, so the torpedo appears in step with the camera.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillHighSpeedTorpedo(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, ReplayScenePhase2Ship attackerShip)
	{
		P2ShipSkillTorpedoLauncher torpedoLauncher = attackerMissileRotate[0].Value.GetComponent<P2ShipSkillTorpedoLauncher>();
		ReplayScenePhase2Torpedo torpedoInfo = torpedoLauncher.m_TorpedoObject.GetComponent<ReplayScenePhase2Torpedo>();
		GameObject highSpeedTorpedoCam = ReplayObjectManager.Instance.GetShipSkillHighSpeedTorpedoCameraObject();
		
		if(highSpeedTorpedoCam != null)
		{
			Camera backupCamera = m_CurCamera;
			ManualBattleShipSkillActionManger manager = highSpeedTorpedoCam.GetComponent<ManualBattleShipSkillActionManger>();
			manager.SetLaunchTorpedoInfo(attackerShip.GetAttackParent("DM_Torpedo"), torpedoInfo.transform, torpedoInfo.GetTarget());
			manager.SetInfo(m_myTransform, torpedoInfo.GetTarget());
			ChangeSkillCamera(manager.skillCam, true);
			manager.SetSwapCameraAction(ChangeSkillCamera);
			manager.SetDisableAction(() =>
			{
				ChangeSkillCamera(backupCamera, false);
			});
			
			manager.SetMissileActiveAction(() =>
			{
				torpedoLauncher.gameObject.SetActive(true);
			});
			
			while(manager.m_bStartAttackedEffect == false)
			{
				yield return null;
			}
			
			while(manager.m_bCamEnd == false)
			{
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// Only the first entry's target is used. On the first use it attaches the stealth effect and
	/// the wave under the target and plays the submergence. If stealth effects are already present,
	/// it rebinds and replays the submergence and restarts the particles. Both paths set the
	/// attacker's wave animator to stealth, and the entry lands after 2.5 seconds. A target that is
	/// not a ship ends the coroutine without landing.
	/// </summary>
	private System.Collections.IEnumerator AttackSkillSubmarineStealth(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, ReplayScenePhase2Ship attackerShip)
	{
		ReplayScenePhase2MissileInfo missileInfo = attackerMissileRotate[0].Value.GetComponent<ReplayScenePhase2MissileInfo>();
		ReplayScenePhase2Ship targetShip = missileInfo.Target as ReplayScenePhase2Ship;
		
		if(targetShip == null)
		{
			yield break;
		}
		
		ReplayScenePhase2ShipAni shipAni = targetShip.m_AniInfo as ReplayScenePhase2ShipAni;
		if(shipAni != null)
		{
			if(shipAni.m_ShipSubAnimator != null)
			{
				if(shipAni.m_ShipSubAniEvent != null)
				{
					bool isNoneStealthEffect = false;
					if(shipAni.m_ShipSubAniEvent.m_StealthEffectObjects.Count > 0)
					{
						isNoneStealthEffect = true;
					}
					
					if(isNoneStealthEffect == false)
					{
						GameObject effectObject = ReplayObjectManager.Instance.GetShipSkillSubmarineStealthEffectObject();
						GameObject waveObject = ReplayObjectManager.Instance.GetShipSkillSubmarineStealthWaveObject();	
						
						if(effectObject != null)
						{
							effectObject.transform.parent = targetShip.m_FXPos;
							effectObject.transform.localPosition = Vector3.zero;
							effectObject.transform.localRotation = Quaternion.identity;
							effectObject.transform.localScale = Vector3.one;
							shipAni.m_ShipSubAniEvent.m_StealthParticleController = effectObject.GetComponent<ParticleSystemController>();
							shipAni.m_ShipSubAniEvent.m_StealthEffectObjects.Add(effectObject);
							AudioManager.Instance.Play3DSound(effectObject, "ship_stealth_on", false, 1, 250, 1f, 0f);
						}
						
						if(waveObject != null)
						{
							waveObject.transform.parent = targetShip.m_FXPos;
							waveObject.transform.localPosition = Vector3.zero;
							waveObject.transform.localRotation = Quaternion.identity;
							waveObject.transform.localScale = Vector3.one;
							shipAni.m_ShipSubAniEvent.m_StealthEffectObjects.Add(waveObject);
						}
						
						shipAni.m_ShipSubAnimator.Play("T_Ship_Submarine_Submergence");
						AudioManager.Instance.Play3DSound(shipAni.gameObject, "ship_stealth_buff_get", false, 1, 250, 1f, 0f);

						if(attackerShip.m_ShipWaveAnimator != null)
						{
							attackerShip.m_ShipWaveAnimator.SetBool("stealth", true);
						}
					}
					else
					{
						if(shipAni.m_ShipSubAnimator != null)
						{
							shipAni.m_ShipSubAnimator.Rebind();
							shipAni.m_ShipSubAnimator.Play("T_Ship_Submarine_Submergence");
						}

						if(attackerShip.m_ShipWaveAnimator != null)
						{
							attackerShip.m_ShipWaveAnimator.SetBool("stealth", true);
						}

                        if (shipAni.m_ShipSubAniEvent.m_StealthParticleController != null)
						{
							shipAni.m_ShipSubAniEvent.m_StealthParticleController.Restart();
						}
						if(shipAni.m_ShipSubAniEvent.m_StealthParticleController != null)
						{
						    AudioManager.Instance.Play3DSound(shipAni.m_ShipSubAniEvent.m_StealthParticleController.gameObject, "ship_stealth_on", false, 1, 250, 1f, 0f);
						}
						AudioManager.Instance.Play3DSound(shipAni.gameObject, "ship_stealth_buff_get", false, 1, 250, 1f, 0f);
					}					
				}
			}
		}
		
		yield return YieldInstructionCache.WaitForSeconds(2.5f);
        missileInfo.MissileArrive();
	}
	
	/// <summary>
	/// Returns the first cached launch point whose name matches exactly, or null when none matches.
	/// </summary>
	public Transform GetAttackParent(string parentName)
	{
		for(int i = 0; i < m_AttackParentList.Count; ++i)
		{
			if(m_AttackParentList[i].name.Equals(parentName))
				return m_AttackParentList[i];
		}
		
		return null;
	}
	
	/// <summary>
	/// Sends the camera swap to the scene data of the current mode, replay or manual battle. The
	/// skill methods pass this as the swap action and use it to restore the camera they saved.
	/// </summary>
	public void ChangeSkillCamera(Camera camera, bool bHideHpHeadUp)
	{
		if(ManualBattle.m_isManualBattle == false)
		{
			if(ReplayManager.Instance != null)
			{
				ReplayManager.Instance.replayManager_2Phase.m_CurReplayScenePhase2Data.ChangeSkillCamera(camera, bHideHpHeadUp);		
			}
		}
		else
		{
            if(ManualBattleManager.Instance != null)
            {
                ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.ChangeSkillCamera(camera, bHideHpHeadUp);
            }
		}
	}
	
	private Transform GetTargetShipRoot()
	{
		if(ManualBattle.m_isManualBattle)
		{
			return ManualBattleManager.Instance.m_CurManualBattleSceneData.GetTargetShipRoot(m_isAttacker);
		}
		else
		{
			return ReplayManager.Instance.replayManager_2Phase.m_CurReplayScenePhase2Data.GetTargetShipRoot(m_isAttacker);
		}
	}

	#region Value
	/// <summary>
	/// Result record for the current turn. It is the source for the combat ship, damage and
	/// crowd-control lists, while the counters below track what has played out so far.
	/// </summary>
	private BattleManager.Result.Ship m_CurTurnShip;
	public Transform m_MissileParent;
	public Transform m_WaveParent;
	public Transform m_HeadupParent;
	public Transform m_HPLowParent;
	public Transform m_DMLaunchers;
	public Transform m_AccUppoint;
	
	public Transform m_TorpedoInduction1;
	public Transform m_TorpedoInduction2;
	
	public Transform m_TorpedoInductionL1;
	public Transform m_TorpedoInductionL2;
	public Transform m_getUnitFxPoint;
	
	public ParticleSystem Gun;
	
	public int m_iSelectSkillIndex = -1;
	public bool m_isAttacker = false;
	
	public N3DFReplayShipDlg m_HPDlg;
	public FX_P2_ReplayShipPicking m_CurPickingPlate;
	public SetTintColorwithChildren m_EnemyPlateArrow;
	public ReplayScenePhase2ShipCannon m_ShipCannon;
	
	public eSHIP_CLASS_TYPE m_eShipClass;
	
	public bool m_bReserveDie;
	public List<BattleManager.Result.Ship> m_ResultShipList;
	
	public bool m_isRallyRetreat = false;
	
	private Action m_DieAction;
	private int m_iCurPosIndex;
	
	public Transform m_DieCamTransform;
	public Vector3 m_BeforeMainCameraPosition = new Vector3();
	public Vector3 m_BeforeMainCameraEulerAngle = new Vector3();
	public Quaternion m_BeforeMainCameraRotate = new Quaternion();
	public float m_BeforeMainCameraFOV;
	private Camera m_MainCamera;
	
	public BoxCollider m_ShipBoxCollider;
	
	private GameObject m_ShipExplosionEffect;
	
	public GameObject m_ShipDieEffect;
	public GameObject m_ShipDieExplosion;
	public GameObject m_WaveEffect;
	
	private Transform m_BattleLineTarget;
	public BezierPathRenderer m_BattleLine;
	public ReplaySkillHeadupDlg m_SkillHeadup;
	
	/// <summary>
	/// Crowd-control effects shown on this ship, one per kind. SetCrowdControlEffect keeps ended
	/// entries with null info, and only OffAllCrowdControlEffect empties it.
	/// </summary>
	private Dictionary<eCROWD_CONTROL_KIND, CrowdControlObject > m_DicCrowdControlObject = new Dictionary<eCROWD_CONTROL_KIND, CrowdControlObject >();
	
	public bool m_bSelectNormalAttack;
	public int m_iManualBattleGroupIndex;

	public ReplayScenePhase2Ship m_CurTargetShip;
	public ReplayScenePhase2Ship m_NextTargetShip;
	public bool m_bSelectedGroup;
	
	/// <summary>
	/// Local values shown in the HP bar. Hit lowers durability here while the result ship keeps its
	/// own values.
	/// </summary>
	public int m_iCurDurability;
	public int m_iCurCapGunpowder;
	public int m_iCurSkillGauge;
	
	private ReplayShipMovement m_ReplayShipMovement;
	
	private int m_icurMissileIndex = 0;
	
	/// <summary>
	/// Set by the shared death teardown. It guards Die, the crowd-control updates and the movement
	/// start against running again on a dead ship.
	/// </summary>
	public bool m_bAlreadyDead;	
	
	private int m_iCurTurnHitedCount;

	public GameObject m_RadarIconShip;
	/// <summary>
	/// True while the player holds this ship selected. It keeps the picking plate on and stops the
	/// hide timers from being scheduled.
	/// </summary>
	public bool m_bClickShip;
	private Coroutine m_ClearAttackLineCoroutine;
	private Coroutine m_ClearPickingPlateCoroutine;
	
	private FXparticleSizeController m_WaveParticleController;
	
	public Animator m_ShipWaveAnimator;
	private Animator m_EffectShipSelect;
	
	/// <summary>
	/// Launch points collected in Awake for GetAttackParent.
	/// </summary>
	private List<Transform> m_AttackParentList = new List<Transform>();
	#endregion
	
	/// <summary>
	/// Set through SetKillEffect. When true, Die routes the death explosion's audio to the EVENT
	/// mixer group.
	/// </summary>
	public bool IsKillEffect = false;
}
