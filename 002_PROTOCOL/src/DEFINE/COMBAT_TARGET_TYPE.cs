// Written from its callers: only the members they read. The ship classes are bits that targeting tests
// with Util.IS_FLAG; the near ships and a ship's use take all three classes.
namespace DEFINE
{
    public enum COMBAT_TARGET_TYPE
    {
        SHIP_DESTROYER = 1,
        SHIP_FRIGATE = 2,
        SHIP_SUBMARINE = 4,
        NEARBY_SHIP = SHIP_DESTROYER | SHIP_FRIGATE | SHIP_SUBMARINE,
        INBIT_SHIP_USE = NEARBY_SHIP,
    }
}
