/*
 * Stages the carrier phase of a battle replay with three coroutines. CarrierBattlePrepare lays out
 * both unions on anchor points under the S_Fire_Carrier scene object and plays the intro.
 * CarrierBattleFight computes the whole phase up front with BattleManager and then animates it
 * turn by turn. CarrierBattleResult shows the end dialog. The helpers below place ships and
 * aircraft in formation lines, drive aircraft attack visuals and check for deaths, all through the
 * shared dicShips and dicAircrafts maps from UID to scene object, while the shared Status field
 * lets Backward end a coroutine, Paused wait in Pauseloop and Play wait scaled by speedup.
 */
#define DEBUG_MSG
#define PRINT_TOUCHES
#define ERROR_LOG
#define TRACE_LOG
#define EXECUTE_PROFILER
#define SHOW_BATTLE_DATA

using Framework;
using Framework.CFSM;
using Framework.WellRandom;
using DEFINE;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Replay battle stage for Radar Core
/// </summary>
public partial class ReplayBattleStage_Radar : CoState
{
    /// <summary>
    /// Clears leftover phase objects, then places every live ship, the carrier, the turrets and the
    /// aircraft of both unions on anchors read from the S_Fire_Carrier child. It then plays intro
    /// audio and the direction animation with fixed waits. If S_Fire_Carrier is absent, it ends at
    /// once and places nothing.
    /// </summary>
    private IEnumerator CarrierBattlePrepare()
    {
        Camera cameraN3d = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0);

		// 리사이클 오브젝트 (슈퍼캐리어 Phase)
		GameObject PhaseObjectSFD = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");
		
		// 탄약에 의해 disable 된 오브젝트 제거
		if (PhaseObjectSFD != null)
		{
			// The S_Fire_Direct and S_Fire children are both destroyed when present, so only the
			// S_Fire_Carrier tree stays under the map root.
			GameObject.Destroy(PhaseObjectSFD);
			PhaseObjectSFD = null;
		}

		// 리사이클 오브젝트 (슈퍼캐리어 Phase)
		GameObject PhaseObjectSF = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire");
		
		// 탄약에 의해 disable 된 오브젝트 제거
		if (PhaseObjectSF != null)
		{
			GameObject.Destroy(PhaseObjectSF);
			PhaseObjectSF = null;
		}
		// 리사이클 오브젝트 (슈퍼캐리어 Phase)
		GameObject PhaseObjectSFC = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Carrier");
		// Every anchor looked up below lives under this root, so the coroutine stops before any
		// lookup when it is missing.
		if (PhaseObjectSFC == null)
		{
			yield break;
		}

		// 캐리어 공격대기 시 생성되는 비행기 위치

		// 공격시 비행기 8대용
		Transform[] posAtkAircraft = new Transform[8];
		// There are eight fixed aircraft slots per side. The .transform access on each GetChild
		// result needs every named child to be present under S_Fire_Carrier.
		posAtkAircraft[0] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_Aircraft01").transform;
		posAtkAircraft[1] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_Aircraft02").transform;
		posAtkAircraft[2] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_Aircraft03").transform;
		posAtkAircraft[3] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_Aircraft04").transform;
		posAtkAircraft[4] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_Aircraft05").transform;
		posAtkAircraft[5] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_Aircraft06").transform;
		posAtkAircraft[6] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_Aircraft07").transform;
		posAtkAircraft[7] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_Aircraft08").transform;

		//방어 시 비행기 8대용
		Transform[] posDefAircraft = new Transform[8];
		posDefAircraft[0] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_Aircraft01").transform;
		posDefAircraft[1] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_Aircraft02").transform;
		posDefAircraft[2] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_Aircraft03").transform;
		posDefAircraft[3] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_Aircraft04").transform;
		posDefAircraft[4] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_Aircraft05").transform;
		posDefAircraft[5] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_Aircraft06").transform;
		posDefAircraft[6] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_Aircraft07").transform;
		posDefAircraft[7] = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_Aircraft08").transform;

		// 함선 위치 기준위치 (5군대)
		int iMaxLine = 5;

		// Each formation line is described by three anchors. The 01 anchor is the line's center,
		// and 02 and 03 give the left and right spacing as offsets from it.
		Transform posA1 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_A01").transform;
		Transform posA2 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_A02").transform;
		Transform posA3 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_A03").transform;

		Transform posB1 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_B01").transform;
		Transform posB2 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_B02").transform;
		Transform posB3 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_B03").transform;

		Transform posC1 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_C01").transform;
		Transform posC2 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_C02").transform;
		Transform posC3 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Attacker_S_Fire_C03").transform;

		// The arrays are sized for five lines, but the attacker pass fills only the first three
		// (A, B, C). Entries 3 and 4 keep their default zero vectors until the defender pass.
		Vector3[] Center = new Vector3[iMaxLine];
		Vector3[] OffsetL = new Vector3[iMaxLine];
		Vector3[] OffsetR = new Vector3[iMaxLine];

		for (int i = 0; i < 3; i++)
		{
			switch (i)
			{
				case 0:
					{
						Center[i] = posA1.position;
						OffsetL[i] = posA2.position - posA1.position;
						OffsetR[i] = posA3.position - posA1.position;
						break;
					}
				case 1:
					{
						Center[i] = posB1.position;
						OffsetL[i] = posB2.position - posB1.position;
						OffsetR[i] = posB3.position - posB1.position;
						break;
					}
				case 2:
					{
						Center[i] = posC1.position;
						OffsetL[i] = posC2.position - posC1.position;
						OffsetR[i] = posC3.position - posC1.position;
						break;
					}
			}
		}
		// 공격자 - 배치순으로 정렬
		unionAttacker.SortAircraft();
		// The layout below uses list index as the slot, so the order these calls leave in the
		// lists decides where each unit stands.
		unionDefender.SortAircraft();

		int iCurLine = 0;
		// Indexes 3 and 4 match no case here, so the attacker side never places a carrier or
		// turrets.
		for (int i = 0; i < iMaxLine; i++)
		{
			switch (i)
			{
				case 0:
					{
						if (unionAttacker.m_DestroyerList.Count > 0)
						{
							SetCombatShipInit(iCurLine, cameraN3d, unionAttacker.m_DestroyerList, Center, OffsetL, OffsetR, true);
							
							iCurLine++;
						}
					}
					break;
				case 1:
					{
						if (unionAttacker.m_FrigateList.Count > 0)
						{
							SetCombatShipInit(iCurLine, cameraN3d, unionAttacker.m_FrigateList, Center, OffsetL, OffsetR, true);
							
							iCurLine++;
						}
					}
					break;
				case 2:
					{
						if (unionAttacker.m_SubmarineList.Count > 0)
						{
							SetCombatShipInit(iCurLine, cameraN3d, unionAttacker.m_SubmarineList, Center, OffsetL, OffsetR, true);
							
							iCurLine++;
						}
					}
					break;
			}
		}
				
		// 공격자 비행선 초기화.
		SetAircraftAttackPosInit(posAtkAircraft, unionAttacker.m_AircraftList, true);

		posA1 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_A01").transform;
		posA2 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_A02").transform;
		posA3 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_A03").transform;

		posB1 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_B01").transform;
		posB2 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_B02").transform;
		posB3 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_B03").transform;

		posC1 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_C01").transform;
		posC2 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_C02").transform;
		posC3 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_C03").transform;

		Transform posD1 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_D01").transform;

		Transform posE1 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_E01").transform;
		Transform posE2 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_E02").transform;
		Transform posE3 = NkUtil.GetChild(PhaseObjectSFC.transform, "Plate_Defender_S_Fire_E03").transform;

		for (int i = 0; i < iMaxLine; i++)
		{
			switch (i)
			{
				case 0:
					{
						Center[i] = posA1.position;
						OffsetL[i] = posA2.position - posA1.position;
						OffsetR[i] = posA3.position - posA1.position;
						break;
					}
				case 1:
					{
						Center[i] = posB1.position;
						OffsetL[i] = posB2.position - posB1.position;
						OffsetR[i] = posB3.position - posB1.position;
						break;
					}
				case 2:
					{
						Center[i] = posC1.position;
						OffsetL[i] = posC2.position - posC1.position;
						OffsetR[i] = posC3.position - posC1.position;
						break;
					}
				case 3:
					{
						Center[i] = posD1.position;
						break;
					}
				case 4:
					{
						Center[i] = posE1.position;
						OffsetL[i] = posE2.position - posE1.position;
						OffsetR[i] = posE3.position - posE1.position;
						break;
					}
			}
		}

		iCurLine = 0;
		for (int i = 0; i < iMaxLine; i++)
		{
			switch (i)
			{
				case 0:
					{
						if (unionDefender.m_DestroyerList.Count > 0)
						{
							SetCombatShipInit(iCurLine, cameraN3d, unionDefender.m_DestroyerList, Center, OffsetL, OffsetR, false);
							
							iCurLine++;
						}
					}
					break;
				case 1:
					{
						if (unionDefender.m_FrigateList.Count > 0)
						{
							SetCombatShipInit(iCurLine, cameraN3d, unionDefender.m_FrigateList, Center, OffsetL, OffsetR, false);
							
							iCurLine++;
						}
					}
					break;
				case 2:
					{
						if (unionDefender.m_SubmarineList.Count > 0)
						{
							SetCombatShipInit(iCurLine, cameraN3d, unionDefender.m_SubmarineList, Center, OffsetL, OffsetR, false);
							
							iCurLine++;
						}
					}
					break;
				case 3:
					{
						if(unionDefender.m_Carrier != null)
						{
							SetCombatCarrierInit(3, cameraN3d, unionDefender.m_Carrier, Center, false);
							
							iCurLine++;
						}
					}
					break;
				case 4:
					{
						if (unionDefender.m_ListTurrets.Count > 0)
						{
							SetCombatTurretInit(4, cameraN3d, unionDefender.m_ListTurrets, Center, OffsetL, OffsetR, false);
			
							iCurLine++;
						}
					}
					break;
			}
		}

		// 비행선 초기화.
		SetAircraftAttackPosInit(posDefAircraft, unionDefender.m_AircraftList, false);
		
		// firstStartCheck separates two paths. The first run calls AllClose, waits 1.7 s and plays
		// the battle_start sound; later runs only wait 0.5 s.
		if(!firstStartCheck)
		{
			firstStartCheck = true;
			UIFormManager.Instance.AllClose("BattleReplayDlg02", "MainWorkerDlg");
			yield return CFSM.WaitForSec(1.7f);
			AudioManager.Instance.PlayUI(ReplayMapMono.Instance.gameObject, "battle_start", AudioManager.ePlayType.FORCE);
		}
		else
		{
			yield return CFSM.WaitForSec(0.5f);
		}
		
		// The audio listener follows the framework's audio setting, and the battle BGM starts only
		// while the listener is enabled.
		GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
		if(GameCameraController.Instance.audioListener.enabled)
		{
			AudioManager.Instance.PlayBGM("bgm_battle");
		}
		
		// The carrier layout becomes visible only after the waits above. When
		// S_Fire_Carrier_Direct exists, its animation runs for 3 s in total before it is hidden
		// and camera layer C0 is shown.
		if (PhaseObjectSFC != null) PhaseObjectSFC.SetActive(true);
		// 연출이미 부분 	
		GameObject PhaseObjectDirect = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Carrier_Direct");
		if (PhaseObjectDirect != null)
		{
			PhaseObjectDirect.GetComponent<Animator>().Play("S_Fire_Carrier_Direct");
			yield return CFSM.WaitForSec(2.5f);
	
			yield return CFSM.WaitForSec(0.5f);
			PhaseObjectDirect.SetActive(false);
			GameCameraController.Instance.ShowCamera(GameCameraController.CameraLayerType.C0);
		}
		AudioManager.Instance.PlayAMB("amb_F_sea");
		
		// Ambient sound starts, the subtitle cue follows 1 s later, and a final 2 s hold comes
		// before the coroutine ends.
		yield return CFSM.WaitForSec(1.0f);		
		AudioManager.Instance.PlayUI(ReplayMapMono.Instance.gameObject, "battle_subtitle", AudioManager.ePlayType.FORCE);

		yield return CFSM.WaitForSec(2.0f);
		firstStartCheck = true;
	}
		
	/// <summary>
	/// Computes the entire carrier phase first, then replays each non-skipped turn in this order:
	/// aircraft support strikes, ship damage visuals, the carrier hit, turret fire, then deaths.
	/// </summary>
	private IEnumerator CarrierBattleFight()
	{
		Status = ReplayStatus.Play;
	
		// 공격중에는 클릭 콜백 무시
		useClickPopup = true;

		BattleManager.Result result = new BattleManager.Result(2, true);
		Camera cameraN3d = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0);

		GameObject PhaseObjectSFCD = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Carrier_Direct");
		if (PhaseObjectSFCD!=null)
		{
			PhaseObjectSFCD.SetActive(false);
		}

		// BattleComputeCarrier2Phase updates isFinishedBattleAll, isNextBattleStep and
		// BattleResult.isAttackerWin through ref, and the turns in result are read back
		// afterwards.
		BattleManager.BattleComputeCarrier2Phase(unionAttacker, unionDefender,
            battleType,
            ref isFinishedBattleAll, ref isNextBattleStep, ref this.BattleResult.isAttackerWin,
			WellRand, WellRandTurn, checkSum, result);

		for (int i = 0; i < result.turns.Count; i++)
		{
			// 공격 턴 가져오기
			BattleManager.Result.PerTurn turnData = result.GetTurnData(i);

			// A skipped turn still uses up its index i, so skipping turn 0 or turn 1 drops that
			// side's air strike.
			if (turnData.isSkiped == true)
				continue;

			bool isAircraftSupportAttacker = false;

			bool isAircraftSupportDefender = false;

			bool isCarrierBattle = false;

			// Turn roles depend on flag 4u of battleType. Without it, turn 0 is the attacker's air
			// strike and turn 1 the defender's. Every later turn reloads turrets, waits 0.5 s and
			// counts as a carrier-battle turn. With the flag set, no turn gets air strikes or
			// turret fire.
			if (!Util.IS_FLAG(battleType, 4u))
			{
				if (i == 0)
				{
					isAircraftSupportAttacker = true;
				}
				else if (i == 1)
				{
					isAircraftSupportDefender = true;
				}
				else // i >= 2
				{
					ReloadTurret();

					yield return WaitTimePlaying(0.5f);
				
					// 아군/적군 캐리어(h1) 를 제외한 모든 함을 타겟으로 하는 턴
					isCarrierBattle = true;
				}
			}


			{
				// 공습 지원 공격
				// 1 - 공격 아군 비행기 조작 , 방어 적군 대상 방카
				if (isAircraftSupportAttacker)
				{
					// The targets are the defender ships listed in this turn that still have a
					// scene object. Ships already removed from dicShips by earlier deaths are left
					// out.
					List<GameObject> attackerTargetList = new List<GameObject>();

					foreach (var statusInfo in turnData.defender.ships)
					{
						var uid = statusInfo.combatShip.GetUID();
						GameObject defendObject = null;
						if (dicShips.TryGetValue(uid, out defendObject) == true)
						{
							attackerTargetList.Add(defendObject);
						}
					}
					AircraftAttackTargets(turnData.attacker, attackerTargetList, true, 1.5f);

					yield return WaitTimePlaying(2.5f);
				}

				// 2 - 방어 아군 비행기 조작, 공격 적군 대상 방카
				if (isAircraftSupportDefender)
				{
					// This mirrors the attacker strike: defender aircraft target this turn's
					// attacker ships that are still in dicShips.
					List<GameObject> defenderTargetList = new List<GameObject>();
					foreach (var statusInfo in turnData.attacker.ships)
					{
						var uid = statusInfo.combatShip.GetUID();
						GameObject attackObject = null;
						if (dicShips.TryGetValue(uid, out attackObject) == true)
						{
							defenderTargetList.Add(attackObject);
						}
					}
					AircraftAttackTargets(turnData.defender, defenderTargetList, false, 1.5f);

					yield return WaitTimePlaying(2.5f);
				}
			}

			yield return null;

			// 함선 데미지, 캐스팅, 이팩트, 애니메이션
			float yieldtime = 0.0f;

			// 아군 데미지
			for (int j = 0; j < turnData.attacker.ships.Count; j++)
			{
				// 한척의 데미지 정보를 가져옴.
				BattleManager.Result.Ship statusInfo = turnData.attacker.ships[j];
				// The same yieldtime is passed by ref through every attacker and defender ship
				// update, and the single wait below is sized from it.
				UpdateAttackShipAnimation(statusInfo, ref yieldtime);
								
			}

			// 적군 데미지 
			for (int j = 0; j < turnData.defender.ships.Count; j++)
			{
				// 한척의 데미지 정보를 가져옴.
				BattleManager.Result.Ship statusInfo = turnData.defender.ships[j];
				UpdateAttackShipAnimation(statusInfo, ref yieldtime);
			}
			// 공격 대상이 캐리어일 때
			if (defCarrier != null)
			{
				// The carrier receives a Damage whose only field set here is the current unit
				// count of unionDefender.m_Carrier, and m_hitDamage is raised on its
				// BattleCarrier.
				Damage dmg = new Damage();
				dmg.m_curUnitCount = this.unionDefender.m_Carrier.GetUnitCount(GameDefine.eUNIT_CLASS_TYPE.eCLASS_NONE);

				BattleCarrier carrier = defCarrier.GetComponent<BattleCarrier>();
				if (carrier != null)
				{
					carrier.m_Damage.Copy(dmg);
					carrier.m_hitDamage = true;
				}
				dmg.Clear();
			}

			// 자함자 포 조작 부분 ( 캐리어전 턴에서만 하자) 
			if (isCarrierBattle == true)
			{
				// Turret fire happens only on carrier-battle turns, followed by a 1.5 s timed
				// wait.
				TurretAttackStart(1.0f);

				yield return WaitTimePlaying(1.5f);
			}

			// Status is checked after the animations: Backward ends the coroutine, Paused blocks
			// in Pauseloop, and Play waits.
			if (Status == ReplayStatus.Backward)
				yield break;

			if (Status == ReplayStatus.Paused)
				yield return Pauseloop();

			if (Status == ReplayStatus.Play)
			{
				// The wait is max(2.5, yieldtime) divided by speedup when any animation reported
				// time, otherwise 0. Example: yieldtime 1.2 with speedup 2 gives max(2.5, 1.2) / 2
				// = 1.25 s, and yieldtime 4 gives 2 s.
				yield return CFSM.WaitForSec(((yieldtime > 0.0f) ? Mathf.Max(2.5f, yieldtime) : 0.0f) / speedup);
			}

			if (Status == ReplayStatus.Backward)
				yield break;

			bool attackerdie = false;

			yieldtime = 0.0f;
			if (Status == ReplayStatus.Play)
			{
				// yieldtime is reset and reused as the wait after the death pass, 0.5 s scaled by
				// speedup, which only applies in Play.
				yieldtime = 0.5f;
			}
			// 실제 사망 기능
			// 아군 사망
			for (int j = 0; j < turnData.attacker.ships.Count; j++)
			{
				// 한척의 데미지 정보를 가져옴.
				BattleManager.Result.Ship statusInfo = turnData.attacker.ships[j];
				if (CheckDieShip(statusInfo, i, cameraN3d))
				{
					// Removing a dead ship from dicShips keeps later turns from targeting it and
					// CarrierBattleResult from touching it.
					dicShips.Remove(statusInfo.combatShip.GetUID());
					attackerdie = true;
				}
			}

			// 적군 사망
			bool defenderdie = false;
			for (int j = 0; j < turnData.defender.ships.Count; j++)
			{
				// 한척의 데미지 정보를 가져옴.
				BattleManager.Result.Ship statusInfo = turnData.defender.ships[j];
				if (CheckDieShip(statusInfo, i, cameraN3d))
				{
					dicShips.Remove(statusInfo.combatShip.GetUID());
					defenderdie = true;
				}
			}
			
			// 캐리어 사망기능
			if (defCarrier != null)
			{
				BattleCarrier carrier = defCarrier.GetComponent<BattleCarrier>();
				// Carrier death reads durability from the union model, not from the turn data. At
				// 0 or below, the rampart slider is set to 0 and Die runs with no delay.
				if (unionDefender.m_Carrier.GetCurDurability() <= 0)
				{
					float fAnimationDelay = GetDelay(1.0f);
					carrier._N3DFReplayRampartDlg.setSliderValue(0);
					carrier.Die(0.0f);
				}
			}
			
			if (Status == ReplayStatus.Paused)
				yield return Pauseloop();
				
			if (Status == ReplayStatus.Play)
				yield return CFSM.WaitForSec(yieldtime / speedup);
				
		}

		yield return WaitTimePlaying(3.0f);

		// 캐리어 전투 미완료 상태에서 방어측이 승리했을때
		if(isNextBattleStep == false &&  isFinishedBattleAll == false &&  unionDefender.IsAliveShipList() == true)
		{
			isFinishedBattleAll = true;
			this.BattleResult.isAttackerWin = 0;
		}


        yield return null;
    }

	/// <summary>
	/// Unless rewinding, this hides the replay panel and turns off picking on every ship still in
	/// dicShips. It then opens the end-step progress dialog and yields each frame until the
	/// dialog's GameObject is deactivated.
	/// </summary>
	private IEnumerator CarrierBattleResult()
    {
		if (Status == ReplayStatus.Backward) ;
		else
		{
			// 패널 숨김.
			HideBattleReplayDlg();

			foreach (var item in dicShips)
			{
				if (item.Value != null)
				{
					var shipcs = item.Value.GetComponent<BattleShip>();
					if (shipcs != null)
					{
						shipcs.Picking(false);
					}
				}
			}

			// 결과창 출력.
			BattleReplayProgressDlg dlg = UIFormManager.Instance.GetUIForm
				<BattleReplayProgressDlg>("BattleReplayProgressDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetUser(DEFINE.GameDefine.ReplayStep.kSTEP_END,
					ReplayManager.Instance.replayBattle.Ally,
					ReplayManager.Instance.replayBattle.Enemy,
					ReplayManager.Instance.replayBattle.IsCarrierBattle());
				dlg.Open();

				// The coroutine cannot finish while the result dialog is still active.
				while (dlg.gameObject.activeSelf == true)
				{
					yield return null;
				}
			}
		}

		yield return null;
    }

	// 공격자 비행선 전체
	void SetCombatAircraftInit(int iPositionLine, 
	                           Camera camera,
	                           List<CombatAircraft> aircraftList,
	                           Vector3[] Center,
	                           Vector3[] OffsetL,
	                           Vector3[] OffsetR,
	                           bool isAttacker)
	{
		// Num is 0.5 for an even count and 0 for an odd one. It adds half an offset step on one
		// side and subtracts one on the other.
		float Num = 0f;
		if (aircraftList.Count % 2 == 0)
		{
			Num = 0.5f;
		}
		for (int i = 0; i < aircraftList.Count; i++)
		{
			CombatAircraft combatAircraft = aircraftList[i];
			// Entries with a UID or kind of 0 or less, or with no durability, are skipped but keep
			// their index, so their slot stays empty.
			if (combatAircraft.GetUID() <= 0L)
			{
				continue;
			}
			if (combatAircraft.GetKind() <= 0)
			{
				continue;
			}
			if (combatAircraft.GetCurDurability() <= 0)
			{
				continue;
			}
			// Even indices go to the right side using OffsetR and odd ones to the left using
			// OffsetL, with getLeftRight(i) scaling the step.
			int sideIndex = i % 2;
			if (this.dicAircrafts.ContainsKey(combatAircraft.GetUID()))
			{
				GameObject aircraftObject = this.dicAircrafts[combatAircraft.GetUID()];
				if (aircraftObject)
				{
					aircraftObject.SetActive(true);
					// Example with 4 aircraft (Num 0.5) on the attacker side: i = 0 lands at
					// Center + 0.5·OffsetR + OffsetR·getLeftRight(0), and i = 1 at Center −
					// 0.5·OffsetL + OffsetL·getLeftRight(1). The defender branch flips the sign of
					// the Num term and turns the unit 180° about Y.
					if (isAttacker)
					{
						aircraftObject.transform.position = Center[iPositionLine] + ((sideIndex == 0) ? (Num * OffsetR[iPositionLine] + OffsetR[iPositionLine] * this.getLeftRight(i)) : (-Num * OffsetL[iPositionLine] + OffsetL[iPositionLine] * this.getLeftRight(i)));
						aircraftObject.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
					}
					else
					{
						aircraftObject.transform.position = Center[iPositionLine] + ((sideIndex == 0) ? (-Num * OffsetR[iPositionLine] + OffsetR[iPositionLine] * this.getLeftRight(i)) : (Num * OffsetL[iPositionLine] + OffsetL[iPositionLine] * this.getLeftRight(i)));
						aircraftObject.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
					}
					BattleAircraft battleAircraft = aircraftObject.GetComponent<BattleAircraft>();
					if (battleAircraft)
					{
						// The slot number passed on is 1-based (i + 1), alongside the line index.
						battleAircraft.setLinePos(iPositionLine, i + 1);
						battleAircraft._N3DFReplayHPDlg.gameObject.SetActive(true);
						battleAircraft.Picking(false);
						battleAircraft.LookAtCamera(camera);
					}
				}
			}
		}
	}
	// 비행선 개별 동작
	void UpdateAttackAircraftAnimation(BattleManager.Result.Aircraft aircraft, ref float yieldtime)
	{
		// Null entries are ignored. Animation runs only in Play and only for aircraft that have a
		// scene object.
		if (aircraft == null)
		{
			return;
		}
		long uid = aircraft.aircraft.GetUID();
		if (this.dicAircrafts.ContainsKey(uid) && this.Status == ReplayBattleStage_Radar.ReplayStatus.Play)
		{
			BattleAircraft aircraftObject = this.dicAircrafts[uid].GetComponent<BattleAircraft>();
			if (aircraftObject != null)
			{
				aircraftObject.m_Damage.Copy(aircraft.damage);
				BattleObject battleObject = null;
				// Only the first attack entry picks the target: an aircraft UID is looked up in
				// dicAircrafts and a ship UID in dicShips. Any other type, a UID of 0 or less, or
				// an unregistered UID leaves battleObject null.
				if (aircraft.damage.m_AttackData[0].m_TargetUID > 0L && aircraft.damage.m_AttackData[0].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT && this.dicAircrafts.ContainsKey(aircraft.damage.m_AttackData[0].m_TargetUID))
				{
					battleObject = dicAircrafts[aircraft.damage.m_AttackData[0].m_TargetUID].
                        GetComponent<BattleObject>();
				}
				else if (aircraft.damage.m_AttackData[0].m_TargetUID > 0L && aircraft.damage.m_AttackData[0].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP && this.dicShips.ContainsKey(aircraft.damage.m_AttackData[0].m_TargetUID))
				{
					battleObject = dicShips[aircraft.damage.m_AttackData[0].m_TargetUID].
                        GetComponent<BattleObject>();
				}
				if (battleObject != null)
				{
					// yieldtime keeps the largest Attack duration over all calls that share it;
					// for example, 1.2 followed by 0.8 leaves 1.2.
					yieldtime = Mathf.Max(yieldtime, aircraftObject.Attack(GetDelay(1.0f), battleObject.transform.position));					
				}
				// CheckIndicate chooses between drawing a target line from this aircraft to the
				// target and clearing its lines.
				if (aircraftObject.CheckIndicate(battleObject))
				{
					aircraftObject.GenerateTargetLine(aircraftObject.m_Damage.m_AttackData[0].m_TargetUID, aircraftObject.gameObject.transform.position, battleObject.gameObject.transform.position);
				}
				else
				{
					aircraftObject.DisableLines();
				}
			}
		}
	}
	/// <summary>
	/// Returns true only for a registered aircraft with a BattleAircraft component whose durability
	/// for the turn is 0 or less; that aircraft is destroyed after GetDelay(1.5f). The entry is not
	/// removed from dicAircrafts here.
	/// </summary>
	bool CheckDieAircraft(BattleManager.Result.Aircraft aircraft, int iTurn, Camera camera)
	{
		long uid = aircraft.aircraft.GetUID();
		if (this.dicAircrafts.ContainsKey(uid))
		{
			BattleAircraft aircraftObject = this.dicAircrafts[uid].GetComponent<BattleAircraft>();
			if (aircraftObject)
			{
				float delay = GetDelay(1.5f);
				if (aircraft.durability <= 0)
				{
					aircraftObject.DieDestory(delay);
					return true;
				}
			}
		}
		return false;
	}
	// 모든 아군 비행기(시)뮬레이션 최신화.
	void ResultUpdateAircraftGameObject()
	{
		// Refreshes every registered aircraft by turning picking off and setting its HP slider
		// from the combat object's durability ratio. Null entries and objects without
		// BattleAircraft are passed over.
		Dictionary<long, GameObject>.Enumerator enumerator = this.dicAircrafts.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.Value != null)
			{
				BattleAircraft aircraftObject = enumerator.Current.Value.GetComponent<BattleAircraft>();
				if (aircraftObject != null)
				{
					aircraftObject.Picking(false);
					if (aircraftObject._N3DFReplayHPDlg != null)
					{
						aircraftObject._N3DFReplayHPDlg.setSliderValue(aircraftObject.m_combatObject.RatioDurability(), 0, 0, 0);
					}
				}
			}
		}
	}
	// 공격자 함선 전체.
	void SetCombatShipInit(int iPositionLine,
	                       Camera camera,
	                       List<CombatShip> shipList,
	                       Vector3[] Center,
	                       Vector3[] OffsetL,
	                       Vector3[] OffsetR,
	                       bool isAttacker)
	{
		// Uses the same slot layout as SetCombatAircraftInit, applied to ships in dicShips.
		// Example with 3 ships (odd, Num 0): i = 0 and i = 2 go right along OffsetR, and i = 1
		// goes left along OffsetL, each scaled by getLeftRight(i).
		float Num = 0f;
		if (shipList.Count % 2 == 0)
		{
			Num = 0.5f;
		}
		for (int i = 0; i < shipList.Count; i++)
		{
			CombatShip combatShip = shipList[i];
			if (combatShip.GetUID() <= 0L)
			{
				continue;
			}
			if (combatShip.GetKind() <= 0)
			{
				continue;
			}
			if (combatShip.GetCurDurability() <= 0)
			{
				continue;
			}
			int sideIndex = i % 2;
			// Ships without an entry in dicShips get no object here; only existing objects are
			// activated, moved and turned toward the camera.
			if (this.dicShips.ContainsKey(combatShip.GetUID()))
			{
				GameObject shipObject = this.dicShips[combatShip.GetUID()];
				if (shipObject)
				{
					shipObject.SetActive(true);
					if (isAttacker)
					{
						shipObject.transform.position = Center[iPositionLine] + ((sideIndex == 0) ? (Num * OffsetR[iPositionLine] + OffsetR[iPositionLine] * this.getLeftRight(i)) : (-Num * OffsetL[iPositionLine] + OffsetL[iPositionLine] * this.getLeftRight(i)));
						shipObject.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
					}
					else
					{
						shipObject.transform.position = Center[iPositionLine] + ((sideIndex == 0) ? (-Num * OffsetR[iPositionLine] + OffsetR[iPositionLine] * this.getLeftRight(i)) : (Num * OffsetL[iPositionLine] + OffsetL[iPositionLine] * this.getLeftRight(i)));
						shipObject.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
					}
					BattleShip battleShip = shipObject.GetComponent<BattleShip>();
					if (battleShip)
					{
						battleShip.setLinePos(iPositionLine, i + 1);
						battleShip._N3DFReplayHPDlg.gameObject.SetActive(true);
						battleShip.Picking(false);
						battleShip.LookAtCamera(camera);
					}
				}
			}
		}
	}
}
