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
		// The stored long price is narrowed to int.
		return (int)this.BuyPrice;
	}

	public int GetSellPricePerUnit()
	{
		int num = 0;
		bool flag = this.TradeCity == null;
		int result;
		if (flag)
		{
			result = 0;
		}
		else
		{
			bool flag2 = this.TradeCityDataInfo == null;
			if (flag2)
			{
				this.TradeCityDataInfo = TradecityInfo.Find(this.TradeCity.CityKind);
			}
			num = this.TradeCity.CityKind;
			// The city tax is a buff-adjusted percent of the unit price.
			int num2 = Mathf.RoundToInt(this.TradeItem.CurPricePerUnit * (float)(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(5100, this.TradeCityDataInfo.Tax, default(BuffCondition), null) * 0.01f));
			int num3 = 0;
			TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(num);
			bool flag3 = tradeCity != null;
			if (flag3)
			{
				// The occupation tax applies only when the city has an occupying guild, that is,
				// when its id is above 0.
				num3 = Mathf.RoundToInt((float)this.TradeItem.CurPricePerUnit * (float)tradeCity.GetOccupationTax(this.TradeItem.Tax) * 0.01f);
				bool flag4 = tradeCity.OccupationGuildID <= 0L;
				if (flag4)
				{
					num3 = 0;
				}
			}
			// Sell price = unit price minus both taxes, floored at 0. For example, 1000 with 100 +
			// 50 in taxes gives 850.
			long num4 = Mathf.RoundToInt((float)(this.TradeItem.CurPricePerUnit - (num3 + num2)));
			bool flag5 = num4 <= 0L;
			if (flag5)
			{
				result = 0;
			}
			else
			{
				result = (int)num4;
			}
		}
		return result;
	}

	public int CalcProfit()
	{
		long num = (long)this.GetBuyPricePerUnit();
		long num2 = (long)this.GetSellPricePerUnit();
		int num3 = Mathf.RoundToInt((float)(num2 - num) / (float)num * 100f);
		return num3;
	}

	/// <summary>
	/// Profit percent divided by distance. The result is 0 when the current city is the target. A
	/// zero distance between cities counts as 1.
	/// </summary>
	public double CalcProfitDistance(QuotesTradeCity curCity)
	{
		float num = 1f;
		bool flag = curCity != null;
		if (flag)
		{
			bool flag2 = curCity.GetCityKind() == this.TradeCity.CityKind;
			if (flag2)
			{
				return 0.0;
			}
			num = Vector2.Distance(new Vector2((float)curCity.GetPosition_X(), (float)curCity.GetPosition_Y()), this.cityPosition);
			bool flag3 = num <= 0f;
			if (flag3)
			{
				num = 1f;
			}
		}
		else
		{
			num = Vector2.Distance(new Vector2((float)NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), (float)NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type)), this.cityPosition);
		}
		long num2 = (long)this.GetBuyPricePerUnit();
		long num3 = (long)this.GetSellPricePerUnit();
		int num4 = Mathf.RoundToInt((float)(num3 - num2) / (float)num2 * 100f);
		double num5 = (double)((float)num4 / num);
		return num5;
	}
}
