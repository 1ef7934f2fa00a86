/*
 * Applies a server notification that a territory work item has finished. The packet is read from a
 * pooled FlatBuffers object and matched to the locally stored work record by IDX. If no record is
 * found, the handler returns immediately. Otherwise it merges packet and stored fields into a
 * fresh WORK_INFO, updates the target building's controller, local level data, saved settings,
 * logs and open dialogs, and removes the finished work and its worker slot. It then applies
 * building buffs, opens story scripts and advances the tutorial. Last, after the packet scope
 * closes, it refreshes the status dialog.
 */
using UnityEngine;
using FlatBuffers;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using Datas;
using ValtaNix;

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {

        public static void GS_WORK_COMPLETE_EXTEND_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // Every read of result happens inside this using block, while the pool that supplied
            // the packet object is still undisposed.
            using (PacketPool<FLATBUFFERS.GS_WORK_COMPLETE_EXTEND_NFY> pool = new PacketPool<FLATBUFFERS.GS_WORK_COMPLETE_EXTEND_NFY>())
            {
                FLATBUFFERS.GS_WORK_COMPLETE_EXTEND_NFY result = FLATBUFFERS.GS_WORK_COMPLETE_EXTEND_NFY.GetRootAsGS_WORK_COMPLETE_EXTEND_NFY(bytebuff, pool.NewPacket());
                // info starts empty and is filled from the packet and the stored record;
                // SetUpgrade and OpenBuildingDlg.WorkComplete both receive it.
                COMMON.WORK_INFO info = new COMMON.WORK_INFO();
                GWPlugin.CancelLocalPush((int)info.IDX);

                // The stored record supplies what the handler takes from local state rather than
                // the packet: start time, target building index, kind, the command type used for
                // the sound, and Value[0].
                COMMON.WORK_INFO storedWork = NrTSingleton<Territory>.Instance.GetWorkInfo(result.IDX);

                /// WorkInfo 원본
                if (storedWork == null)
                {
                    // Returning here leaves the using block and skips everything after it,
                    // including buffs, story, tutorial and the StatusDlg refresh.
                    return;
                }

                // IDX, command type and values come from the packet, UID comes from the current
                // user, and timing and target come from the stored record.
                info.IDX = result.IDX;
                info.UID = NrTSingleton<User>.Instance.UID;
                info.COMMANDTYPE = (byte)result.CommandType;
                info.STARTTIME = storedWork.STARTTIME;
                info.COMPLETETIME = storedWork.STARTTIME;
                info.TARGET_IDX = storedWork.TARGET_IDX;
                info.Value[0] = result.Value1;
                info.Value[1] = result.Value2;

                // By this point info.IDX holds result.IDX, so the local push registered under this
                // work's index is cancelled.
                GWPlugin.CancelLocalPush((int)info.IDX);

                // The controller is located by the stored TARGET_IDX; if it is null, every
                // building-side update is skipped, but the buff, story and tutorial steps below
                // still run.
                TerritoryBuildingController service = TerritoryController.Instance.GetBuildingController_ByIdx(storedWork.TARGET_IDX);
                if (service != null)
                {
                    service.DeleteFreeWorking();

                    if (service.BuildingData.kind == 7)
                    {
                        service.ShowHeadupDlg(false);
                    }
                    else if (service.BuildingData.kind == 1)
                    {
                        // 최대 성 Level 아이템 값
                        if (6 <= service.BuildingData.Level)
                        {
                            NrTSingleton<Inventory>.Instance.SetItemNum(32014, 0);
                        }

                        // These calls read BuildingData.Level before SetUpgrade(info) runs and
                        // record Level + 1 as the reached level; for example, Level 4 logs "5" and
                        // saves headquartersLevel 5.
                        InAppEventLogger.Instance.LogAppEvent(LogEventType.Castle_Level_Complete, new LogCastleLevelInfo(service.BuildingData.Level));
                        InAppEventLogger.Instance.LogAppEvent(LogEventType.Level_Achieved, new LogLevelAchievedInfo((service.BuildingData.Level + 1).ToString()));
                        SavedConfig.Data.headquartersLevel = service.BuildingData.Level + 1;
                        SavedConfig.Save();
                    }

                    // The kind and level checks further down read BuildingData only after this
                    // call.
                    service.SetUpgrade(info);

                    // This lookup uses the packet's TargetIDX, and each notification raises the
                    // entry's i32Level by exactly one.
                    COMMON.BUILD_INFO build_info = NrTSingleton<Territory>.Instance.GetBuildInfoFromID(result.TargetIDX);
                    if (build_info != null)
                    {
                        ++build_info.i32Level;
                    }

                    if (result.Kind == 9)
                    {
                        MainTopDlg dlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
                        if (dlg != null && dlg.Visible)
                        {
                            dlg.UpdateResourceSlider();
                        }
                    }

                    if (service.BuildingData.kind == 1)
                    {
                        if (ConstInfo.CaveIconShowCastleLevel <= service.BuildingData.Level)
                        {
                            // The static overload takes a building kind rather than acting on this
                            // controller.
                            TerritoryBuildingController.ShowHeadupDlg((int)BUILDING_KIND.REPULSE_CAVE);
                        }

                        if (NrTSingleton<Territory>.Instance.IsCarrierUnlock())
                        {
                            TerritoryCarrierController carrierCtrl = TerritoryController.Instance.GetCarrierController(NrTSingleton<User>.Instance.CARRIERID);
                            if (carrierCtrl != null)
                            {
                                carrierCtrl.ChangeCarrierInitDye();
                            }
                        }

                        var mainBmButtonDlg = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg", "UI Root");

                        if (mainBmButtonDlg != null)
                        {
                            mainBmButtonDlg.OnCastleLevelUp();
                        }
                    }

                    // The sound is picked from the stored command type, not the packet's.
                    PublicSoundMethod.PlayWorkCompleteSound((GameDefine.eCOMMAND_TYPE)storedWork.COMMANDTYPE, 0);

                    if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
                    {
                        AccelerationDlg dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
                        if (dlg != null && dlg.Visible)
                        {
                            dlg.UpdateData();
                        }
                    }

                    NrTSingleton<Territory>.Instance.WorkStateHideUI(result.IDX);

                    NrTSingleton<Territory>.Instance.SetProductionStartTimeByIdx(storedWork.TARGET_IDX, result.ProductionStartTime);

                    //작업 완료 된건 삭제
                    if (NrTSingleton<Territory>.Instance.RemoveWorkData(result.IDX) == false)
                    {
                        return;
                    }
                    // Value2 serves as the worker slot index, both here and in
                    // workerDlg.WorkComplete.
                    NrTSingleton<Territory>.Instance.RemoveWorkFromSlot((int)result.Value2);

                    MainWorkerDlg workerDlg = UIFormManager.Instance.FindUIForm<MainWorkerDlg>("MainWorkerDlg");
                    if (null != workerDlg)
                    {
                        workerDlg.WorkComplete((int)result.Value2);
                    }


                    MainUpgradeDlg upgradedlg = UIFormManager.Instance.GetUIForm<MainUpgradeDlg>("MainUpgradeDlg", "UI Root");
                    if (upgradedlg != null)
                    {
                        upgradedlg.Refresh_All(true);
                    }

                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

                    //성벽일 경우 내구도를 갱신
                    if (service.BuildingData.kind == (int)BUILDING_KIND.WALL)
                    {
                        // Value1 is passed as the level when looking up the wall's info row, and
                        // that row's Value0 becomes the durability; CheckNeedRepair then
                        // re-evaluates it.
                        var data = BuildingInfo.Find((int)BUILDING_KIND.WALL, (int)result.Value1);
                        int Durability = (int)data.Value0;
                        service.BuildingData.Durability = Durability;
                        service.CheckNeedRepair();
                    }
                    //본성일 경우 내구도를 최대로
                    else if (service.BuildingData.kind == (int)BUILDING_KIND.CASTLE)
                    {
                        var data = BuildingInfo.Find((int)BUILDING_KIND.CASTLE, (int)result.Value1);
                        service.BuildingData.Durability = (int)data.Value0;
                    }
                    //우주선 일 경우 모델 변경
                    else if(service.BuildingData.kind == (int)BUILDING_KIND.LAUNCHING_SITE)
                    {
                        // If a ceremony ship exists, its ShipKind drives the model; otherwise the
                        // ceremony model is removed.
                        if (null != NrTSingleton<User>.Instance.GetLaunchingCeremonyShip())
                            service.CreateShipLaunchingCeremony(NrTSingleton<User>.Instance.GetLaunchingCeremonyShip().ShipKind);
                        else
                            service.DeleteShipLaunchingCeremony();
                    }

                    // 리펄 수리소일 경우
                    else if (service.BuildingData.kind == (int)BUILDING_KIND.REPAIR)
                    {
                        service.SetSquadronRepairN3DIcon();
                        NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(0);
                    }

                    // 리펄용 동굴 건물일 경우
                    else if (service.BuildingData.kind == (int)BUILDING_KIND.REPULSE_CAVE)
                    {
                        // The repair building requests squadron data with 0, while the cave uses
                        // ConstInfo.CaveShipPositionindex.
                        NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(ConstInfo.CaveShipPositionindex);
                    }

                    service.ShowHeadupDlg(false);

                    // The alarm text and the level write-back depend only on the stored KIND
                    // resolving to building info.
                    var upgradedBuilding = BuildingInfo.Find(storedWork.KIND);
                    if (upgradedBuilding != null)
                    {
                        alarmDlg.Add(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_UPGRADE"), NTextManager.Instance.GetText(upgradedBuilding.Name)), "Round_Alarm", "Atlas_Common", false);

                        // This scans BuildingDic linearly for the entry whose i64IDX matches the
                        // target, writes the stored Value[0] as its level, and stops at the first
                        // match.
                        var eric = NrTSingleton<Territory>.Instance.BuildingDic.GetEnumerator();
                        while (eric.MoveNext())
                        {
                            if (eric.Current.Value.i64IDX == storedWork.TARGET_IDX)
                            {
                                eric.Current.Value.i32Level = (int)storedWork.Value[0];
                                break;
                            }
                        }
                    }

                    // The unlock check and the castle info refresh run after all level changes
                    // above, so they see the updated levels.
                    TerritoryController.Instance.CheckBuildingUnlock();

                    TerritoryController.Instance.UpdateAllCastleInfo();

                    OpenBuildingDlg.WorkComplete(info);
                }

                // This runs whether or not a controller was found; the packet's Value1 is taken as
                // the level and Kind as the building kind.
                if ((result.CommandType == GameDefine.COMMAND_TYPE.BUILD) ||
                    (result.CommandType == GameDefine.COMMAND_TYPE.UPGRADE))
                {
                    int nlevel = (int)result.Value1;
                    int nkind = result.Kind;

                    NrTSingleton<Territory>.Instance.AddBuildingBuff(nkind, nlevel);
                }

                if (result.CommandType == GameDefine.COMMAND_TYPE.UPGRADE)
                {
                    // The story script is chosen by the castle's current level as reported by
                    // Territory.
                    NrTSingleton<StoryScriptManager>.Instance.OpenNewScript(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind((int)BUILDING_KIND.CASTLE), false);
                }

                // The command type and kind are passed as decimal strings; for example, a Kind of
                // 9 becomes "9".
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAIT_FOR_WORKCOMPLETE, string.Format("{0}", (int)result.CommandType), string.Format("{0}", result.Kind));
            }



            // This point is reached only when neither early return fired.
            if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
            {
                StatusDlg dlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
                if (null != dlg && dlg.Visible)
                {
                    dlg.UpdateGridItem();
                }
            }
        }


    }
}
