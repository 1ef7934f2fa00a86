using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DEFINE;
using Framework.CFSM;

/// <summary>
/// The radar replay's shared state and steps that its phase parts call: playback speed and waits,
/// the head-up dialog, the report import, the scene objects of both sides, the troop model counts,
/// the rampart and its soldiers, the checksum warning and the finish.
/// </summary>
public partial class ReplayBattleStage_Radar : CoState
{
	/// <summary>
	/// Playback speed of the radar replay: every wait and animation time of the replay objects is
	/// divided by it.
	/// </summary>
	public static float speedup = 1f;

	/// <summary>The checksum warning shows once a replay.</summary>
	private bool checkSumWarningShown;

	/// <summary>
	/// Waits time (scaled by speedup) while playing, or until a pause ends; waits nothing while
	/// stepping forward or backward.
	/// </summary>
	private IEnumerator WaitTimePlaying(float time)
	{
		if (Status == ReplayStatus.Paused)
			yield return Pauseloop();

		if (Status == ReplayStatus.Play)
			yield return CFSM.WaitForSec(time / speedup);
	}

	private void ShowBattleReplayDlg()
	{
		if (battleReplayDlg != null)
			battleReplayDlg.Show();
	}

	private void HideBattleReplayDlg()
	{
		if (battleReplayDlg != null)
			battleReplayDlg.Hide();
	}

	/// <summary>
	/// How many offsets from the line's centre the index-th object of a line stands; even indices
	/// go right and odd ones left, so 0, 1, 2, 3, 4 give 0, 1, 1, 2, 2.
	/// </summary>
	private int getLeftRight(int index)
	{
		return (index + 1) / 2;
	}

	/// <summary>
	/// Sets the number of troop models each class line shows from the troops left in turnData (the
	/// sides' current troops when null): one model stands for oneUnitCount troops. isInit first
	/// fixes oneUnitCount, so that the largest class fills a line of m_fMaxUnitPerLineCount models.
	/// </summary>
	private void GroupUnitsCount(BattleManager.Result.PerTurn turnData, bool isInit)
	{
		int aArmored, aTank, aArtillery, dArmored, dTank, dArtillery;
		if (turnData != null)
		{
			aArmored = turnData.attacker.armored;
			aTank = turnData.attacker.tank;
			aArtillery = turnData.attacker.artillery;
			dArmored = turnData.defender.armored;
			dTank = turnData.defender.tank;
			dArtillery = turnData.defender.artillery;
		}
		else
		{
			aArmored = unionAttacker.GetUnitCount(GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED);
			aTank = unionAttacker.GetUnitCount(GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK);
			aArtillery = unionAttacker.GetUnitCount(GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY);
			dArmored = unionDefender.GetUnitCount(GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED);
			dTank = unionDefender.GetUnitCount(GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK);
			dArtillery = unionDefender.GetUnitCount(GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY);
		}

		if (isInit || oneUnitCount <= 0)
		{
			m_iMaxUnitCount = Mathf.Max(Mathf.Max(Mathf.Max(aArmored, aTank), Mathf.Max(aArtillery, dArmored)), Mathf.Max(dTank, dArtillery));
			oneUnitCount = Mathf.Max(1, Mathf.CeilToInt(m_iMaxUnitCount / m_fMaxUnitPerLineCount));
		}

		AtkArmoredBattleUnitCount = UnitModelCount(aArmored);
		AtkTankBattleUnitCount = UnitModelCount(aTank);
		AtkArtilleryBattleUnitCount = UnitModelCount(aArtillery);
		DefArmoredBattleUnitCount = UnitModelCount(dArmored);
		DefTankBattleUnitCount = UnitModelCount(dTank);
		DefArtilleryBattleUnitCount = UnitModelCount(dArtillery);
	}

	/// <summary>Troops left rounded up to models: 1 troop still shows one model.</summary>
	private int UnitModelCount(int troops)
	{
		if (troops <= 0)
			return 0;
		return Mathf.CeilToInt((float)troops / oneUnitCount);
	}

	/// <summary>A hit that breaks the gate: the rampart's door takes it (and dies once its durability is gone).</summary>
	public void HitWallDoor()
	{
		if (defRampart == null)
			return;
		BattleWallDoor door = defRampart.GetComponent<BattleWallDoor>();
		if (door == null)
			return;
		door.m_hitDamage = true;
		door.HitWallDoor();
	}

	/// <summary>
	/// solderIndexRnd.fireCnt soldiers, picked at random from those still standing on the rampart,
	/// fall from it.
	/// </summary>
	public void fallSoldiers()
	{
		int count = Mathf.Min(solderIndexRnd.fireCnt, solderIndexRnd.index.Count);
		for (int i = 0; i < count; ++i)
		{
			int pick = UnityEngine.Random.Range(0, solderIndexRnd.index.Count);
			int unitIndex = solderIndexRnd.index[pick];
			solderIndexRnd.index.RemoveAt(pick);
			solderIndexRnd.leftCnt--;

			if (unitIndex < 0 || unitIndex >= LampartUnits.Count || LampartUnits[unitIndex] == null)
				continue;
			BattleUnit soldier = LampartUnits[unitIndex].GetComponent<BattleUnit>();
			if (soldier != null)
				soldier.DieDestory(GetDelay(0.5f));
			else
				LampartUnits[unitIndex].SetActive(false);
		}
	}

	/// <summary>Destroys every troop model of both sides, the rampart's soldiers included.</summary>
	private void UnitsDestory()
	{
		for (int i = 0; i < atkUnitsList.Count; ++i)
		{
			if (atkUnitsList[i] != null)
				GameObject.Destroy(atkUnitsList[i]);
		}
		for (int i = 0; i < defUnitsList.Count; ++i)
		{
			if (defUnitsList[i] != null)
				GameObject.Destroy(defUnitsList[i]);
		}
		for (int i = 0; i < LampartUnits.Count; ++i)
		{
			if (LampartUnits[i] != null)
				GameObject.Destroy(LampartUnits[i]);
		}
		atkUnitsList.Clear();
		defUnitsList.Clear();
		LampartUnits.Clear();
		dicAtkUnits.Clear();
		dicDefUnits.Clear();
		solderIndexRnd.index.Clear();
		solderIndexRnd.leftCnt = 0;
	}

	/// <summary>Ends the landing group choice: no group stays chosen or waited for.</summary>
	private void destroyChoiceGroupPopup()
	{
		lockChoiseGroup = false;
		selectedGroup = false;
		waitSelectGroupCount = 0;
		combatGroup = -1;
	}

	/// <summary>A strike: the attacker brings aircraft but no ships.</summary>
	private bool IsStrikeBattle(BattleUser user)
	{
		return user.m_ListShips.Count <= 0 && user.m_AircraftList.Count > 0;
	}

	private BattleUser GetCampUser(CampType camp)
	{
		return camp == CampType.ATTACKER ? unionAttacker : unionDefender;
	}

	private bool IsAliveAircraft(CampType camp)
	{
		return GetCampUser(camp).IsAliveAircraft();
	}

	private bool IsAliveShip(CampType camp)
	{
		return GetCampUser(camp).IsAliveShipList();
	}

	/// <summary>The side still has troops to land or to defend with.</summary>
	private bool IsAliveUnitOwner(CampType camp)
	{
		return GetCampUser(camp).GetUnitCount() > 0;
	}

	private bool IsAliveDefenderWall()
	{
		return unionDefender.m_Wall.GetCurDurability() > 0;
	}

	private bool IsAliveDefenderUnit()
	{
		return IsAliveUnitOwner(CampType.DEFENDER);
	}

	/// <summary>
	/// The step's checksum slot: the starting state, then the air, sea and landing phases.
	/// </summary>
	private int CheckSumIndex()
	{
		switch (CurStep)
		{
			case GameDefine.ReplayStep.AirDirectFighting: return 1;
			case GameDefine.ReplayStep.SeaFireDirectFighting: return 2;
			case GameDefine.ReplayStep.LandingFireFighting: return 3;
		}
		return 0;
	}

	/// <summary>
	/// When the replayed checksum of the starting state or of the step just played differs from
	/// the report's, warns once that the replay may not match the battle, and waits until the
	/// warning is closed.
	/// </summary>
	private IEnumerator ShowCheckSumWarningDlg()
	{
		if (checkSumWarningShown)
			yield break;

		bool mismatch = checkSumList.Count > 0 && checkSum[0] != checkSumList[0];
		int index = CheckSumIndex();
		if (!mismatch && index > 0 && index < checkSum.Length && index < checkSumList.Count && checkSumList[index] != 0)
			mismatch = checkSum[index] != checkSumList[index];
		if (!mismatch)
			yield break;

		checkSumWarningShown = true;
		MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
		if (dlg == null)
			yield break;

		bool closed = false;
		dlg.Set("", ValtaNix.NTextManager.Instance.GetText("ERROR_REPLAY_CHECKSUM"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
			() => { closed = true; }, null, null, MessageBoxDlg.DlgTypeFlag.None, () => { closed = true; });
		dlg.Open();
		while (!closed)
			yield return null;
	}

	/// <summary>
	/// The replay map root that every phase hangs its objects on: the one already in the scene, or
	/// a new one with its recycle and effect parents.
	/// </summary>
	private IEnumerator LoadMapData()
	{
		if (ReplayMapMono.Instance == null)
		{
			GameObject map = new GameObject("ReplayMap");
			new GameObject("Recycle").transform.SetParent(map.transform, false);
			new GameObject("Fm").transform.SetParent(map.transform, false);
			map.AddComponent<ReplayMapMono>();
		}
		yield return null;
	}

	/// <summary>
	/// Imports the report as the battle replay does (sides, seeds, checksums), and starts at the
	/// air phase with the sides' starting state as the last turn.
	/// </summary>
	private IEnumerator InitReplay()
	{
		ReplayBattle battle = new ReplayBattle();
		battle.Prepare(flatReport);

		replayAttackers = battle.replayAttackers;
		replayDefenders = battle.replayDefenders;
		unionAttacker = battle.unionAttacker;
		unionDefender = battle.unionDefender;
		WellRand = battle.WellRand;
		WellRandTurn = battle.WellRandTurn;
		checkSumList = battle.checkSumList;
		for (int i = 0; i < checkSum.Length; ++i)
			checkSum[i] = i < battle.checkSum.Length ? battle.checkSum[i] : 0L;
		battleId = battle.BattleID;

		isRallyCombat = replayAttackers.Count > 1 || replayDefenders.Count > 1;
		isFinishedBattleAll = false;
		isNextBattleStep = false;
		firstStartCheck = false;
		checkSumWarningShown = false;
		lockChoiseGroup = false;
		selectedGroup = false;
		combatGroup = -1;
		Status = ReplayStatus.Play;
		CurStep = GameDefine.ReplayStep.AirDirectFighting;

		lastTurn = new BattleManager.Result.PerTurn(unionAttacker, unionDefender);
		GroupUnitsCount(lastTurn, true);
		yield return null;
	}

	/// <summary>
	/// Loads the radar models of both sides once, so the phases instantiate them without a stall.
	/// </summary>
	private IEnumerator PreLoading()
	{
		List<string> paths = new List<string>(m_AtkShipPath);
		paths.AddRange(m_DefShipPath);
		paths.AddRange(m_AtkUnitPath);
		paths.AddRange(m_DefUnitPath);
		paths.Add(m_AtkAircraftPath);
		paths.Add(m_DefAircraftPath);
		for (int i = 0; i < paths.Count; ++i)
		{
			Resources.Load<GameObject>(paths[i]);
			yield return null;
		}
	}

	/// <summary>
	/// Puts the ships and aircraft of both sides on the map (hidden until a phase places them),
	/// keyed by UID for the phases: ships by class (destroyer, frigate, the rest), aircraft as one
	/// model.
	/// </summary>
	private IEnumerator AttackerDefenderShow()
	{
		for (int side = 0; side < 2; ++side)
		{
			bool isAttacker = side == 0;
			BattleUser user = isAttacker ? unionAttacker : unionDefender;
			string[] shipPaths = isAttacker ? m_AtkShipPath : m_DefShipPath;

			for (int i = 0; i < user.m_ListShips.Count; ++i)
			{
				CombatShip ship = user.m_ListShips[i];
				if (ship == null || dicShips.ContainsKey(ship.GetUID()))
					continue;
				int shipClass = user.m_DestroyerList.Contains(ship) ? 0 : (user.m_FrigateList.Contains(ship) ? 1 : 2);
				GameObject shipObject = InstantiateReplayObject(shipPaths[shipClass]);
				if (shipObject == null)
					continue;
				shipObject.AddComponent<BattleShip>().Init(true, ship, ship.GetUID(), ship.GetKind(), isAttacker);
				dicShips.Add(ship.GetUID(), shipObject);
			}

			for (int i = 0; i < user.m_AircraftList.Count; ++i)
			{
				CombatAircraft aircraft = user.m_AircraftList[i];
				if (aircraft == null || dicAircrafts.ContainsKey(aircraft.GetUID()))
					continue;
				GameObject aircraftObject = InstantiateReplayObject(isAttacker ? m_AtkAircraftPath : m_DefAircraftPath);
				if (aircraftObject == null)
					continue;
				aircraftObject.AddComponent<BattleAircraft>().Init(true, aircraft, aircraft.GetUID(), aircraft.GetKind(), isAttacker);
				dicAircrafts.Add(aircraft.GetUID(), aircraftObject);
			}
			yield return null;
		}
	}

	private GameObject InstantiateReplayObject(string path)
	{
		GameObject prefab = Resources.Load<GameObject>(path);
		if (prefab == null)
			return null;
		GameObject replayObject = GameObject.Instantiate(prefab) as GameObject;
		replayObject.transform.SetParent(ReplayMapMono.Instance.transform, false);
		replayObject.SetActive(false);
		return replayObject;
	}

	/// <summary>
	/// Shows the outcome of the whole battle and, once it is closed, leaves for the territory.
	/// </summary>
	private IEnumerator FinishReplay()
	{
		HideBattleReplayDlg();
		useClickPopup = false;

		BattleReplayProgressDlg dlg = UIFormManager.Instance.GetUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg");
		if (dlg != null)
		{
			dlg.SetUser(GameDefine.ReplayStep.AFTER_BATTLE, unionAttacker, unionDefender, unionDefender.GetCarrierID() > 0L);
			dlg.Open();
			while (dlg.gameObject.activeSelf)
				yield return null;
		}

		GameMain.Instance.ChangeStage(typeof(TerritoryStage));
	}
}
