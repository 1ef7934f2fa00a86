/*
 * Reads a squadron's buffed stats from the inherited BuffStatManager, using one fixed stat kind
 * per stat and no branch lookup. Each value stat has an int overload that passes the base,
 * condition and debuffs to GetTotal. A matching AircraftInfoData overload reads the spec field and
 * returns 0.0 for a null info. The turning rate alone returns just the percentage of
 * GetTotalValue.
 */
using DEFINE;
using Datas;
using GameLogic.BuffEx;

public class BuffSquadronManager : BuffStatManager
{
    /// <summary>
    /// Only forwards the holder id and type; the class adds no state of its own.
    /// </summary>
    public BuffSquadronManager(long holderUID, eBUFF_HOLDER holderType)
       : base(holderUID, holderType)
    {
    }

    // 함재기 내구도
    public double GetDurability(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Kinds here are constants, so every AircraftInfoData shares one kind per stat and only
        // its spec base differs.
        return GetTotal(4502, baseValue, condition, debuffs);
    }

    public double GetDurability(AircraftInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // A null info returns 0.0 directly without calling GetTotal.
        return info != null ? GetDurability(info.SpecDurability, condition, debuffs) : 0.0;
    }

    // 함재기의 대항공기 공격력
    public double GetGunpowerToAircraft(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Aircraft, ship and troop attack use kinds 4508, 4506 and 4507, each summed separately.
        return GetTotal(4508, baseValue, condition, debuffs);
    }

    public double GetGunpowerToAircraft(AircraftInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetGunpowerToAircraft(info.SpecGunpowerToAircraft, condition, debuffs) : 0.0;
    }

    // 함재기의 대함선 공격력
    public double GetGunpowerToShip(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(4506, baseValue, condition, debuffs);
    }

    public double GetGunpowerToShip(AircraftInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetGunpowerToShip(info.SpecGunpowerToShip, condition, debuffs) : 0.0;
    }

    // 함재기의 대군대 공격력
    public double GetGunpowerToTroop(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(4507, baseValue, condition, debuffs);
    }

    public double GetGunpowerToTroop(AircraftInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Reads SpecGunpowerToArmy as the troop attack base.
        return info != null ? GetGunpowerToTroop(info.SpecGunpowerToArmy, condition, debuffs) : 0.0;
    }

    // 함재기의 평사 발사속도
    public double GetFireSpeed(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Fire speed reads SpecFireSpeed under kind 4500.
        return GetTotal(4500, baseValue, condition, debuffs);
    }

    public double GetFireSpeed(AircraftInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetFireSpeed(info.SpecFireSpeed, condition, debuffs) : 0.0;
    }

    // 항공기의 피해저항(방어력)
    public double GetArmor(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(4503, baseValue, condition, debuffs);
    }

    public double GetArmor(AircraftInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetArmor(info.SpecArmor, condition, debuffs) : 0.0;
    }

    // 함재기의 속도
    public double GetSpeed(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Speed uses the fixed kind 4501 for all aircraft.
        return GetTotal(4501, baseValue, condition, debuffs);
    }

    public double GetSpeed(AircraftInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetSpeed(info.SpecSpeed, condition, debuffs) : 0.0;
    }

    // 함재기 기동성 증감
    public double GetRateTurn(BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Has no base value and no info overload; the result is only the percentage part of the
        // total for kind 4504.
        return GetTotalValue(4504, condition, debuffs).percentage;
    }

    // 폭격 치명타 확률
    public double GetCritical(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(4505, baseValue, condition, debuffs);
    }

    public double GetCritical(AircraftInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Uses CriticalRatio rather than a Spec-prefixed field as the base.
        return info != null ? GetCritical(info.CriticalRatio, condition, debuffs) : 0.0;
    }
}
