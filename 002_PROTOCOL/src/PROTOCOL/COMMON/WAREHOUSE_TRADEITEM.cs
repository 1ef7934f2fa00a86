/**
 * COMMON        STRUCT
 */

namespace PROTOCOL.COMMON
{
    /// <summary>
    /// A bought trade lot held in the warehouse: item, count, price, city of purchase and purchase
    /// time in UTC.
    /// </summary>
    public class WAREHOUSE_TRADEITEM
    {
        public long TradeID = 0;
        public int TradeItemKind = 0;
        public long BuyPrice = 0;
        public int TradeItemCount = 0;
        public int BuyTradeCityKind = 0;
        public long BuyTimeUTC = 0;
    }
}
