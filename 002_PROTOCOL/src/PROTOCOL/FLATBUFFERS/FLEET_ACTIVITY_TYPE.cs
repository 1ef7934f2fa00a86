/*
 * Lists fleet activity codes as consecutive ints 0–9, with None as the zero default.
 */
namespace PROTOCOL.FLATBUFFERS
{
    public enum FLEET_ACTIVITY_TYPE : int
    {
        None = 0,
        ALLIANCE_GO = 1,
        ENEMY_GO = 2,
        RETURN = 3,
        OCCUPANCY = 4,
        FAT_CARRIER_OWNER_DEFENCE = 5,
        FLEET_ACTIVITY_ALIANCE = 6,
        FLEET_ACTIVITY_ETC = 7,
        RALLY_READY = 8,
        SORTIE_READY = 9,
    };
}
