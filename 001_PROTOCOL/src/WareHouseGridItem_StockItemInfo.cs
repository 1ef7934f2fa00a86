using GameLogic.BuffEx;
using UnityEngine;

public class WareHouseGridItem_StockItemInfo : InfinityGridItemInfo
{
    /// <summary> 여관 판매 도시. </summary>
    public PROTOCOL.COMMON.QUOTES_TRADECITY_INFO TradeCity = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();

    /// <summary> 여관 판매 아이템. </summary>
    public PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO TradeItem = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();

    public float TradeTax;

    public Datas.TradecityInfoData TradeCityDataInfo;

    public float Profit;

    /// <summary> 재고량. </summary>
    public int TradeItemCount;

    /// <summary> 구매 가격. </summary>
    public long BuyPrice;

	/// <summary> 소요시간(분) </summary>
	public int SailTime;

    public Vector2 cityPosition = Vector2.zero;

    /// <summary> 생성자. </summary>
    public WareHouseGridItem_StockItemInfo()
    {
    }

    /// <summary> 수량 별 구매 가격을 반환한다.
    /// 거래소 재고량 목록 같은 경우엔, 해당 가격으로 넘어옴. </summary>
    /// <returns></returns>
    public int GetBuyPricePerUnit()
    {
        return ((int)BuyPrice);
    }

    /// <summary> 수량 별 판매 가격을 반환한다. </summary>
    /// <returns></returns>
    public int GetSellPricePerUnit()
    {
	    if (null == TradeCity)
	    {
		    return 0;
	    }

	    if (null == TradeCityDataInfo)
	    {
		    // City data is looked up once and then kept in the field.
		    TradeCityDataInfo = Datas.TradecityInfo.Find(TradeCity.CityKind);
	    }

	    int CityKind = TradeCity.CityKind;


	    // 구매품 세금.
	    int ItemTax = Mathf.RoundToInt((float)(TradeItem.CurPricePerUnit * (NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(5100, TradeCityDataInfo.Tax, new BuffCondition(), null) * 0.01f)));
	    int Occupation = 0;

	    TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(CityKind);
	    if (tradeCity != null)
	    {
		    Occupation = Mathf.RoundToInt(TradeItem.CurPricePerUnit * (float)tradeCity.GetOccupationTax(TradeItem.Tax) * 0.01f);
		    // Occupation tax applies only while a guild holds the city.
		    if (tradeCity.OccupationGuildID <= 0)
			    Occupation = 0;
	    }

	    // 세율 적용 후 금액.
	    long TaxPrice = Mathf.RoundToInt(TradeItem.CurPricePerUnit - (Occupation + ItemTax));

		long Sell = TaxPrice;
	    // The price after both taxes is returned. For example, 1000 − (100 + 50) = 850; zero or
	    // less returns 0.
	    if (0 >= Sell)
	    {
		    return 0;
	    }

	    return (int)Sell;
    }

    /// <summary> 이익률을 계산한다. </summary>
    /// <returns></returns>
    public int CalcProfit()
    {
        // (판매개당가격 - 구매개당가격) / 구매개당가격 * 100.
	    long Buy = GetBuyPricePerUnit();
	    long Sell = GetSellPricePerUnit();

	    int Profit = Mathf.RoundToInt((Sell - Buy) / (float)Buy * 100);
	    return Profit;
    }

	public double CalcProfitDistance(QuotesTradeCity curCity)
	{
		float distance = 1; 

		if( curCity != null)
		{
			// Returns 0 when the current city is the city this stock is in.
			if (curCity.GetCityKind() == TradeCity.CityKind)
				return 0;

			distance = Vector2.Distance(new Vector2(curCity.GetPosition_X(), curCity.GetPosition_Y()), this.cityPosition);
			// With a current city, a zero distance is raised to 1.
			if (distance <= 0) distance = 1;
		}
		else
        {
			distance = Vector2.Distance(new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type)), this.cityPosition);
		}
		

		long Buy = GetBuyPricePerUnit();
		long Sell = GetSellPricePerUnit();

		int Profit = Mathf.RoundToInt((Sell - Buy) / (float)Buy * 100);


        // Profit percent per map unit, without the ×6 used on quotation rows. For example, 25%
        // over a distance of 10 gives 2.5.
        double totalProfits = Profit / distance;
        return totalProfits;
    }
}
