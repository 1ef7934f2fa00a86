// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum KIND_BUILDING
    {
        BUILDING = 100,
        // The resource buildings' kinds, as BuildingInfo's rows (MainDetailDlg switches on their Kind).
        RESOURCE_1_FIELD = GameDefine.KIND_BUILD_FARM,
        RESOURCE_2_FIELD = GameDefine.KIND_BUILD_IRON,
        RESOURCE_3_FIELD = GameDefine.KIND_BUILD_OIL,
        RESOURCE_4_FIELD = GameDefine.KIND_BUILD_SILVERMINE,
        TROOP_CAMP_1 = 105,
        EQUIPMENT_UPGRADE_1 = 106,
        ELITE_TROOP = 107,
        MEALPLACE = 108,
    }
}
