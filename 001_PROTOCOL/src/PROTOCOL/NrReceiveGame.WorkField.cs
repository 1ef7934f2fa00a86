/*
 * Handles server packets that report finished work and fleet movements, and applies them to client
 * state and UI. Each handler reads a FlatBuffers packet from the received ByteBuffer into an
 * object taken from a per-call PacketPool, and disposes the pool in a finally block on every exit.
 * The two work-complete handlers look up the stored WORK_INFO by index, build a fresh WORK_INFO
 * from it and the packet, and then update the building or ship controller. They also drop the work
 * record from Territory and refresh open dialogs. The field handlers update the Territory
 * field-work record and the continent FieldMapMono, then change User resources, ship groups and
 * freight according to command type and move type.
 */
using FlatBuffers;
using GameLogic.Field;
using NDream;
using ValtaNix;
using DEFINE;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections.Generic;
using UnityEngine;
using UNIT_INFO = PROTOCOL.COMMON.UNIT_INFO;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

namespace PROTOCOL
{
internal partial class NrReceiveGame
{
	#region Work Function
    //---------------------------------------------------------------------
    /// <summary>
    ///  GS_WORK_COMPLETE_REMOVE_NFY
    /// </summary>
    //---------------------------------------------------------------------
    public static void GS_WORK_COMPLETE_REMOVE_NFY(ByteBuffer bytebuff)
    {
        // A new pool is made for each packet; NewPacket supplies the object that GetRootAs fills,
        // and the finally below disposes the pool even when the method returns early.
        PacketPool<GS_WORK_COMPLETE_REMOVE_NFY> pool = new PacketPool<GS_WORK_COMPLETE_REMOVE_NFY>();
        try
        {
            // FlatBuffers table accessors read their fields from bytebuff on access, so the packet
            // is only used inside the try, before the pool is disposed.
            GS_WORK_COMPLETE_REMOVE_NFY recv_Packet = PROTOCOL.FLATBUFFERS.GS_WORK_COMPLETE_REMOVE_NFY.GetRootAsGS_WORK_COMPLETE_REMOVE_NFY
                (bytebuff, pool.NewPacket()) as GS_WORK_COMPLETE_REMOVE_NFY;

            WORK_INFO workInfo = new PROTOCOL.COMMON.WORK_INFO();

            GWPlugin.CancelLocalPush((int)workInfo.IDX);

            // The client's own record for this work index supplies start time, target and command
            // type. If the client has no record, the method returns here. The finally still
            // disposes the pool, but the StatusDlg refresh after the try is skipped.
            WORK_INFO out_WorkInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(recv_Packet.IDX);

            if (out_WorkInfo == null)
                return;

            // This WORK_INFO is passed to SetRemove and to OpenBuildingDlg.WorkComplete. Its IDX,
            // command type and values come from the packet, and its times and target come from the
            // stored record.
            workInfo.IDX = recv_Packet.IDX;
            workInfo.UID = NrTSingleton<User>.Instance.UID;
            workInfo.COMMANDTYPE = (byte)recv_Packet.CommandType;
            workInfo.STARTTIME = out_WorkInfo.STARTTIME;
            workInfo.COMPLETETIME = out_WorkInfo.STARTTIME;
            workInfo.TARGET_IDX = out_WorkInfo.TARGET_IDX;
            // Value[0] is cast to short further down and used as the key for removing the building
            // from Territory data and from the scene.
            workInfo.Value[0] = recv_Packet.Value1;
            workInfo.Value[1] = recv_Packet.Value2;
            GWPlugin.CancelLocalPush((int)workInfo.IDX);
            //-------------------------------------------------------------------
            TerritoryBuildingController building_controller
                = TerritoryController.Instance.GetBuildingController_ByIdx(out_WorkInfo.TARGET_IDX);

            // When no controller is found for the target index, the controller steps are skipped,
            // but the Territory and scene removal below still runs.
            if (building_controller != null)
            {
                building_controller.DeleteFreeWorking();

                // Kind 7 is the same building kind whose head-up dialog the ship-upgrade handler
                // hides.
                if (building_controller.BuildingData.kind == 7)
                    building_controller.ShowHeadupDlg(false);
            }
            if (building_controller != null)
                building_controller.SetRemove(workInfo);
            //-------------------------------------------------------------------
            NrTSingleton<Territory>.Instance.RemoveBuild((short)workInfo.Value[0]);
            TerritoryController.Instance.DeleteBuilding((short)workInfo.Value[0]);
            //-------------------------------------------------------------------
            PublicSoundMethod.PlayWorkCompleteSound((GameDefine.eCOMMAND_TYPE)out_WorkInfo.COMMANDTYPE);

            // FindUIForm is checked first so the dialog is only touched when it already exists.
            // Then it is refreshed only while visible.
            if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
            {
                AccelerationDlg acc_dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");

                if (acc_dlg != null && acc_dlg.Visible == true)
                {
                    acc_dlg.UpdateData();
                }
            }

            //-------------------------------------------------------------------
            NrTSingleton<Territory>.Instance.WorkStateHideUI(recv_Packet.IDX);

            // The packet's production start time is written to the target building through its
            // index from the stored record.
            NrTSingleton<Territory>.Instance.SetProductionStartTimeByIdx(out_WorkInfo.TARGET_IDX, recv_Packet.ProductionStartTime);

            // If Territory has no work data to remove, the method stops before WorkComplete and
            // the tutorial steps. The pool is still disposed in the finally.
            if (!NrTSingleton<Territory>.Instance.RemoveWorkData(recv_Packet.IDX))
                return;

            // Receives the WORK_INFO assembled above, not the stored record.
            OpenBuildingDlg.WorkComplete(
                workInfo);

            //┏ 튜토리얼
            if (recv_Packet.CommandType == (byte)GameDefine.eCOMMAND_TYPE.COMMAND_BUILD)
            {
                // After a build command, the story script for the current level of building kind 1
                // is opened.
                NrTSingleton<StoryScriptManager>.Instance.OpenNewScript(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1), false);
            }

            //튜토리얼 클리어
            NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAIT_FOR_WORKCOMPLETE,
                    string.Format("{0}", (int)recv_Packet.CommandType), string.Format("{0}", recv_Packet.Kind));
            //┗ 튜토리얼
        }
        finally
        {
            // Runs on every exit from the try, including the early returns and exceptions.
            pool.Dispose();
        }

        // This code is after the try, so it runs only when the try block finished without
        // returning or throwing.
        if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
        {
            StatusDlg statusDlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
            if (statusDlg != null && statusDlg.Visible == true)
            {
                statusDlg.UpdateGridItem();
            }
        }
    }

    //---------------------------------------------------------------------
    /// <summary>
    ///  GS_WORK_COMPLETE_SHIP_UPGRADE_NFY
    /// </summary>
    //---------------------------------------------------------------------
    public static void GS_WORK_COMPLETE_SHIP_UPGRADE_NFY(ByteBuffer bytebuff)
    {
        // Same pool pattern as the removal handler: one pool per call, disposed in the finally.
        PacketPool<GS_WORK_COMPLETE_SHIP_UPGRADE_NFY> pool = new PacketPool<GS_WORK_COMPLETE_SHIP_UPGRADE_NFY>();
        try
        {
            GS_WORK_COMPLETE_SHIP_UPGRADE_NFY recv_Packet = PROTOCOL.FLATBUFFERS.GS_WORK_COMPLETE_SHIP_UPGRADE_NFY.GetRootAsGS_WORK_COMPLETE_SHIP_UPGRADE_NFY
                (bytebuff, pool.NewPacket()) as GS_WORK_COMPLETE_SHIP_UPGRADE_NFY;

            WORK_INFO workInfo = new PROTOCOL.COMMON.WORK_INFO();

            GWPlugin.CancelLocalPush((int)workInfo.IDX);

            // The stored record gives the ship's target index and the start time. Without it the
            // handler ends, and the finally still runs.
            WORK_INFO out_WorkInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(recv_Packet.IDX);

            if (out_WorkInfo == null)
                return;

            workInfo.IDX = recv_Packet.IDX;
            workInfo.UID = NrTSingleton<User>.Instance.UID;
            workInfo.COMMANDTYPE = (byte)recv_Packet.CommandType;
            workInfo.STARTTIME = out_WorkInfo.STARTTIME;
            workInfo.COMPLETETIME = out_WorkInfo.STARTTIME;
            workInfo.TARGET_IDX = out_WorkInfo.TARGET_IDX;
            workInfo.Value[0] = recv_Packet.Value1;
            workInfo.Value[1] = recv_Packet.Value2;

            // SHIP_ID comes from the packet's TargetIDX, while TARGET_IDX keeps the stored
            // record's value. Both are used, by different callees.
            workInfo.SHIP_ID = recv_Packet.TargetIDX;

            GWPlugin.CancelLocalPush((int)workInfo.IDX);
            //-------------------------------------------------------------------
            TerritoryObjectController _object_controller
                = TerritoryController.Instance.GetShipController(out_WorkInfo.TARGET_IDX);

            if (_object_controller != null)
            {
                workInfo.COMPLETETIME = workInfo.STARTTIME;

                // The ship controller receives the rebuilt record only when a controller exists
                // for the stored target index.
                _object_controller.SetUpgrade(workInfo);
            }
            //-------------------------------------------------------------------
            PublicSoundMethod.PlayWorkCompleteSound((GameDefine.eCOMMAND_TYPE)out_WorkInfo.COMMANDTYPE);


            if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
            {
                AccelerationDlg acc_dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");

                if (acc_dlg != null && acc_dlg.Visible == true)
                {
                    acc_dlg.UpdateData();
                }
            }

            //-------------------------------------------------------------------
            NrTSingleton<Territory>.Instance.WorkStateHideUI(recv_Packet.IDX);

            NrTSingleton<Territory>.Instance.SetProductionStartTimeByIdx(out_WorkInfo.TARGET_IDX, recv_Packet.ProductionStartTime);

            // When no work data is removed, the alarm, ship updates, WorkComplete and tutorial
            // steps are all skipped.
            if (!NrTSingleton<Territory>.Instance.RemoveWorkData(recv_Packet.IDX))
                return;

            //알림 메시지 추가.
            PopUpAlarmDlg PopUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

            // The ship is looked up by the stored target index. When it is missing, every
            // ship-specific update and dialog refresh in the block is skipped, but WorkComplete
            // and the tutorial still run.
            Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(out_WorkInfo.TARGET_IDX);

            if (ship != null)
            {
                // Records the upgrade on the ship using the skill kind and count carried by the
                // packet.
                ship.SetShipUpgradeInfo(out_WorkInfo.TARGET_IDX, recv_Packet.SkillKind, recv_Packet.Num);

                // The completion alarm is shown only when the upgraded ship is found.
                PopUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_SHIPUPGRADE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

                //함선 패시브스킬 버프만들기
                ship.SetShipUpgradeBuff(recv_Packet.SkillKind);
                // The upgrade buff for the received skill kind is set first, and then the passive
                // skill buffs are applied.
                ship.SetPassiveSkillBuff();

                // 내구도 증가 패시브일 경우에는.. 업그레이드 완료 후 현재 내구도를 증가 한다 
                if (recv_Packet.Value1 > 0)
                {
                    // A positive Value1 raises current durability by that amount. For example,
                    // durability 500 and Value1 50 give 550. Zero or negative values leave it
                    // unchanged.
                    ship.ShipDuability += (int)recv_Packet.Value1;
                }

                // For ships that are not bunker units, the head-up dialog of the kind-7 building
                // is hidden and the ship controller's upgrade display is removed.
                if (ship.IsBunkerUnit == false)
                {
                    TerritoryBuildingController territory_building_controller
                        = TerritoryController.Instance.GetBuildingController_ByKind(7);

                    // Returning here also skips the remaining dialog refreshes, WorkComplete and
                    // the tutorial steps. The finally still disposes the pool.
                    if (territory_building_controller == null)
                        return;

                    territory_building_controller.ShowHeadupDlg(false);

                    TerritoryObjectController _territory_object_controller
                        = TerritoryController.Instance.GetShipController(out_WorkInfo.TARGET_IDX);

                    // Unity's object bool conversion is false for null and for destroyed objects,
                    // so both cases skip DeleteShipUpgrade.
                    if (_territory_object_controller)
                    {
                        _territory_object_controller.DeleteShipUpgrade();
                    }
                }

                if (null != UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg"))
                {
                    ShipUpgrade2Dlg shipUpgrade2Dlg = UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg");

                    if (shipUpgrade2Dlg)
                    {
                        // The wait flag is cleared before the refresh so the dialog redraws as no
                        // longer waiting for an immediate upgrade.
                        shipUpgrade2Dlg.WaitImmUpgradeComplete = false;
                        shipUpgrade2Dlg.RefreshWithoutCreate(false);
                        shipUpgrade2Dlg.UpdatePassiveData();
                    }
                }

                // The shipyard detail popup is looked up under its own form name and updated only
                // while visible.
                ShipyardDetailDlg shipyardDetailDlg = UIFormManager.Instance.FindUIForm<ShipyardDetailDlg>( "Popup_Hangar_2" );
                if (shipyardDetailDlg != null && shipyardDetailDlg.Visible == true)
                    shipyardDetailDlg.SetUpgradeButtonStatus();

                // The bunker dialog switches to its ship tab only while it is visible.
                UnderBunkerDlg dlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
                if (dlg != null && dlg.Visible == true)
                {
                    dlg.SetTabButton(UnderBunkerDlg.eTab_TYPE.eTAB_SHIP);
                }
            }

            // Called whether or not the ship was found, as long as RemoveWorkData succeeded.
            OpenBuildingDlg.WorkComplete(
                workInfo
                 );

            //┏ 튜토리얼
            if (recv_Packet.CommandType == (byte)GameDefine.eCOMMAND_TYPE.COMMAND_BUILD)
            {
                NrTSingleton<StoryScriptManager>.Instance.OpenNewScript(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1), false);
            }

            //튜토리얼 클리어
            NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAIT_FOR_WORKCOMPLETE,
                String.Format("{0}", (int)recv_Packet.CommandType), String.Format("{0}", recv_Packet.Kind));
            //┗ 튜토리얼
        }
        finally
        {
            // Disposes the pool on every exit path from the try.
            pool.Dispose();
        }

        // Reached only when the try block completes without an early return or exception.
        if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
        {
            StatusDlg statusDlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");

            if (statusDlg != null && statusDlg.Visible == true)
            {
                statusDlg.UpdateGridItem();
            }
        }
    }

    #endregion Work Function

    #region GS_WORK_FIELD_ACCELERATION_ACK

    /// <summary>
    /// Handles the server's answer to a fleet speed-up request. On failure it shows a message and
    /// updates gold. On success it moves the fleet's completion time, rebuilds the fleet's movement
    /// on the continent map, and charges the item or gold.
    /// </summary>
    public static void GS_WORK_FIELD_ACCELERATION_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_WORK_FIELD_ACCELERATION_ACK> pool = new PacketPool<GS_WORK_FIELD_ACCELERATION_ACK>();
        try
        {
            GS_WORK_FIELD_ACCELERATION_ACK recv_Packet = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_ACK.GetRootAsGS_WORK_FIELD_ACCELERATION_ACK(bytebuff, pool.NewPacket()) as GS_WORK_FIELD_ACCELERATION_ACK;

            // The pending flag is cleared before the result is checked, so the acceleration dialog
            // stops waiting on both the failure and the success path.
            Shipacceleration shipaccelerationDlg = UIFormManager.Instance.GetUIForm<Shipacceleration>("Shipacceleration_2", "UI Root");

            if (shipaccelerationDlg != null)
            {
                shipaccelerationDlg.IsAccelationPending = false;
            }

            // Any result other than OK is handled here, and the method then returns without
            // touching the field map.
            if (recv_Packet.Result != (int)eRESULT.OK)
            {
                PopUpAlarmDlg PopUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

                if (PopUpAlarmDlg != null)
                {
                    // Only the speed-up-full and not-open results show a message. The other listed
                    // results are ignored silently.
                    switch (recv_Packet.Result)
                    {
                        case (int)eRESULT.ERROR_SAIL_SPEEDUP_FULL:
                            {
                                PopUpAlarmDlg.Add(NTextManager.Instance.GetText("UI_MESSAGE_ERROR_SAIL_SPEEDUP_FULL"), "Round_Alarm", "Atlas_Common", false);

                                if (null != shipaccelerationDlg && shipaccelerationDlg.Visible == true)
                                {
                                    // When speed-up is already full, the acceleration dialog is
                                    // closed if it is visible.
                                    shipaccelerationDlg.Close();
                                }
                            }
                            break;
                        case (int)eRESULT.ERROR_SAIL_SPEEDUP_YET:
                            break;
                        case (int)eRESULT.ERROR_NONE_SAIL_SPEEDUP_OPEN:
                            PopUpAlarmDlg.Add(NTextManager.Instance.GetText("UI_MESSAGE_ERROR_SAIL_SPEEDUP_NOANSWER"), "Round_Alarm", "Atlas_Common", false);
                            break;
                        case (int)eRESULT.ERROR_NOT_ENOUGH_ITEM:
                            break;
                        case 9002:
                            break;
                    }
                }

                // A nonzero gold value is applied even when the request failed. A zero leaves the
                // current gold unchanged.
                if (recv_Packet.Gold != 0)
                    NrTSingleton<User>.Instance.Gold = recv_Packet.Gold;

                return;
            }

            // All work here is done on the continent field map. If that map is not loaded, an
            // error is logged and nothing changes.
            FieldType type_field = FieldType.FT_CONTINENT;

            if (FieldMapManager.Get(type_field) == null)
            {
                WDebug.FLogError("GS_WORK_FIELD_ACCELERATION_ACK");
                return;
            }

            // The field work for this ship group supplies the command, move type, cells and user
            // passed to the map below. Without it the handler ends.
            FieldWorkInfo field_work_info = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX(recv_Packet.ShipGroupID);

            if (field_work_info == null)
                return;

            // The stored completion time is updated before the fleet movement is rebuilt with the
            // same value.
            NrTSingleton<Territory>.Instance.UpdateCompleteTime(recv_Packet.ShipGroupID, recv_Packet.CompleteTime);

            FieldMapMono field_map_mono = FieldMapManager.Get(type_field);

            List<int> kind_list = new List<int>();
            List<float> hp_rate_list = new List<float>();
            // The map's cached path list is reused and emptied, so the map receives an empty path
            // list.
            List<Vector2> vec2_list = field_map_mono.GetCleanCachedPaths();

            vec2_list.Clear();

            //kind_list
            for (int i = 0; i < recv_Packet.ShipKindLength; i++)
            {
                // Only positive ship kinds are kept, so zero or negative entries never reach the
                // map.
                if (recv_Packet.GetShipKind(i) > 0)
                    kind_list.Add(recv_Packet.GetShipKind(i));
            }

            //ship_sail_painting
            List<SHIP_SAIL_PAINTING> list_ship_sail_painting_info = new List<SHIP_SAIL_PAINTING>();

            list_ship_sail_painting_info.Clear();

            for (int i = 0; i < recv_Packet.ShipSailPaintingInfoLength; i++)
            {
                // Sail painting entries with a ship ID of zero or less are skipped. Each remaining
                // entry is copied into a new SHIP_SAIL_PAINTING.
                if (recv_Packet.GetShipSailPaintingInfo(i).ShipID > 0)
                {
                    SHIP_SAIL_PAINTING sailPainting = new SHIP_SAIL_PAINTING(recv_Packet.GetShipSailPaintingInfo(i).ShipID);

                    sailPainting.Set(recv_Packet.GetShipSailPaintingInfo(i));

                    list_ship_sail_painting_info.Add(sailPainting);
                }
            }

            // The durability list follows the group's ship IDs in order. Ships the User has no
            // info for are skipped, so the list can be shorter than the ID list.
            List<long> list_ship_id = NrTSingleton<User>.Instance.GetShipIDFromGroupID(recv_Packet.ShipGroupID);

            List<float> list_ship_duability_rate = new List<float>();

            for (int i = 0; i < list_ship_id.Count; i++)
            {
                float rate = 0.0f;

                Ship ship = NrTSingleton<User>.Instance.GetShipInfo(list_ship_id[i]);

                if (ship != null)
                {
                    // Rate is current over maximum durability. For example, 300 of 400 gives 0.75.
                    rate = ship.ShipDuability / (float)ship.GetMaxDurability();

                    list_ship_duability_rate.Add(rate);
                }
            }

            List<FleetCommand.AircraftsInfo> squadronInfoList = new List<FleetCommand.AircraftsInfo>();
            // Each squadron ID is resolved through User. Squadrons that are not found are skipped,
            // and the rest become aircraft kind, count and HP rate entries.
            if (0 < recv_Packet.SquadronsLength)
            {
                for (int i = 0; i < recv_Packet.SquadronsLength; i++)
                {
                    Squadron squadron = NrTSingleton<User>.Instance.GetSquadron(recv_Packet.GetSquadrons(i));
                    if (null == squadron)
                        continue;

                    squadronInfoList.Add(new FleetCommand.AircraftsInfo(squadron.m_iAircraftKind, squadron.m_sAircraftCount, squadron.m_iHPRate));
                }
            }

            // Rebuilds the fleet movement. Command, move type, cells and user come from the stored
            // field work, and start and completion times come from the packet. The four packet
            // values are packed into one array. An empty carrier painting, an empty string and
            // 0.0f fill the remaining arguments, and acceleration ratio and position come from the
            // packet.
            field_map_mono.Revc_GS_FIELD_COMMAND_ACK
                (field_work_info.commandType, field_work_info.moveType,
                field_work_info.shipGroupIDX,
                field_work_info.start_cell_X,
                field_work_info.start_cell_Y,
                field_work_info.end_cell_X,
                field_work_info.end_cell_Y,
                recv_Packet.StartTime,
                recv_Packet.CompleteTime,
                field_work_info.userID,
                //--------------------------------------------
                new long[] { recv_Packet.Value1, recv_Packet.Value2, recv_Packet.Value3, recv_Packet.Value4 },
                vec2_list,
                kind_list,
                list_ship_duability_rate,
                list_ship_sail_painting_info
                , squadronInfoList
                , new CARRIER_SAIL_PAINTING()
                , string.Empty
                , recv_Packet.AccRatio
                , (int)recv_Packet.AccPosition
                , 0.0f
                );

            // Without the main top dialog, the method returns here. The UI hide, item or gold
            // charge, alarm, dialog update, battle report update and sound are then all skipped.
            MainTopDlg dlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
            if (dlg == null)
                return;

            NrTSingleton<Territory>.Instance.FieldWorkStateShowUI(false);

            // When an item was used, its inventory count is reduced by the packet's count. For
            // example, 5 held and 2 used leave 3. Otherwise gold is set from the packet and the
            // resource display is refreshed.
            if (recv_Packet.ItemKind > 0)
            {
                NrTSingleton<Inventory>.Instance.SetItemNum(
                    recv_Packet.ItemKind,
                    NrTSingleton<Inventory>.Instance.GetItemKindNum(recv_Packet.ItemKind) - recv_Packet.ItemCount);
            }
            else
            {
                // Here the packet's gold is written even when it is zero, unlike the failure path,
                // which skips a zero.
                NrTSingleton<User>.Instance.Gold = (int)recv_Packet.Gold;
                PublicUIMethod.UpdateResources();
            }

            // OpenUIForm is used here, and the alarm is set only when a form is returned.
            PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

            if (popUpAlarmDlg != null)
            {
                popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_SPEEDUP_FLEET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }

            // The dialog is pointed at this group and shows the stored start time with the new
            // completion time. Then its pending flag is cleared again.
            if (shipaccelerationDlg)
            {
                shipaccelerationDlg.ShipGroupID = field_work_info.shipGroupIDX;

                shipaccelerationDlg.SetTime(field_work_info.startTime, recv_Packet.CompleteTime);
                shipaccelerationDlg.ShowShipAccelerationItemInfo();

                shipaccelerationDlg.IsAccelationPending = false;
            }

            //알림 메시지 업데이트 위해..
            for (int i = 0; i < NrTSingleton<User>.Instance.battleReportInfoList.Count; i++)
            {
                // Every battle report entry for this ship group gets the new completion time, so
                // its alarm uses the accelerated time.
                if (recv_Packet.ShipGroupID == NrTSingleton<User>.Instance.battleReportInfoList[i].shipGroupIDX)
                {
                    NrTSingleton<User>.Instance.battleReportInfoList[i].completeTime = recv_Packet.CompleteTime;
                }
            }

            //항속증가 효과음
            AudioManager.Instance.PlaySFX(GameCameraController.Instance.CamPosition, "event_Acceleration");
        }
        finally
        {
            // Disposes the pool on every exit path from the try.
            pool.Dispose();
        }
    }

    #endregion

    #region GS_WORK_FIELD_COMPLETE_NFY

    /// <summary>
    ///  GS_WORK_FIELD_COMPLETE_NFY
    /// </summary>
    //---------------------------------------------------------------------
    public static void GS_WORK_FIELD_COMPLETE_NFY(ByteBuffer bytebuff)
    {
        // Handles the server's notice that a fleet's field command has ended. It clears the fleet
        // from the map and from User, applies returned resources and freight, removes the field
        // work, and refreshes the fleet dialogs.
        PacketPool<GS_WORK_FIELD_COMPLETE_NFY> pool = new PacketPool<GS_WORK_FIELD_COMPLETE_NFY>();
        try
        {
            GS_WORK_FIELD_COMPLETE_NFY recv_Packet = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_COMPLETE_NFY.GetRootAsGS_WORK_FIELD_COMPLETE_NFY(bytebuff, pool.NewPacket()) as GS_WORK_FIELD_COMPLETE_NFY;

            // As in the acceleration handler, only the continent map is used. If it is not loaded,
            // an error is logged and nothing is cleaned up.
            FieldType type_field = FieldType.FT_CONTINENT;

            if (FieldMapManager.Get(type_field) == null)
            {
                WDebug.FLogError("GS_WORK_FIELD_COMPLETE_NFY");
                return;
            }

            FieldMapMono field_mono = FieldMapManager.Get(type_field);

            // Each command type picks which of three cleanups run for the group: deleting the
            // fleet instance, deleting its field resource data, and clearing the ship group ID in
            // User. Move types not listed under a command type leave all three undone in that
            // branch.
            switch (recv_Packet.CommandType)
            {
                // For war commands, cleanup happens only for the STRUCT move type.
                case (int)GameDefine.eCOMMAND_TYPE.COMMAND_WAR:
                    {
                        switch(recv_Packet.MoveType)
                        {
                            case (int)MoveCommand.eMOVE.STRUCT:
                            {
                                    field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                                    field_mono.DeleteFieldResourceData(recv_Packet.ShipGroupIDX);

                                    NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);
                                }
                                break;
                        }
                    }
                    break;
                // Explore commands always get the three cleanups. Attacking an NPC target also
                // shows the reinforcement-complete alarm.
                case (int)GameDefine.eCOMMAND_TYPE.COMMAND_EXPLORE:
                    {
                        if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.ATTACK_TARGET_NPC)
                        {
                            PopUpAlarmDlg PopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            PopUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_CARRIER_ARMY_REINFORCEMENT_COMPLETE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }

                        field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                        field_mono.DeleteFieldResourceData(recv_Packet.ShipGroupIDX);

                        NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);
                    }
                    break;
                // For army commands, only the two confirm moves clean up and reset the guild
                // cooperation grid when that form exists.
                case (int)GameDefine.eCOMMAND_TYPE.COMMAND_ARMY:
                    {
                        switch (recv_Packet.MoveType)
                        {
                            case (int)MoveCommand.eMOVE.ATTACK_TARGET_CONFIRM:
                            case (int)MoveCommand.eMOVE.RETURN_CONFIRM:
                                {
                                    field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                                    field_mono.DeleteFieldResourceData(recv_Packet.ShipGroupIDX);

                                    NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);

                                    GuildCooperationDlg guildCooperationDlg = UIFormManager.Instance.GetUIForm<GuildCooperationDlg>("GuildCooperationDlg", "UI Root");
                                    if (guildCooperationDlg != null)
                                    {
                                        guildCooperationDlg.ResetGrid();
                                    }
                                }
                                break;
                        }
                    }break;
                case (int)GameDefine.eCOMMAND_TYPE.COMMAND_COLLECT:
                    {
                        // For these three moves, each resource is overwritten only when the packet
                        // value is positive. For example, Food 0 keeps the current food and Food
                        // 1200 sets it to 1200.
                        if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.COLLECT_CONFIRM ||
                            recv_Packet.MoveType == (int)MoveCommand.eMOVE.MAP_RESOURCE ||
                            recv_Packet.MoveType == (int)MoveCommand.eMOVE.MAP_MINGING)
                        {
                            if (recv_Packet.Food > 0)
                                NrTSingleton<User>.Instance.Food = recv_Packet.Food;

                            if (recv_Packet.Oil > 0)
                                NrTSingleton<User>.Instance.Oil = recv_Packet.Oil;

                            if (recv_Packet.Iron > 0)
                                NrTSingleton<User>.Instance.Iron = recv_Packet.Iron;

                            if (recv_Packet.Silver > 0)
                                NrTSingleton<User>.Instance.Silver = recv_Packet.Silver;

                            NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);

                            PublicUIMethod.UpdateResources();
                        }
                        else if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.RETURN_EVMAP_NPC)
                        {
                            NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);
                        }
                        else if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.RETURN_NPC)
                        {
                            NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);
                        }
                        else if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.RETURN_MINING)
                        {
                            NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);
                        }

                        field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                        field_mono.DeleteFieldResourceData(recv_Packet.ShipGroupIDX);
                    }
                    break;
                // For self-explore commands, only these two moves update resources and clean up.
                // Any other move leaves the fleet in place in this branch.
                case (int)GameDefine.eCOMMAND_TYPE.COMMAND_EXPLORE_SELF:
                    {
                        if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.EXPLORE_MOVE_NPC ||
                            recv_Packet.MoveType == (int)MoveCommand.eMOVE.COLLECT_CONFIRM)
                        {
                            if (recv_Packet.Food > 0)
                                NrTSingleton<User>.Instance.Food = recv_Packet.Food;

                            if (recv_Packet.Oil > 0)
                                NrTSingleton<User>.Instance.Oil = recv_Packet.Oil;

                            if (recv_Packet.Iron > 0)
                                NrTSingleton<User>.Instance.Iron = recv_Packet.Iron;

                            if (recv_Packet.Silver > 0)
                                NrTSingleton<User>.Instance.Silver = recv_Packet.Silver;

                            field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                            field_mono.DeleteFieldResourceData(recv_Packet.ShipGroupIDX);

                            NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);

                            PublicUIMethod.UpdateResources();

                        }
                    }
                    break;
                case (int)GameDefine.eCOMMAND_TYPE.COMMAND_ORGANIZATION:
                    {
                        // These organization moves delete only the fleet instance. The resource
                        // data and the ship group ID are kept. They also show the result alarm and
                        // send a carrier info request.
                        if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.ORGANIZATION_CONFIRM ||
                            recv_Packet.MoveType == (int)MoveCommand.eMOVE.CREWORNIZATIONT_START ||
                            recv_Packet.MoveType == (int)MoveCommand.eMOVE.ORGANIZATION_ING ||
                            recv_Packet.MoveType == (int)MoveCommand.eMOVE.ORGANIZATION_MOVE)
                        {
                            field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                            PopUpAlarmDlg PopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

                            if (PopUpAlarmDlg)
                            {
                                PopUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_CREW_ORGANIZATION_RESULT_ORGANIZATION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                            }

                            NrTSingleton<Territory>.Instance.Send_GS_CARRIER_GET_REQ();
                        }
                        else
                        {
                            // Any other organization move shows the message saying a fleet is
                            // already sailing to the target.
                            PopUpAlarmDlg PopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            PopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_TARGET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }
                    }
                    break;
                // Command types without a case of their own fall here, and the outcome depends
                // only on the move type.
                default:
                    {
                        if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.COLLECT_CONFIRM ||
                            recv_Packet.MoveType == (int)MoveCommand.eMOVE.MAP_MINGING ||
                            recv_Packet.MoveType == (int)MoveCommand.eMOVE.EXPLORE_NPC_CONFIRM)
                        {
                            if (recv_Packet.Food > 0)
                                NrTSingleton<User>.Instance.Food = recv_Packet.Food;

                            if (recv_Packet.Oil > 0)
                                NrTSingleton<User>.Instance.Oil = recv_Packet.Oil;

                            if (recv_Packet.Iron > 0)
                                NrTSingleton<User>.Instance.Iron = recv_Packet.Iron;

                            if (recv_Packet.Silver > 0)
                                NrTSingleton<User>.Instance.Silver = recv_Packet.Silver;

                            field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                            field_mono.DeleteFieldResourceData(recv_Packet.ShipGroupIDX);

                            NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);

                            PublicUIMethod.UpdateResources();

                        }
                        else if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.EXPLORE_NPC_RETURN)
                        {
                            field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                            field_mono.DeleteFieldResourceData(recv_Packet.ShipGroupIDX);

                            NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);

                            PublicUIMethod.UpdateResources();
                        }
                        else if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.MINING_CONFIRM)
                        {
                            if (recv_Packet.Silver > 0)
                                NrTSingleton<User>.Instance.Silver = recv_Packet.Silver;

                            field_mono.DeleteFleetCommandInstance(recv_Packet.ShipGroupIDX);

                            field_mono.DeleteFieldResourceData(recv_Packet.ShipGroupIDX);

                            NrTSingleton<User>.Instance.ClearShipGroupID(recv_Packet.ShipGroupIDX);

                            PublicUIMethod.UpdateResources();

                            // The request is built lazily with the shared FlatBuffers builder,
                            // with 0 as its argument. SendBytes receives the request and the
                            // acknowledgement packet IDs.
                            Func<object> warehouseItemReq = () =>
                            {
                                return GS_WAREHOUSE_ITEM_GET_REQ.CreateGS_WAREHOUSE_ITEM_GET_REQ(NFlatBufferBuilder.FBB, 0);
                            };

                            NFlatBufferBuilder.SendBytes<GS_WAREHOUSE_ITEM_GET_REQ>(ePACKET_ID.GS_WAREHOUSE_ITEM_GET_REQ, ePACKET_ID.GS_WAREHOUSE_ITEM_GET_ACK, warehouseItemReq, false);
                        }
                    }
                    break;
            }

            // After the switch, freight is returned for these four move types whatever the command
            // type was.
            if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.COLLECT_CONFIRM ||
                recv_Packet.MoveType == (int)MoveCommand.eMOVE.RETURN_COLLECT_CONFIRM ||
                recv_Packet.MoveType == (int)MoveCommand.eMOVE.ORGANIZATION_RETURN_CONFIRM ||
                recv_Packet.MoveType == (int)MoveCommand.eMOVE.ATTACK_TARGET_NPC)
            {
                for (int i = 0; i < recv_Packet.ArmyFreightLength; i++)
                {
                    ARMY army = recv_Packet.GetArmyFreight(i);

                    // Null freight entries are skipped without clearing the freight list.
                    if (army == null)
                        continue;

                    NrTSingleton<User>.Instance.ClearArmyFreightList();

                    // A carrier ID of zero or less means the freight goes back to the territory
                    // unit count. Otherwise it is added to that carrier's freight.
                    if (recv_Packet.CarrierID <= 0)
                    {
                        int count = 0;

                        UNIT_INFO unit = NrTSingleton<Territory>.Instance.GetUnitData(army.FreightKind);

                        if (unit != null)
                        {
                            // New count is the stored unit count plus the loaded amount. For
                            // example, 5 stored and 3 loaded give 8.
                            count = unit.i32Cnt + army.CurLodage;

                            // Vehicle animation is stopped before the unit count and territory
                            // vehicle are updated.
                            TerritoryController.Instance.StopVehicleAnimation();

                            NrTSingleton<Territory>.Instance.UpdateUnitInfo(army.FreightKind, count);

                            NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle(army.FreightKind);
                        }
                    }
                    else
                    {
                        Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(recv_Packet.CarrierID);

                        if (carrier != null)
                        {
                            // The carrier's current freight of this type and kind is raised by the
                            // loaded amount. For example, 10 plus 4 gives 14. It is stored with
                            // the entry's maximum load.
                            int count = carrier.GetFreightCount(army.FreightType, army.FreightKind);
                            count += army.CurLodage;

                            carrier.SetCarrierFreightInfo(army.FreightType, army.FreightKind, count, army.MaxLodage, 0);

                            // The carrier detail dialog is refreshed only on the field stage and
                            // only while it is visible.
                            if (GameMain.Instance.mainStage.Equals("FieldStage"))
                            {
                                FieldCarrierDetailDlg carrierDetailDlg = UIFormManager.Instance.FindUIForm<FieldCarrierDetailDlg>("CarrierFieldDetailDlg");
                                if (carrierDetailDlg != null && carrierDetailDlg.Visible == true)
                                {
                                    carrierDetailDlg.UpdataDetailInfo();
                                }
                            }
                        }
                    }
                }

                // After a collect confirm, the carrier and isle head-ups on the field selector are
                // refreshed.
                if (recv_Packet.MoveType == (int)MoveCommand.eMOVE.COLLECT_CONFIRM)
                {
                    MainFieldSelectDlg MainFieldSelectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();

                    if (null != MainFieldSelectDlg)
                    {
                        MainFieldSelector_Carrier carrierSelector = MainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Carrier>((int)MainFieldSelectDlg.Selector.Carrier);

                        if (carrierSelector != null)
                        {
                            carrierSelector.CarrierHeadupUpdate(true);
                        }

                        MainFieldSelector_Isle isleSelector = MainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Isle>((int)MainFieldSelectDlg.Selector.Isle);

                        if (isleSelector != null)
                        {
                            isleSelector.IsleHeadupUpdate(true);
                        }
                    }
                }

            }
            // Runs for every packet that got past the map check, whichever branch ran, so the
            // field work record is always dropped.
            NrTSingleton<Territory>.Instance.RemoveFieldWork(recv_Packet.ShipGroupIDX);

            // Clears the camera's fleet command reference.
            GameCameraController.Instance.SetFieldFleetCommand(null);

            // The fleet dialog recalculates its operate button and hides this group's controller,
            // but only when the form already exists.
            if (null != UIFormManager.Instance.FindUIForm<MainFleetDlg>("MainFleetDlg"))
            {
                MainFleetDlg mainFleetDlg = UIFormManager.Instance.GetUIForm<MainFleetDlg>("MainFleetDlg", "UI Root");

                if (mainFleetDlg)
                {
                    mainFleetDlg.SetOperateFleetButton();
                    mainFleetDlg.HideOperateFleetController(recv_Packet.ShipGroupIDX);
                }
            }

            // The status grid is refreshed only when the form exists and is visible.
            if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
            {
                StatusDlg statusDlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");

                if (statusDlg != null && statusDlg.Visible == true)
                {
                    statusDlg.UpdateGridItem();
                }
            }

            // The hangar list is rebuilt only while the hangar dialog is visible.
            var hangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>( "Hangar_Dlg" );
            if (hangarDlg != null && hangarDlg.Visible == true)
                hangarDlg.SetHangarList(false);
        }
        finally
        {
            // Disposes the pool on every exit path from the try.
            pool.Dispose();
        }
    }

    #endregion
}
}
