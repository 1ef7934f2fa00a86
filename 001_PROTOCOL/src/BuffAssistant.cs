/*
 * Applies the user's buff stats to production and repair costs, capacities and durations. Each
 * public calculator picks a fixed pair of stat kinds for its job and hands them to CalcToProduce.
 * CalcToProduce rewrites the caller's RequireToProduce in place: the four resources go through the
 * resource kind and the time goes through the speed kind. Capacity calculators clamp the input to
 * at least one, then run it through the buff manager's GetTotal and REVISE_REWARD. Every call
 * reads the buff manager from the User singleton at the moment it runs.
 */
using System;
using DEFINE;
using GameLogic.BuffEx;

public class BuffAssistant : NrTSingleton<BuffAssistant>
{
	/// <summary>
	/// Costs are held as doubles so buff math keeps fractions. The long properties truncate toward
	/// zero, so a food of 12.9 reads as 12.
	/// </summary>
	public struct RequireToProduce
	{
		public double food;
		public double iron;
		public double oil;
		public double silver;
		public double timeSec;

		public RequireToProduce(double f, double i, double o, double s, double t = 0)
		{
			food = f;
			iron = i;
			oil = o;
			silver = s;
			timeSec = t;
		}

		public long Food
		{
			get
			{
				return (long)food;
			}
		}

		public long Iron
		{
			get
			{
				return (long)iron;
			}
		}

		public long Oil
		{
			get
			{
				return (long)oil;
			}
		}

		public long Silver
		{
			get
			{
				return (long)silver;
			}
		}

		public long TimeSec
		{
			get
			{
				return (long)timeSec;
			}
		}

		public void Set(double f, double i, double o, double s, double t = 0)
		{
			food = f;
			iron = i;
			oil = o;
			silver = s;
			timeSec = t;
		}

		public void Clear()
		{
			food = iron = oil = silver = timeSec = 0;
		}

		/// <summary>
		/// Copies only the four truncated resources; the time is not carried into MainResource.
		/// </summary>
		public MainResource Resources
		{
			get
			{
				return new MainResource
				{
					food = this.Food,
					iron = this.Iron,
					oil = this.Oil,
					silver = this.Silver
				};
			}
		}
	}

	BuffAssistant()
	{
	}

	public bool CalcToProduceTroops(GameDefine.eUNIT_CLASS_TYPE classType, ref RequireToProduce res)
	{
		int kindresource = 0;
		int kindSpeed = 0;

		// Returns false and leaves res untouched for any class other than soldier, tank or
		// helicopter.
		switch (classType)
		{
			case GameDefine.eUNIT_CLASS_TYPE.UVT_SOLDIER: kindresource = 2070; kindSpeed = 1090; break;
			case GameDefine.eUNIT_CLASS_TYPE.UVT_TANK: kindresource = 2071; kindSpeed = 1091; break;
            case GameDefine.eUNIT_CLASS_TYPE.UVT_HELICOPTER: kindresource = 2072; kindSpeed = 1092; break;
			default: return false;
		}

		CalcToProduce(ref res, kindresource, kindSpeed);
		return true;
	}

    public long CalcToProduceTroopCapacity(GameDefine.eUNIT_CLASS_TYPE classType, int capacity)
    {
        int kindCapacity = 0;

        switch (classType)
        {
            case GameDefine.eUNIT_CLASS_TYPE.UVT_TANK: kindCapacity = 3021; break;
            case GameDefine.eUNIT_CLASS_TYPE.UVT_HELICOPTER: kindCapacity = 3022; break;
            case GameDefine.eUNIT_CLASS_TYPE.UVT_SOLDIER: kindCapacity = 3020; break;
            default: return capacity;
        }

        // Known classes are clamped to at least one before buffing, so a capacity of 0 is treated
        // as 1. Unknown classes return the input as is, without clamping.
        capacity = Math.Max(1, capacity);
        double ret = NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(kindCapacity, capacity);
        return PublicMethod.REVISE_REWARD(ret);
    }

	public bool CalcToProduceHospitalCure(ref RequireToProduce res)
	{
		int kindresource = 2060;
		int kindSpeed = 1070;

		CalcToProduce(ref res, kindresource, kindSpeed);
		return true;
	}

	public long CalcToProduceHospitalCureCapacity(int capacity)
	{
		int kindCapacity = 3030;
		capacity = Math.Max(1, capacity);
		double ret = NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(kindCapacity, capacity);
		return PublicMethod.REVISE_REWARD(ret);
	}

	public bool CalcToProduceWeapons(GameDefine.eITEM_USE_TYPE weaponType, ref RequireToProduce res)
	{
		int kindresource = 0;
		int kindSpeed = 0;

		// Only the four make item types are handled; any other use type returns false with res
		// unchanged.
		switch (weaponType)
		{
			case GameDefine.eITEM_USE_TYPE.UT_ZZANGKH_MAKE: kindresource = 2000; kindSpeed = 1000; break;
			case GameDefine.eITEM_USE_TYPE.UT_ZZANGGJ_MAKE: kindresource = 2001; kindSpeed = 1001; break;
			case GameDefine.eITEM_USE_TYPE.UT_ZZANGSG_MAKE: kindresource = 2002; kindSpeed = 1002; break;
			case GameDefine.eITEM_USE_TYPE.UT_ZZANGZM_MAKE: kindresource = 2003; kindSpeed = 1003; break;
			default: return false;
		}

		CalcToProduce(ref res, kindresource, kindSpeed);
		return true;
	}

	public long CalcToProduceWeaponCapacity(GameDefine.eITEM_USE_TYPE classType, int capacity)
	{
		int kindCapacity = 0;

		switch (classType)
		{
			case GameDefine.eITEM_USE_TYPE.UT_ZZANGKH_MAKE: kindCapacity = 3000; break;
			case GameDefine.eITEM_USE_TYPE.UT_ZZANGGJ_MAKE: kindCapacity = 3001; break;
			case GameDefine.eITEM_USE_TYPE.UT_ZZANGSG_MAKE: kindCapacity = 3002; break;
			case GameDefine.eITEM_USE_TYPE.UT_ZZANGZM_MAKE: kindCapacity = 3003; break;
			default: return capacity;
		}

		capacity = Math.Max(1, capacity);
        double ret = NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(kindCapacity, capacity);
        return PublicMethod.REVISE_REWARD(ret);
    }

	public bool CalcToProduceShip(ref RequireToProduce res)
	{
		int kindresource = 2090;
		int kindSpeed = 1100;

		CalcToProduce(ref res, kindresource, kindSpeed);
		return true;
	}

	public bool CalcToRepairShip(ref RequireToProduce res)
	{
		int kindresource = 2030;
		// A speed kind of 0 makes CalcToProduce skip the time step, so repair time keeps its
		// incoming value. The carrier and squadron repairs below do the same.
		int kindSpeed = 0;

		CalcToProduce(ref res, kindresource, kindSpeed);
		return true;
	}

    public bool CalcToRepairCarrier(ref RequireToProduce res)
    {
        int kindresource = 9102;
        int kindSpeed = 0;

        CalcToProduce(ref res, kindresource, kindSpeed);
        return true;
    }

    public bool CalcToRepairSquadron(ref RequireToProduce res)
    {
        int kindresource = 4510;
        int kindSpeed = 0;

        CalcToProduce(ref res, kindresource, kindSpeed);
        return true;
    }

	public bool CalcToUpgradeBuilding(ref RequireToProduce res)
	{
		int kindresource = 2040;
		int kindSpeed = 1050;

		CalcToProduce(ref res, kindresource, kindSpeed);
		return true;
	}

	public long CalcToResource(int kind, double value)
	{
		// Runs the value through the buff manager's GetTotalInverse for the given kind, then
		// through REVISE_REQUIRED, without touching any RequireToProduce.
		return PublicMethod.REVISE_REQUIRED(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(kind, value));
	}

	private void CalcToProduce(ref RequireToProduce res, int kindresource, int kindSpeed)
	{
		// The struct arrives by reference, so results land in the caller's copy. A kind of 0 or
		// less skips its step entirely.
		if (kindresource > 0)
		{
			double fa, va;
			// Both buff totals are fetched once under the default condition and negated. All four
			// resources are then adjusted by the same pair with the opposite sign.
			NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(kindresource, out fa, out va, BuffCondition.Default);
			fa = fa * (-1);
			va = va * (-1);
			// Each resource is rebuilt from its current value, so calling this twice on the same
			// struct applies the buffs twice.
			res.food = PublicMethod.REVISE_REQUIRED(BuffRef.GetTotalDirectly(res.food, fa, va));
			res.iron = PublicMethod.REVISE_REQUIRED(BuffRef.GetTotalDirectly(res.iron, fa, va));
			res.oil = PublicMethod.REVISE_REQUIRED(BuffRef.GetTotalDirectly(res.oil, fa, va));
			res.silver = PublicMethod.REVISE_REQUIRED(BuffRef.GetTotalDirectly(res.silver, fa, va));
		}

		if (kindSpeed > 0)
		{
			// Time is buffed separately through the speed kind, whether or not the resource step
			// ran.
			res.timeSec = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), kindSpeed, res.timeSec);
		}
	}

	public bool CalcToProduceMissile(ref RequireToProduce res)
	{
		int kindresource = 2004;
		int kindSpeed = 1004;

		CalcToProduce(ref res, kindresource, kindSpeed);
		return true;
	}

	public long CalcToProduceMissileCapacity(int capacity)
	{
		int kindCapacity = 3004;
		// Clamped to at least one, as with the other capacity calculators.
		capacity = Math.Max(1, capacity);
		double ret = NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(kindCapacity, capacity);
		return PublicMethod.REVISE_REWARD(ret);
	}

	// 항공기 건조 효율 적용
	public bool CalcToProduceAircraft(ref RequireToProduce res)
	{
		int kindresource = 2110;
		int kindSpeed = 1120;

		CalcToProduce(ref res, kindresource, kindSpeed);
		return true;
	}
}
