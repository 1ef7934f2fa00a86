/*
 * Keeps a catalogue of store products keyed by product code, fills it from server flatbuffer
 * records or web shop info, and asks the Dradevo billing layer for localized prices.
 * GetJoplyShopInfo drives a small state machine kept on the User singleton: Billing.Init, then
 * QueryInventory, with ShopStatus and ShopStatusTryCount recording progress and failures. Codes
 * that other classes could not find are queued and priced later by RequestPendingProductCode.
 * BuyItem runs purchases under the User purchase lock, and payment keys still owed to the server
 * are stored in PlayerPrefs per UID and resent by RestoreItems.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Dradevo;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Assets.Scripts.Network.WAS;

/// <summary>
/// One catalogue entry. Its price fields stay at their defaults until a QueryInventory result for
/// its code is applied.
/// </summary>
public class LorrorixShopInfo
{
    /// <summary>
    /// A negative ShopKind makes Add also put the code on the promotion list.
    /// </summary>
    public int ShopKind = 0;
    public string ProductCode;
    /// <summary>
    /// Set to true when a billing price has been written. Entries with false are the ones the next
    /// query asks for.
    /// </summary>
    public bool IsRegist = false;
    public double ShowDiscountPrice = 0;
    public string currency_symbol = string.Empty;
    public string currency = string.Empty;

    public LorrorixShopInfo(PROTOCOL.FLATBUFFERS.SHOP_PRODUCT_INFO buffer)
    {
        Set(buffer);
    }

    public LorrorixShopInfo()
    {
    }

    public void Set(PROTOCOL.FLATBUFFERS.SHOP_PRODUCT_INFO buffer)
    {
        ShopKind = buffer.ShopKind;
        ProductCode = TKString.BytesString(buffer.GetProductCodeBytes());
    }

    public LorrorixShopInfo(ShopInAppInfo info)
    {
        Set(info);
    }

    public void Set(ShopInAppInfo info)
    {
        // If CashPackKind is not an integer, TryParse writes 0 into ShopKind.
        int.TryParse(info.CashPackKind, out ShopKind);
        ProductCode = info.ProductId;
    }
}

/// <summary>
/// A product code queued by AddPendingProductCode until RequestPendingProductCode asks the store
/// for it.
/// </summary>
public class PendingProductCode
{
    public string productCode;
}

public class LorrorixShop
{
    /// <summary>
    /// The Add methods and RequestPendingProductCode look a code up before inserting it, so each
    /// code appears once.
    /// </summary>
    List<LorrorixShopInfo> list = new List<LorrorixShopInfo>();
    /// <summary>
    /// Codes with a negative ShopKind, with no duplicates. SetPromoItems sends them to billing, or
    /// sends every catalogue code when this list is empty.
    /// </summary>
    List<string> list_promo = new List<string>();
    /// <summary>
    /// Keyed by URL. LoadTexture adds an entry before its download starts and removes it on error.
    /// </summary>
    Dictionary<string, SimpleTextureCacheData> CachedTexture = new Dictionary<string, SimpleTextureCacheData>();
    List<PendingProductCode> pendingProductCodes = new List<PendingProductCode>();
    /// <summary>
    /// Written by a successful BuyItem and read once by GetbyProductCodeCurrent.
    /// </summary>
    string currentRequestedProductID = string.Empty;
    public List<LorrorixShopInfo> GetDradevoShopInfoList() { return list; }

    /// <summary>
    /// Resets the catalogue, the promotion list and the User shop state, so the next
    /// GetJoplyShopInfo starts again from Billing.Init. Pending codes and cached textures are kept.
    /// </summary>
    public void Clear()
	{
        list.Clear();
        list_promo.Clear();
        NrTSingleton<User>.Instance.PackageShop.Clear();
        if (NrTSingleton<User>.Instance != null)
        {
            NrTSingleton<User>.Instance.IsShopOpenDataGet = false;
            NrTSingleton<User>.Instance.ShopStatus = DradevoShopStatus.eDradevoShopNone;
            NrTSingleton<User>.Instance.ShopStatusTryCount = 0;
            NrTSingleton<User>.Instance.CheckDradevoShopQueryInventory = false;
        }
    }

    public void AddPendingProductCode(string productCode)
    {
        // 리스트에 추가
        // 리스트 값을 돌면서 이미 저장한 product code면 패스
        // 없는 값이면 리스트에 넣음
        PendingProductCode result = pendingProductCodes.Find(code => code.productCode == productCode);

        // Queuing a code that is already queued changes nothing.
        if (result == null)
        {
            PendingProductCode code = new PendingProductCode();
            code.productCode = productCode;
            pendingProductCodes.Add(code);
        }
    }

    /// <summary>
    /// Splits a store price string. Digits and '.' build the number, commas are dropped, and every
    /// other character goes into sb2, which callers add to the currency symbol. For example,
    /// "$1,299.00" gives 1299 and leaves "$" in sb2. If the digits do not parse, for instance when
    /// there are none, the result is 0.
    /// </summary>
    double ConvertPrice(string price, ref System.Text.StringBuilder sb2)
    {
        const double DEFAULT_NUMBER = 0;

        System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
        char c;

        for (int i = 0; i < price.Length; i++)
        {
            c = price[i];

            if ((c >= '0' && c <= '9') || (c >= '0' && c <= '9') || c == '.' || c == '.')
            {
                sb1.Append(c);
            }
            else if (c != ',')
            {
                sb2.Append(c);
            }
        }

        double resultDouble = DEFAULT_NUMBER;

        if (double.TryParse(sb1.ToString(), out resultDouble))
        {
        }

        return resultDouble;
    }

    /// <summary>
    /// Asks billing only for queued codes that are absent from the catalogue or still unpriced. If
    /// there are none, it returns early and the queue is left as it is.
    /// </summary>
    public void RequestPendingProductCode()
    {
        List<string> productIDs = new List<string>();
        foreach (var product in pendingProductCodes)
        {
            LorrorixShopInfo result = GetbyProductCode(product.productCode);

            if (result == null)
            {
                productIDs.Add(product.productCode);
            }
            else if (result != null && !result.IsRegist)
            {
                productIDs.Add(product.productCode);
            }
        }

        if (productIDs.Count == 0)
            return;

        // The queue is cleared before the asynchronous query, so codes queued while the query is
        // running are kept for the next call. If the query fails, nothing is written.
        pendingProductCodes.Clear(); // 관리몬 구매시 받지 못했던 코드를 넣기위한 초기화
        Dradevo.Billing.QueryInventory(productIDs, (Result result, List<Dradevo.Billing.DradevoInAppItem> inAppItems) =>
        {
            if (result.Success)
            {
                List<Dradevo.Billing.DradevoInAppItem> temp = inAppItems;
                for (int i = 0, end = temp.Count; i < end; i++)
                {
                    System.Text.StringBuilder currency = new System.Text.StringBuilder();

                    LorrorixShopInfo findHaveInInfo;
                    findHaveInInfo = GetbyProductCode(temp[i].ProductId);

                    // The store can return codes the catalogue has not seen, so those codes get
                    // new entries here.
                    if (findHaveInInfo == null)
                    {
                        findHaveInInfo = new LorrorixShopInfo();
                        findHaveInInfo.ProductCode = temp[i].ProductId;
                        list.Add(findHaveInInfo);
                    }

                    findHaveInInfo.ShowDiscountPrice = ConvertPrice(temp[i].Price, ref currency);
                    // The symbol is the store's symbol followed by any non-numeric text that
                    // ConvertPrice removed from the price.
                    findHaveInInfo.currency_symbol = temp[i].Currency_symbol + currency;
                    findHaveInInfo.currency = temp[i].Currency;
                    findHaveInInfo.IsRegist = true;
                }
            }
            else
            {
            }
        });
    }

    /// <summary>
    /// Adds a server product. If the code is already in the catalogue, the existing entry is left
    /// unchanged, including its ShopKind.
    /// </summary>
    public void Add(PROTOCOL.FLATBUFFERS.SHOP_PRODUCT_INFO buffer)
	{
        LorrorixShopInfo info = new LorrorixShopInfo(buffer);

        if (info.ShopKind < 0)
        {
            var resultString = list_promo.Find(i => i == info.ProductCode);

            if (resultString == null)
            {
                list_promo.Add(info.ProductCode);
            }
            else
            {

            }
        }

        LorrorixShopInfo result = list.Find(i => i.ProductCode == info.ProductCode);

        if (result == null)
        {
            list.Add(info);
        }
        else
        {

        }
    }

    /// <summary>
    /// Adds a web shop product. Unlike the flatbuffer overload, an entry that already exists takes
    /// the new ShopKind and keeps its price.
    /// </summary>
    public void Add(ShopInAppInfo info)
    {
        LorrorixShopInfo shopinfo = new LorrorixShopInfo(info);

        if (shopinfo.ShopKind < 0)
        {
            var resultString = list_promo.Find(i => i == shopinfo.ProductCode);

            if (resultString == null)
            {
                list_promo.Add(shopinfo.ProductCode);
            }
            else
            {

            }
        }

        LorrorixShopInfo result = list.Find(i => i.ProductCode == shopinfo.ProductCode);

        if (result == null)
        {
            list.Add(shopinfo);
        }
        else
        {
            LorrorixShopInfo findHaveInInfo;
            // This lookup returns the same object as result.
            findHaveInInfo = GetbyProductCode(result.ProductCode);
            findHaveInInfo.ShopKind = shopinfo.ShopKind;
        }
    }

    void DradevoQueryInventory(Action onShopQueryInventoryCallback = null)
    {
        List<string> productIDs = new List<string>();

        // Before the first successful query only unpriced codes are asked. After that every code
        // is asked, but prices and the callback are applied only while
        // CheckDradevoShopQueryInventory is still false.
        if (!NrTSingleton<User>.Instance.CheckDradevoShopQueryInventory)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].ProductCode != string.Empty && !list[i].IsRegist)
                    productIDs.Add(list[i].ProductCode);
            }
        }
        else
        {
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].ProductCode != string.Empty)
                    productIDs.Add(list[i].ProductCode);
            }
        }

        // With nothing to ask for, it only hides the spinner. ShopStatus stays the same, and
        // RestoreItems is not called.
        if (productIDs == null || productIDs.Count == 0)
        {
            PublicUIMethod.ShowLoadingSpin(false);
            return;
        }

        // GetJoplyShopInfo's switch has no case for this status, so repeated calls while a query
        // is running do not start a second one.
        NrTSingleton<User>.Instance.ShopStatus = DradevoShopStatus.eDradevoShopQueryInventoryStart;

        Dradevo.Billing.QueryInventory(productIDs, (Result result, List<Dradevo.Billing.DradevoInAppItem> inAppItems) =>
        {
            PublicUIMethod.ShowLoadingSpin(false);
            if (result.Success)
            {
                NrTSingleton<User>.Instance.ShopStatus = DradevoShopStatus.eDradevoShopQueryInventory;

                if (!NrTSingleton<User>.Instance.CheckDradevoShopQueryInventory)
                {
                    var Paymetkeys = inAppItems;

                    List<string> _bought_tokens = new List<string>();
                    for (int i = 0, end = Paymetkeys.Count; i < end; i++)
                    {
                        _bought_tokens.Add(Paymetkeys[i].ProductId);
                    }

                    if (Paymetkeys.Count > 0)
                    {
                        // The User-wide symbol is taken from the first returned item only.
                        NrTSingleton<User>.Instance.currencySimbol = Paymetkeys[0].Currency_symbol;
                    }

                    // Each catalogue entry takes the first returned item with the same code.
                    // Entries with no match keep their current price and IsRegist.
                    for (int i = 0; i < list.Count; ++i)
                    {
                        for (int j = 0; j < Paymetkeys.Count; j++)
                        {
                            if (list[i].ProductCode == Paymetkeys[j].ProductId)
                            {
                                System.Text.StringBuilder currency = new System.Text.StringBuilder();

                                double PriceDouble = ConvertPrice(Paymetkeys[j].Price, ref currency);
                                list[i].ShowDiscountPrice = PriceDouble;
                                list[i].currency_symbol = (Paymetkeys[j].Currency_symbol + currency);
                                list[i].currency = Paymetkeys[j].Currency;
                                list[i].IsRegist = true;
                                break;
                            }
                        }
                    }

                    if (Datas.StandingordersInfo.Length != 0)
                    {
                        Datas.StandingordersInfoData data = Datas.StandingordersInfo.Get(0);

                        if (data != null)
                        {
                        }
                    }

                    // Once this flag is set, later successful queries change nothing here and do
                    // not call the callback.
                    NrTSingleton<User>.Instance.CheckDradevoShopQueryInventory = true;

                    if(onShopQueryInventoryCallback != null)
                    {
                        onShopQueryInventoryCallback();
                    }
                }
                else
                {

                }
            }
            else
            {
                // Failure sets the status back to StartUp, so the next GetJoplyShopInfo retries
                // the query without calling Init again. The counter feeds the limit of five in
                // GetJoplyShopInfo.
                NrTSingleton<User>.Instance.ShopStatusTryCount++;
                NrTSingleton<User>.Instance.ShopStatus = DradevoShopStatus.eDradevoShopStartUp;//하나라도 실패하면 다시 시도하도록 함
            }
        });

        // This runs right after the query is sent, not after its result arrives.
        RestoreItems();
    }

    void SetPromoItems()
    {
        for (int i = 0; i < list_promo.Count; ++i)
        {

        }

        // An empty promotion list means every catalogue code is sent as a promotion item.
        if (list_promo.Count == 0)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                list_promo.Add(list[i].ProductCode);
            }
        }

        Dradevo.Billing.SetPromotionItems(list_promo);
    }

    /// <summary>
    /// Promotion items are set before Billing.Init. If Init fails, the status goes back to None, so
    /// the next GetJoplyShopInfo calls Init again.
    /// </summary>
    void DradevoShopStartUp(Action onShopQueryInventoryCallback = null)
	{
        SetPromoItems();
        NrTSingleton<User>.Instance.ShopStatus = DradevoShopStatus.eDradevoShopStartUpStart;

        Dradevo.Billing.Init((Result result) =>
        {
            if (result.Success)
            {
                NrTSingleton<User>.Instance.ShopStatus = DradevoShopStatus.eDradevoShopStartUp;
                DradevoQueryInventory(onShopQueryInventoryCallback);
            }
            else
            {
                NrTSingleton<User>.Instance.ShopStatusTryCount++;
                NrTSingleton<User>.Instance.ShopStatus = DradevoShopStatus.eDradevoShopNone;
                PublicUIMethod.ShowLoadingSpin(false);
            }
        });
    }

    /// <summary>
    /// Does nothing except hide the spinner unless User.WasShopStatus is true. Only the None and
    /// StartUp statuses start work. Every other status, including the running states, leaves the
    /// callback uncalled.
    /// </summary>
    public void GetJoplyShopInfo(Action onShopQueryInventoryCallback = null)
    {
        if (NrTSingleton<User>.Instance.WasShopStatus)
        {
            // After five counted failures, the status is forced to QueryInventory and the callback
            // runs straight away. The switch below then does nothing.
            if (NrTSingleton<User>.Instance.ShopStatusTryCount >= 5)
            {
                NrTSingleton<User>.Instance.ShopStatus = DradevoShopStatus.eDradevoShopQueryInventory;
                if (onShopQueryInventoryCallback != null)
                {
                    onShopQueryInventoryCallback();
                    // The spinner is hidden here only when a callback was given.
                    PublicUIMethod.ShowLoadingSpin(false);
                }
            }

            switch (NrTSingleton<User>.Instance.ShopStatus)
            {
                case DradevoShopStatus.eDradevoShopNone:
                    DradevoShopStartUp(onShopQueryInventoryCallback);
                    break;
                case DradevoShopStatus.eDradevoShopStartUp:
                    DradevoQueryInventory(onShopQueryInventoryCallback);
                    break;
            }
        }
        else
        {
            PublicUIMethod.ShowLoadingSpin(false);
        }
    }

    public void BuyItem(string productId, Action<string> SuccessCallback)
    {
        string channelProductInfo = string.Empty;
        string developerPayload = User.GetDeveloperPayload();
        // With no logged-in Dradevo user, the id is emptied so the branch below releases the lock
        // and returns.
        if (Dradevo.User.LocalUser == null || Dradevo.User.LocalUser.UserKey <= 0)
        {
            productId = string.Empty;
        }

        if (productId == string.Empty)
        {
            NrTSingleton<User>.Instance.ReleaseLockPurchase();//실패 시 Lock 풀어줌
            return;
        }

        // SetLockPurchase returns false when a purchase already holds the lock, so a second tap is
        // ignored.
        if (NrTSingleton<User>.Instance.SetLockPurchase() == false)
        {
            return;     //구매 버튼 한번만 가능
        }

        Dradevo.Billing.BuyItem(productId, 0, channelProductInfo, developerPayload, false,
            (Result result, string paymentKey) =>
            {
                if (result.Success)
                {
                    currentRequestedProductID = productId;

                    // When a SuccessCallback is given, the lock stays held, and that callback's
                    // code has to release it.
                    if (SuccessCallback != null)
                        SuccessCallback(paymentKey);
                    else
                    {
                        NrTSingleton<User>.Instance.ReleaseLockPurchase();
                    }
                }
                else
                {
                    int errorCode = result.ErrorCode.Value;
                    string errorMessage = result.ErrorMessage;
                    PublicUIMethod.ShowLoadingSpin(false);

                    PublicUIMethod.ShowPurchaseErrMsg(errorCode, errorMessage);
                    NrTSingleton<User>.Instance.ReleaseLockPurchase();//실패 시 Lock 풀어줌
                }
            });
    }

    /// <summary>
    /// 복원할 결제 건이 있는지 스토어에 조회하고 있다면 서비스 서버로 전달하여 복원한다.
    /// </summary>
    public static void RestoreItems()
    {
        // Asks the store for unfinished payments and sends each key to the server with the restore
        // flag set.
        Dradevo.Billing.RestoreItems((Result result, List<string> paymentkeys) =>
        {
            if (result.Success && paymentkeys != null && paymentkeys.Count > 0)
            {
                for (int i = 0; i < paymentkeys.Count; i++)
                {
                    HttpRequest.Instance.RequestShopPurchase(null, paymentkeys[i], true, null);
                }
            }
            else
            {
            }
        });

        // Also resends the keys saved in PlayerPrefs by AddRestorePaymentKey. DelRestorePaymentKey
        // is what removes them.
        try
        {
            var resultJsonString = GetResotrePaymentkeys();
            if (resultJsonString != null)
            {
                if (resultJsonString.Payments.Count > 0)
                {
                    for (int i = 0; i < resultJsonString.Payments.Count; i++)
                    {
                        HttpRequest.Instance.RequestShopPurchase(null, resultJsonString.Payments[i], true, null);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            NDream.WDebug.FLogError(ex.Message);
        }
    }

    public static void ResotreItemsNotPackage(string paymentkey)
    {
    }

    /// <summary>
    /// The key includes the UID, so each account on the device has its own saved list.
    /// </summary>
    static string GetRestoreKey()
    {
        return "RestorePayments" + NrTSingleton<User>.Instance.UID;
    }

    /// <summary>
    /// Returns null and logs the message if reading or parsing throws.
    /// </summary>
    public static RestorePayments GetResotrePaymentkeys()
    {
        try
        {
            return UnityEngine.JsonUtility.FromJson<RestorePayments>(UnityEngine.PlayerPrefs.GetString(GetRestoreKey()));
        }
        catch (System.Exception ex)
        {
            NDream.WDebug.FLogError(ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Reads, changes and writes back the saved list, then calls PlayerPrefs.Save so the key
    /// survives a restart. A key that is already present is not added again.
    /// </summary>
    public static void AddRestorePaymentKey(string paymentKey)
    {
        try
        {
            var resultJsonString = UnityEngine.JsonUtility.FromJson<RestorePayments>(UnityEngine.PlayerPrefs.GetString(GetRestoreKey()));

            if (resultJsonString == null)
            {
                resultJsonString = new RestorePayments();
            }

            var result = resultJsonString.Payments.Find(delegate (string _key)
            {
                if (_key == paymentKey)
                {
                    return true;
                }

                return false;
            });

            if (result != null)
            {
                return;
            }

            resultJsonString.Payments.Add(paymentKey);
            UnityEngine.PlayerPrefs.SetString(GetRestoreKey(), UnityEngine.JsonUtility.ToJson(resultJsonString));
            UnityEngine.PlayerPrefs.Save();
        }
        catch (Exception ex)
        {
            NDream.WDebug.FLogError(ex.Message);
        }
    }

    /// <summary>
    /// Removes the key if it is there and writes the list back. A key that is not present leaves
    /// the list unchanged.
    /// </summary>
    public static void DelRestorePaymentKey(string paymentKey)
    {
        try
        {
            var resultJsonString = UnityEngine.JsonUtility.FromJson<RestorePayments>(UnityEngine.PlayerPrefs.GetString(GetRestoreKey()));
            if (resultJsonString != null)
            {
                resultJsonString.Payments.Remove(paymentKey);
                UnityEngine.PlayerPrefs.SetString(GetRestoreKey(), UnityEngine.JsonUtility.ToJson(resultJsonString));
                UnityEngine.PlayerPrefs.Save();
            }
        }
        catch (Exception ex)
        {
            NDream.WDebug.FLogError(ex.Message);
        }
    }

    /// <summary>
    /// A linear search that returns the first entry with the code, or null. The code must not be
    /// null, because Length is read first.
    /// </summary>
    public LorrorixShopInfo GetbyProductCode(string productcode)
    {
        if (productcode.Length < 0)
            return null;

        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].ProductCode == productcode)
            {
                return list[i];
            }
        }

        return null;
    }

    /// <summary>
    /// One-shot: the stored id is cleared before the lookup, so a second call returns null until
    /// BuyItem succeeds again.
    /// </summary>
    public LorrorixShopInfo GetbyProductCodeCurrent()
    {
        string currentProductId = currentRequestedProductID;
        currentRequestedProductID = string.Empty;
        if (currentProductId == string.Empty)
            return null;

        return GetbyProductCode(currentProductId);
    }

    public LorrorixShopInfo GetbyKind(int kind)
    {
        // Promotion entries have negative kinds, so this method cannot find them.
        if (kind < 0)
            return null;

        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].ShopKind == kind)
            {
                return list[i];
            }
        }

        return null;
    }

    /// <summary>
    /// The builder runs inside the lambda that SendBytes calls, and the request carries the user's
    /// UID. GS_PRODUCTCODE_GET_ACK is given as the expected reply.
    /// </summary>
    public void SendGS_PRODUCTCODE_GET_REQ()
    {
        // 공통
        Func<object> func = () =>
        {
            var builder = PROTOCOL.FLATBUFFERS.GS_PRODUCTCODE_GET_REQ.CreateGS_PRODUCTCODE_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
            return builder;
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PRODUCTCODE_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_PRODUCTCODE_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_PRODUCTCODE_GET_ACK, func, false);
    }

    /// <summary>
    /// If the URL is cached with a texture, func is called at once. A call made while the same URL
    /// is still downloading returns without calling func, because tex is still null. A failed
    /// download removes the entry so a later call tries again.
    /// </summary>
    public void LoadTexture(string url, Action<string, Texture> func)
    {
        if (CachedTexture.ContainsKey(url))
        {
            if (CachedTexture[url].tex != null && func != null)
            {
                func(url, CachedTexture[url].tex);
            }

            return;
        }

        var req = new SimpleTextureCacheData();
        req.url = url;

        CachedTexture[url] = req;

        HttpRequest.Instance.RequestAssetbundleImageAsync(req, 20f, (info, error) =>
        {
            if (!string.IsNullOrEmpty(error))
            {
                NDream.WDebug.FLogError("LoadTexture : " + error);
                CachedTexture.Remove(url);
            }
            else if (CachedTexture[url].tex != null && func != null)
            {
                func(url, CachedTexture[url].tex);
            }
        });
    }
}
