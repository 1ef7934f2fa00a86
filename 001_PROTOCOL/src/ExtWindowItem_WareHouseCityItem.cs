/*
 * Shows a trade item quote held in a warehouse. The info class wraps a QUOTES_TRADEITEM_INFO,
 * records the guild that occupies the item's city when it is built, and asks User for buy and sell
 * prices. SetInfo fills in the name and icon, and it shows quantity and both prices only when the
 * quote has a positive unit price.
 */
using UnityEngine;
using PROTOCOL;
using ValtaNix;

/// <summary>
/// 창고에 있는 교역힛템 리스트 정보 .
/// </summary>
public class ExtWindowItem_WareHouseCityItemInfo : ExtensionWindowItemInfo
{
	public PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO TradeItemInfo = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();
	public bool serverQuetes = false;
	public long TradeCityOccupationGuildID = 0;

	public ExtWindowItem_WareHouseCityItemInfo(PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO tradeItemInfo)
	{
		TradeItemInfo = tradeItemInfo;

		// This stays 0 when User has no trade city for the item's city kind; the value is read
		// once here and not refreshed later.
		TradeCityOccupationGuildID = 0;

		TradeCity tradeCtiy = NrTSingleton<User>.Instance.GetTradeCity(TradeItemInfo.CityKind);

		if(tradeCtiy != null)
		{
			TradeCityOccupationGuildID = tradeCtiy.OccupationGuildID;
		}
	}
	
	/// <summary>
	/// isCalculateTaxFree defaults to true and is passed unchanged to User.GetTradeItemBuyPrice
	/// along with the city kind, unit price and tax.
	/// </summary>
	public int GetBuyPricePerUnit(bool isCalculateTaxFree = true)
	{
		return NrTSingleton<User>.Instance.GetTradeItemBuyPrice(TradeItemInfo.CityKind, TradeItemInfo.CurPricePerUnit, TradeItemInfo.Tax, isCalculateTaxFree);
	}
	
	public int GetSellPricePerUnit()
	{	
        return NrTSingleton<User>.Instance.GetTradeItemSellPrice(TradeItemInfo.CityKind, TradeItemInfo.CurPricePerUnit, TradeItemInfo.Tax);
	}
}

/// <summary>
/// 창고에 있는 교역중인 아이템 도시 정보 
/// </summary>
public class ExtWindowItem_WareHouseCityItem : ExtensionWindowItem
{
	public enum Components
	{
		Label_ItemName,
		Sprite_ItemIcon,
		Label_BuyPrice,
		Label_SellPrice,
		Label_Quantity,
		Label_Sale,
		Label_Purchase
	}

	private ExtWindowItem_WareHouseCityItemInfo info = null;

	public ExtWindowItem_WareHouseCityItem()
	{
	}

	public ExtWindowItem_WareHouseCityItemInfo Info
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

	public override void SetInfo(ExtensionWindowItemInfo pInfo)
	{
		base.SetInfo(pInfo);
		
		// This is a direct cast, so any other info type throws here.
		info = (ExtWindowItem_WareHouseCityItemInfo)pInfo;
		
		SetText(Components.Label_Purchase, NTextManager.Instance.GetText("UI_TRADE_CITY_PURCHASE"));
		SetText(Components.Label_Sale, NTextManager.Instance.GetText("UI_TRACE_CITY_SELL"));
		
		int tradeItemid = info.TradeItemInfo.TradeItemKind;
		
		Datas.TradeitemInfoData tradeItemData = Datas.TradeitemInfo.Find(tradeItemid);
		
		if(tradeItemData == null)
		{
			return;
		}
		
		long pricePerUnit = info.TradeItemInfo.CurPricePerUnit;
		
		// A quote with no positive price keeps only the name and icon, and the quantity and both
		// price labels are hidden.
		if(pricePerUnit <= 0)
		{
			// With serverQuetes the item kind is added after the name, e.g. "Name(1203)".
			if(info.serverQuetes)
			{
				SetText(Components.Label_ItemName, string.Format("{0}({1})", NTextManager.Instance.GetText(tradeItemData.Name), tradeItemid));
			}
			else
			{
				SetText(Components.Label_ItemName, string.Format("{0}", NTextManager.Instance.GetText(tradeItemData.Name)));
			}
			
			SetSprite(Components.Sprite_ItemIcon, tradeItemData.Icon);
			GetGameObject(Components.Label_Quantity).SetActive(false);
			GetGameObject(Components.Label_BuyPrice).SetActive(false);
			GetGameObject(Components.Label_SellPrice).SetActive(false);
		}
		else
		{
			long remainAmount = info.TradeItemInfo.CurRemainAmount;
			
			// This turns back on the labels that an earlier SetInfo on this same item may have
			// hidden in the branch above.
			GetGameObject(Components.Label_ItemName).SetActive(true);
			GetGameObject(Components.Label_Quantity).SetActive(true);
			GetGameObject(Components.Label_BuyPrice).SetActive(true);
			GetGameObject(Components.Label_SellPrice).SetActive(true);
			
			if(info.serverQuetes)
			{
				SetText(Components.Label_ItemName, string.Format("{0}({1})", NTextManager.Instance.GetText(tradeItemData.Name), tradeItemid));
			}
			else
			{
				SetText(Components.Label_ItemName, string.Format("{0}", NTextManager.Instance.GetText(tradeItemData.Name)));
			}
			
			SetSprite(Components.Sprite_ItemIcon, tradeItemData.Icon);
			// The ###,##0 pattern groups thousands and prints 0 for zero, e.g. 1234567 becomes
			// 1,234,567 under a culture that groups with commas.
			SetText(Components.Label_Quantity, string.Format("{0:###,##0}", remainAmount));
			SetText(Components.Label_BuyPrice, string.Format("{0:###,##0}", info.GetBuyPricePerUnit()));
			SetText(Components.Label_SellPrice, string.Format("{0:###,##0}", info.GetSellPricePerUnit()));
		}
	}
}
