/*
 * Stores one combat ability value per target ship class, so a ship's strength depends on what it
 * fights. The equality comparer compares the enum values directly and hashes their int value, and
 * the dictionary uses it.
 */
using System.Collections.Generic;
using DEFINE;

public class ShipClassTypeEqualityComparer : IEqualityComparer<GameDefine.eSHIP_CLASS_TYPE>
{
    internal static readonly ShipClassTypeEqualityComparer Instance = new ShipClassTypeEqualityComparer();

    public bool Equals(GameDefine.eSHIP_CLASS_TYPE a, GameDefine.eSHIP_CLASS_TYPE b)
    {
        return a == b;
    }

    public int GetHashCode(GameDefine.eSHIP_CLASS_TYPE obj)
    {

        unchecked
        {
            return ((int)obj).GetHashCode();
        }

    }
}
/// <summary>
/// 각 함종에 대한 전투 능력
/// </summary>
public class CCombatTargetShipAbility
{
    Dictionary<GameDefine.eSHIP_CLASS_TYPE, int> m_curAbilityToShipClass
        = new Dictionary<GameDefine.eSHIP_CLASS_TYPE, int>(ShipClassTypeEqualityComparer.Instance);

    public CCombatTargetShipAbility()
    {
    }

    ~CCombatTargetShipAbility()
    {
    }

    // 함선에 대한 전투력은 내가 아닌 상대의 종류에 따라 다르다
    public void SetAbility(int baseAbilityToShip, int abilityToDestroyer, int abilityToFrigate, int abilityToSubmarine)
    {
        // Indexer writes overwrite earlier values, so calling SetAbility again replaces all four
        // entries.
        m_curAbilityToShipClass[GameDefine.eSHIP_CLASS_TYPE.eBase] = baseAbilityToShip;
        m_curAbilityToShipClass[GameDefine.eSHIP_CLASS_TYPE.eDestroyer] = abilityToDestroyer;
        m_curAbilityToShipClass[GameDefine.eSHIP_CLASS_TYPE.eFrigate] = abilityToFrigate;
        m_curAbilityToShipClass[GameDefine.eSHIP_CLASS_TYPE.eSubmarine] = abilityToSubmarine;
    }

    public int GetAbility(GameDefine.eSHIP_CLASS_TYPE targetShipClass)
    {
        // This throws KeyNotFoundException before SetAbility, after Clear, or for any class other
        // than the four set.
        return m_curAbilityToShipClass[targetShipClass];
    }

    public void Clear()
    {
        m_curAbilityToShipClass.Clear();
    }

    public CCombatTargetShipAbility Clone()
    {
        CCombatTargetShipAbility clone = new CCombatTargetShipAbility();

        foreach (var pair in m_curAbilityToShipClass)
        {
            // The values are ints, so the clone's table is independent of this one.
            clone.m_curAbilityToShipClass[pair.Key] = pair.Value;
        }

        return clone;
    }
};
