/*
 * Maps ship class types to the buff stat kinds used for each class, maps those stat kinds back to
 * base values on a ShipInfoData record, and turns a ship index into a model prefab path or a
 * recycle-pool instance. The branch helpers cast an int to eSHIP_CLASS_TYPE and return ZERO for
 * any value they do not handle. GetShipBaseStat accepts any class's kind for a given stat and
 * returns the matching field, so a kind from a helper can be passed straight to it. Ship index
 * lookups go through ShipInfo.Find in GetShipModelIndex, which both the path lookup and the
 * recycle-kind calculation build on.
 */
using UnityEngine;
using System.Collections.Generic;
using Datas;
using Assets;
using Recycler;

/// <summary>
/// Only GetUpgradePointStatKind and GetShipModelPath are extension methods on int; the other branch
/// helpers are called as plain static methods with an int class value.
/// </summary>
public static class ShipInfoDataExtensions
{
    private static string TShipDirectory = "Assets/Bundles/Char/Ship/Prefabs/T_Ship";
    /// <summary>
    /// Prefix for every entry in shipPaths.
    /// </summary>
    private static string CShipDirectory = "Assets/Bundles/Char/Ship/Prefabs/C_Ship";

    /// <summary>
    /// Keyed by model index 1 to 12, the same range GetShipRecycleKind clamps to. GetShipModelPath
    /// reads key 1 directly as its fallback, so that entry must stay present or the fallback throws
    /// KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, string> shipPaths = new Dictionary<int, string> {

               {1, CShipDirectory + "/Ship_01_C.prefab" },
               {2, CShipDirectory + "/Ship_02_C.prefab" },
               {3, CShipDirectory + "/Ship_03_C.prefab" },
               {4, CShipDirectory + "/Ship_04_C.prefab" },
               {5, CShipDirectory + "/Ship_05_C.prefab" },
               {6, CShipDirectory + "/Ship_06_C.prefab" },
               {7, CShipDirectory + "/Ship_07_C.prefab" },
               {8, CShipDirectory + "/Ship_08_C.prefab" },
               {9, CShipDirectory + "/Ship_09_C.prefab" },
               {10, CShipDirectory + "/Ship_10_C.prefab" },
               {11, CShipDirectory + "/Ship_11_C.prefab" },
               {12, CShipDirectory + "/Ship_12_C.prefab" },
    };

    /// <summary>
    /// Casts branch to eSHIP_CLASS_TYPE with no range check, so any value other than the three
    /// handled classes, including one the enum does not define, falls through to ZERO. For example,
    /// a destroyer value yields BATTLE_SHIP_DESTROYER_UPGRADE_POINT, which GetShipBaseStat maps to
    /// SpecEnchantPoint.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetUpgradePointStatKind(this int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_UPGRADE_POINT;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_UPGRADE_POINT;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_UPGRADE_POINT;
        }

        // Unhandled branches give ZERO instead of an exception, here and in every helper below.
        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Uses the same cast-and-switch pattern, yielding the per-class gunpower-to-aircraft kind that
    /// GetShipBaseStat reads from SpecGunpowerToAircraft.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetGunPowerAircraftStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_GUNPOWER_AIRCRAFT;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_GUNPOWER_AIRCRAFT;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_GUNPOWER_AIRCRAFT;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Yields the per-class gunpower-to-ship kind, which GetShipBaseStat reads from
    /// SpecGunpowerToShip.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetGunPowerShipStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_GUNPOWER_SHIP;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_GUNPOWER_SHIP;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_GUNPOWER_SHIP;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Yields the per-class gunpower-to-troop kind, which GetShipBaseStat reads from
    /// SpecGunpowerToTroop.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetGunPowerTroopStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_GUNPOWER_TROOP;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_GUNPOWER_TROOP;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_GUNPOWER_TROOP;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Yields the per-class fire speed kind, which GetShipBaseStat reads from SpecFireSpeed.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetFireSpeedStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_FIRESPEED;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_FIRESPEED;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_FIRESPEED;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Unlike the other per-class helpers, all three handled classes map to the single shared
    /// BATTLE_SHIP_UPGRADE_ACCURACY kind, which GetShipBaseStat reads from SpecAccuracy. Only an
    /// unhandled branch gives ZERO.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetAccuracyStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_UPGRADE_ACCURACY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_UPGRADE_ACCURACY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_UPGRADE_ACCURACY;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Yields the per-class armor kind, which GetShipBaseStat reads from SpecArmor.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetArmorStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_ARMOR;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_ARMOR;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_ARMOR;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Returns the MAX_ENDURANCE kinds, which GetShipBaseStat reads from SpecDurability.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetMaxDuranceStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_MAX_ENDURANCE;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_MAX_ENDURANCE;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_MAX_ENDURANCE;

        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Returns the CABIN kinds, which GetShipBaseStat maps to the SpecAmry field.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetCabinStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_CABIN;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_CABIN;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_CABIN;

        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Returns the TURNINGABILITY kinds, which GetShipBaseStat reads from SpecTurn.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetTurningAbilityStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_TURNINGABILITY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_TURNINGABILITY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_TURNINGABILITY;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Returns the per-class CAPACITY kinds, which GetShipBaseStat reads from SpecMaxloadge.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetCaptivityStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_CAPACITY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_CAPACITY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_CAPACITY;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Returns the CAPACITY_GUNPOWDER kinds, which GetShipBaseStat reads from SpecGunpowder.
    /// </summary>
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetCaptivityGunPowderStatKind(int branch)
    {
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_CAPACITY_GUNPOWDER;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_CAPACITY_GUNPOWDER;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_CAPACITY_GUNPOWDER;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    //class pass gun accuracy
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetGunAccuracyDestroyerClass(int branch)
    {
        // Nonzero only for a destroyer branch. Submarine and frigate are listed explicitly but
        // return ZERO, the same as an unhandled value, so a caller can ask for every class and
        // gets a real kind only for destroyers. GetShipBaseStat checks no PASSIVE kind, so it
        // returns 0 for this result.
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_PASSIVE_ACCURACY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetGunAccuracyFrigateClass(int branch)
    {
        // Mirror of the destroyer version: only a frigate branch yields a PASSIVE_ACCURACY kind,
        // and every other value gives ZERO.
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_PASSIVE_ACCURACY;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetGunAccuracySubMarineClass(int branch)
    {
        // Only a submarine branch yields a PASSIVE_ACCURACY kind; destroyer, frigate and unhandled
        // values give ZERO.
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_PASSIVE_ACCURACY;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }


    //class pass turning ability
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetTurningAbilityDestroyerClass(int branch)
    {
        // Only a destroyer branch yields a PASSIVE_TURN kind; the other two classes and unhandled
        // values give ZERO.
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_PASSIVE_TURN;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetTurningAbilityFrigateClass(int branch)
    {
        // Only a frigate branch yields a PASSIVE_TURN kind.
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_PASSIVE_TURN;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetTurningAbilitySubMarineClass(int branch)
    {
        // Only a submarine branch yields a PASSIVE_TURN kind.
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_PASSIVE_TURN;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }


    //Class pass Critial rate
    public static DEFINE.GameDefine.eBUFF_STAT_KIND GetCriticalRateClass(int branch)
    {
        // The per-class critical kinds use the SHIP_ prefix rather than BATTLE_SHIP_.
        // GetShipBaseStat reads all three from SpecCriticalAttackRate.
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)branch)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_DESTROYER:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.SHIP_DESTROYER_CRITICAL_PROBABILITY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_SUBMARINE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.SHIP_SUBMARINE_CRITICAL_PROBABILITY;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.eSHIP_CLASS_TYPE_FRIGATE:
                return DEFINE.GameDefine.eBUFF_STAT_KIND.SHIP_FRIGATE_CRITICAL_PROBABILITY;
        }

        return DEFINE.GameDefine.eBUFF_STAT_KIND.ZERO;
    }

    /// <summary>
    /// Returns the ModelIndex of the ShipInfo row found for shipIndex, or 0 when no row exists.
    /// Both callers below treat 0 as model 1: the path lookup falls back to key 1, and the recycle
    /// kind clamps 0 up to 1.
    /// </summary>
    public static int GetShipModelIndex(int shipIndex)
    {
        ShipInfoData sdata = ShipInfo.Find(shipIndex);
        if (sdata != null)
            return sdata.ModelIndex;

        return 0;
    }

    /// <summary>
    /// assetbundle 내 모델의 경로를 shipPaths에서 얻어옵니다.
    /// </summary>
    public static string GetShipModelPath(this int shipIndex)
    {
        // Example: a ship whose row has ModelIndex 5 gets the Ship_05_C path. An unknown ship gets
        // model index 0, TryGetValue fails, and the Ship_01_C path is used instead.
        int modelindex = GetShipModelIndex(shipIndex);

        string path = string.Empty;
        if (shipPaths.TryGetValue(modelindex, out path))
            return path;

        // Covers missing rows and any model index not in shipPaths, such as 0 or 13.
        return shipPaths[1];
    }



    /// <summary>
    /// Data 필드의 입력값을 통해 해당 스텟을 얻어옵니다.
    /// </summary>
    public static int GetShipBaseStat(ShipInfoData data, DEFINE.GameDefine.eBUFF_STAT_KIND i_statkind)
    {
        // Dispatches on the stat kind, not the ship class: the three class-specific kinds for one
        // stat all read the same field of data, so the class only decides which kind is passed in.
        // For example, GetShipBaseStat(data, GetArmorStatKind(branch)) returns data.SpecArmor for
        // any of the three classes. data must not be null, because every matching branch
        // dereferences it. No helper above produces BATTLE_SHIP_UPGRADE_GAUGE_RATE, so callers
        // pass that kind directly.
        if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_UPGRADE_POINT ||
           i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_UPGRADE_POINT ||
           i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_UPGRADE_POINT)
            return data.SpecEnchantPoint;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_GUNPOWER_AIRCRAFT ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_GUNPOWER_AIRCRAFT ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_GUNPOWER_AIRCRAFT)
            return data.SpecGunpowerToAircraft;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_GUNPOWER_SHIP ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_GUNPOWER_SHIP ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_GUNPOWER_SHIP)
            return data.SpecGunpowerToShip;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_GUNPOWER_TROOP ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_GUNPOWER_TROOP ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_GUNPOWER_TROOP)
            return data.SpecGunpowerToTroop;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_FIRESPEED ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_FIRESPEED ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_FIRESPEED)
            return data.SpecFireSpeed;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_ARMOR ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_ARMOR ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_ARMOR)
            return data.SpecArmor;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_MAX_ENDURANCE ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_MAX_ENDURANCE ||
                  i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_MAX_ENDURANCE)
            return data.SpecDurability;
        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_CABIN ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_CABIN ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_CABIN)
            return data.SpecAmry;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_TURNINGABILITY ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_TURNINGABILITY ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_TURNINGABILITY)
            return data.SpecTurn;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_CAPACITY ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_CAPACITY ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_CAPACITY)
            return data.SpecMaxloadge;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_DESTROYER_CAPACITY_GUNPOWDER ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_SUBMARINE_CAPACITY_GUNPOWDER ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_FRIGATE_CAPACITY_GUNPOWDER)
            return data.SpecGunpowder;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.SHIP_DESTROYER_CRITICAL_PROBABILITY ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.SHIP_SUBMARINE_CRITICAL_PROBABILITY ||
                 i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.SHIP_FRIGATE_CRITICAL_PROBABILITY)
            return data.SpecCriticalAttackRate;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_UPGRADE_GAUGE_RATE)
            return data.ShipAttackSkillGaugeRatio;

        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_SHIP_UPGRADE_ACCURACY)
            return data.SpecAccuracy;

        // Reached for ZERO, the PASSIVE kinds and any other kind not listed, so an unmapped stat
        // reads as 0 rather than failing.
        return 0;
    }


    /// <summary>
    /// Writes the computed kind into iRecycleKind before acquiring, so the caller learns which pool
    /// kind the returned object came from.
    /// </summary>
    public static GameObject MakeShipRecycleModel(Recycler.KIND_OBJ typeEnum, int iShipKind, ref int iRecycleKind)
    {

        iRecycleKind = GetShipRecycleKind(typeEnum, iShipKind);
        GameObject objShipRecycle = RecycleManager.Instance.AcquireInstance(iRecycleKind);

        return objShipRecycle;
    }

    /// <summary>
    /// The result depends only on typeStartEnum and the ship's model index, so two ships that share
    /// a model share a recycle kind.
    /// </summary>
    public static int GetShipRecycleKind(Recycler.KIND_OBJ typeStartEnum, int iShipKind)
    {
        // Clamping keeps the offset between 1 and 12, the same range as the prefab keys in
        // shipPaths. An unknown ship (model index 0) uses offset 1, and an index of 15 uses 12.
        // Example: if typeStartEnum converts to 100 and the ship's model index is 3, the value
        // before conversion is 103.
        int modelindex = (int)typeStartEnum + Mathf.Clamp(GetShipModelIndex(iShipKind), 1, 12);
        // The start-plus-offset number is passed with RecycleType.Object through
        // KindId.GetKindValue. That converted value is what gets returned and used to acquire
        // instances.
        modelindex = Recycler.KindId.GetKindValue(Recycler.RecycleType.Object, modelindex);

        return modelindex;
    }
}
