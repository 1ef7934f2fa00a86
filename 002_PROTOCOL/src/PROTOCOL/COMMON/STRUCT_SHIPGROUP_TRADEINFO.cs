/**
 * COMMON STRUCT
 */

namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Trade state for one ship group: the item, count, buy price, city, that city's unit price, a
    /// command type and an auto-trade flag. The fields are assigned directly.
    /// </summary>
    public class SHIPGROUP_TRADEINFO
    {
        public long  ShipGroupID            = 0;
        public long  TradeID                = 0;
        public int   CommandType            = 0;
        public int   TradeItemKind          = 0;
        public int   TradeItemCount         = 0;
        public long  m_i64BuyPrice          = 0;
        public int   m_i32CityKind          = 0;
        public long  m_i64TradeCityPricePerUnit = 0;
        public bool  m_bAutoTrade         = false;
    }

    /// <summary>
    /// A variant holding a per-unit buy price in place of a total, with no command type and no
    /// auto-trade flag.
    /// </summary>
    public class SHIPGROUP_TRADEINFO_CLIENT
    {
        public long  m_i64ShipGroupID = 0;
        public long  m_i64TradeID = 0;
        public int   m_i32CityKind = 0;
        public int   m_i32TradeItemKind = 0;
        public int   m_i32TradeItemCount = 0;
        public long  m_i64BuyPricePerUnit = 0;
        public long  m_i64TradeCityPricePerUnit = 0;
    }
}
