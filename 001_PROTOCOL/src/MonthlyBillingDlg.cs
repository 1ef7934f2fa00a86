/*
 * Runs a Unity dialog for a subscription product. It reads the record at index 0 of
 * StandingordersInfo, lists that record's buff package as rows in a scrolling grid, and shows the
 * purchase button or the after-purchase label depending on whether the user's subscription of that
 * kind is valid. BindUIControls caches the labels, Init builds the empty grid once, and Open
 * checks the subscription content switch before calling UpdateData. CloseProcess empties the grid.
 * Purchase opens a confirmation box whose Yes handler starts the store purchase. Restore calls
 * RestoreItems and reports the subscription state in an alarm popup. The static RefreshData lets
 * other code re-run UpdateData on an open instance.
 */
using ValtaNix;
using System;
using System.Collections.Generic;
using UnityEngine;
using Datas;
using ScrollGrid;

public class MonthlyBillingDlg : UIForm
{
    public static bool IsOpen = false;

    /// <summary>
    /// Each member is a key passed to BindControl, GetControl, BindEvent or SetActive to reach one
    /// control of this form.
    /// </summary>
    public enum Components
    {
        Button_Return,
        Button_Restore,
        Label_Title,
        Button_Purchase,
        Label_Purchase,
        Label_Sale_Buy_02,
        Label_Explain,
        Label_Explain2,
        Label_Afterbuy,

        Grid_NeedCondiotion,
        Label_BeforeMidTitle,
        Button_Question
    }

    /// <summary>
    /// BuffsGrid stays null until Init runs, which is why ClearGrid and UpdateGrid return early on
    /// null.
    /// </summary>
    private InfinityGrid BuffsGrid;
    private UILabel label_MidTitle;
    private UILabel label_Title;
    private UILabel label_Explain;
    private UILabel label_Afterbuy;
    private UILabel label_Sale_Buy_02;
    private UILabel label_Purchase;
    private UILabel label_Explain2;

    public MonthlyBillingDlg()
    {

    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        //컨트롤 등록.
        this.BindControl<Components>();
        // UpdateGrid writes the title, mid-title, explanation and after-purchase texts through
        // these cached labels.
        label_Title = GetControl<UILabel>(Components.Label_Title);
        label_MidTitle = GetControl<UILabel>(Components.Label_BeforeMidTitle);
        label_Explain = GetControl<UILabel>(Components.Label_Explain);
        label_Afterbuy = GetControl<UILabel>(Components.Label_Afterbuy);
        label_Sale_Buy_02 = GetControl<UILabel>(Components.Label_Sale_Buy_02);
        label_Purchase = GetControl<UILabel>(Components.Label_Purchase);
        label_Explain2 = GetControl<UILabel>(Components.Label_Explain2);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(this.OnClick_Exit));
        this.BindEvent<UIButton>(Components.Button_Purchase, new EventDelegate.Callback(this.OnClick_Button_Purchase));
        this.BindEvent<UIButton>(Components.Button_Restore, new EventDelegate.Callback(this.OnClick_Button_Restore));
        this.BindEvent<UIButton>(Components.Button_Question, new EventDelegate.Callback(this.OnClick_Button_Question));
    }

    public override void Init()
    {
        base.Init();
        // The grid is fetched and set up here rather than in BindUIControls, so it exists only
        // after Init.
        BuffsGrid = GetControl<InfinityGrid>(Components.Grid_NeedCondiotion);
        InitGrid();

    }

    public override void Open()
    {
        // When the previous form is still open, the open tween is skipped so the switch between
        // forms is not animated twice.
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        // If the subscription content is switched off, the form closes before base.Open, so it
        // never shows and UpdateData never runs.
        if (!GameFramework.Instance.IsContentStateOn((int)DEFINE.GameDefine.eCONTENTS_STATUS.SUBSCRIBE_SYSTEM_SET))
        {
            Close();
            return;
        }

        base.Open();
        UpdateData();
    }

    public override void Close()
    {
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        base.Close();

    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        // Rows are removed on close so the next Open rebuilds them from current data.
        ClearGrid();
    }

    private void InitGrid()
    {
        // The grid's template item gets the row component and is deactivated so the template
        // itself is never displayed; the grid then starts with an empty data list.
        BuffsGrid._serializeInfo.item.name = "GridItem_NeedCondition";
        BuffsGrid._serializeInfo.item.AddComponent<GridItem_NeedCondition>();
        BuffsGrid._serializeInfo.item.SetActive(false);   //최초한번 비활성화.

        BuffsGrid.Init(new List<object>(), BuffsGrid._serializeInfo.item, new Type[0]);
        BuffsGrid.AddOnCenterCallback(OnCenter);
    }

    private void ClearGrid()
    {
        if (BuffsGrid == null)
            return;

        // Removes every row, from index 0 through the grid's total data count.
        BuffsGrid.RemoveRange(0, BuffsGrid._dataManager._TotalDataCount);
    }

    private void UpdateGrid()
    {
        if (BuffsGrid == null)
        {
            return;
        }

        // Clearing first keeps repeated UpdateData calls from stacking duplicate rows.
        ClearGrid();

        if (StandingordersInfo.Length == 0)
            return;

        // Only the first StandingordersInfo record is used, here and in every other method of this
        // form.
        StandingordersInfoData standingordersInfoData = Datas.StandingordersInfo.Get(0);
        if (standingordersInfoData == null)
            return;

        int productBuffPackage = standingordersInfoData.ProductBuffPackage;
        BuffPackageInfoData buffPackageInfoData = Datas.BuffPackageInfo.Find((int)productBuffPackage);
        if (buffPackageInfoData == null)
            return;

        //리스트업.
        List<BuffInfoData> list = new List<BuffInfoData>();
        for (int i = 0; i < buffPackageInfoData.BuffUidsLength; i++)
        {
            // Each buff uid in the package resolves to its BuffInfo row, in package order.
            list.Add(Datas.BuffInfo.Find((int)buffPackageInfoData.GetBuffUids(i)));
        }

        if (list.Count == 0)
            return;

        List<object> list2 = new List<object>();

        for (int j = 0; j < list.Count; j++)
        {
            // A buff gets a grid row only if a StandingordersProductInfo entry exists under the
            // buff's Uid. Otherwise it is skipped.
            StandingordersProductInfoData standingordersProductInfoData = StandingordersProductInfo.Find(list[j].Uid);
            if (standingordersProductInfoData == null)
                continue;

            string strQuantity = string.Empty;
            // For a percentage buff whose quantity is 1500, multiplying by 0.01 gives 15 and the
            // text "15%". A flat quantity such as 250.7 is cast to int and shown as "250".
            double quantity = list[j].MakeQuantity(1, false);
            if (list[j].IsPercentage())
            {
                quantity *= 0.01;
                strQuantity = string.Format("{0}%", (int)(quantity));
            }
            else
            {
                strQuantity = string.Format("{0}", (int)(quantity));
            }

            list2.Add(new GridItem_NeedConditionInfo(string.Empty, standingordersProductInfoData.Icon, NTextManager.Instance.GetText(standingordersProductInfoData.Instruction), strQuantity));
        }

        // All rows are inserted at index 0 in one call, and the grid then jumps to the first row.
        BuffsGrid.InsertRange(0, list2);
        BuffsGrid.JumpOnTarget(0, true, true);

        // These labels are set only when every early return above is passed, so a missing record
        // leaves the previous texts in place.
        label_Title.text = NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_TITLE");
        label_MidTitle.text = NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_SUBTITLE");
        label_Explain.text = NTextManager.Instance.GetText(standingordersInfoData.ProductDesc);

        label_Afterbuy.text = NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_DESC_1");
    }

    private void OnCenter(GameObject obj)
    {
        if (obj == null)
            return;

        GridItem_NeedCondition item = obj.GetComponent<GridItem_NeedCondition>();
        if (item == null)
            return;
    }

    /// <summary>
    /// Both layouts rebuild the grid. They differ only in whether the purchase button or the
    /// after-purchase label is visible.
    /// </summary>
    public void UpdateData()
    {
        if (StandingordersInfo.Length == 0)
            return;

        StandingordersInfoData standingordersInfoData = Datas.StandingordersInfo.Get(0);
        if (standingordersInfoData == null)
            return;

        // Validity is checked by the record's Kind, so a subscription of another kind does not
        // count.
        if (User.Instance.subscriber.IsValidSubscription(standingordersInfoData.Kind))
        {
            SettingUIAfterBuy();
        }
        else
        {
            SettingUIBeforeBuy();
        }
    }

    private void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Closes through the form manager by name rather than calling Close directly.
        UIFormManager.Instance.CloseUIForm<MonthlyBillingDlg>("MonthlyBillingDlg");
    }


    private void OnClick_Button_Purchase()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // The content switch is checked again at click time, so a purchase cannot start after the
        // content was switched off while the form was open.
        if (!GameFramework.Instance.IsContentStateOn((int)DEFINE.GameDefine.eCONTENTS_STATUS.SUBSCRIBE_SYSTEM_SET))
        {
            Close();
            return;
        }
        PurchaseMonthlyBilling();
    }

    private void OnClick_Button_Restore()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // The popup below reflects IsValidSubscription as read right after this call returns.
        LorrorixShop.RestoreItems();

        if (StandingordersInfo.Length == 0)
            return;

        StandingordersInfoData standingordersInfoData = Datas.StandingordersInfo.Get(0);
        if (standingordersInfoData == null)
            return;

		if (User.Instance.subscriber.IsValidSubscription(standingordersInfoData.Kind))
        {
            PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_RESTORE_INFO"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

        }
        else
        {
            PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_RESTORE_NO_INFO"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
    }

    private void OnClick_Button_Question()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.OpenUIForm<MonthlyBillingQuestionDlg>("MonthlyBillingQuestionDlg", "UI Root", true);
    }


    public void PurchaseMonthlyBilling()
    {
        if (StandingordersInfo.Length == 0)
            return;

        StandingordersInfoData standingordersInfoData = Datas.StandingordersInfo.Get(0);
        if (standingordersInfoData == null)
            return;

        // The SKU always comes from ProductCodeAndroid, whatever the platform.
        string sku = standingordersInfoData.ProductCodeAndroid;

        // While purchases are locked, the method returns without showing the confirmation box.
        if (User.Instance.GetLockPurchase())
        {
            return;
        }

        // Runs only when the user presses Yes. It shows the loading spinner, plays the buy sound,
        // and calls BuyItem. The purchase event logged on callback carries a price of 0 and an
        // empty country.
        MessageBoxDlg.VoidDelegate okCallback = () =>
        {
            PublicUIMethod.ShowLoadingSpin(true);
            PublicSoundMethod.PlayBuyGold();

            User.Instance.LorrorixShop.BuyItem(sku, (string paymentKey) =>
            {
                double price = 0;
                string country = string.Empty;

                InAppEventLogger.Instance.LogAppEvent(LogEventType.Purchase, new LogPurchaseInfo(paymentKey, sku,
                    Dradevo.User.LocalUser.UserKey.ToString(), price, country, (Territory.Instance.GetBuildLevelFromKind(1)).ToString()));
            });
        };

        StandingordersInfoData standingordersInfoData2 = Datas.StandingordersInfo.Find(standingordersInfoData.Kind);
        string strTitle = NTextManager.Instance.GetText("UI_COMMON_BUY");
        string strComment;

        // The China branch and the default branch use the same _01 text key. Only a device MCC of
        // "450" selects the other confirmation text.
        if (User.IsChina())
        {
            strComment = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT_01"), NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_TITLE"));
        }
        else if (Dradevo.Common.GetDeviceMCC() == "450")
        {
            strComment = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT"), NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_TITLE"));
        }
        else
        {
            strComment = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT_01"), NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_TITLE"));
        }

        string textYes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
        string textNo = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");
        MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        // Yes runs okCallback. No has a null callback, so declining only closes the box.
        messageBoxDlg.Set(strTitle, strComment, textYes, okCallback, textNo, null, MessageBoxDlg.DlgTypeFlag.None, null);
    }

    /// <summary>
    /// Shows the purchase button, hides the after-purchase label, and rebuilds the grid.
    /// </summary>
    private void SettingUIBeforeBuy()
    {
        SetActive(Components.Button_Purchase, true);

        SetActive(Components.Label_Afterbuy, false);
        UpdateGrid();
    }

    /// <summary>
    /// Hides the purchase button, shows the after-purchase label, and rebuilds the grid.
    /// </summary>
    private void SettingUIAfterBuy()
    {
        SetActive(Components.Button_Purchase, false);

        SetActive(Components.Label_Afterbuy, true);
        UpdateGrid();
    }


    //---------------------------------------------static

    public static void RefreshData()
    {
        // Does nothing unless FindUIForm locates the dialog. Only then is it fetched and its
        // layout reapplied.
        if (null != UIFormManager.Instance.FindUIForm<MonthlyBillingDlg>("MonthlyBillingDlg"))
        {
            MonthlyBillingDlg dlg = UIFormManager.Instance.GetUIForm<MonthlyBillingDlg>("MonthlyBillingDlg", "UI Root");
            dlg.UpdateData();
        }
    }
}
