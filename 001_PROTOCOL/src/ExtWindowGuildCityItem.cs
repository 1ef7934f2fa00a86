/*
 * Prices a trade item quoted in a guild city and shows it as one list row.
 * ExtWindowItem_GuildCityItemInfo holds the quote and derives per-unit prices from it.
 * ExtWindowItem_GuildCityItem.SetInfo takes that info, looks up the item's table data and fills
 * the row, calling both price methods only when stock remains. Both prices start from the quote's
 * CurPricePerUnit and apply two percentages: the user's total TRADE_TAX buff stat, computed with
 * the city table's Tax as input, and the city's occupation tax, which counts only while a guild
 * occupies the city. Buying adds the two amounts, selling subtracts them, and each result is
 * clamped to zero.
 */
using UnityEngine;
using PROTOCOL;
using ValtaNix;
using Datas;

public class ExtWindowItem_GuildCityItemInfo : ExtensionWindowItemInfo
{
    public float TradeTax;

    public PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO TradeItemInfo = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();


    /// <summary>
    /// Example: a quote of 1000, a buff stat total of 5 and an occupation tax of 3 with an
    /// occupying guild give 50 + 30 added, so 1080. Without an occupying guild the result is 1050.
    /// </summary>
    public int GetBuyPricePerUnit()
    {
        long lPrice = 0;
        if (TradeItemInfo == null)
            return 0;
        int nCityKind = 0;
        TradecityInfoData pCityData = TradecityInfo.Find(TradeItemInfo.CityKind);
        nCityKind = pCityData.Kind;
        lPrice = TradeItemInfo.CurPricePerUnit;
        int nTaxBuff = Mathf.RoundToInt(lPrice * (float)(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)STAT_KINDS.TRADE_TAX, pCityData.Tax, new GameLogic.BuffEx.BuffCondition(), null) * 0.01f));

        int nTaxOccupation = 0;
        TradeCity pTradeCity = NrTSingleton<User>.Instance.GetTradeCity(nCityKind);
        if (pTradeCity != null)
        {
            nTaxOccupation = Mathf.RoundToInt((float)(lPrice * (float)pTradeCity.GetOccupationTax(TradeItemInfo.Tax) * 0.01f));
            // The occupation amount is computed first and then dropped when OccupationGuildID is
            // zero or negative, so an unoccupied city adds no occupation tax. A city for which the
            // user has no TradeCity entry also adds none.
            if (pTradeCity.OccupationGuildID <= 0)
            {
                nTaxOccupation = 0;
            }
        }

        long lTemp = Mathf.RoundToInt(lPrice + nTaxOccupation + nTaxBuff);
        lPrice = lTemp;
        if (lPrice <= 0)
        {
            lPrice = 0;
        }
        return (int)lPrice;
    }

    /// <summary>
    /// Mirrors GetBuyPricePerUnit with the taxes subtracted; with the numbers from that example the
    /// result is 1000 - 80 = 920.
    /// </summary>
    public int GetSellPricePerUnit()
    {
        if (TradeItemInfo == null)
            return 0;

        long lPrice = 0;
        int nCityKind = 0;
        TradecityInfoData pCityData = TradecityInfo.Find(TradeItemInfo.CityKind);
        nCityKind = pCityData.Kind;
        lPrice = TradeItemInfo.CurPricePerUnit;
        // A zero or negative quote returns 0 before any buff or city lookup on the user.
        if (lPrice <= 0)
        {
            return 0;
        }

        int nTaxBuff = Mathf.RoundToInt(lPrice * (float)(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)STAT_KINDS.TRADE_TAX, pCityData.Tax, new GameLogic.BuffEx.BuffCondition(), null) * 0.01f));

        int nTaxOccupation = 0;
        TradeCity pTradeCity = NrTSingleton<User>.Instance.GetTradeCity(nCityKind);
        if (pTradeCity != null)
        {
            nTaxOccupation = Mathf.RoundToInt((float)(lPrice * (float)pTradeCity.GetOccupationTax(TradeItemInfo.Tax) * 0.01f));
            if (pTradeCity.OccupationGuildID <= 0)
            {
                nTaxOccupation = 0;
            }
        }

        // Taxes larger than the quote make this negative, and the clamp below turns that into 0.
        long lTemp = Mathf.RoundToInt(lPrice - (nTaxOccupation + nTaxBuff));
        lPrice = lTemp;
        if (lPrice <= 0)
        {
            lPrice = 0;
        }

        return (int)lPrice;
    }



}


public class ExtWindowItem_GuildCityItem : ExtensionWindowItem
{
    public enum Components
    {
        Label_ItemName,
        Sprite_ItemIcon,
        Label_BuyPrice,
        Label_SellPrice,
        Label_Quantity,
    }

    private ExtWindowItem_GuildCityItemInfo info;

    public ExtWindowItem_GuildCityItemInfo Info
    {
        get { return info; }
    }



    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();        
    }




    /// <summary>
    /// Casts without a type check, so the info must be an ExtWindowItem_GuildCityItemInfo. Rows
    /// with no remaining amount show only name and icon. The price and quantity labels are switched
    /// back on in the other branch because a GameObject hidden by SetActive(false) stays hidden
    /// into the row's next SetInfo.
    /// </summary>
    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        info = (ExtWindowItem_GuildCityItemInfo)pInfo;

        int nItemKind = info.TradeItemInfo.TradeItemKind;

        TradeitemInfoData pItemData = TradeitemInfo.Find(nItemKind);
        if (pItemData == null)
        {
            // An unknown item kind leaves every control as it was after any earlier SetInfo.
            return;
        }
        long lRemainAmount = info.TradeItemInfo.CurRemainAmount;

        // asset (Sprite_ItemIcon + Label_ItemName)
        if (lRemainAmount <= 0)
        {
            SetText(Components.Label_ItemName, string.Format("{0}", NTextManager.Instance.GetText(pItemData.Name)));
            SetSprite(Components.Sprite_ItemIcon, pItemData.Icon);
            //Label_Quantity, Label_BuyPrice, Label_SellPrice 안 쓰는 부분.
            GetGameObject(Components.Label_Quantity).SetActive(false);
            GetGameObject(Components.Label_BuyPrice).SetActive(false);
            GetGameObject(Components.Label_SellPrice).SetActive(false);

        }
        else
        {
            SetText(Components.Label_ItemName, string.Format("{0}", NTextManager.Instance.GetText(pItemData.Name)));
            SetSprite(Components.Sprite_ItemIcon, pItemData.Icon);
            //Label_Quantity, Label_BuyPrice, Label_SellPrice - Gameobject 활성화
            GetGameObject(Components.Label_Quantity).SetActive(true);
            GetGameObject(Components.Label_BuyPrice).SetActive(true);
            GetGameObject(Components.Label_SellPrice).SetActive(true);

            // quantities   (Label_Quantity + Label_BuyPrice + Label_SellPrice)
            SetText(Components.Label_Quantity, string.Format("{0:###,##0}", lRemainAmount));
            SetText(Components.Label_BuyPrice, string.Format("{0}", info.GetBuyPricePerUnit()));
            SetText(Components.Label_SellPrice, string.Format("{0}", info.GetSellPricePerUnit()));
            

        }


    }
}
