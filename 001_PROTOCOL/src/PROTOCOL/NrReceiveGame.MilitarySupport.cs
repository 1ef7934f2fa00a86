/*
 * Handles server replies and notifications about another user's masters, honor medal items and
 * guild resource support. Each handler is a static entry point that takes a FlatBuffers
 * ByteBuffer. Most of them open a PacketPool in a using block, read the root table through a
 * packet taken from that pool, and finish all reads before the block ends. The parsed data is
 * written into shared singletons (User, Inventory, GuildManager, ResourceSupportManager) and only
 * then passed to whichever dialog UIFormManager returns, so game state is updated before the UI is
 * refreshed. A success code leads to state changes, while the other result codes mostly open an
 * alarm popup or a message box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using FlatBuffers;
using ValtaNix;
using static ResourceSupportManager;
using static UICom_AlarmInfo;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {

        /// <summary>
        /// Replaces the cached masters of the target user with the lists in the reply and then
        /// shows them in MasterLvDlg in TARGET mode for ack.TargetUserID. No result code is
        /// checked, so the lists are taken as they arrive.
        /// </summary>
        public static void GS_MASTER_TARGET_LIST_GET_ACK(ByteBuffer bytebuff)
        {
            // The packet from pool.NewPacket() backs the ack table, so every read of ack has to
            // stay inside this using block.
            using (PacketPool<FLATBUFFERS.GS_MASTER_TARGET_LIST_GET_ACK> pool = new PacketPool<FLATBUFFERS.GS_MASTER_TARGET_LIST_GET_ACK>())
            {
                FLATBUFFERS.GS_MASTER_TARGET_LIST_GET_ACK ack = FLATBUFFERS.GS_MASTER_TARGET_LIST_GET_ACK.GetRootAsGS_MASTER_TARGET_LIST_GET_ACK(bytebuff, pool.NewPacket());

                // Both collections are cleared before they are filled so that entries from an
                // earlier target never mix with this one. A reply with empty lists therefore
                // leaves both collections empty.
                NrTSingleton<User>.Instance.TargetMasters.Clear();
                NrTSingleton<User>.Instance.TargetSupportedMasters.Clear();

                if (ack.MastersLength > 0)
                {
                    for (int i = 0; i < ack.MastersLength; i++)
                    {
                        FLATBUFFERS.MASTER master = ack.GetMasters(i);

                        // Null entries are skipped. A plain master passes Exp as the third
                        // argument and 0L and long.MaxValue as the last two, the slots where
                        // supported masters pass their start and expire game times.
                        if (master != null)
                            NrTSingleton<User>.Instance.TargetMasters.UpdateMaster(master.Kind, master.Level, master.Exp, 0L, long.MaxValue);
                    }
                }
                
                if (ack.SupportedMastersLength > 0)
                {
                    for (int i = 0; i < ack.SupportedMastersLength; i++)
                    {
                        FLATBUFFERS.MASTER_BUFF masterBuff = ack.GetSupportedMasters(i);

                        // ExpireGameTime is passed twice: once in the third slot, where plain
                        // masters pass Exp, and once as the last argument, with StartGameTime
                        // between the two.
                        if (masterBuff != null)
                            NrTSingleton<User>.Instance.TargetSupportedMasters.UpdateMaster(masterBuff.Kind, masterBuff.Level, masterBuff.ExpireGameTime, masterBuff.StartGameTime, masterBuff.ExpireGameTime);
                    }
                }

                // The lists above are filled whether or not the dialog is returned. OpenWithMode
                // runs only when GetUIForm returns a non-null dialog.
                var masterLvDlg = UIFormManager.Instance.GetUIForm<MasterLvDlg>(DLG_CsvTable.eDLG.MasterLvDlg);
                if (masterLvDlg != null)
                {
                    masterLvDlg.OpenWithMode(MasterLvDlg.OpenMode.TARGET, ack.TargetUserID);
                }
            }
        }

        /// <summary>
        /// Applies the item counts that come back after a medal of honor request to the inventory,
        /// then refreshes the item dialog if it is showing.
        /// </summary>
        public static void GS_MEDAL_OF_HONOR_GET_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MEDAL_OF_HONOR_GET_ACK> pool = new PacketPool<FLATBUFFERS.GS_MEDAL_OF_HONOR_GET_ACK>())
            {
                try
                {
                    FLATBUFFERS.GS_MEDAL_OF_HONOR_GET_ACK ack = FLATBUFFERS.GS_MEDAL_OF_HONOR_GET_ACK.GetRootAsGS_MEDAL_OF_HONOR_GET_ACK(bytebuff, pool.NewPacket());

                    // Only the success code changes state. Any other result, and any exception
                    // caught below, ends the handler without feedback.
                    if (ack.Result == (int)FLATBUFFERS.eGS_COMMON_ERROR.GS_COMMON_ERROR_SUCCESS)
                    {
                        for (int i = 0; i < ack.ItemCurLength; i++)
                        {
                            FLATBUFFERS.ITEM item = ack.GetItemCur(i);
                            // Null entries and entries with an ItemKind of zero or below are
                            // skipped. Only positive kinds reach SetItemNum, which receives
                            // ItemNum exactly as the reply gives it.
                            if (item == null)
                                continue;
                            if (item.ItemKind > 0)
                                NrTSingleton<Inventory>.Instance.SetItemNum(item.ItemKind, item.ItemNum);
                        }
                        MainItemDlg mainItemDlg = UIFormManager.Instance.FindUIForm<MainItemDlg>(DLG_CsvTable.eDLG.MainItemDlg);
                        // refreshData is called only when the dialog exists and is Visible, so a
                        // hidden dialog is not refreshed here.
                        if (mainItemDlg != null && mainItemDlg.Visible)
                        {
                            mainItemDlg.refreshData();
                        }
                        
                    }
                }
                catch (Exception)
                {

                }
            }
                
        }
        

        /// <summary>
        /// On success, passes the whole reply to GuildCooperationDlg so it can show the receivable
        /// members. Result 1 is ignored, and any other result opens a message box with the raw
        /// code.
        /// </summary>
        public static void GS_MILSPT_GET_RECEIVABLE_ACK(ByteBuffer bytebuff)
        {
            var ack = FLATBUFFERS.GS_MILSPT_GET_RECEIVABLE_ACK.GetRootAsGS_MILSPT_GET_RECEIVABLE_ACK(bytebuff);
            var result = ack.Result;
            switch (result)
            {
                case (int)FLATBUFFERS.eGS_ERROR_CODE.GS_NO_ERROR:
                    {
                        // The dialog receives the reply only when GetUIForm returns it. No cached
                        // state is changed in this handler.
                        var guildCooperationDlg = UIFormManager.Instance.GetUIForm<GuildCooperationDlg>(DLG_CsvTable.eDLG.GuildCooperationDlg);
                        if (guildCooperationDlg != null)
                            guildCooperationDlg.OnGuildMemberReceive(ack);
                    }
                    break;
                // Result 1 produces no state change and no popup.
                case 1:
                    break;
                default:
                    {
                        // The box text is built from the packet name and the code. For example,
                        // result -5 shows "GS_MILSPT_GET_RECEIVABLE_ACK" with "Result: -5" on the
                        // next line.
                        var msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(DLG_CsvTable.eDLG.MessageBoxDlg);
                        msgBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                            string.Format("GS_MILSPT_GET_RECEIVABLE_ACK\nResult: {0}", ack.Result),
                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads the received supports into TradeInfo objects and orders them by RecvTime. A
        /// failure result opens an alarm that shows the code.
        /// </summary>
        public static void GS_MILSPT_GET_RECEIVED_LIST_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_GET_RECEIVED_LIST_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_GET_RECEIVED_LIST_ACK>())
            {
                var ack = FLATBUFFERS.GS_MILSPT_GET_RECEIVED_LIST_ACK.GetRootAsGS_MILSPT_GET_RECEIVED_LIST_ACK(bytebuff);
                switch (ack.Result)
                {
                    case (int)FLATBUFFERS.eGS_ERROR_CODE.GS_NO_ERROR:
                        {
                            // The list is given SupportListLength as its capacity, so adding the
                            // entries does not regrow it.
                            List<TradeInfo> receivedSupports = new List<TradeInfo>(ack.SupportListLength);
                            for (int i = 0; i < ack.SupportListLength; ++i)
                            {
                                var info = ack.GetSupportList(i);
                                var receive = new TradeInfo(info);

                                receivedSupports.Add(receive);
                            }

                            // The comparison sorts in ascending order of RecvTime. For times 10
                            // and 20 it returns -1, so the entry with time 10 comes first.
                            receivedSupports.Sort(delegate (TradeInfo first, TradeInfo second)
                            {
                                if (first.RecvTime < second.RecvTime)
                                    return -1;

                                return 1;
                            });
                        }
                        break;
                    default:
                        {
                            // The code is appended to fixed English text. For example, result -3
                            // shows "Resource support update failed. (-3)".
                            var alarmUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                            alarmUI.Set("Resource support update failed. (" + ack.Result + ")", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }
                        break;
                }
                
                
            }
        }

        /// <summary>
        /// Opens the guild supply popup and passes it the SailingTime from the reply.
        /// </summary>
        public static void GS_MILSPT_POPUP_INFO_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_POPUP_INFO_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_POPUP_INFO_ACK>())
            {
                FLATBUFFERS.GS_MILSPT_POPUP_INFO_ACK ack = FLATBUFFERS.GS_MILSPT_POPUP_INFO_ACK.GetRootAsGS_MILSPT_POPUP_INFO_ACK(bytebuff, pool.NewPacket());
                var ui = UIFormManager.Instance.OpenUIForm<PopupGuildResourceSupport>(DLG_CsvTable.eDLG.Popup_Guild_Supply);
                // The implicit bool test on ui skips SetTime when OpenUIForm did not return a live
                // form.
                if (ui)
                {
                    ui.SetTime(ack.SailingTime);
                }
            }
        }
        

        /// <summary>
        /// Builds a map from instance ID to TradeInfo for every trade in the reply and hands it,
        /// with ack.UserInfo, to ResourceSupportManager.Setup.
        /// </summary>
        public static void GS_MILSPT_REQUEST_GET_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_GET_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_GET_ACK>())
            {
                FLATBUFFERS.GS_MILSPT_REQUEST_GET_ACK ack = FLATBUFFERS.GS_MILSPT_REQUEST_GET_ACK.GetRootAsGS_MILSPT_REQUEST_GET_ACK(bytebuff, pool.NewPacket());

                var request = new Dictionary<long, TradeInfo>();
                for(int i = 0; i < ack.TradeInfoListLength; ++i)
                {
                    var info = ack.GetTradeInfoList(i);
                    // Dictionary.Add throws ArgumentException if two trades share an InstanceID.
                    // That exception would stop the handler before Setup runs.
                    request.Add(info.InstanceID, new TradeInfo(info));
                }

                ResourceSupportManager.Instance.Setup(request, ack.UserInfo);
            }
        }

        /// <summary>
        /// Reads every trade in the notification into a dictionary keyed by InstanceID, under the
        /// same duplicate-key rule as the request reply above.
        /// </summary>
        public static void GS_MILSPT_REQUEST_GET_NFY(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_GET_NFY> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_GET_NFY>())
            {
                FLATBUFFERS.GS_MILSPT_REQUEST_GET_NFY nfy = FLATBUFFERS.GS_MILSPT_REQUEST_GET_NFY.GetRootAsGS_MILSPT_REQUEST_GET_NFY(bytebuff, pool.NewPacket());
                var request = new Dictionary<long, TradeInfo>();
                for (int i = 0; i < nfy.TradeInfoListLength; ++i)
                {
                    var info = nfy.GetTradeInfoList(i);
                    request.Add(info.InstanceID, new TradeInfo(info));
                }
            }
        }

        /// <summary>
        /// On success, stores each listed member's request state in ResourceSupportManager and then
        /// hands the whole reply to GuildCooperationDlg. On failure, it shows an alarm with the
        /// packet name and the code.
        /// </summary>
        public static void GS_MILSPT_REQUEST_MEMBERS_LIST_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_MEMBERS_LIST_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_MEMBERS_LIST_ACK>())
            {
                var ack = FLATBUFFERS.GS_MILSPT_REQUEST_MEMBERS_LIST_ACK.GetRootAsGS_MILSPT_REQUEST_MEMBERS_LIST_ACK(bytebuff, pool.NewPacket());
                switch (ack.Result) {
                    case (int)FLATBUFFERS.eGS_ERROR_CODE.GS_NO_ERROR:
                        {
                            var mgr = ResourceSupportManager.Instance;
                            // When the manager is null the loop is skipped, but the dialog still
                            // receives the reply below.
                            if (mgr != null)
                            {
                                for (int i = 0; i < ack.UserListLength; ++i)
                                {
                                    var userInfo = ack.GetUserList(i);
                                    // The arguments go in the same order as in
                                    // GS_MILSPT_REQUEST_TO_GUILD_ACK: user ID, asset, today's
                                    // count, last request time and reset time. Here the count is
                                    // TodayRequest.
                                    var ri = new RequestInfo(userInfo.UserID, userInfo.RequestAsset, userInfo.TodayRequest, userInfo.LastReqTime, userInfo.ResetTime);
                                    mgr.UpdateRequestInfo(ri);
                                }
                            }

                            var ui = UIFormManager.Instance.FindUIForm<GuildCooperationDlg>(DLG_CsvTable.eDLG.GuildCooperationDlg);
                            if (ui != null)
                                ui.OnReceiveRequestData(ack);
                        }
                        break;
                    default:
                        {
                            var ui = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                            // For example, result 4 shows the packet name and then "(4)" on the
                            // next line.
                            ui.Set("GS_MILSPT_REQUEST_MEMBERS_LIST_ACK\n (" + ack.Result + ")", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }
                        break;
                }
                
            }
        }

        /// <summary>
        /// Acts only when the reply names a target user ID above zero. In that case it adds a field
        /// object instance, built from a new FieldObjBuilder, to the manager of the CASTLE field
        /// map.
        /// </summary>
        public static void GS_MILSPT_REQUEST_RECEIVED_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_RECEIVED_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_RECEIVED_ACK>())
            {
                FLATBUFFERS.GS_MILSPT_REQUEST_RECEIVED_ACK ack = FLATBUFFERS.GS_MILSPT_REQUEST_RECEIVED_ACK.GetRootAsGS_MILSPT_REQUEST_RECEIVED_ACK(bytebuff, pool.NewPacket());

                // A TargetUserID of zero or below leaves the field map untouched.
                if (ack.TargetUserID > 0)
                {
                    var fobjb = new GameLogic.Field.FieldObjBuilder();
                    GameLogic.Field.FieldType field = GameLogic.Field.FieldType.CASTLE;
                    FieldMapManager.Get(field).fManager.AddFieldObjectInstance(fobjb);
                }
            }
        }


        /// <summary>
        /// Only parses the reply. All result handling is in the overload that takes the parsed
        /// table, and that overload is called while the pool is still open.
        /// </summary>
        public static void GS_MILSPT_REQUEST_TO_GUILD_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_TO_GUILD_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_TO_GUILD_ACK>())
            {
                var ack = FLATBUFFERS.GS_MILSPT_REQUEST_TO_GUILD_ACK.GetRootAsGS_MILSPT_REQUEST_TO_GUILD_ACK(bytebuff, pool.NewPacket());
                GS_MILSPT_REQUEST_TO_GUILD_ACK(ack);
            }
        }
        /// <summary>
        /// Handles the result of a support request sent to the guild. Success records the request
        /// for RequestMemberID and rebuilds the dialog grid. The listed negative codes each open an
        /// alarm, and any other code shows the packet name and the number.
        /// </summary>
        public static void GS_MILSPT_REQUEST_TO_GUILD_ACK(FLATBUFFERS.GS_MILSPT_REQUEST_TO_GUILD_ACK ack)
        {
            switch (ack.Result)
            {
                case (int)FLATBUFFERS.eGS_ERROR_CODE.GS_NO_ERROR:
                    {
                        var mgr = ResourceSupportManager.Instance;
                        if (mgr != null)
                        {
                            // The count in the fourth-from-last slot is TodayReceived here, where
                            // the members-list reply passes TodayRequest in the same position.
                            var ri = new RequestInfo(ack.RequestMemberID, ack.AssetKind, ack.TodayReceived, ack.LastReqTime, ack.ResetTime);
                            mgr.UpdateRequestInfo(ri);
                        }
                        
                        // The grid is reset even when the manager is null, so the dialog redraws
                        // from whatever data it already holds.
                        var ui = UIFormManager.Instance.FindUIForm<GuildCooperationDlg>(DLG_CsvTable.eDLG.GuildCooperationDlg);
                        if (ui != null)
                            ui.ResetGrid();
                    }
                    break;
                // Code -1001 shows a fixed literal message rather than a text-table entry.
                case -1001:
                    {
                        var ui = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                        ui.Set("지원을 요청한 상대방 입니다.", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                    }
                    break;
                case -1002:
                    {
                        var ui = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                        ui.Set("", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                    }
                    break;
                case -2001:
                    {
                        var ui = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                        ui.Set("", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                    }
                    break;
                // Code -2010 shows the same literal message that GS_MILSPT_SET_INFO_ACK shows for
                // this code.
                case -2010:
                    {
                        var ui = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                        ui.Set("자원 지원을 이용할 수 없는 지역입니다.", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                    }
                    break;
                default:
                    {
                        // For example, result 7 shows "GS_MILSPT_REQUEST_TO_GUILD_ACK" and then 7
                        // on a second line.
                        var ui = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                        ui.Set("GS_MILSPT_REQUEST_TO_GUILD_ACK\n" + ack.Result, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                    }
                    break;
            }
        }

        /// <summary>
        /// Notification that a guild member's support request has changed. It is dropped unless
        /// ack.GuildID equals the local user's GUILDID, so notices for another guild never touch
        /// local data.
        /// </summary>
        public static void GS_MILSPT_REQUEST_TO_GUILD_NFY(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_TO_GUILD_NFY> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_REQUEST_TO_GUILD_NFY>())
            {
                var ack = FLATBUFFERS.GS_MILSPT_REQUEST_TO_GUILD_NFY.GetRootAsGS_MILSPT_REQUEST_TO_GUILD_NFY(bytebuff, pool.NewPacket());
                if (NrTSingleton<User>.Instance.GUILDID != ack.GuildID)
                    return;

                // This path updates the request through the guild object from GuildManager, while
                // the reply handler above goes through ResourceSupportManager.
                var guild = NrTSingleton<GuildManager>.Instance.GetGuild();
                if (guild != null)
                {
                    guild.UpdateRessptRequestInfo(ack.RequestMemberID, ack.AssetKind, ack.TodayReceived, ack.LastReqTime, ack.ResetTime);
                }

                // The grid is reset even when no guild object is returned.
                var ui = UIFormManager.Instance.FindUIForm<GuildCooperationDlg>(DLG_CsvTable.eDLG.GuildCooperationDlg);
                if (ui != null)
                    ui.ResetGrid();
            }
        }

        /// <summary>
        /// Handles the reply to sending supplies. The cooperation grid is reset for every result.
        /// On success, the user's four resources are overwritten with the amounts in the reply.
        /// Each listed error code opens its own notice, and unlisted codes show nothing.
        /// </summary>
        public static void GS_MILSPT_SET_INFO_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_SET_INFO_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_SET_INFO_ACK>())
            {
                FLATBUFFERS.GS_MILSPT_SET_INFO_ACK ack = FLATBUFFERS.GS_MILSPT_SET_INFO_ACK.GetRootAsGS_MILSPT_SET_INFO_ACK(bytebuff);

                // Because this runs before the result check, the grid is rebuilt even when the
                // send failed.
                var ui = UIFormManager.Instance.FindUIForm<GuildCooperationDlg>(DLG_CsvTable.eDLG.GuildCooperationDlg);
                if (ui != null)
                    ui.ResetGrid();

                if (ack.Result == (int)FLATBUFFERS.eGS_ERROR_CODE.GS_NO_ERROR)
                {
                    // The reply values replace the local amounts; nothing is subtracted on the
                    // client. For example, if Food was 500 and ack.Food is 300, Food becomes 300.
                    NrTSingleton<User>.Instance.Food = ack.Food;
                    NrTSingleton<User>.Instance.Iron = ack.Iron;
                    NrTSingleton<User>.Instance.Oil = ack.Oil;
                    NrTSingleton<User>.Instance.Silver = ack.Silver;

                    var popUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                    popUI.Set(NTextManager.Instance.GetText("UI_MESSAGE_GUILD_SUPPLY_COMPLETE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
                else if (ack.Result == -1000)
                {
                    // Code -1000 uses the ERROR_SAILING_FLEET_LIMIT_MESSAGE_MAX text in an alarm
                    // popup.
                    var ui2 = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                    ui2.Set(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_LIMIT_MESSAGE_MAX"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
                else if (ack.Result == -1001)
                {
                    // Code -1001 shows the capacity-limit text in a message box with a confirm
                    // button, not in an alarm popup.
                    var mBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(DLG_CsvTable.eDLG.MessageBoxDlg);
                    mBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                }
                else if (ack.Result == -1004)
                {
                    var popUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                    popUI.Set(NTextManager.Instance.GetText("ERROR_GUILD_SUPPLY_SENDTFIAL_WAITING_SHIP"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
                else if (ack.Result == -1005)
                {
                    // Code -1005 shows the same completion text as success but leaves the resource
                    // amounts unchanged.
                    var popUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                    popUI.Set(NTextManager.Instance.GetText("UI_MESSAGE_GUILD_SUPPLY_COMPLETE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
                else if (ack.Result == -2010)
                {
                    var pop = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                    pop.Set("자원 지원을 이용할 수 없는 지역입니다.", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
                else if (ack.Result == -9)
                {
                    // Codes -9 and -15 share the ERROR_NOT_SUPPLY_OVER text. Code -9 shows it in
                    // an alarm popup, and code -15 shows it in a message box with a confirm
                    // button.
                    var popUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                    popUI.Set(NTextManager.Instance.GetText("ERROR_NOT_SUPPLY_OVER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
                else if (ack.Result == -15)
                {
                    var msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(DLG_CsvTable.eDLG.MessageBoxDlg);
                    msgBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_NOT_SUPPLY_OVER"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                }
            }

        }

        /// <summary>
        /// Handles collecting a received shipment identified by ack.InstanceID. Success copies the
        /// new resource totals and calls RewardItem. Code -20 shows the capacity notice and calls
        /// ErrorItem, code 20 calls TestReward, and any other code shows the raw code and calls
        /// ErrorItem.
        /// </summary>
        public static void GS_MILSPT_TAKE_RECEIVE_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_TAKE_RECEIVE_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_TAKE_RECEIVE_ACK>())
            {
                FLATBUFFERS.GS_MILSPT_TAKE_RECEIVE_ACK ack = FLATBUFFERS.GS_MILSPT_TAKE_RECEIVE_ACK.GetRootAsGS_MILSPT_TAKE_RECEIVE_ACK(bytebuff, pool.NewPacket());
                switch (ack.Result)
                {
                    case (int)FLATBUFFERS.eGS_ERROR_CODE.GS_NO_ERROR:
                        {
                            var instanceId = ack.InstanceID;
                            var asset = ack.TotalAsset;

                            // TotalAsset is assigned directly, so the four local amounts become
                            // the totals from the reply rather than being increased by it.
                            NrTSingleton<User>.Instance.Food = asset.Food;
                            NrTSingleton<User>.Instance.Oil = asset.Oil;
                            NrTSingleton<User>.Instance.Iron = asset.Iron;
                            NrTSingleton<User>.Instance.Silver = asset.Silver;

                            // RewardItem runs after the totals are set, so anything it refreshes
                            // already sees the new amounts.
                            ResourceSupportManager.Instance.RewardItem(ack.InstanceID);
                        }
                        break;
                    case -20:
                        {
                            var mBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(DLG_CsvTable.eDLG.MessageBoxDlg);
                            mBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                            // For -20 the notice is opened before ErrorItem is called for the same
                            // instance, as in the default branch.
                            ResourceSupportManager.Instance.ErrorItem(ack.InstanceID);
                        }
                        break;
                    case 20:
                        {
                            // Code 20 changes no resource amounts and shows no popup; only
                            // TestReward is called.
                            ResourceSupportManager.Instance.TestReward(ack.InstanceID);
                        }
                        break;
                    default:
                        {
                            var mBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(DLG_CsvTable.eDLG.MessageBoxDlg);
                            mBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), "GS_MILSPT_TAKE_RECEIVE_ACK\n" + ack.Result, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                            ResourceSupportManager.Instance.ErrorItem(ack.InstanceID);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Handles an update about a support shipment. On success it resets the grid, requests a
        /// fresh received list, shows an arrival alarm if this user is the receiver, and adds the
        /// shipment to ResourceSupportManager. On failure it shows the raw code.
        /// </summary>
        public static void GS_MILSPT_UPDATE_INFO_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MILSPT_UPDATE_INFO_ACK> pool = new PacketPool<FLATBUFFERS.GS_MILSPT_UPDATE_INFO_ACK>())
            {
                var ack = FLATBUFFERS.GS_MILSPT_UPDATE_INFO_ACK.GetRootAsGS_MILSPT_UPDATE_INFO_ACK(bytebuff, pool.NewPacket());
                switch (ack.Result)
                {
                    case (int)FLATBUFFERS.eGS_ERROR_CODE.GS_NO_ERROR:
                        {
                            var ui = UIFormManager.Instance.FindUIForm<GuildCooperationDlg>(DLG_CsvTable.eDLG.GuildCooperationDlg);
                            if (ui != null)
                                ui.ResetGrid();

                            // The delegate writes an empty GS_MILSPT_GET_RECEIVED_LIST_REQ into
                            // the shared NFlatBufferBuilder.FBB. SendBytes receives it together
                            // with the request ID and the GS_MILSPT_GET_RECEIVED_LIST_ACK ID,
                            // whose reply GS_MILSPT_GET_RECEIVED_LIST_ACK above handles.
                            System.Func<object> del = delegate ()
                            {
                                FLATBUFFERS.GS_MILSPT_GET_RECEIVED_LIST_REQ.StartGS_MILSPT_GET_RECEIVED_LIST_REQ(FlatBuffers.NFlatBufferBuilder.FBB);
                                return FLATBUFFERS.GS_MILSPT_GET_RECEIVED_LIST_REQ.EndGS_MILSPT_GET_RECEIVED_LIST_REQ(FlatBuffers.NFlatBufferBuilder.FBB);
                            };

                            NFlatBufferBuilder.SendBytes<FLATBUFFERS.GS_MILSPT_GET_RECEIVED_LIST_REQ>(
                                PROTOCOL.GAME.ID.ePACKET_ID.GS_MILSPT_GET_RECEIVED_LIST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MILSPT_GET_RECEIVED_LIST_ACK, del, false);

                            // country holds the sender's name, read from SendUserNameBytes through
                            // TKString.BytesStringDiscard0. It fills the placeholder in the
                            // ERROR_GUILD_SUPPLY_ARRIVE format text.
                            var country = TKString.BytesStringDiscard0(ack.GetSendUserNameBytes());
                            // The arrival alarm appears only when RecvUserID equals the local UID.
                            // The shipment is added to the manager either way.
                            if (ack.TransInfo.RecvUserID == NrTSingleton<User>.Instance.UID)
                            {
                                var popUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(DLG_CsvTable.eDLG.PopUpAlarmDlg);
                                popUI.Set(string.Format(NTextManager.Instance.GetText("ERROR_GUILD_SUPPLY_ARRIVE"), country), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                            }

                            ResourceSupportManager.Instance.AddRessptShip(new TradeInfo(ack.TransInfo));
                        }
                        break;
                    default:
                        {
                            // For example, result 2 shows "GS_MILSPT_UPDATE_INFO_ACK" and then 2
                            // on a second line. No request is sent and no shipment is added.
                            var mBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(DLG_CsvTable.eDLG.MessageBoxDlg);
                            mBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), "GS_MILSPT_UPDATE_INFO_ACK\n" + ack.Result, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                        }
                        break;
                }
            }
        }
    }
}
