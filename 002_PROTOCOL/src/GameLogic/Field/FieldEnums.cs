namespace GameLogic.Field
{
    public enum AssalutState : int
    {
        None = 0,
        MainIsle = 1,
        AssalutIsle = 2,
        CarrierDeploy = 3,
    };
    public enum FieldType : int
    {
        PVP = 0,
        STORY = 1,
        INTRO = 2,
        MAX = 3,
    };
    /// <summary>
    /// Values are spaced with gaps, so states cannot index arrays and new states can slot between
    /// existing ones.
    /// </summary>
    public enum FleetState : int
    {
        None = 0,
        GoTo = 1,
        Combat = 40,
        Wait = 43,
        Return = 50,
        Occupancy = 75,
        Collect = 100,
        ForceReturn = 125,
    };
    public enum IsleStatus : int
    {
        Empty = 0,
        Burning = 1,
        Shield = 2,
        /// <summary>
        /// Max is three, one past the last real status, and bounds loops over statuses.
        /// </summary>
        Max = 3,
    };
}
