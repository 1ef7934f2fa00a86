/*
 * Reads a carrier's buffed stats from the inherited BuffStatManager totals, with each stat bound
 * to one fixed stat kind. Every stat comes as a pair of overloads. The int overload passes the
 * base value, condition and optional debuff manager straight to GetTotal. The CarrierInfoData
 * overload pulls the matching spec field and forwards to it. The self-repair penalty alone goes
 * through GetTotalInverse instead.
 */
using DEFINE;
using Datas;
using GameLogic.BuffEx;

public class BuffCarrierManager : BuffStatManager
{
    /// <summary>
    /// Only forwards the holder id and type; this class adds no state of its own.
    /// </summary>
    public BuffCarrierManager(long holderUID, eBUFF_HOLDER holderType)
        : base(holderUID, holderType)
    {
    }

    // 항모 함선 내구도
    public double GetDurability(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // With the defaults, the call passes a default BuffCondition and a null debuff manager to
        // GetTotal.
        return GetTotal(9104, baseValue, condition, debuffs);
    }

    public double GetDurability(CarrierInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // A null info yields 0.0 rather than a base value, and every info overload here follows
        // the same rule.
        return info != null ? GetDurability(info.SpecDurability, condition, debuffs) : 0.0;
    }

    // 항모 함선 요격미사일 수비율
    public double GetInterceptionMissileRatio(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(9103, baseValue, condition, debuffs);
    }

    public double GetInterceptionMissileRatio(CarrierInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetInterceptionMissileRatio(info.CarrierInterceptionMissileRatio, condition, debuffs) : 0.0;
    }

    // 항모 함재기 수용량
    public double GetSquadronCapacity(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(9111, baseValue, condition, debuffs);
    }

    public double GetSquadronCapacity(CarrierInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetSquadronCapacity(info.SpecSquadronCapacity, condition, debuffs) : 0.0;
    }

    // 항모 항마 수용량
    public double GetArmyCapacity(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(9110, baseValue, condition, debuffs);
    }

    public double GetArmyCapacity(CarrierInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetArmyCapacity(info.SpecArmyCapacity, condition, debuffs) : 0.0;
    }

    // 항모 자가 정비 페널티
    public double GetSelfRepiar(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Uses GetTotalInverse rather than GetTotal, the only carrier stat that does.
        return GetTotalInverse(9105, baseValue, condition, debuffs);
    }

    public double GetSelfRepiar(CarrierInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetSelfRepiar(info.SpecSelfRepairPenalty, condition, debuffs) : 0.0;
    }

    // 항모 항마 정비 수용량
    public double GetArmyRepairCapacity(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(9113, baseValue, condition, debuffs);
    }

    public double GetArmyRepairCapacity(CarrierInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetArmyRepairCapacity(info.SpecArmyRepairCapacity, condition, debuffs) : 0.0;
    }
}
