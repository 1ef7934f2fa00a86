using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Assets.Scripts.Network.WAS;

/// <summary>
/// Requests to the web server (WAS) at GameFramework's WasServerURL. A request class is posted as
/// JSON to the address named after it, without "Request" (LoginAuthRequest goes to
/// {WasServerURL}/LoginAuth); the answer's text goes to onSuccess, which reads it with
/// MiniJsonHelper. No answer in time, no connection or an error status goes to onFail instead.
/// The callbacks run on the thread that finished the request.
/// </summary>
public class HttpRequest
{
	private const int TIMEOUT_SECONDS = 15;

	private static readonly HttpRequest s_instance = new HttpRequest();
	private static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(TIMEOUT_SECONDS) };

	public static HttpRequest Instance
	{
		get { return s_instance; }
	}

	private HttpRequest()
	{
	}

	/// <summary>
	/// Signs in with the platform's tokens; the answer names the game server to connect to.
	/// </summary>
	public void RequestAuth(string userLoginID, Action<string, WebRequestError> onFail, Action<string> onSuccess)
	{
		LoginAuthRequest request = new LoginAuthRequest();
		request.AccessToken = Dradevo.Auth.GetAccessToken();
		request.RefreshToken = Dradevo.Auth.GetRefreshToken();
		request.Udid = userLoginID;
		request.DeviceID = userLoginID;
		Post(request, onFail, onSuccess);
	}

	public void RequestPushTokenSet(long userSN, string pushToken, Action<string, WebRequestError> onFail, Action<string> onSuccess)
	{
		PushTokenUpdateRequest request = new PushTokenUpdateRequest();
		request.UserId = userSN;
		request.PushToken = pushToken;
		request.IsDevice = true;
		Post(request, onFail, onSuccess);
	}

	public void RequestMailPackageInfo(string cashPackKind, Action<string, WebRequestError> onFail, Action<string> onSuccess)
	{
		MailPackageInfoRequest request = new MailPackageInfoRequest();
		request.UserId = NrTSingleton<User>.Instance.UID;
		request.CashPackKind = cashPackKind;
		request.Language = NrTSingleton<Language>.Instance.GetLanguageCode();
		Post(request, onFail, onSuccess);
	}

	public void RequestProfileDelete(long userID, int serverID, Action<string, WebRequestError> onFail, Action<string> onSuccess)
	{
		ProfileDeleteRequest request = new ProfileDeleteRequest();
		request.UserId = userID;
		request.ServerID = serverID;
		Post(request, onFail, onSuccess);
	}

	/// <summary>
	/// Uploads a profile picture as a form file under fileName; the answer is a ProfileUploadResponse.
	/// </summary>
	public void RequestUploadProfile(byte[] bytes, string fileName, Action<string, WebRequestError> onFail, Action<string> onSuccess)
	{
		MultipartFormDataContent form = new MultipartFormDataContent();
		form.Add(new ByteArrayContent(bytes), "file", fileName);
		Send(new HttpRequestMessage(HttpMethod.Post, Url("ProfileUpload")) { Content = form }, onFail,
			response => response.Content.ReadAsStringAsync().ContinueWith(text => onSuccess(text.Result)));
	}

	/// <summary>
	/// Downloads a profile picture by the path the upload answered with.
	/// </summary>
	public void RequestDownloadProfile(string path, Action<string, WebRequestError> onFail, Action<byte[]> onSuccess)
	{
		Send(new HttpRequestMessage(HttpMethod.Get, Url("Profile/" + path)), onFail,
			response => response.Content.ReadAsByteArrayAsync().ContinueWith(bytes => onSuccess(bytes.Result)));
	}

	/// <summary>
	/// Asks which app and bundle versions the server expects of this client.
	/// </summary>
	public void RequestVersionCheck(string accountID, int clientVersion, Action<Response> onReceive)
	{
		VersionCheckRequest request = new VersionCheckRequest();
		request.AccountID = accountID;
		request.ClientVersion = clientVersion.ToString();
		Ask<VersionCheckResponse>(request, onReceive);
	}

	/// <summary>
	/// Set when the language changes, so the next requests tell the web server the new land code.
	/// </summary>
	public static bool GChangeLandCode;

	/// <summary>
	/// The four main shop lists; each answer goes to StoreApackageDlg_2.ResponseMainShopInfo,
	/// which rebuilds the shop once all four have come (a failure hands it null).
	/// </summary>
	public void RequestShopInfo(Action<Response> onReceive = null)
	{
		ShopInfoRequest request = new ShopInfoRequest();
		request.GameServerId = GameServerID();
		Ask<ShopInfoResponse>(request, onReceive ?? StoreApackageDlg_2.ResponseMainShopInfo);
	}

	public void RequestShopPackageInfo(Action<Response> onReceive = null)
	{
		ShopCustomizedPackageInfoRequest request = new ShopCustomizedPackageInfoRequest();
		request.GameServerId = GameServerID();
		request.Language = NrTSingleton<Language>.Instance.GetLanguageCode();
		Ask<ShopCustomizedPackageInfoResponse>(request, onReceive ?? StoreApackageDlg_2.ResponseMainShopInfo);
	}

	public void RequestShopGoldInfo(Action<Response> onReceive = null)
	{
		ShopGoldInfoRequest request = new ShopGoldInfoRequest();
		request.GameServerId = GameServerID();
		request.Language = NrTSingleton<Language>.Instance.GetLanguageCode();
		Ask<ShopGoldInfoResponse>(request, onReceive ?? StoreApackageDlg_2.ResponseMainShopInfo);
	}

	public void RequestShopPeriodPackageInfo(Action<Response> onReceive = null)
	{
		ShopPeriodPackageInfoRequest request = new ShopPeriodPackageInfoRequest();
		request.GameServerId = GameServerID();
		request.Language = NrTSingleton<Language>.Instance.GetLanguageCode();
		Ask<ShopPeriodPackageInfoResponse>(request, onReceive ?? StoreApackageDlg_2.ResponseMainShopInfo);
	}

	public void RequestShopPopupInfo(Action<Response> onReceive = null)
	{
		ShopPopupInfoRequest request = new ShopPopupInfoRequest();
		request.GameServerId = GameServerID();
		request.Language = NrTSingleton<Language>.Instance.GetLanguageCode();
		Ask<ShopPopupInfoResponse>(request, onReceive ?? AddPopupInfo);
	}

	/// <summary>
	/// The popup shop's offers replace the old ones: each offer (Info1) with its store product code,
	/// its items (Info2, in the same order) and its appearance (Info3, by package kind).
	/// </summary>
	private static void AddPopupInfo(Response response)
	{
		ShopPopupInfoResponse info = response as ShopPopupInfoResponse;
		if (info == null || info.ResultCode != ErrorCode.Success || info.Info1 == null)
			return;
		PopupShop shop = NrTSingleton<User>.Instance.PopupShop;
		shop.Clear();
		for (int i = 0; i < info.Info1.Count; i++)
		{
			ServerShopPopupInfo offer = info.Info1[i];
			ShopPopupAppearInfo appear = info.Info3 == null ? null : info.Info3.Find(a => a.PackageKind == offer.CASHPACK_KIND);
			PopupShopItem item = new PopupShopItem();
			item.Set(offer, offer.PRODUCTCODE_ANDROID, info.Info2 != null && i < info.Info2.Count ? info.Info2[i].VALUE : null,
				appear != null ? appear.ShowCoolTime : 0, appear != null ? appear.BuyCount : 0);
			shop.Add(item);
		}
	}

	public void RequestShopPopupAppearSet(int packageKind, bool isPurchaseCoolTime, Action<Response> onReceive = null)
	{
		ShopPopupAppearSetRequest request = new ShopPopupAppearSetRequest();
		request.GameServerId = GameServerID();
		request.PackageKind = packageKind;
		request.IsPurchaseCoolTime = isPurchaseCoolTime;
		Ask<ShopPopupAppearSetResponse>(request, onReceive);
	}

	public void RequestProductInfo(Action<Response> onReceive = null)
	{
		Ask<ShopInAppInfoResponse>(new ShopInAppInfoRequest(), onReceive ?? AddProductInfo);
	}

	/// <summary>
	/// The store products the web server sells (packages, gold, popups, period packages) join the
	/// shop's list, which the shop then asks the store about.
	/// </summary>
	private static void AddProductInfo(Response response)
	{
		ShopInAppInfoResponse info = response as ShopInAppInfoResponse;
		if (info == null || info.ResultCode != ErrorCode.Success)
			return;
		foreach (var products in new[] { info.PackageInfo, info.GoldInfo, info.PopupInfo, info.PeriodPackageInfo })
			if (products != null)
				products.ForEach(NrTSingleton<User>.Instance.LorrorixShop.Add);
		NrTSingleton<User>.Instance.WasShopStatus = true;
	}

	public void RequestPurchasePriceInfo(Action<Response> onReceive = null)
	{
		Ask<PurchasePriceInfoResponse>(new PurchasePriceInfoRequest(), onReceive);
	}

	public void RequestFirstPurchaseRewardInfo(Action<Response> onReceive = null)
	{
		ShopFirstPurchaseRewardInfoRequest request = new ShopFirstPurchaseRewardInfoRequest();
		request.GameServerId = GameServerID();
		request.Language = NrTSingleton<Language>.Instance.GetLanguageCode();
		Ask<ShopFirstPurchaseRewardInfoResponse>(request, onReceive);
	}

	public void RequestPeriodPackageReward(Action<Response> onReceive = null)
	{
		PeriodPackageRewardRequest request = new PeriodPackageRewardRequest();
		request.UserKey = NrTSingleton<User>.Instance.UID;
		request.GameServerId = GameServerID();
		Ask<PeriodPackageRewardResponse>(request, onReceive);
	}

	public void RequestBonusPackageRewardInfo(Action<Response> onReceive = null)
	{
		BonusPackageRewardInfoRequest request = new BonusPackageRewardInfoRequest();
		request.UserKey = NrTSingleton<User>.Instance.UID;
		request.GameServerId = GameServerID();
		Ask<BonusPackageRewardInfoResponse>(request, onReceive);
	}

	public void RequestPromotionGameInfoUpdate(Action<Response> onReceive = null)
	{
		PromotionGameInfoUpdateRequest request = new PromotionGameInfoUpdateRequest();
		request.ServerID = GameServerID();
		request.UserSN = NrTSingleton<User>.Instance.UID;
		request.UserKey = request.UserSN.ToString();
		Ask<Response>(request, onReceive);
	}

	/// <summary>
	/// Asks the web server to verify a store payment. Only the server's answer decides the
	/// purchase: no answer, an error status or an unreadable answer reports eFail.
	/// </summary>
	public void RequestShopPurchase(string productCode, string paymentKey, bool restore, Action<PurchaseStatus, string> onReceive)
	{
		PurchaseInAppQARequest request = new PurchaseInAppQARequest();
		request.productId = productCode;
		request.PaymentKey = paymentKey;
		request.Restore = restore;
		FillPurchase(request);
		Ask<PurchaseInAppResponse>(request, response =>
		{
			if (onReceive == null)
				return;
			PurchaseInAppResponse answer = response as PurchaseInAppResponse;
			if (answer == null || answer.ResultCode != ErrorCode.Success)
				onReceive(PurchaseStatus.eFail, paymentKey);
			else
				onReceive(answer.Status, answer.PaymentKey);
		});
	}

	/// <summary>
	/// Claims the bonus of a package shop; like a purchase, only the server's answer counts.
	/// </summary>
	public void RequestBonusPurchase(string shopId, bool restore, Action<PurchaseStatus, string> onReceive = null)
	{
		PurchasePackageBonusRequest request = new PurchasePackageBonusRequest();
		request.shopId = shopId;
		request.Restore = restore;
		FillPurchase(request);
		Ask<PurchasePackageBonusResponse>(request, response =>
		{
			if (onReceive == null)
				return;
			PurchasePackageBonusResponse answer = response as PurchasePackageBonusResponse;
			if (answer == null || answer.ResultCode != ErrorCode.Success)
				onReceive(PurchaseStatus.eFail, shopId);
			else
				onReceive(answer.Status, answer.shopId);
		});
	}

	/// <summary>
	/// Downloads a shop package banner from its image_path into realImageTexture1. A failed
	/// download or bytes that are no image hand the error text to onDone, whose callers then try
	/// the ".jpg" name.
	/// </summary>
	public void RequestPackageImageAsync(_ImageInfo info, float timeoutSeconds, Action<_ImageInfo, string> onDone)
	{
		Uri uri;
		if (!Uri.TryCreate(info.image_path, UriKind.Absolute, out uri))
		{
			onDone(info, "bad image path: " + info.image_path);
			return;
		}
		Send(new HttpRequestMessage(HttpMethod.Get, uri), (message, error) => onDone(info, message),
			response => response.Content.ReadAsByteArrayAsync().ContinueWith(bytes =>
			{
				UnityEngine.Texture2D texture = new UnityEngine.Texture2D(2, 2);
				if (!texture.LoadImage(bytes.Result))
				{
					onDone(info, "not an image: " + info.image_path);
					return;
				}
				info.realImageTexture1 = texture;
				onDone(info, null);
			}));
	}

	/// <summary>
	/// Downloads the asset bundle at cache.url and keeps its texture in cache.tex. A failed
	/// download, or bytes that are no bundle holding a texture, hand the error text to onDone.
	/// </summary>
	public void RequestAssetbundleImageAsync(SimpleTextureCacheData cache, float timeoutSeconds, Action<SimpleTextureCacheData, string> onDone)
	{
		Uri uri;
		if (!Uri.TryCreate(cache.url, UriKind.Absolute, out uri))
		{
			onDone(cache, "bad image path: " + cache.url);
			return;
		}
		Send(new HttpRequestMessage(HttpMethod.Get, uri), (message, error) => onDone(cache, message),
			response => response.Content.ReadAsByteArrayAsync().ContinueWith(bytes =>
			{
				UnityEngine.AssetBundle bundle = UnityEngine.AssetBundle.LoadFromMemory(bytes.Result);
				UnityEngine.Texture2D[] textures = bundle != null ? bundle.LoadAllAssets<UnityEngine.Texture2D>() : new UnityEngine.Texture2D[0];
				if (bundle != null)
					bundle.Unload(false);
				if (textures.Length == 0)
				{
					onDone(cache, "no texture in bundle: " + cache.url);
					return;
				}
				cache.tex = textures[0];
				onDone(cache, null);
			}));
	}

	private static void FillPurchase(PurchaseInAppRequest request)
	{
		request.UserId = NrTSingleton<User>.Instance.UID;
		request.SN = request.UserId;
		request.UserKey = request.UserId;
		request.ServerID = GameServerID();
		request.Language = NrTSingleton<Language>.Instance.GetLanguageCode();
	}

	private static int GameServerID()
	{
		return NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID();
	}

	/// <summary>
	/// Posts the request and hands the answer, read as TResponse, to onReceive; a failed request
	/// or an unreadable answer hands it null.
	/// </summary>
	private void Ask<TResponse>(Request request, Action<Response> onReceive) where TResponse : Response
	{
		if (request.UserId == 0)
			request.UserId = NrTSingleton<User>.Instance.UID;
		Post(request, (message, error) =>
		{
			if (onReceive != null)
				UnityEngine.FrameLoop.Post(() => onReceive(null));
		}, text =>
		{
			if (onReceive == null)
				return;
			TResponse response = null;
			try
			{
				response = MiniJsonHelper.Deserialize<TResponse>(text);
			}
			catch (Exception)
			{
			}
			// The answer changes the screens, so it is handled on the frame loop.
			UnityEngine.FrameLoop.Post(() => onReceive(response));
		});
	}

	private static string Url(string api)
	{
		return GameFramework.Instance.WasServerURL.TrimEnd('/') + "/" + api;
	}

	private void Post(Request request, Action<string, WebRequestError> onFail, Action<string> onSuccess)
	{
		string api = request.GetType().Name;
		if (api.EndsWith("Request"))
			api = api.Substring(0, api.Length - "Request".Length);

		HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, Url(api));
		message.Content = new StringContent(MiniJsonHelper.Serialize(request), Encoding.UTF8, "application/json");
		Send(message, onFail, response => response.Content.ReadAsStringAsync().ContinueWith(text => onSuccess(text.Result)));
	}

	private void Send(HttpRequestMessage message, Action<string, WebRequestError> onFail, Func<HttpResponseMessage, Task> onResponse)
	{
		s_client.SendAsync(message).ContinueWith(task =>
		{
			if (task.IsCanceled)
			{
				onFail("timeout", WebRequestError.Timeout);
				return;
			}
			if (task.IsFaulted)
			{
				onFail(task.Exception.GetBaseException().Message, WebRequestError.NetworkError);
				return;
			}

			HttpResponseMessage response = task.Result;
			if (!response.IsSuccessStatusCode)
			{
				onFail(((int)response.StatusCode).ToString(), WebRequestError.HttpError);
				return;
			}
			onResponse(response);
		});
	}
}

/// <summary>
/// A texture downloaded by its url, kept once it has come (tex stays null until then).
/// </summary>
public class SimpleTextureCacheData
{
	public string url;
	public UnityEngine.Texture2D tex;
}
