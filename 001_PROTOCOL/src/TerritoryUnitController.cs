/*
 * Keeps a static registry of every live territory unit controller so all of them can be torn down
 * in one call: Awake adds each instance, OnDestroy removes it, and DestroyAllTerritoryUnit asks
 * each one to run its own DestroyTerritoryUnit.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class TerritoryUnitController : MonoBehaviour
{
    #region Public & Protected var(s)
    static List<TerritoryUnitController> controllers = new List<TerritoryUnitController>();
    #endregion  // Public & Protected var(s)
    #region Private var(s)
    #endregion  // Private var(s)
    #region Static Method(s)
    public static void DestroyAllTerritoryUnit()
    {
        if (controllers == null || controllers.Count == 0) { return; }

        foreach (TerritoryUnitController controller in controllers)
        {
            // Unity objects that have already been destroyed compare equal to null, so such
            // entries are skipped.
            if(null == controller)
            {
                continue;
            }

            controller.DestroyTerritoryUnit();
        }
    }

    public abstract void DestroyTerritoryUnit();
    #endregion  // Static Method(s)

    #region Public & Protected Method(s)
    #endregion  // Public & Protected Method(s)

    #region Private Method(s)
    #endregion  // Private Method(s)

    #region Events
    private void Awake()
    {
        controllers.Add(this);
    }

    private void OnDestroy()
    {
        controllers.Remove(this);
    }
    #endregion  // Events
}
