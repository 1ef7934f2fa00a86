using System;

using DEFINE;

/// <summary>
/// Battle power: the weighted sum of an object's stats, as shown on the organisation screens and
/// compared between the sides of a report. The weights are the const table's Battlepower* values,
/// in 1/10000; the class ratios scale the sum the same way (a ratio of 0 leaves it as it is).
/// </summary>
public static partial class BattleManager
{
    private static double Ratio(int ratio)
    {
        return ratio == 0 ? 1.0 : ratio / 10000.0;
    }

    private static double ShipClassRatio(int shipClass)
    {
        switch ((GameDefine.eSHIP_CLASS_TYPE)shipClass)
        {
            case GameDefine.eSHIP_CLASS_TYPE.DESTROYER: return Ratio(Datas.ConstInfo.BattlepowerShipDestroyer);
            case GameDefine.eSHIP_CLASS_TYPE.FRIGATE: return Ratio(Datas.ConstInfo.BattlepowerShipFrigate);
            case GameDefine.eSHIP_CLASS_TYPE.SUBMARINE: return Ratio(Datas.ConstInfo.BattlepowerShipSubmarine);
        }
        return 1.0;
    }

    private static double ShipPower(int shipClass, double gunToShip, double gunToTroop, double gunToAircraft, double armor, double durability, double turn, double accuracy, double gunpowder, double critical)
    {
        double sum = gunToShip * Datas.ConstInfo.BattlepowerShipGunpowertoship
                   + gunToTroop * Datas.ConstInfo.BattlepowerShipGunpowertotroop
                   + gunToAircraft * Datas.ConstInfo.BattlepowerShipGunpowertoaircraft
                   + armor * Datas.ConstInfo.BattlepowerShipArmor
                   + Math.Max(0, durability) * Datas.ConstInfo.BattlepowerShipDuability
                   + turn * Datas.ConstInfo.BattlepowerShipTurn
                   + accuracy * Datas.ConstInfo.BattlepowerShipAccuracy
                   + gunpowder * Datas.ConstInfo.BattlepowerShipGunpowder
                   + critical * Datas.ConstInfo.BattlepowerShipCriticalAttack;
        return sum / 10000.0 * ShipClassRatio(shipClass);
    }

    /// <summary>A ship of the kind at the durability given, with the kind's own stats.</summary>
    public static double ShipBattlePower(long userUID, long shipUID, int shipKind, int curDurability)
    {
        Datas.ShipInfoData info = Datas.ShipInfo.Find(shipKind);
        if (info == null)
            return 0;
        return ShipPower(info.UnitClass, info.SpecGunpowerToShip, info.SpecGunpowerToTroop, info.SpecGunpowerToAircraft, info.SpecArmor, curDurability, info.SpecTurn, info.SpecAccuracy, info.SpecGunpowder, info.SpecCriticalAttackRate);
    }

    /// <summary>One of the player's ships, with its current (upgraded and buffed) stats.</summary>
    public static double ShipBattlePower(long userUID, long shipUID, int shipKind, Ship ship)
    {
        if (ship == null)
            return 0;
        Datas.ShipInfoData info = Datas.ShipInfo.Find(shipKind);
        int shipClass = info == null ? 0 : info.UnitClass;
        return ShipPower(shipClass, ship.m_curGunPowerToShip, ship.m_curGunPowerToTroop, ship.m_curGunPowerToAircraft, ship.m_curArmor, ship.ShipDuability, ship.m_curTurn, ship.m_curAccuracy, ship.m_curCapGunpowder, ship.m_curCriticalRate);
    }

    private static double SquadronGradeRatio(short grade)
    {
        switch ((GameDefine.eAIRCRAFT_GRADE_TYPE)grade)
        {
            case GameDefine.eAIRCRAFT_GRADE_TYPE.eAIRCRAFT_GRADE_TYPE_NORMAL: return Ratio(Datas.ConstInfo.BattlepowerSquadronNormalClassRatio);
            case GameDefine.eAIRCRAFT_GRADE_TYPE.eAIRCRAFT_GRADE_TYPE_RARE: return Ratio(Datas.ConstInfo.BattlepowerSquadronRareClassRatio);
            case GameDefine.eAIRCRAFT_GRADE_TYPE.eAIRCRAFT_GRADE_TYPE_EPIC: return Ratio(Datas.ConstInfo.BattlepowerSquadronEpicClassRatio);
            case GameDefine.eAIRCRAFT_GRADE_TYPE.eAIRCRAFT_GRADE_TYPE_LEGEND: return Ratio(Datas.ConstInfo.BattlepowerSquadronLegendClassRatio);
        }
        return 1.0;
    }

    /// <summary>A squadron of aliveCount aircraft of the kind and level, at hpRate (0..1) of their durability.</summary>
    public static double SquadronBattlePower(long userUID, long squadronUID, int aircraftKind, short level, int aliveCount, float hpRate)
    {
        Datas.AircraftInfoData info = Datas.AircraftInfo.Find(aircraftKind, level);
        if (info == null || aliveCount <= 0)
            return 0;
        double perAircraft = info.SpecGunpowerToShip * Datas.ConstInfo.BattlepowerSquadronGunpowertoship * Ratio(Datas.ConstInfo.BattlepowerSquadronToshipRatio)
                           + info.SpecGunpowerToArmy * Datas.ConstInfo.BattlepowerSquadronGunpowertotroop * Ratio(Datas.ConstInfo.BattlepowerSquadronTolandRatio)
                           + info.SpecGunpowerToAircraft * Datas.ConstInfo.BattlepowerSquadronGunpowertoaircraft * Ratio(Datas.ConstInfo.BattlepowerSquadronToaircraftRatio)
                           + info.SpecArmor * Datas.ConstInfo.BattlepowerSquadronArmor
                           + info.SpecDurability * Math.Max(0f, hpRate) * Datas.ConstInfo.BattlepowerSquadronDuability
                           + info.SpecTurn * Datas.ConstInfo.BattlepowerSquadronTurn;
        return perAircraft / 10000.0 * aliveCount * SquadronGradeRatio(info.Grade);
    }

    /// <summary>One of the player's squadrons, at its hp rate.</summary>
    public static double SquadronBattlePower(long userUID, Squadron squadron)
    {
        if (squadron == null)
            return 0;
        float hpRate = Squadron.m_iMaxHPRate <= 0 ? 1f : (float)squadron.m_iHPRate / Squadron.m_iMaxHPRate;
        return SquadronBattlePower(userUID, squadron.m_lSquadronID, squadron.m_iAircraftKind, squadron.m_sSquadronLevel, squadron.m_sAircraftCount, hpRate);
    }

    private static double ArmyClassRatio(int armyClass)
    {
        switch ((eARMY_CLASS_TYPE)armyClass)
        {
            case eARMY_CLASS_TYPE.CLASS_ARMORED: return Ratio(Datas.ConstInfo.BattlepowerUnitArmored);
            case eARMY_CLASS_TYPE.CLASS_TANK: return Ratio(Datas.ConstInfo.BattlepowerUnitTank);
            case eARMY_CLASS_TYPE.CLASS_ARTILLERY: return Ratio(Datas.ConstInfo.BattlepowerUnitArtillery);
        }
        return 1.0;
    }

    /// <summary>count troops of the kind, with the user's troop buffs on their stats.</summary>
    public static double ArmyBattlePower(long userUID, int armyKind, int count, int armyClass)
    {
        Datas.ArmyInfoData info = Datas.ArmyInfo.Find(armyKind);
        if (info == null || count <= 0)
            return 0;
        double perUnit = GetUnitStat(userUID, Datas.ArmyInfo.GetAttackBuffStatKind(info), info) * Datas.ConstInfo.BattlepowerUnitAttack
                       + GetUnitStat(userUID, Datas.ArmyInfo.GetDeffenseBuffStatKind(info), info) * Datas.ConstInfo.BattlepowerUnitDefense
                       + GetUnitStat(userUID, Datas.ArmyInfo.GetHealthBuffStatKind(info), info) * Datas.ConstInfo.BattlepowerUnitHealth;
        return perUnit / 10000.0 * count * ArmyClassRatio(armyClass);
    }

    /// <summary>
    /// A troop stat with the user's buffs on it: the attack, defense or health buff kind of the
    /// troop's class picks the spec it applies to (ZERO, for no class, leaves the attack spec).
    /// </summary>
    public static double GetUnitStat(long userUID, GameDefine.eBUFF_STAT_KIND kind, Datas.ArmyInfoData data)
    {
        double baseStat;
        if (kind != GameDefine.eBUFF_STAT_KIND.ZERO && kind == Datas.ArmyInfo.GetDeffenseBuffStatKind(data))
            baseStat = data.SpecArmor;
        else if (kind != GameDefine.eBUFF_STAT_KIND.ZERO && kind == Datas.ArmyInfo.GetHealthBuffStatKind(data))
            baseStat = data.SpecDurability;
        else
            baseStat = data.SpecGunpower;

        if (kind == GameDefine.eBUFF_STAT_KIND.ZERO)
            return baseStat;
        BuffStatManager buffs = BuffStatManager.GetUser(userUID);
        return buffs == null ? baseStat : buffs.GetTotal((int)kind, baseStat);
    }
}
