// Written from its callers: the kinds of the next 2.5-phase replay scene, and the end.
public partial class ReplayManager_2Phase
{
    public enum EReplayPhase2Type
    {
        eTypeFightShip = 0,
        eTypeAircraftBombing = 1,
        eTypeEnd = 2,
    }
}
