/*
 * Keeps a fixed table of prefab paths for aircraft, ship and vehicle tiers and loads only the
 * requested tiers. Callers first register tiers with the AddRequest methods while the state is
 * Ready. They then run LoadResources or the LoadResourcesAsync coroutine, which fill each
 * requested entry's prefab and set the state to Done. After that the Get methods return a fresh
 * instance of a loaded prefab. The state never returns to Ready, so requests made after loading
 * starts are ignored and unrequested tiers stay unloaded.
 */
using Assets;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReplaySkirmishObjectManager
{
	/// <summary>
	/// Pairs a bundle path with its loaded prefab. obj stays null until that path is loaded.
	/// </summary>
	private class PathPair
	{
		public string path;
		public GameObject obj;
	}

	private enum ObjectType
	{
		Aircraft = 0,
		Ship = 1,
		Vehicle = 2,
	}

	private enum LoadingState
	{
		Ready, Loading, Done
	}

	/// <summary>
	/// In each list, position is tier minus one, so tier 1 maps to the _01 prefab.
	/// </summary>
	private Dictionary<ObjectType, List<PathPair>> objects;
	private Dictionary<ObjectType, List<int>> requests;

	/// <summary>
	/// Moves from Ready to Loading to Done once. It gates both AddRequest and GetObject.
	/// </summary>
	private LoadingState loadingState = LoadingState.Ready;

	public ReplaySkirmishObjectManager()
	{
		// The aircraft list holds 20 entries, and the ship and vehicle lists hold 14 each. Tiers
		// 12, 13 and 14 of ships and vehicles point at the same _12 path, but each entry is loaded
		// separately into its own PathPair.
		objects = new Dictionary<ObjectType, List<PathPair>>
		{
			{ObjectType.Aircraft, new List<PathPair>
				{
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_01_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_02_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_03_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_04_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_05_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_06_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_07_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_08_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_09_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_10_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_11_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_12_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_13_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_14_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_15_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_16_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_17_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_18_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_19_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/AirCraft/Prefabs/T_AirCraft/AirCraft_20_T.prefab"			}, 
				}
			},
			{ObjectType.Ship, new List<PathPair>
				{
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_01_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_02_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_03_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_04_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_05_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_06_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_07_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_08_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_09_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_10_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_11_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_12_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_12_T.prefab"			},   // 중복
					new PathPair			{ path = "Assets/Bundles/Char/Ship/Prefabs/T_Ship/Ship_12_T.prefab"			},   // 중복  
				}
			},
			{ObjectType.Vehicle, new List<PathPair>
				{
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_01_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_02_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_03_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_04_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_05_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_06_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_07_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_08_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_09_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_10_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_11_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_12_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_12_T.prefab"			}, 
					new PathPair			{ path = "Assets/Bundles/Char/Vehicle/Prefabs/T_Vehicle/Vehicle_12_T.prefab"			}, 
				}
			}
		};

		// Every enum value gets an empty list, so AddRequest and the load loops can index requests
		// without checking for the key.
		requests = new Dictionary<ObjectType, List<int>>();
		foreach (ObjectType type in Enum.GetValues(typeof(ObjectType)))
		{
			requests[type] = new List<int>();
		}
	}

	public GameObject GetAircraft(int tier)
	{
		return GetObject(ObjectType.Aircraft, tier);
	}

	public GameObject GetShip(int tier)
	{
		return GetObject(ObjectType.Ship, tier);
	}

	public GameObject GetArmy(int tier)
	{
		return GetObject(ObjectType.Vehicle, tier);
	}

	private GameObject GetObject(ObjectType type, int tier)
	{
		// Returns null before loading finishes, for a type missing from the table, for a tier
		// outside its list, or when the prefab did not load. Example: ship tier 3 gives index 2,
		// the Ship_03 entry.
		if (loadingState != LoadingState.Done)
		{
			return null;
		}

		if (!objects.ContainsKey(type))
		{
			return null;
		}

		int index = tier - 1;
		if (!objects[type].IsInRange(index))
		{
			return null;
		}

		if (objects[type][index].obj == null)
		{
			return null;
		}

		// Each call makes a new instance owned by the caller, while the loaded prefab stays cached
		// here.
		return UnityEngine.Object.Instantiate(objects[type][index].obj);
	}

	public void LoadResources()
	{
		loadingState = LoadingState.Loading;

		foreach (var typeTiers in requests)
		{
			ObjectType type = typeTiers.Key;
			foreach (var tier in typeTiers.Value)
			{
				int index = tier - 1;
				// Requested tiers outside the table are skipped without error.
				if (objects[type].IsInRange(index))
				{
					PathPair pair = objects[type][index];
					LoadResource(pair);
				}
			}
		}

		loadingState = LoadingState.Done;
	}

	public IEnumerator LoadResourcesAsync()
	{
		// The state stays Loading across frames until every yielded load finishes, so GetObject
		// returns null while this runs. It only reaches Done when iterated to the end, for example
		// through StartCoroutine.
		loadingState = LoadingState.Loading;

		foreach (var typeTiers in requests)
		{
			ObjectType type = typeTiers.Key;
			foreach (var tier in typeTiers.Value)
			{
				int index = tier - 1;
				if (objects[type].IsInRange(index))
				{
					PathPair pair = objects[type][index];
					// Loads one prefab at a time, waiting for each before starting the next.
					yield return LoadResourceAsync(pair);
				}
			}
		}

		loadingState = LoadingState.Done;
	}

	private void LoadResource(PathPair pair)
	{
		GameObject prefab = Bundles.Load<GameObject>(pair.path);

		// If the load gives null, obj stays null and GetObject returns null for that tier.
		pair.obj = prefab;
	}

	private IEnumerator LoadResourceAsync(PathPair pair)
	{
		Bundles.Request request = Bundles.LoadAsync<GameObject>(pair.path);

		// Waits for the bundle operation to finish before reading its asset.
		yield return request.operation;

		// The as-cast leaves obj null if the asset is not a GameObject.
		GameObject prefab = request.asset as GameObject;

		pair.obj = prefab;
	}

	public void AddRequestAircraft(int tier)
	{
		AddRequest(ObjectType.Aircraft, tier);
	}

	public void AddRequestShip(int tier)
	{
		AddRequest(ObjectType.Ship, tier);
	}

	public void AddRequestArmy(int tier)
	{
		AddRequest(ObjectType.Vehicle, tier);
	}

	private void AddRequest(ObjectType type, int tier)
	{
		// Requests after loading has started are dropped, since no later load would pick them up.
		if (loadingState != LoadingState.Ready)
			return;

		requests[type].AddUnique(tier);
	}
}
