/*
 * Territory-side record of a single ship, filled field by field from a SHIP_INFO protocol message;
 * shipKind stays -1 until SetTerritoryShip has been called.
 */
using PROTOCOL;
using UnityEngine;

public class TerritoryShip : TerritoryObject
{
    public long shipID;
    public int durability;
    public long carrierID;
    public byte shipStatus;
    public short ShipPositionIndex;

    public int shipKind = -1;

    public TerritoryShip()
    {
    }

    public void SetTerritoryShip(PROTOCOL.COMMON.SHIP_INFO shipInfo)
    {
        this.shipID = shipInfo.shipUID;
        this.shipKind = shipInfo.ShipKind;
        this.durability = shipInfo.ShipDuarbility;
        this.carrierID = shipInfo.CarrierID;
        this.shipStatus = shipInfo.Status;
        this.ShipPositionIndex = shipInfo.ShipPositionIndex;
    }
}
