// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum RESULT_INCREASE_ITEM
    {
        FAIL_RESOURCE_CAPACITY_OVER_FOOD = 0,
        FAIL_RESOURCE_CAPACITY_OVER_WATER = 1,
        FAIL_RESOURCE_CAPACITY_OVER_STEEL = 2,
        FAIL_RESOURCE_CAPACITY_OVER_TITANIUM = 3,
    }
}
