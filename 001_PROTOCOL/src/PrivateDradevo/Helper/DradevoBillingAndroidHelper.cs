/*
 * Passes billing calls to a static Java billing class through a lazily created AndroidJavaClass.
 * Product id lists are joined into one comma-separated string before the call. The four-argument
 * BuyItem forwards to the six-argument one. Every call except SetPromotionItems carries a callback
 * id for the reply.
 */
using Dradevo;
using UnityEngine;
using PrivateDradevo.SimpleJSON;
using System.Collections.Generic;

namespace PrivateDradevo.Helper
{
	public class DradevoBillingAndroidHelper : IDradevoBillingHelper
	{
		private static readonly string ANDROID_BILLING_PLUGIN_CLASS_PACKAGE = "com.welmeza.platform.unity.plugin.BillingPlugin";

		/// <summary>
		/// Static and created on first use, so all helper instances share one Java class handle.
		/// </summary>
		private static AndroidJavaClass _inAppHelper;

		public DradevoBillingAndroidHelper ()
		{
		}

		private static AndroidJavaClass InAppHelper {
			get {
				if (_inAppHelper == null) {
					_inAppHelper = new AndroidJavaClass(ANDROID_BILLING_PLUGIN_CLASS_PACKAGE);
				}
				return _inAppHelper;
			}
		}
				
		public void Init (string callbackID)
		{
			InAppHelper.CallStatic("Init", callbackID);
		}

		public void QueryInventoryItemInfo(string callbackID, List<string> productIds)
		{
			// ["a","b"] becomes "a,b"; an empty list becomes an empty string.
			string str_productIds = string.Join(",", productIds.ToArray());
			(InAppHelper).CallStatic("QueryInventoryItemInfo", callbackID, str_productIds);
		}
		
		public void BuyItem (string callbackID, string productId, int productPrice, string productName)
		{
			// The short form sends a null payload and isSubscription false.
			BuyItem (callbackID, productId, productPrice, productName, null, false);
		}

		public void BuyItem (string callbackID, string productId, int productPrice, string productName, 
				string devlopePayload, bool isSubscription)
		{
			InAppHelper.CallStatic("BuyItem", callbackID, productId, productPrice, productName, devlopePayload, isSubscription);
		}

		public void RestoreItems (string callbackID)
		{
			InAppHelper.CallStatic("RestoreItems", callbackID);
		}

		public void SetPromotionItems (List<string> productIds)
		{
			string str_productIds = string.Join(",", productIds.ToArray());
			// No callback id is passed, so no reply can be matched to this call.
			InAppHelper.CallStatic("SetPromotionItems", str_productIds);
		}

		public void GetPromotionItem (string callbackID)
		{
			InAppHelper.CallStatic("GetPromotionItem", callbackID);
		}
	}
}
