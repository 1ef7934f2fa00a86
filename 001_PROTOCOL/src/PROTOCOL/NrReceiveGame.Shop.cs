/*
 * Handles server replies and notices for the black market, resource shop, gold shop, stamina
 * purchase and payment keys, plus two guild messages. Each handler holds a PacketPool in a using
 * block, reads the FlatBuffers root from the ByteBuffer and branches on Result. On success it
 * copies server totals into the NrTSingleton<User> instance, then refreshes any open dialogs and
 * shows popups. Where a popup needs the amount gained, the handler takes the difference between
 * the server total and the local value before it overwrites the local value, so those steps must
 * stay in that order.
 */
namespace PROTOCOL {
	using System;
	using UnityEngine;
	using System.Collections.Generic;
	using PROTOCOL;
	using FlatBuffers;
	using DEFINE;
	using Int32 = System.Int32;
	using Int64 = System.Int64;
	using ValtaNix;
	
	internal partial class NrReceiveGame {
		
		/// <summary>
		/// Black market refresh reply. On success it applies the new list to BlackMarket, plays the
		/// market sound, replaces gold with the server total, updates the top bar and then shows
		/// BlackMarketDlg. Failures go to the error handler, with two special cases below.
		/// </summary>
		public static void GS_TDSHOP_REFRESH_ACK(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_TDSHOP_REFRESH_ACK> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_TDSHOP_REFRESH_ACK>()) {
				PROTOCOL.FLATBUFFERS.GS_TDSHOP_REFRESH_ACK response = PROTOCOL.FLATBUFFERS.GS_TDSHOP_REFRESH_ACK.GetRootAsGS_TDSHOP_REFRESH_ACK(bytebuff);
				if (response.Result == 0) {
					NrTSingleton<User>.Instance.BlackMarket.Update_Refresh(response);
					AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_market", AudioManager.ePlayType.OVERLAP);
					// Server total minus local gold, taken before the next line replaces it. For
					// example, server 900 and local 1000 gives -100.
					Int64 goldSub = response.ResultGold - NrTSingleton<User>.Instance.Gold;
					// User.Gold is Int32, so the Int64 total is narrowed by the cast. In an
					// unchecked context, values outside the Int32 range keep only their low 32
					// bits.
					NrTSingleton<User>.Instance.Gold = (Int32)response.ResultGold;
					
					MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
					if (mainTopDlg != null)
					{
						mainTopDlg.UpdateData();
					}
					// FindUIForm only checks whether an instance exists, and GetUIForm fetches it
					// in both branches. If the dialog exists and is visible, a refresh alarm is
					// shown and the dialog refreshes in place. If it exists but is hidden, or does
					// not exist yet, it is opened.
					if (null != UIFormManager.Instance.FindUIForm<BlackMarketDlg>("BlackMarketDlg")) {
						//다이얼로그 출력
						BlackMarketDlg DlgUI = UIFormManager.Instance.GetUIForm<BlackMarketDlg>("BlackMarketDlg", "UI Root");
						if (DlgUI.Visible){
							PopUpAlarmDlg popUiForm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							if (popUiForm != null)
							{
								popUiForm.Set(NTextManager.Instance.GetText("UI_DELEGATION_ITEM_REFRESH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							}
							DlgUI.Refresh();
						}else{
							DlgUI.Open();
						}
					}else{
						BlackMarketDlg DlgUI = UIFormManager.Instance.GetUIForm<BlackMarketDlg>("BlackMarketDlg", "UI Root");
						DlgUI.Open();
					}
					// The extra limit popup appears only when User.IsChina() is true, and only
					// after the dialog has been shown or refreshed.
					if( User.IsChina() ) {
						NrTSingleton<User>.Instance.BlackMarket.PopupLimitMessage();
					}
				}
				else
				{
					// Result 9994 returns at once: no error dialog and no refresh-count sync.
					if (response.Result == 9994)
					{
						return;
					}
					ErrorNetworkHandler.OnError(response.Result);
					// For 6251 the error is reported first, and then the local refresh count is
					// set to the server's CurRefreshCount.
					if (response.Result == 6251) {
						NrTSingleton<User>.Instance.BlackMarket.UpdateRefreshCount( response.CurRefreshCount);
					}
				}
			}
		}

		/// <summary>
		/// Black market purchase reply. On success it updates BlackMarket and the inventory, copies
		/// every asset total from the server, shows a popup with the amount gained and refreshes
		/// the dialog. Failures are routed by code. Except for the early return on codes 8–12 and
		/// 14, every path ends by hiding the head-up dialog of building controller kind 53.
		/// </summary>
		public static void GS_TDSHOP_PURCHASE_ACK(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_ACK> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_ACK response = PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_ACK.GetRootAsGS_TDSHOP_PURCHASE_ACK(bytebuff);
				if (response.Result == 0)
				{
					NrTSingleton<User>.Instance.BlackMarket.Update_Purchase(response, response.IsNPC);
					// 구매하는 품목 널이 아닐때만 셋
					int resetNumber = 1;
					Datas.ItemInfoData slotItemInfoData = Datas.ItemInfo.Find(response.GetItemID);
					// The inventory is set only when the item has an ItemInfo row, the count is
					// positive and the ID is 1000 or more. SetItem receives the server's
					// ResultItemCount total, not the count gained.
					if (null != slotItemInfoData && response.GetItemCount > 0 && response.GetItemID >= 1000)
					{
						resetNumber++;
						// 아이템이 아닌 것들에 대해서는 로그 중지 ( ex 쥬얼리 )
						if( response.GetItemID < 1000 )
						{
							NrTSingleton<Inventory>.Instance.LogToast(response.GetItemID, response.ResultItemCount, "GS_TDSHOP_PURCHASE_ACK");
						}
						
						NrTSingleton<Inventory>.Instance.SetItem(response.GetItemID, response.ResultItemCount);
					}
					// Each *Sub is the server total minus the local value, and it must be computed
					// before the assignments below overwrite the local values. For example, local
					// food 5000 and server food 7500 give foodSub 2500, which the popup then
					// shows.
					Int64 foodSub = response.ResultAsset.Food - NrTSingleton<User>.Instance.Food;
					Int64 oilSub = response.ResultAsset.Oil - NrTSingleton<User>.Instance.Oil;
					Int64 ironSub = response.ResultAsset.Iron - NrTSingleton<User>.Instance.Iron;
					Int64 silverSub = response.ResultAsset.Silver - NrTSingleton<User>.Instance.Silver;
					Int64 goldSub = response.ResultAsset.Gold - NrTSingleton<User>.Instance.Gold;
					Int64 honorPointSub = response.ResultHonorPoint - NrTSingleton<User>.Instance.HonorPoint;
					Int64 expSub = response.ResultExp - NrTSingleton<User>.Instance.Exp;

					NrTSingleton<User>.Instance.Food = response.ResultAsset.Food;
					NrTSingleton<User>.Instance.Oil = response.ResultAsset.Oil;
					NrTSingleton<User>.Instance.Iron = response.ResultAsset.Iron;
					NrTSingleton<User>.Instance.Silver = response.ResultAsset.Silver;
					NrTSingleton<User>.Instance.Gold = (Int32)response.ResultAsset.Gold;
					NrTSingleton<User>.Instance.Exp = response.ResultExp;
					// ShowHonorPoint receives the new total while HonorPoint still holds the old
					// value, because the assignment comes on the next line.
					NrTSingleton<User>.Instance.ShowHonorPoint(response.ResultHonorPoint);
					NrTSingleton<User>.Instance.HonorPoint = response.ResultHonorPoint;
					NrTSingleton<User>.Instance.BACPoint = response.ResultBacPoint;
					// ShopItemID selects a DelegationTradeInfo row, and its ItemKind selects the
					// ItemInfo whose name and Kind drive the popup.
					Datas.DelegationTradeInfoData blackMarketInfoData = Datas.DelegationTradeInfo.Find(response.ShopItemID);
					if (blackMarketInfoData != null)
					{
						//이미지 표시 , + 남발 표시
						Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(blackMarketInfoData.ItemKind);
						if (itemInfo != null)
						{
							long itemCount = response.ResultItemCount;
							// Resource kinds show the difference computed above: WOOD uses the oil
							// difference and STEEL uses the iron difference. Any other kind shows
							// GetItemCount. For example, GOLD going from 100 to 150 shows 50.
							switch ((GameDefine.eRESOURCE_TYPE)itemInfo.Kind)
							{
								case GameDefine.eRESOURCE_TYPE.FOOD:
									itemCount = foodSub;
									break;
								case GameDefine.eRESOURCE_TYPE.WOOD:
									itemCount = oilSub;
									break;
								case GameDefine.eRESOURCE_TYPE.STEEL:
									itemCount = ironSub;
									break;
								case GameDefine.eRESOURCE_TYPE.SILVER:
									itemCount = silverSub;
									break;
								case GameDefine.eRESOURCE_TYPE.GOLD:
									itemCount = goldSub;
									break;
								case GameDefine.eRESOURCE_TYPE.EXP:
									itemCount = expSub;
									break;
								default:
									itemCount = response.GetItemCount;
									break;
							}
							
							//필요한 곳에서 서운드 호출
							PublicSoundMethod.PlayBuyGold();
							
							AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_market", AudioManager.ePlayType.OVERLAP);
							PopUpAlarmDlg popUiForm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							if (popUiForm != null)
							{
								// The "#,##0" format groups thousands, so 12500 is shown as
								// "12,500".
								popUiForm.Set(string.Format(NTextManager.Instance.GetText("UI_DELEGATION_BUY_ITEM"), NTextManager.Instance.GetText(itemInfo.Name), itemCount.ToString("#,##0")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							}
						}
					}
					MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
					if (mainTopDlg != null)
					{
						mainTopDlg.UpdateData();
					}
					// This is the same find, get and open pattern as the refresh handler. A
					// visible dialog gets OnPurchase with the shop item and the NPC buy index and
					// count instead of being reopened.
					if (null != UIFormManager.Instance.FindUIForm<BlackMarketDlg>("BlackMarketDlg")) {
						//리프레시
						BlackMarketDlg DlgUI = UIFormManager.Instance.GetUIForm<BlackMarketDlg>("BlackMarketDlg", "UI Root");
						if (DlgUI.Visible){
							DlgUI.OnPurchase(response.ShopItemID, response.NpcBuyIndex, response.NpcBuyCount);
						}else{
							DlgUI.Open();
						}
					}else{
						BlackMarketDlg DlgUI = UIFormManager.Instance.GetUIForm<BlackMarketDlg>("BlackMarketDlg", "UI Root");
						DlgUI.Open();
					}
				}
				else
				{
					// && binds tighter than ||, so this matches 8 through 12 inclusive, or 14.
					// These codes return before the head-up dialog is hidden below.
					if (response.Result >= 8 && response.Result <= 12 || response.Result == 14)
					{
						ErrorNetworkHandler.OnError(response.Result);
						return;
					}
					else if( response.Result == 6064 )
					{
						// Result 6064 opens the resource capacity limit message and then falls
						// through to the head-up dialog hiding.
						MessageBoxDlg.Open_ResourceCapacityLimit();
					}
					else if( response.Result == 23 )
					{
						// 로그인 점검.
					}
					else
					{
						//시스템 에러 출력
						MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						if ( dlg != null )
						{
							// The message reads as the error text, " : ", then the numeric Result.
							dlg.Set(string.Empty, string.Format("{0} : {1}", NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST"), response.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
							dlg.Open();
						}
					}
				}
				
				// This is reached on success and on every failure except codes 8–12 and 14.
				TerritoryBuildingController TBC = TerritoryController.Instance.GetBuildingController_ByKind(53);
				if ( TBC != null )
				{
					TBC.ShowHeadupDlg(false);
				}
				return;
			}
		}

		/// <summary>
		/// Resource shop purchase reply. On success it builds a combined "name : +amount" text from
		/// the change in each resource, shows it in a popup, copies the asset totals and refreshes
		/// the top bar and PurchaseResourceDlg. Result 6064 and Result 23 get their own messages,
		/// and any other failure goes to the error handler.
		/// </summary>
		public static void GS_RESOURCESHOP_PURCHASE_ACK(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_RESOURCESHOP_PURCHASE_ACK> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_RESOURCESHOP_PURCHASE_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_RESOURCESHOP_PURCHASE_ACK response = PROTOCOL.FLATBUFFERS.GS_RESOURCESHOP_PURCHASE_ACK.GetRootAsGS_RESOURCESHOP_PURCHASE_ACK(bytebuff);

				if (response.Result == 0) 
				{
					string tempResult = string.Empty;
					// The array is indexed by eRESOURCE_TYPE cast to int. Slots 1–4 receive the
					// food, iron, oil and silver differences, and every other slot stays 0, so the
					// loops below skip it.
					Int64[] resource = new Int64[6];
					resource[1] = response.ResultAsset.Food - NrTSingleton<User>.Instance.Food;
					resource[2] = response.ResultAsset.Iron - NrTSingleton<User>.Instance.Iron;
					resource[3] = response.ResultAsset.Oil - NrTSingleton<User>.Instance.Oil;
					resource[4] = response.ResultAsset.Silver - NrTSingleton<User>.Instance.Silver;

					for (GameDefine.eRESOURCE_TYPE i = GameDefine.eRESOURCE_TYPE.FOOD; i <= GameDefine.eRESOURCE_TYPE.GOLD; ++i) 
					{
						if (resource[(int)i] != 0) 
						{ 
							Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find((int)i);
							// Entries are appended back to back into one string with no separator.
							// The "+" is literal text placed before the number.
							tempResult += string.Format("{0} : +{1}", NTextManager.Instance.GetText(itemInfo.Name), resource[(int)i]);
						}						
					}
					if (!string.IsNullOrEmpty(tempResult))
					{
						PopUpAlarmDlg popUiForm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						if (popUiForm != null)
						{
							// Set is called once for each nonzero resource, each time with the
							// whole combined text and that resource's icon name.
							for (GameDefine.eRESOURCE_TYPE i = GameDefine.eRESOURCE_TYPE.FOOD; i <= GameDefine.eRESOURCE_TYPE.GOLD; ++i)
							{
								if (resource[(int)i] != 0)
								{
									Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find((int)i);
									if (itemInfo == null) continue;

									string tempString = string.Empty;
									if (i == GameDefine.eRESOURCE_TYPE.FOOD) tempString = "icon_resource_bread";
									else if (i == GameDefine.eRESOURCE_TYPE.STEEL) tempString = "icon_resource_iron";
									else if (i == GameDefine.eRESOURCE_TYPE.WOOD) tempString = "icon_resource_wood";
									else if (i == GameDefine.eRESOURCE_TYPE.SILVER) tempString = "icon_resource_silver";
									else if (i == GameDefine.eRESOURCE_TYPE.GOLD) tempString = "icon_resource_gold";
									popUiForm.Set(tempResult, tempString, UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
								}
							}
						}
					}
					// Local totals are replaced only after the differences and the popup text have
					// been built from the old values.
					NrTSingleton<User>.Instance.Food = response.ResultAsset.Food;
					NrTSingleton<User>.Instance.Oil   = response.ResultAsset.Oil;
					NrTSingleton<User>.Instance.Iron   = response.ResultAsset.Iron;
					NrTSingleton<User>.Instance.Silver = response.ResultAsset.Silver;
					NrTSingleton<User>.Instance.Gold = (Int32)response.ResultAsset.Gold;

					MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
					if (mainTopDlg != null)
					{
						mainTopDlg.UpdateData();
					}

					//상태 강제 업뎃
					PurchaseResourceDlg PRD = UIFormManager.Instance.GetUIForm<PurchaseResourceDlg>("PurchaseResourceDlg", "UI Root");
					// This runs only for an active and enabled dialog. Passing its own _state to
					// SetState re-applies the current state after the grid data changes.
					if( PRD != null && PRD.isActiveAndEnabled )
					{
						PRD.UpdateGridData();
						PRD.SetState(PRD._state);
					}

					UIFormManager.Instance.Refresh(false);
				}
				else if (response.Result == 6064)
				{
					// The click sound is played with FORCE before the capacity limit message
					// opens.
					AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_Click", AudioManager.ePlayType.FORCE);

					//창고 용량 모자라니 업그레이드하라 메시지 네트웍 노란색으로 처리
					MessageBoxDlg.Open_ResourceCapacityLimit();
				}
				else if (response.Result == 23)
				{
					// Result 23 opens the re-login message box instead of the generic error
					// handler.
					MessageBoxDlg.OpenReLogin();
				}
				else
				{
					//신개념 에러
					ErrorNetworkHandler.OnError(response.Result);
				}
				return;
			}
		}

		/// <summary>
		/// If the reply carries a payment key, its bytes are converted to a string and passed to
		/// LorrorixShop.DelRestorePaymentKey. An empty key does nothing.
		/// </summary>
		public static void GS_COMPLETE_PAYMENTKEY_ACK(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_COMPLETE_PAYMENTKEY_ACK> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMPLETE_PAYMENTKEY_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_COMPLETE_PAYMENTKEY_ACK response = PROTOCOL.FLATBUFFERS.GS_COMPLETE_PAYMENTKEY_ACK.GetRootAsGS_COMPLETE_PAYMENTKEY_ACK(bytebuff);
				if (response.PaymentKeyLength > 0) 
				{
					string PaymentKey = TKString.BytesString(response.GetPaymentKeyBytes());
					LorrorixShop.DelRestorePaymentKey(PaymentKey);
				}
			}
		}

		/// <summary>
		/// Parses the market info reply and returns, and the using block then disposes the pooled
		/// packet.
		/// </summary>
		public static void GS_MARKET_INFO_ACK(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MARKET_INFO_ACK> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MARKET_INFO_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_MARKET_INFO_ACK response = PROTOCOL.FLATBUFFERS.GS_MARKET_INFO_ACK.GetRootAsGS_MARKET_INFO_ACK(bytebuff);
				return;
			}
		}

		/// <summary>
		/// Gold shop purchase notice. The loading spinner is turned off first, so it is hidden even
		/// on the early error returns. On success it copies the assets, refreshes open item, top
		/// and gold-store dialogs and shows a popup chosen by item kind.
		/// </summary>
		public static void GS_SHOP_GOLD_PURCHASE_NFY(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_SHOP_GOLD_PURCHASE_NFY> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_SHOP_GOLD_PURCHASE_NFY>())
			{

				// 서버에서 처리하는 동안 로딩스핀 꺼준다.
				PublicUIMethod.ShowLoadingSpin(false);

				// 첨 보내는 요청 제품의 번호.( TB_GOLD_SHOP.xml)
				// ShopItemKey , ShopItemID 같은 것.
				// 아이템 획득 정보.
				PROTOCOL.FLATBUFFERS.GS_SHOP_GOLD_PURCHASE_NFY response = PROTOCOL.FLATBUFFERS.GS_SHOP_GOLD_PURCHASE_NFY.GetRootAsGS_SHOP_GOLD_PURCHASE_NFY(bytebuff);

				// Result 6064 shows the capacity limit message. Any other nonzero result returns
				// silently.
				if (response.Result == 6064 )
				{
					// {필요한 자원}이 모자랍니다.
					// 6064
					MessageBoxDlg.Open_ResourceCapacityLimit();
					return;
				}
				else if (response.Result != 0)
				{
					return;
				}

				// Assets are copied only when the notice includes ResultAsset. Otherwise the local
				// totals are left as they are.
				if (response.ResultAsset != null)
				{
					NrTSingleton<User>.Instance.Food = response.ResultAsset.Food;
					NrTSingleton<User>.Instance.Oil = response.ResultAsset.Oil;
					NrTSingleton<User>.Instance.Iron = response.ResultAsset.Iron;
					NrTSingleton<User>.Instance.Silver = response.ResultAsset.Silver;
					NrTSingleton<User>.Instance.Gold = (Int32)response.ResultAsset.Gold;
				}

				// 획득.
				MainItemDlg MainItem = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
				if (null != MainItem && MainItem.Visible)
				{
					MainItem.AckAddItem();
				}

				MainTopDlg mainTopDlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
				if (mainTopDlg != null)
				{
					mainTopDlg.UpdateData();
				}

				StoreGoldDlg storeGoldDlg = UIFormManager.Instance.FindUIForm<StoreGoldDlg>("StoreGoldDlg");
				if (null != storeGoldDlg && storeGoldDlg.Visible)
				{
					storeGoldDlg.UpdateData();
				}
				
				Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(response.ItemKind);
				if (itemInfo != null)
				{
					// Popup alarm message.
					if (itemInfo.Kind < 1000000 && itemInfo.Kind > 1803)
					{
						string tempStr = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_CONFIRM_BUY_GOLD"),
											PublicUIMethod.ThousandSeparateString(itemInfo.Value2));
						PopUpAlarmDlg popUiForm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						popUiForm.Set(tempStr, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					// 쥬얼리 구매 팝업.
					else if ( itemInfo.Kind >= 1000000 )
					{
						if ( response.ShopItemID > 0)
						{
							PopUpAlarmDlg popUiForm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							popUiForm.Set(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_SUCCESS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Stores the server's purchased-gold total in GoldShop, then refreshes StoreGoldDlg only
		/// if it exists and is visible. A nonzero result changes nothing except turning off the
		/// spinner.
		/// </summary>
		public static void GS_SHOP_GOLD_PURCHASE_INFO_NFY(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_SHOP_GOLD_PURCHASE_INFO_NFY> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_SHOP_GOLD_PURCHASE_INFO_NFY>())
			{
				// 서버에서 처리하는 동안 로딩스핀 꺼준다.
				PublicUIMethod.ShowLoadingSpin(false);

				PROTOCOL.FLATBUFFERS.GS_SHOP_GOLD_PURCHASE_INFO_NFY response = PROTOCOL.FLATBUFFERS.GS_SHOP_GOLD_PURCHASE_INFO_NFY.GetRootAsGS_SHOP_GOLD_PURCHASE_INFO_NFY(bytebuff);

				if (response.Result == 0)
				{
					// Total Buying Gold.
					NrTSingleton<User>.Instance.GoldShop.PurchaseGoldTotal = response.PurchaseGoldTotal;

					if ( null != UIFormManager.Instance.FindUIForm<StoreGoldDlg>("StoreGoldDlg") )
					{
						StoreGoldDlg DlgUI = UIFormManager.Instance.GetUIForm<StoreGoldDlg>("StoreGoldDlg", "UI Root");
						if( DlgUI.Visible ) {
							DlgUI.UpdateData();
						}
					}
				}
				return;
			}
		}
		/// <summary>
		/// Stamina purchase reply. On success it sets gold and stamina from the server, shows the
		/// stamina gained and refreshes the top bar, the stamina and lord dialogs and the resource
		/// display. Failures go to the error handler, the re-login box or a generic error message.
		/// </summary>
		public static void GS_SHOP_STAMINA_PURCHASE_ACK(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_SHOP_STAMINA_PURCHASE_ACK> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_SHOP_STAMINA_PURCHASE_ACK>())
			{
				// 서버에서 처리하는 동안 로딩스핀 꺼준다.
				PublicUIMethod.ShowLoadingSpin(false);

				PROTOCOL.FLATBUFFERS.GS_SHOP_STAMINA_PURCHASE_ACK response = PROTOCOL.FLATBUFFERS.GS_SHOP_STAMINA_PURCHASE_ACK.GetRootAsGS_SHOP_STAMINA_PURCHASE_ACK(bytebuff);

				if (response.Result == 0)
				{

                    string tempResult = string.Empty;

                    if( !string.IsNullOrEmpty( tempResult ))
                    {
                        PopUpAlarmDlg popUiForm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        if (popUiForm != null)
						{
							popUiForm.Add(tempResult, "Round_Alarm", "Atlas_Common", false);
						}
                    }

					// Gold Amount.
					NrTSingleton<User>.Instance.Gold = (Int32)response.Gold;
					
					// Current stamina set.
					NrTSingleton<User>.Instance.LORD.SetStamina(response.Stamina);

					// The popup appears only when StaminaAdd is positive, and its text is
					// formatted with that amount.
					if (response.StaminaAdd > 0)
					{
						PopUpAlarmDlg popUiForm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						popUiForm.Set( string.Format(NTextManager.Instance.GetText("UI_SHOP_BUY_MESSAGE_STAMINA"), response.StaminaAdd), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}

					if ( null != UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg") )
					{
						MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
						if ( mainTopDlg != null ) {
							mainTopDlg.UpdateLordStamina();
						}
					}

					// 스테미나 구매 다이얼로그
					if ( null != UIFormManager.Instance.FindUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg") )
					{
						PurchaseStaminaDlg purchaseStaminaDlg = UIFormManager.Instance.GetUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root");
						if ( purchaseStaminaDlg != null && purchaseStaminaDlg.isActiveAndEnabled ) {
							purchaseStaminaDlg.UpdateData();
							// ChangeGold is called only for a positive GoldSub, and only after
							// UpdateData.
							if( response.GoldSub > 0 ) {
								purchaseStaminaDlg.ChangeGold( response.GoldSub );
							}
						}
					}

					if (null != UIFormManager.Instance.FindUIForm<LordInfoDlg>("LordInfoDlg"))
					{
						LordInfoDlg LordInfoDlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
						if (null != LordInfoDlg)
						{
							LordInfoDlg.Refresh();
						}
					}//if

					// The general resource and UI refreshes run after the dialog updates above.
					PublicUIMethod.UpdateResources();
					UIFormManager.Instance.Refresh(false);
				}
				else
				{
					// Codes 8–12, 14 and 6096 all go to the network error handler, and 23 opens
					// the re-login box. Any other code shows the system error text with the
					// numeric Result.
					if (response.Result >= 8 && response.Result <= 12 || response.Result == 14 )
					{
						ErrorNetworkHandler.OnError(response.Result);
					}
					else if( response.Result == 6096 )
					{
						ErrorNetworkHandler.OnError(response.Result);
					}
					else if( response.Result == 23 )
					{
						// 로그인 점검.
						MessageBoxDlg.OpenReLogin();
					}
					else
					{
						//시스템 에러 출력
						MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						
						if ( dlg != null )
						{
							dlg.Set(string.Empty, string.Format("{0} : {1}", NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST"), response.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
							dlg.Open();
						}
					}
				}
			}
		}

		/// <summary>
		/// Guild battle report reply. The report is always added to the guild first. When UseUIMenu
		/// is true, the handler shows either a peace message or the report dialog. The bottom bar
		/// is updated in every case.
		/// </summary>
		public static void GS_GUILD_BATTLE_REPORT_ACK(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_ACK> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_ACK response = PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_ACK.GetRootAsGS_GUILD_BATTLE_REPORT_ACK(bytebuff);

				NrTSingleton<GuildManager>.Instance.GetGuild().AddBattleReport(response);

				if(response.UseUIMenu == true) 
				{
					// Page 0 with zero reports means there is nothing to list, so a peace popup is
					// shown instead of the dialog.
					if(response.CurPageNum == 0 && response.BattleReportNum == 0)
					{
						PopUpAlarmDlg popUiForm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						if (popUiForm != null)
						{
							popUiForm.Set(NTextManager.Instance.GetText("UI_GUILD_PEACE_SITUATION_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
					}
					else
					{
						GuildSituationReportDlg DlgUI = UIFormManager.Instance.GetUIForm<GuildSituationReportDlg>("GuildSituationReportDlg", "UI Root");
						DlgUI.SetMaxPage(response.MaxPageNum);
						// The maximum page is always set, but the report list is filled only for a
						// page number above 0, and then the dialog is opened.
						if(response.CurPageNum > 0)
							DlgUI.SetBattleReportList(response.CurPageNum, response.MaxPageNum, response.BattleReportNum);

						DlgUI.Open();
					}
				}

				// 하단 UI 갱신(현재 방어 진행 수 갱신)
				if(null != UIFormManager.Instance.FindUIForm<MainBottomDlg>(string.Empty)) {
					MainBottomDlg bottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>();
					// A UnityEngine.Object converts to false when it is null or destroyed, so
					// UpdateRallyAssemble runs only on a live dialog.
					if (bottomDlg)
						bottomDlg.UpdateRallyAssemble();
				}
			}
		}

		/// <summary>
		/// Guild invite user list reply. Each SEARCH_USER entry becomes a
		/// GridItem_GuildInviteUserInfo, and GuildInvitationDlg is opened. IsSearch equal to 1
		/// sends the list as a search result, and any other value sends it as a paged list.
		/// </summary>
		public static void GS_GUILD_INVITE_USER_LIST_ACK(ByteBuffer bytebuff) {
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_USER_LIST_ACK> ack = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_USER_LIST_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_USER_LIST_ACK response = PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_USER_LIST_ACK.GetRootAsGS_GUILD_INVITE_USER_LIST_ACK(bytebuff);

				List<object> data = new List<object>();
				// When UserListNum is 0 the list stays empty, but the dialog is still opened and
				// filled with it.
				for (int i = 0; i < response.UserListNum; ++i)
				{
					PROTOCOL.FLATBUFFERS.SEARCH_USER userData = response.GetUserList(i);

					GridItem_GuildInviteUserInfo item = new GridItem_GuildInviteUserInfo(
						TKString.BytesStringDiscard0(userData.GetUserNameBytes()),
						userData.UserID, userData.UserImg,
						userData.UserPower,
						true,
						userData.CastleLevel,
						TKString.BytesString(userData.GetProfilePathBytes())
						);

					data.Add(item);
				}

				GuildInvitationDlg dlg = UIFormManager.Instance.OpenUIForm<GuildInvitationDlg>("GuildInvitationDlg", "UI Root", true);

				if( response.IsSearch == 1 ) {
					dlg.SetGuildDetailInfo(data);
				}
				else 
				{
					dlg.SetGuildInfoList(response.CurPageNum, response.MaxPageNum, response.UserListNum, data);
				}
			}
		}
	}
}
