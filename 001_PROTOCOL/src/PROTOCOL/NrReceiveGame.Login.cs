/*
 * Static handlers that each decode one server packet into a FlatBuffers table and push its values
 * into client singletons (User, Territory, relogin and keep-alive state), then refresh whichever
 * dialogs or building controllers are present. Most handlers wrap the decode in a PacketPool that
 * the using declaration disposes when the handler returns. The login reply is the central path. It
 * seeds random numbers and server time, then either routes an error code to an exit popup, a store
 * redirect, a version check or patch completion, or initialises the user and auto-relogin data and
 * fires the follow-up shop and HTTP requests. The work, production and logout handlers keep local
 * work data, resource totals and connection state in step with server notifications.
 */
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.COMMON;
using PROTOCOL;
using ValtaNix;
using UnityEngine;
using TERRITORY_INFO = PROTOCOL.COMMON.TERRITORY_INFO;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {
        /// <summary>
        /// Applies a finished squadron job. The squadron data is refreshed first, and only a
        /// positive WorkID triggers the building, work-list and UI updates that follow.
        /// </summary>
        public static void GS_WORK_STARPORT_COMPLETE_NFY(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_WORK_STARPORT_COMPLETE_NFY>();

            // The table is read over a packet taken from the pool, so `ack` must not be used after
            // the handler returns and the pool is disposed.
            var ack = FLATBUFFERS.GS_WORK_STARPORT_COMPLETE_NFY.GetRootAsGS_WORK_STARPORT_COMPLETE_NFY(bytebuff, pool.NewPacket());

            var squadron = ack.Squadron;
            var currentSquadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(squadron.SquadronID);
            // An unknown squadron ends the handler before any work data is touched, so the
            // matching work entry stays in Territory.
            if (currentSquadron == null)
            {
                return;
            }

            currentSquadron.SetSquadronData(squadron);

            // A WorkID of 0 means the notification carries only squadron data, and no work entry
            // is looked up or removed.
            if (ack.WorkID > 0)
            {
                WORK_INFO workinfo = NrTSingleton<Territory>.Instance.GetWorkInfo(ack.WorkID);
                if (null != workinfo)
                {
                    TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx(workinfo.TARGET_IDX);
                    if (buildingController != null)
                    {
                        // The building is updated only when a BuildingInfo row exists for its
                        // current kind and level. Otherwise the controller keeps its previous
                        // working state.
                        Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(buildingController.BuildingData.kind, buildingController.BuildingData.Level);
                        if (null != buildingInfo)
                        {
                            // SetWorking runs before DeleteFreeWorking, with the work record as it
                            // was before removal, because the record is deleted from Territory a
                            // few lines below.
                            buildingController.SetWorking(workinfo);
                            buildingController.DeleteFreeWorking();
                        }
                    }
                }

                // The removal happens whether or not a building was found, so a missing controller
                // cannot leave a stale work entry behind.
                NrTSingleton<Territory>.Instance.RemoveWorkData(ack.WorkID);

                // The status grid is rebuilt after the removal, so a visible StatusDlg no longer
                // lists the completed work.
                if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
                {
                    StatusDlg statusDlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
                    if (null != statusDlg && statusDlg.Visible)
                    {
                        statusDlg.UpdateGridItem();
                    }
                }

                // The aircraft lookup uses the kind and level just written by SetSquadronData, so
                // the popup names the aircraft as it is now.
                Datas.AircraftInfoData aircraftInfoData = Datas.AircraftInfo.Find(currentSquadron.m_iAircraftKind, currentSquadron.m_sSquadronLevel);

                // 생산 완료
                if (null != aircraftInfoData)
                {
                    // The localized completion text is used as a format string, with the
                    // aircraft's localized name filling its placeholder. Without a data row, the
                    // unformatted text is shown instead.
                    PublicUIMethod.AddPopUpAlarmMsg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_PRODUCTION_COMPLETE"), ValtaNix.NTextManager.Instance.GetText(aircraftInfoData.Name)));
                }
                else
                {
                    PublicUIMethod.AddPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_PRODUCTION_COMPLETE"));
                }

                // Looks up the building controller by kind 21 and sets its 3D launch icon if that
                // building exists.
                TerritoryBuildingController territoryBuildingControllerAirFactory = TerritoryController.Instance.GetBuildingController_ByKind(21);
                if (null != territoryBuildingControllerAirFactory && null != territoryBuildingControllerAirFactory)
                {
                    territoryBuildingControllerAirFactory.SetSquadronLaunchingCeremonyN3DIcon();
                }

              

                // Both dialogs are refreshed only while they are visible. Hidden dialogs get
                // nothing here.
                Hangar_Dlg hangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                if (null != hangarDlg && hangarDlg.Visible)
                {
                    hangarDlg.SetHangarList(false);
                }

                MainAirFactoryDlg mainAirFactoryDlg = UIFormManager.Instance.FindUIForm<MainAirFactoryDlg>(typeof(MainAirFactoryDlg).Name);
                if (null != mainAirFactoryDlg && mainAirFactoryDlg.Visible)
                {
                    mainAirFactoryDlg.Update_SelectAirfactorySquadronInfo();
                    mainAirFactoryDlg.ProduceComplete();
                }
            }
        }

        public static void GS_WORK_USER_COMPLETE_FAIL_SET_ACK(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_WORK_USER_COMPLETE_FAIL_SET_ACK>();
        }

        /// <summary>
        /// Reply to a work-completion request. Every work entry with a pending
        /// NEXT_REQUEST_COMPLETE_TIME has its request counter raised by one before the result code
        /// is checked.
        /// </summary>
        public static void GS_WORK_USER_COMPLETE_GET_ACK(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_WORK_USER_COMPLETE_GET_ACK>();

            var ack = FLATBUFFERS.GS_WORK_USER_COMPLETE_GET_ACK.GetRootAsGS_WORK_USER_COMPLETE_GET_ACK(bytebuff, pool.NewPacket());
            // WorkDic is walked with its enumerator, and null values are skipped instead of ending
            // the loop.
            var en = NrTSingleton<Territory>.Instance.WorkDic.GetEnumerator();

            while (en.MoveNext())
            {
                WORK_INFO work = en.Current.Value;
                if (null == work)
                    continue;

                if (work.NEXT_REQUEST_COMPLETE_TIME > 0)
                {
                    work.REQUEST_COMPLETE_COUNT += 1;
                }
            }

            // The counters have already been increased by this point, so an error result still
            // leaves them raised. The error is then handed to ErrorNetworkHandler.
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result);
                return;
            }
        }

        /// <summary>
        /// Handles a successful work-slot hire: it stores the new gold total and slot expiry,
        /// refreshes the top bar and shows a success popup.
        /// </summary>
        public static void GS_WORKSLOT_HIRE_ACK(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_WORKSLOT_HIRE_ACK>();

            var ack = FLATBUFFERS.GS_WORKSLOT_HIRE_ACK.GetRootAsGS_WORKSLOT_HIRE_ACK(bytebuff);

            // TotalGold is the server's full balance and replaces the local value instead of being
            // subtracted from it. The cast to int truncates any wider value.
            NrTSingleton<User>.Instance.Gold = (int)ack.TotalGold;

            MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
            // The Unity object truth test also treats a destroyed MainTopDlg as absent, not only a
            // null reference.
            if (mainTopDlg && mainTopDlg.Visible)
            {
                mainTopDlg.UpdateData();
            }

            //워커잡이 확장되었을때 알리미가 출력되는 기획이 없어서 만듬.
            NrTSingleton<Territory>.Instance.SetWorkSlotExpireTime(ack.ExpireTime);

            PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("UI_MYCITY_CONSTRUCT_QUEUE_MESSAGE_HIRE_SUCCESS"));
        }

        public static void GS_WT_RALLY_TROOP_GET_ACK(ByteBuffer bytebuff)
        {
        }

        public static void GS_ENCRYPTKEY_NFY(ByteBuffer bytebuff)
        {
        }

        //로그인 통신.
        public static void GS_LOGIN_ACK(ByteBuffer bytebuff)
        {
            // The relogin process is reset before anything is decoded, so a reply that fails later
            // in the handler still clears the earlier relogin attempt.
            NrTSingleton<LoginStageWorker>.Instance.ResetReloginProcess();

            using var pool = new PacketPool<GS_LOGIN_ACK>();

            var ack = FLATBUFFERS.GS_LOGIN_ACK.GetRootAsGS_LOGIN_ACK(bytebuff, pool.NewPacket());

            // Seeds Unity's global random generator from the server UTC time. Random sequences
            // after login start from that value, and the cast keeps only the low 32 bits if the
            // field is wider.
            UnityEngine.Random.InitState((int)ack.SrvUTCTime);

            // Server time is set only when a positive game time is supplied. A 0 leaves the client
            // clock offset unchanged.
            if (ack.SrvGameTime > 0)
            {
                // 서버 게임타임 입력
                PublicMethod.SetServerUTCTime(ack.SrvGameTime, ack.SrvUTCTime);
            }

            // Any nonzero result is a failed or redirected login. Each branch below either returns
            // or falls through to the return at the end of the block, so keep-alive is never
            // started on this path.
            if (0 != ack.I32Result)
            {
                // The stored auth key is cleared before the result is examined, so every failure
                // code forces a fresh authentication next time.
                PlayerPrefs.SetString("AuthKey", string.Empty);

                // 인증키만료
                if (ack.I32Result == -(int)DEFINE.GameDefine.eErrNetwork.EXPIRED_AUTHKEY)
                {
                    return;
                }
                else if (ack.I32Result == -14)
                {
                    return;
                }
                // 비밀번호가 일치하지 않음, 타임아웃
                else if (ack.I32Result == -(int)DEFINE.GameDefine.eErrNetwork.MATCH_PASSWORD ||
                         ack.I32Result == -(int)DEFINE.GameDefine.eErrNetwork.TIMEOUT_AUTHSYSTEM)
                {
                    // A password mismatch or an auth-system timeout shows the access-error popup
                    // with the raw result code in brackets. Its only button exits the game.
                    ImportantMessageBoxDlg.Builder ImportantDlg = new ImportantMessageBoxDlg.Builder();
                    ImportantDlg
                        .SetText(ValtaNix.NTextManager.Instance.GetText("UI_ACCESS_ERROR_TITLE"),
                                              ValtaNix.NTextManager.Instance.GetText("UI_ACCESS_ERROR_SERVER") + " (" + ack.I32Result.ToString() + ")")
                        .SetOneBtton()
                        .SetButtonCB(
                            (r) =>
                            {
                                PublicMethod.GameExit();
                                return;
                            }
                        );
                    ImportantMessageBoxDlg.Show(ImportantDlg.Build());
                }
                else if (ack.I32Result == (int)DEFINE.GameDefine.eErrNetwork.COMMON_NEW_VERSION)//PatchComplete_AppVersion
                {
                    // 스토어로
                    FirebaseComp.Instance.GoDownloadMarket();
                    // The game connection is closed after the store redirect, and the handler
                    // returns without calling GameLoginComplete.
                    NetFB.Instance.Close();

                    return;
                }
                else if (ack.I32Result == (int)DEFINE.GameDefine.eErrNetwork.COMMON_PATCHCOMPLETE_RSC)
                {
                    // In both patch-complete cases the connection is closed and the result code,
                    // not 0, is passed to GameLoginComplete, so the login processor can tell the
                    // cases apart.
                    NetFB.Instance.Close();

                    LoginProcessor.Instance.GameLoginComplete(ack.I32Result);

                    return;
                }
                else if (ack.I32Result == (int)DEFINE.GameDefine.eErrNetwork.PatchComplete_ContentVersion)
                {
                    NetFB.Instance.Close();

                    LoginProcessor.Instance.GameLoginComplete(ack.I32Result);

                    return;
                }
                else if (ack.I32Result == (int)DEFINE.GameDefine.eErrNetwork.APP_UPDATE_REQUIRE)
                {
                    // The version check runs asynchronously. Its callback decides between exiting
                    // and finishing login, and the handler returns right away without waiting for
                    // it.
                    VersionChecker.AppVersionCheck((VersionChecker.AppVersionCheckResult result) =>
                    {
                        if (result.Success)
                        {
                            // The popup work is queued through the login processor instead of
                            // running directly in the version-check callback.
                            LoginProcessor.Instance.AddSubThreadErrorPopup(() =>
                            {
                                bool IsClose = false;
                                // The app must close if the server's major version differs from
                                // the one set in the build. For example, built 2 against server 3
                                // sets IsClose.
                                if (NBuildSettings.Instance.GetApplier<BS_ProjectCOF>().AppVersion != result.MajorVersion)
                                {
                                    IsClose = true;//메이져버전 다를시 앱닫기
                                }
                                //번들버젼은 바이너리에서 구해온다.
                                BundleVersion.Version old = VersionChecker.GetOldVersion();

                                // The bundle version comes from the installed binary. An older
                                // bundle also forces a close, for example old 4 against server 5,
                                // while equal versions let login finish.
                                if (old.Bundle < result.BundleVersion)
                                {
                                    IsClose = true;//새로운버젼이 있을시 앱닫기
                                }

                                if (IsClose)
                                {
                                    string errorMsg = NTextManager.GetLText("ERROR_VERSION_FAIL");

                                    ImportantMessageBoxDlg.Builder ImportantDlg = new ImportantMessageBoxDlg.Builder();
                                    ImportantDlg
                                        .SetText(ValtaNix.NTextManager.GetLText("ERROR_SYSTEM_COMMON"), errorMsg)
                                        .SetOneBtton()
                                        .SetButtonCB((r) =>
                                        {
                                            PublicMethod.GameExit();
                                        });
                                    ImportantMessageBoxDlg.Show(ImportantDlg.Build());
                                }
                                else
                                {
                                    // When both versions match, login finishes exactly as in the
                                    // patch-complete cases, passing the APP_UPDATE_REQUIRE code
                                    // on.
                                    NetFB.Instance.Close();

                                    LoginProcessor.Instance.GameLoginComplete(ack.I32Result);
                                }

                            });
                        }
                        else
                        {
                            // A failed version check always shows the same exit-only error popup,
                            // because the app cannot verify that it is current.
                            LoginProcessor.Instance.AddSubThreadErrorPopup(() =>
                            {
                                string errorMsg = NTextManager.GetLText("ERROR_VERSION_FAIL");
                                ImportantMessageBoxDlg.Builder ImportantDlg = new ImportantMessageBoxDlg.Builder();
                                ImportantDlg
                                    .SetText(ValtaNix.NTextManager.GetLText("ERROR_SYSTEM_COMMON"), errorMsg)
                                    .SetOneBtton()
                                    .SetButtonCB((r) =>
                                    {
                                        PublicMethod.GameExit();
                                    });
                                ImportantMessageBoxDlg.Show(ImportantDlg.Build());
                            });
                        }
                    });

                    return;
                }

                // Result codes that match none of the branches above only clear the auth key and
                // return.
                return;
            }//if (0 != ack.I32Result)
            else
            {
                // 일반 플레이어 이용 불가
                if (ack.BlockMode == 1 || ack.BlockMode > 4)
                {
                    int nBlockMode = ack.BlockMode;
                    long nUnBlockDate = ack.UnblockDate;

                    // The restriction row for the block mode supplies the message key. This row is
                    // needed on every blocked path, because its Msg is read in both branches
                    // below.
                    Datas.RestrictionData nRestrictionData = Datas.Restriction.Find(nBlockMode);

                    PlayerPrefs.SetString("AuthKey", string.Empty);

                    string strMsg = string.Empty;

                    // Mode 200 shows its message as is. Every other blocked mode formats the
                    // unblock date into the message as yyyy-MM-dd HH:mm.
                    if (ack.BlockMode == 200)
                    {
                        strMsg = NTextManager.Instance.GetText(nRestrictionData.Msg);
                    }
                    else
                    {
                        strMsg = string.Format
                                        (
                                            NTextManager.Instance.GetText(nRestrictionData.Msg),
                                            PublicMethod.GetDueDate(nUnBlockDate).ToString("yyyy-MM-dd HH:mm")
                                        );
                    }

                    MessageBoxDlg MessageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                    if (null != MessageBoxDlg)
                    {
                        MessageBoxDlg.Set(string.Empty,
                                            strMsg,
                                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                            null, null, null,
                                            MessageBoxDlg.DlgTypeFlag.None,
                                            null);

                        MessageBoxDlg.Open();
                    }

                    // Auto-relogin is switched off before the connection closes, so the blocked
                    // account does not reconnect by itself.
                    NrTSingleton<CAutoRelogin>.Instance.SetActivity(false);

                    NetFB.Instance.Close();

                    // GameLoginComplete receives I32Result, which is 0 on this path because the
                    // outer check already failed. The block is signalled only through the popup
                    // and the closed connection.
                    LoginProcessor.Instance.GameLoginComplete(ack.I32Result);
                }
                else
                {
                    PublicMethod._eventNotice = ack.EventNotice;

                    // The language is taken from the server's account value at login. The two
                    // flags are passed as the call expects them.
                    NrTSingleton<Language>.Instance.SetLanguage((short)ack.LanguageType, false, true);

                    // 로거 - Auth End 이벤트 전송
                    DradevoTracker.TrackerEventFunnelAuthEnd();

                    NrTSingleton<LoginStageWorker>.Instance.SetRecentConnectGameServerID(ack.ServerID);
                    // Initialize comes before Set, so the user singleton is reset and then filled
                    // from this reply, with no values left over from an earlier session.
                    NrTSingleton<User>.Instance.Initialize();
                    NrTSingleton<User>.Instance.Set(ack);
                    // PackageShop is cleared after Set, so whatever Set put there is discarded
                    // until the shop data is synchronised again.
                    NrTSingleton<User>.Instance.PackageShop.Clear(); // 동기화 이전에 필요한 정보는 미리 밀어놓치 않고 수신 직후 리셋

                    // 자동 재로그인 셋팅
                    NrTSingleton<CAutoRelogin>.Instance.SetActivity(true);
                    // Relogin data is built after User.Set, so it holds the UID from this reply
                    // together with the current auth key from the login stage.
                    CAutoRelogin.ReloginData Relogin = new CAutoRelogin.ReloginData();
                    Relogin.uid = NrTSingleton<User>.Instance.UID;
                    Relogin.authkey = NrTSingleton<LoginStageWorker>.Instance.GetAuthKey();
                    NrTSingleton<CAutoRelogin>.Instance.SetReloginData(Relogin);

                    //상점,결제정보 요청. 로그인때 요청합니다. 받아서 여기에서 처리하지 않고 저장포인트까지 시간을 둡니다.
                    NrTSingleton<User>.Instance.Send_GS_MARKET_INFO_REQ();

                    //구매내역 가격정보를 우리는 서버에서 구해서 처리.
                    HttpRequest.Instance.RequestPurchasePriceInfo();
                    // These HTTP requests are only sent here. Their replies arrive later and are
                    // not waited for before login completes.
                    HttpRequest.Instance.RequestProductInfo();
                    HttpRequest.Instance.RequestFirstPurchaseRewardInfo();
                    
                    // GameLoginComplete(0) marks success. The popup-shop and period-package
                    // requests below are sent only after it.
                    LoginProcessor.Instance.GameLoginComplete(0);

                    //팝업되는 상점은 로그인 통신 응답성공후에 동기화가 착수되며, 통신해서 처리합니다. 기획왈 팝업상점이 잠겼는지의 여부.
                    NrTSingleton<User>.Instance.PopupShop.SendGS_SHOP_POPUP_LIST_GET_REQ();
                    //인터넷 서비스 HTTP 통신.
                    HttpRequest.Instance.RequestPeriodPackageReward();
							
							// 로그 기간제 패키지 정보 보내기
							HttpRequest.Instance.RequestBonusPackageRewardInfo();

                    // Records the time this successful login was processed under the MISC profiler
                    // category.
                    GameProfiler.Instance.AddProfileData(GameProfiler.Category.MISC, "GS_LOGIN_ACK", Time.realtimeSinceStartup);

                }
            }

            // Keep-alive starts only when I32Result is 0. That covers both the blocked-account
            // path and the normal login, since every failure branch returns earlier.
            NrTSingleton<KeepAliveSender>.Instance.SetActivity(true);

        }

        public static void GS_RELOGIN_DATA_SYNC_END_NFY(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_RELOGIN_DATA_SYNC_END_NFY>();
        }

        public static void GS_KEEP_ALIVE_ACK(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_KEEP_ALIVE_ACK>();

            // The table is decoded but none of its fields are read. Receiving the reply is enough
            // to mark the keep-alive answer as arrived.
            var ack = FLATBUFFERS.GS_KEEP_ALIVE_ACK.GetRootAsGS_KEEP_ALIVE_ACK(bytebuff, pool.NewPacket());

            NrTSingleton<KeepAliveSender>.Instance.IsAckReceive = true;
        }

        /// <summary>
        /// Server-driven logout. Each branch switches auto-relogin off and shows a popup whose only
        /// button exits the game, so the client never reconnects after this notification.
        /// </summary>
        public static void GS_LOGOUT_NFY(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_LOGOUT_NFY>();

            var ack = FLATBUFFERS.GS_LOGOUT_NFY.GetRootAsGS_LOGOUT_NFY(bytebuff, pool.NewPacket());

            if (ack.Result == (int)DEFINE.GameDefine.eErrNetwork.DUPLICATE_LOGIN)
            {
                NrTSingleton<CAutoRelogin>.Instance.SetActivity(false);

                ImportantMessageBoxDlg.Builder ImportantDlg = new ImportantMessageBoxDlg.Builder();
                ImportantDlg
                    .SetText(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_SYSTEM_DUPLICATION_LOGIN"))
                    .SetOneBtton()
                    .SetButtonCB(
                        (r) =>
                        {
                            PublicMethod.GameExit();
                            return;
                        }
                    );
                ImportantMessageBoxDlg.Show(ImportantDlg.Build());
            }
            else if (ack.Result == (int)DEFINE.GameDefine.eErrNetwork.SERVER_BLOCK)
            {
                NrTSingleton<CAutoRelogin>.Instance.SetActivity(false);

                ImportantMessageBoxDlg.Builder ImportantDlg = new ImportantMessageBoxDlg.Builder();
                ImportantDlg
                    .SetText(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("LOGIN_ERROR_NOW_SERVER_MAINTENANCE"))
                    .SetOneBtton()
                    .SetButtonCB(
                        (r) =>
                        {
                            PublicMethod.GameExit();
                            return;
                        }
                    );
                ImportantMessageBoxDlg.Show(ImportantDlg.Build());
            }
            else
            {
                NrTSingleton<CAutoRelogin>.Instance.SetActivity(false);

                int errResult = 0;
                // For a blocked user, the popup shows the packet's Reson value instead of the
                // generic result. For example, a block reason of 7 is shown as "(7)".
                if (ack.Result == (int)DEFINE.GameDefine.eErrNetwork.COMMON_BLOCK_USER)
                {
                    errResult = ack.Reson;
                }
                else
                {
                    errResult = ack.Result;
                }
                ImportantMessageBoxDlg.Builder ImportantDlg = new ImportantMessageBoxDlg.Builder();
                ImportantDlg
                    .SetText(ValtaNix.NTextManager.Instance.GetText("UI_ACCESS_ERROR_TITLE"),
                                          ValtaNix.NTextManager.Instance.GetText("UI_ACCESS_ERROR_SERVER") + " (" + errResult.ToString() + ")")
                    .SetOneBtton()
                    .SetButtonCB(
                        (r) =>
                        {
                            PublicMethod.GameExit();
                            return;
                        }
                    );
                ImportantMessageBoxDlg.Show(ImportantDlg.Build());
            }
        }

        public static void GS_PATCH_START_NFY(ByteBuffer bytebuff)
        {
        }

        /// <summary>
        /// Replaces the user's subscriptions with the packet's list. An empty list leaves none, and
        /// the buff table is rebuilt once after the loop.
        /// </summary>
        static public void GS_SUBSCRIPTION_INFO_NFY(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_SUBSCRIPTION_INFO_NFY>();

            var ack = FLATBUFFERS.GS_SUBSCRIPTION_INFO_NFY.GetRootAsGS_SUBSCRIPTION_INFO_NFY(bytebuff, pool.NewPacket());
            // The loading spinner is hidden as soon as the list arrives, before the subscriptions
            // are processed.
            PublicUIMethod.ShowLoadingSpin(false);

            bool bDirty = false;

            // Clearing before adding makes the local list mirror the packet. Entries missing from
            // the packet are dropped rather than kept.
            NrTSingleton<User>.Instance.subscriber.Clear();

            for (int i = 0; i < ack.SubscriptionsLength; ++i)
            {
                SUBSCRIPTION_INFO subscription = ack.GetSubscriptions(i);

                // The third argument is passed as false for every entry, and the buff refresh is
                // done once below instead of per entry.
                NrTSingleton<User>.Instance.subscriber.AddSubscription(subscription.CashPackKind, subscription.ExpireTime, false);
                bDirty = true;
            }
            NrTSingleton<User>.Instance.subscriber.RefreshBuffTable();
        }

        /// <summary>
        /// Unlocks a forest only when the server reports EMPTY and the local forest is still LOCK.
        /// A repeated or stale reply finds it already EMPTY and plays no sound or effect.
        /// </summary>
        static public void GS_TERRITORY_FOREST_OPEN_ACK(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_TERRITORY_FOREST_OPEN_ACK>();

            var ack = FLATBUFFERS.GS_TERRITORY_FOREST_OPEN_ACK.GetRootAsGS_TERRITORY_FOREST_OPEN_ACK(bytebuff, pool.NewPacket());
            if (ack.ForestState == (int)DEFINE.GameDefine.eFOREST_STATE.EMPTY)			//열기 요청일 경우
            {
                TerritoryForest newForest = NrTSingleton<Territory>.Instance.GetForest(ack.ForestID);
                if(newForest != null && newForest.forestState == (int)DEFINE.GameDefine.eFOREST_STATE.LOCK)
                {
                    // The state changes before the sound and the unlock effect are queued, so a
                    // second reply during the effect cannot queue it again.
                    newForest.forestState = (int)DEFINE.GameDefine.eFOREST_STATE.EMPTY;

                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_common", AudioManager.ePlayType.FORCE,0f,0f,1f);

                    TerritoryForestController territoryForestController = TerritoryController.Instance.GetTerritoryForest(ack.ForestID);
                    // The unlock effect is queued as a territory wait event instead of playing at
                    // once, so it runs in order with other queued effects.
                    NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Territory_WaitEvent(new EVENT.ForestUnLockDirection(territoryForestController));
                }
            }
        }

        /// <summary>
        /// Fills the management dialog with the listed territories. The user's own territory always
        /// goes to slot 0, and the others take slots 1, 2 and so on in packet order.
        /// </summary>
        static public void GS_TERRITORY_LIST_ACK(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_TERRITORY_LIST_ACK>();

            var ack = FLATBUFFERS.GS_TERRITORY_LIST_ACK.GetRootAsGS_TERRITORY_LIST_ACK(bytebuff, pool.NewPacket());

            // 다이얼로그 설정.
            ManagementDlg managementDlg = UIFormManager.Instance.OpenUIForm<ManagementDlg>("ManagementDlg", "UI Root", true);
            // Old rows are cleared first, so slots not filled by this packet show nothing.
            managementDlg.ClearContents();

            int i = 1;
            for (int k = 0; k < ack.TerritoriesLength; k++)
            {
                TERRITORY territory = ack.GetTerritories(k);
                TERRITORY_INFO info = new TERRITORY_INFO(territory);

                // A fresh profile-image manager is created for each territory to register that
                // territory's profile image.
                UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();

                //자신의 프로필 이미지 갱신.
                UserProfile.ProfileImage profileImage = new UserProfile.ProfileImage();

                profileImage.imageID = territory.ImageID;
                profileImage.profilePath = global::TKString.BytesString(territory.GetProfilePathBytes());

                profileImageManager.SetOtherProfileImage(profileImage);

                // Only the matching UID skips the counter. For example, with others, own, other,
                // the others land in slots 1 and 2 and the own territory in 0.
                if (NrTSingleton<User>.Instance.UID == territory.UID)
                {
                    managementDlg.SetContent(0, info);
                }
                else
                {
                    managementDlg.SetContent(i++, info);
                }

            }

            // Open is called only when at least one territory was received.
            if (ack.TerritoriesLength > 0)
                managementDlg.Open();
        }

        static public void GS_COLLECTINFO_NFY(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_COLLECTINFO_NFY>();
        }

        /// <summary>
        /// Result of collecting from a production building. Success applies the collected resource
        /// and new start time, an already-collected result only syncs the timer, and the harvest
        /// center's head-up is refreshed in every case.
        /// </summary>
        static public void GS_PRODUCTION_ACK(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_PRODUCTION_ACK>();

            var ack = FLATBUFFERS.GS_PRODUCTION_ACK.GetRootAsGS_PRODUCTION_ACK(bytebuff, pool.NewPacket());
            // The controller may be null. Every use below is guarded, but the production start
            // time is still updated without it.
            TerritoryBuildingController territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByIdx(ack.BIDXCOLLECT);

            if(ack.Result == 0)
            {
                if (null != territoryBuildingController)
                {
                    // Building kind picks the resource: 2 food, 3 iron, 4 oil, 5 silver. The
                    // user's amount is set to the server total, while ClientViewCollect is only
                    // the amount shown above the building.
                    if (territoryBuildingController.BuildingData.kind == 2)
                    {
                        territoryBuildingController.ShowResourceCount(DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, ack.ClientViewCollect);
                        NrTSingleton<User>.Instance.Food = ack.TotalResourceCnt;
                    }
                    else if (territoryBuildingController.BuildingData.kind == 3)
                    {
                        territoryBuildingController.ShowResourceCount(DEFINE.GameDefine.eRESOURCE_TYPE.IRON, ack.ClientViewCollect);
                        NrTSingleton<User>.Instance.Iron = ack.TotalResourceCnt;
                    }
                    else if (territoryBuildingController.BuildingData.kind == 4)
                    {
                        territoryBuildingController.ShowResourceCount(DEFINE.GameDefine.eRESOURCE_TYPE.OIL, ack.ClientViewCollect);
                        NrTSingleton<User>.Instance.Oil = ack.TotalResourceCnt;
                    }
                    else if (territoryBuildingController.BuildingData.kind == 5)
                    {
                        territoryBuildingController.ShowResourceCount(DEFINE.GameDefine.eRESOURCE_TYPE.SILVER, ack.ClientViewCollect);
                        NrTSingleton<User>.Instance.Silver = ack.TotalResourceCnt;
                    }

                    // The top bar is refreshed for any found building, even a kind outside 2 to 5
                    // whose resources were left unchanged.
                    UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").UpdateData();
                }

                // 생산 시작 시간 갱신.
                NrTSingleton<Territory>.Instance.SetProductionStartTime(ack.PosIndex, ack.ProductionStartTime);


                if (null != territoryBuildingController)
                {
                    territoryBuildingController.ShowHeadupDlg(false);
                    // A positive OpenRingMenu simulates a click, so the building's menu opens
                    // again after collecting.
                    if(ack.OpenRingMenu > 0)
                    {
                        territoryBuildingController.OnClick();
                    }
                }
            }
            else if(ack.Result == -(int)DEFINE.GameDefine.eErrNetwork.ALREADY_COLLECT_PRODUCTION)
            {
                // 상태가 이미 수확을 한 상태이므로 UI를 갱신해준다
                NrTSingleton<Territory>.Instance.SetProductionStartTime(ack.PosIndex, ack.ProductionStartTime);
                if(null != territoryBuildingController)
                {
                    territoryBuildingController.ShowHeadupDlg(false);
                }
            }

            // This step is outside the result checks, so failed results also refresh the harvest
            // center head-up.
            TerritoryHarvestCenter harvestCenter = TerritoryController.Instance.GetTerritoryHarvestCenter();
            if(null != harvestCenter )
            {
                harvestCenter.ShowHeadUp();
            }
            
        }

        /// <summary>
        /// Same update as a successful collect in GS_PRODUCTION_ACK, but there is no result check
        /// and no ring-menu reopening, so every reply applies the totals and the start time.
        /// </summary>
        static public void GS_PRODUCTION_BY_NPC_ACK(ByteBuffer bytebuff)
        {
            using var pool = new PacketPool<GS_PRODUCTION_BY_NPC_ACK>();

            var ack = FLATBUFFERS.GS_PRODUCTION_BY_NPC_ACK.GetRootAsGS_PRODUCTION_BY_NPC_ACK(bytebuff, pool.NewPacket());

            TerritoryBuildingController territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByIdx(ack.BIDXCOLLECT);

            if (null != territoryBuildingController)
            {
                if (territoryBuildingController.BuildingData.kind == 2)
                {
                    territoryBuildingController.ShowResourceCount(DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, ack.ClientViewCollect);
                    NrTSingleton<User>.Instance.Food = ack.TotalResourceCnt;
                }
                else if (territoryBuildingController.BuildingData.kind == 3)
                {
                    territoryBuildingController.ShowResourceCount(DEFINE.GameDefine.eRESOURCE_TYPE.IRON, ack.ClientViewCollect);
                    NrTSingleton<User>.Instance.Iron = ack.TotalResourceCnt;
                }
                else if (territoryBuildingController.BuildingData.kind == 4)
                {
                    territoryBuildingController.ShowResourceCount(DEFINE.GameDefine.eRESOURCE_TYPE.OIL, ack.ClientViewCollect);
                    NrTSingleton<User>.Instance.Oil = ack.TotalResourceCnt;
                }
                else if (territoryBuildingController.BuildingData.kind == 5)
                {
                    territoryBuildingController.ShowResourceCount(DEFINE.GameDefine.eRESOURCE_TYPE.SILVER, ack.ClientViewCollect);
                    NrTSingleton<User>.Instance.Silver = ack.TotalResourceCnt;
                }

                UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").UpdateData();
            }

            // 생산 시작 시간 갱신
            NrTSingleton<Territory>.Instance.SetProductionStartTime(ack.PosIndex, ack.ProductionStartTime);


            if (null != territoryBuildingController)
            {
                territoryBuildingController.ShowHeadupDlg(false);
            }

            TerritoryHarvestCenter harvestCenter = TerritoryController.Instance.GetTerritoryHarvestCenter();

            if (null != harvestCenter)
            {
                harvestCenter.ShowHeadUp();
            }
        }
    }
}
