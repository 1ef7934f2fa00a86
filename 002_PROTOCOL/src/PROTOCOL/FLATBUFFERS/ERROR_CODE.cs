/*
 * Lists int error codes in two blocks, 1–20 and 1000–1008. The low block skips values such as 6,
 * 8–10, 12, 14–16 and 19, so the codes cannot be treated as a dense index range.
 */
namespace PROTOCOL.FLATBUFFERS
{
    public enum ERROR_CODE : int
    {
        CONNECT_FAIL = 1,
        RETURN_FAIL = 2,
        CONNECTION_IS_FULL = 3,
        ASSET_DIFFERENCE = 4,
        OTHER_LOGIN = 5,
        KEEP_ALIVE_EXPIRE = 7,
        CLIENT_WRONG_SEED = 11,
        PROTOCOL_VERSION_INVALID = 13,
        INMEMORY_DATA_INVALID = 17,
        SERVER_MAINTENANCE_KICK_USER = 18,
        FIRST_REQUESTPACKET_ERROR = 20,
        PROTOCOL_FUNCTION_ERROR = 1000,
        CLIENT_DEFINED_ERROR = 1001,
        INVALID_CACHED_DATA = 1002,
        KEEP_ALIVE_CHECK_EXPIRE = 1003,
        NOW_SERVER_MAINTENANCE = 1004,
        PARAMETER_INVALID = 1005,
        RESOURCE_RETURN_FAIL = 1006,
        SOCKET_ERROR = 1007,
        WRONG_SEED_VALUE = 1008,
    };
}
