/*
 * Handles the server's work-complete notification. It decodes a FlatBuffers GS_WORK_COMPLETE_NFY
 * from a pooled packet and finds the matching pending WORK_INFO in the Territory singleton. It
 * then brings client data, scene controllers and any open dialogs up to date for the finished
 * command. The work runs in two dispatches: the first, on the stored work's COMMANDTYPE, updates
 * building, ship and carrier controllers; the second, on the packet's CommandType, changes data
 * and shows completion messages. Several command types remove their work entry and return early,
 * while the packet pool is disposed in a finally block on every path. When the method runs to its
 * end, an open and visible StatusDlg has its list refreshed.
 */
using System;
using DEFINE;
using ValtaNix;
using FlatBuffers;
using UnityEngine;
using PROTOCOL.COMMON;
using PROTOCOL;
using Datas;
using Skill.Tree;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {
        /// <summary>
        /// Static entry point that takes the raw received buffer and returns nothing. All of its
        /// effects reach the game through singletons (Territory, User, Inventory, TutorialManager,
        /// StoryScriptManager) and the UIFormManager, so the order of those calls below is the only
        /// coupling between the steps.
        /// </summary>
        public static void GS_WORK_COMPLETE_NFY(ByteBuffer bytebuff)
        {
            // A new pool is made on each call and the decoded table is backed by a packet from it.
            // For that reason recvData is read only inside the try block, before the finally block
            // disposes the pool.
            PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_COMPLETE_NFY> recvPacketPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_COMPLETE_NFY>();
            try
            {
                // GetRootAs reads the root table at the buffer's current position into the pooled
                // object. As is usual for FlatBuffers, fields such as CommandType, IDX and Kind
                // are read from the buffer when they are accessed.
                PROTOCOL.FLATBUFFERS.GS_WORK_COMPLETE_NFY recvData = PROTOCOL.FLATBUFFERS.GS_WORK_COMPLETE_NFY.GetRootAsGS_WORK_COMPLETE_NFY(bytebuff, recvPacketPool.NewPacket());

                // temp is the merged WORK_INFO later handed to controllers, the building dialog
                // and OpenBuildingDlg.WorkComplete. It is filled below from both the packet and
                // the stored work.
                PROTOCOL.COMMON.WORK_INFO temp = new PROTOCOL.COMMON.WORK_INFO();
                GWPlugin.CancelLocalPush((int)temp.IDX);

                if (recvData.CommandType == (byte)GameDefine.eCOMMAND_TYPE.RESEARCH)
                {
                    // Found, not made: a detail made here unopened would be refreshed below as if shown.
                    MainRoyalDetailDlg dlg_royalship_info = UIFormManager.Instance.FindUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
                }

                // The pending work is looked up by the packet's IDX. The stored entry supplies
                // STARTTIME, TARGET_IDX and KIND, and its COMMANDTYPE drives the first dispatch.
                PROTOCOL.COMMON.WORK_INFO work_info = NrTSingleton<Territory>.Instance.GetWorkInfo(recvData.IDX);
                // With no stored work, only a PLUNDER_EQUIP notification is still acted on,
                // through its IDX. Every other type ends here with no sound, alarm or tutorial
                // step, and the finally block still disposes the pool.
                if (null == work_info)
                {
                    if (recvData.CommandType == (int)GameDefine.eCOMMAND_TYPE.PLUNDER_EQUIP)
                        NrTSingleton<Territory>.Instance.CompleteWorkPlunderEquipInfo(recvData.IDX);

                    return;
                }

                // temp takes IDX, the command type and both payload values from the packet,
                // STARTTIME and TARGET_IDX from the stored work, and UID from the local user.
                temp.IDX = recvData.IDX;
                temp.UID = NrTSingleton<User>.Instance.UID;
                temp.COMMANDTYPE = (byte)recvData.CommandType;
                temp.STARTTIME = work_info.STARTTIME;
                // COMPLETETIME is given the stored STARTTIME, so anything that compares the two
                // fields in temp sees no remaining time.
                temp.COMPLETETIME = work_info.STARTTIME;
                temp.TARGET_IDX = work_info.TARGET_IDX;
                // The meaning of the two payload values depends on the command. The branches below
                // read Value1 as a success flag for RECOVERY_SHIP, as durability for
                // BUILDING_REPAIR and REPAIR_CARRIER, as a level for the UPGRADE lookups and as a
                // building id for BUILD_HANDOVER. Value2 is read as a worker slot for BUILD and
                // UPGRADE.
                temp.Value[0] = recvData.Value1;
                temp.Value[1] = recvData.Value2;

                // For ship and formation commands, the packet's TargetIDX is copied into SHIP_ID.
                // RECOVERY_SHIP later uses that value to restore the ship.
                if (recvData.CommandType == (byte)GameDefine.eCOMMAND_TYPE.UPGRADE_SHIP
                    || recvData.CommandType == (int)GameDefine.eCOMMAND_TYPE.RECOVERY_SHIP
                    || recvData.CommandType == (int)GameDefine.eCOMMAND_TYPE.UPGRADE_FORMATION
                    )
                {
                    temp.SHIP_ID = recvData.TargetIDX;
                }


                // Cancels any local push notification scheduled under this work's IDX, now that
                // the work is finished.
                GWPlugin.CancelLocalPush((int)temp.IDX);

                // May be null when the target is not a territory building. The last else-branch of
                // the first dispatch, the REPAIR_BUILDING branch and the UPGRADE alarm case each
                // check it before use.
                TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx(work_info.TARGET_IDX);

                // ITEM work is an active item buff. The work entry and the buff for recvData.Kind
                // are removed, the top bar is refreshed, and the method returns before the sound,
                // the alarms and the tutorial step.
                if (work_info.COMMANDTYPE == (byte)GameDefine.eCOMMAND_TYPE.ITEM)
                {
                    NrTSingleton<Territory>.Instance.RemoveWorkData(temp.IDX);
                    NrTSingleton<Inventory>.Instance.DeleteItemActiveBuffData(recvData.Kind);

                    MainTopDlg.UpdateDataStatic();

                    return;
                }
                else if (work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.RECOVERY_SHIP)
                {
                    // Local gold is overwritten with the server's GoldCur value before the work
                    // entry is removed.
                    NrTSingleton<User>.Instance.Gold = (int)recvData.GoldCur;
                    NrTSingleton<Territory>.Instance.RemoveWorkData(temp.IDX);

                    // A Value1 of 0 means the recovery was removed. Any other value means success:
                    // the ship is restored from SHIP_ID and rebuilt in the territory, with Value2
                    // passed as the last argument to MakeTerritoryShip.
                    if ((int)recvData.Value1 == 0)
                    {
                        ShipRecoveryDlg.OnRemoveRecovery(temp.IDX);
                    }
                    else
                    {
                        ShipRecoveryDlg.OnSuccessRecovery(temp.IDX);

                        //복구되었다고 알려주고 재설정 해준다.
                        Ship ship = NrTSingleton<User>.Instance.RecoverRecoveryShipInfo(temp.SHIP_ID);
                        NrTSingleton<Territory>.Instance.MakeTerritoryShip(ship.ShipUID, ship.ShipKind, ship.ShipDuability, 0, 0, (byte)ship.m_byStatus, true, (int)recvData.Value2);
                    }

                    // The top bar is refreshed so that it shows the gold value set above.
                    MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                    if (null != mainTopDlg)
                        mainTopDlg.UpdateData();
                }
                else if (work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.UPGRADE_SHIP)
                {
                    // The ship controller is found by the stored TARGET_IDX. If the ship has no
                    // controller in the scene, nothing is updated here, but the common tail still
                    // runs.
                    TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(work_info.TARGET_IDX);
                    if (null != shipController)
                    {
                        temp.COMPLETETIME = temp.STARTTIME;
                        shipController.SetUpgrade(temp);
                    }
                }
                else if (work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.UPGRADE_FORMATION)
                {
                    // Formation upgrades go to the carrier controller keyed by TARGET_IDX, not to
                    // a building controller.
                    TerritoryCarrierController sh_controller = TerritoryController.Instance.GetCarrierController(temp.TARGET_IDX);
                    if (null != sh_controller)
                    {
                        temp.COMPLETETIME = temp.STARTTIME;
                        sh_controller.SetUpdateWork(temp);
                    }
                }
                else if (work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.RESEARCH_CITY_BUFF ||
                        work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.SPEEDUP_RESEARCH_CITY_BUFF)
                {
                    // For city buff research, each buff dialog is fetched with GetUIForm only
                    // after FindUIForm has shown that it exists. A dialog that is not open is left
                    // alone.
                    if (UIFormManager.Instance.FindUIForm<BaseBuffDlg>("BaseBuffDlg") != null)
                    {
                        BaseBuffDlg baseBuffDlg = UIFormManager.Instance.GetUIForm<BaseBuffDlg>("BaseBuffDlg", "UI Root");
                        baseBuffDlg.setCityBuffLeftTime(temp.KIND, temp.COMPLETETIME);
                        baseBuffDlg.RefreshData();
                    }

                    if (UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg") != null)
                    {
                        BuffDetailDlg buffDetailDlg = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg", "UI Root");
                        buffDetailDlg.setUsingItemKind(temp.KIND);
                        // The dialog is told that an item is in use only when temp's COMPLETETIME,
                        // which here equals the stored STARTTIME, is greater than 0.
                        buffDetailDlg.setIsUseItem(temp.COMPLETETIME > 0);
                        buffDetailDlg.Refresh();
                    }

                    // The work entry is removed by the packet's IDX and the method returns. City
                    // buff work therefore skips the sound, the alarms, the building dialog and the
                    // tutorial step.
                    NrTSingleton<Territory>.Instance.RemoveWorkData(recvData.IDX);
                    return;
                }
                else if (work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.REPAIR_BUILDING)
                {
                    // REPAIR_BUILDING works on the building's own stored workInfo instead of temp.
                    // That info's COMPLETETIME is set to its STARTTIME and then passed to
                    // SetWorking.
                    if (null != buildingController && null != buildingController.BuildingData)
                    {
                        WORK_INFO work = buildingController.BuildingData.workInfo;
                        if (null != work)
                        {
                            work.COMPLETETIME = work.STARTTIME;
                            buildingController.SetWorking(work);
                        }
                    }
                }
                else if (work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.REPAIR_HOSPITAL)
                {
                    // A hospital repair refreshes army info only in FieldStage, and only when the
                    // unit setting dialog is already found.
                    if (GameMain.Instance.mainStage.Equals("FieldStage"))
                    {
                        UnitSettingDlg Dlg_unitsetting = UIFormManager.Instance.FindUIForm<UnitSettingDlg>("UnitSetting_Dlg");
                        if (null != Dlg_unitsetting)
                        {
                            Dlg_unitsetting.UpdateArmyInfo();
                        }
                    }
                    else if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                    {
                        //막 들어 왔으니 UI 설정 갱신해주지 않는다.
                    }
                }
                else if (work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.RECOVERY_OBJECT)
                {
                    // Object recovery removes both the work data and the instant-work entry for
                    // the stored IDX. The method then continues to the common tail.
                    NrTSingleton<Territory>.Instance.RemoveWorkData(work_info.IDX);
                    NrTSingleton<Territory>.Instance.RemoveWorkInstant(work_info.IDX);
                }
                else if (work_info.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.SHIELD_FIELD)
                {
                    // A finished shield only has its remaining time recomputed.
                    NrTSingleton<Territory>.Instance.UpdateShieldRemainTime();
                }
                else if (null != buildingController)
                {
                    // This branch is reached only for the remaining stored types when a building
                    // controller exists. DeleteFreeWorking is called for each of them before the
                    // per-type switch. When there is no controller, these steps are skipped but
                    // the common tail still runs.
                    buildingController.DeleteFreeWorking();

                    if (buildingController.BuildingData.kind == BuildingKind.SHIPYARD)
                    {
                        //공사 완료 될 때 팔로잉 UI 보여주기
                        buildingController.ShowHeadupDlg(false);
                    }

                    // Second-level switch on the stored type. BUILD needs no change to the
                    // controller here, because its message and buff are handled in the second
                    // dispatch.
                    switch ((GameDefine.eCOMMAND_TYPE)work_info.COMMANDTYPE)
                    {
                        case GameDefine.eCOMMAND_TYPE.BUILD:
                            break;
                        case GameDefine.eCOMMAND_TYPE.BUILD_HANDOVER:
                            // For a handover, Value[0] (the packet's Value1) is cast to short and
                            // used as the building id. The building is removed from both the
                            // territory data and the scene after the controller's SetRemove.
                            buildingController.SetRemove(temp);

                            NrTSingleton<Territory>.Instance.RemoveBuild((short)temp.Value[0]);
                            TerritoryController.Instance.DeleteBuilding((short)temp.Value[0]);
                            break;
                        case GameDefine.eCOMMAND_TYPE.UNIT:
                        case GameDefine.eCOMMAND_TYPE.SHIP:
                        case GameDefine.eCOMMAND_TYPE.AIRCRAFT:
                        case GameDefine.eCOMMAND_TYPE.MISSILE:
                        case GameDefine.eCOMMAND_TYPE.RESEARCH:
                        case GameDefine.eCOMMAND_TYPE.SHIP_ENHENCE_UNIT:
                        case GameDefine.eCOMMAND_TYPE.SHIP_REMOVE_UNIT:

                            // Production, research and ship-unit work all pass the merged temp to
                            // the controller's SetWorking.
                            buildingController.SetWorking(temp);
                            break;
                        // The wall repaired over time: Value1 is its durability now.
                        case GameDefine.eCOMMAND_TYPE.BUILDING_REPAIR:
                            buildingController.BuildingData.Durability = (int)recvData.Value1;
                            // CheckNeedRepair runs after Durability is assigned, so it reads the
                            // new value.
                            buildingController.CheckNeedRepair();
                            break;
                        case GameDefine.eCOMMAND_TYPE.REPAIR_CARRIER:
                            buildingController.SetWorking(temp);
                            // This is the static ShowHeadupDlg taking an int, which is a different
                            // overload from the instance one taking a bool used above.
                            TerritoryBuildingController.ShowHeadupDlg(16);
                            break;
                        case GameDefine.eCOMMAND_TYPE.UPGRADE:
                            // For CENTER, the Level read here is the value before SetUpgrade
                            // below. For example, a Level of 7 logs castle level 7 and an achieved
                            // level of "8". When Level is 6 or more, the inventory count of item
                            // 32014 is set to 0 first.
                            if (buildingController.BuildingData.kind == (int)global::BuildingKind.CENTER)
                            {
                                if (6 <= buildingController.BuildingData.Level)
                                    NrTSingleton<Inventory>.Instance.SetItemNum(32014, 0);
                                InAppEventLogger.Instance.LogAppEvent(LogEventType.Castle_Level_Complete, new LogCastleLevelInfo(buildingController.BuildingData.Level));
                                InAppEventLogger.Instance.LogAppEvent(LogEventType.Level_Achieved, new LogLevelAchievedInfo((buildingController.BuildingData.Level + 1).ToString()));
                            }
                            else if (buildingController.BuildingData.kind == (int)global::BuildingKind.RAMPART)
                            {
                                buildingController.BuildingData.Durability = (int)recvData.Value1;//내구도를 계산해준다.
                            }

                            // SetUpgrade runs after the durability and logging steps. After it,
                            // the territory's BUILD_INFO found by the packet's TargetIDX, if
                            // present, has its i32Level raised by one.
                            buildingController.SetUpgrade(temp);
                            {
                                BUILD_INFO Temp_BuildingInfo = NrTSingleton<Territory>.Instance.GetBuildInfoFromID(recvData.TargetIDX);
                                if (null != Temp_BuildingInfo)
                                {
                                    Temp_BuildingInfo.i32Level++;
                                }
                            }

                            // When recvData.Kind is 9 and the top bar is both found and visible,
                            // its resource slider is refreshed.
                            if (9 == recvData.Kind)
                            {
                                MainTopDlg mainTopDlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
                                if (null != mainTopDlg && true == mainTopDlg.Visible)
                                {
                                    mainTopDlg.UpdateResourceSlider();
                                }
                            }

                            if (buildingController.BuildingData.kind == (int)global::BuildingKind.CENTER)
                            {
                                if (global::Datas.ConstInfo.CaveIconShowCastleLevel <= buildingController.BuildingData.Level)
                                {
                                }
                            }
                            else if (buildingController.BuildingData.kind == (int)global::BuildingKind.IMPR_DOCKYARD)
                            {
                                // An upgraded IMPR_DOCKYARD requests squadron data from the server
                                // with argument 0.
                                NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(0);
                            }

                            break;
                    }
                }

				// Common tail for every path that did not return. The completion sound plays for
				// the stored type with kind 0; the UNIT case below plays it again with the real
				// kind.
				GameDefine.eCOMMAND_TYPE cmdType = 
            		(GameDefine.eCOMMAND_TYPE)work_info.COMMANDTYPE;
                PublicSoundMethod.PlayWorkCompleteSound(
            		cmdType, 0);
				
                // The acceleration dialog is updated only if it is found, fetched successfully and
                // visible.
                AccelerationDlg acce_dlg = 
            		UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg");
                if (null != acce_dlg)
                {
                    AccelerationDlg Dlg_Accele = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
                    if (null != Dlg_Accele)
                    {
                        if (true == Dlg_Accele.Visible)
                        {
                            Dlg_Accele.UpdateData();
                        }
                    }
                }

                // The work-state UI is hidden for this IDX, and the server's ProductionStartTime
                // is stored on the target before the work entry is removed.
                NrTSingleton<Territory>.Instance.WorkStateHideUI(recvData.IDX);
                NrTSingleton<Territory>.Instance.SetProductionStartTimeByIdx(work_info.TARGET_IDX, recvData.ProductionStartTime);

                // When RemoveWorkData reports false, the method stops here. The slot release, the
                // alarms, the building dialog update, the story script and the tutorial step are
                // all skipped, while the finally block still disposes the pool.
                if (NrTSingleton<Territory>.Instance.RemoveWorkData(recvData.IDX) == false)
                    return;

                // For BUILD and UPGRADE, Value2 is the slot passed to RemoveWorkFromSlot. It is
                // freed in the territory data, and in the worker dialog if that dialog is open.
                if (recvData.CommandType == (byte)GameDefine.eCOMMAND_TYPE.UPGRADE || recvData.CommandType == (byte)GameDefine.eCOMMAND_TYPE.BUILD)
                {
					NrTSingleton<Territory>.Instance.RemoveWorkFromSlot((int)recvData.Value2);
                    MainWorkerDlg dlg = UIFormManager.Instance.FindUIForm<MainWorkerDlg>("MainWorkerDlg");
                    if (null != dlg)
                    {
                        dlg.WorkComplete((int)recvData.Value2);
                    }
                }

                // Second dispatch, on the packet's CommandType rather than the stored one. The
                // alarm popup is fetched once and shared by the cases, which call either Add or
                // Set on it. REPAIR_BUILDING and REPAIR_HOSPITAL open their own popup instead.
                PopUpAlarmDlg dlg_alarm_fix = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                switch ((GameDefine.eCOMMAND_TYPE)recvData.CommandType)
                {
                    // BUILD looks up the built kind's info by the stored KIND. When found, its
                    // localized name fills the completion text and its building buff is added at
                    // level 1.
                    case GameDefine.eCOMMAND_TYPE.BUILD:
                        {
                            Datas.BuildingInfoData BuildingInfo =
                                Datas.BuildingInfo.Find(work_info.KIND);
                            if (BuildingInfo != null)
                            {
                                dlg_alarm_fix.Add(
                                    string.Format(
                                        NTextManager.Instance.GetText(
                                            "UI_MESSAGE_COMPLETE_CONSTRUCT"),
                                        NTextManager.Instance.GetText(
                                            BuildingInfo.Name)), "Round_Alarm",
                                    "Atlas_Common", false);
                                NrTSingleton<Territory>.Instance.AddBuildingBuff(BuildingInfo.Kind, 1);

                            }
                        }
                        break;

                    // For RAMPART and CENTER, Value1 is used as the level in the info lookup, and
                    // that row's Value0 becomes the durability. For example, a Value1 of 5 reads
                    // the row for (RAMPART, 5).
                    case GameDefine.eCOMMAND_TYPE.UPGRADE:
                        if (null != buildingController)
                        {
                            if (buildingController.BuildingData.kind == (int)global::BuildingKind.RAMPART)
                            {
                                //내구도도 컨트롤러에 저장
                                Datas.BuildingInfoData BuildingInfo =
                                    Datas.BuildingInfo.Find((int)global::BuildingKind.RAMPART,
                                        (int)recvData.Value1);
                                int Value0 = (int)BuildingInfo.Value0;

                                buildingController.BuildingData.Durability = Value0;

                                buildingController.CheckNeedRepair();

                            }
                            else if (buildingController.BuildingData.kind == (int)global::BuildingKind.CENTER)
                            {
                                Datas.BuildingInfoData BuildingInfo =
                                Datas.BuildingInfo.Find((int)global::BuildingKind.CENTER,
                                    (int)recvData.Value1);
                                int Value0 = (int)BuildingInfo.Value0;
                                buildingController.BuildingData.Durability = Value0;
                            }
															else if (buildingController.BuildingData.kind == (int)global::BuildingKind.SHIPYARD)
                            {
                                // The shipyard shows a launching ceremony for the user's pending
                                // ship if there is one, and otherwise deletes any ceremony.
                                if (null != NrTSingleton<User>.Instance.GetLaunchingCeremonyShip())
                                    buildingController.CreateShipLaunchingCeremony(NrTSingleton<User>.Instance.GetLaunchingCeremonyShip().ShipKind);
                                else
                                    buildingController.DeleteShipLaunchingCeremony();
                            }
                            else if (buildingController.BuildingData.kind == BuildingKind.IMPR_DOCKYARD)
                            {
                                buildingController.SetSquadronRepairN3DIcon();
                                NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(0);
                            }
                            else if (buildingController.BuildingData.kind == BuildingKind.RAID_DOCKYARD)
                            {
                                // RAID_DOCKYARD requests squadron data for the index
                                // ConstInfo.CaveShipPositionindex, whereas IMPR_DOCKYARD uses 0.
                                NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(Datas.ConstInfo.CaveShipPositionindex);
                            }

                            //공사 완료 될 때 팔로잉 UI 보여주기
                            buildingController.ShowHeadupDlg(false);

                            {
                                Datas.BuildingInfoData BuildingInfo =
                                Datas.BuildingInfo.Find(work_info.KIND);
                                if (BuildingInfo != null)
                                {
                                    dlg_alarm_fix.Add(
                                        string.Format(
                                            NTextManager.Instance.GetText(
                                                "UI_MESSAGE_COMPLETE_UPGRADE"),
                                            NTextManager.Instance.GetText(
                                                BuildingInfo.Name)), "Round_Alarm",
                                        "Atlas_Common", false);
                                    // The first BuildingDic entry whose i64IDX matches the target
                                    // takes its new level from the stored work's Value[0]. Its
                                    // buff is then added at that level, and the loop stops.
                                    foreach (var Item in NrTSingleton<Territory>.Instance.BuildingDic)
                                    {
                                        if (Item.Value.i64IDX == temp.TARGET_IDX)
                                        {
                                            int setlevel = (int)work_info.Value[0];
                                            Item.Value.i32Level = setlevel;

                                            NrTSingleton<Territory>.Instance.AddBuildingBuff(Item.Value.i32BuildKind, setlevel);

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The unlock check and the castle info refresh run for every UPGRADE, even
                        // when no building controller was found.
                        TerritoryController.Instance.CheckBuildingUnlock();
                        TerritoryController.Instance.UpdateAllCastleInfo();

                        break;

                    case GameDefine.eCOMMAND_TYPE.REPAIR_BUILDING:
                        {
                            // Hospital-related cure messages open the popup form explicitly and
                            // add their text to it.
                            PopUpAlarmDlg Temp_AlarmDlg = 
								UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            Temp_AlarmDlg.Add(
								NTextManager.Instance.GetText(
									"UI_HOSPITAL_RESULT_COMPLETE_CURE"),
								"Round_Alarm", "Atlas_Common", false);
						}
						break;

                    case GameDefine.eCOMMAND_TYPE.REPAIR_HOSPITAL:
						{
                            PopUpAlarmDlg Temp_AlarmDlg = 
								UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            Temp_AlarmDlg.Add(
								NTextManager.Instance.GetText(
									"UI_HOSPITAL_RESULT_COMPLETE_CURE_ON_CARRIER"),
								"Round_Alarm", "Atlas_Common", false);
						}
						break;

                    case GameDefine.eCOMMAND_TYPE.UNIT:
                        {
                            // Units are handled only for a positive Kind. The count before
                            // AddUnitData is kept so that the count after it can be compared; for
                            // example, 40 before and 55 after gives a gap of 15.
                            if (recvData.Kind > 0)
                            {
                                PROTOCOL.COMMON.UNIT_INFO Temp_Barackinfo = null;
                                int temp_Old_Count = 0;
                                Temp_Barackinfo =
                                    NrTSingleton<Territory>.Instance.GetUnitData(recvData.Kind);
                                if (null != Temp_Barackinfo)
                                {
                                    temp_Old_Count = Temp_Barackinfo.i32Cnt;
                                }
                                // This plays the completion sound a second time, now with the unit
                                // kind instead of the 0 used in the common tail.
                                PublicSoundMethod.PlayWorkCompleteSound(
                                    (GameDefine.eCOMMAND_TYPE)work_info.COMMANDTYPE,
                                    recvData.Kind);
                                NrTSingleton<Territory>.Instance.AddUnitData(recvData);
                                Temp_Barackinfo =
                                    NrTSingleton<Territory>.Instance.GetUnitData(recvData.Kind);
                                int Temp_Gap = Temp_Barackinfo.i32Cnt - temp_Old_Count;
                                TutorialGuide unitGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
                                // If the current tutorial guide has Kind 19, it is reset.
                                if (null != unitGuide && unitGuide.Kind == 19)
                                {
                                    NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                                }
                            }
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.AIRCRAFT:
                        {
                            if (recvData.Kind > 0)
                            {
                                // Aircraft are handled only for a positive Kind. The message is
                                // set only when item info exists, but the count update below runs
                                // either way.
                                int Temp_Old_Num = NrTSingleton<Inventory>.Instance.GetItemNum(recvData.Kind);
                                ItemInfoData ItemInfo =
                                    Datas.ItemInfo.Find(recvData.Kind);
                                if (ItemInfo != null)
                                {
                                    dlg_alarm_fix.Set(
                                        string.Format(
                                            NTextManager.Instance.GetText(
                                                "UI_MESSAGE_COMPLETE_AIRCRAFT_FORMAT"),
                                            NTextManager.Instance.GetText(
                                                ItemInfo.Name)),
                                        "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
                                        "Atlas_Common", string.Empty);
                                }
                                // The inventory count for Kind is overwritten with the server's
                                // Num.
                                NrTSingleton<Inventory>.Instance.SetItemNum(recvData.Kind, recvData.Num);
                            }
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.MISSILE:
                        {
                            // The rampart controller is looked up before the Kind check. After
                            // missiles are stored, rampart castle info is updated for that
                            // building's posIndex.
                            TerritoryBuildingController Temp_RampartTc = TerritoryController.Instance.GetBuildingController_ByKind(BuildingKind.RAMPART);
                            if (recvData.Kind > 0)
                            {
                                ItemInfoData ItemInfo =
                                    Datas.ItemInfo.Find(recvData.Kind);
                                if (ItemInfo != null)
                                {
                                    dlg_alarm_fix.Set(
                                        string.Format(
                                            NTextManager.Instance.GetText(
                                                "UI_MESSAGE_COMPLETE_MISSILE_FORMAT"),
                                            NTextManager.Instance.GetText(
                                                ItemInfo.Name)),
                                        "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
                                        "Atlas_Common", string.Empty);
                                }
                                NrTSingleton<Inventory>.Instance.SetItemNum(recvData.Kind, recvData.Num);

                                // An open cannon forge stops its countdown and forges again.
                                MainForge2Dlg forge2Dlg = UIFormManager.Instance.FindUIForm<MainForge2Dlg>("MainForge2Dlg");
                                if (null != forge2Dlg)
                                {
                                    forge2Dlg.Hide_AccelerationUI();
                                    forge2Dlg.ProduceComplete(MainForge2Dlg.ForgeType.Cannon);
                                }

                                if (Temp_RampartTc != null)
                                {
                                    TerritoryController.Instance.Update_RampartCastleinfo(Temp_RampartTc.BuildingData.posIndex);
                                }
                            }
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.RESEARCH:
                        // Research adds the skill for Kind, with Num cast to short, to the user's
                        // research tree. If AddSkill returns null, the message and the detail
                        // dialog steps are skipped, but the dialog refreshes and the tutorial
                        // check still run.
                        RSNode pRSNode = NrTSingleton<User>.Instance._rsSkillTree.AddSkill(recvData.Kind, (short)recvData.Num, false, true);
                        if (pRSNode != null)
                        {
                            RoyalsocietyUiInfoData RUInfo = RoyalsocietyUiInfo.Find(pRSNode.STOCK._kind);
                            if (RUInfo != null)
                            {
                                string Temp_Group_Name = RUInfo.GetGroupName();
                                // The message places "group : name" into the research format text.
                                string Temp_String = string.Format("{0} : {1}", Temp_Group_Name, NTextManager.Instance.GetText(RUInfo.Name));

                                dlg_alarm_fix.Set(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_RESEARCH_FORMAT"), Temp_String),
                                        "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
                                        "Atlas_Common", string.Empty);
                            }
                            ((RSStock)pRSNode.STOCK)._workIDX = 0;
                            // After the node's stock has its _workIDX reset, ship stats are
                            // recomputed.
                            NrTSingleton<User>.Instance.RefreshShipStat();
                            // Below the kind's maximum level, an open detail dialog is pointed at
                            // the node and updated. At the maximum level, the detail dialog is
                            // closed.
                            if (pRSNode.STOCK._level < RoyalsocietyInfo.GetMaxLevel(pRSNode.STOCK._kind))
                            {
                                MainRoyalDetailDlg dlg = UIFormManager.Instance.FindUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
                                if (dlg != null)
                                {
                                    dlg.SetNode(pRSNode);
                                    dlg.UpdateData();
                                }
                            }
                            else
                            {
								UIFormManager.Instance.CloseUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
                            }
                        }
                        // The society and tree dialogs refresh only when they are found, fetched
                        // and visible.
                        if (null != UIFormManager.Instance.FindUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2"))
                        {
                            RoyalSocietyDlg dlgRoyalSoceity = UIFormManager.Instance.GetUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root");
                            if (null != dlgRoyalSoceity)
                            {
                                if (true == dlgRoyalSoceity.Visible)
                                {
                                    dlgRoyalSoceity.Refresh();
                                }
                            }
                        }
                        if (null != UIFormManager.Instance.FindUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2"))
                        {
                            MainRoyalTreeDlg dlgMainRoyalTree = UIFormManager.Instance.GetUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root");
                            if (null != dlgMainRoyalTree)
                            {
                                if (true == dlgMainRoyalTree.Visible)
                                {
                                    dlgMainRoyalTree.Refresh();
                                }
                            }

                        }

                        TutorialGuide researchGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
                        // If the current tutorial guide has Kind 35, it is reset.
                        if (null != researchGuide && researchGuide.Kind == 35)
                        {
                            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.UPGRADE_SHIP:
                        // If the ship is unknown, the case ends with no message or refresh.
                        Ship ship = NrTSingleton<User>.Instance.GetShipInfoAll(temp.TARGET_IDX);
                        if (null == ship)
                            break;
                        // Upgrade info is set from SkillKind and Num, then the upgrade buff and
                        // passive skill buffs are applied. A positive Value1 is added to the
                        // ship's durability.
                        ship.SetShipUpgradeInfo(temp.TARGET_IDX, recvData.SkillKind, recvData.Num);

                        dlg_alarm_fix.Set(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_SHIPUPGRADE"),
                            "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
                            "Atlas_Common", string.Empty);

                        ship.SetShipUpgradeBuff(recvData.SkillKind);
                        ship.SetPassiveSkillBuff();
                        
                        if (recvData.Value1 > 0)
                            ship.ShipDuability += (int)recvData.Value1;
                        
                        TerritoryBuildingController Shipyardcontroller 
                            = TerritoryController.Instance.GetBuildingController_ByKind(BuildingKind.SHIPYARD);
                        // Without a shipyard controller the method returns here. The building
                        // dialog update, the tutorial step and the StatusDlg refresh after the
                        // finally block are then skipped.
                        if (Shipyardcontroller == null)
                            return;
                        Shipyardcontroller.ShowHeadupDlg(false);
                        if (null != UIFormManager.Instance
                            .FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg"))
                        {
                            ShipUpgrade2Dlg upgrade_dlg = UIFormManager.Instance
                                .GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
                            // The upgrade dialog refreshes without recreating only when it is
                            // visible and showing the same ship id as the target.
                            if (upgrade_dlg.Visible 
                                && upgrade_dlg.GetSelectShipID() == temp.TARGET_IDX)
                                upgrade_dlg.RefreshWithoutCreate(true);
                        }
                        TerritoryObjectController shipController
                        	= TerritoryController.Instance.GetShipController(temp.TARGET_IDX);
                        if (shipController)
                            shipController.DeleteShipUpgrade();
                        // In FieldStage, the unit setting dialog and the in-carrier upgrade dialog
                        // are refreshed when they are visible and, for the latter, showing this
                        // ship.
                        if (GameMain.Instance.mainStage.Equals("FieldStage"))
                        {
                            temp.COMPLETETIME = temp.STARTTIME;

                            UnitSettingDlg Dlg_unitsetting
                                = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg", "UI Root");
                            if (null != Dlg_unitsetting && true == Dlg_unitsetting.Visible)
                            {
                                Dlg_unitsetting.UpdateShipInfo();
                            }

                            ShipUpgradeInCarrierDlg dlg_upgrade = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
                            if (dlg_upgrade.Visible && dlg_upgrade._SelectShipID == temp.TARGET_IDX)
                                dlg_upgrade.RefreshWithoutCreate(true);
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.SHIP_ENHENCE_UNIT:
                    case GameDefine.eCOMMAND_TYPE.SHIP_REMOVE_UNIT:
                        // 함선 유닛
                        break;

                    case GameDefine.eCOMMAND_TYPE.RECOVERY_OBJECT:
                        break;

                    case GameDefine.eCOMMAND_TYPE.SHIP:
                        {
                            Datas.ShipInfoData ShipInfo =
                                Datas.ShipInfo.Find(recvData.Kind);
                            if (ShipInfo != null)
                            {
                                string Temp_Name = string.Format("{0}",
                                    NTextManager.Instance.GetText(ShipInfo.Name));
                                dlg_alarm_fix.Add(
                                    string.Format(NTextManager.Instance.GetText(
                                        "UI_MESSAGE_COMPLETE_SHIPBUILDING_FORMAT"), Temp_Name),
                                    "Round_Alarm", "Atlas_Common", false);
                            }
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.REPAIR_CARRIER:
                        {
                            // A carrier repair sets the target building's durability from Value1
                            // and rechecks whether it needs repair. The repair message is added
                            // even when no controller is found.
                            TerritoryBuildingController CarrierController =
                                TerritoryController.Instance.GetBuildingController_ByIdx(
                                    temp.TARGET_IDX);
                            if (CarrierController != null)
                            {
                                CarrierController.BuildingData.Durability = (int)recvData.Value1;
                                CarrierController.CheckNeedRepair();
                            }

                            dlg_alarm_fix.Add(
								NTextManager.Instance.GetText(
									"UI_MESSAGE_COMPLETE_REPAIR"),
								"Round_Alarm", "Atlas_Common", false);
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.CARRIER_INVINCIBLE:
                        {
                            // Invincibility targets the CENTER building. The buy-gold sound plays
                            // and local gold is replaced only when the server's GoldCur differs
                            // from the local value.
                            TerritoryBuildingController CarrierController =
                                TerritoryController.Instance.GetBuildingController_ByKind(
                                    (int)global::BuildingKind.CENTER);
                            if (CarrierController != null)
                            {
                                CarrierController.BuildingData.Durability = (int)recvData.Value1;
                                if (NrTSingleton<User>.Instance.Gold !=
                                    (int)recvData.GoldCur)
                                {
                                    PublicSoundMethod.PlayBuyGold();
                                    NrTSingleton<User>.Instance.Gold =
                                        (int)recvData.GoldCur;
                                }
                                MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                                if (null != mainTopDlg)
                                    mainTopDlg.UpdateData();
                                NrTSingleton<Territory>.Instance.RemoveWorkData(recvData.IDX);

                                // For a positive IDX, an open durability dialog sends a repair
                                // request to the server.
                                if (recvData.IDX > 0)
                                {
                                    CastleDurabilityDlg Dlg_Durability = UIFormManager.Instance.FindUIForm<CastleDurabilityDlg>("CastleDurabilityDlg");
                                    if (null != Dlg_Durability)
                                        Dlg_Durability.Send_Server_Repair_Req();
                                }


                                // Info for the current CENTER level is looked up. When it is
                                // found, an open durability dialog is refreshed.
                                Datas.BuildingInfoData BuildingInfo =
                                Datas.BuildingInfo.Find((int)global::BuildingKind.CENTER,
                                    CarrierController.BuildingData.Level);
                                if (BuildingInfo != null)
                                {
                                    int Value0 =
                                        (int)BuildingInfo.Value0;

                                    CastleDurabilityDlg Dlg_Durability
                                        = UIFormManager.Instance.FindUIForm<CastleDurabilityDlg>("CastleDurabilityDlg");
                                    if (null != Dlg_Durability)
                                        Dlg_Durability.refreshData();
                                }
                            }
                        }
                        break;
                    
                    case GameDefine.eCOMMAND_TYPE.GOTO_FIELD:
                        {
                            // GOTO_FIELD removes both the work and the instant-work entries, then
                            // looks up the carrier controller by Value2.
                            NrTSingleton<Territory>.Instance.RemoveWorkData(recvData.IDX);
                            NrTSingleton<Territory>.Instance.RemoveWorkInstant(recvData.IDX);
                            TerritoryCarrierController sh_controller =
                                TerritoryController.Instance.GetCarrierController(recvData.Value2);

                            if (null == sh_controller) break;

                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.REPAIR_SHIP:
						{
							// A ship repair updates the ship's head-up icon when the ship is
							// known, then removes both entries for the IDX.
							Ship repairedShip = NrTSingleton<User>.Instance.GetShipInfoAll(temp.TARGET_IDX);

							if(repairedShip != null)
							{
								repairedShip.UpdateShipHeadUpIcon();
							}
							NrTSingleton<Territory>.Instance.RemoveWorkData(recvData.IDX);
							NrTSingleton<Territory>.Instance.RemoveWorkInstant(recvData.IDX);

							break;
						}

                    case GameDefine.eCOMMAND_TYPE.SQUADRON_REPAIR:
                        {
                            NrTSingleton<Territory>.Instance.RemoveWorkData(recvData.IDX);
                            NrTSingleton<Territory>.Instance.RemoveWorkInstant(recvData.IDX);
                            // After its entries are removed, a squadron repair refreshes the
                            // territory's squadrons.
                            NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();
                        }
                        break;
                    
                    case GameDefine.eCOMMAND_TYPE.SHIELD_FIELD:
                        break;

                    default:
                        break;
                }

                // OpenBuildingDlg receives the merged temp for every command that reaches this
                // line.
                OpenBuildingDlg.WorkComplete(temp);

                // After any UPGRADE, the current CENTER level is read and a new story script is
                // requested for it. For example, a CENTER at level 10 requests the script for
                // level 10.
                if (recvData.CommandType == (byte)GameDefine.eCOMMAND_TYPE.UPGRADE)
                {
                    int TownHall_Level = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(BuildingKind.CENTER);
                    NrTSingleton<StoryScriptManager>.Instance.OpenNewScript(TownHall_Level, false);
                }
                
                // The tutorial step waiting for work completion gets the command type and Kind as
                // decimal strings. For example, a CommandType of 3 and a Kind of 1201 pass "3" and
                // "1201".
                NrTSingleton<TutorialManager>.Instance.OnClear(
                    TutorialStep.TutorialStep_Type.WAIT_FOR_WORKCOMPLETE,
                    string.Format("{0}", (int)recvData.CommandType), string.Format("{0}", recvData.Kind));
            }
            finally {
                // Runs on every exit from the try block, including the early returns and any
                // exception.
                recvPacketPool.Dispose();
            }
            
            //StatusDlg열려있는 상태에서 구매시 리스트 갱신시켜줌
            
            if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
            {
                // Reached only when no return happened inside the try block. The list is updated
                // only when the dialog is fetched and visible.
                StatusDlg Dlg_Status = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
                if (null != Dlg_Status)
                {
                    if (true == Dlg_Status.Visible)
                    {
                        Dlg_Status.UpdateGridItem();
                    }
                }
            }
        }
    }
}
