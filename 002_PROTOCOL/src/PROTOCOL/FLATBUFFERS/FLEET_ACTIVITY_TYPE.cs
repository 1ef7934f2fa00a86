namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Zero means no activity.
    /// </summary>
    public enum FLEET_ACTIVITY_TYPE : int
    {
        None = 0,
        ALLIANCE_GO = 1,
        ENEMY_GO = 2,
        RETURN = 3,
        OCCUPANCY = 4,
    };
}
