/**
 * COMMON        STRUCT
 */


namespace PROTOCOL.COMMON
{
    /// <summary>
    /// One trading log entry: city, item, command type and server time, with three integer and
    /// three string parameters. The strings start empty rather than null, so they can be read
    /// before they are assigned.
    /// </summary>
    public class TRADING_LOG
    {
        public int             CityKind       = 0;
        public int             TradeItemKind  = 0;
        public int             CommandType    = 0;
        public long            ServerTime     = 0;
        public int             Param1         = 0;
        public int             Param2         = 0;
        public int             Param3         = 0;
        public string          CharParam1     = string.Empty;
        public string          CharParam2     = string.Empty;
        public string          CharParam3     = string.Empty;
    }
}
