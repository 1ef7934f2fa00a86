// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eFleetMoveType
    {
        DUMMY_RESERVE_SATELLITE = 0,
        MOVE_CANCEL = 1,
        SUMMON_MOVE_CANCEL = 2,
    }
}
