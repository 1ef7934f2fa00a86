/*
 * Drives the 3D presentation of a battle replay on the radar map: it spawns and lays out ground
 * units, aircraft, turrets, the carrier and the rampart, plays attack, hit, die and victory
 * animations each turn, and drops objects for destroyed units. Scene objects are shared through
 * dicShips and dicAircrafts keyed by UID, and through dicAtkUnits/dicDefUnits keyed by line (0
 * armored, 1 tank, 2 artillery), mirrored by flat atkUnitsList/defUnitsList used for random
 * targets. GroupUnitsCount refreshes the per-side count fields before objects are built from or
 * compared with them. Animation durations are collected as a maximum and divided by speedup before
 * waiting.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Framework.CFSM;
using UnityEngine;

public partial class ReplayBattleStage_Radar : CoState
{

	/// <summary>
	/// Replay playback states with explicit values; in this part only Play is checked, where it
	/// gates ship attack animations and gives ground combat its 0.5 second minimum wait.
	/// </summary>
	public enum ReplayStatus
	{
		Pause = 0,
		Play,
		Skip,
		Count,
		None = -1,
		Backward = 4,
		Forward = 5,
		Paused = 6,
	};

	/// <summary>
	/// Plays one ship's attack for a turn using only its first attack record, m_AttackData[0]. The
	/// target is chosen by target type and UID sign: positive UIDs look up aircraft, ships or the
	/// defender carrier, a negative wall UID means the rampart, and negative unit UIDs pick a
	/// random ground unit. yieldtime is raised, never lowered, to the attack's duration, so across
	/// several ships it ends as the longest; e.g. 0.8 passed in and an Attack returning 1.2 leaves
	/// 1.2.
	/// </summary>
	private void				UpdateAttackShipAnimation(BattleManager.Result.Ship ship, ref float yieldtime)
	{
		if (ship == null)
			return;

		long	shipUID	= ship.combatShip.GetUID();
		// Ships without a scene object are skipped, and no animation starts unless playback is in
		// Play.
		if (dicShips.ContainsKey(shipUID) == false || Status != ReplayStatus.Play)
			return;

		BattleShip battleShip = dicShips[shipUID].GetComponent<BattleShip>();
		if (battleShip == null)
			return;

		// The turn's damage is copied onto the scene ship first because the target line below
		// reads its m_Damage.
		battleShip.m_Damage.Copy(ship.damage);

		BattleObject target = null;
		if (ship.damage.m_AttackData[0].m_TargetUID > 0 && ship.damage.m_AttackData[0].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT)
		{
			if (dicAircrafts.ContainsKey(ship.damage.m_AttackData[0].m_TargetUID))
				target = dicAircrafts[ship.damage.m_AttackData[0].m_TargetUID].GetComponent<BattleObject>();
		}
		else if (ship.damage.m_AttackData[0].m_TargetUID > 0 && ship.damage.m_AttackData[0].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP)
		{
			if (dicShips.ContainsKey(ship.damage.m_AttackData[0].m_TargetUID))
				target = dicShips[ship.damage.m_AttackData[0].m_TargetUID].GetComponent<BattleObject>();
		}
		else if (ship.damage.m_AttackData[0].m_TargetUID < 0 && ship.damage.m_AttackData[0].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_WALL)
		{
			if (defRampart != null)
				target = defRampart.GetComponent<BattleObject>();
		}
		else if (ship.damage.m_AttackData[0].m_TargetUID < 0 && ship.damage.m_AttackData[0].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_UNIT)
		{
			// -1 targets a random defender unit and -2 a random attacker unit; the float range is
			// truncated to an index, e.g. a count of 4 gives Range(0, 3) and so 0, 1 or 2, with 3
			// only at the exact upper bound.
			if (ship.damage.m_AttackData[0].m_TargetUID == -1)
			{
				int		index = (int)Random.Range(0f, defUnitsList.Count - 1);
				if (defUnitsList[index] != null)
					target = defUnitsList[index].GetComponent<BattleUnit>();
			}
			else if (ship.damage.m_AttackData[0].m_TargetUID == -2)
			{
				int		index = (int)Random.Range(0f, atkUnitsList.Count - 1);
				if (atkUnitsList[index] != null)
					target = atkUnitsList[index].GetComponent<BattleUnit>();

			}
		}
		else if (ship.damage.m_AttackData[0].m_TargetUID > 0 && ship.damage.m_AttackData[0].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_CARRIER)
		{
			if (defCarrier != null)
				target = defCarrier.GetComponent<BattleCarrier>();
		}

		if (target != null)
			yieldtime = Mathf.Max(yieldtime, battleShip.Attack(GetDelay(1.0f), target.transform.position));
		
		// A line from ship to target is drawn when CheckIndicate accepts the target; otherwise the
		// ship's lines are turned off.
		if (battleShip.CheckIndicate(target))
		{
			battleShip.GenerateTargetLine(battleShip.m_Damage.m_AttackData[0].m_TargetUID, battleShip.gameObject.transform.position, target.gameObject.transform.position);

		}
		else
		{
			battleShip.DisableLines();
		}

	}

	/// <summary>
	/// Returns true only when the ship has a scene object and the result says it is no longer
	/// alive; that object is then destroyed after GetDelay(1.5f). Ships without a scene object or
	/// BattleShip return false. Separately, an empty gunpowder capacity sets the HP dialog count to
	/// 0.
	/// </summary>
	private bool				CheckDieShip(BattleManager.Result.Ship ship, int iTurn , Camera camera)
	{
		long	shipUID = ship.combatShip.GetUID();
		if (dicShips.ContainsKey(shipUID) == false)
			return false;

		BattleShip battleShip = dicShips[shipUID].GetComponent<BattleShip>();
		if (battleShip == null)
			return false;

		if (ship.capGunpowder <= 0 && battleShip._N3DFReplayHPDlg)
		{
			battleShip._N3DFReplayHPDlg.setCountGunPower(0);
		}

		float yieldtime = GetDelay(1.5f);


		if (ship.IsAlive() == false)
		{
			battleShip.DieDestory(yieldtime);
			return true;
		}

		return false;
	}

	/// <summary>
	/// After a result, resets every ship's picking highlight and sets its HP slider to the
	/// durability ratio of its combat object; null entries and objects without BattleShip are
	/// skipped.
	/// </summary>
	private void				ResultUpdateShipGameObject()
	{
		Dictionary<long, GameObject>.Enumerator iter = dicShips.GetEnumerator();
		while (iter.MoveNext())
		{
			if (iter.Current.Value == null)
				continue;
			BattleShip objShip = iter.Current.Value.GetComponent<BattleShip>();
			if (objShip == null)
				continue;

			objShip.Picking(false, 0);

			if (objShip._N3DFReplayHPDlg != null)
			{
				objShip._N3DFReplayHPDlg.setSliderValue(objShip.m_combatObject.RatioDurability(), 0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Lays out a line of objects (iPositionLine indexes Center, OffsetL and OffsetR) on
	/// alternating sides: even indices step along OffsetR and odd ones along OffsetL, scaled by
	/// getLeftRight(i). With an even count every unit also gets a half-offset shift
	/// (fCenterOffsetRate 0.5); with an odd count that shift is 0. The defender flips the sign of
	/// the half shift and faces 180 degrees around Y.
	/// </summary>
	private void				SetCombatUnitInit(int iPositionLine, Camera camera, List<GameObject> unitList, Vector3[] Center, Vector3[] OffsetL, Vector3[] OffsetR, bool isAttacker)
	{
		float fCenterOffsetRate = 0f;
		if (unitList.Count % 2 == 0)
			fCenterOffsetRate = 0.5f;

		for (int i = 0; i < unitList.Count; i++)
		{
			int iPosNeg = (i % 2);
			GameObject unit = unitList[i];
			if (unit)
			{
				unit.SetActive(true);

				if (isAttacker == true)
				{
					unit.transform.position =
						Center[iPositionLine] +
						((iPosNeg == 0)
						?
						(fCenterOffsetRate * OffsetR[iPositionLine]) + (OffsetR[iPositionLine] * getLeftRight(i))
						:
						(-fCenterOffsetRate * OffsetL[iPositionLine]) + (OffsetL[iPositionLine] * getLeftRight(i)));

					unit.transform.localRotation = Quaternion.Euler(0, 0, 0);
				}
				else
				{
					unit.transform.position =
						Center[iPositionLine] +
						((iPosNeg == 0)
						? (-fCenterOffsetRate * OffsetR[iPositionLine]) + (OffsetR[iPositionLine] * getLeftRight(i))
						: (fCenterOffsetRate * OffsetL[iPositionLine]) + (OffsetL[iPositionLine] * getLeftRight(i)));

					unit.transform.localRotation = Quaternion.Euler(0, 180.0f, 0);
				}
			}
		}
	}

	/// <summary>
	/// Drops scene objects for ground units that no longer exist. Side i (0 attacker, 1 defender)
	/// and line j (0 armored, 1 tank, 2 artillery) select a count field and a list, and surplus
	/// objects are taken from the end. E.g. 5 objects against a count of 3: k=1 takes index 4, k=2
	/// index 3, then RemoveRange(3, 2). Keys 0 to 2 are indexed directly, so they must exist, as
	/// FieldUnitsShow ensures when prefabs load.
	/// </summary>
	private void				UpdateDieUnit()
	{
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				int unitCount = 0;
				List<GameObject> tempList = null;

				switch (j)
				{
				case 0:
					{
						if (i == 0)
						{
							unitCount = AtkArmoredBattleUnitCount;
							tempList = dicAtkUnits[j];
						}
						else
						{
							unitCount = DefArmoredBattleUnitCount;
							tempList = dicDefUnits[j];
						}
					}
					break;

				case 1:
					{
						if (i == 0)
						{
							unitCount = AtkTankBattleUnitCount;
							tempList = dicAtkUnits[j];
						}
						else
						{
							unitCount = DefTankBattleUnitCount;
							tempList = dicDefUnits[j];
						}
					}
					break;

				case 2:
					{
						if (i == 0)
						{
							unitCount = AtkArtilleryBattleUnitCount;
							tempList = dicAtkUnits[j];
						}
						else
						{
							unitCount = DefArtilleryBattleUnitCount;
							tempList = dicDefUnits[j];
						}
					}
					break;
				}

				int tempListCount = tempList.Count;

				if (unitCount < tempListCount)
				{
					int dieUnitCount = tempListCount - unitCount;
					for (int k = 1; k <= dieUnitCount; ++k)
					{
						GameObject dieUnitObj = tempList[tempListCount - k];
						BattleUnit dieBattleUnit = dieUnitObj.GetComponent<BattleUnit>();

						if (dieBattleUnit != null)
						{
							dieBattleUnit.DieDestory(0.5f);
						}

						if (i == 0)
						{
							// Removing from the flat list too keeps random unit targeting in
							// UpdateAttackShipAnimation from picking a destroyed unit.
							atkUnitsList.Remove(dieUnitObj);
						}
						else
						{
							defUnitsList.Remove(dieUnitObj);
						}
					}

					tempList.RemoveRange(tempListCount - dieUnitCount, dieUnitCount);
				}
			}
		}

	}

	/// <summary>
	/// Places each aircraft that has a scene object at the slot transform with the same list index,
	/// so posAtkAircraft needs at least as many entries as the list; attacker aircraft face
	/// forward, defender ones turn 180 degrees, and their HP dialogs are hidden.
	/// </summary>
	private void				SetAircraftAttackPosInit(Transform[] posAtkAircraft, List<CombatAircraft> listCombatAircraft, bool isAttacker)
	{
		int count = listCombatAircraft.Count;
		for (int i = 0; i < count; ++i)
		{
			CombatAircraft combatAircraft = listCombatAircraft[i];

			if (dicAircrafts.ContainsKey(combatAircraft.GetUID()) == false)
				continue;

			GameObject aircraft = dicAircrafts[combatAircraft.GetUID()];
			if (aircraft == null)
				continue;

			aircraft.SetActive(true);
			aircraft.transform.position = posAtkAircraft[i].position;

			if (isAttacker == true)
			{
				aircraft.transform.localRotation = Quaternion.Euler(0, 0, 0);
			}
			else
			{
				aircraft.transform.localRotation = Quaternion.Euler(0, 180.0f, 0);
			}

			BattleAircraft battleAircraft = aircraft.GetComponent<BattleAircraft>();
			if (battleAircraft != null)
			{
				battleAircraft._N3DFReplayHPDlg.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Sends every aircraft of the user 10 units along Z (positive for the attacker, negative for
	/// the defender) over fTime with an InSine ease, then plays Hit on random entries of
	/// listTargetObject. The hit count is Random.Range(5.0f, 8.0f) truncated, so 5 to 7 and 8 only
	/// at the exact bound, and the same target may be hit more than once. An empty target list ends
	/// after the flight.
	/// </summary>
	private void				AircraftAttackTargets(BattleManager.Result.User user, List<GameObject> listTargetObject, bool isAttacker, float fTime)
	{
		float fTargetZPos = 0f;

		if (isAttacker)
			fTargetZPos = 10f;
		else
			fTargetZPos = -10f;

		foreach (BattleManager.Result.Aircraft aircraftResult in user.aircrafts)
		{
			long aircraftUID = aircraftResult.aircraft.GetUID();

			if (dicAircrafts.ContainsKey(aircraftUID) == false)
				continue;

			GameObject aircraft = dicAircrafts[aircraftUID];
			if (aircraft == null)
				continue;

			aircraft.SetActive(true);
			Vector3 pos = aircraft.transform.position;
			pos.z = pos.z + fTargetZPos;

			aircraft.transform.DOMoveZ(pos.z, fTime, false).SetEase(Ease.InSine).OnComplete(() => { });
		}

		if (listTargetObject.Count <= 0)
			return;

		int iRandCount = (int)Random.Range(5.0f, 8.0f);
		for (int i = 0; i < iRandCount; ++i)
		{
			int iIndex = (int)Random.Range(0f, listTargetObject.Count - 1);
			BattleObject objTarget = listTargetObject[iIndex].GetComponent<BattleObject>();
			if (objTarget != null)
				objTarget.Hit(0.5f);

		}



	}

	/// <summary>
	/// For each attacker and then each defender unit, a roll above 0.5, so about half the units,
	/// spawns a pooled boom effect from FXManager under the map's fmParent, placed at the unit with
	/// identity rotation.
	/// </summary>
	private void UpdateAttackUnitAnimation()
	{
		for (int i = 0; i < atkUnitsList.Count; i++)
		{
			float floatrequency = Random.Range(0.0f, 1.0f);
			if (floatrequency > 0.5f)
			{
				GameObject booombooomObj = FXManager.Instance.AcquireInstance(
				Recycler.KIND_OBJ.UNIT_ATTACK_PRF_AR01_BOOM, ReplayMapMono.Instance.fmParent.gameObject, true, 5.0f, -1);
				if (booombooomObj != null)
				{
					booombooomObj.transform.position = atkUnitsList[i].transform.position;
					booombooomObj.transform.localRotation = Quaternion.identity;
				}
			}
		}

		for (int i = 0; i < defUnitsList.Count; i++)
		{

			float floatrequency = Random.Range(0.0f, 1.0f);
			if (floatrequency > 0.5f)
			{
				GameObject booombooomObj = FXManager.Instance.AcquireInstance(
				Recycler.KIND_OBJ.UNIT_ATTACK_PRF_AR01_BOOM, ReplayMapMono.Instance.fmParent.gameObject, true, 5.0f, -1);
				if (booombooomObj != null)
				{
					booombooomObj.transform.position = defUnitsList[i].transform.position;
					booombooomObj.transform.localRotation = Quaternion.identity;
				}
			}
		}
	}

	/// <summary>
	/// Activates the first four rampart missile objects; defMissileObj must hold at least four
	/// entries.
	/// </summary>
	private void RampartMissileShow()
	{
		for (int i = 0; i < 4; ++i)
		{
			if (defMissileObj[i] != null)
				defMissileObj[i].SetActive(true);
		}
	}

	/// <summary>
	/// Prepares the rampart: the BattleWallDoor component and its 3D HP dialog under the DM_Headup
	/// child are created only on the first call. Every call re-shows the dialog, aligns it with the
	/// camera's forward, and resets its total and current value from the defender wall's max and
	/// original durability.
	/// </summary>
	private void RampartDoorShow(Camera cameraN3d)
	{
		if (defRampart != null)
		{
			BattleWallDoor	doorComponent = defRampart.GetComponent<BattleWallDoor>();
			if (doorComponent == null)
			{
				doorComponent = defRampart.AddComponent<BattleWallDoor>();

				doorComponent.Init(true, null, -1, -1, false);
				doorComponent._N3DFReplayRampartDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DFReplayRampartDlg>("N3DFReplayRampartDlg01", NkUtil.GetChild(defRampart, "DM_Headup"), cameraN3d, "DM_Headup", "UI Root", true);
			}

			if (doorComponent != null)
			{ 
				if (doorComponent._N3DFReplayRampartDlg.gameObject.activeInHierarchy == false)
					doorComponent._N3DFReplayRampartDlg.gameObject.SetActive(true);

				doorComponent._N3DFReplayRampartDlg.transform.forward = cameraN3d.transform.forward;
				doorComponent._N3DFReplayRampartDlg.initTotal(unionDefender.m_Wall.GetMaxDurability());
				doorComponent._N3DFReplayRampartDlg.setSliderValue(unionDefender.m_Wall.GetOriDurability());
			}

			defRampart.SetActive(true);
		}
	}


	/// <summary>
	/// Forwards the flight time to every defender missile so they fire together; ReloadMissile
	/// below resets the same list.
	/// </summary>
	private void MissileAttackStart( float fMoveTime )
	{
		for (int i = 0; i < defBattleMissileList.Count; ++i)
			defBattleMissileList[i].AttackMissile( fMoveTime);
	}

	private void ReloadMissile()
	{
		for (int i = 0; i < defBattleMissileList.Count; ++i)
			defBattleMissileList[i].ReloadMissile();
	}


	IEnumerator FieldUnitsCombat(int iGroup , BattleManager.Result.PerTurn turnData , int iClassType)
	{

		float yieldtime = 0f;

		//땅위의 타격에 있어서 UnitsCount는 바뀐 상태 어야함.
		GroupUnitsCount(turnData, false);

		int fromLine = 0;
		int toLine = 0;

		switch ((DEFINE.GameDefine.eUNIT_CLASS_TYPE)iClassType)
		{

			case DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_NONE:
				{
					fromLine = 0;
					toLine = 2;
				}
				break;

			case DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED:
				{
					fromLine = 0;
					toLine = 0;
				}
				break;

			case DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK:
				{
					fromLine = 1;
					toLine = 1;
				}
				break;

			case DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY:
				{
					fromLine = 2;
					toLine = 2;
				}
				break;
		}

		// These flags are set by the first line that has units and stay true for later lines,
		// since they are not reset per line; in phase two they decide whether a survivor plays
		// Hit.
		bool attackerPresent = false;
		bool defenderPresent = false;

		yieldtime = 0f;
		// In Play the wait has a 0.5 second floor; in other statuses it is only as long as the
		// returned attack durations.
		if (Status == ReplayStatus.Play)
			yieldtime = 0.5f;

		for (int i=fromLine; i<=toLine; i++)
		{
			if (dicAtkUnits.ContainsKey(i) && dicAtkUnits[i].Count > 0)
				attackerPresent = true;
			if (dicDefUnits.ContainsKey(i) && dicDefUnits[i].Count > 0)
				defenderPresent = true;

			if (attackerPresent == false && defenderPresent == false)
				continue;

			if (dicAtkUnits.ContainsKey(i))
			{
				for (int j = 0; j < dicAtkUnits[i].Count; j++)
				{
					yieldtime = Mathf.Max(yieldtime,
						dicAtkUnits[i][j].GetComponent<BattleUnit>().Attack(GetDelay(0.15f), Vector3.zero));
				}
			}
			if (dicDefUnits.ContainsKey(i))
			{
				for (int j = 0; j < dicDefUnits[i].Count; j++)
				{
					yieldtime = Mathf.Max(yieldtime,
						dicDefUnits[i][j].GetComponent<BattleUnit>().Attack(GetDelay(0.15f), Vector3.zero));
				}
			}
		}

		// E.g. longest attack 1.0 and speedup 2 waits 1.0 * 0.8 / 2 = 0.4 seconds.
		yield return Framework.CFSM.CFSM.WaitForSec(yieldtime * 0.8f / speedup);

		bool	attackerdie = false;
		bool	defenderdie = false;
		yieldtime = 0f;
		if (Status == ReplayStatus.Play)
			yieldtime = 0.5f;

		for (int i = 0; i < 3; i++)
		{

			int unitCountAt = 0;
			int unitCountDf = 0;

			switch (i)
			{
			case 0:
				{
					unitCountAt = AtkArmoredBattleUnitCount;
					unitCountDf = DefArmoredBattleUnitCount;
				}
				break;

			case 1:
				{
					unitCountAt = AtkTankBattleUnitCount;
					unitCountDf = DefTankBattleUnitCount;
				}
				break;

			case 2:
				{
					unitCountAt = AtkArtilleryBattleUnitCount;
					unitCountDf = DefArtilleryBattleUnitCount;
				}
				break;
			}

			if (dicAtkUnits.ContainsKey(i))
			{
				// The count fields were refreshed at the start, so this difference is the units
				// lost this turn; the first dieCountAt objects die and the next plays Hit. E.g. 4
				// objects and a count of 2: indices 0 and 1 die, index 2 is hit, index 3 is
				// untouched.
				int dieCountAt = dicAtkUnits[i].Count - unitCountAt;
				for (int j = 0; j < dicAtkUnits[i].Count; j++)
				{
					float delay = GetDelay(0.15f);
					if (j < dieCountAt)
					{
						dicAtkUnits[i][j].GetComponent<BattleUnit>().Die(delay);
						attackerdie = true;
					}
					else if (j == dieCountAt && defenderPresent)
					{
						yieldtime = Mathf.Max(yieldtime,
							dicAtkUnits[i][j].GetComponent<BattleUnit>().Hit(delay));
					}
				}
			}

			if (dicDefUnits.ContainsKey(i))
			{
				int dieCountDf = dicDefUnits[i].Count - unitCountDf;
				for (int j = 0; j < dicDefUnits[i].Count; j++)
				{
					float delay = GetDelay(0.15f);
					if (j < dieCountDf)
					{
						dicDefUnits[i][j].GetComponent<BattleUnit>().Die(delay);
						defenderdie = true;
					}
					else if (j == dieCountDf && attackerPresent)
					{
						yieldtime = Mathf.Max(yieldtime,
							dicDefUnits[i][j].GetComponent<BattleUnit>().Hit(delay));
					}
				}
			}
		}

		// yieldtime is zeroed here, so the victory branch waits exactly 0.5 over speedup and the
		// other branch waits 0. If both sides are wiped out, the attacker-killed branch runs and
		// only defender objects play Victory.
		yieldtime = 0;
		bool AttakerAllKilled = AtkArmoredBattleUnitCount == 0 && AtkTankBattleUnitCount == 0 && AtkArtilleryBattleUnitCount == 0 ? true : false;
		bool DefenderAllKilled = DefArmoredBattleUnitCount == 0 && DefTankBattleUnitCount == 0 && DefArtilleryBattleUnitCount == 0 ? true : false;

		if (AttakerAllKilled || DefenderAllKilled)
		{
			if (AttakerAllKilled)
			{
				for (int i = 0; i < 3; i++)
				{
					if (dicDefUnits.ContainsKey(i))
					{
						for (int j = 0; j < dicDefUnits[i].Count; j++)
						{
							dicDefUnits[i][j].GetComponent<BattleUnit>().Victory(GetDelay(0.15f));
						}
					}
				}
				yield return Framework.CFSM.CFSM.WaitForSec((yieldtime + 0.5f) / speedup);
			}
			else
			{
				for (int i = 0; i < 3; i++)
				{
					if (dicAtkUnits.ContainsKey(i))
					{
						for (int j = 0; j < dicAtkUnits[i].Count; j++)
						{
							dicAtkUnits[i][j].GetComponent<BattleUnit>().Victory(GetDelay(0.15f));
						}
					}
				}
				yield return Framework.CFSM.CFSM.WaitForSec((yieldtime + 0.5f) / speedup);
			}
		}
		else
		{
			yield return Framework.CFSM.CFSM.WaitForSec(yieldtime * 0.8f / speedup);
		}
	}

	/// <summary>
	/// Coroutine that rebuilds the ground unit objects from lastTurn's counts: it clears both flat
	/// lists and both dictionaries, then for each side (k 0 attacker, 1 defender) and line (0
	/// armored, 1 tank, 2 artillery) loads that line's prefab from Resources and instantiates one
	/// object per unit. A zero count still registers an empty list, so the key exists; if the
	/// prefab fails to load the key is left out. It yields one frame before finishing.
	/// </summary>
	private IEnumerator FieldUnitsShow(int group)
	{
		if (group < 0)
			yield break;

		GroupUnitsCount(lastTurn, false);

		string platename = string.Empty;
		DEFINE.GameDefine.eUNIT_CLASS_TYPE unitclass = DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_NONE;
		atkUnitsList.Clear();
		defUnitsList.Clear();


		dicAtkUnits.Clear();
		dicDefUnits.Clear();

		string unitPath = null;

		for (int k = 0; k < 2; k++)
		{
			for (int i = 0; i < 3; i++)
			{
				int unitCount = 0;

				switch (i)
				{
				case 0:
					{
						if (k == 0)
						{
							unitCount = AtkArmoredBattleUnitCount;
							unitPath = m_AtkUnitPath[i];
						}
						else
						{
							unitCount = DefArmoredBattleUnitCount;
							unitPath = m_DefUnitPath[i];
							platename = unitPath;
						}

						unitclass = DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED;
					}
					break;

				case 1:
					{
						if (k == 0)
						{
							unitCount = AtkTankBattleUnitCount;
							unitPath = m_AtkUnitPath[i];
						}
						else
						{
							unitCount = DefTankBattleUnitCount;
							unitPath = m_DefUnitPath[i];
							platename = unitPath;
						}

						unitclass = DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK;
					}
					break;

				case 2:
					{
						if (k == 0)
						{
							unitCount = AtkArtilleryBattleUnitCount;
							unitPath = m_AtkUnitPath[i];
						}
						else
						{
							unitCount = DefArtilleryBattleUnitCount;
							unitPath = m_DefUnitPath[i];
							platename = unitPath;
						}

						unitclass = DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY;
					}
					break;
				}

				if (unitCount > 0)
				{
					GameObject objUnitPrefab = Resources.Load(unitPath, typeof(GameObject)) as GameObject;

					if (objUnitPrefab == null)
						continue;

					List<GameObject> unitlist = new List<GameObject>();
					for (int j = 0; j < unitCount; j++)
					{
						// Each object starts at the origin under the map root with a BattleUnit
						// initialised with the line's class and an attacker flag true only for k
						// 0; SetCombatUnitInit is the method here that lays out such lists.
						GameObject o = MonoBehaviour.Instantiate(objUnitPrefab);
						if (o != null)
						{
							o.SetActive(true);
							o.transform.parent = ReplayMapMono.Instance.transform;
							o.transform.position = Vector3.zero;
							BattleUnit unit = o.AddComponent<BattleUnit>();
							unit.Init(true, null, 0, (int)unitclass, (k <= 0) ? true : false);

							unitlist.Add(o);

							if (k == 0)
								atkUnitsList.Add(o);
							else
								defUnitsList.Add(o);
						}
					}

					if (k == 0)
						dicAtkUnits.Add(i, unitlist);
					else
						dicDefUnits.Add(i, unitlist);
				}
				else
				{
					List<GameObject> unitlist = new List<GameObject>();
					if (k == 0)
						dicAtkUnits.Add(i, unitlist);
					else
						dicDefUnits.Add(i, unitlist);
				}
			}
		}
		yield return null;
	}

	/// <summary>
	/// Attacker counts are added to the caller's values while defender counts overwrite them. E.g.
	/// aArmored 3 passed in with 2 armored units reported gives 5; dArmored becomes the reported
	/// value whatever was passed in.
	/// </summary>
	private void GetLandFireGroupUnitCount(ref int aArmored, ref int aTank, ref int aArtilleryet,
		ref int dArmored, ref int dTank, ref int dArtilleryet)
	{
		aArmored				= aArmored		 + unionAttacker.GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED);
		aTank					= aTank			 + unionAttacker.GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK);
		aArtilleryet			= aArtilleryet	 + unionAttacker.GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY);

		dArmored				= unionDefender.GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED);
		dTank					= unionDefender.GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK);
		dArtilleryet			= unionDefender.GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY);
	}

	/// <summary>
	/// Places the defender carrier object at the line's Center only when the carrier has a positive
	/// UID, kind and current durability. The BattleCarrier component and its HP dialog are created
	/// on the first call, the dialog attached under the defRampart object's DM_Headup child. Dialog
	/// values come from unionDefender's carrier for either isAttacker value; only the facing
	/// changes, 180 degrees for the defender.
	/// </summary>
	private void SetCombatCarrierInit(int iPositionLine, Camera camera, CombatCarrier combatCarrier, Vector3[] Center, bool isAttacker)
	{
		if (combatCarrier.GetUID() <= 0)
			return;

		if (combatCarrier.GetKind() <= 0)
			return;

		if (combatCarrier.GetCurDurability() <= 0)
			return;

		if (defCarrier)
		{
			BattleCarrier doorComponent = defCarrier.GetComponent<BattleCarrier>();
			if (doorComponent == null)
			{
				doorComponent = defCarrier.AddComponent<BattleCarrier>();
				doorComponent.Init(true, combatCarrier, combatCarrier.GetUID(), combatCarrier.GetKind(), false);

				doorComponent._N3DFReplayRampartDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DFReplayRampartDlg>("N3DFReplayRampartDlg01", NkUtil.GetChild(defRampart, "DM_Headup"), camera, "DM_Headup", "UI Root", true);
			}

			if (isAttacker == true)
			{
				defCarrier.transform.position = Center[iPositionLine];

				defCarrier.transform.localRotation = Quaternion.Euler(0, 0, 0);

			}
			else
			{
				defCarrier.transform.position = Center[iPositionLine];

				defCarrier.transform.localRotation = Quaternion.Euler(0, 180.0f, 0);
			}

			if (doorComponent != null)
			{
				if (doorComponent._N3DFReplayRampartDlg.gameObject.activeInHierarchy == false)
					doorComponent._N3DFReplayRampartDlg.gameObject.SetActive(true);

				doorComponent._N3DFReplayRampartDlg.transform.forward = camera.transform.forward;

				doorComponent._N3DFReplayRampartDlg.initTotal(unionDefender.m_Carrier.GetMaxDurability());
				doorComponent._N3DFReplayRampartDlg.setSliderValue(unionDefender.m_Carrier.GetOriDurability());
			}
			defCarrier.SetActive(true);
		}
	}

	//터렛 set 처리
	private void SetCombatTurretInit(int iPositionLine, Camera camera, List<CombatTurret> turretList, Vector3[] Center, Vector3[] OffsetL, Vector3[] OffsetR, bool isAttacker)
	{
		// Turret counterpart of SetCombatUnitInit that rebuilds defBattleTurretList on each call.
		// Turrets with a non-positive UID or no scene object are skipped but still use up their
		// index, so the layout slot and the one-based setLinePos slot (i + 1) stay tied to list
		// position. All collected turrets are reloaded at the end.
		defBattleTurretList.Clear();

		float fCenterOffsetRate = 0f;
		if (turretList.Count % 2 == 0)
			fCenterOffsetRate = 0.5f;

		for (int i = 0; i < turretList.Count; i++)
		{
			CombatTurret combatTurret = turretList[i];
			if (combatTurret.GetUID() <= 0)
				continue;

			int iPosNeg = (i % 2);


			if (dicTurrets.ContainsKey(combatTurret.GetUID()))
			{
				GameObject turret = dicTurrets[combatTurret.GetUID()];
				if (turret)
				{
					turret.SetActive(true);

					if (isAttacker == true)
					{
						turret.transform.position =
							Center[iPositionLine] +
							((iPosNeg == 0)
							?
							(fCenterOffsetRate * OffsetR[iPositionLine]) + (OffsetR[iPositionLine] * getLeftRight(i))
							:
							(-fCenterOffsetRate * OffsetL[iPositionLine]) + (OffsetL[iPositionLine] * getLeftRight(i)));

						turret.transform.localRotation = Quaternion.Euler(0, 0, 0);
					}
					else
					{
						turret.transform.position =
							Center[iPositionLine] +
							((iPosNeg == 0)
							? (-fCenterOffsetRate * OffsetR[iPositionLine]) + (OffsetR[iPositionLine] * getLeftRight(i))
							: (fCenterOffsetRate * OffsetL[iPositionLine]) + (OffsetL[iPositionLine] * getLeftRight(i)));

						turret.transform.localRotation = Quaternion.Euler(0, 180.0f, 0);
					}

					BattleTurret BattleTurret = turret.GetComponent<BattleTurret>();
					if (BattleTurret)
					{
						BattleTurret.setLinePos(iPositionLine, i + 1);
						BattleTurret.Picking(false, 0);
						BattleTurret.LookAtCamera(camera);

						defBattleTurretList.Add(BattleTurret);
					}
				}
			}
		}
		ReloadTurret();
	}


	/// <summary>
	/// Fires every turret collected by SetCombatTurretInit with the given move time; ReloadTurret
	/// resets the same list and also runs at the end of SetCombatTurretInit.
	/// </summary>
	private void TurretAttackStart(float fMoveTime)
	{
		for (int i=0; i< defBattleTurretList.Count; i++)
			defBattleTurretList[i].AttackMissile(fMoveTime);
	}

	private void ReloadTurret()
	{
		for (int i = 0; i < defBattleTurretList.Count; i++)
			defBattleTurretList[i].ReloadMissile();
	}
}
