// Part of the platform SDK's stand-in on this machine (see DradevoAuthEmptyHelper): builds the JSON
// reply that the native side would send, and hands it to DradevoCallbackManager.onComplete.
using PrivateDradevo.Callback;
using PrivateDradevo.SimpleJSON;

namespace PrivateDradevo.Helper
{
    internal static class DradevoNativeReply
    {
        public static void Success(string callbackID, string methodName, JSONNode data)
        {
            Send(callbackID, methodName, data, null);
        }

        public static void Failure(string callbackID, string methodName, int errorCode, string errorMessage)
        {
            JSONClass error = new JSONClass();
            error[BaseResult.API_RESPONSE_ERROR_CODE_KEY].AsInt = errorCode;
            error[BaseResult.API_RESPONSE_ERROR_MESSAGE_KEY] = errorMessage;
            Send(callbackID, methodName, new JSONClass(), error);
        }

        static void Send(string callbackID, string methodName, JSONNode data, JSONNode error)
        {
            // A null callback id means the caller registered no handler.
            if (callbackID == null)
                return;
            JSONClass root = new JSONClass();
            root[BaseResult.API_RESPONSE_CALLBACKID_KEY] = callbackID;
            root[BaseResult.API_RESPONSE_METHOD_NAME_KEY] = methodName;
            root[BaseResult.API_RESPONSE_STATUS_KEY].AsInt = error == null ? 1 : 0;
            JSONClass result = new JSONClass();
            result[BaseResult.API_RESPONSE_DATA_KEY] = data ?? new JSONClass();
            if (error != null)
                result[BaseResult.API_RESPONSE_ERROR_KEY] = error;
            root[BaseResult.API_RESPONSE_RESULT_KEY] = result;
            DradevoCallbackManager.Instance.onComplete(root.ToString());
        }
    }
}
