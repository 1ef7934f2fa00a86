/*
 * Network error codes run 0–6, with NONE as 0, the default value.
 */
namespace PROTOCOL
{
    public enum NETWORK_ERROR : int
    {
        NONE = 0,
        SOCKET_NOT_NULL = 1,
        RECEIVE_FAIL = 2,
        RECEIVE_TIEMOUT = 3,
        SOCKET_ERROR = 4,
        DISCONNECTED = 5,
        CLIENT_SOCKET_ERROR = 6,
    };
}
