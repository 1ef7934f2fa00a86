/*
 * Holds a carrier's combat state and its ground units, split by class into armored, tank and
 * artillery lists, and answers strength and head-count queries from those lists. Set loads owner,
 * identity, durability and damage reduction. SortUnits must run after m_ListUnits is filled: it
 * builds the three class lists and the report list, and it records the starting counts that
 * GetTotalUnitCount and RatioUnitRemain compare against. Damage is applied per class by
 * DecUnitGroupHealthFromClass, which eats through groups in list order and drops those it wipes
 * out, so later queries see only surviving groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Datas;
using DEFINE;

/// <summary>
/// Carrier that takes part in combat both as a combat object and as the owner of combat units.
/// </summary>
public class CombatCarrier : CEachCombatObject, CombatUnitOwner
{
    /// <summary>
    /// Returned by GetCombatUnitOwnerType.
    /// </summary>
    private eCOMBAT_UNIT_OWNER_TYPE m_i32CombatUnitOwnerType;


    /// <summary>
    /// Output of SortUnits: every classified unit, ordered by CombatShip.OnlyReportUnitTier; it is
    /// not trimmed when groups die.
    /// </summary>
    public List<CombatUnit> m_ReportUnits = new List<CombatUnit>();
    /// <summary>
    /// Input list of every unit on board; SortUnits reorders it in place by kind.
    /// </summary>
    public List<CombatUnit> m_ListUnits = new List<CombatUnit>();
    /// <summary>
    /// The three class lists are what every query and damage call walks; each is ordered by kind
    /// after SortUnits.
    /// </summary>
    public List<CombatUnit> m_ArmoredList = new List<CombatUnit>();
    public List<CombatUnit> m_TankList = new List<CombatUnit>();
    public List<CombatUnit> m_ArtilleryList = new List<CombatUnit>();


    /// <summary>
    /// Unit totals per class captured by SortUnits, used as the denominator for remaining-unit
    /// ratios.
    /// </summary>
    public int m_MaxArmoredUnits;
    public int m_MaxTankUnits;
    public int m_MaxArtilleryUnits;

    public int m_DamageReductionRatio;


    /// <summary>
    /// Both type fields are set to carrier, so base-class code and owner lookups classify this
    /// object the same way.
    /// </summary>
    public CombatCarrier()
    {
        m_i32EachCombatObjectType = eCOMBAT_OBJECT_TYPE.eTYPE_CARRIER;
        m_i32CombatUnitOwnerType = eCOMBAT_UNIT_OWNER_TYPE.eTYPE_CARRIER;
    }

    public eCOMBAT_UNIT_OWNER_TYPE GetCombatUnitOwnerType()
    {
        return m_i32CombatUnitOwnerType;
    }

    public double GetDamageReductionRatio()
    {
        // Returns the stored integer unchanged; no scaling to a fraction happens here.
        return m_DamageReductionRatio;
    }
    /// <summary>
    /// Reinitialises the object for a new battle; clearing m_Damage means a reused carrier starts
    /// with no recorded damage.
    /// </summary>
    public void Set(BattleUser pOwnerUser, long carrierID, int kind, int oriDurability, int maxDurability, int curDurability, int damageReductionRatio)
    {
        m_pOwnerUser = pOwnerUser;
        m_i64UID = carrierID;
        m_i32Kind = kind;
        m_oriDurability = oriDurability;
        m_maxDurability = maxDurability;
        m_curDurability = curDurability;
        m_DamageReductionRatio = damageReductionRatio;
        m_Damage.Clear();
    }

    /// <summary>
    /// Orders units by kind, lowest first; List.Sort is unstable, so groups of equal kind may
    /// change relative order.
    /// </summary>
    public static int CompareUnitTier(CombatUnit a, CombatUnit b)
    {
        if (a.m_i32Kind > b.m_i32Kind)
        {
            return 1;
        }
        else if (a.m_i32Kind < b.m_i32Kind)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Rebuilds the class lists and report list from m_ListUnits and resets the per-class maximums,
    /// so calling it twice gives the same result rather than double counts.
    /// </summary>
    public void SortUnits()
    {
        m_MaxArmoredUnits = 0;
        m_MaxTankUnits = 0;
        m_MaxArtilleryUnits = 0;

        m_ReportUnits.Clear();

        m_ArmoredList.Clear();
        m_TankList.Clear();
        m_ArtilleryList.Clear();
        // Sorting first leaves each class list in ascending kind order, which is the order
        // DecUnitGroupHealthFromClass spends damage in.
        m_ListUnits.Sort(CompareUnitTier);
        for (int i = 0; i < m_ListUnits.Count; i++)
	    {
            var unit = m_ListUnits[i];

            Datas.ArmyInfoData _ArmyInfoData = Datas.ArmyInfo.Find(unit.GetUnitKind());
            // Units whose kind has no ArmyInfo entry are left out of every class list and are
            // never counted, damaged or reported; the same happens to units of any class the
            // switch does not handle.
            if (null == _ArmyInfoData)
                continue;

            switch ((GameDefine.eUNIT_CLASS_TYPE)_ArmyInfoData.ArmyClass)
            {
                case GameDefine.eUNIT_CLASS_TYPE.ARMORED:
                    m_ArmoredList.Add(unit);
                    m_MaxArmoredUnits += unit.GetUnitCount();
                    break;
                case GameDefine.eUNIT_CLASS_TYPE.TANK:
                    m_TankList.Add(unit);
                    m_MaxTankUnits += unit.GetUnitCount();
                    break;
                case GameDefine.eUNIT_CLASS_TYPE.ARTILLERY:
                    m_ArtilleryList.Add(unit);
                    m_MaxArtilleryUnits += unit.GetUnitCount();
                    break;
            }
	    }

        m_ReportUnits.Clear();
        m_ReportUnits.AddRange(m_ArmoredList);
        m_ReportUnits.AddRange(m_TankList);
        m_ReportUnits.AddRange(m_ArtilleryList);
        // The report order comes from CombatShip's comparer, not from CompareUnitTier.
        m_ReportUnits.Sort(CombatShip.OnlyReportUnitTier);
    }

    /// <summary>
    /// Empties the class lists, so every count, attack, defense and health query returns 0
    /// afterwards; the per-class maximums and the report list are left as they are.
    /// </summary>
    public void SetUnitCountZero()
    {
        m_ArmoredList.Clear();
        m_TankList.Clear();
        m_ArtilleryList.Clear();
    }
    /// <summary>
    /// Compares live units with the totals from the last SortUnits, e.g. 40 left of 100 gives 0.4.
    /// If both are 0 the float division yields NaN rather than throwing.
    /// </summary>
    public float RatioUnitRemain()
    {
        return GetUnitCount() / (float)GetTotalUnitCount();
    }
    /// <summary>
    /// Sums each group's attack scaled by its attack speed relative to BaseSpeed, truncated per
    /// group: attack 500, speed 120, BaseSpeed 100 gives 600. NONE covers all three classes.
    /// </summary>
    public int GetUnitGroupAttackFromClass(GameDefine.eUNIT_CLASS_TYPE unitClass, int BaseSpeed)
    {
        int GroupSum = 0;
        switch (unitClass)
        {
            case GameDefine.eUNIT_CLASS_TYPE.NONE:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    GroupSum += (int)((unit.GetCurUnitAttack() / (double)BaseSpeed) * unit.GetCurUnitAttackSpeed());
                }
                foreach (CombatUnit unit in m_TankList)
                {
                    GroupSum += (int)((unit.GetCurUnitAttack() / (double)BaseSpeed) * unit.GetCurUnitAttackSpeed());
                }
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    GroupSum += (int)((unit.GetCurUnitAttack() / (double)BaseSpeed) * unit.GetCurUnitAttackSpeed());
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARMORED:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    GroupSum += (int)((unit.GetCurUnitAttack() / (double)BaseSpeed) * unit.GetCurUnitAttackSpeed());
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.TANK:
                foreach (CombatUnit unit in m_TankList)
                {
                    GroupSum += (int)((unit.GetCurUnitAttack() / (double)BaseSpeed) * unit.GetCurUnitAttackSpeed());
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARTILLERY:
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    GroupSum += (int)((unit.GetCurUnitAttack() / (double)BaseSpeed) * unit.GetCurUnitAttackSpeed());
                }
                break;
        }
        return GroupSum;
    }
    /// <summary>
    /// Sums current defense of every group in the requested class; NONE means all three classes,
    /// and an unlisted class gives 0.
    /// </summary>
    public int GetUnitGroupDeffenseFromClass(GameDefine.eUNIT_CLASS_TYPE unitClass)
    {
        int GroupSum = 0;
        switch (unitClass)
        {
            case GameDefine.eUNIT_CLASS_TYPE.NONE:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    GroupSum += unit.GetCurUnitDefense();
                }
                foreach (CombatUnit unit in m_TankList)
                {
                    GroupSum += unit.GetCurUnitDefense();
                }
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    GroupSum += unit.GetCurUnitDefense();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARMORED:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    GroupSum += unit.GetCurUnitDefense();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.TANK:
                foreach (CombatUnit unit in m_TankList)
                {
                    GroupSum += unit.GetCurUnitDefense();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARTILLERY:
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    GroupSum += unit.GetCurUnitDefense();
                }
                break;
        }
        return GroupSum;
    }

    /// <summary>
    /// Sums current health of every group in the requested class, with NONE covering all three.
    /// </summary>
    public int GetUnitGroupHealthFromClass(GameDefine.eUNIT_CLASS_TYPE unitClass)
    {
        int GroupSum = 0;
        switch (unitClass)
        {
            case GameDefine.eUNIT_CLASS_TYPE.NONE:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    GroupSum += unit.GetCurUnitHealth();
                }
                foreach (CombatUnit unit in m_TankList)
                {
                    GroupSum += unit.GetCurUnitHealth();
                }
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    GroupSum += unit.GetCurUnitHealth();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARMORED:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    GroupSum += unit.GetCurUnitHealth();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.TANK:
                foreach (CombatUnit unit in m_TankList)
                {
                    GroupSum += unit.GetCurUnitHealth();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARTILLERY:
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    GroupSum += unit.GetCurUnitHealth();
                }
                break;
        }
        return GroupSum;
    }
    /// <summary>
    /// Spends decreaseValue on one class's groups in list order. Each group whose health is fully
    /// covered is zeroed and removed. The first group that is not covered keeps the remainder, and
    /// spreading stops there. Example: damage 250 against groups with health 100 then 200 kills the
    /// first, and the second is left at 50. deadValue accumulates whatever SetCalcHealth returns.
    /// NONE or any other class changes nothing.
    /// </summary>
    public void DecUnitGroupHealthFromClass(GameDefine.eUNIT_CLASS_TYPE unitClass, int decreaseValue, ref int deadValue)
    {
        List<CombatUnit> removeGroups = new List<CombatUnit>();
        if (unitClass == GameDefine.eUNIT_CLASS_TYPE.ARMORED)
        {
            foreach (CombatUnit unit in m_ArmoredList)
            {
                decreaseValue -= unit.GetCurUnitHealth();
                // An exact match (remaining value 0) still counts as a full kill; the next group
                // then gets SetCalcHealth with its own unchanged health.
                if (decreaseValue >= 0)
                {
                    removeGroups.Add(unit);
                    deadValue += unit.SetCalcHealth(0);
                    unit.SetUnitCount(0);
                }
                else
                {
                    deadValue += unit.SetCalcHealth(-decreaseValue);
                    break;
                }
            }
            // Removal waits until the loop ends because changing a List during foreach throws.
            m_ArmoredList.RemoveAll(removeGroups.Contains);
        }
        else if (unitClass == GameDefine.eUNIT_CLASS_TYPE.TANK)
        {
            foreach (CombatUnit unit in m_TankList)
            {
                decreaseValue -= unit.GetCurUnitHealth();
                if (decreaseValue >= 0)
                {
                    removeGroups.Add(unit);
                    deadValue += unit.SetCalcHealth(0);
                    unit.SetUnitCount(0);
                }
                else
                {
                    deadValue += unit.SetCalcHealth(-decreaseValue);
                    break;
                }
            }
            m_TankList.RemoveAll(removeGroups.Contains);
        }
        else if (unitClass == GameDefine.eUNIT_CLASS_TYPE.ARTILLERY)
        {
            foreach (CombatUnit unit in m_ArtilleryList)
            {
                decreaseValue -= unit.GetCurUnitHealth();
                if (decreaseValue >= 0)
                {
                    removeGroups.Add(unit);
                    deadValue += unit.SetCalcHealth(0);
                    unit.SetUnitCount(0);
                }
                else
                {
                    deadValue += unit.SetCalcHealth(-decreaseValue);
                    break;
                }
            }
            m_ArtilleryList.RemoveAll(removeGroups.Contains);
        }
    }

    /// <summary>
    /// Current live unit count for one class, or for all three when called with NONE or no
    /// argument.
    /// </summary>
    public int GetUnitCount(GameDefine.eUNIT_CLASS_TYPE unitClass = GameDefine.eUNIT_CLASS_TYPE.NONE)
    {
        int retCount = 0;
        switch (unitClass)
        {
            case GameDefine.eUNIT_CLASS_TYPE.NONE:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    retCount += unit.GetUnitCount();
                }
                foreach (CombatUnit unit in m_TankList)
                {
                    retCount += unit.GetUnitCount();
                }
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    retCount += unit.GetUnitCount();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARMORED:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    retCount += unit.GetUnitCount();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.TANK:
                foreach (CombatUnit unit in m_TankList)
                {
                    retCount += unit.GetUnitCount();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARTILLERY:
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    retCount += unit.GetUnitCount();
                }
                break;
        }
        return retCount;
    }
    /// <summary>
    /// A carrier reports no missiles, whatever the target type.
    /// </summary>
    public int GetMissileCount(GameDefine.eMISSILE_TARGET_TYPE targetType = GameDefine.eMISSILE_TARGET_TYPE.SHIP)
    {
        return 0;
    }


    /// <summary>
    /// Counts live units of one kind across all classes, treating a kind above 100 as that kind
    /// minus 100, so groups of kind 103 and kind 3 both count toward kind 3.
    /// </summary>
    public int GetUnitCount(int kind)
    {
        int i32Sum = 0;
        int i32OriginKind = 0;
        for (int i = 0; i < m_ArmoredList.Count; ++i)
        {
            //탱크로 들어온 방공병 처리때문에 여기서 보정
            i32OriginKind = m_ArmoredList[i].GetUnitKind() > 100 ? m_ArmoredList[i].GetUnitKind() - 100 : m_ArmoredList[i].GetUnitKind();
            if (i32OriginKind == kind)
            {
                i32Sum += m_ArmoredList[i].GetUnitCount();
            }
        }
        for (int i = 0; i < m_TankList.Count; ++i)
        {
            //탱크로 들어온 방공병 처리때문에 여기서 보정
            i32OriginKind = m_TankList[i].GetUnitKind() > 100 ? m_TankList[i].GetUnitKind() - 100 : m_TankList[i].GetUnitKind();
            if (i32OriginKind == kind)
            {
                i32Sum += m_TankList[i].GetUnitCount();
            }
        }
        for (int i = 0; i < m_ArtilleryList.Count; ++i)
        {
            //탱크로 들어온 방공병 처리때문에 여기서 보정
            i32OriginKind = m_ArtilleryList[i].GetUnitKind() > 100 ? m_ArtilleryList[i].GetUnitKind() - 100 : m_ArtilleryList[i].GetUnitKind();
            if (i32OriginKind == kind)
            {
                i32Sum += m_ArtilleryList[i].GetUnitCount();
            }
            
        }

        return i32Sum;
    }

    /// <summary>
    /// Zeroes every group's count but, unlike SetUnitCountZero, keeps the groups in their lists, so
    /// per-group max counts are still summed by GetTotalUnitCount(class).
    /// </summary>
    public void InitUnitCount()
    {
        for (int i = 0; i < m_ArmoredList.Count; i++)
        {
            m_ArmoredList[i].SetUnitCount(0);
        }
        for (int i = 0; i < m_TankList.Count; i++)
        {
            m_TankList[i].SetUnitCount(0);
        }
        for (int i = 0; i < m_ArtilleryList.Count; i++)
        {
            m_ArtilleryList[i].SetUnitCount(0);
        }
        
    }

    //최대 유닛 수
    public int GetTotalUnitCount()
    {
        return m_MaxArmoredUnits + m_MaxTankUnits + m_MaxArtilleryUnits;
    }

    //최대 유닛 수
    public int GetTotalUnitCount(GameDefine.eUNIT_CLASS_TYPE unitClass)
    {
        int totalCount = 0;

        switch (unitClass)
        {
            case GameDefine.eUNIT_CLASS_TYPE.NONE:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    totalCount += unit.GetMaxUnitCount();
                }

                foreach (CombatUnit unit in m_TankList)
                {
                    totalCount += unit.GetMaxUnitCount();
                }

                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    totalCount += unit.GetMaxUnitCount();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARMORED:
                foreach (CombatUnit unit in m_ArmoredList)
                {
                    totalCount += unit.GetMaxUnitCount();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.TANK:
                foreach (CombatUnit unit in m_TankList)
                {
                    totalCount += unit.GetMaxUnitCount();
                }
                break;
            case GameDefine.eUNIT_CLASS_TYPE.ARTILLERY:
                foreach (CombatUnit unit in m_ArtilleryList)
                {
                    totalCount += unit.GetMaxUnitCount();
                }
                break;
        }

        return totalCount;
    }
}
