using DEFINE;

public enum eCOMBAT_UNIT_OWNER_TYPE
{
    eTYPE_NONE,
    eTYPE_USER,
    eTYPE_CARRIER,
}

/// <summary>
/// Something that carries troops and missiles into a landing fight: the user itself or its
/// carrier. A class or target type of 0 asks for all of them.
/// </summary>
public interface CombatUnitOwner
{
    eCOMBAT_UNIT_OWNER_TYPE GetCombatUnitOwnerType();
    int GetUnitCount(GameDefine.eUNIT_CLASS_TYPE unitClass = 0);
    int GetMissileCount(GameDefine.eMISSILE_TARGET_TYPE targetType = 0);
}
