/*
 * Plays back a stored battle report as a staged radar replay. OnStart validates the report, hides
 * the main screen, opens the replay dialogs, points the camera at the replay view and starts
 * OnUpdate. OnUpdate loads, initialises and preloads. It compares the checksum that LogHeader
 * builds with the one in checkSumList, then steps CurStep through the air, sea-fire and landing
 * phases before FinishReplay. OnClear undoes OnStart's UI changes and tears down the spawned
 * objects through DestroyEntityObjects. forceReturn connects OnStart, OnUpdate and OnClear on the
 * error path, and Status drives playback control and click handling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using Framework;
using Framework.CFSM;
using DG.Tweening;
using System;

public partial class ReplayBattleStage_Radar : CoState {

	/// <summary>
	/// OnStart process.
	/// </summary>
	public override void OnStart() {
		// speedup is reset before the report check, so the error path below also leaves it at the
		// default of 1.
		speedup = 1f;

		forceReturn = false;

		// Only reports whose Base.Version equals 2 are replayed; a null report or any other
		// version shows an error dialog instead.
		flatReport = NrTSingleton<User>.Instance.mailBox.CurrentFlatBattleData;
		if( flatReport == null || flatReport.Base.Version != 2 ) {
			MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
			if( dlg != null ) {
				// Both the confirm callback and the close callback change to TerritoryStage, so
				// the player leaves the replay however the dialog is dismissed.
				dlg.Set("", NTextManager.Instance.GetText("ERROR_REPLAY_NOT_CORRECT_VERSION"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () => {
					GameMain.Instance.ChangeStage(typeof(TerritoryStage));
				}, null, null, MessageBoxDlg.DlgTypeFlag.None, () => {
					GameMain.Instance.ChangeStage(typeof(TerritoryStage));
				});
				dlg.Open();
			}			
			// forceReturn tells OnUpdate to idle and OnClear to skip teardown, because none of the
			// UI hiding or dialog opening below has happened.
			forceReturn = true;
			SetCoUpdater(OnUpdate());
			return;
		}

		// The mailbox speed is kept within 0.5 to 3; for example, 5 becomes 3 and 0.2 becomes 0.5.
		// Later waits divide by this value.
		speedup = Mathf.Clamp(NrTSingleton<User>.Instance.mailBox.Speed, 0.5f, 3f);

		AudioManager.Instance.Stop_AMB_BGM();

		battleReplayDlg = UIFormManager.Instance.OpenUIForm<BattleReplayDlg02>("BattleReplayDlg02", "UI Root", true);
		battleReplayProgressPopup = UIFormManager.Instance.OpenUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg", "UI Root");

		isFinishedBattleAll = false;
		isNextBattleStep = false;

		// 메인 화면 숨김
		UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root").gameObject.SetActive(false);
		UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").gameObject.SetActive(false);
		GameObject workerDlgObject = UIFormManager.Instance.GetUIForm<MainWorkerDlg>("MainWorkerDlg", "UI Root").gameObject;
		// The worker panel is made invisible by alpha rather than deactivated, and only its two FX
		// buttons are switched off. OnClear reverses both changes.
		workerDlgObject.GetComponent<UIPanel>().alpha = 0f;
		// This call without the includeInactive flag returns active children only, which are the
		// ones that need switching off here.
		Transform[] tmp = workerDlgObject.GetComponentsInChildren<Transform>();
		for(int i = 0; i < tmp.Length; ++i) {
			if( tmp[i].name.Equals("FX_UI_Button_WorkerCash") || tmp[i].name.Equals("FX_UI_Button_Worker") ) {
				tmp[i].gameObject.SetActive(false);
			}
		}

		// The component is selected before its BasePos is read, so the camera starts at the replay
		// component's base position.
		GameCameraController.Instance.SetCurComponent(GameCameraController.CamComponentType.ReplayRadar);
		GameCameraController.Instance.SetPosition (GameCameraController.Instance.GetCamComponent (GameCameraController.CamComponentType.ReplayRadar).BasePos);
		
		SetCoUpdater(OnUpdate());
	}
	
	/// <summary>
	/// OnClear process.
	/// </summary>
	public override void OnClear() {
		// This matches OnStart's early return: nothing was hidden or spawned, so the flag is just
		// cleared for the next entry.
		if(forceReturn) {
			forceReturn = false;
			return;
		}

		isFinishedBattleAll = false;
		isNextBattleStep = false;

		AudioManager.Instance.StopAMB("amb_F_sea");
		AudioManager.Instance.StopBGM();
		
		// 메인 화면 다시 보임
		UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root").gameObject.SetActive(true);
		UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").gameObject.SetActive(true);
		GameObject workerDlgObject = UIFormManager.Instance.GetUIForm<MainWorkerDlg>("MainWorkerDlg", "UI Root").gameObject;
		workerDlgObject.GetComponent<UIPanel>().alpha = 1f;
		// The true argument includes inactive children; without it, the FX buttons deactivated in
		// OnStart would be skipped and stay hidden.
		Transform[] tmp = workerDlgObject.GetComponentsInChildren<Transform>(true);
		for(int i = 0; i < tmp.Length; ++i) {
			if( tmp[i].name.Equals("FX_UI_Button_WorkerCash") || tmp[i].name.Equals("FX_UI_Button_Worker") ) {
				tmp[i].gameObject.SetActive(true);
			}
		}
		
		UIFormManager.Instance.CloseUIForm<BattleReplayDlg02>("BattleReplayDlg02");
		UIFormManager.Instance.CloseUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg");
		// DestroyEntityObjects releases the ships, aircraft, turrets, missiles, carrier and units
		// before the fire effects below are looked up by name.
		DestroyEntityObjects();
		
		Status = ReplayStatus.None;

		// Each fire or combat effect left under the replay map is found by its child name and
		// destroyed if it exists, so the next replay starts without leftover effects.
		GameObject deathFire = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");
		if (deathFire != null) {
			GameObject.Destroy(deathFire);
			deathFire = null;
		}
		
		GameObject fire = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire");
		if (fire != null) {
			GameObject.Destroy(fire);
			fire = null;
		}


		GameObject carrierDeathFire = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Carrier_Direct");
		if (carrierDeathFire != null) {
			GameObject.Destroy(carrierDeathFire);
			deathFire = null;
		}
		
		GameObject carrierFire = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Carrier");
		if (carrierFire != null) {
			GameObject.Destroy(carrierFire);
			fire = null;
		}

		GameObject FdeathFire = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "F_Fire_Direct");
		if (FdeathFire != null) {
			GameObject.Destroy(FdeathFire);
			FdeathFire = null;
		}
		
		GameObject Ffire = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "F_Fire");
		if (Ffire != null) {
			GameObject.Destroy(Ffire);
			Ffire = null;
		}
		
		
		GameObject FCfire = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "F_Combat_Direct");
		if (FCfire != null) {
			GameObject.Destroy(FCfire);
			FCfire = null;
		}
		
		GameObject FCdeathFire = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "F_Combat");
		if (FCdeathFire != null) {
			GameObject.Destroy(FCdeathFire);
			FCdeathFire = null;
		}

		// speedup returns to 1 so a later stage does not inherit the replay speed.
		speedup = 1f;
	}

	/// <summary>
	/// Runs the whole replay as one coroutine: setup, an optional checksum warning, the phase loop,
	/// then FinishReplay. It never completes on its own and ends only when the stage changes.
	/// </summary>
	public override IEnumerator OnUpdate() {

		// On the error path the coroutine just yields every frame until the message box callback
		// changes the stage.
		if(forceReturn) {
			while(true) {
				yield return null;
			}
		}

		// 맵 데이터 로드
		yield return LoadMapData();

		// 리플레이 초기화
		yield return InitReplay();

		// 이펙트 / 사운드 Preloading
		yield return PreLoading();

		yield return AttackerDefenderShow();
		
		yield return StageUtility.ClearMemory(1);

		yield return null;

		bool loop = true;
		
		// When the recomputed checksum differs from the recorded one, loop is cleared, so no phase
		// runs and the replay goes straight from the warning to FinishReplay.
		if(checkSum[0] != checkSumList[0]) {
			loop = false;
			yield return ShowCheckSumWarningDlg();
		}

		// battleType is a bit set: 2 if the defender has a carrier, otherwise 1, plus 4 for a
		// strike battle. A strike attack on a carrier defender gives 2|4 = 6.
		battleType = 0u;
		if (unionDefender.GetCarrierID() > 0L) {
			Util.ADD_FLAG(ref battleType, 2u);
		} else {
			Util.ADD_FLAG(ref battleType, 1u);
		}
		if (IsStrikeBattle(unionAttacker)) {
			Util.ADD_FLAG(ref battleType, 4u);
		}
		
		// Each pass runs the phase for CurStep and then yields one frame. Any step past the
		// landing phase reaches default and ends the loop.
		while (loop) {
			switch (CurStep) {
			case GameDefine.ReplayStep.AirDirectFighting:
				
				// The air phase runs only if the battle is unfinished, a defender aircraft is
				// alive and the recorded checksum entry at index 1 exists and is non-zero.
				if (!isFinishedBattleAll && IsAliveAircraft (CampType.DEFENDER) && checkSumList.Count > 1 && checkSumList [1] != 0) {
					yield return AirFightDirect();
					yield return AirFightPrepare();
					yield return AirFight();
					yield return AirFightResult();
				}

				yield return ShowCheckSumWarningDlg();

				// While Status is Backward, CurStep is not advanced here, so the next pass runs
				// whatever step CurStep then holds.
				if (Status != ReplayStatus.Backward) {
                    ObjectClickClear();
                    CurStep = CurStep + 1;
				}
				break;
				
			case GameDefine.ReplayStep.SeaFireDirectFighting:

				// The sea-fire phase needs checksum entry 2. With the carrier flag it plays the
				// carrier sequence only while the carrier has durability left; without it, it
				// plays ship fire unless this is a strike battle, and only while a defender ship
				// is alive.
				if (!isFinishedBattleAll && checkSumList.Count > 2 && checkSumList [2] != 0) {
					if (Util.IS_FLAG (battleType, 2u)) {
						if (unionDefender.m_Carrier.GetCurDurability() > 0) {
							yield return CarrierBattleDirect ();
							yield return CarrierBattlePrepare ();
							yield return CarrierBattleFight ();
							yield return CarrierBattleResult ();
						}
					} else if (Util.IS_NOT_FLAG (battleType, 4u) && IsAliveShip(CampType.DEFENDER)) {
						yield return SeaFireFightDirect ();
						yield return SeaFireFightPrepare ();
						yield return SeaFireFight ();
						yield return SeaFireFightResult ();
					}
				}

				yield return ShowCheckSumWarningDlg();

				if (Status != ReplayStatus.Backward) {
					ObjectClickClear();
					CurStep = CurStep + 1;
				}

				break;
			
			case GameDefine.ReplayStep.LandingFireFighting:

				// In a strike battle (flag 4) the landing phase ignores which units are alive.
				// Otherwise it needs an attacking unit owner alive and either the defender wall or
				// a defender unit alive, plus a non-zero checksum entry 3.
				if (!isFinishedBattleAll) {
					bool isPhasePlay = true;
					if( Util.IS_NOT_FLAG(battleType, 4u) ) {
						isPhasePlay = (IsAliveUnitOwner(CampType.ATTACKER) && (IsAliveDefenderWall() || IsAliveDefenderUnit()));
					}
					if(  isPhasePlay && checkSumList.Count > 3 && checkSumList[3] != 0 ) {
						yield return LandingFireFightDirect();
						yield return LandingFireFightPrepare();
						yield return LandingFireFight();
						yield return LandingFireFightResult();
					}
				}

	            yield return ShowCheckSumWarningDlg();

				if (Status != ReplayStatus.Backward) {
                    ObjectClickClear();
                    CurStep = CurStep + 1;
				}

				break;
			default:
				loop = false;
				break;
			}
			yield return null;
		}

		yield return FinishReplay ();

        // After FinishReplay the coroutine idles, so the state stays put until something else
        // changes the stage.
        while (true)
        {
            yield return null;
        }
	}
	
	/// <summary>
	/// Returns a random delay spread evenly between 0 and randTimeGap. For example, a gap of 2 and
	/// a random value of 0.25 gives 0.5 seconds.
	/// </summary>
	private float GetDelay(float randTimeGap = 1.0f) {
		float time = 0;
		
		time = UnityEngine.Random.Range(0.0f, 1.0f);
		time = randTimeGap * time;

		return time;	
	}

	/// <summary>
	/// Allowed transitions: Play can be entered from Paused, Forward or Backward, while Paused,
	/// Forward and Backward can only be entered from Play. Any other request, including Play while
	/// already playing, is ignored.
	/// </summary>
	public void SetPlayStatus(ReplayStatus newstatus) {
		switch(newstatus) {
		case ReplayStatus.Play:
			if( Status == ReplayStatus.Paused ) {
				Status = newstatus;
			} else if( Status == ReplayStatus.Forward ) {
				Status = newstatus;
			} else if( Status == ReplayStatus.Backward ) {
				Status = newstatus;
			}
			break;
		case ReplayStatus.Paused:
			if( Status == ReplayStatus.Play ) {
				Status = newstatus;
			}
			break;
		case ReplayStatus.Forward:
			if( Status == ReplayStatus.Play ) {
				Status = newstatus;
			}
			break;
		case ReplayStatus.Backward:
			if( Status == ReplayStatus.Play ) {
				Status = newstatus;
			}
			break;
		}	
	}                

	/// <summary>
	/// Yields one frame at a time for as long as Status stays Paused; if not paused, it finishes
	/// immediately.
	/// </summary>
	public IEnumerator Pauseloop() {
		while( Status == ReplayStatus.Paused ) {
			yield return null;
		}
	}

	/// <summary>
	/// Refreshes the target lines of spawned aircraft, and only while Status is Play. The target is
	/// the first attack record's target UID, resolved through dicAircrafts.
	/// </summary>
	private void UpdateClickAircraft(List<BattleManager.Result.Aircraft> aircraftResults) {
		for (int i = 0; i < aircraftResults.Count; i++) {
			BattleManager.Result.Aircraft aircraft = aircraftResults [i];
			long lUID = aircraft.aircraft.GetUID ();
			if (dicAircrafts.ContainsKey (lUID)) {
				if (Status == ReplayStatus.Play) {
					BattleAircraft battleAircraft = dicAircrafts [lUID].GetComponent<BattleAircraft> ();
					if (battleAircraft != null) {
						BattleAircraft bEnemy = null;
						// bEnemy stays null when the target UID is zero or has no spawned object;
						// CheckIndicate then decides with that null.
						if (aircraft.damage.m_AttackData [0].m_TargetUID > 0 && dicAircrafts.ContainsKey (aircraft.damage.m_AttackData [0].m_TargetUID))
							bEnemy = dicAircrafts [aircraft.damage.m_AttackData [0].m_TargetUID].GetComponent<BattleAircraft> ();
						if (battleAircraft.CheckIndicate (bEnemy))
							battleAircraft.GenerateTargetLine (battleAircraft.m_Damage.m_AttackData [0].m_TargetUID, battleAircraft.transform.position, bEnemy.transform.position);
						else
							battleAircraft.DisableLines ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Does the same for ships as UpdateClickAircraft does for aircraft, using dicShips and each
	/// ship's first attack record.
	/// </summary>
	private void UpdateClickShips(List<BattleManager.Result.Ship> shipResults) {
		for (int i = 0; i < shipResults.Count; i++) {
			BattleManager.Result.Ship ship = shipResults [i];
			long lUID = ship.combatShip.GetUID ();
			if (dicShips.ContainsKey (lUID)) {
				if (Status == ReplayStatus.Play) {
					BattleShip battleShip = dicShips [lUID].GetComponent<BattleShip> ();
					if (battleShip != null) {
						BattleShip bEnemy = null;
						if (ship.damage.m_AttackData [0].m_TargetUID > 0 && dicShips.ContainsKey (ship.damage.m_AttackData [0].m_TargetUID))
							bEnemy = dicShips [ship.damage.m_AttackData [0].m_TargetUID].GetComponent<BattleShip> ();
						if (battleShip.CheckIndicate (bEnemy))
							battleShip.GenerateTargetLine (battleShip.m_Damage.m_AttackData [0].m_TargetUID, battleShip.transform.position, bEnemy.transform.position);
						else
							battleShip.DisableLines ();
					}
				}				
			}
		}
	}

	/// <summary>
	/// Marks the clicked object as picked and clears every other selection, then redraws the target
	/// lines from the last turn's results. Nothing happens if click popups are off or the progress
	/// popup is showing.
	/// </summary>
	public void OnObjectClick(CEachCombatObject.eCOMBAT_OBJECT_TYPE type, long lUID) {

		if (!useClickPopup)
			return;

		if (battleReplayProgressPopup != null
			&& battleReplayProgressPopup.gameObject.activeSelf == true)
			return;

		foreach (KeyValuePair<long, GameObject> ship in dicShips)
		{
			if (ship.Value == null)
				continue;
			
			BattleShip comp = ship.Value.GetComponent<BattleShip>();
			if (comp == null)
				continue;
			
			if (ship.Key != lUID) {
				comp.Picking(false, lUID);
			} else {
				// A matching UID is picked only if the clicked type is a ship; an aircraft sharing
				// the UID in the other dictionary is handled by its own loop.
				comp.Picking(type == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP, lUID);
			}
		}

		// Both sides' result lists are refreshed, because the newly picked object may belong to
		// either camp.
		UpdateClickShips (lastTurn.attacker.ships);
		UpdateClickShips (lastTurn.defender.ships);

		foreach (KeyValuePair<long, GameObject> aircraft in dicAircrafts)
		{
			if (aircraft.Value == null)
				continue;
			
			BattleAircraft comp = aircraft.Value.GetComponent<BattleAircraft>();
			if (comp == null)
				continue;
			
			if (aircraft.Key != lUID) {
				comp.Picking(false, lUID);
			} else {
				comp.Picking(type == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT, lUID);
			}
		}

		UpdateClickAircraft (lastTurn.attacker.aircrafts);
		UpdateClickAircraft (lastTurn.defender.aircrafts);

		// Both lookups end in return without using their results, so this block does not change
		// any state.
		if (lUID != 0 && battleReplayDlg != null) {
			bool def;
			BattleManager.Result.Ship finalShip = GetShipFromID (lUID, out def);
			if (finalShip != null) {
				return;
			} else {
				BattleManager.Result.Aircraft finalAircraft = GetAircraftFromID (lUID, out def);
				if (finalAircraft != null) {
					return;
				}
			}
		}
	}

	/// <summary>
	/// Clears the picking state on every spawned ship and aircraft by passing UID 0, then refreshes
	/// the lines. It has the same guards as OnObjectClick. OnUpdate calls it between phases when
	/// advancing.
	/// </summary>
	public void ObjectClickClear() {

		if (!useClickPopup)
			return;

		if (battleReplayProgressPopup != null
			&& battleReplayProgressPopup.gameObject.activeSelf == true)
			return;

		foreach (KeyValuePair<long, GameObject> ship in dicShips)
		{
			if (ship.Value == null)
				continue;
			
			BattleShip comp = ship.Value.GetComponent<BattleShip>();
			if (comp == null)
				continue;

			comp.Picking(false, 0);
		}

		UpdateClickShips (lastTurn.attacker.ships);
		UpdateClickShips (lastTurn.defender.ships);

		foreach (KeyValuePair<long, GameObject> aircraft in dicAircrafts)
		{
			if (aircraft.Value == null)
				continue;
			
			BattleAircraft comp = aircraft.Value.GetComponent<BattleAircraft>();
			if (comp == null)
				continue;

			comp.Picking(false, 0);
		}

		UpdateClickAircraft (lastTurn.attacker.aircrafts);
		UpdateClickAircraft (lastTurn.defender.aircrafts);
	}
	
	/// <summary>
	/// Ships and aircraft are destroyed outright, while turrets and missiles with a RecycleProp are
	/// returned to RecycleManager under their kind, so pooled objects are reused rather than
	/// destroyed.
	/// </summary>
	private void DestroyShipTurretRampartUnits() {
		foreach (KeyValuePair<long, GameObject> ship in dicShips)
		{
			if (ship.Value != null)
				GameObject.Destroy(ship.Value);
		}
		dicShips.Clear();
		
		foreach (KeyValuePair<long, GameObject> aircraft in dicAircrafts) {
			if( aircraft.Value != null ) {
				GameObject.Destroy(aircraft.Value);
			}			
		}
		dicAircrafts.Clear();

		foreach (KeyValuePair<long, GameObject> turret in dicTurrets) {
			if (turret.Value != null) {
				RecycleProp rp = turret.Value.GetComponent<RecycleProp>();
				if (rp != null) {
					RecycleManager.Instance.ReleaseInstance(rp.kind, rp.gameObject);
				}
			}
		}
		dicTurrets.Clear();

		for (int i = 0; i < defMissileObj.Length; ++i) {
			if (defMissileObj [i] != null) {
				RecycleProp rp = defMissileObj [i].GetComponent<RecycleProp> ();
				if (rp != null) {
					RecycleManager.Instance.ReleaseInstance (rp.kind, rp.gameObject);
				}
			}
		}
	}

	// 유닛 리소스 할당 해제
	private void DestroyEntityObjects() {

		// Recycled and FX effects are cleared on the replay map before the entity dictionaries are
		// emptied.
		ReplayMapMono.Instance.removeAllRecycleEffect();
		ReplayMapMono.Instance.removeAllFxEffect();

		foreach (KeyValuePair<long, GameObject> ship in dicShips)
		{
			if (ship.Value != null)
				GameObject.Destroy(ship.Value);
		}
		dicShips.Clear();
		
		foreach (KeyValuePair<long, GameObject> aircraft in dicAircrafts) {
			if( aircraft.Value != null ) {
				GameObject.Destroy(aircraft.Value);
			}			
		}
		dicAircrafts.Clear();

		foreach (KeyValuePair<long, GameObject> turret in dicTurrets) {
			if (turret.Value != null) {
				RecycleProp rp = turret.Value.GetComponent<RecycleProp>();
				if (rp != null) {
					RecycleManager.Instance.ReleaseInstance(rp.kind, rp.gameObject);
				}
			}
		}
		dicTurrets.Clear();

		defRampart = null;
	
		for (int i = 0; i < defMissileObj.Length; ++i) {
			if (defMissileObj [i] != null) {
				RecycleProp rp = defMissileObj [i].GetComponent<RecycleProp> ();
				if (rp != null) {
					RecycleManager.Instance.ReleaseInstance (rp.kind, rp.gameObject);
				}
				// Each missile slot is nulled after release, so a later pass does not release the
				// same pooled instance again.
				defMissileObj [i] = null;
			}
		}

		GameObject.Destroy (defCarrier);

		UnitsDestory ();

		destroyChoiceGroupPopup ();

		// The union data is cleared last, after every step that could still read it.
		unionAttacker.Clear ();
		unionDefender.Clear ();
	}

	/// <summary>
	/// Attacker results are searched first and then defender results. def is true only for a
	/// defender match; when nothing matches, the method returns null with def false, so def means
	/// something only when a ship is returned.
	/// </summary>
	public BattleManager.Result.Ship GetShipFromID(long shipID, out bool def) {

		for (int i = 0; i < lastTurn.attacker.ships.Count; ++i)
		{
			BattleManager.Result.Ship ship = lastTurn.attacker.ships[i];
			if (ship.combatShip.GetUID() == shipID) {
				def = false;
				return ship;
			}
		}

		for (int i = 0; i < lastTurn.defender.ships.Count; ++i)
		{
			BattleManager.Result.Ship ship = lastTurn.defender.ships[i];
			if (ship.combatShip.GetUID() == shipID) {
				def = true;
				return ship;
			}
		}

		def = false;
		return null;
	}

	/// <summary>
	/// Looks up an aircraft in the last turn's results in the same order with the same def rules as
	/// GetShipFromID.
	/// </summary>
	public BattleManager.Result.Aircraft GetAircraftFromID(long aircraftID, out bool def) {
		
		for (int i = 0; i < lastTurn.attacker.aircrafts.Count; ++i)
		{
			BattleManager.Result.Aircraft aircraft = lastTurn.attacker.aircrafts[i];
			if (aircraft.aircraft.GetUID() == aircraftID) {
				def = false;
				return aircraft;
			}
		}
		
		for (int i = 0; i < lastTurn.defender.aircrafts.Count; ++i)
		{
			BattleManager.Result.Aircraft aircraft = lastTurn.defender.aircrafts[i];
			if (aircraft.aircraft.GetUID() == aircraftID) {
				def = true;
				return aircraft;
			}
		}
		
		def = false;
		return null;
	}

	/// <summary>
	/// Both counters are overwritten, not added to; only ships with durability above 0 are counted.
	/// </summary>
	private void BattleShipCount(ref int attackerCount, ref int defenderCount) {
		attackerCount = 0;
		defenderCount = 0;

		for (int i = 0; i < unionAttacker.m_ListShips.Count; ++i) {
			CombatShip ship = unionAttacker.m_ListShips [i];
			if (ship.GetCurDurability () > 0)
				attackerCount++;
		}

		for (int i = 0; i < unionDefender.m_ListShips.Count; ++i) {
			CombatShip ship = unionDefender.m_ListShips[i];
			if (ship.GetCurDurability () > 0)
				defenderCount++;
		}
	}

	/**
         * 대사가 나오게 하는 코루틴
         * @param delay 딜레이
         * @param shipObj 말풍선 파라미터
         * @param cmaN3d 말풍선 파라미터
         * @param talk 말풍선 파라미터
         * @param attack 말풍선 파라미터
	*/
	private IEnumerator TalkBaloon(float delay, GameObject shipObj, Camera cmaN3d, string talk, bool attack) {
		// 대사 나타나는 딜레이
		yield return CFSM.WaitForSec(delay / speedup);
		// The dialog is created after the wait, so at speedup 2 a delay of 2 seconds shows the
		// line after 1 second.
		N3DReplayEventDlg eventDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DReplayEventDlg>
			("N3DReplayEventDlg", shipObj, cmaN3d, "DM_Headup", "UI Root", true);
		eventDlg.setText(NTextManager.Instance.GetText(talk), attack);
	}

	/**
	  * 큰틀을 만듦
	*/
	private void LogHeader() {
		// Adds to checkSum[0] and never resets it, so the result depends on its value beforehand.
		// OnUpdate compares it with checkSumList[0].
		for(int u = 0; u < 2; ++u) {
			BattleUser user = null;
			switch(u) {
				case 0:
					user = unionAttacker;
					break;
				case 1:
					user = unionDefender;
					break;
			}
			
			List<CombatShip> shipInfoA = user.m_ListShips;
			for(int i = 0; i < shipInfoA.Count; ++i) {
				CombatShip ship = shipInfoA[i];
				if(ship == null)
					continue;
				// UID and kind are multiplied by the list index, so a ship at index 0 adds only
				// its weighted stats, and reordering ships changes the sum.
				checkSum[0] += ship.GetUID () * i + ship.GetKind () * i + ship.GetCurDurability () + ship.GetCurFireSpeed () * 2 + ship.GetCurGunPowerToShip () * 3 +
					ship.GetCurGunPowerToTroop () * 4 + ship.GetCurArmor () * 5 + ship.GetCurTurnRate () * 6 + ship.GetCurCapGunpowder () * 7;
			}
			
			// Destroyers, frigates and submarines are hashed with the same ship formula, each list
			// weighted by its own index j.
			for(int i = 0; i < 3; ++i) {
				List<CombatShip> shipInfo = null;
				switch(i) {
				case 0:
					shipInfo = user.m_DestroyerList;
					break;
				case 1:
					shipInfo = user.m_FrigateList;
					break;
				case 2:
					shipInfo = user.m_SubmarineList;
					break;
				}
				
				for(int j = 0; j < shipInfo.Count; ++j) {
					CombatShip ship = shipInfo[j];
					if(ship == null)
						continue;
					checkSum[0] += ship.GetUID () * j + ship.GetKind () * j + ship.GetCurDurability () + ship.GetCurFireSpeed () * 2 + ship.GetCurGunPowerToShip () * 3 +
						ship.GetCurGunPowerToTroop () * 4 + ship.GetCurArmor () * 5 + ship.GetCurTurnRate () * 6 + ship.GetCurCapGunpowder () * 7;
				}
			}
			
			for(int i = 0; i < 3; ++i) {
				List<CombatUnit> unitInfo = null;
				switch(i) {
				case 0:
					unitInfo = user.m_ArmoredList;
					break;
				case 1:
					unitInfo = user.m_TankList;
					break;
				case 2:
					unitInfo = user.m_ArtilleryList;
					break;
				}
				
				for(int j = 0; j < unitInfo.Count; ++j) {
					CombatUnit unit = unitInfo[j];
					if(unit == null)
						continue;
					int attack = unit.m_curAttack;
					int defense = unit.m_curDefense;
					int health = unit.m_curHealth;
					int speed = unit.GetCurUnitAttackSpeed ();
					checkSum[0] += unit.GetUnitKind () * j + unit.GetUnitCount () + attack * 2 + defense * 3 + health * 4 + speed * 5;
				}
			}
		}
		
		for(int i = 0; i < unionDefender.m_ListTurrets.Count; ++i) {
			// Only turrets with a UID above 0 count; each adds 10 plus its fire speed and gun
			// powers, weighted 7, 5, 3 and 1.
			if(unionDefender.m_ListTurrets[i].m_i64UID > 0) {
				checkSum[0] += 10L;
				checkSum[0] += unionDefender.m_ListTurrets[i].GetCurFireSpeed () * 7;
				checkSum[0] += unionDefender.m_ListTurrets[i].GetCurGunPowerToAircraft () * 5;
				checkSum[0] += unionDefender.m_ListTurrets[i].GetCurGunPowerToShip () * 3;
				checkSum[0] += unionDefender.m_ListTurrets[i].GetCurGunPowerToTroop ();
			}
		}
		
		// The carrier terms are added whether or not the defender has a carrier, unlike the turret
		// loop above.
		checkSum[0] += unionDefender.m_Carrier.GetUID () * 10;
		checkSum[0] += unionDefender.m_Carrier.GetKind () * 7;
		checkSum[0] += unionDefender.m_Carrier.GetCurArmor () * 5;
		checkSum[0] += unionDefender.m_Carrier.GetMaxDurability () * 3;
		checkSum[0] += unionDefender.m_Carrier.GetOriDurability ();
		
		for(int i = 0; i < 3; ++i) {
			List<CombatUnit> unitInfo = null;
			switch(i) {
			case 0:
				unitInfo = unionDefender.m_Carrier.m_ArmoredList;
				break;
			case 1:
				unitInfo = unionDefender.m_Carrier.m_TankList;
				break;
			case 2:
				unitInfo = unionDefender.m_Carrier.m_ArtilleryList;
				break;
			}
			
			for(int j = 0; j < unitInfo.Count; ++j) {
				CombatUnit unit = unitInfo[j];
				if(unit == null)
					continue;
				int attack = unit.m_curAttack;
				int defense = unit.m_curDefense;
				int health = unit.m_curHealth;
				int speed = unit.GetCurUnitAttackSpeed ();
				checkSum[0] += unit.GetUnitKind () * j + unit.GetUnitCount () + attack * 2 + defense * 3 + health * 4 + speed * 5;
			}
		}
		
		// The wall adds its armour times 10, its maximum durability times 5 and its original
		// durability.
		checkSum[0] += unionDefender.m_Wall.GetCurArmor () * 10;
		checkSum[0] += unionDefender.m_Wall.GetMaxDurability () * 5;
		checkSum[0] += unionDefender.m_Wall.GetOriDurability ();
	}
}
