/*
 * A package popup with three item slots and a discount display. SetComponent fills up to three
 * slots. Each slot comes from a customized popup entry when GetCustomizePopupItemInfo returns one,
 * and otherwise from the package's item list and item data. It then uses DISCOUNT to choose
 * between the before-and-after price layout with a percent badge and a single plain price label,
 * and loads the background. Slot controls are found by adding the slot index to the _1 enum
 * member, so each group of three members must stay consecutive.
 */
using UnityEngine;
using ValtaNix;

public class PopupStore02Dlg : PopupStoreDlg
{
    /// <summary>
    /// Number of slots filled, matching the three members in each _1/_2/_3 group.
    /// </summary>
    private const int CONST_SHOP_ITEM_MAX = 3;

    public enum Components
    {
        // Container
        Button_x = 0,
        Back_Collider,

        // 퍼센트표시
        Percent,
        Label_Percent_Number,

        // 텍스트
        Label_Title,
        Label_Contents,

        // 업적추가시 남는부분 비활성화
        Label_ItemVol_1,
        Label_ItemVol_2,
        Label_ItemVol_3,

        // 임시 패배 아이템표기 숨김
        Label_ItemNum_1, // 수량
        Label_ItemNum_2,
        Label_ItemNum_3,

        /// <summary>
        /// Keep these groups consecutive and in order; slot i is reached as the _1 member + i.
        /// </summary>
        Label_ItemName_1,
        Label_ItemName_2,
        Label_ItemName_3,

        Sprite_ItemImage_1,
        Sprite_ItemImage_2,
        Sprite_ItemImage_3,

        Label_Price_Before,
        Label_Price,

        // 버튼
        Button_Detail,
        Button_Buy,
        Label_Price_02,
        Texture_Illust,
    }

    public PopupStore02Dlg()
        : base()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_x, OnClick_Close);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_Close);
        BindEvent<UIButton>(Components.Button_Detail, OnClick_Detail);
        BindEvent<UIButton>(Components.Button_Buy, OnClick_Buy);
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();
        SetComponent();
    }

    void Update()
    {
    }

    public override void SetComponent()
    {
        if (_shopItem == null)
        {
            Close();
            return;
        }
        
        // Title & Description
        SetText(Components.Label_Title, NTextManager.Instance.GetText(_shopItem.Info.POPUP_MAIN_TITILE));
        SetText(Components.Label_Contents, NTextManager.Instance.GetText(_shopItem.Info.POPUP_MAIN_SUBTEXT));

        for ( int i = 0; i < CONST_SHOP_ITEM_MAX; ++i)
        {
            // A customized entry takes priority over the package's own item at the same index.
            PopupShopItem.CUSTOMIZE_POPUP_ITEM_INFO customizeItemInfo = _shopItem.GetCustomizePopupItemInfo(i);
            string itemIconAtlas = string.Empty;
            string itemIconName = string.Empty;
            string itemName = string.Empty;
            
            // A customized slot takes its atlas, texture and text key directly and hides its
            // volume and count labels.
            if (customizeItemInfo != null)
            {
                itemIconAtlas = customizeItemInfo.iconAtlas;
                itemIconName = customizeItemInfo.iconTextureName;
                itemName = customizeItemInfo.iconTextKey;

                SetActive((Components)((int)Components.Label_ItemVol_1 + i), false);
                SetActive((Components)((int)Components.Label_ItemNum_1 + i), false);
            }
            else
            {
                // Slots past the item list, or whose kind has no item data, are skipped entirely
                // and keep whatever they showed before.
                if (i >= _shopItem.item.Count)
                    continue;

                Datas.ItemInfoData itemdata = Datas.ItemInfo.Find(_shopItem.item[i].kind);
                if (itemdata == null)
                    continue;

                UILabel itemLabel = GetControl<UILabel>((Components)((int)Components.Label_ItemVol_1 + i));
                // The slot's volume label is passed to UpdateItemGrade together with the item
                // kind.
                PublicUIMethod.UpdateItemGrade(_shopItem.item[i].kind, null, itemLabel, null);

                SetText((Components)((int)Components.Label_ItemNum_1 + i), _shopItem.item[i].num.ToString());
                itemIconAtlas = itemdata.IconAtlas;
                itemIconName = itemdata.Icon;
                itemName = itemdata.Name;
            }

            // Both branches pass itemName through GetText: a text key in the first, the item data
            // name in the second.
            SetText((Components)((int)Components.Label_ItemName_1 + i), NTextManager.Instance.GetText(itemName));
            SetSprite((Components)((int)Components.Sprite_ItemImage_1 + i), itemIconAtlas, itemIconName);
        }
        
        // 할인율 표기
        SetActive(Components.Label_Price, (_shopItem.Info.DISCOUNT > 0));
        SetActive(Components.Label_Price_Before, (_shopItem.Info.DISCOUNT > 0));
        SetActive(Components.Label_Price_02, (_shopItem.Info.DISCOUNT <= 0));

        SetActive(Components.Percent, (_shopItem.Info.DISCOUNT > 0));
        // The percent number is written even when its badge is hidden.
        SetText(Components.Label_Percent_Number, _shopItem.Info.DISCOUNT, false);

        // Refreshes the price before ShowDiscountPrice and the currency fields are read below.
        _shopItem.RefreshPackagePrice();
        // The original price is rebuilt from DISCOUNT and the discounted price.
        SetText(Components.Label_Price_Before, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetOriginPriceInfo(_shopItem.Info.DISCOUNT, _shopItem.ShowDiscountPrice, _shopItem.currency, true), _shopItem.currency_symbol, _shopItem.currency));
        SetText(Components.Label_Price, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(_shopItem.ShowDiscountPrice, _shopItem.currency), _shopItem.currency_symbol, _shopItem.currency));

        // Gets the same text as Label_Price; the DISCOUNT check above leaves only one of the two
        // visible.
        SetText(Components.Label_Price_02, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(_shopItem.ShowDiscountPrice, _shopItem.currency), _shopItem.currency_symbol, _shopItem.currency));

        // illust
        string textureName = string.Format("Assets/Bundles/UI/Texture/Store/Popup/{0}.png", _shopItem.Info.BACKGROUND_TEXTURE);
        Texture loadTexture = Assets.Bundles.Load<Texture>(textureName);
        GetControl<UITexture>(Components.Texture_Illust).mainTexture = loadTexture;
    }

    #region Button_Delegate
    void OnClick_Detail()
    {
        if (_shopItem == null || !_shopItem.IsAvailableForPurchase())
            return;

        GetItemPackageDlg dlg = UIFormManager.Instance.FindUIForm<GetItemPackageDlg>("GetItemPackageDlg");
        if (dlg == null)
            dlg = UIFormManager.Instance.GetUIForm<GetItemPackageDlg>("GetItemPopupDlg", "UI Root");

        if (null != dlg)
        {
            // The flag is true for every shop type except CASTLE_LEVEL_UP_POPUP.
            bool isSubReward = (_shopItem.shopType != PopupShop.POPUP_SHOP_TYPE.CASTLE_LEVEL_UP_POPUP);
            
            for (int i = 0; i < _shopItem.item.Count; ++i)
            {
                dlg.AddItem
                ( 
                    _shopItem.item[i].kind,
                    _shopItem.item[i].num,
                    isSubReward
                );
            }

            dlg.SetFX(false);

            dlg.Open();
            dlg.SetTitle(NTextManager.Instance.GetText("UI_PACKAGESHOP_POPUP_DETAIL_ITEM_LIST"));
        }
    }

    void OnClick_Buy()
    {
        PopupShop popupShopInstance = NrTSingleton<User>.Instance.PopupShop;
        popupShopInstance.PurchasePopup(_shopItem);
    }

    void OnClick_Close()
    {
        Close();
    }
    #endregion
}
