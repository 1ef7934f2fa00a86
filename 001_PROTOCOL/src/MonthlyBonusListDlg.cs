/*
 * Shows the monthly bonus product picked by SetIndex: its item amount, icon and localized price,
 * the full list of its daily rewards, and a purchase button. UpdateData does nothing until
 * SetIndex has given a kind above zero. Init and Open both call it, so the index can be set at any
 * point before the form is opened. The purchase button runs the same confirm, buy, send and log
 * flow as MonthlyBonusDlg and closes this form straight after the confirm box opens.
 */
using Datas;
using static Dradevo.User;
using ValtaNix;
using RSG;
using ScrollGrid;
using UnityEngine;

public class MonthlyBonusListDlg : UIForm
{
    private InfinityGrid GoodsGrid = null;
    /// <summary>
    /// Entry for the kind held in index; UpdateData sets it and UpdateGrid reads it.
    /// </summary>
    private MonthRewardShopItem SelectShopItem = null;
    public static bool IsOpen = false;

    public enum Components
    {
        Button_X = 0,
        Label_Title,
        Sprite_Gold,
        Label_GoldNum,
        Grid_Goods,
        Button_Purchase,
        Label_Purchase,
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_X, OnClick_Exit);
        BindEvent<UIButton>(Components.Button_Purchase, OnClick_Button_Purchase);
    }

    /// <summary>
    /// The UpdateData call here returns at once unless SetIndex ran before Init; the call in Open
    /// covers the other case.
    /// </summary>
    public override void Init()
    {
        base.Init();

        GoodsGrid = GetControl<InfinityGrid>(Components.Grid_Goods);
        InitGrid();

        UpdateData();
    }

    public override void Open()
    {
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        base.Open();
        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_MONTHLYBONUCE_MAIN_TITLE"));

        UpdateData();

        LorrorixShop.RestoreItems();
    }

    public override void Close()
    {
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        base.Close();
    }

    /// <summary>
    /// Empties the grid on close; the UpdateData call in Open rebuilds it.
    /// </summary>
    public override void CloseProcess()
    {
        base.CloseProcess();

        ClearGrid();
    }

    /// <summary>
    /// Same template setup as the goods grid in MonthlyBonusDlg, but with no center callback.
    /// </summary>
    void InitGrid()
    {
        GoodsGrid._serializeInfo.item.name = "GridItem_Goods";
        GoodsGrid._serializeInfo.item.AddComponent<GridItem_Goods>();
        GoodsGrid._serializeInfo.item.SetActive(false);
        GoodsGrid.Init(new System.Collections.Generic.List<object>(), GoodsGrid._serializeInfo.item);
    }

    void ClearGrid()
    {
        if (GoodsGrid == null)
            return;

        GoodsGrid.RemoveRange(0, GoodsGrid._dataManager._TotalDataCount);
    }

    /// <summary>
    /// Lists every reward in the table row as day i+1, passes true as the last flag, and inserts
    /// all rows at position 0 with no scroll target.
    /// </summary>
    void UpdateGrid()
    {
        if (GoodsGrid == null)
            return;

        ClearGrid();
        System.Collections.Generic.List<object> newdata = new System.Collections.Generic.List<object>();
        Datas.MonthlybonusInfoData data = Datas.MonthlybonusInfo.Find(SelectShopItem.ShopKind);
        for (int i = 0; i < data.RewardsLength; i++)
        {
            Datas.IntPairList item = data.GetRewards(i);
            newdata.Add(new GridItem_GoodsInfo(item, i + 1, SelectShopItem.ShopKind, true));
        }
        GoodsGrid.InsertRange(0, newdata);
    }

    /// <summary>
    /// With index 0 or less, nothing is refreshed and SelectShopItem keeps its previous value.
    /// </summary>
    public void UpdateData()
    {
        if (index <= 0)
            return;

        // Here the kind is index itself, not index+1 as in MonthlyBonusDlg.
        SelectShopItem = NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(index);
        Datas.MonthlybonusInfoData data = Datas.MonthlybonusInfo.Find(SelectShopItem.ShopKind);
        SetText(Components.Label_GoldNum, data.ProductItemVol.ToString());
        SetSprite(Components.Sprite_Gold, data.ItemIconAtlas, data.ItemIcon);
        // ShowDiscountPrice goes through GetPriceInfo and GetCurrenySimbol, together with the
        // item's currency and currency symbol, before it is shown.
        SetText(Components.Label_Purchase, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(SelectShopItem.ShowDiscountPrice, SelectShopItem.currency), SelectShopItem.currency_symbol, SelectShopItem.currency));

        UpdateGrid();
    }

    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon();
        UIFormManager.Instance.CloseUIForm<MonthlyBonusListDlg>("MonthlyBonusListDlg");
    }

    /// <summary>
    /// The form closes right after the confirm box opens, so the answer is handled by the box's
    /// callbacks rather than by this form.
    /// </summary>
    void OnClick_Button_Purchase()
    {
        if (index <= 0)
            return;

        PublicSoundMethod.PlayClickCommon();
        PurchaseMonthlyBonus(index);
        UIFormManager.Instance.CloseUIForm<MonthlyBonusListDlg>("MonthlyBonusListDlg");
    }

    /// <summary>
    /// Same flow as MonthlyBonusDlg.PurchaseMonthlyBonus: it returns for an unknown kind or a
    /// locked purchase, and otherwise asks first and buys only on yes.
    /// </summary>
    public void PurchaseMonthlyBonus(int kind)
    {
        MonthRewardShopItem shopItem = NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(kind);
        if (shopItem == null)
            return;

        if (NrTSingleton<User>.Instance.GetLockPurchase() == true)
        {
            return;
        }

        var sendValidate = new MessageBoxDlg.VoidDelegate(() =>
        {
            string sku = shopItem.ProductCode;
            PublicUIMethod.ShowLoadingSpin(true);
            PublicSoundMethod.PlayBuyGold();
            NrTSingleton<User>.Instance.LorrorixShop.BuyItem(sku, (paymentKey) =>
            {
                NrTSingleton<User>.Instance.MonthRewardShop.SendGS_PURCHASE_MONTH_REWARD_REQ(shopItem.ShopKind, paymentKey, LocalUser.UserKey);

                // 로글 추가
                double currency = 0;
                string currencyCode = string.Empty;
                bool isError = false;
                if (shopItem.PriceType != 0)
                {
                    currency = PublicUIMethod.GetPriceUSD(shopItem.PriceType, out isError);
                    currencyCode = "USD";
                }
                if (isError == false)
                {
                    currency = shopItem.ShowDiscountPrice;
                    currencyCode = shopItem.currency;
                }
                InAppEventLogger.Instance.LogAppEvent(LogEventType.Purchase, new LogPurchaseInfo(paymentKey, sku, LocalUser.UserKey.ToString(),
                    currency, currencyCode, NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1).ToString()));
            });
        });

        Datas.MonthlybonusInfoData data = Datas.MonthlybonusInfo.Find(shopItem.ShopKind);
        string context;
        if (User.IsChina())
        {
            context = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT_01"), NTextManager.Instance.GetText(data.ProductTitle));
        }
        else if (Dradevo.Common.GetDeviceMCC() == "450")
        {
            context = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT"), NTextManager.Instance.GetText(data.ProductTitle));
        }
        else
        {
            context = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT_01"), NTextManager.Instance.GetText(data.ProductTitle));
        }

        string title = NTextManager.Instance.GetText("UI_COMMON_BUY");
        string yes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
        string no = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

        var mbd = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        mbd.Set(title, context, yes, sendValidate, no, null);
    }

    /// <summary>
    /// Shop kind to display; 0 means none, and both UpdateData and the purchase button then do
    /// nothing.
    /// </summary>
    int index = 0;
    public void SetIndex(int _index)
    {
        index = _index;
    }
}
