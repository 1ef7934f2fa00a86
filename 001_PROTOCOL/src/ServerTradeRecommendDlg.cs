/*
 * Dialog recommending trades from server quote data. For each item a city sells, it asks
 * GetServerTradeItemHighestProfitCityKind for a destination city and a profit, then lists the buy
 * and sell pairs in a quotation grid. Init prepares the stock and quotation grid templates. Open
 * sets the tab sprites, shows the quotation headers and grid, and builds the rows in
 * CalcAddItemQuotationMode. When there is no city data or no usable item, Label_Alarm shows
 * instead. Close_End empties both grids, and the return button reopens ServerQuotesCityInfoDlg.
 */
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

public class ServerTradeRecommendDlg : UIForm
{
	public enum Components
	{
		Button_Stock,
		Label_Stock,
		ScrollView_RecommenStock,
		Grid_RecommenStock,
		Button_Quotation,
		Label_Quotation,
		Label_TitleItemname,
		Label_TitleBuyCity,
		Label_TitleSellCity,
		Label_TitleTime,
		Label_TitleProfit,
		ScrollView_RecommendQuotation,
		Grid_RecommendQuotation,
		Button_Return,
		Button_Renewal,
		Sprite_Tabinert_Stock,
		Sprite_Tabinert_Quotation,
		Sprite_QuotationTitle,
		Label_Alarm,
	}

	private InfinityGrid infinity_Stock;

	private InfinityGrid infinity_Quotation;

	/// <summary>
	/// Rows for the quotation grid; CalcAddItemQuotationMode clears and refills it.
	/// </summary>
	private List<object> listGridItemQuotation = new List<object>();

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<Components>();
		this.infinity_Stock = this.GetControl<InfinityGrid>(Components.Grid_RecommenStock);
		this.infinity_Quotation = this.GetControl<InfinityGrid>(Components.Grid_RecommendQuotation);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(Components.Button_Return, Click_Return);
	}

	public override void Init()
	{
		base.Init();
		this.InitGrid();
	}

	private void InitGrid()
	{
		this.infinity_Stock._serializeInfo.item.name = "WareHouseGridItem_Stock";
		this.infinity_Stock._serializeInfo.item.AddComponent<WareHouseGridItem_Stock>();
		this.infinity_Stock._serializeInfo.item.SetActive(false);
		// Both grids start from fresh empty lists, and rows are later added through InsertRange.
		this.infinity_Stock.Init(new List<object>(), this.infinity_Stock._serializeInfo.item, new Type[0]);
		this.infinity_Quotation._serializeInfo.item.name = "WareHouseGridItem_Quotation";
		this.infinity_Quotation._serializeInfo.item.AddComponent<WareHouseGridItem_Quotation>();
		this.infinity_Quotation._serializeInfo.item.SetActive(false);
		this.infinity_Quotation.Init(new List<object>(), this.infinity_Quotation._serializeInfo.item, new Type[0]);
	}

	public override void Open()
	{
		base.Open();
		// The tab state is set before the rows are built; AddItem then toggles the quotation
		// controls and fills the grid.
		this.SetRecommandType();
		this.AddItem();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		this.ClearGridItem();
	}

	/// <summary>
	/// 그리드 클리어
	/// </summary>
	private void ClearGridItem()
	{
		this.infinity_Stock.RemoveRange(0, this.infinity_Stock._dataManager._TotalDataCount);
		this.infinity_Quotation.RemoveRange(0, this.infinity_Quotation._dataManager._TotalDataCount);
	}

	private void Click_Return()
	{
		// Opens and pushes the city dialog, then closes this one, the reverse of the city dialog's
		// recommend button.
		ServerQuotesCityInfoDlg form = UIFormManager.Instance.OpenUIForm<ServerQuotesCityInfoDlg>("ServerQuotesCityInfoDlg", "UI Root", true);
		UIFormManager.Instance.Push_UI(form);
		this.Close();
	}

	private void SetServerRecommandInfo()
	{
		// Hides the stock scroll view and grid, and shows the item, buy city, time and profit
		// titles with the quotation scroll view and grid. Label_TitleSellCity is not toggled here.
		base.GetControl<UIScrollViewEx>(Components.ScrollView_RecommenStock).gameObject.SetActive(false);
		base.GetControl<InfinityGrid>(Components.Grid_RecommenStock).gameObject.SetActive(false);
		base.GetControl<UILabel>(Components.Label_TitleItemname).gameObject.SetActive(true);
		base.GetControl<UILabel>(Components.Label_TitleBuyCity).gameObject.SetActive(true);
		base.GetControl<UILabel>(Components.Label_TitleTime).gameObject.SetActive(true);
		base.GetControl<UILabel>(Components.Label_TitleProfit).gameObject.SetActive(true);
		base.GetControl<UIScrollViewEx>(Components.ScrollView_RecommendQuotation).gameObject.SetActive(true);
		base.GetControl<InfinityGrid>(Components.Grid_RecommendQuotation).gameObject.SetActive(true);
	}

	/// <summary>
	/// 그리드 삽입
	/// </summary>
	private void AddItem()
	{
		this.SetServerRecommandInfo();
		this.CalcAddItemQuotationMode();
	}

	private void CalcAddItemQuotationMode()
	{
		// The row list and grid are emptied and the alarm hidden before rebuilding, so a reopen
		// starts clean.
		this.listGridItemQuotation.Clear();
		this.infinity_Quotation.RemoveRange(0, this.infinity_Quotation._dataManager._TotalDataCount);
		this.GetGameObject(Components.Label_Alarm).gameObject.SetActive(false);
		// With no server city info, the alarm shows with whatever text it already has and the grid
		// stays empty.
		if (NrTSingleton<User>.Instance._dicServerQuotesTradeCityInfo.Count <= 0)
		{
			this.GetGameObject(Components.Label_Alarm).gameObject.SetActive(true);
			return;
		}
		Dictionary<int, QuotesTradeCity>.Enumerator cityEnumerator = NrTSingleton<User>.Instance._dicServerQuotesTradeCityInfo.GetEnumerator();
		// Collects candidates across all valid cities: every non-null item of a city whose kind is
		// above 0.
		List<TRADEITEM_PROFIT_INFO> profitList = new List<TRADEITEM_PROFIT_INFO>();
		while (cityEnumerator.MoveNext())
		{
			QuotesTradeCity quoteCity = cityEnumerator.Current.Value;
			if (quoteCity == null)
			{
				continue;
			}
			if (quoteCity.GetCityKind() <= 0)
			{
				continue;
			}
			Dictionary<int, QUOTES_TRADEITEM_INFO>.Enumerator itemEnumerator = quoteCity.m_dicTradeItemInfo.GetEnumerator();
			while (itemEnumerator.MoveNext())
			{
				int cityKind = 0;
				float profit = 0f;
				QUOTES_TRADEITEM_INFO tradeItem = itemEnumerator.Current.Value;
				if (tradeItem == null)
				{
					continue;
				}
				NrTSingleton<User>.Instance.GetServerTradeItemHighestProfitCityKind(tradeItem, out cityKind, out profit);
				// Items with zero or NaN profit are dropped; negative profits are kept.
				if (profit == 0f || float.IsNaN(profit))
				{
					continue;
				}
				// cityKind is the city being read, where the item is bought, and toCityKind is the
				// destination returned above. The count is narrowed from CurRemainAmount to int.
				profitList.Add(new TRADEITEM_PROFIT_INFO
				{
					cityKind = quoteCity.GetCityKind(),
					profit = profit,
					TradeItemKind = tradeItem.TradeItemKind,
					TradeItemCount = (int)tradeItem.CurRemainAmount,
					BuyPrice = tradeItem.CurPricePerUnit,
					toCityKind = cityKind,
					Tax = tradeItem.Tax
				});
			}
			if (profitList.Count > 0)
			{
				profitList.Sort((TRADEITEM_PROFIT_INFO a, TRADEITEM_PROFIT_INFO b) => b.profit.CompareTo(a.profit));
			}
		}
		if (profitList.Count > 0)
		{
			// Sorts descending by profit, so 5.0 comes before 2.5 and negative values come last.
			profitList.Sort((TRADEITEM_PROFIT_INFO a, TRADEITEM_PROFIT_INFO b) => b.profit.CompareTo(a.profit));
		}
		else
		{
			// When no item survived the filter, the alarm gets the no-info text and the grid stays
			// empty.
			this.SetText(Components.Label_Alarm, NTextManager.Instance.GetText("ERROR_WAREHOUSE_RECOMMEND_NO_INFO"));
			this.GetGameObject(Components.Label_Alarm).gameObject.SetActive(true);
			return;
		}
		WareHouseGridItem_QuotationInfo wareHouseGridItem_QuotationInfo = null;
		List<WareHouseGridItem_QuotationInfo> quotationList = new List<WareHouseGridItem_QuotationInfo>();
		for (int i = 0; i < profitList.Count; i++)
		{
			// Both cities are looked up again by kind. A pair is skipped if either city, or either
			// city's quote for the item, is missing.
			QuotesTradeCity buyCity = NrTSingleton<User>.Instance.GetServerQuotesTradingCityInfo(profitList[i].cityKind);
			if (buyCity == null)
			{
				continue;
			}
			QuotesTradeCity sellCity = NrTSingleton<User>.Instance.GetServerQuotesTradingCityInfo(profitList[i].toCityKind);
			if (sellCity == null)
			{
				continue;
			}
			// Each row carries this dialog's name, kind-only city infos, the profit from the
			// search, both cities' item quotes and both map positions.
			wareHouseGridItem_QuotationInfo = new WareHouseGridItem_QuotationInfo(this.DlgName());
			QUOTES_TRADECITY_INFO buyTradeCityInfo = new QUOTES_TRADECITY_INFO();
			buyTradeCityInfo.CityKind = buyCity.GetCityKind();
			QUOTES_TRADECITY_INFO sellTradeCityInfo = new QUOTES_TRADECITY_INFO();
			sellTradeCityInfo.CityKind = sellCity.GetCityKind();
			wareHouseGridItem_QuotationInfo.Profit = profitList[i].profit;
			wareHouseGridItem_QuotationInfo.BuyTradeCityInfo = buyTradeCityInfo;
			wareHouseGridItem_QuotationInfo.SellTradeCityInfo = sellTradeCityInfo;
			wareHouseGridItem_QuotationInfo.BuyTradeCityItemInfo = buyCity.GetQuotesTradeItem(profitList[i].TradeItemKind);
			if (wareHouseGridItem_QuotationInfo.BuyTradeCityItemInfo == null)
			{
				continue;
			}
			wareHouseGridItem_QuotationInfo.SellTradeCityItemInfo = sellCity.GetQuotesTradeItem(profitList[i].TradeItemKind);
			if (wareHouseGridItem_QuotationInfo.SellTradeCityItemInfo == null)
			{
				continue;
			}
			wareHouseGridItem_QuotationInfo.buyCityPosition = new Vector2(buyCity.GetPosition_X(), buyCity.GetPosition_Y());
			wareHouseGridItem_QuotationInfo.sellCityPosition = new Vector2(sellCity.GetPosition_X(), sellCity.GetPosition_Y());
			quotationList.Add(wareHouseGridItem_QuotationInfo);
		}
		// Rows are reordered by each row's CalcProfit(), highest first, and this order is what the
		// grid shows.
		quotationList.Sort((WareHouseGridItem_QuotationInfo a, WareHouseGridItem_QuotationInfo b) => b.CalcProfit().CompareTo(a.CalcProfit()));
		for (int j = 0; j < quotationList.Count; j++)
		{
			if (quotationList[j] != null)
			{
				this.listGridItemQuotation.Add(quotationList[j]);
			}
		}
		// All rows are inserted at index 0 in a single call.
		this.infinity_Quotation.InsertRange(0, this.listGridItemQuotation);
	}

	private void SetRecommandType()
	{
		// Leaves the tabs in the quotation state; Open calls this each time.
		this.GetGameObject(Components.Sprite_Tabinert_Stock).SetActive(true);
		this.GetGameObject(Components.Sprite_Tabinert_Quotation).SetActive(false);
		this.GetGameObject(Components.Sprite_QuotationTitle).SetActive(true);
	}
}
