/*
 * Builds a popup shop offer from server data. Set parses up to three icon customizations, the
 * reward items and the popup type, copies store price data by product code, and computes the
 * appear time. IsAvailableForPurchase checks the buy count against the server limit and the castle
 * level against the active range. Purchase increments the local count and raises OnPurchaseEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Network.WAS;

public class PopupShopItem
{
    /// <summary>
    /// One icon customization, read as atlas, texture name and text key, in that order, from the
    /// server string.
    /// </summary>
    public class CUSTOMIZE_POPUP_ITEM_INFO
    {
        public String iconAtlas;
        public String iconTextureName;
        public String iconTextKey;
    }

    public ServerShopPopupInfo Info;
    public string ProductCode = string.Empty;
    public string currency_symbol = string.Empty;
    public string currency = string.Empty;
    public double ShowDiscountPrice;
    public List<Item> item = new List<Item>();
    /// <summary>
    /// Computed through PublicMethod.GetUTCDueDay in Set and recomputed by SetCoolTime.
    /// </summary>
    public long AppearTime;
    public PopupShop.POPUP_SHOP_TYPE shopType;
    public List<CUSTOMIZE_POPUP_ITEM_INFO> customizePopupItemInfo = new List<CUSTOMIZE_POPUP_ITEM_INFO>();
    public User.PurchaseEventRollingInfo.EventType rollingEventType;
    public bool isSupportMainUI;
    public bool isShowPopup;
    /// <summary>
    /// Taken from the server in Set, raised locally by Purchase, and compared with BUY_LIMIT_COUNT.
    /// </summary>
    public int BuyCount = 0;
    /// <summary>
    /// Invoked by Purchase after the count is raised.
    /// </summary>
    public Action OnPurchaseEvent;

    public void Set(ServerShopPopupInfo info, string productcode, string packageItems, long appearRemainingTime, int buyCount)
    {
        Info = info;

        SetCustomizePopupItemInfo(Info.CUSTOMIZE_POPUP_ITEM_INFO_1);
        SetCustomizePopupItemInfo(Info.CUSTOMIZE_POPUP_ITEM_INFO_2);
        SetCustomizePopupItemInfo(Info.CUSTOMIZE_POPUP_ITEM_INFO_3);

        item.Clear();
        // Any exception, such as a piece with no comma, ends parsing and keeps the items already
        // added.
        try
        {
            if (!string.IsNullOrEmpty(packageItems))
            {
                // Example: "(101,5),(102,3)" splits on ')' into "(101,5", ",(102,3" and an empty
                // last piece, which is skipped. Stripping gives "101,5" and "102,3", which become
                // item 101 x5 and item 102 x3. Pairs whose id or value is 0 or below, or fails to
                // parse, are dropped.
                string[] item_types = packageItems.Split(')');
                for (int i = 0; i < item_types.Length; ++i)
                {
                    if (string.IsNullOrEmpty(item_types[i]))
                        continue;

                    string[] temp = item_types[i].Replace(" ", "").Replace(",(", "").Replace("(", "").Replace(")", "").Split(',');
                    int id = 0;
                    int value = 0;
                    Int32.TryParse(temp[0], out id);
                    Int32.TryParse(temp[1], out value);
                    if (id > 0 && value > 0)
                    {
                        Item cItem = new Item(id, value);
                        item.Add(cItem);
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        // An unmatched TYPE leaves shopType and isSupportMainUI unchanged. Only
        // BUILD_UPGRADE_POPUP and REVENGE_POPUP set isSupportMainUI.
        switch (Info.TYPE)
        {
            case "BUILD_UPGRADE_POPUP":
                shopType = PopupShop.POPUP_SHOP_TYPE.BUILD_UPGRADE_POPUP;
                isSupportMainUI = true;
                break;
            case "REVENGE_POPUP":
                shopType = PopupShop.POPUP_SHOP_TYPE.REVENGE_POPUP;
                isSupportMainUI = true;
                break;
            case "ARMADA_KEY_POPUP":
                shopType = PopupShop.POPUP_SHOP_TYPE.ARMADA_KEY_POPUP;
                break;
            case "CASTLE_LEVEL_UP_POPUP":
                shopType = PopupShop.POPUP_SHOP_TYPE.CASTLE_LEVEL_UP_POPUP;
                break;
            case "TERRITORY_STAGE_COME_POPUP":
                shopType = PopupShop.POPUP_SHOP_TYPE.TERRITORY_STAGE_COME_POPUP;
                break;
            default:
                break;
        }

        ProductCode = productcode;
        LorrorixShopInfo dradevo = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(productcode);
        // The price fields wait for RefreshPackagePrice once the store knows this code.
        if (dradevo == null)
        {
            NrTSingleton<User>.Instance.LorrorixShop.AddPendingProductCode(productcode);
        }
        else
        {
            ProductCode = dradevo.ProductCode;
            ShowDiscountPrice = dradevo.ShowDiscountPrice;
            currency_symbol = dradevo.currency_symbol;
            currency = dradevo.currency;
        }

        AppearTime = PublicMethod.GetUTCDueDay(appearRemainingTime);

        BuyCount = buyCount;
    }

    /// <summary>
    /// Strings with fewer than three fields are ignored, and fields past the third are dropped.
    /// Example: "(atlasA, iconB, KEY_C)" gives atlas atlasA, texture iconB and text key KEY_C.
    /// </summary>
    public void SetCustomizePopupItemInfo(string customize)
    {
        if (string.IsNullOrEmpty(customize))
            return;

        string[] temp = customize.Replace(" ", "").Replace(",(", "").Replace("(", "").Replace(")", "").Split(',');
        if (temp.Length < 3)
            return;

        CUSTOMIZE_POPUP_ITEM_INFO cCustomizeInfo = new CUSTOMIZE_POPUP_ITEM_INFO();
        cCustomizeInfo.iconAtlas = temp[0];
        cCustomizeInfo.iconTextureName = temp[1];
        cCustomizeInfo.iconTextKey = temp[2];

        customizePopupItemInfo.Add(cCustomizeInfo);
    }

    /// <summary>
    /// Returns null when the index is at or past the count.
    /// </summary>
    public CUSTOMIZE_POPUP_ITEM_INFO GetCustomizePopupItemInfo(int index)
    {
        if (index >= customizePopupItemInfo.Count)
            return null;

        return customizePopupItemInfo[index];
    }

    public void RefreshPackagePrice()
    {
        LorrorixShopInfo dradevo = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(ProductCode);

        if (dradevo == null)
        {
            return;
        }

        ProductCode = dradevo.ProductCode;
        ShowDiscountPrice = dradevo.ShowDiscountPrice;
        currency_symbol = dradevo.currency_symbol;
        currency = dradevo.currency;
    }

    public void SetCoolTime(int showCoolTime)
    {
        AppearTime = PublicMethod.GetUTCDueDay(showCoolTime);
    }

    /// <summary>
    /// A BUY_LIMIT_COUNT of 0 means no limit, and both level bounds are inclusive. Example: limit
    /// 3, BuyCount 2, castle level 10 and range 5 to 15 give true.
    /// </summary>
    public bool IsAvailableForPurchase()
    {
        int castleLevel = NrTSingleton<Territory>.Instance.GetCastleLevel();
        return ((Info.BUY_LIMIT_COUNT == 0 || BuyCount < Info.BUY_LIMIT_COUNT) && (Info.ACTIVE_MIN_LEVEL <= castleLevel && Info.ACTIVE_MAX_LEVEL >= castleLevel));
    }

    public void Purchase()
    {
        BuyCount++;
        if (OnPurchaseEvent != null) OnPurchaseEvent();
    }
}
