/*
 * Helpers for the game packet receiver. They open alarm pop-ups with localized error text, act as
 * message-box callbacks that exit or log out, sort records for lists, and encode request messages
 * on the shared FlatBuffers builder NFlatBufferBuilder.FBB. Two handlers decode bunker
 * acknowledgements and bring the User singleton's ship and squadron lists, the territory's moored
 * ships and any open UnderBunkerDlg up to date. The nested classes each hold one decoded message
 * or value: Apply copies resource totals into the User singleton and then redraws the resource
 * display, and CreateRequest builds a request from the held value when it is called. State is
 * shared through singletons and the one builder, so each request must finish its table before
 * another starts on FBB.
 */
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using RANKING;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{
		/// <summary>
		/// Opens PopUpAlarmDlg under "UI Root" and sets the text for
		/// ERROR_CARRIER_NOT_ENOUGH_DURABILITY with the Round_Alarm and Atlas_Common arguments, no
		/// alarm type and an empty last argument. The other Show…Alarm helpers here pass the same
		/// arguments and differ only in the text key.
		/// </summary>
		private static void ShowCarrierDurabilityAlarm()
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_CARRIER_NOT_ENOUGH_DURABILITY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

		private static void ShowLocationCantMoveAlarmSafe()
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			// Unity's bool test on the form is false for a null or destroyed object, so in that
			// case no text is set and no exception is raised.
			if (popUpAlarmDlg)
			{
				popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
		}

		private static void ShowLocationCantMoveAlarm()
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

		private static void ShowCantMoveFleetAlarm()
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_CANT_MOVE_FLEET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

		private static void ShowTeleportCoolTimeAlarm()
		{
			long value = 0;
			// value starts at 0 and receives whatever the call writes out.
			// PublicMethod.TimeToString turns it into text, which string.Format places into the
			// localized ERROR_TELEPORT_COOLTIME text.
			NrTSingleton<User>.Instance.IsMoveIsleCoolTimeEnable(out value);
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_TELEPORT_COOLTIME"), PublicMethod.TimeToString(value)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

		private static void ShowLocationCantMoveAlarm2()
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

		/// <summary>
		/// The form is loaded under the name "AttackOrganizationDlg" but typed as
		/// AttackOrganizationDlg_Resource. SetUI_Resource takes data first and side second, the
		/// reverse of this method's parameters, and runs only when the form is non-null.
		/// </summary>
		private static void OpenAttackOrganizationResource(GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
		{
			AttackOrganizationDlg_Resource attackOrganizationDlg_Resource = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Resource>("AttackOrganizationDlg", "UI Root", true);
			if (attackOrganizationDlg_Resource != null)
			{
				attackOrganizationDlg_Resource.SetUI_Resource(data, side);
			}
		}

		private static void ShowNotJoinGuildAlarm()
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_JOIN_GUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

		private static void ShowAllianceBaseNotEnoughSpaceAlarm()
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_ALLIANCE_BASE_MOVE_NOT_ENOUGH_SPACE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

		private static void ShowAllianceBaseAlreadyInTerritoryAlarm()
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_ALLIANCE_BASE_MOVE_ALREADY_IN_TERRITORY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

		/// <summary>
		/// Ascending by SlotIndex: for slots 3 and 1, 3.CompareTo(1) is positive, so y (slot 1)
		/// sorts first.
		/// </summary>
		private static int CompareGuildShopSlot(GUILD_SHOP_ITEM_DB x, GUILD_SHOP_ITEM_DB y)
		{
			return x.SlotIndex.CompareTo(y.SlotIndex);
		}

		/// <summary>
		/// Builds the request on the shared builder with its one field set to 0 and returns the
		/// table offset boxed as object.
		/// </summary>
		private static object CreateGuildWorkSupportListRequest()
		{
			return GS_GUILD_WORK_SUPPORT_LIST_REQ.CreateGS_GUILD_WORK_SUPPORT_LIST_REQ(NFlatBufferBuilder.FBB, 0);
		}

		/// <summary>
		/// The pressed button r is ignored, so any answer to the message box exits the game.
		/// </summary>
		private static void OnMessageGameExit1(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.GameExit();
		}

		/// <summary>
		/// Like the other OnMessageLogout callbacks, this ignores which button was pressed and
		/// always logs out.
		/// </summary>
		private static void OnMessageLogout1(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.LogoutGame();
		}

		private static void OnMessageLogout2(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.LogoutGame();
		}

		private static void OnMessageLogout3(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.LogoutGame();
		}

		private static void OnMessageLogout4(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.LogoutGame();
		}

		/// <summary>
		/// The browser target is the localized text of UI_BUTTON_CLIENT_PATCH_GOOGLE_LINK, so the
		/// link comes from text data. The button result r is ignored.
		/// </summary>
		private static void OnMessageOpenPatchLink(ImportantMessageBoxDlg.IMessageCB r)
		{
			GWPlugin.SetBrowserUrl(NTextManager.GetLText("UI_BUTTON_CLIENT_PATCH_GOOGLE_LINK"));
		}

		private static void OnMessageLogout5(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.LogoutGame();
		}

		/// <summary>
		/// Earlier RecvTime comes first: with 100 and 200 the result is -1. Every other pair, equal
		/// times included, gives 1, so this method never returns 0.
		/// </summary>
		private static int CompareTradeRecvTime(ResourceSupportManager.TradeInfo first, ResourceSupportManager.TradeInfo second)
		{
			int result;
			if (first.RecvTime < second.RecvTime)
			{
				result = -1;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Start and End run back to back on the same builder with nothing added between them, so
		/// the request is a table with no fields.
		/// </summary>
		private static object CreateMilitarySupportReceivedListRequest()
		{
			GS_MILSPT_GET_RECEIVED_LIST_REQ.StartGS_MILSPT_GET_RECEIVED_LIST_REQ(NFlatBufferBuilder.FBB);
			return GS_MILSPT_GET_RECEIVED_LIST_REQ.EndGS_MILSPT_GET_RECEIVED_LIST_REQ(NFlatBufferBuilder.FBB);
		}

		/// <summary>
		/// Arguments are swapped for descending order. With l.Value 5 and r.Value 9, 9.CompareTo(5)
		/// is positive, so l sorts after r and 9 comes first.
		/// </summary>
		private static int CompareRankingDescending(RankingInfo l, RankingInfo r)
		{
			return r.Value.CompareTo(l.Value);
		}

		/// <summary>
		/// Refresh is called on the form that OpenUIForm returns, every time the menu is opened.
		/// </summary>
		private static void OpenGuildMenu()
		{
			GuildMenuDlg_new guildMenuDlg_new = UIFormManager.Instance.OpenUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root", true);
			guildMenuDlg_new.Refresh();
		}

		/// <summary>
		/// User.UID is read when the request is built, so this must run after the user's UID has
		/// been set.
		/// </summary>
		private static object CreateHospitalGetRequest()
		{
			return GS_HOSPITAL_GET_REQ.CreateGS_HOSPITAL_GET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
		}

		private static object CreateCarrierHospitalGetRequest()
		{
			// Both UID and CARRIERID are read from the User singleton at build time, so a carrier
			// change before this call changes the request.
			return GS_CARRIER_HOSPITAL_GET_REQ.CreateGS_CARRIER_HOSPITAL_GET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, NrTSingleton<User>.Instance.CARRIERID);
		}

		private static object CreateWarehouseItemGetRequest()
		{
			// The single field is passed as 0L.
			return GS_WAREHOUSE_ITEM_GET_REQ.CreateGS_WAREHOUSE_ITEM_GET_REQ(NFlatBufferBuilder.FBB, 0L);
		}

		/// <summary>
		/// The units in the bunker (asked at the territory's first loading and on entering the
		/// field): each ship and squadron is kept apart at the cave position.
		/// </summary>
		public static void GS_UNIT_BUNKER_LIST_ACK(ByteBuffer bytebuff)
		{
			// FlatBuffers accessors read straight from the buffer by index, so bytebuff must stay
			// unchanged while the loops below run.
			var ack = FLATBUFFERS.GS_UNIT_BUNKER_LIST_ACK.GetRootAsGS_UNIT_BUNKER_LIST_ACK(bytebuff);
			for (int i = 0; i < ack.ShipDataInfoLength; ++i)
			{
				SHIP info = ack.GetShipDataInfo(i);
				// Null entries and ship IDs of 0 or less are skipped, so a zeroed entry adds
				// nothing to the bunker list.
				if (info == null || info.ShipID <= 0)
					continue;
				Ship ship = new Ship();
				// The position argument is always Datas.ConstInfo.CaveShipPositionindex; no
				// position from the message is used for ships.
				ship.SetShipInfo(info.ShipID, info.ShipKind, info.ShipDuarbility, info.ShipGroupID, info.CarrierID, Datas.ConstInfo.CaveShipPositionindex, info.ShipStatus);
				NrTSingleton<User>.Instance.AddBunkerShipInfo(ship);
			}
			for (int i = 0; i < ack.SquadronDataInfoLength; ++i)
			{
				SQUADRON si = ack.GetSquadronDataInfo(i);
				if (si == null || si.SquadronID <= 0)
					continue;
				// The SQUADRON fields go to the Squadron constructor in this exact order. A change
				// to the message schema or the constructor must keep this argument order in step.
				NrTSingleton<User>.Instance.AddBunkerSquadronInfo(new Squadron(si.SquadronID, si.ShipGroupID, si.SquadronPosition, si.SquadronLevel, si.AircraftKind, si.AircraftCount, si.HPRate, si.CarrierID, si.Stamina, si.StaminaStartTime, si.Status, si.CrowdIndex, si.CrowdValue, si.CrowdRate, si.TerritoryDefPos, si.CarrierDefPos));
			}
		}

		/// <summary>
		/// A unit went into the bunker (InsertUnitID, 0 for none) and one came out of it to the
		/// port (TakeOutUnitID, at TakeOutUnitPosIndex): the user's lists swap them, the ship that
		/// came out moors at its dock, and the open bunker screen shows the change.
		/// </summary>
		public static void GS_UNIT_BUNKER_CHANGE_ACK(ByteBuffer bytebuff)
		{
			var ack = FLATBUFFERS.GS_UNIT_BUNKER_CHANGE_ACK.GetRootAsGS_UNIT_BUNKER_CHANGE_ACK(bytebuff);
			// Any result other than OK goes to ErrorNetworkHandler, and the user lists, territory
			// and dialog stay unchanged.
			if (ack.Result != (int)eRESULT.OK)
			{
				ErrorNetworkHandler.OnError(ack.Result);
				return;
			}
			// The dialog is looked up once and is null when the bunker screen is not open; both
			// branches check it before use.
			UnderBunkerDlg dlg = UIFormManager.Instance.FindUIForm<UnderBunkerDlg>("UnderBunkerDlg");
			// Any UnitType other than ship falls through to the squadron branch.
			if (ack.UnitType == (sbyte)DEFINE.GameDefine.eCOMMON_UNIT_TYPE.eCOMMON_UNIT_TYPE_SHIP)
			{
				// If the user's lists reject the swap, the method returns before touching the
				// territory or the dialog, so the scene matches the lists.
				if (!NrTSingleton<User>.Instance.ChangeShipAndBunker(ack.InsertUnitID, ack.TakeOutUnitID, ack.TakeOutUnitPosIndex))
					return;
				// The ship that went in leaves its dock, as GS_SHIP_CAVE_CHANGE_ACK takes it.
				if (ack.InsertUnitID > 0)
				{
					// Order: the ship's scene object returns to the pool, its dummy position is
					// reset, and then the territory record is removed. With InsertUnitID 0 nothing
					// went in, and this block is skipped.
					TerritoryController.Instance.ReleaseToPoolTerritoryObject(ack.InsertUnitID);
					TerritoryController.Instance.InitShipEmptyDummyPosition(ack.InsertUnitID);
					NrTSingleton<Territory>.Instance.RemoveTerritoryShip(ack.InsertUnitID);
				}
				// The ship that came out is built at TakeOutUnitPosIndex with its kind and
				// durability from the message. The three zeros and true are passed as they stand.
				NrTSingleton<Territory>.Instance.MakeTerritoryShip(ack.TakeOutUnitID, ack.TakeOutUnitKind, ack.TakeOutUnitDuarbility, 0, 0, 0, true, ack.TakeOutUnitPosIndex);
				if (dlg != null)
				{
					// The dialog receives both IDs before the ship grid is redrawn from them.
					dlg.recvChangeUnitID(ack.InsertUnitID, ack.TakeOutUnitID);
					dlg.SetChangeShipGridItem();
				}
			}
			else if (NrTSingleton<User>.Instance.ChangeSquadronAndBunker(ack.InsertUnitID, ack.TakeOutUnitID, (short)ack.TakeOutUnitPosIndex) && dlg != null)
			{
				dlg.recvChangeUnitID(ack.InsertUnitID, ack.TakeOutUnitID);
				dlg.SetChangeSquadronGridItem();
			}
		}

		private static void FocusUnderBunker()
		{
			// Looks up the building controller of kind 63. When none exists, neither the camera
			// nor the bunker dialog changes.
			TerritoryBuildingController buildingController_ByKind = TerritoryController.Instance.GetBuildingController_ByKind(63);
			if (buildingController_ByKind != null)
			{
				// The camera target is the building's world position; both true flags are passed
				// as they stand.
				GameCameraController.Instance.SetTargetPos(buildingController_ByKind.transform.position, true, true);
				// If GetUIForm returns null, only the camera moves and no building state is set.
				UnderBunkerDlg bunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
				if (bunkerDlg != null)
				{
					bunkerDlg.SetBuildingState(GameDefine.eCOMMON_UNIT_TYPE.CUT_BUILDING);
				}
			}
		}

		/// <summary>
		/// Same behaviour as OnMessageGameExit1: the button result is ignored.
		/// </summary>
		private static void OnMessageGameExit2(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.GameExit();
		}

		private static void OnMessageGameExit3(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.GameExit();
		}

		private static void OnMessageGameExit4(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.GameExit();
		}

		private static void OnMessageGameExit5(ImportantMessageBoxDlg.IMessageCB r)
		{
			PublicMethod.GameExit();
		}

		private static object CreateGuildListRequest()
		{
			// FlatBuffers requires a vector to be finished before the table that refers to it
			// starts, so both name vectors are created first. Each holds the bytes
			// TKString.StringBytes gives for an empty string.
			VectorOffset masterNameVectorBlock = GS_GUILD_LIST_REQ.CreateMasterNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
			VectorOffset guildNameVectorBlock = GS_GUILD_LIST_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
			// The table takes 1 first, then the two vector offsets, then two zeros, all passed as
			// they stand.
			return GS_GUILD_LIST_REQ.CreateGS_GUILD_LIST_REQ(NFlatBufferBuilder.FBB, 1, masterNameVectorBlock, guildNameVectorBlock, 0, 0);
		}

		private static object CreateBookmarkListGetRequest()
		{
			// An empty table, built the same way as the military support list request.
			GS_BOOKMARK_LIST_GET_REQ.StartGS_BOOKMARK_LIST_GET_REQ(NFlatBufferBuilder.FBB);
			return GS_BOOKMARK_LIST_GET_REQ.EndGS_BOOKMARK_LIST_GET_REQ(NFlatBufferBuilder.FBB);
		}

		private static void WithdrawLogout()
		{
			// The withdraw flag is cleared first, so it is already false while WithdrawLogoutGame
			// runs.
			NrTSingleton<User>.Instance.isUserWithdraw = false;
			PublicMethod.WithdrawLogoutGame();
		}

		private static void OnWithdrawConfirm(ImportantMessageBoxDlg.IMessageCB r)
		{
			// Only the OK button runs Withdraw_Func; any other button closes the box without
			// withdrawing.
			if (r == ImportantMessageBoxDlg.IMessageCB.OK)
			{
				Withdraw_Func();
			}
		}

		private static object CreateMailNewCountGetRequest()
		{
			// An empty table; the message type alone carries the request.
			GS_MAIL_NEW_COUNT_GET_REQ.StartGS_MAIL_NEW_COUNT_GET_REQ(NFlatBufferBuilder.FBB);
			return GS_MAIL_NEW_COUNT_GET_REQ.EndGS_MAIL_NEW_COUNT_GET_REQ(NFlatBufferBuilder.FBB);
		}

		/// <summary>
		/// Holds currentType so the scene position request can be built later from whatever value
		/// the field has then.
		/// </summary>
		private sealed class ScenePositionRequestState
		{
			internal GameDefine.eSCENE_TYPE currentType;

			internal object CreateRequest()
			{
				// The scene type enum is narrowed to short for the message field.
				return GS_SCENE_POSITION_REQ.CreateGS_SCENE_POSITION_REQ(NFlatBufferBuilder.FBB, (short)this.currentType);
			}
		}

		/// <summary>
		/// Holds a carrier repair acknowledgement for Apply to read.
		/// </summary>
		private sealed class CarrierRepairResourceUpdate
		{
			internal GS_CARRIER_REPAIR_ACK ACK;

			/// <summary>
			/// Copies Food, Oil, Iron and Silver into the User singleton; Gold is not set by this
			/// update. UpdateResources runs last so the display reads the new totals.
			/// </summary>
			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ACK.Food;
				NrTSingleton<User>.Instance.Oil = ACK.Oil;
				NrTSingleton<User>.Instance.Iron = ACK.Iron;
				NrTSingleton<User>.Instance.Silver = ACK.Silver;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class AccelerationResourceUpdate
		{
			internal GS_COMMAND_ACCELERATION_ACK ack;

			internal void Apply()
			{
				// Same copy as the other updates, plus Gold, which here is assigned without a
				// cast.
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class CommandResourceUpdate
		{
			internal GS_COMMAND_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				// The (int) cast narrows Gold for User.Gold. If ack.Gold is wider than int, an
				// unchecked conversion wraps values outside int range instead of throwing.
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class ArmyTypeResourceUpdate
		{
			internal GS_COMMAND_ARMY_TYPE_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class BuildResourceUpdate
		{
			internal GS_COMMAND_BUILD_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class BuildMultiResourceUpdate
		{
			internal GS_COMMAND_BUILD_MULTI_NFY nfy;

			/// <summary>
			/// The totals come from a notification message rather than an acknowledgement; the
			/// order of assignment and redraw is the same.
			/// </summary>
			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = nfy.Food;
				NrTSingleton<User>.Instance.Oil = nfy.Oil;
				NrTSingleton<User>.Instance.Iron = nfy.Iron;
				NrTSingleton<User>.Instance.Silver = nfy.Silver;
				NrTSingleton<User>.Instance.Gold = (int)nfy.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class CarrierResourceUpdate
		{
			internal GS_COMMAND_CARRIER_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class CarrierUpgradeResourceUpdate
		{
			internal GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class EquipmentCraftResourceUpdate
		{
			internal GS_COMMAND_EQUIPMENT_CRAFT_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class GamblingResourceUpdate
		{
			internal GS_COMMAND_GAMBLING_TYPE_NFY nfy;

			/// <summary>
			/// Same five-value copy taken from the gambling notification, with Gold narrowed by the
			/// cast.
			/// </summary>
			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = nfy.Food;
				NrTSingleton<User>.Instance.Oil = nfy.Oil;
				NrTSingleton<User>.Instance.Iron = nfy.Iron;
				NrTSingleton<User>.Instance.Silver = nfy.Silver;
				NrTSingleton<User>.Instance.Gold = (int)nfy.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class IsleStatusResourceUpdate
		{
			internal GS_COMMAND_ISLE_STATUS_COMMON_NFY nfy;

			/// <summary>
			/// Same five-value copy taken from the isle status notification.
			/// </summary>
			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = nfy.Food;
				NrTSingleton<User>.Instance.Oil = nfy.Oil;
				NrTSingleton<User>.Instance.Iron = nfy.Iron;
				NrTSingleton<User>.Instance.Silver = nfy.Silver;
				NrTSingleton<User>.Instance.Gold = (int)nfy.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class ItemPeriodUseResourceUpdate
		{
			internal GS_COMMAND_ITEM_PERIOD_USE_NFY ack;

			/// <summary>
			/// The field is named ack but holds a notification; the copy and redraw are the same as
			/// in the other updates.
			/// </summary>
			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class MissileResourceUpdate
		{
			internal GS_COMMAND_MISSILE_TYPE_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class RoyalSocietySkillResourceUpdate
		{
			internal GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				// Gold is assigned without a cast, as in AccelerationResourceUpdate.
				NrTSingleton<User>.Instance.Gold = ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class ShipResourceUpdate
		{
			internal GS_COMMAND_SHIP_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class ShipTypeResourceUpdate
		{
			internal GS_COMMAND_SHIP_TYPE_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		private sealed class SquadronResourceUpdate
		{
			internal GS_COMMAND_SQUADRON_TYPE_ACK ack;

			internal void Apply()
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			}
		}

		/// <summary>
		/// Keeps the field command acknowledgement whose values seed a ship group trade request.
		/// </summary>
		private sealed class ShipGroupTradeRequestState
		{
			internal GS_FIELD_COMMAND_ACK ack;

			internal object CreateRequest()
			{
				// Value1 is narrowed to int and sent with ShipGroupIDX and a trailing 0. The
				// request reads ack at call time, so ack must be set before this is called.
				return GS_SHIPGROUP_TRADE_GET_REQ.CreateGS_SHIPGROUP_TRADE_GET_REQ(NFlatBufferBuilder.FBB, (int)this.ack.Value1, this.ack.ShipGroupIDX, 0);
			}
		}

		/// <summary>
		/// Wraps one GS_FIELD_MOVE_ABLE_CHECK_ACK so it can be passed around and referenced as a
		/// single object, as FieldMoveState.moveCheck does.
		/// </summary>
		private sealed class FieldMoveCheckState
		{
			internal GS_FIELD_MOVE_ABLE_CHECK_ACK ack;
		}

		private sealed partial class FieldMoveState
		{
			internal short x;

			internal short y;

			internal int moveItemKind;

			/// <summary>
			/// Points to the check state holding the move-able check acknowledgement for this move.
			/// </summary>
			internal NrReceiveGame.FieldMoveCheckState moveCheck;
		}
	}
}
