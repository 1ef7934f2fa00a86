/*
 * Keeps the client-side catalog of package shop items grouped by shop ID, a separate list of
 * packages received by mail, and buy limits per package kind, and answers lookups by index, kind
 * or product code. Lookups by kind or product code search the mail list before the shop lists. The
 * send methods open the main shop, fetching store info first when it is not yet queried, start
 * purchases over HTTP, and send payment log packets. A shop visit is tracked in InShopRoute,
 * InShopTime and packageItemCode. The in-shop log resets them, and later payment logs read them
 * and append purchased codes.
 */
using Assets.Scripts.Network.WAS;
using DEFINE;
using ValtaNix;
using System;
using System.Collections.Generic;
using UnityEngine;

//----------------------------------------------
// 서버로 부터 받은 이벤트 처리
//[SHOP_, POPUP_SHOP, PACKAGE_SHOP, PERIOD_PACKAGE_SHOP]
//----------------------------------------------
public class PackageShop
{
	/// <summary>
	/// Maps a shop ID to its items. Each list holds at most one item per PackageKind, because Add
	/// updates a match in place. A list emptied by RemoveKind is dropped from the map.
	/// </summary>
	private Dictionary<int, List<PackageShopItem>> shopInfo = new Dictionary<int, List<PackageShopItem>>();
	/// <summary>
	/// Filled only by AddMailPakageInfo and not emptied by Clear, so mail packages outlive a
	/// catalog reload.
	/// </summary>
	private List<PackageShopItem> mailPackageList = new List<PackageShopItem>();
	/// <summary>
	/// Buy limits keyed by package kind. The first entry for a kind is kept until Clear or
	/// ClearBuyLimitInfo runs.
	/// </summary>
	private Dictionary<int, ShopBuyLimitInfo> _dicBuyLimitInfo = new Dictionary<int, ShopBuyLimitInfo>();

	public long PurchaseGoldTotal;

	//골드샵 package item 누적되었는지 체크 ...
	public List<long> packageItemCode = new List<long>();
	/// <summary>
	/// Static, so it is shared by every instance. It holds the URL from the most recent Add and
	/// becomes the image URL of mail packages; it is still null if AddMailPakageInfo runs before
	/// any Add.
	/// </summary>
	private static string imageUrl;

	/// <summary>
	/// Set from p1 of SendGS_PAYMENT_LOG_INSHOP_REQ. SendGS_PAYMENT_LOG_REQ reuses it as the
	/// default p1 and as the base of the elapsed value in p2.
	/// </summary>
	public long InShopTime;
	/// <summary>
	/// Set from p0 of the in-shop log and used as the default p0 of later payment logs.
	/// </summary>
	public PAYMENT_LOG_ENTRY_ROUTE InShopRoute;
	/// <summary>
	/// Values travel as p0 of the in-shop log, and MAX is the bound checked before a received value
	/// is cast back.
	/// </summary>
	public enum PAYMENT_LOG_ENTRY_ROUTE
	{
		NONE = 0,
		BM_BUTTON,		//우상단 BM 버튼
		EVENT_POPUP,	//이벤트 팝업창 오픈 시
		WARRING_GOLD_POPUP,		//골드부족 인게임 팝업창 오픈 시
		GOLD_BUTTON,	//전역 골드 버튼 터치 시
		GOLD_FIRST_EVENT,//로비 최초 골드샵 이벤트
		MISSION_PURCHASE_BUTTON,//미션창 보상획득 버튼 옆 구매버튼
		MAX
	};

	public PackageShop()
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

	// 모든 샵에 속해있는 상품의 개수
	public int GetTotalShopItemCount()
	{
		int itemCount = 0;
		foreach (var item in shopInfo)
		{
			itemCount += item.Value.Count;
		}
		return itemCount;
	}

	/// <summary>
	/// Empties the shop lists and buy limits, but leaves mailPackageList, packageItemCode and the
	/// visit fields as they are.
	/// </summary>
	public void Clear()
	{
		shopInfo.Clear();
		_dicBuyLimitInfo.Clear();
	}

	public void ClearBuyLimitInfo()
	{
		_dicBuyLimitInfo.Clear();
	}

	/// <summary>
	/// Builds an item and files it under its ShopID, creating that shop's list on first use. If an
	/// item with the same PackageKind exists, that object is refreshed through Set rather than
	/// replaced, so references held elsewhere see the new data. For example, adding kind 7 to shop
	/// 2 twice leaves one entry, holding the second call's data.
	/// </summary>
	public void Add(ServerShopPackageInfo info, string items, string url, string productcode)
	{
		// Remembered for mail packages built later by AddMailPakageInfo.
		imageUrl = url;
		var packageItem = new PackageShopItem(info, items, url, productcode);

		List<PackageShopItem> List = null;

		if (shopInfo.ContainsKey(packageItem.ShopID))
		{
			List = shopInfo[packageItem.ShopID];
		}
		else
		{
			List = new List<PackageShopItem>();
			shopInfo.Add(packageItem.ShopID, List);
		}


		PackageShopItem item = List.Find(delegate (PackageShopItem i)
		{
			return i.PackageKind == packageItem.PackageKind;
		});

		if (item == null)
		{
			List.Add(packageItem);
		}
		else
		{
			// Refreshes every entry with the matched kind. Since Add never inserts a second item
			// of a kind, this is normally the single match.
			for (int i = 0; i < List.Count; i++)
			{
				if (List[i].PackageKind == item.PackageKind)
					List[i].Set(info, items, url, productcode);
			}
		}
	}

	/// <summary>
	/// Null is ignored, and a kind already present keeps its first info. Call ClearBuyLimitInfo
	/// before loading a fresh set.
	/// </summary>
	public void AddBuyLimitInfo(ShopBuyLimitInfo buyLimitInfo)
	{
		if (buyLimitInfo == null) return;

		if (!_dicBuyLimitInfo.ContainsKey(buyLimitInfo.KIND))
		{
			_dicBuyLimitInfo[buyLimitInfo.KIND] = buyLimitInfo;
		}
	}

	public ShopBuyLimitInfo GetBuyLimitInfo(int packageKind)
	{
		if (_dicBuyLimitInfo.ContainsKey(packageKind))
		{
			return _dicBuyLimitInfo[packageKind];
		}

		return null;
	}

	/// <summary>
	/// Removes the first item of the kind from the shop. Once the list is empty the shop is
	/// dropped, so counts and lookups treat it as unknown.
	/// </summary>
	public void RemoveKind(int shopId, int kind)
	{

		List<PackageShopItem> List = null;
		if (shopInfo.ContainsKey(shopId))
		{
			List = shopInfo[shopId];
		}

		if (List == null)
		{
			return;
		}

		PackageShopItem item = List.Find(delegate (PackageShopItem i)
		{
			return i.PackageKind == kind;
		});

		if (item != null)
		{
			List.Remove(item);
		}
		if (List.Count <= 0)
		{
			shopInfo.Remove(shopId);
		}
	}

	/// <summary>
	/// Returns null for a negative argument, an unknown shop or an index past the end.
	/// </summary>
	public PackageShopItem GetbyIndex(int shopId, int index)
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
	/// Gives the position of the kind in the shop's list. Negative input, an unknown shop and no
	/// match all return 0, the same result as a match at the first position.
	/// </summary>
	public int GetIndex(int shopId, int kind)
	{
		if (shopId < 0 || kind < 0)
			return 0;

		if (!shopInfo.ContainsKey(shopId))
			return 0;
		
		for (int i = 0; i < shopInfo[shopId].Count; ++i)
		{
			if (shopInfo[shopId][i].PackageKind == kind)
				return i;
		}
		return 0;
	}

	public PackageShopItem GetFirstObjectbyShopId(int shopId)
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

	/// <summary>
	/// Builds an item from the mail response, taking its item string from Info2.VALUE and its image
	/// URL from the last Add, and appends it. Duplicate kinds are not checked; GetbyKind returns
	/// the first one appended.
	/// </summary>
	public void AddMailPakageInfo(MailPackageInfoResponse response)
	{
		string productCode = string.Empty;

		//국내용 코드
		if (User.IsChina() == true)
			productCode = response.Info1.PRODUCTCODE_ANDROID;
		else
			productCode = response.Info1.PRODUCTCODE_ANDROID;

		var packageItem = new PackageShopItem(response.Info1, response.Info2.VALUE, imageUrl, productCode);

		mailPackageList.Add(packageItem);
	}

	/// <summary>
	/// The mail list is searched first and ignores shopID, so a mail package of the same kind
	/// shadows the shop item. The shop list is searched only when shopID is non-negative.
	/// </summary>
	public PackageShopItem GetbyKind(int shopID, int kind)
	{
		if (kind < 0) return null;

		for (int i = 0; i < mailPackageList.Count; i++)
		{
			if (mailPackageList[i].PackageKind == kind)
				return mailPackageList[i];
		}

		if (shopID < 0)
			return null;

		List<PackageShopItem> List = null;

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
			if (List[i].PackageKind == kind)
				return List[i];
		}

		return null;
	}

	/// <summary>
	/// Like GetbyKind, the mail list wins over the shop list, and matching is by string equality.
	/// No range check is made on shopID.
	/// </summary>
	public PackageShopItem GetbyProductCode(int shopID, string productCode)
	{
		for (int i = 0; i < mailPackageList.Count; i++)
		{
			if (mailPackageList[i].ProductCode == productCode)
				return mailPackageList[i];
		}

		List<PackageShopItem> List = null;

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
	/// When ShopStatus is already eDradevoShopQueryInventory, the route is set and main shop info
	/// is requested at once. Otherwise the loading spinner is shown and the same two calls run in
	/// the GetJoplyShopInfo callback, so the request waits for store info.
	/// </summary>
	public void SendGS_SHOP_PACKAGE_LIST_GET_REQ(GameDefine.eSHOP_TYPE eShopType = GameDefine.eSHOP_TYPE.NONE, PAYMENT_LOG_ENTRY_ROUTE route = PAYMENT_LOG_ENTRY_ROUTE.NONE)
	{
		if (NrTSingleton<User>.Instance.ShopStatus == DradevoShopStatus.eDradevoShopQueryInventory)
		{
			StoreApackageDlg_2.SetStartShopRoute(route);
			StoreApackageDlg_2.RequestMainShopInfo(eShopType);
		}
		else
		{
			PublicUIMethod.ShowLoadingSpin(true);
			NrTSingleton<User>.Instance.LorrorixShop.GetJoplyShopInfo(() =>
			{
				StoreApackageDlg_2.SetStartShopRoute(route);
				StoreApackageDlg_2.RequestMainShopInfo(eShopType);
			});
		}
	}

	/// <summary>
	/// The product code comes from LorrorixShop by shopItemId and is null when the kind is unknown.
	/// The payment key is registered with AddRestorePaymentKey after the request is started,
	/// whether or not the product was found.
	/// </summary>
	public void SendGS_SHOP_PACKAGE_PURCHASE_REQ(int shopItemId, string paymentKey, int userKey, Action<PurchaseStatus, string> onReceive = null)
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

	public void SendGS_BONUS_PACKAGE_PURCHASE_REQ(int shopKind)
	{
		HttpRequest.Instance.RequestBonusPurchase(shopKind.ToString(), false);
	}


	/// <summary>
	/// Logs shop entry with reason EVENT_SHOP_IN, where p0 is the entry route and p1 the entry
	/// time; both are stored for later logs. Clearing packageItemCode starts a new visit, so
	/// IsCheckPackageCode only sees purchases logged after this call.
	/// </summary>
	public void SendGS_PAYMENT_LOG_INSHOP_REQ(long p0 = 0, long p1 = 0, long p2 = 0, long p3 = 0, long p4 = 0, long p5 = 0, long p6 = 0, long p7 = 0)
	{
		InShopTime = p1;
		// The route is cast only when p0 is below MAX; otherwise the previous InShopRoute stays.
		if (p0 < (long)PAYMENT_LOG_ENTRY_ROUTE.MAX) InShopRoute = (PAYMENT_LOG_ENTRY_ROUTE)p0;

		packageItemCode.Clear();

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_PAYMENT_LOG_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_PAYMENT_LOG_ACK,
			delegate ()
			{
				return PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ.CreateGS_PAYMENT_LOG_REQ(FlatBuffers.NFlatBufferBuilder.FBB, (int)PROTOCOL.GAME.REASON.EVENT_SHOP_IN, p0, p1, p2, p3, p4, p5, p6, p7);
			},
			false);
	}

	/// <summary>
	/// A value of -1 in p0, p1 or p2 stands for the stored visit data. Because p2 defaults to 0,
	/// the elapsed value is filled only when a caller passes -1 explicitly, as the period package
	/// decline handler does.
	/// </summary>
	public void SendGS_PAYMENT_LOG_REQ(int reason, long p0 = -1, long p1 = -1, long p2 = 0, long p3 = 0, long p4 = 0, long p5 = 0, long p6 = 0, long p7 = 0)
	{
		//inShop 정보 채워 넣기
		if (p0 == -1) p0 = (int)InShopRoute;
		if (p1 == -1) p1 = InShopTime;
		// Example: InShopTime 1000 and GetDueDay_UTC() returning 1060 give p2 = 60.
		if (p2 == -1) p2 = PublicMethod.GetDueDay_UTC() - InShopTime;

		if (reason == (int)PROTOCOL.GAME.REASON.EVENT_SHOP_BUY) //골드 상품 구매 완료 프로토콜
		{
			// Records p3 so that IsCheckPackageCode and GetLastPackageCode report it until the
			// next in-shop log clears the list.
			packageItemCode.Add(p3);
		}

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_PAYMENT_LOG_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_PAYMENT_LOG_ACK,
			delegate ()
			{
				return PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ.CreateGS_PAYMENT_LOG_REQ(FlatBuffers.NFlatBufferBuilder.FBB, reason, p0, p1, p2, p3, p4, p5, p6, p7);
			},
			false);
	}

	/// <summary>
	/// Linear search over the codes recorded since the last in-shop log.
	/// </summary>
	public bool IsCheckPackageCode(long _packageCode)
	{
		for (int i = 0; i < packageItemCode.Count; ++i)
		{
			if (packageItemCode[i] == _packageCode)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the most recently recorded code, or 0 when none has been recorded.
	/// </summary>
	public long GetLastPackageCode()
	{
		int iSize = packageItemCode.Count;

		if (iSize > 0)
			return packageItemCode[iSize - 1];

		return 0;
	}




	/// <summary>
	/// PeriodPackageShop sets this right after starting a store buy, before the store callback
	/// runs.
	/// </summary>
	public int lastPurchaseKind = 0;
	//구매 했던 골드 목록
	public void SetLastPurchaseKind(int _kind)
	{
		lastPurchaseKind = _kind;
	}

	public int GetLastPurchaseKind()
	{
		return lastPurchaseKind;
	}
}
