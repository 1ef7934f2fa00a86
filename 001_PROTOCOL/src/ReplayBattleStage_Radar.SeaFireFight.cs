/*
 * Sets up, plays and closes the sea gunfire phase of a radar battle replay. SeaFireFightPrepare
 * reads four rows of anchor plates per side from the "S_Fire" map object and places destroyers,
 * frigates, submarines and aircraft into consecutive rows, then runs the opening audio and intro
 * animation. SeaFireFight gets the whole battle result in one BattleManager call and replays it
 * turn by turn, removing units from dicShips and dicAircrafts when their death checks pass, while
 * honouring Status and speedup. SeaFireFightResult shows the progress dialog until it closes, and
 * LandingFireFightDirect puts attacker ship models into the "F_Fire_Direct" scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DEFINE;
using Framework.CFSM;

public partial class ReplayBattleStage_Radar : CoState
{
	/// <summary>
	/// Coroutine that places both sides on the sea gunfire layout and plays the intro; SeaFireFight
	/// expects the units it places here.
	/// </summary>
	private IEnumerator SeaFireFightPrepare()
	{
		Camera cameraN3d = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0);

		// When the layout object is missing the coroutine ends at once, so no units are placed and
		// no intro audio or animation runs.
		GameObject PhaseObjectSF = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire");
		if (PhaseObjectSF == null)
		{
			yield break;
		}
		// The layout has four rows per side, one for each unit category placed below.
		int LineCountPerGroup = 4;
		int iMaxLine = LineCountPerGroup;
		// Each row uses three plates: plate 01 is the row centre, and plates 02 and 03 become left
		// and right offsets measured from it.
		Transform posA1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_A01").transform;
		Transform posA2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_A02").transform;
		Transform posA3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_A03").transform;
		Transform posB1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_B01").transform;
		Transform posB2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_B02").transform;
		Transform posB3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_B03").transform;
		Transform posC1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_C01").transform;
		Transform posC2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_C02").transform;
		Transform posC3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_C03").transform;
		Transform posD1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_D01").transform;
		Transform posD2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_D02").transform;
		Transform posD3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_D03").transform;

		// These arrays hold the attacker rows first and are refilled with the defender rows
		// further down.
		Vector3[] Center = new Vector3[iMaxLine];
		Vector3[] OffsetL = new Vector3[iMaxLine];
		Vector3[] OffsetR = new Vector3[iMaxLine];

		// The nested checks map i to a row letter: 0 to A, 1 to B, 2 to C, 3 to D. For example, i
		// = 2 gives Center = C01 position and OffsetL = C02 position minus C01 position.
		for (int i = 0; i < iMaxLine; i++)
		{
			int line = i;
			if (line != 0)
			{
				if (line != 1)
				{
					if (line != 2)
					{
						if (line == 3)
						{
							Center[i] = posD1.position;
							OffsetL[i] = posD2.position - posD1.position;
							OffsetR[i] = posD3.position - posD1.position;
						}
					}
					else
					{
						Center[i] = posC1.position;
						OffsetL[i] = posC2.position - posC1.position;
						OffsetR[i] = posC3.position - posC1.position;
					}
				}
				else
				{
					Center[i] = posB1.position;
					OffsetL[i] = posB2.position - posB1.position;
					OffsetR[i] = posB3.position - posB1.position;
				}
			}
			else
			{
				Center[i] = posA1.position;
				OffsetL[i] = posA2.position - posA1.position;
				OffsetR[i] = posA3.position - posA1.position;
			}
		}

		unionAttacker.SortAircraft();
		unionDefender.SortAircraft();
		// iCurLine counts only rows actually used, so empty categories take no row and later ones
		// move forward. For example, with no destroyers or frigates, submarines go to row 0 (plate
		// A), not row 2.
		int iCurLine = 0;  // 0 ~ 3  4줄이 있음. 

		// Categories are placed in a fixed order: destroyers, frigates, submarines, then aircraft.
		// The last argument true marks the attacker side.
		for (int i = 0; i < iMaxLine; i++)
		{
			int line = i;
			if (line != 0)
			{
				if (line != 1)
				{
					if (line != 2)
					{
						if (line == 3)
						{
							if (unionAttacker.m_AircraftList.Count > 0)
							{
								SetCombatAircraftInit(iCurLine, cameraN3d, unionAttacker.m_AircraftList, Center, OffsetL, OffsetR, true);
								iCurLine++;
							}
						}
					}
					else if (unionAttacker.m_SubmarineList.Count > 0)
					{
						SetCombatShipInit(iCurLine, cameraN3d, unionAttacker.m_SubmarineList, Center, OffsetL, OffsetR, true);
						iCurLine++;
					}
				}
				else if (unionAttacker.m_FrigateList.Count > 0)
				{
					SetCombatShipInit(iCurLine, cameraN3d, unionAttacker.m_FrigateList, Center, OffsetL, OffsetR, true);
					iCurLine++;
				}
			}
			else if (unionAttacker.m_DestroyerList.Count > 0)
			{
				SetCombatShipInit(iCurLine, cameraN3d, unionAttacker.m_DestroyerList, Center, OffsetL, OffsetR, true);
				iCurLine++;
			}
		}

		// The defender plates reuse the same variables and arrays; the attacker placement calls
		// above have already run with the earlier values.
		posA1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_A01").transform;
		posA2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_A02").transform;
		posA3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_A03").transform;
		posB1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_B01").transform;
		posB2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_B02").transform;
		posB3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_B03").transform;
		posC1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_C01").transform;
		posC2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_C02").transform;
		posC3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_C03").transform;
		posD1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_D01").transform;
		posD2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_D02").transform;
		posD3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_D03").transform;

		for (int i = 0; i < iMaxLine; i++)
		{
			int line = i;
			if (line != 0)
			{
				if (line != 1)
				{
					if (line != 2)
					{
						if (line == 3)
						{
							Center[i] = posD1.position;
							OffsetL[i] = posD2.position - posD1.position;
							OffsetR[i] = posD3.position - posD1.position;
						}
					}
					else
					{
						Center[i] = posC1.position;
						OffsetL[i] = posC2.position - posC1.position;
						OffsetR[i] = posC3.position - posC1.position;
					}
				}
				else
				{
					Center[i] = posB1.position;
					OffsetL[i] = posB2.position - posB1.position;
					OffsetR[i] = posB3.position - posB1.position;
				}
			}
			else
			{
				Center[i] = posA1.position;
				OffsetL[i] = posA2.position - posA1.position;
				OffsetR[i] = posA3.position - posA1.position;
			}
		}

		// Reset so the defender rows also start from row 0.
		iCurLine = 0;
		for (int i = 0; i < iMaxLine; i++)
		{
			int line = i;
			if (line != 0)
			{
				if (line != 1)
				{
					if (line != 2)
					{
						if (line == 3)
						{
							if (unionDefender.m_AircraftList.Count > 0)
							{
								// false marks the defender side, matching the attacker calls that
								// pass true.
								SetCombatAircraftInit(iCurLine, cameraN3d, unionDefender.m_AircraftList, Center, OffsetL, OffsetR, false);
								iCurLine++;
							}
						}
					}
					else if (unionDefender.m_SubmarineList.Count > 0)
					{
						SetCombatShipInit(iCurLine, cameraN3d, unionDefender.m_SubmarineList, Center, OffsetL, OffsetR, false);
						iCurLine++;
					}
				}
				else if (unionDefender.m_FrigateList.Count > 0)
				{
					SetCombatShipInit(iCurLine, cameraN3d, unionDefender.m_FrigateList, Center, OffsetL, OffsetR, false);
					iCurLine++;
				}
			}
			else if (unionDefender.m_DestroyerList.Count > 0)
			{
				SetCombatShipInit(iCurLine, cameraN3d, unionDefender.m_DestroyerList, Center, OffsetL, OffsetR, false);
				iCurLine++;
			}
		}

		// On the first entry, dialogs are closed, the wait is 1.7 s and the battle start sound
		// plays; later entries only wait 0.5 s.
		if (firstStartCheck == false)
		{
			firstStartCheck = true;
			UIFormManager.Instance.AllClose(new string[]
			{
				"BattleReplayDlg02",
				"MainWorkerDlg"
			});
			float time = 1.7f;
			yield return CFSM.WaitForSec(time);
			AudioManager.Instance.PlayUI(ReplayMapMono.Instance.gameObject, "battle_start", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		}
		else
		{
			float time = 0.5f;
			yield return CFSM.WaitForSec(time);
		}

		// The audio listener follows the global audio setting, and battle music starts only when
		// that setting is on.
		GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
		if (GameCameraController.Instance.audioListener.enabled)
		{
			AudioManager.Instance.PlayBGM("bgm_battle", 1f);
		}

		if (PhaseObjectSF != null)
		{
			PhaseObjectSF.SetActive(true);
		}

		GameObject PhaseObjectDirect = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");
		if (PhaseObjectDirect != null)
		{
			// The intro animation gets 3 s in total before its object is hidden and camera layer
			// C0 is shown again.
			PhaseObjectDirect.GetComponent<Animator>().Play("S_Fire_Direct");
			yield return CFSM.WaitForSec(2.5f);
			yield return CFSM.WaitForSec(0.5f);
			PhaseObjectDirect.SetActive(false);
			GameCameraController.Instance.ShowCamera(GameCameraController.CameraLayerType.C0);
		}
		
		// Ambient sea sound starts, then the subtitle sound plays a second later, and a further 2
		// s pass before the coroutine ends.
		AudioManager.Instance.PlayAMB("amb_F_sea", 1f);
		yield return CFSM.WaitForSec(1f);
		AudioManager.Instance.PlayUI(ReplayMapMono.Instance.gameObject, "battle_subtitle", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		yield return CFSM.WaitForSec(2f);
		firstStartCheck = true;
	}

	/// <summary>
	/// Coroutine that computes the battle and replays its turns, ending early when Status becomes
	/// Backward.
	/// </summary>
	private IEnumerator SeaFireFight()
	{
		Status = ReplayBattleStage_Radar.ReplayStatus.Play;

		useClickPopup = true;
		// The intro object is hidden here as well, so the turn playback starts without it.
		GameObject PhaseObjectSFD = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");
		if (PhaseObjectSFD != null)
		{
			PhaseObjectSFD.SetActive(false);
		}
		Camera cameraN3d = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0);
		// Waits one frame before the battle computation runs.
		yield return null;
		var result = new BattleManager.Result(2, false);
		// The whole battle is computed up front into result. The flags for finish, next step and
		// attacker win are written back by ref, using this stage's stored random sources and
		// checksum.
		BattleManager.BattleCompute2Phase(unionAttacker, unionDefender, battleType, ref isFinishedBattleAll, ref isNextBattleStep, ref this.BattleResult.isAttackerWin, this.WellRand, this.WellRandTurn, this.checkSum, result);
		for (int turn = 0; turn < result.turns.Count; turn++)
		{
			BattleManager.Result.PerTurn turnData = result.GetTurnData(turn);
			float yieldtime = 0f;
			// Each animation call can raise yieldtime through the captured ref. Attacks run in
			// this order: attacker aircraft, defender aircraft, attacker ships, defender ships.
			turnData.attacker.aircrafts.ForEach(delegate(BattleManager.Result.Aircraft aircraft)
			{
				this.UpdateAttackAircraftAnimation(aircraft, ref yieldtime);
			});
			turnData.defender.aircrafts.ForEach(delegate(BattleManager.Result.Aircraft aircraft)
			{
				this.UpdateAttackAircraftAnimation(aircraft, ref yieldtime);
			});
			turnData.attacker.ships.ForEach(delegate(BattleManager.Result.Ship ship)
			{
				this.UpdateAttackShipAnimation(ship, ref yieldtime);
			});
			turnData.defender.ships.ForEach(delegate(BattleManager.Result.Ship ship)
			{
				this.UpdateAttackShipAnimation(ship, ref yieldtime);
			});
			// Backward leaves at once, skipping the death handling and the end-of-battle checks
			// below.
			if (Status == ReplayStatus.Backward)
			{
				yield break;
			}
			if (Status == ReplayStatus.Paused)
			{
				yield return Pauseloop();
			}
			if (Status == ReplayStatus.Play)
			{
				// If any attack set yieldtime, the wait is at least 2.5 s, otherwise there is
				// none; the result is divided by speedup. For example, yieldtime 1.2 with speedup
				// 2 gives max(2.5, 1.2) / 2 = 1.25 s.
				yield return CFSM.WaitForSec(((yieldtime > 0f) ? Mathf.Max(2.5f, yieldtime) : 0f) / speedup);
			}
			if (Status == ReplayStatus.Backward)
			{
				yield break;
			}
			// yieldtime is reused as the pause after death handling: 0.5 s while playing,
			// otherwise zero.
			yieldtime = 0f;
			if (Status == ReplayStatus.Play)
			{
				yieldtime = 0.5f;
			}

			// When CheckDieAircraft returns true, the unit is removed from the dictionaries by
			// UID, so later lookups in this class no longer find it.
			foreach (BattleManager.Result.Aircraft attackerAircraft in turnData.attacker.aircrafts)
			{
				if (CheckDieAircraft(attackerAircraft, turn, cameraN3d))
				{
					dicAircrafts.Remove(attackerAircraft.aircraft.GetUID());
				}
			}
			foreach (BattleManager.Result.Ship attackerShip in turnData.attacker.ships)
			{
				if (CheckDieShip(attackerShip, turn, cameraN3d))
				{
					dicShips.Remove(attackerShip.combatShip.GetUID());
				}
			}

			foreach (BattleManager.Result.Aircraft defenderAircraft in turnData.defender.aircrafts)
			{
				if (CheckDieAircraft(defenderAircraft, turn, cameraN3d))
				{
					dicAircrafts.Remove(defenderAircraft.aircraft.GetUID());
				}
			}
			foreach (BattleManager.Result.Ship defenderShip in turnData.defender.ships)
			{
				if (CheckDieShip(defenderShip, turn, cameraN3d))
				{
					dicShips.Remove(defenderShip.combatShip.GetUID());
				}
			}
			if (Status == ReplayStatus.Paused)
			{
				yield return Pauseloop();
			}
			if (Status == ReplayStatus.Play)
			{
				yield return CFSM.WaitForSec(yieldtime / speedup);
			} 
			// One extra frame passes per turn even when no wait was applied.
			yield return null;
		}
		// Holds for 3 s after the last turn before the outcome is settled.
		yield return WaitTimePlaying(3f);
		// If the computation set neither the next-step flag nor the finished flag, the battle is
		// closed here with isAttackerWin set to 0.
		if (!isNextBattleStep && !isFinishedBattleAll)
		{
			isFinishedBattleAll = true;
			BattleResult.isAttackerWin = 0;
		}
		yield return null;
	}

	/// <summary>
	/// Coroutine that refreshes unit objects after the fight and blocks until the progress dialog
	/// closes.
	/// </summary>
	private IEnumerator SeaFireFightResult()
	{
		// When replay is running backward, the result screen is skipped after one frame.
		if (Status == ReplayBattleStage_Radar.ReplayStatus.Backward)
		{
			yield return null;
			yield break;
		}
	
		HideBattleReplayDlg();

		ResultUpdateShipGameObject();
		ResultUpdateAircraftGameObject();
		
		BattleReplayProgressDlg dlg = UIFormManager.Instance.GetUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg", "UI Root");
		if (dlg != null)
		{
			dlg.SetUser(DEFINE.GameDefine.ReplayStep.Step02_Radar, ReplayManager.Instance.replayBattle.Ally, ReplayManager.Instance.replayBattle.Enemy, ReplayManager.Instance.replayBattle.IsCarrierBattle());
			dlg.Open();
			// Waits frame by frame until the dialog deactivates itself, so the next step does not
			// start while it is on screen.
			while (dlg.gameObject.activeSelf)
			{
				yield return null;
			}
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// Coroutine that hides the sea-fire view and fills the landing fire intro with the attacker's
	/// ship models.
	/// </summary>
	private IEnumerator LandingFireFightDirect()
	{
		GameCameraController.Instance.HideCamera(GameCameraController.CameraLayerType.C0);

		battleReplayDlg.HideTurnGauge();
		// The ReplayRadar camera component gets a faster zoom and shorter smoothing time for this
		// intro.
		GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.ReplayRadar)
			.SetZoomMaxSpeed(5f);
		GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.ReplayRadar)
			.SetZoomSmoothTime(0.5f);
		GameObject PhaseObjectDirect = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "F_Fire_Direct");
		if (PhaseObjectDirect != null)
		{
			// Plates are looked up by a two-digit suffix; for example, i = 3 looks for
			// "Plate_Attacker_F_Fire_Direct03".
			for (int i = 0; i <= 5; i++)
			{
				var type_id = NkUtil.GetChild(PhaseObjectDirect, "Plate_Attacker_F_Fire_Direct" + i.ToString("D2"));
				if (type_id != null)
				{
					// Each plate that is found is hidden first and is shown again only after a
					// ship model is attached to it.
					type_id.SetActive(false);
					// Plate i takes ship i - 1, so plate 01 shows the first ship. With three
					// ships, plates 01 to 03 are filled and 04 and 05 stay hidden.
					if (i <= unionAttacker.m_ListShips.Count)
					{
						CombatShip combatShip = unionAttacker.m_ListShips[i - 1];
						int kind = combatShip.GetKind();
						// The model is chosen by ship kind and attached to the plate with zero
						// local position and rotation and unit scale.
						var wake_prefab = Resources.Load<GameObject>(ShipInfoDataExtensions.GetShipModelPath(kind));
						var wake_instance = UnityEngine.Object.Instantiate(wake_prefab);
						wake_instance.transform.parent = type_id.transform;
						wake_instance.transform.localPosition = Vector3.zero;
						wake_instance.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
						wake_instance.transform.localScale = Vector3.one;
						wake_instance.SetActive(true);
						// The model's shadow child, if present, is turned off.
						var shadow = wake_instance.transform.GetComponentInChildren<ShadowController>();
						if(shadow != null)
							shadow.gameObject.SetActive(false);
						
						// The model's DM_FX_Move child is passed to FXManager as the ship move
						// effect.
						var wakeGameobject = wake_instance.transform.Find("T_Ship_Root").transform.Find("DM_FX_Move")
										   .gameObject;
						var wakeGameobject_instance =
							FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_SHIP_MOVE, wakeGameobject, true, 10f, -1);
						wakeGameobject_instance.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
						GameObject ship;
						// Only ships still in dicShips, which loses units whose death checks
						// passed, copy their dye pattern onto the new model so both show the same
						// look.
						if (dicShips.TryGetValue(combatShip.GetUID(), out ship))
						{
							var unionShip = wake_instance.GetComponent<ShipDyeController>();
							if (unionShip != null)
							{
								var otherShip = ship.GetComponent<ShipDyeController>();
								if (otherShip != null)
								{
									unionShip.SetShipPattern(ref otherShip);

								}
							}
						}


						type_id.SetActive(true);
					}
				}
			}
			PhaseObjectDirect.SetActive(true);
		}
		// The sea-fire layout is hidden once the landing intro is active.
		GameObject PhaseObjectSF = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire");
		if (PhaseObjectSF != null)
		{
			PhaseObjectSF.SetActive(false);
		}
		yield return null;
	}
}
