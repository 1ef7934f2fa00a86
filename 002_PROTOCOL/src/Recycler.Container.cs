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
                GameObject go = Create();
                go.SetActive(false);
                idle.Push(go);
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
            GameObject go = Object.Instantiate(prefab, ParkingRoot);
            go.name = prefab.name;
            RecycleProp prop = go.GetComponent<RecycleProp>();
            if (prop != null && prop.CastleInfoDlg != null && RecycleManager.SetCastleInfo != null)
                RecycleManager.SetCastleInfo(prop.CastleInfoDlg);
            return go;
        }

        public GameObject AcqureInstance()
        {
            if (prefab == null)
                return null;
            GameObject go = null;
            while (idle.Count > 0 && go == null)
                go = idle.Pop();
            if (go == null)
                go = Create();
            go.SetActive(true);
            ++inUse;
            return go;
        }

        public void ReleaseInstance(GameObject go)
        {
            if (go == null)
                return;
            go.SetActive(false);
            go.transform.SetParent(ParkingRoot, false);
            idle.Push(go);
            if (inUse > 0)
                --inUse;
        }

        /// <summary>Destroys the parked copies; the ones in use stay with their users.</summary>
        public void Clear()
        {
            while (idle.Count > 0)
            {
                GameObject go = idle.Pop();
                if (go != null)
                    Object.Destroy(go);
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
