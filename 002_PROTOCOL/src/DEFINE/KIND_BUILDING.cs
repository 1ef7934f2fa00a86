// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum KIND_BUILDING
    {
        BUILDING = 100,
        RESOURCE_1_FIELD = 101,
        RESOURCE_2_FIELD = 102,
        RESOURCE_3_FIELD = 103,
        RESOURCE_4_FIELD = 104,
        TROOP_CAMP_1 = 105,
        EQUIPMENT_UPGRADE_1 = 106,
        ELITE_TROOP = 107,
        MEALPLACE = 108,
    }
}
