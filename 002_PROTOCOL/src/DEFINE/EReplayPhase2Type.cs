// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum EReplayPhase2Type
    {
        eTypeFightShip = 0,
        eTypeAircraftBombing = 1,
        eTypeEnd = 2,
    }
}
