/*
 * Runs the monthly bonus dialog. On Open it hides the main UI and picks a monthly reward shop
 * entry. It then shows either the before-buy panel, with a grid of each non-null monthly bonus
 * product, or the after-buy panel, with that product's daily reward grid, expiry text and tip.
 * UpdateData is where that choice is made, and the static RefreshData re-runs it on the form when
 * it is found. A purchase goes through a confirm box whose yes callback starts the store purchase,
 * sends the purchase request with the returned payment key and logs the event. UIUpdate sends a
 * reward list request once the time left reaches zero, guarded by the static IsSend flag that Open
 * resets.
 */
using Datas;
using static Dradevo.User;
using ValtaNix;
using RSG;
using ScrollGrid;
using UnityEngine;

public class MonthlyBonusDlg : UIForm
{
    /// <summary>
    /// Grid of monthly bonus products for the before-buy panel; UpdatePrimiumGrid fills it and
    /// ClearPrimiumGrid empties it.
    /// </summary>
    private InfinityGrid PrimiumGrid = null;
    private InfinityGrid GoodsGrid = null;
    /// <summary>
    /// Shop entry that the after-buy panel, the reward button and UIUpdate all read; only
    /// UpdateData assigns it, so those paths expect UpdateData to have run.
    /// </summary>
    private MonthRewardShopItem SelectShopItem = null;
    /// <summary>
    /// Static, so its value is shared by every instance; once UIUpdate sends the list request it
    /// stays true and blocks repeats until the next Open clears it.
    /// </summary>
    public static bool IsSend = false;
    public static bool IsOpen = false;
    /// <summary>
    /// Nothing in this class assigns this, so UpdateData looks up kind 1 as the default.
    /// </summary>
    private int index = 0;

    // 월간 결제 포인트 슬라이더 추가
    private MonthlyPaymentPointSlider _MonthlyPaymentPointSlider;

    /// <summary>
    /// Each member is the index passed to GetControl, GetGameObject, SetText and SetActive;
    /// Button_Return is 0 and each later member counts up by one.
    /// </summary>
    public enum Components
    {
        Button_Return = 0,
        Label_Title,
        BeforeBuy,
        Label_BeforeMidTitle,
        Grid_primium,
        Label_Primium,
        AfterBuy,
        Label_AfterMidTitle,
        Button_MoreInfo,
        Label_MoreInfo,
        RefreshTime,
        Label_RefreshTime_Num,
        Label_Expire,
        Grid_Goods,
        SkeletonAnimation,
        Label_Description,
        ScrollView_Pay,
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        // 월간 결제 포인트 슬라이더 컴포넌트 찾기
        GameObject sliderObj = GetGameObject(Components.ScrollView_Pay);
        // The slider is optional: when ScrollView_Pay is not found the field stays null, and
        // UpdateMonthlyPoint and both ack handlers then skip it.
        if (sliderObj != null)
        {
            _MonthlyPaymentPointSlider = sliderObj.SetComponent<MonthlyPaymentPointSlider>();
        }
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
        BindEvent<UIButton>(Components.Button_MoreInfo, OnClick_Button_Reward);
    }

    public override void Init()
    {
        base.Init();

        // Both grids must be fetched here before InitGoodsGrid and InitPrimiumGrid, which use them
        // without a null check.
        GoodsGrid = GetControl<InfinityGrid>(Components.Grid_Goods);
        PrimiumGrid = GetControl<InfinityGrid>(Components.Grid_primium);

        InitGoodsGrid();
        InitPrimiumGrid();

        IsShowSingleUI = true;
    }

    public override void Open()
    {
        // When the previous form is still open, the open tween is skipped so the switch is
        // immediate.
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }
        // Hides the main UI while this dialog is up; Close makes the same call with true to show
        // it again.
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        base.Open();

        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE"));

        // Chooses the shop entry and which panel to show, and fills the matching grid.
        UpdateData();

        LorrorixShop.RestoreItems();

        // Clearing IsSend lets UIUpdate send one more list request during this open.
        IsSend = false;
        UpdateMonthlyPoint();
    }

    public override void Close()
    {
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        base.Close();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();

        // Empties both grids on close so that the next Open rebuilds them from current data.
        ClearGoodsGrid();
        ClearPrimiumGrid();
    }

    /// <summary>
    /// Turns the template object into a goods row by renaming it, attaching GridItem_Goods and
    /// hiding it, then starts the grid with an empty list; UpdateGoodsGrid adds the rows later
    /// through InsertRange.
    /// </summary>
    void InitGoodsGrid()
    {
        GoodsGrid._serializeInfo.item.name = "GridItem_Goods";
        GoodsGrid._serializeInfo.item.AddComponent<GridItem_Goods>();
        GoodsGrid._serializeInfo.item.SetActive(false);
        GoodsGrid.Init(new System.Collections.Generic.List<object>(), GoodsGrid._serializeInfo.item);
        GoodsGrid.AddOnCenterCallback(OnGoodsGridCenter);
    }
    void ClearGoodsGrid()
    {
        if (GoodsGrid == null)
            return;

        // Removes rows from index 0 up to the data manager's current total count.
        GoodsGrid.RemoveRange(0, GoodsGrid._dataManager._TotalDataCount);
    }
    void UpdateGoodsGrid()
    {
        if (GoodsGrid == null)
            return;

        ClearGoodsGrid();
        System.Collections.Generic.List<object> newdata = new System.Collections.Generic.List<object>();
        // Looks up the static reward table row for the selected kind; SelectShopItem must already
        // be set by UpdateData.
        Datas.MonthlybonusInfoData data = Datas.MonthlybonusInfo.Find(SelectShopItem.ShopKind);

        int count = data.RewardsLength;
        int day = 0;
        for (int i = 0; i < count; i++)
        {
            Datas.IntPairList item = data.GetRewards(i);

            // Counts down along the list: with count 30, index 0 gives 29, index 4 gives 25 and
            // the last index gives 0.
            int RemainDay = count - (i + 1);
            // The row whose remaining-day value equals the entry's RemainDay becomes the scroll
            // target; if no row matches, day stays 0 and the grid scrolls to the first row.
            if (RemainDay == NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(SelectShopItem.ShopKind).RemainDay)
            {
                day = i;
            }
            // Rows are 1-based days, so index i shows day i+1; this dialog passes false as the
            // last argument, while the list dialog passes true.
            newdata.Add(new GridItem_GoodsInfo(item, i + 1, SelectShopItem.ShopKind, false));
        }

        GoodsGrid.InsertRange(0, newdata);
        // Below index 26 the grid springs to the row, and from 26 on it moves there directly; for
        // example day 10 springs and day 28 jumps.
        if (day < 26)
        {
            GoodsGrid.SpringTarget(day);
        }
        else
        {
            GoodsGrid.MoveOnTarget(day);
        }
    }

    /// <summary>
    /// Same template setup as InitGoodsGrid, but with GridItem_primium rows and its own center
    /// callback.
    /// </summary>
    void InitPrimiumGrid()
    {
        PrimiumGrid._serializeInfo.item.name = "GridItem_primium";
        PrimiumGrid._serializeInfo.item.AddComponent<GridItem_primium>();
        PrimiumGrid._serializeInfo.item.SetActive(false);
        PrimiumGrid.Init(new System.Collections.Generic.List<object>(), PrimiumGrid._serializeInfo.item);
        PrimiumGrid.AddOnCenterCallback(OnPrimiumGridCenter);
    }
    void ClearPrimiumGrid()
    {
        if (PrimiumGrid == null)
            return;

        PrimiumGrid.RemoveRange(0, PrimiumGrid._dataManager._TotalDataCount);
    }
    void UpdatePrimiumGrid()
    {
        if (PrimiumGrid == null)
            return;

        ClearPrimiumGrid();
        System.Collections.Generic.List<object> newdata = new System.Collections.Generic.List<object>();
        // With an empty table, nothing is inserted and the grid stays cleared.
        int count = Datas.MonthlybonusInfo.Length;
        if (count <= 0)
            return;

        for (int i = 0; i < count; i++)
        {
            // Null table entries are skipped, so the grid can end up with fewer rows than Length.
            if (null != Datas.MonthlybonusInfo.Get(i))
                newdata.Add(new GridItem_PrimiumInfo(Datas.MonthlybonusInfo.Get(i)));
        }

        PrimiumGrid.InsertRange(0, newdata);
    }

    void OnGoodsGridCenter(GameObject obj)
    {
        if (obj == null)
            return;

        GridItem_Goods grid = obj.GetComponent<GridItem_Goods>();
        if (grid == null)
            return;
    }

    void OnPrimiumGridCenter(GameObject obj)
    {
        if (obj == null)
            return;

        GridItem_primium grid = obj.GetComponent<GridItem_primium>();
        if (grid == null)
            return;
    }

    /// <summary>
    /// Starts from kind index+1, which is kind 1 here, and then lets the first list entry with
    /// PurchaseCheck 1 replace it. A bought product therefore takes over from the default, and the
    /// after-buy panel is chosen. With no bought entry, the default kind is kept and the before-buy
    /// panel is shown.
    /// </summary>
    public void UpdateData()
    {
        SelectShopItem = NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(index + 1);

        bool IsBuy = false;
        foreach (var item in NrTSingleton<User>.Instance.MonthRewardShop.GetList())
        {
            if (item.PurchaseCheck == 1)
            {
                SelectShopItem = item;
                IsBuy = true;
                break;
            }
        }
        if (IsBuy)
        {
            SettingUIAfterBuy();
        }
        else
        {
            SettingUIBeforeBuy();
        }
    }

    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon();
        UIFormManager.Instance.CloseUIForm<MonthlyBonusDlg>("MonthlyBonusDlg");
    }

    /// <summary>
    /// Works out today's day as TotalDay - RemainDay + 1; for example 30 total days with 28 left is
    /// day 3. The claim request is sent only when the product is bought and that day is not yet in
    /// SaveMonthRewardDays.
    /// </summary>
    void OnClick_Button_Reward()
    {
        // Set to 1 when today's day number already appears in SaveMonthRewardDays, which blocks
        // the request below.
        int SendGS_MONTH_REWARD_SET_REQk = 0;

        int totalday = SelectShopItem.TotalDay;
        int day = totalday - SelectShopItem.RemainDay + 1;
        for (int i = 0; i < SelectShopItem.SaveMonthRewardDays.Count; ++i)
        {
            if (SelectShopItem.SaveMonthRewardDays[i] == day)
            {
                SendGS_MONTH_REWARD_SET_REQk = 1;
            }
        }
        if (SelectShopItem.PurchaseCheck == 1 && SendGS_MONTH_REWARD_SET_REQk == 0)
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "alarm_quest_recommend");
            NrTSingleton<User>.Instance.MonthRewardShop.SendGS_MONTH_REWARD_SET_REQ(SelectShopItem.ShopKind);
        }
    }

    /// <summary>
    /// Returns without feedback for an unknown kind or while purchases are locked; otherwise it
    /// only opens a confirm box, and the purchase waits for the player to pick yes.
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

        // Runs only when the player picks yes. It shows the loading spinner and starts the store
        // purchase of ProductCode. In the store callback it sends the purchase request with the
        // returned payment key and the user key, then logs the purchase.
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
                // A nonzero PriceType first gets a USD price lookup. Whenever isError ends up
                // false, including when PriceType is 0 and no lookup runs, the logged amount and
                // code are ShowDiscountPrice and the item's currency.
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
                // The last logged field is the build level of territory kind 1, as a string.
                InAppEventLogger.Instance.LogAppEvent(LogEventType.Purchase, new LogPurchaseInfo(paymentKey, sku, LocalUser.UserKey.ToString(),
                    currency, currencyCode, NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1).ToString()));
            });
        });

        string context;
        var data = Datas.MonthlybonusInfo.Find(shopItem.ShopKind);
        // China and the default branch use the _01 confirm text; only a device MCC of "450" uses
        // the other key.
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

        // The box is opened first and then filled by Set; the no button is given a null callback.
        var mbd = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        mbd.Set(title, context, yes, sendValidate, no, null);
    }

    /// <summary>
    /// Shows the product grid panel and hides the after-buy panel; the promote text is the same one
    /// the after-buy path sets.
    /// </summary>
    private void SettingUIBeforeBuy()
    {
        SetActive(Components.BeforeBuy, true);
        SetActive(Components.AfterBuy, false);

        UpdatePrimiumGrid();

        SetText(Components.Label_Primium, NTextManager.Instance.GetText("UI_PREMIUM_BONUS_SHOP_PROMOTE_INFO"));
    }

    /// <summary>
    /// Static hook for code without a reference to the form: it calls UpdateData only when the form
    /// is found, and otherwise does nothing.
    /// </summary>
    public static void RefreshData()
    {
        if (null != UIFormManager.Instance.FindUIForm<MonthlyBonusDlg>("MonthlyBonusDlg"))
        {
            var frm = UIFormManager.Instance.GetUIForm<MonthlyBonusDlg>("MonthlyBonusDlg");
            frm.UpdateData();
        }
    }

    /// <summary>
    /// Expects SelectShopItem to have a table row, because the Find result is used without a null
    /// check.
    /// </summary>
    private void SettingUIAfterBuy()
    {
        SetActive(Components.AfterBuy, true);
        SetActive(Components.BeforeBuy, false);

        SetText(Components.Label_Primium, NTextManager.Instance.GetText("UI_PREMIUM_BONUS_SHOP_PROMOTE_INFO"));

        UpdateGoodsGrid();

        Datas.MonthlybonusInfoData data = Datas.MonthlybonusInfo.Find(SelectShopItem.ShopKind);
        int count = data.RewardsLength;
        SetText(Components.Label_AfterMidTitle, NTextManager.Instance.GetText(data.ProductTitle));

        // Next UTC midnight is tomorrow's date at 00:00; for example at 22:30 UTC, refreshTime
        // comes to 1.5 hours.
        var today = System.DateTime.UtcNow.AddDays(1);
        var refresh = new System.DateTime(today.Year, today.Month, today.Day, 0, 0, 0, System.DateTimeKind.Utc);
        var refreshTime = refresh - System.DateTime.UtcNow;

        long CurrentRemainTime = PublicMethod.GetUTCDueDay((long)refreshTime.TotalSeconds);
        if (CurrentRemainTime < 0)
        {
            CurrentRemainTime = 0;
        }


        int day = count - NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(SelectShopItem.ShopKind).RemainDay + 1;


        MonthRewardShopItem shopItem = NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(SelectShopItem.ShopKind);
        int Remainday = 0;
        // Shows RemainDay minus one, or 0 when the entry is missing; for example RemainDay 5 makes
        // the label show 4.
        if (shopItem != null)
            Remainday = NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(SelectShopItem.ShopKind).RemainDay - 1;


        string expireText = string.Format(NTextManager.Instance.GetText("UI_MONTHLYBONUCE_RECEIPT_LOG_LEFTTIME"), Remainday);

        SetText(Components.Label_Expire, expireText);
        SetText(Components.Label_Description, NTextManager.Instance.GetText("UI_MONTHLYBONUCE_TIP"));
    }

    /// <summary>
    /// Each frame recomputes the seconds until the next UTC midnight and builds the day label; for
    /// example TotalDay 30 with RemainDay 30 gives day 1.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();

        var today = System.DateTime.UtcNow.AddDays(1);
        var refresh = new System.DateTime(today.Year, today.Month, today.Day, 0, 0, 0, System.DateTimeKind.Utc);
        var refreshTime = refresh - System.DateTime.UtcNow;

        long CurrentRemainTime = PublicMethod.GetUTCDueDay((long)refreshTime.TotalSeconds);
        if (CurrentRemainTime < 0)
        {
            CurrentRemainTime = 0;
        }
        
        MonthRewardShopItem shopItem = SelectShopItem != null ? NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(SelectShopItem.ShopKind) : null;
        int day = shopItem != null ? shopItem.TotalDay - shopItem.RemainDay + 1 : 0;
        string left_time_decrease = string.Format(NTextManager.Instance.GetText("UI_MONTHLYBONUCE_RECEIPT_LOG_DATE_FORMAT"), day);
        // With under an hour (3600 seconds) left, the label gets the first color tag; otherwise it
        // gets the second.
        if (CurrentRemainTime < 3600)
        {
            left_time_decrease = string.Format("[FF6A4CFF]{0}[-]", left_time_decrease);
        }
        else
        {
            left_time_decrease = string.Format("[FFFFFFFF]{0}[-]", left_time_decrease);
        }
        string leftTimeText = "";
        string left_time;
        // When leftUTCDueDay yields zero or less, one list request goes out and the method
        // returns; IsSend blocks repeats until the next Open.
        long rt = PublicMethod.leftUTCDueDay(CurrentRemainTime);
        if (rt <= 0)
        {
            left_time = string.Format(NTextManager.Instance.GetText("UI_MONTHLYBONUCE_RECEIPT_LOG_LEFTTIME"), left_time_decrease, ("00:00:00"));
            leftTimeText = left_time;
            if (IsSend == false)
            {
                NrTSingleton<User>.Instance.MonthRewardShop.SendGS_SHOP_MONTHREWARD_LIST_GET_REQ();
                IsSend = true;
            }



            CurrentRemainTime = 0;
            rt = 0;
            return;
        }
    }

    /// <summary>
    /// Does nothing when BindUIControls found no slider.
    /// </summary>
    public void UpdateMonthlyPoint()
    {
        if (_MonthlyPaymentPointSlider != null)
        {
            _MonthlyPaymentPointSlider.OnUpdate();
        }
    }

    // 결제 포인트 사용 이벤트
    public void AckMonthlyPointGet(PROTOCOL.FLATBUFFERS.GS_PREMIUM_GET_NFY ack)
    {
        // Redraws the slider only when both the message and the slider exist; the
        // GS_PREMIUM_POINT_SET_ACK overload below does the same.
        if (ack != null && _MonthlyPaymentPointSlider != null)
        {
            _MonthlyPaymentPointSlider.RefreshUI();
        }
    }

    public void AckMonthlyPointGet(PROTOCOL.FLATBUFFERS.GS_PREMIUM_POINT_SET_ACK ack)
    {
        if (ack != null && _MonthlyPaymentPointSlider != null)
        {
            _MonthlyPaymentPointSlider.RefreshUI();
        }
    }
}
