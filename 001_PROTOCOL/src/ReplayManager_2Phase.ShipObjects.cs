/*
 * Provides the object plumbing for the phase-2 battle replay: ships, aircraft, missiles and
 * effects come from the pool in ReplayManager.Instance.objectManager, and are wired to the current
 * scene data. Each Reserve method queues pool objects from a ship or aircraft list, and the
 * matching Get method takes them back in the same order and count, with SortShips giving both
 * sides one shared ship order. Static helpers fill missile info and attach it to cannon or skill
 * objects, and coroutines switch on missile rotate objects in staggered waves. Camera coroutines
 * follow a killing missile to its target between BeginSnapshot and EndSnapshot, using
 * m_bShipDieCameraZoomAniStart as a shared flag. Callbacks count shots and hits, and apply bombing
 * damage to the ships' replay objects.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;

using System.Linq;
using DEFINE;
using DG.Tweening;

using DOTween = DG.Tweening.DOTween;


/// <summary>
/// 리플레이_전투시퀀스 조각을 분리하기엔 애초의 코드가 너무 상호의존적이라 생각.
/// 힘들지만 2.5페이즈로서 다시 작성하도록 하였음.
/// </summary>
public partial class ReplayManager_2Phase : MonoBehaviour
{
    #region StaticFunction ::: Mission
    /// <summary>
    /// Loads the missile info with the firing ship's current-turn damage, target and hit callback,
    /// and returns the missile info's own GameObject; the skill kind does not change the result
    /// here.
    /// </summary>
    public static GameObject SetSkillMissile(int iMissileIndex, ReplayScenePhase2Ship ship, GameDefine.eSHIP_SKILL_KIND eSkillKind, Transform missileTarget,
        ReplayScenePhase2Ship targetObject, ReplayScenePhase2MissileInfo missileInfo, GameObject explosionEffect, System.Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitCallback)
    {
        missileInfo.SetSkillMissileData(ship, iMissileIndex, ship.GetCurTurnDamage(), targetObject, missileTarget, explosionEffect, hitCallback);
        return missileInfo.gameObject;
    }

    /// <summary>
    /// Loads the missile info for a cannon shot and links it to the cannon fire object. For guided
    /// missiles, multiple launch and wired torpedoes it then tries to use a pooled skill object. It
    /// returns that skill object once its Init has run; otherwise it returns the cannon fire
    /// object.
    /// </summary>
    public static GameObject SetCannon(int iMissileIndex, ReplayScenePhase2Ship ship, GameDefine.eSHIP_SKILL_KIND eSkillKind, Transform missileTarget,
        ReplayScenePhase2Ship targetObject, ReplayScenePhase2CannonFireData cannonFireObject, 
        ReplayScenePhase2MissileInfo missileInfo, GameObject explosionEffect, System.Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitCallback)
    {
        missileInfo.SetCannonData(ship, iMissileIndex, cannonFireObject.gameObject, ship.GetCurTurnDamage(), targetObject, missileTarget, explosionEffect, hitCallback);
        cannonFireObject.SetMissileInfo( missileInfo );

        // Any other skill kind, a missing pooled skill or a missing component drops out of the
        // switch to the cannon fire fallback at the end.
        switch(eSkillKind)
        {
            case GameDefine.eSHIP_SKILL_KIND.GUIDED_MISSILE :
                {
                    GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);
                    if( skillObject != null )
                    {
                        ReplayScenePhase2SkillGuidedAttack missile = skillObject.GetComponent<ReplayScenePhase2SkillGuidedAttack>();
                        if( missile != null && missileInfo != null )
                        {
							missile.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeMissile, ship, targetObject, cannonFireObject.gameObject, 
								missileInfo);
                            return skillObject;
                        }
                    }
                }
                break;

            case GameDefine.eSHIP_SKILL_KIND.MULTIPLE_LAUNCH :
                {
                    // Only the first missile of a multiple-launch volley drives the skill object;
                    // for example index 0 gets the skill object and index 1 returns the cannon
                    // fire object.
                    if( iMissileIndex > 0 )
                        break;

                    if( cannonFireObject != null && missileInfo != null )
                    {
                        GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);
                        if( skillObject != null )
                        {
                            ReplayScenePhase2SkillMultipleLaunch missile = skillObject.GetComponent<ReplayScenePhase2SkillMultipleLaunch>();
                            if( missile != null && missileInfo != null )
                            {
                                missile.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeMissile, ship, targetObject, cannonFireObject.gameObject, missileInfo);
                                return skillObject;
                            }
                        }
                    }
                }
                break;

            case GameDefine.eSHIP_SKILL_KIND.WIRED_TORPEDO :
                {
                    GameObject skillObject = ReplayObjectManager.Instance.GetPhase2Skill(eSkillKind, ship.m_isAttacker);
                    if( skillObject != null )
                    {
                        ReplayScenePhase2SkillWiredTorpedo missile = skillObject.GetComponent<ReplayScenePhase2SkillWiredTorpedo>();
                        if( missile != null && missileInfo != null )
                        {
                            missile.Init(ship.m_isAttacker, ReplayScenePhase2SkillInfo.eMissileType.eTypeMissile, ship, targetObject, cannonFireObject.gameObject, missileInfo);
                            return skillObject;
                        }
                    }
                }
                break;
        }

        // Fallback result: the cannon fire object, which already holds the missile info set above.
        return cannonFireObject.gameObject;
    }

    /// <summary>
    /// Works the same way as SetSkillMissile but passes no explosion effect, so the missile info
    /// gets a null effect for buff skills.
    /// </summary>
    public static GameObject SetBuffSkillData(int iMissileIndex, ReplayScenePhase2Ship ship, GameDefine.eSHIP_SKILL_KIND eSkillKind, Transform missileTarget,
        ReplayScenePhase2Ship targetObject, ReplayScenePhase2MissileInfo missileInfo, System.Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitCallback)
    {
		missileInfo.SetSkillMissileData(ship, iMissileIndex, ship.GetCurTurnDamage(), targetObject, missileTarget, null, hitCallback);
		return missileInfo.gameObject;
    }
    #endregion

    //턴 데미지를 누적하는 방식에 대한 코드가 있어서 레플레이어에서의 메모리 최적화 작업이 불가능한 상황.
    //메서드 하나로 분리하는 것으로 해결.
    private void SetTurnDamage(BattleManager.Result.PerTurn curTurn)
    {
        // First clears the current target on every ship object of both sides, so no target is left
        // over from an earlier turn when this turn's results are applied.
        foreach(var shipObject in m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects)
        {
            ReplayScenePhase2Ship ship = shipObject.Value;
            if (ship != null)
                ship.m_CurTargetShip = null;
        }

        foreach(var shipObject in m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects)
        {
            ReplayScenePhase2Ship ship = shipObject.Value;
            if (ship != null)
                ship.m_CurTargetShip = null;
        }

        // Ally results are matched to the attacker dictionary by combat UID; ships without a
        // dictionary entry, or with a null object, are skipped.
        List<BattleManager.Result.Ship> ships = SortShips(curTurn.GetAlly(m_lAllyUID).ships);

        for (int i = 0; i < ships.Count; i++)
        {
            BattleManager.Result.Ship shipInfo = ships[i];
            ReplayScenePhase2Ship shipObject = null;

            if (m_CurReplayScenePhase2Data.m_AttackerData.m_ShipObjects.TryGetValue(shipInfo.combatShip.GetUID(), out shipObject) && shipObject != null)
            {
                shipObject.InitObject(shipInfo, true, m_CurReplayScenePhase2Data.m_CurCamera, replayHeadUpDlg);
                // Only the ally side refreshes its HP dialog in this pass.
                shipObject.UpdateHPDlg();
            }
        }

        // Enemy results are matched to the defender dictionary the same way and re-initialised
        // with the attacker flag set to false.
        List<BattleManager.Result.Ship> enemies = SortShips(curTurn.GetEnemy(m_lAllyUID).ships);

        for (int i = 0; i < enemies.Count; i++)
        {
            BattleManager.Result.Ship shipInfo = enemies[i];
            ReplayScenePhase2Ship shipObject = null;

            if (m_CurReplayScenePhase2Data.m_DefenderData.m_ShipObjects.TryGetValue(shipInfo.combatShip.GetUID(), out shipObject) && shipObject != null)
            {
                shipObject.InitObject(shipInfo, false, m_CurReplayScenePhase2Data.m_CurCamera, replayHeadUpDlg);
            }
        }
    }

	/// <summary>
	/// Switches on rotate objects one pair per step: at step i it activates attacker entry i and
	/// defender entry i, then waits a random 0.4 to 0.8 seconds. For example, 3 attacker and 5
	/// defender entries give 5 steps, and steps 3 and 4 show defender shots only. Each entry's
	/// Damage must hold at least one attack data item, because index 0 is read.
	/// </summary>
	public static IEnumerator ShotMissileRotateDelayFightShip(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, List<KeyValuePair<Damage, GameObject>> defenderMissileRotate) {
		int iMaxCount = attackerMissileRotate.Count > defenderMissileRotate.Count ? attackerMissileRotate.Count : defenderMissileRotate.Count;
		Debug.LogWarningFormat("ShotMissileRotateDelayFightShip : {0}", iMaxCount);
		for (int i = 0; i < iMaxCount; i++) {
			if (attackerMissileRotate.Count > i) {
				// A missile is shown only when its first attack data has a target UID above zero;
				// other entries stay inactive.
				if (attackerMissileRotate[i].Key.m_AttackData[0].m_TargetUID > 0) {
					attackerMissileRotate[i].Value.SetActive (true);
					Debug.LogWarningFormat ("Active : {0}", i);
				}
			}
			if (defenderMissileRotate.Count > i) {
								if (defenderMissileRotate [i].Key.m_AttackData [0].m_TargetUID > 0) {
										defenderMissileRotate [i].Value.SetActive (true);
										Debug.LogWarningFormat ("Active : {0}", i);
								}
						}
			// The random draw sits between ReplayManager.BeginRandom and EndRandom, so it uses the
			// random state those calls set up; keep any new random draw inside the pair.
			ReplayManager.BeginRandom ();
			float time = UnityEngine.Random.Range (0.4f, 0.8f);
			ReplayManager.EndRandom ();
			Debug.LogWarningFormat ("time : {0}", time);
			yield return YieldInstructionCache.WaitForSeconds (time);
		}
		Debug.LogWarningFormat ("Active End");
	}

	/// <summary>
	/// The rally version works in five waves. Wave j activates every fifth missile starting at j,
	/// so each wave fires about a fifth of each side. For example, 12 attacker missiles give 3
	/// rows: wave 0 fires 0, 5 and 10, wave 1 fires 1, 6 and 11, and wave 2 fires 2 and 7.
	/// </summary>
	public static IEnumerator ShotMissileRotateDelayFightShipRally(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, List<KeyValuePair<Damage, GameObject>> defenderMissileRotate)
	{
		// The row count is the count divided by 5 and rounded up, so a partial last row is still
		// visited: 12 gives 3 and 10 gives 2.
		int iAttackerShotCount = attackerMissileRotate.Count / 5;
		if (attackerMissileRotate.Count % 5 > 0) {
			iAttackerShotCount++;
		}
		int iDefenderShotCount = defenderMissileRotate.Count / 5;
		if (defenderMissileRotate.Count % 5 > 0) {
			iDefenderShotCount++;
		}
		
		// There are exactly five waves whatever the list sizes, so the coroutine waits five times
		// even when both lists are empty.
		for (int j = 0; j < 5; j++) {
			for (int i = 0; i < iAttackerShotCount; i++) {
				int iRealValue = j + 5 * i;

				// The bound check skips the missing slots of the partial last row, such as index
				// 12 or 13 for a list of 12.
				if (attackerMissileRotate.Count > iRealValue) {
								if (attackerMissileRotate[iRealValue].Key.m_AttackData[0].m_TargetUID > 0) {
										attackerMissileRotate[iRealValue].Value.SetActive (true);
								}
						}
			}
			for (int i = 0; i < iDefenderShotCount; i++) {
				int iRealValue = j + 5 * i;
				if (defenderMissileRotate.Count > iRealValue) {
								if (defenderMissileRotate [iRealValue].Key.m_AttackData [0].m_TargetUID > 0) {
										defenderMissileRotate [iRealValue].Value.SetActive (true);
								}
						}
			}
			ReplayManager.BeginRandom ();
			// Waves are spaced further apart than in the non-rally version, 0.6 to 1.2 seconds,
			// and a wait also follows the last wave.
			float time = UnityEngine.Random.Range (0.6f, 1.2f);
			ReplayManager.EndRandom ();
			yield return YieldInstructionCache.WaitForSeconds (time);
		}
		
	}

	/// <summary>
	/// Deactivates every non-null rotate object of both sides without removing any entry, so the
	/// lists can be shown again later.
	/// </summary>
	public static void ShotMissileDisable(List<KeyValuePair<Damage, GameObject>> attackerMissileRotate, List<KeyValuePair<Damage, GameObject>> defenderMissileRotate) {
		attackerMissileRotate.ForEach (p => {
			if (p.Value != null) {
								p.Value.SetActive (false);
						}
				});
				defenderMissileRotate.ForEach (p => {
			if (p.Value != null) {
								p.Value.SetActive (false);
						}
				});
	}

	/// <summary>
	/// 언젠가 LIST 클래스에 대한 교체 작업이 있을 수도 있으니, 기존의 타입으로 리턴..
	/// </summary>
	/// <returns>The ships.</returns>
	/// <param name="ships">Ships.</param>
	public static List<BattleManager.Result.Ship> SortShips(List<BattleManager.Result.Ship> ships)
    {
        // Works on a copy made by ToList, so the caller's list keeps its order.
        var sortedShips = ships.ToList();

        // The comparer compares p to q, which reverses the sort: ships go by class from highest to
        // lowest, then by kind from highest to lowest. For example, classes 2 and 1 put the
        // class-2 ship first. List.Sort is not stable, so ships with the same class and kind may
        // change their relative order.
        sortedShips.Sort(delegate (BattleManager.Result.Ship q, BattleManager.Result.Ship p)
        {
			int iRet = p.combatShip.m_eShipClass.CompareTo(q.combatShip.m_eShipClass);

			return iRet == 0 ? p.combatShip.GetKind().CompareTo(q.combatShip.GetKind()) : iRet;
		});

		return sortedShips;
    }

    /// <summary>
    /// Queues one plate sized to the ship count when a loading plate is wanted, then one pooled
    /// ship object per ship kind. The order matches what GetShipObject later asks for.
    /// </summary>
    public static void ReserveShip(bool isDefender, List<BattleManager.Result.Ship> ships, bool isLoadingPlate, bool isRally)
    {
        var sortedShips = SortShips(ships);

        if (isLoadingPlate)
        {
            if (isDefender)
				ReplayManager.Instance.objectManager.AddDefenderShipPlateObject(sortedShips.Count, isRally);
            else
				ReplayManager.Instance.objectManager.AddAttackerShipPlateObject(sortedShips.Count, isRally);
        }

        for (int i = 0; i < sortedShips.Count; i++)
        {
			ReplayManager.Instance.objectManager.AddShipObject(sortedShips[i].combatShip.GetKind());
        }
    }

	/// <summary>
	/// Queues all group plates first, one per group with that group's size. It then queues rally
	/// ship objects group by group, without sorting.
	/// </summary>
	public static void ReserveShip_Rally(bool isDefender, List<List<BattleManager.Result.Ship>> ships, bool isLoadingPlate, bool isRally) {
		for (int i = 0; i < ships.Count; i++) {
			if (isLoadingPlate) {
				if (isDefender)
					ReplayManager.Instance.objectManager.AddDefenderShipPlateObject(ships[i].Count, isRally);
				else
					ReplayManager.Instance.objectManager.AddAttackerShipPlateObject(ships[i].Count, isRally);
			}
		}
		for (int j = 0; j < ships.Count; j++) {
			var groupShips = ships[j];

			for (int i = 0; i < groupShips.Count; i++) {
				ReplayManager.Instance.objectManager.AddRallyShipObject (isDefender, groupShips[i].combatShip.GetKind ());
			}
		}
	}

	/// <summary>
	/// Aircraft pool keys are the list index plus 100, plus 50 for the defender. For example, the
	/// defender's third aircraft uses 2 + 100 + 50 = 152. GetAircraftObject uses the same keys,
	/// where isAlly true matches isDefender false.
	/// </summary>
	public void ReserveAircraft(bool isDefender, List<BattleManager.Result.Aircraft> lists)
    {
		int dn = isDefender == true ? 50 : 0;
        for (int i = 0; i < lists.Count; i++)
        {
            ReplayManager.Instance.objectManager.AddAircraftObject(i + 100 + dn, lists[i].aircraft.GetKind());
        }
    }

    /// <summary>
    /// Queues iMultiple sets per ship, each with a missile, a rotate object and a cannon fire
    /// effect. iAddExplosion 1 adds a ship explosion and 2 adds an aircraft explosion; any other
    /// value adds none. For example, 4 ships with iMultiple 3 queue 12 of each.
    /// </summary>
    public static void ReserveMissileByShip(bool isDefender,  List<BattleManager.Result.Ship> ships, bool isHaveRotate, int iAddExplosion, int iMultiple = 1)
    {
		var sortedShips = SortShips(ships);

		for (int i = 0; i < sortedShips.Count * iMultiple; i++)
		{
			ReplayManager.Instance.objectManager.AddMissileObject(0);
			ReplayManager.Instance.objectManager.AddMissileRotateObject();
			if (iAddExplosion == 1) {
				ReplayManager.Instance.objectManager.AddShipExplosionEffect ();
			} else if (iAddExplosion == 2) {
				ReplayManager.Instance.objectManager.AddAircraftExplosionEffect ();
			}
			ReplayManager.Instance.objectManager.AddCannonFireEffect();
		}
	}

    /// <summary>
    /// The rally variant queues per group instead of per sorted list. Each set adds a rally missile
    /// and a rally ship explosion, and it queues no cannon fire effect.
    /// </summary>
    public static void ReserveMissileByShip_Rally(bool isDefender, List<List<BattleManager.Result.Ship>> ships, bool isHaveRotate, int iAddExplosion, int iMultiple = 1)
    {
        for (int j = 0; j < ships.Count; j++)
        {
            var groupShips = ships[j];
            for (int i = 0; i < groupShips.Count * iMultiple; i++)
            {
                ReplayManager.Instance.objectManager.AddMissileObject(0);
                ReplayManager.Instance.objectManager.AddMissileRotateObject();
                if (iAddExplosion == 1)
                {
                    ReplayManager.Instance.objectManager.AddShipExplosionEffect();
                }
                else if (iAddExplosion == 2)
                {
                    ReplayManager.Instance.objectManager.AddAircraftExplosionEffect();
                }
               
                ReplayManager.Instance.objectManager.AddRallyMissileObject();
                ReplayManager.Instance.objectManager.AddRallyShipExplosionEffect();
            }

            
        }
    }

    /// <summary>
    /// Takes the plate and ship objects queued by ReserveShip or ReserveShip_Rally in the same
    /// sorted order. It sets up each ship's replay component and effects, and records the ship in
    /// shipObjects by combat UID.
    /// </summary>
    public static void GetShipObject(bool isDefender, List<BattleManager.Result.Ship> ships, bool isLoadingPlate, ref IReplayScenePhase2PlateData plateData, 
        
        ref Dictionary<long, ReplayScenePhase2Ship> shipObjects, Camera curCamera, BattleReplayDlg02 curReplayHeadUpDlg, bool isRally = false, ReplayRallyShipData rallyShipData = null)
    {
        var sortedShips = SortShips(ships);
        if (isLoadingPlate)
        {
            if (isDefender)
            {
                // The plate is asked for by the same count and rally flag used when it was
                // reserved.
                plateData = ReplayManager.Instance.objectManager.GetDefenderShipPlateObject( sortedShips.Count, isRally ).GetComponent<IReplayScenePhase2PlateData>();
            }
            else
            {
                plateData = ReplayManager.Instance.objectManager.GetAttackerShipPlateObject( sortedShips.Count, isRally ).GetComponent<IReplayScenePhase2PlateData>();
            }
        }

        for (int i = 0; i < sortedShips.Count; i++)
        {
            long uid = sortedShips[i].combatShip.GetUID();

            ShipDyeController shipDyeController = null;
            ReplayScenePhase2Ship replayShip = null;

            GameObject shipObj = null;
            if (!isRally)
            {
                shipObj = ReplayManager.Instance.objectManager.GetShipObject(sortedShips[i].combatShip.GetKind());
            }
            else
            {
                // Rally ships come from a separate pool per side, keyed by the defender flag and
                // ship kind.
                shipObj = ReplayManager.Instance.objectManager.GetRallyShipObject(isDefender, sortedShips[i].combatShip.GetKind());
            }
            if (shipObj != null)
            {
                replayShip = shipObj.GetComponent<ReplayScenePhase2Ship>();
                if (replayShip == null)
                {
                    // Pooled ship prefabs may lack the replay component, so it is added on first
                    // use.
                    replayShip = shipObj.AddComponent<ReplayScenePhase2Ship>();
                }

                GameObject shipWaveObject = ReplayManager.Instance.objectManager.GetShipWaveObject();
                GameObject shipDieEffectObject = ReplayManager.Instance.objectManager.GetShipDieEffectObject();
                GameObject shipDieExplosionObject = ReplayManager.Instance.objectManager.GetShipDieExplosionObject();
                // !isDefender is passed as the attacker flag. The wave and death effect objects
                // are taken from the pool once for each ship.
                replayShip.InitObject(sortedShips[i], !isDefender, curCamera, curReplayHeadUpDlg, shipWaveObject, shipDieEffectObject, shipDieExplosionObject);
                replayShip.InitShipIcon();


                //Dye Shader
                shipDyeController = shipObj.GetComponent<ShipDyeController>();
                if( shipDyeController != null  )
                {
                    CombatShipSailPainting shipPattern = sortedShips[i].combatShip.GetSailPaintingInfo();
                    // The sail painting of the combat ship is applied through the dye controller
                    // only when the prefab has one.
                    shipDyeController.SetShipPattern( ref shipPattern );
                }		

                GameObject pickingShip = ReplayManager.Instance.objectManager.GetManualBattleShipPickingPlate();
                replayShip.SetPickingPlate(pickingShip, !isDefender);

            }

            // A UID already present is overwritten, so the last ship seen wins. When the pool
            // returned no object, null is stored, and later loops such as SetTurnDamage skip it.
            if (!shipObjects.ContainsKey(uid))
            {
                shipObjects.Add(uid, replayShip);
            }
            else
            {
                shipObjects[uid] = replayShip;
            }

            if (isRally && rallyShipData != null)
            {
                // In rally mode the replay ship is also added to the current rally list, null
                // included, in sorted order.
                rallyShipData.m_CurDataReplayShipList.Add(replayShip);
            }
        }
    }

    /// <summary>
    /// Builds the per-shot object lists for one side. Every pass adds a missile paired with its
    /// ship's damage and a deactivated cannon fire effect. It also adds a rotate object when
    /// isRotate is set, and a deactivated explosion when isExplosion is set. The Reserve calls must
    /// have queued at least this many objects of each kind.
    /// </summary>
    public static void GetShipMissileObject(ReplayObjectManager objectManager, bool isDefender, List<BattleManager.Result.Ship> ships, 
        bool isRotate, bool isExplosion, int iMultiple, ref BattleUserGameObjectData userGameObjectData, bool bRally = false)
    {
        var sortedShips = SortShips(ships);
        // With iMultiple 0 the loop does not run, so the division by iMultiple below is never
        // reached.
        for (int i = 0; i < sortedShips.Count * iMultiple; i++)
        {
			GameObject missile = null;
			if (!bRally) {
				missile = objectManager.GetMissileObject (0);
			}
			else {
				missile = objectManager.GetRallyMissileObject (0);
			}

            // i / iMultiple maps each pass back to its ship: with iMultiple 2, passes 0 and 1 use
            // ship 0 and passes 2 and 3 use ship 1.
            userGameObjectData.m_MissileObjects.Add(new KeyValuePair<Damage, ReplayScenePhase2MissileInfo>(sortedShips[i / iMultiple].damage, missile.GetComponent<ReplayScenePhase2MissileInfo>()));

            if (isRotate)
            {
                //hit ship missileprefab 할당.
                userGameObjectData.m_MissileRotateObjects.Add(objectManager.GetMissileRotateObject());
            }

            if (isExplosion)
            {
				GameObject g = null;
				if (!bRally) {
					g = objectManager.GetShipExplosionEffectObject ();
				}
				else {
					g = objectManager.GetRallyShipExplosionEffectObject ();
				}
                // Effects are stored inactive, so nothing shows until a hit turns them on.
                g.SetActive(false);
                userGameObjectData.m_ExplosionObjects.Add(g);
            }

            GameObject cannonFireEffect = objectManager.GetCannonFireEffectObject();
            cannonFireEffect.SetActive(false);
            userGameObjectData.m_CannonFireObjects.Add(cannonFireEffect.GetComponent<ReplayScenePhase2CannonFireData>());
        }
    }

    /// <summary>
    /// Takes the aircraft queued by ReserveAircraft, using the same index-plus-100 key with a 50
    /// offset for the enemy side. It then activates and initialises them, and records each under
    /// its aircraft UID, overwriting duplicates.
    /// </summary>
    public void GetAircraftObject(bool isAlly, List<BattleManager.Result.Aircraft> lists, ref Dictionary<long, ReplayScenePhase2Aircraft> aircraftObjects)
    {
		int dn = isAlly == true ? 0 : 50;

        for (int i = 0; i < lists.Count; i++)
        {
            ReplayScenePhase2Aircraft script = null;

            var aircraftObj = ReplayManager.Instance.objectManager.GetObject(i + 100 + dn);
            if (aircraftObj != null)
            {
                aircraftObj.SetActive(true);
                script = aircraftObj.GetComponent<ReplayScenePhase2Aircraft>();
                // The component is added when the pooled aircraft prefab lacks it.
                if (script == null)
                {
                    script = aircraftObj.AddComponent<ReplayScenePhase2Aircraft>();
                }

                script.InitObject(lists[i], isAlly, m_CurReplayScenePhase2Data.m_CurCamera, replayHeadUpDlg);
            }

            if (!aircraftObjects.ContainsKey(lists[i].aircraft.GetUID()))
            {
                // When no pooled object was found, a null script is still recorded under the UID.
                aircraftObjects.Add(lists[i].aircraft.GetUID(), script);
            }
            else
            {
                aircraftObjects[lists[i].aircraft.GetUID()] = script;
            }
        }
    }

    /// <summary>
    /// Gives each non-null ship in the dictionary its own pooled hit explosion, normal or rally. A
    /// ship is left without one when the pool returns null.
    /// </summary>
    public static void GetShipExplosionEffect(ReplayObjectManager objectManager, Dictionary<long, ReplayScenePhase2Ship> shipObjects , bool bRally = false)
    {
        var e = shipObjects.GetEnumerator();
        while (e.MoveNext())
        {
            if (e.Current.Value == null)
            {
                continue;
            }
			GameObject hitShipExplosionEffect = null;
			if (!bRally) {
				hitShipExplosionEffect = objectManager.GetShipExplosionEffectObject ();
			}
			else {
				hitShipExplosionEffect = objectManager.GetRallyShipExplosionEffectObject ();
			}
            if (hitShipExplosionEffect == null)
            {
                continue;
            }

            ReplayScenePhase2Ship s = e.Current.Value;
            s.SetShipExplosionEffect(hitShipExplosionEffect);
        }
    }

    /// <summary>
    /// Starts the death camera only for ships that have a death camera transform. It raises the
    /// shared zoom flag, takes a transform snapshot, and passes the camera and SetActive_ShipHeadUp
    /// to ReserveDie so the ship can drive them.
    /// </summary>
    public void SetShipDieCameraZoomAni(ReplayScenePhase2Ship dieObject)
    {
        if( dieObject.m_DieCamTransform != null )
        {
            m_bShipDieCameraZoomAniStart = true;
            transSnapshot.BeginSnapshot();
			dieObject.ReserveDie(m_CurReplayScenePhase2Data.m_CurCamera, SetActive_ShipHeadUp);
        }
    }

    /// <summary>
    /// Follows the killing missile to its target for 6 seconds of accumulated deltaTime. For the
    /// first 2.5 seconds the camera glides from its start to a chase point behind the missile.
    /// After that it chases the missile until it comes within 15 units of the target. The head-up
    /// display is hidden and the camera's position and rotation are put back at the end.
    /// </summary>
    public IEnumerator ShipDestroyCameraZoomAni(ReplayScenePhase2MissileInfo missileInfo)
    {
        SetActive_ShipHeadUp(false);
        transSnapshot.BeginSnapshot();

        m_bShipDieCameraZoomAniStart = true;
        yield return null;
        // Waits until the missile is active in the hierarchy, then 0.2 seconds more, before the
        // start pose is recorded.
        while (!missileInfo.gameObject.activeInHierarchy)
        {
            yield return null;
        }
        yield return YieldInstructionCache.WaitForSeconds(0.2f);

        var missile = missileInfo.transform;
        var camera = Camera.main.transform;

        Vector3 originalPos = camera.position;
        Quaternion originalRotate = camera.localRotation;
        Vector3 originalLookAt = camera.forward * 5f;

        float duration = 6;
        float firstDuration = 2.5f;

        float totalTime = 0;

        float minDistance = 15f;
        bool timeScaleChanged = false;

        Transform target = missileInfo.Target.transform;
        while (duration > totalTime)
        {
            // The chase point is the missile's local offset doubled, (-0.582, 0.668, -3.83),
            // turned by the missile's rotation. This places the camera slightly left of, above and
            // behind the missile.
            Vector3 targetPosition = missile.position + missile.rotation * new Vector3(-0.291f, 0.334f, -1.915f) * 2f;
            if (firstDuration > totalTime)
            {
                // Slows time to 0.8 once, as soon as the missile starts free movement during the
                // approach phase.
                if (!timeScaleChanged && missileInfo.m_bStartFreeMove)
                {
                    ReplayBattle.SetTimeScale(0.8f);
                    timeScaleChanged = true;
                }

                // Linear approach: at 1.25 seconds t is 0.5, so the camera sits halfway between
                // its start and the chase point.
                float t = Mathf.Min(1, totalTime / firstDuration);
                camera.position = Vector3.Lerp(originalPos, targetPosition, t);
                Vector3 lookAtLerp = Vector3.Lerp(originalLookAt, missile.position + missile.forward, t);
                camera.LookAt(lookAtLerp);
            }
            else
            {
                // Within 15 units of the target the camera stops moving and keeps its last
                // position, and normal time scale is restored if it was slowed.
                float distance = Util.Distance(missile.position, target.position);
                if (distance > minDistance)
                {
                    camera.position = targetPosition;
                }
                else if (timeScaleChanged)
                {
                    ReplayBattle.SetTimeScale(1f);
                    timeScaleChanged = false;
                }
                // The view turns from just ahead of the missile to the target over 1.5 seconds; at
                // 3.25 seconds t is 0.5.
                float t = Mathf.Min(1, (totalTime - firstDuration) / (1.5f));
                Vector3 lookAtLerp = Vector3.Lerp(missile.position + missile.forward, target.position, t);
                camera.LookAt(lookAtLerp);
            }
            totalTime += Time.deltaTime;
            yield return null;
        }

        // The zoom flag is cleared before the camera pose and snapshot are restored.
        m_bShipDieCameraZoomAniStart = false;

        camera.position = originalPos;
        camera.localRotation = originalRotate;

        transSnapshot.EndSnapshot();
        SetActive_ShipHeadUp(true);
    }

    /// <summary>
    /// The torpedo version sends the torpedo's sound to the event mixer group and waits for it to
    /// become active. It uses a high overhead chase point and does not change the time scale.
    /// </summary>
    public IEnumerator ShipDestroyByTorpedoCameraZoomAni(Transform missile, Transform target)
    {
        SetActive_ShipHeadUp(false);
        SetEventSoundOutput(missile.gameObject);

        transSnapshot.BeginSnapshot();

        m_bShipDieCameraZoomAniStart = true;
        while (!missile.gameObject.activeInHierarchy)
        {
            yield return null;
        }
        yield return null;
        yield return YieldInstructionCache.WaitForSeconds(0.2f);

        var camera = Camera.main.transform;

        Vector3 originalPos = camera.position;
        Quaternion originalRotate = camera.localRotation;
        Vector3 originalLookAt = camera.forward * 5f;

        float duration = 6;
        float firstDuration = 2.5f;

        float totalTime = 0;

        float minDistance = 15f;

        while (duration > totalTime)
        {
            // The offset (0.3, 18, -7.8) in the torpedo's frame places the camera well above and
            // behind it, and is not doubled.
            Vector3 targetPosition = missile.position + missile.rotation * new Vector3(0.3f, 18f, -7.8f);
            if (firstDuration > totalTime)
            {
                float t = Mathf.Min(1, totalTime / firstDuration);
                camera.position = Vector3.Lerp(originalPos, targetPosition, t);
                Vector3 lookAtLerp = Vector3.Lerp(originalLookAt, missile.position + missile.forward, t);
                camera.LookAt(lookAtLerp);
            }
            else
            {
                float distance = Util.Distance(missile.position, target.position);
                // As with missiles, the camera holds its position once the torpedo is within 15
                // units of the target.
                if (distance > minDistance)
                {
                    camera.position = targetPosition;
                }
                float t = Mathf.Min(1, (totalTime - firstDuration) / (1.5f));
                Vector3 lookAtLerp = Vector3.Lerp(missile.position + missile.forward, target.position, t);
                camera.LookAt(lookAtLerp);
            }
            totalTime += Time.deltaTime;
            yield return null;
        }

        m_bShipDieCameraZoomAniStart = false;

        camera.position = originalPos;
        camera.localRotation = originalRotate;

        transSnapshot.EndSnapshot();
        SetActive_ShipHeadUp(true);
    }

    public void SetEventSoundOutput(GameObject target)
    {
        // Only the AudioSource found under the target is rerouted; without one, nothing changes.
        AudioSource src = target.GetComponentRecursive<AudioSource>();
        if( src != null )
            AudioManager.Instance.SetMixerGroup(AudioManager.eType.EVENT, src, true);
    }

	/// <summary>
	/// Counts each missile fired; HitMissileCallback counts the hits that follow.
	/// </summary>
	public void MakeMissileCallback() {
		++m_iShootMissileCount;
	}

	/// <summary>
	/// Counts each hit, and shakes the camera's rotation for one second only on ship hits: strength
	/// 1 when the attacker is hit and 0.5 otherwise, with vibrato 10 and randomness 90.
	/// </summary>
	public void HitMissileCallback(bool bAttacker, GameDefine.eCOMBAT_HIT_TYPE eHitType) {
		++m_iHitMissileCount;

		if (eHitType == GameDefine.eCOMBAT_HIT_TYPE.SHIP) {
			if (bAttacker) {
				m_CurReplayScenePhase2Data.m_CurCamera.transform.DOShakeRotation (1f, 1f, 10, 90f);
			} else {
				m_CurReplayScenePhase2Data.m_CurCamera.transform.DOShakeRotation (1f, 0.5f, 10, 90f);
			}
		}
	}

    internal void OnBombingEnd()
    {

        // Once bombing ends, the next phase-2 step is the ship fight.
        m_NextReplayPhase2Type = EReplayPhase2Type.eTypeFightShip;
    }

    internal void OnExplodingShips(int bombingSequence, BattleManager.Result.PerTurn curTurnData)
    {
        // Sequence 1 damages enemy ships and sequence 2 damages ally ships. Other values, a null
        // turn or a skipped turn do nothing.
        if (bombingSequence == 1)
        {
            if (curTurnData == null)
                return;

            if (curTurnData.isSkiped == false)
            {
                if (ReplayBattle.isRallyReplay) {
                    ApplyBombingShipDamageRally (false);
                }
                else {
                    // SetTurnDamage runs first so the ship objects hold this turn's result before
                    // HitBombing plays. The rally path skips this and uses its own rally damage
                    // routine.
                    SetTurnDamage (curTurnData);
                    ApplyBombingShipDamage (curTurnData.GetEnemy (m_lAllyUID).ships, false);
                }
            }
        }
        if (bombingSequence == 2)
        {
            if (curTurnData == null)
                return;
            if (curTurnData.isSkiped == false)
            {
                if (ReplayBattle.isRallyReplay) {
                    ApplyBombingShipDamageRally (true);
                }
                else {
                    SetTurnDamage (curTurnData);
                    ApplyBombingShipDamage (curTurnData.GetAlly (m_lAllyUID).ships, true);
                }
            }
        }
    }

    //공습시 발생하는 이펙트
    private void ApplyBombingShipDamage(List<BattleManager.Result.Ship> ships, bool isAlly)
    {
        // Each ship's replay object plays HitBombing after a random delay of 0 to 0.5 seconds, so
        // the hits on a fleet are spread out instead of landing in one frame.
        ships.ForEach(p =>
        {
            var sobj = GetReplayShip(p, isAlly);
            Util.Do(sobj, q => MonoBehaviourInvoke.Invoke(q, q.HitBombing, UnityEngine.Random.Range(0f, 0.5f)));
        }
        );
    }
}
