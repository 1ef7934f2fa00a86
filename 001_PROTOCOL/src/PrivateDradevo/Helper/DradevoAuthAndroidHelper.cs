/*
 * Forwards auth and account calls to one static Java class through AndroidJavaClass, one
 * CallStatic per method with the Java method name written out. Query methods return the Java value
 * synchronously. The others take a callback id registered with DradevoCallbackManager and return
 * nothing; their outcome arrives later as a JSON reply for that id. Enum arguments cross as ints,
 * and ManagementEmailAccount packs its arguments into one JSON string.
 */
using UnityEngine;
using Dradevo;
using static Dradevo.Auth;

namespace PrivateDradevo.Helper
{
	public class DradevoAuthAndroidHelper : IDradevoAuthHelper
	{
		/// <summary>
		/// Fully qualified Java class name; each method name passed to CallStatic must exist as a
		/// static method on it.
		/// </summary>
		private static readonly string NATIVE_SESSION_CLASS_PACKAGE = "com.welmeza.platform.unity.plugin.AuthPlugin";

		/// <summary>
		/// Static, so all instances of this helper share one AndroidJavaClass, created on first use
		/// and then reused.
		/// </summary>
		private static AndroidJavaClass _androidSessionHelper;
		public DradevoAuthAndroidHelper ()
		{

		}

		private static AndroidJavaClass AndroidSessionHelper {
			get {
				if (_androidSessionHelper == null) {
					_androidSessionHelper = new AndroidJavaClass(NATIVE_SESSION_CLASS_PACKAGE);
				}
				return _androidSessionHelper;
			}
		}

		/// <summary>
		/// Synchronous query: the Java return value comes straight back, with no callback id
		/// involved.
		/// </summary>
		public bool HasAccessToken ()
		{
			return AndroidSessionHelper.CallStatic<bool>("HasAccessToken");
		}

		public bool IsLoggedIn ()
		{
			return AndroidSessionHelper.CallStatic<bool> ("IsLoggedIn");
		}

		public bool IsAlreadyLogin ()
		{
			return AndroidSessionHelper.CallStatic<bool> ("IsAlreadyLogin");
		}

		public string GetAccessToken ()
		{
			return AndroidSessionHelper.CallStatic<string>("GetAccessToken"); 
		}

		public string GetRefreshToken ()
		{
			return AndroidSessionHelper.CallStatic<string>("GetRefreshToken"); 
		}
		
		public bool IsGuestUser ()
		{
			return AndroidSessionHelper.CallStatic<bool> ("IsGuestUser");
		}

		/// <summary>
		/// The auth type comes back as a raw int and is not converted to AuthType here.
		/// </summary>
		public int GetCurrentAuthType ()
		{
			return AndroidSessionHelper.CallStatic<int>("GetCurrentAuthType");
		}

		/// <summary>
		/// Setters like this one take no callback id, so no reply is matched to them.
		/// </summary>
		public void SetIgnoreEULA (bool ignoreEULA)
		{
			AndroidSessionHelper.CallStatic("SetIgnoreEULA", ignoreEULA);
		}

		public void SetAuthProviders (string jsonData)
		{
			AndroidSessionHelper.CallStatic("SetAuthProviders", jsonData);
		}

		/// <summary>
		/// The three strings pass through unchanged; userFieldsJson must already be JSON text.
		/// </summary>
		public void SetCustomerServiceInfo (string gameNickName, string gameServerName, string userFieldsJson)
		{
			AndroidSessionHelper.CallStatic("SetCustomerServiceInfo", gameNickName, gameServerName, userFieldsJson);
		}

		public void ShowProfileByUI (string callbackID)
		{
			AndroidSessionHelper.CallStatic ("ShowProfileByUI", callbackID);
		}

		public void ShowCustomerServiceByUI (string callbackID,
		                                     string gameNickName,
		                                     string gameServerName,
		                                     string userFieldsJson)
		{
			AndroidSessionHelper.CallStatic("ShowCustomerServiceByUI", callbackID, gameNickName, gameServerName, userFieldsJson);
		}

		/// <summary>
		/// Both Login overloads call the Java name LoginWithType with two or three arguments, so
		/// the Java side needs a matching overload for each count.
		/// </summary>
		public void Login (string callbackID, AuthType authType)
		{
			// AuthType crosses as its int value, so its numbering must match what the Java side
			// expects.
			AndroidSessionHelper.CallStatic ("LoginWithType", callbackID, (int)authType);
		}

		public void Login (string callbackID, AuthType authType, string snsAccessToken)
		{
			AndroidSessionHelper.CallStatic("LoginWithType", callbackID, (int)authType, snsAccessToken);
		}

		public void LoginWithEmail (string callbackID, string email, string password)
		{
			AndroidSessionHelper.CallStatic("LoginWithEmail", callbackID, email, password);
		}

		public void LoginWithJoin (string callbackID, string email, string password)
		{
			AndroidSessionHelper.CallStatic("LoginWithJoin", callbackID, email, password);
		}

		public void LoginWithKakao (string callbackID, string kakaoAccessToken, string kakaoPlayerId)
		{
			AndroidSessionHelper.CallStatic("LoginWithKakao", callbackID, kakaoAccessToken, kakaoPlayerId);
		}

		public void LoginByUI (string callbackID, LoginUIType loginUIType)
		{
			AndroidSessionHelper.CallStatic ("LoginByUI", callbackID, (int)loginUIType);
		}

		public void LinkServiceWithAuthType (string callbackID, AuthType authType)
		{
			AndroidSessionHelper.CallStatic ("LinkServiceWithAuthType", callbackID, (int)authType);
		}

		/// <summary>
		/// Same pattern as Login: one Java name, with the SNS token as an optional third argument.
		/// </summary>
		public void LinkServiceWithAuthType (string callbackID, AuthType authType, string snsAccessToken)
		{
			AndroidSessionHelper.CallStatic("LinkServiceWithAuthType", callbackID, (int)authType, snsAccessToken);
		}

		public void LinkServiceWithEmail (string callbackID, string email, string password)
		{
			AndroidSessionHelper.CallStatic("LinkServiceWithEmail", callbackID, email, password);
		}

		public void LinkServiceWithGuestByUI (string callbackID)
		{
			AndroidSessionHelper.CallStatic ("LinkServiceWithGuestByUI", callbackID);
		}
		public void Logout (string callbackID)
		{
			AndroidSessionHelper.CallStatic ("Logout", callbackID);
		}

		public void Withdraw (string callbackID)
		{
			AndroidSessionHelper.CallStatic ("Withdraw", callbackID);
		}

		public void ShowClickWrapByUI (string callbackID)
		{
			AndroidSessionHelper.CallStatic ("ShowClickWrapByUI", callbackID);
		}

		public void RequestMergeAccount (string callbackID, string userkey)
		{
			AndroidSessionHelper.CallStatic("RequestMergeAccount", callbackID, userkey);
		}

		public void RequestVerifyAccount (string callbackID, AuthType authType)
		{
			AndroidSessionHelper.CallStatic ("RequestVerifyAccount", callbackID, (int)authType);
		}

		public void ManagementEmailAccount (string callbackID, EmailOperationType operationType, string email, string password)
		{
			// Unlike the other calls, the arguments are packed into one JSON string with keys
			// operationType, email and password.
			DradevoMethodArguments jMethodArguments = new DradevoMethodArguments();
			jMethodArguments.AddPrimative<EmailOperationType>("operationType", operationType);
			jMethodArguments.AddString("email", email);
			jMethodArguments.AddString("password", password);

			AndroidSessionHelper.CallStatic("ManagementEmailAccount", callbackID, jMethodArguments.ToJsonString());
		}

		public void CheckExistChineseRealName (string callbackID)
		{
			AndroidSessionHelper.CallStatic ("CheckExistChineseRealName", callbackID);
		}

		public void AddChineseRealName (string callbackID, string realName, string idNumber)
		{
			// Both values are sent as plain strings, unchanged.
			AndroidSessionHelper.CallStatic("AddChineseRealName", callbackID, realName, idNumber);
		}

		public void ShowChineseRealNameAuthByUI (string callbackID)
		{
			AndroidSessionHelper.CallStatic("ShowChineseRealNameAuthByUI", callbackID);
		}

		/// <summary>
		/// Only the callback id is sent; nothing about the image goes from here.
		/// </summary>
		public void UpdateProfileImage (string callbackID)
		{
			AndroidSessionHelper.CallStatic("UpdateProfileImage", callbackID);
		}
	}
}
