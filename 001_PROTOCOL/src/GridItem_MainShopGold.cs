using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data of the gold tab of StoreApackageDlg_2: up to three gold products side by side,
/// placed by SetData into their slot.
/// </summary>
public class GridItem_MainShopGoldInfo : InfinityGridItemInfo
{
	public const int SLOT_COUNT = 3;

	public GoldShopItem[] ShopItems = new GoldShopItem[SLOT_COUNT];

	public void SetData(int slot, GoldShopItem shopItem)
	{
		if (slot < 0 || slot >= SLOT_COUNT)
			return;

		ShopItems[slot] = shopItem;
	}
}

/// <summary>
/// A row of three gold products: each slot shows the product's icon, the gold it gives and its
/// price, and an empty slot hides. A buy button asks for confirmation and then buys the product
/// through the store, reporting the payment to the game server as the gold shop does.
/// </summary>
public class GridItem_MainShopGold : InfinityGridItem
{
	public enum Components
	{
		Item_0,
		Item_1,
		Item_2,
		Sprite_Icon_0,
		Sprite_Icon_1,
		Sprite_Icon_2,
		Label_Gold_0,
		Label_Gold_1,
		Label_Gold_2,
		Label_Price_0,
		Label_Price_1,
		Label_Price_2,
		Button_Buy_0,
		Button_Buy_1,
		Button_Buy_2,
	}

	private GridItem_MainShopGoldInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Buy_0, () => OnClick_Buy(0));
		BindEvent<UIButton>(Components.Button_Buy_1, () => OnClick_Buy(1));
		BindEvent<UIButton>(Components.Button_Buy_2, () => OnClick_Buy(2));
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MainShopGoldInfo;
		if (_info == null)
			return;

		for (int i = 0; i < GridItem_MainShopGoldInfo.SLOT_COUNT; ++i)
		{
			GoldShopItem shopItem = _info.ShopItems[i];
			SetActive(Components.Item_0 + i, shopItem != null);
			if (shopItem == null)
				continue;

			UIAtlas atlas = AtlasManager.Instance.Get(shopItem.Icon_atlas);
			if (atlas != null)
				SetSprite(Components.Sprite_Icon_0 + i, atlas, shopItem.Icon, false);

			Datas.ItemInfoData data = Datas.ItemInfo.Find(shopItem.itemKind);
			if (data != null)
				SetText(Components.Label_Gold_0 + i, PublicUIMethod.ThousandSeparateString(data.Value2) + NTextManager.Instance.GetText("UI_GOLDSHOP_GOLD"));

			SetText(Components.Label_Price_0 + i, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(shopItem.ShowDiscountPrice, shopItem.currency), shopItem.currency_symbol, shopItem.currency));
		}
	}

	private void OnClick_Buy(int slot)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null || _info.ShopItems[slot] == null)
			return;

		if (NrTSingleton<User>.Instance.GetLockPurchase())
			return;

		GoldShopItem shopItem = _info.ShopItems[slot];
		Datas.ItemInfoData data = Datas.ItemInfo.Find(shopItem.itemKind);
		if (data == null)
			return;

		MessageBoxDlg.VoidDelegate onConfirm = () =>
		{
			PublicUIMethod.ShowLoadingSpin(true);
			PublicSoundMethod.PlayBuyGold();

			NrTSingleton<User>.Instance.LorrorixShop.BuyItem(shopItem.ProductCode, (paymentKey) =>
			{
				NrTSingleton<User>.Instance.GoldShop.SendGS_SHOP_GOLD_PURCHASE_REQ(shopItem.shopItemId, paymentKey, Dradevo.User.LocalUser.UserKey);
			});
		};

		string title = NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
		string message = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_CONFIRM_BUY_MESSAGE"), PublicUIMethod.ThousandSeparateString(data.Value2));

		MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(eUIName.MessageBoxDlg.ToString(), "UI Root");
		if (dlg != null)
			dlg.Set(title, message, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), onConfirm, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.None);
	}
}
