/*
 * Applies game-server replies and notifications, decoded from FlatBuffers, to client-side
 * singletons such as User, Territory, Inventory and the event and enchant managers, and to any UI
 * forms that are open. Most handlers get a packet object from a PacketPool, read the root table
 * into it and dispose the pool in a finally block, so the pool is released on early returns and on
 * exceptions. The two work-command handlers build a WORK_INFO from a successful reply and register
 * it with Territory. They then update the inventory and refresh dialogs, while failure codes go to
 * ErrorNetworkHandler, alarm popups or message boxes. Several notification handlers only unwrap a
 * nested Data table and pass it to the matching ACK handler, so a server push and a direct reply
 * share one code path.
 */
namespace PROTOCOL {
    using DEFINE;
    using Datas;
    using EVENT;
    using FlatBuffers;
    using NDream;
    using ValtaNix;
    using System;
    using System.Collections.Generic;
    using UnityEngine;


    internal partial class NrReceiveGame {
        /* Ship */
        public static void GS_COMMAND_SHIP_UPGRADE_ACK(FLATBUFFERS.GS_COMMAND_SHIP_UPGRADE_ACK ack) {
            // Ship upgrade replies arrive already parsed, not as a ByteBuffer, so this handler has
            // no packet pool. The closeWaitUI action copies the server's totals for food, oil,
            // iron, silver and gold into User and refreshes the resource display. It is called on
            // success and on every failure branch, so the client shows the server's balance after
            // the request either way.
            Action closeWaitUI = () => {
                NrTSingleton<User>.Instance.Food = (int)ack.Food;
                NrTSingleton<User>.Instance.Oil = (int)ack.Oil;
                NrTSingleton<User>.Instance.Iron = (int)ack.Iron;
                NrTSingleton<User>.Instance.Silver = (int)ack.Silver;
                NrTSingleton<User>.Instance.Gold = (int)ack.Gold;

                global::PublicUIMethod.UpdateResources();
            };

            // The upgrade dialog leaves its waiting state and redraws before the result is
            // checked, so it is unblocked whether the request succeeded or failed.
            var ui = UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg");

            if (ui) {
                ui.WaitImmUpgradeComplete = false;
                ui.RefreshWithoutCreate(true);
            }

            // info is declared outside the success branch because the non-field-stage path below
            // passes it to SetUpgrade. On the failure branches that fall through to that path, it
            // is still a freshly constructed WORK_INFO.
            PROTOCOL.COMMON.WORK_INFO info = new PROTOCOL.COMMON.WORK_INFO();
            if (ack.Result == 0) {
                // On success the reply becomes a work record. For ships, TARGET_IDX and SHIP_ID
                // both take TARGETIDX, and COMMANDTYPE is set to 10 rather than read from the
                // reply.
                info.IDX = ack.WORKIDX;
                info.UID = NrTSingleton<User>.Instance.UID;
                info.COMMANDTYPE = 10;
                info.STARTTIME = ack.StartTime;
                info.COMPLETETIME = ack.CompleteTime;
                info.TARGET_IDX = ack.TARGETIDX;
                info.SHIP_ID = ack.TARGETIDX;
                info.COUNT = ack.Cnt;
                info.KIND = ack.Kind;

                // Slot 0 takes the level and slot 1 takes Value2. Value1 is not stored in the
                // record; it is added to the ship's upgrade points below.
                info.Value[(int)eWORK_INFO.WORK_INFO_0] = ack.Level;
                info.Value[(int)eWORK_INFO.WORK_INFO_1] = ack.Value2;

                // If the client has no ship with this index, the lookup gives null. The point
                // increase and the animation are then skipped, but the work is still registered
                // with Territory.
                Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(info.SHIP_ID);

                if (ship != null) {
                    // Upgrade points accumulate. For example, a ship holding 40 points that
                    // receives Value1 = 15 ends up with 55.
                    ship.m_upgradePoint += (int)ack.Value1;


                    TerritoryObjectController controller = TerritoryController.Instance.GetShipController(info.SHIP_ID);

                    if (controller != null) {
                        controller.RunUpgradeAni();
                    }
                }

                // The work is registered with Territory, first by record and then by its IDX.
                // WorkStateShowUI further down refreshes the work-state display after both calls
                // and after the inventory change.
                NrTSingleton<Territory>.Instance.AddWorkData(info);
                NrTSingleton<Territory>.Instance.AddWorkInstant(info.IDX);

                // An item consumed by the request is reported with its remaining count. Kinds
                // below 1000 also get a toast logged under this handler's name, and every
                // non-empty kind has its count set to CurItemCnt. For example, kind 500 with
                // CurItemCnt 2 logs a toast and leaves the inventory holding 2 of that kind.
                if (ack.DeleteItemKind != (ushort)eITEM_KIND.EMPTY) {
                    if (ack.DeleteItemKind < 1000) {
                        NrTSingleton<Inventory>.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_SHIP_UPGRADE_ACK");
                    }
                    NrTSingleton<Inventory>.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                }

                NrTSingleton<Territory>.Instance.WorkStateShowUI();
                closeWaitUI();
            } else {
                // Resources are synced before any error UI opens, so the popup appears over an
                // up-to-date resource bar.
                closeWaitUI();

                // Resource, point and item shortages, an invalid work kind, the work limit, the
                // building-requirement range and the listed state errors all go to the shared
                // network error handler. This branch and the three alarm-popup branches after it
                // return at once, which skips the stage-dependent dialog handling at the end.
                if ((ack.Result >= (int)eRESULT.NOT_ENOUGH_FOOD && ack.Result <= (int)eRESULT.NOT_ENOUGH_SILVER)
                || ack.Result == (int)eRESULT.NOT_ENOUGH_POINT || ack.Result == (int)eRESULT.NOT_ENOUGH_ITEM
                || ack.Result == (int)eRESULT.INVALID_WORK_KIND || ack.Result == (int)eRESULT.MAX_WORK
                || (ack.Result >= (int)eRESULT.FAIL_NOT_ENOUGH_LEVEL_REQUEST_FROM_BUILDING && ack.Result <= (int)eRESULT.FAIL_OVER_MAX_COUNT_REQUEST_FROM_BUILDING)
                || ack.Result == (int)eRESULT.FAIL_NO_SPECIFIED_TECH_UPDATE_AMORED_CORP
                || ack.Result == (int)eRESULT.FAIL_INVALID_STATE_1_TROOP
                || ack.Result == (int)eRESULT.FAIL_INVALID_STATE) {
                    ErrorNetworkHandler.OnError(ack.Result);
                    return;
                } else if (ack.Result == (int)eRESULT.FAIL_NOT_COMPLETE_RESEARCH) {
                    PopUpAlarmDlg PADlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    PADlg.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    return;
                } else if (ack.Result == (int)eRESULT.FAIL_NOT_ITEM_SLOT_EMPTY) {
                    PopUpAlarmDlg PADlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    PADlg.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    return;
                } else if (ack.Result == (int)eRESULT.FAIL_NO_ENOUGH_UPGRADE_POINT) {
                    PopUpAlarmDlg PADlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    PADlg.Set(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_NO_UPGRADE_POINT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    return;
                } else if (ack.Result == 24) {
                    return;
                } else if (ack.Result == -3) {
                    // Result -3 opens a message box with the ERROR_SHIPYARD_FULL_UPGRADE_QUEUE
                    // text. This branch and the generic fallback below do not return, so control
                    // continues into the stage-dependent handling and the tutorial call.
                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                                                NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE"),
                                                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                                                null, null, null, MessageBoxDlg.DlgTypeFlag.None);
                } else {
                    // Any other code is shown as "Error Result:N" with the raw number, e.g. "Error
                    // Result:57", so unmapped server codes still reach the player.
                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                                        string.Format("Error Result:{0}", ack.Result),
                                                        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                                        null, null, null, MessageBoxDlg.DlgTypeFlag.None);
                }
            }

            // The current stage name decides which UI is touched. In FieldStage the carrier
            // upgrade and unit setting dialogs are used; otherwise the territory ship controller
            // and ShipUpgrade2Dlg are used.
            if (GameMain.Instance.mainStage.Equals("FieldStage") == true) {
                bool bWaitUpgrade = false;

                // The dialog is closed only when the start and completion times differ. For
                // example, StartTime 100 with CompleteTime 160 closes it, while 100 and 100 leave
                // it open.
                if (ack.StartTime != ack.CompleteTime) {
                    bWaitUpgrade = true;
                }

                if (bWaitUpgrade == true) {
                    // The in-carrier upgrade dialog is closed only if the lookup returns it and it
                    // is currently visible.
                    ShipUpgradeInCarrierDlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
                    if (shipUpgradeDlg != null && shipUpgradeDlg.Visible == true) {
                        shipUpgradeDlg.Close();
                    }
                }

                // A visible unit setting dialog redraws its ship info so it matches the state
                // after the upgrade.
                UnitSettingDlg dlg = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg", "UI Root");
                if (dlg != null && dlg.Visible == true) {
                    dlg.UpdateShipInfo();
                }
            } else {
                /* for Init (not fieldStage) */

                TerritoryObjectController controller = TerritoryController.Instance.GetShipController(ack.TARGETIDX);

                // On the territory map the ship's controller receives the work record. TARGETIDX
                // is read from the reply directly, and it equals info.SHIP_ID whenever the success
                // branch ran.
                if (controller != null) {
                    controller.SetUpgrade(info);
                }

                bool bWaitUpgrade = false;

                if (ack.StartTime != ack.CompleteTime) {
                    bWaitUpgrade = true;
                }

                if (bWaitUpgrade == true) {
                    // FindUIForm is checked before GetUIForm, so the dialog is only fetched and
                    // closed when it already exists.
                    if (null != UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg")) {
                        ShipUpgrade2Dlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
                        if (shipUpgradeDlg.Visible == true) {
                            shipUpgradeDlg.Close();
                        }
                    }
                }
            }

            // The WAITFORWORK tutorial step is cleared with the key "3". This line is reached on
            // success and on the failure codes that fall through, but not after the early returns.
            NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, 3.ToString(), string.Empty);
        }

        /* Unit */
        public static void GS_COMMAND_SQUADRON_TYPE_ACK(ByteBuffer bytebuff) {
            // Handles the squadron work reply. The ByteBuffer is read into a pooled packet, and
            // the finally block disposes the pool, including after the return that ends every
            // failure branch.
            PacketPool<FLATBUFFERS.GS_COMMAND_SQUADRON_TYPE_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_COMMAND_SQUADRON_TYPE_ACK>();
            try {
                FLATBUFFERS.GS_COMMAND_SQUADRON_TYPE_ACK ack = FLATBUFFERS.GS_COMMAND_SQUADRON_TYPE_ACK.GetRootAsGS_COMMAND_SQUADRON_TYPE_ACK(bytebuff, packetPool.NewPacket());

                Action closeWaitUI = () => {
                    NrTSingleton<User>.Instance.Food = (int)ack.Food;
                    NrTSingleton<User>.Instance.Oil = (int)ack.Oil;
                    NrTSingleton<User>.Instance.Iron = (int)ack.Iron;
                    NrTSingleton<User>.Instance.Silver = (int)ack.Silver;
                    NrTSingleton<User>.Instance.Gold = (int)ack.Gold;

                    global::PublicUIMethod.UpdateResources();
                };

                PROTOCOL.COMMON.WORK_INFO info = new PROTOCOL.COMMON.WORK_INFO();
                // Unlike the ship handler, COMMANDTYPE comes from the reply, narrowed to a byte,
                // and the record's value slots take Value1 and Value2 unchanged.
                if (ack.Result == 0) {
                    info.IDX = ack.WORKIDX;
                    info.UID = NrTSingleton<User>.Instance.UID;
                    info.COMMANDTYPE = (byte)ack.CommandType;
                    info.STARTTIME = ack.StartTime;
                    info.COMPLETETIME = ack.CompleteTime;
                    info.TARGET_IDX = ack.TARGETIDX;
                    info.COUNT = ack.Cnt;
                    info.KIND = ack.Kind;

                    info.Value[(int)eWORK_INFO.WORK_INFO_0] = ack.Value1;
                    info.Value[(int)eWORK_INFO.WORK_INFO_1] = ack.Value2;

                    // The work is stored in Territory by record and then by index, before the
                    // inventory change and the work-state refresh.
                    NrTSingleton<Territory>.Instance.AddWorkData(info);
                    NrTSingleton<Territory>.Instance.AddWorkInstant(info.IDX);

                    // Same item bookkeeping as the ship handler: a toast only for kinds below
                    // 1000, and a count update for every non-empty kind.
                    if (ack.DeleteItemKind != (ushort)eITEM_KIND.EMPTY) {
                        if (ack.DeleteItemKind < 1000) {
                            NrTSingleton<Inventory>.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_SQUADRON_TYPE_ACK");
                        }
                        NrTSingleton<Inventory>.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                    }

                    NrTSingleton<Territory>.Instance.WorkStateShowUI();
                    closeWaitUI();
                } else {
                    // Resources are synced first. Every failure branch then ends at the return
                    // below, so the hangar, air factory, building and tutorial updates run only on
                    // success.
                    closeWaitUI();

                    if ((ack.Result >= (int)eRESULT.NOT_ENOUGH_FOOD && ack.Result <= (int)eRESULT.NOT_ENOUGH_SILVER)
                    || ack.Result == (int)eRESULT.NOT_ENOUGH_POINT || ack.Result == (int)eRESULT.NOT_ENOUGH_ITEM
                    || ack.Result == (int)eRESULT.INVALID_WORK_KIND || ack.Result == (int)eRESULT.MAX_WORK
                    || (ack.Result >= (int)eRESULT.FAIL_NOT_ENOUGH_LEVEL_REQUEST_FROM_BUILDING && ack.Result <= (int)eRESULT.FAIL_OVER_MAX_COUNT_REQUEST_FROM_BUILDING)
                    || ack.Result == (int)eRESULT.FAIL_NO_SPECIFIED_TECH_UPDATE_AMORED_CORP
                    || ack.Result == (int)eRESULT.FAIL_INVALID_STATE_1_TROOP
                    || ack.Result == (int)eRESULT.FAIL_INVALID_STATE) {
                        ErrorNetworkHandler.OnError(ack.Result);
                    } else if (ack.Result == (int)eRESULT.FAIL_NOT_COMPLETE_RESEARCH) {
                        PopUpAlarmDlg PADlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        PADlg.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    } else if (ack.Result == (int)eRESULT.FAIL_NOT_ITEM_SLOT_EMPTY) {
                        PopUpAlarmDlg PADlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        PADlg.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    } else if (ack.Result == (int)eRESULT.FAIL_NOT_UNIT_SLOT_EMPTY) {
                        // This handler also reports a full unit slot, which the ship upgrade
                        // handler does not check.
                        PopUpAlarmDlg PADlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        PADlg.Set(NTextManager.Instance.GetText("ERROR_CANNOT_GET_UNIT_NO_EMPTY_SPACE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    } else if (ack.Result == -20) {//GS::eRESULT::ERROR_INVALID_RESOURCE
                        // Result -20 is shown with the ERROR_NOT_ENOUGH_RESOURCE text instead of
                        // the raw-number fallback.
                        MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                                                    NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"),
                                                                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                                                    null, null, null, MessageBoxDlg.DlgTypeFlag.None);
                    } else {
                        MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                                            string.Format("Error Result:{0}", ack.Result),
                                                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                                            null, null, null, MessageBoxDlg.DlgTypeFlag.None);
                    }
                    return;
                }

                /* for Init */

                info.Value[(int)eWORK_INFO.WORK_INFO_0] = ack.Value1;
                info.Value[(int)eWORK_INFO.WORK_INFO_1] = ack.Value2;

                // The hangar list is rebuilt only when the hangar dialog exists and is visible.
                Hangar_Dlg hdlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                if (hdlg != null) {
                    if (hdlg.Visible == true) {
                        hdlg.SetHangarList(false);
                    }
                }

                // The air factory dialog, found under its type name, receives the new work record
                // if it is open.
                MainAirFactoryDlg dlg = UIFormManager.Instance.FindUIForm<MainAirFactoryDlg>(typeof(MainAirFactoryDlg).Name);
                if (null != dlg) {
                    dlg.Recv(info);
                }

                // Territory's build info for the air factory gives a position index. That index
                // selects the building controller, which is set to working and has its head-up
                // display refreshed. If either lookup returns null, this step is skipped.
                PROTOCOL.COMMON.BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo_AirFactory();
                if (null != buildInfo) {
                    TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController(buildInfo.i16PosIndex);

                    if (controller != null) {
                        controller.SetWorking(info);
                        controller.ShowHeadupDlg(false);
                    }
                }

                // The tutorial key is the reply's command type as a string, so the step that
                // clears depends on which squadron command was issued.
                NrTSingleton<TutorialManager>.Instance.OnClear(
                        TutorialStep.TutorialStep_Type.WAITFORWORK,
                        ack.CommandType.ToString(),
                        string.Empty);
            } finally {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Marks friend-invite mails as expired in the local mailbox and refreshes the mail list if
        /// it could be showing them.
        /// </summary>
        public static void GS_COMRADESHIP_MAIL_EXPIRE_NFY(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_COMRADESHIP_MAIL_EXPIRE_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_COMRADESHIP_MAIL_EXPIRE_NFY>();
            try {
                FLATBUFFERS.GS_COMRADESHIP_MAIL_EXPIRE_NFY nfy = FLATBUFFERS.GS_COMRADESHIP_MAIL_EXPIRE_NFY.GetRootAsGS_COMRADESHIP_MAIL_EXPIRE_NFY(bytebuff, packetPool.NewPacket());

                // 친추 만료 메일 처리
                if (nfy.MailIDsLength > 0) {
                    // Each listed ID is looked up in the newbie category. IDs the client does not
                    // hold are skipped, and the rest change type to MAIL_COMRADESHIP_EXPIRE. An
                    // empty ID list changes no mail, but the dialog refresh below still runs.
                    for (int i = 0; i < nfy.MailIDsLength; i++) {
                        var mail = NrTSingleton<User>.Instance.mailBox.GetMailTitle(GameDefine.eMAIL_CATEGORY.MAIL_NEWBIE, nfy.GetMailIDs(i));
                        if (mail != null) {
                            mail.ChangeMailType(GameDefine.eMAIL_TYPE.MAIL_COMRADESHIP_EXPIRE);
                        }
                    }
                }

                MailListDlg dlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
                if (dlg != null) {	// MailListDlg가 활성화 되었을때는 리스터도 갱신해줘야 한다.
                    // Only the newbie and all categories list these mails, so a dialog open on any
                    // other category is left as it is.
                    if (dlg.Category == GameDefine.eMAIL_CATEGORY.MAIL_NEWBIE || dlg.Category == GameDefine.eMAIL_CATEGORY.MAIL_ALL) {
                        dlg.Refresh();
                    }
                }
            } finally {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Stores newly crafted equipment and updates the industry UI and the building head-up
        /// display.
        /// </summary>
        public static void GS_CRAFT_EQUIPMENT_RESULT_NFY(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_CRAFT_EQUIPMENT_RESULT_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_CRAFT_EQUIPMENT_RESULT_NFY>();
            try {
                FLATBUFFERS.GS_CRAFT_EQUIPMENT_RESULT_NFY nfy = FLATBUFFERS.GS_CRAFT_EQUIPMENT_RESULT_NFY.GetRootAsGS_CRAFT_EQUIPMENT_RESULT_NFY(bytebuff, packetPool.NewPacket());

                // The equipment table from the packet is converted into a client EQUIPMENT_INFO
                // through Set and then put into the inventory.
                PROTOCOL.COMMON.EQUIPMENT_INFO equipment_info = new PROTOCOL.COMMON.EQUIPMENT_INFO();
                equipment_info.Set(nfy.EquipmentInfo);

                NrTSingleton<Inventory>.Instance.SetEquipment(equipment_info);

                // The completion popup appears only when the equipment's _image has an entry in
                // CraftEquipmentAppearanceInfo.
                CraftEquipmentAppearanceInfoData data = CraftEquipmentAppearanceInfo.Find(equipment_info._image);

                if (data != null) {
                    PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_EQUIPMENT")));
                }

                // If GetUIForm returns the industry dialog, it is given the completed equipment.
                IndustryDlg_new dlg = UIFormManager.Instance.GetUIForm<IndustryDlg_new>("IndustryDlg_new", "UI Root");
                if (null != dlg) {
                    dlg.GetCompletedEquipment(equipment_info);
                }

                // Refreshes the head-up display of buildings of kind eBUILDINGKIND.MORAGLE.
                TerritoryBuildingController.ShowHeadupDlg((int)eBUILDINGKIND.MORAGLE);
            } finally {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// A successful kill is recorded on User with the reply's monster kind. A nonzero result is
        /// ignored with no message.
        /// </summary>
        public static void GS_EMPEROR_KILL_ACK(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EMPEROR_KILL_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_EMPEROR_KILL_ACK>();
            try {
                FLATBUFFERS.GS_EMPEROR_KILL_ACK ack = FLATBUFFERS.GS_EMPEROR_KILL_ACK.GetRootAsGS_EMPEROR_KILL_ACK(bytebuff, packetPool.NewPacket());

                if (ack.Result == 0) {
                    NrTSingleton<User>.Instance.OnKillEmperor(ack.MonsterKind);
                }
            } finally {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Passes the drop-box timing from the empire event reply to the main button dialog.
        /// </summary>
        public static void GS_EMPIRE_EVENT_GET_ACK(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EMPIRE_EVENT_GET_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_EMPIRE_EVENT_GET_ACK>();
            try {
                FLATBUFFERS.GS_EMPIRE_EVENT_GET_ACK ack = FLATBUFFERS.GS_EMPIRE_EVENT_GET_ACK.GetRootAsGS_EMPIRE_EVENT_GET_ACK(bytebuff, packetPool.NewPacket());

                if (ack.Result != 0) {
                    // A nonzero result is only logged. The early return still goes through the
                    // finally block, so the pool is disposed.
                    WDebug.FLogError("GS_EMPIRE_EVENT_GET_ACK Result_" + ack.Result);
                    return;
                }

                {
                    // A DropCount of zero passes this check, and only negative counts skip the
                    // dialog update. The init time is set before the reward time.
                    if (ack.DropCount >= 0) {
                        MainBmButtonDlg pDlg = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg", "UI Root");
                        if (pDlg) {
                            pDlg.SetDropBoxInitTime(ack.DropBoxInitTime);
                            pDlg.SetDropBoxRewardTime(ack.DropCount, ack.WaitTime);
                        }
                    }
                }
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EMPIRE_EVENT_REWARD_NFY(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EMPIRE_EVENT_REWARD_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_EMPIRE_EVENT_REWARD_NFY>();
            try {
                FLATBUFFERS.GS_EMPIRE_EVENT_REWARD_NFY nfy = FLATBUFFERS.GS_EMPIRE_EVENT_REWARD_NFY.GetRootAsGS_EMPIRE_EVENT_REWARD_NFY(bytebuff, packetPool.NewPacket());
                // The notification carries the same table as the reward ACK in its Data field, so
                // it reuses that handler.
                GS_EMPIRE_EVENT_REWARD_ACK(nfy.Data);
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EQUIPMENT_DISASSEMBLE_NFY(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_NFY>();
            try {
                FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_NFY nfy = FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_NFY.GetRootAsGS_EQUIPMENT_DISASSEMBLE_NFY(bytebuff, packetPool.NewPacket());
                // The disassemble notification and the one-shot reply below both pass their Data
                // table to the same disassemble handler.
                GS_EQUIPMENT_DISASSEMBLE_ACK(nfy.Data);
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK>();
            try {
                FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK ack = FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK.GetRootAsGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(bytebuff, packetPool.NewPacket());
                GS_EQUIPMENT_DISASSEMBLE_ACK(ack.Data);
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EQUIPMENT_DISASSEMBLE_START_NFY(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_START_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_START_NFY>();
            try {
                FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_START_NFY nfy = FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_START_NFY.GetRootAsGS_EQUIPMENT_DISASSEMBLE_START_NFY(bytebuff, packetPool.NewPacket());

                // A nonzero start result is logged and ends handling.
                if (nfy.Result != 0) {
                    WDebug.FLogError("GS_EQUIPMENT_DISASSEMBLE_START_NFY ˝ÇĆĐ");
                    return;
                }

                PROTOCOL.COMMON.EQUIPMENT_INFO equipment = NrTSingleton<Inventory>.Instance.GetEquipment(nfy.EquipmentID);
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EQUIPMENT_REFORGE_BUFF_GET_ACK(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EQUIPMENT_REFORGE_BUFF_GET_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_EQUIPMENT_REFORGE_BUFF_GET_ACK>();
            try {
                FLATBUFFERS.GS_EQUIPMENT_REFORGE_BUFF_GET_ACK ack = FLATBUFFERS.GS_EQUIPMENT_REFORGE_BUFF_GET_ACK.GetRootAsGS_EQUIPMENT_REFORGE_BUFF_GET_ACK(bytebuff, packetPool.NewPacket());

                // Each reforge buff is added to EquipEnchantManager under its equipment ID, and
                // null entries in the vector are skipped.
                for (int i = 0; i < ack.ReforgeBuffsLength; ++i) {
                    FLATBUFFERS.EQUIP_REFORGE_BUFF reforge_buff = ack.GetReforgeBuffs(i);
                    if (null == reforge_buff) continue;
                    NrTSingleton<EquipEnchantManager>.Instance.Add(reforge_buff.EquipID, new EquipEnchantManager.EquipReforgeBuff(reforge_buff));
                }
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EQUIPMENT_STATE_UPDATE_NFY(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_NFY>();
            try {
                FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_NFY nfy = FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_NFY.GetRootAsGS_EQUIPMENT_STATE_UPDATE_NFY(bytebuff, packetPool.NewPacket());
                // The state-update notification unwraps Data and reuses the state-update ACK
                // handler.
                GS_EQUIPMENT_STATE_UPDATE_ACK(nfy.Data);
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EVENT_LIST_ACK(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EVENT_LIST_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_EVENT_LIST_ACK>();
            try {
                FLATBUFFERS.GS_EVENT_LIST_ACK ack = FLATBUFFERS.GS_EVENT_LIST_ACK.GetRootAsGS_EVENT_LIST_ACK(bytebuff, packetPool.NewPacket());
                // The whole event list reply is passed to EventManager, which does all parsing and
                // storing.
                NrTSingleton<EventManager>.Instance.ServerGet_GS_EVENT_LIST_ACK(ack);
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EVENT_PAYBACK_GET_ACK(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_EVENT_PAYBACK_GET_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_EVENT_PAYBACK_GET_ACK>();
            try {
                FLATBUFFERS.GS_EVENT_PAYBACK_GET_ACK ack = FLATBUFFERS.GS_EVENT_PAYBACK_GET_ACK.GetRootAsGS_EVENT_PAYBACK_GET_ACK(bytebuff, packetPool.NewPacket());

                // On success, the gold bonus dialog is shown, if it exists, with the reply's point
                // value. FAIL_AWARD_ALREADY is silent. Any other code opens a notice that shows
                // the eRESULT name, or the bare number for a value the enum does not define, and
                // only when GetUIForm returns a message box form.
                if (ack.Result == 0) {
                    var pointKind = (long)ack.Kind;
                    var pointPNT = ack.Point;

                    PopupEventGoldBounusDlg dlg = UIFormManager.Instance.FindUIForm<PopupEventGoldBounusDlg>("PopupEventGoldBounusDlg");
                    if (dlg){						
						dlg.Show();
                        dlg.UpdatePoint(ack.Point);
                    }
                } else if (ack.Result != (int)eRESULT.FAIL_AWARD_ALREADY) {
                    MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                    if (dlg != null) {
                        PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                                                                         string.Format("{0}", (eRESULT)ack.Result),
                                                                         NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                                                         null, null, null, MessageBoxDlg.DlgTypeFlag.None);
                    }
                }

                // The loading spinner is hidden on every result, so a failed payback request does
                // not leave it spinning.
                PublicUIMethod.ShowLoadingSpin(false);
            } finally {
                packetPool.Dispose();
            }
        }

        public static void GS_EVENT_REWARD_EXIST_NFY(ByteBuffer bytebuff) {
            // This notification is read without a packet pool, so there is nothing to dispose. The
            // flag is stored on User before the main button dialog updates its event display.
            FLATBUFFERS.GS_EVENT_REWARD_EXIST_NFY nfy = FLATBUFFERS.GS_EVENT_REWARD_EXIST_NFY.GetRootAsGS_EVENT_REWARD_EXIST_NFY(bytebuff);

            NrTSingleton<User>.Instance.IsEventRewardExist = nfy.IsEventReward;
            MainBmButtonDlg pDlg = global::UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg", "UI Root");
            if (null != pDlg) {
                pDlg.UpdateEvent();
            }
        }

        public static void GS_FIELD_ASSAULT_RETREAT_ACK(ByteBuffer bytebuff) {
            PacketPool<FLATBUFFERS.GS_FIELD_ASSAULT_RETREAT_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_FIELD_ASSAULT_RETREAT_ACK>();
            try {
                FLATBUFFERS.GS_FIELD_ASSAULT_RETREAT_ACK ack = FLATBUFFERS.GS_FIELD_ASSAULT_RETREAT_ACK.GetRootAsGS_FIELD_ASSAULT_RETREAT_ACK(bytebuff, packetPool.NewPacket());

                // Only FAIL_ASSAULT_RETREAT gives the player feedback. Success,
                // ERROR_INVALID_REQUEST and every other code end handling with no UI change.
                switch ((eRESULT)ack.Result) {
                    case eRESULT.SUCCESS: break;
                    case eRESULT.ERROR_INVALID_REQUEST: break;
                    case eRESULT.FAIL_ASSAULT_RETREAT:
                        {
                            PopUpAlarmDlg PADlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            PADlg.Set(NTextManager.Instance.GetText("ERROR_ASSAULT_RETREAT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                            break;
                        }
                    default: break;
                }
            } finally {
                packetPool.Dispose();
            }
        }
    }
}
