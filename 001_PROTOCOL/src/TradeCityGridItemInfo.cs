/*
 * Holds one row of the trade city lobby, built either for buying from a TRADEITEM_INFO or for
 * selling from a ship group's SHIPGROUP_TRADEINFO. Both constructors look up the city and item
 * table rows and the guild occupying the city, which stays 0 when the player has no such city. The
 * price methods pass the stored tax to the User's price rules. The buy price reads TradeItemInfo
 * and the sell price reads ShipGroupTradeInfo, and each of these is set by only one constructor.
 */
using UnityEngine;
using PROTOCOL.COMMON;
using DEFINE;
using Datas;


public class TradeCityGridItemInfo : InfinityGridItemInfo
{

	public TradeCityLobbyDlg.TabType TabType = TradeCityLobbyDlg.TabType.TabType_Buy;
	public int TradeCityKind;
	public long TradeCityOccupationGuildID;
	public TRADEITEM_INFO TradeItemInfo;
	public SHIPGROUP_TRADEINFO ShipGroupTradeInfo;
	public float SliderValue;
	public long tradeID;
	public int ItemCount;
	public int CurRemainAmount;
	public TradeCityGridItemInfo.VoidDelegate Update_ProfitAndSpendSilever;
	public TradeCityQuotes tradeCityQuotes;

	public TradecityInfoData TradeCityDataInfo;  //테이블 정보
	public TradeitemInfoData TradeItemDataInfo;  //테이블 정보

	public int maxFreight; //적재량
	public int curShipGroupFreight; //현재 남은 적재량

	public int tradeItemTax;  //수수료

	//AutomaticRegistration.cs에서 추천, 수동인지 판단
	public bool bRecommand;
	public string FormName;

	public TradeCityGridItemInfo(int pTradeCityKind, TRADEITEM_INFO pTradeItemInfo, TradeCityLobbyDlg.TabType pTabType, string formName, TradeCityGridItemInfo.VoidDelegate pUpdate = null, long TradeID = 0)
	{
		TradeCityKind = pTradeCityKind;
		TradeItemInfo = pTradeItemInfo;
		// ItemCount is the player's chosen amount and starts at 0. CurRemainAmount takes the
		// market's remaining stock.
		ItemCount = 0;
		CurRemainAmount = (int)pTradeItemInfo.CurRemainAmount;
		TabType = pTabType;
		Update_ProfitAndSpendSilever = pUpdate;
		tradeID = TradeID;
		FormName = formName;
		
		// On the buy side the tax comes from the item info itself.
		tradeItemTax = TradeItemInfo.Tax;

		TradeCityDataInfo = TradecityInfo.Find(TradeCityKind);
		TradeItemDataInfo = TradeitemInfo.Find(TradeItemInfo.ItemKind);
		
		TradeCityOccupationGuildID = 0L;
		{
			TradeCity TradeCityInst = NrTSingleton<User>.Instance.GetTradeCity(TradeCityKind);
			if (TradeCityInst != null)
				TradeCityOccupationGuildID = TradeCityInst.OccupationGuildID;
		}
	}
	

	/// <summary>
	/// Sell-side constructor. The tax is passed in, and CurRemainAmount keeps its default; the
	/// lobby names the form (FormName) after it.
	/// </summary>
	public TradeCityGridItemInfo(int pTradeCityKind, SHIPGROUP_TRADEINFO pShipGroupTradeInfo, TradeCityLobbyDlg.TabType pTabType, int tax, TradeCityGridItemInfo.VoidDelegate pUpdate = null, long TradeID = 0)
	{
		TradeCityKind = pTradeCityKind;
		ShipGroupTradeInfo = pShipGroupTradeInfo;
		ItemCount = 0;
		TabType = pTabType;
		Update_ProfitAndSpendSilever = pUpdate;
		tradeID = TradeID;
		tradeItemTax = tax;

		TradeCityDataInfo = TradecityInfo.Find(TradeCityKind);
		TradeItemDataInfo = TradeitemInfo.Find(ShipGroupTradeInfo.TradeItemKind);
		
		TradeCityOccupationGuildID = 0L;
		{
			TradeCity TradeCityInst = NrTSingleton<User>.Instance.GetTradeCity(TradeCityKind);
			if (TradeCityInst != null)
				TradeCityOccupationGuildID = TradeCityInst.OccupationGuildID;
		}
	}

	public int GetBuyPricePerUnit(bool isCalculateTaxFree = true)
	{
		return NrTSingleton<User>.Instance.GetTradeItemBuyPrice(TradeCityKind, TradeItemInfo.CurPricePerUnit, tradeItemTax, isCalculateTaxFree);
	}


	public int GetSellPricePerUnit()
	{
		return NrTSingleton<User>.Instance.GetTradeItemSellPrice(TradeCityKind, ShipGroupTradeInfo.m_i64TradeCityPricePerUnit, tradeItemTax); ;
	}


	/// <summary>
	/// Gives the cargo volume in use. Sell rows count everything on the ship group, while buy rows
	/// count only the chosen ItemCount. For example, 12 units of volume 2.5 give 30. Other tab
	/// types give 0.
	/// </summary>
	public float GetCurAmonut()
	{
		float CurAmonut = 0f;
		if (TabType == TradeCityLobbyDlg.TabType.TabType_Sell )
		{
			CurAmonut = ShipGroupTradeInfo.TradeItemCount * TradeItemDataInfo.Volume;
		}
		else if (TabType == TradeCityLobbyDlg.TabType.TabType_Buy )
		{
			CurAmonut = ItemCount * TradeItemDataInfo.Volume;
		}

		return CurAmonut;
	}
	/// <summary>
	/// Reads ShipGroupTradeInfo, which only the sell-side constructor sets.
	/// </summary>
	public void SellTradeItem_AllSelect()
	{
		//전체선택 o.
		ItemCount = ShipGroupTradeInfo.TradeItemCount;
	}

	/// <summary>
	/// A parameterless callback type, used for Update_ProfitAndSpendSilever.
	/// </summary>
	public delegate void VoidDelegate();
}
