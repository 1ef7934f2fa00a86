/*
 * Turns ship, aircraft, army, turret, missile and effect kinds into bundle paths, records them as
 * reservations, caches one loaded prefab per path and instantiates from that cache. Add calls fill
 * indexPaths (one path per index) or reserved (a count per path). LoadResources or
 * LoadResourcesAsync then loads every reserved path not yet cached and fills each pool up to its
 * count. Get methods take from a pool first and otherwise instantiate, loading a missing prefab
 * synchronously, so fetching before loading still works. The static Temp getters bypass all of
 * this state.
 */
using Assets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DEFINE;

/// <summary>
/// The replay's resources: the phases reserve what a scene will need (ships, aircraft, armies,
/// plates, missiles, effects) with the Add methods, LoadResources or LoadResourcesAsync loads the
/// prefabs once, and the Get methods hand out instances. Objects reserved under an index are
/// fetched by that index; the others come from a pool per prefab, filled at load with as many
/// instances as were reserved and topped up on demand. Instances come out inactive.
/// </summary>
public class ReplayObjectManager
{
	/// <summary>The manager created last; effects fetched by the scene objects come from it.</summary>
	public static ReplayObjectManager Instance = null;

	/// <summary>Entry N-1 is the prefab of aircraft kind N.</summary>
	public static List<string> aircraftPaths = new List<string>
	{
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_01_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_02_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_03_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_04_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_05_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_06_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_07_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_08_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_09_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_10_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_11_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_12_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_13_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_14_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_15_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_16_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_17_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_18_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_19_T.prefab",
		"Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_20_T.prefab",
	};

	/// <summary>Entry N-1 is the prefab of army tier N.</summary>
	public static List<string> armyPaths = new List<string>
	{
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_01_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_02_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_03_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_04_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_05_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_06_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_07_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_08_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_09_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_10_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_11_T.prefab",
		"Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_12_T.prefab",
	};

	/// <summary>Entry N-1 is the prefab of carrier group N.</summary>
	static List<string> carrierPaths = new List<string>
	{
		"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_01_T.prefab",
		"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_02_T.prefab",
		"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_03_T.prefab",
		"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_04_T.prefab",
		"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_05_T.prefab",
		"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_06_T.prefab",
	};

	/// <summary>
	/// Effect prefabs all sit flat in this folder; Effect appends the name and ".prefab".
	/// </summary>
	const string EffectFolder = "Assets/Bundles/Effect/Replay/";
	/// <summary>
	/// Root of the paths built for kinds that have no list entry.
	/// </summary>
	const string ObjectFolder = "Assets/Bundles/Char/";

	/// <summary>Paths reserved under an index, for GetObject.</summary>
	Dictionary<int, string> indexPaths = new Dictionary<int, string>();
	/// <summary>Pooled paths with the number of instances reserved, in reservation order.</summary>
	Dictionary<string, int> reserved = new Dictionary<string, int>();
	/// <summary>
	/// One prefab per path, shared by the pools and by GetObject; it may hold null after a failed
	/// load, which Create retries.
	/// </summary>
	Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	/// <summary>
	/// Queues of inactive instances ready to hand out, created on first use by Pool.
	/// </summary>
	Dictionary<string, Queue<GameObject>> pools = new Dictionary<string, Queue<GameObject>>();
	/// <summary>Every instance handed out or pooled, so ClearObjects can destroy them.</summary>
	List<GameObject> instances = new List<GameObject>();

	public ReplayObjectManager()
	{
		// The static Instance always points at the newest manager, and ClearObjects does not reset
		// it.
		Instance = this;
	}

	static string Effect(string name) { return EffectFolder + name + ".prefab"; }

	/// <summary>
	/// Kinds are 1-based into the list: aircraft kind 3 returns entry 2, AirCraft_03_T, while kind
	/// 25 or 0 falls through and builds a path without the _T suffix, such as
	/// Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_25.prefab.
	/// </summary>
	static string PathOf(List<string> paths, int kind, string folder, string name)
	{
		if (kind >= 1 && kind <= paths.Count)
			return paths[kind - 1];
		// "00" pads to two digits; kinds of 100 or more print in full, and a negative kind keeps
		// its minus sign.
		return ObjectFolder + folder + "/" + name + "_" + kind.ToString("00") + ".prefab";
	}

	static string ShipPath(int kind)
	{
		string path;
		// A path listed in ShipInfoDataExtensions.shipPaths wins; otherwise kind 7 builds
		// Assets/Bundles/Char/Ship/Prefabs/C_Ship/Ship_07_C.prefab.
		if (ShipInfoDataExtensions.shipPaths.TryGetValue(kind, out path))
			return path;
		return ObjectFolder + "Ship/Prefabs/C_Ship/Ship_" + kind.ToString("00") + "_C.prefab";
	}

	static string AircraftPath(int kind) { return PathOf(aircraftPaths, kind, "AirCraft/Prefabs/T_AirCraft", "AirCraft"); }
	static string ArmyPath(int kind) { return PathOf(armyPaths, kind, "Vehicle/Prefabs/T_Vehicle", "Vehicle"); }
	static string TurretPath(int kind) { return ObjectFolder + "Turret/Prefabs/Turret_" + kind.ToString("00") + ".prefab"; }
	static string MissilePath(int kind) { return Effect("Missile_" + kind.ToString("00")); }
	static string RallyMissilePath(int kind) { return Effect("RallyMissile_" + kind.ToString("00")); }
	static string RallyShipPath(bool isDefender, int kind) { return Effect((isDefender ? "RallyShipDefender_" : "RallyShipAttacker_") + kind.ToString("00")); }
	static string PlatePath(bool isAttacker, int count, bool isRally)
	{
		// "Rally" goes in front of the name: attacker, count 3, rally gives
		// Assets/Bundles/Effect/Replay/RallyAttackerShipPlate_03.prefab, and a non-rally defender
		// with count 3 gives DefenderShipPlate_03.
		return Effect((isRally ? "Rally" : "") + (isAttacker ? "AttackerShipPlate_" : "DefenderShipPlate_") + count.ToString("00"));
	}
	static string ManualPlatePath(int count) { return Effect("DefenderShipManualPlate_" + count.ToString("00")); }

	void Reserve(string path)
	{
		int count;
		// TryGetValue leaves count at 0 for a new path, so the first reservation stores 1 and the
		// second 2; FillPools later creates that many instances.
		reserved.TryGetValue(path, out count);
		reserved[path] = count + 1;
	}

	void Reserve(int index, string path)
	{
		// Reserving the same index again replaces the earlier path instead of adding one.
		indexPaths[index] = path;
	}

	//================================================
	// Reservations
	//================================================
	public void AddAircraftObject(int index, int kind) { Reserve(index, AircraftPath(kind)); }
	/// <summary>
	/// Index reservations are fetched only through GetObject(index); the pool behind
	/// GetShipObject(kind) is sized only by the kind-only overload below.
	/// </summary>
	public void AddShipObject(int index, int kind) { Reserve(index, ShipPath(kind)); }
	public void AddArmyObject(int index, int kind) { Reserve(index, ArmyPath(kind)); }
	public void AddTurretObject(int index, int kind) { Reserve(index, TurretPath(kind)); }
	public void AddMissileObject(int index, int kind) { Reserve(index, MissilePath(kind)); }

	public void AddShipObject(int kind) { Reserve(ShipPath(kind)); }
	public void AddRallyShipObject(bool isDefender, int kind) { Reserve(RallyShipPath(isDefender, kind)); }
	public void AddMissileObject(int kind) { Reserve(MissilePath(kind)); }
	/// <summary>
	/// Always reserves kind 0, RallyMissile_00; GetRallyMissileObject with another kind finds its
	/// pool empty and instantiates on demand.
	/// </summary>
	public void AddRallyMissileObject() { Reserve(RallyMissilePath(0)); }
	public void AddMissileRotateObject() { Reserve(Effect("MissileRotate")); }
	public void AddShipExplosionEffect() { Reserve(Effect("ShipExplosion")); }
	public void AddRallyShipExplosionEffect() { Reserve(Effect("RallyShipExplosion")); }
	public void AddAircraftExplosionEffect() { Reserve(Effect("AircraftExplosion")); }
	public void AddCannonFireEffect() { Reserve(Effect("CannonFire")); }
	public void AddAttackerShipPlateObject(int count, bool isRally) { Reserve(PlatePath(true, count, isRally)); }
	public void AddDefenderShipPlateObject(int count, bool isRally) { Reserve(PlatePath(false, count, isRally)); }
	public void AddDefenderShipManualPlateObject(int count) { Reserve(ManualPlatePath(count)); }

	/// <summary>The phase 2 effects every ship fight uses, one of each.</summary>
	public void AddPhase2Effect()
	{
		// Each call adds one to every count, so calling this twice pools two of each.
		Reserve(Effect("ShipWave"));
		Reserve(Effect("ShipDieEffect"));
		Reserve(Effect("ShipDieExplosion"));
		Reserve(Effect("Phase2Torpedo"));
		Reserve(Effect("Phase2TorpedoExplosion"));
		Reserve(Effect("Phase2TorpedoMiss"));
		Reserve(Effect("Phase2ShipAvoidMissile"));
		Reserve(Effect("CurAttackShipEffect_Attacker"));
		Reserve(Effect("CurAttackShipEffect_Defender"));
	}

	/// <summary>The aircraft rigs and water explosions of the bombing.</summary>
	public void AddPhase2AircraftEffect()
	{
		Reserve(Effect("Phase2AircraftAni_Ally"));
		Reserve(Effect("Phase2AircraftAni_Enemy"));
		Reserve(Effect("Phase2AircraftAni_Ally_Destroy"));
		Reserve(Effect("Phase2AircraftAni_Enemy_Destroy"));
		Reserve(Effect("Phase2WaterExplosion"));
	}

	public void AddManualBattleEffect()
	{
		Reserve(Effect("ManualBattleShipPickingPlate"));
		Reserve(Effect("ManualBattleEnemyShipPlateArrow"));
		Reserve(Effect("FieldShipSelectPath"));
	}

	/// <summary>Forgets the reservations; loaded prefabs and pooled instances stay.</summary>
	public void ClearResourcePath()
	{
		// prefabs and pools stay, so a later load skips paths already cached and FillPools only
		// tops pools up.
		indexPaths.Clear();
		reserved.Clear();
	}

	/// <summary>Destroys every instance and forgets everything loaded or reserved.</summary>
	public void ClearObjects()
	{
		foreach (GameObject instance in instances)
		{
			// Unity's null comparison is also true for objects already destroyed elsewhere, so
			// those are skipped.
			if (instance != null)
				Object.Destroy(instance);
		}
		instances.Clear();
		// Pools are dropped only after their instances are destroyed above; the reservations go
		// too, so the next scene must reserve again.
		pools.Clear();
		prefabs.Clear();
		ClearResourcePath();
	}

	//================================================
	// Loading
	//================================================
	public void LoadResources()
	{
		// A path can appear more than once, for example under two indexes or under an index and a
		// pool; the cache check loads it only once.
		foreach (string path in ReservedPaths())
		{
			if (!prefabs.ContainsKey(path))
				prefabs[path] = Bundles.Load<GameObject>(path);
		}
		FillPools();
	}

	/// <summary>
	/// Loads every reserved prefab one request at a time. With fillPools the reserved number of
	/// pooled instances is created as well, so the scene takes no instantiation cost later.
	/// </summary>
	public IEnumerator LoadResourcesAsync(bool fillPools = true)
	{
		// Runs as a coroutine; each load waits for the one before it, so only one request is in
		// flight at a time.
		foreach (string path in ReservedPaths())
		{
			if (prefabs.ContainsKey(path))
				continue;
			Bundles.Request request = Bundles.LoadAsync<GameObject>(path);
			yield return request.operation;
			// The as cast stores null when the asset is not a GameObject; Create then retries
			// synchronously on first use.
			prefabs[path] = request.asset as GameObject;
		}
		// With fillPools false the pools stay empty, and every Get instantiates on demand.
		if (fillPools)
			FillPools();
	}

	List<string> ReservedPaths()
	{
		// Index paths come first, then the pooled paths.
		List<string> paths = new List<string>(indexPaths.Values);
		paths.AddRange(reserved.Keys);
		return paths;
	}

	void FillPools()
	{
		foreach (KeyValuePair<string, int> pair in reserved)
		{
			Queue<GameObject> pool = Pool(pair.Key);
			// Only tops up: with 3 reserved and 1 still in the pool, two are created, and a pool
			// that already holds enough is left alone.
			while (pool.Count < pair.Value)
			{
				GameObject instance = Create(pair.Key);
				// A prefab that cannot load stops filling that pool instead of looping forever.
				if (instance == null)
					break;
				pool.Enqueue(instance);
			}
		}
	}

	Queue<GameObject> Pool(string path)
	{
		Queue<GameObject> pool;
		if (!pools.TryGetValue(path, out pool))
		{
			pool = new Queue<GameObject>();
			pools[path] = pool;
		}
		return pool;
	}

	GameObject Create(string path)
	{
		GameObject prefab;
		// Loads synchronously when needed, so Get works even for paths that were never reserved or
		// loaded.
		if (!prefabs.TryGetValue(path, out prefab) || prefab == null)
		{
			prefab = Bundles.Load<GameObject>(path);
			prefabs[path] = prefab;
		}
		if (prefab == null)
			return null;
		GameObject instance = Object.Instantiate(prefab);
		// Deactivated before it is queued or returned; the caller activates it.
		instance.SetActive(false);
		// Listed whether it goes to a pool or to a caller, so ClearObjects can destroy it.
		instances.Add(instance);
		return instance;
	}

	GameObject Get(string path)
	{
		Queue<GameObject> pool = Pool(path);
		// A dequeued instance belongs to the caller from then on; once the pool is empty, each
		// call instantiates.
		if (pool.Count > 0)
			return pool.Dequeue();
		return Create(path);
	}

	//================================================
	// Instances
	//================================================
	/// <summary>A new instance of what was reserved under index; null when nothing was.</summary>
	public GameObject GetObject(int index)
	{
		string path;
		if (!indexPaths.TryGetValue(index, out path))
			return null;
		// Always a new instance and never pooled: two calls with one index give two objects. Also
		// null when the prefab cannot load.
		return Create(path);
	}

	public GameObject GetShipObject(int kind) { return Get(ShipPath(kind)); }
	public GameObject GetRallyShipObject(bool isDefender, int kind) { return Get(RallyShipPath(isDefender, kind)); }
	public GameObject GetMissileObject(int kind) { return Get(MissilePath(kind)); }
	public GameObject GetRallyMissileObject(int kind) { return Get(RallyMissilePath(kind)); }
	public GameObject GetAttackerShipPlateObject(int count, bool isRally) { return Get(PlatePath(true, count, isRally)); }
	public GameObject GetDefenderShipPlateObject(int count, bool isRally) { return Get(PlatePath(false, count, isRally)); }
	public GameObject GetDefenderShipManualPlateObject(int count) { return Get(ManualPlatePath(count)); }
	public GameObject GetCurAttackShipEffectObject(bool isAttacker) { return Get(Effect(isAttacker ? "CurAttackShipEffect_Attacker" : "CurAttackShipEffect_Defender")); }
	public GameObject GetPhase2AircraftAni(bool bAlly, bool isDestroy) { return Get(Effect("Phase2AircraftAni_" + (bAlly ? "Ally" : "Enemy") + (isDestroy ? "_Destroy" : ""))); }
	/// <summary>
	/// The enum value's name becomes part of the file name, as Phase2Skill_ followed by that name
	/// and then _Attacker or _Defender.
	/// </summary>
	public GameObject GetPhase2Skill(GameDefine.eSHIP_SKILL_KIND eSkillKind, bool isAttacker) { return Get(Effect("Phase2Skill_" + eSkillKind + (isAttacker ? "_Attacker" : "_Defender"))); }
	public GameObject GetPhase2SkillBooster(bool isMissile, bool isAttacker) { return Get(Effect("Phase2SkillBooster_" + (isMissile ? "Missile" : "Torpedo") + (isAttacker ? "_Attacker" : "_Defender"))); }
	public GameObject GetPhase2SkillLock(bool isAttacker) { return Get(Effect("Phase2SkillLock" + (isAttacker ? "_Attacker" : "_Defender"))); }
	/// <summary>
	/// Likewise Phase2CC_ followed by the enum value's name.
	/// </summary>
	public GameObject GetPhase2CCEffect(GameDefine.eCROWD_CONTROL_KIND kind) { return Get(Effect("Phase2CC_" + kind)); }
	public GameObject GetShipWaveObject() { return Get(Effect("ShipWave")); }
	public GameObject GetShipDieEffectObject() { return Get(Effect("ShipDieEffect")); }
	public GameObject GetShipDieExplosionObject() { return Get(Effect("ShipDieExplosion")); }
	public GameObject GetManualBattleShipPickingPlate() { return Get(Effect("ManualBattleShipPickingPlate")); }
	public GameObject GetManualBattleEnemyShipPlateArrow() { return Get(Effect("ManualBattleEnemyShipPlateArrow")); }
	public GameObject GetEffectFieldShipSelectPath() { return Get(Effect("FieldShipSelectPath")); }
	public GameObject GetPhase2WaterExplosionEffect() { return Get(Effect("Phase2WaterExplosion")); }
	public GameObject GetPhase2ShipExplosionSkill() { return Get(Effect("Phase2ShipExplosionSkill")); }
	public GameObject GetShipSkillHighSpeedTorpedoObject() { return Get(Effect("ShipSkillHighSpeedTorpedo")); }
	public GameObject GetPhase2Torpedo() { return Get(Effect("Phase2Torpedo")); }
	public GameObject GetPhase2SubmaineShootTorpedoEffect() { return Get(Effect("Phase2SubmarineShootTorpedo")); }
	public GameObject GetPhase2ShipShootTorpedoEffect() { return Get(Effect("Phase2ShipShootTorpedo")); }
	public GameObject GetTorpedoEvadeActionObject() { return Get(Effect("TorpedoEvadeAction")); }
	public GameObject GetPhase2TorpedoMiss() { return Get(Effect("Phase2TorpedoMiss")); }
	public GameObject GetShipSkillMissileMissedExplosionEffect() { return Get(Effect("ShipSkillMissileMissedExplosion")); }
	public GameObject GetPhase2ShipAvoidMissile() { return Get(Effect("Phase2ShipAvoidMissile")); }
	public GameObject GetShipSkillRapidFireCameraObject() { return Get(Effect("ShipSkillRapidFireCamera")); }
	public GameObject GetShipSkillMissileHorizonCameraObject() { return Get(Effect("ShipSkillMissileHorizonCamera")); }
	public GameObject GetShipSkillAntiSubmarineRocketTorpedoCameraObject() { return Get(Effect("ShipSkillAntiSubmarineRocketTorpedoCamera")); }
	public GameObject GetShipSkillSonarCameraObject() { return Get(Effect("ShipSkillSonarCamera")); }
	public GameObject GetShipSkillSonarAccUpEffectObject() { return Get(Effect("ShipSkillSonarAccUp")); }
	public GameObject GetShipSkillMissileVerticalCameraObject() { return Get(Effect("ShipSkillMissileVerticalCamera")); }
	public GameObject GetShipSkillAegisRadarEffectObject() { return Get(Effect("ShipSkillAegisRadar")); }
	public GameObject GetShipSkillAegisRadarActionObject() { return Get(Effect("ShipSkillAegisRadarAction")); }
	public GameObject GetShipSkillShipMissileSubmarineCameraObject() { return Get(Effect("ShipSkillShipMissileSubmarineCamera")); }
	public GameObject GetShipSkillHighSpeedTorpedoCameraObject() { return Get(Effect("ShipSkillHighSpeedTorpedoCamera")); }
	public GameObject GetShipSkillSubmarineStealthEffectObject() { return Get(Effect("ShipSkillSubmarineStealth")); }
	public GameObject GetShipSkillSubmarineStealthWaveObject() { return Get(Effect("ShipSkillSubmarineStealthWave")); }
	public GameObject GetPhase2TorpedoExplosionSkill() { return Get(Effect("Phase2TorpedoExplosionSkill")); }
	public GameObject GetPhase2TorpedoExplosion() { return Get(Effect("Phase2TorpedoExplosion")); }
	public GameObject GetMissileRotateObject() { return Get(Effect("MissileRotate")); }
	public GameObject GetShipExplosionEffectObject() { return Get(Effect("ShipExplosion")); }
	public GameObject GetRallyShipExplosionEffectObject() { return Get(Effect("RallyShipExplosion")); }
	public GameObject GetCannonFireEffectObject() { return Get(Effect("CannonFire")); }

	//================================================
	// Stand-alone viewers (hangar and test scenes)
	//================================================
	static GameObject Temp(string path)
	{
		// Loads on every call with no cache, and the instance goes on no list, so ClearObjects
		// never destroys it; the caller owns it, and it is as active as the prefab.
		GameObject prefab = Bundles.Load<GameObject>(path);
		return prefab == null ? null : Object.Instantiate(prefab);
	}

	public static GameObject GetTempShip(int kind) { return Temp(ShipPath(kind)); }
	public static GameObject GetTempAircraft(int kind) { return Temp(AircraftPath(kind)); }
	public static GameObject GetTempArmy(int tier) { return Temp(ArmyPath(tier)); }
	/// <summary>
	/// Groups 1 to 6 come from carrierPaths; any other group builds Carrier_NN.prefab under
	/// Carrier/Prefabs/T_Carrier.
	/// </summary>
	public static GameObject GetTempCarrier(int group) { return Temp(PathOf(carrierPaths, group, "Carrier/Prefabs/T_Carrier", "Carrier")); }
}
