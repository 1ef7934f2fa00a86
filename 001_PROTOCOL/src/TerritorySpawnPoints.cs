/*
 * Indexes this object's direct children by name as spawn points and answers lookups by exact name
 * or by a name fragment. Awake builds the index, and the inspector's context menu can rebuild it;
 * children added later are not seen until InitSpawnPoint runs again. Fragment queries use
 * Contains, so the fragment can match anywhere in a child's name, not only at its start.
 */
using UnityEngine;
using System.Collections.Generic;

public class TerritorySpawnPoints : MonoBehaviour
{
    private Dictionary<string, Transform> spawnPointList = new Dictionary<string, Transform>();

    private void Awake()
    {
        InitSpawnPoint();
    }

    /* public method */
    public bool Containts(string name)
    {
        if (spawnPointList.ContainsKey(name) == true)
        {
            return true;
        }

        return false;
    }

    public Transform GetSpawnPoint(string name)
    {
        if (spawnPointList.ContainsKey(name) == true)
        {
            return spawnPointList[name];
        }

        return null;
    }

    public Transform GetNearestSpawnPoint(Vector3 position, string prefix)
    {
        // Starts above any real distance so the first match always replaces it; with strict
        // less-than, ties keep the point found first, and null comes back when nothing matches.
        float nearestDistance = float.MaxValue;
        Transform returnPoint = null;

        foreach(KeyValuePair<string, Transform> item in spawnPointList)
        {
            if (item.Key.Contains(prefix) == true)
            {
                float distance = Vector3.Distance(position, item.Value.position);
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    returnPoint = item.Value;
                }
            }
        }

        return returnPoint;
    }

    public Transform[] GetNearestSpawnPointList(Vector3 position, string prefix)
    {
        List<Transform> spawnList = new List<Transform>();

        foreach (KeyValuePair<string, Transform> item in spawnPointList)
        {
            if (item.Key.Contains(prefix) == true)
            {
                spawnList.Add(item.Value);
            }
        }

        // Sorts nearest first; distances are recomputed for every comparison rather than cached.
        spawnList.Sort(delegate(Transform l, Transform r)
        {
            float distance1 = Vector3.Distance(position, l.position);
            float distance2 = Vector3.Distance(position, r.position);

            if (distance1 > distance2)
            {
                return 1;
            }
            else if (distance1 < distance2)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });

        return spawnList.ToArray();
    }

    public List<Transform> GetSpawnPointList(string prefix)
    {
        List<Transform> spawnList = new List<Transform>();

        foreach (KeyValuePair<string, Transform> item in spawnPointList)
        {
            if (item.Key.Contains(prefix) == true)
            {
                spawnList.Add(item.Value);
            }            
        }

        return spawnList;
    }

    public Transform GetRandomSpawnPoint(string prefix)
    {
        List<Transform> spawnList = new List<Transform>();

        foreach (KeyValuePair<string, Transform> item in spawnPointList)
        {
            if (item.Key.Contains(prefix) == true)
            {
                spawnList.Add(item.Value);
            }
        }

        if (spawnList.Count > 0)
        {
            // The integer overload of Random.Range excludes its upper bound, so the index falls in
            // 0 to Count-1.
            int index = Random.Range(0, spawnList.Count);
            return spawnList[index];
        }

        return null;
    }

    [ContextMenu("ResetSpawnPoint")]
    public void InitSpawnPoint()
    {
        // Cleared first so a rebuild from the context menu drops children that were removed.
        spawnPointList.Clear();

        for (int i = 0; i < this.transform.childCount; ++i)
        {
            Transform child = this.transform.GetChild(i);

            // Children sharing a name are not added twice: the first one in sibling order keeps
            // the key.
            if (spawnPointList.ContainsKey(child.name) == false)
            {
                spawnPointList.Add(child.name, child);
            }
        }
    }
}
