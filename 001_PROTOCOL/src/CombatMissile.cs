/*
 * Represents a stack of missiles as a combat object. Its total attack is the per-missile attack
 * times the number left. Firing goes through DecMissile, which lowers the count and reports how
 * many missiles were actually spent.
 */
using Datas;
using DEFINE;
using UnityEngine;
using Framework;

public class CombatMissile : CEachCombatObject
{
    public int m_i32Count;

    public int m_MaxCount;

    //공격 타겟 종류( 함선, 비행기, 잠항 , 전부 )
    public GameDefine.eMISSILE_TARGET_TYPE m_targetType;

    public int m_curAttack;
    public int m_curAttackSpeed;


    public CombatMissile() { }

    /// <summary>
    /// The parameterless constructor leaves the type at eTYPE_NONE, the enum's first member, while
    /// this one sets eTYPE_MISSILE.
    /// </summary>
    public CombatMissile(int MissileKind , GameDefine.eMISSILE_TARGET_TYPE MissileTargetType, int MissileCount, int MissileMax, int curAttack , int curAttackSpeed )
    {
        m_i32Kind = MissileKind;
        m_i32Count = MissileCount;
        m_MaxCount = MissileMax;
        m_curAttack = curAttack;
        m_curAttackSpeed = curAttackSpeed;

        m_i32EachCombatObjectType = eCOMBAT_OBJECT_TYPE.eTYPE_MISSILE;
        m_targetType = MissileTargetType;
    }

    public int GetMissileCount()
    {
        return m_i32Count;
    }
    public void SetMissileCount(int count)
    {
        m_i32Count = count;
    }

    /// <summary>
    /// Only the missile fields and the type are copied, so UID, owner and base stats start at their
    /// defaults. Callers must cast the returned object.
    /// </summary>
    public object Clone()
    {
        CombatMissile clone = new CombatMissile()
        {
            m_i32Kind = this.m_i32Kind,
            m_i32Count = this.m_i32Count,
            m_MaxCount = this.m_MaxCount,
            m_curAttack = this.m_curAttack,
            m_curAttackSpeed = this.m_curAttackSpeed,
            m_targetType = this.m_targetType,
            m_i32EachCombatObjectType = eCOMBAT_OBJECT_TYPE.eTYPE_MISSILE,
        };
        return clone;
    }


    //탄 소모시 공격력을 계산하여 탄양도 감소 시켜줌. 공격력은 사실상 탄양과 같다.
    //returns d 깎인탄양
    public int DecMissile(int decCount)
    {
        // The count is floored at 0, so count 5 with decCount 8 leaves 0 and returns 5, never more
        // than was held.
        int decMissile = m_i32Count;
        m_i32Count -= decCount;
        if (m_i32Count < 0)
        {
            m_i32Count = 0;
        }
        return ( decMissile - m_i32Count );
    }

    public int GetCurMissileAttack()
    {
        // Attack scales with the missiles left: 30 per missile times 4 gives 120, so it drops as
        // missiles are used.
        return m_curAttack * m_i32Count;
    }

    public int GetCurMissileAttackSpeed()
    {
        return m_curAttackSpeed;
    }

    public int GetMaxMissileCount()
    {
        return m_MaxCount;
    }

    public GameDefine.eMISSILE_TARGET_TYPE GetTargetType()
    {
        return m_targetType;
    }

    public float RatioMissileRemain()
    {
        // A max of zero or less returns 0 instead of dividing.
        if (m_MaxCount <= 0)
        {
            return 0.0f;
        }

        return m_i32Count / (float)m_MaxCount;
    }

}
