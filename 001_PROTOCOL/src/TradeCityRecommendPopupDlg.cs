/*
 * Shows a scrollable list recommending which trade city to sail to for selling goods, ranked by
 * the profit each city's quotes offer. A caller sets the ship group, current city and mode through
 * Set_RecommandType and then opens the dialog. In ship-stock mode every cargo item on the ship is
 * evaluated, while SetRecommendMode evaluates one item given by the caller. Both paths rebuild the
 * InfinityGrid from scratch, queue a sail-time request from the current city's port to each
 * recommended port, and then copy the sail times already known into the grid data and the visible
 * rows. While the dialog is open, a check runs once a second and asks for new price quotes when
 * the refresh timer runs out.
 */
using GameLogic.Field;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TradeCityRecommendPopupDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Grid_Info,
		Label_Title,
		Button_x,
		Label_RefreshPrice,
		Scroll_Info
	}

	/// <summary>
	/// Selects how the list is filled. ShipStockMode requires the ship group to carry cargo before
	/// Open will show the dialog, and BuyRecommendMode skips that check.
	/// </summary>
	public enum PopupType
	{
		ShipStockMode,
		BuyRecommendMode
	}

	/// <summary>
	/// Ship group whose cargo and sailing times are evaluated; set by Set_RecommandType.
	/// </summary>
	private long _tradeShipGroupID;

	/// <summary>
	/// City the ship is in: its quotes are the baseline for profit, and its port is the start of
	/// every sail-time path.
	/// </summary>
	private int _curTradeCityKind;

	private PopupType _popupType;

	private InfinityGrid GridItem_InfoList;

	/// <summary>
	/// Rows last handed to the grid; both fill methods clear it first, so old recommendations are
	/// not mixed with new ones.
	/// </summary>
	private List<object> listGridItemStock = new List<object>();

	public TradeCityRecommendPopupDlg()
	{
	}

	public override void Init()
	{
		base.Init();
		InitGrid();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		GridItem_InfoList = GetControl<InfinityGrid>(Components.Grid_Info);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Back_Collider, Close);
		BindEvent<UIButton>(Components.Button_x, Close);
	}

	/// <summary>
	/// In ship-stock mode an empty hold shows an alarm and closes without calling base.Open, so
	/// Set_RecommandType has to run before Open for this check to see the right ship group.
	/// </summary>
	public override void Open()
	{
		if (GetPopupType() == PopupType.ShipStockMode && !IsShipHasTradeItem(_tradeShipGroupID))
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_TRADE_CITY_RECOMMEND_SAIL_ERROR"));
			Close();
			return;
		}
		base.Open();
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_WAREHOUSE_RECOMMEND_BY_PRICE"));
		// Runs the quote check at once and then every second. It is started by method name, so
		// renaming CheckRequestQuotesRefresh silently stops it; Close cancels it.
		InvokeRepeating("CheckRequestQuotesRefresh", 0f, 1f);
	}

	public override void Close()
	{
		base.Close();
		CancelInvoke("CheckRequestQuotesRefresh");
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	public override void Refresh()
	{
		base.Refresh();
		UpdateTradeCityLogInfo();
	}

	public void SetPopupType(PopupType popupType)
	{
		_popupType = popupType;
	}

	public PopupType GetPopupType()
	{
		return _popupType;
	}

	/// <summary>
	/// Requests new quotes only when the user's refresh timer is zero or below.
	/// </summary>
	public void CheckRequestQuotesRefresh()
	{
		long remainQuotesRefreshTime = NrTSingleton<User>.Instance.GetRemainQuotesRefreshTime();
		if (remainQuotesRefreshTime <= 0)
		{
			NrTSingleton<User>.Instance.RequestQuotesRefresh(0);
		}
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
		long remainQuotesRefreshTime = NrTSingleton<User>.Instance.GetRemainQuotesRefreshTime();
		// Neither part is zero-padded, so a remaining value of 125 becomes "2:5" before it goes
		// into the localized label.
		SetText(Components.Label_RefreshPrice, string.Format(NTextManager.Instance.GetText("UI_TRADE_PRICE_REFRESH_TIME"), string.Format("{0}:{1}", remainQuotesRefreshTime / 60, remainQuotesRefreshTime % 60)));
	}

	public long Get_TradeShipGroupID()
	{
		return _tradeShipGroupID;
	}

	public int Get_CurTradeCityKind()
	{
		return _curTradeCityKind;
	}

	/// <summary>
	/// Call this before Open and before either fill method, because all of them read these fields.
	/// </summary>
	public void Set_RecommandType(long shipGroupID, int tradecityKind, PopupType popupType)
	{
		_tradeShipGroupID = shipGroupID;
		_curTradeCityKind = tradecityKind;
		SetPopupType(popupType);
	}

	/// <summary>
	/// Sums TradeItemCount over the non-null cargo entries, and a missing list counts as empty. For
	/// counts 0 and 3 the total is 3, so the ship counts as loaded.
	/// </summary>
	private bool IsShipHasTradeItem(long shipGroupID)
	{
		int totalCount = 0;
		List<SHIPGROUP_TRADEINFO> shipGroupTradeInfo = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(shipGroupID);
		if (shipGroupTradeInfo == null)
		{
			return false;
		}
		for (int i = 0; i < shipGroupTradeInfo.Count; i++)
		{
			SHIPGROUP_TRADEINFO tradeInfo = shipGroupTradeInfo[i];
			if (tradeInfo != null)
			{
				totalCount += tradeInfo.TradeItemCount;
			}
		}
		return 0 < totalCount;
	}

	/// <summary>
	/// Builds one recommendation per cargo item. It first finds the best-profit city for each item
	/// against the current city's quotes, then makes a grid row from that city's quote for the
	/// item, and sorts the rows by profit. The cache and the grid are cleared before any check, so
	/// an early return leaves the list empty.
	/// </summary>
	public void CalcAddItemShipStockMode()
	{
		listGridItemStock.Clear();
		GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
		List<SHIPGROUP_TRADEINFO> shipGroupTradeInfo = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(_tradeShipGroupID);
		List<TRADEITEM_PROFIT_INFO> profitInfoList = new List<TRADEITEM_PROFIT_INFO>();
		QuotesTradeCity quotesTradingCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(_curTradeCityKind);
		if (quotesTradingCityInfo == null || shipGroupTradeInfo == null || shipGroupTradeInfo.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < shipGroupTradeInfo.Count; i++)
		{
			SHIPGROUP_TRADEINFO tradeInfo = shipGroupTradeInfo[i];
			// Empty or missing cargo slots produce no recommendation.
			if (tradeInfo == null || tradeInfo.TradeItemCount <= 0)
			{
				continue;
			}
			int cityKind = 0;
			float profitDistance = 0f;
			// Picks the city whose quotes give the highest profit distance from the current city
			// for this item at its purchase price.
			NrTSingleton<User>.Instance.GetTradeItemHighestProfitDistanceCityKind(quotesTradingCityInfo, tradeInfo.TradeItemKind, tradeInfo.m_i64BuyPrice, out cityKind, out profitDistance);
			// Only a positive profit gives a recommendation. An item with zero or negative profit
			// distance is left out.
			if (!(profitDistance <= 0f))
			{
				TRADEITEM_PROFIT_INFO profitInfo = new TRADEITEM_PROFIT_INFO();
				profitInfo.cityKind = cityKind;
				profitInfo.profit = profitDistance;
				profitInfo.TradeItemKind = tradeInfo.TradeItemKind;
				profitInfo.TradeItemCount = tradeInfo.TradeItemCount;
				profitInfo.BuyPrice = tradeInfo.m_i64BuyPrice;
				profitInfoList.Add(profitInfo);
			}
		}
		TradeCityRecommendGridItemItemInfo itemInfo = null;
		List<TradeCityRecommendGridItemItemInfo> recommendList = new List<TradeCityRecommendGridItemItemInfo>();
		for (int j = 0; j < profitInfoList.Count; j++)
		{
			// In this second pass, a chosen city without quote data, or one whose quotes lack the
			// item, is dropped.
			QuotesTradeCity targetCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(profitInfoList[j].cityKind);
			if (targetCityInfo != null)
			{
				itemInfo = new TradeCityRecommendGridItemItemInfo();
				QUOTES_TRADECITY_INFO cityInfo = new QUOTES_TRADECITY_INFO();
				cityInfo.CityKind = targetCityInfo.GetCityKind();
				itemInfo.TradeCity = cityInfo;
				itemInfo.TradeItem = targetCityInfo.GetQuotesTradeItem(profitInfoList[j].TradeItemKind);
				if (itemInfo.TradeItem != null)
				{
					itemInfo.TradeTax = targetCityInfo.GetTradingTax();
					itemInfo.Profit = profitInfoList[j].profit;
					itemInfo.BuyPrice = profitInfoList[j].BuyPrice;
					itemInfo.TradeItemCount = profitInfoList[j].TradeItemCount;
					itemInfo.cityPosition = new Vector2(targetCityInfo.GetPosition_X(), targetCityInfo.GetPosition_Y());
					recommendList.Add(itemInfo);
				}
			}
		}
		// Sorts by CalcProfitDistance against the current city, highest first: rows worth 3, 7 and
		// 5 end up as 7, 5, 3.
		recommendList.Sort((TradeCityRecommendGridItemItemInfo a, TradeCityRecommendGridItemItemInfo b) => b.CalcProfitDistance(quotesTradingCityInfo).CompareTo(a.CalcProfitDistance(quotesTradingCityInfo)));
		Vector2 tradePortPosition = FieldMapManager.Get(NrTSingleton<User>.Instance.Field_Type).fMap.GetTradePortPosition(_curTradeCityKind);
		// One request collects a path from the current port to the port of each recommended city,
		// keyed by city kind, and is sent once after the loop.
		RequestSailTimeInfo requestSailTimeInfo = new RequestSailTimeInfo(_tradeShipGroupID, tradePortPosition, RequestSailTimeInfo.ePATH_KEY_TYPE.ePATH_KEY_TYPE_CITY_KIND);
		for (int k = 0; k < recommendList.Count; k++)
		{
			if (recommendList[k] != null)
			{
				listGridItemStock.Add(recommendList[k]);
				int targetCityKind = recommendList[k].TradeCity.CityKind;
				Vector2 targetPortPosition = FieldMapManager.Get(NrTSingleton<User>.Instance.Field_Type).fMap.GetTradePortPosition(targetCityKind);
				List<Vector2> paths = new List<Vector2>();
				paths.Add(targetPortPosition);
				requestSailTimeInfo.AddPaths(targetCityKind, paths);
			}
		}
		// Inserts all rows at once, updates the scroll panel and then resets the scroll view to
		// its start.
		GridItem_InfoList.InsertRange(0, listGridItemStock);
		UIPanel panel = GetControl<UIPanel>(Components.Scroll_Info);
		panel.Update();
		UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.Scroll_Info);
		scrollView.ResetPosition();
		requestSailTimeInfo.Request();
		// Copies in the sail times the user data already holds for these cities. Rows with no
		// known time keep their current value.
		RefreshShipGroupSailTime();
	}

	/// <summary>
	/// One-item version of the ship-stock fill: recommends the single best city for the given item,
	/// count and purchase price. Any failed check leaves the grid empty, because it is cleared
	/// first: no current quotes, a count of zero, no positive profit, or missing target quotes or
	/// item.
	/// </summary>
	public void SetRecommendMode(int tradeItemKind, int tradeItemCount, int buyPrice)
	{
		listGridItemStock.Clear();
		GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
		QuotesTradeCity quotesTradingCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(_curTradeCityKind);
		if (quotesTradingCityInfo != null && tradeItemCount > 0)
		{
			int cityKind = 0;
			float profitDistance = 0f;
			NrTSingleton<User>.Instance.GetTradeItemHighestProfitDistanceCityKind(quotesTradingCityInfo, tradeItemKind, buyPrice, out cityKind, out profitDistance);
			if (!(profitDistance <= 0f))
			{
				TradeCityRecommendGridItemItemInfo itemInfo = null;
				QuotesTradeCity targetCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(cityKind);
				if (targetCityInfo != null)
				{
					itemInfo = new TradeCityRecommendGridItemItemInfo();
					QUOTES_TRADECITY_INFO cityInfo = new QUOTES_TRADECITY_INFO();
					cityInfo.CityKind = targetCityInfo.GetCityKind();
					itemInfo.TradeCity = cityInfo;
					itemInfo.TradeItem = targetCityInfo.GetQuotesTradeItem(tradeItemKind);
					if (itemInfo.TradeItem != null)
					{
						itemInfo.TradeTax = targetCityInfo.GetTradingTax();
						itemInfo.Profit = profitDistance;
						itemInfo.BuyPrice = buyPrice;
						itemInfo.TradeItemCount = tradeItemCount;
						itemInfo.cityPosition = new Vector2(targetCityInfo.GetPosition_X(), targetCityInfo.GetPosition_Y());
						listGridItemStock.Add(itemInfo);
						FieldType field_Type = NrTSingleton<User>.Instance.Field_Type;
						Vector2 tradePortPosition = FieldMapManager.Get(field_Type).fMap.GetTradePortPosition(cityKind);
						GridItem_InfoList.InsertRange(0, listGridItemStock);
						UIPanel panel = GetControl<UIPanel>(Components.Scroll_Info);
						panel.Update();
						UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.Scroll_Info);
						scrollView.ResetPosition();
						// The path runs from the current city's port to the recommended city's
						// port and is keyed by the target city kind, the same key
						// RefreshShipGroupSailTime looks up.
						Vector2 curPortPosition = FieldMapManager.Get(field_Type).fMap.GetTradePortPosition(_curTradeCityKind);
						RequestSailTimeInfo requestSailTimeInfo = new RequestSailTimeInfo(_tradeShipGroupID, curPortPosition, RequestSailTimeInfo.ePATH_KEY_TYPE.ePATH_KEY_TYPE_CITY_KIND);
						List<Vector2> paths = new List<Vector2>();
						paths.Add(tradePortPosition);
						requestSailTimeInfo.AddPaths(cityKind, paths);
						requestSailTimeInfo.Request();
						RefreshShipGroupSailTime();
					}
				}
			}
		}
	}

	public void UpdateTradeCityLogInfo()
	{
	}

	/// <summary>
	/// Sets up the grid's row template (renames it, adds the row component, hides it) and
	/// initialises the grid empty. GridItem_InfoList must already be bound.
	/// </summary>
	private void InitGrid()
	{
		GridItem_InfoList._serializeInfo.item.name = "GridItem_TradeCityRecommend";
		GridItem_InfoList._serializeInfo.item.AddComponent<TradeCityRecommendGridItem>();
		GridItem_InfoList._serializeInfo.item.SetActive(false);
		List<object> items = new List<object>();
		GridItem_InfoList.Init(items, GridItem_InfoList._serializeInfo.item);
	}

	private void ClearGrid()
	{
		if (!(GridItem_InfoList == null))
		{
			GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
		}
	}

	/// <summary>
	/// Works in two passes. The first copies a sail time into each data entry from the user's
	/// stored goal info, looked up by ship group, current port and target city kind. The second
	/// pushes each row's stored time into the row objects that exist now, so visible rows update
	/// without a grid rebuild.
	/// </summary>
	public void RefreshShipGroupSailTime()
	{
		for (int i = 0; i < GridItem_InfoList._dataManager._TotalDataCount; i++)
		{
			if (GridItem_InfoList._dataManager._TotalDataList[i] != null)
			{
				TradeCityRecommendGridItemItemInfo itemInfo = GridItem_InfoList._dataManager._TotalDataList[i] as TradeCityRecommendGridItemItemInfo;
				Vector2 tradePortPosition = FieldMapManager.Get(NrTSingleton<User>.Instance.Field_Type).fMap.GetTradePortPosition(_curTradeCityKind);
				User.SailTimeGoalInfo shipGroupSailGoalInfo = NrTSingleton<User>.Instance.GetShipGroupSailGoalInfo(_tradeShipGroupID, tradePortPosition, itemInfo.TradeCity.CityKind);
				if (shipGroupSailGoalInfo != null)
				{
					itemInfo.SailTime = shipGroupSailGoalInfo.sailTime;
				}
			}
		}
		for (int j = 0; j < GridItem_InfoList._rollingObjManager.RollingObjList.Count; j++)
		{
			if (GridItem_InfoList._rollingObjManager.RollingObjList[j] != null)
			{
				TradeCityRecommendGridItem gridItem = GridItem_InfoList._rollingObjManager.RollingObjList[j]._obj.GetComponent<TradeCityRecommendGridItem>();
				if (gridItem != null && gridItem._GridItemInfo != null)
				{
					gridItem.Update_SailTime(gridItem._GridItemInfo.SailTime);
				}
			}
		}
	}
}
