/*
 * Shows a package's or a mail gift's items in an InfinityGrid and, for a paid shop package, starts
 * its purchase. Callers set the public fields before opening; Open reads them to fill the rows,
 * title and price and to decide whether Buy shows, and Close_End resets them and empties the grid.
 * Buying runs the store purchase, then sends the resulting payment key to the game server, and the
 * dialog closes without waiting for either.
 */
using System;
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;
using PROTOCOL.COMMON;
using Assets.Scripts.Network.WAS;

/// <summary>
/// The contents of a shop package (PackageKind of shop ShopID) or, with isMailGift, of a mail
/// gift (Appendings): one GridItem_Package row per item, under the package's title and price.
/// A package that is neither free nor a mail gift can be bought here: the store buys it, the
/// game server is told the payment, and OnPurchaseSuccessCallback hears a successful answer. Closing
/// forgets what the caller set, so the next caller starts clean.
/// </summary>
public class StoreItemListDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_x,
		Label_Title,
		Label_Price,
		Button_Buy,
		Grid_Item,
	}

	/// <summary>
	/// Together with ShopID, selects the package through PackageShop.GetbyKind; mail gifts don't
	/// use it.
	/// </summary>
	public int PackageKind;
	public int ShopID;
	public bool isFree;
	/// <summary>
	/// Takes precedence: rows then come from Appendings, and the package fields are not read.
	/// </summary>
	public bool isMailGift;
	public long MailID;
	public List<ITEM_INFO> Appendings;
	/// <summary>
	/// Called only when the server answers eSuccess; it is captured when Buy is clicked because
	/// Close_End clears it.
	/// </summary>
	public Action<PurchaseStatus, string> OnPurchaseSuccessCallback;

	private InfinityGrid _grid;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_grid = GetControl<InfinityGrid>(Components.Grid_Item);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_x, Click_X);
		BindEvent<UIButton>(Components.Back_Collider, Click_X);
		BindEvent<UIButton>(Components.Button_Buy, Click_Buy);
	}

	public override void Init()
	{
		base.Init();

		if (_grid == null)
			return;

		// Prepares the grid's template row: it is renamed, given a GridItem_Package if it has none
		// and hidden, and the grid then starts with no data.
		_grid._serializeInfo.item.name = "GridItem_Package";
		if (_grid._serializeInfo.item.GetComponent<GridItem_Package>() == null)
			_grid._serializeInfo.item.AddComponent<GridItem_Package>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(new List<object>(), _grid._serializeInfo.item);
	}

	public override void Open()
	{
		base.Open();

		List<object> datas = new List<object>();
		PackageShopItem package = null;

		if (isMailGift)
		{
			if (Appendings != null)
			{
				foreach (ITEM_INFO item in Appendings)
					datas.Add(new GridItem_PackageInfo(item.ItemKind, item.ItemNum));
			}
			// Mail gifts get an empty title; the price label is hidden below.
			SetText(Components.Label_Title, string.Empty);
		}
		else
		{
			package = NrTSingleton<User>.Instance.PackageShop.GetbyKind(ShopID, PackageKind);
			// A missing package leaves the grid empty and the labels as they were, and Buy stays
			// hidden.
			if (package != null)
			{
				foreach (Item item in package.item)
					datas.Add(new GridItem_PackageInfo(item.kind, item.num));
				SetText(Components.Label_Title, NTextManager.Instance.GetText(package.Title));
				SetText(Components.Label_Price, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(package.ShowDiscountPrice, package.currency), package.currency_symbol, package.currency));
			}
		}

		// Buy and the price show only for a found package that is paid and not a mail gift.
		bool canBuy = package != null && !isFree && !isMailGift;
		SetActive(Components.Button_Buy, canBuy);
		SetActive(Components.Label_Price, canBuy);

		if (_grid == null)
			return;

		// Rows go in at the front, then the view jumps to the first row.
		_grid.InsertRange(0, datas);
		_grid.JumpOnTarget(0, false, true);
	}

	public override void Close_End()
	{
		base.Close_End();

		PackageKind = 0;
		ShopID = 0;
		isFree = false;
		isMailGift = false;
		MailID = 0;
		Appendings = null;
		OnPurchaseSuccessCallback = null;

		if (_grid != null && _grid._dataManager != null)
			_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	private void Click_Buy()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Also refuses while the user's purchase lock is on; the package is looked up again in
		// case it is gone.
		if (isFree || isMailGift || NrTSingleton<User>.Instance.GetLockPurchase())
			return;

		PackageShopItem package = NrTSingleton<User>.Instance.PackageShop.GetbyKind(ShopID, PackageKind);
		if (package == null)
			return;

		// Taken into a local now, because Close_End clears the field and the answer arrives after
		// the dialog has closed.
		Action<PurchaseStatus, string> onSuccess = OnPurchaseSuccessCallback;
		Action<PurchaseStatus, string> onReceive = (status, productId) =>
		{
			if (status == PurchaseStatus.eSuccess && onSuccess != null)
				onSuccess(status, productId);
		};

		PublicUIMethod.ShowLoadingSpin(true);
		PublicSoundMethod.PlayBuyGold();

		NrTSingleton<User>.Instance.LorrorixShop.BuyItem(package.ProductCode, (paymentKey) =>
		{
			// The store's payment key, the package kind and the local user's key go to the game
			// server, and onReceive filters its answer.
			NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_PURCHASE_REQ(package.PackageKind, paymentKey, Dradevo.User.LocalUser.UserKey, onReceive);
		});

		// Closes right after starting the purchase, not once it completes.
		Close();
	}

	private void Click_X()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
