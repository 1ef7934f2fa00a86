/// <summary>
/// What a combat object shows in a fight: its armor, its kind of object and the damage it deals
/// to another one.
/// </summary>
public interface ICombatable
{
    int GetArmor();
    CEachCombatObject.eCOMBAT_OBJECT_TYPE GetCombatType();
    int GetDamage(ICombatable _defensible);
}
