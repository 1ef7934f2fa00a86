/*
 * Holds one city's warehouse trade data for a grid row. It derives per-unit buy and sell prices by
 * adding or subtracting TradeTax percent from a slot's current price.
 */
using UnityEngine;

public class WareHouseCityGridItemInfo : InfinityGridItemInfo
{
    public int TradeCityKind;
	public float TradeTax;
	public bool serverQuetes;
	public bool blockSailing;
    /// <summary>
    /// Eight slots, all filled by the constructor. The price getters index this array directly, so
    /// index must be 0 to 7.
    /// </summary>
    public PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO[] TradeItemInfo = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO[8];
    public UnityEngine.Vector2 cityPosition = UnityEngine.Vector2.zero;

    public WareHouseCityGridItemInfo()
    {
        for (int i = 0; i < 8; ++i)
        {
            TradeItemInfo[i] = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();
        }
    }

    public int GetBuyPricePerUnit(int index)
    {
        if (TradeItemInfo[index] == null)
        {
            return 0;
        }

		long price = TradeItemInfo[index].CurPricePerUnit;
		if( price <= 0 )
		{
			return 0;
		}

        // Example: price 200 with TradeTax 5 gives 200 + 10 = 210 here, and 190 from
        // GetSellPricePerUnit. A price of 0 or less returns 0.
        return UnityEngine.Mathf.RoundToInt(price + (price * (TradeTax * 0.01f)));
    }

    public int GetSellPricePerUnit(int index)
    {
        if (TradeItemInfo[index] == null)
        {
            return 0;
        }

		long price = TradeItemInfo[index].CurPricePerUnit;
		if( price <= 0 )
		{
			return 0;
		}

		return UnityEngine.Mathf.RoundToInt(price - (price * (TradeTax * 0.01f))) ;
    }
}
