/**
 * COMMON        STRUCT
 */


namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Market entry for one trade item: remaining stock, unit price, a state flag and tax.
    /// </summary>
    public class TRADEITEM_INFO
    {
        public  int  ItemKind          = 0;
        public  long CurRemainAmount   = 0;
        public  long CurPricePerUnit   = 0;
        public  bool CurItemState      = false;
        public  int  Tax               = 0;
    }

    /// <summary>
    /// A trade candidate from cityKind to toCityKind, with a profit figure, count, buy price and
    /// tax.
    /// </summary>
    public class TRADEITEM_PROFIT_INFO
    {
        public float profit = 0.0f;
        public int   cityKind = 0;
        public int   TradeItemKind = 0;
        public int   TradeItemCount = 0;
        public long  BuyPrice = 0;
        public int   toCityKind = 0;
        public int   Tax = 0;
    }
}
