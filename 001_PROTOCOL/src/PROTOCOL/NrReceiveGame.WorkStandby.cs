/*
 * Applies server work notifications and acknowledgements to the territory client state. Each
 * handler reads a FlatBuffers root from the ByteBuffer inside a PacketPool using block. It then
 * updates the Territory, User and Inventory singletons, building, carrier and vehicle controllers,
 * open dialogs and alarm popups. The standby notification stores a pending reward record in
 * Territory. It then either claims the reward at once with SendGS_WORK_REWARD_REQ or marks it on
 * the building or carrier. The standby-complete notification finds that record by IDX, removes it
 * and applies the result for its command type. The starport, gold-ship and squadron handlers
 * refresh squadron, ship and resource data directly from their packets.
 */
using FlatBuffers;
using System;
using PROTOCOL;
using DEFINE;
using UnityEngine;
using Datas;
using ValtaNix;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {
        /// <summary>
        /// Handles a finished standby entry: removes the stored record, resets its building, and
        /// then shows or applies the result for the packet's command type.
        /// </summary>
        public static void GS_WORK_REWARD_STANDBY_COMPLETE_NFY(ByteBuffer bytebuff)
        {
            // The packet view is read only inside this using block, so the pool is disposed on
            // every exit, including the early return for an unknown IDX.
            using (PacketPool<FLATBUFFERS.GS_WORK_REWARD_STANDBY_COMPLETE_NFY> pool = new PacketPool<FLATBUFFERS.GS_WORK_REWARD_STANDBY_COMPLETE_NFY>())
            {
                FLATBUFFERS.GS_WORK_REWARD_STANDBY_COMPLETE_NFY responseDefine = FLATBUFFERS.GS_WORK_REWARD_STANDBY_COMPLETE_NFY.GetRootAsGS_WORK_REWARD_STANDBY_COMPLETE_NFY(bytebuff);

                // The stored record is fetched before it is removed because it supplies TARGET_IDX
                // for the building lookup below. An IDX that Territory does not hold ends the
                // handler with no UI change and no alarm.
                COMMON.WORK_REWARD_STANDBY work_standby = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByIdx(responseDefine.IDX);
                if (work_standby == null)
                    return;

                // 지금 이 Idx((주기적으로 돌아오는 이 값)를 이용해 기존 list를 삭제하고 새로 갱신)
                NrTSingleton<Territory>.Instance.RemoveWorkRewardStandby(responseDefine.IDX);

                // The building comes from the stored record's TARGET_IDX, not from the packet. The
                // LEVEL_UP branch uses the packet's TargetIDX instead.
                TerritoryBuildingController ctrl = TerritoryController.Instance.GetBuildingController_ByIdx(work_standby.TARGET_IDX);

                // 해당 건물 work_standby를 지운 다음, 현재 건물정보에 있는 wait work_standby의 갯수 갱신 작업
                if (ctrl != null)
                {
                    // The building's free-working marker is cleared and its state returned to
                    // normal before any per-command handling runs.
                    ctrl.DeleteFreeWorking();

                    ctrl.ChangeStateNormal();
                    // Only these production building kinds have their headup dialog hidden. Other
                    // kinds keep whatever headup they already show.
                    if (ctrl.BuildingData.kind == (byte)GameDefine.eBUILDING_TYPE.SHIP_FACTORY_1 ||
                        ctrl.BuildingData.kind == (byte)GameDefine.eBUILDING_TYPE.HANGAR ||
                        ctrl.BuildingData.kind == (byte)GameDefine.eBUILDING_TYPE.SHIP_FACTORY_3 ||
                        ctrl.BuildingData.kind == (byte)GameDefine.eBUILDING_TYPE.BARRACK_1 ||
                        ctrl.BuildingData.kind == (byte)GameDefine.eBUILDING_TYPE.BARRACK_2 ||
                        ctrl.BuildingData.kind == (byte)GameDefine.eBUILDING_TYPE.SHIPYARD ||
                        ctrl.BuildingData.kind == (byte)GameDefine.eBUILDING_TYPE.SHIP_FACTORY_3)
                    {
                        ctrl.ShowHeadupDlg(false);
                    }

                }

                // This single alarm dialog is shared by every branch below. BUILD and LEVEL_UP
                // call Add, while the training branches call Set with a formatted message.
                PopUpAlarmDlg dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                switch ((GameDefine.eCOMMAND_TYPE)responseDefine.CommandType)
                {
                    case GameDefine.eCOMMAND_TYPE.BUILD:
                        // Construction needs no data update here, so this branch only posts the
                        // completion alarm.
                        dlg.Add(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_CONSTRUCT"), "Round_Alarm", "Atlas_Common");

                        break;

                    case GameDefine.eCOMMAND_TYPE.LEVEL_UP:
                        // The upgraded building is resolved from the packet's TargetIDX. A missing
                        // controller skips the durability update, but the alarm still appears.
                        TerritoryBuildingController ctrl_TargetBuildingIdx = TerritoryController.Instance.GetBuildingController_ByIdx(responseDefine.TargetIDX);

                        if (ctrl_TargetBuildingIdx != null)
                        {
                            if (ctrl_TargetBuildingIdx.BuildingData.kind == (byte)GameDefine.eBUILDING_TYPE.TERRITORY_BUNKER)
                            {
                                // Value1 is used as the level key for the bunker row, and that
                                // row's Value0 becomes the new durability. For example, Value1 = 4
                                // reads the (TERRITORY_BUNKER, 4) entry.
                                Datas.BuildingInfoData buildingInfoData = Datas.BuildingInfo.Find((byte)GameDefine.eBUILDING_TYPE.TERRITORY_BUNKER, (int)responseDefine.Value1);
                                ctrl_TargetBuildingIdx.BuildingData.Durability = (int)buildingInfoData.Value0;
                            }
                        }

                        dlg.Add(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_UPGRADE"), "Round_Alarm", "Atlas_Common");
                        break;

                    case GameDefine.eCOMMAND_TYPE.TRAIN_ARMY:
                        // If no army entry exists for Kind, the alarm text, first-acquire flag and
                        // vehicle launch are all skipped. The unit data is still added below.
                        Datas.ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(responseDefine.Kind);
                        if (armyInfoData != null)
                        {
                            string localizedText = string.Format("{0}", NTextManager.Instance.GetText(armyInfoData.Name));
                            dlg.Set(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_TRAIN_FORMAT"), localizedText), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        }

                        // Each army kind owns one bit in the saved acquireArmy mask. The first
                        // completion sets that bit and saves the config, so the block runs once
                        // per kind.
                        if (armyInfoData != null && !Util.IsFlag(SavedConfig.Data.acquireArmy, Util.ShiftToFlag(armyInfoData.Kind)))
                        {
                            SavedConfig.Data.acquireArmy = Util.AddFlag(SavedConfig.Data.acquireArmy, Util.ShiftToFlag(armyInfoData.Kind));
                            SavedConfig.Save();

                            // The direction event is queued only if GetUnitDlg also has no record
                            // of this kind. This keeps the first-unit presentation from repeating.
                            if (!GetUnitDlg.AlreadyAcquire(GetUnitDlg.UnitType.Army, armyInfoData.Kind))
                            {
                                EVENT.GetUnitDirection.FirstArmy(armyInfoData.Kind);
                                NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new EVENT.GetUnitDirection(armyInfoData));
                            }
                        }

                        int iBaseUnitCount = 0;
                        // The unit's count is read before AddUnitData changes it. A kind with no
                        // entry yet counts as 0.
                        COMMON.UNIT_INFO unitInfo = NrTSingleton<Territory>.Instance.GetUnitData(responseDefine.Kind);
                        if (unitInfo != null)
                        {
                            iBaseUnitCount = unitInfo.i32Cnt;
                        }

                        // The vehicle tier is captured before the unit data changes, so the
                        // launcher can compare tiers before and after. It is 0 when the army entry
                        // is missing.
                        int prevVehiclePopTier = armyInfoData != null ? NrTSingleton<Territory>.Instance.GetVehicleTier(armyInfoData.ArmyClass) : 0;

                        // Vehicle animation is stopped before the unit data and territory vehicles
                        // are updated, and a new launch is started only afterward.
                        TerritoryController.Instance.StopVehicleAnimation();
                        NrTSingleton<Territory>.Instance.AddUnitData(responseDefine);
                        if (armyInfoData != null)
                        {
                            NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle(armyInfoData.Kind);

                            int updateVehiclePopTier = NrTSingleton<Territory>.Instance.GetVehicleTier(armyInfoData.ArmyClass);
                            // The controller is looked up by the tier computed after the update.
                            // The launch receives both tiers and the unit kind.
                            TerritoryVehicleController vehicleController = TerritoryController.Instance.GetVehicleController(updateVehiclePopTier);
                            if (vehicleController)
                            {
                                NrTSingleton<VehicleLauncherController>.Instance.LaunchStart(vehicleController.recyclerObject, prevVehiclePopTier, updateVehiclePopTier, responseDefine.Kind);
                            }
                        }

                        // 생산 완료된 유닛정보
                        unitInfo = NrTSingleton<Territory>.Instance.GetUnitData(responseDefine.Kind);
                        iBaseUnitCount = unitInfo.i32Cnt - iBaseUnitCount;

                        // Only an already open barrack dialog is told that production finished. A
                        // closed one is not created.
                        if (null != UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name))
                        {
                            UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name).ProduceComplete();
                        }

                        // The tutorial manager is notified for every army completion, even when no
                        // army entry was found.
                        NrTSingleton<TutorialManager>.Instance.OnArmyComplete(responseDefine.Kind);
                        break;

                    case GameDefine.eCOMMAND_TYPE.TRAIN_E_AIRCRAFT:
                        {
                            // Only the level-1 aircraft entry is read, to get the display name.
                            // This branch changes no territory data.
                            Datas.AircraftInfoData aircraftInfoData = Datas.AircraftInfo.Find(responseDefine.Kind, (Int16)GameDefine.eSQUADLEVEL.LEVEL_1);
                            if (aircraftInfoData != null)
                            {
                                string localizedText = string.Format("{0}", NTextManager.Instance.GetText(aircraftInfoData.Name));
                                dlg.Set(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_AIRCRAFT_FORMAT"), localizedText), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                            }
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.TRAIN_E_MISSILE:
                        {
                            // Missiles reuse the training-complete message format, filled with the
                            // missile's localized name.
                            Datas.MissileInfoData missileInfoData = Datas.MissileInfo.Find(responseDefine.Kind);
                            if (missileInfoData != null)
                            {
                                string localizedText = string.Format("{0}", NTextManager.Instance.GetText(missileInfoData.Name));
                                dlg.Set(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_TRAIN_FORMAT"), localizedText), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                            }

                            int iBaseMissileCount = 0;
                            // The missile count is snapshotted before AddMissileData, the same way
                            // the army branch reads its unit count.
                            COMMON.MISSILE_INFO missileInfo = NrTSingleton<Territory>.Instance.GetMissileData(responseDefine.Kind);
                            if( missileInfo != null )
                            {
                                iBaseMissileCount = missileInfo.i32Cnt;
                            }

                            // The whole packet is passed on, so Territory reads the missile kind
                            // and count from it.
                            NrTSingleton<Territory>.Instance.AddMissileData(responseDefine);

                            // 생산 완료된 유닛정보
                            missileInfo = NrTSingleton<Territory>.Instance.GetMissileData(responseDefine.Kind);
                            iBaseMissileCount = missileInfo.i32Cnt - iBaseMissileCount;

                            // The missile factory dialog is told about the completion only when it
                            // is already open.
                            if (null != UIFormManager.Instance.FindUIForm<MissileFactoryDlg>(typeof(MissileFactoryDlg).Name))
                            {
                                UIFormManager.Instance.FindUIForm<MissileFactoryDlg>(typeof(MissileFactoryDlg).Name).ProduceComplete();
                            }

                            // Territory missile visuals are refreshed after the missile data
                            // changes.
                            TerritoryController.Instance.RefreshMissile();
                        }
                        break;
                    // Other command types get no alarm. Their standby record has still been
                    // removed and their building reset above.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Records a new pending reward and decides whether to claim it at once or show it on its
        /// building or carrier.
        /// </summary>
        public static void GS_WORK_REWARD_STANDBY_NFY(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_WORK_REWARD_STANDBY_NFY> pool = new PacketPool<FLATBUFFERS.GS_WORK_REWARD_STANDBY_NFY>())
            {
                FLATBUFFERS.GS_WORK_REWARD_STANDBY_NFY responseDefine = FLATBUFFERS.GS_WORK_REWARD_STANDBY_NFY.GetRootAsGS_WORK_REWARD_STANDBY_NFY(bytebuff);

                // Any nonzero result stops the handler. Only -10 also drops the standby entry with
                // that IDX and refreshes the standby icons.
                if (0 != responseDefine.Result)
                {
                    if (responseDefine.Result == -10)
                    {
                        NrTSingleton<Territory>.Instance.RemoveWorkRewardStandby(responseDefine.IDX);
                        TerritoryController.Instance.UpdateWorkRewardStandbyIcon();
                    }
                    return;
                }

                // The record is built from the packet. UID comes from the local user and SHIP_ID
                // is always 0 here.
                COMMON.WORK_REWARD_STANDBY standy = new COMMON.WORK_REWARD_STANDBY();
                standy.IDX = responseDefine.IDX;
                standy.UID = NrTSingleton<User>.Instance.UID;
                standy.TARGET_IDX = responseDefine.TargetIDX;
                standy.SHIP_ID = 0;
                standy.KIND = responseDefine.Kind;
                standy.COMMANDTYPE = (byte)responseDefine.CommandType;
                standy.COUNT = responseDefine.Num;

                // The record is stored before the instant-claim decision, so the complete handler
                // can find it by IDX whichever path runs.
                NrTSingleton<Territory>.Instance.AddWorkRewardStandby(standy);

                // isInstantWork is set when the relevant dialog is open, so the reward is claimed
                // at once instead of waiting as an icon.
                bool isInstantWork = false;

                switch ((GameDefine.eCOMMAND_TYPE)standy.COMMANDTYPE)
                {
                    // When the carrier hospital window is visible, the claim waits for the shared
                    // request at the end. Otherwise this branch sends the reward request itself.
                    case GameDefine.eCOMMAND_TYPE.GOLDENMAN_DO:
                        CarrierHospitalDlg transferWindow = UIFormManager.Instance.FindUIForm<CarrierHospitalDlg>();
                        if (null != transferWindow && transferWindow.Visible)
                        {
                            isInstantWork = true;
                        }
                        else
                        {
                            NrTSingleton<User>.Instance.SendGS_WORK_REWARD_REQ(responseDefine.IDX);
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.TRAIN_ARMY:
                        // An open barrack dialog makes the claim instant and hides its
                        // acceleration UI.
                        MainBarrackDlg mainBarrackDlg = UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name);
                        if (null != mainBarrackDlg)
                        {
                            isInstantWork = true;
                            mainBarrackDlg.Hide_AccelerationUI();
                        }

                        // The barrack tutorial guide is reset whenever army training reaches
                        // standby, whether or not the dialog is open.
                        TutorialGuide guideTutorial = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
                        if (guideTutorial != null)
                        {
                            if (guideTutorial.Kind == (byte)GameDefine.eTUTORIAL_KIND.Barrack)
                            {
                                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                            }
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.TRAIN_E_MISSILE:
                        // Missiles follow the barrack pattern, using the missile factory dialog.
                        MissileFactoryDlg missileFactoryDlg = UIFormManager.Instance.FindUIForm<MissileFactoryDlg>(typeof(MissileFactoryDlg).Name);
                        if (null != missileFactoryDlg)
                        {
                            isInstantWork = true;
                            missileFactoryDlg.Hide_AccelerationUI();
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.TRAIN_E_AIRCRAFT:
                        // Aircraft follow the same pattern, using the forge dialog found by name.
                        MainForge2Dlg forge2Dlg = UIFormManager.Instance.FindUIForm<MainForge2Dlg>("MainForge2Dlg");
                        if (null != forge2Dlg)
                        {
                            isInstantWork = true;
                            forge2Dlg.Hide_AccelerationUI();
                        }
                        break;

                    case GameDefine.eCOMMAND_TYPE.STARPORT:
                        // Starport work is always claimed at once.
                        isInstantWork = true;
                        break;

                    default:
                        break;
                }

                // A claim happens if the IDX was marked as instant work in Territory or if the
                // switch set the flag. The mark is removed before the request so it is not reused.
                if (NrTSingleton<Territory>.Instance.ContainsWorkInstant(standy.IDX) || isInstantWork)
                {
                    NrTSingleton<Territory>.Instance.RemoveWorkInstant(standy.IDX);
                    NrTSingleton<User>.Instance.SendGS_WORK_REWARD_REQ(standy.IDX);
                }
                else
                {
                    // Carrier work is shown on a carrier, not a building. The controller used
                    // depends on the active stage name, and any other stage shows nothing.
                    if (standy.COMMANDTYPE == (short)GameDefine.eCOMMAND_TYPE.CARRIER)
                    {
                        if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                        {
                            TerritoryCarrierController ctrl = TerritoryController.Instance.GetCarrierController(standy.TARGET_IDX);
                            if (ctrl != null)
                            {
                                ctrl.ShowHeadupDlg();
                            }
                        }
                        else if (GameMain.Instance.mainStage.Equals("FieldStage"))
                        {
                            MainFieldSelectDlg mainFieldSelectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                            if (null != mainFieldSelectDlg)
                            {
                                // On the field stage, the carrier selector inside the field select
                                // dialog refreshes its headup.
                                MainFieldSelector_Carrier gameFieldCarrierController = mainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Carrier>((int)MainFieldSelectDlg.Selector.Carrier);
                                if (gameFieldCarrierController != null)
                                {
                                    gameFieldCarrierController.CarrierHeadupUpdate(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The territory controller is null-checked first, because every step below
                        // reads from it.
                        if (null != TerritoryController.Instance)
                        {
                            // The standby icon is updated for this command type and IDX before the
                            // record is attached to the building's controller.
                            TerritoryController.Instance.UpdateWorkRewardStandbyIcon((GameDefine.eCOMMAND_TYPE)standy.COMMANDTYPE, standy.IDX);

                            TerritoryBuildingController ctrl = TerritoryController.Instance.GetBuildingController_ByIdx(standy.TARGET_IDX);
                            if (ctrl != null)
                            {
                                ctrl.SetWorkRewardStandby(standy);
                            }

                            // 건물 선택창이 열려있을때 대기 큐가 생기면 건물 선택창을 닫음
                            MainBuildSelectDlg mainBuildSelectDlg = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
                            // The build-select dialog is closed only when it is open for this same
                            // building, which is the current building controller.
                            if (null != mainBuildSelectDlg && null != ctrl && TerritoryBuildingController.CurBuildingController == ctrl)
                            {
                                UIFormManager.Instance.CloseUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the result of starport production by updating the hangar squadron, the bunker
        /// squadron, or both, and moving entries between the user's squadron list and bunker list.
        /// </summary>
        public static void GS_WORK_REWARD_STANDBY_STARPORT_COMPLETE_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_WORK_REWARD_STANDBY_STARPORT_COMPLETE_ACK> pool = new PacketPool<FLATBUFFERS.GS_WORK_REWARD_STANDBY_STARPORT_COMPLETE_ACK>())
            {
                FLATBUFFERS.GS_WORK_REWARD_STANDBY_STARPORT_COMPLETE_ACK responseDefine = FLATBUFFERS.GS_WORK_REWARD_STANDBY_STARPORT_COMPLETE_ACK.GetRootAsGS_WORK_REWARD_STANDBY_STARPORT_COMPLETE_ACK(bytebuff, pool.NewPacket());

                // 실패시 처리할게없음.
                if (0 != responseDefine.Result)
                {
                    return;
                }

                // 항구 생산 완료.

                // 해당 비행대 정보 갱신.
                FLATBUFFERS.SQUADRON newSquadronData = responseDefine.HangarSquadron;
                // Both squadron tables are read from the packet, and either may carry SquadronID 0
                // when it is not involved.
                FLATBUFFERS.SQUADRON bunkerSquadronData = responseDefine.BunkerSquadron;

                // Both lookups run before any list changes. The hangar ID is searched in the
                // user's squadrons and the bunker ID in the bunker list.
                Squadron squadron = NrTSingleton<User>.Instance.GetSquadron(newSquadronData.SquadronID);
                Squadron bunkerSquadron = NrTSingleton<User>.Instance.GetBunkerSquadronInfo(bunkerSquadronData.SquadronID);

                // 기존 비행대 갱신
                Datas.AircraftInfoData aircraftInfoData = null;

                // The hangar ID is processed only when it is positive. A known squadron is updated
                // in place; otherwise a squadron found under the bunker ID is copied into the
                // bunker list.
                if (newSquadronData.SquadronID > 0)
                {
                    if (squadron != null)
                    {
                        // 개체 데이터 업데이트
                        squadron.SetSquadronData(newSquadronData);
                        // Territory squadron assets are rebuilt right after the data update,
                        // before the launch presentation looks up the dummy by squadron ID.
                        NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons(); // 신규 비행대 Asset 생성 함수

                        // 발진장 관련 연출
                        SquadronPlate squadronDummy = TerritoryController.Instance.GetSquadronDummy(squadron.m_lSquadronID);
                        if (squadronDummy != null)
                        {
                            GameObject launchingGhost = squadronDummy.gameObject;
                            if (launchingGhost != null)
                            {
                                // The launcher component is reused if present and added on first
                                // use. This means repeated completions on the same dummy do not
                                // stack components.
                                SquadronLauncherController squadronLauncher = launchingGhost.GetComponent<SquadronLauncherController>();
                                if (squadronLauncher == null)
                                    squadronLauncher = launchingGhost.AddComponent<SquadronLauncherController>();

                                GameObject objAircraft = squadronDummy.m_AircraftObject;
                                int maxFrontPosIndex = 3;
                                // Positions 0 to 3 pass 1 as the last launch argument and later
                                // positions pass 4. For example, m_iPos 2 gives 1 and m_iPos 5
                                // gives 4.
                                if (squadronDummy.m_iPos <= maxFrontPosIndex)
                                {
                                    squadronLauncher.LaunchStart(objAircraft, squadronDummy.m_iPos, 1);
                                }
                                else
                                {
                                    squadronLauncher.LaunchStart(objAircraft, squadronDummy.m_iPos, 4);
                                }
                                
                            }
                        }

                        // 발진 메세지
                        if (squadron.m_iAircraftKind > 0 && squadron.m_sSquadronLevel > 0)
                        {
                            // The aircraft entry found here is kept in aircraftInfoData, which
                            // drives the first-acquire check near the end.
                            aircraftInfoData = Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
                            if (aircraftInfoData != null)
                            {
                                PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

                                string ucsText = NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_GET_COMPLETE");
                                alarmDlg.Set(string.Format(ucsText, NTextManager.Instance.GetText(aircraftInfoData.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                            }
                        }
                    }
                    else
                    {
                        // This path applies when the hangar ID is not in the user's squadrons but
                        // the bunker ID is. A Squadron built from the bunker data is then added to
                        // the bunker list.
                        Squadron currentBunkerSquad = NrTSingleton<User>.Instance.GetSquadron(bunkerSquadronData.SquadronID);
                        if (currentBunkerSquad != null)
                        {
                            Squadron newSquad = new Squadron(bunkerSquadronData.SquadronID, bunkerSquadronData.ShipGroupID, bunkerSquadronData.SquadronPosition, bunkerSquadronData.SquadronLevel, bunkerSquadronData.AircraftKind, bunkerSquadronData.AircraftCount, bunkerSquadronData.HPRate, bunkerSquadronData.CarrierID, bunkerSquadronData.Stamina, bunkerSquadronData.StaminaStartTime, bunkerSquadronData.Status, bunkerSquadronData.CrowdIndex, bunkerSquadronData.CrowdValue, bunkerSquadronData.CrowdRate, bunkerSquadronData.TerritoryDefPos, bunkerSquadronData.CarrierDefPos);
                            NrTSingleton<User>.Instance.AddBunkerSquadronInfo(newSquad);
                        }
                    }
                }

                // 벙커의 기체 갱신
                if (bunkerSquadronData.SquadronID > 0)
                {
                    // A known bunker squadron is updated in place. Otherwise a bunker entry under
                    // the hangar ID is moved into the user's squadrons.
                    if (bunkerSquadron != null)
                    {
                        // 개체 데이터 업데이트
                        bunkerSquadron.SetSquadronData(bunkerSquadronData);

                        // 징계 기체 창고 - 이동 완료 후 팝업 노출
                        if (bunkerSquadron.m_iAircraftKind > 0 && bunkerSquadron.m_sSquadronLevel > 0)
                        {
                            Datas.AircraftInfoData bunkerAircraftInfoData = Datas.AircraftInfo.Find(bunkerSquadron.m_iAircraftKind, bunkerSquadron.m_sSquadronLevel);
                            if (bunkerAircraftInfoData != null)
                            {
                                // The bunker notice sets no aircraftInfoData, so it never triggers
                                // the first-acquire check below.
                                MessageBoxDlg msgBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                                if (null != msgBoxDlg)
                                {
                                    string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                                    string desc = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_STORAGE_AIRCRAFT_COMPLETE"), NTextManager.Instance.GetText(bunkerAircraftInfoData.Name));
                                    string btnText = NTextManager.Instance.GetText("UI_BUNKER_POPUP_MOVE");
                                    // The button callback looks up the bunker building when it is
                                    // pressed. It pans the camera there and switches the bunker
                                    // dialog to the aircraft view, and does nothing if no bunker
                                    // building exists then.
                                    msgBoxDlg.Set(title, desc, btnText, delegate
                                    {
                                        // 벙커 이동
                                        TerritoryBuildingController ctrl_Bunker = TerritoryController.Instance.GetBuildingController_ByKind((int)GameDefine.eBUILDING_TYPE.UNDER_BUNKER);
                                        if (ctrl_Bunker != null)
                                        {
                                            GameCameraController.Instance.SetTargetPos(ctrl_Bunker.transform.position, true);

                                            UnderBunkerDlg underBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");

                                            if (null != underBunkerDlg)
                                            {
                                                underBunkerDlg.SetBuildingState(GameDefine.eCOMMON_UNIT_TYPE.AIRCRAFT);
                                            }
                                        }
                                    }
                                    );
                                }

                            }
                        }
                    }
                    else
                    {
                        // The hangar ID is searched in the bunker list here. A hit means the
                        // squadron moves from the bunker back to the user's squadrons.
                        Squadron currentSquadron = NrTSingleton<User>.Instance.GetBunkerSquadronInfo(newSquadronData.SquadronID);
                        if (currentSquadron != null)
                        {
                            // The bunker entry is cleared before the new squadron is added, so the
                            // squadron is not held in both lists.
                            NrTSingleton<User>.Instance.ClearBunkerSquadronInfo(newSquadronData.SquadronID);

                            // 개체 인벤으로 이동시킨다.
                            Squadron newSquad = new Squadron(newSquadronData.SquadronID, newSquadronData.ShipGroupID, newSquadronData.SquadronPosition, newSquadronData.SquadronLevel, newSquadronData.AircraftKind, newSquadronData.AircraftCount, newSquadronData.HPRate, newSquadronData.CarrierID, newSquadronData.Stamina, newSquadronData.StaminaStartTime, newSquadronData.Status, newSquadronData.CrowdIndex, newSquadronData.CrowdValue, newSquadronData.CrowdRate, newSquadronData.TerritoryDefPos, newSquadronData.CarrierDefPos);
                            NrTSingleton<User>.Instance.AddSquadron(newSquad);
                            // Assets are rebuilt after AddSquadron so the moved squadron appears
                            // in the territory.
                            NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();

                            // The squadron is read back from the user's list to check the kind and
                            // level used for the alarm.
                            Squadron resultSquadron = NrTSingleton<User>.Instance.GetSquadron(newSquadronData.SquadronID);
                            if (resultSquadron != null)
                            {
                                if (resultSquadron.m_iAircraftKind > 0 && resultSquadron.m_sSquadronLevel > 0)
                                {
                                    aircraftInfoData = Datas.AircraftInfo.Find(resultSquadron.m_iAircraftKind, resultSquadron.m_sSquadronLevel);
                                    if (aircraftInfoData != null)
                                    {
                                        PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

                                        string ucsText = NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_GET_COMPLETE");
                                        alarmDlg.Set(string.Format(ucsText, NTextManager.Instance.GetText(aircraftInfoData.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                                    }
                                }
                            }
                        }
                    }
                }

                // Each aircraft kind owns one bit in acquireAircraft. The direction event is
                // queued only on the first acquisition of that kind, and only when the hangar
                // paths set aircraftInfoData.
                if (null != aircraftInfoData && false == Util.IsFlag(SavedConfig.Data.acquireAircraft, Util.ShiftToFlag(aircraftInfoData.Kind)))
                {
                    SavedConfig.Data.acquireAircraft = Util.AddFlag(SavedConfig.Data.acquireAircraft, Util.ShiftToFlag(aircraftInfoData.Kind));
                    SavedConfig.Save();

                    if (false == GetUnitDlg.AlreadyAcquire(GetUnitDlg.UnitType.Aircraft, aircraftInfoData.Kind))
                    {
                        EVENT.GetUnitDirection.FirstAircraft(aircraftInfoData.Kind);
                        NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new EVENT.GetUnitDirection(aircraftInfoData));
                    }
                }

                // The starport headup is hidden after any successful result, even when neither
                // squadron ID was positive.
                TerritoryBuildingController ctrlAirCraft = TerritoryController.Instance.GetBuildingController_ByKind((int)GameDefine.eBUILDING_TYPE.STARPORT);
                if (ctrlAirCraft)
                {
                    ctrlAirCraft.ShowHeadupDlg(false);
                }
            }
        }

        /// <summary>
        /// Handles an instant, gold-paid ship completion. It creates the ship, refreshes shipyard
        /// visuals and tutorial, and overwrites the item count and resources with server values.
        /// </summary>
        public static void GS_WORK_SHIP_SET_IMMEDIATLY_GOLD_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_WORK_SHIP_SET_IMMEDIATLY_GOLD_ACK> pool = new PacketPool<FLATBUFFERS.GS_WORK_SHIP_SET_IMMEDIATLY_GOLD_ACK>())
            {
                FLATBUFFERS.GS_WORK_SHIP_SET_IMMEDIATLY_GOLD_ACK responseDefine = FLATBUFFERS.GS_WORK_SHIP_SET_IMMEDIATLY_GOLD_ACK.GetRootAsGS_WORK_SHIP_SET_IMMEDIATLY_GOLD_ACK(bytebuff);

                // Any nonzero result is ignored without a message.
                if (responseDefine.Result == 0)
                {
                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ShipProduce", AudioManager.ePlayType.OVERLAP, 0.0f, 0.0f);

                    // 신규 생산 정보 추가 및 표기
                    NrTSingleton<Territory>.Instance.MakeTerritoryShip(responseDefine.ShipID, responseDefine.ShipKind, responseDefine.ShipDurability, 0, 0, 0, true);

                    // The completion alarm is posted after the ship is created.
                    PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_SHIPYARD_MESSAGE_COMPLETE_BUILDING_SHIP"));

                    MainShipyardDlg mainShipyardDlg = UIFormManager.Instance.FindUIForm<MainShipyardDlg>("MainShipyardDlg");
                    if (null != mainShipyardDlg)
                    {
                        mainShipyardDlg.Hide_AccelerationUI();
                    }

                    // 함선이 생성되었을때 
                    Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(responseDefine.ShipID);
                    // The ship record is read after MakeTerritoryShip. If no record is found, the
                    // packet's upgrade point and position index are not applied.
                    if (shipInfo != null)
                    {
                        shipInfo.m_upgradePoint = responseDefine.ShipUpgradePoint;
                        shipInfo.m_posIndex = responseDefine.ShipPositionIndex;
                    }

                    // The shipyard shows a launching ceremony for the ship the user reports, or
                    // removes the ceremony when there is none.
                    TerritoryBuildingController ctrl = TerritoryController.Instance.GetBuildingController_ByKind((int)GameDefine.eBUILDING_TYPE.SHIPYARD);

                    if (ctrl != null)
                    {
                        if (NrTSingleton<User>.Instance.GetLaunchingCeremonyShip() != null)
                            ctrl.CreateShipLaunchingCeremony(NrTSingleton<User>.Instance.GetLaunchingCeremonyShip().ShipKind);
                        else
                            ctrl.DeleteShipLaunchingCeremony();
                    }
                    // The launching flag and the Shipbuild tutorial step follow ship creation,
                    // whether or not a shipyard controller exists.
                    NrTSingleton<User>.Instance.SetShipLaunching(true);
                    NrTSingleton<TutorialManager>.Instance.OnNewTutorial((int)GameDefine.eTUTORIAL_KIND.Shipbuild);

                    // The item count is set to the server's value, not adjusted by a delta.
                    NrTSingleton<Inventory>.Instance.SetItem(responseDefine.ItemKind, responseDefine.ItemCount);

                    // All five resources are replaced by the server's totals, and Gold is cast to
                    // int.
                    NrTSingleton<User>.Instance.Food = responseDefine.Food;
                    NrTSingleton<User>.Instance.Oil = responseDefine.Oil;
                    NrTSingleton<User>.Instance.Iron = responseDefine.Iron;
                    NrTSingleton<User>.Instance.Silver = responseDefine.Silver;
                    NrTSingleton<User>.Instance.Gold = (int)responseDefine.Gold;

                    // Resource UI is refreshed only after every resource value has been assigned.
                    PublicUIMethod.UpdateResources();
                }

            }
        }

        /// <summary>
        /// Applies a squadron update after its cooldown work finishes, then refreshes the hangar
        /// headup and any visible hangar list.
        /// </summary>
        public static void GS_WORK_SQUADRON_COMPLETE_NFY(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_WORK_SQUADRON_COMPLETE_NFY> pool = new PacketPool<FLATBUFFERS.GS_WORK_SQUADRON_COMPLETE_NFY>())
            {
                FLATBUFFERS.GS_WORK_SQUADRON_COMPLETE_NFY responseDefine = FLATBUFFERS.GS_WORK_SQUADRON_COMPLETE_NFY.GetRootAsGS_WORK_SQUADRON_COMPLETE_NFY(bytebuff, pool.NewPacket());

                FLATBUFFERS.SQUADRON newSquadronData = responseDefine.Squadron;

                // The squadron is found through GetSearchSquadronInfo. An unknown ID ends the
                // handler before any data or UI change.
                Squadron squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(newSquadronData.SquadronID);
                if (squadron == null)
                    return;

                // 개체 데이터 업데이트
                squadron.SetSquadronData(newSquadronData);

                // A positive WorkID removes the matching work entry and posts the
                // cooldown-complete alarm. A WorkID of 0 only updates the squadron data.
                if (responseDefine.WorkID > 0)
                {
                    NrTSingleton<Territory>.Instance.RemoveWorkData(responseDefine.WorkID);
                    PublicUIMethod.AddPopUpAlarmMsg(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_COOLTIME_AIRCRAFT"));
                }

                // headup Dlg 갱신.
                TerritoryBuildingController ctrl = TerritoryController.Instance.GetBuildingController_ByKind((int)GameDefine.eBUILDING_TYPE.HANGAR);
                // Without a hangar building controller, the handler stops here, so the hangar
                // dialog is not refreshed either.
                if (ctrl == null)
                    return;

                // The headup is hidden and the launching-ceremony icon reset from the updated
                // squadron data.
                ctrl.ShowHeadupDlg(false);
                ctrl.SetSquadronLaunchingCeremonyN3DIcon();

                // 항공기 관련 UI 갱신.
                Hangar_Dlg hangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                // The hangar list is rebuilt only while the dialog is visible.
                if (hangarDlg != null && hangarDlg.Visible)
                {
                    hangarDlg.SetHangarList();
                }
            }
        }
    }

}
