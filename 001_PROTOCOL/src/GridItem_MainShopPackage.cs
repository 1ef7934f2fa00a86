using Assets.Scripts.Network.WAS;
using ValtaNix;

/// <summary>
/// Row data of a package of the package store (StoreApackageDlg_2): the package as the shop lists
/// it.
/// </summary>
public class GridItem_MainShopPackageInfo : InfinityGridItemInfo
{
	public PackageShopItem ShopItem;

	public GridItem_MainShopPackageInfo(PackageShopItem shopItem)
	{
		ShopItem = shopItem;
	}
}

/// <summary>
/// A package of the package store: its title and sub text, its price and how many the player may
/// still buy. A package still on sale opens its item list with the purchase (StoreItemListDlg); a
/// sold-out one greys its buy button.
/// </summary>
public class GridItem_MainShopPackage : InfinityGridItem
{
	public enum Components
	{
		Label_Title,
		Label_SubText,
		Label_Price,
		Label_RestCount,
		Button_Buy,
	}

	protected GridItem_MainShopPackageInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Buy, OnClick_Buy);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MainShopPackageInfo;
		if (_info == null || _info.ShopItem == null)
			return;

		PackageShopItem item = _info.ShopItem;
		SetText(Components.Label_Title, NTextManager.Instance.GetText(item.Title));
		SetText(Components.Label_SubText, NTextManager.Instance.GetText(item.SubText));
		SetText(Components.Label_Price, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(item.ShowDiscountPrice, item.currency), item.currency_symbol, item.currency));

		ShopBuyLimitInfo limit = NrTSingleton<User>.Instance.PackageShop.GetBuyLimitInfo(item.PackageKind);
		SetActive(Components.Label_RestCount, limit != null);
		if (limit != null)
			SetText(Components.Label_RestCount, limit.REST_BUY_COUNT);
		SetSpriteGray(Components.Button_Buy, !IsOnSale());
	}

	private bool IsOnSale()
	{
		ShopBuyLimitInfo limit = NrTSingleton<User>.Instance.PackageShop.GetBuyLimitInfo(_info.ShopItem.PackageKind);
		return limit == null || limit.REST_BUY_COUNT > 0;
	}

	private void OnClick_Buy()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null || _info.ShopItem == null || !IsOnSale())
			return;

		StoreItemListDlg dlg = UIFormManager.Instance.GetUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root");
		if (dlg == null)
			return;

		dlg.PackageKind = _info.ShopItem.PackageKind;
		dlg.ShopID = _info.ShopItem.ShopID;
		UIFormManager.Instance.OpenUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root", true);
	}
}

/// <summary>
/// Row data of the reward tab of the package store: a package whose purchases count towards the
/// tab's bonus.
/// </summary>
public class GridItem_MainShopRewardPackageInfo : GridItem_MainShopPackageInfo
{
	public GridItem_MainShopRewardPackageInfo(PackageShopItem shopItem) : base(shopItem)
	{
	}
}

/// <summary>
/// A package of the reward tab, shown and bought as any package.
/// </summary>
public class GridItem_MainShopRewardPackage : GridItem_MainShopPackage
{
}

/// <summary>
/// Row data of the period package tab: the period package as the shop lists it.
/// </summary>
public class GridItem_MainShopPeriodPackageInfo : InfinityGridItemInfo
{
	public PeriodPackageShopItem ShopItem;

	public GridItem_MainShopPeriodPackageInfo(PeriodPackageShopItem shopItem)
	{
		ShopItem = shopItem;
	}
}

/// <summary>
/// A period package: its title and price; one the player holds shows the rewards it still has to
/// give instead of the buy button, else the buy button buys it through the period package shop.
/// </summary>
public class GridItem_MainShopPeriodPackage : InfinityGridItem
{
	public enum Components
	{
		Label_Title,
		Label_Price,
		Label_RewardCount,
		Button_Buy,
	}

	private GridItem_MainShopPeriodPackageInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Buy, OnClick_Buy);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MainShopPeriodPackageInfo;
		if (_info == null || _info.ShopItem == null || _info.ShopItem.Info == null)
			return;

		PeriodPackageShopItem item = _info.ShopItem;
		SetText(Components.Label_Title, NTextManager.Instance.GetText(item.Info.PACKAGE_TILTE));
		SetText(Components.Label_Price, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(item.ShowDiscountPrice, item.currency), item.currency_symbol, item.currency));

		PeriodPackageInfo held = NrTSingleton<User>.Instance.PeriodPackageShop.GetUserPeriodPackageInfo(item.Info.CASHPACK_KIND);
		SetActive(Components.Button_Buy, held == null);
		SetActive(Components.Label_RewardCount, held != null);
		if (held != null)
			SetText(Components.Label_RewardCount, held.RewardCount);
	}

	private void OnClick_Buy()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null || _info.ShopItem == null || _info.ShopItem.Info == null)
			return;

		NrTSingleton<User>.Instance.PeriodPackageShop.PurchasePeriodPacakage(_info.ShopItem.Info.SHOP_ID, _info.ShopItem.Info.CASHPACK_KIND);
	}
}
