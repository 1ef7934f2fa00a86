/*
 * Builds one row of a trade recommendation list. The info class holds a city quote, an item quote,
 * a refresh time, the city's map position and a stored buy price, and from these it works out a
 * sell price in that city and a percentage profit. SetInfo looks up item and city data and fills
 * in the names, icon, quantity, prices, coordinates, refresh time, a profit label and the
 * distance. The coordinate button closes the UI forms and moves the user to the city.
 */
using UnityEngine;
using PROTOCOL;
using ValtaNix;

/// <summary>
/// 교역시 추천정보
/// </summary>
public class ExtWindowItem_TradeCityRecommandInfo : ExtensionWindowItemInfo
{
    public PROTOCOL.COMMON.QUOTES_TRADECITY_INFO TradeCity = new PROTOCOL.COMMON.QUOTES_TRADECITY_INFO();
	public PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO TradeItem = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();

	public long RefreshTime = 0;

    public Vector2 cityPosition = Vector2.zero;
    public float TradeTax = 0f;
    public float Profit = 0f;
    public int TradeItemCount = 0;
    public long BuyPrice = 0;
    public Datas.TradecityInfoData TradeCityDataInfo = null;

    public int GetBuyPricePerUnit()
	{
		return (int)BuyPrice;
	}

    public int GetSellPricePerUnit()
    {
        int taxPercent = 0;

        if (TradeCity == null)
        {
            return 0;
        }

        // TradeCityDataInfo is looked up only when missing and then kept on the info, because the
        // buff tax below reads its Tax.
        if (TradeCityDataInfo == null)
        {
            TradeCityDataInfo = Datas.TradecityInfo.Find(TradeCity.CityKind);
        }

        // taxPercent holds the city kind, which is the key passed to GetTradeCity.
        taxPercent = TradeCity.CityKind;

        // judgeML is the share of the unit price given by the buff manager's total for stat 5100,
        // based on the city's Tax, e.g. a unit price of 1000 and a total of 5 give 50.
        int judgeML = Mathf.RoundToInt(TradeItem.CurPricePerUnit * (float)(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(5100, TradeCityDataInfo.Tax, new GameLogic.BuffEx.BuffCondition()) * 0.01f));

        int occupationTax = 0;
        TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(taxPercent);

        if (tradeCity != null)
        {
            occupationTax = Mathf.RoundToInt(TradeItem.CurPricePerUnit * (float)tradeCity.GetOccupationTax(TradeItem.Tax) * 0.01f);

            // Occupation tax counts only while a guild holds the city; with no guild it drops to
            // 0.
            if (tradeCity.OccupationGuildID <= 0)
                occupationTax = 0;
        }

        // Both deductions come off the quoted unit price, e.g. 1000 - (30 + 50) = 920.
        long pricePerUnit = Mathf.RoundToInt(TradeItem.CurPricePerUnit - (occupationTax + judgeML));

        long result = pricePerUnit;

        if (result <= 0)
            return 0;

        return (int)result;
    }

    public int CalcProfit()
    {
        long buy = GetBuyPricePerUnit();
        long sell = GetSellPricePerUnit();

        // Profit is a rounded percentage of the buy price, e.g. buy 800 and sell 920 give 15.
        int result = Mathf.RoundToInt((float)(sell - buy) / (float)buy * 100);

        return result;
    }
}

/// <summary>
/// 창고에 있는 교역힛템 추천 리스트 .
/// </summary>
public class ExtWindowItem_TradeCityRecommand : ExtensionWindowItem
{
	public enum Components
	{
		Label_Itemname01,				// 아이템 이름
		Sprite_Itemicon01,				// 아이템 아이콘
		Label_Quantity,					// 아이템 갯수
		Label_BuyPrice,					// 아이템 판매가.
		Label_Cityname,					// 아이템 거래 도시이름
		Label_SellPrice,				// 거래도시에서의 판매가.
		Button_Coordinate,				// 좌표이동 버튼
		Label_Coordinate,				// 도시의 좌표.
		Label_Time,						// 갱신시간 표기
		Label_Profit,					// 이득.
		Label_Movedistance,				// 거리.
        Sprite_ProfitIcon,              // 상승부분 표지.
    }

	public ExtWindowItem_TradeCityRecommandInfo _GridItemInfo = null;
	private ExtWindowItem_TradeCityRecommandInfo info = null;

	public ExtWindowItem_TradeCityRecommand()
	{
	}

	public ExtWindowItem_TradeCityRecommandInfo Info
	{
		get
		{
			return info;
		}
	}

	public override void BindControls()
	{
		base.BindControls();

		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Coordinate, MoveTradeCity);
	}

	public override void SetInfo(ExtensionWindowItemInfo pInfo)
	{
		base.SetInfo(pInfo);

		// The info is stored before the _GridItemInfo check, so Info and MoveTradeCity can still
		// use it when the row is left unfilled.
		info = (ExtWindowItem_TradeCityRecommandInfo)pInfo;

		if(_GridItemInfo == null)
		{
			return;
		}

		info.TradeCityDataInfo = Datas.TradecityInfo.Find(info.TradeCity.CityKind);

		Datas.TradecityInfoData tradeCityInfo = Datas.TradecityInfo.Find(info.TradeCity.CityKind);
		if(tradeCityInfo == null)
		{
			return;
		}
		
		Datas.TradeitemInfoData tradeItemData = Datas.TradeitemInfo.Find(info.TradeItem.TradeItemKind);
		if(tradeItemData == null)
		{
			return;
		}
		
		// 아이템 이름
		SetText(Components.Label_Itemname01, string.Format("{0}", NTextManager.Instance.GetText(tradeItemData.Name)));
		// 아이템 아이콘
		SetSprite(Components.Sprite_Itemicon01, tradeItemData.Icon);
		
		// 갯수
		SetText(Components.Label_Quantity, string.Format("{0}", info.TradeItemCount));
		SetText(Components.Label_BuyPrice, string.Format("{0}", info.GetBuyPricePerUnit()));
		SetText(Components.Label_Cityname, string.Format("{0}", NTextManager.Instance.GetText(tradeCityInfo.Name)));

		SetText(Components.Label_SellPrice, string.Format("{0}", info.GetSellPricePerUnit()));

		SetText(Components.Label_Coordinate, string.Format("{0},{1}", info.cityPosition.x, info.cityPosition.y));

		SetText(Components.Label_Time, string.Format("{0}", PublicUIMethod.GetRelativeTimeString(info.RefreshTime)));

        int profit = info.CalcProfit();

        // Each sign gets its own NGUI colour tag and icon sprite; at zero the sprite name is
        // empty.
        if (profit < 0)
        {
            SetText(Components.Label_Profit, string.Format("[FF6A4C]{0}%[-]", profit));
            SetSprite(Components.Sprite_ProfitIcon, "Profit_Down");
        }
        else if (profit > 0)
        {
            SetText(Components.Label_Profit, string.Format("[A5E945]{0}%[-]", profit));
            SetSprite(Components.Sprite_ProfitIcon, "Profit_Up");
        }
        else
        {
            SetText(Components.Label_Profit, string.Format("[FFFFFF]{0}%[-]", profit));
            SetSprite(Components.Sprite_ProfitIcon, "");
        }

		// The distance runs from the user's position on the current field type to the city, is
		// truncated to an int by CalcDistance and is followed by the kilometre unit string.
		SetText(Components.Label_Movedistance, string.Format("{0}{1}", CalcDistance(new UnityEngine.Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type)), info.cityPosition),PublicUIMethod.GetKilometerString()));
	}

	private void MoveTradeCity()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);

		// All UI forms are popped before the user is moved; the city's x/y map position becomes
		// x/z in world space with a height of 0.
		UIFormManager.Instance.Pop_UI_All();

		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(info.cityPosition.x, 0, info.cityPosition.y));
	}

	//현재 위치에서 해당 도시까지의 거리 .
	public int CalcDistance(Vector2 startPosition, Vector2 endPosition)
	{
		// The cast truncates, so a distance of 12.9 shows as 12.
		return (int)Vector2.Distance(endPosition, startPosition);
	}
}
