/*
 * Holds period package items grouped by shop ID, plus the user's period package state per kind,
 * and runs the purchase flow for one package. PurchasePeriodPacakage opens a confirm popup.
 * Confirming starts a store purchase through LorrorixShop, then sends the purchase request with
 * the returned payment key and logs an app purchase event. Declining sends a detail-view payment
 * log through the user's PackageShop, which fills in the visit fields. Lookups match
 * PackageShop's, without a mail list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DEFINE;
using ValtaNix;
using Assets.Scripts.Network.WAS;

public class PeriodPackageShop
{
	/// <summary>
	/// Holds at most one item per CASHPACK_KIND in each shop, because Add replaces a match. Shop
	/// IDs of zero or below are never stored.
	/// </summary>
	private Dictionary<int, List<PeriodPackageShopItem>> shopInfo = new Dictionary<int, List<PeriodPackageShopItem>>();
	/// <summary>
	/// Maps a package kind to the user's period package info. A later set replaces an earlier one.
	/// </summary>
	private Dictionary<int, PeriodPackageInfo> userPeriodPackageInfo = new Dictionary<int, PeriodPackageInfo>();

	public PeriodPackageShop()
	{

	}

	// 해당 샵에 속해있는 상품의 개수
	public int GetShopItemCount(int shopID)
	{
		if (shopInfo.ContainsKey(shopID))
		{
			return shopInfo[shopID].Count;
		}
		return 0;
	}

	public void Clear()
	{
		shopInfo.Clear();
		userPeriodPackageInfo.Clear();
	}

	/// <summary>
	/// Items with a SHOP_ID of 0 or below are dropped. A match on CASHPACK_KIND is replaced by the
	/// new object, unlike PackageShop.Add which updates in place, so references to the old item are
	/// no longer in the list.
	/// </summary>
	public void Add(PeriodPackageShopItem item)
	{
		if (item.Info.SHOP_ID <= 0)
			return;

		List<PeriodPackageShopItem> List = null;

		if (shopInfo.ContainsKey(item.Info.SHOP_ID))
		{
			List = shopInfo[item.Info.SHOP_ID];
		}
		else
		{
			List = new List<PeriodPackageShopItem>();
			shopInfo.Add(item.Info.SHOP_ID, List);
		}
		PeriodPackageShopItem findItem = List.Find(delegate (PeriodPackageShopItem i)
		{
			return i.Info.CASHPACK_KIND == item.Info.CASHPACK_KIND;
		});

		if (findItem == null)
		{
			List.Add(item);
		}
		else
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (List[i].Info.CASHPACK_KIND == findItem.Info.CASHPACK_KIND)
					List[i] = item;
			}
		}

	}

	/// <summary>
	/// Null is ignored, and an existing kind is overwritten.
	/// </summary>
	public void SetUserPeriodPackageInfo(PeriodPackageInfo item)
	{
		if (item == null)
			return;

		userPeriodPackageInfo[item.PackageKind] = item;
	}

	public PeriodPackageInfo GetUserPeriodPackageInfo(int packageKind)
	{
		if (userPeriodPackageInfo.ContainsKey(packageKind))
		{
			return userPeriodPackageInfo[packageKind];
		}
		return null;
	}

	public PeriodPackageShopItem GetbyIndex(int shopId, int index)
	{
		if (shopId < 0 || index < 0)
			return null;

		if (!shopInfo.ContainsKey(shopId))
			return null;
		if (index >= shopInfo[shopId].Count)
			return null;

		return shopInfo[shopId][index];
	}

	/// <summary>
	/// Negative input, an unknown shop and no match all return 0, the same as a match at the first
	/// position.
	/// </summary>
	public int GetIndex(int shopId, int kind)
	{
		if (shopId < 0 || kind < 0)
			return 0;

		if (!shopInfo.ContainsKey(shopId))
			return 0;

		for (int i = 0; i < shopInfo[shopId].Count; ++i)
		{
			if (shopInfo[shopId][i].Info.CASHPACK_KIND == kind)
				return i;
		}
		return 0;
	}

	public PeriodPackageShopItem GetFirstObjectbyShopId(int shopId)
	{
		if (shopId < 0)
			return null;

		if (!shopInfo.ContainsKey(shopId))
			return null;


		if (shopInfo[shopId].Count > 0)
		{
			return shopInfo[shopId][0];
		}

		return null;
	}

	public PeriodPackageShopItem GetbyKind(int shopID, int kind)
	{
		if (kind < 0) return null;

		if (shopID < 0)
			return null;

		List<PeriodPackageShopItem> List = null;

		if (shopInfo.ContainsKey(shopID))
		{
			List = shopInfo[shopID];
		}

		if (List == null)
		{
			return null;
		}

		for (int i = 0; i < List.Count; i++)
		{
			if (List[i].Info.CASHPACK_KIND == kind)
				return List[i];
		}

		return null;
	}


	/// <summary>
	/// No range check is made on shopID; an unknown shop gives null.
	/// </summary>
	public PeriodPackageShopItem GetbyProductCode(int shopID, string productCode)
	{
		List<PeriodPackageShopItem> List = null;

		if (shopInfo.ContainsKey(shopID))
		{
			List = shopInfo[shopID];
		}

		if (List == null)
		{
			return null;
		}


		for (int i = 0; i < List.Count; i++)
		{
			if (List[i].ProductCode == productCode)
				return List[i];
		}

		return null;
	}

	/// <summary>
	/// Works the same as PackageShop's purchase request. The product code is looked up by kind and
	/// is null if not found, and the payment key is registered for restore after the request
	/// starts.
	/// </summary>
	public void SendGS_SHOP_PURCHASE_REQ(int shopItemId, string paymentKey, int userKey, Action<PurchaseStatus, string> onReceive = null)
	{
		LorrorixShopInfo item = NrTSingleton<User>.Instance.LorrorixShop.GetbyKind(shopItemId);

		if (item == null)
		{
			HttpRequest.Instance.RequestShopPurchase(null, paymentKey, false, onReceive);
		}
		else
		{
			HttpRequest.Instance.RequestShopPurchase(item.ProductCode, paymentKey, false, onReceive);
		}
		LorrorixShop.AddRestorePaymentKey(paymentKey);
	}

	/// <summary>
	/// Does nothing when the item is unknown or GetLockPurchase is true. Otherwise it builds the
	/// confirm text and both handlers and opens a purchase popup; nothing is bought until the user
	/// confirms.
	/// </summary>
	public void PurchasePeriodPacakage(int shopId, int kind)
	{
		var shopItem = GetbyKind(shopId, kind);
		if (shopItem == null)
		{
			return;
		}

		if (NrTSingleton<User>.Instance.GetLockPurchase())
		{
			return;
		}

		MessageBoxDlg.VoidDelegate yesDeleagate = delegate ()
		{
			// The item is looked up again at confirm time, so an item removed while the popup was
			// open stops the purchase.
			var shopPackageItem = GetbyKind(shopId, kind);
			if (shopPackageItem == null)
			{
				return;
			}

			var sku = shopPackageItem.ProductCode;

			PublicUIMethod.ShowLoadingSpin(true);
			PublicSoundMethod.PlayBuyGold();

			// Runs with the store's payment key. The purchase request uses the kind of the item
			// found when the popup opened.
			NrTSingleton<User>.Instance.LorrorixShop.BuyItem(sku, delegate (string paymentKey)
			{
				SendGS_SHOP_PURCHASE_REQ(shopItem.Info.CASHPACK_KIND, paymentKey, Dradevo.User.LocalUser.UserKey);

				double price = 0;
				string currency = string.Empty;
				bool isUSAPrice = false;

				// A nonzero PRICE_TYPE asks for a USD price, and isUSAPrice tells whether one was
				// found.
				if (shopPackageItem.Info.PRICE_TYPE != 0)
				{
					price = PublicUIMethod.GetPriceUSD(shopPackageItem.Info.PRICE_TYPE, out isUSAPrice);
					currency = "USD";
				}

				//패키지 pricetype이 같이 없는 정보일수도 있으니 ..
				if (!isUSAPrice)
				{
					// Without a USD price, the store's discount price and currency are logged
					// instead. With PRICE_TYPE 0 this path is always taken, because isUSAPrice
					// stays false.
					price = shopPackageItem.ShowDiscountPrice;
					currency = shopPackageItem.currency;
				}

				InAppEventLogger.Instance.LogAppEvent(
					LogEventType.Purchase,
					new LogPurchaseInfo(
						paymentKey,
						sku,
						Dradevo.User.LocalUser.UserKey.ToString(),
						price,
						currency,
						NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1).ToString()
				));
			});

			// Runs right after BuyItem is called, not inside its callback, so it is set before the
			// store reports a payment key.
			NrTSingleton<User>.Instance.PackageShop.SetLastPurchaseKind(shopItem.Info.CASHPACK_KIND);
		};

		string contents = string.Empty;

		// A device MCC of "450" selects the UI_GOLDSHOP_MESSAGE_BUY_CONFIRM text; China and every
		// other device use the _01 variant. The localized package title is inserted into the text.
		if (User.IsChina())
			contents = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), ValtaNix.NTextManager.Instance.GetText(shopItem.Info.PACKAGE_TILTE));
		else if (Dradevo.Common.GetDeviceMCC() == "450")
			contents = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM"), ValtaNix.NTextManager.Instance.GetText(shopItem.Info.PACKAGE_TILTE));
		else
			contents = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), ValtaNix.NTextManager.Instance.GetText(shopItem.Info.PACKAGE_TILTE));

		string title = ValtaNix.NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
		string yesButton = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_BUY");
		// Logs EVENT_SHOP_DETAIL_VIEW. Passing -1 as the first three values makes
		// SendGS_PAYMENT_LOG_REQ fill in the route, entry time and elapsed time. p3 is the kind,
		// and p4 is 1 when that kind is already among this visit's recorded purchase codes.
		MessageBoxDlg.VoidDelegate noDeleagate = delegate ()
		{
			if (shopItem == null) return;

			bool isFistPurchase = NrTSingleton<User>.Instance.PackageShop.IsCheckPackageCode(shopItem.Info.CASHPACK_KIND);

			NrTSingleton<User>.Instance.PackageShop.SendGS_PAYMENT_LOG_REQ(
				(int)PROTOCOL.GAME.REASON.EVENT_SHOP_DETAIL_VIEW,
				-1,
				-1,
				-1,
				shopItem.Info.CASHPACK_KIND,
				isFistPurchase ? 1 : 0,
	0,
	0,
	0
				);
		};

		MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(DEFINE.UIFormName.MessageBoxDlg.ToString(), "UI Root", true);
		dlg.SetPurchasePopup(title, contents, yesButton, yesDeleagate, string.Empty, noDeleagate);
	}
}
