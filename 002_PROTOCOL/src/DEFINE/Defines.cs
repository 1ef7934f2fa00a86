// Written from its callers: only the members they read.
namespace DEFINE
{
    public static class Defines
    {
        /// <summary>
        /// Every member has an explicit value, so reordering the members leaves their numbers
        /// unchanged.
        /// </summary>
        public enum NetResultCode
        {
            /// <summary>
            /// NET_OK is 0, which is also the enum's default, so an unassigned NetResultCode reads
            /// as NET_OK.
            /// </summary>
            NET_OK = 0,
            ERR_UPDATE_SERVER = 1,
            ERR_INVALID_PROTOCOL = 2,
            ERR_INVALID_REQUEST = 3,
            ERR_AUTH = 4,
            ERR_SHUTDOWN = 5,
            ERR_SHUTDOWN_COMING = 6,
            ERR_INTERVAL_SHORT = 7,
            ERR_CANT_BUFF_CASH_HIGH = 8,
            ERR_CANT_USE_8HOUR_ITEM_REMAIN_SHORT = 9,
            ERR_FULL_WORK = 10,
            ERR_RANGE = 11,
            ERR_SHORT_DURABILITY = 12,
            ERR_NOT_CASTLE = 13,
            ERR_LEVELMAX_RESEARCH = 14,
            ERR_ALREADY_WORKING = 15,
            ERR_NO_EMPTY_PLATE = 16,
            ERR_COST = 17,
            ERR_ALREADY_RESEARCH = 18,
        }
    }
}
