/*
 * Handles a group of incoming FlatBuffers packets: daily and season events, timed item use on the
 * field, veteran positions, free gold, ship renaming, equipment reforging, guild buffs, shop
 * hours, premium stacking and guild thank-you mail. Each public handler takes a ByteBuffer, reads
 * its root table into a packet taken from a PacketPool that the using declaration disposes when
 * the method returns, then writes the values into NrTSingleton managers and updates any UI form
 * that is currently found. Most handlers update the singleton state before they touch the UI, so a
 * refreshed dialog reads the new values. The packAsk methods build request tables on the shared
 * NFlatBufferBuilder.FBB and return the result boxed as object. The UIOpenError helpers open a
 * PopUpAlarmDlg with a fixed error text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FlatBuffers;
using UnityEngine;
using NDream;
using EVENT;
using Assets.Scripts.Network.WAS;
using GameLogic.Field;
using ValtaNix;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using DEFINE;
using Datas;
using Vector2 = UnityEngine.Vector2;
using VECTOR2 = PROTOCOL.FLATBUFFERS.VECTOR2;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{
		/// <summary>
		/// Maps int keys to FlatBuffer receive handlers; it starts out null, so any reader has to
		/// handle the unset case.
		/// </summary>
		public static Dictionary<int, RecvHandler_forFlatBuffer> _forFlatBuffer_Items = null;

		private static StringBuilder localstr = new StringBuilder(128);




		#region 진행이벤트

		/// <summary>
		/// Walks the ItemAdd vector three times: first to credit the inventory, then to build a
		/// reward text, then to fill the reward dialog. Event point and reward step are stored
		/// first, so the UI refreshes at the end read the new values.
		/// </summary>
		public static void GS_DAILY_EVENT_POINT_REWARD_SET_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_DAILY_EVENT_POINT_REWARD_SET_ACK> packetPool = new PacketPool<GS_DAILY_EVENT_POINT_REWARD_SET_ACK>();
			GS_DAILY_EVENT_POINT_REWARD_SET_ACK rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK = global::PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_POINT_REWARD_SET_ACK.GetRootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK(bytebuff, packetPool.NewPacket());
			// The EventManager fields are written only when the singleton exists; the item and UI
			// steps run either way.
			if (NrTSingleton<EventManager>.Instance != null)
			{
				NrTSingleton<EventManager>.Instance.dailyEventPoint = rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.DailyPointClient;
				NrTSingleton<EventManager>.Instance.dailyEventRewardStep = rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.RewardStep;
			}
			for (int i = 0; i < rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.ItemAddLength; i++)
			{
				ITEM addedItem = rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.GetItemAdd(i);
				if (addedItem != null)
				{
					// The packet counts go to AddItemNum here, whereas the rename and reforge
					// handlers pass ItemCur or ItemTotal to SetItemNum.
					NrTSingleton<Inventory>.Instance.AddItemNum(addedItem.ItemKind, addedItem.ItemNum);
				}
			}
			StringBuilder stringBuilder = new StringBuilder();
			// Stays null unless item 0 resolves to an ItemInfoData. Example: with items [A, B]
			// where A has no item info, the text becomes ", B x n" and firstItemInfo stays null,
			// so no popup is shown.
			ItemInfoData firstItemInfo = null;
			for (int j = 0; j < rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.ItemAddLength; j++)
			{
				ITEM addedItem = rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.GetItemAdd(j);
				if (addedItem == null)
				{
					continue;
				}
				ItemInfoData addedItemInfo = ItemInfo.Find(addedItem.ItemKind);
				if (addedItemInfo != null)
				{
					// The format text receives the localized item name and the added count.
					string append = string.Format(NTextManager.Instance.GetText("UI_SHOP_BUY_CONFIRM_RESOURCE_NAME_FORMAT"), NTextManager.Instance.GetText(addedItemInfo.Name), addedItem.ItemNum);
					// Only the entry at index 0 opens the text without a separator; every later
					// resolved entry is prefixed with ", ".
					if (j == 0)
					{
						firstItemInfo = addedItemInfo;
						stringBuilder.Append(append);
					}
					else
					{
						stringBuilder.Append($", {append}");
					}
				}
			}
			// The completion alarm and the reward dialog need both a non-empty text and a resolved
			// first item.
			if (stringBuilder.Length > 0 && firstItemInfo != null)
			{
				global::PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_COMPLET"), null, global::UICom_AlarmInfo.ALARM_TYPE.NONE, null);
				PopUpQuestRewardDlg popUpQuestRewardDlg = UIFormManager.Instance.FindUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg");
				if (popUpQuestRewardDlg == null)
				{
					// Falls back to GetUIForm under "UI Root" when FindUIForm finds no dialog.
					popUpQuestRewardDlg = UIFormManager.Instance.GetUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg", "UI Root");
				}
				if (popUpQuestRewardDlg != null)
				{
					// Unlike the text loop, this pass lists every non-null item, including items
					// with no ItemInfoData.
					for (int k = 0; k < rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.ItemAddLength; k++)
					{
						ITEM addedItem = rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.GetItemAdd(k);
						if (addedItem != null)
						{
							popUpQuestRewardDlg.AddRewardListByItemKind(addedItem.ItemKind, addedItem.ItemNum);
						}
					}
				}
			}
			// Both event dialogs are refreshed only when they are already found, so a closed
			// dialog is left alone.
			EventDetailDailyDlg eventDetailDailyDlg = UIFormManager.Instance.FindUIForm<EventDetailDailyDlg>("EventDetailDailyDlg");
			if (eventDetailDailyDlg != null)
			{
				eventDetailDailyDlg.DailyEventSliderUpdate();
			}
			EventListDlg eventListDlg = UIFormManager.Instance.FindUIForm<EventListDlg>("EventListDlg");
			if (eventListDlg != null)
			{
				eventListDlg.DailyEventRewardStepUpdate(rootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK.RewardStep);
			}
		}

		/// <summary>
		/// Passes the whole parsed table to EventManager, with no result check in this handler.
		/// </summary>
		public static void GS_SEASON_EVENT_LIST_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_SEASON_EVENT_LIST_ACK> packetPool = new PacketPool<GS_SEASON_EVENT_LIST_ACK>();
			GS_SEASON_EVENT_LIST_ACK rootAsGS_SEASON_EVENT_LIST_ACK = global::PROTOCOL.FLATBUFFERS.GS_SEASON_EVENT_LIST_ACK.GetRootAsGS_SEASON_EVENT_LIST_ACK(bytebuff, packetPool.NewPacket());
			NrTSingleton<EventManager>.Instance.ServerGet_GS_SEASON_EVENT_LIST_ACK(rootAsGS_SEASON_EVENT_LIST_ACK);
		}

		public static void GS_SEASON_EVENT_DETAIL_INFO_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_SEASON_EVENT_DETAIL_INFO_ACK> packetPool = new PacketPool<GS_SEASON_EVENT_DETAIL_INFO_ACK>();
			GS_SEASON_EVENT_DETAIL_INFO_ACK rootAsGS_SEASON_EVENT_DETAIL_INFO_ACK = global::PROTOCOL.FLATBUFFERS.GS_SEASON_EVENT_DETAIL_INFO_ACK.GetRootAsGS_SEASON_EVENT_DETAIL_INFO_ACK(bytebuff, packetPool.NewPacket());
			// Detail data is forwarded only when IsHave is set; otherwise the packet changes
			// nothing.
			if (rootAsGS_SEASON_EVENT_DETAIL_INFO_ACK.IsHave)
			{
				NrTSingleton<EventManager>.Instance.Get_GS_SEASON_EVENT_DETAIL_INFO_ACK(rootAsGS_SEASON_EVENT_DETAIL_INFO_ACK);
			}
		}

		#endregion

		/// <summary>
		/// Shows a timed-item-use effect and a tooltip on the field object at the packet's cell.
		/// The packet is ignored unless the main stage is "FieldStage" and an object exists at
		/// PosX, PosY.
		/// </summary>
		public static void GS_ITEM_PERIOD_USE_NFY(ByteBuffer bytebuff)
		{
			using PacketPool<GS_ITEM_PERIOD_USE_NFY> packetPool = new PacketPool<GS_ITEM_PERIOD_USE_NFY>();
			GS_ITEM_PERIOD_USE_NFY rootAsGS_ITEM_PERIOD_USE_NFY = global::PROTOCOL.FLATBUFFERS.GS_ITEM_PERIOD_USE_NFY.GetRootAsGS_ITEM_PERIOD_USE_NFY(bytebuff, packetPool.NewPacket());
			if (!GameMain.Instance.mainStage.Equals("FieldStage"))
			{
				return;
			}
			FieldObject fieldObject = FieldMapManager.Get(FieldType.FIELD).fManager.GetFieldObject(rootAsGS_ITEM_PERIOD_USE_NFY.PosX, rootAsGS_ITEM_PERIOD_USE_NFY.PosY);
			if (null == fieldObject)
			{
				return;
			}
			fieldObject._AttachItemPeriodUsingEffect();
			StringBuilder stringBuilder = new StringBuilder();
			// Joins the instruction texts with ";". Unknown kinds are skipped without adding a
			// separator: kinds [a, unknown, c] give "a;c", while [a, b, unknown] give "a;b;",
			// because the separator after b is added before the unknown last entry is checked.
			for (int i = 0; i < rootAsGS_ITEM_PERIOD_USE_NFY.ItemKindLength; i++)
			{
				ItemInfoData itemInfoData = ItemInfo.Find(rootAsGS_ITEM_PERIOD_USE_NFY.GetItemKind(i));
				if (itemInfoData == null)
				{
					continue;
				}
				// For an empire NPC building, Instruction2 is appended as it is; for any other
				// building it is first passed through NTextManager.GetText.
				if (!fieldObject.foBuild.IsEmpireNPC)
				{
					stringBuilder.Append(NTextManager.Instance.GetText(itemInfoData.Instruction2));
				}
				else
				{
					stringBuilder.Append(itemInfoData.Instruction2);
				}
				if (i + 1 < rootAsGS_ITEM_PERIOD_USE_NFY.ItemKindLength)
				{
					stringBuilder.Append(";");
				}
			}
			NrTSingleton<AIToolTip>.Instance.Add(rootAsGS_ITEM_PERIOD_USE_NFY.PosX, rootAsGS_ITEM_PERIOD_USE_NFY.PosY, stringBuilder.ToString());
			// The info refresh runs after the tooltip is queued.
			fieldObject._UpdateInfo();
		}

		/// <summary>
		/// Converts each packet VECTOR2 to a Unity Vector2 and hands the list, with Result and
		/// NextDurationTime, to the scene's FieldMapContoller.
		/// </summary>
		public static void GS_VETERAN_LIST_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_VETERAN_LIST_ACK> packetPool = new PacketPool<GS_VETERAN_LIST_ACK>();
			GS_VETERAN_LIST_ACK rootAsGS_VETERAN_LIST_ACK = global::PROTOCOL.FLATBUFFERS.GS_VETERAN_LIST_ACK.GetRootAsGS_VETERAN_LIST_ACK(bytebuff, packetPool.NewPacket());
			List<Vector2> positions = new List<Vector2>();
			for (int i = 0; i < rootAsGS_VETERAN_LIST_ACK.PositionLength; i++)
			{
				VECTOR2 position = rootAsGS_VETERAN_LIST_ACK.GetPosition(i);
				positions.Add(new Vector2(position.XPos, position.YPos));
			}
			// FindObjectOfType searches the loaded scene; with no controller present the positions
			// are dropped.
			FieldMapContoller fieldMapContoller = UnityEngine.Object.FindObjectOfType<FieldMapContoller>();
			if (fieldMapContoller != null)
			{
				fieldMapContoller.UpdateVeteranInfo(rootAsGS_VETERAN_LIST_ACK.Result, rootAsGS_VETERAN_LIST_ACK.NextDurationTime, positions);
			}
		}

		

		/// <summary>
		/// A Result of 0 returns at once and leaves the rewarded time unchanged.
		/// </summary>
		public static void GS_SEASON_EVENT_FREE_GOLD_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_SEASON_EVENT_FREE_GOLD_ACK> packetPool = new PacketPool<GS_SEASON_EVENT_FREE_GOLD_ACK>();
			GS_SEASON_EVENT_FREE_GOLD_ACK rootAsGS_SEASON_EVENT_FREE_GOLD_ACK = global::PROTOCOL.FLATBUFFERS.GS_SEASON_EVENT_FREE_GOLD_ACK.GetRootAsGS_SEASON_EVENT_FREE_GOLD_ACK(bytebuff, packetPool.NewPacket());
			if (rootAsGS_SEASON_EVENT_FREE_GOLD_ACK.Result == 0)
			{
				return;
			}
			// For a non-zero Result, the wrong-request alarm appears when the user still reports
			// the free item as claimable; the rewarded time is stored in both cases.
			if (NrTSingleton<User>.Instance.IsCanRewardSeasonEventFreeItem())
			{
				PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST"));
			}
			NrTSingleton<User>.Instance.SeasonEventFreeItemRewardedTime = rootAsGS_SEASON_EVENT_FREE_GOLD_ACK.RewardedTime;
		}

		/// <summary>
		/// Applies a ship rename: gold and the item stock are set from the totals in the packet,
		/// then the name is applied, a tracking event is sent and a completion message is shown.
		/// </summary>
		public static void GS_SHIP_NAME_CHANGE_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_SHIP_NAME_CHANGE_ACK> packetPool = new PacketPool<GS_SHIP_NAME_CHANGE_ACK>();
			GS_SHIP_NAME_CHANGE_ACK rootAsGS_SHIP_NAME_CHANGE_ACK = global::PROTOCOL.FLATBUFFERS.GS_SHIP_NAME_CHANGE_ACK.GetRootAsGS_SHIP_NAME_CHANGE_ACK(bytebuff, packetPool.NewPacket());
			NrTSingleton<User>.Instance.Gold = rootAsGS_SHIP_NAME_CHANGE_ACK.GoldCur;
			// The item total is applied only when ItemCur is present and has a positive ItemKind.
			if (rootAsGS_SHIP_NAME_CHANGE_ACK.ItemCur != null && rootAsGS_SHIP_NAME_CHANGE_ACK.ItemCur.ItemKind > 0)
			{
				NrTSingleton<Inventory>.Instance.SetItemNum(rootAsGS_SHIP_NAME_CHANGE_ACK.ItemCur.ItemKind, rootAsGS_SHIP_NAME_CHANGE_ACK.ItemCur.ItemNum);
			}
			// When ShipNameLength is 0, the empty string is what gets passed to ChangeShipName and
			// formatted into the message.
			string empty = string.Empty;
			if (rootAsGS_SHIP_NAME_CHANGE_ACK.ShipNameLength > 0)
			{
				empty = global::TKString.BytesString(rootAsGS_SHIP_NAME_CHANGE_ACK.GetShipNameBytes());
			}
			NrTSingleton<User>.Instance.ChangeShipName(rootAsGS_SHIP_NAME_CHANGE_ACK.ShipID, empty);
			Dictionary<string, string> eventValues = new Dictionary<string, string>();
			eventValues.Add("game", "gw");
			// Sends the rich event "Username_Registration" with the single pair game = gw.
			AppsFlyer.trackRichEvent("Username_Registration", eventValues);
			PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_MESSAGE_COMPLETE"), empty));
		}

		/// <summary>
		/// Builds a cave unit request on the shared builder, keyed by the current user's UID.
		/// </summary>
		private static object packAsk_GS_CAVE_UNIT_GET_REQ()
		{
			return global::PROTOCOL.FLATBUFFERS.GS_CAVE_UNIT_GET_REQ.CreateGS_CAVE_UNIT_GET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
		}

		/// <summary>
		/// Builds a trade city request on the shared builder with the fixed argument 1.
		/// </summary>
		private static object packAsk_GS_TRADECITY_GET_REQ()
		{
			return global::PROTOCOL.FLATBUFFERS.GS_TRADECITY_GET_REQ.CreateGS_TRADECITY_GET_REQ(NFlatBufferBuilder.FBB, 1);
		}

		private static object packAsk_GS_GUILD_INFO_REQ()
		{
			// Builds a guild info request for the user's GUILDID, with both boolean arguments set
			// to true.
			return global::PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_REQ.CreateGS_GUILD_INFO_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, true, true);
		}

		private static void On_802_ERROR(string msg, Assets.Scripts.Network.WAS.WebRequestError errorcode)
		{
		}

		private static void Warning_802_2(string msg)
		{
		}

		/// <summary>
		/// Puts the main UI back in its FREE state.
		/// </summary>
		private static void OnError_Main()
		{
			PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		}

		/// <summary>
		/// Each UIOpenError helper opens PopUpAlarmDlg under "UI Root" and sets a text key with the
		/// same icon, alarm type and atlas. _3, _4 and _7 show the same key, and so do _5 and _8.
		/// </summary>
		private static void UIOpenError_PopUpAlarmDlg_1()
		{
			ValtaNix.NTextManager instance = ValtaNix.NTextManager.Instance;
			PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(instance.GetText("ERROR_ASSAULT_BLOCK_FAILED"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		private static void UIOpenError_PopUpAlarmDlg_2()
		{
			ValtaNix.NTextManager instance = ValtaNix.NTextManager.Instance;
			PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		private static object packAsk_GS_WAREHOUSE_ITEM_GET_REQ()
		{
			// Builds a warehouse item request with the argument 0L.
			return global::PROTOCOL.FLATBUFFERS.GS_WAREHOUSE_ITEM_GET_REQ.CreateGS_WAREHOUSE_ITEM_GET_REQ(NFlatBufferBuilder.FBB, 0L);
		}

		private static void UIOpenError_PopUpAlarmDlg_3()
		{
			ValtaNix.NTextManager instance = ValtaNix.NTextManager.Instance;
			PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(instance.GetText("ERROR_CANT_MOVE_FLEET"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		private static void UIOpenError_PopUpAlarmDlg_4()
		{
			ValtaNix.NTextManager instance = ValtaNix.NTextManager.Instance;
			PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(instance.GetText("ERROR_CANT_MOVE_FLEET"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		private static void UIOpenError_PopUpAlarmDlg_5()
		{
			ValtaNix.NTextManager instance = ValtaNix.NTextManager.Instance;
			PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_TARGET"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		private static void UIOpenError_PopUpAlarmDlg_6()
		{
			ValtaNix.NTextManager instance = ValtaNix.NTextManager.Instance;
			PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(instance.GetText("ERROR_CARRIER_NOT_ENOUGH_DURABILITY"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		private static void UIOpenError_PopUpAlarmDlg_7()
		{
			ValtaNix.NTextManager instance = ValtaNix.NTextManager.Instance;
			PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(instance.GetText("ERROR_CANT_MOVE_FLEET"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		private static void UIOpenError_PopUpAlarmDlg_8()
		{
			ValtaNix.NTextManager instance = ValtaNix.NTextManager.Instance;
			PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_TARGET"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		/// <summary>
		/// Handles the reforge data reply. The loading spinner is hidden before the result is
		/// checked, so it closes on success and on error alike.
		/// </summary>
		public static void GS_EQUIPMENT_REFORGE_DATA_GET_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_EQUIPMENT_REFORGE_DATA_GET_ACK> packetPool = new PacketPool<GS_EQUIPMENT_REFORGE_DATA_GET_ACK>();
			GS_EQUIPMENT_REFORGE_DATA_GET_ACK rootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK = global::PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_DATA_GET_ACK.GetRootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK(bytebuff, packetPool.NewPacket());
			PublicUIMethod.ShowLoadingSpin(false);
			// On success the reforge buff is cached only when present. The dialog is then fetched
			// with GetUIForm rather than FindUIForm, moved to Step_2 and handed the reply.
			if (rootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK.Result == 0)
			{
				if (rootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK.ReforgeBuff != null)
				{
					NrTSingleton<EquipEnchantManager>.Instance.Add(rootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK.EquipID, new EquipEnchantManager.EquipReforgeBuff(rootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK.ReforgeBuff));
				}
				Popup_equip popup_equip = global::UIFormManager.Instance.GetUIForm<Popup_equip>("Popup_equip", "UI Root");
				if (popup_equip != null)
				{
					popup_equip.SetStep(Popup_equip.Step.Step_2);
					popup_equip.EnhanceController.Ack(rootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK);
				}
			}
			else if (rootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK.Result > 0)
			{
				// Positive results go to the shared error handler; negative results are ignored
				// without a message.
				ErrorNetworkHandler.OnError(rootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK.Result);
			}
		}

		/// <summary>
		/// Applies a reforge result: it updates the material stock, the stored equipment and its
		/// buff, then shows the before/after comparison in Popup_equip if that dialog is visible.
		/// </summary>
		public static void GS_EQUIPMENT_REFORGE_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_EQUIPMENT_REFORGE_ACK> packetPool = new PacketPool<GS_EQUIPMENT_REFORGE_ACK>();
			GS_EQUIPMENT_REFORGE_ACK rootAsGS_EQUIPMENT_REFORGE_ACK = global::PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_ACK.GetRootAsGS_EQUIPMENT_REFORGE_ACK(bytebuff, packetPool.NewPacket());
			PublicUIMethod.ShowLoadingSpin(false);
			if (rootAsGS_EQUIPMENT_REFORGE_ACK.Result == 0)
			{
				if (rootAsGS_EQUIPMENT_REFORGE_ACK.ItemTotal != null && rootAsGS_EQUIPMENT_REFORGE_ACK.ItemTotal.ItemKind > 0)
				{
					NrTSingleton<Inventory>.Instance.SetItemNum(rootAsGS_EQUIPMENT_REFORGE_ACK.ItemTotal.ItemKind, rootAsGS_EQUIPMENT_REFORGE_ACK.ItemTotal.ItemNum);
				}
				EQUIPMENT_INFO equipment = NrTSingleton<Inventory>.Instance.GetEquipment(rootAsGS_EQUIPMENT_REFORGE_ACK.Equip.Id);
				// The copy is taken before equipment.Set, so it keeps the values from before the
				// packet is applied; only its grade is then replaced with BeforeGrade for the
				// comparison.
				EQUIPMENT_INFO beforeReforge = equipment.Clone();
				beforeReforge._grade = (short)rootAsGS_EQUIPMENT_REFORGE_ACK.BeforeGrade;
				equipment.Set(rootAsGS_EQUIPMENT_REFORGE_ACK.Equip);
				NrTSingleton<Inventory>.Instance.SetEquipment(equipment);
				// The equipment is read back after SetEquipment; when the lookup returns null, an
				// error is logged and the buff and UI steps are skipped.
				EQUIPMENT_INFO storedEquipment = NrTSingleton<Inventory>.Instance.GetEquipment(rootAsGS_EQUIPMENT_REFORGE_ACK.Equip.Id);
				if (storedEquipment == null)
				{
					WDebug.FLogError($"GS_EQUIPMENT_STATE_UPDATE_ACK(equipInfo == null) : {rootAsGS_EQUIPMENT_REFORGE_ACK.Equip.Id}");
					return;
				}
				NrTSingleton<Inventory>.Instance.SetEquipmentState(storedEquipment, Inventory.EQUIPMENT_STATE.NORMAL);
				// Unlike the data reply, this handler adds the reforge buff without checking
				// ReforgeBuff for null.
				NrTSingleton<EquipEnchantManager>.Instance.Add(rootAsGS_EQUIPMENT_REFORGE_ACK.Equip.Id, new EquipEnchantManager.EquipReforgeBuff(rootAsGS_EQUIPMENT_REFORGE_ACK.ReforgeBuff));
				Popup_equip popup_equip = global::UIFormManager.Instance.FindUIForm<Popup_equip>("Popup_equip");
				// The effect flag is set before Ack and SetEquipReforgeInfo, and all three calls
				// run only while the dialog is visible.
				if (popup_equip != null && popup_equip.Visible)
				{
					popup_equip.SetStep(Popup_equip.Step.Step_2);
					popup_equip.EnhanceController.SetIsReforgeEffect(true);
					popup_equip.EnhanceController.Ack(rootAsGS_EQUIPMENT_REFORGE_ACK);
					popup_equip.EnhanceController.SetEquipReforgeInfo(equipment, beforeReforge, rootAsGS_EQUIPMENT_REFORGE_ACK.MaxGrade, rootAsGS_EQUIPMENT_REFORGE_ACK.StepNumber, rootAsGS_EQUIPMENT_REFORGE_ACK.StepNumberMax);
				}
			}
			else if (rootAsGS_EQUIPMENT_REFORGE_ACK.Result > 0 && rootAsGS_EQUIPMENT_REFORGE_ACK.Result != 6037)
			{
				ErrorNetworkHandler.OnError(rootAsGS_EQUIPMENT_REFORGE_ACK.Result);
			}
		}

		/// <summary>
		/// Applies building repair HP only when the result is 0 and the packet's GuildID matches
		/// the guild the user belongs to.
		/// </summary>
		public static void GS_GUILD_BUFF_REPAIR_BUILD_NFY(ByteBuffer bytebuff)
		{
			using PacketPool<GS_GUILD_BUFF_REPAIR_BUILD_NFY> packetPool = new PacketPool<GS_GUILD_BUFF_REPAIR_BUILD_NFY>();
			GS_GUILD_BUFF_REPAIR_BUILD_NFY rootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY = global::PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_REPAIR_BUILD_NFY.GetRootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY(bytebuff, packetPool.NewPacket());
			if (rootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY.Result == 0 && NrTSingleton<User>.Instance.HasGuild() && NrTSingleton<User>.Instance.GUILDID == rootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY.GuildID)
			{
				for (int i = 0; i < rootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY.RepairInfoLength; i++)
				{
					FIELD_OBJECT_REPAIR_INFO repairInfo = rootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY.GetRepairInfo(i);
					if (repairInfo == null)
					{
						continue;
					}
					// Entries with no guild building for their FieldObjectID are skipped. For a
					// found building, the cached HP is updated even if no field object is
					// currently at its cell.
					FIELD_GUILD_INFO buildInfoFromFieldObjectID = global::NrTSingleton<GuildManager>.Instance.GetBuildInfoFromFieldObjectID(repairInfo.FieldObjectID);
					if (buildInfoFromFieldObjectID == null)
					{
						continue;
					}
					buildInfoFromFieldObjectID.HP = repairInfo.UpdateHP;
					FieldObject fieldObject = FieldMapManager.Get(FieldType.FIELD).fManager.GetFieldObject(buildInfoFromFieldObjectID.Cell_X, buildInfoFromFieldObjectID.Cell_Y);
					if (null != fieldObject)
					{
						// Keeps the visible object's durability equal to the cached HP before the
						// repair button is rebuilt from that cached info.
						fieldObject.foBuild.durability = repairInfo.UpdateHP;
						fieldObject.Set_GuildBuildingRepairBtn(buildInfoFromFieldObjectID);
					}
				}
			}
		}

		/// <summary>
		/// Records a guild buff as territory work: an existing work entry only gets its complete
		/// time moved to ExpireTime, and an unknown WorkID creates a new entry.
		/// </summary>
		public static void GS_GUILD_BUFF_WORK_NFY(ByteBuffer bytebuff)
		{
			using PacketPool<GS_GUILD_BUFF_WORK_NFY> packetPool = new PacketPool<GS_GUILD_BUFF_WORK_NFY>();
			GS_GUILD_BUFF_WORK_NFY rootAsGS_GUILD_BUFF_WORK_NFY = global::PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_WORK_NFY.GetRootAsGS_GUILD_BUFF_WORK_NFY(bytebuff, packetPool.NewPacket());
			if (rootAsGS_GUILD_BUFF_WORK_NFY.Result == 0)
			{
				WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(rootAsGS_GUILD_BUFF_WORK_NFY.WorkID);
				if (workInfo != null)
				{
					workInfo.COMPLETETIME = rootAsGS_GUILD_BUFF_WORK_NFY.ExpireTime;
				}
				else
				{
					WORK_INFO buffWork = new WORK_INFO();
					buffWork.IDX = rootAsGS_GUILD_BUFF_WORK_NFY.WorkID;
					// The cast to byte keeps only the low 8 bits of CommandType.
					buffWork.COMMANDTYPE = (byte)rootAsGS_GUILD_BUFF_WORK_NFY.CommandType;
					buffWork.STARTTIME = rootAsGS_GUILD_BUFF_WORK_NFY.StartTime;
					buffWork.COMPLETETIME = rootAsGS_GUILD_BUFF_WORK_NFY.ExpireTime;
					buffWork.KIND = rootAsGS_GUILD_BUFF_WORK_NFY.BuffKind;
					NrTSingleton<Territory>.Instance.AddWorkData(buffWork);
					NrTSingleton<Territory>.Instance.AddWorkInstant(buffWork.IDX);
					// Only a newly created work whose BuffKind equals 23018 is also passed to
					// SetRadarsWork; updating an existing entry skips this call.
					if (rootAsGS_GUILD_BUFF_WORK_NFY.BuffKind == 23018)
					{
						NrTSingleton<GuildManager>.Instance.SetRadarsWork(buffWork);
					}
				}
				// Runs for both new and existing work, so the active buff list and the ship stats
				// follow every successful notify.
				NrTSingleton<User>.Instance.AddGuildActiveBuff(rootAsGS_GUILD_BUFF_WORK_NFY.BuffKind, rootAsGS_GUILD_BUFF_WORK_NFY.BuffLevel, rootAsGS_GUILD_BUFF_WORK_NFY.ExpireTime);
				NrTSingleton<User>.Instance.RefreshShipStat();
			}
		}

		/// <summary>
		/// Stores the shop's daily opening window and the castle level it requires, then marks the
		/// data as received.
		/// </summary>
		public static void GS_SHOP_OPEN_TIME_NFY(ByteBuffer bytebuff)
		{
			using PacketPool<GS_SHOP_OPEN_TIME_NFY> packetPool = new PacketPool<GS_SHOP_OPEN_TIME_NFY>();
			GS_SHOP_OPEN_TIME_NFY rootAsGS_SHOP_OPEN_TIME_NFY = global::PROTOCOL.FLATBUFFERS.GS_SHOP_OPEN_TIME_NFY.GetRootAsGS_SHOP_OPEN_TIME_NFY(bytebuff, packetPool.NewPacket());
			string startTime = global::TKString.BytesString(rootAsGS_SHOP_OPEN_TIME_NFY.GetStartTimeBytes());
			string endTime = global::TKString.BytesString(rootAsGS_SHOP_OPEN_TIME_NFY.GetEndTimeBytes());
			// Each time string is prefixed with 1970-01-01, so only the time of day carries
			// meaning. If parsing fails, TryParse writes DateTime.MinValue into the User field.
			DateTime.TryParse($"1970-01-01 {startTime}", out NrTSingleton<User>.Instance.ShopOpenStartTime);
			DateTime.TryParse($"1970-01-01 {endTime}", out NrTSingleton<User>.Instance.ShopOpenEndTime);
			NrTSingleton<User>.Instance.ShopOpenCastleLevel = rootAsGS_SHOP_OPEN_TIME_NFY.CastleLevel;
			// The flag is set even when either time fails to parse.
			NrTSingleton<User>.Instance.IsShopOpenDataGet = true;
		}

		public static void GS_PREMIUM_GET_NFY(ByteBuffer bytebuff)
		{
			using PacketPool<GS_PREMIUM_GET_NFY> packetPool = new PacketPool<GS_PREMIUM_GET_NFY>();
			GS_PREMIUM_GET_NFY rootAsGS_PREMIUM_GET_NFY = global::PROTOCOL.FLATBUFFERS.GS_PREMIUM_GET_NFY.GetRootAsGS_PREMIUM_GET_NFY(bytebuff, packetPool.NewPacket());
			int stackingPoint = rootAsGS_PREMIUM_GET_NFY.StackingPoint;
			int rewardGroup = rootAsGS_PREMIUM_GET_NFY.RewardGroup;
			// The stacking point and reward group go to MonthlyAmountInfo together in a single
			// call.
			NrTSingleton<User>.Instance.MonthlyAmountInfo.SetStackingInfo(stackingPoint, rewardGroup);
		}

		/// <summary>
		/// On a successful thank-you mail reply, shows a confirmation, changes the matching notice
		/// mail's type, and refreshes the mail list if it shows notices.
		/// </summary>
		public static void GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK(ByteBuffer bytebuff)
		{
			using PacketPool<GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK> packetPool = new PacketPool<GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK>();
			GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK rootAsGS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK = global::PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK.GetRootAsGS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK(bytebuff, packetPool.NewPacket());
			if (rootAsGS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK.Result == 0)
			{
				global::PopUpAlarmDlg popUpAlarmDlg = global::UIFormManager.Instance.OpenUIForm<global::PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_MAIL_COMRADESHIP_WEEK_REPLY_COMPLETE"), "Round_Alarm", global::UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
				// A MailID of 0 or less skips the mailbox update; the confirmation has already
				// been shown.
				if (rootAsGS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK.MailID > 0)
				{
					IMailTitle mailTitle = NrTSingleton<User>.Instance.mailBox.GetMailTitle(GameDefine.eMAIL_CATEGORY.NOTICE, rootAsGS_GUILD_MEMBER_COMRADESHIP_THANKS_MAIL_ACK.MailID);
					if (mailTitle != null)
					{
						mailTitle.ChangeMailType(GameDefine.eMAIL_TYPE.GUILD_MEMBER_COMRADESHIP_THANKS);
					}
				}
				MailListDlg mailListDlg = global::UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
				// The list is refreshed only while its category is NOTICE or ALL, because those
				// are the categories that can show the changed notice mail.
				if (mailListDlg != null && (mailListDlg.Category == GameDefine.eMAIL_CATEGORY.NOTICE || mailListDlg.Category == GameDefine.eMAIL_CATEGORY.ALL))
				{
					mailListDlg.Refresh();
				}
			}
		}


	}
}
