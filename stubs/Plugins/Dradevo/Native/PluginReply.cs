// Part of the stand-ins for the platform SDK's native side (see BillingPlugin): a reply to one call,
// sent as the native side sends it: a JSON message (callback_id, method_name, status, and a result
// with data and, on failure, an error) to the SDK's callback object "DradevoPluginObject".
using UnityEngine;
using PrivateDradevo.SimpleJSON;

namespace com.welmeza.platform.unity.plugin
{
    public static class PluginReply
    {
        const string CallbackObject = "DradevoPluginObject";

        public static void Success(string callbackID, string method, JSONNode data)
        {
            Send(callbackID, method, data, null);
        }

        public static void Failure(string callbackID, string method, int errorCode, string errorMessage)
        {
            JSONClass error = new JSONClass();
            error["error_code"].AsInt = errorCode;
            error["error_message"] = errorMessage;
            Send(callbackID, method, new JSONClass(), error);
        }

        /// <summary>A null callback id means the caller registered no handler.</summary>
        static void Send(string callbackID, string method, JSONNode data, JSONNode error)
        {
            if (callbackID == null)
                return;
            JSONClass root = new JSONClass();
            root["callback_id"] = callbackID;
            root["method_name"] = method;
            root["status"].AsInt = error == null ? 1 : 0;
            JSONClass result = new JSONClass();
            result["data"] = data ?? new JSONClass();
            if (error != null)
                result["error"] = error;
            root["result"] = result;
            GameObject receiver = GameObject.Find(CallbackObject);
            if (receiver != null)
                receiver.SendMessage("onComplete", root.ToString());
        }
    }
}
