/*
 * Fills one row of an infinite-scroll grid with a trade item's stock entry. SetGridData reads the
 * WareHouseGridItemInfo in slot 1 of the payload, looks up the item's static data and the city's
 * occupying guild, and then writes several fields: the item name with a tax marker, the remaining
 * amount, the base cost, the buy and sell prices with their profit, and the icon. BindControls
 * must run first so that the Components enum is bound to the row's widgets.
 */
using Datas;
using GameLogic.BuffEx;
using ValtaNix;
using UnityEngine;
using static WareHouseGridItem;

/// <summary>
/// 재고 정보 그리드 아이템.
/// </summary>
public class WareHouseGridItem : InfinityGridItem
{
	/// <summary>
	/// 컴포넌트.
	/// </summary>
	public enum Components
	{
		Label_Itemname,
		Sprite_Itemicon,
		Label_QuantityNum,
		Label_CostNum,
		Label_BuyNum,
		Label_SellNum,
		Label_Buy_ProfitNum,
		Sprite_Buy_Profit_Up,
		Sprite_Buy_Profit_Down,
		Label_Sell_ProfitNum,
		Sprite_Sell_Profit_Up,
		Sprite_Sell_Profit_Down,
	}

	/// <summary>
	/// 정보.
	/// </summary>
	private WareHouseGridItemInfo info;

	/// <summary>
	/// 생성자.
	/// </summary>
	public WareHouseGridItem()
	{
	}

	/// <summary>
	/// 컨트롤 바인딩.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();

		BindControl<Components>();
		return;
	}

	/// <summary>
	/// 이벤트 바인딩.
	/// </summary>
	protected override void BindEvents()
    {
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		// Checks a bound label before anything else, so a row whose controls were never bound is
		// left untouched and the base grid data is not set.
		if(GetControl<UILabel>(Components.Label_Itemname) == null)
		{
			return;
		}
		base.SetGridData(obj);

		// Slot 1 of the payload carries the row info; any other type leaves the row showing its
		// previous values after the base call.
		info = obj[1] as WareHouseGridItemInfo;
		if (info == null)
        {
			return;
		}

		TradeitemInfoData tradeitemInfoData = Datas.TradeitemInfo.Find(info.TradeItemInfo.TradeItemKind);
		int BuyPerUnit = info.GetBuyPricePerUnit();
		int SellPerUnit = info.GetSellPricePerUnit();
		TradeCity data = NrTSingleton<User>.Instance.GetTradeCity(info.TradeItemInfo.CityKind);
		// Stays 0 when the city is not known to the user, and this guild ID decides the guild part
		// of the tax marker in the name label.
		long taxManageGuildID = 0;
		if (data != null)
			taxManageGuildID = data.OccupationGuildID;

		SetText(Components.Label_Itemname, string.Format("{0}{1}", NTextManager.Instance.GetText(tradeitemInfoData.Name), PublicUIMethod.GetTradeCityTaxString(info.TradeItemInfo.Tax, NrTSingleton<User>.Instance.IsInGuild(taxManageGuildID), true)));
		SetText(Components.Label_QuantityNum, string.Format("{0}", info.TradeItemInfo.CurRemainAmount));
		SetText(Components.Label_CostNum, string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_PRICE"), tradeitemInfoData.Cost));

		// Both profit values use the same current price and tax, and each is passed with its
		// per-unit price to build the buy and sell labels.
		int BuyProfit = NrTSingleton<User>.Instance.GetTradeItemBuyPriceProfit(info.TradeItemInfo.CityKind, info.TradeItemInfo.TradeItemKind, info.TradeItemInfo.CurPricePerUnit, info.TradeItemInfo.Tax);
		int SellProfit = NrTSingleton<User>.Instance.GetTradeItemSellPriceProfit(info.TradeItemInfo.CityKind, info.TradeItemInfo.TradeItemKind, info.TradeItemInfo.CurPricePerUnit, info.TradeItemInfo.Tax);

		SetText(Components.Label_BuyNum, PublicUIMethod.GetTradeCityPriceString(BuyPerUnit, BuyProfit));
		SetText(Components.Label_SellNum, PublicUIMethod.GetTradeCityPriceString(SellPerUnit, SellProfit));

		SetSprite(Components.Sprite_Itemicon, tradeitemInfoData.Icon, false);
	}

	/// <summary> 거래소 재고 정보를 반환한다. </summary>
	/// <returns></returns>
	public WareHouseGridItemInfo GetInfo()
    {
		return info;
    }

	/// <summary> 구매 시간을 반환한다. </summary>
	/// <param name="pUTC"></param>
	/// <returns></returns>
	private string GetBuyTime(long pUTC)
	{
		return PublicUIMethod.GetRelativeTimeString(pUTC);
	}
}
