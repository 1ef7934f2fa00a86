/*
 * Holds the gold shop catalogue and sends purchase requests. Each GoldShopItem copies its table
 * values, then fills display price, currency and bundled items from the store entry matching its
 * product code. GoldShop keeps one item per item kind plus first-purchase reward entries, and the
 * purchase call records the payment key for later restore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Network.WAS;
using UnityEngine;
public class GoldShopItem
{
	public int shopItemId;
	public int itemKind;
	public int itemCount;
	public int priceType;
	public long price;
	public string Icon_atlas = string.Empty;
	public string Icon = string.Empty;
	public bool IsFirstPurchaseProduct;
	public string GoldTitle;
	public string GoldContents;
	public double ShowDiscountPrice;
	public List<Item> item = new List<Item>();
	public string currency_symbol = string.Empty;
	public string currency = string.Empty;
	public string ProductCode = string.Empty;

	public GoldShopItem(int id, int kind, int count, int type, int ItemPrice, string productCode, string icon_atlas, string icon,
						bool isFirstPurchaseProduct, string goldTitle, string goldContents, string items)
	{
		shopItemId = id;
		itemKind = kind;
		itemCount = count;
		priceType = type;
		price = ItemPrice;
		ProductCode = productCode;
		Icon_atlas = icon_atlas;
		Icon = icon;
		IsFirstPurchaseProduct = isFirstPurchaseProduct;
		GoldTitle = goldTitle;
		GoldContents = goldContents;

		// With no store entry for the product code the constructor returns here, so display price
		// and currency keep their defaults and the items string is never parsed.
		LorrorixShopInfo info = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(ProductCode);
		if (info == null)
			return;
		ProductCode = info.ProductCode;
		ShowDiscountPrice = info.ShowDiscountPrice;
		currency_symbol = info.currency_symbol;
		currency = info.currency;

		try
		{
			if (null != items && string.Empty != items)
			{
				// Parses pairs such as "(100,5),(200,1)": splitting on ')' gives "(100,5",
				// ",(200,1" and a trailing empty piece; stripping spaces, ",(" and "(" leaves
				// "100,5" and "200,1".
				string[] split = items.Split(')');
				for (int i = 0; i < split.Length; i++)
				{
					if (!string.IsNullOrEmpty(split[i]))
					{
						string[] t = split[i].Replace(" ", string.Empty).Replace(",(", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).Split(',');
						int parsedKind = 0;
						int parsedCount = 0;
						// Unparsable numbers become 0 and such a pair is dropped; a piece with no
						// comma throws at t[1], which the empty catch swallows, ending the parse
						// with only the earlier pairs kept.
						int.TryParse(t[0], out parsedKind);
						int.TryParse(t[1], out  parsedCount);
						if (parsedKind > 0 && parsedCount > 0)
							item.Add(new Item(parsedKind, parsedCount));
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}

	public void RefreshGoldPrice()
	{
		// Re-reads the store entry by product code; nothing changes when none is found.
		LorrorixShopInfo info = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(ProductCode);
		if (info == null)
			return;
		ProductCode = info.ProductCode;
		ShowDiscountPrice = info.ShowDiscountPrice;
		currency_symbol = info.currency_symbol;
		currency = info.currency;
	}
}

public class GoldShop
{
	private List<GoldShopItem> list = new List<GoldShopItem>();
	private Dictionary<int, ShopGoldFirstPuchaseRewardInfo> _dicFirstPurchaseRewardInfo = new Dictionary<int, ShopGoldFirstPuchaseRewardInfo>();
	public long PurchaseGoldTotal = 0;
	public int Count
	{
		get
		{
			return list.Count;
		}
	}
	public void Clear()
	{
		list.Clear();
		_dicFirstPurchaseRewardInfo.Clear();
	}

	public void ClearFirstPurchaseRewardInfo()
	{
		_dicFirstPurchaseRewardInfo.Clear();
	}

	public void Add(GoldShopItem item)
	{
		// Only the first item added for an item kind is kept; later ones with the same kind are
		// ignored.
		var findItem = list.Find(i => i.itemKind == item.itemKind);
		if (findItem == null)
			list.Add(item);
	}

	public void AddFirstPurchaseRewardInfo(ShopGoldFirstPuchaseRewardInfo firstPurchaseRewardInfo)
	{
		if (firstPurchaseRewardInfo == null)
			return;

		// Null is ignored and the first entry per ItemKind wins.
		if (!_dicFirstPurchaseRewardInfo.ContainsKey(firstPurchaseRewardInfo.ItemKind))
		{
			_dicFirstPurchaseRewardInfo[firstPurchaseRewardInfo.ItemKind] = firstPurchaseRewardInfo;
		}
	}

	public ShopGoldFirstPuchaseRewardInfo GetFirstPurchaseRewardInfo(int itemKind)
	{
		if (_dicFirstPurchaseRewardInfo.ContainsKey(itemKind))
		{
			return _dicFirstPurchaseRewardInfo[itemKind];
		}

		return null;
	}

	public bool IsPossibleFirstPurchaseReward()
	{
		foreach (KeyValuePair<int, ShopGoldFirstPuchaseRewardInfo> info in _dicFirstPurchaseRewardInfo)
		{
			// True as soon as any entry has a positive flag; false for an empty dictionary.
			if (info.Value.IsPossibleFirstPurchaseReward > 0)
				return true;
		}

		return false;
	}

	public void Sort()
	{
		// Orders by priceType only; List.Sort is not stable, so items with equal priceType may
		// change order.
		list.Sort(delegate (GoldShopItem a, GoldShopItem b)
		{
			int ret = a.priceType.CompareTo(b.priceType);
			return ret;
		});
	}
	public GoldShopItem Get(int index)
	{
		if (index < 0)
			return null;

		if (index >= list.Count)
			return null;

		return list[index];
	}

	public int GetItemCount()
	{
		return list.Count;
	}

	public GoldShopItem GetbyKind(int kind)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].itemKind == kind)
			{
				return list[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Server Request Purchase
	/// </summary>
	public void SendGS_SHOP_GOLD_PURCHASE_REQ(int shopItemId, string paymentKey, int userKey, System.Action<PurchaseStatus, string> onReceive = null)
	{
		// The store entry is looked up by kind using the shop item id; when none is found the
		// request goes out with a null product code.
		LorrorixShopInfo info = NrTSingleton<User>.Instance.LorrorixShop.GetbyKind(shopItemId);
		if (info == null)
		{
			HttpRequest.Instance.RequestShopPurchase(null, paymentKey, false, onReceive);
		}
		else
		{
			HttpRequest.Instance.RequestShopPurchase(info.ProductCode, paymentKey, false, onReceive);
		}
		// The payment key is recorded after the request call in both branches.
		LorrorixShop.AddRestorePaymentKey(paymentKey);
	}
}

[Serializable]
public class RestorePayments
{
	public List<string> Payments = new List<string>();
}
