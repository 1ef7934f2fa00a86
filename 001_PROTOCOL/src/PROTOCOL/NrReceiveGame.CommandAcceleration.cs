/*
 * Handles two server acknowledgements that arrive as FlatBuffers byte buffers. The acceleration
 * handler decodes the reply and looks up the local work entry named by WORKIDX. On success it
 * copies the server's timing and values into that entry, registers it with Territory and updates
 * the inventory. It then drives the scene controller or dialog for the entry's command type,
 * refreshes the work info and reports tutorial progress. On failure it syncs resources and sends
 * the error code to a shared handler, a popup or a message box. Both handlers borrow their packet
 * object from a PacketPool and dispose the pool in a finally block.
 */
using System;
using FlatBuffers;
using PROTOCOL.COMMON;
using DEFINE;
using ValtaNix;

/// <summary>  
/// 수신 패킷 처리 중 Game Community Part Class  
/// </summary>  
namespace PROTOCOL  
{
    partial class NrReceiveGame
    {
        #region Employment

        /// <summary>
        /// Applies the server's answer to a speed-up request on a running work entry, updating
        /// territory work state, inventory, resources and any open dialogs that show them.
        /// </summary>
        public static void GS_COMMAND_ACCELERATION_ACK(ByteBuffer bytebuff)  
        {
            // The pool supplies the table object that the decoded root is bound to; it is disposed
            // in the finally block below, so everything that reads result must run inside this
            // try.
            var pool = new PacketPool<FLATBUFFERS.GS_COMMAND_ACCELERATION_ACK>();
            try
            {
                // FlatBuffers accessors read fields straight from bytebuff on each access, so
                // result stays valid only while the buffer and pooled object are untouched.
                var result = FLATBUFFERS.GS_COMMAND_ACCELERATION_ACK.GetRootAsGS_COMMAND_ACCELERATION_ACK(bytebuff, pool.NewPacket());
                // Only defined here, not run. It copies the five resource totals from the reply
                // into User and redraws the resource display. It is invoked on the failure path
                // and at several points on the success path; repeated calls write the same values
                // again.
                var CommonInfo = new Action(() =>
                {
                    NrTSingleton<User>.Instance.Food = result.Food;
                    NrTSingleton<User>.Instance.Oil = result.Oil;
                    NrTSingleton<User>.Instance.Iron = result.Iron;
                    NrTSingleton<User>.Instance.Silver = result.Silver;
                    NrTSingleton<User>.Instance.Gold = result.Gold;
                    PublicUIMethod.UpdateResources();
                });

                // If no local entry exists for WORKIDX the handler returns at once, so neither
                // success updates nor error popups or resource syncing happen for that reply.
                var workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(result.WORKIDX);

                if (workInfo == null)
                    return;

                // Zero is the only result treated as success; every other value takes the error
                // branch and returns.
                if (result.Result == 0)
                {
                    workInfo.IDX = result.WORKIDX;
                    workInfo.UID = NrTSingleton<User>.Instance.UID;
                    workInfo.STARTTIME = result.StartTime;
                    workInfo.COMPLETETIME = result.CompleteTime;
                    workInfo.TARGET_IDX = result.TARGETIDX;
                    workInfo.COUNT = result.Cnt;
                    workInfo.KIND = result.Kind;
                    // Value must already hold at least two slots, since indices 0 and 1 are
                    // written unconditionally.
                    workInfo.Value[0] = result.Value1;
                    workInfo.Value[1] = result.Value2;

                    // The entry is stored with AddWorkData before AddWorkInstant is given its IDX,
                    // so the instant marking can find it.
                    NrTSingleton<Territory>.Instance.AddWorkData(workInfo);
                    NrTSingleton<Territory>.Instance.AddWorkInstant(workInfo.IDX);

                    // A DeleteItemKind of zero means no item was reported consumed. Kinds below
                    // 1000 only produce a log toast. Larger kinds overwrite the stored count, e.g.
                    // kind 1500 with CurItemCnt 3 calls SetItem(1500, 3).
                    if (result.DeleteItemKind != 0)
                    {
                        if (result.DeleteItemKind < 1000)
                        {
                            NrTSingleton<Inventory>.Instance.LogToast(result.DeleteItemKind, result.CurItemCnt, "GS_COMMAND_ACCELERATION_ACK");
                        }
                        else
                        {
                            NrTSingleton<Inventory>.Instance.SetItem(result.DeleteItemKind, result.CurItemCnt);
                        }
                    }

                    // Redraws the work state UI after the entry and inventory are updated, then
                    // syncs resources.
                    NrTSingleton<Territory>.Instance.WorkStateShowUI();

                    CommonInfo();
                }
                else
                {
                    // Resources are synced before the error is routed, so the resource totals from
                    // a failing reply still reach User and the display.
                    CommonInfo();
                    // 에러 핸들러로 공통 에러는 넘긴다.
                    if ((result.Result >= 8 && result.Result <= 12) ||
                        result.Result == 14 || result.Result == 18 || result.Result == 19 ||
                        result.Result == 6068 || result.Result == 6070 ||
                        (result.Result >= 6111 && result.Result <= 6114) ||
                        result.Result == 6059 || result.Result == 6060)
                    {
                        // Codes 8–12, 14, 18, 19, 6059, 6060, 6068, 6070 and 6111–6114 are passed
                        // to the common network error handler instead of being shown here.
                        ErrorNetworkHandler.OnError(result.Result);
                        return;
                    }
                    else if (result.Result == (int)DEFINE.eERROR_APPLICATION.ACK_FAIL_NOT_COMPLETE_RESEARCH)
                    {
                        // A research-not-complete failure opens a popup alarm with the
                        // ERROR_NOT_COMPLETE_RESEARCH text.
                        var researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        researchIncompleteAlarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        return;
                    }
                    else if (result.Result == (int)eERROR_APPLICATION.ACK_FAIL_NO_EMPTY_PLATE)
                    {
                        // A no-empty-plate failure opens the same popup with the
                        // ERROR_NO_EMPTY_PLATE text.
                        var noEmptyPlateAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        noEmptyPlateAlarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        return;
                    }
                    else if (result.Result == 1)
                    {
                        // Result 1 shows a generic speed-up failure box; any other unlisted code
                        // is dropped with no message.
                        MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("UI_USE_SPEEDUP_FAIL"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    }
                    // Every error path returns here, so the code below runs only for Result 0.
                    return;
                }

                // The stored entry is fetched again to supply COMMANDTYPE and ISSUPPORT, which the
                // success block above does not copy from the reply.
                var currentWork = NrTSingleton<Territory>.Instance.GetWorkInfo(workInfo.IDX);
                workInfo.COMMANDTYPE = currentWork.COMMANDTYPE;
                workInfo.ISSUPPORT = currentWork.ISSUPPORT;
                // Scene and dialog updates for each command type run only while leftUTCDueDay
                // reports a positive value for the new completion time; otherwise execution skips
                // to RefreshWorkInfo.
                if (0 < PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME))
                {
                    // Ship upgrade and ship repair share this branch, and both record the target
                    // index as SHIP_ID.
                    if (currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE || currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_RISE_REPAIR)
                    {
                        workInfo.SHIP_ID = result.TARGETIDX;

                        // Field 화면에서는 Territory 연출을 스킵한다.
                        if (GameMain.Instance.mainStage.Equals("FieldStage"))
                        {
                            // do nothing.
                        }
                        else
                        {
                            // The ship controller is looked up by the reply's target index; if
                            // none is found the scene update is skipped but the dialog refresh
                            // below still runs.
                            var c_shipController = TerritoryController.Instance.GetShipController(result.TARGETIDX);
                            if (c_shipController != null)
                            {
                                if (currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_RISE_REPAIR)
                                {
                                    // For a repair the controller gets the repair state and shows
                                    // its head-up dialog; an upgrade only sets the upgrade state.
                                    c_shipController.SetRepair(workInfo);
                                    c_shipController.ShowHeadupDlg();
                                }
                                else
                                {
                                    c_shipController.SetUpgrade(workInfo);
                                }
                            }
                        }

                        // refresh repairDlg if activemode
                        RepairDlg shipRepairDlg =
                            UIFormManager.Instance.GetUIForm<RepairDlg>(
                                "RepairDlg", "UI Root");
                        // An open RepairDlg is refreshed only for the repair command, not for ship
                        // upgrades.
                        if (shipRepairDlg != null && currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_RISE_REPAIR)
                            shipRepairDlg.UIUpdateData((DEFINE.GameDefine.eCOMMAND_TYPE)currentWork.COMMANDTYPE);
                    }
                    else if (currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.HANGAR_REPAIR)
                    {
                        // Hangar repair also stores the target index as SHIP_ID before touching
                        // the hangar building.
                        workInfo.SHIP_ID = result.TARGETIDX;
                        // Field 화면에서는 Territory 연출을 스킵한다.
                        if (GameMain.Instance.mainStage.Equals("FieldStage"))
                        {
                            // do nothing.
                        }
                        else
                        {
                            // The hangar building is found through its build info, and that info's
                            // position index selects the building controller to mark as working.
                            BUILD_INFO c_build_info = NrTSingleton<Territory>.Instance.GetBuildInfo_Hangar();
                            if (null != c_build_info)
                            {
                                TerritoryBuildingController c_building_ctrl = TerritoryController.Instance.GetBuildingController(c_build_info.i16PosIndex);
                                if (c_building_ctrl != null)
                                {
                                    c_building_ctrl.SetWorking(workInfo);
                                }
                            }
                        }

                        // refresh repairDlg if activemode
                        RepairDlg hangarRepairDlg =
                            UIFormManager.Instance.GetUIForm<RepairDlg>(
                                "RepairDlg", "UI Root");
                        // Unlike the ship branch, an open RepairDlg is refreshed here without a
                        // further command check.
                        if (hangarRepairDlg != null)
                            hangarRepairDlg.UIUpdateData((DEFINE.GameDefine.eCOMMAND_TYPE)currentWork.COMMANDTYPE);
                    }
                    else if (currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_RISE_DAMAGED)
                    {
                        // Resources are synced again and Value[0] is rewritten with Value1 for
                        // this command type.
                        CommonInfo();
                        workInfo.Value[0] = result.Value1;

                        // The carrier hospital list is refreshed only in FieldStage, and only when
                        // that dialog exists and is visible.
                        if (GameMain.Instance.mainStage.Equals("FieldStage"))
                        {
                            CarrierHospitalDlg carrierHospitalDlg = UIFormManager.Instance.FindUIForm<CarrierHospitalDlg>(string.Empty);
                            if (null != carrierHospitalDlg)
                            {
                                if (carrierHospitalDlg.Visible == true)
                                {
                                    carrierHospitalDlg.UpdateGridItem();
                                }
                            }
                        }
                    }
                    else if (currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_REPAIR)
                    {
                        CommonInfo();
                        workInfo.Value[0] = result.Value1;
                        // The hospital list is refreshed in any stage, but only when the dialog
                        // exists and is visible.
                        HospitalDlg hospitalDlg = UIFormManager.Instance.FindUIForm<HospitalDlg>(string.Empty);
                        if (null != hospitalDlg)
                        {
                            if (hospitalDlg.Visible == true)
                            {
                                hospitalDlg.RefreshGridItem();
                            }
                        }
                    }
                    else if (currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.CARRIER_UPGRADE)
                    {
                        CommonInfo();
                        // The carrier controller is updated only when the current stage is
                        // TerritoryStage.
                        if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                        {
                            var c_carrierController = TerritoryController.Instance.GetCarrierController(result.TARGETIDX);
                            if (c_carrierController != null) c_carrierController.SetUpgrade(workInfo);
                        }
                    }
                    else
                    {
                        // Every other command type is applied to a building found by the target
                        // index. If no controller exists the handler returns here, skipping
                        // RefreshWorkInfo, the carrier popup, the per-command dialog updates and
                        // the tutorial report.
                        var buildingController = TerritoryController.Instance.GetBuildingController_ByIdx(result.TARGETIDX);
                        if (buildingController == null)
                        {
                            return;
                        }

                        // Command types not listed in this switch leave the building controller
                        // untouched.
                        switch ((DEFINE.GameDefine.eCOMMAND_TYPE)currentWork.COMMANDTYPE)
                        {
                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_BUILD:
                                buildingController.SetBuild(workInfo);
                                break;

                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_REMOVE:
                                buildingController.SetRemove(workInfo);
                                break;

                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_PRODUCTION_FOOD:
                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_PRODUCTION_OIL:
                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_PRODUCTION_IRON:
                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_UPGRADE_FOOD:
                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_UPGRADE_OIL:
                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_UPGRADE_IRON:
                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_UPGRADE_BK:
                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_PRODUCTION_ACADEMY_POINT:
                                // Production and upgrade entries reload both value slots from the
                                // reply before the controller is marked as working.
                                workInfo.Value[0] = result.Value1;
                                workInfo.Value[1] = result.Value2;
                                buildingController.SetWorking(workInfo);
                                break;

                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_PRODUCTION_ACADEMY_EXPERIENCE:
                                buildingController.SetWorking(workInfo);
                                break;

                            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_ADVANCE:
                                {
                                    // Advance re-checks the reply's own CompleteTime before
                                    // starting the upgrade display.
                                    if (0 < PublicMethod.leftUTCDueDay(result.CompleteTime)) buildingController.SetUpgrade(workInfo);
                                }
                                break;
                        }
                    }
                }

                // Runs whether or not the completion time check above passed, as long as no
                // earlier return was taken.
                NrTSingleton<Territory>.Instance.RefreshWorkInfo(workInfo);

                // 운반선 즉시 완료
                if (currentWork.COMMANDTYPE == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.CARRIER_UPGRADE && result.StartTime >= result.CompleteTime)
                {
                    var completeDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    completeDlg.Add(NTextManager.Instance.GetText("PUSH_MESSAGE_CARRIER_UPGRADE_COMPLETE"), "Round_Alarm", "Atlas_Common", false);
                }


                // These branches test the reply's CommandType, not the stored entry's COMMANDTYPE
                // used above.
                if (result.CommandType == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.RESEARCH)
                {
                    // For research the consumed item's count is set through SetItemNum, whatever
                    // branch was taken for it earlier.
                    NrTSingleton<Inventory>.Instance.SetItemNum(result.DeleteItemKind, result.CurItemCnt);
                    // The acceleration dialog is updated only when it is found by name, fetched,
                    // and currently visible.
                    if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
                    {
                        var Out_Dlg =
                                        UIFormManager.Instance.GetUIForm<AccelerationDlg>(
                                            "AccelerationDlg",
                                            "UI Root");
                        if (Out_Dlg != null && Out_Dlg.Visible == true)
                        {
                            Out_Dlg.UpdateData();
                        }
                    }
                }
                else if (result.CommandType == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_REPAIR)
                {
                    // Ship repair writes Gold from the reply again and refreshes the top bar
                    // directly, then updates an open, visible acceleration dialog.
                    NrTSingleton<User>.Instance.Gold = result.Gold;
                    var UserInfoDlg =
                            UIFormManager.Instance.GetUIForm<MainTopDlg>(
                                "MainTopDlg", "UI Root");
                    if (UserInfoDlg != null)
                    {
                        UserInfoDlg.UpdateData();
                    }
                    if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
                    {
                        var Out_Dlg =
                                        UIFormManager.Instance.GetUIForm<AccelerationDlg>(
                                            "AccelerationDlg",
                                            "UI Root");
                        if (Out_Dlg != null && Out_Dlg.Visible == true)
                        {
                            Out_Dlg.UpdateData();
                        }
                    }
                }
                else if (result.CommandType == (Int32)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_DAMAGED)
                {
                    // Ship damage does the same gold write, top bar refresh and acceleration
                    // dialog update as ship repair.
                    NrTSingleton<User>.Instance.Gold = result.Gold;
                    var UserInfoDlg =
                            UIFormManager.Instance.GetUIForm<MainTopDlg>(
                                "MainTopDlg", "UI Root");
                    if (UserInfoDlg != null)
                    {
                        UserInfoDlg.UpdateData();
                    }
                    if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
                    {
                        var Out_Dlg =
                                        UIFormManager.Instance.GetUIForm<AccelerationDlg>(
                                            "AccelerationDlg",
                                            "UI Root");
                        if (Out_Dlg != null && Out_Dlg.Visible == true)
                        {
                            Out_Dlg.UpdateData();
                        }
                    }
                }
                // Reports the acceleration tutorial step with the command type's numeric value
                // turned into text, e.g. type 7 is passed as "7".
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.USE_ACCELERATION, result.CommandType.ToString(), string.Empty);
            }
            finally
            {
                // Runs on every exit from the try, including the early returns for a missing
                // entry, an error result or a missing building controller.
                pool.Dispose();
            }
        }
        #endregion

        #region Common
        /// <summary>  
        /// WORLD SERVER Game Common_ACK Sync  
        /// </summary>  
        public static void GS_COMMAND_ACK(ByteBuffer bytebuff)  
        {
            // Uses the same pooled decode pattern as the acceleration handler.
            var pool = new PacketPool<FLATBUFFERS.GS_COMMAND_ACK>();
            try
            {
                var result = FLATBUFFERS.GS_COMMAND_ACK.GetRootAsGS_COMMAND_ACK(bytebuff, pool.NewPacket());
                // Hands the decoded table to the GS_COMMAND_ACK overload that takes the packet;
                // the call sits inside the try, so the pool is disposed only after it returns.
                GS_COMMAND_ACK(result);
            }
            finally
            {
                // Dispose runs even if the overload throws.
                pool.Dispose();
            }
        }
        #endregion
    }
}
