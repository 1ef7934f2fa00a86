/*
 * Holds one trade route quote: the buying and selling cities, their item quotes and their map
 * positions. It turns the quote into per-unit prices with buff and occupation adjustments, then
 * into a profit percentage and a profit-per-distance score. CalcProfit and CalcProfitDistance both
 * pair GetBuyPricePerUnit for the given buy city with GetSellPricePerUnit(false) for the sell
 * side, so the item info fields must be filled before they are called.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.COMMON;

public class TradeCityQuotes 
{
	public float Profit = 0.0f;
	public float BuyTradeTax = 0.0f;
	public float SellTradeTax = 0.0f;
	public double profitDistance = 0.0f;
	
	public QUOTES_TRADECITY_INFO BuyTradeCityInfo = new QUOTES_TRADECITY_INFO();
	public QUOTES_TRADECITY_INFO SellTradeCityInfo = new QUOTES_TRADECITY_INFO();
	
	public QUOTES_TRADEITEM_INFO BuyTradeCityItemInfo = new QUOTES_TRADEITEM_INFO();
	public QUOTES_TRADEITEM_INFO SellTradeCityItemInfo = new QUOTES_TRADEITEM_INFO();
	
	public Vector2 buyCityPosition = Vector2.zero;
	public Vector2 sellCityPosition = Vector2.zero;
	
	public int GetBuyPricePerUnit(int buyCitykind)
	{
		int occupationTax = 0;
		
		Datas.TradecityInfoData tradeCityData = Datas.TradecityInfo.Find(buyCitykind);
		
		// The buff total for stat 5100, given the city's base tax, is used as a percent of the
		// unit price; a price of 1000 with a total of 5 gives 50.
		int bonusRate = UnityEngine.Mathf.RoundToInt(BuyTradeCityItemInfo.CurPricePerUnit * (float)(NrTSingleton<global::User>.Instance.GetBuffStatManager().GetTotal(5100, tradeCityData.Tax)*0.01f));
		
		TradeCity buyCity = NrTSingleton<global::User>.Instance.GetTradeCity(buyCitykind);
		
		if(buyCity != null)
		{
			occupationTax = UnityEngine.Mathf.RoundToInt(BuyTradeCityItemInfo.CurPricePerUnit * (float)buyCity.GetOccupationTax(BuyTradeCityItemInfo.Tax) * 0.01f);
			// Occupation tax applies only while a guild holds the city.
			if(buyCity.OccupationGuildID <= 0)
				occupationTax = 0;
		}
		
		// The price plus both surcharges goes through the inverse of stat 5101 to give the final
		// buy price.
		return (int)NrTSingleton<global::User>.Instance.GetBuffStatManager().GetTotalInverse(5101, (BuyTradeCityItemInfo.CurPricePerUnit+occupationTax+bonusRate));
	}
	
	public int GetSellPricePerUnit(bool buyCity = true)
	{
		long curPricePerUnit = 0;
		Datas.TradecityInfoData tradeCityData = null;
		int cityKind = 0;
		int tax = 0;
		
		// true prices the buying city's quote and false the selling city's; a unit price of zero
		// or less returns 0.
		if(buyCity == true)
		{
			tradeCityData = Datas.TradecityInfo.Find(BuyTradeCityInfo.CityKind);
			cityKind = tradeCityData.Kind;
			curPricePerUnit = BuyTradeCityItemInfo.CurPricePerUnit;
			tax = BuyTradeCityItemInfo.Tax;
		}
		else
		{
			tradeCityData = Datas.TradecityInfo.Find(SellTradeCityInfo.CityKind);
			cityKind = tradeCityData.Kind;
			curPricePerUnit = SellTradeCityItemInfo.CurPricePerUnit;
			tax = SellTradeCityItemInfo.Tax;
		}
		
		if(curPricePerUnit <= 0)
			return 0;
		
		int bonusRate = UnityEngine.Mathf.RoundToInt(curPricePerUnit * (float)(NrTSingleton<global::User>.Instance.GetBuffStatManager().GetTotal(5100, tradeCityData.Tax)*0.01f));
		int occupationTax = 0;

		TradeCity sellCity = NrTSingleton<global::User>.Instance.GetTradeCity(cityKind);
		
		if(sellCity != null)
		{
			occupationTax = UnityEngine.Mathf.RoundToInt(curPricePerUnit * (float)sellCity.GetOccupationTax(tax) * 0.01f);
			if(sellCity.OccupationGuildID <= 0)
				occupationTax = 0;
		}	
		
		// Here the surcharges are subtracted: a price of 1000 with 100 occupation tax and a 50
		// bonus gives 850. A result of zero or less returns 0.
		long resultDataPricePerUnit = UnityEngine.Mathf.RoundToInt(curPricePerUnit - (occupationTax + bonusRate));
		
		curPricePerUnit = resultDataPricePerUnit;
		
		if(curPricePerUnit <= 0)
			return 0;
		
		return (int)curPricePerUnit;
	}
	
	//구매 도시 대비 판매 도시의 수익률(%) 가져오기
	public int CalcProfit(int buyCityKind)
	{
		// 구매한 도시의 판매가 가져오기 === 세금비율, 도시 점령+세금, 경지비율 연산된 결과
		long dataPricePerUnit = GetBuyPricePerUnit(buyCityKind);
		
		
		// 판매비용 가져오기
		long sellCityPrice = GetSellPricePerUnit(false);
		
		// Percentage gain over the buy price: buying at 100 and selling at 130 gives 30.
		int ratioCal = UnityEngine.Mathf.RoundToInt((sellCityPrice - dataPricePerUnit) / (float)dataPricePerUnit * 100);
		
		return (ratioCal);
	}

	public double CalcProfitDistance(int buyCityKind)
	{
		// 효율표시 (이익률 / 구매도시와의 거리 * 6) 6은 이동 걸리는 300 / 거리 넓히기 50
		
		QuotesTradeCity buyTradeCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(buyCityKind);
		
		// Straight-line map distance from the buy city's quoted position to sellCityPosition.
		float distanceResult = Vector2.Distance(new Vector2(buyTradeCityInfo.GetPosition_X(), buyTradeCityInfo.GetPosition_Y()), sellCityPosition);
		
		// 구매한 도시의 판매가 가져오기 === 세금비율, 도시 점령+세금, 경지비율 연산된 결과
		long dataPricePerUnit = GetBuyPricePerUnit(buyCityKind);
		
		// 판매비용 가져오기
		long sellCityPrice = GetSellPricePerUnit(false);
		
		int ratioCal = UnityEngine.Mathf.RoundToInt((sellCityPrice - dataPricePerUnit) / (float)dataPricePerUnit * 100);

		// Profit percent per unit of map distance, multiplied by 6; 30 percent over a distance of
		// 60 gives 3.
		double tempDistanceResult = (ratioCal / distanceResult) * 6;
		
		return tempDistanceResult;
	}
}
