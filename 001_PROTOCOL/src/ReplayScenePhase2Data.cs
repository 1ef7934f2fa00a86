/*
 * Sets up the second replay phase when its scene loads, unless the manager reports that phase 2
 * has already ended. Awake registers this component with
 * ReplayManager.Instance.replayManager_2Phase and selects turn data. It spawns ship objects
 * through either the normal or the rally path, adds aircraft for bombing replays, attaches ships
 * and missiles to their plates, and picks the camera mode. m_AttackerData and m_DefenderData are
 * the shared state: each holds one side's ship dictionary, plate data and missile lists. The
 * missile lists are indexed by a ship's position in that dictionary times
 * ReplayManager_2Phase.m_siMissileMultiple. The camera methods replace m_CurCamera and pass the
 * new camera to every ship.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ReplayScenePhase2Data : MonoBehaviour
{
	/// <summary>
	/// Collects the attackers and targets of one camera view, both as UIDs and as scene transforms;
	/// the Add methods keep the transform lists free of repeats.
	/// </summary>
	public class FocusViewInfo
	{
		/// <summary>
		/// With implicit numbering eTypeSkill is 0, eTypeLastTurn 1, eTypeNormal 2 and eTypeMax 3,
		/// so eTypeFull and eTypeSink continue the sequence after eTypeMax.
		/// </summary>
		public enum eFocusViewType
		{
			eTypeSkill,
			eTypeLastTurn,
			eTypeNormal,
			eTypeMax,
			eTypeFull = 4,
			eTypeSink = 5,
		}

		/// <summary>
		/// Stays eTypeMax until a caller assigns a real view type.
		/// </summary>
		public FocusViewInfo.eFocusViewType m_eFocusViewType = FocusViewInfo.eFocusViewType.eTypeMax;

		public List<long> m_AttackerList = new List<long>();

		public List<long> m_TargetList = new List<long>();

		public List<Transform> m_AttackerTransformList = new List<Transform>();

		public List<Transform> m_TargetTransformList = new List<Transform>();

		/// <summary>
		/// Linear scan of the UID list; an empty list returns false, and repeated UIDs make no
		/// difference to the result.
		/// </summary>
		public bool IsAttacker(long lAttackerUID)
		{
			int i = 0;
			int count = this.m_AttackerList.Count;
			while (i < count)
			{
				if (this.m_AttackerList[i] == lAttackerUID)
				{
					return true;
				}
				i++;
			}
			return false;
		}

		/// <summary>
		/// Same linear membership test as IsAttacker, applied to the target UIDs.
		/// </summary>
		public bool IsTarget(long lTargetUID)
		{
			int i = 0;
			int count = this.m_TargetList.Count;
			while (i < count)
			{
				if (this.m_TargetList[i] == lTargetUID)
				{
					return true;
				}
				i++;
			}
			return false;
		}

		/// <summary>
		/// Appends the transform only if no equal entry is already present, so calling it twice
		/// with the same transform leaves one entry; each call costs a scan of the list.
		/// </summary>
		public void AddAttackerTransform(Transform attackerTransform)
		{
			int i = 0;
			int count = this.m_AttackerTransformList.Count;
			while (i < count)
			{
				if (this.m_AttackerTransformList[i] == attackerTransform)
				{
					return;
				}
				i++;
			}
			this.m_AttackerTransformList.Add(attackerTransform);
		}

		/// <summary>
		/// Same deduplicating append as AddAttackerTransform, applied to the target list.
		/// </summary>
		public void AddTargetTransform(Transform targetTransform)
		{
			int i = 0;
			int count = this.m_TargetTransformList.Count;
			while (i < count)
			{
				if (this.m_TargetTransformList[i] == targetTransform)
				{
					return;
				}
				i++;
			}
			this.m_TargetTransformList.Add(targetTransform);
		}

		/// <summary>
		/// Needs at least one attacker and exactly one target, e.g. 2 attackers and 1 target gives
		/// true. 2 targets gives false here and true from IsMultipleTargetView. With 0 attackers
		/// both methods return false.
		/// </summary>
		public bool IsFocusView()
		{
			return this.m_AttackerTransformList.Count > 0 && this.m_TargetTransformList.Count == 1;
		}

		public bool IsMultipleTargetView()
		{
			return this.m_AttackerTransformList.Count > 0 && this.m_TargetTransformList.Count > 1;
		}
	}

	/// <summary>
	/// Copied in Awake from the manager's m_NextReplayPhase2Type and used to choose what gets
	/// loaded.
	/// </summary>
	public ReplayManager_2Phase.EReplayPhase2Type m_eReplayType;

	/// <summary>
	/// Despite the name, LoadShipObject and LoadShipObjectRally fill this with the ally side's
	/// ships, plates and missiles, taken from GetAlly(m_lAllyUID), whichever side attacked.
	/// </summary>
	public BattleUserGameObjectData m_AttackerData = new BattleUserGameObjectData();

	/// <summary>
	/// Holds the enemy side's objects, taken from GetEnemy(m_lAllyUID).
	/// </summary>
	public BattleUserGameObjectData m_DefenderData = new BattleUserGameObjectData();

	/// <summary>
	/// Parent for the enemy side's plate root; Awake passes it as the defender parent to
	/// SetFightShipObject.
	/// </summary>
	public Transform m_EnemyPlateParent;

	/// <summary>
	/// Parent for the ally side's plate root, passed as the attacker parent.
	/// </summary>
	public Transform m_PlayerPlateParent;

	public Transform m_MissileParent;

	[SerializeField]
	public Transform sunPoint;

	[SerializeField]
	public Camera sceneCam;

	[SerializeField]
	public ReplayScenePhase2AircraftsData allyAircraftPlates;

	[SerializeField]
	public ReplayScenePhase2AircraftsData enemyAircaftPlates;

	/// <summary>
	/// Copied from the manager in Awake; GetAlly and GetEnemy use it to split each turn's users
	/// into the two sides.
	/// </summary>
	private long m_lAllyUID;

	public Camera m_ReplayCamera;

	public Camera m_ReplayCineCamera;

	public P2CineCameraController m_ReplayCineCamCon;

	public GameObject guideobj;

	public GameObject _rallyDummyParent;

	public Transform _mPlayerRallayParent;

	public Transform _mEnemyRallayParent;

	/// <summary>
	/// Refilled in Awake from the direct children of _mPlayerRallayParent, in child order.
	/// </summary>
	public List<Transform> _mPlayerRallayPonits = new List<Transform>();

	public List<Transform> _mEnemyRallayPonits = new List<Transform>();

	/// <summary>
	/// One plate parent per ally rally group; SetFightShipObject_Rally indexes it with the group
	/// index, so it needs at least as many entries as m_AttackerData.m_RallyPlateDatas.
	/// </summary>
	public List<Transform> m_PlayerRallyPlate = new List<Transform>();

	/// <summary>
	/// Enemy counterpart of m_PlayerRallyPlate, indexed by enemy rally group.
	/// </summary>
	public List<Transform> m_EnemyRallyPlate = new List<Transform>();

	/// <summary>
	/// The camera now rendering the replay. Ship loading passes it to GetShipObject, and
	/// ChangeCineCam or ChangeSkillCamera replace it.
	/// </summary>
	public Camera m_CurCamera;

	/// <summary>
	/// Records the mode last chosen by ChangeCineCam: true for the cinematic controller, false for
	/// the fixed replay camera.
	/// </summary>
	public bool m_bActiveCineCam;

	[Header("OrbitLoader")]
	public GameObject orbitPathObject;

	/// <summary>
	/// Cached in Awake only when orbitPathObject carries an OrbitPathManager. While set, it
	/// switches ship movement to the orbit variant and supplies the plate data used by
	/// LoadShipObject.
	/// </summary>
	private OrbitPathManager orbitPathManager;

	/// <summary>
	/// Clears rPoints and refills it with rParent's direct children in order, e.g. three children
	/// give three entries. Nothing changes when either argument is null.
	/// </summary>
	public void GetRallyPointsArray(Transform rParent, List<Transform> rPoints)
	{
		if (rParent != null && rPoints != null)
		{
			rPoints.Clear();
			for (int i = 0; i < rParent.childCount; i++)
			{
				rPoints.Add(rParent.GetChild(i).transform);
			}
		}
	}

	/// <summary>
	/// Expects plateParent's first child to hold one slot per ship, with each slot's first child
	/// being the ship object. For each rally point it creates a rally dummy at the first rally
	/// point and places one guide point under it at every ship's current position. It then moves
	/// the dummy to rally point j, carrying the formation along as child offsets. Each ship with
	/// ReplayShipMovement therefore gains one target per rally point, in rally point order.
	/// </summary>
	private void PlaceAllGuidePointToRalleyPT(Transform plateParent, GameObject gObj, GameObject _rallyDumPar, List<Transform> _rallyParent)
	{
		if (gObj != null && _rallyDumPar != null)
		{
			Vector3 centerPosition = new Vector3(0f, 0f, 0f);
			for (int i = 0; i < plateParent.childCount; i++)
			{
				Vector3 position = plateParent.GetChild(0).GetChild(i).transform.position;
				centerPosition += position;
			}
			centerPosition /= plateParent.childCount;
			for (int j = 0; j < _rallyParent.Count; j++)
			{
				GameObject rallyDummy = UnityEngine.Object.Instantiate<GameObject>(_rallyDumPar, _rallyParent[0].position, _rallyParent[0].rotation);
				for (int k = 0; k < plateParent.GetChild(0).childCount; k++)
				{
					GameObject shipObject = plateParent.GetChild(0).GetChild(k).GetChild(0).gameObject;
					ReplayShipMovement shipMovement = shipObject.GetComponent<ReplayShipMovement>();
					if (shipMovement != null && gObj != null)
					{
						GameObject guidePoint = UnityEngine.Object.Instantiate<GameObject>(gObj, shipObject.transform.position, Quaternion.identity, rallyDummy.transform);
						shipMovement.TargetRalleyList.Add(guidePoint.transform);
					}
				}
				rallyDummy.transform.position = _rallyParent[j].position;
				rallyDummy.transform.rotation = _rallyParent[j].rotation;
			}
		}
	}

	/// <summary>
	/// Returns at once when the manager reports phase 2 ended, so nothing is registered or spawned.
	/// The first ChangeCineCam call runs before ships are loaded and before orbitPathManager is
	/// cached, so it only sets the camera mode.
	/// </summary>
	private void Awake()
	{
		if (ReplayManager.Instance.replayManager_2Phase.m_bPhase2End)
		{
			return;
		}
		if (ReplayBattle.isRallyReplay)
		{
			this.ChangeCineCam(false);
		}
		else
		{
			this.ChangeCineCam(true);
		}
		if (this.orbitPathObject != null)
		{
			this.orbitPathManager = this.orbitPathObject.GetComponent<OrbitPathManager>();
		}
		// Registering this instance and its TransSnapshot on the manager lets manager code reach
		// the scene's data from here on.
		ReplayManager_2Phase replayManager_2Phase = ReplayManager.Instance.replayManager_2Phase;
		replayManager_2Phase.m_CurReplayScenePhase2Data = this;
		replayManager_2Phase.transSnapshot = base.GetComponent<TransSnapshot>();
		this.m_lAllyUID = replayManager_2Phase.m_lAllyUID;
		// Turn 0 belongs to the player's role as attacker and turn 1 to the other role, so the
		// pair swaps when the player defended; turn 2 feeds the ship-fight replay.
		BattleManager.Result.PerTurn attackerTurnData = (!replayManager_2Phase.IsPlayerAttacker) ? replayManager_2Phase.BattleResult.GetTurnData(1) : replayManager_2Phase.BattleResult.GetTurnData(0);
		BattleManager.Result.PerTurn defenderTurnData = (!replayManager_2Phase.IsPlayerAttacker) ? replayManager_2Phase.BattleResult.GetTurnData(0) : replayManager_2Phase.BattleResult.GetTurnData(1);
		BattleManager.Result.PerTurn turnData = replayManager_2Phase.BattleResult.GetTurnData(2);
		this.m_eReplayType = replayManager_2Phase.m_NextReplayPhase2Type;
		// Both sides are reset before the loaders add ships, aircraft and missiles to them.
		this.m_AttackerData.Init();
		this.m_DefenderData.Init();
		// Only bombing and ship-fight replays load anything here; any other type leaves both sides
		// as Init left them.
		switch (this.m_eReplayType)
		{
		case ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing:
			if (ReplayBattle.isRallyReplay)
			{
				this.LoadShipObjectRally();
			}
			else
			{
				// LoadShipObject reads ally ships from its first argument and enemy ships from its
				// second, falling back to the other turn when one is skipped.
				this.LoadShipObject(defenderTurnData, attackerTurnData);
			}
			// Aircraft are spawned only for a side whose turn was not skipped; the attacker turn
			// is read from the ally perspective and the defender turn from the enemy perspective.
			if (!attackerTurnData.isSkiped)
			{
				this.SetAircrafts(true, replayManager_2Phase, attackerTurnData);
			}
			if (!defenderTurnData.isSkiped)
			{
				this.SetAircrafts(false, replayManager_2Phase, defenderTurnData);
			}
			break;
		case ReplayManager_2Phase.EReplayPhase2Type.eTypeFightShip:
			if (ReplayBattle.isRallyReplay)
			{
				this.LoadShipObjectRally();
			}
			else
			{
				this.LoadShipObject(turnData, turnData);
			}
			break;
		}
		// Now that ships exist, they are attached to plates; isAwake true also gives each ship its
		// HP display and movement component and activates it.
		if (ReplayBattle.isRallyReplay)
		{
			this.SetFightShipObject_Rally(this.m_AttackerData, this.m_DefenderData, this.m_PlayerPlateParent, this.m_EnemyPlateParent, true);
		}
		else
		{
			ReplayScenePhase2Data.SetFightShipObject(this.m_AttackerData, this.m_DefenderData, this.m_PlayerPlateParent, this.m_EnemyPlateParent, true);
		}
		if (this.m_ReplayCineCamCon != null)
		{
			this.m_ReplayCineCamCon.SetShipsToCenterGroupList(this.m_AttackerData, this.m_DefenderData, false);
		}
		// Calls ChangeCineCam again for non-rally replays with an orbit path, because only now are
		// the ships loaded and orbitPathManager cached, so the orbit movement can start on real
		// ships.
		if (!ReplayBattle.isRallyReplay && this.orbitPathManager != null)
		{
			this.ChangeCineCam(true);
		}
		this.GetRallyPointsArray(this._mPlayerRallayParent, this._mPlayerRallayPonits);
		this.GetRallyPointsArray(this._mEnemyRallayParent, this._mEnemyRallayPonits);
		// Both aircraft plate roots are hidden at the end of setup, after SetAircrafts has already
		// filled them.
		this.allyAircraftPlates.gameObject.SetActive(false);
		this.enemyAircaftPlates.gameObject.SetActive(false);
		// Publishes the scene camera and sun to ReplayEnvironmentManager's static fields, only
		// when they are assigned.
		if (this.sceneCam != null)
		{
			ReplayEnvironmentManager.lensCamera = this.sceneCam;
			ReplayEnvironmentManager.sceneCamera = this.sceneCam;
		}
		if (this.sunPoint != null)
		{
			ReplayEnvironmentManager.sunPoint = this.sunPoint;
		}
	}

	/// <summary>
	/// Returns when both turns were skipped. If only one was skipped, the other supplies both
	/// sides, e.g. a skipped ally turn makes allyTurn and enemyTurn both enemyTurnData. With an
	/// orbit path, GetShipObject receives false for its third argument.
	/// </summary>
	private void LoadShipObject(BattleManager.Result.PerTurn allyTurnData, BattleManager.Result.PerTurn enemyTurnData)
	{
		if (allyTurnData.isSkiped && enemyTurnData.isSkiped)
		{
			return;
		}
		BattleManager.Result.PerTurn allyTurn = (!allyTurnData.isSkiped) ? allyTurnData : enemyTurnData;
		BattleManager.Result.PerTurn enemyTurn = (!enemyTurnData.isSkiped) ? enemyTurnData : allyTurnData;
		bool hasOrbitPath = false;
		if (this.orbitPathManager != null)
		{
			hasOrbitPath = true;
		}
		ReplayManager_2Phase.GetShipObject(false, allyTurn.GetAlly(this.m_lAllyUID).ships, !hasOrbitPath, ref this.m_AttackerData.m_PlateData, ref this.m_AttackerData.m_ShipObjects, this.m_CurCamera, ReplayManager.Instance.replayManager_2Phase.replayHeadUpDlg, false, null);
		ReplayManager_2Phase.GetShipObject(true, enemyTurn.GetEnemy(this.m_lAllyUID).ships, !hasOrbitPath, ref this.m_DefenderData.m_PlateData, ref this.m_DefenderData.m_ShipObjects, this.m_CurCamera, ReplayManager.Instance.replayManager_2Phase.replayHeadUpDlg, false, null);
		// Explosion effects and missiles are built after the ships, because SetFightShip later
		// pairs missile entries with ships by their position in m_ShipObjects.
		ReplayManager_2Phase.GetShipExplosionEffect(ReplayManager.Instance.objectManager, this.m_AttackerData.m_ShipObjects, false);
		ReplayManager_2Phase.GetShipExplosionEffect(ReplayManager.Instance.objectManager, this.m_DefenderData.m_ShipObjects, false);
		ReplayManager_2Phase.GetShipMissileObject(ReplayManager.Instance.objectManager, false, allyTurn.GetAlly(this.m_lAllyUID).ships, true, true, ReplayManager_2Phase.m_siMissileMultiple, ref this.m_AttackerData, false);
		ReplayManager_2Phase.GetShipMissileObject(ReplayManager.Instance.objectManager, true, enemyTurn.GetEnemy(this.m_lAllyUID).ships, true, true, ReplayManager_2Phase.m_siMissileMultiple, ref this.m_DefenderData, false);
		// The orbit manager gets both sides' ship transforms, and its plate data replaces what
		// GetShipObject wrote into the side data.
		if (this.orbitPathManager != null)
		{
			this.orbitPathManager.SetShips(Enumerable.ToList<Transform>(from p in this.m_AttackerData.m_ShipObjects.Values
			select p.transform), Enumerable.ToList<Transform>(from p in this.m_DefenderData.m_ShipObjects.Values
			select p.transform));
			this.m_AttackerData.m_PlateData = this.orbitPathManager.AttackerPlateData;
			this.m_DefenderData.m_PlateData = this.orbitPathManager.DefenderPlateData;
		}
		// Each aircraft plate set receives its opposing side's ships first: the ally plates get
		// the enemy ships first, and the enemy plates get the ally ships first.
		if (this.allyAircraftPlates != null)
		{
			this.allyAircraftPlates.SetShipsTransform(Enumerable.ToList<Transform>(from p in this.m_DefenderData.m_ShipObjects.Values
			select p.transform), Enumerable.ToList<Transform>(from p in this.m_AttackerData.m_ShipObjects.Values
			select p.transform));
		}
		if (this.enemyAircaftPlates != null)
		{
			this.enemyAircaftPlates.SetShipsTransform(Enumerable.ToList<Transform>(from p in this.m_AttackerData.m_ShipObjects.Values
			select p.transform), Enumerable.ToList<Transform>(from p in this.m_DefenderData.m_ShipObjects.Values
			select p.transform));
		}
	}

	/// <summary>
	/// Builds one plate data per rally group by calling GetShipObject once for each group. All
	/// groups of a side go into that side's single ship dictionary. Plate data is appended to
	/// m_RallyPlateDatas in group order, and entry i of m_RallyAllyShipsData or
	/// m_RallyEnemyShipsData must describe dummy group i.
	/// </summary>
	private void LoadShipObjectRally()
	{
		List<List<BattleManager.Result.Ship>> m_RallyAllyShipsDummy = ReplayManager.Instance.replayManager_2Phase.m_RallyAllyShipsDummy;
		List<List<BattleManager.Result.Ship>> m_RallyEnemyShipsDummy = ReplayManager.Instance.replayManager_2Phase.m_RallyEnemyShipsDummy;
		for (int i = 0; i < m_RallyAllyShipsDummy.Count; i++)
		{
			IReplayScenePhase2PlateData allyPlateData = null;
			List<BattleManager.Result.Ship> allyShips = m_RallyAllyShipsDummy[i];
			ReplayManager_2Phase.GetShipObject(false, allyShips, true, ref allyPlateData, ref this.m_AttackerData.m_ShipObjects, this.m_CurCamera, ReplayManager.Instance.replayManager_2Phase.replayHeadUpDlg, true, ReplayManager.Instance.replayManager_2Phase.m_RallyAllyShipsData[i]);
			this.m_AttackerData.m_RallyPlateDatas.Add(allyPlateData);
		}
		for (int j = 0; j < m_RallyEnemyShipsDummy.Count; j++)
		{
			IReplayScenePhase2PlateData enemyPlateData = null;
			List<BattleManager.Result.Ship> enemyShips = m_RallyEnemyShipsDummy[j];
			ReplayManager_2Phase.GetShipObject(true, enemyShips, true, ref enemyPlateData, ref this.m_DefenderData.m_ShipObjects, this.m_CurCamera, ReplayManager.Instance.replayManager_2Phase.replayHeadUpDlg, true, ReplayManager.Instance.replayManager_2Phase.m_RallyEnemyShipsData[j]);
			this.m_DefenderData.m_RallyPlateDatas.Add(enemyPlateData);
		}
		ReplayManager_2Phase.GetShipExplosionEffect(ReplayManager.Instance.objectManager, this.m_AttackerData.m_ShipObjects, false);
		ReplayManager_2Phase.GetShipExplosionEffect(ReplayManager.Instance.objectManager, this.m_DefenderData.m_ShipObjects, false);
		// Missiles are appended one group at a time in the same group order as the ships, keeping
		// missile lists and ship order aligned.
		for (int k = 0; k < m_RallyAllyShipsDummy.Count; k++)
		{
			List<BattleManager.Result.Ship> allyMissileShips = m_RallyAllyShipsDummy[k];
			ReplayManager_2Phase.GetShipMissileObject(ReplayManager.Instance.objectManager, false, allyMissileShips, true, true, ReplayManager_2Phase.m_siMissileMultiple, ref this.m_AttackerData, true);
		}
		for (int l = 0; l < m_RallyEnemyShipsDummy.Count; l++)
		{
			List<BattleManager.Result.Ship> enemyMissileShips = m_RallyEnemyShipsDummy[l];
			ReplayManager_2Phase.GetShipMissileObject(ReplayManager.Instance.objectManager, true, enemyMissileShips, true, true, ReplayManager_2Phase.m_siMissileMultiple, ref this.m_DefenderData, true);
		}
	}

	/// <summary>
	/// Works from the perspective of the side given by isAlly: user is that side and opponent is
	/// the other side in the same turn.
	/// </summary>
	private void SetAircrafts(bool isAlly, ReplayManager_2Phase replayManager2Phase, BattleManager.Result.PerTurn turnData)
	{
		BattleManager.Result.User user = (!isAlly) ? turnData.GetEnemy(this.m_lAllyUID) : turnData.GetAlly(this.m_lAllyUID);
		BattleManager.Result.User opponent = (!isAlly) ? turnData.GetAlly(this.m_lAllyUID) : turnData.GetEnemy(this.m_lAllyUID);
		Dictionary<long, ReplayScenePhase2Aircraft> aircraftObjects = (!isAlly) ? this.m_DefenderData.m_AircraftObjects : this.m_AttackerData.m_AircraftObjects;
		// Only the first ShowMaxAircraftCount aircraft in list order get scene objects; any beyond
		// that are never placed.
		List<BattleManager.Result.Aircraft> shownAircrafts = Enumerable.ToList<BattleManager.Result.Aircraft>(Enumerable.Take<BattleManager.Result.Aircraft>(user.aircrafts, ReplayBattle.ShowMaxAircraftCount));
		replayManager2Phase.GetAircraftObject(isAlly, shownAircrafts, ref aircraftObjects);
		ReplayScenePhase2AircraftsData aircraftPlates = (!isAlly) ? this.enemyAircaftPlates : this.allyAircraftPlates;
		// Plate slots go out consecutively, walking squadrons and their aircraft in order and
		// skipping any aircraft that is not shown or has no spawned object.
		int plateIndex = 0;
		for (int i = 0; i < user.squadrons.Count; i++)
		{
			BattleManager.Result.Squadron squadron = user.squadrons[i];
			List<BattleManager.Result.Aircraft> squadronAircrafts = (squadron == null) ? null : squadron.aircrafts;
			if (squadronAircrafts != null)
			{
				for (int j = 0; j < squadronAircrafts.Count; j++)
				{
					CombatAircraft aircraft = squadronAircrafts[j].aircraft;
					long uid = aircraft.GetUID();
					BattleManager.Result.Aircraft shownAircraft = Enumerable.FirstOrDefault<BattleManager.Result.Aircraft>(shownAircrafts, (BattleManager.Result.Aircraft p) => p.aircraft.GetUID() == uid);
					if (shownAircraft != null)
					{
						if (aircraftObjects.ContainsKey(uid))
						{
							ReplayScenePhase2Aircraft replayScenePhase2Aircraft = aircraftObjects[uid];
							if (!(replayScenePhase2Aircraft == null))
							{
								// The last argument marks dead aircraft. When SetAircraft refuses
								// the slot the aircraft object is hidden, but the slot index still
								// advances.
								if (!aircraftPlates.SetAircraft(isAlly, plateIndex, replayScenePhase2Aircraft.transform, !shownAircraft.IsAlive()))
								{
									replayScenePhase2Aircraft.SetActive(false);
								}
								plateIndex++;
							}
						}
					}
				}
			}
		}
		ReplayScenePhase2AircraftsData explosionPlates = (!isAlly) ? this.enemyAircaftPlates : this.allyAircraftPlates;
		// The water explosion count is the opponent's ship count plus 2 minus a third of it,
		// clamped to 3..9. Example: 6 ships gives 6 + 0 = 6; 12 ships gives 12 - 2 = 10, capped to
		// 9; 0 ships gives 2, raised to 3.
		int extraCount = 2 - opponent.ships.Count / 3;
		int waterExplosionCount = Math.Max(3, Math.Min(9, opponent.ships.Count + extraCount));
		explosionPlates.SetWaterExplosion(waterExplosionCount);
	}

	/// <summary>
	/// Applies SetFightShip to both sides, attacker plates under attackerPlateParent and defender
	/// plates under defenderPlateParent.
	/// </summary>
	public static void SetFightShipObject(BattleUserGameObjectData attacker, BattleUserGameObjectData defender, Transform attackerPlateParent, Transform defenderPlateParent, bool isAwake)
	{
		ReplayScenePhase2Data.SetFightShip(attackerPlateParent, attacker, isAwake);
		ReplayScenePhase2Data.SetFightShip(defenderPlateParent, defender, isAwake);
	}

	/// <summary>
	/// Clears each side's missile rotate list once, then lets each rally group append to it. Group
	/// i uses plate parent m_PlayerRallyPlate[i] or m_EnemyRallyPlate[i], and its ship list comes
	/// from the matching rally ship data.
	/// </summary>
	public void SetFightShipObject_Rally(BattleUserGameObjectData attacker, BattleUserGameObjectData defender, Transform attackerPlateParent, Transform defenderPlateParent, bool isAwake)
	{
		attacker.m_MissileRotateDatas.Clear();
		defender.m_MissileRotateDatas.Clear();
		for (int i = 0; i < attacker.m_RallyPlateDatas.Count; i++)
		{
			ReplayManager_2Phase.ReplayRallyShipData allyRallyData = ReplayManager.Instance.replayManager_2Phase.m_RallyAllyShipsData[i];
			ReplayScenePhase2Data.SetFightShip_Rally(this.m_PlayerRallyPlate[i], attacker.m_RallyPlateDatas[i], this.m_AttackerData.m_ShipObjects, allyRallyData.m_CurDataReplayShipList, attacker.m_MissileRotateObjects, attacker.m_MissileObjects, ref attacker.m_MissileRotateDatas, isAwake);
		}
		for (int j = 0; j < defender.m_RallyPlateDatas.Count; j++)
		{
			ReplayManager_2Phase.ReplayRallyShipData enemyRallyData = ReplayManager.Instance.replayManager_2Phase.m_RallyEnemyShipsData[j];
			ReplayScenePhase2Data.SetFightShip_Rally(this.m_EnemyRallyPlate[j], defender.m_RallyPlateDatas[j], this.m_DefenderData.m_ShipObjects, enemyRallyData.m_CurDataReplayShipList, defender.m_MissileRotateObjects, defender.m_MissileObjects, ref defender.m_MissileRotateDatas, isAwake);
		}
	}

	/// <summary>
	/// Clears the missile rotate list first, so it is left empty when the side has no plate data.
	/// Ships stay where they are; with isAwake they are linked to the movement component of plate
	/// slot shipIndex, in dictionary enumeration order.
	/// </summary>
	public static void SetFightShip(Transform plateParentTransform, BattleUserGameObjectData attacker, bool isAwake)
	{
		attacker.m_MissileRotateDatas.Clear();
		if (attacker.m_PlateData == null)
		{
			return;
		}
		if (attacker.m_PlateData.Root != null)
		{
			// worldPositionStays is false, so the plate root keeps its local offsets under the new
			// parent.
			attacker.m_PlateData.Root.SetParent(plateParentTransform, false);
		}
		int shipIndex = 0;
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator shipEnumerator = attacker.m_ShipObjects.GetEnumerator())
		{
			while (shipEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = shipEnumerator.Current.Value;
				if (isAwake)
				{
					Transform plateTransform = attacker.m_PlateData.PlateTransform(shipIndex);
					ship.SetHPDlg();
					ship.SetShipMovement(plateTransform.GetComponent<ReplayShipMovement>());
					ship.SetActive(true);
				}
				// A die camera is assigned only when the plate data has a camera transform for
				// this ship index.
				if (attacker.m_PlateData.CameraTransformLength > shipIndex)
				{
					ship.m_DieCamTransform = attacker.m_PlateData.CameraTransform(shipIndex);
				}
				Transform missileParent = ship.GetMissileParent();
				// Each ship owns m_siMissileMultiple consecutive entries, e.g. with a multiple of
				// 3 the third ship (index 2) uses entries 6, 7 and 8. Every missile list must
				// therefore hold at least ship count times the multiple entries, in ship order.
				for (int i = 0; i < ReplayManager_2Phase.m_siMissileMultiple; i++)
				{
					attacker.m_MissileRotateObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + i].transform.SetParent(missileParent, false);
					// The rotate holder starts hidden while its missile is activated under the
					// scale transform, so the missile shows only once the holder is enabled.
					attacker.m_MissileRotateObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + i].SetActive(false);
					ReplayScenePhase2MissileRotateData rotateData = attacker.m_MissileRotateObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + i].GetComponent<ReplayScenePhase2MissileRotateData>();
					ReplayScenePhase2MissileInfo missileInfo = attacker.m_MissileObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + i].Value;
					if (rotateData != null && missileInfo != null)
					{
						missileInfo.transform.SetParent(rotateData.m_MissileScaleTransform, false);
						missileInfo.gameObject.SetActive(true);
						rotateData.m_MissileRotateAni.SetMissileMoveInfo(missileInfo);
						attacker.m_MissileRotateDatas.Add(rotateData);
					}
					// Cannon fire objects are reparented even when the rotate data or missile info
					// for that entry is missing.
					attacker.m_CannonFireObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + i].transform.SetParent(missileParent, false);
				}
				shipIndex++;
			}
		}
	}

	/// <summary>
	/// Unlike SetFightShip, ship i of this group is reparented under plate slot i. Its missile
	/// entries come from its position in the side-wide dictionary, because missiles for all groups
	/// share one list per side.
	/// </summary>
	public static void SetFightShip_Rally(Transform plateParentTransform, IReplayScenePhase2PlateData plateData, Dictionary<long, ReplayScenePhase2Ship> shipDic, List<ReplayScenePhase2Ship> shipObjects, List<GameObject> missileRotateObjects, List<KeyValuePair<Damage, ReplayScenePhase2MissileInfo>> missileObjects, ref List<ReplayScenePhase2MissileRotateData> missileRotateDatas, bool isAwake)
	{
		if (plateData == null)
		{
			return;
		}
		if (plateData.Root != null)
		{
			plateData.Root.SetParent(plateParentTransform, false);
		}
		for (int i = 0; i < shipObjects.Count; i++)
		{
			ReplayScenePhase2Ship replayScenePhase2Ship = shipObjects[i];
			if (isAwake)
			{
				Transform plateTransform = plateData.PlateTransform(i);
				replayScenePhase2Ship.transform.SetParent(plateTransform, false);
				replayScenePhase2Ship.SetHPDlg();
				replayScenePhase2Ship.SetShipMovement(plateTransform.GetComponent<ReplayShipMovement>());
				replayScenePhase2Ship.SetActive(true);
			}
			if (plateData.CameraTransformLength > i)
			{
				replayScenePhase2Ship.m_DieCamTransform = plateData.CameraTransform(i);
			}
			// Linear search for the ship's UID in the dictionary. If the UID is absent, shipIndex
			// ends equal to the dictionary count.
			int shipIndex = 0;
			foreach (KeyValuePair<long, ReplayScenePhase2Ship> shipPair in shipDic)
			{
				if (shipPair.Key == replayScenePhase2Ship.GetUID())
				{
					break;
				}
				shipIndex++;
			}
			Transform missileParent = replayScenePhase2Ship.GetMissileParent();
			for (int j = 0; j < ReplayManager_2Phase.m_siMissileMultiple; j++)
			{
				missileRotateObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + j].transform.SetParent(missileParent, false);
				missileRotateObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + j].SetActive(false);
				ReplayScenePhase2MissileRotateData rotateData = missileRotateObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + j].GetComponent<ReplayScenePhase2MissileRotateData>();
				ReplayScenePhase2MissileInfo missileInfo = missileObjects[shipIndex * ReplayManager_2Phase.m_siMissileMultiple + j].Value;
				if (rotateData != null && missileInfo != null)
				{
					missileInfo.transform.SetParent(rotateData.m_MissileScaleTransform, false);
					missileInfo.gameObject.SetActive(true);
					rotateData.m_MissileRotateAni.SetMissileMoveInfo(missileInfo);
					missileRotateDatas.Add(rotateData);
				}
			}
		}
	}

	/// <summary>
	/// Starts every non-null ship's normal movement, attackers first then defenders.
	/// </summary>
	public static void StartShipMovement(BattleUserGameObjectData attacker, BattleUserGameObjectData defender)
	{
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator attackerEnumerator = attacker.m_ShipObjects.GetEnumerator())
		{
			while (attackerEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = attackerEnumerator.Current.Value;
				if (ship != null)
				{
					ship.StartShipMovement();
				}
			}
		}
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator defenderEnumerator = defender.m_ShipObjects.GetEnumerator())
		{
			while (defenderEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = defenderEnumerator.Current.Value;
				if (ship != null)
				{
					ship.StartShipMovement();
				}
			}
		}
	}

	/// <summary>
	/// Same traversal as StartShipMovement, but starts the orbit-driven movement used when an
	/// OrbitPathManager exists.
	/// </summary>
	public static void StartShipMovement_OrbitManager(BattleUserGameObjectData attacker, BattleUserGameObjectData defender)
	{
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator attackerEnumerator = attacker.m_ShipObjects.GetEnumerator())
		{
			while (attackerEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = attackerEnumerator.Current.Value;
				if (ship != null)
				{
					ship.StartShipMovement_OrbitManager();
				}
			}
		}
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator defenderEnumerator = defender.m_ShipObjects.GetEnumerator())
		{
			while (defenderEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = defenderEnumerator.Current.Value;
				if (ship != null)
				{
					ship.StartShipMovement_OrbitManager();
				}
			}
		}
	}

	/// <summary>
	/// Stops every non-null ship's movement on both sides.
	/// </summary>
	public static void StopShipMovement(BattleUserGameObjectData attacker, BattleUserGameObjectData defender)
	{
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator attackerEnumerator = attacker.m_ShipObjects.GetEnumerator())
		{
			while (attackerEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = attackerEnumerator.Current.Value;
				if (ship != null)
				{
					ship.StopShipMovement();
				}
			}
		}
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator defenderEnumerator = defender.m_ShipObjects.GetEnumerator())
		{
			while (defenderEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = defenderEnumerator.Current.Value;
				if (ship != null)
				{
					ship.StopShipMovement();
				}
			}
		}
	}

	/// <summary>
	/// In cinematic mode it starts ship movement (orbit or normal), opens the controller in group
	/// view and swaps the fixed camera for the cinematic one. Fixed mode stops movement and
	/// restores the fixed camera. Either way every ship receives the new m_CurCamera.
	/// </summary>
	public void ChangeCineCam(bool bCineCam)
	{
		this.m_bActiveCineCam = bCineCam;
		if (this.m_bActiveCineCam)
		{
			if (this.orbitPathManager != null)
			{
				this.orbitPathManager.StartRun();
				ReplayScenePhase2Data.StartShipMovement_OrbitManager(this.m_AttackerData, this.m_DefenderData);
			}
			else
			{
				ReplayScenePhase2Data.StartShipMovement(this.m_AttackerData, this.m_DefenderData);
			}
			this.m_ReplayCineCamCon.gameObject.SetActive(true);
			this.m_ReplayCineCamCon.ChangeCineCamState(P2CineCameraController.eCineCameraState.eTypeGroupView, true);
			// Update is called directly once so the group view applies now rather than on the
			// controller's next frame.
			this.m_ReplayCineCamCon.Update();
			this.m_ReplayCamera.gameObject.SetActive(false);
			this.m_ReplayCineCamera.gameObject.SetActive(true);
			this.m_CurCamera = this.m_ReplayCineCamera;
			using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator cineAttackerEnumerator = this.m_AttackerData.m_ShipObjects.GetEnumerator())
			{
				while (cineAttackerEnumerator.MoveNext())
				{
					ReplayScenePhase2Ship ship = cineAttackerEnumerator.Current.Value;
					if (ship != null)
					{
						ship.SetCurrentCamera(this.m_CurCamera);
					}
				}
			}
			using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator cineDefenderEnumerator = this.m_DefenderData.m_ShipObjects.GetEnumerator())
			{
				while (cineDefenderEnumerator.MoveNext())
				{
					ReplayScenePhase2Ship ship = cineDefenderEnumerator.Current.Value;
					if (ship != null)
					{
						ship.SetCurrentCamera(this.m_CurCamera);
					}
				}
				// Ends the cinematic branch so the fixed-camera code below runs only when bCineCam
				// is false.
				return;
			}
		}
		ReplayScenePhase2Data.StopShipMovement(this.m_AttackerData, this.m_DefenderData);
		this.m_ReplayCineCamCon.gameObject.SetActive(false);
		this.m_ReplayCamera.gameObject.SetActive(true);
		this.m_CurCamera = this.m_ReplayCamera;
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator fixedAttackerEnumerator = this.m_AttackerData.m_ShipObjects.GetEnumerator())
		{
			while (fixedAttackerEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = fixedAttackerEnumerator.Current.Value;
				if (ship != null)
				{
					ship.SetCurrentCamera(this.m_CurCamera);
				}
			}
		}
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator fixedDefenderEnumerator = this.m_DefenderData.m_ShipObjects.GetEnumerator())
		{
			while (fixedDefenderEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = fixedDefenderEnumerator.Current.Value;
				if (ship != null)
				{
					ship.SetCurrentCamera(this.m_CurCamera);
				}
			}
		}
	}

	/// <summary>
	/// Returns false for any input; the argument is not read.
	/// </summary>
	public bool CheckFocusView(ReplayScenePhase2Data.FocusViewInfo focusViewInfo)
	{
		return false;
	}

	/// <summary>
	/// Hides the current camera and shows skillCamera, which becomes m_CurCamera until
	/// ChangeCineCam is called again. Every ship gets the skill camera, but HP popups change only
	/// for ships that are alive with durability above 0; other popups are left as they were.
	/// </summary>
	public void ChangeSkillCamera(Camera skillCamera, bool bHideHpHeadUp)
	{
		if (this.m_CurCamera.gameObject.activeSelf)
		{
			this.m_CurCamera.gameObject.SetActive(false);
		}
		if (!skillCamera.gameObject.activeSelf)
		{
			skillCamera.gameObject.SetActive(true);
		}
		this.m_CurCamera = skillCamera;
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator attackerEnumerator = this.m_AttackerData.m_ShipObjects.GetEnumerator())
		{
			while (attackerEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = attackerEnumerator.Current.Value;
				if (ship != null)
				{
					ship.SetCurrentCamera(skillCamera);
					if (ship.IsAlive() && ship.GetCurDurability() > 0)
					{
						ship.m_HPDlg.showPopup(!bHideHpHeadUp);
					}
				}
			}
		}
		using (Dictionary<long, ReplayScenePhase2Ship>.Enumerator defenderEnumerator = this.m_DefenderData.m_ShipObjects.GetEnumerator())
		{
			while (defenderEnumerator.MoveNext())
			{
				ReplayScenePhase2Ship ship = defenderEnumerator.Current.Value;
				if (ship != null)
				{
					ship.SetCurrentCamera(skillCamera);
					if (ship.IsAlive() && ship.GetCurDurability() > 0)
					{
						ship.m_HPDlg.showPopup(!bHideHpHeadUp);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the opposing side's root: defendersRoot for an attacker and attackersRoot otherwise.
	/// It reads orbitPathManager, which is set only when orbitPathObject has an OrbitPathManager.
	/// </summary>
	public Transform GetTargetShipRoot(bool isAttacker)
	{
		if (isAttacker)
		{
			return this.orbitPathManager.defendersRoot;
		}
		return this.orbitPathManager.attackersRoot;
	}
}
