using System;
using System.Collections.Generic;

/// <summary>
/// The manual battle's side of the ship fight: the hits a turn left pending land on the ships,
/// the shown ships take their new state, and the sunk leave the fight.
/// </summary>
public static partial class BattleManager
{
    /// <summary>
    /// The pending hits on one shown ship land (scaled by damageRatio); the shown ship takes the
    /// new state. A sunk ship leaves the user's fight when isRemoveDead, and onSunk hears of it.
    /// </summary>
    public static void UpdateDamagedBattleShip_New(BattleUser user, ReplayScenePhase2Ship shipObject, bool isIncreasableHitGauge, float damageRatio, Action<CombatShip> onSunk, bool isRemoveDead)
    {
        if (shipObject == null)
            return;
        CombatShip ship = shipObject.GetCombatShip();
        if (ship == null)
            return;

        if (damageRatio != 1.0f)
            ship.m_Damage.m_decHPObject = (int)(ship.m_Damage.m_decHPObject * damageRatio);
        ship.Damaged(isIncreasableHitGauge);
        shipObject.ResultShipUpdate(false);

        if (ship.GetCurDurability() <= 0 || ship.GetCurCapGunpowder() <= 0)
        {
            if (onSunk != null)
                onSunk(ship);
            if (isRemoveDead)
                user.RemoveShipInfoList(ship, true);
        }
    }

    /// <summary>The same for every shown ship of one side that is still among ships.</summary>
    public static void UpdateDamagedManualBattleShip(List<ReplayScenePhase2Ship> shipObjects, BattleUser user, bool isAttacker, List<CombatShip> ships, bool isIncreasableHitGauge, bool isRemoveDead, float damageRatio)
    {
        foreach (ReplayScenePhase2Ship shipObject in shipObjects)
        {
            if (shipObject == null || !ships.Contains(shipObject.GetCombatShip()))
                continue;
            UpdateDamagedBattleShip_New(user, shipObject, isIncreasableHitGauge, damageRatio, null, isRemoveDead);
        }
    }

    /// <summary>
    /// The tutorial mini game: the hits land as in a manual battle, but the player's (attacking)
    /// ships are never sunk by them: they keep at least 1 durability.
    /// </summary>
    public static void UpdateDamagedManualBattleShip_MiniGame(List<ReplayScenePhase2Ship> shipObjects, BattleUser user, bool isAttacker, List<CombatShip> ships, bool isIncreasableHitGauge, bool isRemoveDead, float damageRatio)
    {
        if (isAttacker)
        {
            foreach (CombatShip ship in ships)
            {
                int pending = (int)(ship.m_Damage.m_decHPObject * damageRatio);
                if (pending >= ship.GetCurDurability())
                    ship.m_Damage.m_decHPObject = (int)(Math.Max(0, ship.GetCurDurability() - 1) / damageRatio);
            }
        }
        UpdateDamagedManualBattleShip(shipObjects, user, isAttacker, ships, isIncreasableHitGauge, isRemoveDead, damageRatio);
    }
}
