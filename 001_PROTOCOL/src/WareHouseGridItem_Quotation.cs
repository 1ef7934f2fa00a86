/*
 * Builds and shows trade quotations, each pairing an item bought in one city with its sale in
 * another. WareHouseGridItem_QuotationInfo holds the two city and item records, the city positions
 * and the sail time, and derives per-unit prices, profit percent and route distances from the
 * user's current state. WareHouseGridItem_Quotation is the grid row. Its SetGridData reads that
 * info from slot 1 of the payload, fills names, prices, distances, profit and sail time, and keeps
 * the info in _cityGridItemInfo so the buttons can move the user to either city or open the
 * freight dialog for the buy city.
 */
using Datas;
using System;
using UnityEngine;
using static WareHouseGridItem_Quotation;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using ValtaNix;

/// <summary>
/// 견적정보 그리드 정보.
/// </summary>
public class WareHouseGridItem_QuotationInfo : InfinityGridItemInfo
{
    /// <summary> 구매 도시. </summary>
    public PROTOCOL.COMMON.QUOTES_TRADECITY_INFO BuyTradeCityInfo = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();
    /// <summary> 판매 도시. </summary>
    public PROTOCOL.COMMON.QUOTES_TRADECITY_INFO SellTradeCityInfo = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();
    /// <summary> 구매 아이템. </summary>
    public PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO BuyTradeCityItemInfo = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();
    /// <summary> 판매 아이템. </summary>
    public PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO SellTradeCityItemInfo = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();

    /// <summary>
    /// Form name later handed to HelpFormManager.SetHelpToolTip when the row is filled.
    /// </summary>
    public string FormName = string.Empty;

    /// <summary> 소요시간(분) </summary>
    public int SailTime;

    public float Profit;
    /// <summary>
    /// World-map positions of the two cities; the distance methods and the move buttons read them,
    /// and they stay at the origin until set.
    /// </summary>
    public Vector2 buyCityPosition = Vector2.zero;
    public Vector2 sellCityPosition = Vector2.zero;

    /// <summary> 생성자. </summary>
    /// <param name="FormName"></param>
    public WareHouseGridItem_QuotationInfo(string FormName)
    {
        this.FormName = FormName;
    }

    /// <summary> 수량 별 구매 가격을 반환한다. </summary>
    /// <param name="isCalculateTaxFree"></param>
    /// <returns></returns>
    public int GetBuyPricePerUnit(bool isCalculateTaxFree = true)
    {
        // The default true is passed through to User.GetTradeItemBuyPrice; CalcProfit and the buy
        // price label call this without arguments.
        return NrTSingleton<User>.Instance.GetTradeItemBuyPrice(BuyTradeCityInfo.CityKind, BuyTradeCityItemInfo.CurPricePerUnit, BuyTradeCityItemInfo.Tax, isCalculateTaxFree);
    }

    /// <summary> 수량 별 판매 가격을 반환한다. </summary>
    /// <returns></returns>
    public int GetSellPricePerUnit()
    {
		return NrTSingleton<User>.Instance.GetTradeItemSellPrice(SellTradeCityInfo.CityKind, SellTradeCityItemInfo.CurPricePerUnit, SellTradeCityItemInfo.Tax);
	}

	/// <summary> 이익률을 계산한다. </summary>
	/// <returns></returns>
	public int CalcProfit()
	{
		// (판매개당가격 - 구매개당가격) / 구매개당가격 * 100.
		long Buy = GetBuyPricePerUnit();
		long Sell = GetSellPricePerUnit();

		// Dividing in float keeps the fraction before rounding; for buy 200 and sell 250, (250 -
		// 200) / 200 * 100 gives 25.
		int Profit = (int)Math.Round((Sell - Buy) / (float)Buy * 100);
		return Profit;
	}

    /// <summary> 월드맵 원점에서 부터 견적 거리 계산. </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public double CalcTotalDistance(Vector2 pos)
    {
		// 현재 위치 -> 구매 -> 판매 -> 현재 위치 거리 계산.
		float CurToBuydDist = Vector2.Distance(pos, buyCityPosition);
		float BuyToSelldDist = Vector2.Distance(buyCityPosition, sellCityPosition);
		float SellToCurDist = Vector2.Distance(pos, sellCityPosition);

		// The tour is current position to buy city, buy city to sell city, then sell city back, in
		// raw map units without the factor of 6 that the row's CalcDistance applies.
		return CurToBuydDist + BuyToSelldDist + SellToCurDist;
	}

    /// <summary> 개인 월드맵 원점에서 부터 견적 거리 계산. </summary>
    /// <returns></returns>
    public double CalcTotalDistance()
	{
		// 현재 개인 월드맵 위치.
		Vector2 pos = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));

		// 현재 위치 -> 구매 -> 판매 -> 현재 위치 거리 계산.
		float CurToBuydDist = Vector2.Distance(pos, buyCityPosition);
		float BuyToSelldDist = Vector2.Distance(buyCityPosition, sellCityPosition);
		float SellToCurDist = Vector2.Distance(pos, sellCityPosition);

		return CurToBuydDist + BuyToSelldDist + SellToCurDist;
	}

    /// <summary> 이익률을 이동 거리로 나눈 값을 계산한다. </summary>
    /// <returns></returns>
    public double CalcProfitDistance()
    {
		// (판매개당가격 - 구매개당가격) / 구매개당가격 * 100.
		long Buy = GetBuyPricePerUnit();
		long Sell = GetSellPricePerUnit();

		int Profit = (int)Math.Round((Sell - Buy) / (float)Buy * 100);

		// 현재 개인 월드맵 위치.
		Vector2 pos = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));

		// 현재 위치 -> 구매 -> 판매 -> 현재 위치 거리 계산.
		float CurToBuydDist = Vector2.Distance(pos, buyCityPosition);
		float BuyToSelldDist = Vector2.Distance(buyCityPosition, sellCityPosition);
		// This value is the sell-to-current leg plus the current-to-buy leg, not the return leg
		// alone.
		float SellToCurDist = Vector2.Distance(pos, sellCityPosition) + CurToBuydDist;

		float MinDist = BuyToSelldDist;

		// The divisor adds the current-to-buy leg to the smaller of the buy-to-sell leg and that
		// combined value.
		if (SellToCurDist < BuyToSelldDist)
			MinDist = SellToCurDist;

		// With position (0,0), buy city (3,4) and sell city (3,0), the legs are 5, 4 and 3 + 5 =
		// 8, so MinDist is 4 and a 25 percent profit gives 25 / 9 * 6, about 16.7. If all three
		// positions coincide, the divisor is 0 and double division yields infinity or NaN.
		double totalProfits = Profit / (double)(CurToBuydDist + MinDist) * 6;
		return totalProfits;
    }
}


/// <summary>
/// 견적 정보 그리드 아이템.
/// </summary>
public class WareHouseGridItem_Quotation : InfinityGridItem
{
    /// <summary> 컴포넌트. </summary>
	public enum Components
    {
		/// <summary>
		/// Each member names a widget bound by BindControl&lt;Components&gt;(); SetGridData,
		/// DetailTradeItemInfoList and the click handlers reach widgets only through these names.
		/// </summary>
		Label_CityItemname,
		Label_BuyCity,
		Label_SellCity,
		Label_CityTime,
		Label_ProfitNum_BestTrade,
		Button_CityMove,
		Sprite_Up_BestTrade,
		Sprite_Down_BestTrade,
		Sprite_RecommendItemIcon,
		Label_RecommendItemname,
		Label_BuyCityname,
		Label_BuyPrice,
		Button_Buy,
		Label_BuyLocation,
		Label_BuyDistance,
		Label_SellCityname_BestTrade,
		Label_SellPrice_BestTrade,
		Button_Sell_BestTrade,
		Label_SellLocation_BestTrade,
		Label_SellDistance_BestTrade,
		Label_Purchase,
		Label_Sale,
		Label_TotalDistance,
		Btn_Sailling_Buy,
		Label_TotalTimeTaken,
	}

	/// <summary> 정보. </summary>
	public WareHouseGridItem_QuotationInfo _cityGridItemInfo;

	/// <summary> 컨스트럭터. </summary>
	public WareHouseGridItem_Quotation()
    {
    }

    /// <summary> 컨트롤 바인딩. </summary>
	public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    /// <summary> 이벤트 바인딩. </summary>
	protected override void BindEvents()
	{
		base.BindEvents();

		// Button_Buy uses UIEventListener so its handler receives the clicked GameObject, whose
		// name goes to the tutorial step; the other two handlers take no arguments.
		UIEventListener.Get(GetGameObject(Components.Button_Buy)).onClick = MoveBuyTradeCity;
        BindEvent<UIButton>(Components.Button_Sell_BestTrade, MoveSellTradeCity);
        BindEvent<UIButton>(Components.Btn_Sailling_Buy, OnClick_Sailing);
    }

	/// <summary> 팝업 이벤트.</summary>
	/// <param name="pParams"></param>
	private void CloseExtension(params object[] pParams)
    {
	}

	/// <summary> 그리드 데이터를 세팅한다. </summary>
	/// <param name="obj"></param>
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		// Only slot 1 is read as the quotation info; if it holds another type the method returns,
		// the row keeps earlier text, and _cityGridItemInfo becomes null, so OnClick_Sailing and
		// Update_SailTime return early.
		_cityGridItemInfo = obj[1] as WareHouseGridItem_QuotationInfo;
		if (_cityGridItemInfo == null)
		{
			return;
		}

		TradecityInfoData tradecityInfoData_Buy = TradecityInfo.Find(_cityGridItemInfo.BuyTradeCityInfo.CityKind);
		TradecityInfoData tradecityInfoData_Sell = TradecityInfo.Find(_cityGridItemInfo.SellTradeCityInfo.CityKind);
		TradeitemInfoData tradeitemInfoData = Datas.TradeitemInfo.Find(_cityGridItemInfo.BuyTradeCityItemInfo.TradeItemKind);
		// A missing item record stops the fill before any label is set.
		if (tradeitemInfoData == null)
		{
			return;
		}

		SetText(Components.Label_CityItemname, string.Format("{0}", NTextManager.Instance.GetText(tradeitemInfoData.Name)));
		SetText(Components.Label_BuyCity, string.Format("{0}", NTextManager.Instance.GetText(tradecityInfoData_Buy.Name)));
		SetText(Components.Label_SellCity, string.Format("{0}", NTextManager.Instance.GetText(tradecityInfoData_Sell.Name)));

		SetText(Components.Label_Purchase, NTextManager.Instance.GetText("UI_TRADE_CITY_PURCHASE"));    // 구매
		SetText(Components.Label_Sale, NTextManager.Instance.GetText("UI_TRACE_CITY_SELL"));            // 판매

		// Fills the detail panel with the icon, both city names, taxed prices, positions and
		// distances from the user's field position.
		DetailTradeItemInfoList();

		// The sign of the rounded percent picks which arrow sprite shows; at 0 both arrows are
		// hidden.
		int Profit = _cityGridItemInfo.CalcProfit();
		GetGameObject(Components.Sprite_Down_BestTrade).SetActive(Profit < 0);
		GetGameObject(Components.Sprite_Up_BestTrade).SetActive(Profit > 0);

		// Negative and positive percents are wrapped in NGUI color tags of different colors, while
		// exactly 0 shows "-" through the price text format instead.
		if (Profit < 0)
		{
			// 이익률 음수 출력.
			SetText(Components.Label_ProfitNum_BestTrade, string.Format("[ff2626]{0}[-]", PublicUIMethod.ApplyPercentString(Profit.ToString())));         
		}
		else if (Profit > 0)
		{
			// 이익률 양수 출력.
			SetText(Components.Label_ProfitNum_BestTrade, string.Format("[26b7ff]{0}[-]", PublicUIMethod.ApplyPercentString(Profit.ToString())));
		}
		else
		{
			// 이익률 0일 경우 출력.
			SetText(Components.Label_ProfitNum_BestTrade, string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_PRICE"), "-"));
		}

		// SailTime is shown as stored, clamped to 0 if negative.
		Update_SailTime(_cityGridItemInfo.SailTime);

		// The tooltip is registered on this row's transform under the info's form name, pointing
		// up.
		HelpFormManager.SetHelpToolTip(_cityGridItemInfo.FormName, transform, (int)HelpFormManager.Direction.TOP);
	}

	/// <summary> 두 위치 사이의 거리를 계산한다. </summary>
	/// <param name="startPosition"></param>
	/// <param name="endPosition"></param>
	/// <returns></returns>
	public int CalcDistance(Vector2 startPosition, Vector2 endPosition)
	{
		// Scales by 6 and truncates toward zero, so points 10 units apart give 60; argument order
		// does not matter because distance is symmetric.
		return (int)(Vector2.Distance(endPosition, startPosition) * 6f);
	}

	/// <summary> 거래 구매 도시로 이동한다. </summary>
	/// <param name="sender"></param>
	private void MoveBuyTradeCity(GameObject sender)
    {
        // Reports this row's name and the clicked button's name to the tutorial for the trade city
        // step before moving.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY, this.name, sender.name);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // The map's 2D position becomes x and z of the move target with height 0, and Pop_UI_All
        // then closes the open forms.
        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(_cityGridItemInfo.buyCityPosition.x, 0, _cityGridItemInfo.buyCityPosition.y));
		UIFormManager.Instance.Pop_UI_All();
	}

	/// <summary> 거래 판매 도시로 이동한다. </summary>
	private void MoveSellTradeCity()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(_cityGridItemInfo.sellCityPosition.x, 0, _cityGridItemInfo.sellCityPosition.y));
		UIFormManager.Instance.Pop_UI_All();
	}

	/// <summary> 거래 아이템 리스트를 검색한다. </summary>
	private void DetailTradeItemInfoList()
	{
		TradecityInfoData tradecityInfoData_Buy = TradecityInfo.Find(_cityGridItemInfo.BuyTradeCityInfo.CityKind);
		TradecityInfoData tradecityInfoData_Sell = TradecityInfo.Find(_cityGridItemInfo.SellTradeCityInfo.CityKind);
		TradeitemInfoData tradeitemInfoData = Datas.TradeitemInfo.Find(_cityGridItemInfo.BuyTradeCityItemInfo.TradeItemKind);
		if (tradeitemInfoData == null)
		{
			return;
		}

		Vector2 pos = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));

		// Both distances start from the user's field position for the current field type.
		int dist_To_BuyPosition = CalcDistance(pos, _cityGridItemInfo.buyCityPosition);
		int dist_To_SellPosition = CalcDistance(pos, _cityGridItemInfo.sellCityPosition);

		// Each guild ID defaults to 0 when its city is not found, and feeds IsInGuild for the tax
		// marker next to that city's price.
		long taxManageGuildID_Buy = 0;
		TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(_cityGridItemInfo.BuyTradeCityInfo.CityKind);
		if (tradeCity != null)
			taxManageGuildID_Buy = tradeCity.OccupationGuildID;

		long taxManageGuildID_Sell = 0;
		tradeCity = NrTSingleton<User>.Instance.GetTradeCity(_cityGridItemInfo.SellTradeCityInfo.CityKind);
		if (tradeCity != null)
			taxManageGuildID_Sell = tradeCity.OccupationGuildID;

		SetSprite(Components.Sprite_RecommendItemIcon, tradeitemInfoData.Icon, false);
		SetText(Components.Label_RecommendItemname, string.Format("{0}", NTextManager.Instance.GetText(tradeitemInfoData.Name)));

		SetText(Components.Label_BuyCityname, string.Format("{0}", NTextManager.Instance.GetText(tradecityInfoData_Buy.Name)));
		SetText(Components.Label_BuyPrice, string.Format("{0}{1}", PublicUIMethod.ThousandSeparateString(_cityGridItemInfo.GetBuyPricePerUnit()), PublicUIMethod.GetTradeCityTaxString(_cityGridItemInfo.BuyTradeCityItemInfo.Tax, NrTSingleton<User>.Instance.IsInGuild(taxManageGuildID_Buy), true)));
		SetText(Components.Label_BuyLocation, string.Format("{0},{1}", _cityGridItemInfo.buyCityPosition.x, _cityGridItemInfo.buyCityPosition.y));
		// {0:#,##0} adds group separators and drops decimals, so 12345 becomes 12,345, followed by
		// the unit string.
		SetText(Components.Label_BuyDistance, string.Format("{0:#,##0}{1}", dist_To_BuyPosition, PublicUIMethod.GetKilometerString()));

		SetText(Components.Label_SellCityname_BestTrade, string.Format("{0}", NTextManager.Instance.GetText(tradecityInfoData_Sell.Name)));
		SetText(Components.Label_SellPrice_BestTrade, string.Format("{0}{1}", PublicUIMethod.ThousandSeparateString(_cityGridItemInfo.GetSellPricePerUnit()), PublicUIMethod.GetTradeCityTaxString(_cityGridItemInfo.SellTradeCityItemInfo.Tax, NrTSingleton<User>.Instance.IsInGuild(taxManageGuildID_Sell), true)));
		SetText(Components.Label_SellLocation_BestTrade, string.Format("{0},{1}", _cityGridItemInfo.sellCityPosition.x, _cityGridItemInfo.sellCityPosition.y));
		SetText(Components.Label_SellDistance_BestTrade, string.Format("{0:#,##0}{1}", dist_To_SellPosition, PublicUIMethod.GetKilometerString()));

		// The total adds three scaled legs, each truncated on its own, so it can differ slightly
		// from truncating the summed length; legs of 30, 24 and 18 give 72.
		int totalDistance = dist_To_BuyPosition + CalcDistance(_cityGridItemInfo.buyCityPosition, _cityGridItemInfo.sellCityPosition) + dist_To_SellPosition;
		SetText(Components.Label_TotalDistance, string.Format("{0:#,##0}{1}", totalDistance, PublicUIMethod.GetKilometerString()));
	}

    /// <summary> 선단 출항. </summary>
    private void OnClick_Sailing()
    {
	    PublicSoundMethod.PlayClickCommon();

	    int selectCityIndex = 0;

		if (null == _cityGridItemInfo)
		{
			return;
		}

		if (null == _cityGridItemInfo.BuyTradeCityInfo)
		{
			return;
		}

		if (0 > selectCityIndex)
		{
			return;
		}

	    // The fleet targets the buy city, identified by its CityKind.
	    selectCityIndex = _cityGridItemInfo.BuyTradeCityInfo.CityKind;

        // When this check fails for that city an alarm popup is shown and the war state is never
        // read.
        if (false == PublicMethod.Check_MyFieldWork_GotoOccupancy_TradeCity(selectCityIndex))
        {
	        string strMsg = NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_CITY");
	        PublicUIMethod.SetPopUpAlarmMsg(strMsg);
	        return;
        }

		TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityIndex);
		if (null != tradeCity)
		{
			// Sailing is allowed only when the city has no occupation activity or only an
			// announced one; any other state shows the city-war error, and a city unknown to the
			// user skips this check.
			if (DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_NONE != tradeCity.eOccupationState &&
				DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_ANNOUNCE != tradeCity.eOccupationState)
			{
				string strMsg = NTextManager.Instance.GetText("ERROR_TRADE_ANNOUNCE_CITY_WAR");
				PublicUIMethod.SetPopUpAlarmMsg(strMsg);
				return;
			}
		}

        var tradeCityExpeditionDlg = UIFormManager.Instance.GetUIForm<TradeCityFreightDlg>("TradeCityFreightDlg", "UI Root");
        if (null != tradeCityExpeditionDlg)
        {
            // The dialog gets the target city and ship group 0 before Open, so these fields must
            // be set first.
            tradeCityExpeditionDlg.selectCityKind	= selectCityIndex;
            tradeCityExpeditionDlg._tradeShipGroupID = 0;
	        tradeCityExpeditionDlg.Open();
		}
    }

    /// <summary> 출항 시간을 갱신한다. </summary>
    /// <param name="sailTime"></param>
    public void Update_SailTime(int sailTime)
    {
	    if (null == _cityGridItemInfo)
	    {
		    return;
	    }

	    // Negative times are clamped to 0 before formatting.
	    if (0 > sailTime)
		{
			sailTime = 0;
		}

		SetText(Components.Label_TotalTimeTaken, PublicMethod.TimeToString(sailTime));
	}

    /// <summary> 견적 도시 정보를 반환한다. </summary>
    /// <returns></returns>
    public WareHouseGridItem_QuotationInfo GetInfo()
    {
		return _cityGridItemInfo;
    }

    /// <summary> 구매 위치 게임 오브젝트를반환환다. </summary>
    /// <returns></returns>
    public GameObject GetTradeCityMoveObj() 
    {
	    // Returns the buy button's GameObject, the same object whose clicks go to
	    // MoveBuyTradeCity.
	    return GetControl<UIButton>(Components.Button_Buy).gameObject;
    }
}
