/*
 * Manages crowd control effects on a defending unit. New effects wait in a reserve dictionary
 * keyed by kind until ApplyReserve clones them into the base class's active list, reached through
 * GetCCList and Add. Each turn, ReduceTurn counts every active effect down and drops expired ones.
 * AutoRecovery can also purge removable effects when a random roll beats m_autoRecoveryRate.
 * CalculateCrowdControl lowers incoming ability values by the matching active effect, and
 * FireCrowdControlProcess turns a fire effect into damage on a combat object, while the ignore
 * flag makes every calculation return its input unchanged.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using Framework;

public class CombatCrowdControlDefence : CombatCrowdControl
{

    //정보들
    Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> crowdControlReserveList = new Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo>();
    /// <summary>
    /// This exposes the live dictionary, so changes made by callers affect what ApplyReserve later
    /// applies.
    /// </summary>
    public Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> CrowdControlReserveList { get { return crowdControlReserveList; } }


    /// <summary>
    /// The rate is compared with a roll kept below 10000, so it is on a 10000 scale.
    /// </summary>
    int m_autoRecoveryRate;
    bool m_isIgnore;

    public CombatCrowdControlDefence()
    {
        m_autoRecoveryRate = 0;
        m_isIgnore = false;
    }
    ~CombatCrowdControlDefence()
    {
        crowdControlReserveList.Clear();
    }



    //---------------------------------------정보 갱신---------------------------------------
    public int GetAutoRecoveryRate()
    {
        return m_autoRecoveryRate;
    }
    public void SetIgnore(bool isIgnore)
    {
        m_isIgnore = isIgnore;
    }
    public void Set(int autoRecoveryRate)
    {
        m_autoRecoveryRate = autoRecoveryRate;
    }

    public void AddReserve(CrowdControlInfo info)
    {
        // Indexer assignment means a later reserve of the same kind replaces the earlier one
        // instead of throwing.
        crowdControlReserveList[info.m_kind] = info;
    }



    //---------------------------------------갱신---------------------------------------
    delegate bool RemoveCondition(CrowdControlInfo info);
    /// <summary>
    /// Matching keys are collected first and removed afterwards, because removing from a Dictionary
    /// while enumerating it throws InvalidOperationException.
    /// </summary>
    void ConditionRemoveInfo(RemoveCondition condition)
    {
        //지울데가 있는지 판단한다.
        List<GameDefine.eCROWD_CONTROL_KIND> removeKinds = new List<GameDefine.eCROWD_CONTROL_KIND>();
        Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> ccList = GetCCList();
        {
            foreach (var pair in ccList)
            {
                if (condition(pair.Value))
                {
                    removeKinds.Add(pair.Key);
                }
            }
        }

        //지워준다.
        foreach (var removeKind in removeKinds)
        {
            ccList.Remove(removeKind);
        }
    }


    public void ReduceTurn(CEachCombatObject obj)
    {
        Dictionary<GameDefine.eCROWD_CONTROL_KIND, CrowdControlInfo> ccList = GetCCList();
        //동작.
        foreach (var pair in ccList)
        {
            // All effects are decremented before the removal pass, so an effect with 1 turn left
            // is gone after a single call.
            pair.Value.DecreaseTurn();
        }

        //제거.
        ConditionRemoveInfo(
            (CrowdControlInfo info) => info.m_maintainTurn <= 0
        );
    }



    public void AutoRecovery(ref Framework.WellRandom.Random WellRand)
    {
        // The comparison is <=, so a rate of 2500 passes rolls 0 through 2500, and even a rate of
        // 0 passes on a roll of 0. Only effects whose m_recoveryIgnoreTurn is zero or less are
        // removed.
        int rand = WellRand.Range(0, 10000) % 10000;
        if (rand <= m_autoRecoveryRate)
        {
            ConditionRemoveInfo(
                (CrowdControlInfo info) => info.m_recoveryIgnoreTurn <= 0
            );
        }
    }







    //공격
    public void FireCrowdControlProcess(CEachCombatObject obj)
    {
        if (obj == null)
        {
            return;
        }

        // Ability 0 is passed in, so a percent effect yields 0. A prize effect yields minus its
        // power: power 120 gives -120, and Math.Abs adds 120 to the object's HP loss.
        int fireValue = CalculateCrowdControl(GameDefine.eCROWD_CONTROL_KIND.FIRE, 0);
        obj.m_Damage.m_decHPObject += Math.Abs(fireValue);
    }




    public void ApplyReserve()
    {
        // Each reserve is cloned so the active list and the reserve share no instances. Clearing
        // afterwards means every reserve is applied once.
        foreach (var pair in crowdControlReserveList)
        {
            Add(pair.Value.Clone() as CrowdControlInfo);
        }
        crowdControlReserveList.Clear();
    }

    public int CalculateAbility(GameDefine.eCOMBAT_ABILITY_TYPE ablilityType, int ablility)
    {
        // Only Cut and Kill are adjusted, and any other ability type returns 0 rather than its
        // input.
        switch (ablilityType)
        {
            case GameDefine.eCOMBAT_ABILITY_TYPE.Cut:
                return CalculateCrowdControl(GameDefine.eCROWD_CONTROL_KIND.CUT, ablility);
            case GameDefine.eCOMBAT_ABILITY_TYPE.Kill:
                return CalculateCrowdControl(GameDefine.eCROWD_CONTROL_KIND.KILL, ablility);
        }

        return 0;
    }

    public int CalculateCrowdControl(GameDefine.eCROWD_CONTROL_KIND kind, int ablility)
    {
        // When ignoring, the input is returned untouched, so fire damage becomes 0 and Cut or Kill
        // pass through unchanged.
        if (m_isIgnore)
        {
            return ablility;
        }

        var ccList = GetCCList();
        int abilityOutput = ablility;
        if (ccList.ContainsKey(kind))
        {
            if (ccList[kind].m_valueType == Datas.VALUE_TYPE.percent)
            {
                // Percent power is on a 10000 scale, and the reduction is rounded up. Ability 1000
                // with power 2500 gives ceil(250) = 250 and an output of 750, floored at 0.
                abilityOutput = ablility - (int)Math.Ceiling(ablility * (ccList[kind].CalculatePower() * 0.0001f));
                if (abilityOutput < 0)
                {
                    abilityOutput = 0;
                }
            }
            else if (ccList[kind].m_valueType == Datas.VALUE_TYPE.prize)
            {
                // A flat reduction is not floored, so the result can go negative.
                abilityOutput = ablility - ccList[kind].CalculatePower();
            }
        }

        // Kinds with no active effect, or with another value type, return the input unchanged.
        return abilityOutput;
    }


    /// <summary>
    /// Both reserve and active effects are cloned, so the copy can be reduced or recovered without
    /// touching this instance.
    /// </summary>
    public CombatCrowdControlDefence Clone()
    {
        CombatCrowdControlDefence outCC = new CombatCrowdControlDefence();
        outCC.m_autoRecoveryRate = this.m_autoRecoveryRate;
        outCC.m_isIgnore = this.m_isIgnore;

        foreach (var pair in crowdControlReserveList)
        {
            var cc = pair.Value;
            outCC.AddReserve(cc.Clone() as CrowdControlInfo);
        }

        foreach (var pair in GetCCList())
        {
            var cc = pair.Value;
            outCC.Add(cc.Clone() as CrowdControlInfo);
        }
        return outCC;
    }




    // --------------------------------------------------------------------- 상태 체킹
    public void CheckingShipAttack()
    {
        // These three checks each forward their event to the matching method of every active
        // effect.
        foreach (var cc in GetCCList())
        {
            cc.Value.CheckingShipAttack();
        }
    }
    public void CheckingShipTargeted()
    {
        foreach (var cc in GetCCList())
        {
            cc.Value.CheckingShipTargeted();
        }
    }
    public void CheckingAircraftTargeted()
    {
        foreach (var cc in GetCCList())
        {
            cc.Value.CheckingAircraftTargeted();
        }
    }
}
