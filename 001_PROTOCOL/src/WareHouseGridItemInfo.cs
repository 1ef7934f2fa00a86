/*
 * Holds warehouse row data for one quoted trade item. The constructor records the occupying guild
 * ID of the item's city, or 0 when the user has no entry for that city. The buy and sell price
 * methods pass the item's city, quoted price and tax to the User singleton.
 */
using DEFINE;
using GameLogic;
using GameLogic.BuffEx;
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using UnityEngine;

public class WareHouseGridItemInfo : InfinityGridItemInfo
{
	public QUOTES_TRADEITEM_INFO TradeItemInfo;

	public long TradeCityOccupationGuildID;

	public WareHouseGridItemInfo(QUOTES_TRADEITEM_INFO tradeItemInfo)
	{
		this.TradeItemInfo = tradeItemInfo;
		this.TradeCityOccupationGuildID = 0L;
		TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(this.TradeItemInfo.CityKind);
		if (tradeCity != null)
		{
			this.TradeCityOccupationGuildID = tradeCity.OccupationGuildID;
		}
	}

	public int GetBuyPricePerUnit(bool isCalculateTaxFree = true)
	{
		return NrTSingleton<User>.Instance.GetTradeItemBuyPrice(this.TradeItemInfo.CityKind, this.TradeItemInfo.CurPricePerUnit, this.TradeItemInfo.Tax, isCalculateTaxFree);
	}

	public int GetSellPricePerUnit()
	{
		return NrTSingleton<User>.Instance.GetTradeItemSellPrice(this.TradeItemInfo.CityKind, this.TradeItemInfo.CurPricePerUnit, this.TradeItemInfo.Tax);
	}
}
