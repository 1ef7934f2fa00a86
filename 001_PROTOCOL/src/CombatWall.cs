/// <summary>
/// The wall of a defended territory: durability and armor only.
/// </summary>
public class CombatWall : CEachCombatObject
{
    public CombatWall()
    {
        m_i32EachCombatObjectType = eCOMBAT_OBJECT_TYPE.eTYPE_WALL;
    }

    public void Set(int oriDurability, int maxDurability, int curDurability, int armor)
    {
        m_oriDurability = oriDurability;
        m_maxDurability = maxDurability;
        m_curDurability = curDurability;
        m_curArmor = armor;
    }
}
