/*
 * Models timed crowd-control effects and how attackers apply them to defenders. TurnEffectInfo
 * counts down its remaining turns only when the events recorded during a turn match its
 * decrease-type flags, and CrowdControlInfo adds a kind, an index, a recovery-ignore counter and a
 * capped bonus power rate. CombatCrowdControl keeps at most one effect per kind.
 * CombatCrowdControlOffense rolls against a per-mille rate that owner buffs can adjust, then
 * reserves clones of either all of its effects or one of them, picked at random, on the target.
 */
using System;
using System.Collections.Generic;
using Framework.WellRandom;

using Datas;
using DEFINE;

public class TurnEffectInfo
{
    /// <summary>
    /// Bit flags stored in a byte; an effect may combine several.
    /// </summary>
    [Flags]
    public enum ENUM_DECREASE_TURN_TYPE
    {
        eTYPE_DECREASE_TURN_END_TURN = 1,
        eTYPE_DECREASE_TURN_SHIP_ATTACK = 1 << 1,   //잠수함 버프처럼 공격에 대해서만 지속시간 소모되는 버프
        eTYPE_DECREASE_TURN_SHIP_TARGETED = 1 << 2,   //잠수함 버프처럼 타겟팅 되었을때만 소모되는 버프
        eTYPE_DECREASE_TURN_AIRCRAFT_TARGETED = 1 << 3  //잠수함 버프처럼 타겟팅 되었을때만 소모되는 버프
    }

    private int m_power;
    public byte m_decreaseTurnType;
    /// <summary>
    /// Events seen since the last DecreaseTurn; reset to 0 on every DecreaseTurn call.
    /// </summary>
    private byte m_checkDecreaseTurnType;
    public VALUE_TYPE m_valueType;
    public int m_maintainTurn;

    public TurnEffectInfo()
    {
        m_power = 0;
        m_valueType = VALUE_TYPE.DIRECT_NUMBER;
        m_maintainTurn = 0;
        m_decreaseTurnType = 0;
        m_checkDecreaseTurnType = 0;
    }

    public void Set(int power, VALUE_TYPE valueType, int maintainTurn, byte decreaseTurnType)
    {
        m_power = power;
        m_valueType = valueType;
        m_maintainTurn = maintainTurn;
        m_decreaseTurnType = decreaseTurnType;
    }

    /// <summary>
    /// The Checking methods only record that an event happened this turn; nothing changes
    /// m_maintainTurn until DecreaseTurn runs.
    /// </summary>
    public void CheckingShipAttack()
    {
        m_checkDecreaseTurnType |= (byte)ENUM_DECREASE_TURN_TYPE.eTYPE_DECREASE_TURN_SHIP_ATTACK;
    }

    public void CheckingShipTargeted()
    {
        m_checkDecreaseTurnType |= (byte)ENUM_DECREASE_TURN_TYPE.eTYPE_DECREASE_TURN_SHIP_TARGETED;
    }

    public void CheckingAircraftTargeted()
    {
        m_checkDecreaseTurnType |= (byte)ENUM_DECREASE_TURN_TYPE.eTYPE_DECREASE_TURN_AIRCRAFT_TARGETED;
    }

    /// <summary>
    /// Adds the end-of-turn event to the recorded ones, then lowers the remaining turns by one if
    /// Util.IS_FLAG accepts the effect's decrease type against them. The recorded events are
    /// cleared even when no turn is consumed or the effect has already expired.
    /// </summary>
    public virtual void DecreaseTurn()
    {
        if (m_maintainTurn > 0)
        {
            m_checkDecreaseTurnType |= (byte)ENUM_DECREASE_TURN_TYPE.eTYPE_DECREASE_TURN_END_TURN;
            if (Util.IS_FLAG(m_decreaseTurnType, m_checkDecreaseTurnType))
            {
                --m_maintainTurn;
            }
        }
        m_checkDecreaseTurnType = 0;
    }
    
    public int GetPower()
    {
        return m_power;
    }
}
public class CrowdControlInfo : TurnEffectInfo, ICloneable
{
    public int m_index;
    public GameDefine.eCROWD_CONTROL_KIND m_kind;
    public int m_recoveryIgnoreTurn;
    public int m_additionalPowerRate;

    public CrowdControlInfo() 
    { 
    }

    /// <summary>
    /// Copies the settings and counters into a fresh instance; events recorded on this instance are
    /// not carried over, because the copy starts with none.
    /// </summary>
    public object Clone()
  	{
  		CrowdControlInfo retVal = new CrowdControlInfo();
            retVal.Set(this.GetPower(), m_valueType, m_maintainTurn, m_decreaseTurnType);
            retVal.m_index = m_index;
            retVal.m_kind = m_kind;
            retVal.m_recoveryIgnoreTurn = m_recoveryIgnoreTurn;
            retVal.m_additionalPowerRate = m_additionalPowerRate;
  		return retVal;
  	}

    /// <summary>
    /// Chooses the decrease type from the kind; kinds not matched by the switch wear off at turn
    /// end.
    /// </summary>
    public void Set(int index, GameDefine.eCROWD_CONTROL_KIND kind, int power, VALUE_TYPE valueType, int maintainTurn, int recoveryIgnoreTurn)
    {
        byte decreaseTurnType = 0;

        //default = eTYPE_DECREASE_TURN_END_TURN
        switch (kind)
        {
            case GameDefine.eCROWD_CONTROL_KIND.SHIP_TARGETED_ONLY:
                decreaseTurnType |= (byte)ENUM_DECREASE_TURN_TYPE.eTYPE_DECREASE_TURN_SHIP_TARGETED;
                break;
            case GameDefine.eCROWD_CONTROL_KIND.AIRCRAFT_TARGETED_ONLY:
                decreaseTurnType |= (byte)ENUM_DECREASE_TURN_TYPE.eTYPE_DECREASE_TURN_SHIP_ATTACK;
                break;
            default:
                decreaseTurnType |= (byte)ENUM_DECREASE_TURN_TYPE.eTYPE_DECREASE_TURN_END_TURN;
                break;
        }

        Set(power, valueType, maintainTurn, decreaseTurnType);
        
        m_index = index;
        m_kind = kind;
        m_recoveryIgnoreTurn = recoveryIgnoreTurn;
    }

    /// <summary>
    /// The recovery-ignore counter drops on every call down to 0, whether or not the base effect
    /// consumed a turn.
    /// </summary>
    public override void DecreaseTurn()
    {
        base.DecreaseTurn();
        if (m_recoveryIgnoreTurn > 0)
        {
            m_recoveryIgnoreTurn--;
        }
    }

    /// <summary>
    /// The bonus rate is in ten-thousandths and rounded up: power 100 at rate 2500 gives 125, and
    /// power 3 at rate 1000 gives 3 + ceil(0.3) = 4.
    /// </summary>
    public int CalculatePower()
    {
        return GetPower() + (int)Math.Ceiling(GetPower() * m_additionalPowerRate * 0.0001f);
    }

    /// <summary>
    /// Only the upper bound is clamped; negative additions can drive the rate below zero.
    /// </summary>
    public void AddPowerRate(int additionalPowerRate)
    {
        m_additionalPowerRate += additionalPowerRate;
        if (m_additionalPowerRate > BattleManager.LOCAL_CONST_CROWD_CONTROL_MAX_ADDITIONAL_POWER_RATE)
        {
            m_additionalPowerRate = BattleManager.LOCAL_CONST_CROWD_CONTROL_MAX_ADDITIONAL_POWER_RATE;
        }
    }
}

/// <summary>
/// Compares crowd-control kinds by their integer value for use as dictionary keys.
/// </summary>
public class CrowdControlKindEqualityComparer : IEqualityComparer<GameDefine.eCROWD_CONTROL_KIND>
{
    internal static readonly CrowdControlKindEqualityComparer Instance = new CrowdControlKindEqualityComparer();

    #region IEqualityComparer Implementations

    public bool Equals(GameDefine.eCROWD_CONTROL_KIND a, GameDefine.eCROWD_CONTROL_KIND b)
    {
        return a == b;
    }

    public int GetHashCode(GameDefine.eCROWD_CONTROL_KIND obj)
    {
        return ((int)obj).GetHashCode();
    }

    #endregion
}

public class CombatCrowdControl
{
    private Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> crowdControlList = new Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo>(CrowdControlKindEqualityComparer.Instance);

    public CombatCrowdControl()
    {

    }

    public Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> GetCCList()
    {
        return crowdControlList;
    }

    public void Add(CrowdControlInfo info)
    {
        // A second effect of the same kind replaces the first instead of stacking.
        crowdControlList[info.m_kind] = info; //덮어써지게끔
    }

    public void ClearCrowdControl()
    {
        crowdControlList.Clear();
    }
}

/// <summary>
/// Attacker-side crowd control: holds the effects to inflict, the chance to inflict them and
/// whether all of them or one of them is applied.
/// </summary>
public class CombatCrowdControlOffense : CombatCrowdControl
{
    private int m_rate;
    private Datas.CROWD_CONTROL_CASTING_TYPE m_castingType;


    public CombatCrowdControlOffense()
    {
        m_rate = 0;
    }

    public int GetRate()
    {
        return m_rate;
    }

    public CROWD_CONTROL_CASTING_TYPE GetCastingType()
    {
        return m_castingType;
    }

    public void Set(int rate, CrowdControlInfo info, Datas.CROWD_CONTROL_CASTING_TYPE castingType)
    {
        m_rate = rate;
        m_castingType = castingType;
        Add(info);
    }

    /// <summary>
    /// Applies without rolling. Targets get clones, so their turn counts run down without touching
    /// the templates held here.
    /// </summary>
    public void Casting(ref Framework.WellRandom.Random WellRand, CombatCrowdControlDefence target)
    {
        if (m_castingType == CROWD_CONTROL_CASTING_TYPE.ALL)
        {
            foreach (KeyValuePair<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> item in GetCCList())
            {
                target.AddReserve((item.Value.Clone() as CrowdControlInfo));
            }
        }
        else if (m_castingType == CROWD_CONTROL_CASTING_TYPE.ONLY_ONE)
        {
            Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> ccList = GetCCList();

            if (ccList.Count > 0)
            {
                // The index is matched against dictionary enumeration order to pick a single
                // effect.
                int randPos = WellRand.Range(0, ccList.Count - 1);
                int cnt = 0;

                foreach (KeyValuePair<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> item in GetCCList())
                {
                    if (cnt == randPos)
                    {
                        target.AddReserve((item.Value.Clone() as CrowdControlInfo));
                        break;
                    }
                    ++cnt;
                }
            }
        }
    }

    /// <summary>
    /// Rate is per mille. Owner buffs of type CROWD_CONTROL_RATE may change it before the roll. The
    /// % 1000 keeps the draw below 1000, so a rate of 300 succeeds whenever the draw is at most
    /// 300.
    /// </summary>
    public void TryCasting(ref Framework.WellRandom.Random WellRand, CombatCrowdControlDefence target, CombatActiveBuff ownerActiveBuff = null)
    {
        int rate = m_rate;

        if (ownerActiveBuff != null)
        {
            rate = ownerActiveBuff.CalculateActiveBuff(GameDefine.eCOMBAT_ABILITY_TYPE.CROWD_CONTROL_RATE, rate);
        }
        int decision = WellRand.Range(0, 1000) % 1000;
        if (decision <= rate)
        {
            Casting(ref WellRand, target);
        }
    }
}
