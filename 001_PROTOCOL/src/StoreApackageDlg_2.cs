/*
 * Runs the package shop dialog: a row of category tabs over one product list whose layout depends
 * on the selected tab's shop type. The static side sends four shop requests and collects their
 * replies in PacketChecker. Once every reply has arrived it hands off to
 * PublicUIMethod.UpdateShopUI. OpenStorePackage then finds or opens the dialog, rebuilds
 * _mainShopList from the user's shop table, refreshes the grids and selects a tab. Selecting a tab
 * sets _categoryIndex and rebuilds the product grid, banners and bonus progress through
 * UpdatePackageGrid. Purchases go through a confirmation box and then the store's BuyItem
 * callback, and tab moves, exits, cancels and successes are sent as payment logs.
 */
using DEFINE;
using System;
using System.Collections.Generic;
using UnityEngine;
using static Dradevo.User;
using Network = Assets.Scripts.Network;

public class StoreApackageDlg_2 : UIForm
{
    #region DEFINE
    /// <summary>
    /// Each member is a key passed to BindControl, GetControl, GetGameObject, SetActive, SetText,
    /// SetSprite and BindEvent in this class, so renaming one changes which control it reaches.
    /// </summary>
    public enum Components
    {
        Button_Return,
        List_Basic,
        List_Premium,
        List_Gold,
        List_Period,

        Grid_Tab,
        Grid_Basic,
        Grid_Premium,
        Grid_Gold,
        Grid_Period,
        Sprite_RightArrow,
        Sprite_LeftArrow,
        Banner_Basic,
        Banner_Premium,
        Texture_Banner_Premium,
        Label_PackageLimit,
        Button_MileageStore,
        Button_GetPremiumItem,
        Button_GetPremiumItem_Active,

        Slider_Progress,
        Background,
        Step_1,
        Label_Progress,

        ScrollView_Tab,
        ScrollView_Basic,
        Sprite_Banner_Basic,
        Label_Package_Text_Main,
        Label_Package_Text_Sub,
        Sprite_Banner_Premium,
        Label_Package_Premium_Text_Main,
        Label_Package_Premium_Text_Sub,
    }
    /// <summary>
    /// One flag per reply kind, indexed by REFRESH_MAINSHOP_COUNT and sized by its MAX_COUNT. It is
    /// static because the static request and response methods share it. ResponseMainShopInfo
    /// finishes a refresh only when every slot is true, so every slot needs a reply kind that sets
    /// it.
    /// </summary>
    private static bool[] PacketChecker = new bool[(int)DEFINE.GameDefine.REFRESH_MAINSHOP_COUNT.MAX_COUNT];
    /// <summary>
    /// Saved by RequestMainShopInfo. It is passed on to UpdateShopUI once all replies arrive and is
    /// read again by GetShopInfoTableByStartType for the start log.
    /// </summary>
    private static DEFINE.GameDefine.eSHOP_TYPE StartShopType = DEFINE.GameDefine.eSHOP_TYPE.NONE;
    /// <summary>
    /// Set through SetStartShopRoute and sent as an int by SendStartLog.
    /// </summary>
    private static PackageShop.PAYMENT_LOG_ENTRY_ROUTE StartShopRoute = PackageShop.PAYMENT_LOG_ENTRY_ROUTE.NONE;
    /// <summary>
    /// 상점을 껏다 켯을때 이용하지 않았으면 기존 리스트를 보여주기 위함
    /// </summary>
    private static int BackupCategoryIndex = 0;
    #endregion
    #region MemberVariable
    private ScrollGrid.InfinityGrid _categoryGrid;     //카테고리
    /// <summary>
    /// Points at whichever of the four product grids the current tab type uses. Each Set*Grid
    /// method reassigns it, so ClearGrid and UpdatePackageGrid only empty the grid chosen last.
    /// </summary>
    private ScrollGrid.InfinityGrid _productGrid;

    /// <summary>
    /// Built by SetShopCategoryInfo from enabled, position-0 shop entries sorted by Order. A tab's
    /// category index is its position in this list.
    /// </summary>
    private List<Network.WAS.ShopInfoTable> _mainShopList = new List<Network.WAS.ShopInfoTable>();

    /// <summary>
    /// Index into _mainShopList. SetCurrentCategoryIndex falls back to 0 for any out-of-range
    /// value.
    /// </summary>
    private int _categoryIndex;

    private UILabel _labelPackageLimit;


    private UIProgressBar _progressReward;
    private UISprite _progressBack;
    private GameObject _progressStep;
    /// <summary>
    /// Slot 0 holds the template _progressStep itself and slots 1 and up hold clones. Close and
    /// SetRewardProgress destroy only the clones, so the template survives every rebuild.
    /// </summary>
    private GameObject[] _stepCloneObject;
    #endregion

    #region System Function
    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }


    /// <summary>
    /// Caches the controls used later. SetRewardProgress reads _progressBack without a null check,
    /// so these must be bound before a reward tab is shown.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        _labelPackageLimit = GetControl<UILabel>(Components.Label_PackageLimit);

        _progressReward = GetControl<UIProgressBar>(Components.Slider_Progress);
        _progressBack = GetControl<UISprite>(Components.Background);
        _progressStep = GetGameObject(Components.Step_1);
    }

    /// <summary>
    /// Only the active variant of the premium claim button gets a handler. Button_GetPremiumItem is
    /// shown as its inactive counterpart and has no click action here.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, this.OnClick_Exit);
        BindEvent<UIButton>(Components.Button_MileageStore, this.OnClick_MileageStore);
        BindEvent<UIButton>(Components.Button_GetPremiumItem_Active, this.OnClick_GetPremiumItem);
    }

    /// <summary>
    /// The category grid must be initialised before UpdateData, because UpdateGrid only fills the
    /// tabs when _categoryGrid is set. If _mainShopList is still empty at this point,
    /// GetCurrentShopCategoryInfo returns null and UpdatePackageGrid leaves the product grid empty.
    /// </summary>
    public override void Init()
    {
        base.Init();
        //Init
        _categoryGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Tab);
        InitGrid();

        //UI Setting
        UpdateData();

        var scrollView = (UIScrollView)GetControl<UIScrollViewEx>(Components.ScrollView_Tab);
        // After the user drags the tab strip, the left and right arrows are re-evaluated for the
        // new scroll position.
        scrollView.onDragFinished += () =>
        {
            SetActiveCategoryArrow();
        };
    }

    public override void Open()
    {
        //이전 UI가 열려있으면 팝업 스토어로 넘어온 케이스이다.
        //팝업 연출 시간을 스킵시킨다.
        if (UIFormManager.IsPrevUIFormOpen(this))
            IsPlayTweenOpenClose = ePlayTween.SkipTween;

        // The tween choice above must be made before base.Open. refreshData then fully rebuilds
        // both grids from the current _mainShopList.
        base.Open();
        refreshData();

        LorrorixShop.RestoreItems();
    }

    public override void Close()
    {
        //이전 UI가 열려있으면 팝업 스토어에서 넘어온 케이스이다.
        //팝업 연출 시간을 스킵시킨다.
        if (UIFormManager.IsPrevUIFormOpen(this))
            IsPlayTweenOpenClose = ePlayTween.SkipTween;

        // Destroys the marker clones but keeps the template, then nulls the array so the next
        // SetRewardProgress starts from an empty set.
        if(_stepCloneObject != null)
        {
            for(int i=0;i<_stepCloneObject.Length;++i)
            {
                if(_stepCloneObject[i] != null && _progressStep != _stepCloneObject[i])
                {
                    GameObject.Destroy(_stepCloneObject[i]);
                }
            }
            _stepCloneObject = null;
        }

        // Sent before base.Close while _mainShopList and _categoryIndex still describe the tab
        // being left.
        SendCloseLog();

        base.Close();
    }

    public override void CloseProcess()
    {
        //클로즈 처리
        base.CloseProcess();
        // Empties the category grid and the last product grid after the base close handling.
        ClearGrid();
    }
    #endregion

    #region UI Function
    //리워드 팩 그리드
    private void SetRewardPackageGrid()
    {
        // The four product grid setups share one pattern. Each takes its grid, names the template
        // row and adds the row controller only if it is missing, so switching tabs repeatedly does
        // not stack components. It then hides the template and initialises the grid with no data,
        // because UpdatePackageGrid inserts the rows afterwards. This one serves type 1.
        _productGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Premium);

        _productGrid._serializeInfo.item.name = "GridItem_MainShopRewardPackage";
        if (_productGrid._serializeInfo.item.GetComponent<GridItem_MainShopRewardPackage>() == null)
            _productGrid._serializeInfo.item.AddComponent<GridItem_MainShopRewardPackage>();
        _productGrid._serializeInfo.item.SetActive(false);
        _productGrid.Init(new List<object>(), _productGrid._serializeInfo.item);
    }

    //일반 팩 그르디
    private void SetPackageGrid()
    {
        // The same setup on Grid_Basic, used for types 0, 2, 5, 6 and 7.
        _productGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Basic);

        _productGrid._serializeInfo.item.name = "GridItem_MainShopPackage";
        if (_productGrid._serializeInfo.item.GetComponent<GridItem_MainShopPackage>() == null)
            _productGrid._serializeInfo.item.AddComponent<GridItem_MainShopPackage>();
        _productGrid._serializeInfo.item.SetActive(false);
        _productGrid.Init(new List<object>(), _productGrid._serializeInfo.item);
    }

    //골드 팩 그리드
    private void SetGoldProductGrid()
    {
        // The same setup on Grid_Gold, used for type 4, where each row carries up to three
        // products.
        _productGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Gold);

        _productGrid._serializeInfo.item.name = "GridItem_MainShopGold";
        if (_productGrid._serializeInfo.item.GetComponent<GridItem_MainShopGold>() == null)
            _productGrid._serializeInfo.item.AddComponent<GridItem_MainShopGold>();
        _productGrid._serializeInfo.item.SetActive(false);
        _productGrid.Init(new List<object>(), _productGrid._serializeInfo.item);
    }

    //기간제 팩 그리드
    private void SetPeriodPackageGrid()
    {
        // The same setup on Grid_Period, used for type 8.
        _productGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Period);

        _productGrid._serializeInfo.item.name = "GridItem_MainShopPeriodPackage";
        if (_productGrid._serializeInfo.item.GetComponent<GridItem_MainShopPeriodPackage>() == null)
            _productGrid._serializeInfo.item.AddComponent<GridItem_MainShopPeriodPackage>();
        _productGrid._serializeInfo.item.SetActive(false);
        _productGrid.Init(new List<object>(), _productGrid._serializeInfo.item);
    }

    //상단 탭 그리드
    private void InitGrid()
    {
        _categoryGrid._serializeInfo.item.name = "GridItem_MainShopCategory";
        // Unlike the product grid setups, this adds the controller without checking for an
        // existing one. Init is its only caller in this class.
        _categoryGrid._serializeInfo.item.AddComponent<GridItem_MainShopCategory>();     //Grid Item Controller Class Init
        _categoryGrid._serializeInfo.item.SetActive(false);
        _categoryGrid.Init(new List<object>(), _categoryGrid._serializeInfo.item);
    }

    private void ClearGrid()
    {
        if (_productGrid != null)
        { 
            // RemoveRange from 0 over the grid's total data count drops every row, which leaves
            // the grid empty but still initialised.
            _productGrid.RemoveRange(0, _productGrid._dataManager._TotalDataCount);
        }
        if (_categoryGrid != null)
        {
            _categoryGrid.RemoveRange(0, _categoryGrid._dataManager._TotalDataCount);
        }
    }

    //스크롤 바 위치 이동
    private void SetCategoryScroll(int index)
    {
        if (_categoryGrid == null)
            return;

        // Jumps to the target tab, then forces a panel update and a position reset so the scroll
        // view's bounds match the new rows before they are compared below.
        _categoryGrid.JumpOnTarget(index);

        var scrollPanel = GetGameObject(Components.ScrollView_Tab).gameObject.GetComponent<UIPanel>();
        scrollPanel.Update();
        var scrollView = _categoryGrid.GetUIScrollViewEx();
        scrollView.ResetPosition();

        //가끔 공간이 남는 경우가 있어 스프링패널이 완료되었을 때 다시한번 하단에 붙이도록 한다.
        var spring = GetGameObject(Components.ScrollView_Tab).gameObject.GetComponent<SpringPanel>();
        if (spring != null)
        {
            // The spring is enabled again, and on finishing it aligns the clip offset with the
            // panel's moved position and refreshes the arrows.
            spring.enabled = true;
            spring.onFinished += () =>
            {
                scrollPanel.clipOffset = new Vector3(-scrollPanel.transform.localPosition.x, -scrollPanel.transform.localPosition.y, -scrollPanel.transform.localPosition.z);
                this.SetActiveCategoryArrow();
            };
        }

        if (scrollView._Bounds.size.x < scrollPanel.GetViewSize().x)        //화면 크기보다 스크롤 뷰 크기가 작은 경우 -> 카테고리 갯수가 많지 않을 경우
        {
            if (scrollView.Snap)
            {
                // When all tabs fit on screen, snapping only happens if the scroll view has Snap
                // enabled.
                _categoryGrid.SnapScrollView();
            }
        }
    }

    /// <summary>
    /// Both arrows stay hidden while the tab content is no wider than the panel. Otherwise the left
    /// arrow shows when CheckLimitOverPosition for the first tab returns 0 or more, and the right
    /// arrow shows when it returns 0 or less for the last tab.
    /// </summary>
    private void SetActiveCategoryArrow()
    {
        var scrollPanel = GetGameObject(Components.ScrollView_Tab).gameObject.GetComponent<UIPanel>();
        var scrollView = _categoryGrid.GetUIScrollViewEx();

        bool isActiveLeft = false;
        bool isActiveRight = false;

        if (scrollView._Bounds.size.x > scrollPanel.GetViewSize().x)        //화면 크기보다 스크롤 뷰 크기가 클 경우
        {
            isActiveLeft = ScrollGrid.MovePanelSetter.CheckLimitOverPosition(_categoryGrid, 0) >= 0;
            isActiveRight = ScrollGrid.MovePanelSetter.CheckLimitOverPosition(_categoryGrid, _categoryGrid._dataManager._TotalDataCount - 1) <= 0;
        }
        SetActive(Components.Sprite_LeftArrow, isActiveLeft);
        SetActive(Components.Sprite_RightArrow, isActiveRight);
    }

    //List Update
    //Grid는 Update하지 않고 상품 리스트만 새로 세팅한다.

    private void UpdatePackageGrid()
    {
        // Empties the previously chosen product grid first. The switch below may point
        // _productGrid at a different grid, and the old one would otherwise keep its rows.
        if (_productGrid != null)
           _productGrid.RemoveRange(0, _productGrid._dataManager._TotalDataCount);

        Network.WAS.ShopInfoTable info = GetCurrentShopCategoryInfo();
        if (info != null)
        {
            // int.Parse throws on a Type that is not a whole number.
            int type = int.Parse(info.Type);

            // Clears the first-purchase notice flag whenever any valid tab is shown.
            User.Instance.IsNoticeFirstPurchase = false;

            // Picks the grid by type. Types 0, 2, 5, 6 and 7 use the basic list, 1 the reward
            // list, 4 the gold list and 8 the period list. Any other type returns here, before
            // banners and data, leaving the grid emptied above.
            switch (type)
            {
                case 0:
                case 2:
                case 5:
                case 6:
                case 7:     SetPackageGrid();       break;
                case 1:                            
                    {
                        SetRewardPackageGrid();
                        // Shows five empty markers for now. The type 1 branch further down
                        // rebuilds them with the real counts, destroying these clones first.
                        SetRewardProgress(0, 5);
                        break;
                    }
                case 4:
                    {
                        SetGoldProductGrid();
                        // Opening the gold tab also clears the gold first-purchase notice.
                        User.Instance.IsNoticeGoldFirstPurchase = false;
                    }
                    break;
                case 8:                             SetPeriodPackageGrid(); break;
                default: return;
            }

            // Lets the main button dialog, if it is open, refresh its first-purchase state after
            // the flags above were cleared.
            MainBmButtonDlg buttonDlg = UIFormManager.Instance.FindUIForm<MainBmButtonDlg>("MainBmButtonDlg");
            if (buttonDlg != null)
            {
                buttonDlg.UpdateFirstPurchaseEvent();
            }

            bool userPremierBanner = type == 1;
            bool useGoldBanner = type == 4;
            bool usePeriodBanner = type == 8;

            //banner
            if (string.IsNullOrEmpty(info.ShopBanner) ==false)
            {
                // Type 1 draws on the premium banner sprite and every other type on the basic one.
                // An empty ShopBanner leaves whatever sprite was set before.
                if (userPremierBanner)
                    SetSprite(Components.Sprite_Banner_Premium, info.ShopBannerAtlas, info.ShopBanner);

                else
                    SetSprite(Components.Sprite_Banner_Basic, info.ShopBannerAtlas, info.ShopBanner);
            }

            // Applies banner text for either the title or the sub text. A gradient is used only
            // when both top and bottom colors are given, and a shadow only when a shadow color is
            // given. Otherwise the shadow is switched off, so one tab's styling does not carry
            // into the next. Colors are stored as hex without the leading "#", so "FFCC00" is
            // parsed as "#FFCC00".
            Action<UILabel, Network.WAS.ShopInfoTable, bool> apply_ui = (uiLabel, shopInfo, isTitle) =>
            {
                string resource = isTitle ? shopInfo.ShopBannerTitle : shopInfo.ShopBannerSubText;
                string top = isTitle ? shopInfo.ShopBannerTitleGradientTop : shopInfo.ShopBannerSubTextGradientTop;
                string bot = isTitle ? shopInfo.ShopBannerTitleGradientBottom : shopInfo.ShopBannerSubTextGradientBottom;
                string shadow = isTitle ? shopInfo.ShopBannerTitleShadow : shopInfo.ShopBannerSubTextShadow;

                if (uiLabel != null)
                {
                    uiLabel.text = ValtaNix.NTextManager.Instance.GetText(resource);

                    uiLabel.applyGradient = (string.IsNullOrEmpty(top) == false) && (string.IsNullOrEmpty(bot) == false);
                    if(uiLabel.applyGradient)
                    {
                        Color gradiantTop;
                        ColorUtility.TryParseHtmlString("#" + top, out gradiantTop);

                        Color gradiantBot;
                        ColorUtility.TryParseHtmlString("#" + bot, out gradiantBot);

                        uiLabel.gradientTop     = gradiantTop;
                        uiLabel.gradientBottom  = gradiantBot;
                    }

                    if(string.IsNullOrEmpty(shadow) == false)
                    {
                        Color shadowColor;
                        ColorUtility.TryParseHtmlString("#" + shadow, out shadowColor);
                       
                        uiLabel.effectStyle = UILabel.Effect.Shadow;
                        uiLabel.effectColor = shadowColor;
                    }
                    else
                    {
                        uiLabel.effectStyle = UILabel.Effect.None;
                    }                   
                }
            };

            // Only the premium tab uses its own labels. Gold, period and basic tabs all write into
            // the basic banner's labels.
            UILabel bannerText = null;
            UILabel bannerSubText = null;
            if (userPremierBanner)
            {
                bannerText = GetControl<UILabel>(Components.Label_Package_Premium_Text_Main);
                bannerSubText = GetControl<UILabel>(Components.Label_Package_Premium_Text_Sub);
            }
            else
            {
                bannerText = GetControl<UILabel>(Components.Label_Package_Text_Main);
                bannerSubText = GetControl<UILabel>(Components.Label_Package_Text_Sub);
            }

            apply_ui(bannerText, info, true);
            apply_ui(bannerSubText, info, false);

            // The basic list shows only for basic types, while the basic banner shows for every
            // non-premium type, so the gold and period tabs reuse it. On the gold tab the sub text
            // is visible only while the first-purchase reward can still be claimed.
            SetActive(Components.List_Basic, !userPremierBanner && !useGoldBanner && !usePeriodBanner);
            SetActive(Components.Banner_Basic, !userPremierBanner);

            SetActive(Components.List_Premium, userPremierBanner);
            SetActive(Components.Banner_Premium, userPremierBanner);

            SetActive(Components.List_Gold, useGoldBanner);

            if(useGoldBanner)
                SetActive(Components.Label_Package_Text_Sub, User.Instance.GoldShop.IsPossibleFirstPurchaseReward());
            else
                SetActive(Components.Label_Package_Text_Sub, true);

            SetActive(Components.List_Period, usePeriodBanner);
            #region Label_PackageLimit Tap Check
            // The mileage button and the time-limit label are hidden for every tab, although
            // Update keeps writing the label text.
            SetActive(Components.Button_MileageStore, false);
            SetActive(Components.Label_PackageLimit, false);
            #endregion
            // Both claim buttons start hidden. Only the type 1 branch below reveals one of them.
            SetActive(Components.Button_GetPremiumItem, false);
            SetActive(Components.Button_GetPremiumItem_Active, false);

            int shopID = int.Parse(info.ID);
            List<object> dataList = new List<object>();
            List<object> itemList = new List<object>();

            if (type == 4)
            {
                // Gold products are packed three per row. For example, 7 products give CeilToInt(7
                // / 3f) = 3 rows, and product 5 lands in row 5 / 3 = 1, slot 5 % 3 = 2. A null
                // product leaves its slot unset.
                int lineLineCount = 3;
                int curLineCount = Mathf.CeilToInt((float)User.Instance.GoldShop.GetItemCount() / lineLineCount);
                GridItem_MainShopGoldInfo[] itemArray = new GridItem_MainShopGoldInfo[curLineCount];

                for (int i = 0; i < curLineCount; ++i)
                {
                    itemArray[i] = new GridItem_MainShopGoldInfo();
                    itemList.Add(itemArray[i]);
                }

                for (int i = 0; i < User.Instance.GoldShop.GetItemCount(); ++i)
                {
                    GoldShopItem shopItem = User.Instance.GoldShop.Get(i);
                    if (shopItem == null)
                        continue;

                    itemArray[i / lineLineCount].SetData(i % lineLineCount, shopItem);
                }
            }
            else if(type == 8)
            {
                // Period packages keep their index order with nulls dropped, and no sorting is
                // done.
                List<PeriodPackageShopItem> shopItemArray = new List<PeriodPackageShopItem>();

                for (int i = 0; i < User.Instance.PeriodPackageShop.GetShopItemCount(shopID); ++i)
                {
                    PeriodPackageShopItem shopItem = User.Instance.PeriodPackageShop.GetbyIndex(shopID, i);
                    if (shopItem == null)
                        continue;

                    shopItemArray.Add(shopItem);
                }

                for (int i = 0; i < shopItemArray.Count; ++i)
                {
                    PeriodPackageShopItem shopItem = shopItemArray[i];
                    if (shopItem == null)
                        continue;
                    itemList.Add(new GridItem_MainShopPeriodPackageInfo(shopItem));
                }
            }
            else
            {
                List<PackageShopItem> shopItemArray = new List<PackageShopItem>();

                for (int i = 0; i < User.Instance.PackageShop.GetShopItemCount(shopID); ++i)
                {
                    PackageShopItem shopItem = User.Instance.PackageShop.GetbyIndex(shopID, i);
                    if (shopItem == null)
                        continue;

                    shopItemArray.Add(shopItem);
                }

                // Sorting only acts when both packages have buy-limit info. Sold-out packages
                // (REST_BUY_COUNT 0 or less) go after ones still buyable, and ties follow GetIndex
                // ascending. For example, A with 0 left at index 1 and B with 2 left at index 3
                // give B first. A pair with missing limit info compares equal, and List.Sort is
                // not stable, so the relative order of such pairs is not kept.
                shopItemArray.Sort((PackageShopItem shopItem1, PackageShopItem shopItem2)=>
                {
                    Network.WAS.ShopBuyLimitInfo shopItem1LimitInfo = User.Instance.PackageShop.GetBuyLimitInfo(shopItem1.PackageKind);
                    Network.WAS.ShopBuyLimitInfo shopItem2LimitInfo = User.Instance.PackageShop.GetBuyLimitInfo(shopItem2.PackageKind);

                    if(shopItem1LimitInfo != null && shopItem2LimitInfo != null)
                    {
                        if (shopItem1LimitInfo.REST_BUY_COUNT <= 0 && shopItem2LimitInfo.REST_BUY_COUNT > 0)
                            return 1;
                        else if (shopItem1LimitInfo.REST_BUY_COUNT > 0 && shopItem2LimitInfo.REST_BUY_COUNT <= 0)
                            return -1;

                        int order1 = User.Instance.PackageShop.GetIndex(shopID, shopItem1.PackageKind);
                        int order2 = User.Instance.PackageShop.GetIndex(shopID, shopItem2.PackageKind);

                        if (order1 > order2)
                            return 1;
                        else if (order1 < order2)
                            return -1;
                    }              
                    
                    return 0;
                });

                // Counts the sold-out packages on the reward tab only. It drives the progress
                // markers and the claim button.
                int checkCount = 0;
                for (int i = 0; i < shopItemArray.Count; ++i)
                {
                    PackageShopItem shopItem = shopItemArray[i];
                    if (shopItem == null)
                        continue;

                    if (type == 1)
                    {
                        itemList.Add(new GridItem_MainShopRewardPackageInfo(shopItem));
                        var limitInfo = User.Instance.PackageShop.GetBuyLimitInfo(shopItem.PackageKind);
                        if (limitInfo != null && limitInfo.REST_BUY_COUNT <= 0)
                        {
                            ++checkCount;
                        }
                    }
                    else
                    {
                        itemList.Add(new GridItem_MainShopPackageInfo(shopItem));
                    }
                }

                // If the bonus was already claimed, only the inactive button shows. Otherwise the
                // active one shows when every listed package is sold out: 5 items with 5 sold out
                // is complete, while 5 with 3 is not. An empty list also counts as complete,
                // because 0 <= 0.
                if (type == 1)
                {
                    if (User.Instance.IsAlreadyBonusPurchasePackage(shopID))
                    {
                        SetActive(Components.Button_GetPremiumItem_Active, false);
                        SetActive(Components.Button_GetPremiumItem, true);
                    }
                    else
                    {
                        bool isComplete = itemList.Count <= checkCount;

                        SetActive(Components.Button_GetPremiumItem_Active, isComplete);
                        SetActive(Components.Button_GetPremiumItem, !isComplete);
                    }
                    // Replaces the placeholder progress with the real counts, for example 3 of 5
                    // markers lit.
                    SetRewardProgress(checkCount, itemList.Count);
                }
            }

            dataList.AddRange(itemList);
            // Rows are inserted at the front of whichever grid the switch picked, then the view
            // jumps to the first row.
            _productGrid.InsertRange(0, dataList);
            _productGrid.JumpOnTarget(0, false, true);
            
            //NGUI의 ScrollView에 Flickr 되는 현상 방지
            var scrollPanel = GetGameObject(Components.ScrollView_Basic).gameObject.GetComponent<UIPanel>();
            scrollPanel.Update();
            var scrollView = this._productGrid.GetUIScrollViewEx();
            scrollView.ResetPosition();
        }        
    }

    //UI 갱신
    private void UpdateGrid()
    {
        // Clears both grids and rebuilds the product grid for the current index. It then rebuilds
        // the tabs, each tagged with its position in _mainShopList, so null entries are skipped
        // without shifting the others' indexes.
        ClearGrid();
        UpdatePackageGrid();

        if (_categoryGrid)
        {
            List<object> dataList = new List<object>();
            List<object> itemList = new List<object>();

            for (int i = 0; i < _mainShopList.Count; ++i)
            {
                Network.WAS.ShopInfoTable shopInfo = _mainShopList[i];
                if (shopInfo == null)
                    continue;
                itemList.Add(new GridItem_MainShopCategoryInfo(shopInfo, i));
            }

            dataList.AddRange(itemList);
            _categoryGrid.InsertRange(0, dataList);
            // Always scrolls to the first tab. OpenStorePackage then calls SelectCategory, which
            // scrolls to the chosen tab.
            SetCategoryScroll(0);
        }
    }

    /// <summary>
    /// Rebuilds the bonus progress bar as maxStepCount evenly spaced markers, with the first
    /// curStepCount markers shown as done. Slot 0 always holds the template marker from the prefab,
    /// and slots 1 and up are clones. With maxStepCount 0 the old clones go and no marker is built.
    /// </summary>
    private void SetRewardProgress(int curStepCount, int maxStepCount)
    {
        // The bonus progress text gets the current count as {0} and the maximum as {1}.
        SetText(Components.Label_Progress, String.Format(ValtaNix.NTextManager.Instance.GetText("UI_PACKAGESHOP_BANNER_BONUS_PROGRESS"), curStepCount, maxStepCount));
        
        if(_progressReward != null)
        {
            // Fill ratio of the bar. For example, 3 of 5 gives 0.6, and a maximum of 0 gives 0
            // instead of dividing.
            _progressReward.value = maxStepCount > 0 ? (float)(curStepCount) / maxStepCount : 0f;
        }

        if(_stepCloneObject != null)
        {
            for (int i = 0; i < _stepCloneObject.Length; ++i)
            {
                if (_stepCloneObject[i] != null && _progressStep != _stepCloneObject[i])
                {
                    GameObject.Destroy(_stepCloneObject[i]);
                }
            }
            _stepCloneObject = null;
        }

        if (maxStepCount <= 0)
            return;

        _stepCloneObject = new GameObject[maxStepCount];
        _stepCloneObject[0] = _progressStep;

        // Markers are spaced by one step of background width over count, starting one step in from
        // the left edge. With width 500 and 5 markers the step is 100, giving positions -150, -50,
        // 50, 150 and 250, so the last marker sits on the right edge.
        float stepOffsetMin = -_progressBack.localSize.x * 0.5f;
        float stepOffsetref = _progressBack.localSize.x / maxStepCount;

        stepOffsetMin += stepOffsetref;

        for (int i=0;i< maxStepCount;++i)
        {
            if(i> 0)
            {
                // Clones share the template's parent, and their scale is reset to one.
                _stepCloneObject[i] = GameObject.Instantiate(_stepCloneObject[0]) as GameObject;
                _stepCloneObject[i].transform.parent = _stepCloneObject[0].transform.parent;
                _stepCloneObject[i].transform.localScale = Vector3.one;
            }

            // Only x changes per marker. y and z are copied from the template.
            _stepCloneObject[i].transform.localPosition = new Vector3(stepOffsetMin + stepOffsetref * i, _stepCloneObject[0].transform.localPosition.y, _stepCloneObject[0].transform.localPosition.z);

            UISprite[] sprites = _stepCloneObject[i].GetComponentsInChildren<UISprite>(true);
            for (int j=0; j< sprites.Length;++j)
            {
                if (sprites[j] != null)
                {                    
                    // Markers with an index below curStepCount show their On sprite and the rest
                    // their Off sprite. With 2 done, markers 0 and 1 are on.
                    bool IsActiveStep = i < curStepCount;

                    if (sprites[j].name.CompareTo("Sprite_Step_1_On") == 0)
                        sprites[j].SetActive(IsActiveStep);
                    else if (sprites[j].name.CompareTo("Sprite_Step_1_Off") == 0)
                        sprites[j].SetActive(!IsActiveStep);
                }
            }

            UILabel[] labels = _stepCloneObject[i].GetComponentsInChildren<UILabel>(true);
            for (int j = 0; j < labels.Length; ++j)
            {
                if (labels[j] != null)
                {
                    // The On and Off labels both show the one-based marker number.
                    if (labels[j].name.CompareTo("Label_Step1_On") == 0)
                        labels[j].text = (i + 1).ToString();
                    else if (labels[j].name.CompareTo("Label_Step1_Off") == 0)
                        labels[j].text = (i + 1).ToString();
                }
            }
        }
    }

    //카테고리를 선택했을 경우
    public void SelectCategory(int index)
    {
        // Does nothing if the category grid has no rolling rows yet.
        if (_categoryGrid._rollingObjManager.RollingObjList.Count == 0)
        {
            return;
        }

        GridItem_MainShopCategory category = null;
        GridItem_MainShopCategory clickObject = null;

        for (int i = 0; i < _categoryGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_categoryGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            // A row without a category controller aborts the whole selection, so the product grid
            // is not rebuilt either.
            category = _categoryGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_MainShopCategory>();

            if (category == null)
                return;

            // Only rolling rows are searched. If no row's _idx equals index, nothing is scrolled
            // or selected and the index is unchanged, but UpdatePackageGrid still rebuilds the
            // current tab.
            if (index == _categoryGrid._rollingObjManager.RollingObjList[i]._idx)
            {
                clickObject = category;
            }
            category.UnSelect();
        }

        if (clickObject != null)
        {
            SetCategoryScroll(index);
            clickObject.Select();
            // The row's CategoryIndex is the _mainShopList position given to it in UpdateGrid.
            this.SetCurrentCategoryIndex(clickObject._info.CategoryIndex);
        }

        UpdatePackageGrid();
    }

    /// <summary>
    /// Selects a given row object. Unlike the index overload, it does not scroll, and it sends a
    /// tab-move log after the rebuild.
    /// </summary>
    public void SelectCategory(GridItem_MainShopCategory selectObject)
    {
        if (selectObject == null)
            return;

        if (_categoryGrid._rollingObjManager.RollingObjList.Count == 0)
        {
            return;
        }

        GridItem_MainShopCategory category = null;

        for (int i = 0; i < _categoryGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_categoryGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            category = _categoryGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_MainShopCategory>();

            if (category == null)
                return;

            category.UnSelect();
        }

        if (selectObject != null)
        {
            selectObject.Select();
            this.SetCurrentCategoryIndex(selectObject._info.CategoryIndex);
        }

        UpdatePackageGrid();
        SendTabMoveLog();
    }

    //서버에서 받은 정보를 세팅한다.
    public void SetShopCategoryInfo()
    {
        // Keeps entries with Position 0 and IsEnabled 1, and skips BONUS shops whose bonus the
        // user already holds, so a claimed bonus tab drops out on the next rebuild. The numeric
        // fields are parsed with int.Parse, which throws on non-numeric text.
        _mainShopList.Clear();

        foreach (var shopInfo in User.Instance.GetShopInfoDic())
        {
            if (shopInfo.Value == null)
                continue;
            if (int.Parse(shopInfo.Value.Position) == 0 && int.Parse(shopInfo.Value.IsEnabled) == 1)
            {
                // 보너스 패키지 구매시 보너스 패키지 ID의 경우는 구매 했을 시 _mainShopList에서 리스트를 제거 해야하므로 체크 한다.
                if (int.Parse(shopInfo.Value.Type) == (int)DEFINE.GameDefine.eSHOP_TYPE.BONUS && User.Instance.IsAlreadyBonusPurchasePackage(int.Parse(shopInfo.Value.ID)))
                {
                    continue;
                }

                _mainShopList.Add(shopInfo.Value);
            }
        }
        //Order로 정렬
        _mainShopList.Sort(delegate (Network.WAS.ShopInfoTable a, Network.WAS.ShopInfoTable b)
        {
            return int.Parse(a.Order).CompareTo(int.Parse(b.Order));
        });
    }

    //metod
    public int GetCurCategoryIndex()
    {
        return _categoryIndex;
    }

    public Network.WAS.ShopInfoTable GetCurrentShopCategoryInfo()
    {
        // Returns null for any out-of-range index, including every index while the list is empty.
        if (_categoryIndex < 0 || _categoryIndex >= _mainShopList.Count)
        {
            return null;
        }

        return _mainShopList[_categoryIndex];
    }

    public void SetCurrentCategoryIndex(int index)
    {
        // Out-of-range values reset to the first tab rather than keeping the previous index.
        if (0 <= index && index < _mainShopList.Count)
        {
            this._categoryIndex = index;
        }
        else
        {
            this._categoryIndex = 0;
        }
    }

    public int GetShopTypeIndex(DEFINE.GameDefine.eSHOP_TYPE shopType)
    {
        // NONE keeps the current tab if its index is valid. Any other type returns the first list
        // position whose Type matches, so a match in the third entry returns 2. No match gives 0.
        if (shopType == DEFINE.GameDefine.eSHOP_TYPE.NONE)
        {
            if (0 <= this._categoryIndex && this._categoryIndex < _mainShopList.Count)
                return this._categoryIndex;
            return 0;
        }

        for (int i=0;i< _mainShopList.Count; ++i)
        {
            if (int.Parse(_mainShopList[i].Type) == (int)shopType)
                return i;
        }
        return 0;
    }

    private void Update()
    {
        // Rewrites the remaining-time text each time it runs, even though UpdatePackageGrid keeps
        // the label hidden.
        if (_labelPackageLimit != null)
        {
            _labelPackageLimit.text = String.Format(ValtaNix.NTextManager.Instance.GetText("UI_PACKAGESHOP_BANNER_TIME"), PublicMethod.leftGameTimeToUTCString(User.Instance.PackageCompleteTotalTime));
        }
    }
    public void UpdateData(bool IsSame = false)
    {
        // true skips the rebuild entirely. OpenStorePackage passes its isSameList here.
        if (IsSame)
            return;

        UpdateGrid();
    }
    #endregion
    #region PublicFunction
    //데이터 새로고침
    void refreshData()
    {
        // Uses the default false, so it always does a full rebuild.
        UpdateData();
    }
    #endregion
    #region PublicFunction
    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<StoreApackageDlg_2>("StoreApackageDlg_2");
    }

    void OnClick_MileageStore()
    {
        // The mileage button only shows a notice popup and opens no store.
        PopUpAlarmDlg popDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
        popDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_CONTENTS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
    }
   
    void OnClick_GetPremiumItem()
    {
        var curItem = GetCurrentShopCategoryInfo();
        // The Active check guards against double taps, because the button is switched to its
        // inactive twin below before the request is sent.
        if (curItem != null && this.IsActive(Components.Button_GetPremiumItem_Active))
        {
            // Bails out for a non-positive id and for a bonus that is already claimed.
            int ShopId = int.Parse(curItem.ID);

            if (ShopId <= 0)
                return;

            if (User.Instance.IsAlreadyBonusPurchasePackage(ShopId))
            {
                return;
            }

            PublicUIMethod.ShowLoadingSpin(true);

            PublicSoundMethod.PlayBuyGold();

            SetActive(Components.Button_GetPremiumItem_Active, false);
            SetActive(Components.Button_GetPremiumItem, true);

            // The buttons are swapped before this request, so the tab shows the claimed state
            // while the reply is pending.
            User.Instance.PackageShop.SendGS_BONUS_PACKAGE_PURCHASE_REQ(ShopId);          
        }
    }

    /// <summary>
    /// Stops when the package is unknown or the user's purchase lock is set. Otherwise it opens a
    /// purchase confirmation box. Yes starts the store purchase, and Cancel sends a cancel payment
    /// log.
    /// </summary>
    public void PurchasePacakage(int shopId, int kind)
    {
        PackageShopItem package = User.Instance.PackageShop.GetbyKind(shopId, kind);
        if (package == null)
            return;

        if (User.Instance.GetLockPurchase())
            return;

        #region InApp
        MessageBoxDlg.VoidDelegate cbYes = () =>
        {
            // Looks the package up again when Yes is pressed, so a catalog reloaded while the box
            // was open is read fresh. If it is gone by then, no purchase starts.
            var shopPackage = User.Instance.PackageShop.GetbyKind(shopId, kind);
            if (shopPackage == null)
                return;

            string sku = shopPackage.ProductCode;

            PublicUIMethod.ShowLoadingSpin(true);

            PublicSoundMethod.PlayBuyGold();

            User.Instance.LorrorixShop.BuyItem(sku, (string paymentKey) =>
            {
                // Inside the store's callback, the payment key is sent to the server with the
                // package kind taken when the box was opened.
                User.Instance.PackageShop.SendGS_SHOP_PACKAGE_PURCHASE_REQ(package.PackageKind, paymentKey, LocalUser.UserKey);
                #region InappEvent
                double price = 0.0;
                string priceUnit = string.Empty;

                bool success_change_price = false;

                // The price is logged in USD when PriceType is non-zero and the conversion
                // succeeds. Otherwise the display discount price is logged with the item's own
                // currency. PriceType 0, for example, skips conversion and logs the local price.
                if (shopPackage.PriceType != 0)
                {
                    price = PublicUIMethod.GetPriceUSD(shopPackage.PriceType, out success_change_price);
                    priceUnit = "USD";
                }

                if (success_change_price == false)
                {
                    price = shopPackage.ShowDiscountPrice;
                    priceUnit = shopPackage.currency;
                }

                InAppEventLogger.Instance.LogAppEvent(
                   LogEventType.Purchase,
                   new LogPurchaseInfo(paymentKey, sku, LocalUser.UserKey.ToString(),
                                                    price, priceUnit, Territory.Instance.GetBuildLevelFromKind(ConstFEBuildingKind.HEADQUARTERS).ToString()));
                #endregion
            });

            // Set when Yes is pressed, outside the BuyItem callback. SendSuccessLog later reads it
            // back.
            User.Instance.PackageShop.SetLastPurchaseKind(package.PackageKind);
        };
        #endregion

        // IsChina is checked first. Only a device MCC of "450" gets the
        // UI_GOLDSHOP_MESSAGE_BUY_CONFIRM text, and every other case, China included, uses the _01
        // key.
        string sget;
        if (User.IsChina())
        {
            sget = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"),
            ValtaNix.NTextManager.Instance.GetText(package.Title));
        }
        else if (Dradevo.Common.GetDeviceMCC() == "450")
        {
            sget = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM"),
            ValtaNix.NTextManager.Instance.GetText(package.Title));
        }
        else
        {
            sget = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"),
            ValtaNix.NTextManager.Instance.GetText(package.Title));
        }

        string sCapTion = ValtaNix.NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
        string sYes = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_BUY");

        MessageBoxDlg.VoidDelegate cbtnCancel = () =>
        {
            if (package == null)
                return;

            // The cancel log's flag is 1 when IsCheckPackageCode is true for the package, else 0.
            bool isProb = User.Instance.PackageShop.IsCheckPackageCode(package.PackageKind);

            User.Instance.PackageShop.SendGS_PAYMENT_LOG_REQ(EventCode.SHOPPACKAGE_GOTO_PAYMENT_CANCEL, -1, -1, -1,
                                                            package.PackageKind, (isProb == false ? 0 : 1), 0, 0, 0);
        };

        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        dlg.SetPurchasePopup(sCapTion, sget, sYes, cbYes, package.ProbabilityNoticeUrl, cbtnCancel);

    }
    #endregion
    #region RequestSetting
    /// <summary>
    /// Clears every reply flag so a new round of requests starts from nothing received.
    /// </summary>
    public static void ResetPacketChecker()
    {
        for (int i = 0; i < PacketChecker.Length; ++i)
            PacketChecker[i] = false;
    }
    #endregion
    #region Static Function
    /// <summary>
    /// With NONE, it remembers the open dialog's current tab in BackupCategoryIndex so the next
    /// OpenStorePackage reselects it; a specific type leaves the backup as it was. It then clears
    /// the flags, shows the spinner and sends the four shop requests.
    /// </summary>
    public static void RequestMainShopInfo(DEFINE.GameDefine.eSHOP_TYPE startShopType = DEFINE.GameDefine.eSHOP_TYPE.NONE)
    {
        if (startShopType == DEFINE.GameDefine.eSHOP_TYPE.NONE)
        {
            var selfShop = UIFormManager.Instance.FindUIForm<StoreApackageDlg_2>("StoreApackageDlg_2");
            if (selfShop != null)
            {
                BackupCategoryIndex = selfShop.GetCurCategoryIndex();
            }
        }

        StartShopType = startShopType;
        ResetPacketChecker();

        PublicUIMethod.ShowLoadingSpin(true);

        HttpRequest.Instance.RequestShopInfo();
        HttpRequest.Instance.RequestShopPackageInfo();
        HttpRequest.Instance.RequestShopGoldInfo();
        HttpRequest.Instance.RequestShopPeriodPackageInfo();

    }

    public static void ResponseMainShopInfo(Network.WAS.Response response)
    {
        // Any failed or missing reply hides the spinner, releases the purchase lock and closes the
        // dialog. Flags already set stay set until the next request resets them.
        if (response == null || response.ResultCode != Network.WAS.ErrorCode.Success)
        {
            PublicUIMethod.ShowLoadingSpin(false);
            User.Instance.ReleaseLockPurchase();
            UIFormManager.Instance.CloseUIForm<StoreApackageDlg_2>("StoreApackageDlg_2");
            return;
        }

        if (response is Network.WAS.ShopInfoResponse)
        {
            // The shop's tabs, by id.
            User.Instance.GetShopInfoDic().Clear();
            // The table is keyed by parsed ID, so a repeated ID keeps the last row. A null Info
            // list just leaves the table empty.
            foreach (Network.WAS.ShopInfoTable shopInfo in ((Network.WAS.ShopInfoResponse)response).Info ?? new List<Network.WAS.ShopInfoTable>())
                User.Instance.GetShopInfoDic()[int.Parse(shopInfo.ID)] = shopInfo;
            PacketChecker[(int)DEFINE.GameDefine.REFRESH_MAINSHOP_COUNT.SHOP_INFO] = true;
        }
        else if(response is Network.WAS.ShopCustomizedPackageInfoResponse)
        {
            // The package tabs' packages (Info1), their items (Info2, in the same order) and how
            // many more of each the user may buy (Info4).
            Network.WAS.ShopCustomizedPackageInfoResponse packages = (Network.WAS.ShopCustomizedPackageInfoResponse)response;
            List<Network.WAS.ServerShopPackageInfo> rows = packages.Info1 ?? new List<Network.WAS.ServerShopPackageInfo>();
            User.Instance.PackageShop.Clear();
            // Info2 is matched to Info1 by position. A package without a matching entry gets null
            // items.
            for (int i = 0; i < rows.Count; ++i)
                User.Instance.PackageShop.Add(rows[i], packages.Info2 != null && i < packages.Info2.Count ? packages.Info2[i].VALUE : null, packages.ShopUrl, rows[i].PRODUCTCODE_ANDROID);
            (packages.Info4 ?? new List<Network.WAS.ShopBuyLimitInfo>()).ForEach(User.Instance.PackageShop.AddBuyLimitInfo);
            PacketChecker[(int)DEFINE.GameDefine.REFRESH_MAINSHOP_COUNT.SHOP_PACKAGE_INFO] = true;
        }
        else if(response is Network.WAS.ShopGoldInfoResponse)
        {
            // The gold tab's products, each under its store product code.
            User.Instance.GoldShop.Clear();
            // Each product is rebuilt from the reply, with IsFirstPurchaseProduct 1 read as true.
            foreach (Network.WAS.ShopGoldInfo gold in ((Network.WAS.ShopGoldInfoResponse)response).Info ?? new List<Network.WAS.ShopGoldInfo>())
                User.Instance.GoldShop.Add(new GoldShopItem(gold.ID, gold.ItemKind, gold.ItemCount, gold.PriceType, gold.ItemPrice, gold.ProductCodeAndroid,
                    gold.Icon_Atlas, gold.Icon, gold.IsFirstPurchaseProduct == 1, gold.GoldTitle, gold.GoldContents, null));
            PacketChecker[(int)DEFINE.GameDefine.REFRESH_MAINSHOP_COUNT.SHOP_GOLD_INFO] = true;
        }
        else if(response is Network.WAS.ShopPeriodPackageInfoResponse)
        {
            // The period packages (Info1) and those the user holds, with the rewards taken (Info3).
            Network.WAS.ShopPeriodPackageInfoResponse periods = (Network.WAS.ShopPeriodPackageInfoResponse)response;
            User.Instance.PeriodPackageShop.Clear();
            foreach (Network.WAS.ServerShopPeriodPackageInfo row in periods.Info1 ?? new List<Network.WAS.ServerShopPeriodPackageInfo>())
            {
                PeriodPackageShopItem item = new PeriodPackageShopItem();
                item.Set(row, row.PRODUCTCODE_ANDROID);
                User.Instance.PeriodPackageShop.Add(item);
            }
            (periods.Info3 ?? new List<Network.WAS.PeriodPackageInfo>()).ForEach(User.Instance.PeriodPackageShop.SetUserPeriodPackageInfo);
            PacketChecker[(int)DEFINE.GameDefine.REFRESH_MAINSHOP_COUNT.SHOP_PEREDIC_INFO] = true;
        }

        // Replies can arrive in any order. With shop info and gold in but packages still pending,
        // this stays false and nothing else happens.
        bool isSendAllPacket = true;

        var maxCount = PacketChecker.Length;

        for (int i = 0; i < (maxCount); ++i)
        {
            if (PacketChecker[i] == false)
            {
                isSendAllPacket = false;
                break;
            }
        }

        if (isSendAllPacket == true)
        {
            // Clears the flags first so the next refresh starts over. It then refreshes the shop
            // UI for the saved start type, hides the spinner and releases the purchase lock.
            ResetPacketChecker();
            PublicUIMethod.UpdateShopUI(StartShopType, false);
            PublicUIMethod.ShowLoadingSpin(false);
            User.Instance.ReleaseLockPurchase();
        }
    }

    public static void OpenStorePackage(DEFINE.GameDefine.eSHOP_TYPE startShopType, bool isSameList)
    {
        // With no active main shop, only a notice popup shows and no dialog opens.
        if(User.Instance.IsActiveMainShop() == false)
        {
            var guide = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
            if (guide != null)
            {
                guide.Set(ValtaNix.NTextManager.Instance.GetText("UI_PACKAGESHOP_MESSAGE_NO_PRODUCT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }
            return;
        }

        var _StoreApackageDlg_2 = UIFormManager.Instance.FindUIForm<StoreApackageDlg_2>("StoreApackageDlg_2");
        if (_StoreApackageDlg_2 == null)
        {
            // A click sound plays only when the dialog had to be newly opened.
            _StoreApackageDlg_2 = UIFormManager.Instance.OpenUIForm<StoreApackageDlg_2>("StoreApackageDlg_2");

            if (_StoreApackageDlg_2 != null && AudioManager.Instance != null && UICamera.mainCamera != null)
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP);
        }

        if (_StoreApackageDlg_2 != null)
        {
            // The category list must be rebuilt before UpdateData, because UpdateGrid and tab
            // selection read _mainShopList.
            _StoreApackageDlg_2.SetShopCategoryInfo();
            _StoreApackageDlg_2.UpdateData(isSameList);
            if (startShopType == DEFINE.GameDefine.eSHOP_TYPE.NONE)
            {
                // With no start type, it reselects the tab saved by RequestMainShopInfo. Otherwise
                // it selects the first tab of the requested type, or the first tab if none
                // matches.
                _StoreApackageDlg_2.SelectCategory(BackupCategoryIndex);
            }
            else
            {
                _StoreApackageDlg_2.SelectCategory(_StoreApackageDlg_2.GetShopTypeIndex(startShopType));
            }

            var shopCategory = _StoreApackageDlg_2.GetCurrentShopCategoryInfo();

            if(isSameList == false)
            {
                if(shopCategory != null)
                { 
                    // On a fresh list, once the saved due day has passed and the tab names both a
                    // popup and a cooldown, the next allowed day becomes today's due day plus the
                    // cooldown. For example, cooldown "3" gives GetUTCDueDay(0) + 3. The named
                    // dialog is then opened.
                    if (PublicMethod.leftUTCDueDay(User.Instance._shopNextOpenUrlTime) <= 0)
                    {
                        if (!string.IsNullOrEmpty(shopCategory.OpenEventPopupWhenShopOpen) && !string.IsNullOrEmpty(shopCategory.OpenEventPopupCoolTime))
                        {
                            User.Instance._shopNextOpenUrlTime = PublicMethod.GetUTCDueDay(0) + (int.Parse(shopCategory.OpenEventPopupCoolTime));

                            UIForm dialog = UIFormManager.Instance.GetDlg(shopCategory.OpenEventPopupWhenShopOpen);
                            if (dialog != null)
                            {
                                dialog.Open();
                            }
                        }
                    }
                }
            }
        }
    }

    //상점 UI에 List 갱신
    public static void getUpdateGrid()
    {
        // Rebuilds the grids of an already open dialog from its current _mainShopList, without
        // re-reading the shop table.
        if (null != UIFormManager.Instance.FindUIForm<StoreApackageDlg_2>("StoreApackageDlg_2"))
        {
            StoreApackageDlg_2 _StoreApackageDlg_2 = UIFormManager.Instance.GetUIForm<StoreApackageDlg_2>("StoreApackageDlg_2", "UI Root");
            _StoreApackageDlg_2.UpdateGrid();
        }
    }
    #endregion
    #region UI init
    /// <summary>
    /// Enabled shows the control in normal colors, disabled grays it, and the collider follows the
    /// same flag.
    /// </summary>
    private void SetEnable(Components pEnum, bool enable)
    {
        if (enable)
        {
            SetNormal(GetGameObject(pEnum));
        }
        else
        {
            SetGray(GetGameObject(pEnum));
        }
        SetEnableCollider(pEnum, enable);
    }
    #endregion
    //구매처 정보 로그
    public static void SetStartShopRoute(PackageShop.PAYMENT_LOG_ENTRY_ROUTE _StartShopRoute)
    {
        StartShopRoute = _StartShopRoute;
    }

    public Network.WAS.ShopInfoTable GetShopInfoTableByStartType()
    {
        // With no start type it returns the first tab. Otherwise it returns the first tab of that
        // type, or null when none matches.
        if(StartShopType == DEFINE.GameDefine.eSHOP_TYPE.NONE)
        {
            return _mainShopList[0];
        }

        for(int i=0;i< _mainShopList.Count; ++i)
        {
            if(int.Parse(_mainShopList[i].Type) == (int)StartShopType)
            {
                return _mainShopList[i];
            }
        }
        return null;
    }


    /// <summary>
    /// Logs the entry route and the start tab's shop ID. Nothing is sent when no tab matches the
    /// start type.
    /// </summary>
    public void SendStartLog()
    {
        long ShopID = 0;

        var shopInfo = GetShopInfoTableByStartType();
        if (shopInfo != null)
        {
            ShopID = long.Parse(shopInfo.ID);
            User.Instance.PackageShop.SendGS_PAYMENT_LOG_INSHOP_REQ((int)StartShopRoute, PublicMethod.GetDueDay_UTC(0), ShopID, 0, 0, 0, 0, 0);
        }
    }
    /// <summary>
    /// Logs a move to the current tab. Nothing is sent when no tab is current.
    /// </summary>
    public void SendTabMoveLog()
    {
        long ShopID = 0;

        var shopInfo = GetCurrentShopCategoryInfo();
        if (shopInfo != null)
        {
            ShopID = long.Parse(shopInfo.ID);
            User.Instance.PackageShop.SendGS_PAYMENT_LOG_REQ(EventCode.SHOP_GOTO_TAB, -1, -1, -1, ShopID, 0, 0, 0, 0);
        }
    }
    /// <summary>
    /// Logs leaving the shop with the last package code and the current shop ID. Nothing is sent
    /// when no tab is current.
    /// </summary>
    public void SendCloseLog()
    {
        long ShopID = 0;

        long PackageID = User.Instance.PackageShop.GetLastPackageCode();
        var shopInfo = GetCurrentShopCategoryInfo();
        if (shopInfo != null)
        {
            ShopID = long.Parse(shopInfo.ID);
            User.Instance.PackageShop.SendGS_PAYMENT_LOG_REQ(EventCode.SHOPPACKAGE_EXIT_ALLTIME, -1, -1, -1, PackageID, ShopID, 0, 0, 0);
        }
    }

    /// <summary>
    /// Reads the kind stored by PurchasePacakage and flags it 1 when IsCheckPackageCode is true,
    /// else 0.
    /// </summary>
    public void SendSuccessLog()
    {
        int purchaseKind = User.Instance.PackageShop.GetLastPurchaseKind();
        bool isCheck = User.Instance.PackageShop.IsCheckPackageCode(purchaseKind);

        User.Instance.PackageShop.SendGS_PAYMENT_LOG_REQ(EventCode.SHOPPACKAGE_GOTO_PAYMENT_SUCCESS, -1, -1, -1, purchaseKind, (isCheck == false ? 0 : 1), 0, 0, 0);
    }
}
