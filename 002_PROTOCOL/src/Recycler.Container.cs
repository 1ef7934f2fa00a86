using System.Collections.Generic;
using UnityEngine;

namespace Recycler
{
    /// <summary>
    /// The pool of one kind of RecycleManager: copies of the prefab are made as they are needed,
    /// parked inactive under the pool's root when released, and handed out again before any new
    /// copy is made.
    /// </summary>
    public class Container
    {
        /// <summary>Where the copies of pools without a root of their own are parked.</summary>
        private static Transform s_commonRoot;

        private readonly Transform root;
        private readonly GameObject prefab;
        private readonly Stack<GameObject> idle = new Stack<GameObject>();
        private int inUse;

        public Container(Transform root, GameObject prefab, int preloadCount)
        {
            this.root = root;
            this.prefab = prefab;
            for (int i = 0; i < preloadCount; ++i)
            {
                GameObject instance = Create();
                instance.SetActive(false);
                idle.Push(instance);
            }
        }

        /// <summary>Makes the common parking place (again, after a clear).</summary>
        public static void InitCommonPrefabs()
        {
            if (s_commonRoot != null)
                return;
            GameObject common = new GameObject("RecyclerCommon");
            common.SetActive(false);
            Object.DontDestroyOnLoad(common);
            s_commonRoot = common.transform;
        }

        private Transform ParkingRoot
        {
            get { return root != null ? root : s_commonRoot; }
        }

        private GameObject Create()
        {
            GameObject instance = Object.Instantiate(prefab, ParkingRoot);
            instance.name = prefab.name;
            RecycleProp prop = instance.GetComponent<RecycleProp>();
            if (prop != null && prop.CastleInfoDlg != null && RecycleManager.SetCastleInfo != null)
                RecycleManager.SetCastleInfo(prop.CastleInfoDlg);
            return instance;
        }

        public GameObject AcqureInstance()
        {
            if (prefab == null)
                return null;
            GameObject instance = null;
            while (idle.Count > 0 && instance == null)
                instance = idle.Pop();
            if (instance == null)
                instance = Create();
            instance.SetActive(true);
            ++inUse;
            return instance;
        }

        public void ReleaseInstance(GameObject instance)
        {
            if (instance == null)
                return;
            instance.SetActive(false);
            instance.transform.SetParent(ParkingRoot, false);
            idle.Push(instance);
            if (inUse > 0)
                --inUse;
        }

        /// <summary>Destroys the parked copies; the ones in use stay with their users.</summary>
        public void Clear()
        {
            while (idle.Count > 0)
            {
                GameObject instance = idle.Pop();
                if (instance != null)
                    Object.Destroy(instance);
            }
            inUse = 0;
        }

        /// <summary>The prefab and how many copies are in use and parked; empty for a pool never used.</summary>
        public override string ToString()
        {
            if (prefab == null || (inUse == 0 && idle.Count == 0))
                return string.Empty;
            return string.Format("{0} inUse={1} idle={2}", prefab.name, inUse, idle.Count);
        }
    }
}
