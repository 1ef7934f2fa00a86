/*
 * Models one aircraft squadron as the client holds it: identity, slot position, kind and level,
 * aircraft count, HP rate, carrier and ship-group links, stamina, and crowd and defence-position
 * values. Data comes in from a FlatBuffers SQUADRON or from another Squadron, and goes back out
 * through CreateSQUADRON. Most stat getters look up AircraftInfo by kind and level, then pass the
 * base value through the squadron's BuffSquadronManager. Every loading path except the default
 * constructor and Clear sets that manager's Parent to the user's buff manager. Predicates such as
 * IsSquadronOrganable and IsNeedRepair gate actions on position, links, status and durability.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using PROTOCOL;
using PROTOCOL.GAME;

using Datas;

using DEFINE;

public class Squadron
{
	/// <summary>
	/// Orders squadrons by BattleManager.SquadronBattlePower for the current user, highest first.
	/// </summary>
	public class SquadronComparer : IComparer<Squadron>
	{
		private eQUICK_SORT_TYPE sortType;
		private eATTACK_MODE mode;

		public SquadronComparer(eATTACK_MODE mode = 0, eQUICK_SORT_TYPE sortType = eQUICK_SORT_TYPE.SQUADRON_DURABILITY)
		{
			this.sortType = sortType;
			this.mode = mode;
		}

		public int Compare(Squadron a, Squadron b)
		{
			double powerA = BattleManager.SquadronBattlePower(User.Instance.UID, a);
			double powerB = BattleManager.SquadronBattlePower(User.Instance.UID, b);


			if (powerA < powerB)
			{
				// Returning 1 when a is weaker puts stronger squadrons first; for example, powers
				// 50 and 80 sort as 80, then 50.
				return 1;
			}
			else if (powerA == powerB)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}
	}

	public long m_lSquadronID;
	public long m_lShipGroupID;
	public short m_sSquadronPosition; //12~19 편대정비유닛, -10~-1 공수부대, 20~ 함선
	public short m_sSquadronLevel;
	public int m_iAircraftKind;
	public int m_sAircraftCount;
	public int m_iHPRate;
	public long m_lCarrierID;
	public byte m_Status; // 0:NONE  ,  1:repairing

	/// <summary>
	/// Stamina and its start time are only copied in and out and serialized here.
	/// </summary>
	private int m_iStamina;
	private long m_lStaminaStartTime;

	public int	m_CrowdIndex;
	public int	m_CrowdValue;	//날짜별 집중버프 보정값
	public int	m_CrowdRate;	//캐릭터별 집중포만도

	public byte	m_byTerritoryDefPos;
	public byte	m_byCarrierDefPos;

	/// <summary>
	/// Full HP rate. The repair predicates compare m_iHPRate against this value, while
	/// GetCurDurablilty divides by ConstInfo.SquadronHpMaxRate directly.
	/// </summary>
	public static int m_iMaxHPRate = ConstInfo.SquadronHpMaxRate;

	/// <summary>
	/// These values are compared with m_Status as bytes; eTypeRepairing is 1.
	/// </summary>
	public enum eSquadronStateType
	{
		eTypeNone,
		eTypeRepairing,
	}

	/// <summary>
	/// Filter for the repair predicates: eTypeTerritory keeps squadrons without a carrier,
	/// eTypeCarrier keeps those with one, and eTypeAll keeps both.
	/// </summary>
	public enum eSquadronRepairType
	{
		eTypeAll,
		eTypeTerritory,
		eTypeCarrier,

		eTypeMax,
	}

	/// <summary>
	/// m_Status values past none (0) and repairing (1): a squadron on its way back from a sortie.
	/// </summary>
	public enum eSTATE
	{
		SQUADRON_RETURN = 2,
	}

	public Squadron()
	{
		m_lSquadronID			= 0;
		m_lShipGroupID			= 0;
		m_sSquadronPosition		= 0;
		m_sSquadronLevel		= 0;
		m_iAircraftKind			= 0;
		m_sAircraftCount		= 0;
		m_iHPRate				= 0;
		m_lCarrierID			= 0;
		m_iStamina				= 0;
		m_lStaminaStartTime		= 0;
		m_Status				= 0;
		m_CrowdIndex			= 0; 
		m_CrowdValue			= 0;
		m_CrowdRate				= 0;
		m_byTerritoryDefPos		= 0;
		m_byCarrierDefPos		= 0;
	}

	public Squadron( long lSquadronID, long lShipGroupID, short sSquadronPosition, short sSquadronLevel
		, int iAircraftKind, int sAircraftCount, int iHPRate, long lCarrierID, int iStamina, long lStaminaStartTime, byte status
		, int crowdIndex, int crowdValue, int crowdRate, byte byTerritoryDefPos, byte byCarrierDefPos )
	{
		m_lSquadronID			= lSquadronID;
		m_lShipGroupID			= lShipGroupID;
		m_sSquadronPosition		= sSquadronPosition;
		m_sSquadronLevel		= sSquadronLevel;
		m_iAircraftKind			= iAircraftKind;
		m_sAircraftCount		= sAircraftCount;
		m_iHPRate				= iHPRate;
		m_lCarrierID			= lCarrierID;
		m_iStamina				= iStamina;
		m_lStaminaStartTime		= lStaminaStartTime;
		m_Status				= status;
		m_CrowdIndex			= crowdIndex;
		m_CrowdValue			= crowdValue;
		m_CrowdRate				= crowdRate;
		m_byTerritoryDefPos		= byTerritoryDefPos;
		m_byCarrierDefPos		= byCarrierDefPos;

		// The squadron's buff manager is fetched by m_lSquadronID, so this link must be made after
		// the ID is assigned.
		GetBuffSquadronManager().Parent = User.Instance.GetBuffStatManager();
	}

	public Squadron( Squadron squadron )
	{
		m_lSquadronID			= squadron.m_lSquadronID;
		m_lShipGroupID			= squadron.m_lShipGroupID;
		m_sSquadronPosition		= squadron.m_sSquadronPosition;
		m_sSquadronLevel		= squadron.m_sSquadronLevel;
		m_iAircraftKind			= squadron.m_iAircraftKind;
		m_sAircraftCount		= squadron.m_sAircraftCount;
		m_iHPRate				= squadron.m_iHPRate;
		m_lCarrierID			= squadron.m_lCarrierID;
		m_iStamina				= squadron.m_iStamina;
		m_lStaminaStartTime		= squadron.m_lStaminaStartTime;
		m_Status				= squadron.m_Status;
		m_CrowdIndex			= squadron.m_CrowdIndex;
		m_CrowdValue			= squadron.m_CrowdValue;
		m_CrowdRate				= squadron.m_CrowdRate;
		m_byTerritoryDefPos		= squadron.m_byTerritoryDefPos;
		m_byCarrierDefPos		= squadron.m_byCarrierDefPos;

		GetBuffSquadronManager().Parent = User.Instance.GetBuffStatManager();
	}

	/// <summary>
	/// The manager is looked up by m_lSquadronID on every call rather than held in a field.
	/// </summary>
	private BuffSquadronManager GetBuffSquadronManager()
	{
		return BuffStatManager.GetSquadron(m_lSquadronID);
	}

	/// <summary>
	// Property
	/// </summary>
	public bool IsDeploy
	{
		// Deployed means attached to a carrier, that is, a positive carrier ID.
		get { return m_lCarrierID > 0; }
	}

	public bool IsSailing
	{
		// Sailing means assigned to a ship group.
		get { return m_lShipGroupID > 0; }
	}

	public bool IsSquadronRepairing()
	{
		return (m_Status == (byte)eSquadronStateType.eTypeRepairing);
	}

	public bool IsSquadronAvailable()
	{
		// A squadron is available only with a kind, a positive position, no ship group and no
		// carrier.
		if (m_iAircraftKind <= 0 || IsSailing)
			return false;

		if (m_sSquadronPosition <= 0)
			return false;

		if (m_lCarrierID > 0)
			return false;

		return true;
	}

	/// <summary>
	/// The checks run in a fixed order and the first failure wins: empty slot, zero durability,
	/// wrong departure side, range, then repair. For example, a destroyed squadron that is also out
	/// of range reports Destroy.
	/// </summary>
	public eOrganableState IsSquadronOrganable(GameDefine.eDEPARTURE_SIDE beginPos, float distanceToTarget, float rallyDistance)
	{
		if (m_iAircraftKind <= 0 || IsSailing)
			return eOrganableState.Empty;

		if (m_sSquadronPosition <= 0)
			return eOrganableState.Empty;

		if (GetCurDurablilty() <= 0)
			return eOrganableState.Destroy;


		// A carrier squadron cannot depart from LOCAL_MESH, and a squadron without a carrier
		// cannot depart from CARRIER_FLEET.
		if (m_lCarrierID > 0 && beginPos == GameDefine.eDEPARTURE_SIDE.LOCAL_MESH)
			return eOrganableState.WrongBeginPos;

		if (m_lCarrierID <= 0 && beginPos == GameDefine.eDEPARTURE_SIDE.CARRIER_FLEET)
			return eOrganableState.WrongBeginPos;

		// Both the distance to the target and the rally distance must fit within the buffed range.
		if (GetBuffedDistanceLimit() < distanceToTarget ||
			GetBuffedDistanceLimit() < rallyDistance)
			return eOrganableState.Distance;

		if (IsSquadronRepairing())
			return eOrganableState.Reparing;

		return eOrganableState.Organable;
	}

	public int GetTier()
	{
		// Kinds up to 18 are their own tier; larger kinds use their last two digits, so kind 1203
		// gives tier 3.
		if (m_iAircraftKind <= 18)
			return m_iAircraftKind;
		else
			return m_iAircraftKind % 100;
	}
	
	public int GetRepairTier()
	{
		AircraftInfoData aircraftdata = AircraftInfo.Find(m_iAircraftKind, 1);	//수리에는 레벨을 사용 안하므로.

		if (aircraftdata != null)
			return aircraftdata.AircraftRepairNum;

		return 0;
	}

	~Squadron ()
	{
		m_lSquadronID			= 0;
		m_lShipGroupID			= 0;
		m_sSquadronPosition		= 0;
		m_sSquadronLevel		= 0;
		m_iAircraftKind			= 0;
		m_sAircraftCount		= 0;
		m_iHPRate				= 0;
		m_lCarrierID			= 0;
		m_iStamina				= 0;
		m_lStaminaStartTime		= 0;
		m_Status				= 0;
		m_CrowdIndex			= 0; 
		m_CrowdValue			= 0;
		m_CrowdRate				= 0;
		m_byTerritoryDefPos		= 0;
		m_byCarrierDefPos		= 0;
	}

	public void Clear()
	{
		// Zeroes every field, as the default constructor does, after which IsVaild returns false.
		m_lSquadronID			= 0;
		m_lShipGroupID			= 0;
		m_sSquadronPosition		= 0;
		m_sSquadronLevel		= 0;
		m_iAircraftKind			= 0;
		m_sAircraftCount		= 0;
		m_iHPRate				= 0;
		m_lCarrierID			= 0;
		m_iStamina				= 0;
		m_lStaminaStartTime		= 0;
		m_Status				= 0;
		m_CrowdIndex			= 0;
		m_CrowdValue			= 0;
		m_CrowdRate				= 0;
		m_byTerritoryDefPos		= 0;
		m_byCarrierDefPos		= 0;
	}

	public int GetFreightAircraftCount()
	{
		return m_sAircraftCount;
	}

	// 관할구역에서는 화면 정비유닛 편성 바로 가능
	public bool IsNeedOrganize()
	{
		// 전장 상황에서는 마지막 비상사출이 0나올 때까지 방어 가능해야 하므로 
		// 정비 모션이 필요없다
		return false;
	}


	/// <summary>
	// R R
	// Ready Repair
	/// </summary>
	public bool IsNeedRepair( eSquadronRepairType type = eSquadronRepairType.eTypeAll )
	{
		if (m_iAircraftKind <= 0 || m_sSquadronPosition <= 0 || IsSailing)
			return false;

		if (type == eSquadronRepairType.eTypeCarrier && m_lCarrierID <= 0)
			return false;

		if (type == eSquadronRepairType.eTypeTerritory && m_lCarrierID > 0)
			return false;

		// 수리 중일 때는 버튼에 표시안해
		if(m_Status > 0)
			return false;

		// For example, a squadron at full HP with 3 aircraft still needs repair.
		if (m_iHPRate < m_iMaxHPRate || m_sAircraftCount < 4)
			return true;

		return false;
	}

	internal bool IsOnTerritory()
	{
		// Position 0 passes this check, unlike the predicates that require a positive position.
		// The bunker slot, negative positions and the recovery-ship slot are excluded.
		if (m_iAircraftKind <= 0 || IsDeploy || IsSailing || IsBunkerUnit || m_sSquadronPosition < 0 || m_sSquadronPosition == ConstInfo.RecoveryShipPositionindex)
			return false;

		return true;
	}

	/// <summary>
	/// Same checks as IsNeedRepair without the status test, so a damaged squadron that is already
	/// repairing still reports true.
	/// </summary>
	public bool CheckNeedRepair( eSquadronRepairType type = eSquadronRepairType.eTypeAll )
	{
		if (m_iAircraftKind <= 0 || m_sSquadronPosition <= 0 || IsSailing)
			return false;

		if (type == eSquadronRepairType.eTypeCarrier && m_lCarrierID <= 0)
			return false;

		if (type == eSquadronRepairType.eTypeTerritory && m_lCarrierID > 0)
			return false;

		if (m_iHPRate < m_iMaxHPRate || m_sAircraftCount < 4)
			return true;

		return false;
	}

	/// <summary>
	/// Same checks as CheckNeedRepair: status is ignored, and the result depends only on slot,
	/// carrier filter, HP rate and count.
	/// </summary>
	public bool IsNeedRepairOrReparing( eSquadronRepairType type = eSquadronRepairType.eTypeAll )
	{
		if (m_iAircraftKind <= 0 || m_sSquadronPosition <= 0 || IsSailing)
			return false;

		if (type == eSquadronRepairType.eTypeCarrier && m_lCarrierID <= 0)
			return false;

		if (type == eSquadronRepairType.eTypeTerritory && m_lCarrierID > 0)
			return false;

		if (m_iHPRate < m_iMaxHPRate || m_sAircraftCount < 4)
			return true;

		return false;
	}

	/// <summary>
	/// realRepairTime is the part of calRepairTime beyond ConstInfo.RepairFreeTime, floored at 0.
	/// The repair is immediate when the whole time fits within the free allowance; with a free
	/// allowance of 300, a time of 250 gives true and 0, and 400 gives false and 100.
	/// </summary>
	public bool IsImmediateRepair(out double realRepairTime)
	{
		float RepairFreeTime = ConstInfo.RepairFreeTime;
		double RepairTime = calRepairTime();

		realRepairTime = RepairTime - (RepairFreeTime);
		realRepairTime = (realRepairTime <= 0) ? 0 : realRepairTime;

		if (RepairTime <= RepairFreeTime)
			return true;

		return false;
	}

	public double calRepairTime( bool Checkbuff = true )
	{
		double durability = 1.2f + RatioDurability();        //격추수에 따라 내구도가.. 1.2~2.2배증가

		//      (8.94 + 0.36 * Tier) 
		//T1 : 9.30, T10 : 12.54, T20: 16.14
		double a = (8.94f + 0.36f * GetRepairTier());
		// Time is 70 plus the base raised to the tier exponent, floored. At full health and repair
		// tier 1 this is 70 + 1.2^9.30 ≈ 75.45, which gives 75. An empty squadron at tier 1 gives
		// about 70 + 2.2^9.30 ≈ 1598. An unknown kind has repair tier 0, so the exponent is 8.94.
		double RepairTime = System.Math.Floor(70 + System.Math.Pow(durability, a));

		if (Checkbuff == true)
		{
			// Applies the user's speed buff 4512 through GetTimeWithSpeedBuff; passing false
			// returns the raw formula value.
			int iRepairBuffID = 4512;
			RepairTime = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), iRepairBuffID, RepairTime);
		}

		return RepairTime;
	}
	/// <summary>
	/// The cost is each build resource times RepairingFeesRate/1000 times the lost-durability
	/// fraction, passed through BuffAssistant. It is then reduced by the city-war discount while
	/// the user is occupying a trade city.
	/// </summary>
	public DEFINE.MainResource CalcRepairResource()
	{
		DEFINE.MainResource ret = new DEFINE.MainResource();

		float ratio = 0f;
		// The rate is scaled by 0.01, so 2500 becomes 25 percent and 10000 becomes 100, which
		// returns a zero cost. Rates above 10000 leave ratio at 0 and apply no discount.
		if (User.Instance.IsProgressTradeCityOccupation &&
			ConstInfo.CitywarRepairFeeDiscountRate <= 10000)
			ratio = ConstInfo.CitywarRepairFeeDiscountRate * 0.01f;

		if (ratio >= 100)
			return ret;

		AircraftInfoData aircraftdata = AircraftInfo.Find(m_iAircraftKind, m_sSquadronLevel);
		if (aircraftdata != null)
		{
			float ratioDurability = RatioDurability();
			// For example, a RepairingFeesRate of 500 at half durability gives a factor of 0.25,
			// so 1000 build iron costs 250 before buffs.
			double iFactor = aircraftdata.RepairingFeesRate * 0.001 * ratioDurability;

			BuffAssistant.RequireToProduce consumption = new BuffAssistant.RequireToProduce(
														(double)aircraftdata.BuildFood * iFactor,
														(double)aircraftdata.BuildIron * iFactor,
														(double)aircraftdata.BuildOil * iFactor,
														(double)aircraftdata.BuildSilver * iFactor);
			NrTSingleton<BuffAssistant>.Instance.CalcToRepairSquadron(ref consumption);

			ret = consumption.Resources;
		}

		if (ratio > 0)
		{
			// The discount percent becomes a keep factor, such as 25 becoming 0.75, and each
			// resource is truncated to a whole number after multiplying.
			ratio = (100 - ratio) * 0.01f;
			ret.food = (long)(ret.food * ratio);
			ret.iron = (long)(ret.iron * ratio);
			ret.oil = (long)(ret.oil * ratio);
			ret.silver = (long)(ret.silver * ratio);
		}

		return ret;
	}

	public bool IsNeedCooldown()
	{
		return false;
	}

	/// <summary>
	/// A static check on raw values: positive HP rate and count, and a kind that AircraftInfo knows
	/// at some level.
	/// </summary>
	public static bool IsVoyageable(int iHPRate, int iAircraftKind, short sAircraftCount)
	{
		if ( iHPRate <= 0 )
			return false;
		if ( sAircraftCount <= 0 )
			return false;

		Dictionary<short,AircraftInfoData> ACkind0 = AircraftInfo.Find(iAircraftKind);
		if (ACkind0 == null)
			return false;

		return true;
	}

	/// <summary>
	/// The gun-power, armor and critical getters each take the AircraftInfo entry for the
	/// squadron's level, let its buff manager compute the buffed stat, and round up. Each returns 0
	/// when there is no kind or no entry.
	/// </summary>
	public long GetGunPowerToAircraft()
	{
		long iRet				= 0;
		int iAircraftKind		= m_iAircraftKind;

		if (iAircraftKind <= 0)
			return 0;

		AircraftInfoData pinfo	= AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (pinfo == null)
			return 0;

		iRet					+= (int)System.Math.Ceiling(GetBuffSquadronManager().GetGunpowerToAircraft(pinfo, new GameLogic.BuffEx.BuffCondition(), null));
		return iRet;
	}

	public long GetGunPowerToArmy()
	{
		long iRet				= 0;
		int iAircraftKind		= m_iAircraftKind;
		if (iAircraftKind <= 0)
			return 0;

		AircraftInfoData pinfo	= AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (pinfo == null)
			return 0;

		iRet					+= (int)System.Math.Ceiling(GetBuffSquadronManager().GetGunpowerToTroop(pinfo, new GameLogic.BuffEx.BuffCondition(), null));
		return iRet;
	}

	public long GetGunPowerToShip()
	{
		long iRet				= 0;
		int iAircraftKind		= m_iAircraftKind;

		if (iAircraftKind <= 0)
			return 0;

		AircraftInfoData pinfo	= AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (pinfo == null)
			return 0;

		iRet					+= (int)System.Math.Ceiling(GetBuffSquadronManager().GetGunpowerToShip(pinfo, new GameLogic.BuffEx.BuffCondition(), null));
		return iRet;
	}

	public long GetArmor()
	{
		long iRet				= 0;
		int iAircraftKind		= m_iAircraftKind;
		if (iAircraftKind <= 0)
			return 0;
		
		AircraftInfoData pinfo	= AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (pinfo == null)
			return 0;
		
		iRet					+= (int)System.Math.Ceiling(GetBuffSquadronManager().GetArmor(pinfo, new GameLogic.BuffEx.BuffCondition(), null));
		return iRet;
	}

	public long GetTurn()
	{
		long iRet				= 0;
		int iAircraftKind		= m_iAircraftKind;
		if (iAircraftKind <= 0)
			return 0;

		AircraftInfoData pinfo = AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (pinfo == null)
			return 0;

		// Unlike the other stat getters, turn is not rounded up: the buff rate is combined with
		// SpecTurn by GetTotalDirectly and truncated to int.
		double rate_turn = GetBuffSquadronManager().GetRateTurn(new GameLogic.BuffEx.BuffCondition(), null);
		iRet = (int)GameLogic.BuffEx.BuffRef.GetTotalDirectly(pinfo.SpecTurn, rate_turn);

		return iRet;
	}

	public long GetCritical()
	{
		long iRet				= 0;
		int iAircraftKind		= m_iAircraftKind;
		if (iAircraftKind <= 0)
			return 0;

		AircraftInfoData pinfo	= AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (pinfo == null)
			return 0;
		
		iRet					+= (int)System.Math.Ceiling(GetBuffSquadronManager().GetCritical(pinfo, new GameLogic.BuffEx.BuffCondition(), null));
		return iRet;
	}

	public int GetCurDurablilty()
	{
		float ratio = 0;

		// Current durability is max durability scaled by HP rate over the max rate, then
		// truncated; a rate at half of max with max durability 301 gives 150.
		ratio = m_iHPRate / (float)ConstInfo.SquadronHpMaxRate;
		                                                   
		if (ratio <= 0)
			return 0;

		return (int)(GetMaxDurability() * ratio);
	}

	public int GetMaxDurability()
	{
		int iRet = 0;
		int iAircraftKind = m_iAircraftKind;
		if (iAircraftKind <= 0)
			return 0;

		AircraftInfoData pinfo = AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (pinfo == null)
			return 0;

		iRet += (int)System.Math.Ceiling(GetBuffSquadronManager().GetDurability(pinfo, new GameLogic.BuffEx.BuffCondition(), null));
		return iRet;
	}

	public float RatioDurability() //격추수 %
	{
		if (GetMaxDurability() <= 0)
			return 0;

		// The lost fraction is 0 at full health and 1 at zero durability, and it feeds both repair
		// time and repair cost.
		return 1 - (float)GetCurDurablilty() / GetMaxDurability();
	}

	public float PercentDurability() //격추수 % 보여지는 용
	{
		if (GetMaxDurability() <= 0)
			return 0;

		// The lost percent for display is floored to one decimal and capped at 99.9, so a squadron
		// with nothing left shows 99.9. For example, current 150 of max 400 shows 62.5.
		float temp = (100 - ((GetCurDurablilty() / (float)GetMaxDurability()) * 100));

		if (100 <= temp)
			return 99.9f;

		return ((float)Math.Floor(temp * 10) / 10);
	}

	public string GetName()
	{
		int iAircraftKind = m_iAircraftKind;
		if (iAircraftKind <= 0)
			return string.Empty;

		AircraftInfoData aircraftdata = AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (aircraftdata == null)
			return string.Empty;

		return aircraftdata.Name;
	}

	public FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.SQUADRON> CreateSQUADRON()
	{
		// Writes into the shared builder NFlatBufferBuilder.FBB; the argument order must match
		// SQUADRON.CreateSQUADRON's parameter order.
		return PROTOCOL.FLATBUFFERS.SQUADRON.CreateSQUADRON(FlatBuffers.NFlatBufferBuilder.FBB,
			m_lSquadronID, 
			m_lShipGroupID, 
			m_sSquadronPosition, 
			m_sSquadronLevel, 
			m_iAircraftKind, 
			m_sAircraftCount, 
			m_iHPRate, 
			m_lCarrierID, 
			m_iStamina, 
			m_lStaminaStartTime, 
			m_Status,
			m_CrowdIndex, 
			m_CrowdValue,
			m_CrowdRate,
			m_byTerritoryDefPos,
			m_byCarrierDefPos);
	}

	public void SetSquadronData( PROTOCOL.FLATBUFFERS.SQUADRON squadronData )
	{
		// Overwrites every field from the message, then relinks the buff manager for the possibly
		// new ID.
		m_lSquadronID			= squadronData.SquadronID;
		m_lShipGroupID			= squadronData.ShipGroupID;
		m_sSquadronPosition		= squadronData.SquadronPosition;
		m_sSquadronLevel		= squadronData.SquadronLevel;
		m_iAircraftKind			= squadronData.AircraftKind;
		m_sAircraftCount		= squadronData.AircraftCount;
		m_iHPRate				= squadronData.HPRate;
		m_lCarrierID			= squadronData.CarrierID;
		m_iStamina				= squadronData.Stamina;
		m_lStaminaStartTime		= squadronData.StaminaStartTime;
		m_Status				= squadronData.Status;
		m_CrowdIndex			= squadronData.CrowdIndex;
		m_CrowdValue			= squadronData.CrowdValue;
		m_CrowdRate				= squadronData.CrowdRate;
		m_byTerritoryDefPos		= squadronData.TerritoryDefPos;
		m_byCarrierDefPos		= squadronData.CarrierDefPos;
		GetBuffSquadronManager().Parent = User.Instance.GetBuffStatManager();
	}

	public void SetSquadronData( Squadron squadron )
	{
		m_lSquadronID			= squadron.m_lSquadronID;
		m_lShipGroupID			= squadron.m_lShipGroupID;
		m_sSquadronPosition		= squadron.m_sSquadronPosition;
		m_sSquadronLevel		= squadron.m_sSquadronLevel;
		m_iAircraftKind			= squadron.m_iAircraftKind;
		m_sAircraftCount		= squadron.m_sAircraftCount;
		m_iHPRate				= squadron.m_iHPRate;
		m_lCarrierID			= squadron.m_lCarrierID;
		m_iStamina				= squadron.m_iStamina;
		m_lStaminaStartTime		= squadron.m_lStaminaStartTime;
		m_Status				= squadron.m_Status;
		m_CrowdIndex			= squadron.m_CrowdIndex;
		m_CrowdValue			= squadron.m_CrowdValue;
		m_CrowdRate				= squadron.m_CrowdRate;
		m_byTerritoryDefPos		= squadron.m_byTerritoryDefPos;
		m_byCarrierDefPos		= squadron.m_byCarrierDefPos;
		GetBuffSquadronManager().Parent = User.Instance.GetBuffStatManager();
	}

	public bool IsUpgradeable()
	{
		// Upgrading needs a filled slot that is on no carrier, in no ship group, and below
		// AircraftInfo's max level for the kind.
		if (m_iAircraftKind <= 0 || m_sSquadronPosition <= 0 || m_lCarrierID > 0 || IsSailing)
			return false;

		if (m_sSquadronLevel < AircraftInfo.GetAircraftMaxLevel(m_iAircraftKind))
			return true;

		return false;
	}

	public bool IsSellable()
	{
		// Same slot, carrier and ship-group conditions as IsUpgradeable, without the level test.
		if (m_iAircraftKind <= 0 || m_sSquadronPosition <= 0 || m_lCarrierID > 0 || IsSailing)
			return false;

		return true;
	}

	public bool IsVaild()
	{
		if (m_iAircraftKind <= 0 || m_sSquadronPosition <= 0)
			return false;

		return true;
	}

	public int GetDistanceLimit()
	{
		int iAircraftKind = m_iAircraftKind;
		if (iAircraftKind <= 0)
			return 0;

		AircraftInfoData pinfo = AircraftInfo.Find(iAircraftKind, m_sSquadronLevel);
		if (pinfo == null)
			return 0;
		return pinfo.DistanceLimit;
	}

	public int GetBuffedDistanceLimit()
	{
		int ret = GetDistanceLimit();

		// A zero range skips the buff lookup, so a missing kind or entry stays at 0.
		if(0 != ret)
			ret = (int)System.Math.Ceiling(GetBuffSquadronManager().GetTotal( (int)GameDefine.eBUFF.eBUFF_SQUADRON_DISTANCE, ret, new GameLogic.BuffEx.BuffCondition(), null));

		return ret;
	}

	public bool IsBunkerUnit
	{ // 대공방어 유닛
		// The bunker unit is the squadron whose position equals ConstInfo.CaveShipPositionindex;
		// IsOnTerritory excludes it.
		get { return m_sSquadronPosition == ConstInfo.CaveShipPositionindex ? true : false; }
	}

}// Squadron Class End...
