/*
 * Tracks timed combat buffs for one combat object and applies them to stat values. ActiveBuffInfo
 * adds a stat kind, a remove-on-skill flag and a removal callback to a turn effect, and fills in a
 * default turn-decrease rule when none is given. CombatActiveBuff keeps an active list and a
 * reserve list; reserved buffs become active only through ApplyReserve. ReduceTurn and
 * RemoveForUseSkill drop expired or skill-bound buffs and fire their callbacks, and
 * CalculateActiveBuff adds matching buffs onto a base value.
 */
using System.Collections.Generic;
using DEFINE;
using Datas;
using UnityEngine;
using System;

public class ActiveBuffInfo : TurnEffectInfo, ICloneable
{
    public GameDefine.eCOMBAT_ABILITY_TYPE m_kind;

    public bool m_isRemoveWhenUseSkill;
    public GameDefine.eSHIP_SKILL_KIND m_eSkillKind;
    public Action<ActiveBuffInfo> m_RemoveCallback;     // called when the active buff is removed

    /// <summary>
    /// Copies the effect values through Set; the removal callback delegate is shared with the
    /// original.
    /// </summary>
    public object Clone()
    {
        var newInfo = new ActiveBuffInfo();
        newInfo.Set(GetPower(), m_valueType, m_maintainTurn, m_decreaseTurnType);
        newInfo.m_kind = m_kind;
        newInfo.m_isRemoveWhenUseSkill = m_isRemoveWhenUseSkill;
        newInfo.m_eSkillKind = m_eSkillKind;
        newInfo.m_RemoveCallback = m_RemoveCallback;
        return newInfo;
    }
    /// <summary>
    /// A decreaseTurnType of 0 is replaced by one default bit chosen by kind: 8 for critical rate,
    /// 2 for gun powers, armor, fire and turn speed, 4 for HP and shield, and 1 otherwise. A
    /// nonzero value is kept as given.
    /// </summary>
    public void Set(GameDefine.eCOMBAT_ABILITY_TYPE kind, int power, VALUE_TYPE valueType, int maintainTurn, bool isRemoveWhenUseSkill, byte decreaseTurnType, GameDefine.eSHIP_SKILL_KIND eSkillKind, Action<ActiveBuffInfo> removeCallback)
    {
        if (decreaseTurnType == 0)
        {
            switch (kind)
            {
                case GameDefine.eCOMBAT_ABILITY_TYPE.CRITICAL_RATE: // by default, the critical rate will decrease when user attack
                    decreaseTurnType |= (1 << 3);
                    break;
                case GameDefine.eCOMBAT_ABILITY_TYPE.GUN_POWER_SHIP: // etc is decreased in every turn(preemptive)
                case GameDefine.eCOMBAT_ABILITY_TYPE.GUN_POWER_AIRCRAFT:
                case GameDefine.eCOMBAT_ABILITY_TYPE.GUN_POWER_TROOP:
                case GameDefine.eCOMBAT_ABILITY_TYPE.SHIP_ARMOR:
                case GameDefine.eCOMBAT_ABILITY_TYPE.FIRE_SPEED:
                case GameDefine.eCOMBAT_ABILITY_TYPE.TURN_SPEED:
                    decreaseTurnType |= (1 << 1);
                    break;
                case GameDefine.eCOMBAT_ABILITY_TYPE.HIT_POINT:     // HP and SHIELD is decreased when user is attacked
                case GameDefine.eCOMBAT_ABILITY_TYPE.SHIELD:
                    decreaseTurnType |= (1 << 2);
                    break;
                default:
                    decreaseTurnType |= (1 << 0);
                    break;
            }
        }
        Set(power, valueType, maintainTurn, decreaseTurnType);
        m_kind = kind;
        m_isRemoveWhenUseSkill = isRemoveWhenUseSkill;
        m_eSkillKind = eSkillKind;
        m_RemoveCallback = removeCallback;
    }
    public int CalculatePower()
    {
        return GetPower();
     }   
}

public class CombatActiveBuff
{
    private delegate bool RemoveCondition(ActiveBuffInfo info);

    List<ActiveBuffInfo> activeBuffList = new List<ActiveBuffInfo>();
    List<ActiveBuffInfo> activeBuffReserveList = new List<ActiveBuffInfo>();

    public List<ActiveBuffInfo> ActiveBuffList => activeBuffList;
    public List<ActiveBuffInfo> ActiveBuffReserveList => activeBuffReserveList;

    ~CombatActiveBuff()
    {
        activeBuffList.Clear();
        activeBuffReserveList.Clear();
    }
    
    
    public void Add(ActiveBuffInfo info)
    {
        activeBuffList.Add(info);
    }

    public void AddReserve(ActiveBuffInfo info)
    {
        activeBuffReserveList.Add(info);
    }
    
    void ConditionRemoveInfo(RemoveCondition condition)
    {
        // Save the buff what you want to delete to prevent further mapping changes
        var removeList = new List<ActiveBuffInfo>();
        foreach (var info in activeBuffList)
        {
            if (condition(info))
            {
                removeList.Add(info);
            }
        }

        // Each callback runs before its buff leaves the list, so the buff is still in the active
        // list when the callback sees it.
        foreach (var removeInfo in removeList)
        {
            if (removeInfo.m_RemoveCallback != null)
            {
                removeInfo.m_RemoveCallback(removeInfo);
            }
            activeBuffList.Remove(removeInfo);
        }
    }
    
    /// <summary>
    /// Calls DecreaseTurn on every active buff, then removes those whose m_maintainTurn is at or
    /// below 0. Reserved buffs are not counted down.
    /// </summary>
    public void ReduceTurn(CEachCombatObject obj)
    {
        foreach (var info in activeBuffList)
        {
            info.DecreaseTurn();
        }
        ConditionRemoveInfo((info)=> {  return info.m_maintainTurn <= 0; });
    }
    
    /// <summary>
    /// Adds a clone of each reserved buff, so later edits to reserved entries do not reach the
    /// active copies, then empties the reserve.
    /// </summary>
    public void ApplyReserve()
    {
        foreach (var item in activeBuffReserveList)
        {
            Add(item.Clone() as ActiveBuffInfo);
        }
        activeBuffReserveList.Clear();
    }
    
    /// <summary>
    /// Each matching buff is applied to the base ability, not the running total, so buffs add
    /// rather than compound. Percent power is in hundredths of a percent: ability 999 with power
    /// 1500 gives 149.85, rounded up to 150, for a total of 1149. Value buffs add their power
    /// directly; other value types and null entries add nothing.
    /// </summary>
    public int CalculateActiveBuff(GameDefine.eCOMBAT_ABILITY_TYPE kind, int ablility)
    {
        int totalAblility = 0;
        int ablilityBuff = 0;
        for (int i = 0; i < activeBuffList.Count; i++)
        {
            ActiveBuffInfo buff = activeBuffList[i];
            if (buff == null || buff.m_kind != kind)
                continue;
            if (buff.m_valueType == VALUE_TYPE.Percent)
            {
                ablilityBuff += (int)Math.Ceiling(ablility * (buff.CalculatePower() * 0.0001f));
            }
            else if( buff.m_valueType == VALUE_TYPE.Value)
            {
                ablilityBuff += buff.CalculatePower();
            }
        }
        totalAblility = ablility + ablilityBuff;
        return totalAblility;
    }

    /// <summary>
    /// Copies both lists entry by entry through ActiveBuffInfo.Clone, so callbacks stay shared.
    /// </summary>
    public CombatActiveBuff Clone()
    {
        var newCombatActiveBuffList = new CombatActiveBuff();
        foreach (var info in activeBuffReserveList)
        {
            newCombatActiveBuffList.AddReserve(info.Clone() as ActiveBuffInfo);
        }
        foreach (var info in activeBuffList)
        {
            newCombatActiveBuffList.Add(info.Clone() as ActiveBuffInfo);
        }
        return newCombatActiveBuffList;
    }

    /// <summary>
    /// Drops every buff flagged m_isRemoveWhenUseSkill and fires its callback.
    /// </summary>
    public void RemoveForUseSkill()
    {
        ConditionRemoveInfo((info)=> { return info.m_isRemoveWhenUseSkill; });
    }  
    
    /// <summary>
    /// This and the two methods below forward the event to active buffs only; reserved buffs are
    /// not notified.
    /// </summary>
    public void CheckingShipAttack()
    {
        foreach (var info in activeBuffList)
        {
            info.CheckingShipAttack();
        }
    }
    
    public void CheckingShipTargeted()
    {
        foreach (var info in activeBuffList)
        {
            info.CheckingShipTargeted();
        }
    }

    public void CheckingAircraftTargeted()
    {
        foreach (var info in activeBuffList)
        {
            info.CheckingAircraftTargeted();
        }
    }
}
