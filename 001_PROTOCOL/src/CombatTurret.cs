/// <summary>
/// A defence turret of a territory in a fight; it fights with the values of a combat object.
/// </summary>
public class CombatTurret : CEachCombatObject
{
    public CombatTurret()
    {
        m_i32EachCombatObjectType = eCOMBAT_OBJECT_TYPE.eTYPE_TURRET;
    }
}
