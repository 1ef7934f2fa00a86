/*
 * Drives a warehouse trade dialog with three modes. The stock mode ranks the player's warehouse
 * goods by their best resale city. The quotation mode shows randomly picked routes from a buy city
 * to a sell city. The quotes-info mode switches the game to the field map stage. SetRecommandType
 * stores the mode and toggles panels, then AddItem or Update_QuotesItem rebuilds the matching
 * InfinityGrid from User data: clear, insert rows, reset the scroll view, send a sail-time
 * request, fill sail times. While open, a one-second timer asks User for a quotes refresh once its
 * countdown reaches zero, and tutorial helpers find a row whose cities are home camp or unoccupied
 * and hand back buttons from visible pooled rows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DEFINE;
using System.Linq;
using PROTOCOL.GAME;


public class WareHouseCityInfoDlg : UIForm
{
	/// <summary>
	/// 컴포넌트 정의
	/// </summary>
	public enum Components
	{
		Button_Return = 0,
		Button_Recommend,
		BestStock,
		Label_Stock,
		ScrollView_RecommenStock,
		Grid_BestStock,	
		Button_Quates,
		BestTrade,
		Label_Quotation,
		Label_TitleItemname,
		Label_TitleBuyCity,
		Label_TitleSellCity,
		ScrollView_RecommendQuotation,
		Grid_BestTrade,	
		Button_QuatesInfo,

		// 신력광고 컴포넌트
		Menu_Button,
		Menu_Tab,
		Sprite_Tabinert_Stock,
		Sprite_Tabinert_Quotation,
		Sprite_Tabinert_Info,
		Sprite_QuotationTitle,
		Sprite_Roll,
		
		Label_WarehouseAmount_Number,	// 창고 사이즈 남은 개수
		Button_Question,				// 도움말

		Label_RefreshTime,				// 갱신 시간
		
		Btn_Menu1,
		Btn_Menu2,
		Btn_Menu3,
		
		Btn_Tab1,
		Btn_Tab2,
		Btn_Tab3,
		
		Tab1_On,
		Tab1_Off,
		Tab3_On,
		Tab3_Off,

		Back_Collider,
		Back_Collider_Map,


		//~0710 시세일람 스크롤 관련 수정 .Graybox추가로 인해 스크롤 영역 다름.
		ScrollView_BestTrade,
		ScrollView_BestStock,
	}

	/// <summary>
	/// Selects which list the dialog shows; the values are compared directly in SetRecommandType,
	/// AddItem, Update_QuotesItem and GetInfinityGrid.
	/// </summary>
	public enum RecommandType
	{
		RecommandType_Quotation = 0,
		RecommandType_QuotesInfo = 1,
		RecommandType_Stock = 2,
	}

	/// <summary>
	/// Two separate grids: infinity_Stock is bound to Grid_BestStock and infinity_Quotation to
	/// Grid_BestTrade, and every list method works on exactly one of them.
	/// </summary>
	ScrollGrid.InfinityGrid infinity_Stock, infinity_Quotation;

	/// <summary>
	/// Data index of the quotation row picked by FindGridIndex; -1 means no row has been picked,
	/// which makes GetTradeCityMoveObj return null.
	/// </summary>
	private int Tutorial_FindIndex = -1;

	/// <summary>
	/// Data index of the stock row picked by FindStockGridIndex; -1 means none, which makes
	/// FindStockGridIndex return false and GetStockRecommand_SailObj return null.
	/// </summary>
	private int Tutorial_FindIndex_Stock = -1;


	private List<object> listGridItem = new List<object>();

	/// <summary>
	/// Starts as Stock, so the first Open tries the stock list and falls back to Quotation only
	/// when Open's check fails; later opens start from whatever mode was last set.
	/// </summary>
	private RecommandType recommandType = RecommandType.RecommandType_Stock;
	private List<object> listGridItemStock = new List<object>();


	private List<object> listGridItemQuotation = new List<object>();

	public WareHouseCityInfoDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();
		
		// The grids are fetched right after BindControl because InitGrid, run from Init,
		// dereferences both without a null check.
		infinity_Stock= GetControl<ScrollGrid.InfinityGrid>(Components.Grid_BestStock);
		infinity_Quotation= GetControl<ScrollGrid.InfinityGrid>(Components.Grid_BestTrade);
	}
	
	 public override void BindUIEvents()
	{
		base.BindUIEvents();
		
		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
		// Each mode can be reached from both a tab button and a menu button; Tab3/Menu3 go to
		// stock, Tab2/Menu2 to quotes info, Tab1/Menu1 to quotation.
		BindEvent<UIButton>(Components.Btn_Tab3, OnClick_StockMode);
		BindEvent<UIButton>(Components.Btn_Tab2, OnClick_QuotesInfo);
		BindEvent<UIButton>(Components.Btn_Tab1, OnClick_QuotationMode);
		
		BindEvent<UIButton>(Components.Btn_Menu3, OnClick_StockMode);
		BindEvent<UIButton>(Components.Btn_Menu2, OnClick_QuotesInfo);
		BindEvent<UIButton>(Components.Btn_Menu1, OnClick_QuotationMode);
	}
	
	 public override void Init()
	{
		base.Init ();
		
		// Runs InitGrid before any list is filled, since the Calc methods call RemoveRange and
		// InsertRange on grids that must already be initialised.
		InitGrid();

		IsShowSingleUI = true;
	}

	public override void Open()
	{
        
		base.Open();	

		// 도매상이었으면 해외시세 탭으로 바꾸기
		if( recommandType == RecommandType.RecommandType_Stock )
		{
			// Falls back to the quotation list when the warehouse is empty or when no stored good
			// can be resold at a profit above 1.0 (see CheckStockRecommend).
			if( NrTSingleton<User>.Instance.ListWareHouseTradeItem.Count <= 0 || CheckStockRecommend() == false )
				recommandType = RecommandType.RecommandType_Quotation;
		}

		SetRecommandType(recommandType);
		
		AddItem(recommandType);
		
		// Polls every second, starting at once, so an expired quotes countdown triggers a refresh
		// request; Close cancels this same method name.
		InvokeRepeating("CheckRequestQuotesRefresh", 0.0f, 1.0f);
	}

	public override void Close()
	{
		base.Close();

		// Leaving the dialog while the field map stage is active returns the game to the territory
		// stage, undoing the stage switch made for quotes-info mode.
		if( GameMain.Instance.Stages.mainStateName.Equals("FieldMapStage") )
		{
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
		}

		// 로터리 체크.
		CancelInvoke("CheckRequestQuotesRefresh");
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	/// <summary>
	/// Sends RequestQuotesRefresh(0) on every tick while the remaining time is zero or below, so it
	/// keeps asking each second until User reports a new positive countdown.
	/// </summary>
	public void CheckRequestQuotesRefresh()
	{
		long lSec = NrTSingleton<User>.Instance.GetRemainQuotesRefreshTime();
		if( lSec <= 0 )
		{
			NrTSingleton<User>.Instance.RequestQuotesRefresh(0);
		}
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

		long lSec = NrTSingleton<User>.Instance.GetRemainQuotesRefreshTime();
		// Formats the remaining seconds as minutes:seconds with two digits each, e.g. 125 gives
		// "02:05"; minutes are not wrapped into hours, so 3725 gives "62:05".
		SetText(Components.Label_RefreshTime, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_PRICE_REFRESH_TIME"), string.Format("{0:00}:{1:00}", lSec/60, lSec%60) ) );
	}

	/// <summary>
	/// Rebuilds the list of the current mode from scratch, clearing both grids first.
	/// </summary>
	public void RefreshQuotesInfo()
	{
		ClearGridItem();
		SetRecommandType(recommandType);
		AddItem(recommandType);
	}
    public override void Close_End()
    {
		base.Close_End();

        // Empties both grids when the close finishes, then shows the back UI unless the trade city
        // lobby dialog is still present.
        ClearGridItem();

		if( UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg") == null )
			PublicUIMethod.ShowBackUI();
    }
	
	public void ExtendGridItem()
	{
	}

	private void OnClick_Return(GameObject sender)
	{
		// Reports the click to the tutorial with this dialog's name and the button's object name
		// before playing the sound and closing.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, name, sender.name);		//튜토리얼 액션 체크

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
	/// <summary>
	/// Prepares each grid's template row: renames it, attaches the row component for that list,
	/// hides it, then initialises the grid with an empty data list. Row components are
	/// WareHouseGridItem_Stock for stock and WareHouseGridItem_Quotation for quotations, which the
	/// tutorial and sail-time code later fetch with GetComponent.
	/// </summary>
	void InitGrid()
	{	

		GameObject _item = infinity_Stock._serializeInfo.item;
		_item.name = "WareHouseGridItem_Stock";
		
		_item.AddComponent<WareHouseGridItem_Stock>();
		_item.SetActive(false);
		
		List<object> _bindDataList = new List<object>();
		
		infinity_Stock.Init(_bindDataList, infinity_Stock._serializeInfo.item, new Type[0] { });

		_item = infinity_Quotation._serializeInfo.item;
		_item.name = "WareHouseGridItem_Quotation";
		
		_item.AddComponent<WareHouseGridItem_Quotation>();
		_item.SetActive(false);
		
		List<object> _bindDataList2 = new List<object>();
		
		infinity_Quotation.Init(_bindDataList2, infinity_Quotation._serializeInfo.item, new Type[0] { });
	}

	void ClearGridItem()
	{
		// Removes every row from both grids, using each grid's current total data count as the
		// range length.
		infinity_Stock.RemoveRange(0, infinity_Stock._dataManager._TotalDataCount);
		infinity_Quotation.RemoveRange(0, infinity_Quotation._dataManager._TotalDataCount);
	}

	void CalcAddQuotesInfo()
	{

	}

	/// <summary>
	/// Dispatches to the builder for the given mode; the QuotesInfo builder has an empty body, so
	/// that mode leaves both grids empty.
	/// </summary>
	void AddItem(RecommandType recommandType)
	{
		switch(recommandType)
		{
			case RecommandType.RecommandType_Stock:
				CalcAddItemStockMode();
				break;

			case RecommandType.RecommandType_Quotation:
				CalcAddItemQuotationMode();
				break;
				
		case RecommandType.RecommandType_QuotesInfo:
			CalcAddQuotesInfo();
			break;
		}

	}

	/// <summary>
	/// Same sequence as the other tab handlers: clear both grids, set the mode, then rebuild;
	/// AddItem reads the field that SetRecommandType has just written.
	/// </summary>
	void OnClick_StockMode()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		RecommandType nextType = RecommandType.RecommandType_Stock;

		ClearGridItem();
		SetRecommandType(nextType);
		AddItem(recommandType);
	}

	void OnClick_QuotationMode(GameObject sender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, name, sender.name);		//튜토리얼 액션 체크
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		
		ClearGridItem();
		SetRecommandType(RecommandType.RecommandType_Quotation);
		AddItem(recommandType);
	}
	
	void OnClick_QuotesInfo()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		
		ClearGridItem();
		SetRecommandType(RecommandType.RecommandType_QuotesInfo);
		AddItem(recommandType);
	}
	
	public int GetGridItemSize()
	{
        return 0;
	}

	public ScrollGrid.InfinityGrid GetGridCityList()
	{
        return null;
	}


	/// <summary>
	/// Stores the mode, refreshes the warehouse fill label and refresh timer, then hides all mode
	/// panels and reveals only those for the new mode.
	/// </summary>
	void SetRecommandType(RecommandType pRecommandType)
	{
		recommandType = pRecommandType;

		// Shows current and maximum warehouse amounts with thousand separators, e.g. 1200 of 5000
		// shows as "1,200/5,000".
		SetText(Components.Label_WarehouseAmount_Number, string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(WareHouseDlg.GetCurAmount()), PublicUIMethod.ThousandSeparateString(WareHouseDlg.GetMaxAmount())) );

		// 갱신 시간 바로 보여지도록 수정.
		long lSec = NrTSingleton<User>.Instance.GetRemainQuotesRefreshTime();
		SetText(Components.Label_RefreshTime, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_PRICE_REFRESH_TIME"), string.Format("{0:00}:{1:00}", lSec/60, lSec%60) ) );

		UISprite rollSprite = GetControl<UISprite>(Components.Sprite_Roll);
		// Re-anchors the roll sprite, when present, before the panels are toggled.
		if(null != rollSprite)	rollSprite.UpdateAnchors();

		SetActive(Components.Menu_Button, false);
		SetActive(Components.Menu_Tab, false);
		SetActive(Components.BestTrade, false);
		SetActive(Components.BestStock, false);

		// Turned on here but switched off again in the Quotation and Stock cases, so it stays
		// visible only in quotes-info mode.
		SetActive(Components.Button_Recommend, true);
		
		SetActive(Components.Tab1_On, recommandType == RecommandType.RecommandType_Quotation);
		SetActive(Components.Tab1_Off, !(recommandType == RecommandType.RecommandType_Quotation));
		SetActive(Components.Tab3_On, recommandType == RecommandType.RecommandType_Stock);
		SetActive(Components.Tab3_Off, !(recommandType == RecommandType.RecommandType_Stock));

		// Exactly one of the two back colliders is active: the map one in quotes-info mode, the
		// plain one otherwise.
		SetActive(Components.Back_Collider, recommandType != RecommandType.RecommandType_QuotesInfo);
		SetActive(Components.Back_Collider_Map, recommandType == RecommandType.RecommandType_QuotesInfo);

		switch(recommandType)
		{
			case RecommandType.RecommandType_Quotation:
			SetActive(Components.Menu_Tab, true);
			SetActive(Components.BestTrade, true);

			SetActive(Components.Button_Recommend, false);
				break;
				
			case RecommandType.RecommandType_QuotesInfo:
			SetActive(Components.Menu_Button, true);
				// Quotes-info mode moves the game to the field map stage unless it is already
				// there; Close later reverses this.
				if(!GameMain.Instance.mainStage.Equals("FieldMapStage"))
				{
					GameMain.Instance.ChangeStage(typeof(FieldMapStage));
				}

				break;

			case RecommandType.RecommandType_Stock:
			SetActive(Components.Menu_Tab, true);
			SetActive(Components.BestStock, true);
			SetActive(Components.Button_Recommend, false);
				break;
		}
	}

	public bool CheckQuotationGridItem()
	{
		if( infinity_Quotation._dataManager._TotalDataCount <= 0 ) return false;

		return true;
	}

	public bool CheckStockGridItem()
	{
		if( infinity_Stock._dataManager._TotalDataCount <= 0 )	return false;

		return true;
	}

	/// <summary>
	/// Returns true as soon as any stored good with a positive count has a best resale profit
	/// greater than 1.0; null entries and empty stacks are skipped, and an empty warehouse returns
	/// false.
	/// </summary>
	bool CheckStockRecommend()
	{
		if( NrTSingleton<User>.Instance.ListWareHouseTradeItem.Count <= 0 )
			return false;

		for (int i=0; i<NrTSingleton<User>.Instance.ListWareHouseTradeItem.Count; i++)
		{
			PROTOCOL.COMMON.WAREHOUSE_TRADEITEM warehouseTradeItem = NrTSingleton<User>.Instance.ListWareHouseTradeItem[i];
			if(null== warehouseTradeItem) continue;
			
			if(warehouseTradeItem.TradeItemCount <= 0) continue;
			
			int cityKind = 0;
			float profit = 0.0f;
			
			NrTSingleton<User>.Instance.GetTradeItemHighestProfitDistanceCityKind(null, warehouseTradeItem.TradeItemKind, warehouseTradeItem.BuyPrice, out cityKind, out profit);
			if(1.0f < profit)
				return true;
		}

		return false;
	}
	/// <summary>
	/// Builds the stock list: one row per stored good with a positive count and positive best
	/// profit. The rows are ordered by descending CalcProfitDistance, and sail times are requested
	/// from the player's field position to each row's trade port.
	/// </summary>
	void CalcAddItemStockMode()
	{
		// Clears the list and the stock grid first, so Update_QuotesItem can call this directly
		// without ClearGridItem.
		listGridItemStock.Clear();
		infinity_Stock.RemoveRange(0, infinity_Stock._dataManager._TotalDataCount);
		
		if (NrTSingleton<User>.Instance.ListWareHouseTradeItem.Count <= 0) return;
		
		List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO> listTradingItemInfo = new List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO>();
		
		for (int i=0; i<NrTSingleton<User>.Instance.ListWareHouseTradeItem.Count; i++)
		{	
			PROTOCOL.COMMON.WAREHOUSE_TRADEITEM warehouseTradeItem = NrTSingleton<User>.Instance.ListWareHouseTradeItem[i];
			if(null== warehouseTradeItem) continue;
			
			if(warehouseTradeItem.TradeItemCount <= 0) continue;
			
			int cityKind = 0;
			float profit = 0.0f;
			
			// Fills cityKind with the city giving the highest profit for this good at the stored
			// buy price; goods whose profit comes back at zero or below are dropped just after.
			NrTSingleton<User>.Instance.GetTradeItemHighestProfitDistanceCityKind(null, warehouseTradeItem.TradeItemKind, warehouseTradeItem.BuyPrice, out cityKind, out profit);
			
			if(profit <= 0.0f) continue;

			PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO tradeProfit = new PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO();
			tradeProfit.cityKind = cityKind;
			tradeProfit.profit = profit;
			tradeProfit.TradeItemKind = warehouseTradeItem.TradeItemKind;
			tradeProfit.TradeItemCount = warehouseTradeItem.TradeItemCount;
			tradeProfit.BuyPrice = warehouseTradeItem.BuyPrice;
			listTradingItemInfo.Add(tradeProfit);
		}
		
		
		WareHouseGridItem_StockItemInfo cityInfo = null;
		List<WareHouseGridItem_StockItemInfo> stockRows = new List<WareHouseGridItem_StockItemInfo>();

		for (int i=0; i<listTradingItemInfo.Count; i++)
		{	
			// Rows are dropped when the target city has no quotes data or that city has no quote
			// for the good.
			QuotesTradeCity TradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(listTradingItemInfo[i].cityKind);
			if(null== TradeCity)	continue;

			cityInfo = new WareHouseGridItem_StockItemInfo();	
			PROTOCOL.COMMON.QUOTES_TRADECITY_INFO TradeCityInfo = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();
			TradeCityInfo.CityKind = TradeCity.GetCityKind();
			cityInfo.TradeCity = TradeCityInfo;
			cityInfo.TradeItem = TradeCity.GetQuotesTradeItem(listTradingItemInfo[i].TradeItemKind);
			if(null == cityInfo.TradeItem)	continue;

			cityInfo.TradeTax		 = TradeCity.GetTradingTax();
			cityInfo.Profit 		 = listTradingItemInfo[i].profit;
			cityInfo.BuyPrice		= listTradingItemInfo[i].BuyPrice;
			cityInfo.TradeItemCount 		 = listTradingItemInfo[i].TradeItemCount;

			cityInfo.cityPosition = new Vector2(TradeCity.GetPosition_X(),TradeCity.GetPosition_Y());
			stockRows.Add(cityInfo);
		}
		
		// Descending sort: b is compared to a, so the row with the largest CalcProfitDistance
		// comes first.
		stockRows.Sort((a, b) => { 
			return b.CalcProfitDistance(null).CompareTo(a.CalcProfitDistance(null));
		}
		);

		// 작살나는 경로 확인하기.
		Vector2 start_CityPos = new Vector2( NrTSingleton<User>.Instance.Field_Pos_X( NrTSingleton<User>.Instance.Field_Type ), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type) );
		// Paths in this request are keyed by city kind, so each stock row asks for a single-point
		// path to its city's trade port.
		RequestSailTimeInfo info = new RequestSailTimeInfo(0, start_CityPos, RequestSailTimeInfo.ePATH_KEY_TYPE.ePATH_KEY_TYPE_CITY_KIND );
		
		for (int i=0; i< stockRows.Count; i++)
		{
			if( stockRows[i] != null )
			{
				listGridItemStock.Add(stockRows[i]);

				// 항구 -> 항구1 로 작살나는 경로 확인하기
				int Kind = stockRows[i].TradeCity.CityKind;
				Vector2 goal_CityPos = FieldMapManager.Get(NrTSingleton<User>.Instance.Field_Type).fMap.GetTradePortPosition(Kind);

				List<Vector2> listPath = new List<Vector2>();
				listPath.Add(goal_CityPos);

				info.AddPaths(Kind, listPath);
			}
		}
		
		// Rows are inserted before the scroll panel is updated and reset, so the view starts at
		// the top of the new list.
		infinity_Stock.InsertRange(0, listGridItemStock);

		UIPanel panel = GetControl<UIPanel>(Components.ScrollView_BestStock);
		panel.Update();

		UIScrollViewEx pScrollView = GetControl<UIScrollViewEx>(Components.ScrollView_BestStock);
		pScrollView.ResetPosition();
		
		// The request is sent after the rows exist; RefreshShipGroupSailTime then fills sail times
		// from User right away.
		info.Request();

		RefreshShipGroupSailTime();
	}

	/// <summary>
	/// 시세 보기 상태로 리스트 표시
	/// </summary>
	void CalcAddItemQuotationMode()
	{
		// Clears and refills only the quotation grid, returning early with it empty when User has
		// no city quotes.
		listGridItemQuotation.Clear();
		infinity_Quotation.RemoveRange(0, infinity_Quotation._dataManager._TotalDataCount);
		
		if (NrTSingleton<User>.Instance._dicQuotesTradeCityInfo.Count <= 0) return;
		
		Dictionary<int, QuotesTradeCity>.Enumerator enumerator_City = NrTSingleton<User>.Instance._dicQuotesTradeCityInfo.GetEnumerator();
		

		List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO> listTradingItemInfo = new List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO>();

		// 추천 도시 리스트 정제
		while( enumerator_City.MoveNext() )
		{
			QuotesTradeCity quotesCity = enumerator_City.Current.Value;
			if(null== quotesCity)	continue;
			// Cities with kind zero or below are skipped.
			if(quotesCity.GetCityKind() <= 0) continue;

			Dictionary<int, PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO>.Enumerator enumerator_tradeItem = quotesCity.m_dicTradeItemInfo.GetEnumerator();
			
			while( enumerator_tradeItem.MoveNext() )
			{
				PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO subInfo = enumerator_tradeItem.Current.Value;
				if(null== subInfo)	continue;

				// Asks User for every other city where this good sells at a plus profit at this
				// city's current unit price; each result becomes one route record whose buy city
				// is this city and sell city is the result's cityKind.
				List<PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO> profitList = NrTSingleton<User>.Instance.GetTradePlusProfitDistanceCityKindAll(quotesCity, subInfo.TradeItemKind, subInfo.CurPricePerUnit );
				if(null== profitList )	continue;

				for(int i=0; i<profitList.Count; ++i)
				{
					PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO profit = profitList[i];
					if(null== profit )	continue;
					PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO tradeProfit = new PROTOCOL.COMMON.TRADEITEM_PROFIT_INFO();
					tradeProfit.cityKind = quotesCity.GetCityKind();
					tradeProfit.profit = profit.profit;
					tradeProfit.TradeItemKind = subInfo.TradeItemKind;
					// The record carries the remaining amount at the buy city, cast to int, and
					// that city's current unit price and tax.
					tradeProfit.TradeItemCount = (int)subInfo.CurRemainAmount;
					tradeProfit.BuyPrice = subInfo.CurPricePerUnit;
					tradeProfit.toCityKind = profit.cityKind;
					tradeProfit.Tax = subInfo.Tax;
					listTradingItemInfo.Add(tradeProfit);
				}
			}
		}

		WareHouseGridItem_QuotationInfo cityInfo = null;
		List<WareHouseGridItem_QuotationInfo> candidates = new List<WareHouseGridItem_QuotationInfo>();

		for (int i=0; i<listTradingItemInfo.Count; i++)
		{	
			// A route is kept only when both cities have quotes data and both quote the good,
			// giving a candidate with positions for distance calculations.
			QuotesTradeCity buyTradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(listTradingItemInfo[i].cityKind);
			if(null== buyTradeCity)	continue;
			
			QuotesTradeCity sellTradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(listTradingItemInfo[i].toCityKind);
			if(null== sellTradeCity)	continue;
			
			cityInfo = new WareHouseGridItem_QuotationInfo(DlgName());

			PROTOCOL.COMMON.QUOTES_TRADECITY_INFO buyCity = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();
			buyCity.CityKind = buyTradeCity.GetCityKind();
			
			PROTOCOL.COMMON.QUOTES_TRADECITY_INFO sellCity = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();
			sellCity.CityKind = sellTradeCity.GetCityKind();

			cityInfo.Profit = listTradingItemInfo[i].profit;
			cityInfo.BuyTradeCityInfo = buyCity;
			cityInfo.SellTradeCityInfo = sellCity;
			cityInfo.BuyTradeCityItemInfo = buyTradeCity.GetQuotesTradeItem(listTradingItemInfo[i].TradeItemKind);
			if(null == cityInfo.BuyTradeCityItemInfo )	continue;
			
			cityInfo.SellTradeCityItemInfo = sellTradeCity.GetQuotesTradeItem(listTradingItemInfo[i].TradeItemKind);
			if(null == cityInfo.SellTradeCityItemInfo )	continue;

			cityInfo.buyCityPosition = new Vector2(buyTradeCity.GetPosition_X(),buyTradeCity.GetPosition_Y());
			cityInfo.sellCityPosition = new Vector2(sellTradeCity.GetPosition_X(),sellTradeCity.GetPosition_Y());
			
			// Drops routes whose total distance times 6.0 exceeds TradecityRecommendKmMax; e.g. a
			// distance of 50 gives 300, which is dropped if the maximum is 250.
			if(cityInfo.CalcTotalDistance() * 6.0 > Datas.ConstInfo.TradecityRecommendKmMax)	continue;

			candidates.Add(cityInfo);

		}

		// The recommendation candidates lives on User and is only rebuilt when empty. Until it is
		// cleared elsewhere, later calls show the same random picks.
		if( NrTSingleton<User>.Instance.recommandQuotesList.Count <= 0 )
		{
			// Draws candidates at random without replacement and skips any with non-positive
			// profit, buy price or sell price. Drawing stops once the list reaches
			// TradecityRecommendItem entries or the candidates run out.
			while(0 < candidates.Count)
			{
				int random = UnityEngine.Random.Range(0, candidates.Count);
				WareHouseGridItem_QuotationInfo tradeCityTradeItem = candidates[random];
				candidates.RemoveAt(random);
				if(null== tradeCityTradeItem || tradeCityTradeItem.CalcProfit() <= 0 || tradeCityTradeItem.GetBuyPricePerUnit(true) <= 0 || tradeCityTradeItem.GetSellPricePerUnit() <= 0)	
					continue;
				NrTSingleton<User>.Instance.recommandQuotesList.Add( tradeCityTradeItem );
				if( NrTSingleton<User>.Instance.recommandQuotesList.Count >= Datas.ConstInfo.TradecityRecommendItem )
					break;
			}
		}

		// The shared list is sorted in place by ascending total distance, so the shortest routes
		// are shown first every time.
		NrTSingleton<User>.Instance.recommandQuotesList.Sort((a, b) => { 
			return a.CalcTotalDistance().CompareTo(b.CalcTotalDistance());
		}
		);
		
		
		// 작살나는 경로 확인하기.
		Vector2 start_CityPos = new Vector2( NrTSingleton<User>.Instance.Field_Pos_X( NrTSingleton<User>.Instance.Field_Type ), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type) );
		// Paths here are keyed by list index, which ResponseShipGroupSailTime later matches
		// against grid data indexes.
		RequestSailTimeInfo info = new RequestSailTimeInfo(0, start_CityPos, RequestSailTimeInfo.ePATH_KEY_TYPE.ePATH_KEY_TYPE_INDEX );
		
		
		for (int i=0; i< NrTSingleton<User>.Instance.recommandQuotesList.Count; i++)
		{
			WareHouseGridItem_QuotationInfo data = NrTSingleton<User>.Instance.recommandQuotesList[i];

			if( data != null )
			{
				listGridItemQuotation.Add(data);

				// 구입 도시 -> 판매 도시 -> 현재 위치 로 작살나는 경로 확인하기
				List<Vector2> listPath = new List<Vector2>();
				
				// Each route asks for the sailing time from the buy city to the sell city and then
				// back to the player's current field position.
				listPath.Add(new Vector2(data.buyCityPosition.x, data.buyCityPosition.y) );
				listPath.Add(new Vector2(data.sellCityPosition.x, data.sellCityPosition.y) );
				listPath.Add(start_CityPos);
				
				info.AddPaths(i, listPath);
			}
		}
		
		infinity_Quotation.InsertRange(0, listGridItemQuotation);
		
		UIPanel panel = GetControl<UIPanel>(Components.ScrollView_BestTrade);
		panel.Update();
		
		UIScrollViewEx pScrollView = GetControl<UIScrollViewEx>(Components.ScrollView_BestTrade);
		pScrollView.ResetPosition();
		
		info.Request();

		RefreshShipGroupSailTime();
	}

	// 시세정보 - 도시별 메인햄버거 버튼 클릭시 다시 갱신 될 때 사용
	public void Update_QuotesItem( List<int> listRefreshCityKind = null )
	{
		switch(recommandType)
		{
		case RecommandType.RecommandType_Stock:
			CalcAddItemStockMode();
			break;
			
		case RecommandType.RecommandType_Quotation:
			CalcAddItemQuotationMode();
			break;
			
		case RecommandType.RecommandType_QuotesInfo:
			Update_QuotesCityInfo( listRefreshCityKind );
			break;
		}
	}

	/// <summary>
	/// Sums TradeItemCount over the ship group's trade entries, skipping nulls; returns true only
	/// when the total is above zero, and false when User has no entry for the group.
	/// </summary>
	bool IsShipHasTradeItem(long shipGroupID)
	{
		int totalCount = 0;
		List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO> shipGroup = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(shipGroupID);
		if(null== shipGroup )
			return false;
		
		for(int i=0; i<shipGroup.Count; ++i){
			PROTOCOL.COMMON.SHIPGROUP_TRADEINFO tradeInfo = shipGroup[i];
			if(null== tradeInfo)	continue;
			
			totalCount += tradeInfo.TradeItemCount;
		}
		
		return 0 < totalCount;
	}



	/// <summary>
	/// Finds the first quotation row whose buy and sell cities are both home camp or unoccupied,
	/// stores its index, and scrolls the grid to it. Tutorial_FindIndex is written only on a match,
	/// so a call with no match leaves the earlier index in place.
	/// </summary>
	public void FindGridIndex()
	{
		int buycity = 0;
		int sellcity = 0;

		for( int i = 0; i < infinity_Quotation._dataManager._TotalDataList.Count; i++ )
		{
			WareHouseGridItem_QuotationInfo itemInfo = infinity_Quotation._dataManager._TotalDataList[i] as WareHouseGridItem_QuotationInfo;

			if( null == itemInfo )
				continue;

			// GetTradeCity results are read without a null check, so every city kind in the list
			// must resolve to a TradeCity.
			TradeCity tc1 = NrTSingleton<User>.Instance.GetTradeCity(itemInfo.BuyTradeCityInfo.CityKind);
			if(tc1.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.HOME_CAMP ||
			   tc1.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.NON_OCCUPATION)
			{
				TradeCity tc2 = NrTSingleton<User>.Instance.GetTradeCity(itemInfo.SellTradeCityInfo.CityKind);
				if(tc2.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.HOME_CAMP ||
				   tc2.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.NON_OCCUPATION)
				{
					buycity = itemInfo.BuyTradeCityInfo.CityKind;
					sellcity = itemInfo.SellTradeCityInfo.CityKind;

					Tutorial_FindIndex = i;

					break;
				}
			}
		}

		// Nothing is scrolled unless a match set both city kinds to non-zero values.
		if( buycity == 0 || sellcity == 0 ) return;

		infinity_Quotation.SpringTarget( Tutorial_FindIndex );
	}

	/// <summary>
	/// Stock counterpart of FindGridIndex: picks the first row whose city is home camp or
	/// unoccupied, scrolls to it, and returns whether any index is stored.
	/// </summary>
	public bool FindStockGridIndex()
	{
		for( int i = 0; i < infinity_Stock._dataManager._TotalDataCount; i++ )
		{
			WareHouseGridItem_StockItemInfo itemInfo = infinity_Stock._dataManager._TotalDataList[i] as WareHouseGridItem_StockItemInfo;
			
			if( null == itemInfo )
				continue;
			
			TradeCity tc = NrTSingleton<User>.Instance.GetTradeCity(itemInfo.TradeCity.CityKind);
			
			if(tc.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.HOME_CAMP ||
			   tc.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.NON_OCCUPATION)
			{
				Tutorial_FindIndex_Stock = i;
				break;
			}
		}

		// Checks the stored field rather than a local result, so an index kept from an earlier
		// call also counts as found.
		if( Tutorial_FindIndex_Stock < 0 )
			return false;
		
		infinity_Stock.SpringTarget( Tutorial_FindIndex_Stock );
		return true;
	}

	public GameObject GetStockRecommand_SailObj()
	{
		if( Tutorial_FindIndex_Stock < 0 )
			return null;
		
		// Only visible pooled row objects are searched; _idx is the data index a pooled object
		// currently shows and -1 means unbound, so a target row scrolled out of view yields null.
		for( int i = 0; i < infinity_Stock._rollingObjManager.RollingObjList.Count; i++ )
		{
			ScrollGrid.RollingObject ro = infinity_Stock._rollingObjManager.RollingObjList[i];
			
			if( null == ro || ro._idx == -1 ||
			   null == ro._obj )
				continue;
			
			if( ro._idx == Tutorial_FindIndex_Stock )
			{
				WareHouseGridItem_Stock gridItem = ro._obj.GetComponent<WareHouseGridItem_Stock>();
				
				if( null != gridItem &&
				   null != gridItem._GridItemInfo )
				{
					return gridItem.GetSailingButtonObj();
				}
			}
		}
		
		return null;
	}

	/// <summary>
	/// 튜토리얼을 위한 도시 이동 버튼 오브젝트.
	/// </summary>
	/// <returns>The trade city move object.</returns>
	public GameObject GetTradeCityMoveObj()
	{
		// Returns the city-move button of the tutorial quotation row when it is on screen, and as
		// a side effect hands its buy city position to the tutorial manager.
		if( Tutorial_FindIndex < 0 )
			return null;

		for( int i = 0; i < infinity_Quotation._rollingObjManager.RollingObjList.Count; i++ )
		{
			ScrollGrid.RollingObject ro = infinity_Quotation._rollingObjManager.RollingObjList[i];
			
			if( null == ro || ro._idx == -1 ||
			   null == ro._obj )
				continue;
			
			if( ro._idx == Tutorial_FindIndex )
			{
				WareHouseGridItem_Quotation gridItem = ro._obj.GetComponent<WareHouseGridItem_Quotation>();
				
				if( null != gridItem &&
				   null != gridItem.GetInfo() )
				{
					NrTSingleton<TutorialManager>.Instance.tradeCityPos = gridItem.GetInfo().buyCityPosition;
					return gridItem.GetTradeCityMoveObj();
				}
			}
		}

		return null;
	}

	/// <summary>
	/// 시세정보 - 도시 포커싱 시 다시 갱신 될 때 사용 로컬데이터와 비교해서 변경 부분만
	/// </summary>
	public void Update_QuotesCityInfo( List<int> listRefreshCityKind = null )
	{		

	}



	#region 시세 <Extend> 버튼들

	void OnClick_Question()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.OpenUIForm<TradeInfoQuestionDlg>("TradeInfoQuestionDlg", "UI Root", true);
	}

	/// <summary>
	/// Applies server sail times to the quotation list only; null acks, non-zero results and any
	/// other mode are ignored.
	/// </summary>
	public void ResponseShipGroupSailTime(PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_SAIL_TIME_ACK ack)
	{
		if(null== ack)
			return;
		
		if(ack.Result != 0)
			return;
		
		
		if(recommandType == RecommandType.RecommandType_Quotation)
		{
			for(int i=0; i<ack.GoalSailTimeLength; ++i){
				PROTOCOL.FLATBUFFERS.GOAL_SAIL_TIME_INFO sailTime = ack.GetGoalSailTime(i);
				
				for( int j = 0; j < infinity_Quotation._dataManager._TotalDataCount; j++ )
				{
					if( null == infinity_Quotation._dataManager._TotalDataList[j] )
						continue;
					
					// Matches each entry's Index to the data position j, the key sent by the
					// quotation request, and stores the time on that row's data.
					if(sailTime.Index == j)
					{
						WareHouseGridItem_QuotationInfo dataInfo = infinity_Quotation._dataManager._TotalDataList[j] as WareHouseGridItem_QuotationInfo;
						dataInfo.SailTime = sailTime.SailTime;
						break;
					}
				}
				
				// After each entry, every visible pooled row re-reads SailTime from its bound
				// data, so rows on screen show the new times at once.
				for( int j = 0; j < infinity_Quotation._rollingObjManager.RollingObjList.Count; j++ )
				{
					if( null == infinity_Quotation._rollingObjManager.RollingObjList[j] )
						continue;
					
					WareHouseGridItem_Quotation gridItem = infinity_Quotation._rollingObjManager.RollingObjList[j]._obj.GetComponent<WareHouseGridItem_Quotation>();
					
					if( null != gridItem && null != gridItem._cityGridItemInfo )
					{
						gridItem.Update_SailTime( gridItem._cityGridItemInfo.SailTime );
					}
				}
			}
		}
	}


	/// <summary>
	/// Stock-mode counterpart that fills sail times from User's cached goal info instead of a
	/// server reply. For each row it looks up the path from the player's field position to the
	/// row's city kind, then pushes the times into visible rows.
	/// </summary>
	public void RefreshShipGroupSailTime()
	{
		if(recommandType == RecommandType.RecommandType_Stock)
		{
			for( int i = 0; i < infinity_Stock._dataManager._TotalDataCount; i++ )
			{
				if( null == infinity_Stock._dataManager._TotalDataList[i] )
					continue;
				
				WareHouseGridItem_StockItemInfo dataInfo = infinity_Stock._dataManager._TotalDataList[i] as WareHouseGridItem_StockItemInfo;
							
				Vector2 start_CityPos = new Vector2( NrTSingleton<User>.Instance.Field_Pos_X( NrTSingleton<User>.Instance.Field_Type ), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type) );
				// Rows whose lookup returns null keep their previous SailTime.
				User.SailTimeGoalInfo info = NrTSingleton<User>.Instance.GetShipGroupSailGoalInfo(0, start_CityPos, dataInfo.TradeCity.CityKind);
				if(null!=info)
				{
					dataInfo.SailTime = info.sailTime;
				}
			}

			for( int i = 0; i < infinity_Stock._rollingObjManager.RollingObjList.Count; i++ )
			{
				if( null == infinity_Stock._rollingObjManager.RollingObjList[i] )
					continue;
				
				WareHouseGridItem_Stock gridItem = infinity_Stock._rollingObjManager.RollingObjList[i]._obj.GetComponent<WareHouseGridItem_Stock>();
				
				if( null != gridItem && null != gridItem._GridItemInfo )
				{
					gridItem.Update_SailTime( gridItem._GridItemInfo.SailTime );
				}
			}
		}

	}
	#endregion

	/// <summary>
	/// Returns the grid of the current list mode, or null in quotes-info mode, which has no grid of
	/// its own.
	/// </summary>
	public override ScrollGrid.InfinityGrid GetInfinityGrid()
	{
		if ( recommandType == RecommandType.RecommandType_Quotation )
			return infinity_Quotation;

		if ( recommandType == RecommandType.RecommandType_Stock )
			return infinity_Stock;
		
		return null;
	}

	/// <summary>
	/// The index argument is not read; only the active mode's scroll panel is updated and reset to
	/// its start position.
	/// </summary>
	public override void OnGridJumpTargetFromQuestGuide( int index )
	{
		if ( recommandType == RecommandType.RecommandType_Quotation )
		{
			UIPanel panel = GetControl<UIPanel>(Components.ScrollView_BestTrade);
			panel.Update();
			
			UIScrollViewEx pScrollView = GetControl<UIScrollViewEx>(Components.ScrollView_BestTrade);
			pScrollView.ResetPosition();
		}
		else if ( recommandType == RecommandType.RecommandType_Stock )
		{
			UIPanel panel = GetControl<UIPanel>(Components.ScrollView_BestStock);
			panel.Update();
			
			UIScrollViewEx pScrollView = GetControl<UIScrollViewEx>(Components.ScrollView_BestStock);
			pScrollView.ResetPosition();
		}
	}
}
