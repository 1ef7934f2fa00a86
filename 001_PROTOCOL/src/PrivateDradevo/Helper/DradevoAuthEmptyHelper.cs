// Stand-in for the platform SDK's sign-in on a machine with no native SDK (Auth picks this helper
// when no mobile platform is set). Sign-in accepts the device's own account: a guest account keyed
// by the device id, signed in from the start and again by any login call. Linking other services,
// e-mail accounts, merging and the SDK's web pages are not available here and answer an error.
// Replies go the way native ones do (PluginReply).
using System;
using System.Collections.Generic;
using Dradevo;
using PrivateDradevo.SimpleJSON;
using com.welmeza.platform.unity.plugin;
using UnityEngine;

namespace PrivateDradevo.Helper
{
    /// <summary>
    /// Implements IDradevoAuthHelper with no native layer: every call answers at once through
    /// PluginReply, and the fields below are the only record of the session for as long as this
    /// object lives.
    /// </summary>
    public class DradevoAuthEmptyHelper : IDradevoAuthHelper
    {
        /// <summary>
        /// The error code of every Failure reply sent by NotAvailable; the message goes with it.
        /// </summary>
        const int NOT_AVAILABLE = -1;
        const string NOT_AVAILABLE_MESSAGE = "not available on this device";

        /// <summary>
        /// Cleared by Logout and Withdraw and set again by any login; IsLoggedIn, HasAccessToken
        /// and GetCurrentAuthType read it.
        /// </summary>
        bool signedIn;
        /// <summary>
        /// Survives Logout; only Withdraw clears it, until the next login sets it again.
        /// </summary>
        bool alreadyLogin;
        /// <summary>
        /// Empty whenever signed out, so HasAccessToken turns false together with signedIn.
        /// </summary>
        string accessToken = string.Empty;
        bool ignoreEULA;
        string authProvidersJson = string.Empty;
        string customerServiceInfo = string.Empty;

        public DradevoAuthEmptyHelper()
        {
            SignInDeviceAccount();
        }

        /// <summary>The account key: a positive number made from the device id, the same on every run.</summary>
        static int DeviceUserKey()
        {
            // Each character is folded in with an exclusive-or and a multiply; uint arithmetic
            // wraps modulo 2^32 in the default unchecked context, so long ids cannot overflow. A
            // null id is treated as empty, and the key then comes from the start value alone.
            uint hash = 2166136261;
            foreach (char c in SystemInfo.deviceUniqueIdentifier ?? string.Empty)
            {
                hash ^= c;
                hash *= 16777619;
            }
            // The remainder lies in 0..int.MaxValue-1, so adding one gives 1..int.MaxValue and
            // never turns negative. Example: hash 4294967295 leaves remainder 1 (twice 2147483647
            // is 4294967294) and gives key 2.
            return (int)(hash % int.MaxValue) + 1;
        }

        void SignInDeviceAccount()
        {
            // Also runs from the constructor, so a new helper is signed in before any call.
            signedIn = true;
            alreadyLogin = true;
            // A fresh random token on every sign-in, so a repeated login changes the token while
            // the account key stays the same.
            accessToken = Guid.NewGuid().ToString("N");
            // Replaces the shared local user with an account that has no linked services, keyed
            // the same on every sign-in.
            Dradevo.User.LocalUser = new Dradevo.User.Account(DeviceUserKey(), new List<Dradevo.User.Service>());
        }

        void SignOut()
        {
            // alreadyLogin is left alone here; Withdraw clears it itself.
            signedIn = false;
            accessToken = string.Empty;
        }

        void LoginReply(string callbackID, string methodName)
        {
            // Signs in first, so the account and token are already set when the success reply goes
            // out; the reply carries no data.
            SignInDeviceAccount();
            PluginReply.Success(callbackID, methodName, new JSONClass());
        }

        void NotAvailable(string callbackID, string methodName)
        {
            // Every feature without a device implementation fails with the same code and message.
            PluginReply.Failure(callbackID, methodName, NOT_AVAILABLE, NOT_AVAILABLE_MESSAGE);
        }

        public bool HasAccessToken() { return signedIn && accessToken.Length > 0; }
        public bool IsLoggedIn() { return signedIn; }
        public bool IsAlreadyLogin() { return alreadyLogin; }
        public string GetAccessToken() { return accessToken; }
        /// <summary>
        /// Returns the access token, so both getters give the same value.
        /// </summary>
        public string GetRefreshToken() { return accessToken; }
        public bool IsGuestUser() { return true; }
        /// <summary>
        /// The guest type while signed in, and -1 once signed out.
        /// </summary>
        public int GetCurrentAuthType() { return signedIn ? (int)Auth.AuthType.GUEST : -1; }

        public void SetIgnoreEULA(bool ignoreEULA) { this.ignoreEULA = ignoreEULA; }
        public void SetAuthProviders(string jsonData) { authProvidersJson = jsonData ?? string.Empty; }

        public void SetCustomerServiceInfo(string gameNickName, string gameServerName, string userFieldsJson)
        {
            // The parts are joined with '|'; a null part adds nothing to the concatenation.
            customerServiceInfo = gameNickName + "|" + gameServerName + "|" + userFieldsJson;
        }

        /// <summary>No profile page here: it answers as closed at once.</summary>
        public void ShowProfileByUI(string callbackID)
        {
            JSONClass data = new JSONClass();
            // The state is sent as the enum's name, with empty page data.
            data["profile_ui_state"] = Auth.ProfileUIState.CLOSED.ToString();
            data["profile_ui_data"] = string.Empty;
            PluginReply.Success(callbackID, "ShowProfileByUI", data);
        }

        public void ShowCustomerServiceByUI(string callbackID, string gameNickName, string gameServerName, string userFieldsJson) { NotAvailable(callbackID, "ShowCustomerServiceByUI"); }
        /// <summary>
        /// Both Login overloads ignore the auth type and token and sign in the device account.
        /// </summary>
        public void Login(string callbackID, Auth.AuthType authType) { LoginReply(callbackID, "Login"); }
        public void Login(string callbackID, Auth.AuthType authType, string snsAccessToken) { LoginReply(callbackID, "Login"); }
        public void LoginWithEmail(string callbackID, string email, string password) { NotAvailable(callbackID, "LoginWithEmail"); }
        public void LoginWithJoin(string callbackID, string email, string password) { NotAvailable(callbackID, "LoginWithJoin"); }
        public void LoginWithKakao(string callbackID, string kakaoAccessToken, string kakaoPlayerId) { NotAvailable(callbackID, "LoginWithKakao"); }
        /// <summary>
        /// The UI type is ignored; the device account is signed in without showing anything.
        /// </summary>
        public void LoginByUI(string callbackID, Auth.LoginUIType loginUIType) { LoginReply(callbackID, "LoginByUI"); }
        public void LinkServiceWithAuthType(string callbackID, Auth.AuthType authType) { NotAvailable(callbackID, "LinkServiceWithAuthType"); }
        public void LinkServiceWithAuthType(string callbackID, Auth.AuthType authType, string snsAccessToken) { NotAvailable(callbackID, "LinkServiceWithAuthType"); }
        public void LinkServiceWithEmail(string callbackID, string email, string password) { NotAvailable(callbackID, "LinkServiceWithEmail"); }
        public void LinkServiceWithGuestByUI(string callbackID) { NotAvailable(callbackID, "LinkServiceWithGuestByUI"); }

        public void Logout(string callbackID)
        {
            SignOut();
            PluginReply.Success(callbackID, "Logout", new JSONClass());
        }

        public void Withdraw(string callbackID)
        {
            SignOut();
            // After a withdrawal, IsAlreadyLogin reports false until the next login; the account
            // key does not change, since it comes from the device id.
            alreadyLogin = false;
            PluginReply.Success(callbackID, "Withdraw", new JSONClass());
        }

        /// <summary>The terms count as accepted on this device.</summary>
        public void ShowClickWrapByUI(string callbackID) { PluginReply.Success(callbackID, "ShowClickWrapByUI", new JSONClass()); }
        public void RequestMergeAccount(string callbackID, string userkey) { NotAvailable(callbackID, "RequestMergeAccount"); }
        public void RequestVerifyAccount(string callbackID, Auth.AuthType authType) { NotAvailable(callbackID, "RequestVerifyAccount"); }
        public void ManagementEmailAccount(string callbackID, Auth.EmailOperationType operationType, string email, string password) { NotAvailable(callbackID, "ManagementEmailAccount"); }

        /// <summary>The device account has no real-name record.</summary>
        public void CheckExistChineseRealName(string callbackID)
        {
            JSONClass data = new JSONClass();
            // Zero in the exists field means no record.
            data["exists"].AsInt = 0;
            PluginReply.Success(callbackID, "CheckExistChineseRealName", data);
        }

        public void AddChineseRealName(string callbackID, string realName, string idNumber) { NotAvailable(callbackID, "AddChineseRealName"); }
        public void ShowChineseRealNameAuthByUI(string callbackID) { NotAvailable(callbackID, "ShowChineseRealNameAuthByUI"); }
        public void UpdateProfileImage(string callbackID) { NotAvailable(callbackID, "UpdateProfileImage"); }
    }
}
