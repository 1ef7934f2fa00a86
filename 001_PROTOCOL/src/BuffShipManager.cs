/*
 * Reads a ship's buffed stats from the inherited BuffStatManager. Most stats depend on the ship's
 * branch, and the stat kind comes from a ShipInfoDataExtensions lookup on that branch. The
 * ShipInfoData overloads supply info.UnitClass as the branch along with the matching spec field,
 * and return 0.0 for a null info. Value getters go through GetTotal with a base value, while rate
 * getters return only the percentage part of GetTotalValue for the kind. Some stats use a fixed
 * kind that does not depend on branch.
 */
using DEFINE;
using Datas;
using GameLogic.BuffEx;

public class BuffShipManager : BuffStatManager
{
    /// <summary>
    /// Only forwards the holder id and type; the class adds no state of its own.
    /// </summary>
    public BuffShipManager(long holderUID, eBUFF_HOLDER holderType)
        : base(holderUID, holderType)
    {
    }

    // 함선 내구도
    public double GetDurability(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// The branch decides which durability kind is summed. The lookup result is cast to the int
		// kind that GetTotal takes.
		return GetTotal((int)ShipInfoDataExtensions.GetMaxDuranceStatKind(branch), baseValue, condition, debuffs);
    }

    public double GetDurability(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // UnitClass serves as the branch, so the info overloads pick the kind from the ship's own
        // class.
        return info != null ? GetDurability(info.SpecDurability, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선 최대 적재량
    public double GetMaxLoadge(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Same pattern as durability, with the load kind looked up for the branch.
		return GetTotal((int)ShipInfoDataExtensions.GetCaptivityStatKind(branch), baseValue, condition, debuffs);
    }

    public double GetMaxLoadge(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // The load spec field is SpecMaxloadge, passed with the unit class as the branch.
        return info != null ? GetMaxLoadge(info.SpecMaxloadge, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선의 대항공기 공격력
    public double GetGunpowerToAircraft(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Each target type (aircraft here, ship and troop below) has its own branch lookup, so the
		// three gunpower totals are summed under separate kinds.
		return GetTotal((int)ShipInfoDataExtensions.GetGunPowerAircraftStatKind(branch), baseValue, condition, debuffs);
    }

    public double GetGunpowerToAircraft(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetGunpowerToAircraft(info.SpecGunpowerToAircraft, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선의 대함선 공격력
    public double GetGunpowerToShip(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		return GetTotal((int)ShipInfoDataExtensions.GetGunPowerShipStatKind(branch), baseValue, condition, debuffs);
    }

    public double GetGunpowerToShip(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetGunpowerToShip(info.SpecGunpowerToShip, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선의 대군대 공격력
    public double GetGunpowerToTroop(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		return GetTotal((int)ShipInfoDataExtensions.GetGunPowerTroopStatKind(branch), baseValue, condition, debuffs);
    }

    public double GetGunpowerToTroop(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetGunpowerToTroop(info.SpecGunpowerToTroop, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선의 평사 발사속도
    public double GetFireSpeed(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Fire speed follows the same branch lookup; its info overload reads SpecFireSpeed.
		return GetTotal((int)ShipInfoDataExtensions.GetFireSpeedStatKind(branch), baseValue, condition, debuffs);
    }

    public double GetFireSpeed(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetFireSpeed(info.SpecFireSpeed, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선의 피해저항(방어력)
    public double GetArmor(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Armor is looked up per branch like the other combat stats.
		return GetTotal((int)ShipInfoDataExtensions.GetArmorStatKind(branch), baseValue, condition, debuffs);
    }

    public double GetArmor(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetArmor(info.SpecArmor, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선의 속도
    public double GetSpeed(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// The kind here is the constant 5000, so every branch reads the same speed total.
		return GetTotal(5000, baseValue, condition, debuffs);
    }

    public double GetSpeed(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetSpeed(info.SpecSpeed, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선의 적재량당 공격력
    public double GetGunpowder(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// The per-load gunpowder kind comes from its own branch lookup, separate from the maximum
		// load kind.
		return GetTotal((int)ShipInfoDataExtensions.GetCaptivityGunPowderStatKind(branch), baseValue, condition, debuffs);
    }

    public double GetGunpowder(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return info != null ? GetGunpowder(info.SpecGunpowder, info.UnitClass, condition, debuffs) : 0.0;
    }

    public double GetRateTurn(int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Takes no base value; it returns only the percentage part of the summed value for the
		// branch's turning kind.
		return GetTotalValue((int)ShipInfoDataExtensions.GetTurningAbilityStatKind(branch), condition, debuffs).percentage;
    }

    public double GetRateTurn(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Only UnitClass is read from info, since there is no base spec to pass.
        return info != null ? GetRateTurn(info.UnitClass, condition, debuffs) : 0.0;
    }

    // 함선 구잠 명중률 증감
    public double GetRateGunAccuracyDestroyerClass(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Destroyer, frigate and submarine accuracy each map the branch to their own kind and
		// return the percentage part of GetTotalValue.
		return GetTotalValue((int)ShipInfoDataExtensions.GetGunAccuracyDestroyerClass(branch), condition, debuffs).percentage;
    }

    public double GetRateGunAccuracyFrigateClass(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		return GetTotalValue((int)ShipInfoDataExtensions.GetGunAccuracyFrigateClass(branch), condition, debuffs).percentage;
    }

    public double GetRateGunAccuracySubMarineClass(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		return GetTotalValue((int)ShipInfoDataExtensions.GetGunAccuracySubMarineClass(branch), condition, debuffs).percentage;
    }

    // 함선 구잠 기동성 증감
    public double GetRateTurningAbilityDestroyerClass(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// The turning variants follow the accuracy pattern, with one kind per target class looked
		// up from the branch.
		return GetTotalValue((int)ShipInfoDataExtensions.GetTurningAbilityDestroyerClass(branch), condition, debuffs).percentage;
    }

    public double GetRateTurningAbilityFrigateClass(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		return GetTotalValue((int)ShipInfoDataExtensions.GetTurningAbilityFrigateClass(branch), condition, debuffs).percentage;
    }
    public double GetRateTurningAbilitySubMarineClass(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		return GetTotalValue((int)ShipInfoDataExtensions.GetTurningAbilitySubMarineClass(branch), condition, debuffs).percentage;
    }

    // 함선 구잠 우선 공격 확률
    public double GetGunArmorPenetrationRateDestroyerClass(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Penetration rates use the fixed kinds 4602, 4601 and 4603, one per target class, with no
        // branch lookup.
        return GetTotal(4602, baseValue, condition, debuffs);
    }

    public double GetGunArmorPenetrationRateFrigateClass(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(4601, baseValue, condition, debuffs);
    }

    public double GetGunArmorPenetrationRateSubMarineClass(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        return GetTotal(4603, baseValue, condition, debuffs);
    }


    // 포격 치명타 확률
    public double GetCriticalRate(int baseValue, int branch, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Critical rate depends on the branch, while critical damage below uses a fixed kind.
		return GetTotal((int)ShipInfoDataExtensions.GetCriticalRateClass(branch), baseValue, condition, debuffs);
    }

    public double GetCriticalRate(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Reads SpecCriticalAttackRate with the unit class as the branch, and returns 0.0 for a
        // null info.
        return info != null ? GetCriticalRate(info.SpecCriticalAttackRate, info.UnitClass, condition, debuffs) : 0.0;
    }

    // 포격 치명타 피해
    public double GetCriticalDamage(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Fixed kind 4087, so critical damage does not depend on the ship's branch.
		return GetTotal(4087, baseValue, condition, debuffs);
    }

    // 포격 자동 회복
    public double GetAutoRecovery(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		return GetTotal(4088, baseValue, condition, debuffs);
    }

    public double GetAutoRecovery(ShipInfoData info, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Passes SpecAutoRecoveryRate without the unit class, because auto recovery has a fixed
        // kind.
        return info != null ? GetAutoRecovery(info.SpecAutoRecoveryRate, condition, debuffs) : 0.0;
    }

    // 포격 명중률
    public double GetRateAccuracy(BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Takes neither a base nor a branch; the percentage of GetTotalValue for kind 4097 is the
		// whole result.
		return GetTotalValue(4097, condition, debuffs).percentage;
    }

    // 포격 게이지 증속
    public double GetGaugeRate(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		// Gauge rate, damage decrease and gather speed are fixed-kind GetTotal calls with no info
		// overload.
		return GetTotal(4098, baseValue, condition, debuffs);
    }

    // 포격 피해감소율
    public double GetDamageDecreaseRate(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
		return GetTotal(4115, baseValue, condition, debuffs);
    }

    // 포격으로 얻는 전사자원 수급속도
    public double GetGatherSpeed(int baseValue, BuffCondition condition = default(BuffCondition), BuffStatManager debuffs = null)
    {
        // Fixed kind 3069, with the base value passed through like the other fixed-kind getters.
        return GetTotal(3069, baseValue, condition, debuffs);
    }
}
