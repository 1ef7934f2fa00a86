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
		request.Language = (int)NrTSingleton<Language>.Instance.GetLanguage();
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
