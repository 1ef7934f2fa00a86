/*
 * Handles server replies to work commands: carrier upgrade, equipment craft, building extend,
 * gambling and hospital treatment. Each handler reads a FlatBuffers root from the incoming buffer
 * into a pooled packet object and copies the server's resource totals into User.Instance. On
 * Result 0 it fills a WORK_INFO, registers it with Territory through AddWorkData and then
 * AddWorkInstant, updates inventory counts and refreshes the work UI. Nonzero results go through a
 * switch that either opens a specific alarm popup or calls ErrorNetworkHandler.OnError, and every
 * branch returns, so controller updates and the tutorial step run only after success. The extend
 * and hospital handlers also have overloads that take an already parsed ack.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using DG.Tweening;
using FlatBuffers;
using System;
using System.Reflection;
using UnityEngine;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

namespace PROTOCOL
{
internal partial class NrReceiveGame
{
	/// <summary>
	/// Handles the carrier upgrade reply. acvAction is a lambda so both branches apply the same
	/// resource snapshot from the ack. On success it runs after the cost items are synced; on
	/// failure it runs before the switch, so resources are updated even when the command is
	/// rejected.
	/// </summary>
	static public void GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(ByteBuffer bytebuff)
	{
		// The pooled packet is scoped to this block, and acvAction is invoked only inside it, so
		// reading ack fields from the lambda stays within the block.
		using (PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK>())
		{
			PROTOCOL.FLATBUFFERS.GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.GetRootAsGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(bytebuff, packetPool.NewPacket());

			Action acvAction = () =>
			{
				User.Instance.Food = ack.Food;
				User.Instance.Oil = ack.Oil;
				User.Instance.Iron = ack.Iron;
				User.Instance.Silver = ack.Silver;
				User.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			};

			// The controller is looked up before Result is checked, and it may be null. Both later
			// uses are guarded against null.
			TerritoryCarrierController carrierContoller = TerritoryController.Instance.GetCarrierController(ack.TARGETIDX);

			// Failure paths return before this object is used, so only the success branch fills
			// it.
			WORK_INFO work_info = new WORK_INFO();

			if (ack.Result == 0)
			{
				work_info.IDX = ack.WORKIDX;
				work_info.UID = User.Instance.UID;
				work_info.COMMANDTYPE = (byte)ack.CommandType;
				work_info.STARTTIME = ack.StartTime;
				work_info.COMPLETETIME = ack.CompleteTime;
				work_info.TARGET_IDX = ack.TARGETIDX;
				// For this command, SHIP_ID and TARGET_IDX carry the same index.
				work_info.SHIP_ID = ack.TARGETIDX;
				work_info.COUNT = ack.Cnt;
				work_info.KIND = ack.CarrierKind;
				// Value[0] holds the carrier level and Value[1] holds the carrier position index,
				// which SetUpgrade later receives with the rest of the work.
				work_info.Value[0] = ack.CarrierLevel;
				work_info.Value[1] = ack.CarrierPosIndex;
				// The work is added as data first and then by its IDX, so the index must be set
				// before either call.
				Territory.Instance.AddWorkData(work_info);
				Territory.Instance.AddWorkInstant(work_info.IDX);

				for (int i = 0; i < ack.CostItemLength; ++i)
				{
					// Item kinds below 1000 log a toast before the count is set; kinds from 1000
					// up are only updated.
					if (ack.GetCostItem(i).ItemKind < 1000)
					{
						Inventory.Instance.LogToast(ack.GetCostItem(i).ItemKind, ack.GetCostItem(i).ItemNum, "GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK");
					}
					Inventory.Instance.SetItem(ack.GetCostItem(i).ItemKind, ack.GetCostItem(i).ItemNum);
				}
				acvAction();
				Territory.Instance.WorkStateShowUI();
			}
			else
			{
				acvAction();
				// Every case returns, so the controller, headup and tutorial code after this
				// if/else runs only when Result is 0.
				switch (ack.Result)
				{
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 14:
					case 18:
					case 19:
					case 6068: // 하나의 공장에 2개 이상의 생산 작업을 할 수 없습니다.
					case 6070: // 커맨드 요청 중에는 다른 커맨드를 요청할 수 없습니다.
					case 6111: // 하나의 포메이션장에서만 공방 작업을 할 수 있습니다.
					case 6112: // 배치된 부대가 없습니다.
					case 6113: // 수송 부대 수와 배치된 부대 수가 다릅니다.
					case 6114: // 190 수송선 개조는 2개 이상의 작업을 수행할 수 없습니다.
					case 6059: // 수송선 개조는 건물당 5개까지 할 수 있습니다.
					case 6060: // 수송선 생산 건설 작업이 이미 진행 중입니다.
					{
						ErrorNetworkHandler.OnError(ack.Result);
						return;
					}
					// This code opens the research-incomplete alarm instead of going through the
					// generic error handler.
					case 6310:
						{
							PopUpAlarmDlg researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
							researchIncompleteAlarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

							return;
						}

					default:
					{
						ErrorNetworkHandler.OnError(ack.Result);
						return;
					}
				}
			}

			if (carrierContoller != null)
			{
				// The controller receives the same work_info that was registered with Territory.
				carrierContoller.SetUpgrade(work_info);
			}

			// The 3D headup is created only in TerritoryStage, attached to the carrier's game
			// object. If InstantiateUIForm3D returns null, the step is skipped.
			if(GameMain.Instance.mainStage.Equals("TerritoryStage") && carrierContoller != null)
			{
				CarrierHeadupDlg headupDlg = UIFormManager.Instance.InstantiateUIForm3D<CarrierHeadupDlg>("HeadupDlg", carrierContoller.gameObject);

				if (headupDlg != null)
				{
					headupDlg.territoryCarrierContoller = carrierContoller;
					headupDlg.SetControl();
				}
			}

			// The tutorial key is the command type as a decimal string; for example, a CommandType
			// of 7 gives "7".
			TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)ack.CommandType).ToString());
		}
	}

	/// <summary>
	/// Handles the equipment craft reply. On success it registers the work, syncs the deleted item,
	/// shows the work UI and applies resources. It then updates the target building and industry
	/// dialog, clears the tutorial step and subtracts material items locally.
	/// </summary>
	static public void GS_COMMAND_EQUIPMENT_CRAFT_ACK(ByteBuffer bytebuff)
	{
		using (PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_EQUIPMENT_CRAFT_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_EQUIPMENT_CRAFT_ACK>())
		{
			PROTOCOL.FLATBUFFERS.GS_COMMAND_EQUIPMENT_CRAFT_ACK ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_EQUIPMENT_CRAFT_ACK.GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_ACK(bytebuff, packetPool.NewPacket());

			Action acvAction = () =>
			{
				User.Instance.Food = ack.Food;
				User.Instance.Oil = ack.Oil;
				User.Instance.Iron = ack.Iron;
				User.Instance.Silver = ack.Silver;
				User.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			};
			WORK_INFO work_info = new WORK_INFO();

			if (ack.Result == 0)
			{
				work_info.IDX = ack.WORKIDX;
				work_info.UID = User.Instance.UID;
				work_info.COMMANDTYPE = (byte)ack.CommandType;
				work_info.STARTTIME = ack.StartTime;
				work_info.COMPLETETIME = ack.CompleteTime;
				work_info.TARGET_IDX = ack.TARGETIDX;
				work_info.COUNT = ack.Cnt;
				work_info.KIND = ack.Kind;
				work_info.Value[0] = ack.Level;
				work_info.Value[1] = ack.Value2;

				Territory.Instance.AddWorkData(work_info);
				Territory.Instance.AddWorkInstant(work_info.IDX);

				// A DeleteItemKind of 0 means there is no item to sync. Kinds below 1000 also get
				// a toast.
				if (ack.DeleteItemKind != 0)
				{
					if (ack.DeleteItemKind < 1000)
					{
						Inventory.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_EQUIPMENT_CRAFT_ACK");
					}
					Inventory.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
				}

				Territory.Instance.WorkStateShowUI();
				acvAction();


				// Value[0] is replaced by Value1 after the Territory registration calls, which
				// were given Level. From here, the building controller and dialog see Value1.
				work_info.Value[0] = ack.Value1;
				work_info.Value[1] = ack.Value2;

				TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx(ack.TARGETIDX);
				if (buildingController != null)
				{
					buildingController.SetWorking(work_info);
					IndustryDlg_new industryDlg = UIFormManager.Instance.FindUIForm<IndustryDlg_new>("IndustryDlg_new");
					// The dialog is refreshed only if it is found and visible, and it skips its
					// open/close tween. It reads the building's own workInfo rather than the local
					// work_info, together with OptionCount.
					if (null != industryDlg && industryDlg.Visible)
					{
						industryDlg.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
						industryDlg.SetWorkState(buildingController.BuildingData.workInfo, ack.OptionCount);
					}
				}
			}
			else
			{
				switch (ack.Result)
				{
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 14:
					case 18:
					case 19:
					case 6068: // 하나의 공장에 2개 이상의 생산 작업을 할 수 없습니다.
					case 6070: // 커맨드 요청 중에는 다른 커맨드를 요청할 수 없습니다.
					case 6111: // 하나의 포메이션장에서만 공방 작업을 할 수 있습니다.
					case 6112: // 배치된 부대가 없습니다.
					case 6113: // 수송 부대 수와 배치된 부대 수가 다릅니다.
					case 6114: // 190 수송선 개조는 2개 이상의 작업을 수행할 수 없습니다.
					case 6059: // 수송선 개조는 건물당 5개까지 할 수 있습니다.
					case 6060: // 수송선 생산 건설 작업이 이미 진행 중입니다.
					{
						ErrorNetworkHandler.OnError(ack.Result);
						return;
					}
					// Both this code and 6122 open a localized alarm popup instead of using the
					// generic handler.
					case 6063: // 연구실이 없습니다. 
						{
							PopUpAlarmDlg researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
							researchIncompleteAlarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						}
						return;
					case 6122: // 배치된 슬롯이 없습니다. 
						{
							PopUpAlarmDlg noEmptyPlateAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
							noEmptyPlateAlarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						}
						return;
					default:
					{
						ErrorNetworkHandler.OnError(ack.Result);
						return;
					}
				}
			}
			// This is reached only on success, because every failure case returns. The tutorial
			// step is cleared before the materials are subtracted.
			TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)ack.CommandType).ToString());

			// 성공했다면 재료 아이템을 차감시켜 줌.
			{
				if (ack.Result == 0)
				{
					// Each material is subtracted from the locally held count and written back;
					// for example, holding 10 and using 3 calls SetItemNum(kind, 7). A missing
					// item is logged and skipped, and the remaining materials are still processed.
					for (int i = 0; i < ack.MaterialSubLength; i++)
					{
						var material = ack.GetMaterialSub(i);
						var item = Inventory.Instance.GetItem(material.ItemKind);
						if (item == null)
						{
							NDream.WDebug.FLogError("Item is Missing. GS_COMMAND_EQUIPMENT_CRAFT_ACK");
							continue;
						}

						item.num -= material.ItemNum;
						Inventory.Instance.SetItemNum(material.ItemKind, item.num);
					}
				}
			}
		}
	}

	/// <summary>
	/// Parses the buffer and delegates to the ack overload within the pool's scope.
	/// </summary>
	static public void GS_COMMAND_EXTEND_ACK(ByteBuffer bytebuff)
	{
		using (PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_EXTEND_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_EXTEND_ACK>())
		{
			PROTOCOL.FLATBUFFERS.GS_COMMAND_EXTEND_ACK ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_EXTEND_ACK.GetRootAsGS_COMMAND_EXTEND_ACK(bytebuff, packetPool.NewPacket());
			GS_COMMAND_EXTEND_ACK(ack);
		}
	}

	/// <summary>
	/// Handles the building extend reply. The command type is fixed to COMMAND_TYPE_CASTLE_EXTEND
	/// rather than read from the ack. acvAction also writes the deleted item's count when the kind
	/// is positive and the count is zero or more, so a count of 0 is written, but a kind of 0 or a
	/// negative count is skipped.
	/// </summary>
	static public void GS_COMMAND_EXTEND_ACK(PROTOCOL.FLATBUFFERS.GS_COMMAND_EXTEND_ACK ack)
	{
		Action acvAction = () =>
		{
			User.Instance.Food = ack.Food;
			User.Instance.Oil = ack.Oil;
			User.Instance.Iron = ack.Iron;
			User.Instance.Silver = ack.Silver;
			User.Instance.Gold = ack.Gold;
			PublicUIMethod.UpdateResources();

			if (0 < ack.DeleteItemKind && 0 <= ack.CurItemCnt)
			{
				Inventory.Instance.SetItemNum(ack.DeleteItemKind, ack.CurItemCnt);
			}
		};

		WORK_INFO work_info = new WORK_INFO();
		if (ack.Result == 0)
		{
			work_info.IDX = ack.WORKIDX;
			work_info.UID = User.Instance.UID;
			work_info.COMMANDTYPE = (byte)WorkCommandType.COMMAND_TYPE_CASTLE_EXTEND;
			work_info.STARTTIME = ack.StartTime;
			work_info.COMPLETETIME = ack.CompleteTime;
			work_info.TARGET_IDX = ack.TARGETIDX;
			work_info.COUNT = ack.Cnt;
			work_info.KIND = ack.Kind;
			work_info.Value[0] = ack.Level;
			work_info.Value[1] = ack.Value2;

			Territory.Instance.AddWorkData(work_info);
			Territory.Instance.AddWorkInstant(work_info.IDX);

			// The work slot index comes from Value[1] (the ack's Value2), cast to int.
			Territory.Instance.SetWorkToWorkSlot((int)work_info.Value[1], work_info);

			Territory.Instance.WorkStateShowUI();

			acvAction();
		}
		else
		{
			// Resources and the deleted item are synced before the error switch, so a rejected
			// extend still applies the server's totals.
			acvAction();
			// Any other nonzero result goes to the generic error handler and returns before the
			// building refresh and the tutorial step below.
			switch (ack.Result)
			{
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 14:
				case 18:
				case 19:
				case 6068: // 하나의 공장에 2개 이상의 생산 작업을 할 수 없습니다.
				case 6070: // 커맨드 요청 중에는 다른 커맨드를 요청할 수 없습니다.
				case 6111: // 하나의 포메이션장에서만 공방 작업을 할 수 있습니다.
				case 6112: // 배치된 부대가 없습니다.
				case 6113: // 수송 부대 수와 배치된 부대 수가 다릅니다.
				case 6114: // 190 수송선 개조는 2개 이상의 작업을 수행할 수 없습니다.
				case 6059: // 수송선 개조는 건물당 5개까지 할 수 있습니다.
				case 6060: // 수송선 생산 건설 작업이 이미 진행 중입니다.
				{
					ErrorNetworkHandler.OnError(ack.Result);
					return;
				}
				case 6063: // 연구실이 없습니다. 
					{
						PopUpAlarmDlg researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
						researchIncompleteAlarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
					}
					return;
				case 6122: // 배치된 슬롯이 없습니다. 
					{
						PopUpAlarmDlg noEmptyPlateAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
						noEmptyPlateAlarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
					}
					return;
				default:
				{
					ErrorNetworkHandler.OnError(ack.Result);
					return;
				}
			}
		}

		// This runs only on success. Value[0] becomes Value1, which is used as the level to look
		// up BuildingInfo for this building kind.
		TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx(ack.TARGETIDX);
		if (buildingController != null)
		{
			work_info.Value[0] = ack.Value1;

			Datas.BuildingInfoData nextbuilding = Datas.BuildingInfo.Find(buildingController.BuildingData.kind, (int)ack.Value1);

			// SetUpgrade and the kind-specific handling run only if that level exists in
			// BuildingInfo. ShowHeadupDlg(false) runs regardless whenever the controller exists.
			if(nextbuilding != null)
			{
				buildingController.SetUpgrade(work_info);

				// Unity does not call Update on a disabled or inactive behaviour, so it is called
				// once by hand to apply the upgrade state.
				if (buildingController.isActiveAndEnabled == false)
					buildingController.Update();

				if (buildingController.BuildingData.kind == BuildingKind.BUILDING_ARMY)
				{
					BuildingStateDeco stateobj = buildingController.gameObject.GetComponentInChildren<BuildingStateDeco>();
					if (stateobj != null)
					{
						stateobj.SetNormalStateDeco();
					}
				}
				else if (buildingController.BuildingData.kind == BuildingKind.BUILDING_CASTLE)
				{
					// The level callback gets Value[0], while the logged event reads
					// BuildingData.Level at this point.
					buildingController._LevelChangeCallback((int)work_info.Value[0]);
					InAppEventLogger.Instance.LogAppEvent(LogEventType.Castle_Level_Start, new LogCastleLevelInfo(buildingController.BuildingData.Level));
				}
				else if (buildingController.BuildingData.kind == BuildingKind.BUILDING_INTELVITALSPACE)
				{
					UnderBunkerDlg underBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg");
					if (underBunkerDlg != null)
					{
						underBunkerDlg.ClearBuildingState();
					}
					// Clears the bunker dialog's building state if the dialog exists, then
					// requests squadron data for the cave ship position. The dock branch instead
					// requests position 0.
					User.Instance.Send_GS_SQUADRON_GET_REQ(Datas.ConstInfo.CaveShipPositionindex);

				}
				else if (buildingController.BuildingData.kind == BuildingKind.BUILDING_DOCK)
				{
					User.Instance.Send_GS_SQUADRON_GET_REQ(0);
				}
			}
			buildingController.ShowHeadupDlg(false);
		}

		// The tutorial key is the fixed extend command type, not a value from the ack.
		TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)WorkCommandType.COMMAND_TYPE_CASTLE_EXTEND).ToString());
	}

	static public void GS_COMMAND_FREE_COMPLETE_ACK(ByteBuffer bytebuff)
	{
	}

	/// <summary>
	/// Handles the gambling work notification. The success branch registers the work and syncs the
	/// deleted item but does not call acvAction; resources are written only in the failure branch.
	/// </summary>
	static public void GS_COMMAND_GAMBLING_TYPE_NFY(ByteBuffer bytebuff)
	{
		using (PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_GAMBLING_TYPE_NFY> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_GAMBLING_TYPE_NFY>())
		{
			PROTOCOL.FLATBUFFERS.GS_COMMAND_GAMBLING_TYPE_NFY ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_GAMBLING_TYPE_NFY.GetRootAsGS_COMMAND_GAMBLING_TYPE_NFY(bytebuff, packetPool.NewPacket());

			Action acvAction = () =>
			{
				User.Instance.Food = ack.Food;
				User.Instance.Oil = ack.Oil;
				User.Instance.Iron = ack.Iron;
				User.Instance.Silver = ack.Silver;
				User.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			};

			WORK_INFO work_info = new WORK_INFO();

			if (ack.Result == 0)
			{
				work_info.IDX = ack.WORKIDX;
				work_info.UID = User.Instance.UID;
				work_info.COMMANDTYPE = (byte)ack.CommandType;
				work_info.STARTTIME = ack.StartTime;
				work_info.COMPLETETIME = ack.CompleteTime;
				work_info.TARGET_IDX = ack.TARGETIDX;
				work_info.COUNT = ack.Cnt;
				work_info.KIND = ack.Kind;
				work_info.Value[0] = ack.Level;
				work_info.Value[1] = ack.Value2;

				Territory.Instance.AddWorkData(work_info);
				Territory.Instance.AddWorkInstant(work_info.IDX);

				if (ack.DeleteItemKind != 0)
				{
					if (ack.DeleteItemKind < 1000)
					{
						Inventory.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_GAMBLING_TYPE_NFY");
					}
					Inventory.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
				}

				Territory.Instance.WorkStateShowUI();
			}
			else
			{
				acvAction();
				switch (ack.Result)
				{
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 14:
					case 18:
					case 19:
					case 6068: // 하나의 공장에 2개 이상의 생산 작업을 할 수 없습니다.
					case 6070: // 커맨드 요청 중에는 다른 커맨드를 요청할 수 없습니다.
					case 6111: // 하나의 포메이션장에서만 공방 작업을 할 수 있습니다.
					case 6112: // 배치된 부대가 없습니다.
					case 6113: // 수송 부대 수와 배치된 부대 수가 다릅니다.
					case 6114: // 190 수송선 개조는 2개 이상의 작업을 수행할 수 없습니다.
					case 6059: // 수송선 개조는 건물당 5개까지 할 수 있습니다.
					case 6060: // 수송선 생산 건설 작업이 이미 진행 중입니다.
					{
						ErrorNetworkHandler.OnError(ack.Result);
						return;

					}
					case 6063: // 연구실이 없습니다. 
						{
							PopUpAlarmDlg researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
							researchIncompleteAlarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						}
						return;
					case 6122: // 배치된 슬롯이 없습니다. 
						{
							PopUpAlarmDlg noEmptyPlateAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
							noEmptyPlateAlarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						}
						return;
					// Result 1 opens a message box with the failure title and the gamble-house
					// text.
					case 1:
						{
							MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_GAMBLEHOUSE_ENOUGH_FREE_CHARGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
						}
						return;
					// Unlike the other handlers, unlisted results here return without calling
					// ErrorNetworkHandler.
					default:
					{
						return;
					}
				}
			}

			TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)ack.CommandType).ToString());
		}
	}

	/// <summary>
	/// Parses the buffer and delegates to the ack overload within the pool's scope.
	/// </summary>
	static public void GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK(ByteBuffer bytebuff)
	{
		using (PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK>())
		{
			PROTOCOL.FLATBUFFERS.GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK.GetRootAsGS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK(bytebuff, packetPool.NewPacket());
			GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK(ack);
		}
	}

	/// <summary>
	/// Handles the hospital treatment reply. Resources are applied at the top, before Result is
	/// checked, so they update on every outcome.
	/// </summary>
	static public void GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK(PROTOCOL.FLATBUFFERS.GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK ack)
	{
		User.Instance.Food = ack.Food;
		User.Instance.Oil = ack.Oil;
		User.Instance.Iron = ack.Iron;
		User.Instance.Silver = ack.Silver;
		User.Instance.Gold = (int)ack.Gold;
		PublicUIMethod.UpdateResources();

		WORK_INFO work_info = new WORK_INFO();

		if (ack.Result == 0)
		{
			work_info.IDX = ack.WORKIDX;
			work_info.UID = User.Instance.UID;
			work_info.COMMANDTYPE = (byte)ack.CommandType;
			work_info.STARTTIME = ack.StartTime;
			work_info.COMPLETETIME = ack.CompleteTime;
			work_info.TARGET_IDX = ack.TARGETIDX;
			work_info.COUNT = ack.Cnt;
			work_info.KIND = ack.Kind;
			work_info.Value[0] = ack.Level;
			work_info.Value[1] = ack.Value2;

			Territory.Instance.AddWorkData(work_info);
			Territory.Instance.AddWorkInstant(work_info.IDX);

			if (ack.DeleteItemKind != 0)
			{
				if (ack.DeleteItemKind < 1000)
				{
					Inventory.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK");
				}
				Inventory.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
			}

			Territory.Instance.WorkStateShowUI();
		}
		else
		{
			// 6075 is checked before the shared switch and shows the troop-full message popup.
			if (ack.Result == 6075)	// 6075 : 진료할 수 있는 병사가 없습니다.
			{
				PopUpAlarmDlg troopFullAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
				troopFullAlarm.Set(NTextManager.Instance.GetText("UI_MEALPLACE_TROOP_FULL_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
				return;
			}

			switch (ack.Result)
			{
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 14:
				case 18:
				case 19:
				case 6068: // 하나의 공장에 2개 이상의 생산 작업을 할 수 없습니다.
				case 6070: // 커맨드 요청 중에는 다른 커맨드를 요청할 수 없습니다.
				case 6111: // 하나의 포메이션장에서만 공방 작업을 할 수 있습니다.
				case 6112: // 배치된 부대가 없습니다.
				case 6113: // 수송 부대 수와 배치된 부대 수가 다릅니다.
				case 6114: // 190 수송선 개조는 2개 이상의 작업을 수행할 수 없습니다.
				case 6059: // 수송선 개조는 건물당 5개까지 할 수 있습니다.
				case 6060: // 수송선 생산 건설 작업이 이미 진행 중입니다.
				{
					ErrorNetworkHandler.OnError(ack.Result);
					return;
				}
				case 6063: // 연구실이 없습니다. 
					{
						PopUpAlarmDlg researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
						researchIncompleteAlarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
					}
					return;
				case 6122: // 배치된 슬롯이 없습니다. 
					{
						PopUpAlarmDlg noEmptyPlateAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
						noEmptyPlateAlarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
					}
					return;
				default:
				{
					ErrorNetworkHandler.OnError(ack.Result);
					return;
				}
			}
		}
		// The kind is forced to BUILDING_HOSPITAL, replacing the ack's Kind, and the controller is
		// found by kind rather than by TARGETIDX.
		work_info.KIND = BuildingKind.BUILDING_HOSPITAL;
		TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind(BuildingKind.BUILDING_HOSPITAL);
		if (buildingController != null)
		{
			// Working state is set only while time remains before CompleteTime, as computed by
			// leftUTCDueDay. The headup is hidden either way.
			if (PublicMethod.leftUTCDueDay(ack.CompleteTime) > 0L)
			{
				buildingController.SetWorking(work_info);
			}
			buildingController.ShowHeadupDlg(false);
		}

		// The dialog is looked up with an empty name and refreshed only if it is found and
		// visible.
		HospitalDlg hospitalDlg = UIFormManager.Instance.FindUIForm<HospitalDlg>("");
		if (null != hospitalDlg && hospitalDlg.Visible)
		{
			hospitalDlg.RefreshGridItem();
		}

		// In FieldStage, the isle selector's headups are refreshed so the field view reflects the
		// new treatment work.
		if (GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			MainFieldSelectDlg fieldSelectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
			if (fieldSelectDlg != null)
			{
				MainFieldSelector_Isle fieldSelector = fieldSelectDlg.GetFieldSelector<MainFieldSelector_Isle>((int)MainFieldSelectDlg.Selector.Isle);
				if (fieldSelector != null)
				{
					fieldSelector.IsleHeadupUpdate(true);
				}
			}
		}
		// This is reached only on success; the tutorial key is the ack's command type as a decimal
		// string.
		TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)ack.CommandType).ToString());
	}
}
}
