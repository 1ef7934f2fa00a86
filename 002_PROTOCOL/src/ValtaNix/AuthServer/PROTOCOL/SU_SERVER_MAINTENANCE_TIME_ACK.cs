/*
 * Returns userSN, MaintenanceStartTime and MaintenanceEndTime, all as longs.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_SERVER_MAINTENANCE_TIME_ACK
    {
        public long userSN;
        public long MaintenanceStartTime;
        public long MaintenanceEndTime;
    }
}
