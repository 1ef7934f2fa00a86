/*
 * Applies server packets about ships: a ship build finishing or a ship launching, ship and
 * squadron repairs, ship-group sail times and trade lists, and the end of a ship repair work. Each
 * ByteBuffer handler rents a pooled FlatBuffers packet in a using block and reads its root table.
 * It then writes the values into the NrTSingleton<User> and Territory state and refreshes
 * whichever dialogs are currently found open. GS_SHIP_SET_NFY unwraps its Data table and passes it
 * to GS_SHIP_SET_ACK, which branches on IsUpdate: one path launches an existing ship, the other
 * closes out a finished build. Work entries are read from Territory by work ID and copied before
 * RemoveWorkData drops them, so that order must be kept.
 */
using UnityEngine;

using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;
using FlatBuffers;
using System;
using ValtaNix;
using DEFINE;
using Datas;

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {
        #region GS_SHIP_SET_ACK
        /// <summary>
        /// Handles one ship-set table for both the acknowledge and, through GS_SHIP_SET_NFY, the
        /// notify. The table is forwarded to FlatBufferReceiver at the end only when none of the
        /// early returns in either branch is taken.
        /// </summary>
        public static void GS_SHIP_SET_ACK(FLATBUFFERS.GS_SHIP_SET_ACK ack)
        {
            // IsUpdate true launches a ship already in the user's list, from the shipyard or from
            // the bunker. False handles a freshly built ship and its work entry.
            if (ack.IsUpdate)
            {
                // 함선 AP 회복
                global::Ship ShipInfo = NrTSingleton<User>.Instance.GetShipInfo(ack.ShipID);
                // If the user has no ship with this ID, the whole update branch is skipped and
                // only the receiver call at the end runs.
                if (ShipInfo != null)
                {
                    ShipInfo.m_posIndex = ack.ShipPositionIndex;
                    ShipInfo.ShipDuability = ack.ShipDuarbility;
                    // Bunker ships keep their durability in a separate bunker list, so the new
                    // value goes to UpdateBunkerShipInfo instead of UpdateShipInfo.
                    if( ShipInfo.IsBunkerUnit )
                    {
                        NrTSingleton<User>.Instance.UpdateBunkerShipInfo(ack.ShipID, ack.ShipDuarbility);
                    }
                    else
                    {
                        NrTSingleton<User>.Instance.UpdateShipInfo(ack.ShipID, ack.ShipDuarbility);
                    }

                    // Returns before the receiver call when there is no territory controller for
                    // the ship, since there is nothing to animate.
                    TerritoryObjectController checkController = TerritoryController.Instance.GetShipController(ack.ShipID);
                    if (checkController == null) return;

                    if (checkController.headupDlg != null)
                    {
                        checkController.headupDlg.Close();
                    }

                    // The same early return applies when the controller has no ship GameObject;
                    // everything below works on that object.
                    if (checkController._goShip == null) return;

                    // 도료 색
                    ShipInfo.SetShipSailPaintingInfo(ack.ShipID);
                    // SetShipSailPaintingInfo runs first so that GetShipSailPaintingInfo returns
                    // the painting for this ship ID. The value is then passed by ref to the dye
                    // controller.
                    SHIP_SAIL_PAINTING ssp = ShipInfo.GetShipSailPaintingInfo();

                    // 건조 완료 후 도료 연출 출력
                    GameObject goObj = checkController._goShip as GameObject;
                    ShipDyeController shipDyeControl = goObj.GetComponent<ShipDyeController>();
                    shipDyeControl.SetShipPattern(ref ssp);

                    // 하드 코딩 되어 있는 값을 오브젝트 셋팅 초기화
                    PublicMethod.ReyclerShipScriptDefaultSetting(goObj);

                    // Returns when no shipyard building exists. The later shipyard lookups in this
                    // branch use GetBuildingController_ByKind again without checking it.
                    if (TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD) == null) { return; }
                    TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD).ShowHeadupDlg(false);

                    // A new ShipLauncherController is added to the ship object for this launch.
                    // success stays false unless a position dummy is found and ShipLauncherStart
                    // returns true.
                    ShipLauncherController launcher = goObj.AddComponent<ShipLauncherController>();
                    TerritoryShipEmptyDummy dummy = null;

                    bool success = false;

                    // 최초획득 연출
                    if (!Util.IsFlag(SavedConfig.Data.acquireShip, Util.ShiftToFlag(ShipInfo.ShipKind)))
                    {
                    // save acquire ship flag
                        SavedConfig.Data.acquireShip = Util.AddFlag(SavedConfig.Data.acquireShip, Util.ShiftToFlag(ShipInfo.ShipKind));
                        // The bit for this ShipKind is added and saved before the event is queued,
                        // so the saved-flag test passes for a given kind only until the first
                        // save.
                        SavedConfig.Save();

                        // The first-acquire direction plays only when both the saved flag was
                        // unset and GetUnitDlg.AlreadyAcquire also reports the ship kind as not
                        // yet acquired.
                        if (!GetUnitDlg.AlreadyAcquire(GetUnitDlg.UnitType.Ship, ShipInfo.ShipKind))
                        {
                            // 최초 함선 획득 연출
                            EVENT.GetUnitDirection.FirstShip(ShipInfo.ShipKind);
                            NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new EVENT.GetUnitDirection(ShipInfo.ShipDataInfo));
                        }
                    }

                    if (!ShipInfo.IsBunkerUnit)
                    {
                        // For example, ShipPositionIndex 0 requests dummy 1 and ShipPositionIndex
                        // 4 requests dummy 5.
                        dummy = TerritoryController.Instance.GetShipPositionDummy(ack.ShipPositionIndex + 1); // TERRITORY_DUMMY PositionIndex 는 0 베이스
                        if (dummy != null)
                            success = launcher.ShipLauncherStart(goObj, dummy.transform.gameObject, ShipInfo.ShipUID, ShipInfo.ShipKind, checkController.gameObject);
                    }
                    else
                    {
                        // 창고에서 출항할때는 창고 앞으로 뽑힌다.
                        dummy = TerritoryController.Instance.GetBunkerShipPositionDummy();
                        // The bunker launch uses the single bunker dummy and ignores
                        // ShipPositionIndex.
                        if (dummy != null)
                            success = launcher.ShipLauncherStart(goObj, dummy.transform.gameObject, ShipInfo.ShipUID, ShipInfo.ShipKind, checkController.gameObject);

                        SHIP_INFO terriShip = null;
                        // The ship is added to Territory.ShipDic only when its ID is absent. An
                        // existing entry keeps its old kind, durability and position index.
                        if (!Territory.Instance.ShipDic.TryGetValue(ack.ShipID, out terriShip))
                        {
                            terriShip = new SHIP_INFO();
                            terriShip.shipUID = ack.ShipID;
                            terriShip.ShipKind = ack.ShipKind;
                            terriShip.ShipDuarbility = ack.ShipDuarbility;
                            terriShip.ShipPositionIndex = (short)ack.ShipPositionIndex;

                            Territory.Instance.ShipDic[ack.ShipID] = terriShip;
                        }
                    }


                    // When the launch could not start, the shipyard's launching ship is deleted
                    // and the ship is placed at once. Territory ships are created through
                    // MakeTerritoryShip at the acked position, and bunker ships are added to the
                    // user's bunker list.
                    if (!success)
                    {
                        // shipyard 자동 UI 닫기
                        TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD).DeleteLaunchingShip();

                        if (!ShipInfo.IsBunkerUnit)
                        {
                            NrTSingleton<Territory>.Instance.MakeTerritoryShip(ack.ShipID, ack.ShipKind, ack.ShipDuarbility, 0, 0, 0, true, ack.ShipPositionIndex);
                        }
                        else
                            NrTSingleton<User>.Instance.AddBunkerShipInfo(ShipInfo);
                    }
                    else 
                    {
                       // m_launching is set only when the launch animation started. Bunker ships
                       // are added to the bunker list here as well, and a completion notice may be
                       // opened.
                       ShipInfo.m_launching = true;
                       if (ShipInfo.IsBunkerUnit)
                        {
                            NrTSingleton<User>.Instance.AddBunkerShipInfo(ShipInfo);

                            // 창고 함선 완성 ui
                            ShipInfoData shipData = Datas.ShipInfo.Find(ShipInfo.ShipKind);
                            if (shipData != null)
                            {
                                // The notice opens only when ship data exists for this ShipKind.
                                // Its button callback moves the camera to the bunker building if
                                // one exists.
                                MessageBoxDlg dlg = global::UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                                if (null != dlg)
                                {
                                    string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                                    // The localized template gets one format argument, the
                                    // localized ship name taken from shipData.Name.
                                    string comment = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_STORAGE_SHIP_COMPLETE"), NTextManager.Instance.GetText(shipData.Name));
                                    string ok = NTextManager.Instance.GetText("UI_BUNKER_POPUP_MOVE");
                                    dlg.Set(title, comment, ok, () => {
                                        TerritoryBuildingController building = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_BUNKER);
                                        if (null != building)
                                        {
                                            GameCameraController.Instance.SetTargetPos(building.transform.position, true, true);
                                        }
                                    });
                                }

                                // The bunker dialog is fetched with GetUIForm, and when it is
                                // returned it is switched to the ship building state.
                                UnderBunkerDlg underDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
                                if(null != underDlg)
                                {
                                    underDlg.SetBuildingState(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.COMMON_UNIT_TYPE_SHIP);
                                }
                            }
                        }
                    }

                    // The shipyard's launching ceremony is synced with the user's current ceremony
                    // ship. It is created for that ship's kind when one exists and deleted
                    // otherwise.
                    if (NrTSingleton<User>.Instance.GetLaunchingCeremonyShip() != null)
                    {
                        TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD).CreateShipLaunchingCeremony(NrTSingleton<User>.Instance.GetLaunchingCeremonyShip().ShipKind);
                    }
                    else
                    {
                        TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD).DeleteShipLaunchingCeremony();
                    }
                }
            }
            else
            {
                // work is a new record that is filled from the stored work entry further down.
                WORK_INFO work = new WORK_INFO();

                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ShipProduce", AudioManager.ePlayType.OVERLAP);
                // Plays the completion sound and creates the finished ship in the territory at the
                // acked position index. This happens before any dialog refresh and before the work
                // checks below.
                NrTSingleton<Territory>.Instance.MakeTerritoryShip(ack.ShipID, ack.ShipKind, ack.ShipDuarbility, 0, 0, 0, true, ack.ShipPositionIndex);

                // 상태창이 열려있다면 건조 상태를 변경해준다.

                if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
                {
                    StatusDlg loadStatusDlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
                    // FindUIForm checks that StatusDlg exists, then GetUIForm fetches it. Its grid
                    // is refreshed only while it is visible.
                    if (null != loadStatusDlg && loadStatusDlg.Visible == true)
                    {
                        loadStatusDlg.UpdateGridItem();
                    }
                }

                PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                // The completion text is added to the alarm popup, which is opened first if
                // needed.
                popUpAlarmDlg.Add(NTextManager.Instance.GetText("UI_SHIPYARD_MESSAGE_COMPLETE_BUILDING_SHIP"), "Round_Alarm", "Atlas_Common", false);

                MainShipyardDlg shipDlg = UIFormManager.Instance.FindUIForm<MainShipyardDlg>("MainShipyardDlg");
                if (null != shipDlg)
                    shipDlg.Hide_AccelerationUI();
                // The build's speed-up screen is refreshed, as the other works' ends do: an ended work closes it.
                AccelerationDlg accelDlg = UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg");
                // The acceleration dialog is refreshed only while it is visible. The shipyard
                // dialog's acceleration UI is hidden whenever that dialog is found.
                if (null != accelDlg && accelDlg.Visible)
                    accelDlg.UpdateData();

                // Upgrade point and position index are copied onto the user's ship when it exists.
                // A missing ship does not stop the handler here.
                global::Ship shipinfo = NrTSingleton<User>.Instance.GetShipInfo(ack.ShipID);
                if (shipinfo != null)
                {
                    shipinfo.m_upgradePoint = ack.ShipUpgradePoint;

                    // 성채 깊은 창고에서 출항
                    shipinfo.m_posIndex = ack.ShipPositionIndex;
                }

                WORK_INFO workInfo = Territory.Instance.GetWorkInfo(ack.WorkID);
                // With no stored work entry for WorkID, the method returns here. This skips the
                // ShipDic entry, the building update, the ceremony sync, the head-up updates, the
                // tutorial and the receiver call.
                if (workInfo == null)
                    return;
                // The copy takes the command type, start time, target and kind from the stored
                // entry, and the UID from the current user.
                work.IDX = ack.WorkID;
                work.UID = NrTSingleton<User>.Instance.UID;
                work.COMMANDTYPE = workInfo.COMMANDTYPE;
                work.STARTTIME = workInfo.STARTTIME;
                work.COMPLETETIME = workInfo.STARTTIME;
                work.TARGET_IDX = workInfo.TARGET_IDX;
                work.KIND = workInfo.KIND;

                SHIP_INFO terriShip = null;
                // Same add-if-absent rule for Territory.ShipDic as in the bunker launch path.
                if (!Territory.Instance.ShipDic.TryGetValue(ack.ShipID, out terriShip))
                {
                    terriShip = new SHIP_INFO();
                    terriShip.shipUID = ack.ShipID;
                    terriShip.ShipKind = ack.ShipKind;
                    terriShip.ShipDuarbility = ack.ShipDuarbility;
                    terriShip.ShipPositionIndex = (short)ack.ShipPositionIndex;

                    Territory.Instance.ShipDic[ack.ShipID] = terriShip;
                }

                // TARGET_IDX is used as a building index. SetWorking and DeleteFreeWorking run
                // only when BuildingInfo has data for that building's kind and level.
                TerritoryBuildingController building = TerritoryController.Instance.GetBuildingController_ByIdx(work.TARGET_IDX);
                if (building != null)
                {
                    BuildingInfoData levelData = BuildingInfo.Find(building.BuildingData.kind, building.BuildingData.Level);                

                    if (levelData != null)
                    {
                        building.SetWorking(work);
                        building.DeleteFreeWorking();
                    }
                }

                TerritoryBuildingController sCon = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD);

                // 일단 소형 조선소 1개만 쓴다고 가정.
                if (sCon != null)
                {
                    // Same ceremony sync as in the update branch, guarded here by the null check
                    // on sCon.
                    if (NrTSingleton<User>.Instance.GetLaunchingCeremonyShip() != null)
                    {
                        sCon.CreateShipLaunchingCeremony(NrTSingleton<User>.Instance.GetLaunchingCeremonyShip().ShipKind);
                    }
                    else
                    {
                        sCon.DeleteShipLaunchingCeremony();
                    }
                }

                // 수리항목 제거
                if (ack.WorkID > 0 && !NrTSingleton<Territory>.Instance.RemoveWorkData(ack.WorkID))
                    return;

                // Reached when WorkID is zero or less, or when RemoveWorkData succeeded. A failed
                // removal of a positive ID returns before the head-up icon, buff, launching flag
                // and tutorial updates.
                global::Ship shipinfomation = NrTSingleton<User>.Instance.GetShipInfo(ack.ShipID);
                if (shipinfomation != null)
                {
                    shipinfomation.UpdateShipHeadUpIcon();

                    TerritoryBuildingController con = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD);
                    if (con != null)
                    {
                        con.ShowHeadupDlg(false);
                    }
                    // The passive skill buff is applied only when the user has this ship, after
                    // its head-up icon and the shipyard head-up are updated.
                    shipinfomation.SetPassiveSkillBuff();
                }

                // The launching flag and the tutorial call are set only on the build-complete
                // path.
                NrTSingleton<User>.Instance.SetShipLaunching(true);

                TutorialManager.Instance.OnNewTutorial(21);
            }

            // Forwarded after the local state and UI have been updated; reached only when no early
            // return above was taken.
            FlatBufferReceiver.OnReceivBuffer<FLATBUFFERS.GS_SHIP_SET_ACK>(ack);
        }

        /// <summary>
        /// The notify holds the same table as the acknowledge in its Data field, so it is handed to
        /// GS_SHIP_SET_ACK. The pooled packet is disposed when the using block exits, including
        /// through the return.
        /// </summary>
        public static void GS_SHIP_SET_NFY(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIP_SET_NFY> poolingPacket = new FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIP_SET_NFY>())
            {
                var packet = FLATBUFFERS.GS_SHIP_SET_NFY.GetRootAsGS_SHIP_SET_NFY(bytebuff, poolingPacket.NewPacket());
                GS_SHIP_SET_ACK(packet.Data);
                return;
            }
        }
        #endregion     

        #region 부대 수리 
        /// <summary>
        /// 부대 및 함선 수리
        /// </summary>
        /// <param name="bytebuff"></param>
        public static void GS_SHIP_SQUADRON_REPAIR_ACK(ByteBuffer bytebuff)
        {
            // All packet reads happen inside this using block, while the pooled packet is alive.
            using (FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIP_SQUADRON_REPAIR_ACK> poolingPacket = new FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIP_SQUADRON_REPAIR_ACK>())
            {
                var packet = FLATBUFFERS.GS_SHIP_SQUADRON_REPAIR_ACK.GetRootAsGS_SHIP_SQUADRON_REPAIR_ACK(bytebuff, poolingPacket.NewPacket());

                // J펀드 원군의 경우 컨텐츠가 다양해지면서 체크할 경우의수가 많아졌음.
                // 말그대로 수리 Ack / 업그레이드 Ack 등 즉시 완료를 제외한 모두의 경우로 볼 수 있음.
                bool bTerritory = false;
                // bTerritory is true when there is no current coroutine state or when that state's
                // exact runtime type is TerritoryStage. Because GetType is compared, a subclass of
                // TerritoryStage does not match.
                if ((null == GameMain.Instance.GetCurCoState() || 
                     (null != GameMain.Instance.GetCurCoState() && 
                     (GameMain.Instance.GetCurCoState().GetType() == typeof(TerritoryStage))))) 
                {
                    bTerritory = true;
                }

                // Both failure codes show their alarm text, play the click sound and return before
                // any repair, resource or dialog update is applied.
                if (packet.FailedReason == 1)
                {
                    PopUpAlarmDlg PopupDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    PopupDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

                    // 성채에서의 전체수리시 자원 부족 UI를 추가로 출력하게 되어 있음.
                    // 이 경우에만 추가로 출력
                    if (true == bTerritory && true == packet.AllRepair)
                    {
                        ShipAllRepairDlg popup = global::UIFormManager.Instance.OpenUIForm<ShipAllRepairDlg>("ShipAllRepairDlg", "UI Root", true);
                    }
                    return;
                }
                else if (packet.FailedReason == 2)
                {
                    PopUpAlarmDlg PopupDlg = global::UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    PopupDlg.Set(NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_ENOUGH_MATERIAL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

                    // 성채에서의 전체수리시 자원 부족 UI를 추가로 출력하게 되어 있음.
                    // 이 경우에만 추가로 출력
                    if (true == bTerritory && true == packet.AllRepair)
                    {
                        ShipAllRepairDlg popup = global::UIFormManager.Instance.OpenUIForm<ShipAllRepairDlg>("ShipAllRepairDlg", "UI Root", true);
                    }
                    return;
                }

                bool bUpdateSettingDlg = false;
                //  수리된 함선이 있다면 업데이트를 진행한다.
                UnitSettingDlg unitSettingDlg = null;
                // Each ship entry is applied according to the ship's position. Positions from 0 up
                // to but not including ConstInfo.CaveShipPositionindex count as territory ships,
                // and other ships count only when flagged as bunker units. A ship matching neither
                // keeps its old values.
                for (int i = 0; i < packet.ShipRepairLength; i++)
                {
		            FLATBUFFERS.SHIP_REPAIR repair = packet.GetShipRepair(i);
                    if (null != repair)
                    {
                        global::Ship ShipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(repair.ShipID);
                        if (ShipInfo == null)
                        {
                            // A missing ship returns from the whole handler, so later ship
                            // entries, all squadrons, resources and the success alarm are not
                            // applied.
                            return;
                        }
                        if (ShipInfo.m_posIndex >= 0 && ShipInfo.m_posIndex < ConstInfo.CaveShipPositionindex)
                        {
                            NrTSingleton<User>.Instance.UpdateShipInfo(repair.ShipID, repair.RepairValue);

                            // A ship with a non-zero CarrierID also refreshes the unit setting
                            // dialog when it is found.
                            if (0 != ShipInfo.CarrierID)
                            {
                                unitSettingDlg = UIFormManager.Instance.FindUIForm<UnitSettingDlg>("UnitSetting_Dlg");
                                if(unitSettingDlg != null)
                                {
                                    bUpdateSettingDlg = true;
                                    unitSettingDlg.UpdateShipInfo();
                                }  
                            }

                            // The head-up icon and upgrade animation run only when the main stage
                            // is TerritoryStage.
                            if (GameMain.Instance.mainStage == "TerritoryStage")
                            {
                                ShipInfo.UpdateShipHeadUpIcon();

                                TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(repair.ShipID);
                                if (shipController != null)
                                {
                                    shipController.RunUpgradeAni();
                                }
                            }
                        }
                        else if (true == ShipInfo.IsBunkerUnit)
                        {
                            NrTSingleton<User>.Instance.UpdateBunkerShipInfo(repair.ShipID, repair.RepairValue);
                        }
                    }
		        }

                for (int i = 0; i < packet.SquadronRepairLength; i++)
                {
		            FLATBUFFERS.SQUADRON_REPAIR repair = packet.GetSquadronRepair(i);

                    // The HP rate and aircraft count are overwritten on the found squadron before
                    // it is routed, using the same position range as for ships.
                    global::Squadron Squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(repair.SquadronID);
                    if (Squadron == null)
                    {
                        // As with ships, a missing squadron ends the handler before the resource
                        // and alarm updates.
                        return;
                    }

                    Squadron.m_iHPRate = repair.RepairValue;
                    Squadron.m_sAircraftCount = repair.RepairCount;

                    if (Squadron.m_sSquadronPosition >= 0 && Squadron.m_sSquadronPosition < ConstInfo.CaveShipPositionindex)
                    {
                        // Territory squadrons are passed back to AddSquadron with the values
                        // already updated. The unit setting dialog is refreshed only on
                        // FieldStage.
                        NrTSingleton<User>.Instance.AddSquadron(Squadron);

                        if (GameMain.Instance.mainStage.Equals("FieldStage"))
                        {
                            unitSettingDlg = UIFormManager.Instance.FindUIForm<UnitSettingDlg>("UnitSetting_Dlg");
                            if (unitSettingDlg != null)
                            {
                                unitSettingDlg.UpdateSquadronInfo();
                            }
                        }
                    }
                    //창고에 있는 부대일 때
                    else if (true == Squadron.IsBunkerUnit)
                    {
                        // Bunker squadrons are written to the bunker list under their repair
                        // SquadronID.
                        NrTSingleton<User>.Instance.UpdateBunkerSquadron(repair.SquadronID, Squadron);
                    }
                }

                if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                {
                    // On TerritoryStage, the shipyard head-up is hidden and the aircraft repair
                    // building updates its squadron repair icon when those buildings exist.
                    TerritoryBuildingController territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD);
                    if (territoryBuildingController != null)
                    {
                        territoryBuildingController.ShowHeadupDlg(false);
                    }

                    //  부대 정비 자동 재생 체크
                    TerritoryBuildingController repairController = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_AIRCRAFT_REPAIR);
                    if(repairController != null)
                        repairController.SetSquadronRepairN3DIcon();
                }

                // The four resource totals are replaced with the packet's values, not added to,
                // and then the resource UI is redrawn.
                NrTSingleton<User>.Instance.Food = packet.Food;
                NrTSingleton<User>.Instance.Oil = packet.Oil;
                NrTSingleton<User>.Instance.Iron = packet.Iron;
                NrTSingleton<User>.Instance.Silver = packet.Silver;

                global::PublicUIMethod.UpdateResources();

                if (packet.ShowAlram)
                {
                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);

                    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

                    // The success text depends on which lists were empty. Zero ship entries gives
                    // the aircraft text, ships with zero squadrons gives the ship text, and both
                    // non-empty gives the combined text. With zero of both, the first branch is
                    // taken.
                    if(packet.ShipRepairLength == 0)
                        popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_AIRCRAFT_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    else if (packet.SquadronRepairLength == 0)                        
                        popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_SHIP_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    else
                        popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_SHIP_AIRCRAFT_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }

                Hangar_Dlg hangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                if (hangarDlg != null && hangarDlg.Visible)
                {
                    // An open, visible hangar list is rebuilt after the repairs.
                    hangarDlg.SetHangarList(false);
                }
            }
        }
        #endregion

        #region GS_SHIPGROUP_SAIL_TIME
        /// <summary>
        /// The user's sail time data is updated first, so each open dialog reads the new values
        /// when it refreshes. WareHouseCityInfoDlg is also given the packet itself before its
        /// refresh.
        /// </summary>
        public static void GS_SHIPGROUP_SAIL_TIME_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIPGROUP_SAIL_TIME_ACK> poolingPacket = new FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIPGROUP_SAIL_TIME_ACK>())
            {
                var packet = FLATBUFFERS.GS_SHIPGROUP_SAIL_TIME_ACK.GetRootAsGS_SHIPGROUP_SAIL_TIME_ACK(bytebuff, poolingPacket.NewPacket());

                NrTSingleton<User>.Instance.ResponseShipGroupSailTime(packet);

                //맵 추천 패널
                TradeCityRecommendPopupDlg recPopupDlg = UIFormManager.Instance.FindUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg");
                if(recPopupDlg != null)
                {
                    recPopupDlg.RefreshShipGroupSailTime();
                }

                //거래 - 거래소
                WareHouseDlg warehouseDlg = UIFormManager.Instance.FindUIForm<WareHouseDlg>("WareHouseCityInfoPopupDlg");
                if (warehouseDlg != null)
                {
                    warehouseDlg.RefreshShipGroupSailTime();
                }

                //거래 - 도시
                WareHouseCityInfoDlg warehouseCityInfoDlg = UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg");
                if (warehouseCityInfoDlg != null)
                {
                    warehouseCityInfoDlg.ResponseShipGroupSailTime(packet);
                    warehouseCityInfoDlg.RefreshShipGroupSailTime();
                }
            }
        }
        #endregion     

        #region GS_SHIPGROUP_TRADE_GET
        public static void GS_SHIPGROUP_TRADE_GET_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_ACK> poolingPacket = new FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_ACK>())
            {
                var packet = FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_ACK.GetRootAsGS_SHIPGROUP_TRADE_GET_ACK(bytebuff, poolingPacket.NewPacket());

                long shipGroupID = packet.ShipGroupID;

                // The trade info dictionary is cleared and rebuilt from this packet, so entries
                // left out of the packet are dropped. Each entry is keyed by its own ShipGroupID,
                // and null entries are skipped.
                NrTSingleton<User>.Instance.ShipGroupTradeInfoDic.Clear();

                for (int i = 0; i < packet.ShipGroupTradeItemInfoLength; i++)
                {
                    FLATBUFFERS.SHIPGROUP_TRADEINFO tInfo = packet.GetShipGroupTradeItemInfo(i);
                    if (null != tInfo)
                    {
                        NrTSingleton<User>.Instance.AddShipGroupTradeInfo(tInfo.ShipGroupID, tInfo);
                    }
                }

                TradeCityLobbyDlg tCityLobbyDlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg");

                // ShowUIType 2 opens the recommend popup only while the lobby dialog is open. Any
                // other value updates the lobby instead: 1 always runs the sell callback,
                // otherwise the current tab chooses between the sell callback and the buy refresh.
                if (packet.ShowUIType == 2)
                {
                    // 도시 추천 팝업 출력    
                    if (null != tCityLobbyDlg)
                    {
                        TradeCityRecommendPopupDlg uiObj = UIFormManager.Instance.GetUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg", "UI Root");
                        if (null != uiObj)
                        {
                            // The popup is configured before Open, and CalcAddItemShipStockMode
                            // runs after it is open.
                            uiObj.Set_RecommandType(shipGroupID, packet.CityKind, TradeCityRecommendPopupDlg.PopupType.ShipStockMode);
                            uiObj.Open();
                            uiObj.CalcAddItemShipStockMode();
                        }
                    }
                }
                else
                {
                    if (null != tCityLobbyDlg)
                    {
                        if (packet.ShowUIType == 1)
                            tCityLobbyDlg.Callback_Trade_Sell_Tab(packet);
                        else if (tCityLobbyDlg.tabType == TradeCityLobbyDlg.TabType.TabType_Sell)
                            tCityLobbyDlg.Callback_Trade_Sell_Tab(packet);
                        else if (tCityLobbyDlg.tabType == TradeCityLobbyDlg.TabType.TabType_Buy)
                            tCityLobbyDlg.RefreshTradeBuy();
                    }
                }

                // Trade 튜토리얼 쪽 부분입니다.
                if (packet.ShipGroupTradeItemInfoLength > 0)
                    if (NrTSingleton<TutorialManager>.Instance.HasClearTutorial(52)) NrTSingleton<TutorialManager>.Instance.OnNewTutorial(54);
                
                // The recommend count is refreshed for every ShowUIType whenever the lobby dialog
                // is open.
                if(null != tCityLobbyDlg)
                {
                    tCityLobbyDlg.UpdateReccomandCount();
                }
            }
        }
        #endregion     

        #region GS_SHIPREPAIR_SET_NFY
        /// <summary>
        /// Applies the end of a ship repair work. The stored work entry is copied into a new record
        /// first, because RemoveWorkData deletes it at the end.
        /// </summary>
        public static void GS_SHIPREPAIR_SET_NFY(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIPREPAIR_SET_NFY> poolingPacket = new FlatBuffers.PacketPool<FLATBUFFERS.GS_SHIPREPAIR_SET_NFY>())
            {
                var packet = FLATBUFFERS.GS_SHIPREPAIR_SET_NFY.GetRootAsGS_SHIPREPAIR_SET_NFY(bytebuff, poolingPacket.NewPacket());

                WORK_INFO work = new WORK_INFO();

                WORK_INFO workInfo = Territory.Instance.GetWorkInfo(packet.WorkID);
                // Returns without changes when the work ID is unknown. A missing ship returns just
                // below, also before any update.
                if (workInfo == null)
                {
                    return;
                }

                work.IDX = packet.WorkID;
                work.UID = NrTSingleton<User>.Instance.UID;
                work.COMMANDTYPE = workInfo.COMMANDTYPE;
                work.STARTTIME = workInfo.STARTTIME;
                work.COMPLETETIME = workInfo.STARTTIME;
                work.TARGET_IDX = workInfo.TARGET_IDX;

                global::Ship shipinfo = NrTSingleton<User>.Instance.GetSearchShipInfo(packet.ShipID);
                if (shipinfo == null)
                {
                    return;
                }
                // Same routing as the repair acknowledge: territory positions update the ship
                // list, and bunker units update the bunker list.
                if (shipinfo.m_posIndex >= 0 && shipinfo.m_posIndex < ConstInfo.CaveShipPositionindex)
                {
                    NrTSingleton<User>.Instance.UpdateShipInfo(packet.ShipID, packet.ShipDuarbility);
                    // The controller is looked up by the work's TARGET_IDX rather than by
                    // packet.ShipID, and it receives the copied record.
                    TerritoryObjectController con = TerritoryController.Instance.GetShipController(work.TARGET_IDX);
                    if (con != null)
                    {
                        con.SetRepair(work);
                    }
                }
                else if (shipinfo.IsBunkerUnit)
                {
                    NrTSingleton<User>.Instance.UpdateBunkerShipInfo(packet.ShipID, packet.ShipDuarbility);
                }

                PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                // The success alarm is added even when the ship matched neither list. The work
                // entry is removed only for a positive WorkID.
                popUpAlarmDlg.Add(NTextManager.Instance.GetText("UI_SHIP_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm", "Atlas_Common", false);

                // 수리항목 제거
                if (packet.WorkID > 0 && !NrTSingleton<Territory>.Instance.RemoveWorkData(packet.WorkID)) return;
            }
        }
        #endregion
    }
}
