// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum COMBAT_TARGET_TYPE
    {
        INBIT_SHIP_USE = 0,
        NEARBY_SHIP = 1,
        SHIP_DESTROYER = 2,
        SHIP_FRIGATE = 3,
        SHIP_SUBMARINE = 4,
    }
}
