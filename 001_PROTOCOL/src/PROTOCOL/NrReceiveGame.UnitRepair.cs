/*
 * Handles server packets about unit repair and a few user counters on the client. Each public
 * static method decodes a FlatBuffers message from the byte buffer, writes its fields into some of
 * the User, Territory and Inventory singletons, and then refreshes whichever scene controllers and
 * dialogs exist for the current stage. The two acknowledgement handlers share a pattern: a local
 * delegate copies the packet's resource totals into User and redraws the resource display, and it
 * runs on the error path as well as the usual success path. Repair works flow through Territory's
 * work store: the acknowledgements add or update WORK_INFO entries, and the notification removes
 * the entry once the repair ends. Checks against "TerritoryStage" and "FieldStage" gate the
 * scene-object refreshes, while the data stores are updated regardless of stage.
 */
using System;

using FlatBuffers;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using Datas;

using ValtaNix;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {
        //유닛 수리 완료 샹
        public static void GS_UNIT_REPAIR_ACC_ACK(ByteBuffer bytebuff)
        {
            // The pool supplies the table object the packet is read into and is disposed when the
            // using block ends. Packet reads its fields from bytebuff on access, so neither Packet
            // nor the UpdateResource closure should be kept beyond this block.
            using (var pPacketPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACC_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACC_ACK Packet = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACC_ACK.GetRootAsGS_UNIT_REPAIR_ACC_ACK(bytebuff, pPacketPool.NewPacket());
                // Copies the five resource totals from the packet's Asset table into User and
                // redraws the resource UI. It is a closure so that both the success branch and the
                // error branch can run it after their own work.
                Action UpdateResource = delegate()
                {
                    NrTSingleton<User>.Instance.Food = Packet.Asset.Food;
                    NrTSingleton<User>.Instance.Oil = Packet.Asset.Oil;
                    NrTSingleton<User>.Instance.Iron = Packet.Asset.Iron;
                    NrTSingleton<User>.Instance.Silver = Packet.Asset.Silver;
                    NrTSingleton<User>.Instance.Gold = Packet.Asset.Gold;

                    PublicUIMethod.UpdateResources();
                };
                // A Result of 0 takes the success path. Any other value only refreshes resources
                // and routes the code to an error display.
                if (0 == Packet.Result)
                {
                    for (int i = 0; i < Packet.RepairAccListLength; ++i)
                    {
                        PROTOCOL.FLATBUFFERS.UNIT_REPAIR_ACC_INFO ackUnit = Packet.GetRepairAccList(i);
                        // Entries with a non-positive unit or work id are skipped. So are works
                        // the client does not already hold: this handler only overwrites existing
                        // works and never creates one.
                        if (null == ackUnit || 0 >= ackUnit.UnitID || 0 >= ackUnit.WorkID)
                        {
                            continue;
                        }
                        WORK_INFO info = NrTSingleton<Territory>.Instance.GetWorkInfo(ackUnit.WorkID);
                        if (null == info)
                        {
                            continue;
                        }
                        //갱신
                        info.UID = NrTSingleton<User>.Instance.UID;
                        // The stored work is overwritten with the server's timing. TARGET_IDX and
                        // SHIP_ID both receive the unit id, so one field set serves ship and
                        // squadron repairs alike.
                        info.IDX = ackUnit.WorkID;
                        info.COMMANDTYPE = ackUnit.WorkType;
                        info.STARTTIME = ackUnit.StartTime;
                        info.COMPLETETIME = ackUnit.CompleteTime;
                        info.TARGET_IDX = ackUnit.UnitID;
                        info.SHIP_ID = ackUnit.UnitID;
                        // The updated work is stored first, then its instant entry is registered
                        // by index. Later steps read the work back through Territory, so this
                        // order matters.
                        NrTSingleton<Territory>.Instance.AddWorkData(info);
                        NrTSingleton<Territory>.Instance.AddWorkInstant(info.IDX);


                        // This runs inside the loop, once per accepted entry, using the
                        // packet-level DeleteItemKind and CurItemCnt, and a kind of 0 skips it.
                        // Kinds below 1000 only raise a toast tagged with the acceleration ack
                        // name. Kinds of 1000 and up set the inventory count; for example, kind
                        // 1500 with CurItemCnt 3 calls SetItem(1500, 3).
                        if (0 != Packet.DeleteItemKind)
                        {
                            if (Packet.DeleteItemKind < 1000)
                            {
                                NrTSingleton<Inventory>.Instance.LogToast(Packet.DeleteItemKind, Packet.CurItemCnt, "GS_COMMAND_ACCELERATION_ACK");
                            }
                            else
                            {
                                NrTSingleton<Inventory>.Instance.SetItem(Packet.DeleteItemKind, Packet.CurItemCnt);
                            }
                        }

                        //테리토리 UI 갱신
                        NrTSingleton<Territory>.Instance.WorkStateShowUI();

                        //테리토리 게시판 생성변경
                        NrTSingleton<Territory>.Instance.AddWorkInstant(info);

						// Scene and dialog updates run only when leftUTCDueDay returns a positive
						// value for the new completion time. When it does not, only the work-board
						// refresh after this block runs for the entry.
						if (PublicMethod.leftUTCDueDay(info.COMPLETETIME) > 0)
						{
							//테리토리 UI 갱신
							if (ackUnit.WorkType == (int)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_REPAIR)
							{
								// The ship controller is touched only in the territory stage.
								// RepairDlg is refreshed in any stage, whenever FindUIForm returns
								// it.
								if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
								{
									// The controller is looked up by SHIP_ID, which was just set
									// to the acknowledged unit id.
									TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(info.SHIP_ID);
									if (null != shipController)
									{
										shipController.SetRepair(info);
										shipController.ShowHeadupDlg();
									}
								}

								//테리토리 dlg
								RepairDlg repairDlg = UIFormManager.Instance.FindUIForm<RepairDlg>("RepairDlg");
								if (null != repairDlg)
								{
									repairDlg.UIUpdateData((DEFINE.GameDefine.eCOMMAND_TYPE)ackUnit.WorkType);
								}
							}
							else if (ackUnit.WorkType == (int)DEFINE.GameDefine.eCOMMAND_TYPE.SQUADRON_REPAIR)
							{
								//테리토리 갱신
								if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
								{
									//건물오브젝트 갱신
									PROTOCOL.COMMON.BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo_Hangar();
									// For squadron repairs, the building to update is found
									// through Territory's hangar build info and its position index
									// rather than by unit id. Missing info or a missing controller
									// silently skips the scene update.
									if (null != buildInfo)
									{
										TerritoryBuildingController buildController = TerritoryController.Instance.GetBuildingController(buildInfo.i16PosIndex);
										if (null != buildController)
										{
											buildController.SetWorking(info);
										}
									}
								}

								//테리토리 dlg 갱신
								RepairDlg repairDlg = UIFormManager.Instance.FindUIForm<RepairDlg>("RepairDlg");
								if (null != repairDlg)
								{
									repairDlg.UIUpdateData((DEFINE.GameDefine.eCOMMAND_TYPE)ackUnit.WorkType);
								}
							}
						}//즉시완료가 아닌 정상 사용시

						//게시판 갱신
						NrTSingleton<Territory>.Instance.RefreshWorkInfo(info);


                    }
                    //자원갱신
                    UpdateResource();

                    // CommandType is a packet-level field checked once after the loop. GATHER
                    // writes DeleteItemKind and CurItemCnt through SetItemNum; PRODUCTION
                    // refreshes MainTopDlg when it exists; other types add nothing here.
                    if (Packet.CommandType == (int)DEFINE.GameDefine.eCOMMAND_TYPE.GATHER)
                    {
                        NrTSingleton<Inventory>.Instance.SetItemNum(Packet.DeleteItemKind, Packet.CurItemCnt);
                    }
                    else if (Packet.CommandType == (int)DEFINE.GameDefine.eCOMMAND_TYPE.PRODUCTION)
                    {
                        MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                        if (null != mainTopDlg)
                        {
                            mainTopDlg.UpdateData();
                        }
                    }

                    // tutorial step check
                    NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.COMMAND_TYPE, Packet.CommandType.ToString());
                }
                else
                {
                    // Resources are refreshed even on failure, because the packet still carries
                    // the current totals.
                    UpdateResource();
                    // Codes in this set go to ErrorNetworkHandler; for example, Result 6112 falls
                    // inside 6111–6114. Codes 6063 and 6122 open alarm popups with their own text
                    // keys, and 1 opens a message box. Any other non-zero code shows nothing
                    // beyond the resource refresh.
                    if ((Packet.Result >= 8 && Packet.Result <= 12) || (14 == Packet.Result || 18 == Packet.Result || 19 == Packet.Result ||
                        6068 == Packet.Result || 6070 == Packet.Result || (Packet.Result >= 6111 && Packet.Result <= 6114) || 6059 == Packet.Result || 6060 == Packet.Result))
                    {
                        ErrorNetworkHandler.OnError(Packet.Result);
                    }
                    else if (6063 == Packet.Result)
                    {
                        // OpenUIForm is called with true and its result is used without a null
                        // check, so the alarm form must be obtainable here.
                        PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm",
                                     UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if (6122 == Packet.Result)
                    {
                        PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm",
                                     UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if (1 == Packet.Result)
                    {
                        MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("UI_USE_SPEEDUP_FAIL"),
                                                      NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    }
                }
            }
        }


        /// <summary>
        /// Applies the server's answer to a repair request. Each UnitRepair entry either sets a
        /// finished repair directly on the ship or squadron (no work id or work type), or registers
        /// a timed repair work. Afterwards resources, an optional success popup, stage headups and
        /// RepairDlg are refreshed.
        /// </summary>
        public static void GS_UNIT_REPAIR_ACK(ByteBuffer bytebuff)
        {
            using (var pPacketPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACK Packet = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACK.GetRootAsGS_UNIT_REPAIR_ACK(bytebuff, pPacketPool.NewPacket());

                Action UpdateResource = delegate()
                {
                    NrTSingleton<User>.Instance.Food = Packet.Food;
                    NrTSingleton<User>.Instance.Oil = Packet.Oil;
                    NrTSingleton<User>.Instance.Iron = Packet.Iron;
                    NrTSingleton<User>.Instance.Silver = Packet.Silver;
                    NrTSingleton<User>.Instance.Gold = Packet.Gold;

                    PublicUIMethod.UpdateResources();
                };

                // A non-zero Result refreshes resources, shows an error and returns before any
                // unit data changes. Result 1 opens an alarm and plays the click sound. 8–12, 6068
                // and 6070 go to OnError. Every other code also goes to OnError, and -10, -20 or
                // -30 open a message box first; for example, -20 produces both.
                if (0 != Packet.Result)
                {
                    UpdateResource();
                    if (1 == Packet.Result)
                    {
                        PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm",
                                     UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
                    }
                    else if ((Packet.Result >= 8 && Packet.Result <= 12) || (6068 == Packet.Result || 6070 == Packet.Result))
                    {
                        ErrorNetworkHandler.OnError(Packet.Result);
                    }
                    else
                    {
                        if (-10 == Packet.Result || -20 == Packet.Result || -30 == Packet.Result)
                        {
                            MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"),
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                        }
                        ErrorNetworkHandler.OnError(Packet.Result);
                    }
                    return;
                }

                // When the server marks the answer as resource-only, the totals are applied and
                // the repair entries are ignored entirely.
                if (Packet.OnlyUpdateResouce == true)
                {
                    UpdateResource();
                    return;
                }

                // bChange is set only by immediate (non-work) repairs, so the success popup
                // appears only for them. repairType keeps the type of the last entry that set it,
                // starts as enum value 0, and picks both the popup text and the RepairDlg command
                // type.
                bool bChange = false;

                DEFINE.GameDefine.eREPAIR_UNIT_TYPE repairType = 0;
                for (int i = 0; i < Packet.UnitRepairLength; ++i)
                {
                    PROTOCOL.FLATBUFFERS.UNIT_REPAIR_INFO ackUnit = Packet.GetUnitRepair(i);
                    // Entries need a positive unit id and repair value. In work entries
                    // RepairValue is later stored as the work's KIND, so it is required there too.
                    if (null == ackUnit || 0 >= ackUnit.UnitID || 0 >= ackUnit.RepairValue)
                    {
                        continue;
                    }
                    // A missing work id or work type marks an immediate repair whose result is
                    // applied now. Otherwise the else branch below builds a timed work from the
                    // entry.
                    if (0 >= ackUnit.WorkID || 0 >= ackUnit.WorkType)
                    {
                        if (ackUnit.UnitType == (int)DEFINE.GameDefine.eREPAIR_UNIT_TYPE.SHIP)
                        {
                            repairType = (DEFINE.GameDefine.eREPAIR_UNIT_TYPE)ackUnit.UnitType;

                            Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(ackUnit.UnitID);
                            if (null == shipInfo)
                            {
                                // A ship the client cannot find ends the whole handler here. Later
                                // entries, the resource refresh, the popup and the dialog updates
                                // do not run.
                                return;
                            }
                            // For ships, RepairValue is the new durability and Status the new
                            // state. For squadrons below, it is the HP rate, and RepairCount is
                            // the aircraft count.
                            shipInfo.ShipDuability = ackUnit.RepairValue;
                            shipInfo.m_byStatus = (Ship.eShipStateType)ackUnit.Status;
                            // A position index in [0, CaveShipPositionindex) marks a ship placed
                            // in the territory, which updates the main ship store and scene.
                            // Otherwise, bunker ships update the bunker store. A ship matching
                            // neither is still counted as changed.
                            if (0 <= shipInfo.m_posIndex && shipInfo.m_posIndex < ConstInfo.CaveShipPositionindex)
                            {
                                // The durability just written is passed on, with status argument
                                // 0.
                                NrTSingleton<User>.Instance.UpdateShipInfo(ackUnit.UnitID, shipInfo.ShipDuability, 0);

                                //테리토리 UI 갱신
                                if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                                {
                                    TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(ackUnit.UnitID);
                                    if (shipController)
                                    {
                                        // The ship's controller plays its animation and refreshes
                                        // its headup; the ship management building then redraws
                                        // its own headup.
                                        shipController.RunUpgradeAni();
                                        shipController.ShowHeadupDlg();
                                    }
                                    shipInfo.UpdateShipHeadUpIcon();

                                    TerritoryBuildingController buildController = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDINGKIND.SHIPMANAGE);
                                    if (null != buildController)
                                    {
                                        buildController.ShowHeadupDlg(false);
                                    }
                                }
                            }
                            else if (shipInfo.IsBunkerUnit == true)
                            {
                                NrTSingleton<User>.Instance.UpdateBunkerShipInfo(ackUnit.UnitID, ackUnit.RepairValue, 0);
                            }
                            bChange = true;
                        }
                        else if (ackUnit.UnitType == (int)DEFINE.GameDefine.eREPAIR_UNIT_TYPE.SQUADRON)
                        {
                            repairType = (DEFINE.GameDefine.eREPAIR_UNIT_TYPE)ackUnit.UnitType;

                            // A missing squadron skips only this entry, unlike the ship case
                            // above.
                            Squadron squadronInfo = NrTSingleton<User>.Instance.GetSearchSquadronInfo(ackUnit.UnitID);
                            if (null == squadronInfo)
                            {
                                continue;
                            }
                            squadronInfo.m_iHPRate = ackUnit.RepairValue;
                            squadronInfo.m_sAircraftCount = (short)ackUnit.RepairCount;
                            squadronInfo.m_Status = ackUnit.Status;

                            // The same position range as for ships selects territory squadrons.
                            // They are re-added to User, then the visible hangar dialogs, the
                            // squadron management building's icon and the territory squadrons are
                            // refreshed.
                            if (0 <= squadronInfo.m_sSquadronPosition && squadronInfo.m_sSquadronPosition < ConstInfo.CaveShipPositionindex)
                            {
                                NrTSingleton<User>.Instance.AddSquadron(squadronInfo);

                                //테리토리 갱신
                                if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                                {
                                    Hangar_Dlg hangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                                    if (null != hangarDlg && hangarDlg.Visible)
                                    {
                                        hangarDlg.SetHangarList(false);
                                    }
                                    MainHangarDlg mHangarDlg = UIFormManager.Instance.FindUIForm<MainHangarDlg>("MainHangarDlg");
                                    if (null != mHangarDlg && mHangarDlg.Visible)
                                    {
                                        mHangarDlg.Update_HangarSquadronInfo(squadronInfo.m_lSquadronID);
                                    }

                                    TerritoryBuildingController buildController = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDINGKIND.SQUADRON_MANAGE);
                                    if (null != buildController)
                                    {
                                        buildController.SetSquadronRepairN3DIcon();
                                    }
                                    NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();
                                }
                            }
                            else if (squadronInfo.IsBunkerUnit == true)
                            {
                                NrTSingleton<User>.Instance.UpdateBunkerSquadron(ackUnit.UnitID, squadronInfo);
                            }
                            bChange = true;
                        }
                    }
                    else //work
                    {
                        // The work entry is built fresh from the acknowledgement, with UID taken
                        // from the packet's UserID. COUNT and KIND carry RepairCount and
                        // RepairValue, and TARGET_IDX and SHIP_ID both hold the unit id.
                        WORK_INFO info = new WORK_INFO();
                        info.IDX = ackUnit.WorkID;
                        info.UID = Packet.UserID;
                        info.COMMANDTYPE = ackUnit.WorkType;
                        info.STARTTIME = ackUnit.StartTime;
                        info.COMPLETETIME = ackUnit.CompleteTime;
                        info.TARGET_IDX = ackUnit.UnitID;
                        info.SHIP_ID = ackUnit.UnitID;
                        info.COUNT = ackUnit.RepairCount;
                        info.KIND = ackUnit.RepairValue;
                        NrTSingleton<Territory>.Instance.AddWorkData(info);
                        NrTSingleton<Territory>.Instance.AddWorkInstant(info.IDX);

                        // Only ship and squadron repair work types touch unit data. Any other work
                        // type is just stored and registered above.
                        if (ackUnit.WorkType == (int)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_REPAIR)
                        {
                            repairType = DEFINE.GameDefine.eREPAIR_UNIT_TYPE.SHIP;

                            Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(ackUnit.UnitID);
                            if (null == shipInfo)
                            {
                                return;
                            }
                            // In the work branch only the status changes, since the repair is
                            // still running. The durability sent to UpdateShipInfo below is the
                            // ship's existing value.
                            shipInfo.m_byStatus = (Ship.eShipStateType)ackUnit.Status;

                            if (0 <= shipInfo.m_posIndex && shipInfo.m_posIndex < ConstInfo.CaveShipPositionindex)
                            {
                                NrTSingleton<User>.Instance.UpdateShipInfo(ackUnit.UnitID, shipInfo.ShipDuability, (byte)shipInfo.m_byStatus);

                                //테리토리 UI 갱신
                                if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                                {
                                    TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(ackUnit.UnitID);
                                    if (null != shipController)
                                    {
                                        // SetRepair is skipped when the controller already reports
                                        // REPAIRING, so a controller in repair state is not set
                                        // again. The headup is refreshed either way.
                                        if (shipController._ObjectData.GetStatus() != TerritoryObject.Status.REPAIRING)
                                        {
                                            shipController.SetRepair(info);
                                        }
                                        shipController.ShowHeadupDlg();
                                    }
                                    shipInfo.UpdateShipHeadUpIcon();

                                    TerritoryBuildingController buildController =
                                        TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDINGKIND.SHIPMANAGE);
                                    if (null != buildController)
                                    {
                                        buildController.ShowHeadupDlg(false);
                                    }
                                }
                            }
                            else if (shipInfo.IsBunkerUnit == true)
                            {
                                NrTSingleton<User>.Instance.UpdateBunkerShipInfo(ackUnit.UnitID, shipInfo.ShipDuability, (byte)shipInfo.m_byStatus);
                            }
                        }
                        else if (ackUnit.WorkType == (int)DEFINE.GameDefine.eCOMMAND_TYPE.SQUADRON_REPAIR)
                        {
                            repairType = DEFINE.GameDefine.eREPAIR_UNIT_TYPE.SQUADRON;

                            Squadron squadronInfo = NrTSingleton<User>.Instance.GetSearchSquadronInfo(ackUnit.UnitID);
                            if (null == squadronInfo)
                            {
                                continue;
                            }
                            squadronInfo.m_Status = ackUnit.Status;

                            // The stage check is evaluated once and reused for the scene refresh
                            // below.
                            bool isTerritory = GameMain.Instance.mainStage.Equals("TerritoryStage");
                            if (0 <= squadronInfo.m_sSquadronPosition && squadronInfo.m_sSquadronPosition < ConstInfo.CaveShipPositionindex)
                            {
                                NrTSingleton<User>.Instance.AddSquadron(squadronInfo);

                                //테리토리 갱신
                                if (isTerritory)
                                {
                                    Hangar_Dlg hangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                                    if (null != hangarDlg && hangarDlg.Visible)
                                    {
                                        hangarDlg.SetHangarList(false);
                                    }
                                    MainHangarDlg mHangarDlg = UIFormManager.Instance.FindUIForm<MainHangarDlg>("MainHangarDlg");
                                    if (null != mHangarDlg && mHangarDlg.Visible)
                                    {
                                        mHangarDlg.Update_HangarSquadronInfo(squadronInfo.m_lSquadronID);
                                    }

                                    TerritoryBuildingController buildController
                                        = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDINGKIND.SQUADRON_MANAGE);
                                    if (null != buildController)
                                    {                                        
                                        // The squadron management building receives the new work,
                                        // then its icon is refreshed and the territory squadrons
                                        // are updated.
                                        buildController.SetWorking(info);
                                        
                                        if (isTerritory)
                                        {
                                            buildController.SetSquadronRepairN3DIcon();
                                        }
                                        NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();
                                    }
                                }
                            }
                            else if (squadronInfo.IsBunkerUnit == true)
                            {
                                NrTSingleton<User>.Instance.UpdateBunkerSquadron(ackUnit.UnitID, squadronInfo);
                            }
                        }
                    }
                }
                // Resources are applied after all entries, so the totals reflect the whole repair
                // batch.
                UpdateResource();
                if (bChange == true)
                {
                    // Only SHIP selects the ship success text. Any other value, including the
                    // initial 0, selects the squadron text.
                    if (repairType == DEFINE.GameDefine.eREPAIR_UNIT_TYPE.SHIP)
                    {
                        PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Add(NTextManager.Instance.GetText("UI_SHIP_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm",
                                     "Atlas_Common", false);
                    }
                    else
                    {
                        PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Add(NTextManager.Instance.GetText("UI_SQUADRON_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm",
                                     "Atlas_Common", false);
                    }
                }

                // In the field stage the carrier and isle headups are redrawn. In the territory
                // stage the building material building's headup is redrawn instead.
                if (GameMain.Instance.mainStage.Equals("FieldStage"))
                {
                    MainFieldSelectDlg mainFieldSelectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                    if (null != mainFieldSelectDlg)
                    {
                        MainFieldSelector_Carrier carrierSelector = mainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Carrier>((int)MainFieldSelectDlg.Selector.Carrier);
                        if (null != carrierSelector)
                        {
                            carrierSelector.CarrierHeadupUpdate(true);
                        }
                        MainFieldSelector_Isle m_IsleSelector = mainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Isle>((int)MainFieldSelectDlg.Selector.Isle);
                        if (null != m_IsleSelector)
                        {
                            m_IsleSelector.IsleHeadupUpdate(true);
                        }
                    }
                }
                else if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                {
                    //건설자재 보급창고 업데이트
                    TerritoryBuildingController controller =
                        TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDINGKIND.BUILDING_MATERIAL);
                    if (null != controller)
                    {
                        controller.ShowHeadupDlg(false);
                    }
                }

                RepairDlg dlg = UIFormManager.Instance.FindUIForm<RepairDlg>("RepairDlg");
                if (null != dlg)
                {
                    // RepairDlg is refreshed with SHIP_REPAIR when the last recorded type was
                    // SHIP, and with SQUADRON_REPAIR otherwise, including when no entry set a
                    // type.
                    DEFINE.GameDefine.eCOMMAND_TYPE type =
                        repairType == DEFINE.GameDefine.eREPAIR_UNIT_TYPE.SHIP ? DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_REPAIR : DEFINE.GameDefine.eCOMMAND_TYPE.SQUADRON_REPAIR;
                    dlg.UIUpdateData(type);
                }
            }
        }



        //Work에 의한경우
        public static void GS_UNITREPAIR_NFY(ByteBuffer bytebuff)
        {
            using (var pPacketPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_UNITREPAIR_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_UNITREPAIR_NFY NFY = PROTOCOL.FLATBUFFERS.GS_UNITREPAIR_NFY.GetRootAsGS_UNITREPAIR_NFY(bytebuff, pPacketPool.NewPacket());

				// The notification acts only on works the client already holds and on a positive
				// unit id. Anything else is ignored before any state changes.
				WORK_INFO old_workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(NFY.WorkID);
				if (null == old_workInfo || 0 >= NFY.UnitID)
				{
					return;
				}

				//갱신
				WORK_INFO info = new WORK_INFO();
				// The rebuilt info takes its ids from the notification and its command type, start
				// time and target from the stored work. It is what the scene controllers receive
				// below.
				info.IDX = NFY.WorkID;
				info.UID = NFY.UserID;
				//commandType을 구분하여 업데이트
				info.COMMANDTYPE = old_workInfo.COMMANDTYPE;
				info.STARTTIME = old_workInfo.STARTTIME;
				info.COMPLETETIME = old_workInfo.STARTTIME;
				info.TARGET_IDX = old_workInfo.TARGET_IDX;

				// The switch uses the notification's WorkType, not the stored command type. Other
				// types skip the unit updates, but the work removal below still runs.
				switch ((DEFINE.GameDefine.eCOMMAND_TYPE)NFY.WorkType)
                {
                    case DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_REPAIR:
						Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(NFY.UnitID);
                        if (null == shipInfo)
                        {
                            return;
                        }
                        // The repair is finished, so durability comes from the notification and
                        // the status is reset to eTypeNone.
                        shipInfo.ShipDuability = NFY.UnitDuarbility;
                        shipInfo.m_byStatus = Ship.eShipStateType.eTypeNone;

						// Non-bunker ships update the main ship store and, in the territory stage,
						// their controller and the ship management building. Bunker ships update
						// the bunker store only when their position index equals
						// CaveShipPositionindex exactly.
						if (shipInfo.IsBunkerUnit == false)
						{
							NrTSingleton<User>.Instance.UpdateShipInfo(NFY.UnitID, NFY.UnitDuarbility, (byte)shipInfo.m_byStatus);

							//테리토리 UI 갱신
							if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
							{
								TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(NFY.UnitID);
								if (null != shipController)
								{
                                    // The controller plays its animation, takes the rebuilt info
                                    // through SetRepair, then refreshes its headup.
                                    shipController.RunUpgradeAni();
									shipController.SetRepair(info);
									shipController.ShowHeadupDlg();
								}

								TerritoryBuildingController buildController =
								    TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDINGKIND.SHIPMANAGE);
								if (null != buildController)
								{
									buildController.ShowHeadupDlg(false);
								}
							}
						}
						else if (shipInfo.m_posIndex == ConstInfo.CaveShipPositionindex)
						{
							NrTSingleton<User>.Instance.UpdateBunkerShipInfo(NFY.UnitID, NFY.UnitDuarbility, (byte)shipInfo.m_byStatus);
						}

						RepairDlg repairDlg = UIFormManager.Instance.FindUIForm<RepairDlg>("RepairDlg");
						if (null != repairDlg)
						{
							repairDlg.UIUpdateData((DEFINE.GameDefine.eCOMMAND_TYPE)NFY.WorkType);
						}

						// The success popup is added whenever a ship was found, whether or not it
						// sits in the territory.
						PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						alarm.Add(NTextManager.Instance.GetText("UI_SHIP_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm",
										 "Atlas_Common", true);

						break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.SQUADRON_REPAIR:
						Squadron squadronInfo = NrTSingleton<User>.Instance.GetSearchSquadronInfo(NFY.UnitID);
                        if (null == squadronInfo)
                        {
                            return;
                        }
                        // HP rate and aircraft count come from the notification, and the status
                        // returns to 0 now that the repair has ended.
                        squadronInfo.m_iHPRate = NFY.UnitDuarbility;
                        squadronInfo.m_sAircraftCount = NFY.UnitCount;
                        squadronInfo.m_Status = 0;

						if (squadronInfo.IsBunkerUnit == false)
						{
                            // Non-bunker squadrons are written back to User by id before any scene
                            // refresh reads them.
                            NrTSingleton<User>.Instance.SetSquadron(NFY.UnitID, squadronInfo);

							//테리토리 갱신
							if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
							{
                                // Only squadrons with a positive position have a plate. The plate
                                // at that position has its damage effect released when it holds
                                // this squadron's id.
                                if (0 < squadronInfo.m_sSquadronPosition)
                                {
                                    for (int i = 1; i <= Territory.m_siMaxSquadronPlate; ++i)
                                    {
                                        SquadronPlate squadronPlate
                                            = TerritoryController.Instance.GetSquadronPositionDummy(squadronInfo.m_sSquadronPosition);
                                        if (null != squadronPlate && squadronPlate.m_lSquadronID == squadronInfo.m_lSquadronID)
                                        {
                                            squadronPlate.ReleaseDamageEffect();
                                        }
                                    }
                                }

								MainHangarDlg mHangarDlg = UIFormManager.Instance.FindUIForm<MainHangarDlg>("MainHangarDlg");
								if (null != mHangarDlg && mHangarDlg.Visible)
								{
									mHangarDlg.Update_HangarSquadronInfo(NFY.UnitID);
								}
							}

							// This building update runs in any stage, as long as the controller
							// lookup returns one.
							TerritoryBuildingController buildController
								= TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDINGKIND.SQUADRON_MANAGE);
							if (null != buildController)
							{
								buildController.SetWorking(info);
								buildController.SetSquadronRepairN3DIcon();
							}
						}
						else if (squadronInfo.IsBunkerUnit == true)
						{
							NrTSingleton<User>.Instance.UpdateBunkerSquadron(NFY.UnitID, squadronInfo);
						}

						RepairDlg dlg = UIFormManager.Instance.FindUIForm<RepairDlg>("RepairDlg");
						if (null != dlg)
						{
							dlg.UIUpdateData((DEFINE.GameDefine.eCOMMAND_TYPE)NFY.WorkType);
						}

						PopUpAlarmDlg alarm1 = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						alarm1.Add(NTextManager.Instance.GetText("UI_SQUADRON_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm",
										 "Atlas_Common", true);

						break;
                }

                //테리토리 UI 갱신
                if (0 < NFY.WorkID)
                {
					// The repair has ended: the work and its instant entry are removed, so the board
					// does not keep a finished repair (AddWorkData keeps a work ending on the second
					// the game's clock stands on, as this one's start may be).
					NrTSingleton<Territory>.Instance.RemoveWorkData(info.IDX);
					// The instant entry is removed by index, matching the registration by IDX made
					// when the work was stored.
					NrTSingleton<Territory>.Instance.RemoveWorkInstant(info.IDX);
				}

				// After a squadron repair work is removed, any work Territory still lists for the
				// squadron management kind is reapplied to that building through SetUpgrade.
				if (NFY.WorkType == (int)DEFINE.GameDefine.eCOMMAND_TYPE.SQUADRON_REPAIR)
				{
					WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfoFromKind((int)BUILDINGKIND.SQUADRON_MANAGE);
					if (null != workInfo)
					{
						TerritoryBuildingController dockController = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDINGKIND.SQUADRON_MANAGE);
						if (null != dockController)
						{
							dockController.SetUpgrade(workInfo);
						}
					}
				}

                // In the field stage the carrier and isle headups are redrawn so they show the
                // repaired units.
                if (GameMain.Instance.mainStage.Equals("FieldStage"))
                {
                    MainFieldSelectDlg mainFieldSelectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                    if (null != mainFieldSelectDlg)
                    {
                        MainFieldSelector_Carrier carrierSelector = mainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Carrier>((int)MainFieldSelectDlg.Selector.Carrier);
                        if (null != carrierSelector)
                        {
                            carrierSelector.CarrierHeadupUpdate(true);
                        }
                        MainFieldSelector_Isle m_IsleSelector = mainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Isle>((int)MainFieldSelectDlg.Selector.Isle);
                        if (null != m_IsleSelector)
                        {
                            m_IsleSelector.IsleHeadupUpdate(true);
                        }
                    }
                }
            }
        }


		/// <summary>
		/// Raises the stored highest monster-kill level. Values of 0 or below and values not above
		/// the current level are ignored, so the level never decreases: with 5 stored, 3 leaves 5
		/// and 7 sets 7.
		/// </summary>
		public static void GS_USER_KILLMONSTER_LEVEL_SET_NFY(ByteBuffer bytebuff)
		{
			using (var pPacketPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_USER_KILLMONSTER_LEVEL_SET_NFY>())
			{
				PROTOCOL.FLATBUFFERS.GS_USER_KILLMONSTER_LEVEL_SET_NFY NFY = PROTOCOL.FLATBUFFERS.GS_USER_KILLMONSTER_LEVEL_SET_NFY.GetRootAsGS_USER_KILLMONSTER_LEVEL_SET_NFY(bytebuff);

				if (0 < NFY.MaxKillMonsterLevel && NFY.MaxKillMonsterLevel > NrTSingleton<User>.Instance.KillMonsterLevel)
				{
					//갱신
					NrTSingleton<User>.Instance.KillMonsterLevel = NFY.MaxKillMonsterLevel;
				}
			}
		}


		//남은 건설지원부 1000s 갱신, 구축혼 3000s 갱신
		public static void GS_USER_LIMIT_COUNT_GET_ACK(ByteBuffer bytebuff)
		{
			// Each limit count entry is stored in User, in any stage. Only in the territory stage
			// do counts of 1 or more show building headups.
			using (var pPacketPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_USER_LIMIT_COUNT_GET_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_USER_LIMIT_COUNT_GET_ACK Packet = PROTOCOL.FLATBUFFERS.GS_USER_LIMIT_COUNT_GET_ACK.GetRootAsGS_USER_LIMIT_COUNT_GET_ACK(bytebuff, pPacketPool.NewPacket());

				for (int i = 0; i < Packet.UserLimitCountLength; ++i)
				{
					PROTOCOL.FLATBUFFERS.USER_LIMITCOUNT uLimit = Packet.GetUserLimitCount(i);
					if (null == uLimit)
					{
						continue;
					}
					// Storing the count comes before the stage check, so the data stays current
					// even when no territory scene exists.
					NrTSingleton<User>.Instance.SetUserLimitCountInfo(uLimit);

					//테리토리 상태에서
					if (GameMain.Instance.mainStage == "TerritoryStage")
					{
						// A BUILD_MAINTENANCE count shows the headup for the kind passed as 18. A
						// BUILD_CONSTRUCTION count shows the PLANTTAIL headup. Both calls go
						// through TerritoryBuildingController's static ShowHeadupDlg.
						if (uLimit.CountType == (int)DEFINE.GameDataLimitCount.Type.BUILD_MAINTENANCE)
						{
							if (1 <= uLimit.CurCount)
							{
								TerritoryBuildingController.ShowHeadupDlg(18);
							}
						}
						else if (uLimit.CountType == (int)DEFINE.GameDataLimitCount.Type.BUILD_CONSTRUCTION)
						{
							if (1 <= uLimit.CurCount)
							{
								TerritoryBuildingController.ShowHeadupDlg((int)BUILDINGKIND.PLANTTAIL);
							}
						}
					}
				}
			}
		}
	}
}
