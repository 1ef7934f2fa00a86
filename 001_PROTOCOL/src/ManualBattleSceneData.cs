/*
 * Builds and drives the 3D scene for a manual battle. InitManualSceneData reads the battle held by
 * ManualBattleManager, clears both sides' BattleUserGameObjectData, and fills them with ship,
 * missile, explosion and aircraft objects. The player's side always goes into m_AttackerData and
 * the opponent's into m_DefenderData. Later calls do several jobs: they group attacker ships for
 * turn-by-turn targeting, switch between the normal, cinematic and skill cameras, and pass focus
 * targets to the cine camera controller. The camera methods and ShipPickingOff only act on the
 * dictionaries that InitManualSceneData has filled, so it must run before them.
 */
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;

using DEFINE;

using System.Linq;

public class ManualBattleSceneData : MonoBehaviour
{
	public Transform m_EnemyPlateParent;
	public Transform m_PlayerPlateParent;
	public Transform m_MissileParent;

	/// <summary>
	/// Rebuilt by SetPhaseDefenderShip with only the defender ships still alive at that moment.
	/// </summary>
	public List<ReplayScenePhase2Ship> m_CurPhaseDefenderShips = new List<ReplayScenePhase2Ship>();

	[HideInInspector]
	public BattleUserGameObjectData m_AttackerData = new BattleUserGameObjectData();
	[HideInInspector]
	public BattleUserGameObjectData m_DefenderData = new BattleUserGameObjectData();

	public Transform sunPoint;
	public Camera sceneCam;

	public ReplayScenePhase2AircraftsData allyAircraftPlates;
	public ReplayScenePhase2AircraftsData enemyAircaftPlates;
	/// <summary>
	/// Copied from the manual battle at init; SetAircrafts uses it to tell which user in a turn's
	/// data belongs to which side.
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
	/// The camera currently rendering the battle; every ship is given this camera whenever it
	/// changes, and it is passed to ship creation.
	/// </summary>
	public Camera m_CurCamera;
	public bool m_bActiveCineCam;
	public GameObject orbitPathObject;

	public List<Transform> _mPlayerRallayPonits = new List<Transform>();
	public List<Transform> _mEnemyRallayPonits = new List<Transform>();

	/// <summary>
	/// Optional; when the orbit path object carries this component, ships are created in orbit
	/// mode, plate data comes from it and the cinematic view uses orbit movement.
	/// </summary>
	private OrbitPathManager orbitPathManager;

	private BattleReplayDlg02 m_BattleReplayDlg;

	/// <summary>
	/// ChangeCineCam(false) runs before any ships exist, so its loops do nothing here and only the
	/// normal camera gets switched on; m_ReplayCineCamCon and both replay cameras must already be
	/// assigned.
	/// </summary>
	private void Awake()
	{
		ChangeCineCam(false);

		if (orbitPathObject != null)
		{
			orbitPathManager = orbitPathObject.GetComponent<OrbitPathManager>();
		}
		if (sunPoint != null)
		{
			ReplayEnvironmentManager.sunPoint = sunPoint;
		}
		if (sceneCam != null)
		{
			ReplayEnvironmentManager.sceneCamera = sceneCam;
		}

		if(sceneCam != null)
        {
			ReplayEnvironmentManager.lensCamera = sceneCam;
		}
	}

	public void InitManualSceneData()
	{
		var manualBattle = ManualBattleManager.Instance.manualBattle;
		ManualBattleManager.Instance.m_CurManualBattleSceneData = this;

		m_lAllyUID = manualBattle.m_lAllyUID;

		// Turn data index 0 is used for the player when the player attacks and index 1 otherwise,
		// so the ally and enemy turns stay swapped consistently with IsPlayerAttacker.
		var curAllyResultTurn = manualBattle.IsPlayerAttacker ? manualBattle.BattleResult.GetTurnData(0) : manualBattle.BattleResult.GetTurnData(1);
		var curEnemyResultTurn = manualBattle.IsPlayerAttacker ? manualBattle.BattleResult.GetTurnData(1) : manualBattle.BattleResult.GetTurnData(0);
		// Both sides are cleared before loading so that a second init does not keep objects from
		// the previous scene.
		m_AttackerData.Init();
		m_DefenderData.Init();

		// Other phase types load no ships, yet SetFightShipObject below still runs on the empty
		// data.
		switch (manualBattle.m_NextReplayPhase2Type)
		{
			case ReplayManager_2Phase.EReplayPhase2Type.eTypeAircraftBombing:
				LoadShipObject(manualBattle.m_AllyResultShips, manualBattle.m_EnemyResultShips);

				// A side whose turn was skipped gets no aircraft objects at all.
				if (!curAllyResultTurn.isSkiped)
					SetAircrafts(true, manualBattle, curAllyResultTurn);
				if (!curEnemyResultTurn.isSkiped)
					SetAircrafts(false, manualBattle, curEnemyResultTurn);

				break;
			case ReplayManager_2Phase.EReplayPhase2Type.eTypeFightShip:
				LoadShipObject(manualBattle.m_AllyResultShips, manualBattle.m_EnemyResultShips);
				break;
		}
		// This runs after the ships exist, and the aircraft plates are hidden right after setup,
		// so they stay hidden until something else turns them on.
		ReplayScenePhase2Data.SetFightShipObject(m_AttackerData, m_DefenderData, m_PlayerPlateParent, m_EnemyPlateParent, true);

		allyAircraftPlates.gameObject.SetActive(false);
		enemyAircaftPlates.gameObject.SetActive(false);

		if (m_ReplayCineCamCon != null)
			m_ReplayCineCamCon.SetShipsToCenterGroupList(m_AttackerData, m_DefenderData, false);

		// Rally point lists are refilled on every init from the current children of their parents.
		GetRallyPointsArray(_mPlayerRallayParent, _mPlayerRallayPonits);
		GetRallyPointsArray(_mEnemyRallayParent, _mEnemyRallayPonits);
	}

	/// <summary>
	/// Creates each side's ships first, then their missiles and explosion effects, because those
	/// calls read the m_ShipObjects that the ship call has just filled.
	/// </summary>
	private void LoadShipObject(List<BattleManager.Result.Ship> allyResultShips, List<BattleManager.Result.Ship> enemyResultShips)
	{
		m_BattleReplayDlg = ManualBattleManager.Instance.manualBattle.m_BattleReplayDlg;
		// GetShipObject receives false for its third argument whenever an orbit path manager
		// exists, and true otherwise.
		bool isCineCamMode = false;
		if (orbitPathManager != null)
		{
			isCineCamMode = true;
		}
		ManualBattle.GetShipObject(false, allyResultShips, !isCineCamMode, ref m_AttackerData.m_PlateData, ref m_AttackerData.m_ShipObjects, m_CurCamera, m_BattleReplayDlg);
		ReplayManager_2Phase.GetShipMissileObject(ManualBattleManager.Instance.objectManager, false, allyResultShips, true, true, ReplayManager_2Phase.m_siMissileMultiple, ref m_AttackerData);
		ReplayManager_2Phase.GetShipExplosionEffect(ManualBattleManager.Instance.objectManager, m_AttackerData.m_ShipObjects);
		ManualBattle.GetShipObject(true, enemyResultShips, !isCineCamMode, ref m_DefenderData.m_PlateData, ref m_DefenderData.m_ShipObjects, m_CurCamera, m_BattleReplayDlg);
		ReplayManager_2Phase.GetShipMissileObject(ManualBattleManager.Instance.objectManager, true, enemyResultShips, true, true, ReplayManager_2Phase.m_siMissileMultiple, ref m_DefenderData);
		ReplayManager_2Phase.GetShipExplosionEffect(ManualBattleManager.Instance.objectManager, m_DefenderData.m_ShipObjects);

		if (orbitPathManager != null)
		{
			orbitPathManager.SetShips(m_AttackerData.m_ShipObjects.Values.Select(p => p.transform).ToList(), m_DefenderData.m_ShipObjects.Values.Select(p => p.transform).ToList());
			// In orbit mode the plate data returned by GetShipObject is replaced with the orbit
			// manager's plates.
			m_AttackerData.m_PlateData = orbitPathManager.AttackerPlateData;
			m_DefenderData.m_PlateData = orbitPathManager.DefenderPlateData;
		}

		if (allyAircraftPlates != null)
		{
			// Each aircraft plate receives the opposing side's ship transforms as its first list
			// and its own side's as the second.
			allyAircraftPlates.SetShipsTransform(
				 m_DefenderData.m_ShipObjects.Values.Select(p => p.transform).ToList(),
				 m_AttackerData.m_ShipObjects.Values.Select(p => p.transform).ToList()
				 );
		}
		if (enemyAircaftPlates != null)
		{
			enemyAircaftPlates.SetShipsTransform(
				 m_AttackerData.m_ShipObjects.Values.Select(p => p.transform).ToList(),
				 m_DefenderData.m_ShipObjects.Values.Select(p => p.transform).ToList()
				 );
		}
	}

	/// <summary>
	/// Creates aircraft objects for one side from a turn result and places them on that side's
	/// aircraft plate; isAlly selects which user, object dictionary and plate are used.
	/// </summary>
	private void SetAircrafts(bool isAlly, ManualBattle manualBattle, BattleManager.Result.PerTurn turnData)
	{
		var allyUser = isAlly ? turnData.GetAlly(m_lAllyUID) : turnData.GetEnemy(m_lAllyUID);
		var enemyUser = isAlly ? turnData.GetEnemy(m_lAllyUID) : turnData.GetAlly(m_lAllyUID);

		var allyObjectList = isAlly ? m_AttackerData.m_AircraftObjects : m_DefenderData.m_AircraftObjects;

		var maxAircraftCount = ReplayBattle.ShowMaxAircraftCount;
		// Only the first ShowMaxAircraftCount aircraft get objects; squadron aircraft outside this
		// list are skipped below.
		var aircraftList = allyUser.aircrafts.Take(maxAircraftCount).ToList();
		manualBattle.GetAircraftObject(isAlly, aircraftList, ref allyObjectList);

		var allyPlate = isAlly ? allyAircraftPlates : enemyAircaftPlates;

		var index = 0;
		for (var i = 0; i < allyUser.squadrons.Count; i++)
		{
			var squadron = allyUser.squadrons[i];
			if (squadron == null || squadron.aircrafts == null)
				continue;

			for (var j = 0; j < squadron.aircrafts.Count; j++)
			{
				var aircraft = squadron.aircrafts[j].aircraft;
				var uid = aircraft.GetUID();

				var resultAircraft = aircraftList.FirstOrDefault(p => p.aircraft.GetUID() == uid);

				if (resultAircraft == null)
					continue;

				if (!allyObjectList.ContainsKey(uid))
					continue;

				var allyObject = allyObjectList[uid];
				if (allyObject == null)
					continue;

				// Outside rally replay the plate slot is fixed by position, four per squadron;
				// squadron 1, aircraft 2 gives slot 1*4+2 = 6, and skipped aircraft leave their
				// slots empty.
				if (!ReplayBattle.isRallyReplay)
                {
					index = i * 4 + j;
				}

				// When the plate refuses the slot, the aircraft object is hidden rather than
				// removed from the dictionary.
				if (!allyPlate.SetAircraft(isAlly, index, allyObject.transform, !resultAircraft.IsAlive()))
					allyObject.SetActive(false);

                // In rally replay, slots are packed in order instead: the counter advances only
                // for aircraft that reached this point, so skipped ones use no slot.
                if (ReplayBattle.isRallyReplay)
                {
					index++;
				}
			}
		}

		// The water explosion count is built from the enemy's ship count with integer division and
		// then clamped to 3..9: 6 ships give 2-2=0, so 6; 0 ships give 2, raised to 3; 12 ships
		// give 12-2=10, lowered to 9.
		var extraExplosionCount = 2 - enemyUser.ships.Count / 3;
		allyPlate.SetWaterExplosion(Mathf.Max(3, Mathf.Min(9, enemyUser.ships.Count + extraExplosionCount)));
	}

	/// <summary>
	/// Turns picking off on every ship of both sides; the second argument is false here, unlike in
	/// the camera switch.
	/// </summary>
	public void ShipPickingOff()
	{
		var allyEnumerator = m_AttackerData.m_ShipObjects.GetEnumerator();
		while (allyEnumerator.MoveNext())
		{
			var ship = allyEnumerator.Current.Value;
			ship.SetActivePicking(false, false);
		}
		var enemyEnumerator = m_DefenderData.m_ShipObjects.GetEnumerator();
		while (enemyEnumerator.MoveNext())
		{
			var ship = enemyEnumerator.Current.Value;
			ship.SetActivePicking(false, false);
		}
	}

	/// <summary>
	/// Splits the attacker ships into ManualBattleGroups in a fixed order: carriers, then sub
	/// battle, then battle. Group indices run from 0 and skip empty classes, so 2 sub battle ships
	/// and 3 battle ships give group 0 and group 1. Ships of any other class are left out, and the
	/// list passed in is cleared first.
	/// </summary>
	public void SetPhaseAttackerShip(ref List<ManualBattleGroup> manualBattleGroupList)
	{
		manualBattleGroupList.Clear();

		List<ReplayScenePhase2Ship> battleShipList = new List<ReplayScenePhase2Ship>();
		List<ReplayScenePhase2Ship> subBattleShipList = new List<ReplayScenePhase2Ship>();
		List<ReplayScenePhase2Ship> carrierShipList = new List<ReplayScenePhase2Ship>();

		var groupIndex = 0;

		var enumerator = m_AttackerData.m_ShipObjects.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var ship = enumerator.Current.Value;

			if (ship.m_eShipClass == DEFINE.GameDefine.eSHIP_CLASS_TYPE.eTypeBattle)
			{
				battleShipList.Add(ship);
			}
			else if (ship.m_eShipClass == DEFINE.GameDefine.eSHIP_CLASS_TYPE.eTypeSubBattle)
			{
				subBattleShipList.Add(ship);
			}
			else if (ship.m_eShipClass == DEFINE.GameDefine.eSHIP_CLASS_TYPE.eTypeCarrier)
			{
				carrierShipList.Add(ship);
			}
		}

		if (carrierShipList.Count > 0)
		{
			manualBattleGroupList.Add(new ManualBattleGroup(groupIndex, carrierShipList));
			groupIndex++;
		}

		if (subBattleShipList.Count > 0)
		{
			manualBattleGroupList.Add(new ManualBattleGroup(groupIndex, subBattleShipList));
			groupIndex++;
		}

		if (battleShipList.Count > 0)
		{
			manualBattleGroupList.Add(new ManualBattleGroup(groupIndex, battleShipList));
			groupIndex++;
		}
	}

	public void SetPhaseDefenderShip()
	{
		m_CurPhaseDefenderShips.Clear();

		var enumerator = m_DefenderData.m_ShipObjects.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var ship = enumerator.Current.Value;
			if (!ship.IsAlive())
				continue;

			m_CurPhaseDefenderShips.Add(ship);
		}

	}

	/// <summary>
	/// Copies only direct children, in sibling order, into rPoints after clearing it; when either
	/// argument is null the list is left as it was.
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
	/// For each rally point, clones the dummy at the first rally point and adds a guide under it at
	/// each ship's position, for ships that have ReplayShipMovement. It then moves the clone to the
	/// rally point, so the guides keep their spacing from the ships, shifted and turned by the
	/// offset between rally point 0 and that point.
	/// </summary>
	private void PlaceAllGuidePointToRalleyPT(Transform plateParent, GameObject gObj, GameObject _rallyDumPar, List<Transform> _rallyParent)
	{
		if (gObj != null && _rallyDumPar != null)
		{
			Vector3 tGroupCenter = new Vector3(0, 0, 0);

			for (int i = 0; i < plateParent.childCount; i++)
			{
				var ship = plateParent.GetChild(0).GetChild(i).transform.position;
				tGroupCenter += ship;
			}
			tGroupCenter /= plateParent.childCount;

			for (int i = 0; i < _rallyParent.Count; i++)
			{
				GameObject tRallyPoint = GameObject.Instantiate(_rallyDumPar, _rallyParent[0].position, _rallyParent[0].rotation);
		
				for(int k =0; k < plateParent.GetChild(0).childCount; k++) //0 = Player team
				{
					GameObject ShipObject = plateParent.GetChild(0).GetChild(k).GetChild(0).gameObject;
					ReplayShipMovement tMove = ShipObject.GetComponent<ReplayShipMovement>();

					if (tMove != null && gObj != null)
					{
						GameObject tempGuideObj = GameObject.Instantiate(gObj, ShipObject.transform.position, Quaternion.identity, tRallyPoint.transform);
						tMove.TargetRalleyList.Add(tempGuideObj.transform);
					}
				}

				tRallyPoint.transform.position = _rallyParent[i].position;
				tRallyPoint.transform.rotation = _rallyParent[i].rotation;
			}
		}
	}

	/// <summary>
	/// Ignored while the cine controller is running a focus view, so a focus shot cannot be cut off
	/// halfway.
	/// </summary>
	public void ToggleCineView()
	{
		if (m_ReplayCineCamCon.IsRunFocusView())
			return;

		ChangeCineCam(!m_bActiveCineCam);
	}

	/// <summary>
	/// Shows either the cinematic or the normal view and tells every ship which camera is current.
	/// m_ReplayCineCamCon must be assigned, since both branches use it without a null check.
	/// </summary>
	public void ChangeCineCam(bool bCineCam)
	{
		m_bActiveCineCam = bCineCam;

		if (m_bActiveCineCam)
		{
			if (orbitPathManager != null)
			{
				orbitPathManager.StartRun();
				ReplayScenePhase2Data.StartShipMovement_OrbitManager(m_AttackerData, m_DefenderData);
			}
			else
			{
				ReplayScenePhase2Data.StartShipMovement(m_AttackerData, m_DefenderData);
			}

			m_ReplayCineCamCon.gameObject.SetActive(true);
			m_ReplayCineCamCon.ChangeCineCamState(P2CineCameraController.eCineCameraState.eTypeGroupView, true);
			// Update is called directly so that the controller runs once in group view right away,
			// before the cameras swap below.
			m_ReplayCineCamCon.Update();

			m_ReplayCamera.gameObject.SetActive(false);
			m_ReplayCineCamera.gameObject.SetActive(true);

			m_CurCamera = m_ReplayCineCamera;

			{
				var enumerator = m_AttackerData.m_ShipObjects.GetEnumerator();
				while (enumerator.MoveNext())
				{
					var targetShip = enumerator.Current.Value;
					if (targetShip != null)
					{
						targetShip.SetCurrentCamera(m_CurCamera);

						// In the cinematic view, attack lines are cleared for living attackers
						// that hold a living target, unless the player clicked that ship.
						if (targetShip.IsAlive() && targetShip.m_CurTargetShip != null && targetShip.m_CurTargetShip.IsAlive() && !targetShip.m_bClickShip)
						{
							targetShip.ClearAttackLine(true);
						}
					}
				}
			}
			{
				var enumerator = m_DefenderData.m_ShipObjects.GetEnumerator();
				while (enumerator.MoveNext())
				{
					var targetShip = enumerator.Current.Value;
					if (targetShip != null)
						targetShip.SetCurrentCamera(m_CurCamera);
				}
			}
		}
		else
		{
			ReplayScenePhase2Data.StopShipMovement(m_AttackerData, m_DefenderData);

			m_ReplayCineCamCon.gameObject.SetActive(false);
			m_ReplayCamera.gameObject.SetActive(true);

			m_CurCamera = m_ReplayCamera;

			{
				var enumerator = m_AttackerData.m_ShipObjects.GetEnumerator();
				while (enumerator.MoveNext())
				{
					var targetShip = enumerator.Current.Value;
					if (targetShip != null)
					{
						targetShip.SetCurrentCamera(m_CurCamera);

						// Coming back to the normal view, each living attacker with a living
						// target gets its click flag reset and its attack line redrawn to that
						// target, and picking is set on both ships.
						if (targetShip.IsAlive() && targetShip.m_CurTargetShip != null && targetShip.m_CurTargetShip.IsAlive())
						{
							targetShip.m_bClickShip = false;
							targetShip.SetTargetAttackLine(targetShip.m_CurTargetShip, false);
							targetShip.SetActivePicking(false, true);
							targetShip.m_CurTargetShip.SetActivePicking(false, true);
						}
					}
				}
			}
			{
				var enumerator = m_DefenderData.m_ShipObjects.GetEnumerator();
				while (enumerator.MoveNext())
				{
					var targetShip = enumerator.Current.Value;
					if (targetShip != null)
						targetShip.SetCurrentCamera(m_CurCamera);
				}
			}
		}

		// The dialog is only known after LoadShipObject, so the call from Awake skips this; ship
		// group buttons show only in the normal view.
		if (m_BattleReplayDlg != null)
		{
			m_BattleReplayDlg.SetTextChangeCameraButton();
			m_BattleReplayDlg.ShowShipGroupButtons(!m_bActiveCineCam);
		}
	}

	/// <summary>
	/// Returns true only when the cinematic view is active and the info was handed to the cine
	/// controller; a single-focus view passes only the first target.
	/// </summary>
	public bool CheckFocusView(ReplayScenePhase2Data.FocusViewInfo focusViewInfo)
	{
		if (!m_bActiveCineCam)
			return false;

		if (focusViewInfo.IsFocusView())
		{
			m_ReplayCineCamCon.SetFocusViewTarget(focusViewInfo.m_AttackerTransformList, focusViewInfo.m_TargetTransformList[0]);
			return true;
		}
		else if (focusViewInfo.IsMultipleTargetView())
		{
			m_ReplayCineCamCon.SetMultipleTargetView(focusViewInfo.m_AttackerTransformList, focusViewInfo.m_TargetTransformList);
			return true;
		}
		return false;
	}
	public bool CheckFocusView_New(ReplayScenePhase2Ship attackerShip, ReplayScenePhase2Data.FocusViewInfo focusViewInfo)
	{
		if (!m_bActiveCineCam)
			return false;

		// Only attacks whose first AttackData entry is of the normal or spell kind can drive the
		// cinematic camera here; m_AttackData must have at least one entry.
		if (attackerShip.GetCurTurnDamage().m_AttackData[0].m_eSkillKind != GameDefine.eSHIP_SKILL_KIND.normal && attackerShip.GetCurTurnDamage().m_AttackData[0].m_eSkillKind != GameDefine.eSHIP_SKILL_KIND.spell)
			return false;

		// The normal focus type is treated as a multiple-target view and is checked before the
		// single-focus case.
		if (focusViewInfo.m_eFocusViewType == ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeNormal)
		{
			m_ReplayCineCamCon.SetMultipleTargetView(focusViewInfo.m_AttackerTransformList, focusViewInfo.m_TargetTransformList);
			return true;
		}
		else if (focusViewInfo.IsFocusView())
		{
			m_ReplayCineCamCon.SetFocusViewTarget(focusViewInfo.m_AttackerTransformList, focusViewInfo.m_TargetTransformList[0]);
			return true;
		}
		else if (focusViewInfo.IsMultipleTargetView())
		{
			m_ReplayCineCamCon.SetMultipleTargetView(focusViewInfo.m_AttackerTransformList, focusViewInfo.m_TargetTransformList);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Hides the current camera, makes the skill camera current for all ships, and shows or hides
	/// HP popups on living ships with durability above zero. The previous camera is not restored
	/// here; a later ChangeCineCam sets it again.
	/// </summary>
	public void ChangeSkillCamera(Camera skillCamera, bool bHideHpHeadUp)
	{
		if (m_CurCamera.gameObject.activeSelf)
			m_CurCamera.gameObject.SetActive(false);
		if (!skillCamera.gameObject.activeSelf)
			skillCamera.gameObject.SetActive(true);

		m_CurCamera = skillCamera;
		{
			var enumerator = m_AttackerData.m_ShipObjects.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var targetShip = enumerator.Current.Value;
				if (targetShip != null)
				{
					targetShip.SetCurrentCamera(skillCamera);
					if (targetShip.IsAlive() && targetShip.GetCurDurability() > 0)
						targetShip.m_HPDlg.showPopup(!bHideHpHeadUp);
				}
			}
		}
		{
			var enumerator = m_DefenderData.m_ShipObjects.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var targetShip = enumerator.Current.Value;
				if (targetShip != null)
				{
					targetShip.SetCurrentCamera(skillCamera);
					if (targetShip.IsAlive() && targetShip.GetCurDurability() > 0)
						targetShip.m_HPDlg.showPopup(!bHideHpHeadUp);
				}
			}
		}
	}

	/// <summary>
	/// Returns the root of the opposing side, so an attacker gets the defenders' root; it needs the
	/// orbit path manager to exist.
	/// </summary>
	public Transform GetTargetShipRoot(bool isAttacker)
	{
		if (isAttacker)
			return orbitPathManager.defendersRoot;
		
		return orbitPathManager.attackersRoot;
	}
}

/// <summary>
/// One targeting group of the player's ships, all of one class, sharing a group index that each
/// member ship is tagged with.
/// </summary>
public class ManualBattleGroup
{
	public int m_iGroupIndex;

	public DEFINE.GameDefine.eSHIP_CLASS_TYPE m_eShipClass;
	public ReplayScenePhase2Ship m_GroupTargetShip;
	public ReplayScenePhase2Ship m_GroupNextTargetShip;
	public List<ReplayScenePhase2Ship> m_GroupShipList = new List<ReplayScenePhase2Ship>();

	/// <summary>
	/// The list is copied, so later changes to the caller's list do not affect the group. With an
	/// empty list, m_eShipClass keeps its default value.
	/// </summary>
	public ManualBattleGroup(int iGroupIndex, List<ReplayScenePhase2Ship> groupShipList)
	{
		m_iGroupIndex = iGroupIndex;

		m_GroupShipList.Clear();
		m_GroupShipList.AddRange(groupShipList);
		for (int i = 0; i < m_GroupShipList.Count; i++)
		{
			m_GroupShipList[i].SetGroupIndex(m_iGroupIndex);
			m_GroupShipList[i].SetActivePicking(false, false);
		}

		m_GroupTargetShip = null;
		m_GroupNextTargetShip = null;

		if (m_GroupShipList.Count > 0)
			m_eShipClass = m_GroupShipList[0].GetCombatShip().m_eShipClass;
	}

	/// <summary>
	/// For each living ship, a living queued next target replaces the current one, and a dead
	/// current target is dropped together with its line. The queue is then cleared, and a ship left
	/// without a target gets a random one from targetShipList. Every living ship is appended to
	/// realAttackerList.
	/// </summary>
	public void SetTargetShip(ref List<ReplayScenePhase2Ship> realAttackerList, List<ReplayScenePhase2Ship> targetShipList)
	{
		for (int i = 0; i < m_GroupShipList.Count; i++)
		{
			var allyShip = m_GroupShipList[i];
			if (!allyShip.IsAlive())
				continue;

			if (allyShip.m_NextTargetShip != null && allyShip.m_NextTargetShip.IsAlive())
			{
				allyShip.m_CurTargetShip = allyShip.m_NextTargetShip;
			}

			if (allyShip.m_CurTargetShip != null && !allyShip.m_CurTargetShip.IsAlive())
			{
				allyShip.m_CurTargetShip = null;
				allyShip.ClearAttackLine(false);
				allyShip.SetActivePicking(false, false);
			}
			allyShip.m_NextTargetShip = null;

			if (allyShip.m_CurTargetShip != null)
			{
				realAttackerList.Add(allyShip);
			}
			else
			{
				var tempTargetShip = ManualBattle.GetRandomTargetShip(allyShip, targetShipList);
				allyShip.m_CurTargetShip = tempTargetShip;
				realAttackerList.Add(allyShip);
			}
		}
	}

	/// <summary>
	/// A dead target is ignored; otherwise every ship in the group, living or dead, queues it and
	/// draws a line to it, and SetTargetShip applies it on the next call.
	/// </summary>
	public void SetNextTargetShip(ReplayScenePhase2Ship nextTargetShip)
	{
		if (!nextTargetShip.IsAlive())
			return;

		for (int i = 0; i < m_GroupShipList.Count; i++)
		{
			m_GroupShipList[i].SetNextTargetShip(nextTargetShip);
			m_GroupShipList[i].SetTargetAttackLine(nextTargetShip, false);
		}
	}

	/// <summary>
	/// Resets the group's and each ship's current and queued targets and clears their lines and
	/// picking.
	/// </summary>
	public void ClearTargetShip()
	{
		m_GroupTargetShip = null;
		m_GroupNextTargetShip = null;

		for (int i = 0; i < m_GroupShipList.Count; i++)
		{
			m_GroupShipList[i].m_CurTargetShip = null;
			m_GroupShipList[i].m_NextTargetShip = null;
			m_GroupShipList[i].ClearAttackLine(false);
			m_GroupShipList[i].SetActivePicking(false, false);
		}
	}

	/// <summary>
	/// Ships already marked dead are skipped when the skill icons are hidden.
	/// </summary>
	public void ClearSkillHeadup()
	{
		for (int i = 0; i < m_GroupShipList.Count; i++)
		{
			if (!m_GroupShipList[i].m_bAlreadyDead)
			{
				m_GroupShipList[i].m_SkillHeadup.SetActiveSkillIcon(false);				
			}
		}
	}
}

/// <summary>
/// Holds the scene objects of one side. Ships and aircraft are keyed by a long id, and SetAircrafts
/// looks aircraft up by their UID.
/// </summary>
public class BattleUserGameObjectData
{
	public IReplayScenePhase2PlateData m_PlateData;

	public Dictionary<long, ReplayScenePhase2Ship> m_ShipObjects = new Dictionary<long, ReplayScenePhase2Ship>();
	public List<GameObject> m_MissileRotateObjects = new List<GameObject>();
	public List<KeyValuePair<Damage, ReplayScenePhase2MissileInfo>> m_MissileObjects = new List<KeyValuePair<Damage, ReplayScenePhase2MissileInfo>>();
	public List<GameObject> m_ExplosionObjects = new List<GameObject>();
	public List<ReplayScenePhase2CannonFireData> m_CannonFireObjects = new List<ReplayScenePhase2CannonFireData>();
	public Dictionary<long, ReplayScenePhase2Aircraft> m_AircraftObjects = new Dictionary<long, ReplayScenePhase2Aircraft>();

	public List<ReplayScenePhase2MissileRotateData> m_MissileRotateDatas = new List<ReplayScenePhase2MissileRotateData>();

    public List<IReplayScenePhase2PlateData> m_RallyPlateDatas = new List<IReplayScenePhase2PlateData>();

	/// <summary>
	/// Resets the plate and clears every collection except m_RallyPlateDatas, which keeps its
	/// entries across Init calls.
	/// </summary>
	public void Init()
	{
		m_PlateData = null;
		m_ShipObjects.Clear();
		m_MissileRotateObjects.Clear();
		m_MissileObjects.Clear();
		m_MissileRotateDatas.Clear();
		m_AircraftObjects.Clear();
		m_ExplosionObjects.Clear();
		m_CannonFireObjects.Clear();
	}
}

/// <summary>
/// Plain counters and an index list that start at zero and empty; nothing in this class changes
/// them.
/// </summary>
public class rampartUnitInfo
{
	public int maxCnt = 0;
	public int leftCnt = 0;
	public float ratioValue = 0;
	public int fireCnt = 0;
	public int maxModel = 0;

	public List<int> index = new List<int>();
}
