/*
 * Plain records for quote screens: a city, and one item's stock, unit price and tax in that city.
 */
namespace PROTOCOL.COMMON
{
    public class QUOTES_TRADECITY_INFO
    {
        public int CityKind = 0;
    }

    public class QUOTES_TRADEITEM_INFO
    {
        public int  CityKind = 0;
        public int  TradeItemKind = 0;
        public long CurRemainAmount = 0;
        public long CurPricePerUnit = 0;
        public int  Tax = 0;
    }
}
