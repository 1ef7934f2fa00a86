// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum SKILL_TARGET_TYPE
    {
        ENEMY_DESTROYER = 0,
        ENEMY_CRUISER = 1,
        ENEMY_BATTLESHIP = 2,
        ENEMY_ALL = 3,
        ALLY_DESTROYER = 4,
        ALLY_CRUISER = 5,
        ALLY_BATTLESHIP = 6,
        ALLY_ALL = 7,
        ALLY_SELF = 8,
    }
}
