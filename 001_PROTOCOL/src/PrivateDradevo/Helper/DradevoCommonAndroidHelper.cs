// Stand-in for the platform SDK's common native bridge (not in the project), answering from this
// device: its id, model and language; no mobile network (empty MCC); no toast or web view (a
// toast goes to the log, a web view answers an error). Service URLs answer with the branch URL
// that the game asks for.
using System.Globalization;
using Dradevo;
using PrivateDradevo.SimpleJSON;
using com.welmeza.platform.unity.plugin;
using UnityEngine;

namespace PrivateDradevo.Helper
{
    public class DradevoCommonAndroidHelper : IDradevoCommonHelper
    {
        string dradevoLanguage;
        string nativeEventCallbackID;
        bool chinaBuild;
        bool oneStoreIapReleaseMode;

        public void Init(string clientSecretKey, int gameCode, Common.Market market, int logLevel)
        {
            JLog.Verbose("Init gameCode=" + gameCode + " market=" + market + " logLevel=" + logLevel);
        }

        /// <summary>Kept for native events; none come on this device.</summary>
        public void SetNativeEventReceiver(string callbackID) { nativeEventCallbackID = callbackID; }
        public void SetChinaBuild(bool enable) { chinaBuild = enable; }
        public void SetIsOneStoreIapReleaseMode(bool isRelease) { oneStoreIapReleaseMode = isRelease; }

        public void RequestDradevoServiceURL(string callbackID, string branchURL)
        {
            JSONClass data = new JSONClass();
            data["account"] = branchURL ?? string.Empty;
            data["content"] = branchURL ?? string.Empty;
            data["bill"] = branchURL ?? string.Empty;
            data["sys"] = branchURL ?? string.Empty;
            data["push"] = branchURL ?? string.Empty;
            PluginReply.Success(callbackID, "RequestDradevoServiceURL", data);
        }

        public string GetDeviceMCC() { return string.Empty; }
        public string GetDeviceLanguage() { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
        public string GetDeviceId() { return SystemInfo.deviceUniqueIdentifier; }
        public string GetDeviceModel() { return SystemInfo.deviceModel; }
        public void SetDradevoLanguage(string languageCode) { dradevoLanguage = languageCode; }
        public string GetDradevoLanguage() { return string.IsNullOrEmpty(dradevoLanguage) ? GetDeviceLanguage() : dradevoLanguage; }
        public void ShowToast(string message) { Debug.Log("[Toast] " + message); }

        public void ShowWebviewByUI(string callbackID, bool enableLoadingBar, string url)
        {
            PluginReply.Failure(callbackID, "ShowWebviewByUI", -1, "no web view on this device");
        }

        public void RequestPolicyURL(string callbackID, string language)
        {
            PluginReply.Failure(callbackID, "RequestPolicyURL", -1, "no policy page on this device");
        }
    }
}
