namespace DEFINE
{
    /// <summary>
    /// Where a network error came from: BASE is the connection itself, with a PROTOCOL.NETWORK_ERROR
    /// code; WS_EXCEPTION is a packet handler that threw, with a server ERROR_CODE.
    /// </summary>
    public enum NETWORK_ERROR_TYPE : int
    {
        BASE = 0,
        WS_EXCEPTION = 1,
    };
}
