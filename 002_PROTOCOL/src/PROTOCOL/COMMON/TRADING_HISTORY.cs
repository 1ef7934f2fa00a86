/**
 * COMMON        STRUCT
 */

using System;

namespace PROTOCOL.COMMON
{
    /// <summary>
    /// One history entry for a trade item in a city: count, price, value and refresh time, all
    /// assigned directly.
    /// </summary>
    public class TRADING_HISTORY
    {
        public int  CityKind      = 0;
        public int  Index         = 0;
        public int  TradingCount  = 0;
        public long TradingPrice = 0;
        public long Value         = 0;
        public long RefreshTime  = 0;
        public int  TradeItemKind = 0;
    }
}
