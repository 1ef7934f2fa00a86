/*
 * Spawns pooled officer figures at named spawn points and keeps a static registry keyed by an
 * integer id. Begin refuses ids that are already registered, and Destroy and DestroyAll return
 * instances to the recycle pool and remove their entries. A click selects the officer, opens the
 * building selection dialog and centres the camera on it. PlayShoutAll triggers ids 1 to 3, a
 * shared sound and the troops' shout.
 */
using UnityEngine;
using System.Collections.Generic;

public class TerritoryUnit_Officer : TerritoryUnit 
{
    private int id;

    /// <summary>
    /// Shared by every officer instance; an id stays registered until Destroy or DestroyAll, even
    /// when the GameObject has already gone.
    /// </summary>
    static Dictionary<int, TerritoryUnit_Officer> territoryUnitList = new Dictionary<int, TerritoryUnit_Officer>();

    #region LIFECYCLE METHODS
    private void Awake()
    {
        BindComponents();
    }
    #endregion

    #region BIND COMPONENTS METHODS
    protected override void BindComponents()
    {
    }
    #endregion

    #region INTERFACE METHODS
    public override void Show()
    {
       
    }

    public override void Hide()
    {
        
    }
    #endregion

    public override void DestroyUnit()
    {
        // Goes through the static Destroy, so the object is returned to the pool and the registry
        // entry is dropped together.
        Destroy(id);
    }

    public void OnClick()
    {
        // Shows the name dialog first if one was created, as CreateNameDlg does for officer 1.
        if (n3dNameDlg)
        {
            n3dNameDlg.TurnOn();
        }

        // The current building, object and carrier selections are cleared so only this officer
        // stays selected while its dialog is open.
        TerritoryBuildingController.CurBuildingController = null;
        TerritoryObjectController.CurTerritoryObjectController = null;
        TerritoryCarrierController.curCarrierController = null;

        MainBuildSelectDlg form = UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>(
            "MainBuildSelectDlg", gameObject, "DM_Headup", "UI Root");

        // The camera is moved to the officer's position in the territory camera context.
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory,
            transform.position, true, false);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_reviewingstand", AudioManager.ePlayType.OVERLAP, 0, 0, 1);
    }

    [ContextMenu("Stop")]
    private void Stop()
    {
    }

    [ContextMenu("Shout")]
    private void Shout()
    {
    }

    public static bool ContainsId(int id)
    {
        return territoryUnitList.ContainsKey(id);
    }

    public static TerritoryUnit_Officer GetTerritoryUnit(int id)
    {
        if (territoryUnitList.ContainsKey(id))
        {
            return territoryUnitList[id];
        }
        return null;
    }

    public static TerritoryUnit_Officer Begin(Recycler.KIND_OBJ kindObj, int id, Transform parent, float delay = 0f)
    {
        // A duplicate id returns null without acquiring from the pool, so each id maps to at most
        // one figure.
        if (ContainsId(id))
        {
            return null;
        }

        int kind = (int)kindObj;
        int kind_value = Recycler.KindId.GetKindValue(Recycler.RecycleType.GameObjects, kind);

        var clone = RecycleManager.Instance.AcquireInstance(kind_value);
        if (clone != null)
        {
            clone.SetActive(true);
            clone.transform.SetParent(parent);

            TerritoryUnit_Officer unit = clone.SetComponent<TerritoryUnit_Officer>();
            unit.BindComponents();
            
            unit.recycleKind = kind_value;
            unit.id = id;

            // Registered only after a pool instance has actually been acquired; a failed acquire
            // leaves the registry unchanged.
            territoryUnitList.Add(id, unit);
            return unit;
        }

        return null;
    }

    public static TerritoryUnit_Officer Begin(RankType rankType, Transform trans, Transform parent, int id, float delay = 0f)
    {
        if (trans == null)
        {
            return null;
        }

        Recycler.KIND_OBJ kindObj = Recycler.KIND_OBJ.TROOP_NONE;
        // Only General is mapped to a prefab kind; any other rank keeps TROOP_NONE and the call
        // returns null.
        switch(rankType)
        {
            case RankType.General: kindObj = Recycler.KIND_OBJ.TROOP_GENERAL; 
                break;
        }
        if (kindObj == Recycler.KIND_OBJ.TROOP_NONE)
            return null;

        TerritoryUnit_Officer unit = Begin(kindObj, id, parent, delay);
        if (unit == null)
        {
            return null;
        }
        // The figure is placed with the spawn transform's position and rotation after it has been
        // parented.
        unit.transform.position = trans.position;
        unit.transform.rotation = trans.rotation;
        

        return unit;
    }

    public enum RankType
    {
        Officer,
        General,
    }

    public static void Destroy(int id)
    {
        if (territoryUnitList.ContainsKey(id))
        {
            TerritoryUnit_Officer unit = territoryUnitList[id];

            // The pool release is skipped for a null unit, but the entry is still removed so the
            // id can be used again.
            if (unit != null)
                RecycleManager.Instance.ReleaseInstance(unit.recycleKind, unit.gameObject);

            territoryUnitList.Remove(id);
        }
    }

    public static void DestroyAll()
    {
        // Entries are only read inside the loop, and the dictionary is cleared after it, so the
        // collection is not changed during enumeration.
        foreach (int id in territoryUnitList.Keys)
        {
            TerritoryUnit_Officer unit = territoryUnitList[id];

            if (unit != null)
                RecycleManager.Instance.ReleaseInstance(unit.recycleKind, unit.gameObject);
        }

        territoryUnitList.Clear();
    }

    public static void InitOfficer()
    {
        Transform parent = TerritoryController.Instance.territoryUnitRoot;

        Transform trans = TerritoryController.Instance.SpawnPoints.GetSpawnPoint("SpawnPoint_Officer1");
        if (trans != null)
        {
            // Officer 1 is created as a General and is the only one given a name dialog.
            TerritoryUnit_Officer unit = Begin(RankType.General, trans, parent, 1);
            if ( unit != null ) unit.CreateNameDlg("UI_REVIEWINGSTAND_NPC_DECK_OFFICER");
        }

        // Officer slots 2 and 3 are requested with the Officer rank and a missing spawn point is
        // skipped, so their Begin calls return null.
        trans = TerritoryController.Instance.SpawnPoints.GetSpawnPoint("SpawnPoint_Officer2");
        if (trans != null)
        {
            Begin(RankType.Officer, trans, parent, 2);
        }

        trans = TerritoryController.Instance.SpawnPoints.GetSpawnPoint("SpawnPoint_Officer3");
        if (trans != null)
        {
            Begin(RankType.Officer, trans, parent, 3);
        }
    }

    public static void PlayShoutAll()
    {
        TerritoryUnit_Officer unit = GetTerritoryUnit(1);
        if (unit != null)
        {
            unit.Shout();
        }

        unit = GetTerritoryUnit(2);
        if (unit != null)
        {
            unit.Shout();
        }

        unit = GetTerritoryUnit(3);
        if (unit != null)
        {
            unit.Shout();
        }

        // After any registered officers, a single overlapping UI sound is played and all troops
        // are told to shout.
        string soundName = "battle07";

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, soundName, AudioManager.ePlayType.OVERLAP, 0, 0, 1);

        TerritoryTroopsEmptyDummy.ShoutAllTroops();
    }
}
