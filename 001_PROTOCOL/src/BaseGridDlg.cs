/*
 * Builds a scrolling dialog list in which each grid row is a GridItem_BaseInfo holding the entries
 * of one kind: ships, squadrons or army. InitGrid binds the InfinityGrid and its row template. The
 * Set*List methods filter and sort the source data, wrap it in ExtWindowItem_BaseInfo entries and
 * store it through SetGridList in GridItemList, which keeps at most one row per grid type.
 * ShowItemList then pushes GridItemList into the grid. Other helpers read entry flags from
 * GridItemList, or search the grid's rolling objects for on-screen views. InitGrid must run first,
 * because GetFirstItem, GetItem, UpdateGridItemInfo and Show read Grid without a null check.
 */
using System;
using System.Collections.Generic;
using Datas;
using ValtaNix;
using ScrollGrid;
using UnityEngine;

public class BaseGridDlg : UIForm
{
    // Fields
    protected InfinityGrid Grid;
    /// <summary>
    /// Backing data for the grid: GridItem_BaseInfo rows, at most one per grid type, because
    /// SetGridList replaces a matching row instead of adding a second one.
    /// </summary>
    protected List<object> GridItemList = new List<object>();
    protected BaseGridDlg.ShowState m_State;
    protected BaseGridDlg.RepairSide RepairType;

    // Methods
    public override void Init() {
        base.Init();
    }

    public override void BindUIControls() {
        base.BindUIControls();
    }

    public override void BindUIEvents() {
        base.BindUIEvents();
    }

    public override void Close() {
        base.Close();
    }

    public override void Close_End() {
        base.Close_End();
    }

    /// <summary>
    /// Empties the grid's data but leaves GridItemList as it is, so a later ShowItemList can insert
    /// the same rows again.
    /// </summary>
    public override void CloseProcess() {
        base.CloseProcess();
        if (this.Grid == null) {
            return;
        }
        // The removal count comes from the data manager, so every inserted row is removed,
        // whatever the count of GridItemList is.
        this.Grid.RemoveRange(0, this.Grid._dataManager._TotalDataCount);
    }

    protected void CheckSquadron() {}

    /// <summary>
    /// Does the same as CloseProcess without closing. Callers clear the grid before ShowItemList,
    /// because ShowItemList inserts at index 0 and would otherwise put new rows in front of the old
    /// ones.
    /// </summary>
    protected void ClearGrid() {
        if (this.Grid == null) {
            return;
        }
        this.Grid.RemoveRange(0, this.Grid._dataManager._TotalDataCount);
    }

    /// <summary>
    /// Walks the rolling objects in RollingObjList order, not in data order. It returns the first
    /// non-null extension view found among the entries of the first usable row, or null when no
    /// usable row exists.
    /// </summary>
    protected ExtWindowItem_Base GetFirstItem() {
        for (int i = 0; i < this.Grid._rollingObjManager.RollingObjList.Count; i++)
        {
            RollingObject rollingObject = this.Grid._rollingObjManager.RollingObjList[i];
            // Objects whose _idx is -1 or int.MaxValue are skipped, so only objects with one of
            // the other index values are searched.
            if (rollingObject == null || rollingObject._idx == -1 || rollingObject._idx >= int.MaxValue)
            {
                continue;
            }
            GridItem_Base gridItem = rollingObject._obj.GetComponent<GridItem_Base>();
            if (gridItem == null || gridItem.Info == null || gridItem.Info.objectList == null)
            {
                continue;
            }
            for (int j = 0; j < gridItem.Info.objectList.Count; j++)
            {
                ExtWindowItem_Base extensionWindowItem = gridItem.GetExtensionWindowItem(gridItem.Info.objectList[j] as ExtWindowItem_BaseInfo);
                if (extensionWindowItem != null)
                {
                    return extensionWindowItem;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns silently if either the object or its InfinityGrid component is absent, which leaves
    /// Grid unset or null.
    /// </summary>
    protected void InitGrid(GameObject gridObject) {
        if (gridObject == null) {
            return;
        }
        this.Grid = gridObject.GetComponent<InfinityGrid>();
        if ((UnityEngine.Object)this.Grid == (UnityEngine.Object)null) {
            return;
        }
        GameObject templateItem = this.Grid._serializeInfo.item;
        // Every row is cloned from this template, and the lookup methods call
        // GetComponent<GridItem_Base> on each row object, so the component is added here when the
        // template lacks it.
        if (templateItem.GetComponent<GridItem_Base>() == null) {
            templateItem.AddComponent<GridItem_Base>();
        }
        // Deactivated so that the template does not show as a row of its own.
        templateItem.SetActive(false);
        // Starts with an empty data list. Rows arrive later through ShowItemList.
        this.Grid.Init(new List<object>(), templateItem, new Type[0]);
    }

    /// <summary>
    /// Resets both the grid view and GridItemList, so that the next Set*List calls build their rows
    /// from empty instead of replacing rows from an earlier build.
    /// </summary>
    protected void InitItemList() {
        if (this.Grid == null) {
            return;
        }
        this.Grid.Clear();
        this.Grid.RemoveRange(0, this.Grid._dataManager._TotalDataCount);
        this.GridItemList.Clear();
    }

    public override void Open() {
        base.Open();
    }

    /// <summary>
    /// Flattens the entries of every row and keeps those flagged IsRepairing that also cast to T.
    /// Other repairing entries are dropped, so with T as ExtWindowItem_BaseInfo_Ship a repairing
    /// squadron is not returned.
    /// </summary>
    protected List<T> GetRepairingList<T>() where T : class {
        List<T> repairingList = new List<T>();
        foreach (object gridEntry in this.GridItemList)
        {
            GridItem_BaseInfo gridItem_BaseInfo = gridEntry as GridItem_BaseInfo;
            if (gridItem_BaseInfo == null || gridItem_BaseInfo.objectList == null)
            {
                continue;
            }
            foreach (object entry in gridItem_BaseInfo.objectList)
            {
                ExtWindowItem_BaseInfo extWindowItem_BaseInfo = entry as ExtWindowItem_BaseInfo;
                if (extWindowItem_BaseInfo == null)
                {
                    continue;
                }
                if (extWindowItem_BaseInfo.IsRepairing)
                {
                    T typedEntry = entry as T;
                    if (typedEntry != null)
                    {
                        repairingList.Add(typedEntry);
                    }
                }
            }
        }
        return repairingList;
    }

    /// <summary>
    /// Works like GetRepairingList but tests waitFieldCommand. SetShipList and SetSquadronList set
    /// that flag to false, so the result is empty right after a rebuild until the flag is set
    /// elsewhere.
    /// </summary>
    protected List<T> GetSelectList<T>() where T : class {
        List<T> selectedList = new List<T>();
        foreach (object gridEntry in this.GridItemList)
        {
            GridItem_BaseInfo gridItem_BaseInfo = gridEntry as GridItem_BaseInfo;
            if (gridItem_BaseInfo == null || gridItem_BaseInfo.objectList == null)
            {
                continue;
            }
            foreach (object entry in gridItem_BaseInfo.objectList)
            {
                ExtWindowItem_BaseInfo extWindowItem_BaseInfo = entry as ExtWindowItem_BaseInfo;
                if (extWindowItem_BaseInfo == null)
                {
                    continue;
                }
                if (extWindowItem_BaseInfo.waitFieldCommand)
                {
                    T typedEntry = entry as T;
                    if (typedEntry != null)
                    {
                        selectedList.Add(typedEntry);
                    }
                }
            }
        }
        return selectedList;
    }

    /// <summary>
    /// Looks up the on-screen view for extInfo. A match needs a view whose Info has the same grid
    /// type, and the result is null when no rolling object yields one.
    /// </summary>
    protected ExtWindowItem_Base GetItem(ExtWindowItem_BaseInfo extInfo) {
        for (int i = 0; i < this.Grid._rollingObjManager.RollingObjList.Count; i++)
        {
            RollingObject rollingObject = this.Grid._rollingObjManager.RollingObjList[i];
            if (rollingObject == null || rollingObject._idx == -1)
            {
                continue;
            }
            GridItem_Base gridItem = rollingObject._obj.GetComponent<GridItem_Base>();
            if (!(gridItem == null) && gridItem.Info != null && gridItem.Info.objectList != null)
            {
                for (int j = 0; j < gridItem.Info.objectList.Count; j++)
                {
                    ExtWindowItem_Base extensionWindowItem = gridItem.GetExtensionWindowItem(extInfo);
                    if (!(extensionWindowItem == null) && extensionWindowItem.Info != null && extensionWindowItem.Info.m_eGridType == extInfo.m_eGridType)
                    {
                        return extensionWindowItem;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Always builds a single army entry. Through SetGridList it replaces an existing army row or
    /// appends a new one.
    /// </summary>
    protected void SetArmyList(ExtWindowItem_Base.StateType stateType, ForceType forceType, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback = null) {
        List<object> armyEntries = new List<object>();
        ExtWindowItem_BaseInfo armyInfo = new ExtWindowItem_BaseInfo_Army(stateType, forceType, checkAfterFunc, selectCallback, updateCallback);
        armyEntries.Add(armyInfo);
        this.SetGridList(GridItem_Base.GridType.eGridTypeArmy, armyEntries);
    }

    /// <summary>
    /// Inserts or updates by grid type. A row that already exists gets its objectList swapped in
    /// place and keeps its position, otherwise a new row is appended. Types other than ship,
    /// squadron and army are ignored. Only GridItemList changes: the grid shows the change after
    /// ShowItemList.
    /// </summary>
    protected void SetGridList(GridItem_Base.GridType type, List<object> objectList) {
        switch (type)
        {
            case GridItem_Base.GridType.eGridTypeShip:
            case GridItem_Base.GridType.eGridTypeSquadron:
            case GridItem_Base.GridType.eGridTypeArmy:
                bool isReplaced = false;
                for (int i = 0; i < this.GridItemList.Count; i++)
                {
                    GridItem_BaseInfo gridItem_BaseInfo = this.GridItemList[i] as GridItem_BaseInfo;
                    if (gridItem_BaseInfo == null || gridItem_BaseInfo.m_eGridType != type)
                    {
                        continue;
                    }
                    gridItem_BaseInfo.objectList = objectList;
                    isReplaced = true;
                    break;
                }
                if (isReplaced)
                {
                    return;
                }
                GridItem_BaseInfo gridInfo = new GridItem_BaseInfo(type, objectList);
                this.GridItemList.Add(gridInfo);
                break;
        }
    }

    /// <summary>
    /// Collects the non-null dictionary values in the order the dictionary enumerates them. The
    /// list overload sorts them afterwards, so that order does not reach the result.
    /// </summary>
    protected void SetShipList(ExtWindowItem_Base.StateType stateType, ForceType forceType, Dictionary<long, Ship> allShipList, List<long> selectList, Func<Ship, bool, bool> checkBeforeFunc, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback = null) {
        List<Ship> ships = new List<Ship>();
        foreach (KeyValuePair<long, Ship> shipPair in allShipList)
        {
            Ship ship = shipPair.Value;
            if (ship == null)
            {
                continue;
            }
            ships.Add(ship);
        }
        this.SetShipList(stateType, forceType, ships, selectList, checkBeforeFunc, checkAfterFunc, selectCallback, updateCallback);
    }

    protected void SetShipList(ExtWindowItem_Base.StateType stateType, ForceType forceType, List<Ship> allShipList, List<long> selectList, Func<Ship, bool, bool> checkBeforeFunc, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback = null) {
        List<Ship> filteredShips = new List<Ship>();
        for (int i = 0; i < allShipList.Count; i++)
        {
            Ship ship = allShipList[i];
            // checkBeforeFunc receives the ship and whether the force type is carrier, and any
            // ship it rejects is dropped.
            if (checkBeforeFunc != null && !checkBeforeFunc(ship, forceType == ForceType.eForceTypeCarrier))
            {
                continue;
            }
            // A null selectList applies no restriction. A non-null list keeps only the UIDs it
            // contains, so an empty list keeps no ship.
            if (selectList != null && !selectList.Contains(ship.ShipUID))
            {
                continue;
            }
            filteredShips.Add(allShipList[i]);
        }
        // When no ship passes, the method returns without calling SetGridList, so any ship row
        // already in GridItemList stays unchanged.
        if (filteredShips.Count <= 0)
        {
            return;
        }
        // Sorts in descending order, because each comparison is next against current: first by
        // ShipKind, then by total gun power, then by maximum lodgement, then by ShipUID. For
        // example, kind 5 comes before kind 3. Between two ships of equal kind, total power 40
        // comes before 10+20+5=35.
        filteredShips.Sort((Ship current, Ship next) => {
            int order = 0;
            if (current != null && next != null)
            {
                order = next.ShipKind.CompareTo(current.ShipKind);
                if (order != 0)
                {
                    return order;
                }
                int currentGunPower = current.m_curGunPowerToAircraft + current.m_curGunPowerToShip + current.m_curGunPowerToTroop;
                order = (next.m_curGunPowerToAircraft + next.m_curGunPowerToShip + next.m_curGunPowerToTroop).CompareTo(currentGunPower);
                if (order != 0)
                {
                    return order;
                }
                order = next.GetCurMaxLodage().CompareTo(current.GetCurMaxLodage());
                if (order != 0)
                {
                    return order;
                }
            }
            order = next.ShipUID.CompareTo(current.ShipUID);
            if (order != 0)
            {
                return order;
            }
            return order;
        });
        List<object> shipEntries = new List<object>();
        int nextShipIndex = 0;
        for (int j = 0; j < filteredShips.Count; j++)
        {
            // Ships whose kind has no ShipInfo record are left out of the row.
            ShipInfoData shipInfoData = ShipInfo.Find(filteredShips[j].ShipKind);
            if (shipInfoData == null)
            {
                continue;
            }
            Ship sortedShip = filteredShips[j];
            if (sortedShip == null)
            {
                continue;
            }
            ExtWindowItem_BaseInfo_Ship shipEntry = new ExtWindowItem_BaseInfo_Ship(stateType, forceType, shipInfoData, checkAfterFunc, selectCallback, updateCallback);
            shipEntry.shipUID = filteredShips[j].ShipUID;
            // nextShipIndex advances only for entries that are added, so the indices stay
            // consecutive. For example, with three ships where the middle one has no info, the
            // indices are 0 and 1.
            shipEntry.shipIndex = nextShipIndex;
            // The display name is the localized text for the info record's Name key.
            shipEntry.strName = NTextManager.Instance.GetText(shipInfoData.Name);
            shipEntry.waitFieldCommand = false;
            shipEntries.Add(shipEntry);
            nextShipIndex++;
        }
        this.SetGridList(GridItem_Base.GridType.eGridTypeShip, shipEntries);
    }

    /// <summary>
    /// Collects the non-null dictionary values. Their order does not matter because the list
    /// overload sorts them.
    /// </summary>
    protected void SetSquadronList(ExtWindowItem_Base.StateType stateType, ForceType forceType, Dictionary<long, Squadron> allSquadronList, List<long> selectList, Func<Squadron, bool, bool, bool> checkBeforeFunc, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback = null) {
        List<Squadron> squadrons = new List<Squadron>();
        foreach (KeyValuePair<long, Squadron> squadronPair in allSquadronList)
        {
            Squadron squadron = squadronPair.Value;
            if (squadron == null)
            {
                continue;
            }
            squadrons.Add(squadron);
        }
        this.SetSquadronList(stateType, forceType, squadrons, selectList, checkBeforeFunc, checkAfterFunc, selectCallback, updateCallback);
    }

    protected void SetSquadronList(ExtWindowItem_Base.StateType stateType, ForceType forceType, List<Squadron> allSquadronList, List<long> selectList, Func<Squadron, bool, bool, bool> checkBeforeFunc, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback = null) {
        List<Squadron> filteredSquadrons = new List<Squadron>();
        foreach (Squadron candidate in allSquadronList)
        {
            // checkBeforeFunc receives the squadron, a constant true, and whether the force type
            // is carrier.
            if (checkBeforeFunc != null && !checkBeforeFunc(candidate, true, forceType == ForceType.eForceTypeCarrier))
            {
                continue;
            }
            // As with ships, a null selectList keeps every squadron and a non-null list keeps only
            // the listed IDs.
            if (selectList != null && !selectList.Contains(candidate.m_lSquadronID))
            {
                continue;
            }
            filteredSquadrons.Add(candidate);
        }
        // An empty result returns early, so an existing squadron row stays in place.
        if (filteredSquadrons.Count <= 0)
        {
            return;
        }
        // Sorts in descending order. AircraftPriority, looked up by aircraft kind and squadron
        // level, is compared only when both records exist. Ties then go by the sum of gun power
        // against aircraft and against ships, and last by squadron ID.
        filteredSquadrons.Sort((Squadron current, Squadron next) => {
            int order = 0;
            if (current != null && next != null)
            {
                AircraftInfoData currentAircraftInfo = AircraftInfo.Find(current.m_iAircraftKind, current.m_sSquadronLevel);
                AircraftInfoData nextAircraftInfo = AircraftInfo.Find(next.m_iAircraftKind, next.m_sSquadronLevel);
                if (currentAircraftInfo != null && nextAircraftInfo != null)
                {
                    order = nextAircraftInfo.AircraftPriority.CompareTo(currentAircraftInfo.AircraftPriority);
                    if (order != 0)
                    {
                        return order;
                    }
                }
                long currentGunPower = current.GetGunPowerToAircraft() + current.GetGunPowerToShip();
                order = (next.GetGunPowerToAircraft() + next.GetGunPowerToShip()).CompareTo(currentGunPower);
                if (order != 0)
                {
                    return order;
                }
            }
            order = next.m_lSquadronID.CompareTo(current.m_lSquadronID);
            if (order != 0)
            {
                return order;
            }
            return order;
        });
        List<object> squadronEntries = new List<object>();
        for (int i = 0; i < filteredSquadrons.Count; i++)
        {
            Squadron squadron = filteredSquadrons[i];
            if (squadron == null)
            {
                continue;
            }
            ExtWindowItem_BaseInfo_Squadron squadronEntry = new ExtWindowItem_BaseInfo_Squadron(stateType, forceType, squadron, checkAfterFunc, selectCallback, updateCallback);
            // Squadron entries start unselected, so GetSelectList does not return them until the
            // flag is set.
            squadronEntry.waitFieldCommand = false;
            squadronEntries.Add(squadronEntry);
        }
        this.SetGridList(GridItem_Base.GridType.eGridTypeSquadron, squadronEntries);
    }

    public override void Show() {
        base.Show();
        // After the base show, the grid is centered on data index 0.
        this.Grid.CenterOnTarget(0);
    }

    protected void ShowItemList() {
        if (this.Grid == null) {
            return;
        }
        // Inserts every row of GridItemList at the front of the grid, then snaps the grid.
        this.Grid.InsertRange(0, this.GridItemList);
        this.Grid.UpdateSnap(true);
        GameObject scrollPanelObject = this.Grid.transform.parent.gameObject;
        if (scrollPanelObject != null) {
            // Expects the grid's parent object to carry a UIPanel and a UIScrollView. The panel is
            // updated before ResetPosition so the scroll view is reset against the panel's current
            // state.
            scrollPanelObject.GetComponent<UIPanel>().Update();
            scrollPanelObject.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    public override void UIUpdate() {
        base.UIUpdate();
    }

    /// <summary>
    /// Refreshes only rows that are on screen and of the given type. While the dialog is inactive
    /// or hidden, nothing is refreshed.
    /// </summary>
    protected void UpdateGridItemInfo(GridItem_Base.GridType type) {
        if (!this.gameObject.activeInHierarchy || !this.Visible) {
            return;
        }
        for (int i = 0; i < this.Grid._rollingObjManager.RollingObjList.Count; i++) {
            RollingObject rollingObject = this.Grid._rollingObjManager.RollingObjList[i];
            if (rollingObject == null)
            {
                continue;
            }
            // Rolling objects whose _idx is -1 are skipped here, as in GetItem.
            if (rollingObject._idx == -1)
            {
                continue;
            }
            GridItem_Base gridItem = rollingObject._obj.GetComponent<GridItem_Base>();
            if (gridItem == null)
            {
                continue;
            }
            if (gridItem.Info == null)
            {
                continue;
            }
            if (gridItem.Info.m_eGridType == type)
            {
                gridItem.UpdateItem();
            }
        }
    }

    // Nested Types
    public enum RepairSide {
        NONE,
        ISLE_REPAIR,
        CARRIER_REPAIR,
        DEPARTURE_REPAIR,
        CARRIER_DEPARTURE_REPAIR
    }

    public enum ShowState {
        NONE,
        ALL,
        SHIP,
        SQUADRON,
        ARMY,
        ONE_SHIP,
        SHIP_N_SQUADRON,
        ON_CARRIER_SHIP,
        ON_CARRIER_SQUADRON,
        ON_CARRIER_ARMY,
        DEPARTURE_SHIP,
        DEPARTURE_SQUADRON,
        DEPARTURE_ARMY,
        CARRIER_DEPARTURE_SHIP,
        CARRIER_DEPARTURE_SQUADRON,
        CARRIER_DEPARTURE_ARMY
    }
}
