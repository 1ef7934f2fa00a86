/*
 * Drives the black-market shop window: four regular offer slots plus a fifth slot sold by a
 * visiting NPC, a paid or free list refresh, and live resource counters. Open caches the user's
 * BlackMarket model, starts a once-per-second NPC countdown and calls Refresh, which redraws every
 * slot through the nested Item helper. Purchase and refresh clicks are rate-limited by a shared
 * timestamp and sent to the server as FlatBuffers requests. Server results come back through
 * OnPurchase, UpdateNPC and the user's resource-change event, and these restart the NPC coroutines
 * that show the balloon dialog and the slot's appear and leave transitions.
 */
using DEFINE;
using Datas;
using PROTOCOL;
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System;
using SAsset;
using GameLogic.BuffEx;
using FlatBuffers;
using Vector3 = UnityEngine.Vector3;

public class BlackMarketDlg : UIForm
{
    /// <summary>
    /// Holds the widgets of one offer slot so the dialog can redraw it from a DelegationShopItem;
    /// Set must run before either Refresh overload, because Refresh dereferences every field.
    /// </summary>
    private class Item
    {
        /// <summary>
        /// Each widget reference starts null and is filled only by Set.
        /// </summary>
        private UISprite sprIcon = null;
        private UILabel labelName = null;
        private UILabel labelSale = null;
        private UISprite sprResource = null;
        private GameObject objNormal = null;
        private UILabel labelPrice_Normal = null;
        private GameObject objSale = null;
        private UILabel labelSaleCur = null;
        private UILabel labelSaleBefore = null;

        public Item() { }

        /// <summary>
        /// Stores the nine widgets of one slot, passed in by BindUIControls in the order of each
        /// slot's Components entries.
        /// </summary>
        public void Set(UISprite icon, UILabel name, UILabel sale, UISprite resource,
                        GameObject goNormal, UILabel priceNormal,
                        GameObject goSale, UILabel saleCur, UILabel saleBefore)
        {
            sprIcon = icon;
            labelName = name;
            labelSale = sale;
            objSale = goSale;
            sprResource = resource;
            objNormal = goNormal;
            labelPrice_Normal = priceNormal;
            objSale = goSale;
            labelSaleCur = saleCur;
            labelSaleBefore = saleBefore;
        }

        /// <summary>
        /// Turns a shop item into display strings and prices, then hands them to the widget
        /// overload; it returns without touching the widgets when the item or its ItemInfo row is
        /// missing.
        /// </summary>
        public void Refresh(DelegationShopItem item)
        {
            if (item == null)
                return;

            ItemInfoData info = ItemInfo.Find((int)item.m_i64ItemID);
            if (info == null) return;

            // The resource kinds below get a price scaled by trade data; every other kind keeps a
            // ratio of 1.
            bool IsRateProduct = false;
            GameDefine.eRESOURCE_TYPE eKind = (GameDefine.eRESOURCE_TYPE)info.Kind;

            if (eKind == GameDefine.eRESOURCE_TYPE.FOOD ||
                eKind == GameDefine.eRESOURCE_TYPE.OIL ||
                eKind == GameDefine.eRESOURCE_TYPE.IRON ||
                eKind == GameDefine.eRESOURCE_TYPE.SILVER ||
                eKind == GameDefine.eRESOURCE_TYPE.GOLD ||
                eKind == GameDefine.eRESOURCE_TYPE.NATIVE_RESOURCE)
            {
                IsRateProduct = true;
            }

            double tradeRatio = 1.0;
            if (IsRateProduct)
            {
                // The ratio is the territory building level multiplied by the row's TradeRatio,
                // e.g. level 3 and ratio 0.5 give 1.5. A missing trade row leaves it at 1, and
                // level 0 yields 0.
                int tradeBuildLevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(53);
                DelegationTradeInfoData tradeInfo = DelegationTradeInfo.Find(item.m_i32ID);
                if (tradeInfo != null)
                {
                    tradeRatio = tradeBuildLevel * tradeInfo.TradeRatio;
                }
            }

            // Name reads as "<localized name> x <count>", with the count grouped, e.g. 12500
            // becomes "12,500".
            string strName = string.Format("{0} x {1}", ValtaNix.NTextManager.Instance.GetText(info.Name), item.m_i32ItemCount.ToString("#,##0"));

            // The pre-discount price is rounded up after scaling: a base of 1000 at ratio 1.5
            // shows "1,500", and 333 at ratio 1.5 (499.5) shows "500".
            int priceOrg = (int)System.Math.Ceiling(DelegationTradeInfo.GetOrgPrice(item.m_i32ID) * tradeRatio);
            long priceSale = item.m_i64PriceAmount;
            // Any discount level other than NONE switches the slot to the sale layout.
            bool isSale = (item.m_eDiscountLevel == GameDefine.eTDSHOP_DISCOUNT_TYPE.NONE) ? false : true;
            string atlasType = info.IconAtlas;
            // Items with Type 10 and UseType 0 take their icon from the material atlas instead of
            // the one named in ItemInfo.
            if (info.Type == 10 && info.UseType == 0)
            {
                atlasType = "Atlas_Icon_Material";
            }

            Refresh(isSale, atlasType, info.Icon, info.Kind, strName, item.m_eDiscountLevel.GetString(), item.m_ePriceType.GetItemSpriteName(), priceOrg.ToString("#,##0"), priceSale.ToString("#,##0"));
        }

        /// <summary>
        /// Writes display values into the slot. The sale flag shows either the normal price block
        /// or the sale block with the discount label; the original price goes into both the normal
        /// label and the sale block's "before" label.
        /// </summary>
        public void Refresh(
            bool isSale, string atlas, string icon, int kind, string name,
            string saleText, string resourceType,
            string priceOrg, string priceSale)
        {
            sprIcon.atlas = AtlasManager.Instance.Get(atlas);
            sprIcon.spriteName = icon;

            labelName.text = name;

            HelpFormManager.SetSpriteTooltip(sprIcon, kind);
            labelSale.cachedGameObject.SetActive(isSale);
            labelSale.text = saleText;
            sprResource.spriteName = resourceType;

            objNormal.SetActive(!isSale);
            objSale.SetActive(isSale);

            labelPrice_Normal.text = priceOrg;

            labelSaleCur.text = priceSale;
            labelSaleBefore.text = priceOrg;
        }

        public void UpdateGrade(DelegationShopItem item, UISprite gradeSprite, UILabel volumnLabel, UISprite backSprite)
        {
        }
    }

    /// <summary>
    /// User's BlackMarket model, cached in Open; every refresh, purchase and NPC path reads slots,
    /// counts and limits from it.
    /// </summary>
    DelegationShop blackMarket;
    /// <summary>
    /// Slots 0 to 3 hold the regular offers; BindUIControls creates them and RefreshList indexes
    /// them by slot number.
    /// </summary>
    List<Item> m_ArrItem = new List<Item>();
    /// <summary>
    /// Fifth slot, filled from the NPC item rather than from GetShopItem.
    /// </summary>
    Item m_npcItem;

    UILabel m_labelNpcTime;
    UILabel m_labelRefreshPayAmount;
    UILabel m_labelRefreshTime;
    /// <summary>
    /// Reused each second by UpdateInitRemainTime to build the countdown without new allocations.
    /// </summary>
    StringBuilder _strNpcTime = new StringBuilder();

    /// <summary>
    /// NPC index last read by UpdateNPC; it is forced to 0 when the buy count reaches the display
    /// threshold.
    /// </summary>
    short m_npcIndex;
    
    /// <summary>
    /// Entries 0 to 3 belong to the regular slots and entry 4 to the NPC slot, matching the indices
    /// RefreshList passes to UpdateItemGrade.
    /// </summary>
    UISprite[] _gradeSprite = new UISprite[5];
    UILabel[] _quantityLabel = new UILabel[5];
    UISprite[] _backSprite = new UISprite[5];

    GameObject _goldBoxEffect;
    /// <summary>
    /// Id of the item chosen by the latest click; reset to 0 before each lookup and read later by
    /// Send_GS_TDSHOP_PURCHASE_REQ, so a request is only built when a click found an item.
    /// </summary>
    int _id = 0;
    /// <summary>
    /// Original color of the refresh cost label, captured at bind time so CheckRefreshButtonEnable
    /// can restore it after graying it out.
    /// </summary>
    Color _goldColor;

    /// <summary>
    /// Serialized so the inspector value overrides these defaults; the first delays the NPC's
    /// removal after its farewell, the second spaces two balloon messages.
    /// </summary>
    [SerializeField] float K_NPC_DISABLE_WAIT = 1.5f;
    [SerializeField] float K_BETWEEN_NPC_DIALOG = 1.5f;

    UILabel m_labelBalloonLabel;

    /// <summary>
    /// Time.time of the last accepted refresh or purchase request; ButtonRefresh and
    /// Send_GS_TDSHOP_PURCHASE_REQ share it, so either click blocks the other for DELAY_SHOP
    /// seconds.
    /// </summary>
    float _delay;

    const float DELAY_SHOP = 0.3f;

    /// <summary>
    /// Selects which NpcMessage column NpcDialog shows; None means no second message.
    /// </summary>
    public enum NPC_DIALOG
    {
        None,
        Greating,
        Purchase,
        Bye,
    }

    /// <summary>
    /// Sprite_Selected1..3, Sprite_Unselected1..3 and Sprite_Unable1..3 must stay consecutive,
    /// because the NPC dot code reaches them by adding 0 to 2 to the first value.
    /// </summary>
    public enum Components
    {
        Button_Return,
        Label_Food,
        Label_Iron,
        Label_Oil,
        Label_Silver,
        Label_Cash,
        Resource_Food,
        Resource_Iron,
        Resource_Oil,
        Resource_Silver,
        Resource_Gold,
        Resource_Point,
        Button_ResourceFood,
        Button_ResourceIron,
        Button_ResourceOil,
        Button_ResourceSilver,
        Button_Gold,
        Sprite_Goldbox,
        Free,
        Label_Free_01,
        Button_Renewal_01,
        Refresh,
        Sprite_Gold_01,
        Label_Gold_01,
        Label_Renewal_Time_01,
        Button_Renewal_02,
        Label_Item_Name_01,
        Label_Item_Name_02,
        Label_Item_Name_03,
        Label_Item_Name_04,
        Label_Item_Name_05,
        Label_ItemVol_01,
        Label_ItemVol_02,
        Label_ItemVol_03,
        Label_ItemVol_04,
        Label_ItemVol_05,
        Sprite_Dark01,
        Sprite_Dark02,
        Sprite_Dark03,
        Sprite_Dark04,
        Sprite_Dark05,
        Sprite_Item_01,
        Sprite_Item_02,
        Sprite_Item_03,
        Sprite_Item_04,
        Sprite_Item_05,
        Sprite_Grade_01,
        Sprite_Grade_02,
        Sprite_Grade_03,
        Sprite_Grade_04,
        Sprite_Grade_05,
        Label_Sale_01,
        Label_Sale_02,
        Label_Sale_03,
        Label_Sale_04,
        Label_Sale_05,
        Sprite_Resources_01,
        Sprite_Resources_02,
        Sprite_Resources_03,
        Sprite_Resources_04,
        Sprite_Resources_05,
        price_01,
        price_02,
        price_03,
        price_04,
        price_05,
        Label_Price_01,
        Label_Price_02,
        Label_Price_03,
        Label_Price_04,
        Label_Price_05,
        price_Sale_01,
        price_Sale_02,
        price_Sale_03,
        price_Sale_04,
        price_Sale_05,
        Label_Price_Sale_01_1,
        Label_Price_Sale_02_1,
        Label_Price_Sale_03_1,
        Label_Price_Sale_04_1,
        Label_Price_Sale_05_1,
        Label_Price_Sale_01,
        Label_Price_Sale_02,
        Label_Price_Sale_03,
        Label_Price_Sale_04,
        Label_Price_Sale_05,
        Button_Yellow_01,
        Button_Yellow_02,
        Button_Yellow_03,
        Button_Yellow_04,
        Button_Yellow_05,
        Button_Blue_01,
        Button_Blue_02,
        Button_Blue_03,
        Button_Blue_04,
        Button_Blue_05,
        NPC,
        DotIndicator,
        Item_List_05,
        Texture_NPCImg,
        Label_NPC_Time,
        Balloon_Label,
        Balloon_Back,
        Dot_1,
        Dot_2,
        Dot_3,
        Sprite_Selected1,
        Sprite_Selected2,
        Sprite_Selected3,
        Sprite_Unselected1,
        Sprite_Unselected2,
        Sprite_Unselected3,
        Sprite_Unable1,
        Sprite_Unable2,
        Sprite_Unable3,
        NoNPC,
        Label_NpcSlot,
    }

    public override void Init()
	{
		IsShowSingleUI = true;
	}

	/// <summary>
	/// Binds the Components widgets and wires each slot's nine controls into an Item; all lookups
	/// here assume every named control exists in the prefab.
	/// </summary>
	public override void BindUIControls()
	{
        base.BindUIControls();

		BindControl<Components>();


        // With an empty list this is 5 - 0 - 1 = 4, creating exactly the four regular slots that
        // the Set calls below index.
        int count = 5 - m_ArrItem.Count - 1;
        if (count > 0)
        {
            for (int i = 0; i < count; i++ )
            {
                m_ArrItem.Add(new Item());
            }
        }


        m_ArrItem[0].Set(
            GetControl<UISprite>(Components.Sprite_Item_01),
            GetControl<UILabel>(Components.Label_Item_Name_01),
            GetControl<UILabel>(Components.Label_Sale_01),
            GetControl<UISprite>(Components.Sprite_Resources_01),
            GetGameObject(Components.price_01),
            GetControl<UILabel>(Components.Label_Price_01),
            GetGameObject(Components.price_Sale_01),
            GetControl<UILabel>(Components.Label_Price_Sale_01),
            GetControl<UILabel>(Components.Label_Price_Sale_01_1)
            );
        m_ArrItem[1].Set(
            GetControl<UISprite>(Components.Sprite_Item_02),
            GetControl<UILabel>(Components.Label_Item_Name_02),
            GetControl<UILabel>(Components.Label_Sale_02),
            GetControl<UISprite>(Components.Sprite_Resources_02),
            GetGameObject(Components.price_02),
            GetControl<UILabel>(Components.Label_Price_02),
            GetGameObject(Components.price_Sale_02),
            GetControl<UILabel>(Components.Label_Price_Sale_02),
            GetControl<UILabel>(Components.Label_Price_Sale_02_1)
            );
        m_ArrItem[2].Set(
            GetControl<UISprite>(Components.Sprite_Item_03),
            GetControl<UILabel>(Components.Label_Item_Name_03),
            GetControl<UILabel>(Components.Label_Sale_03),
            GetControl<UISprite>(Components.Sprite_Resources_03),
            GetGameObject(Components.price_03),
            GetControl<UILabel>(Components.Label_Price_03),
            GetGameObject(Components.price_Sale_03),
            GetControl<UILabel>(Components.Label_Price_Sale_03),
            GetControl<UILabel>(Components.Label_Price_Sale_03_1)
            );
        m_ArrItem[3].Set(
            GetControl<UISprite>(Components.Sprite_Item_04),
            GetControl<UILabel>(Components.Label_Item_Name_04),
            GetControl<UILabel>(Components.Label_Sale_04),
            GetControl<UISprite>(Components.Sprite_Resources_04),
            GetGameObject(Components.price_04),
            GetControl<UILabel>(Components.Label_Price_04),
            GetGameObject(Components.price_Sale_04),
            GetControl<UILabel>(Components.Label_Price_Sale_04),
            GetControl<UILabel>(Components.Label_Price_Sale_04_1)
            );

        // The NPC slot is a separate Item bound to the _05 controls, so RefreshList can fill it
        // from GetNpcItem.
        m_npcItem = new Item();
        m_npcItem.Set(
            GetControl<UISprite>(Components.Sprite_Item_05),
            GetControl<UILabel>(Components.Label_Item_Name_05),
            GetControl<UILabel>(Components.Label_Sale_05),
            GetControl<UISprite>(Components.Sprite_Resources_05),
            GetGameObject(Components.price_05),
            GetControl<UILabel>(Components.Label_Price_05),
            GetGameObject(Components.price_Sale_05),
            GetControl<UILabel>(Components.Label_Price_Sale_05),
            GetControl<UILabel>(Components.Label_Price_Sale_05_1)
            );


        m_labelNpcTime = GetControl<UILabel>(Components.Label_NPC_Time);
		m_labelRefreshPayAmount = GetControl<UILabel>(Components.Label_Gold_01);
		m_labelRefreshTime = GetControl<UILabel>(Components.Label_Renewal_Time_01);

        m_labelRefreshTime.text = ValtaNix.NTextManager.Instance.GetText("BLACKMARKET_TIP");

        _gradeSprite[0] = GetControl<UISprite>(Components.Sprite_Grade_01);
        _gradeSprite[1] = GetControl<UISprite>(Components.Sprite_Grade_02);
        _gradeSprite[2] = GetControl<UISprite>(Components.Sprite_Grade_03);
        _gradeSprite[3] = GetControl<UISprite>(Components.Sprite_Grade_04);
        _gradeSprite[4] = GetControl<UISprite>(Components.Sprite_Grade_05);

        _quantityLabel[0] = GetControl<UILabel>(Components.Label_ItemVol_01);
        _quantityLabel[1] = GetControl<UILabel>(Components.Label_ItemVol_02);
        _quantityLabel[2] = GetControl<UILabel>(Components.Label_ItemVol_03);
        _quantityLabel[3] = GetControl<UILabel>(Components.Label_ItemVol_04);
        _quantityLabel[4] = GetControl<UILabel>(Components.Label_ItemVol_05);

        _backSprite[0] = GetControl<UISprite>(Components.Sprite_Dark01);
        _backSprite[1] = GetControl<UISprite>(Components.Sprite_Dark02);
        _backSprite[2] = GetControl<UISprite>(Components.Sprite_Dark03);
        _backSprite[3] = GetControl<UISprite>(Components.Sprite_Dark04);
        _backSprite[4] = GetControl<UISprite>(Components.Sprite_Dark05);

        // Taken before anything grays the label, so it is the prefab's own color.
        _goldColor = m_labelRefreshPayAmount.color;

        m_labelBalloonLabel = GetControl<UILabel>(Components.Balloon_Label);
        m_labelBalloonLabel.text = string.Empty;

        GetControl<UILabel>(Components.Label_NpcSlot).text = ValtaNix.NTextManager.Instance.GetText("BLACKMARKET_NPC_TIP");
    }

    /// <summary>
    /// Blue and yellow buttons of the same slot share one handler; slots 1 to 4 go through
    /// OnClickPurchase and slot 5 goes to the NPC purchase path.
    /// </summary>
    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_ResourceGold);

        // Both renewal buttons (free and paid) send the same refresh request.
        BindEvent<UIButton>(Components.Button_Renewal_02, ButtonRefresh);
        BindEvent<UIButton>(Components.Button_Renewal_01, ButtonRefresh);

        BindEvent<UIButton>(Components.Button_Return, ButtonReturn);

        BindEvent<UIButton>(Components.Button_Blue_01, Button1);
        BindEvent<UIButton>(Components.Button_Blue_02, Button2);
        BindEvent<UIButton>(Components.Button_Blue_03, Button3);
        BindEvent<UIButton>(Components.Button_Blue_04, Button4);
        BindEvent<UIButton>(Components.Button_Blue_05, Button5);

        BindEvent<UIButton>(Components.Button_Yellow_01, Button1);
        BindEvent<UIButton>(Components.Button_Yellow_02, Button2);
        BindEvent<UIButton>(Components.Button_Yellow_03, Button3);
        BindEvent<UIButton>(Components.Button_Yellow_04, Button4);
        BindEvent<UIButton>(Components.Button_Yellow_05, Button5);
    }

    /// <summary>
    /// Subscribes to user resource changes only while the dialog object is active; OnDisable
    /// removes the same handler.
    /// </summary>
    void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(new Action<GameDefine.eRESOURCE_TYPE, long, long>(OnChangeUserResource));
    }

    void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(new Action<GameDefine.eRESOURCE_TYPE, long, long>(OnChangeUserResource));
    }

    /// <summary>
    /// Maps the changed resource to its position in Purchase's argument list; resource types not
    /// listed are ignored.
    /// </summary>
    void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        switch (resourceType)
        {
            case GameDefine.eRESOURCE_TYPE.FOOD: Purchase(changedValue, 0, 0, 0, 0, 0, 0); break;
            case GameDefine.eRESOURCE_TYPE.IRON: Purchase(0, changedValue, 0, 0, 0, 0, 0); break;
            case GameDefine.eRESOURCE_TYPE.OIL: Purchase(0, 0, changedValue, 0, 0, 0, 0); break;
            case GameDefine.eRESOURCE_TYPE.SILVER: Purchase(0, 0, 0, changedValue, 0, 0, 0); break;
            case GameDefine.eRESOURCE_TYPE.GOLD: Purchase(0, 0, 0, 0, changedValue, 0, 0); break;
            case GameDefine.eRESOURCE_TYPE.ATKPOINT: Purchase(0, 0, 0, 0, 0, changedValue, 0); break;
            case GameDefine.eRESOURCE_TYPE.BAC: Purchase(0, 0, 0, 0, 0, 0, changedValue); break;
            default: break;
        }
    }

    void OnClick_ResourceGold()
    {
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }
    void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood(0, true);
    }

    void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron(0, true);
    }

    void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil(0, true);
    }

    void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver(0, true);
    }

    void ButtonReturn()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// The gold-box effect is acquired only when the field is null. The countdown starts
    /// immediately and repeats every second until Close_End cancels it.
    /// </summary>
    public override void Open()
    {
        base.Open();		
        if (null == _goldBoxEffect)
        {
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_ECT_GOLDBOX, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }

        blackMarket = NrTSingleton<User>.Instance.BlackMarket;
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_market", AudioManager.ePlayType.OVERLAP, 0.0f, 0.0f, 1.0f);
        InvokeRepeating("UpdateInitRemainTime", 0f, 1f);
        Refresh();
    }

    /// <summary>
    /// Stops NPC dialog and transition coroutines so none keep writing to hidden widgets.
    /// </summary>
    public override void Close()
    {
        base.Close();		
        StopAllCoroutines();
    }

	/// <summary>
	/// Returns the gold-box effect to its pool, restores the main UI hidden in Open, stops the
	/// countdown and clears the selected item id.
	/// </summary>
	public override void Close_End()
	{
        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_ECT_GOLDBOX, _goldBoxEffect);
        }
        base.Close_End();
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		CancelInvoke();
        _id = 0;
    }

    /// <summary>
    /// Redraws the refresh controls and the slot list; blackMarket must already be set, which Open
    /// does before calling this.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();

        CheckRefreshButtonEnable();

        int LeewayShopRefresh = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)GameDefine.eBUFF_STAT.LeewayShopRefresh, 3d, default(BuffCondition), null);
        
        // A refresh is free while the used count does not exceed the buff allowance minus one: 2
        // used with an allowance of 3 gives 0 and shows Free; 4 used with an allowance of 1 gives
        // 4.
        int refreshCount = blackMarket.GetRefreshCount() - LeewayShopRefresh + 1;

        SetActive(Components.Free, refreshCount <= 0);
        SetActive(Components.Refresh, refreshCount > 0);

        if (refreshCount > 0)
        {
            // Paid refresh cost grows by 5 per extra refresh, so a count of 4 displays "20".
            m_labelRefreshPayAmount.text = (refreshCount * 5).ToString("#,##0");
        }

        RefreshList();
    }

    /// <summary>
    /// Reacts to any resource change by redrawing the list and animating the counters; the click
    /// sound is skipped when gold changed.
    /// </summary>
    void Purchase(long foodChanged, long ironChanged, long oilChanged, long silverChanged, long goldChanged, long honorChanged, long bacChanged)
    {
        if (goldChanged == 0)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        }
        RefreshList();
        ResourceChange(foodChanged, ironChanged, oilChanged, silverChanged, goldChanged, honorChanged, bacChanged);
    }

    /// <summary>
    /// Applies a purchase result: redraws the three NPC purchase dots from npcBuyCount, then
    /// decides whether the NPC keeps talking or leaves.
    /// </summary>
    public void OnPurchase(long ShopItemID, short npcIndex, short npcBuyCount)
    {
        for (int i = 0; i < 3; ++i)
        {
            SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Selected1 + i), false);
            SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Unselected1 + i), false);
            SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Unable1 + i), false);
        }
        // Dots before the count show Unselected, the dot at the count shows Selected and later
        // dots show Unable; a count of 1 gives Unselected, Selected, Unable.
        for (int i = 0; i < 3; ++i)
        {
            if (npcBuyCount == i)
            {
                SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Selected1 + i), true);
            }
            else if (npcBuyCount > i)
            {
                SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Unselected1 + i), true);
            }
            else
            {
                SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Unable1 + i), true);
            }
        }

        // The bought item's trade row must mark it as an NPC item and an NPC must be present.
        // Below the display threshold the NPC thanks then greets again; at or above it the NPC
        // leaves.
        if (DelegationTradeInfo.Find((int)ShopItemID).Npc != 0 && (npcIndex != 0))
        {
            if (npcBuyCount < ConstInfo.BlackmarketNpcChangeDisplay)
            {
                // Stopping first keeps one dialog coroutine writing the balloon, so two typewriter
                // animations never interleave.
                StopAllCoroutines();
                StartCoroutine(NpcDialog(NPC_DIALOG.Purchase, NPC_DIALOG.Greating));
            }
            else
            {
                StopAllCoroutines();
                StartCoroutine(NpcDisableRoutine(ShopItemID));
            }
        }
        else if (npcIndex == 0 && npcBuyCount == 0)
        {
            blackMarket.SetNpc(npcIndex, -1, npcBuyCount);

            StopAllCoroutines();
            StartCoroutine(NpcDisableRoutine(ShopItemID));

            RefreshList();
        }
    }

    /// <summary>
    /// Rewrites the resource counters and all five slots from the model; slots whose item is null
    /// are left as they were.
    /// </summary>
    public void RefreshList()
    {
		SetText (Components.Label_Food, string.Format ("{0}", PublicUIMethod.GetUnitizedString (NrTSingleton<User>.Instance.Food)));
		SetText (Components.Label_Iron, string.Format ("{0}", PublicUIMethod.GetUnitizedString (NrTSingleton<User>.Instance.Iron)));
		SetText (Components.Label_Oil, string.Format ("{0}", PublicUIMethod.GetUnitizedString (NrTSingleton<User>.Instance.Oil)));
		SetText (Components.Label_Silver, string.Format ("{0}", PublicUIMethod.GetUnitizedString (NrTSingleton<User>.Instance.Silver)));
        GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.Gold);

        for (int i = 0; i < 4; ++i)
        {
            if (m_ArrItem[i] == null) continue;

            DelegationShopItem  item = blackMarket.GetShopItem(i);

            if (item == null) continue;

            m_ArrItem[i].Refresh(item);

            PublicUIMethod.UpdateItemGrade((int)item.m_i64ItemID, _gradeSprite[i], _quantityLabel[i], _backSprite[i]);
        }

        DelegationShopItem npcItem = blackMarket.GetNpcItem();
        if (npcItem != null)
        {
            m_npcItem.Refresh(npcItem);
            PublicUIMethod.UpdateItemGrade((int)npcItem.m_i64ItemID, _gradeSprite[4], _quantityLabel[4], _backSprite[4]);
            // An empty quantity text after the grade update hides the NPC slot's quantity label.
            if (_quantityLabel[4].text == string.Empty) _quantityLabel[4].gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Pulses an object: resets its scale to 1, tweens to the given scale over time seconds, then
	/// plays the tween in reverse back to 1; 1.5 and 0.2 grow it by half over 0.2 s and shrink it
	/// back.
	/// </summary>
	void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{
		if (null == gameObj)
		{
			return;
		}
		gameObj.transform.localScale = Vector3.one;//reset
		TweenScale twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
		twscale.SetOnFinished(delegate() { twscale.PlayReverse(); } );
	}

    /// <summary>
    /// Animates each nonzero change on the top resource bar: the matching button pulses, and a
    /// floating label shows the signed amount in green for gains and red for losses.
    /// </summary>
    public void ResourceChange(long foodChanged, long ironChanged, long oilChanged, long silverChanged, long goldChanged, long honorChanged, long bacChanged)
	{
		GameObject gameObj = null;
		GameObject gameObjBtn = null;
		long value = 0;
		for (int i = 0; i < 6; ++i)
		{
			switch(i)
			{
			case 0:	
				gameObj = GetGameObject(Components.Resource_Food).gameObject;
				gameObjBtn = GetGameObject(Components.Button_ResourceFood).gameObject;
				value = foodChanged;

				break;
			case 1:	
				gameObj = GetGameObject(Components.Resource_Iron).gameObject;
				gameObjBtn = GetGameObject(Components.Button_ResourceIron).gameObject;
				value = ironChanged;
				break;
			case 2:	
				gameObj = GetGameObject(Components.Resource_Oil).gameObject;
				gameObjBtn = GetGameObject(Components.Button_ResourceOil).gameObject;
				value = oilChanged;
				break;
			case 3:	
				gameObj = GetGameObject(Components.Resource_Silver).gameObject;
				gameObjBtn = GetGameObject(Components.Button_ResourceSilver).gameObject;
				value=silverChanged;
				break;
			case 4:	
				gameObj = GetGameObject(Components.Resource_Gold).gameObject;
				gameObjBtn = GetGameObject(Components.Button_Gold).gameObject;
				value=goldChanged;
				break;
			}

			if (value != 0)
			{
				ItweenScaleOutIn(gameObjBtn, 1.5f, 0.2f);
				
				if (gameObj)
				{
                    Animator animator = gameObj.GetComponent<Animator>();
					// Toggling the object off and on restarts it, so repeated changes replay the
					// effect from the start.
					gameObj.SetActive(false);
					gameObj.SetActive(true);
					
					UILabel label = gameObj.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();

					if(value>0)
					{
                        if (animator != null)
                        {
                            // Rebind resets the animator before Play so the plus or minus clip
                            // starts from its first frame even if another clip was running.
                            animator.Rebind();
                            animator.Play("MainTopResources_Plus", 0);
                        }
                        // The change is cast to int before formatting, so values beyond the int
                        // range do not display as their true amount.
                        label.text = string.Format("+{0}", PublicUIMethod.GetUnitizedString((int)value));
                        label.color = Color.green;
					}
					else
					{
                        if (animator != null)
                        {
                            animator.Rebind();
                            animator.Play("MainTopResources_Minus", 0);
                        }
    					label.text = string.Format("{0}", PublicUIMethod.GetUnitizedString((int)value));
    					label.color = Color.red;
					}
				}
			}
		}
	}

    /// <summary>
    /// True when the user holds at least amount of the price resource; a resource type not listed
    /// leaves the balance at 0, so only a price of 0 passes for it.
    /// </summary>
    bool CheckPrice(GameDefine.eRESOURCE_TYPE ePriceType, long amount)
    {
        long value = 0;

        switch (ePriceType)
        {
            case GameDefine.eRESOURCE_TYPE.FOOD: value = NrTSingleton<User>.Instance.Food; break;
            case GameDefine.eRESOURCE_TYPE.OIL: value = NrTSingleton<User>.Instance.Oil; break;
            case GameDefine.eRESOURCE_TYPE.IRON: value = NrTSingleton<User>.Instance.Iron; break;
            case GameDefine.eRESOURCE_TYPE.SILVER: value = NrTSingleton<User>.Instance.Silver; break;
            case GameDefine.eRESOURCE_TYPE.GOLD: value = NrTSingleton<User>.Instance.Gold; break;
            case GameDefine.eRESOURCE_TYPE.ATKPOINT: value = NrTSingleton<User>.Instance.HonorPoint; break;
            case GameDefine.eRESOURCE_TYPE.BAC: value = NrTSingleton<User>.Instance.BACPoint; break;
        }

        return value >= amount;
    }

    /// <summary>
    /// Gold shortages use the dedicated gold warning; every other resource shows its own lack
    /// message as an alarm popup.
    /// </summary>
    void ShowPurchaseFailMsg(GameDefine.eRESOURCE_TYPE ePriceType)
    {
        if (ePriceType != GameDefine.eRESOURCE_TYPE.GOLD)
        {
            string resourceType = ePriceType.GetLackMessage();
            PublicUIMethod.SetPopUpAlarmMsg(resourceType);
        }
        else
        {
            PublicUIMethod.WarningEnoughGold();
        }
    }

    void Button1()
    {
        OnClickPurchase(0);
    }

    void Button2()
    {
        OnClickPurchase(1);
    }

    void Button3()
    {
        OnClickPurchase(2);
    }

    void Button4()
    {
        OnClickPurchase(3);
    }

    void Button5()
    {
        OnClickNpcPurchase();
    }

    /// <summary>
    /// Handles a regular slot click: looks up the item, rejects it with a click sound and lack
    /// message when the user cannot pay, otherwise continues to OnClickPurchaseItem.
    /// </summary>
    void OnClickPurchase(short slotIndex)
    {
        _id = 0;

        DelegationShopItem item = blackMarket.GetShopItem(slotIndex);
        if (item != null)
        {
            _id = item.m_i32ID;

            if (!CheckPrice(item.m_ePriceType, item.m_i64PriceAmount))
            {
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
                ShowPurchaseFailMsg(item.m_ePriceType);
                return;
            }
        }

        if (_id > 0)
        {
            OnClickPurchaseItem(slotIndex, item);
        }
    }

    /// <summary>
    /// Same checks for the NPC slot; gold-priced items open a confirmation dialog, others are sent
    /// at once with slot number 4, the NPC slot's index.
    /// </summary>
    void OnClickNpcPurchase()
    {
        _id = 0;

        DelegationShopItem item = blackMarket.GetNpcItem();
        if (item != null)
        {
            _id = item.m_i32ID;

            if (!CheckPrice(item.m_ePriceType, item.m_i64PriceAmount))
            {
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
                ShowPurchaseFailMsg(item.m_ePriceType);
                return;
            }
        }

        if (_id > 0)
        {
            if (item.m_ePriceType == GameDefine.eRESOURCE_TYPE.GOLD)
            {
                OpenPurchaseDlg(item);
            }
            else
            {
                Send_GS_TDSHOP_PURCHASE_REQ(4);
            }
        }
    }

    /// <summary>
    /// Requests a list refresh; clicks within DELAY_SHOP (0.3 s) of the last accepted request only
    /// play a sound, and a limited shop shows its limit popup instead of sending.
    /// </summary>
    void ButtonRefresh()
    {
        if (Time.time - _delay < DELAY_SHOP)
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
            return;
        }
        _delay = Time.time;

        if (blackMarket.Limited())
        {
            blackMarket.PopupLimitMessage();
            return;
        }

        // The builder runs inside SendBytes and writes the user's UID into the shared FlatBuffer
        // builder; the ACK id tells the sender which reply to wait for.
        Func<object> build = delegate()
        {
            return PROTOCOL.FLATBUFFERS.GS_TDSHOP_REFRESH_REQ.CreateGS_TDSHOP_REFRESH_REQ(
                NFlatBufferBuilder.FBB,
                NrTSingleton<User>.Instance.UID);
        };
        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TDSHOP_REFRESH_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TDSHOP_REFRESH_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TDSHOP_REFRESH_ACK, build, true);
    }

    #region NpcRelatedFunctions
    /// <summary>
    /// Called every second from Open; writes the NPC's remaining stay as hh:mm:ss and, once it is
    /// zero or below, sends a time-over request for each tick while the NPC is still set.
    /// </summary>
    public void UpdateInitRemainTime()
    {
        if ((blackMarket.NpcIndex == 0)) { return; }
        _strNpcTime.Length = 0;
        
        TimeSpan span = CalcRemainingTime_NPCTime();

        if (span.Hours >= 0)
            _strNpcTime.Append(span.Hours.ToString("d2")).Append(":");
        if (span.Minutes >= 0)
            _strNpcTime.Append(span.Minutes.ToString("d2")).Append(":");
        if (span.Seconds >= 0)
            _strNpcTime.Append(span.Seconds.ToString("d2"));
        
        m_labelNpcTime.text = _strNpcTime.ToString();

        if ((blackMarket.NpcIndex != 0) && (span.Ticks <= 0))
        {
            Func<object> build = delegate()
            {
                return PROTOCOL.FLATBUFFERS.GS_TDSHOP_NPC_TIMEOVER_REQ.CreateGS_TDSHOP_NPC_TIMEOVER_REQ(
                    NFlatBufferBuilder.FBB,
                    NrTSingleton<User>.Instance.UID);
            };
            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TDSHOP_NPC_TIMEOVER_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TDSHOP_NPC_TIMEOVER_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TDSHOP_NPC_TIMEOVER_ACK, build, true);
        }
    }

    /// <summary>
    /// Remaining NPC stay on the server-adjusted clock works out to (NpcCommingTime - DueDay)
    /// seconds plus BlackmarketNpcStayTime hours; for example -1800 and a 2-hour stay leave 1 h 30
    /// min.
    /// </summary>
    public TimeSpan CalcRemainingTime_NPCTime()
    {
        DateTime currentavaliableTime = (DateTime.UtcNow + new TimeSpan(PublicMethod._serverTimeValue));
        long DueDay = PublicMethod.GetDueDay_UTC(0);

        DateTime npcComingTime = currentavaliableTime.AddSeconds(blackMarket.NpcCommingTime - DueDay);
        DateTime npcGoingTime = npcComingTime.AddHours(ConstInfo.BlackmarketNpcStayTime);

        TimeSpan timeSpan = (npcGoingTime - currentavaliableTime);
        return timeSpan;
    }

    /// <summary>
    /// Time from the server-adjusted now to the next UTC midnight; at 22:15 it returns 1 h 45 min.
    /// </summary>
    public TimeSpan CalcRemainingTime_NextDay()
    {
        DateTime timeNow = (DateTime.UtcNow + new TimeSpan(PublicMethod._serverTimeValue));
        DateTime timenext = timeNow + new TimeSpan(1, 0, 0, 0);
        DateTime temptime = new DateTime(timenext.Year, timenext.Month, timenext.Day, 0, 0, 0, DateTimeKind.Utc);

        TimeSpan timeSpan = temptime - timeNow;
        return timeSpan;
    }

    /// <summary>
    /// Sends the purchase for the item stored in _id, with the slot index and the client's current
    /// asset, honor and BAC balances; it shares the refresh debounce and sends nothing when _id is
    /// 0.
    /// </summary>
    public void Send_GS_TDSHOP_PURCHASE_REQ(int slotItem)
    {
        if (Time.time - _delay < DELAY_SHOP)
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
            return;
        }
        _delay = Time.time;

        if (_id > 0)
        {
            Func<object> build = delegate()
            {
                Offset<PROTOCOL.FLATBUFFERS.ASSET> asset = User.GetClientAssetOffset();
                long ap = NrTSingleton<User>.Instance.HonorPoint;
                long bac = NrTSingleton<User>.Instance.BACPoint;

                return PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_REQ.CreateGS_TDSHOP_PURCHASE_REQ(
                    NFlatBufferBuilder.FBB,
                    _id,
                    asset,
                    ap,
                    bac,
                    (short)slotItem);

            };
            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TDSHOP_PURCHASE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TDSHOP_PURCHASE_ACK, build, true);
        }
    }

    /// <summary>
    /// Gold-priced items go through the confirmation dialog; other currencies are sent directly
    /// with the slot index.
    /// </summary>
    public void OnClickPurchaseItem(short slotIndex, DelegationShopItem item)
    {
        if (item.m_ePriceType == GameDefine.eRESOURCE_TYPE.GOLD)
        {
            OpenPurchaseDlg(item);
        }
        else
        {
            Send_GS_TDSHOP_PURCHASE_REQ(slotIndex);
        }
    }

    /// <summary>
    /// Opens the shared purchase popup for the item, marking Type 0 items as native resources; the
    /// popup calls Send_GS_TDSHOP_PURCHASE_REQ with the item's slot index on confirm, which uses
    /// the _id set by the click.
    /// </summary>
    void OpenPurchaseDlg(DelegationShopItem item)
    {
        PurchasePopDlg dlg = UIFormManager.Instance.GetUIForm<PurchasePopDlg>("PurchasePopDlg", "UI Root");
        if (dlg != null)
        {
            ItemInfoData data = ItemInfo.Find((int)item.m_i64ItemID);
            if (data != null)
            {
                PurchasePopDlg.PURCHASE_TYPE purchaseType = PurchasePopDlg.PURCHASE_TYPE.ITEM;
                if (data.Type == 0)
                {
                    purchaseType = PurchasePopDlg.PURCHASE_TYPE.NATIVE_RESOURCE;
                }

                dlg.OpenWithMerchandise((int)item.m_i64ItemID, item.m_i32ItemCount, item.m_ePriceType, item.m_i64PriceAmount, purchaseType, Send_GS_TDSHOP_PURCHASE_REQ, item.m_i16SlotIdx);
            }
        }
    }
    #endregion

    /// <summary>
    /// Disables and grays both refresh buttons and the cost display when the shop reports its
    /// refresh limit; otherwise the cost label takes back its bound color.
    /// </summary>
    void CheckRefreshButtonEnable()
    {
        bool isSetLimited = blackMarket.Limited();

        EnableButton(Components.Button_Renewal_01, !isSetLimited);
        SetSpriteGray(Components.Button_Renewal_01, isSetLimited);
        SetSpriteGray(Components.Sprite_Gold_01, isSetLimited);
        if (isSetLimited)
        {
            SetLabelColor(Components.Label_Gold_01, Color.gray);
            SetLabelColor(Components.Label_Free_01, Color.gray);
        }
        else
        {
            SetLabelColor(Components.Label_Gold_01, _goldColor);
        }

        EnableButton(Components.Button_Renewal_02, !isSetLimited);
        SetSpriteGray(Components.Button_Renewal_02, isSetLimited);
    }

    void EnableButton(Components comp, bool enable)
    {
        UIButton btn = GetControl<UIButton>(comp);
        if (btn != null) btn.enabled = enable;
    }

    void SetLabelColor(Components comp, Color color)
    {
        UILabel control = GetControl<UILabel>(comp);
        if (control != null) control.color = color;
    }

    /// <summary>
    /// Rebuilds the NPC slot from the model: redraws the three purchase dots, then either shows the
    /// NPC with its greeting or the empty NPC placeholder.
    /// </summary>
    public void UpdateNPC()
    {
        short oldNpcIndex = m_npcIndex;
        m_npcIndex = NrTSingleton<User>.Instance.BlackMarket.NpcIndex;
        short npcBuyCount = NrTSingleton<User>.Instance.BlackMarket.NpcBuyCount;

        for (int i = 0; i < 3; ++i) 
        {
            SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Selected1 + i), false);
            SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Unselected1 + i), false);
            SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Unable1 + i), false);
        }
        for (int i = 0; i < 3; ++i)
        {
            if (npcBuyCount == i)
            {
                SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Selected1 + i), true);
            }
            else if (npcBuyCount > i)
            {
                SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Unselected1 + i), true);
            }
            else
            {
                SetActive((BlackMarketDlg.Components)((int)BlackMarketDlg.Components.Sprite_Unable1 + i), true);
            }
        }
      
        bool npcHide = false;
        // Reaching the display threshold hides the NPC even when the model still has one, by
        // clearing the local index.
        if (npcBuyCount >= ConstInfo.BlackmarketNpcChangeDisplay)
        {
            npcHide = true;
            m_npcIndex = 0;
        }

        if (m_npcIndex != 0 && !npcHide)
        {
            StopAllCoroutines();
            StartCoroutine(NpcAppearRoutine(m_npcIndex));
        }
        else if ((m_npcIndex != 0) && (blackMarket.GetNpcItem() != null))
        {
            StopAllCoroutines();
            long shipItemID = blackMarket.GetNpcItem().m_i64ItemID;
            StartCoroutine(NpcDisableRoutine(shipItemID));
        }
        else
        {
            SetActive(Components.NPC, false);
            SetActive(Components.NoNPC, true);
        }
    }

    /// <summary>
    /// Shows the NPC slot and enables its buy buttons, sets the portrait, then greets after 0.35 s;
    /// index is 1-based, so NPC 1 uses the first texture in NPCList.
    /// </summary>
    public IEnumerator NpcAppearRoutine(int index)
    {
        SAssetNPC npcAsset = SAssetNPC.Load();

        SetEnableCollider(Components.Button_Blue_05, true);
        SetEnableCollider(Components.Button_Yellow_05, true);
        SetActive(Components.DotIndicator, true);
        SetActive(Components.Item_List_05, true);
        SetActive(Components.NPC, true);
        SetActive(Components.NoNPC, false);
        GetControl<UITexture>(Components.Texture_NPCImg).mainTexture = npcAsset.NPCList[index - 1];
        yield return YieldInstructionCache.WaitForSeconds(0.35f);
        yield return StartCoroutine(NpcDialog(NPC_DIALOG.Greating));
    }

    /// <summary>
    /// Disables the NPC buy buttons first so the slot cannot be bought during the farewell, plays
    /// the farewell message, waits K_NPC_DISABLE_WAIT plus 0.25 s (1.75 s by default), then swaps
    /// to the placeholder.
    /// </summary>
    public IEnumerator NpcDisableRoutine(long shipItemID)
    {
        SetEnableCollider(Components.Button_Blue_05, false);
        SetEnableCollider(Components.Button_Yellow_05, false);

        SetActive(Components.DotIndicator, false);
        SetActive(Components.Item_List_05, false);
        DelegationShopItem item = blackMarket.GetNpcItem();
        
        yield return StartCoroutine(NpcDialog(NPC_DIALOG.Bye));
  
        yield return YieldInstructionCache.WaitForSeconds(K_NPC_DISABLE_WAIT);
        yield return YieldInstructionCache.WaitForSeconds(0.25f);

        SetActive(Components.NoNPC, true);
        SetActive(Components.NPC, false);
    }

    /// <summary>
    /// Types out one or two balloon messages for the current NPC item: Greating uses NpcMessage0,
    /// Purchase NpcMessage1 and Bye NpcMessage2; it ends at once when there is no NPC item.
    /// </summary>
    public IEnumerator NpcDialog(
        NPC_DIALOG first,
        NPC_DIALOG second = NPC_DIALOG.None)
    {
        DelegationShopItem item = blackMarket.GetNpcItem();
        if (item == null) yield break;

        switch (first)
        {
            case NPC_DIALOG.Greating:
                yield return StartCoroutine(TextAnimation(m_labelBalloonLabel, ValtaNix.NTextManager.Instance.GetText(DelegationTradeInfo.Find(item.m_i32ID).NpcMessage0)));
                break;
            case NPC_DIALOG.Purchase:
                yield return StartCoroutine(TextAnimation(m_labelBalloonLabel, ValtaNix.NTextManager.Instance.GetText(DelegationTradeInfo.Find(item.m_i32ID).NpcMessage1)));
                break;
            case NPC_DIALOG.Bye:
                yield return StartCoroutine(TextAnimation(m_labelBalloonLabel, ValtaNix.NTextManager.Instance.GetText(DelegationTradeInfo.Find(item.m_i32ID).NpcMessage2)));
                break;
        }

        if (second == NPC_DIALOG.None) yield break;

        // The pause between the two messages lets the first stay readable before the second
        // replaces it.
        yield return YieldInstructionCache.WaitForSeconds(K_BETWEEN_NPC_DIALOG);
        switch (second)
        {
            case NPC_DIALOG.Greating:
                yield return StartCoroutine(TextAnimation(m_labelBalloonLabel, ValtaNix.NTextManager.Instance.GetText(DelegationTradeInfo.Find(item.m_i32ID).NpcMessage0)));
                break;
            case NPC_DIALOG.Purchase:
                yield return StartCoroutine(TextAnimation(m_labelBalloonLabel, ValtaNix.NTextManager.Instance.GetText(DelegationTradeInfo.Find(item.m_i32ID).NpcMessage1)));
                break;
            case NPC_DIALOG.Bye:
                yield return StartCoroutine(TextAnimation(m_labelBalloonLabel, ValtaNix.NTextManager.Instance.GetText(DelegationTradeInfo.Find(item.m_i32ID).NpcMessage2)));
                break;
        }
    }

    /// <summary>
    /// Typewriter effect: each frame shows one more leading character, then the full text, so "Hi!"
    /// shows "", "H", "Hi" and "Hi!" over four frames.
    /// </summary>
    public IEnumerator TextAnimation(UILabel textCom, string desc)
    {
        string descOrigin = desc;
        int strCount = descOrigin.Length;
        string[] result = descOrigin.Split('\r', '\n');
        for (int i = 0; i < strCount; i++)
        {
            m_labelBalloonLabel.text = descOrigin.Substring(0, i);
            yield return true;
        }
        m_labelBalloonLabel.text = descOrigin;
        yield return true;
    }
}
