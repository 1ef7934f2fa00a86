/*
 * Shows a guild shop screen with four buyable slots, the player's resource totals and honor
 * points, and the guild master's name, portrait and flag. It sends refresh and purchase requests
 * for that shop as FlatBuffers packets. Open takes the user's GuildShop, draws the screen once and
 * asks for the list. Refresh reads that shop, the static guild shop table row with key 1 and the
 * guild, then hands each slot's GuildShopItem to the matching nested Item, which formats its name,
 * icon and price. BindUIControls must run before Refresh or any event handler, because it creates
 * the four Item holders and caches the labels they write to.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FlatBuffers;
using DEFINE;
using IOEncoding = System.Text.Encoding;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;

public class GuildMarketDlg : UIForm {
    /// <summary>
    /// Each member names one control fetched through GetControl or GetGameObject after
    /// BindControl&lt;Components&gt;() runs. Values start at 0 and follow declaration order, so
    /// inserting a member shifts every later value.
    /// </summary>
    public enum Components : int {
        Label_Food = 0,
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
        Button_Return,
        Honor_Point_Help,
        Honor_Point,
        Balloon_Label,
        Label_Guildmaster,
        Texture_NPCImg,
        Label_mypoint,
        GuildPattern,
        GuildFlag,
        Free,
        Label_Free_01,
        Button_Renewal_01,
        Refresh,
        Label_Gold_01,
        Button_Renewal_02,
        Label_Renewal_Time_01,
        Label_Item_Name_01,
        Label_Item_Name_02,
        Label_Item_Name_03,
        Label_Item_Name_04,
        Label_ItemVol_01,
        Label_ItemVol_02,
        Label_ItemVol_03,
        Label_ItemVol_04,
        Sprite_Dark01,
        Sprite_Dark02,
        Sprite_Dark03,
        Sprite_Dark04,
        Sprite_Item_01,
        Sprite_Item_02,
        Sprite_Item_03,
        Sprite_Item_04,
        Sprite_Grade_01,
        Sprite_Grade_02,
        Sprite_Grade_03,
        Sprite_Grade_04,
        Label_Sale_01,
        Label_Sale_02,
        Label_Sale_03,
        Label_Sale_04,
        Sprite_Resources_01,
        Sprite_Resources_02,
        Sprite_Resources_03,
        Sprite_Resources_04,
        price_01,
        price_02,
        price_03,
        price_04,
        Label_Price_01,
        Label_Price_02,
        Label_Price_03,
        Label_Price_04,
        price_Sale_01,
        price_Sale_02,
        price_Sale_03,
        price_Sale_04,
        Label_Price_Sale_01_1,
        Label_Price_Sale_02_1,
        Label_Price_Sale_03_1,
        Label_Price_Sale_04_1,
        Label_Price_Sale_01,
        Label_Price_Sale_02,
        Label_Price_Sale_03,
        Label_Price_Sale_04,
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
    }

    //--------------------------------------------------------
    private class Item {
        /// <summary>
        /// Holds the widgets of one shop slot. labelSale shows a free or discount tag. objNormal
        /// holds a plain price, and objSale holds a current and previous price pair; only one of
        /// the two blocks is visible at a time.
        /// </summary>
        public UISprite sprIcon;
        public UILabel labelName;
        public UILabel labelSale;
        public UISprite sprResource;
        public UISprite sprGrade;
        public GameObject objNormal;
        public UILabel labelPrice_Normal;
        public GameObject objSale;
        public UILabel labelSaleCur;
        public UILabel labelSaleBefore;

        /// <summary>
        /// Neither Refresh touches these two. The dialog passes them, together with sprGrade, to
        /// PublicUIMethod.UpdateItemGrade, and BindUIControls fills itemVolLabel_01 with the slot's
        /// Sprite_Dark control.
        /// </summary>
        public UILabel itemVolLabel;
        public UISprite itemVolLabel_01;

        public Item() {
        }

        /// <summary>
        /// Only stores references. It must run before the widget-writing Refresh, which uses every
        /// widget without a null check.
        /// </summary>
        public void Set(UISprite icon, UILabel name, UILabel sale, UISprite resource, UISprite grade, GameObject goNormal, UILabel priceNormal, GameObject goSale, UILabel saleCur, UILabel saleBefore, UILabel itemVolLabel, UISprite itemVolLabel_01) {
            this.sprIcon = icon;
            this.labelName = name;
            this.labelSale = sale;
            this.objSale = goSale;

            this.sprResource = resource;
            this.sprGrade = grade;

            this.objNormal = goNormal;
            this.labelPrice_Normal = priceNormal;

            this.objSale = goSale;
            this.labelSaleCur = saleCur;
            this.labelSaleBefore = saleBefore;

            this.itemVolLabel = itemVolLabel;
            this.itemVolLabel_01 = itemVolLabel_01;
        }

        /// <summary>
        /// Turns a server shop entry into display strings. It returns without drawing when the
        /// entry is null or its productKind has no ItemInfo row, so the slot keeps whatever it
        /// showed before.
        /// </summary>
        public void Refresh(GuildShop.GuildShopItem item) {
            if (item == null)
                return;

            Datas.ItemInfoData dataItem = Datas.ItemInfo.Find(item.productKind);
            if (dataItem == null) return;

            bool bResource = false;
            DEFINE.GameDefine.eRESOURCE_TYPE kind = (DEFINE.GameDefine.eRESOURCE_TYPE)dataItem.Kind;

            if ((DEFINE.GameDefine.eRESOURCE_TYPE.FOOD == kind)
                || (DEFINE.GameDefine.eRESOURCE_TYPE.IRON == kind)
                || (DEFINE.GameDefine.eRESOURCE_TYPE.OIL == kind)
                || (DEFINE.GameDefine.eRESOURCE_TYPE.SILVER == kind)
                || (DEFINE.GameDefine.eRESOURCE_TYPE.BATTLE_POINT == kind)
                || (DEFINE.GameDefine.eRESOURCE_TYPE.HONOR_POINT == kind)) {
                bResource = true;
            }

#pragma warning disable 0219
            Datas.GuildShopInfoData guildShopInfo = Datas.GuildShopInfo.Find(1);
#pragma warning restore 0219

            // Localized item name followed by the quantity with thousands separators; for example,
            // a productValue of 12000 gives "<name> x 12,000".
            string strName = string.Format("{0} x {1}", ValtaNix.NTextManager.Instance.GetText(dataItem.Name), item.productValue.ToString("#,##0"));
            // The original price comes from the static shop list, keyed by shopItemIndex, and any
            // fractional part is rounded up before the int cast.
            int priceOrg = (int)System.Math.Ceiling((double)Datas.GuildShopListInfo.GetOrgPrice((int)item.shopItemIndex));
            // The server's current price ends up only in labelSaleCur, while priceOrg fills both
            // the normal label and the crossed-out previous label.
            long priceSale = item.priceValue;

            // isSale stays false here, so the call below shows the normal price block and hides
            // the sale block. The discount text passed is just the name of the NONE enum value.
            bool isSale = false;
            // A price of zero or less marks the slot as free, which replaces the tag text with the
            // localized free string.
            bool isFree = (item.priceValue <= 0) ? true : false;

            string atlas = dataItem.IconAtlas;
            // Items whose data row has Type 10 and UseType 0 take their icon from the material
            // atlas instead of the atlas named in that row.
            if (dataItem.Type == 10 && dataItem.UseType == 0) {
                atlas = "Atlas_Icon_Material";
            }

            Refresh(isSale, isFree
                , atlas
                , dataItem.Icon, dataItem.Kind
                , strName
                , DEFINE.GameDefine.eTDSHOP_DISCOUNT_TYPE.NONE.ToString()
                , ExtensionMethods.GetItemSpriteName(item.priceKind)
                , priceOrg.ToString("#,##0"), priceSale.ToString("#,##0"));
        }

        /// <summary>
        /// Writes already-formatted strings into the slot widgets, and passes kind to the icon
        /// tooltip. All three price labels are written even when their block is hidden, so
        /// switching isSale alone changes which price is shown.
        /// </summary>
        public void Refresh(bool isSale,
                            bool isFree,
                            string atlas,
                            string icon,
                            int kind,
                            string name,
                            string saleText,
                            string resourceType,
                            string priceOrg,
                            string priceSale) {
            sprIcon.atlas = AtlasManager.Instance.Get(atlas);
            sprIcon.spriteName = icon;
            labelName.text = name;

            HelpFormManager.SetSpriteTooltip(sprIcon, kind);

            // The tag label is visible when the slot is on sale or free. Otherwise its text is
            // still set but the label stays hidden.
            labelSale.cachedGameObject.SetActive(isSale || isFree);

            // 할인 아이템
            if (isFree)
                labelSale.text = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_FREE");
            else
                labelSale.text = saleText;

            sprResource.spriteName = resourceType;

            objNormal.SetActive(!isSale);
            objSale.SetActive(isSale);

            labelPrice_Normal.text = priceOrg;
            labelSaleCur.text = priceSale;
            labelSaleBefore.text = priceOrg;
        }
    }
    //--------------------------------------------------------

    //--------------------------------------------------
    // Fields...
    //--------------------------------------------------
    UILabel m_labelRefreshPayAmount;                    // 새로고침 비용
    UILabel m_labelRefreshTime;                         // 새로고침 할수있는 시간
    UILabel m_Balloon_Label;                            // 말풍선 필요한 데이터
    UILabel m_Label_Guildmaster;                        // 길드마스터 이름
    UILabel m_Label_mypoint;                            // 누구의 명예포인트인지
    UITexture m_Texture_NPCImg;                         // 마스터 사진

    GuildShop mGuildShop;                               // 길드상점
    /// <summary>
    /// Holds exactly four slots after BindUIControls. Index i is the slot index passed to
    /// GetShopItem and sent in the purchase request.
    /// </summary>
    List<Item> m_ArrItem = new List<Item>();            // 구매하는 아아템..

    //--------------------------------------------------
    // Constructors...
    //--------------------------------------------------
    public GuildMarketDlg() {

    }

    //--------------------------------------------------
    // Methods...
    //--------------------------------------------------
    public override void BindUIControls() {
        base.BindUIControls();

        BindControl<Components>();

        m_labelRefreshPayAmount = GetControl<UILabel>(Components.Label_Gold_01);

        m_labelRefreshTime = GetControl<UILabel>(Components.Label_Renewal_Time_01);
        // The time label gets a fixed tip text once here, and Refresh never changes it.
        m_labelRefreshTime.text = ValtaNix.NTextManager.Instance.GetText("BLACKMARKET_TIP");

        m_Balloon_Label = GetControl<UILabel>(Components.Balloon_Label);
        m_Label_Guildmaster = GetControl<UILabel>(Components.Label_Guildmaster);
        m_Label_mypoint = GetControl<UILabel>(Components.Label_mypoint);

        m_Texture_NPCImg = GetControl<UITexture>(Components.Texture_NPCImg);

        // Four holders are created first, then slot N-1 is bound to the controls ending in _0N,
        // with Sprite_Dark0N passed in as itemVolLabel_01.
        for (int i = 0; i < 4; i++) {
            m_ArrItem.Add(new Item());
        }

        m_ArrItem[0].Set(GetControl<UISprite>(Components.Sprite_Item_01)
                        , GetControl<UILabel>(Components.Label_Item_Name_01)
                        , GetControl<UILabel>(Components.Label_Sale_01)
                        , GetControl<UISprite>(Components.Sprite_Resources_01)
                        , GetControl<UISprite>(Components.Sprite_Grade_01)
                        , GetGameObject(Components.price_01)
                        , GetControl<UILabel>(Components.Label_Price_01)
                        , GetGameObject(Components.price_Sale_01)
                        , GetControl<UILabel>(Components.Label_Price_Sale_01)
                        , GetControl<UILabel>(Components.Label_Price_Sale_01_1)
                        , GetControl<UILabel>(Components.Label_ItemVol_01)
                        , GetControl<UISprite>(Components.Sprite_Dark01));

        m_ArrItem[1].Set(GetControl<UISprite>(Components.Sprite_Item_02)
                        , GetControl<UILabel>(Components.Label_Item_Name_02)
                        , GetControl<UILabel>(Components.Label_Sale_02)
                        , GetControl<UISprite>(Components.Sprite_Resources_02)
                        , GetControl<UISprite>(Components.Sprite_Grade_02)
                        , GetGameObject(Components.price_02)
                        , GetControl<UILabel>(Components.Label_Price_02)
                        , GetGameObject(Components.price_Sale_02)
                        , GetControl<UILabel>(Components.Label_Price_Sale_02)
                        , GetControl<UILabel>(Components.Label_Price_Sale_02_1)
                        , GetControl<UILabel>(Components.Label_ItemVol_02)
                        , GetControl<UISprite>(Components.Sprite_Dark02));

        m_ArrItem[2].Set(GetControl<UISprite>(Components.Sprite_Item_03)
                        , GetControl<UILabel>(Components.Label_Item_Name_03)
                        , GetControl<UILabel>(Components.Label_Sale_03)
                        , GetControl<UISprite>(Components.Sprite_Resources_03)
                        , GetControl<UISprite>(Components.Sprite_Grade_03)
                        , GetGameObject(Components.price_03)
                        , GetControl<UILabel>(Components.Label_Price_03)
                        , GetGameObject(Components.price_Sale_03)
                        , GetControl<UILabel>(Components.Label_Price_Sale_03)
                        , GetControl<UILabel>(Components.Label_Price_Sale_03_1)
                        , GetControl<UILabel>(Components.Label_ItemVol_03)
                        , GetControl<UISprite>(Components.Sprite_Dark03));

        m_ArrItem[3].Set(GetControl<UISprite>(Components.Sprite_Item_04)
                        , GetControl<UILabel>(Components.Label_Item_Name_04)
                        , GetControl<UILabel>(Components.Label_Sale_04)
                        , GetControl<UISprite>(Components.Sprite_Resources_04)
                        , GetControl<UISprite>(Components.Sprite_Grade_04)
                        , GetGameObject(Components.price_04)
                        , GetControl<UILabel>(Components.Label_Price_04)
                        , GetGameObject(Components.price_Sale_04)
                        , GetControl<UILabel>(Components.Label_Price_Sale_04)
                        , GetControl<UILabel>(Components.Label_Price_Sale_04_1)
                        , GetControl<UILabel>(Components.Label_ItemVol_04)
                        , GetControl<UISprite>(Components.Sprite_Dark04));

    }//public override void BindUIControls()

    /// <summary>
    /// Yellow and Blue buttons with the same number call OnClickPurchase with the same slot index.
    /// Both renewal buttons send the same refresh request.
    /// </summary>
    public override void BindUIEvents() {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_ResourceFood, () => {
            PurchaseResourceDlg.OpenFood();
        });

        BindEvent<UIButton>(Components.Button_ResourceIron, () => {
            PurchaseResourceDlg.OpenIron();
        });

        BindEvent<UIButton>(Components.Button_ResourceOil, () => {
            PurchaseResourceDlg.OpenOil();
        });

        BindEvent<UIButton>(Components.Button_ResourceSilver, () => {
            PurchaseResourceDlg.OpenSilver();
        });

        BindEvent<UIButton>(Components.Button_Gold, OnButton_Gold);
        BindEvent<UIButton>(Components.Button_Renewal_02, ButtonRefresh);
        BindEvent<UIButton>(Components.Button_Renewal_01, ButtonRefresh);
        BindEvent<UIButton>(Components.Button_Return, Close);

        BindEvent<UIButton>(Components.Button_Blue_01, () => {
            OnClickPurchase(0);
        });

        BindEvent<UIButton>(Components.Button_Blue_02, () => {
            OnClickPurchase(1);
        });

        BindEvent<UIButton>(Components.Button_Blue_03, () => {
            OnClickPurchase(2);
        });

        BindEvent<UIButton>(Components.Button_Blue_04, () => {
            OnClickPurchase(3);
        });

        BindEvent<UIButton>(Components.Button_Yellow_01, () => {
            OnClickPurchase(0);
        });

        BindEvent<UIButton>(Components.Button_Yellow_02, () => {
            OnClickPurchase(1);
        });

        BindEvent<UIButton>(Components.Button_Yellow_03, () => {
            OnClickPurchase(2);
        });

        BindEvent<UIButton>(Components.Button_Yellow_04, () => {
            OnClickPurchase(3);
        });

        BindEvent<UIButton>(Components.Honor_Point_Help, OnClickHonorPointHelp);
    }//public override void BindUIEvents()

    void OnButton_Gold() {
        // Asks the server for the gold shop list and tags the request with the gold-button entry
        // route.
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    public override void Open() {
        base.Open();

        // mGuildShop must be set before Refresh, which reads shop items from it.
        mGuildShop = NrTSingleton<User>.Instance.GuildShop;
        
        Refresh();
        // The goods come with the list's answer, which refreshes this screen.
        mGuildShop.SendGetList();
    }

    public override void Close() {
        base.Close();
    }

    /// <summary>
    /// Redraws everything from the current user, guild and shop state, and sends no request. It
    /// uses the table row with key 1, the guild and the master's member record without null checks.
    /// </summary>
    public override void Refresh() {
        base.Refresh();

        Datas.GuildShopInfoData guildShopInfo = Datas.GuildShopInfo.Find(1);

        int freeRefreshCount = guildShopInfo.FreeRefreshCount;
        // Counts the paid refresh step. For example, FreeRefreshCount 3 with RefreshCount 1 gives
        // -1, so the free block shows; RefreshCount 4 gives 2, so the cost label shows 2 times
        // IncreaseCost. This reads the user's GuildShop directly, not mGuildShop.
        int refresh_cnt = NrTSingleton<User>.Instance.GuildShop.RefreshCount - freeRefreshCount + 1;

        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();

        // 누구의 명예포인트인지..
        SetText(Components.Label_mypoint, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_MY_HONOR"));
        // 명예포인트..
        SetText(Components.Honor_Point, string.Format("{0}", PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.HonorPoint)));
        // 길드마스터의 이름
        SetText(Components.Label_Guildmaster, guild.GetMasterName());
        // 말풍선..
        SetText(Components.Balloon_Label, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_SHOP_INFO"));

        GuildMember gm = guild.GetMemberInfoFromPersonID(guild.GetMasterID());

        int faceCharKind = gm.m_iFaceCharKind;
        Texture portrait = SAsset.SAssetLordFace.Instance.GetPortrait(faceCharKind);

        // The portrait is replaced only when one is found; otherwise the previous texture stays.
        if (portrait) {
            m_Texture_NPCImg.mainTexture = portrait;
        }

        short guildFlagBG = guild.GetGuildFlagBG();
        short guildSymbol = guild.GetGuildSymbol();

        Datas.GuildFlagData guildFlagData = Datas.GuildFlag.Find(guildFlagBG);
        // When a flag or symbol lookup fails, that sprite keeps its previous value.
        if (guildFlagData != null)
            SetSprite(Components.GuildFlag, guildFlagData.SprName);

        Datas.GuildFlagSymbolData guildPatternData = Datas.GuildFlagSymbol.Find(guildSymbol);
        if (guildPatternData != null)
            SetSprite(Components.GuildPattern, guildPatternData.SprName);

        // 자원 갱신..
        SetText(Components.Label_Food, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food)));
        SetText(Components.Label_Iron, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron)));
        SetText(Components.Label_Oil, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil)));
        SetText(Components.Label_Silver, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver)));
        SetText(Components.Label_Cash, string.Format("{0}", PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.Gold)));

        // Exactly one of the Free and Refresh blocks is active, chosen by the same threshold.
        SetActive(Components.Free, (refresh_cnt <= 0));
        SetActive(Components.Refresh, (refresh_cnt > 0));

        // The cost label is rewritten only in the paid case, so it keeps its old text while the
        // free block shows.
        if (refresh_cnt > 0) {
            m_labelRefreshPayAmount.text = ((refresh_cnt * guildShopInfo.IncreaseCost)).ToString("#,##0");
        }

        // Slots with no server item are skipped and keep their previous content.
        for (int i = 0; i < m_ArrItem.Count; i++) {
            if (m_ArrItem[i] == null) continue;

            GuildShop.GuildShopItem item = mGuildShop.GetShopItem(i);
            if (item == null) continue;

            m_ArrItem[i].Refresh(item);

            // 아이템으로 구매시 등급 테두리 표시
            PublicUIMethod.UpdateItemGrade((int)item.priceKind
                , m_ArrItem[i].sprGrade
                , m_ArrItem[i].itemVolLabel
                , m_ArrItem[i].itemVolLabel_01);
        }
    }//public override void Refresh()

    /// <summary>
    /// Takes the change amount for each currency. It plays a click sound only when gold did not
    /// change, redraws the totals and slots, then animates the counters that changed.
    /// </summary>
    public void Purchase(long foodChanged, long ironChanged, long oilChanged, long silverChanged, long goldChanged, long honorChanged, long bacChanged) {
        if (0 == goldChanged) { // 일반 재화로 구입 = 클릭 사운드
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        }

        Refresh();
        ResourceChange(foodChanged, ironChanged, oilChanged, silverChanged, goldChanged, honorChanged, bacChanged);
    }//public void Purchase(long foodChanged...

    /// <summary>
    /// For each of food, iron, oil, silver and gold with a non-zero change, pulses that resource's
    /// button and replays its change popup with a signed, colored amount.
    /// </summary>
    public void ResourceChange(long foodChanged, long ironChanged, long oilChanged, long silverChanged, long goldChanged, long honorChanged, long bacChanged) {
        GameObject goRes = null;
        GameObject goResButton = null;
        long changed = 0;

        for (int i = 0; i < 6; i++) {
            switch (i) {
                case 0: { // food
                        goRes = GetGameObject(Components.Resource_Food).gameObject;
                        goResButton = GetGameObject(Components.Button_ResourceFood).gameObject;
                        changed = foodChanged;
                    }
                    break;
                case 1: { // iron
                        goRes = GetGameObject(Components.Resource_Iron).gameObject;
                        goResButton = GetGameObject(Components.Button_ResourceIron).gameObject;
                        changed = ironChanged;
                    }
                    break;
                case 2: { // oil
                        goRes = GetGameObject(Components.Resource_Oil).gameObject;
                        goResButton = GetGameObject(Components.Button_ResourceOil).gameObject;
                        changed = oilChanged;
                    }
                    break;
                case 3: { // silver
                        goRes = GetGameObject(Components.Resource_Silver).gameObject;
                        goResButton = GetGameObject(Components.Button_ResourceSilver).gameObject;
                        changed = silverChanged;
                    }
                    break;
                case 4: { // gold
                        goRes = GetGameObject(Components.Resource_Gold).gameObject;
                        goResButton = GetGameObject(Components.Button_Gold).gameObject;
                        changed = goldChanged;
                    }
                    break;
            }

            // A zero change leaves that resource's button and popup untouched.
            if (0 != changed) {
                // A missing button ends the whole method, so resources later in the order are not
                // animated.
                if (null == goResButton)
                    return;

                // Scale is reset to 1 first, so repeated calls start from the same size. The tween
                // grows to 1.5 over 0.2 seconds, and on finish plays in reverse back to 1.
                goResButton.transform.localScale = Vector3.one;
                TweenScale twscale = TweenScale.Begin(goResButton, 0.2f, new Vector3(1.5f, 1.5f, 1.5f));
                twscale.SetOnFinished(() => twscale.PlayReverse());

                if (goRes) {
                    Animator animator = goRes.GetComponent<Animator>();

                    // Turning the popup off and on again restarts it even if it was already
                    // showing.
                    goRes.SetActive(false);
                    goRes.SetActive(true);

                    // The amount label is the child named Label_UnitDamage anywhere under the
                    // popup. GetComponent is called directly on the search result.
                    UILabel lb = goRes.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();  // 변동값!!
                    if (changed > 0) {
                        if (animator != null) {
                            animator.Rebind();
                            animator.Play("MainTopResources_Plus", 0);
                        }

                        // A gain shows in green with an explicit plus sign. The value is cast to
                        // int before unit formatting; for example, 2500 gives "+" followed by the
                        // unitized form of 2500.
                        lb.text = string.Format("+{0}", PublicUIMethod.GetUnitizedString((int)changed));
                        lb.color = Color.green;
                    } else {
                        if (animator != null) {
                            animator.Rebind();
                            animator.Play("MainTopResources_Minus", 0);
                        }

                        // A loss shows in red, and this format string adds no sign of its own.
                        lb.text = string.Format("{0}", PublicUIMethod.GetUnitizedString((int)changed));
                        lb.color = Color.red;
                    }
                }
            }
        }
    }//public void ResourceChange(long foodChanged

    /// <summary>
    /// Does nothing while CONTENT_ENABLE is false. Otherwise it plays a click and sends a refresh
    /// request carrying the user's UID, paired with the refresh ACK packet id.
    /// </summary>
    private void ButtonRefresh() {
        if (false == GuildShop.CONTENT_ENABLE) return;
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);

        // The builder runs only when SendBytes invokes it, so the UID is read at that moment.
        Func<object> funcFbs = delegate
        {
            object data = GS_GUILD_SHOP_REFRESH_REQ.CreateGS_GUILD_SHOP_REFRESH_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
            return data;
        };

        NFlatBufferBuilder.SendBytes<GS_GUILD_SHOP_REFRESH_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SHOP_REFRESH_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SHOP_REFRESH_ACK, funcFbs, true);
    }

    // 슬롯 구매처리...
    private void OnClickPurchase(short slotIndex) {
        // Does nothing while CONTENT_ENABLE is false or the slot has no item. Otherwise it checks
        // the price against the user's resources before sending anything.
        if (false == GuildShop.CONTENT_ENABLE) return;

        GuildShop.GuildShopItem item = mGuildShop.GetShopItem(slotIndex);
        if (null == item) return;

        long _id = item.shopItemIndex;

        // If the user lacks the price currency, this plays a click, shows the lack message for
        // that currency kind, opens the help guide with info 1003 and sends no request.
        if (!NrTSingleton<User>.Instance.IsEnoughResource(item.priceKind, item.priceValue)) {  // 재화 체크
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
            string lackMsg = item.priceKind.GetLackMessage();
            PublicUIMethod.SetPopUpAlarmMsg(lackMsg);

            ItemHelpGuideDlg form = UIFormManager.Instance.GetUIForm<ItemHelpGuideDlg>("ItemHelpGuideDlg", "UI Root");
            if (form != null) {
                form.SetInfo(1003);
                form.Open();
            }
            return;
        }

        // A request is sent only for a positive shopItemIndex; any other index produces neither a
        // sound nor a request.
        if (_id > 0) { // 상품(소모품 or 장비) 타입 아이템 구매 요청.
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);

            Func<object> funcFbs = delegate
            {
                // The current honor points are read when the builder runs, and sent along with the
                // shop item index and the slot index.
                long curHonorPoint = NrTSingleton<User>.Instance.HonorPoint;
                object data = GS_GUILD_SHOP_PURCHASE_REQ.CreateGS_GUILD_SHOP_PURCHASE_REQ(NFlatBufferBuilder.FBB, _id, curHonorPoint, slotIndex);
                return data;
            };

            NFlatBufferBuilder.SendBytes<GS_GUILD_SHOP_PURCHASE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SHOP_PURCHASE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SHOP_PURCHASE_ACK, funcFbs, true);
        }
    }

    /// <summary>
    /// Opens the same help guide, with the same info 1003, that the lack-of-resource path in
    /// OnClickPurchase opens.
    /// </summary>
    private void OnClickHonorPointHelp() {
        ItemHelpGuideDlg form = UIFormManager.Instance.GetUIForm<ItemHelpGuideDlg>("ItemHelpGuideDlg", "UI Root");
        if (form != null) {
            form.SetInfo(1003);
            form.Open();
        }
    }

}//public class GuildMarketDlg : UIForm
