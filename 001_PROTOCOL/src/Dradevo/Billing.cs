/*
 * Wraps in-app purchase calls and turns native JSON replies into typed results. Inventory replies
 * become DradevoInAppItem lists read from a count and numbered item keys. Restore replies become
 * key lists split on commas. Purchase and promotion replies yield the payment_key string. When the
 * market type is AGENCY, the inventory and promotion calls log a warning and stop before any
 * native call. All methods share one Android helper created on first use, and DradevoInAppItem is
 * nested inside Billing.
 */
using System;
using System.Collections.Generic;
using System.Text;

using PrivateDradevo;
using PrivateDradevo.Callback;
using PrivateDradevo.SimpleJSON;
using PrivateDradevo.Helper;

namespace Dradevo
{
		/// <summary>
		/// Game-facing billing API. Each async call registers a handler with
		/// DradevoCallbackManager, passes the returned id to the native helper, and parses the
		/// reply's data node here.
		/// </summary>
		public static class Billing
		{
				/// <summary>
				/// Shared by every Billing method; stays null until IabHelper is first read.
				/// </summary>
				private static IDradevoBillingHelper _iabHelper = null;

				/// <summary>
				/// Creates the Android helper lazily, so no native billing class is touched until a
				/// billing method runs.
				/// </summary>
				private static IDradevoBillingHelper IabHelper
				{
						get
						{
								if(_iabHelper == null)
								{
										_iabHelper = new DradevoBillingAndroidHelper();
								}
								return _iabHelper;
						}
				}

				public static void Init(Action<Result> callback)
				{
						// The handler forwards only the Result; any data node in the init reply is
						// ignored.
						string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(delegate(BaseResult result) {
								callback(result.DradevoResult);
						});

						IabHelper.Init(callbackId);
				}

				public static void QueryInventory(List<string> productIds, Action<Result, List<DradevoInAppItem>> callback)
				{
						// AGENCY markets get no inventory query: the callback, when given,
						// receives null for both the Result and the list, so callers must handle a
						// null Result.
						if(Settings.GetMarketType() == Settings.MarketType.AGENCY)
						{
								JLog.Warning("Not Supported API : Current Market - " + Settings.GetActiveMarket().ToString());
								if(callback != null)
								{
										callback(null, null);
								}
								return;
						}

						string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(delegate(BaseResult result) {
								if(result.IsSuccess)
								{
										// The reply lists items under keys item0 to item(count-1);
										// with count 2 the loop reads item0 and item1, and the
										// list keeps that order.
										int count = result.Data["count"].AsInt;
										List<DradevoInAppItem> items = new List<DradevoInAppItem>();
										for(int i = 0; i < count; i++)
										{
												string itemKey = "item" + i.ToString();
												items.Add(new DradevoInAppItem(result.Data[itemKey]));
										}
										callback(result.DradevoResult, items);
								}
								else
								{
										// On failure the list is null rather than empty.
										callback(result.DradevoResult, null);
								}
						});

						IabHelper.QueryInventoryItemInfo(callbackId, productIds);
				}

				public static void BuyItem(string productId, int productPrice, string productName, Action<Result, string> callback)
				{
						// GetIabCallbackID registers the handler, so the callback later receives
						// the payment_key of the purchase reply.
						IabHelper.BuyItem(GetIabCallbackID(callback), productId, productPrice, productName);
				}

				public static void BuyItem(string productId, int productPrice, string productName, string devlopePayload, bool isSubscription, Action<Result, string> callback)
				{
						IabHelper.BuyItem(GetIabCallbackID(callback), productId, productPrice, productName, devlopePayload, isSubscription);
				}

				public static void RestoreItems(Action<Result, List<string>> callback)
				{
						string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(delegate(BaseResult result) {
								if(result.IsSuccess)
								{
										// The reply holds all restored keys in one comma-separated
										// string; "a,b" becomes a two-item list.
										string restoreKeys = (string)result.Data["restore_keys"];
										List<string> keys = new List<string>(restoreKeys.Split(new char[]{','}));
										callback(result.DradevoResult, keys);
								}
								else
								{
										callback(result.DradevoResult, null);
								}
						});

						IabHelper.RestoreItems(callbackId);
				}

				/// <summary>
				/// No callback is registered here; the product list goes straight to native code,
				/// except on AGENCY markets.
				/// </summary>
				public static void SetPromotionItems(List<string> productIds)
				{
						if(Settings.GetMarketType() == Settings.MarketType.AGENCY)
						{
								JLog.Warning("Not Supported API : Current Market - " + Settings.GetActiveMarket().ToString());
								return;
						}

						IabHelper.SetPromotionItems(productIds);
				}

				public static void GetPromotionItem(Action<Result, string> callback)
				{
						if(Settings.GetMarketType() == Settings.MarketType.AGENCY)
						{
								JLog.Warning("Not Supported API : Current Market - " + Settings.GetActiveMarket().ToString());
								if(callback != null)
								{
										callback(null, null);
								}
								return;
						}

						// Reuses the purchase handler, so the promotion reply's payment_key is
						// what reaches the callback.
						IabHelper.GetPromotionItem(GetIabCallbackID(callback));
				}

				/// <summary>
				/// Shared by BuyItem and GetPromotionItem: on success the callback gets
				/// Data["payment_key"], otherwise null with the failure Result. The returned id is
				/// not null, because the anonymous delegate passed in is never null.
				/// </summary>
				private static string GetIabCallbackID(Action<Result, string> callback)
				{
						string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(delegate(BaseResult result) {
								if(result.IsSuccess)
								{
										string paymentKey = (string)result.Data["payment_key"];
										callback(result.DradevoResult, paymentKey);
								}
								else
								{
										callback(result.DradevoResult, null);
								}
						});
						return callbackId;
				}

		/// <summary>
		/// One product entry from an inventory reply; its properties are set only through
		/// ParseJSON.
		/// </summary>
		[Serializable]
		public sealed class DradevoInAppItem
		{
				public DradevoInAppItem(JSONNode root)
				{
						ParseJSON(root);
				}

				public string Title {get; private set;}
				public string ProductId {get; private set;}
				public string Price {get; private set;}
				public string Currency {get; private set;}
				public string Currency_symbol {get; private set;}
				public string Description {get; private set;}

				public void ParseJSON(JSONNode root)
				{
						// Every property is reset first, so a field missing from root reads as an
						// empty string instead of keeping a value from an earlier parse.
						Title = string.Empty;
						ProductId = string.Empty;
						Price = string.Empty;
						Currency = string.Empty;
						Currency_symbol = string.Empty;
						Description = string.Empty;

						// Each field is copied only when its key is present in root.
						if(root["title"] != null)
						{
								Title = (string)root["title"];
						}
						if(root["product_id"] != null)
						{
								ProductId = (string)root["product_id"];
						}
						if(root["price"] != null)
						{
								Price = (string)root["price"];
						}
						if(root["currency"] != null)
						{
								Currency = (string)root["currency"];
						}
						if(root["currency_symbol"] != null)
						{
								Currency_symbol = (string)root["currency_symbol"];
						}
						if(root["description"] != null)
						{
								Description = (string)root["description"];
						}
				}

				/// <summary>
				/// Puts each of the six fields on its own line, for logging.
				/// </summary>
				public override string ToString ()
				{
						StringBuilder sb = new StringBuilder();
						sb.Append("\n Title =").Append(Title);
						sb.Append("\n product id =").Append(ProductId);
						sb.Append("\n price =").Append(Price);
						sb.Append("\n currency =").Append(Currency);
						sb.Append("\n currency_symbol =").Append(Currency_symbol);
						sb.Append("\n description =").Append(Description);
						return sb.ToString();
				}

		}
		}
}
