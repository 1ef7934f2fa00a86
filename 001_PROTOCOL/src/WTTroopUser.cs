/*
 * Fills one troop member's profile, ships, squadrons and army freight from a TROOP_USER record.
 * Ships and squadrons are stored by ID and skipped when null or when their ID or kind is invalid.
 * Army freight is stored by freight kind.
 */
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using System.Collections.Generic;

public class WTTroopUser
{
    public long UserID;
    public string UserName;
    public string GuildNickName;
    public int Level;
    public bool Leader;
    /// <summary>
    /// Stays 1 until Set copies LordImageID.
    /// </summary>
    public int LordImage = 1;
    public string profilePath;
    public int UnitCount;

    public short CellX;
    public short CellY;

    public Dictionary<long, Ship> Ships = new Dictionary<long, Ship>();
    public Dictionary<long, Squadron> Squadrons = new Dictionary<long, Squadron>();
    public Dictionary<int, PROTOCOL.COMMON.ARMY_FREIGHT_INFO> Armys = new Dictionary<int, PROTOCOL.COMMON.ARMY_FREIGHT_INFO>();

    public void Set(TROOP_USER troopUser, string guildNickName)
    {
        // An empty name leaves UserName as it was, which is null on a fresh object. A non-empty
        // name is decoded and then passed through Datas.AiNameInfo.Parse.
        if (troopUser.UserNameLength != 0)
        {
            UserName = Datas.AiNameInfo.Parse(TKString.BytesStringDiscard0(troopUser.GetUserNameBytes()));
        }

        GuildNickName = guildNickName;
        UserID = troopUser.UserID;
        Level = troopUser.Level;
        Leader = troopUser.Leader;
        CellX = troopUser.CellX;
        CellY = troopUser.CellY;
        LordImage = troopUser.LordImageID;
        profilePath = TKString.BytesString(troopUser.GetProfilePathBytes());
        UnitCount = troopUser.ArmyTotalCount;

        for (int n = 0; n < troopUser.ShipLength; n++)
        {
            SHIP ship = troopUser.GetShip(n);
            if (ship == null)
            {
                continue;
            }

            if (ship.ShipID <= 0 || ship.ShipKind < 0)
            {
                continue;
            }

            Ship s;
            // A ship already in Ships keeps its first info but still receives the upgrades below.
            if (Ships.TryGetValue(ship.ShipID, out s) == false)
            {
                s = new Ship();
                s.SetShipInfo(ship.ShipID, ship.ShipKind, ship.ShipDuarbility, ship.ShipGroupID, ship.CarrierID, ship.ShipPositionIndex, ship.ShipStatus);
                Ships.Add(ship.ShipID, s);
            }

            for (int s2 = 0; s2 < ship.ShipUpgradeLength; s2++)
            {
                SHIP_UPGRADE shipUpgrade = ship.GetShipUpgrade(s2);
                if (shipUpgrade == null)
                {
                    continue;
                }

                // Upgrades with a negative kind or level are skipped, and the rest are handed to
                // the Ship under this ship's ID.
                if (shipUpgrade.UpgradeKind < 0 || shipUpgrade.UpgradeLevel < 0)
                {
                    continue;
                }

                s.SetShipUpgradeInfo(ship.ShipID, shipUpgrade.UpgradeKind, shipUpgrade.UpgradeLevel);
            }
        }

        for (int n = 0; n < troopUser.SquadronLength; n++)
        {
            SQUADRON squadron = troopUser.GetSquadron(n);
            if (squadron == null)
            {
                continue;
            }

            if (squadron.SquadronID <= 0 || squadron.AircraftKind < 0)
            {
                continue;
            }

            Squadron s;
            // A squadron ID already present is neither replaced nor refreshed.
            if (Squadrons.TryGetValue(squadron.SquadronID, out s) == false)
            {
                s = new Squadron();
                s.SetSquadronData(squadron);
                Squadrons.Add(s.m_lSquadronID, s);
            }
        }

        for (int n = 0; n < troopUser.ArmyFreightLength; n++)
        {
            ARMY army = troopUser.GetArmyFreight(n);
            if (army == null)
            {
                continue;
            }

            // Dictionary.Add throws on a key already present, so each FreightKind must appear once
            // per call and must not remain stored from an earlier Set.
            Armys.Add(army.FreightKind, new PROTOCOL.COMMON.ARMY_FREIGHT_INFO(army.ShipGroupID, army.FreightType, army.FreightKind, army.CurLodage, army.MaxLodage));
        }
    }
}
