/*
 * Sets up the visuals for one replay turn's attacks. It turns each ship's recorded attack data
 * into pooled torpedo, missile, cannon, skill or buff objects, wired to attacker and target ship
 * objects. FindSinkActionTargetUid works out which ally attacks hit enemy ships on the turns where
 * sinking gets camera focus. The instance SetAttack walks allies, then enemies, and hands each
 * ship to the static SetAttack, which picks a builder per attack entry. Each side shares one
 * rotate list of (damage, object) pairs, so follow-up shots of a multi-launch skill can attach to
 * the object built for that ship's first shot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public partial class ReplayManager_2Phase : MonoBehaviour
{
	/// <summary>
	/// Builds the sink focus info for a turn. Non-skill turns other than the battle's last turn
	/// return an empty FocusViewInfo. Otherwise, each ally ship that hit at least one enemy ship of
	/// this turn is paired with those enemy ships, and GetSinkData fills the info with the focus
	/// type.
	/// </summary>
	private ReplayScenePhase2Data.FocusViewInfo FindSinkActionTargetUid(BattleManager.Result.PerTurn curTurn)
	{
		// 격침되면 바로 카메라 뷰가 넘어가게 수정함.
		ReplayScenePhase2Data.FocusViewInfo info = new ReplayScenePhase2Data.FocusViewInfo();
		// Skill turns always go on. Ordinary turns go on only when this is the final entry of
		// BattleResult.turns.
		if(curTurn.isSkillTurn == false)
		{
			if(BattleResult.turns.Last().turn != curTurn.turn)
				return info;
		}

		List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> allySinkMissileList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
		List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> enemySinkMissileList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();

		// 아군 / 적
		for(int allyIndex = 0; allyIndex < curTurn.GetAlly(m_lAllyUID).ships.Count; allyIndex++)
		{
			BattleManager.Result.Ship allyShip = curTurn.GetAlly(m_lAllyUID).ships[allyIndex];
			List<Damage.AttackData> damageList = allyShip.damage.m_AttackData;
			// Ships with no attack entries this turn add nothing, so a ship with an empty list
			// never appears in the pairs.
			if(damageList.Count <= 0) continue;
			
			List<BattleManager.Result.Ship> targetList = new List<BattleManager.Result.Ship>();

			for(int damageIndex = 0; damageIndex < damageList.Count; damageIndex++)
			{
				// Only targets found among this turn's enemy ships count. A target UID on the ally
				// side, or one not found, is dropped. The same enemy hit by two entries is added
				// twice.
				BattleManager.Result.Ship tempSink = curTurn.GetEnemy(m_lAllyUID).ships.Find(p => p.combatShip.GetUID() == damageList[damageIndex].m_TargetUID);
				
				if(tempSink != null)
				{
					targetList.Add(tempSink);
				}
			}

			if(targetList.Count > 0)
			{
				allySinkMissileList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(allyShip, targetList));
			}
		}
		
		// Non-skill turns reach this point only on the last turn, so one of the two branches
		// always runs.
		if(curTurn.isSkillTurn)
		{
			GetSinkData(ref info, ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeSkill, allySinkMissileList, enemySinkMissileList);
		}
		else if(BattleResult.turns.Last().turn == curTurn.turn)
		{
			GetSinkData(ref info, ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeLastTurn, allySinkMissileList, enemySinkMissileList);
		}

		return info;
	}

	/// <summary>
	/// Converts one (attacker, targets) pair into a FocusViewInfo holding only UIDs: the attacker's
	/// UID, then each target's UID in list order. No transforms are set here.
	/// </summary>
	public static ReplayScenePhase2Data.FocusViewInfo SetSinkActionInfo(KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>> sinkData)
	{
		ReplayScenePhase2Data.FocusViewInfo info = new ReplayScenePhase2Data.FocusViewInfo();

		info.m_AttackerList.Add(sinkData.Key.combatShip.GetUID());
		for(int targetIndex = 0; targetIndex < sinkData.Value.Count; targetIndex++)
			info.m_TargetList.Add(sinkData.Value[targetIndex].combatShip.GetUID());

		return info;
	}

	/// <summary>
	/// Ally ships are tried first, then enemy ships. Each side passes its own object data as
	/// attacker and the other side's as defender, plus its own rotate list. The first ship for
	/// which the static SetAttack returns a ship object ends the search and is returned. Null means
	/// no ship on either side had an attack entry that got through all the checks.
	/// </summary>
	private ReplayScenePhase2Ship SetAttack(BattleManager.Result.PerTurn curTurn, List<KeyValuePair<Damage,GameObject>> attackerRotateList, List<KeyValuePair<Damage, GameObject>> defenderRotateList, ReplayScenePhase2Data.FocusViewInfo sinkActionInfo)
	{
		ReplayScenePhase2Ship outShip = null;
		for(int allyIndex = 0; allyIndex < curTurn.GetAlly(m_lAllyUID).ships.Count; allyIndex++)
		{
			BattleManager.Result.Ship curAlly = curTurn.GetAlly(m_lAllyUID).ships[allyIndex];
			// The instance callbacks are handed in so the static builder can report each object it
			// makes and each hit it resolves.
			outShip = SetAttack(curAlly, m_CurReplayScenePhase2Data.m_AttackerData, m_CurReplayScenePhase2Data.m_DefenderData, attackerRotateList, sinkActionInfo, MakeMissileCallback, HitMissileCallback);
			if(outShip != null)
			{
				return outShip;
			}
		}

		for(int enemyIndex = 0; enemyIndex < curTurn.GetEnemy(m_lAllyUID).ships.Count; enemyIndex++)
		{
			BattleManager.Result.Ship curEnemy = curTurn.GetEnemy(m_lAllyUID).ships[enemyIndex];
			outShip = SetAttack(curEnemy, m_CurReplayScenePhase2Data.m_DefenderData, m_CurReplayScenePhase2Data.m_AttackerData, defenderRotateList, sinkActionInfo, MakeMissileCallback, HitMissileCallback);
			if(outShip != null)
			{
				return outShip;
			}
		}

		return outShip;
	}

	/// <summary>
	/// Creates the bullet objects for every attack entry of one ship and returns that ship's scene
	/// object. It returns null when the ship has no scene object in attackerData, or when every
	/// entry was skipped. Torpedoes outside rally replays go through SetTorpedo. All other shots
	/// use pooled slots owned by the ship. When the attacker and target are in sinkActionInfo,
	/// their transforms are added for the camera and kill effects may be switched on.
	/// </summary>
	public static ReplayScenePhase2Ship SetAttack(BattleManager.Result.Ship resultShip, BattleUserGameObjectData attackerData, BattleUserGameObjectData defenderData, List<KeyValuePair<Damage, GameObject>> attackerRotateList, ReplayScenePhase2Data.FocusViewInfo sinkActionInfo, System.Action makeMissileCallback, System.Action<bool, DEFINE.GameDefine.eCOMBAT_HIT_TYPE> hitMissileCallback)
	{
		ReplayScenePhase2Ship attacker = null;
		// The attacker must be found in its own side's object map. Without a scene object nothing
		// can be fired, so the whole ship is skipped.
		attackerData.m_ShipObjects.TryGetValue(resultShip.combatShip.GetUID(), out attacker);
		if(!attacker)
		{
			return null;
		}

		bool bSet = false;
		for(int index = 0; index < resultShip.damage.m_AttackData.Count; index++)
		{
			Damage.AttackData curAttackData = resultShip.damage.m_AttackData[index];
			// A zero target UID has no ship to aim at. The entry is logged and skipped.
			if(curAttackData.m_TargetUID == 0)
			{
				Debug.LogWarningFormat("curAttackData.m_TargetUID == 0 {0}", index);
				continue;
			}
			
			Transform missileTarget = null;
			ReplayScenePhase2Ship targetObject = null;
			GameObject movingBullet = null;
			ReplayScenePhase2Torpedo torpedo = null;

			// The target is looked up first among the other side's ships and then among the
			// attacker's own side, so a shot at an ally ship still resolves. Negative UIDs leave
			// missileTarget null and are skipped below.
			if(curAttackData.m_TargetUID > 0)
			{
				if(defenderData.m_ShipObjects.TryGetValue(curAttackData.m_TargetUID, out targetObject))
				{
					missileTarget = targetObject.GetEffectParent();

					// Only the first attack entry decides the ship's current target, whichever
					// side that target is on.
					if(index == 0)
						attacker.m_CurTargetShip = targetObject;		
				}

				else if(attackerData.m_ShipObjects.TryGetValue(curAttackData.m_TargetUID, out targetObject))
				{
		 			missileTarget = targetObject.GetEffectParent();
					if(index == 0)
						attacker.m_CurTargetShip = targetObject;	
				}
			}

			if(missileTarget == null)
			{
				Debug.LogWarningFormat("missileTarget == null", index);
				continue;
			}

			// Bullet data is applied before a branch is chosen. An entry that fails the slot
			// lookup below still gets this call.
			SetAttackBulletData(curAttackData, attacker, targetObject);

			// Rally replays never take the torpedo branch. Their torpedo entries fall through to
			// the slot-based branch, where no kind or type below matches a plain torpedo.
			if(!ReplayBattle.isRallyReplay && curAttackData.m_eBulletType == DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.TYPE_TORPEDO)
			{
				if(index == 0)
				{
					// The callback given to Do records (this ship's damage, created object) in the
					// side's rotate list. The follow-up check below compares against the last of
					// these entries.
					movingBullet = SetTorpedo(index, attacker, targetObject, resultShip.damage, curAttackData.m_eSkillKind, hitMissileCallback, out torpedo).Do((go) =>
					{
						attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
					});
				}
				else if(curAttackData.m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.NONE)
				{
					movingBullet = SetTorpedo(index, attacker, targetObject, resultShip.damage, curAttackData.m_eSkillKind, hitMissileCallback, out torpedo).Do((go) =>
					{
						attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
					});
				}
				else
				{
					// Follow-up skill torpedoes attach to the last entry only when it came from
					// this same ship's damage. The list is shared by a whole side, so an entry
					// from another ship is passed over and no torpedo is made. An empty list gives
					// a default entry, which is passed over too.
					KeyValuePair<Damage, GameObject> prevDamagePair = attackerRotateList.LastOrDefault();
					if(prevDamagePair.Key == resultShip.damage)
					{
						movingBullet = SetSubTorpedo(index, attacker, targetObject, resultShip.damage, curAttackData.m_eSkillKind, hitMissileCallback, prevDamagePair.Value, out torpedo);
					}
				}

				// A null result means the pool gave no object or a follow-up had no matching
				// parent. In either case no missile is counted and no sink data is touched.
				if(movingBullet != null)
				{
					makeMissileCallback.Invoke();
					Debug.LogWarningFormat("Shot Torpedo isAttacker : {0} Kind : {1} Target : {2}, index : {3}, ShootMissileCount : {4}", attacker.m_isAttacker, attacker.GetCombatShip().GetKind(), targetObject.GetCombatShip().GetKind(), index, m_iShootMissileCount);
					// Sink handling applies only to an attacker and target pair listed in
					// sinkActionInfo, and only when a torpedo component was actually found.
					if(sinkActionInfo.IsAttacker(attacker.GetUID()) && sinkActionInfo.IsTarget(curAttackData.m_TargetUID) && torpedo != null)
					{
						// Kill effects are shown only when the firing ship is on the attacker side
						// and the hit type is NORMAL. Transforms are added for the camera in every
						// case.
						if(attacker.m_isAttacker && curAttackData.m_eTargetHitType == DEFINE.GameDefine.eCOMBAT_HIT_TYPE.NORMAL)
						{
							torpedo.SetKillEffect();
							targetObject.SetKillEffect();
						}

						if(resultShip.damage.m_AttackData.Count > 1)
						{
							sinkActionInfo.AddAttackerTransform(attacker.transform);
						}
						else
						{
							sinkActionInfo.AddAttackerTransform(attacker.transform);					
						}
						sinkActionInfo.AddTargetTransform(targetObject.transform);
					}
				}
			}

			else
			{
				// The ship's position is found by walking the object map until its UID comes up.
				// Each ship's block of pooled slots therefore follows the map's enumeration order.
				int iShipIndex = 0;
				foreach(var curDataObject in attackerData.m_ShipObjects)
				{
					if(curDataObject.Key == resultShip.combatShip.GetUID())
					{
						break;
					}
					iShipIndex++;
				}
				// The UID was not met while walking the map, so there is no slot block for it and
				// the entry is skipped.
				if(iShipIndex >= attackerData.m_ShipObjects.Count)
				{
					Debug.LogWarningFormat("iShipIndex >= attackerData.m_ShipObjects.Count", index);
					continue;
				}

				// Each ship owns m_siMissileMultiple consecutive slots, and the current missile
				// index picks one inside that block. For example, with a multiple of 3, the third
				// ship (position 2) on missile 1 uses slot 2*3+1 = 7. The index stays inside the
				// ship's own block only while it is below the multiple.
				int iIndex = iShipIndex * m_siMissileMultiple + attacker.m_iCurMissileIndex;
				ReplayScenePhase2MissileRotateData missileRotateData = attackerData.m_MissileRotateDatas[iIndex];
				ReplayScenePhase2MissileInfo missileInfo = attackerData.m_MissileObjects[iIndex].Value;
				// The pooled missile info is kept, but its slot is re-tagged with this ship's
				// current-turn damage.
				attackerData.m_MissileObjects[iIndex] = new KeyValuePair<Damage, ReplayScenePhase2MissileInfo>(attacker.GetCurTurnDamage(), missileInfo);

				GameObject explosionEffect = attackerData.m_ExplosionObjects[iIndex];

				// Cannon is checked first. The three skill kinds are checked next, before the buff
				// and missile bullet types, so a buff or missile entry with one of those kinds
				// goes to SetSkillMissile.
				if(curAttackData.m_eBulletType == DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.TYPE_CANNON)
				{
					ReplayScenePhase2CannonFireData missileCannonFire = attackerData.m_CannonFireObjects[iIndex];
					
					movingBullet = SetCannon(index, attacker, curAttackData.m_eSkillKind, missileTarget, targetObject, missileCannonFire, missileInfo, explosionEffect, hitMissileCallback).Do((go) =>
					{
						attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
					});
				}
				else if(curAttackData.m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.STEALTH_ATTACK)
				{
					movingBullet = SetSkillMissile(index, attacker, curAttackData.m_eSkillKind, missileTarget, targetObject, missileInfo, explosionEffect, hitMissileCallback).Do((go) =>
					{
						attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
					});
				}
				else if(curAttackData.m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_SPECIAL_MISSILE_ATTACK)
				{
					movingBullet = SetSkillMissile(index, attacker, curAttackData.m_eSkillKind, missileTarget, targetObject, missileInfo, explosionEffect, hitMissileCallback).Do((go) =>
					{
						attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
					});
				}
				else if(curAttackData.m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_DIRECT_LASER_ATTACK)
				{
					movingBullet = SetSkillMissile(index, attacker, curAttackData.m_eSkillKind, missileTarget, targetObject, missileInfo, explosionEffect, hitMissileCallback).Do((go) =>
					{
						attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
					});
				}
				else if(curAttackData.m_eBulletType == DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.TYPE_SKILL_BUFF)
				{
					movingBullet = SetBuffSkillData(index, attacker, curAttackData.m_eSkillKind, missileTarget, targetObject, missileInfo, hitMissileCallback).Do((go) =>
					{
						attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
					});
				}
				else if(curAttackData.m_eBulletType == DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.TYPE_MISSILE)
				{
					// Plain and hellfire missiles each get their own object. Other skill missiles
					// build a skill object only on the first entry.
					if(curAttackData.m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.NONE || curAttackData.m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.CARRIER_ONESHOT_HELLFIRE)
					{
						movingBullet = SetNormalMissile(index, attacker, curAttackData.m_eSkillKind, missileTarget, targetObject, missileRotateData, missileInfo, explosionEffect, hitMissileCallback).Do((go) =>
						{
							attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
						});
					}
					else
					{
						// The first entry of a skill volley builds the parent object through
						// SetNormalMissile.
						if(index == 0)
						{
							movingBullet = SetNormalMissile(index, attacker, curAttackData.m_eSkillKind, missileTarget, targetObject, missileRotateData, missileInfo, explosionEffect, hitMissileCallback).Do((go) =>
							{
								attackerRotateList.Add(new KeyValuePair<Damage, GameObject>(resultShip.damage, go));
							});
						}
						else
						{
							// Later entries attach to the last recorded object only if it came
							// from this ship's damage. Otherwise no missile is made and the
							// warning below is logged.
							KeyValuePair<Damage, GameObject> prevDamagePair = attackerRotateList.LastOrDefault();
							if(prevDamagePair.Key == resultShip.damage)
							{
								movingBullet = SetSubMissile(index, attacker, curAttackData.m_eSkillKind, missileTarget, targetObject, missileRotateData, missileInfo, explosionEffect, hitMissileCallback, prevDamagePair.Value);
							}
						}
					}
				}

				// Slot-based shots follow the same sink rule as torpedoes. The kill effect is
				// flagged on the pooled missile info rather than on a torpedo.
				if(movingBullet != null)
				{
					makeMissileCallback.Invoke();
					Debug.LogWarningFormat("Shot Missile isAttacker : {0} Kind : {1} Target : {2}, index : {3}, ShootMissileCount : {4}, attackerRotateList.Count : {5}", attacker.m_isAttacker, attacker.GetCombatShip().GetKind(), targetObject.GetCombatShip().GetKind(), index, m_iShootMissileCount, attackerRotateList.Count);
					if(sinkActionInfo.IsAttacker(attacker.GetUID()) && sinkActionInfo.IsTarget(curAttackData.m_TargetUID))
					{
						if(attacker.m_isAttacker && curAttackData.m_eTargetHitType == DEFINE.GameDefine.eCOMBAT_HIT_TYPE.NORMAL)
						{
							targetObject.SetKillEffect();
							missileInfo.SetKillEffect(true);
						}

						if(resultShip.damage.m_AttackData.Count > 1)
						{
							sinkActionInfo.AddAttackerTransform(attacker.transform);
						}
						else
						{
							sinkActionInfo.AddAttackerTransform(attacker.transform);					
						}
						sinkActionInfo.AddTargetTransform(targetObject.transform);
					}
					else
					{
						// The missile info lives in a reused slot, so its kill flag is cleared
						// whenever this shot is not part of the sink action.
						missileInfo.SetKillEffect(false);
					}
				}
				else
				{
					Debug.LogWarningFormat("missileInfo == null", index);
				}
			}
			// An entry counts once it passes the target and slot checks, even if no bullet object
			// was created for it.
			bSet = true;
		}
		if(bSet)
		{
			return attacker;
		}
		return null;
	}
	
	/// <summary>
	/// Builds one torpedo and returns the object the caller should track. This is a skill object
	/// for guided, multi-launch (first index) and wired kinds. Otherwise it is the firing launcher
	/// effect when one could be attached, or else the bare torpedo. It returns null when either
	/// ship is null or the pool has no torpedo. The torpedo component is passed back through the
	/// out parameter.
	/// </summary>
	public static GameObject SetTorpedo(int iTorpedoIndex, ReplayScenePhase2Ship ship, ReplayScenePhase2Ship targetShip, Damage damage, DEFINE.GameDefine.eSHIP_SKILL_KIND eSkillKind, System.Action<bool, DEFINE.GameDefine.eCOMBAT_HIT_TYPE> hitCallback, out ReplayScenePhase2Torpedo torpedo)
	{
		torpedo = null;
		if(ship == null || targetShip == null)
			return null;

		GameObject torpedoObject = null;

		// High-speed torpedoes come from their own pool. Every other kind uses the standard
		// phase-2 torpedo.
		if(eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.HIGH_SPEED_TORPEDO)
		{
			torpedoObject = ReplayObjectManager.Instance.GetShipSkillHighSpeedTorpedoObject();
		}
		else
		{
			torpedoObject = ReplayObjectManager.Instance.GetPhase2Torpedo();
		}
		
		if(torpedoObject != null)
		{
			torpedoObject.transform.position = ship.transform.position;
			torpedo = torpedoObject.GetComponent<ReplayScenePhase2Torpedo>();

			if(torpedo != null)
			{
				// The torpedo is set up and then left inactive. The hit callback is added after
				// Set.
				torpedo.Set(iTorpedoIndex, ship, targetShip, damage, m_fGapTimeShipTorpedo);
				torpedoObject.SetActive(false);
				torpedo.AddHitCallback(hitCallback);

				// 전체 공격 수정으로 스킬 공격이 다를 수 있음 : eBulletType 값 재설정
				if(damage.m_AttackData[iTorpedoIndex].m_eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.NONE)
				{
					damage.m_AttackData[iTorpedoIndex].m_eBulletType = DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.TYPE_TORPEDO;
				}
			}

			// Only plain, hellfire and high-speed torpedoes get a launch effect. Skill torpedoes
			// are wrapped by a skill object further down instead.
			if(eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.NONE || eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.CARRIER_ONESHOT_HELLFIRE || eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.HIGH_SPEED_TORPEDO)
			{
				GameObject shootTorpedoObject = null;

				// Submarines use their own launch effect. All other ship classes share the ship
				// effect.
				if(ship.GetCombatShip().m_eShipClass == DEFINE.GameDefine.eSHIP_CLASS_TYPE.SUBMARINE)
				{
					shootTorpedoObject = ReplayObjectManager.Instance.GetPhase2SubmaineShootTorpedoEffect();
				}
				else
				{
					shootTorpedoObject = ReplayObjectManager.Instance.GetPhase2ShipShootTorpedoEffect();
				}

				if(shootTorpedoObject != null)
				{
					P2ShipSkillTorpedoLauncher ShipSkillTorpedoLauncher = shootTorpedoObject.GetComponent<P2ShipSkillTorpedoLauncher>();

					if(ShipSkillTorpedoLauncher != null)
					{
						// The launcher is attached under the ship's "DM_Torpedo" point with its
						// local transform reset. If that point is missing, the launcher is not
						// wired and the bare torpedo stays the return value.
						Transform parentTransform = ship.GetAttackParent("DM_Torpedo");

						if(parentTransform != null) 
						{
							Transform trans = ShipSkillTorpedoLauncher.transform;
							trans.parent = parentTransform;
							trans.localPosition = Vector3.zero;
							trans.localRotation = Quaternion.identity;
							trans.localScale = Vector3.one;

							ShipSkillTorpedoLauncher.m_TorpedoObject = torpedoObject;
							ShipSkillTorpedoLauncher.m_eSourceShipType = ship.GetCombatShip().m_eShipClass;
							ShipSkillTorpedoLauncher.m_eSkillType = eSkillKind;
							// From here the returned object is the launcher, which holds the
							// torpedo.
							torpedoObject = shootTorpedoObject;
						}

						// Cleared on every use, so an action left on this launcher object from an
						// earlier shot cannot run. It is set again below only for evaded shots.
						ShipSkillTorpedoLauncher.m_TorpedoActiveAction = null;

						if(eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.NONE || eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.CARRIER_ONESHOT_HELLFIRE)
						{
							// For a plain or hellfire torpedo whose hit type is not NORMAL, a
							// decoy induction object runs from the target's start point to its end
							// point. The torpedo is set to follow the decoy, and the decoy can
							// retarget it through ChangeTarget.
							if(damage.m_AttackData[iTorpedoIndex].m_eTargetHitType != DEFINE.GameDefine.eCOMBAT_HIT_TYPE.NORMAL)
							{
								GameObject torpedoEvadeAction = ReplayObjectManager.Instance.GetTorpedoEvadeActionObject();
					
								if(torpedoEvadeAction != null)
								{
									P2ShipTorpedoInduction TempTorpedoInduction = torpedoEvadeAction.GetComponent<P2ShipTorpedoInduction>();

									if(TempTorpedoInduction != null)
									{
										TempTorpedoInduction.startPoint = targetShip.GetTorpedoInductionStartPos();
										TempTorpedoInduction.endPoint = targetShip.GetTorpedoInductionEndPos();
										torpedo.SetFollowDecoy();

										TempTorpedoInduction.m_ChangeTorpedoTargetAction = torpedo.ChangeTarget;
										torpedoEvadeAction.SetActive(false);

										// The decoy stays hidden until the launcher runs this
										// action, which ties its appearance to the launch.
										ShipSkillTorpedoLauncher.m_TorpedoActiveAction = () =>
										{
											torpedoEvadeAction.SetActive(true);
										};
									}
								}
							}
						}
					}
				}
			}
		}

		// None of these three kinds is in the launcher list above, so torpedoObject here is the
		// bare torpedo. It is replaced by a skill object initialized with the torpedo.
		switch(eSkillKind)
		{
		case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_GUIDED_ATTACK:
		{
			if(torpedoObject != null && torpedo != null)
			{
				GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);

				if(skillObject != null)
				{
					ReplayScenePhase2SkillGuidedAttack skillInfo = skillObject.GetComponent<ReplayScenePhase2SkillGuidedAttack>();

					if(skillInfo != null)
					{
						skillInfo.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeTorpedo, ship, targetShip, torpedo);
						return skillObject;
					}
				}
			}
		}
		break;

		case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_MULTIPLE_LAUNCH:
		{
			// Only the first torpedo of a multi-launch builds the skill object. Later indexes
			// return the bare torpedo, which SetSubTorpedo depends on.
			if(iTorpedoIndex > 0)
				break;

			if(torpedoObject != null && torpedo != null)
			{
				GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);

				if(skillObject != null)
				{
					ReplayScenePhase2SkillMultipleLaunch skillInfo = skillObject.GetComponent<ReplayScenePhase2SkillMultipleLaunch>();

					if(skillInfo != null)
					{
						skillInfo.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeTorpedo, ship, targetShip, torpedo);
						return skillObject;
					}
				}
			}
		}
		break;

		case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_WIRED_TORPEDO:
		{
			if(torpedoObject != null && torpedo != null)
			{
				GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);

				if(skillObject != null)
				{
					ReplayScenePhase2SkillWiredTorpedo skillInfo = skillObject.GetComponent<ReplayScenePhase2SkillWiredTorpedo>();

					if(skillInfo != null)
					{
						skillInfo.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeTorpedo, ship, targetShip, torpedo);
						return skillObject;
					}
				}
			}
		}
		break;
		}

		// Reached when no skill object was built: this returns the launcher, the bare torpedo, or
		// null.
		return torpedoObject;
	}
	
	/// <summary>
	/// Adds a follow-up torpedo to the multi-launch skill object built for the first shot. Only
	/// SKILL_MULTIPLE_LAUNCH is handled. Any other kind, or a null parent, returns null and makes
	/// nothing.
	/// </summary>
	public static GameObject SetSubTorpedo(int iTorpedoIndex, ReplayScenePhase2Ship ship, ReplayScenePhase2Ship targetShip, Damage damage, DEFINE.GameDefine.eSHIP_SKILL_KIND eSkillKind, System.Action<bool, DEFINE.GameDefine.eCOMBAT_HIT_TYPE> hitCallback, GameObject parentObject, out ReplayScenePhase2Torpedo torpedo)
	{
		torpedo = null;
		if(parentObject == null)
			return null;

		if(eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_MULTIPLE_LAUNCH)
		{
			// Called with an index above zero, so SetTorpedo skips building a new skill object and
			// returns the bare torpedo.
			GameObject parentSubObject = SetTorpedo(iTorpedoIndex, ship, targetShip, damage, eSkillKind, hitCallback, out torpedo);
			if(parentSubObject == null)
			{
				return null;
			}
			// A torpedo object without the torpedo component is not registered with the parent,
			// and null is returned.
			if(torpedo != null)
			{
				ReplayScenePhase2SkillMultipleLaunch parentSkillInfo = parentObject.GetComponent<ReplayScenePhase2SkillMultipleLaunch>();

				if(parentSkillInfo != null)
				{
					parentSkillInfo.AddSubTorpedo(ship.m_isAttacker, targetShip, torpedo);
				}
				return parentSubObject;
			}
		}

		return null;
	}

	/// <summary>
	/// Loads the pooled missile with this shot's data and returns the object to track. That is a
	/// skill object for guided, wired and first multi-launch shots, and the missile's rotate-data
	/// object otherwise.
	/// </summary>
	public static GameObject SetNormalMissile(int iMissileIndex, ReplayScenePhase2Ship ship, DEFINE.GameDefine.eSHIP_SKILL_KIND eSkillKind, Transform missileTarget, ReplayScenePhase2Ship targetObject, ReplayScenePhase2MissileRotateData missileRotateData, ReplayScenePhase2MissileInfo missileInfo, GameObject explosionEffect, System.Action<bool, DEFINE.GameDefine.eCOMBAT_HIT_TYPE> hitCallback)
	{
		// Missile data is set for every kind before the switch, using the ship's current-turn
		// damage rather than a passed-in damage.
		missileInfo.SetMissileData(ship, iMissileIndex, missileRotateData, ship.GetCurTurnDamage(), targetObject, missileTarget, explosionEffect, hitCallback);

		switch(eSkillKind)
		{
			case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_GUIDED_ATTACK:
			{
				GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);

				if(skillObject != null)
				{
                	ReplayScenePhase2SkillGuidedAttack skillInfo = skillObject.GetComponent<ReplayScenePhase2SkillGuidedAttack>();

					if(skillInfo != null && missileInfo != null)
					{
						skillInfo.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeMissile, ship, targetObject, missileRotateData.gameObject, missileInfo);
						return skillObject;
					}
				}
			}
			break;

			case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_MULTIPLE_LAUNCH:
			{
				// Later multi-launch missiles skip the skill object and fall through to return
				// their own rotate-data object.
				if(iMissileIndex > 0)
					break;

				if(missileRotateData != null && missileInfo != null)
				{
					GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);

					if(skillObject != null)
					{
						ReplayScenePhase2SkillMultipleLaunch skillInfo = skillObject.GetComponent<ReplayScenePhase2SkillMultipleLaunch>();

						if(skillInfo != null && missileInfo != null)
						{
							skillInfo.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeMissile, ship, targetObject, missileRotateData.gameObject, missileInfo);
							return skillObject;
						}
					}
				}
			}
			break;

			case DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_WIRED_TORPEDO:
			{
				GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);

				if(skillObject != null)
				{
                	ReplayScenePhase2SkillWiredTorpedo skillInfo = skillObject.GetComponent<ReplayScenePhase2SkillWiredTorpedo>();

					if(skillInfo != null && missileInfo != null)
					{
						skillInfo.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeMissile, ship, targetObject, missileRotateData.gameObject, missileInfo);
						return skillObject;
					}
				}
			}
			break;
		}

		// The rotate-data object is what moves the missile, so it is the object recorded in the
		// rotate list.
		return missileRotateData.gameObject;
	}
	
	/// <summary>
	/// Missile counterpart of SetSubTorpedo. Only SKILL_MULTIPLE_LAUNCH follow-ups with a parent
	/// object are built and registered with the parent's multi-launch component. Everything else
	/// returns null.
	/// </summary>
	public static GameObject SetSubMissile(int iMissileIndex, ReplayScenePhase2Ship ship, DEFINE.GameDefine.eSHIP_SKILL_KIND eSkillKind, Transform missileTarget, ReplayScenePhase2Ship targetObject, ReplayScenePhase2MissileRotateData missileRotateData, ReplayScenePhase2MissileInfo missileInfo, GameObject explosionEffect, System.Action<bool, DEFINE.GameDefine.eCOMBAT_HIT_TYPE> hitCallback, GameObject parentObject)
	{
		if(parentObject == null)
			return null;
		
		if(eSkillKind == DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_MULTIPLE_LAUNCH)
		{
			// A follow-up index is above zero, so SetNormalMissile returns the plain rotate-data
			// object and not a new skill object.
			GameObject parentSubObject = SetNormalMissile(iMissileIndex, ship, eSkillKind, missileTarget, targetObject, missileRotateData, missileInfo, explosionEffect, hitCallback);
			if(parentSubObject != null)
			{
				ReplayScenePhase2SkillMultipleLaunch parentSkillInfo = parentObject.GetComponent<ReplayScenePhase2SkillMultipleLaunch>();

				if(parentSkillInfo != null)
				{
					// Registration needs the parent's multi-launch component. Without it, the
					// missile is still set up and returned, just not linked to the volley.
					parentSkillInfo.AddSubMissile(ship.m_isAttacker, targetObject, missileRotateData, missileInfo);
				}
				return parentSubObject;
			}
		}

		return null;
	}
} 
