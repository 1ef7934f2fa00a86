using PROTOCOL.COMMON;

/// <summary>
/// The player's ships, those moored in the territory and those out with a fleet.
/// </summary>
public partial class Territory
{
    /// <summary>
    /// Keeps a ship moored in the territory.
    /// </summary>
    public void MakeTerritoryShip(long shipId, int kind, int durability, long shipGroupId, long carrierId, byte status, bool inTerritory, int posIndex = 0)
    {
        KeepShip(shipId, kind, durability, shipGroupId, carrierId, status, posIndex);
        if (inTerritory)
            MoorShip(shipId, posIndex);
    }

    /// <summary>
    /// The ship's object at its dock (dock n is the plate n + 1), once the territory stands and
    /// while the ship has none: the ship's point (ISLAND kind 1) with its model, touched as the
    /// ship (TerritoryController.GetShipController finds it).
    /// </summary>
    void MoorShip(long shipId, int posIndex)
    {
        TerritoryController territory = TerritoryController.Instance;
        if (territory == null || territory.GetShipController(shipId) != null)
            return;
        TerritoryShipEmptyDummy dock = territory.GetShipPositionDummy(posIndex + 1);
        UnityEngine.GameObject shipObject = dock != null ? RecycleManager.Instance.AcquireInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.ISLAND, 1)) : null;
        TerritoryObjectController ship = shipObject != null ? shipObject.GetComponent<TerritoryObjectController>() : null;
        if (ship == null)
            return;
        shipObject.transform.SetParent(dock.transform, false);
        shipObject.SetActive(true);
        ship.ObjectData = new TerritoryShip();
        ship.ObjectData.SetTerritoryShip(GetShipInfo(shipId));
        ship.CreateFromRecyclerTerritoryShip(ship.ObjectData.shipKind, UnityEngine.Vector3.zero, posIndex, shipId);
        territory.AddTerritoryObjectController(shipId, ship);
        dock.shipID = shipId;
    }

    /// <summary>
    /// Keeps a ship that is out on the field with its fleet.
    /// </summary>
    public void MakeFieldTerritoryShip(long shipId, int kind, int durability, long shipGroupId, long carrierId, int posIndex, byte status)
    {
        KeepShip(shipId, kind, durability, shipGroupId, carrierId, status, posIndex);
    }

    void KeepShip(long shipId, int kind, int durability, long shipGroupId, long carrierId, byte status, int posIndex)
    {
        SHIP_INFO ship = GetShipInfo(shipId) ?? new SHIP_INFO();
        string name = ship.ShipName;
        ship.Set(shipId, kind, durability, shipGroupId, carrierId, status, name, (short)posIndex);
        ShipDic[shipId] = ship;

        // The user's own ship (its stats, upgrades and name), which its callers look up by the id
        // right after.
        Ship userShip = NrTSingleton<User>.Instance.GetShipInfo(shipId) ?? new Ship();
        userShip.SetShipInfo(shipId, kind, durability, shipGroupId, carrierId, posIndex, status);
        NrTSingleton<User>.Instance.AddShipInfo(userShip);
    }

    public void UpdateShipInfo(long shipId, int durability, byte status)
    {
        SHIP_INFO ship = GetShipInfo(shipId);
        if (ship == null)
            return;
        ship.ShipDuarbility = durability;
        ship.Status = status;
    }

    public void RemoveTerritoryShip(long shipId)
    {
        ShipDic.Remove(shipId);
    }

    public void ClearTerritorryShip()
    {
        ShipDic.Clear();
    }
}
