// Plain stand-in for the native side of the platform SDK's billing (the Java class that the game's
// DradevoBillingAndroidHelper calls through AndroidJavaClass, named here by its Java name). This
// machine has no store: billing starts, knows no products, restores nothing, and every purchase
// answers unpaid. Only a test's own call (TestPayNextPurchase) makes the next purchase answer paid.
// Replies go, as native ones do, as a JSON message to the SDK's callback object (PluginReply).
using PrivateDradevo.SimpleJSON;

namespace com.welmeza.platform.unity.plugin
{
    public static class BillingPlugin
    {
        public const int UNPAID = -1001;
        public const int NOTHING_TO_RESTORE = -1002;

        static string testPaymentKey;
        static readonly System.Collections.Generic.HashSet<string> paidKeys = new System.Collections.Generic.HashSet<string>();

        /// <summary>
        /// The store's receipt check, as a purchase server makes it: true once for a payment key that
        /// this store was paid (only a test's own TestPayNextPurchase pays one).
        /// </summary>
        public static bool ConsumePaid(string paymentKey)
        {
            lock (paidKeys)
                return paymentKey != null && paidKeys.Remove(paymentKey);
        }

        /// <summary>For tests only: the next purchase answers paid with this payment key.</summary>
        public static void TestPayNextPurchase(string paymentKey)
        {
            testPaymentKey = paymentKey;
        }

        public static void Init(string callbackID)
        {
            PluginReply.Success(callbackID, "Init", new JSONClass());
        }

        public static void QueryInventoryItemInfo(string callbackID, string productIds)
        {
            JSONClass data = new JSONClass();
            data["count"].AsInt = 0;
            PluginReply.Success(callbackID, "QueryInventoryItemInfo", data);
        }

        public static void BuyItem(string callbackID, string productId, int productPrice, string productName, string devlopePayload, bool isSubscription)
        {
            if (testPaymentKey != null)
            {
                JSONClass data = new JSONClass();
                data["payment_key"] = testPaymentKey;
                lock (paidKeys)
                    paidKeys.Add(testPaymentKey);
                testPaymentKey = null;
                PluginReply.Success(callbackID, "BuyItem", data);
                return;
            }
            PluginReply.Failure(callbackID, "BuyItem", UNPAID, "unpaid: no store on this device");
        }

        public static void RestoreItems(string callbackID)
        {
            PluginReply.Failure(callbackID, "RestoreItems", NOTHING_TO_RESTORE, "nothing to restore");
        }

        /// <summary>No store here, so no promotion is ever shown for these products.</summary>
        public static void SetPromotionItems(string productIds)
        {
        }

        public static void GetPromotionItem(string callbackID)
        {
            PluginReply.Failure(callbackID, "GetPromotionItem", UNPAID, "no promotion on this device");
        }
    }
}
