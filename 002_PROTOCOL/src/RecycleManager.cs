/*
 * Keeps one pool container per integer kind, built from a serialized list of prefab entries whose
 * paths resolve under Assets/Bundles. Awake indexes entries by kind, then Start, on devices
 * reporting more than 512 MB, loads most prefabs asynchronously one at a time, skipping paths
 * containing Territory, UI, Char or Replay. AcquireInstance falls back to a synchronous load for a
 * kind that is indexed but not yet pooled. Releasing an unregistered kind is logged to a file
 * instead of pooled, and Clear empties every container and reruns Awake.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class RecycleManager : MonoBehaviour
{
	[Serializable]
	public struct PrefabHolder
	{
		public int kind;
		public string path;
		public Transform root;
		/// <summary>
		/// For example, path "Units/Tank" gives "Assets/Bundles/Units/Tank.prefab".
		/// </summary>
		public string FullPath { get { return string.Format("Assets/Bundles/{0}.prefab", path); } }
	}

	public struct Stock
	{
		public int _kind;
		public GameObject _go;
	}
	
	public static RecycleManager Instance { get; private set; }
	public static bool LODEnable = false;

	public delegate void CastleInfoBinder(GameObject obj);

	public static CastleInfoBinder SetCastleInfo;
	public bool geneateMini;

	[SerializeField]
	List<PrefabHolder> prefabHolder = new List<PrefabHolder>();

	[SerializeField]
	List<int> preloader = new List<int>();

	/// <summary>
	/// Pool containers by kind; entries are only added by the register methods and never replaced.
	/// </summary>
	Dictionary<int, Recycler.Container> _roDict = new Dictionary<int, Recycler.Container>();
	/// <summary>
	/// Maps kind to its index in prefabHolder; on duplicate kinds the first entry wins.
	/// </summary>
	Dictionary<int, int> _kiDict = new Dictionary<int, int>();


	public bool isDonePrefabPreload { get; private set; }
	public float progress { get; private set; }


	/// <summary>
	/// Returns null when the kind is in neither dictionary or its prefab fails to load.
	/// </summary>
	public GameObject AcquireInstance(int kind)
	{
		GameObject pooledObject = null;
		if(_roDict.ContainsKey(kind))
		{
			pooledObject = _roDict[kind].AcqureInstance();
		}
		else if(_kiDict.ContainsKey(kind))
		{
			var pholder = prefabHolder[_kiDict[kind]];
			// A successful load registers the container under pholder.kind, which equals kind, so
			// the lookup below finds it.
			if(load_recycle_prefab(ref pholder))
			{
				pooledObject = _roDict[kind].AcqureInstance();
			}
		}

		return pooledObject;
	}

	public void ReleaseInstance(int kind, GameObject pooledObject)
	{
		if(_roDict.ContainsKey(kind))
		{
			_roDict[kind].ReleaseInstance(pooledObject);
		}
		else
		{
			string log = string.Format("Unknown Recycle Object Key ID. {0}", kind);
			if( GameProfiler.Instance != null ) { GameProfiler.Instance._LOGFILE_DIRECT("MemoryLeak.txt", log); }
		}
	}

	/// <summary>
	/// The container's root is the prefab's parent transform; negative or already pooled kinds are
	/// ignored.
	/// </summary>
	public void RegistRecycleObject(int kind, int clone, GameObject prefab)
	{
		if(kind < 0)
			return;

		if(_roDict.ContainsKey(kind))
			return;

		_roDict.Add(kind, new Recycler.Container(prefab.transform.parent, prefab, 0));
	}

	void regist_recycle_object(ref PrefabHolder pholder, GameObject prefab)
	{
		if(pholder.kind < 0)
			return;

		if(_roDict.ContainsKey(pholder.kind))
			return;

		_roDict.Add(pholder.kind, new Recycler.Container(pholder.root, prefab, 0));
	}

	void Awake()
	{
		Instance = this as RecycleManager;

		progress = 0.0f;
		init_prefab_dict();

		Recycler.Container.InitCommonPrefabs();

		isDonePrefabPreload = true;

		DontDestroyOnLoad(gameObject);
	}

	public static void Clear()
	{
		foreach( Recycler.Container prefabObject in Instance._roDict.Values )
		{
			prefabObject.Clear();
		}
		Instance._roDict.Clear();

		Instance.isDonePrefabPreload = false;
		Instance.Awake();
	}

	void Start()
	{
		progress = 0.0f;
		if(512 < SystemInfo.systemMemorySize)
		{
			StartCoroutine( LoadPrefabs() );
		}
	}

	IEnumerator LoadPrefabs()
	{
		NDebug.Log("[{0}] Start Recycler Prefab Preloading. {1}", Time.frameCount, prefabHolder.Count);

		for(int i = 0; i < prefabHolder.Count ; i++)
        {
			var pholder = prefabHolder[i];

			// Kinds already pooled, for instance through a synchronous acquire, are not loaded
			// twice.
			if(_roDict.ContainsKey(pholder.kind))
				continue;

			if(pholder.path.Contains("Territory")
			|| pholder.path.Contains("UI")
			|| pholder.path.Contains("Char")
			|| pholder.path.Contains("Replay")
			)
			{
				continue;
			}

			// Waiting on each nested coroutine keeps the loads strictly sequential.
			yield return StartCoroutine( load_recycle_prefab_async(pholder) );
        }

		NDebug.Log("[{0}] Complete Recycler Prefab Preloading.", Time.frameCount);
	}

	public IEnumerator PreloadTerritoryPrefab()
	{
		NDebug.LogWarning("[{0}]:{1} Preloading territory prefabs : {2}", Time.frameCount, Time.time, preloader.Count);
		if(isDonePrefabPreload == true)
			yield break;

		yield return null;
		// Entries in preloader are indices into prefabHolder, not kinds.
		for(int i = 0 ; i < preloader.Count ; ++i) 
		{
			var pholder = prefabHolder[preloader[i]];
			yield return StartCoroutine( load_recycle_prefab_async(pholder) );

			// Progress uses the index before incrementing: with 4 entries it reads 0, 0.25, 0.5,
			// 0.75 inside the loop.
			progress = (float)i/(float)preloader.Count;
		}

		isDonePrefabPreload = true;
		NDebug.LogWarning("[{0}]:{1} Done! Preloading territory prefabs : {2}", Time.frameCount, Time.time, preloader.Count);
	}

	void _activate_recycle_child(bool onOff)
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(onOff);
		}
	}

	void init_prefab_dict()
	{
		for(int i = 0; i < prefabHolder.Count; i++)
		{
			var pholder = prefabHolder[i];

			if(_kiDict.ContainsKey(pholder.kind))
			{
				// The warning shows both the new path and the path of the entry already indexed.
				NDebug.LogWarning("Duplicated recycle kind {0} {1}\n{2}", pholder.kind, pholder.path, prefabHolder[_kiDict[pholder.kind]].path);
			}
			else
			{
				_kiDict.Add(pholder.kind, i);
			}
		}
	}

	IEnumerator load_recycle_prefab_async(PrefabHolder pholder)
	{
		string path = pholder.FullPath;

		var rr = Assets.Bundles.LoadAsync<GameObject>(path);
		// A null operation means the load never started, so there is nothing to wait for.
		if(rr.operation == null)
		{
			NDebug.LogWarning("Fail! preloading prefab {0}", path);
			yield break;
		}

		while(false == rr.operation.isDone)
		{
			yield return null;
		}

		// The cast yields null when the loaded asset is not a GameObject, which is treated as a
		// failure.
		GameObject prefab = rr.asset as GameObject;
		if(prefab == null)
		{
			NDebug.LogWarning("Fail! preloading prefab {0}", path);
		}
		else
		{
			// The holder was passed by value, so the ref here refers to this coroutine's own copy.
			regist_recycle_object(ref pholder, prefab);
		}
	}

	bool load_recycle_prefab(ref PrefabHolder pholder)
	{
		string path = pholder.FullPath;
		GameObject prefab = null;
		prefab = Assets.Bundles.Load<GameObject>(path);

		if(prefab == null)
		{
			NDebug.LogWarning("Fail! preloading prefab {0}", path);
			return false;
		}

		// The synchronous path registers the same way as the async one, using the holder's root.
		regist_recycle_object(ref pholder, prefab);
		return true;
	}

	public override string ToString()
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		foreach( Recycler.Container prefabObject in _roDict.Values )
		{
			string prefabInfo = prefabObject.ToString();
			// Containers with an empty description add no line to the report.
			if( false == string.IsNullOrEmpty(prefabInfo) )
			{
				stringBuilder.Append(prefabInfo);
				stringBuilder.AppendLine();
			}
		}

		return stringBuilder.ToString();
	}
}
