/*
 * Spawns training soldier units on the territory stage from the recycle pool and tracks them in a
 * static dictionary by caller-given id, so each id has at most one live unit. The Begin overloads
 * narrow down step by step: an army unit kind is looked up to its class, the class picks a pool
 * kind, and the kind-based Begin acquires, parents and registers the instance. Destroy and
 * DestroyAll unparent the objects, return them to the pool and drop their entries.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Datas;

public class TerritoryUnit_TrainingUnit : TerritoryUnit
{
    #region Public & Protected vars
    #endregion  // Public & Protected vars

    #region Private vars
    /// <summary>
    /// Shared by every training unit. Entries are added only by Begin and removed only by Destroy
    /// or DestroyAll.
    /// </summary>
    static Dictionary<int, TerritoryUnit_TrainingUnit> territoryUnitList = new Dictionary<int, TerritoryUnit_TrainingUnit>();
    #endregion  // Private vars

    #region Public & Protected Method(s)
    public TerritoryUnit_TrainingUnit()
        : base()
    {
    }
    #endregion  // Public & Protected Method(s)

    #region Private Method(s)
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    protected override void BindComponents()
    {
    }
    #endregion  // Private Method(s)

    #region Events
    public override void Show()
    {
    }

    public override void Hide()
    {
    }
    #endregion  // Events

    #region Static Method(s)
    /// <summary>
    /// INFANTRY and MARKSMAN both give the pikeman path and SHOOTER the musketeer path. Any other
    /// class returns an empty string.
    /// </summary>
    public static string ToPrefabName(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClassType)
    { 
        string PrefabName = string.Empty;

        switch (unitClassType)
        {
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.INFANTRY:  
                PrefabName = "Char/2D_Prefabs/Soldier/S_Training/S_Training_Pikeman";
                break;   
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.MARKSMAN:  
                PrefabName = "Char/2D_Prefabs/Soldier/S_Training/S_Training_Pikeman";
                break;   
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.SHOOTER:  
                PrefabName = "Char/2D_Prefabs/Soldier/S_Training/S_Training_Musketeer";
                break;  
        }

        return PrefabName;
    }

    public static bool ContainsId(int id)
    {
        return territoryUnitList.ContainsKey(id);
    }

    public static TerritoryUnit_TrainingUnit Begin(Recycler.KIND_OBJ kindObj, int id, float delay = 0f)
    {
        if (GameMain.Instance.mainStage != "TerritoryStage")
        {
            return null;
        }

        // A second Begin with an id already in the dictionary returns null instead of replacing
        // the first unit.
        if (ContainsId(id))
        {
            return null;
        }

        int objKind = (int)kindObj;
        int recycleKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.PROJECTILE, objKind);
        GameObject unitObject = RecycleManager.Instance.AcquireInstance(recycleKind);
        if (null != unitObject)
        {
            unitObject.SetActive(true);
            unitObject.transform.SetParent(TerritoryController.Instance.territoryUnitRoot);
            TerritoryUnit_TrainingUnit cmp = unitObject.SetComponent<TerritoryUnit_TrainingUnit>();

            cmp.BindComponents();
            cmp.recycleKind = recycleKind;

            // Add is reached only after the ContainsId check above, so it never meets a duplicate
            // key.
            territoryUnitList.Add(id, cmp);
            return cmp;
        }
        return null;
    }

    public static TerritoryUnit_TrainingUnit Begin(int unitKind, Transform trans, int id, float delay = 0f)
    {
        // Returns null when the army data has no entry for unitKind. Otherwise the entry's
        // ArmyClass is cast to a unit class.
        ArmyInfoData info = Datas.ArmyInfo.Find(unitKind);
        if (null != info)
        {
            return Begin((DEFINE.GameDefine.eUNIT_CLASS_TYPE)info.ArmyClass, trans, id, delay);
        }

        return null;
    }

    public static TerritoryUnit_TrainingUnit Begin(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClassType, Transform trans, int id, float delay = 0f)
    {
        if (trans == null) { return null; }

        // For a class not listed below, kindObj stays 0 and that value is passed on to the pool
        // lookup.
        Recycler.KIND_OBJ kindObj = 0;

        switch (unitClassType)
        {
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.INFANTRY: kindObj = Recycler.KIND_OBJ.TERRITORY_TRAINING_PIKEMAN; break;
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.MARKSMAN: kindObj = Recycler.KIND_OBJ.TERRITORY_TRAINING_MARKSMAN; break;
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.SHOOTER: kindObj = Recycler.KIND_OBJ.TERRITORY_TRAINING_MUSKETEER; break;

        }

        TerritoryUnit_TrainingUnit unit = Begin(kindObj, id, delay);

        if(unit == null)
        {
            return null;
        }

        // Only world position and rotation are copied from trans; the unit is not parented to it.
        unit.transform.position = trans.position;
        unit.transform.rotation = trans.rotation;

        return unit;
    }

    public static void Destroy(int id)
    {
        if(territoryUnitList.ContainsKey(id))
        {
            // The object is unparented and released under its stored recycleKind. The entry is
            // removed even when the unit has already been destroyed.
            GameObject unitObject = null != territoryUnitList[id] ? territoryUnitList[id].gameObject : null;
            if (unitObject != null)
            {
                unitObject.transform.SetParent(null);
                RecycleManager.Instance.ReleaseInstance(territoryUnitList[id].recycleKind, territoryUnitList[id].gameObject);
            }

            territoryUnitList.Remove(id);
        }
    }

    public static void DestroyAll()
    {
        // Entries whose unit is already destroyed are skipped rather than released. Clear
        // afterwards empties the dictionary either way.
        foreach (int id in territoryUnitList.Keys)
        {
            if(null == territoryUnitList[id] || null == territoryUnitList[id].gameObject)
            {
                continue;
            }

            GameObject unitObject = territoryUnitList[id].gameObject;
            if (unitObject != null)
            {
                unitObject.transform.SetParent(null);
                RecycleManager.Instance.ReleaseInstance(territoryUnitList[id].recycleKind, territoryUnitList[id].gameObject);
            }
        }

        territoryUnitList.Clear();
    }
    #endregion  // Static Method(s)
}
