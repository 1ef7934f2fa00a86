/*
 * Builds trade recommendation lists for a dialog with two scrollable grids. Stock mode pairs goods
 * the user holds, either in the warehouse or in one ship group, with the city that pays the most
 * for them. Quotation mode scans quoted prices in every city for the best buy-city to sell-city
 * route. Open picks the mode, SetRecommandType sets the tab visuals, and AddItem toggles which
 * grid is visible and fills it through the matching CalcAddItem method. Ship stock mode only takes
 * effect when Set_RecommandType_ShipStock runs before Open. The tutorial methods at the end find
 * grid rows and read back their screen objects.
 */
using ValtaNix;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WareHouseRecommendDlg : UIForm
{
	/// <summary>
	/// Each member names a child control. BindControl registers them, and GetControl and
	/// GetGameObject later look them up by these values.
	/// </summary>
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
		ScrollView_RecommendQuotation,
		Grid_RecommendQuotation,
		Button_Return,
		Button_Renewal,
		Sprite_Tabinert_Stock,
		Sprite_Tabinert_Quotation,
		Sprite_QuotationTitle,
		Label_Alarm
	}

	/// <summary>
	/// The three fill modes. ShipStock lists one ship group's cargo instead of the warehouse and
	/// locks the user out of the quotation tab.
	/// </summary>
	public enum RecommandType
	{
		RecommandType_Stock,
		RecommandType_Quotation,
		RecommandType_ShipStock
	}

	/// <summary>
	/// Starts as RecommandType_Stock, the enum's first value. Open reads it, and the mode buttons
	/// and Set_RecommandType_ShipStock change it.
	/// </summary>
	private WareHouseRecommendDlg.RecommandType recommandType;

	/// <summary>
	/// The stock rows last inserted into infinity_Stock. Each CalcAddItem stock method clears it
	/// and rebuilds it.
	/// </summary>
	private List<object> listGridItemStock = new List<object>();

	/// <summary>
	/// The quotation rows last inserted into infinity_Quotation. There are at most 14 of them, and
	/// CalcAddItemQuotationMode rebuilds the list on each fill.
	/// </summary>
	private List<object> listGridItemQuotation = new List<object>();

	private InfinityGrid infinity_Stock;

	private InfinityGrid infinity_Quotation;

	/// <summary>
	/// The ship group whose cargo CalcAddItemShipStockMode lists. Only Set_RecommandType_ShipStock
	/// sets it.
	/// </summary>
	private long _tradeShipGroupID;

	private int _curTradeCityKind;

	/// <summary>
	/// Index into the quotation grid's full data list, found by FindGridIndex. A value of -1 means
	/// no row has been found yet, and GetTradeCityMoveObj then returns null.
	/// </summary>
	private int Tutorial_FindIndex = -1;

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<WareHouseRecommendDlg.Components>();
		// The grids are cached here because InitGrid, the fill methods and the tutorial lookups
		// all use them directly, without looking them up again.
		infinity_Stock = GetControl<InfinityGrid>(WareHouseRecommendDlg.Components.Grid_RecommenStock);
		infinity_Quotation = GetControl<InfinityGrid>(WareHouseRecommendDlg.Components.Grid_RecommendQuotation);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// The quotation button uses the GameObject-sender delegate, so OnClick_QuotationMode can
		// pass the sender's name to the tutorial manager.
		BindEvent<UIButton>(WareHouseRecommendDlg.Components.Button_Stock, new EventDelegate.Callback(OnClick_StockMode));
		BindEvent<UIButton>(WareHouseRecommendDlg.Components.Button_Quotation, new UIEventListener.VoidDelegate(OnClick_QuotationMode));
		BindEvent<UIButton>(WareHouseRecommendDlg.Components.Button_Return, new EventDelegate.Callback(Click_Return));
	}

	public override void Init()
	{
		base.Init();
		this.InitGrid();
	}

	private void InitGrid()
	{
		// Renames the grid's template item, attaches the row component and hides the template
		// itself. The grid then starts with an empty data list and clones the template for each
		// visible row.
		infinity_Stock._serializeInfo.item.name = "WareHouseGridItem_Stock";
		infinity_Stock._serializeInfo.item.AddComponent<WareHouseGridItem_Stock>();
		infinity_Stock._serializeInfo.item.SetActive(false);
		List<object> stockData = new List<object>();
		infinity_Stock.Init(stockData, infinity_Stock._serializeInfo.item, new Type[0]);
		infinity_Quotation._serializeInfo.item.name = "WareHouseGridItem_Quotation";
		infinity_Quotation._serializeInfo.item.AddComponent<WareHouseGridItem_Quotation>();
		infinity_Quotation._serializeInfo.item.SetActive(false);
		List<object> quotationData = new List<object>();
		infinity_Quotation.Init(quotationData, infinity_Quotation._serializeInfo.item, new Type[0]);
	}

	public override void Open()
	{
		base.Open();
		base.GetGameObject(WareHouseRecommendDlg.Components.Button_Renewal).gameObject.SetActive(false);
		// Stock mode with an empty warehouse would only show an alarm, so the dialog opens on
		// quotations instead. ShipStock mode is never redirected here.
		if (this.recommandType == WareHouseRecommendDlg.RecommandType.RecommandType_Stock && NrTSingleton<global::User>.Instance.ListWareHouseTradeItem.Count <= 0)
		{
			this.recommandType = WareHouseRecommendDlg.RecommandType.RecommandType_Quotation;
		}
		this.SetRecommandType(this.recommandType);
		this.AddItem(this.recommandType);
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		// Drops all rows from both grids, so the next Open rebuilds them from current data.
		this.ClearGridItem();
		// The back UI is restored only when the trade city lobby dialog is not open.
		if (null == UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg"))
		{
			global::PublicUIMethod.ShowBackUI();
		}
	}

	/// <summary>
	/// Walks only the row objects the grid currently has on screen, skipping unused slots (index
	/// -1) and destroyed objects. It returns the coordinate object of the first stock row whose
	/// city Territory reports as neither IsShipAheadTradeCity nor IsTradeCityTroop, or null if no
	/// visible row qualifies.
	/// </summary>
	public GameObject GetFirstCoord()
	{
		using (List<RollingObject>.Enumerator enumerator = infinity_Stock._rollingObjManager.RollingObjList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RollingObject rollingObject = enumerator.Current;
				if (rollingObject != null && rollingObject._idx != -1 && !(rollingObject._obj == null))
				{
					WareHouseGridItem_Stock stockItem = rollingObject._obj.GetComponent<WareHouseGridItem_Stock>();
					if (!(stockItem == null))
					{
						if (!NrTSingleton<Territory>.Instance.IsShipAheadTradeCity(stockItem._GridItemInfo.TradeCity.CityKind) && !NrTSingleton<Territory>.Instance.IsTradeCityTroop(stockItem._GridItemInfo.TradeCity.CityKind))
						{
							return stockItem.GetCoord();
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Same search as GetFirstCoord, but it returns the row's position. Vector2.zero means no
	/// visible row qualified, so a caller cannot tell that apart from a real position at the
	/// origin.
	/// </summary>
	public Vector2 GetCoord()
	{
		using (List<RollingObject>.Enumerator enumerator = infinity_Stock._rollingObjManager.RollingObjList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RollingObject rollingObject = enumerator.Current;
				if (rollingObject != null && rollingObject._idx != -1 && !(rollingObject._obj == null))
				{
					WareHouseGridItem_Stock stockItem = rollingObject._obj.GetComponent<WareHouseGridItem_Stock>();
					if (!(stockItem == null))
					{
						if (!NrTSingleton<Territory>.Instance.IsShipAheadTradeCity(stockItem._GridItemInfo.TradeCity.CityKind) && !NrTSingleton<Territory>.Instance.IsTradeCityTroop(stockItem._GridItemInfo.TradeCity.CityKind))
						{
							return stockItem.GetPosition();
						}
					}
				}
			}
		}
		return Vector2.zero;
	}

	/// <summary>
	/// Passes the real quotation button as sender, so the tutorial step sees the same sender name
	/// as it would for a user click.
	/// </summary>
	public void ChangeQuotationMode()
	{
		this.OnClick_QuotationMode(base.GetGameObject(WareHouseRecommendDlg.Components.Button_Quotation));
	}

	private void ClearGridItem()
	{
		// Removes every data entry, from index 0 for the grid's total count. This works for both
		// grids even when they hold nothing.
		this.infinity_Stock.RemoveRange(0, this.infinity_Stock._dataManager._TotalDataCount);
		this.infinity_Quotation.RemoveRange(0, this.infinity_Quotation._dataManager._TotalDataCount);
	}

	private void OnClick_StockMode()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// In ship stock mode the stock tab does nothing, which keeps the ship group's list on
		// screen.
		if (this.recommandType == WareHouseRecommendDlg.RecommandType.RecommandType_ShipStock)
		{
			return;
		}
		this.ClearGridItem();
		this.SetRecommandType(WareHouseRecommendDlg.RecommandType.RecommandType_Stock);
		this.AddItem(this.recommandType);
	}

	private void OnClick_QuotationMode(GameObject sender)
	{
		// The tutorial manager is told about this click before the grid is rebuilt.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.name, sender.name);
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.ClearGridItem();
		this.SetRecommandType(WareHouseRecommendDlg.RecommandType.RecommandType_Quotation);
		this.AddItem(this.recommandType);
	}

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	/// <summary>
	/// Shows one grid and its scroll view and hides the other, and shows the item-name and buy-city
	/// titles only for quotations. RecommandType_ShipStock matches no case, so the visibility left
	/// by earlier calls stays as it is.
	/// </summary>
	private void SetWareHouseRecommandInfo(WareHouseRecommendDlg.RecommandType recommandType)
	{
		switch (recommandType)
		{
		case WareHouseRecommendDlg.RecommandType.RecommandType_Stock:
		{
			UIScrollViewEx stockScrollView = base.GetControl<UIScrollViewEx>(WareHouseRecommendDlg.Components.ScrollView_RecommenStock);
			stockScrollView.gameObject.SetActive(true);
			InfinityGrid stockGrid = base.GetControl<InfinityGrid>(WareHouseRecommendDlg.Components.Grid_RecommenStock);
			stockGrid.gameObject.SetActive(true);
			UILabel itemNameTitle = base.GetControl<UILabel>(WareHouseRecommendDlg.Components.Label_TitleItemname);
			itemNameTitle.gameObject.SetActive(false);
			UILabel buyCityTitle = base.GetControl<UILabel>(WareHouseRecommendDlg.Components.Label_TitleBuyCity);
			buyCityTitle.gameObject.SetActive(false);
			UIScrollViewEx quotationScrollView = base.GetControl<UIScrollViewEx>(WareHouseRecommendDlg.Components.ScrollView_RecommendQuotation);
			quotationScrollView.gameObject.SetActive(false);
			InfinityGrid quotationGrid = base.GetControl<InfinityGrid>(WareHouseRecommendDlg.Components.Grid_RecommendQuotation);
			quotationGrid.gameObject.SetActive(false);
			break;
		}
		case WareHouseRecommendDlg.RecommandType.RecommandType_Quotation:
		{
			UIScrollViewEx stockScrollView = base.GetControl<UIScrollViewEx>(WareHouseRecommendDlg.Components.ScrollView_RecommenStock);
			stockScrollView.gameObject.SetActive(false);
			InfinityGrid stockGrid = base.GetControl<InfinityGrid>(WareHouseRecommendDlg.Components.Grid_RecommenStock);
			stockGrid.gameObject.SetActive(false);
			UILabel itemNameTitle = base.GetControl<UILabel>(WareHouseRecommendDlg.Components.Label_TitleItemname);
			itemNameTitle.gameObject.SetActive(true);
			UILabel buyCityTitle = base.GetControl<UILabel>(WareHouseRecommendDlg.Components.Label_TitleBuyCity);
			buyCityTitle.gameObject.SetActive(true);
			UIScrollViewEx quotationScrollView = base.GetControl<UIScrollViewEx>(WareHouseRecommendDlg.Components.ScrollView_RecommendQuotation);
			quotationScrollView.gameObject.SetActive(true);
			InfinityGrid quotationGrid = base.GetControl<InfinityGrid>(WareHouseRecommendDlg.Components.Grid_RecommendQuotation);
			quotationGrid.gameObject.SetActive(true);
			break;
		}
		}
	}

	private void AddItem(WareHouseRecommendDlg.RecommandType recommandType)
	{
		// Visibility is set before the fill, so the alarm label and rows appear in the grid that
		// is actually shown.
		this.SetWareHouseRecommandInfo(recommandType);
		switch (recommandType)
		{
		case WareHouseRecommendDlg.RecommandType.RecommandType_Stock:
			this.CalcAddItemStockMode();
			break;
		case WareHouseRecommendDlg.RecommandType.RecommandType_Quotation:
			this.CalcAddItemQuotationMode();
			break;
		case WareHouseRecommendDlg.RecommandType.RecommandType_ShipStock:
			this.CalcAddItemShipStockMode();
			break;
		}
	}

	/// <summary>
	/// Lists the cargo of _tradeShipGroupID with the best city to sell each good. The items must
	/// have a count above 0 and a best profit above 0. If the group has no trade info, the grid is
	/// left empty and no alarm text is shown.
	/// </summary>
	private void CalcAddItemShipStockMode()
	{
		this.listGridItemStock.Clear();
		this.infinity_Stock.RemoveRange(0, this.infinity_Stock._dataManager._TotalDataCount);
		this.SetActive(WareHouseRecommendDlg.Components.Label_Alarm, false);
		List<SHIPGROUP_TRADEINFO> shipGroupTradeInfo = NrTSingleton<global::User>.Instance.GetShipGroupTradeInfo(this._tradeShipGroupID);
		List<TRADEITEM_PROFIT_INFO> profitList = new List<TRADEITEM_PROFIT_INFO>();
		if (shipGroupTradeInfo == null || shipGroupTradeInfo.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < shipGroupTradeInfo.Count; i++)
		{
			SHIPGROUP_TRADEINFO tradeInfo = shipGroupTradeInfo[i];
			if (tradeInfo != null)
			{
				if (tradeInfo.TradeItemCount > 0)
				{
					int bestCityKind = 0;
					float profit = 0f;
					// Finds the city with the highest profit for this good, starting from the
					// price paid for it. Both out values keep their zero start when the call sets
					// nothing, so such an item is dropped by the check that follows.
					NrTSingleton<global::User>.Instance.GetTradeItemHighestProfitCityKind(tradeInfo.TradeItemKind, tradeInfo.m_i64BuyPrice, out bestCityKind, out profit);
					if (profit > 0f)
					{
						TRADEITEM_PROFIT_INFO item = new TRADEITEM_PROFIT_INFO
						{
							cityKind = bestCityKind,
							profit = profit,
							TradeItemKind = tradeInfo.TradeItemKind,
							TradeItemCount = tradeInfo.TradeItemCount,
							BuyPrice = tradeInfo.m_i64BuyPrice
						};
						profitList.Add(item);
					}
				}
			}
		}
		if (profitList.Count > 0)
		{
			// r compared to l sorts from high to low. Profits of 5, 12 and 8 become 12, 8 and 5.
			profitList.Sort((TRADEITEM_PROFIT_INFO l, TRADEITEM_PROFIT_INFO r) => r.profit.CompareTo(l.profit));
		}
		WareHouseGridItem_StockItemInfo stockInfo = null;
		List<WareHouseGridItem_StockItemInfo> stockInfoList = new List<WareHouseGridItem_StockItemInfo>();
		for (int j = 0; j < profitList.Count; j++)
		{
			// Rows need the destination city's quotes and that city's quote for the same good.
			// Entries without them are skipped, so the grid can hold fewer rows than profitList.
			QuotesTradeCity quotesTradingCityInfo = NrTSingleton<global::User>.Instance.GetQuotesTradingCityInfo(profitList[j].cityKind);
			if (quotesTradingCityInfo != null)
			{
				stockInfo = new WareHouseGridItem_StockItemInfo();
				stockInfo.TradeCity = new QUOTES_TRADECITY_INFO
				{
					CityKind = quotesTradingCityInfo.GetCityKind()
				};
				stockInfo.TradeItem = quotesTradingCityInfo.GetQuotesTradeItem(profitList[j].TradeItemKind);
				if (stockInfo.TradeItem == null)
				{
					continue;
				}
				stockInfo.TradeTax = quotesTradingCityInfo.GetTradingTax();
				stockInfo.Profit = profitList[j].profit;
				stockInfo.BuyPrice = profitList[j].BuyPrice;
				stockInfo.TradeItemCount = profitList[j].TradeItemCount;
				stockInfo.cityPosition = new Vector2(quotesTradingCityInfo.GetPosition_X(), quotesTradingCityInfo.GetPosition_Y());
				stockInfoList.Add(stockInfo);
			}
		}
		// The final order comes from each row's CalcProfit, from high to low.
		stockInfoList.Sort((WareHouseGridItem_StockItemInfo l, WareHouseGridItem_StockItemInfo r) => r.CalcProfit().CompareTo(l.CalcProfit()));
		for (int k = 0; k < stockInfoList.Count; k++)
		{
			if (stockInfoList[k] != null)
			{
				this.listGridItemStock.Add(stockInfoList[k]);
			}
		}
		// Inserting at 0 into the just-emptied grid makes the grid order match listGridItemStock.
		this.infinity_Stock.InsertRange(0, this.listGridItemStock);
	}

	/// <summary>
	/// Same pipeline as CalcAddItemShipStockMode, but it reads the user's warehouse items. When the
	/// warehouse is empty it shows the no-goods alarm instead of rows.
	/// </summary>
	private void CalcAddItemStockMode()
	{
		this.listGridItemStock.Clear();
		this.infinity_Stock.RemoveRange(0, this.infinity_Stock._dataManager._TotalDataCount);
		base.GetGameObject(WareHouseRecommendDlg.Components.Label_Alarm).gameObject.SetActive(false);
		if (NrTSingleton<global::User>.Instance.ListWareHouseTradeItem.Count <= 0)
		{
			this.SetText(WareHouseRecommendDlg.Components.Label_Alarm, NTextManager.Instance.GetText("ERROR_WAREHOUSE_RECOMMEND_NO_GOODS"));
			base.GetGameObject(WareHouseRecommendDlg.Components.Label_Alarm).gameObject.SetActive(true);
			return;
		}
		List<TRADEITEM_PROFIT_INFO> profitList = new List<TRADEITEM_PROFIT_INFO>();
		for (int i = 0; i < NrTSingleton<global::User>.Instance.ListWareHouseTradeItem.Count; i++)
		{
			WAREHOUSE_TRADEITEM tradeItem = NrTSingleton<global::User>.Instance.ListWareHouseTradeItem[i];
			if (tradeItem != null)
			{
				if (tradeItem.TradeItemCount > 0)
				{
					int bestCityKind = 0;
					float profit = 0f;
					NrTSingleton<global::User>.Instance.GetTradeItemHighestProfitCityKind(tradeItem, out bestCityKind, out profit);
					// Unlike ship stock mode, any non-zero profit is kept here, so a good whose
					// best city still gives -3 is listed.
					if (profit != 0f)
					{
						TRADEITEM_PROFIT_INFO item = new TRADEITEM_PROFIT_INFO
						{
							cityKind = bestCityKind,
							profit = profit,
							TradeItemKind = tradeItem.TradeItemKind,
							TradeItemCount = tradeItem.TradeItemCount,
							BuyPrice = tradeItem.BuyPrice
						};
						profitList.Add(item);
					}
				}
			}
		}
		if (profitList.Count > 0)
		{
			profitList.Sort((TRADEITEM_PROFIT_INFO l, TRADEITEM_PROFIT_INFO r) => r.profit.CompareTo(l.profit));
		}
		WareHouseGridItem_StockItemInfo stockInfo = null;
		List<WareHouseGridItem_StockItemInfo> stockInfoList = new List<WareHouseGridItem_StockItemInfo>();
		for (int j = 0; j < profitList.Count; j++)
		{
			QuotesTradeCity quotesTradingCityInfo = NrTSingleton<global::User>.Instance.GetQuotesTradingCityInfo(profitList[j].cityKind);
			if (quotesTradingCityInfo != null)
			{
				stockInfo = new WareHouseGridItem_StockItemInfo();
				stockInfo.TradeCity = new QUOTES_TRADECITY_INFO
				{
					CityKind = quotesTradingCityInfo.GetCityKind()
				};
				stockInfo.TradeItem = quotesTradingCityInfo.GetQuotesTradeItem(profitList[j].TradeItemKind);
				if (stockInfo.TradeItem == null)
				{
					continue;
				}
				stockInfo.TradeTax = quotesTradingCityInfo.GetTradingTax();
				stockInfo.Profit = profitList[j].profit;
				stockInfo.BuyPrice = profitList[j].BuyPrice;
				stockInfo.TradeItemCount = profitList[j].TradeItemCount;
				stockInfo.cityPosition = new Vector2(quotesTradingCityInfo.GetPosition_X(), quotesTradingCityInfo.GetPosition_Y());
				stockInfoList.Add(stockInfo);
			}
		}
		stockInfoList.Sort((WareHouseGridItem_StockItemInfo l, WareHouseGridItem_StockItemInfo r) => r.CalcProfit().CompareTo(l.CalcProfit()));
		for (int k = 0; k < stockInfoList.Count; k++)
		{
			if (stockInfoList[k] != null)
			{
				this.listGridItemStock.Add(stockInfoList[k]);
			}
		}
		this.infinity_Stock.InsertRange(0, this.listGridItemStock);
	}

	/// <summary>
	/// For each quoted city it keeps only that city's single most profitable good, then ranks those
	/// cities. The no-info alarm shows when no cities are quoted or when none produced a usable
	/// candidate.
	/// </summary>
	private void CalcAddItemQuotationMode()
	{
		this.listGridItemQuotation.Clear();
		this.infinity_Quotation.RemoveRange(0, this.infinity_Quotation._dataManager._TotalDataCount);
		base.GetGameObject(WareHouseRecommendDlg.Components.Label_Alarm).gameObject.SetActive(false);
		if (NrTSingleton<global::User>.Instance._dicQuotesTradeCityInfo.Count <= 0)
		{
			this.SetText(WareHouseRecommendDlg.Components.Label_Alarm, NTextManager.Instance.GetText("ERROR_WAREHOUSE_RECOMMEND_NO_INFO"));
			base.GetGameObject(WareHouseRecommendDlg.Components.Label_Alarm).gameObject.SetActive(true);
			return;
		}
		Dictionary<int, QuotesTradeCity>.Enumerator enumerator = NrTSingleton<global::User>.Instance._dicQuotesTradeCityInfo.GetEnumerator();
		List<TRADEITEM_PROFIT_INFO> bestProfitList = new List<TRADEITEM_PROFIT_INFO>();
		List<TRADEITEM_PROFIT_INFO> cityProfitList = new List<TRADEITEM_PROFIT_INFO>();
		while (enumerator.MoveNext())
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if (city != null)
			{
				// Cities with a kind of 0 or below are ignored.
				if (city.GetCityKind() > 0)
				{
					// This list is reused for each city, so it must be cleared before the city's
					// items are added.
					cityProfitList.Clear();
					Dictionary<int, QUOTES_TRADEITEM_INFO>.Enumerator itemEnumerator = city.m_dicTradeItemInfo.GetEnumerator();
					while (itemEnumerator.MoveNext())
					{
						KeyValuePair<int, QUOTES_TRADEITEM_INFO> tradeItemEntry = itemEnumerator.Current;
						int toCityKind = 0;
						float profit = 0f;
						QUOTES_TRADEITEM_INFO tradeItemInfo = tradeItemEntry.Value;
						if (tradeItemInfo != null)
						{
							NrTSingleton<global::User>.Instance.GetTradeItemHighestProfitCityKind(tradeItemInfo, out toCityKind, out profit);
							// Zero and NaN profits are dropped. NaN would compare inconsistently
							// in the sort below.
							if (profit != 0f && !float.IsNaN(profit))
							{
								TRADEITEM_PROFIT_INFO item = new TRADEITEM_PROFIT_INFO
								{
									cityKind = city.GetCityKind(),
									profit = profit,
									TradeItemKind = tradeItemInfo.TradeItemKind,
									TradeItemCount = (int)tradeItemInfo.CurRemainAmount,
									BuyPrice = tradeItemInfo.CurPricePerUnit,
									toCityKind = toCityKind,
									Tax = tradeItemInfo.Tax
								};
								cityProfitList.Add(item);
							}
						}
					}
					if (cityProfitList.Count > 0)
					{
						cityProfitList.Sort((TRADEITEM_PROFIT_INFO l, TRADEITEM_PROFIT_INFO r) => r.profit.CompareTo(l.profit));
						// After the descending sort, index 0 is this city's best good, and it is
						// added only if it is a real number.
						if (!float.IsNaN(cityProfitList[0].profit))
						{
							bestProfitList.Add(cityProfitList[0]);
						}
					}
				}
			}
		}
		if (bestProfitList.Count > 0)
		{
			bestProfitList.Sort((TRADEITEM_PROFIT_INFO l, TRADEITEM_PROFIT_INFO r) => r.profit.CompareTo(l.profit));
		}
		else
		{
			this.SetText(WareHouseRecommendDlg.Components.Label_Alarm, NTextManager.Instance.GetText("ERROR_WAREHOUSE_RECOMMEND_NO_INFO"));
			base.GetGameObject(WareHouseRecommendDlg.Components.Label_Alarm).gameObject.SetActive(true);
			return;
		}
		WareHouseGridItem_QuotationInfo quotationInfo = null;
		List<WareHouseGridItem_QuotationInfo> quotationInfoList = new List<WareHouseGridItem_QuotationInfo>();
		for (int i = 0; i < bestProfitList.Count; i++)
		{
			QuotesTradeCity buyCity = NrTSingleton<global::User>.Instance.GetQuotesTradingCityInfo(bestProfitList[i].cityKind);
			if (buyCity != null)
			{
				// A route needs quotes in both cities and a quote for the same good in each.
				// Otherwise the candidate is dropped without any alarm.
				QuotesTradeCity sellCity = NrTSingleton<global::User>.Instance.GetQuotesTradingCityInfo(bestProfitList[i].toCityKind);
				if (sellCity != null)
				{
					quotationInfo = new WareHouseGridItem_QuotationInfo(this.DlgName());
					QUOTES_TRADECITY_INFO buyTradeCityInfo = new QUOTES_TRADECITY_INFO
					{
						CityKind = buyCity.GetCityKind()
					};
					QUOTES_TRADECITY_INFO sellTradeCityInfo = new QUOTES_TRADECITY_INFO
					{
						CityKind = sellCity.GetCityKind()
					};
					quotationInfo.Profit = bestProfitList[i].profit;
					quotationInfo.BuyTradeCityInfo = buyTradeCityInfo;
					quotationInfo.SellTradeCityInfo = sellTradeCityInfo;
					quotationInfo.BuyTradeCityItemInfo = buyCity.GetQuotesTradeItem(bestProfitList[i].TradeItemKind);
					if (quotationInfo.BuyTradeCityItemInfo != null)
					{
						quotationInfo.SellTradeCityItemInfo = sellCity.GetQuotesTradeItem(bestProfitList[i].TradeItemKind);
						if (quotationInfo.SellTradeCityItemInfo != null)
						{
							quotationInfo.buyCityPosition = new Vector2(buyCity.GetPosition_X(), buyCity.GetPosition_Y());
							quotationInfo.sellCityPosition = new Vector2(sellCity.GetPosition_X(), sellCity.GetPosition_Y());
							quotationInfoList.Add(quotationInfo);
						}
					}
				}
			}
		}
		// Rows are ranked by CalcProfitDistance, high to low, not by the raw profit used to choose
		// them.
		quotationInfoList.Sort((WareHouseGridItem_QuotationInfo l, WareHouseGridItem_QuotationInfo r) => r.CalcProfitDistance().CompareTo(l.CalcProfitDistance()));
		int addedCount = 0;
		int j = 0;
		while (j < quotationInfoList.Count)
		{
			// At most 14 rows are shown. For example, if 20 candidates are sorted and 3 of the
			// first 17 fail the checks below, the loop stops after adding the 14 that pass.
			if (addedCount >= 14)
			{
				break;
			}
			if (quotationInfoList[j] != null)
			{
				// A row is shown only with a positive CalcProfit and positive buy and sell unit
				// prices.
				if (quotationInfoList[j].CalcProfit() > 0)
				{
					if (quotationInfoList[j].GetBuyPricePerUnit(true) > 0 && quotationInfoList[j].GetSellPricePerUnit() > 0)
					{
						this.listGridItemQuotation.Add(quotationInfoList[j]);
						addedCount++;
					}
				}
			}
			j++;
		}
		this.infinity_Quotation.InsertRange(0, this.listGridItemQuotation);
	}

	/// <summary>
	/// The inactive-tab sprite goes on the tab that is not selected. The quotation title sprite
	/// shows only with quotations.
	/// </summary>
	private void SetRecommandType(WareHouseRecommendDlg.RecommandType pRecommandType)
	{
		this.recommandType = pRecommandType;
		if (this.recommandType == WareHouseRecommendDlg.RecommandType.RecommandType_Stock)
		{
			base.GetGameObject(WareHouseRecommendDlg.Components.Sprite_Tabinert_Stock).SetActive(false);
			base.GetGameObject(WareHouseRecommendDlg.Components.Sprite_Tabinert_Quotation).SetActive(true);
			base.GetGameObject(WareHouseRecommendDlg.Components.Sprite_QuotationTitle).SetActive(false);
		}
		else if (this.recommandType == WareHouseRecommendDlg.RecommandType.RecommandType_Quotation)
		{
			base.GetGameObject(WareHouseRecommendDlg.Components.Sprite_Tabinert_Stock).SetActive(true);
			base.GetGameObject(WareHouseRecommendDlg.Components.Sprite_Tabinert_Quotation).SetActive(false);
			base.GetGameObject(WareHouseRecommendDlg.Components.Sprite_QuotationTitle).SetActive(true);
		}
		else if (this.recommandType == WareHouseRecommendDlg.RecommandType.RecommandType_ShipStock)
		{
			// Ship stock mode hides the stock tab's inactive sprite and the whole quotation
			// button, so the user cannot leave the ship group's list. Sprite_Tabinert_Quotation
			// and the title keep their previous state.
			base.SetActive(WareHouseRecommendDlg.Components.Sprite_Tabinert_Stock, false);
			base.SetActive(WareHouseRecommendDlg.Components.Button_Quotation, false);
		}
	}

	public bool CheckQuotationGridItem()
	{
		// True when the quotation grid holds at least one data row, whether or not it is visible.
		return this.infinity_Quotation._dataManager._TotalDataCount > 0;
	}

	/// <summary>
	/// Searches all quotation data, not just visible rows, for the first route where both the buy
	/// and sell city have occupation state OWNER_CLAN or OWNER_NONE. It stores that index and
	/// scrolls the grid to it. If nothing matches, Tutorial_FindIndex keeps its previous value and
	/// no scroll happens.
	/// </summary>
	public void FindGridIndex()
	{
		int buyCityKind = 0;
		int sellCityKind = 0;
		for (int i = 0; i < this.infinity_Quotation._dataManager._TotalDataList.Count; i++)
		{
			WareHouseGridItem_QuotationInfo wareHouseGridItem_QuotationInfo = this.infinity_Quotation._dataManager._TotalDataList[i] as WareHouseGridItem_QuotationInfo;
			if (wareHouseGridItem_QuotationInfo != null)
			{
				TradeCity tradeCity = NrTSingleton<global::User>.Instance.GetTradeCity(wareHouseGridItem_QuotationInfo.BuyTradeCityInfo.CityKind);
				if (tradeCity.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.OWNER_CLAN || tradeCity.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.OWNER_NONE)
				{
					TradeCity tradeCity2 = NrTSingleton<global::User>.Instance.GetTradeCity(wareHouseGridItem_QuotationInfo.SellTradeCityInfo.CityKind);
					if (tradeCity2.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.OWNER_CLAN || tradeCity2.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.OWNER_NONE)
					{
						buyCityKind = wareHouseGridItem_QuotationInfo.BuyTradeCityInfo.CityKind;
						sellCityKind = wareHouseGridItem_QuotationInfo.SellTradeCityInfo.CityKind;
						this.Tutorial_FindIndex = i;
						break;
					}
				}
			}
		}
		// Both kinds are set together on a match, so a buy kind of 0 means no row qualified.
		if (buyCityKind == 0)
		{
			return;
		}
		if (sellCityKind != 0)
		{
			this.infinity_Quotation.SpringTarget(this.Tutorial_FindIndex, null);
		}
	}

	/// <summary>
	/// Use this after FindGridIndex has scrolled to the row. It finds the on-screen row object for
	/// Tutorial_FindIndex, and returns null if that row is not currently realized.
	/// </summary>
	public GameObject GetTradeCityMoveObj()
	{
		if (this.Tutorial_FindIndex < 0)
		{
			return null;
		}
		for (int i = 0; i < this.infinity_Quotation._rollingObjManager.RollingObjList.Count; i++)
		{
			RollingObject rollingObject = this.infinity_Quotation._rollingObjManager.RollingObjList[i];
			if (rollingObject != null)
			{
				if (rollingObject._idx != -1)
				{
					if (!(rollingObject._obj == null))
					{
						if (rollingObject._idx == this.Tutorial_FindIndex)
						{
							WareHouseGridItem_Quotation quotationItem = rollingObject._obj.GetComponent<WareHouseGridItem_Quotation>();
							if (quotationItem != null)
							{
								if (quotationItem.GetInfo() != null)
								{
									// Side effect: the tutorial manager receives the buy city's
									// position before the move object is returned.
									NrTSingleton<TutorialManager>.Instance.tradeCityPos = quotationItem.GetInfo().buyCityPosition;
									return quotationItem.GetTradeCityMoveObj();
								}
							}
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Only stores the mode and ids. The grid is filled on the next Open, which keeps ShipStock
	/// because Open redirects only Stock mode.
	/// </summary>
	public void Set_RecommandType_ShipStock(long shipGroupID, int tradecityKind)
	{
		this.recommandType = WareHouseRecommendDlg.RecommandType.RecommandType_ShipStock;
		this._tradeShipGroupID = shipGroupID;
		// In the code shown, this value is only read back by Get_CurTradeCityKind.
		this._curTradeCityKind = tradecityKind;
	}

	public long Get_TradeShipGroupID()
	{
		return this._tradeShipGroupID;
	}

	public int Get_CurTradeCityKind()
	{
		return this._curTradeCityKind;
	}
}
