/*
 * Holds the data for one recommendation row: the quoted city and item, buy price, sail time and
 * city position. Its methods derive the per-unit sell price, the profit percent and the profit per
 * distance. The sell price is the quoted price minus a city tax, and minus an occupation tax when
 * the city has an occupying guild. CalcProfit and CalcProfitDistance both build on
 * GetBuyPricePerUnit and GetSellPricePerUnit.
 */
using DEFINE;
using GameLogic.BuffEx;
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

public class TradeCityRecommendGridItemItemInfo : InfinityGridItemInfo
{
	public QUOTES_TRADECITY_INFO TradeCity = new QUOTES_TRADECITY_INFO();

	public QUOTES_TRADEITEM_INFO TradeItem = new QUOTES_TRADEITEM_INFO();

	public float TradeTax;

	public float Profit;

	public int TradeItemCount;

	public Vector2 cityPosition = Vector2.zero;

	public long BuyPrice;

	public int SailTime;

	public TradecityInfoData TradeCityDataInfo;

	public TradeCityRecommendGridItemItemInfo()
	{
	}

	public int GetBuyPricePerUnit()
	{
		return (int)this.BuyPrice;
	}

	/// <summary>
	/// Returns 0 when TradeCity is null. Otherwise the city tax is the quoted price times the buff
	/// total for stat 5100 over the table tax, in percent. For example, price 1000 with a 10% total
	/// gives 100, a 5% occupation tax gives 50 more, and the sell price is 850. A result of 0 or
	/// less returns 0.
	/// </summary>
	public int GetSellPricePerUnit()
	{
		int cityKind = 0;
		bool noTradeCity = this.TradeCity == null;
		int result;
		if (noTradeCity)
		{
			result = 0;
		}
		else
		{
			if (this.TradeCityDataInfo == null)
			{
				// Looks up the table entry here if SetGridData has not already stored it on this
				// info.
				this.TradeCityDataInfo = TradecityInfo.Find(this.TradeCity.CityKind);
			}
			cityKind = this.TradeCity.CityKind;
			int cityTax = Mathf.RoundToInt(this.TradeItem.CurPricePerUnit * (float)(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(5100, this.TradeCityDataInfo.Tax, default(BuffCondition), null) * 0.01f));
			int occupationTax = 0;
			TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(cityKind);
			if (tradeCity != null)
			{
				occupationTax = Mathf.RoundToInt((float)this.TradeItem.CurPricePerUnit * (float)tradeCity.GetOccupationTax(this.TradeItem.Tax) * 0.01f);
				// The occupation tax only applies when the city's occupying guild ID is above 0;
				// otherwise it is dropped.
				if (tradeCity.OccupationGuildID <= 0L)
				{
					occupationTax = 0;
				}
			}
			long sellPrice = Mathf.RoundToInt(this.TradeItem.CurPricePerUnit - (occupationTax + cityTax));
			if (sellPrice <= 0L)
			{
				result = 0;
			}
			else
			{
				result = (int)sellPrice;
			}
		}
		return result;
	}

	/// <summary>
	/// Profit percent of sell price over buy price, rounded to the nearest integer. For example,
	/// buy 800 and sell 850 give round(6.25) = 6.
	/// </summary>
	public int CalcProfit()
	{
		long buyPrice = this.GetBuyPricePerUnit();
		long sellPrice = this.GetSellPricePerUnit();
		return Mathf.RoundToInt((sellPrice - buyPrice) / (float)buyPrice * 100f);
	}

	/// <summary>
	/// Profit percent divided by distance. It returns 0 when curCity is this row's city. Distance
	/// from a given city is raised to 1 if it is zero, and without curCity the user's field
	/// position is used instead. For example, 25% over 50 units gives 0.5.
	/// </summary>
	public double CalcProfitDistance(QuotesTradeCity curCity)
	{
		float distance = 1f;
		if (curCity != null)
		{
			if (curCity.GetCityKind() == this.TradeCity.CityKind)
			{
				return 0.0;
			}
			distance = Vector2.Distance(new Vector2(curCity.GetPosition_X(), curCity.GetPosition_Y()), this.cityPosition);
			if (distance <= 0f)
			{
				distance = 1f;
			}
		}
		else
		{
			distance = Vector2.Distance(new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type)), this.cityPosition);
		}
		long buyPrice = this.GetBuyPricePerUnit();
		long sellPrice = this.GetSellPricePerUnit();
		int profitPercent = Mathf.RoundToInt((sellPrice - buyPrice) / (float)buyPrice * 100f);
		return (double)(profitPercent / distance);
	}
}
