/*
 * A package popup with one item. On Open it fills the title, description, main icon, one item's
 * icon, name and text, the localized price and a background illustration, all from the item given
 * earlier through SetShopItem. Detail lists the package's items in a separate dialog, Buy hands
 * the item to the user's PopupShop, and both close controls go through the base Close, which sends
 * a log.
 */
using UnityEngine;
using ValtaNix;

public class PopupStore01Dlg : PopupStoreDlg
{
    public enum Components
    {
        // Container
        Button_x = 0,
        Back_Collider,

        // 이미지
        Sprite_MainItem,

        // 라벨
        Label_Title,
        Label_Contents,

        Texture_Illust,
        Sprite_ItemImage_1,

        Label_ItemName_1,
        Label_ItemContents_1,
        Label_Price,

        // 버튼
        Button_Buy,
        Button_Detail,

        // 업적추가시 남는부분 비활성화
        Label_ItemVol_1,
        Label_ItemNum_1,
    }

    public PopupStore01Dlg()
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
        // Runs after base.Open, which has already marked the item as shown.
        SetComponent();
    }

    void Update()
    {
    }

    public override void SetComponent()
    {
        // With no item the popup closes at once; the base Close then sends no log.
        if (_shopItem == null)
        {
            Close();
            return;
        }

        // 임시패배 아이템표기 숨김
        SetActive(Components.Label_ItemVol_1, false);
        SetActive(Components.Label_ItemNum_1, false);

        // Title & Description
        SetText(Components.Label_Title, NTextManager.Instance.GetText(_shopItem.Info.POPUP_MAIN_TITILE));
        SetText(Components.Label_Contents, NTextManager.Instance.GetText(_shopItem.Info.POPUP_MAIN_SUBTEXT));

        SetSprite(Components.Sprite_MainItem, _shopItem.Info.POPUP_MAIN_ICON_ATLAS, _shopItem.Info.POPUP_MAIN_ICON);

        // The icon comes from the CASHPACK_KIND item data; if that kind is missing, the sprite is
        // left unchanged.
        Datas.ItemInfoData itemData = Datas.ItemInfo.Find(_shopItem.Info.CASHPACK_KIND);
        if (itemData != null)
            SetSprite(Components.Sprite_ItemImage_1, itemData.IconAtlas, itemData.Icon);

        SetText(Components.Label_ItemName_1, NTextManager.Instance.GetText(_shopItem.Info.PACKAGE_TILTE));
        SetText(Components.Label_ItemContents_1, NTextManager.Instance.GetText(_shopItem.Info.PACKAGE_SUBTEXT));
        // Refreshes the price before ShowDiscountPrice and the currency fields are read below.
        _shopItem.RefreshPackagePrice();
        SetText(Components.Label_Price, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(_shopItem.ShowDiscountPrice, _shopItem.currency), _shopItem.currency_symbol, _shopItem.currency));

        // illust
        string textureName = string.Format("Assets/Bundles/UI/Texture/Store/Popup/{0}.png", _shopItem.Info.BACKGROUND_TEXTURE);
        Texture loadTexture = Assets.Bundles.Load<Texture>(textureName);
        GetControl<UITexture>(Components.Texture_Illust).mainTexture = loadTexture;
    }

    #region Button_Delegate
    void OnClick_Detail()
    {
        // Detail does nothing for an item that cannot currently be bought.
        if (_shopItem == null || !_shopItem.IsAvailableForPurchase())
            return;

        // Reuses an open GetItemPackageDlg if there is one; otherwise GetUIForm is asked for it
        // under "GetItemPopupDlg".
        GetItemPackageDlg dlg = UIFormManager.Instance.FindUIForm<GetItemPackageDlg>("GetItemPackageDlg");
        if (dlg == null)
            dlg = UIFormManager.Instance.GetUIForm<GetItemPackageDlg>("GetItemPopupDlg", "UI Root");

        if (null != dlg)
        {
            // Every package item is added with the flag set to true.
            for (int i = 0; i < _shopItem.item.Count; ++i)
            {
                dlg.AddItem
                (
                    _shopItem.item[i].kind,
                    _shopItem.item[i].num,
                    true
                );
            }

            // Effects are set before Open, and the title after it.
            dlg.SetFX(false);

            dlg.Open();
            dlg.SetTitle(NTextManager.Instance.GetText("UI_PACKAGESHOP_POPUP_DETAIL_ITEM_LIST"));
        }
    }

    void OnClick_Buy()
    {
        // Purchasing is left entirely to the user's PopupShop.
        PopupShop popupShopInstance = NrTSingleton<User>.Instance.PopupShop;
        popupShopInstance.PurchasePopup(_shopItem);
    }

    void OnClick_Close()
    {
        Close();
    }
    #endregion
}
