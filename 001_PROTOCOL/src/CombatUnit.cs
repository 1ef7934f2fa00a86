/// <summary>
/// A stack of troops of one kind in a landing fight. Attack, defense, health and attack speed
/// are per soldier; damage is taken from the stack's total health, and the soldiers whose whole
/// health is gone die.
/// </summary>
public class CombatUnit : CEachCombatObject
{
    public int m_i32Count;
    public int m_MaxCount;
    public int m_baseClass;

    public int m_curAttack;
    public int m_curDefense;
    public int m_curHealth;
    public int m_curAttackSpeed;

    /// <summary>Health already lost by the one soldier that is hurt but alive.</summary>
    private int m_woundHealth;

    public CombatUnit()
    {
        m_i32EachCombatObjectType = eCOMBAT_OBJECT_TYPE.eTYPE_UNIT;
    }

    public CombatUnit(int unitKind, int unitCount, int unitMax, int curAttack, int curDefense, int curHealth, int curAttackSpeed) : this()
    {
        m_i32Kind = unitKind;
        m_i32Count = unitCount;
        m_MaxCount = unitMax;
        m_curAttack = curAttack;
        m_curDefense = curDefense;
        m_curHealth = curHealth;
        m_curAttackSpeed = curAttackSpeed;
        m_curArmor = curDefense;

        Datas.ArmyInfoData armyInfo = Datas.ArmyInfo.Find(unitKind);
        m_baseClass = armyInfo != null ? armyInfo.ArmyClass : 0;
    }

    public int GetUnitKind() { return m_i32Kind; }
    public int GetUnitClass() { return m_baseClass; }
    public int GetUnitCount() { return m_i32Count; }
    public int GetMaxUnitCount() { return m_MaxCount; }

    public void SetUnitCount(int count)
    {
        m_i32Count = count < 0 ? 0 : count;
        m_woundHealth = 0;
    }

    /// <summary>The attack of the whole stack.</summary>
    public int GetCurUnitAttack() { return m_curAttack * m_i32Count; }
    public int GetCurUnitDefense() { return m_curDefense * m_i32Count; }
    public int GetCurUnitAttackSpeed() { return m_curAttackSpeed; }

    /// <summary>The health left in the whole stack.</summary>
    public int GetCurUnitHealth()
    {
        return m_i32Count > 0 ? m_curHealth * m_i32Count - m_woundHealth : 0;
    }

    /// <summary>
    /// Sets the health left in the stack and returns how many soldiers died: a soldier lives on
    /// while any of its health is left. For example, 10 soldiers of health 20 set to 45 keep 3
    /// (one of them hurt) and 7 die.
    /// </summary>
    public int SetCalcHealth(int leftHealth)
    {
        int before = m_i32Count;
        if (leftHealth <= 0 || m_i32Count <= 0)
        {
            m_i32Count = 0;
            m_woundHealth = 0;
        }
        else if (m_curHealth > 0)
        {
            int alive = (leftHealth + m_curHealth - 1) / m_curHealth;
            if (alive > m_i32Count) alive = m_i32Count;
            m_i32Count = alive;
            m_woundHealth = System.Math.Max(0, alive * m_curHealth - leftHealth);
        }
        return before - m_i32Count;
    }

    public object Clone()
    {
        CombatUnit clone = new CombatUnit()
        {
            m_pOwnerUser = this.m_pOwnerUser,
            m_i64UID = this.m_i64UID,
            m_i32Kind = this.m_i32Kind,
            m_i32Count = this.m_i32Count,
            m_MaxCount = this.m_MaxCount,
            m_baseClass = this.m_baseClass,
            m_curAttack = this.m_curAttack,
            m_curDefense = this.m_curDefense,
            m_curHealth = this.m_curHealth,
            m_curAttackSpeed = this.m_curAttackSpeed,
            m_curArmor = this.m_curArmor,
            m_woundHealth = this.m_woundHealth,
        };
        return clone;
    }
}
