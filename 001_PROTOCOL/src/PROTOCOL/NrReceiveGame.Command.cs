/*
 * Applies the game server's reply to a territory work command on the client. A captured action
 * copies the reply's resource totals into User. A recovery reply of type 0x24 with Value1 0 is
 * handed off whole, and every other reply splits on Result. On success the reply becomes a
 * WORK_INFO that is stored in Territory before any per-command handling; then item counts and
 * resources are updated, a first chain of type-specific steps runs, a switch on CommandType
 * updates building, ship and carrier controllers and open dialogs, and the tutorial manager is
 * notified last. On failure the totals are applied and one error display is chosen from Result and
 * CommandType.
 */
namespace PROTOCOL
{
    using Datas;
    using DEFINE;
    using ValtaNix;
    using System;

    internal partial class NrReceiveGame
    {
        /// <summary>
        /// Applies a GS_COMMAND_ACK from the game server. With Result 0 it builds a WORK_INFO from
        /// the reply, stores it in Territory and then refreshes the objects and dialogs that
        /// CommandType touches. With any other Result it applies resource totals and shows an
        /// error.
        /// </summary>
        public static void GS_COMMAND_ACK(PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK ack)
        {
            // Copies the server's absolute resource totals into User and refreshes the resource
            // display. The values are totals, not deltas, so calling this more than once reassigns
            // the same numbers. The (int) cast on Gold keeps only the low 32 bits in the default
            // unchecked context.
            Action serverTimeCallback = new Action(() => {
                // The action reads ack when it runs, not when it is created, and fetches User each
                // time. Every call therefore writes the same five values from this one reply.
                User instance = NrTSingleton<User>.Instance;
                instance.Food = ack.Food;
                instance.Oil = ack.Oil;
                instance.Iron = ack.Iron;
                instance.Silver = ack.Silver;
                instance.Gold = (int) ack.Gold;
                // The display refresh follows all five assignments, so it never shows a mix of old
                // and new totals.
                PublicUIMethod.UpdateResources();
            });
            // Command type 0x24 with Value1 == 0 goes wholly to ShipRecoveryDlg.OnRecovery,
            // whatever Result is. This path builds no work record, applies no resource totals and
            // never reaches the tutorial notification at the end. Only Value1 == 1 of this command
            // type is handled further down.
            if ((ack.CommandType == 0x24) && (ack.Value1 == 0L))
            {
                // Result reaches OnRecovery unchanged. Even a nonzero Result on this route never
                // reaches ErrorNetworkHandler or the popups further down from this method.
                ShipRecoveryDlg.OnRecovery(ack.Result, ack.WORKIDX);
            }
            else
            {
                // Created on every path, but filled only when Result is 0.
                COMMON.WORK_INFO ackWorkInfo = new COMMON.WORK_INFO();
                // Zero is the only success value. Any other value takes the else branch further
                // down, including the negative codes that the failure switch tests for.
                if (ack.Result == 0)
                {
                    ackWorkInfo.IDX = ack.WORKIDX;
                    // The owner UID comes from the local User, not from the reply.
                    ackWorkInfo.UID = NrTSingleton<User>.Instance.UID;
                    // The cast to byte keeps the low 8 bits in the default unchecked context.
                    // Every command type this method tests is at most 50, so each of them fits.
                    ackWorkInfo.COMMANDTYPE = (byte) ack.CommandType;
                    ackWorkInfo.STARTTIME = ack.StartTime;
                    ackWorkInfo.COMPLETETIME = ack.CompleteTime;
                    // TARGET_IDX is set for every command type. SHIP_ID, just below, is an extra
                    // copy made only for the ship types, so later code reads SHIP_ID instead of
                    // testing the type again.
                    ackWorkInfo.TARGET_IDX = ack.TARGETIDX;
                    // For these command types TARGETIDX is a ship id. Later code reads SHIP_ID for
                    // them, for example the upgrade-point deduction for type 10 and the recovery
                    // cleanup for 0x24.
                    if (((ack.CommandType == 10) || (ack.CommandType == 0x31)) || (((ack.CommandType == 0x24) || (ack.CommandType == 0x2c)) || ((ack.CommandType == 0x2f) || (ack.CommandType == 50) || (ack.CommandType == 0x2e))))
                    {
                        ackWorkInfo.SHIP_ID = ack.TARGETIDX;
                    }
                    // COUNT and KIND are stored as sent. Type 0x17 overwrites KIND later, in the
                    // success switch.
                    ackWorkInfo.COUNT = ack.Cnt;
                    ackWorkInfo.KIND = ack.Kind;
                    // Value[0] holds Value1 for 0x24 and 11 and the reply's Level for every other
                    // type. Several success cases below overwrite it with Value1 again: 2, 11,
                    // 14/0x29, 0x22, 0x30, 50 and some speed-up branches.
                    if ((ack.CommandType == 0x24) || (ack.CommandType == 11))
                    {
                        ackWorkInfo.Value[0] = ack.Value1;
                    }
                    else
                    {
                        ackWorkInfo.Value[0] = ack.Level;
                    }
                    // Value[1] always starts as Value2. The work-slot assignment for types 1 and 2
                    // reads it as set here.
                    ackWorkInfo.Value[1] = ack.Value2;
                    // Type 10 deducts Value1 from the ship's upgrade points on the client.
                    // Example: 30 points with Value1 5 leaves 25. Nothing is deducted when no ship
                    // matches SHIP_ID.
                    if (ack.CommandType == 10)
                    {
                        // The lookup uses SHIP_ID, which was filled from TARGETIDX above because
                        // 10 is one of the ship types.
                        Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(ackWorkInfo.SHIP_ID);
                        if (ship != null)
                        {
                            // Value1 is narrowed to int and the result is not clamped. Example: 3
                            // points with Value1 5 gives -2.
                            ship.m_upgradePoint -= (int) ack.Value1;
                            TerritoryObjectController controller = TerritoryController.Instance.GetShipController(ackWorkInfo.SHIP_ID);
                            if (controller != null)
                            {
                                // The animation runs only when the ship also has a controller in
                                // the current scene. The point deduction does not depend on that.
                                controller.RunUpgradeAni();
                            }
                        }
                    }
                    // For 0x1c and 0x26 the result of AddWorkData decides what follows. On false
                    // the entry for this IDX is removed here, and the unconditional AddWorkData
                    // below then stores the new info in its place.
                    if ((ack.CommandType == 0x1c) || (ack.CommandType == 0x26))
                    {
                        // When this returns true, the unconditional AddWorkData further down is
                        // called again with the same info, so for these two types AddWorkData runs
                        // twice on success.
                        bool workAdded = NrTSingleton<Territory>.Instance.AddWorkData(ackWorkInfo);
                        if (!workAdded)
                        {
                            NrTSingleton<Territory>.Instance.RemoveWorkData(ackWorkInfo.IDX);
                            NrTSingleton<Territory>.Instance.RemoveWorkInstant(ackWorkInfo.IDX);
                        }
                        // The shown message depends on the same flag. False formats CHAOTIC_ADD
                        // with Value1 through PublicMethod.TimeToString, and true shows
                        // CHAOTIC_START.
                        if (ack.CommandType == 0x26)
                        {
                            if (!workAdded)
                            {
                                // Value1 passes through PublicMethod.TimeToString and becomes the
                                // single format argument of the CHAOTIC_ADD text.
                                PublicUIMethod.AddPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("CHAOTIC_ADD"), PublicMethod.TimeToString(ack.Value1)));
                            }
                            else
                            {
                                PublicUIMethod.AddPopUpAlarmMsg(NTextManager.Instance.GetText("CHAOTIC_START"));
                            }
                        }
                    }
                    // Every successful reply that gets this far is stored as work data and as an
                    // instant entry keyed by IDX.
                    NrTSingleton<Territory>.Instance.AddWorkData(ackWorkInfo);
                    // This call passes only IDX. The speed-up path and types 0x22 and 0x30 call
                    // the overload that takes the whole WORK_INFO.
                    NrTSingleton<Territory>.Instance.AddWorkInstant(ackWorkInfo.IDX);
                    // For types 1 and 2, Value[1], which holds the reply's Value2, is the work
                    // slot index.
                    if ((ack.CommandType == 2) || (ack.CommandType == 1))
                    {
                        // Value[1] is narrowed to int for the slot index. Example: Value2 3 puts
                        // this job into work slot 3.
                        NrTSingleton<Territory>.Instance.SetWorkToWorkSlot((int) ackWorkInfo.Value[1], ackWorkInfo);
                    }
                    // A nonzero DeleteItemKind means CurItemCnt is the item's new absolute count,
                    // not an amount to subtract. The toast is logged only for kinds below 0x3e8,
                    // which is 1000.
                    if (ack.DeleteItemKind != 0)
                    {
                        if (ack.DeleteItemKind < 0x3e8)
                        {
                            // LogToast gets the new absolute count and the tag "GS_COMMAND_ACK",
                            // not the number of items used.
                            NrTSingleton<Inventory>.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_ACK");
                        }
                        // SetItem runs for every nonzero kind, including kinds of 1000 and above
                        // that skip the toast.
                        NrTSingleton<Inventory>.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                    }
                    // This runs after the job is stored and the inventory is set, so the
                    // work-state UI sees the new job.
                    NrTSingleton<Territory>.Instance.WorkStateShowUI();
                    // Types 14 and 0x29 skip the full resource update. Their success case sets
                    // only Silver.
                    if ((ack.CommandType != 14) && (ack.CommandType != 0x29))
                    {
                        // Types 0x1c, 0x19 and 0x2e call the action a second time in their blocks
                        // further down.
                        serverTimeCallback();
                    }
                    // This chain runs before the per-command switch. Types 0x1c, 0x19 and 0x24
                    // have no case in that switch, so these blocks are their only type-specific
                    // handling. Type 0x2e also has a case there.
                    if (ack.CommandType == 0x1c)
                    {
                        serverTimeCallback();
                        // Each dialog is touched only when FindUIForm already returns a form of
                        // that name. GetUIForm is called only after that check.
                        if (UIFormManager.Instance.FindUIForm<BaseBuffDlg>("BaseBuffDlg") != null)
                        {
                            BaseBuffDlg buffDlg = UIFormManager.Instance.GetUIForm<BaseBuffDlg>("BaseBuffDlg", "UI Root");
                            // The dialog receives the item KIND and COMPLETETIME as stored in
                            // ackWorkInfo.
                            buffDlg.setCityBuffLeftTime(ackWorkInfo.KIND, ackWorkInfo.COMPLETETIME);
                            buffDlg.RefreshData();
                        }
                        if (UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg") != null)
                        {
                            BuffDetailDlg buffDetailDlg = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg", "UI Root");
                            buffDetailDlg.setUsingItemKind(ackWorkInfo.KIND);
                            // The detail dialog marks the item as in use only while COMPLETETIME
                            // is above 0.
                            buffDetailDlg.setIsUseItem(ackWorkInfo.COMPLETETIME > 0L);
                            buffDetailDlg.Refresh();
                        }
                    }
                    else if (ack.CommandType == 0x19)
                    {
                        // This block repeats the 0x1c dialog refresh call for call, then adds the
                        // completion-time guard below.
                        serverTimeCallback();
                        if (UIFormManager.Instance.FindUIForm<BaseBuffDlg>("BaseBuffDlg") != null)
                        {
                            BaseBuffDlg shieldBuffDlg = UIFormManager.Instance.GetUIForm<BaseBuffDlg>("BaseBuffDlg", "UI Root");
                            shieldBuffDlg.setCityBuffLeftTime(ackWorkInfo.KIND, ackWorkInfo.COMPLETETIME);
                            shieldBuffDlg.RefreshData();
                        }
                        if (UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg") != null)
                        {
                            BuffDetailDlg shieldBuffDetailDlg = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg", "UI Root");
                            shieldBuffDetailDlg.setUsingItemKind(ackWorkInfo.KIND);
                            shieldBuffDetailDlg.setIsUseItem(ackWorkInfo.COMPLETETIME > 0L);
                            shieldBuffDetailDlg.Refresh();
                        }
                        // Keeps the stored job's completion time from moving backwards. Only a
                        // later CompleteTime replaces it. Example: stored 1000 and ack 1200 gives
                        // 1200, while ack 900 leaves 1000.
                        COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(ackWorkInfo.IDX);
                        if ((workInfo != null) && (workInfo.COMPLETETIME < ack.CompleteTime))
                        {
                            workInfo.COMPLETETIME = ack.CompleteTime;
                        }
                    }
                    else if (ack.CommandType == 0x24)
                    {
                        // Only Value1 == 1 is handled for 0x24. Value2 == 0 resets every recovery
                        // work info. Value2 == 1 drops this job and the ship's recovery record.
                        // Any other Value2 changes nothing here.
                        if (ack.Value1 == 1L)
                        {
                            if (ack.Value2 == 0L)
                            {
                                // ResetWorkInfos takes no IDX or ship id, so it acts on all
                                // recovery work infos at once.
                                ShipRecoveryDlg.ResetWorkInfos();
                            }
                            else if (ack.Value2 == 1L)
                            {
                                NrTSingleton<Territory>.Instance.RemoveWorkData(ackWorkInfo.IDX);
                                // This branch calls only RemoveWorkData for this IDX. The instant
                                // entry that AddWorkInstant created above stays, unlike in the
                                // 0x1c/0x26 branch, which removes both.
                                NrTSingleton<User>.Instance.RemoveRecoveryShipInfo(ackWorkInfo.SHIP_ID);
                            }
                        }
                    }
                    else if (ack.CommandType == 0x2e)
                    {
                        // The carrier reply applies the resource totals a second time here.
                        serverTimeCallback();
                        // The carrier controller and its head-up dialog are looked up only in
                        // TerritoryStage. The dialog is created on the carrier's own game object.
                        if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                        {
                            // TARGETIDX is used directly. For 0x2e it equals SHIP_ID, which was
                            // copied from it above.
                            TerritoryCarrierController carrierController = TerritoryController.Instance.GetCarrierController(ack.TARGETIDX);
                            if (carrierController != null)
                            {
                                // The success switch further down also calls SetUpgrade for 0x2e.
                                // A carrier on TerritoryStage therefore receives SetUpgrade twice
                                // for one reply, while on other stages only the switch's call can
                                // happen.
                                carrierController.SetUpgrade(ackWorkInfo);
                                // A new head-up dialog is instantiated with the form name
                                // HeadupDlg each time this branch runs with a carrier controller.
                                CarrierHeadupDlg carrierHeadupDlg = UIFormManager.Instance.InstantiateUIForm3D<CarrierHeadupDlg>("HeadupDlg", carrierController.gameObject, "UI Root");
                                if (carrierHeadupDlg != null)
                                {
                                    carrierHeadupDlg.territoryCarrierContoller = carrierController;
                                    carrierHeadupDlg.SetControl();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A failed reply still carries the server's current totals, so they are
                    // applied before any error is shown.
                    serverTimeCallback();
                    // These result codes go straight to the generic network error handler for
                    // every command type. Because this test runs before the per-command switch, no
                    // case in that switch ever sees them. The codes are 8 to 12, 14, 0x12, 0x13,
                    // 0x17b4, 0x17b6, 0x17df to 0x17e2, 0x17ab and 0x17ac.
                    if (((((ack.Result >= 8) && (ack.Result <= 12)) || (ack.Result == 14)) || ((ack.Result == 0x12) || (ack.Result == 0x13))) || (((ack.Result == 0x17b4) || (ack.Result == 0x17b6)) || ((ack.Result >= 0x17df) && (ack.Result <= 0x17e2)) || ((ack.Result == 0x17ab) || (ack.Result == 0x17ac))))
                    {
                        // Example: Result 10 lands here for any command type. Result 15 matches
                        // none of these codes and goes on to the checks below.
                        ErrorNetworkHandler.OnError(ack.Result);
                    }
                    else if (ack.Result == 0x17af)
                    {
                        // Results 0x17af and 0x17ea each open a fixed PopUpAlarmDlg text for any
                        // command type, using the Round_Alarm sprite from Atlas_Common and
                        // ALARM_TYPE.NONE.
                        UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true).Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if (ack.Result == 0x17ea)
                    {
                        UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true).Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else
                    {
                        // Results not caught above get per-command handling. Types 13, 0x1f,
                        // 9/0x1a/0x21 and 40 show nothing for results they do not list.
                        switch (ack.CommandType)
                        {
                            // Results -10, -20 and -30 share the ERROR_NOT_ENOUGH_RESOURCE text,
                            // while -40 and -50 each get their own text.
                            case 5:
                                if (((ack.Result == -10) || (ack.Result == -20)) || (ack.Result == -30))
                                {
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                else if (ack.Result == -40)
                                {
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                else if (ack.Result == -50)
                                {
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_BARRACK_REQUIRE_WEAPON_TO_TRAIN"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                else
                                {
                                    // For type 5, any other result falls back to
                                    // ErrorNetworkHandler. Types 11 and 12 instead show the raw
                                    // code.
                                    ErrorNetworkHandler.OnError(ack.Result);
                                }
                                break;

                            case 11:
                                if (ack.Result == -20)
                                {
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                else
                                {
                                    // The raw code is formatted into the message. Example: Result
                                    // -7 shows "Error Result:-7".
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), string.Format("Error Result:{0}", ack.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                break;

                            case 12:
                                if (ack.Result == -20)
                                {
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                else
                                {
                                    // Type 12 has the same two outcomes as type 11.
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), string.Format("Error Result:{0}", ack.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                break;

                            case 10:
                                if (ack.Result == -3)
                                {
                                    // For type 10, Result -3 opens a message box. Result 1 gets a
                                    // popup alarm through SetPopUpAlarmMsg instead.
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                else if (ack.Result == 1)
                                {
                                    PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_NO_UPGRADE_POINT"));
                                }
                                else
                                {
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), string.Format("Error Result:{0}", ack.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                // This runs after every type-10 failure, whatever the result. It
                                // clears the upgrade dialog's immediate-upgrade wait flag and
                                // refreshes the dialog.
                                ShipUpgrade2Dlg failedShipUpgradeDlg = UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg");
                                // The form is looked up as ShipUpgrade2Dlg under the name
                                // ShipUpgradeDlg, the same pairing that the type-10 success case
                                // uses.
                                if (failedShipUpgradeDlg!=null)
                                {
                                    failedShipUpgradeDlg.WaitImmUpgradeComplete = false;
                                    failedShipUpgradeDlg.RefreshWithoutCreate(true);
                                }
                                break;

                            case 13:
                                if (ack.Result == -5)
                                {
                                    PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_ROYALSOCIETY_ALREADY_RESEARCH"));
                                }
                                break;

                            case 0x1f:
                                if (ack.Result == 1)
                                {
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_GAMBLEHOUSE_ENOUGH_FREE_CHARGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                break;

                            case 9:
                            case 0x1a:
                            case 0x21:
                                if (ack.Result == 1)
                                {
                                    MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("UI_USE_SPEEDUP_FAIL"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                                break;

                            case 40:
                                switch (ack.Result)
                                {
                                    // Only this result is handled for type 40. A visible shipyard
                                    // dialog is told production is complete, and the generic error
                                    // is still shown.
                                    case 0x17b7:
                                    {
                                        // GetUIForm is used here rather than FindUIForm. The
                                        // dialog is told only when it is non-null and Visible.
                                        MainShipyardDlg shipyardDlg = UIFormManager.Instance.GetUIForm<MainShipyardDlg>("MainShipyardDlg", "UI Root");
                                        if ((shipyardDlg != null) && shipyardDlg.Visible)
                                        {
                                            shipyardDlg.ProduceComplete();
                                        }
                                        ErrorNetworkHandler.OnError(ack.Result);
                                        break;
                                    }
                                }
                                break;

                            default:
                                // Every command type without its own case, such as 1, 2 or 0x31,
                                // hands the result to the generic network error handler.
                                ErrorNetworkHandler.OnError(ack.Result);
                                break;
                        }
                    }
                    // A failure always ends here. The success switch and the tutorial notification
                    // run only when Result is 0.
                    return;
                }
                // Command types without a case here, such as 0x19, 0x1c and 0x24, do nothing more
                // and go on to the tutorial notification. 0x2c has an empty case with the same
                // effect.
                switch (ack.CommandType)
                {
                    case 5:
                        // The form name is taken from the type name, so FindUIForm and GetUIForm
                        // both use "MainBarrackDlg". Recv gets both the raw reply and the built
                        // work info.
                        if ((null != UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name)))
                        {
                            UIFormManager.Instance.GetUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name, "UI Root").Recv(ack, ackWorkInfo);
                        }
                        // The job is shown on the building returned by GetBuildInfo_Pub, found
                        // through that info's i16PosIndex.
                        COMMON.BUILD_INFO build_Pub = NrTSingleton<Territory>.Instance.GetBuildInfo_Pub();
                        // The controller is looked up only when the build info exists, so the
                        // position index is never read from null.
                        TerritoryBuildingController buildingController = (build_Pub != null) ? TerritoryController.Instance.GetBuildingController(build_Pub.i16PosIndex) : null;
                        if ((buildingController != null) && (build_Pub != null))
                        {
                            buildingController.SetWorking(ackWorkInfo);
                        }
                        break;

                    case 1:
                    {
                        // The new building's TARGETIDX is written both into BuildingDic and into
                        // the controller data. Speed-up and upgrade replies find buildings by this
                        // index through GetBuildingController_ByIdx.
                        TerritoryController.Instance.CreateBuilding(ack.TARGETIDX, ack.Kind, ack.PosIndex);
                        // If PosIndex is missing from BuildingDic the dictionary is left
                        // unchanged. The controller lookup by TARGETIDX still runs.
                        if (NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(ack.PosIndex))
                        {
                            NrTSingleton<Territory>.Instance.BuildingDic[ack.PosIndex].i64IDX = ack.TARGETIDX;
                        }
                        TerritoryBuildingController buildingController_ByIdx = TerritoryController.Instance.GetBuildingController_ByIdx(ack.TARGETIDX);
                        if (buildingController_ByIdx != null)
                        {
                            buildingController_ByIdx.BuildingData.idx = ack.TARGETIDX;
                            // The state is compared by its name string. Any state other than
                            // TerritoryBuildingState_Normal is switched to normal before the
                            // completion effect is attached.
                            if (buildingController_ByIdx.GetState() != "TerritoryBuildingState_Normal")
                            {
                                buildingController_ByIdx.ChangeStateNormal();
                            }
                            buildingController_ByIdx.AttachEffect(Recycler.KIND_OBJ.Eff_UpgradeComplete, false, false);
                        }
                        break;
                    }
                    case 2:
                    {
                        // The building is found by TARGETIDX. When it has no controller, nothing
                        // else happens for type 2, not even hiding the head-up dialog.
                        TerritoryBuildingController controller_ByIdx = TerritoryController.Instance.GetBuildingController_ByIdx(ack.TARGETIDX);
                        if (controller_ByIdx != null)
                        {
                            // For an upgrade, Value1 is the level passed to BuildingInfo.Find. If
                            // no data exists for that kind and level, the upgrade is not applied,
                            // but the head-up dialog is still hidden.
                            ackWorkInfo.Value[0] = ack.Value1;
                            // Value1 is narrowed to int for the lookup. Example: Value1 5 looks up
                            // level-5 data for the building's current kind.
                            BuildingInfoData upgradeLevelData = BuildingInfo.Find(controller_ByIdx.BuildingData.kind, (int) ack.Value1);
                            if (upgradeLevelData != null)
                            {
                                controller_ByIdx.SetUpgrade(ackWorkInfo);
                                // Unity does not call Update on a disabled behaviour, so it is
                                // called once by hand to apply the upgrade state.
                                if (!controller_ByIdx.isActiveAndEnabled)
                                {
                                    controller_ByIdx.Update();
                                }
                                // Only building kinds 2 and 1 get extra steps after SetUpgrade.
                                if (controller_ByIdx.BuildingData.kind == 2)
                                {
                                    BuildingStateDeco componentInChildren = controller_ByIdx.gameObject.GetComponentInChildren<BuildingStateDeco>();
                                    if (componentInChildren != null)
                                    {
                                        // Unity's GetComponentInChildren searches the building's
                                        // own object as well as its children.
                                        componentInChildren.SetNormalStateDeco();
                                    }
                                }
                                else if (controller_ByIdx.BuildingData.kind == 1)
                                {
                                    // Logs BuildingData.Level as it reads after SetUpgrade.
                                    InAppEventLogger.Instance.LogAppEvent(LogEventType.Castle_Level_Start, new LogCastleLevelInfo(controller_ByIdx.BuildingData.Level));
                                }
                            }
                            // Hiding the head-up dialog does not depend on level data being found.
                            controller_ByIdx.ShowHeadupDlg(false);
                        }
                        break;
                    }
                    case 3:
                    {
                        // Removal is applied only when level data exists for the kind and level
                        // read from BuildingData, not from the reply.
                        TerritoryBuildingController controller2 = TerritoryController.Instance.GetBuildingController_ByIdx(ack.TARGETIDX);
                        if ((controller2 != null) && (BuildingInfo.Find(controller2.BuildingData.kind, controller2.BuildingData.Level) != null))
                        {
                            controller2.SetRemove(ackWorkInfo);
                        }
                        break;
                    }
                    case 9:
                    case 0x1a:
                    case 0x21:
                    {
                        // Speed-up commands (9, 0x1a, 0x21) point at an existing job by IDX.
                        // COMMANDTYPE and ISSUPPORT are copied from the stored job so that ackWorkInfo
                        // describes that job rather than the speed-up. Everything below branches
                        // on storedWorkInfo.COMMANDTYPE, and storedWorkInfo is dereferenced without a check, so the
                        // job must already be in the territory store.
                        COMMON.WORK_INFO storedWorkInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(ackWorkInfo.IDX);
                        ackWorkInfo.COMMANDTYPE = storedWorkInfo.COMMANDTYPE;
                        ackWorkInfo.ISSUPPORT = storedWorkInfo.ISSUPPORT;
                        // Here AddWorkInstant receives the whole info, which now carries the
                        // stored job's COMMANDTYPE and ISSUPPORT.
                        NrTSingleton<Territory>.Instance.AddWorkInstant(ackWorkInfo);
                        // The target's state is updated only while time remains on the job. A job
                        // that the speed-up finished goes straight to RefreshWorkInfo.
                        if (0L < PublicMethod.leftUTCDueDay(ackWorkInfo.COMPLETETIME))
                        {
                            // Stored ship jobs of type 10, 0x31 and 50 update the ship's
                            // controller.
                            if (((storedWorkInfo.COMMANDTYPE == 10) || (storedWorkInfo.COMMANDTYPE == 0x31)) || (storedWorkInfo.COMMANDTYPE == 50))
                            {
                                // The speed-up types 9, 0x1a and 0x21 are not in the ship list
                                // checked when the info was built, so SHIP_ID has to be set here.
                                ackWorkInfo.SHIP_ID = ack.TARGETIDX;
                                TerritoryObjectController controller3 = TerritoryController.Instance.GetShipController(ack.TARGETIDX);
                                if (controller3 != null)
                                {
                                    // ackWorkInfo.COMMANDTYPE was copied from the stored job, so 0x31
                                    // selects repair and 10 or 50 select upgrade.
                                    if (ackWorkInfo.COMMANDTYPE == 0x31)
                                    {
                                        controller3.SetRepair(ackWorkInfo);
                                    }
                                    else
                                    {
                                        controller3.SetUpgrade(ackWorkInfo);
                                    }
                                }
                            }
                            else if (storedWorkInfo.COMMANDTYPE == 0x2c)
                            {
                                // For a stored 0x2c job only SHIP_ID is set. No controller is
                                // touched.
                                ackWorkInfo.SHIP_ID = ack.TARGETIDX;
                            }
                            else if (storedWorkInfo.COMMANDTYPE == 0x2f)
                            {
                                // Repair speed-ups apply the totals and keep Value1 in Value[0].
                                // The field carrier gets a new timer only on FieldStage.
                                serverTimeCallback();
                                ackWorkInfo.Value[0] = ack.Value1;
                                if (GameMain.Instance.mainStage.Equals("FieldStage"))
                                {
                                    FieldObject objFieldObjectShip = FieldMapManager.Get(GameLogic.Field.FieldType.SPACE_FIELD).fManager.GetFieldObject_Carrier(ack.TARGETIDX);
                                    if (objFieldObjectShip != null)
                                    {
                                        // The total length is the span of the reply. Example:
                                        // StartTime 100 and CompleteTime 400 give 300.
                                        TimeInfo speedUpTimeInfo = new TimeInfo {
                                            timeType = TimeInfo.TimeType.REPAIR,
                                            progressCompleateTime = ack.CompleteTime,
                                            progressTotalSecond = ack.CompleteTime - ack.StartTime
                                        };
                                        objFieldObjectShip.SetTimeInfo(speedUpTimeInfo);
                                    }
                                }
                            }
                            else if (storedWorkInfo.COMMANDTYPE == 0x2e)
                            {
                                // Carrier speed-ups apply the totals. The carrier controller is
                                // updated only on TerritoryStage.
                                serverTimeCallback();
                                if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                                {
                                    TerritoryCarrierController controller4 = TerritoryController.Instance.GetCarrierController(ack.TARGETIDX);
                                    if (controller4 != null)
                                    {
                                        controller4.SetUpgrade(ackWorkInfo);
                                    }
                                }
                            }
                            else
                            {
                                // The remaining job types target a building found by TARGETIDX.
                                TerritoryBuildingController controller5 = TerritoryController.Instance.GetBuildingController_ByIdx(ack.TARGETIDX);
                                if (controller5 == null)
                                {
                                    // Returning here also skips RefreshWorkInfo, the item and gold
                                    // updates below and the tutorial notification.
                                    return;
                                }
                                // Stored job types not listed here, such as 0x10 or 0x17, change
                                // nothing on the building but still reach RefreshWorkInfo.
                                switch (storedWorkInfo.COMMANDTYPE)
                                {
                                    case 1:
                                        controller5.SetBuild(ackWorkInfo);
                                        break;

                                    case 3:
                                        controller5.SetRemove(ackWorkInfo);
                                        break;

                                    case 5:
                                    case 6:
                                    case 11:
                                    case 12:
                                    case 13:
                                    case 14:
                                    case 0x16:
                                    case 0x29:
                                        // For these job types, Value1 and Value2 from the speed-up
                                        // reply replace the Value pair before SetWorking.
                                        ackWorkInfo.Value[0] = ack.Value1;
                                        ackWorkInfo.Value[1] = ack.Value2;
                                        controller5.SetWorking(ackWorkInfo);
                                        break;

                                    case 0x1b:
                                        controller5.SetWorking(ackWorkInfo);
                                        break;

                                    case 2:
                                        // The time-left test is repeated here, with the same
                                        // result as the outer test.
                                        if (0L < PublicMethod.leftUTCDueDay(ackWorkInfo.COMPLETETIME))
                                        {
                                            controller5.SetUpgrade(ackWorkInfo);
                                            // The tag "GS_COMMAND_ACK" goes through FLogError each
                                            // time an upgrade speed-up with time left reaches this
                                            // point.
                                            NDream.WDebug.FLogError("GS_COMMAND_ACK");
                                        }
                                        break;
                                }
                            }
                        }
                        // Runs for every speed-up reply unless the building lookup above returned
                        // early.
                        NrTSingleton<Territory>.Instance.RefreshWorkInfo(ackWorkInfo);
                        if (ack.CommandType == 9)
                        {
                            // Type 9 sets the item count to CurItemCnt again, after the generic
                            // inventory update above.
                            NrTSingleton<Inventory>.Instance.SetItemNum(ack.DeleteItemKind, ack.CurItemCnt);
                            if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
                            {
                                // The acceleration dialog is refreshed only when it exists and is
                                // visible. Types 0x1a and 0x21 repeat the same refresh.
                                AccelerationDlg itemAccelDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
                                if ((itemAccelDlg != null) && itemAccelDlg.Visible)
                                {
                                    itemAccelDlg.UpdateData();
                                }
                            }
                        }
                        else if (ack.CommandType == 0x1a)
                        {
                            // Types 0x1a and 0x21 reapply Gold from the reply and refresh the top
                            // bar.
                            NrTSingleton<User>.Instance.Gold = (int) ack.Gold;
                            MainTopDlg goldAccelTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                            if (goldAccelTopDlg != null)
                            {
                                goldAccelTopDlg.UpdateData();
                            }
                            if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
                            {
                                AccelerationDlg goldAccelDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
                                if ((goldAccelDlg != null) && goldAccelDlg.Visible)
                                {
                                    goldAccelDlg.UpdateData();
                                }
                            }
                        }
                        else if (ack.CommandType == 0x21)
                        {
                            // Type 0x21 repeats the 0x1a gold update and dialog refreshes step for
                            // step.
                            NrTSingleton<User>.Instance.Gold = (int) ack.Gold;
                            MainTopDlg npcAccelTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                            if (npcAccelTopDlg != null)
                            {
                                npcAccelTopDlg.UpdateData();
                            }
                            if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
                            {
                                AccelerationDlg npcAccelDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
                                if ((npcAccelDlg != null) && npcAccelDlg.Visible)
                                {
                                    npcAccelDlg.UpdateData();
                                }
                            }
                        }
                        // These follow-ups test the stored job's type again, after RefreshWorkInfo
                        // has run.
                        if (storedWorkInfo.COMMANDTYPE == 0x2c)
                        {
                            if (GameMain.Instance.mainStage.Equals("FieldStage"))
                            {
                                UnitSettingDlg cooldownUnitSettingDlg = UIFormManager.Instance.FindUIForm<UnitSettingDlg>("UnitSetting_Dlg");
                                if (cooldownUnitSettingDlg != null)
                                {
                                    // A 0x2c job refreshes the squadron info, while 0x2f below
                                    // refreshes the army info of the same dialog.
                                    cooldownUnitSettingDlg.UpdateSquadronInfo();
                                }
                            }
                        }
                        else if (storedWorkInfo.COMMANDTYPE == 0x2f)
                        {
                            if (GameMain.Instance.mainStage.Equals("FieldStage"))
                            {
                                UnitSettingDlg accelRepairUnitSettingDlg = UIFormManager.Instance.FindUIForm<UnitSettingDlg>("UnitSetting_Dlg");
                                if (accelRepairUnitSettingDlg != null)
                                {
                                    accelRepairUnitSettingDlg.UpdateArmyInfo();
                                }
                            }
                            // The troop-cure popup opens on any stage, even when the FieldStage
                            // refresh above is skipped.
                            PopUpAlarmDlg troopCureAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            troopCureAlarm.Add(NTextManager.Instance.GetText("PUSH_MESSAGE_TROOP_CURE_COM"), "Round_Alarm", "Atlas_Common", false);
                        }
                        else if ((storedWorkInfo.COMMANDTYPE == 0x2e) && (ackWorkInfo.STARTTIME >= ackWorkInfo.COMPLETETIME))
                        {
                            // Example: STARTTIME 500 and COMPLETETIME 500 show the carrier-upgrade
                            // popup, while COMPLETETIME 800 shows nothing.
                            PopUpAlarmDlg carrierUpgradeAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            carrierUpgradeAlarm.Add(NTextManager.Instance.GetText("PUSH_MESSAGE_CARRIER_UPGRADE_COMPLETE"), "Round_Alarm", "Atlas_Common", false);
                        }
                        break;
                    }
                    case 11:
                    {
                        // For type 11 the reply's Value1 and Value2 replace the Value pair before
                        // any dialog or building sees it.
                        ackWorkInfo.Value[0] = ack.Value1;
                        ackWorkInfo.Value[1] = ack.Value2;
                        MainAirFactoryDlg airFactoryDlg = UIFormManager.Instance.FindUIForm<MainAirFactoryDlg>(typeof(MainAirFactoryDlg).Name);
                        if (null != airFactoryDlg)
                        {
                            // Recv gets only ackWorkInfo, while the barrack and forge dialogs also
                            // get the raw reply.
                            airFactoryDlg.Recv(ackWorkInfo);
                        }
                        Hangar_Dlg hangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                        if ((hangarDlg != null) && hangarDlg.Visible)
                        {
                            // The hangar list is rebuilt only when Hangar_Dlg exists and is
                            // visible.
                            hangarDlg.SetHangarList(false);
                        }
                        // The job is shown on the building from GetBuildInfo_AirFactory, found by
                        // its position index.
                        COMMON.BUILD_INFO build_AirFactory = NrTSingleton<Territory>.Instance.GetBuildInfo_AirFactory();
                        if (build_AirFactory != null)
                        {
                            TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController(build_AirFactory.i16PosIndex);
                            if (controller != null)
                            {
                                controller.SetWorking(ackWorkInfo);
                            }
                        }
                        break;
                    }
                    case 12:
                        if (null != UIFormManager.Instance.FindUIForm<MainForge2Dlg>("MainForge2Dlg"))
                        {
                            // The forge dialog gets both the raw reply and the work info, as in
                            // the type-5 case.
                            UIFormManager.Instance.GetUIForm<MainForge2Dlg>("MainForge2Dlg", "UI Root").Recv(ack, ackWorkInfo);
                        }
                        // The job is shown on the building from GetBuildInfo_BoomHouse, found by
                        // its position index.
                        COMMON.BUILD_INFO build_BoomHouse = NrTSingleton<Territory>.Instance.GetBuildInfo_BoomHouse();
                        if (build_BoomHouse != null)
                        {
                            TerritoryBuildingController controller6 = TerritoryController.Instance.GetBuildingController(build_BoomHouse.i16PosIndex);
                            if (controller6 != null)
                            {
                                controller6.SetWorking(ackWorkInfo);
                            }
                        }
                        break;

                    case 13:
                    {
                        // The skill is added at level Cnt, narrowed to short. Its stock keeps the
                        // work IDX so it can be matched to this job.
                        RSNode node = NrTSingleton<User>.Instance._rsSkillTree.AddSkill(ack.Kind, (short) ack.Cnt, false, true);
                        if (node != null)
                        {
                            // The as-cast result is used without a null check, so STOCK must be an
                            // RSStock whenever AddSkill returns a node.
                            Skill.Tree.RSStock stock = node.STOCK as Skill.Tree.RSStock;
                            stock._workIDX = ackWorkInfo.IDX;
                            if (null != UIFormManager.Instance.FindUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2"))
                            {
                                MainRoyalTreeDlg royalTreeDlg = UIFormManager.Instance.GetUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root");
                                royalTreeDlg.Refresh();
                                // The effect is played on the node's _go after the tree is
                                // refreshed.
                                royalTreeDlg.OnEffect(node._go);
                            }
                        }
                        // The building is found by kind 0x11, not by TARGETIDX. The local push is
                        // scheduled only when that building has a controller.
                        TerritoryBuildingController controller7 = TerritoryController.Instance.GetBuildingController_ByKind(0x11);
                        if (controller7 != null)
                        {
                            controller7.SetWorking(ackWorkInfo);
                            // The local push delay is leftUTCDueDay times 1000. Example: 90 left
                            // gives 90000.
                            if (PublicMethod.IsSendPushMsg((int) PublicMethod.leftUTCDueDay(ackWorkInfo.COMPLETETIME)))
                            {
                                // IsSendPushMsg gets the remaining value narrowed to int, and its
                                // answer decides whether any push is sent.
                                string msg = string.Format(NTextManager.Instance.GetText("PUSH_MESSAGE_RESEARCH_COMPLETE"), new object[0]);
                                // The push id is IDX narrowed to int, so the notification is tied
                                // to this job.
                                GWPlugin.SendLocalPush((int) ackWorkInfo.IDX, PublicMethod.leftUTCDueDay(ackWorkInfo.COMPLETETIME) * 0x3e8L, "Clash of Fleets", msg);
                            }
                        }
                        break;
                    }
                    case 10:
                        // On FieldStage only dialogs are refreshed. On other stages the ship
                        // controller gets the upgrade state.
                        if (GameMain.Instance.mainStage.Equals("FieldStage"))
                        {
                            bool timedJobStarted = false;
                            // Equal StartTime and CompleteTime means no timed job was queued. The
                            // upgrade dialog is closed only when a timed job started.
                            if (ack.StartTime != ack.CompleteTime)
                            {
                                timedJobStarted = true;
                            }
                            if (timedJobStarted)
                            {
                                // The form named ShipUpgrade2Dlg is fetched as
                                // ShipUpgradeInCarrierDlg and closed only when visible.
                                ShipUpgradeInCarrierDlg carrierShipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
                                if ((carrierShipUpgradeDlg != null) && carrierShipUpgradeDlg.Visible)
                                {
                                    carrierShipUpgradeDlg.Close();
                                }
                            }
                            // The unit setting dialog is refreshed whether or not a timed job
                            // started.
                            UnitSettingDlg unitSettingDlg = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg", "UI Root");
                            if ((unitSettingDlg != null) && unitSettingDlg.Visible)
                            {
                                unitSettingDlg.UpdateShipInfo();
                            }
                        }
                        else
                        {
                            // TARGETIDX is used directly. For type 10 it equals SHIP_ID.
                            TerritoryObjectController controller8 = TerritoryController.Instance.GetShipController(ack.TARGETIDX);
                            if (controller8 != null)
                            {
                                controller8.SetUpgrade(ackWorkInfo);
                            }
                            bool timedUpgradeStarted = false;
                            if (ack.StartTime != ack.CompleteTime)
                            {
                                timedUpgradeStarted = true;
                            }
                            // Example: StartTime 100 and CompleteTime 100 leave the dialog open,
                            // while CompleteTime 160 closes it when it is visible.
                            if (timedUpgradeStarted && (null != UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg")))
                            {
                                ShipUpgrade2Dlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
                                if (shipUpgradeDlg.Visible)
                                {
                                    shipUpgradeDlg.Close();
                                }
                            }
                        }
                        break;

                    case 0x2e:
                    {
                        // Unlike the 0x2e block before this switch, this call is not limited to
                        // TerritoryStage.
                        TerritoryCarrierController controller11 = TerritoryController.Instance.GetCarrierController(ack.TARGETIDX);
                        if (controller11 != null)
                        {
                            controller11.SetUpgrade(ackWorkInfo);
                        }
                        break;
                    }
                    case 14:
                    case 0x29:
                    {
                        // Only Silver is taken from the reply for these types, matching their
                        // exclusion from the full resource update.
                        User user = NrTSingleton<User>.Instance;
                        // Silver is assigned and the resource display refreshed, while the other
                        // resources keep their earlier values.
                        user.Silver = ack.Silver;
                        PublicUIMethod.UpdateResources();
                        ackWorkInfo.Value[0] = ack.Value1;
                        ackWorkInfo.Value[1] = ack.Value2;
                        TerritoryBuildingController controller12 = TerritoryController.Instance.GetBuildingController_ByIdx(ack.TARGETIDX);
                        if (controller12 != null)
                        {
                            controller12.SetWorking(ackWorkInfo);
                            IndustryDlg_new industryDlg = UIFormManager.Instance.FindUIForm<IndustryDlg_new>("IndustryDlg_new");
                            if ((null != industryDlg) && industryDlg.Visible)
                            {
                                // The open/close tween is skipped before the dialog's state is
                                // replaced.
                                industryDlg.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                                // The industry dialog takes its work state from the building of
                                // kind 0x17, used without a null check, together with the reply's
                                // CurItemCnt.
                                TerritoryBuildingController building = TerritoryController.Instance.GetBuildingController_ByKind(0x17);
                                industryDlg.SetWorkState(building.BuildingData.workInfo, ack.CurItemCnt);
                            }
                        }
                        break;
                    }
                    case 0x10:
                    {
                        // Types 0x10 and 0x22 both act on the building of kind 1.
                        TerritoryBuildingController controller13 = TerritoryController.Instance.GetBuildingController_ByKind(1);
                        if (controller13 != null)
                        {
                            controller13.SetWorking(ackWorkInfo);
                        }
                        break;
                    }
                    case 0x16:
                    {
                        // Type 0x16 acts on the building of kind 0x10.
                        TerritoryBuildingController controller14 = TerritoryController.Instance.GetBuildingController_ByKind(0x10);
                        if (controller14 != null)
                        {
                            controller14.SetWorking(ackWorkInfo);
                        }
                        break;
                    }
                    case 0x17:
                    {
                        // KIND is forced to 0x13 so the stored job matches the building kind
                        // looked up on the next line.
                        ackWorkInfo.KIND = 0x13;
                        TerritoryBuildingController controller15 = TerritoryController.Instance.GetBuildingController_ByKind(0x13);
                        if (controller15 != null)
                        {
                            controller15.SetWorking(ackWorkInfo);
                            // The head-up dialog is hidden only when the kind 0x13 controller
                            // exists.
                            controller15.ShowHeadupDlg(false);
                        }
                        break;
                    }
                    case 0x2f:
                        // The repair timer is set only on FieldStage. On other stages type 0x2f
                        // does nothing further here.
                        if (GameMain.Instance.mainStage.Equals("FieldStage"))
                        {
                            FieldObject carrierObject = FieldMapManager.Get(GameLogic.Field.FieldType.SPACE_FIELD).fManager.GetFieldObject_Carrier(ack.TARGETIDX);
                            if (carrierObject != null)
                            {
                                // The length comes from the stored info. Example: STARTTIME 100
                                // and COMPLETETIME 460 give 360.
                                TimeInfo repairTimeInfo = new TimeInfo {
                                    timeType = TimeInfo.TimeType.REPAIR,
                                    progressCompleateTime = ackWorkInfo.COMPLETETIME,
                                    progressTotalSecond = ackWorkInfo.COMPLETETIME - ackWorkInfo.STARTTIME
                                };
                                carrierObject.SetTimeInfo(repairTimeInfo);
                                UnitSettingDlg repairUnitSettingDlg = UIFormManager.Instance.FindUIForm<UnitSettingDlg>("UnitSetting_Dlg");
                                if (repairUnitSettingDlg != null)
                                {
                                    // The unit setting dialog is refreshed only when the carrier
                                    // object was found.
                                    repairUnitSettingDlg.UpdateArmyInfo();
                                }
                            }
                        }
                        break;

                    case 0x1b:
                    {
                        // Type 0x1b acts on the building of kind 0x12 and hides its head-up
                        // dialog.
                        TerritoryBuildingController controller16 = TerritoryController.Instance.GetBuildingController_ByKind(0x12);
                        if (controller16 != null)
                        {
                            controller16.SetWorking(ackWorkInfo);
                            controller16.ShowHeadupDlg(false);
                        }
                        break;
                    }
                    case 0x22:
                    {
                        // When no building of kind 1 has a controller, nothing below runs,
                        // including the store replacement.
                        TerritoryBuildingController controller17 = TerritoryController.Instance.GetBuildingController_ByKind(1);
                        if (controller17 != null)
                        {
                            ackWorkInfo.Value[0] = ack.Value1;
                            ackWorkInfo.Value[1] = ack.Value2;
                            // The stored entry is removed and re-added so that it holds the new
                            // Value pair.
                            NrTSingleton<Territory>.Instance.RemoveWorkData(ackWorkInfo.IDX);
                            NrTSingleton<Territory>.Instance.RemoveWorkInstant(ackWorkInfo.IDX);
                            NrTSingleton<Territory>.Instance.AddWorkData(ackWorkInfo);
                            NrTSingleton<Territory>.Instance.AddWorkInstant(ackWorkInfo);
                            // Value[0] becomes the castle durability and Value[1] its
                            // accelerate_start, before the fire check runs.
                            controller17.BuildingData.Durability = (int) ackWorkInfo.Value[0];
                            // GetBuildInfo(1) is dereferenced without a check.
                            NrTSingleton<Territory>.Instance.GetBuildInfo(1).accelerate_start = ackWorkInfo.Value[1];
                            // The fire check runs after both durability values are written, so it
                            // sees the new ones.
                            TerritoryController.Instance.CheckCastleDurability_ForShowFire();
                            // The durability dialog is refreshed only when level data exists for
                            // kind 1 at the building's current level.
                            BuildingInfoData castleLevelData = BuildingInfo.Find(1, controller17.BuildingData.Level);
                            if (castleLevelData != null)
                            {
                                CastleDurabilityDlg castleDurabilityDlg = UIFormManager.Instance.FindUIForm<CastleDurabilityDlg>("CastleDurabilityDlg");
                                if (castleDurabilityDlg != null)
                                {
                                    castleDurabilityDlg.refreshData();
                                }
                            }
                        }
                        break;
                    }
                    case 0x30:
                    {
                        ackWorkInfo.Value[0] = ack.Value1;
                        ackWorkInfo.Value[1] = ack.Value2;
                        // As with 0x22, the stored job is replaced so that it holds the new Value1
                        // and Value2.
                        NrTSingleton<Territory>.Instance.RemoveWorkData(ackWorkInfo.IDX);
                        NrTSingleton<Territory>.Instance.RemoveWorkInstant(ackWorkInfo.IDX);
                        NrTSingleton<Territory>.Instance.AddWorkData(ackWorkInfo);
                        NrTSingleton<Territory>.Instance.AddWorkInstant(ackWorkInfo);
                        break;
                    }
                    case 0x26:
                        // UpdateShieldRemainTime takes no arguments, so it works from what
                        // Territory now holds, including the job stored above.
                        NrTSingleton<Territory>.Instance.UpdateShieldRemainTime();
                        break;

                    case 0x2c:
                        // A successful 0x2c needs nothing beyond the stored job and the SHIP_ID
                        // set when it was built.
                        break;

                    case 0x31:
                    {
                        // The ship is found by TARGETIDX and put into repair when it has a
                        // controller.
                        TerritoryObjectController controller19 = TerritoryController.Instance.GetShipController(ack.TARGETIDX);
                        if (controller19 != null)
                        {
                            controller19.SetRepair(ackWorkInfo);
                        }
                        TerritoryBuildingController controller20 = TerritoryController.Instance.GetBuildingController_ByKind(7);
                        // The head-up dialog belongs to the building of kind 7.
                        if (controller20 == null)
                        {
                            // Returning here skips the tutorial notification when no building of
                            // kind 7 has a controller. The ship repair above has already been
                            // applied.
                            return;
                        }
                        controller20.ShowHeadupDlg(false);
                        break;
                    }
                    case 50:
                    {
                        ackWorkInfo.Value[0] = ack.Value1;
                        ackWorkInfo.Value[1] = ack.Value2;
                        // For type 50 the reply's Value1 and Value2 replace the Value pair before
                        // the hangar dialogs and building see it.
                        MainHangarDlg mainHangarDlg = UIFormManager.Instance.FindUIForm<MainHangarDlg>("MainHangarDlg");
                        if (null != mainHangarDlg)
                        {
                            // The hangar dialog is updated only for the squadron given by
                            // TARGET_IDX.
                            mainHangarDlg.Update_HangarSquadronInfo(ackWorkInfo.TARGET_IDX);
                        }
                        Hangar_Dlg repairHangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                        if ((repairHangarDlg != null) && repairHangarDlg.Visible)
                        {
                            repairHangarDlg.SetHangarList(false);
                        }
                        // The job is shown on the building from GetBuildInfo_Hangar, found by its
                        // position index.
                        COMMON.BUILD_INFO build_Hangar = NrTSingleton<Territory>.Instance.GetBuildInfo_Hangar();
                        if (build_Hangar != null)
                        {
                            TerritoryBuildingController controller21 = TerritoryController.Instance.GetBuildingController(build_Hangar.i16PosIndex);
                            if (controller21 != null)
                            {
                                controller21.SetWorking(ackWorkInfo);
                            }
                        }
                        break;
                    }
                }
                // Every successful reply reaches this point except three: 0x24 with Value1 0, a
                // speed-up whose target building has no controller, and a 0x31 reply when no kind
                // 7 building has a controller.
                TutorialManager instance = NrTSingleton<TutorialManager>.Instance;
                // The tutorial step gets the command type as a decimal string. Example: 0x2e gives
                // "46".
                instance.OnClear(TutorialStep.TutorialStep_Type.TuteorialStep_RecvGSCommandAck, ((int) ack.CommandType).ToString(), "");
            }
        }
    }
}
