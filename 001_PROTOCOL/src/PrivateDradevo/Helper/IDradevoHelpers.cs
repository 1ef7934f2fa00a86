// Part of the platform SDK that is not in the project, written from the SDK files beside it: the
// native bridges that Auth, Common and Billing call. Calls taking a callback id answer later
// through DradevoCallbackManager.onComplete.
using System.Collections.Generic;
using Dradevo;

namespace PrivateDradevo.Helper
{
    /// <summary>
    /// Implemented here by DradevoAuthEmptyHelper. Getters answer at once, while each method taking
    /// a callbackID answers later with a reply that carries that id and the method's own name.
    /// </summary>
    public interface IDradevoAuthHelper
    {
        bool HasAccessToken();
        bool IsLoggedIn();
        bool IsAlreadyLogin();
        string GetAccessToken();
        string GetRefreshToken();
        bool IsGuestUser();
        /// <summary>
        /// An Auth.AuthType value as an int; DradevoAuthEmptyHelper answers -1 when nobody is
        /// signed in.
        /// </summary>
        int GetCurrentAuthType();
        void SetIgnoreEULA(bool ignoreEULA);
        void SetAuthProviders(string jsonData);
        void SetCustomerServiceInfo(string gameNickName, string gameServerName, string userFieldsJson);
        void ShowProfileByUI(string callbackID);
        void ShowCustomerServiceByUI(string callbackID, string gameNickName, string gameServerName, string userFieldsJson);
        void Login(string callbackID, Auth.AuthType authType);
        /// <summary>
        /// The same sign-in as the overload above, with an access token from the other service
        /// passed along.
        /// </summary>
        void Login(string callbackID, Auth.AuthType authType, string snsAccessToken);
        void LoginWithEmail(string callbackID, string email, string password);
        void LoginWithJoin(string callbackID, string email, string password);
        void LoginWithKakao(string callbackID, string kakaoAccessToken, string kakaoPlayerId);
        void LoginByUI(string callbackID, Auth.LoginUIType loginUIType);
        void LinkServiceWithAuthType(string callbackID, Auth.AuthType authType);
        void LinkServiceWithAuthType(string callbackID, Auth.AuthType authType, string snsAccessToken);
        void LinkServiceWithEmail(string callbackID, string email, string password);
        void LinkServiceWithGuestByUI(string callbackID);
        void Logout(string callbackID);
        /// <summary>
        /// Like Logout it ends the session; DradevoAuthEmptyHelper also makes IsAlreadyLogin report
        /// false afterwards.
        /// </summary>
        void Withdraw(string callbackID);
        void ShowClickWrapByUI(string callbackID);
        void RequestMergeAccount(string callbackID, string userkey);
        void RequestVerifyAccount(string callbackID, Auth.AuthType authType);
        void ManagementEmailAccount(string callbackID, Auth.EmailOperationType operationType, string email, string password);
        void CheckExistChineseRealName(string callbackID);
        void AddChineseRealName(string callbackID, string realName, string idNumber);
        void ShowChineseRealNameAuthByUI(string callbackID);
        void UpdateProfileImage(string callbackID);
    }

    public interface IDradevoCommonHelper
    {
        /// <summary>
        /// Takes no callback id, so no reply reports whether setup worked.
        /// </summary>
        void Init(string clientSecretKey, int gameCode, Common.Market market, int logLevel);
        void SetNativeEventReceiver(string callbackID);
        void SetChinaBuild(bool enable);
        void SetIsOneStoreIapReleaseMode(bool isRelease);
        void RequestDradevoServiceURL(string callbackID, string branchURL);
        /// <summary>
        /// These device getters return their value directly, with no callback.
        /// </summary>
        string GetDeviceMCC();
        string GetDeviceLanguage();
        string GetDeviceId();
        string GetDeviceModel();
        void SetDradevoLanguage(string languageCode);
        string GetDradevoLanguage();
        void ShowToast(string message);
        void ShowWebviewByUI(string callbackID, bool enableLoadingBar, string url);
        void RequestPolicyURL(string callbackID, string language);
    }

    /// <summary>
    /// The store bridge: querying products, buying, restoring and fetching a promotion item each
    /// answer through their own callback id.
    /// </summary>
    public interface IDradevoBillingHelper
    {
        /// <summary>
        /// Unlike the Common Init, billing setup answers through a callback id.
        /// </summary>
        void Init(string callbackID);
        void QueryInventoryItemInfo(string callbackID, List<string> productIds);
        void BuyItem(string callbackID, string productId, int productPrice, string productName);
        /// <summary>
        /// The longer overload adds devlopePayload and the isSubscription flag; the shorter one
        /// passes neither.
        /// </summary>
        void BuyItem(string callbackID, string productId, int productPrice, string productName, string devlopePayload, bool isSubscription);
        void RestoreItems(string callbackID);
        /// <summary>
        /// Takes no callback id and sends no reply; GetPromotionItem answers later under its own
        /// id.
        /// </summary>
        void SetPromotionItems(List<string> productIds);
        void GetPromotionItem(string callbackID);
    }
}
