/*
 * Stages and plays the landing fire-fight replay on the F_Fire map object. LandingFireFightPrepare
 * places the attacking and defending units, ships and aircraft on named anchor plates and runs the
 * intro. LandingFireFight then computes the whole battle at once and replays it turn by turn.
 * LandingFireFightResult shows the progress report, and CarrierBattleDirect builds the carrier
 * close-up scene. Playback speed and skipping come from the shared Status and speedup fields, and
 * dicShips, a map from ship UID to model, is shared with the ship death handling and the dye
 * copying.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Framework.CFSM;
using Framework.WellRandom;

public partial class ReplayBattleStage_Radar : CoState
{
    /// <summary>
    /// 전투 연출 준비
    /// </summary>
    /// <returns></returns>
    IEnumerator LandingFireFightPrepare()
    {
        // The C0 camera found here is passed to every unit, ship and rampart placement call below,
        // so all of them use the same view.
        var cameraN3d = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0);

        //비행기 끄기
        foreach(var val in dicAircrafts)
        {
            // Entries in dicAircrafts can be null, so each one is checked before it is hidden.
            if (val.Value != null)
                val.Value.SetActive(false);
        }

        //연출 시작
        destroyChoiceGroupPopup();

        // Leftover S_Fire_Direct and S_Fire objects under the replay map are destroyed, not just
        // hidden, so they cannot show through the F_Fire scene.
        GameObject PhaseObjectSFD = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");
        if (PhaseObjectSFD != null)
        {
            UnityEngine.Object.Destroy(PhaseObjectSFD);
            PhaseObjectSFD = null;
        }
        GameObject PhaseObjectSF = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire");
        if (PhaseObjectSF != null)
        {
            UnityEngine.Object.Destroy(PhaseObjectSF);
            PhaseObjectSF = null;
        }

        // F_Fire holds every anchor plate used below.
        GameObject PhaseObjectFF = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "F_Fire");
        if (PhaseObjectFF != null)
        {
            PhaseObjectFF.SetActive(true);
        }
        else
        {
            // If no F_Fire object is found, the coroutine ends here and nothing is placed.
            yield break;
        }

        int iMaxLine = 6;

        // Each line has three plates: 01 is the center, and 02 and 03 give the left and right
        // positions.
        var posA1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_A01").transform;
        var posA2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_A02").transform;
        var posA3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_A03").transform;

        var posB1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_B01").transform;
        var posB2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_B02").transform;
        var posB3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_B03").transform;

        var posC1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_C01").transform;
        var posC2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_C02").transform;
        var posC3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_C03").transform;

        var posD1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_D01").transform;
        var posD2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_D02").transform;
        var posD3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_D03").transform;

        var posE1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_E01").transform;
        var posE2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_E02").transform;
        var posE3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_E03").transform;

		var posF1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_F01").transform;
		var posF2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_F02").transform;
		var posF3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_F03").transform;

		// These arrays are sized for six lines and reused for the defender later. Only the first
		// three slots are overwritten then, so slots 3 to 5 keep attacker values, which no
		// defender line reaches.
		Vector3[] Center = new Vector3[iMaxLine];
		Vector3[] OffsetL = new Vector3[iMaxLine];
		Vector3[] OffsetR = new Vector3[iMaxLine];
		for (int i = 0; i < iMaxLine; i++)
		{
			switch (i)
			{
				case 0:
					{
						Center[i] = posA1.position;
						// Offsets are stored relative to the center. For example, A1 at (0,0,10)
						// and A2 at (-3,0,10) give an OffsetL of (-3,0,0), so a formation can be
						// laid out around any center.
						OffsetL[i] = (posA2.position - posA1.position);
						OffsetR[i] = (posA3.position - posA1.position);
						break;
					}
				case 1:
					{
						Center[i] = posB1.position;
						OffsetL[i] = (posB2.position - posB1.position);
						OffsetR[i] = (posB3.position - posB1.position);
						break;
					}
				case 2:
					{
						Center[i] = posC1.position;
						OffsetL[i] = (posC2.position - posC1.position);
						OffsetR[i] = (posC3.position - posC1.position);
						break;
					}
				case 3:
					{
						Center[i] = posD1.position;
						OffsetL[i] = (posD2.position - posD1.position);
						OffsetR[i] = (posD3.position - posD1.position);
						break;
					}
				case 4:
					{
						Center[i] = posE1.position;
						OffsetL[i] = (posE2.position - posE1.position);
						OffsetR[i] = (posE3.position - posE1.position);
						break;
					}
				case 5:
					{
						Center[i] = posF1.position;
						OffsetL[i] = (posF2.position - posF1.position);
						OffsetR[i] = (posF3.position - posF1.position);
						break;
					}
			}
		}
        // Eight fixed anchors for attacker aircraft, passed to SetAircraftAttackPosInit together
        // with the attacker aircraft list after that list is sorted.
        Transform[] posAtkAircraft = new Transform[8];
        posAtkAircraft[0] = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_Aircraft_A01").transform;
        posAtkAircraft[1] = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_Aircraft_A02").transform;
        posAtkAircraft[2] = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_Aircraft_A03").transform;
        posAtkAircraft[3] = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_Aircraft_A04").transform;
        posAtkAircraft[4] = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_Aircraft_A05").transform;
        posAtkAircraft[5] = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_Aircraft_A06").transform;
        posAtkAircraft[6] = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_Aircraft_A07").transform;
        posAtkAircraft[7] = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Attacker_F_Fire_Aircraft_A08").transform;


        //  공격군 탑재기 정렬
        this.unionAttacker.SortAircraft();

            // 미사일 정렬
            unionDefender.m_ListMissile.Sort(
                (CombatMissile missileInfo1, CombatMissile missileInfo2) =>
                {
                    // The comparator returns 1 when the first kind is smaller, so missiles are
                    // ordered by descending kind. For example, kinds 2, 5, 3 become 5, 3, 2.
                    if (missileInfo1.GetKind() < missileInfo2.GetKind())        return 1;           //종류 순
                    if (missileInfo1.GetKind() > missileInfo2.GetKind())        return -1;          //종류 순
                    return 0;
                }
            );

        // Unit hide
        UnitsDestory();

        // Existing units are removed first. Placement only happens after the FieldUnitsShow(0)
        // sequence has been yielded.
        yield return FieldUnitsShow(0);

        // iCurLine is the next free line index. Empty groups are skipped, so the later groups move
        // up and no line is left blank.
        int iCurLine = 0;

        for (int i = 0; i < iMaxLine; i++)
        {
            switch (i)
            {
                case 0:
                    {
                        if (dicAtkUnits[i].Count > 0)
                        {
                            SetCombatUnitInit(iCurLine, cameraN3d, dicAtkUnits[i], Center, OffsetL, OffsetR, true);
                            iCurLine++;
                        }
                    }
                    break;
                case 1:
                    {
                        if (dicAtkUnits[i].Count > 0)
                        {
                            SetCombatUnitInit(iCurLine, cameraN3d, dicAtkUnits[i], Center, OffsetL, OffsetR, true);
                            iCurLine++;
                        }
                    }
                    break;
                case 2:
                    {
                        if (dicAtkUnits[i].Count > 0)
                        {
                            SetCombatUnitInit(iCurLine, cameraN3d, dicAtkUnits[i], Center, OffsetL, OffsetR, true);
                            iCurLine++;
                        }
                    }
                    break;
                case 3:
                    {
                        iCurLine = 3;
                        if (this.unionAttacker.m_DestroyerList.Count > 0)
                        {
                            SetCombatShipInit(iCurLine, cameraN3d, this.unionAttacker.m_DestroyerList, Center, OffsetL, OffsetR, true);
                            iCurLine++;
                        }
                    }
                    break;
                case 4:
                    {
                        if (this.unionAttacker.m_FrigateList.Count > 0)
                        {
                            SetCombatShipInit(iCurLine, cameraN3d, this.unionAttacker.m_FrigateList, Center, OffsetL, OffsetR, true);
                            iCurLine++;
                        }
                    }
                    break;
                case 5:
                    {
                        if (this.unionAttacker.m_SubmarineList.Count > 0)
                        {
                            SetCombatShipInit(iCurLine, cameraN3d, this.unionAttacker.m_SubmarineList, Center, OffsetL, OffsetR, true);
                            iCurLine++;
                        }
                    }
                    break;
            }
        }
        //Carrier
        SetAircraftAttackPosInit(posAtkAircraft, this.unionAttacker.m_AircraftList, true);

        // The defender uses only three lines, A to C, all for ground groups.
        iMaxLine = 3;

        // The same position variables are reassigned to the defender plates, so the attacker plate
        // references are no longer needed after this point.
        posA1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_A01").transform;
        posA2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_A02").transform;
        posA3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_A03").transform;

        posB1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_B01").transform;
        posB2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_B02").transform;
        posB3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_B03").transform;

        posC1 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_C01").transform;
        posC2 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_C02").transform;
        posC3 = NkUtil.GetChild(PhaseObjectFF.transform, "Plate_Defender_F_Fire_C03").transform;

        // The math is the same as for the attacker: center plate 01, with left and right offsets
        // from plates 02 and 03.
        for (int i = 0; i < iMaxLine; i++)
        {
            switch (i)
            {
                case 0:
                    {
                        Center[i] = posA1.position;
                        OffsetL[i] = (posA2.position - posA1.position);
                        OffsetR[i] = (posA3.position - posA1.position);
                        break;
                    }
                case 1:
                    {
                        Center[i] = posB1.position;
                        OffsetL[i] = (posB2.position - posB1.position);
                        OffsetR[i] = (posB3.position - posB1.position);
                        break;
                    }
                case 2:
                    {
                        Center[i] = posC1.position;
                        OffsetL[i] = (posC2.position - posC1.position);
                        OffsetR[i] = (posC3.position - posC1.position);
                        break;
                    }
            }
        }

        // Defender lines are compacted from 0 the same way, and false marks them as the defending
        // side for SetCombatUnitInit.
        iCurLine = 0;
        for(int i=0;i< iMaxLine; i++)
        {
            switch(i)
            {
                case 0:
                    {
                        if (dicDefUnits[i].Count > 0)
                        {
                            SetCombatUnitInit(iCurLine, cameraN3d, dicDefUnits[i], Center, OffsetL, OffsetR, false);
                            iCurLine++;
                        }
                        break;
                    }
                case 1:
                    {
                        if (dicDefUnits[i].Count > 0)
                        {
                            SetCombatUnitInit(iCurLine, cameraN3d, dicDefUnits[i], Center, OffsetL, OffsetR, false);
                            iCurLine++;
                        }
                        break;
                    }
                case 2:
                    {
                        if (dicDefUnits[i].Count > 0)
                        {
                            SetCombatUnitInit(iCurLine, cameraN3d, dicDefUnits[i], Center, OffsetL, OffsetR, false);
                            iCurLine++;
                        }
                        break;
                    }
            }
        }


        // Rampart missiles and the door are shown after the defender units are in place. The door
        // uses the same C0 camera.
        RampartMissileShow();
        RampartDoorShow(cameraN3d);

        // firstStartCheck stays set after the first run, so only the first preparation gets the
        // long intro. Later runs just wait 0.5 seconds.
        if (!firstStartCheck)
        {
            firstStartCheck = true;

            // Every UI form is closed except the two named here.
            UIFormManager.Instance.AllClose(new string[2] { "BattleReplayDlg02", "MainWorkerDlg" });

            //더블 인트로 튜닝
            yield return CFSM.WaitForSec(1.7f);
            // The start sound plays only after the 1.7-second intro wait, and only on the first
            // run.
            AudioManager.Instance.PlayUI(ReplayMapMono.Instance.gameObject, "battle_start", AudioManager.ePlayType.FORCE);
        }
        else
        {
            yield return CFSM.WaitForSec(0.5f);
        }

        if (PhaseObjectFF != null)
        {
            PhaseObjectFF.SetActive(true);
        }
        // The direct animation is optional. When it exists, it plays for 3 seconds in total, 2.5
        // plus 0.5, and is then hidden, and only in that case is the C0 camera shown here.
        var PhaseObjectDirect = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "F_Fire_Direct");
        if (PhaseObjectDirect != null)
        {
            PhaseObjectDirect.GetComponent<Animator>().Play("F_Fire_Direct");
            yield return CFSM.WaitForSec(2.5f);
            yield return CFSM.WaitForSec(0.5f);
            PhaseObjectDirect.SetActive(false);
            GameCameraController.Instance.ShowCamera(GameCameraController.CameraLayerType.C0);
        }

        // The subtitle sound and the replay dialog come after the intro, whether or not the direct
        // animation was found.
        AudioManager.Instance.PlayUI(ReplayMapMono.Instance.gameObject, "battle_subtitle", AudioManager.ePlayType.FORCE);

        ShowBattleReplayDlg();

        int aArmored = 0;
        int aTank = 0;
        int aArtilleryet = 0;
        int dArmored = 0;
        int dTank = 0;
        int dArtilleryet = 0;

        // The six counters are filled through ref: three for the attacker and three for the
        // defender.
        GetLandFireGroupUnitCount(ref aArmored, ref aTank, ref aArtilleryet, ref dArmored, ref dTank, ref dArtilleryet);

        yield return CFSM.WaitForSec(0.5f);
    }

    /// <summary>
    /// 전투 연출
    /// </summary>
    /// <returns></returns>
    IEnumerator LandingFireFight() 
    {
        // Status is set to Play before anything is computed, so the skip checks in the turn loop
        // start from normal playback.
        Status = ReplayStatus.Play;
        //UI
        useClickPopup = true;

        // This ambient loop is stopped at the end of the method. If the coroutine exits early on
        // Backward, the stop call is not reached.
        AudioManager.Instance.PlayAMB("amb_F_sea");

        var cameraN3d = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0);

        //전투 계산
        var result = new BattleManager.Result(3);
        // The whole battle is computed before any turn is shown. The result is filled with
        // per-turn data, and the finished, next-step and attacker-win flags are written through
        // ref, so the animation only replays stored outcomes.
        BattleManager.BattleCompute3Phase(unionAttacker, unionDefender, battleType, ref isFinishedBattleAll, ref isNextBattleStep, ref BattleResult.isAttackerWin, WellRand, WellRandTurn, checkSum, result);         //3단계 전투식

        //전투 연출
        for (int turn = 0; turn < result.turns.Count; turn++)
        {
            // A turn marked isSkiped gives isSuccessCompute false. Its reload animation is skipped
            // and the turn ends early.
            var turnData = result.GetTurnData(turn);

            bool isAircraftSupport = false;
            bool isMissileDefence = false;
            bool isLandingBattle = false;

            bool   isSuccessCompute = !turnData.isSkiped;
            // 상륙미참가
            if (Util.IS_FLAG(battleType, 4u))
            {
                // With flag 4 set, turns 0 to 2 get aircraft support and there is no missile
                // defence or landing battle. Later turns only run the ship attacks and unit
                // deaths.
                if(turn < 3)
                {
                    isAircraftSupport = true;
                }
            }
            else // 상륙참가
            {

                // Without flag 4, turn 0 is aircraft support, turns 1 to 3 are missile defence
                // with a reload beforehand, and turn 4 onward is the landing battle.
                switch (turn)
                {
                    case 0:
                        {
                            isAircraftSupport = true;
                        }
                        break;
                    case 1:
                    case 2:
                    case 3:
                        {
                            if(isSuccessCompute)
                            {
                                // 탄약보급 애니
                                ReloadMissile();
                                // The reload runs only for turns that were not skipped, and it
                                // holds 0.5 seconds before the missile defence of the same turn.
                                yield return WaitTimePlaying(0.5f);
                            }

                            isMissileDefence = true;
                        }
                    break;
                    default:
                        {
                            isLandingBattle = true;
                        }
                    break;
                }

            }

            // 실패했으면 다음턴 복귀
            if (isSuccessCompute == false)
                continue;

            // The 2.5 passed to AircraftAttackTargets matches the 2.5-second wait after it, so the
            // next phase starts when the attack ends.
            if (isAircraftSupport)
            {
                // 항공지원
                AircraftAttackTargets(turnData.attacker, defUnitsList, true, 2.5f);
                yield return WaitTimePlaying(2.5f);
            }
            if (isMissileDefence)
            {
                // 방어시설 공격
                MissileAttackStart(1.5f);
                // The wait again matches the 1.5 passed to MissileAttackStart.
                yield return WaitTimePlaying(1.5f);
            }

            GroupUnitsCount(turnData, false);

            // 공격모션시작
            float yieldtime = 0;
            // Each attacking ship's animation is started in turn, and yieldtime is passed by
            // reference to each call.
            turnData.attacker.ships.ForEach((BattleManager.Result.Ship ship) =>
            {
                UpdateAttackShipAnimation(ship, ref yieldtime);
            });

            if (isLandingBattle)
            {
                UpdateAttackUnitAnimation();
                yield return WaitTimePlaying(1f);
            }

            UpdateDieUnit();

            yield return null;

            // 스킵부분
            if (Status == ReplayStatus.Backward)
            {
                // Backward ends the coroutine at once, before this turn's ship deaths and retreats
                // are handled, and without stopping the ambient sound.
                yield break;
            }
            // The checks are in sequence, so a pause that ends with Status back at Play also gets
            // the 0.3-second gap below.
            if (Status == ReplayStatus.Paused)
            {
                yield return Pauseloop();
            }
            if (Status == ReplayStatus.Play)
            {
                // The gap is scaled by speedup. For example, a speedup of 2 gives 0.15 seconds.
                yield return CFSM.WaitForSec(0.3f / speedup);
            }

            // 함정 사망처리
            foreach (var ship in turnData.attacker.ships)
            {
                // A dead ship is removed from dicShips by UID, so later lookups, such as the dye
                // copy in CarrierBattleDirect, no longer find its model.
                if (CheckDieShip(ship, turn, cameraN3d))
                {
                    dicShips.Remove(ship.combatShip.GetUID());
                }
            }

            unionAttacker.UpdateRetreatShip();

            yield return WaitTimePlaying(1f);
        }

        // Forward skips this wait and the next one, but not the 1.7-second wait used when the
        // battle is not finished.
        if (Status!=ReplayStatus.Forward)
            yield return CFSM.WaitForSec(2.0f / speedup);

        //문 쓰러지기.
        if (!isFinishedBattleAll)
        {

            // Only when the battle as a whole is not finished does the defender's door fall and
            // its soldiers go down. The door's Die call takes a delay from GetDelay(1f).
            if (defRampart != null)
                defRampart.GetComponent<BattleWallDoor>().Die(GetDelay(1f));

            //방어측 항복
            solderIndexRnd.fireCnt = 1;
            fallSoldiers();

        }

        // Like every wait here, this one is divided by speedup, so a speedup of 2 halves it.
        if (Status != ReplayStatus.Forward)
            yield return CFSM.WaitForSec(1f / speedup);

        // This 1.7-second wait is still divided by speedup but does not depend on Status.
        if (!isFinishedBattleAll)
            yield return CFSM.WaitForSec(1.7f / speedup);

        // The stop pairs with the PlayAMB call at the start and is reached only when the turn loop
        // ends normally.
        AudioManager.Instance.StopAMB("amb_F_sea");

        yield return null;
    }

    /// <summary>
    /// 전투 현황 뷰로 전환
    /// </summary>
    /// <returns></returns>
    IEnumerator LandingFireFightResult()
    {
        // When going backward, the report is not shown, and the coroutine only yields one frame.
        if (Status == ReplayStatus.Backward)
        {
        }
        else
        {
            // 상륙전 전투보고서
            HideBattleReplayDlg();
            // The replay dialog is hidden and the ship objects are updated before the report
            // opens.
            ResultUpdateShipGameObject();
            // If the progress dialog cannot be found, the coroutine goes on without waiting.
            var dlg = UIFormManager.Instance.GetUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg", "UI Root");
            if (dlg != null)
            {
                dlg.SetUser(DEFINE.GameDefine.ReplayStep.LANDING, ReplayManager.Instance.replayBattle.Ally, ReplayManager.Instance.replayBattle.Enemy, ReplayManager.Instance.replayBattle.IsCarrierBattle());
                dlg.Open();
                // The dialog is polled every frame, and the coroutine resumes only after its
                // GameObject has been deactivated.
                while (dlg.gameObject.activeSelf)
                    yield return null;
            }
        }


        yield return null;
    }

    /// <summary>
    /// Builds the carrier close-up scene by putting copies of the attacker and defender ship models
    /// on fixed plates, then swaps it in for the S_Fire object.
    /// </summary>
    IEnumerator CarrierBattleDirect()
    {
        // The C0 camera and the turn gauge are hidden, and there is a 0.4-second wait, before the
        // close-up is built.
        GameCameraController.Instance.HideCamera(GameCameraController.CameraLayerType.C0);
        battleReplayDlg.HideTurnGauge();
        yield return CFSM.WaitForSec(0.4f);

        // If S_Fire_Carrier_Direct is missing, no ships are built, but S_Fire is still hidden
        // below.
        var PhaseObjectDirect = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Carrier_Direct");
        if (PhaseObjectDirect != null)
        {
            // There are five attacker plates. The loop index is shifted to 1-based so it matches
            // the two-digit plate names: D2 formats 1 as "01".
            for (int i = 0; i < 5; i++)
            {
                int idxShip = i + 1;

                // Every plate is hidden first, and it is shown again only if the ship list has an
                // entry at that index. With three attacker ships, plates 01 to 03 get ships and
                // plates 04 and 05 stay hidden.
                GameObject objShip = NkUtil.GetChild(PhaseObjectDirect, "Plate_Attacker_S_Fire_Direct" + idxShip.ToString("D2"));
                if (objShip != null)
                {
                    objShip.SetActive(false);
                    // idxShip is 1-based, so a ship exists for it when it is at most the list
                    // count, and index idxShip minus 1 reads it.
                    if (idxShip <= this.unionAttacker.m_ListShips.Count)
                    {
                        var combatShip = this.unionAttacker.m_ListShips[idxShip - 1];
                        int shipKIND = combatShip.GetKind();

                        //함정 모델 설정
                        var prefabModel = Resources.Load<GameObject>(ShipInfoDataExtensions.GetShipModelPath(shipKIND));
                        // A fresh model is instantiated from the ship kind's resource path. Its
                        // local position, rotation and scale are reset so it sits exactly on the
                        // plate.
                        var goShip = GameObject.Instantiate(prefabModel);
                        goShip.transform.SetParent(objShip.transform);
                        goShip.transform.localPosition = Vector3.zero;
                        goShip.transform.localRotation = Quaternion.Euler(0, 0, 0);
                        goShip.transform.localScale = Vector3.one;
                        goShip.SetActive(true);

                        //Dye 패턴 복사
                        Transform body = goShip.transform.Find("T_Ship_Root");
                        // 쉐도우가 있으면 끔
                        ShadowController sc = goShip.GetComponentInChildren<ShadowController>();
                        // The model's shadow, if it has one, is turned off in this scene.
                        if (sc != null)
                            sc.gameObject.SetActive(false);

                        // The move effect is found on the model's T_Ship_Root. It is handed to
                        // FXManager to get an effect instance, whose local rotation is then reset.
                        GameObject goMoveFX = body.Find("DM_FX_Move").gameObject;
                        var fxController = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_NORMAL, goMoveFX, true, 10);
                        fxController.transform.localRotation = Quaternion.Euler(0, 0, 0);

                        GameObject goModel;
                        // The dye pattern is copied from the ship's model already in dicShips,
                        // looked up by UID. This happens only if the ship is still there and both
                        // models have a ShipDyeController.
                        if (dicShips.TryGetValue(combatShip.GetUID(), out goModel))
                        {
                            var shipDyeController = goShip.GetComponent<ShipDyeController>();
                            if (shipDyeController != null)
                            {
                                var srcDyeController = goModel.GetComponent<ShipDyeController>();
                                if (srcDyeController != null)
                                {
                                    shipDyeController.SetShipPattern(ref srcDyeController);
                                }
                            }
                        }

                        // The plate is shown again only after its model is fully set up.
                        objShip.SetActive(true);
                    }
                }
            }

            // The defender side repeats the same steps with up to ten plates.
            for (int i = 0; i < 10; i++)
            {
                int idxShip = i + 1;

                GameObject objShip = NkUtil.GetChild(PhaseObjectDirect, "Plate_Defender_S_Fire_Direct" + idxShip.ToString("D2"));
                if (objShip != null)
                {
                    objShip.SetActive(false);
                    // With four defender ships, plates 01 to 04 are filled and plates 05 to 10
                    // stay hidden.
                    if (idxShip <= this.unionDefender.m_ListShips.Count)
                    {
                        var combatShip = this.unionDefender.m_ListShips[idxShip - 1];
                        int shipKIND = combatShip.GetKind();

                        //함정 모델 설정
                        var prefabModel = Resources.Load<GameObject>(ShipInfoDataExtensions.GetShipModelPath(shipKIND));
                        var goShip = GameObject.Instantiate(prefabModel);
                        goShip.transform.SetParent(objShip.transform);
                        goShip.transform.localPosition = Vector3.zero;
                        goShip.transform.localRotation = Quaternion.Euler(0, 0, 0);
                        goShip.transform.localScale = Vector3.one;
                        goShip.SetActive(true);

                        //Dye 패턴 복사
                        Transform body = goShip.transform.Find("T_Ship_Root");
                        // 쉐도우가 있으면 끔
                        ShadowController sc = goShip.GetComponentInChildren<ShadowController>();
                        if (sc != null)
                            sc.gameObject.SetActive(false);

                        GameObject goMoveFX = body.Find("DM_FX_Move").gameObject;
                        var fxController = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_NORMAL, goMoveFX, true, 10);
                        fxController.transform.localRotation = Quaternion.Euler(0, 0, 0);

                        GameObject goModel;
                        if (dicShips.TryGetValue(combatShip.GetUID(), out goModel))
                        {
                            var shipDyeController = goShip.GetComponent<ShipDyeController>();
                            if (shipDyeController != null)
                            {
                                var srcDyeController = goModel.GetComponent<ShipDyeController>();
                                if (srcDyeController != null)
                                {
                                    shipDyeController.SetShipPattern(ref srcDyeController);
                                }
                            }
                        }

                        objShip.SetActive(true);
                    }
                }
            }
            // The close-up root is activated only after all plates are filled.
            PhaseObjectDirect.SetActive(true);
        }

        // S_Fire is hidden, not destroyed, here, while LandingFireFightPrepare destroys it.
        var PhaseObjectSF = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire");
        if (PhaseObjectSF != null)
        {
            PhaseObjectSF.SetActive(false);
        }

        yield return null;
    }

}
