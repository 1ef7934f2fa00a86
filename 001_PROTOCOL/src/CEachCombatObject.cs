/*
 * Holds one combat unit's stats and turns them into damage and hit results. CombatShipSailPainting
 * is a small holder for four appearance numbers that can be reset, set or copied.
 * CEachCombatObject keeps durability, gun power for each target category, armor, turn and accuracy
 * as public fields, read through virtual getters that subclasses can override. GetDamage picks the
 * attacker's gun power by the defender's ICombatable combat type and passes it, with the
 * defender's armor, to BattleManager.ComputeDamage. IsHit weighs the attacker's buffed accuracy
 * against the defender's turn value to turn a random number into a hit or a miss.
 */
using Framework;
using GameLogic.BuffEx;
using System;
using Datas;
using DEFINE;
using UnityEngine;

public class CombatShipSailPainting
{
    public UInt32 ShipType;
    public UInt32 ShipPattern;
    public UInt16 ShipColor;
    public UInt32 ShipScale;

    public CombatShipSailPainting()
    {
        Clear();
    }

    public void Clear()
    {
        ShipType = 0;
        ShipPattern = 0;
        ShipColor = 0;
        ShipScale = 0;
    }


    public void Set(UInt32 shipType, UInt32 shipPattern, UInt16 shipColor, UInt32 shipScale)
    {
        ShipType = shipType;
        ShipPattern = shipPattern;
        ShipColor = shipColor;
        ShipScale = shipScale;
    }

    /// <summary>
    /// All four fields are value types, so the copy is fully independent: a later Set or Clear on
    /// either instance leaves the other unchanged.
    /// </summary>
    public CombatShipSailPainting Clone()
    {
        return new CombatShipSailPainting()
        {
            ShipType = ShipType,
            ShipPattern = ShipPattern,
            ShipColor = ShipColor,
            ShipScale = ShipScale,
        };
    }
}

public class CEachCombatObject : ICombatable
{
    // Enumeration for the kind of combat object.
    public enum eCOMBAT_OBJECT_TYPE
    {
        eTYPE_NONE,
        eTYPE_AIRCRAFT,
        eTYPE_SHIP,
        eTYPE_TURRET,
        eTYPE_WALL,
        eTYPE_CARRIER,
        eTYPE_UNIT,
        eTYPE_MISSILE,
    }


    // BattleUser
    public BattleUser m_pOwnerUser;
    // COMBAT_OBJECT UID
    public long m_i64UID;
    // Kind of combat object.
    public eCOMBAT_OBJECT_TYPE m_i32EachCombatObjectType;
    // Identifier for eachCombatObject (for now it's a ship pattern)
    public int m_i32Kind;
    public int m_maxDurability;
    public int m_oriDurability;
    public int m_curDurability;

    public int m_leftDurability;

    public int m_curGunPowerToAircraft;
    public int m_curGunPowerToShip;
    public int m_curGunPowerToTroop;

    public int m_curFireSpeed;
    public int m_curArmor;
    public int m_baseTurn;
    public int m_curTurnRate;

    /// <summary>
    /// The base accuracy starts at 1000, and Clear restores it, so GetBuffedAccuracy has a nonzero
    /// base even before any stats are loaded.
    /// </summary>
    public int m_baseAccuracy = 1000;
    public int m_curAccuracyRate;

    /// <summary>
    /// CombatCrowdControlDefence.FireCrowdControlProcess adds fire damage to
    /// m_Damage.m_decHPObject, and Clear leaves this object as it is.
    /// </summary>
    public Damage m_Damage = new Damage();

    public CEachCombatObject() { }

    /// <summary>
    /// Resets the owner, the UID, the kind and the stat fields. The object type, m_leftDurability
    /// and m_Damage keep their values.
    /// </summary>
    public void Clear()
    {
        m_pOwnerUser = null;

        m_i64UID = 0;
        m_i32Kind = 0;
        m_maxDurability = 0;
        m_oriDurability = 0;
        m_curDurability = 0;
        m_curGunPowerToAircraft = 0;
        m_curGunPowerToShip = 0;
        m_curGunPowerToTroop = 0;
        m_curFireSpeed = 0;
        m_curArmor = 0;
        m_curFireSpeed = 0;
        m_baseTurn = 0;
        m_curTurnRate = 0;
        m_baseAccuracy = 1000;
        m_curAccuracyRate = 0;
    }

    public BattleUser GerOwnerUser()
    {
        return m_pOwnerUser;
    }

    public long GetUID()
    {
        return m_i64UID;
    }

    public eCOMBAT_OBJECT_TYPE GetEachCombatObjectType()
    {
        return m_i32EachCombatObjectType;
    }
    public virtual int GetKind()
    {
        return m_i32Kind;
    }

    public virtual int GetCurFireSpeed() { return m_curFireSpeed; }
    public virtual int GetCurGunPowerToAircraft() { return m_curGunPowerToAircraft; }
    public virtual int GetCurGunPowerToShip() { return m_curGunPowerToShip; }
    public virtual int GetCurGunPowerToTroop() { return m_curGunPowerToTroop; }
    public virtual int GetCurArmor() { return m_curArmor; }
    public virtual int GetCurTurnRate() { return m_curTurnRate; }
    public virtual int GetCurAccuracyRate() { return m_curAccuracyRate; }

    public virtual int GetMaxDurability() { return m_maxDurability; }
    public virtual int GetOriDurability() { return m_oriDurability; }

    public void ZeroCurDurability()
    {
        m_curDurability = 0;
    }

    public int GetCurDurability()
    {
        return m_curDurability;
    }

    /// <summary>
    /// Durability is clamped at zero: with 30 left and a hit of 50, the result is max(0, -20) = 0.
    /// No upper clamp against m_maxDurability is applied.
    /// </summary>
    public virtual void DecCurDurability(int decreaseValue)
    {
        m_curDurability = Mathf.Max(0, m_curDurability - decreaseValue);
    }

    /// <summary>
    /// A max of zero or less returns 0 instead of dividing. For example, 250 left out of 1000 gives
    /// 0.25.
    /// </summary>
    public float RatioDurability()
    {
        if (m_maxDurability <= 0)
        {
            return 0.0f;
        }

        return m_curDurability / (float)m_maxDurability;
    }

    /// <summary>
    /// The base version scales fire speed by 1/10000, so 5000 gives 0.5. Overrides receive the
    /// defender as well.
    /// </summary>
    public virtual double GetPowerRate(CEachCombatObject defenceObject = null)
    {
        return m_curFireSpeed / 10000.0;
    }

    /// <summary>
    /// The non-virtual entry point forwards to the virtual GetDamage_Add, so subclasses can change
    /// the damage rule while callers keep a single method.
    /// </summary>
    public int GetDamage(ICombatable _defensible)
    {
        return GetDamage_Add(_defensible);
    }

    protected virtual int GetDamage_Add(ICombatable _defensible)
    {
        int firePower = 0;

        // Armor is read through the interface, so any GetArmor_Add override on the defender
        // applies.
        int def = _defensible.GetArmor();

        switch (_defensible.GetCombatType())
        {
            case eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT:
                firePower = GetCurGunPowerToAircraft();
                break;
            case eCOMBAT_OBJECT_TYPE.eTYPE_SHIP:
                firePower = GetCurGunPowerToShip();
                break;
            // Turrets, units and missiles all take troop gun power.
            case eCOMBAT_OBJECT_TYPE.eTYPE_TURRET:
            case eCOMBAT_OBJECT_TYPE.eTYPE_UNIT:
            case eCOMBAT_OBJECT_TYPE.eTYPE_MISSILE:
                firePower = GetCurGunPowerToTroop();
                break;
            // Walls, carriers, NONE and any other type return 0 without calling ComputeDamage.
            default:
                return 0;
        }

        return BattleManager.ComputeDamage(firePower, def);
    }

    public int GetArmor()
    {
        return GetArmor_Add();
    }

    protected virtual int GetArmor_Add()
    {
        return m_curArmor;
    }

    /// <summary>
    /// This explicit interface implementation is reachable only through an ICombatable reference.
    /// It returns the same field as GetEachCombatObjectType.
    /// </summary>
    eCOMBAT_OBJECT_TYPE ICombatable.GetCombatType()
    {
        return m_i32EachCombatObjectType;
    }

    public int GetBuffedTurn()
    {
        // The third argument is fixed at 0d, and the int cast truncates any fraction of the buffed
        // total.
        var buffedVal = BuffRef.GetTotalDirectly(m_baseTurn, m_curTurnRate, 0d);

        return (int)buffedVal;
    }

    public int GetBuffedAccuracy()
    {
        var buffedVal = BuffRef.GetTotalDirectly(m_baseAccuracy, m_curAccuracyRate, 0d);

        return (int)buffedVal;
    }

    // rand = 0~1.0 사이 값, defenceTurnValue = 방어 측의 회피 수치
    public bool IsHit(float rand, int defenceTurnValue)
    {
        var meTurn = GetBuffedAccuracy();

        // The roll spans accuracy plus defender turn, so the hit chance is
        // accuracy/(accuracy+turn). With 1000 and 500 the scope is 1500, and rand 0.5 gives 750.
        // The scope must be positive, because a zero scope makes the modulo throw
        // DivideByZeroException.
        var scope = meTurn + defenceTurnValue;
        var randValue = (int)(rand * scope) % scope; // 1.0 이 나올 확률이 있으니 % 해줌.

        // The roll lies in [0, scope), and only values below the attacker's accuracy hit. With 750
        // against 1000, this is a hit.
        if (randValue < meTurn) { return true; }

        return false;
    }
}
