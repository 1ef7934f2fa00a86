/*
 * Runs the gold shop screen. It shows the user's gold and accumulated purchased gold, fills up to
 * four gold items from User.Instance.GoldShop, and opens a yes/no MessageBoxDlg when a buy button
 * or package banner is pressed. While enabled it listens for user resource changes; for gold it
 * plays a scale tween, an effect and a green or red delta label. OpenGoldStore is the usual entry
 * point. It records which purchase dialog opened the store, so the exit button can close the store
 * and reopen that dialog through RestoreForm.
 */
#region

using System;
using System.Collections.Generic;
using NDream;
using ValtaNix;
using Datas;
using DEFINE;
using UnityEngine;
using Dradevo;
using Vector3 = UnityEngine.Vector3;

#endregion

public class GoldStoreDlg : UIForm
{
    #region Enums

    public enum Components
    {
        //상단 UI
        Label_Cash,
        Label_Amount,
        Button_Return,

        //구매용 박스
        Item_Box1,
        Item_Box2,
        Item_Box3,
        Item_Box4,

        //골드
        Label_Gold1,
        Label_Gold2,
        Label_Gold3,
        Label_Gold4,

        //버튼
        Button_Buy1,
        Button_Buy2,
        Button_Buy3,
        Button_Buy4,
        Label_Buy1,
        Label_Buy2,
        Label_Buy3,
        Label_Buy4,

        Resource_Gold,
        Sprite_Goldbox,
        Button_Gold,

        //이벤트
        Button_event001,

        //패키지
        Package_01,
        Package_02,
        Package_03,
        Package_04,
        Package_05,
        Package_06,
        Package_07,
        Package_08,
        Package_09,
        Package_10,

        Button_Banner_01,
        Button_Banner_02,
        Button_Banner_03,
        Button_Banner_04,
        Button_Banner_05,
        Button_Banner_06,
        Button_Banner_07,
        Button_Banner_08,
        Button_Banner_09,
        Button_Banner_10,

        Event_image_03,
        Event_image_04,
        Event_image_05,

        Label_Time,
        CumulativeAmount
    }


    #endregion

    #region Fields

    /// <summary>
    /// Set by OpenGoldStore and read by RestoreForm on exit, which resets it to None after
    /// reopening a dialog.
    /// </summary>
    public RestoreFormType restoreFormType = RestoreFormType.None;
    /// <summary>
    /// Gold box effect instance, acquired on the first Open and reused on later opens while the
    /// field is non-null.
    /// </summary>
    private GameObject _goldBoxEffect;

    private static readonly List<string> sValidskus = null;
    #endregion

    /// <summary>
    /// RestoreForm maps each non-None value to one purchase dialog, which it reopens with false as
    /// the last argument.
    /// </summary>
    public enum RestoreFormType
    {
        None = 0,
        ShopResourceFood = 1,
        ShopResourceIron = 2,
        ShopResourceOil = 3,
        ShopResourceSilver = 4,
        ShopStamina = 5
    }

    static MessageBoxDlg.VoidDelegate bxf;

    #region Override Event
    public GoldStoreDlg()
    {
    }

    public override void BindUIControls()
    {
        //상속받은 GetComponents 호출
        base.BindUIControls();

        //Components의 0 1 2 순으로 자동 바인딩
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        //Event Bind
        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
        BindEvent<UIButton>(Components.Button_Buy1, OnClick_Button_Buy1);
        BindEvent<UIButton>(Components.Button_Buy2, OnClick_Button_Buy2);
        BindEvent<UIButton>(Components.Button_Buy3, OnClick_Button_Buy3);
        BindEvent<UIButton>(Components.Button_Buy4, OnClick_Button_Buy4);

        // Button_Banner_10 - Button_Banner_01 + 1 equals 10 only because the ten banner members
        // are declared next to each other. Inserting a member between them would change the count
        // and bind a different component.
        for (int count = 0; count < (int) (Components.Button_Banner_10 - Components.Button_Banner_01 + 1); count++)
        {
            // All ten banners share OnClick_Package, which does not know which banner was pressed.
            BindEvent<UIButton>(Components.Button_Banner_01 + count, OnClick_Package);
        }
    }

    public override void Init()
    {
        base.Init();

        // CumulativeAmount is visible only in debug builds.
        SetActive(Components.CumulativeAmount, WDebug.isDebugBuild);

        UpdateData();
    }

    public override void Open()
    {
        base.Open();
        if (null == _goldBoxEffect)
        {
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.KIND_GOLDBOX,
                GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }

        // banner test
        System.Random random = new System.Random();
        // Next(0, 2) returns 0 or 1, so each open shows Event_image_03 or Event_image_04 and hides
        // Event_image_05.
        var pickedNumber = random.Next(0, 2);
        for (int i = 0; i < 3; i++)
        {
            if (i == pickedNumber)
            {
                // Event_image_03 + i relies on the three image members being contiguous in
                // Components.
                SetActive(Components.Event_image_03 + i, true);
            }
            else
            {
                SetActive(Components.Event_image_03 + i, false);
            }
        }
        refreshData();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // Label_Time is rewritten on each update only while the due day of PackageCompleteTime is
        // later than GetDueDay_UTC(0); otherwise it keeps its last text.
        if (PublicMethod.GetDueDay_UTC(0) < PublicMethod.GetDueDay_UTC(NrTSingleton<User>.Instance.PackageCompleteTime))
        {
            SetText(Components.Label_Time,PublicMethod.leftGameTimeToUTCString(NrTSingleton<User>.Instance.PackageCompleteTotalTime));
        }
    }

    void OnEnable()
    {
        // Paired with the Remove in OnDisable, so the handler stays attached only while the form
        // is enabled. UpdateData then refreshes labels that may have changed while the form was
        // disabled.
        User.Instance.onChangeResource.Add(OnChangeUserResource);

        UpdateData();
    }

    void OnDisable()
    {
        User.Instance.onChangeResource.Remove(OnChangeUserResource);
    }
    #endregion

    /// <summary>
    /// Only gold changes are handled: changedValue, the signed delta, goes to ResourceChange, and
    /// other resource types are ignored.
    /// </summary>
    private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        switch (resourceType)
        {
           
            case GameDefine.eRESOURCE_TYPE.GOLD:
                ResourceChange(changedValue);
                break;
         
        }
    }

    #region Process
    public void UpdateData()
    {
        SetText(Components.Label_Cash, PublicUIMethod.ThousandSeparateString(User.Instance.Gold));
        // The localized text is wrapped in bold markup and then used as the format string, so it
        // must carry a {0} placeholder for the purchased total.
        var label = String.Format("[b]{0}[/b]", NTextManager.Instance.GetText("UI_GOLDSHOP_ACCRUE_CHARGE_GOLD"));
        var goldString = String.Format(label,
            PublicUIMethod.ThousandSeparateString(User.Instance.GoldShop.PurchaseGoldTotal));
        SetText(Components.Label_Amount, goldString);
        //4개 샵아이템에서 보여줌
        var _goldShopItem = User.Instance.GoldShop.Get(0);
        SetActive(Components.Item_Box1, !(_goldShopItem == null));
        if (_goldShopItem != null)
        {
            var itemData = ItemInfo.Find(_goldShopItem.itemKind);
            if (null != itemData)
            {
                // The item data's Value2 is shown as the gold amount the slot grants.
                var GoldText = PublicUIMethod.ThousandSeparateString(itemData.Value2) + " Gold";
                SetText(Components.Label_Gold1, GoldText);
                // The C# escape "\\" puts a single backslash and a space before the separated
                // price.
                var Price = string.Format("\\ {0}", PublicUIMethod.ThousandSeparateString(_goldShopItem.price));
                SetText(Components.Label_Buy1, Price);
            }
        }
        var _goldShopItem2 = User.Instance.GoldShop.Get(1);
        SetActive(Components.Item_Box2, !(_goldShopItem2 == null));
        if (_goldShopItem2 != null)
        {
            var itemData = ItemInfo.Find(_goldShopItem2.itemKind);
            if (null != itemData)
            {
                var GoldText = PublicUIMethod.ThousandSeparateString(itemData.Value2) + " Gold";
                SetText(Components.Label_Gold2, GoldText);
                var Price = string.Format("\\ {0}", PublicUIMethod.ThousandSeparateString(_goldShopItem2.price));
                SetText(Components.Label_Buy2, Price);
            }
        }
        var _goldShopItem3 = User.Instance.GoldShop.Get(2);
        SetActive(Components.Item_Box3, !(_goldShopItem3 == null));
        if (_goldShopItem3 != null)
        {
            var itemData = ItemInfo.Find(_goldShopItem3.itemKind);
            if (null != itemData)
            {
                var GoldText = PublicUIMethod.ThousandSeparateString(itemData.Value2) + " Gold";
                SetText(Components.Label_Gold3, GoldText);
                var Price = string.Format("\\ {0}", PublicUIMethod.ThousandSeparateString(_goldShopItem3.price));
                SetText(Components.Label_Buy3, Price);
            }
        }
        var _goldShopItem4 = User.Instance.GoldShop.Get(3);
        SetActive(Components.Item_Box4, !(_goldShopItem4 == null));
        if (_goldShopItem4 != null)
        {
            var itemData = ItemInfo.Find(_goldShopItem4.itemKind);
            if (null != itemData)
            {
                var GoldText = PublicUIMethod.ThousandSeparateString(itemData.Value2) + " Gold";
                SetText(Components.Label_Gold4, GoldText);
                var Price = string.Format("\\ {0}", PublicUIMethod.ThousandSeparateString(_goldShopItem4.price));
                SetText(Components.Label_Buy4, Price);
            }
        }
    }

    private void refreshData() 
    {
    }
    #endregion

    #region 팝업 메시지
    /// <summary>
    /// Returns without showing a dialog when the slot is empty or its item data is missing.
    /// Otherwise the confirmation message puts the item's Value2 into its placeholder.
    /// </summary>
    private void PurchaseShopItem(int shopItemIndex)
    {
        GoldShopItem item = User.Instance.GoldShop.Get(shopItemIndex);
        if (item == null)
        {
            return;
        }

        MessageBoxDlg.VoidDelegate okCallback = () =>
        {
        };

        var data = ItemInfo.Find(item.itemKind);
        if (null == data)
        {
            return;
        }
        // [골드 상점] 알림
        string szMessageTitle = NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
        string messageKey = NTextManager.Instance.GetText("UI_GOLDSHOP_CONFIRM_BUY_MESSAGE");
        var szMessage = string.Format(messageKey, PublicUIMethod.ThousandSeparateString(data.Value2));
        //예
        string yes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
        //아니오        
        string no = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        dlg.Set(szMessageTitle, szMessage, yes, okCallback, no);
    }

    private void PurchaseShopPackageItem(int shopID, int shopItemIndex)
    {
        // Looks up the package by shop ID and index. A null result, or missing ItemInfo for its
        // PackageKind, ends the call without a dialog.
        PackageShopItem shopItem = User.Instance.PackageShop.GetbyIndex(shopID, shopItemIndex);
        if (shopItem == null)
        {
            return;
        }

        MessageBoxDlg.VoidDelegate okCallback = () =>
        {
            string locutionKey = shopItem.ProductCode;
        };

        var data = ItemInfo.Find(shopItem.PackageKind);
        if (null == data)
        {
            return;
        }
        // [패키지 상품] 알림
        string szMessageTitle = NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
        string szMessage;
        // IsChina is tested first, so it takes precedence over the MCC check. The key without the
        // _01 suffix is used only when the device MCC equals "450" and the IsChina check is false.
        if (User.IsChina())
        {
            szMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), data.Name);
        }
        else if(Common.GetDeviceMCC() == "450")
        {
            szMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM"), data.Name);
        }
        else
        {
            szMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), data.Name);
        }
        //예
        string yes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
        //아니오
        string no = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");
        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        dlg.Set(szMessageTitle, szMessage, yes, okCallback, no);
    }
    #endregion

    #region UI_Events
    // 1000G 구매
    private void OnClick_Button_Buy1()
    {
        PurchaseShopItem(0);
    }

    // 5500G 구매
    private void OnClick_Button_Buy2()
    {
        PurchaseShopItem(1);
    }

    // 12000G 구매
    private void OnClick_Button_Buy3()
    {
        PurchaseShopItem(2);
    }

    // 30000G 구매
    private void OnClick_Button_Buy4()
    {
        PurchaseShopItem(3);
    }
    
    // 퇴장
    private void OnClick_Exit()
    {
        // The store is closed first, so RestoreForm opens the purchase dialog after the store form
        // is gone.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<GoldStoreDlg>("GoldStoreDlg");
        RestoreForm();
    }

    /// <summary>
    /// Every banner requests package index 0 of shop 0.
    /// </summary>
    private void OnClick_Package()
    {
        PurchaseShopPackageItem(0, 0);
    }

    private void RestoreForm()
    {
        // This early return also skips the effect release and the reset below, so those run only
        // when a restore type was set.
        if (restoreFormType == RestoreFormType.None)
            return;

        if (restoreFormType == RestoreFormType.ShopResourceFood)
            PurchaseResourceDlg.OpenFood(0, false);
        else if (restoreFormType == RestoreFormType.ShopResourceOil)
            PurchaseResourceDlg.OpenOil(0, false);
        else if (restoreFormType == RestoreFormType.ShopResourceIron)
            PurchaseResourceDlg.OpenIron(0, false);
        else if (restoreFormType == RestoreFormType.ShopResourceSilver)
            PurchaseResourceDlg.OpenSilver(0, false);
        else if (restoreFormType == RestoreFormType.ShopStamina)
            PurchaseStaminaDlg.OpenStamina(false);

        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.KIND_GOLDBOX, _goldBoxEffect);
        }

        restoreFormType = RestoreFormType.None;
    }

    #endregion

    void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
    {
        // Tweens to the given uniform scale over time and, on finishing, plays the tween in
        // reverse. With 1.5f and 0.2f, the object grows to 1.5 in 0.2 seconds and then returns to
        // its starting scale.
        TweenScale twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
       
        twscale.SetOnFinished(() =>
        {
            twscale.PlayReverse();
        });
    }

    public void ResourceChange(long goldChanged)
    {
        GameObject goldObj, goldBoxObj;
        long gold;


        goldObj = GetGameObject(Components.Resource_Gold).gameObject;
        goldBoxObj = GetGameObject(Components.Sprite_Goldbox).gameObject;
        gold = goldChanged;

        // The select effect plays only on gains, and a zero delta skips everything below.
        if(gold > 0)
            FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.KIND_SELECT_ON, GetGameObject(Components.Button_Gold).gameObject);

        if (gold != 0)
        {
            ItweenScaleOutIn(goldBoxObj, 1.5f,0.2f);

            if (goldObj)
            {
                Animator ani = goldObj.GetComponent<Animator>();
                
                // Toggling the object off and on restarts it before the animator is rebound and
                // the clip played.
                goldObj.SetActive(false);
                goldObj.SetActive(true);


                // The delta label is looked up by name under Resource_Gold on every change.
                UILabel topResources = goldObj.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();

                if (gold > 0)
                {
                    if (ani != null)
                    {
                        ani.Rebind();
                        ani.Play("MainTopResources_Plus", 0);
                    }
                    // The (int) cast shows the delta as given only when it fits in an int. Gains
                    // get a "+" prefix and green text; losses get red text and no added prefix.
                    topResources.text = "+" + PublicUIMethod.GetUnitizedString((int)gold);
                    topResources.color = Color.green;
                }
                else
                {
                    if (ani != null)
                    {
                        ani.Rebind();
                        ani.Play("MainTopResources_Minus", 0);
                    }
                    topResources.text = PublicUIMethod.GetUnitizedString((int)gold);
                    topResources.color = Color.red;
                }
            }
        }
    }
    #region Static Function
    /// <summary>
    /// Sets restoreFormType on the opened form, so the exit button later reopens the matching
    /// purchase dialog. UpdateData then runs again to refresh the labels.
    /// </summary>
    public static void OpenGoldStore(RestoreFormType restoreFormType = RestoreFormType.None, bool isPlaySfx = true)
    {
        GoldStoreDlg form = UIFormManager.Instance.OpenUIForm<GoldStoreDlg>("GoldStoreDlg");
        if (form != null)
        {
            form.restoreFormType = restoreFormType;
            form.UpdateData();

            // The click sound plays only when isPlaySfx is true and both AudioManager.Instance and
            // UICamera.mainCamera exist.
            if (isPlaySfx && AudioManager.Instance != null && UICamera.mainCamera != null)
            {
                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            }
        }
    }
    #endregion
}
