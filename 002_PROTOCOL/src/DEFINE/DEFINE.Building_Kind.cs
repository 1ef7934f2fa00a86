// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum Building_Kind
    {
        FARM = 2,
        IRON_MINE = 3,
        SILVER_MINE = 5,
        SAW_MILL = 100,
    }
}
