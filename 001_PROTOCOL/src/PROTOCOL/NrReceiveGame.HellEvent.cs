/*
 * Handles server acknowledgements for guild work support, hell event rewards and settings,
 * hospital contents and immediate army training, with one static handler per packet type. Each
 * handler reads a FlatBuffers ByteBuffer through its generated accessor and disposes a PacketPool
 * in a finally block. It then writes the results into client singletons such as User, Territory,
 * GuildManager, Inventory and Hospital, and refreshes the UI forms that UIFormManager returns. The
 * guild support handlers form a chain: the support and request acknowledgements each end by
 * requesting the support list. The list acknowledgement rebuilds GuildManager's works and uses
 * User.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ to decide whether to open the cooperation dialog
 * or only refresh it.
 */
using FlatBuffers;
using System;
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using DEFINE;
using PROTOCOL.GAME;
using protocol = PROTOCOL;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {
        /// <summary>
        /// Applies the result of a support action on a guild work. On result 0, if the work belongs
        /// to this user, the local WORK_INFO gets the new completion time and the matching ship or
        /// building view is updated. If the work belongs to another user, only a support count
        /// popup appears. Whatever the result, the handler then requests a fresh support list.
        /// </summary>
        public static void GS_GUILD_WORK_SUPPORT_ACK(ByteBuffer byteBuffer)
        {
            // The pool supplies the object that GetRootAs binds to the buffer; the finally block
            // disposes the pool on every exit path, early returns included.
            PacketPool<FLATBUFFERS.GS_GUILD_WORK_SUPPORT_ACK> packetPopup = new PacketPool<FLATBUFFERS.GS_GUILD_WORK_SUPPORT_ACK>();

            try
            {
                FLATBUFFERS.GS_GUILD_WORK_SUPPORT_ACK ackZ = FLATBUFFERS.GS_GUILD_WORK_SUPPORT_ACK.GetRootAsGS_GUILD_WORK_SUPPORT_ACK(byteBuffer, packetPopup.NewPacket());

                if (0 == ackZ.Result)
                {
                    // An owner UID equal to the local UID means this user's own work was
                    // supported, so local timers and views must take the new completion time.
                    if (ackZ.WorkOwnerUID == User.Instance.UID)
                    {
                        // A null lookup, meaning the work is unknown locally, skips both the view
                        // updates and the support popup below.
                        COMMON.WORK_INFO workInfo = Territory.Instance.GetWorkInfo(ackZ.WorkID);
                        if (null != workInfo)
                        {
                            // Stored before the view branches so SetRepair, SetUpgrade and
                            // SetWorking all receive a workInfo that already carries the new time.
                            workInfo.COMPLETETIME = ackZ.CompleteTime;
                            // Command types 10 and 49 target a ship found by TARGET_IDX; 49 is
                            // routed to SetRepair and 10 to SetUpgrade, and the headup is then
                            // shown.
                            if (workInfo.COMMANDTYPE == 10 ||
                                workInfo.COMMANDTYPE == 49)
                            {
                                TerritoryObjectController shipObject = TerritoryController.Instance.GetShipController(workInfo.TARGET_IDX);
                                if (null != shipObject)
                                {
                                    if (workInfo.COMMANDTYPE == 49)
                                        shipObject.SetRepair(workInfo);
                                    else
                                        shipObject.SetUpgrade(workInfo);

                                    shipObject.ShowHeadupDlg();
                                }
                            }
                            else if (workInfo.COMMANDTYPE == 50)
                            {
                                // For command type 50 the building to refresh is found through the
                                // hangar build info rather than through TARGET_IDX.
                                PROTOCOL.COMMON.BUILD_INFO buildInfo = Territory.Instance.GetBuildInfo_Hangar();
                                if (null != buildInfo)
                                {
                                    TerritoryBuildingController buildController = TerritoryController.Instance.GetBuildingController(buildInfo.i16PosIndex);
                                    if (null != buildController)
                                    {
                                        buildController.SetWorking(workInfo);

                                        // The repair dialog is only re-shown when it is already
                                        // visible, so a support acknowledgement never opens it by
                                        // itself.
                                        RepairDlg dlg = UIFormManager.Instance.GetUIForm<RepairDlg>("RepairDlg");
                                        if (null != dlg && dlg.Visible)
                                            dlg.Show(BaseGridDlg.ShowState.SQUADRON, null);
                                    }
                                }
                            }
                            else
                            {
                                // Any other command type is treated as work on the building with
                                // index TARGET_IDX; both its BuildingData and its current state,
                                // when that is a TerritoryBuildingState, receive the new complete
                                // time.
                                TerritoryBuildingController buildController = TerritoryController.Instance.GetBuildingController_ByIdx(workInfo.TARGET_IDX);
                                if (null != buildController)
                                {
                                    if (null != buildController.BuildingData)
                                        buildController.BuildingData.SetCompleteTime(ackZ.CompleteTime);

                                    TerritoryBuildingState state = buildController.GetCoState() as TerritoryBuildingState;
                                    if (null != state)
                                        state.SetCompleteWorkTime(ackZ.CompleteTime);
                                }
                            }

                            short i16SupportUserImageID = ackZ.SupportUserImageID;
                            string strProfilePath = TKString.BytesString(ackZ.GetProfilePathBytes());
                            // The command type is cast to GameDefine.eCOMMAND_TYPE for the popup;
                            // the supporter's image id and profile path come from the packet.
                            PopUpAlarmDlg.OpenUIForm_RecvGuildSupport(ackZ.UID, i16SupportUserImageID, (GameDefine.eCOMMAND_TYPE)workInfo.COMMANDTYPE, workInfo.KIND, ackZ.AllSupport, true, strProfilePath);
                        }
                    }
                    else
                    {
                        // A zero total support count shows nothing.
                        if (0 != ackZ.TotalSupportCount)
                            PopUpAlarmDlg.OpenUIForm_SupportGuild(ackZ.TotalSupportCount, true);
                    }
                }

                // Cleared before sending so the resulting GS_GUILD_WORK_SUPPORT_LIST_ACK takes its
                // refresh path and does not open GuildCooperationDlg on its own.
                User.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = false;
                // The request body is built inside a delegate handed to SendBytes together with
                // the request id and the expected acknowledgement id.
                Func<object> createReq = () =>
                {
                    object req = FLATBUFFERS.GS_GUILD_WORK_SUPPORT_LIST_REQ.CreateGS_GUILD_WORK_SUPPORT_LIST_REQ(NFlatBufferBuilder.FBB, 0);
                    return req;
                };
                NFlatBufferBuilder.SendBytes<FLATBUFFERS.GS_GUILD_WORK_SUPPORT_LIST_REQ>(GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_REQ, GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_ACK, createReq, false);
            }
            finally
            {
                packetPopup.Dispose();
            }
        }

        /// <summary>
        /// Replaces the client's guild support work list with the server's. It then either opens
        /// the cooperation dialog or refreshes it if it is already visible, depending on the flag
        /// set by the sender of the request.
        /// </summary>
        public static void GS_GUILD_WORK_SUPPORT_LIST_ACK(ByteBuffer byteBuffer)
        {
            PacketPool<FLATBUFFERS.GS_GUILD_WORK_SUPPORT_LIST_ACK> packetPopup = new PacketPool<FLATBUFFERS.GS_GUILD_WORK_SUPPORT_LIST_ACK>();

            try
            {
                FLATBUFFERS.GS_GUILD_WORK_SUPPORT_LIST_ACK ackZ = FLATBUFFERS.GS_GUILD_WORK_SUPPORT_LIST_ACK.GetRootAsGS_GUILD_WORK_SUPPORT_LIST_ACK(byteBuffer, packetPopup.NewPacket());

                // A full replace: every work is removed first, so any work missing from this
                // packet disappears locally.
                GuildManager.Instance.RemoveAllWork();
                // Null entries and entries whose leftUTCDueDay result is zero or less are dropped.
                // For example, with WorkCnt 4 and one entry already due, three works are added.
                for (short i = 0; i < ackZ.WorkCnt; i++)
                {
                    FLATBUFFERS.GUILD_SUPPORT_WORK workInfo = ackZ.GetGuildWork(i);
                    if (null == workInfo || 0 >= PublicMethod.leftUTCDueDay(workInfo.CompleteTime))
                        continue;

                    GuildManager.Instance.AddWorkInfo(workInfo);
                }

                // 길드 협력 다이얼로그 Open
                if (User.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ)
                {
                    // SkipTween is set on the form before OpenUIForm so the dialog opens without
                    // its tween.
                    UIFormManager.Instance.GetUIForm<GuildCooperationDlg>("GuildCooperationDlg").IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                    UIFormManager.Instance.OpenUIForm<GuildCooperationDlg>("GuildCooperationDlg");
                }
                else
                {
                    // FindUIForm is used here, so a dialog that was never opened is left alone and
                    // only a visible one is refreshed.
                    GuildCooperationDlg dlg = UIFormManager.Instance.FindUIForm<GuildCooperationDlg>("GuildCooperationDlg");
                    if (null != dlg && dlg.Visible)
                    {
                        // This tests the packet's WorkCnt, not the number of works kept after the
                        // due-time filter.
                        if (0 < ackZ.WorkCnt)
                            dlg.OpenCurTab();
                        else
                            dlg.Close();
                    }
                }


                // Runs on both paths so the type 10 headup and the report mail check follow the
                // new list.
                TerritoryBuildingController.ShowHeadupDlg(10);
                MainBottomDlg mainButtomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>();
                // The check relies on the implicit boolean conversion of the form object.
                if (mainButtomDlg)
                {
                    mainButtomDlg.CheckReportMail();
                }
            }
            finally
            {
                packetPopup.Dispose();
            }
        }

        /// <summary>
        /// Handles the acknowledgement of a guild support request. A negative WorkID ends handling
        /// at once, with no list refresh. When the request is this user's own, an alarm popup is
        /// shown and headups are refreshed, with extra refreshes for command types 49 and 50. Every
        /// request with a valid WorkID is followed by a support list request.
        /// </summary>
        public static void GS_GUILD_WORK_SUPPORT_REQUEST_ACK(ByteBuffer byteBuffer)
        {
            PacketPool<FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_ACK> packetPopup = new PacketPool<FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_ACK>();

            try
            {
                FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_ACK ackZ = FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_ACK.GetRootAsGS_GUILD_WORK_SUPPORT_REQUEST_ACK(byteBuffer, packetPopup.NewPacket());

                if (0 > ackZ.WorkID)
                    return;

                if (User.Instance.UID == ackZ.UserID)
                {
                    // OpenUIForm may return null, so the result is checked before Set.
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                    if (dlg != null)
                    {
                        dlg.Set(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_REQUEST"),
                                            "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                    }

                    // Runs for every own request before the work lookup, so it also happens when
                    // the work is not found locally.
                    TerritoryBuildingController.ShowHeadupDlg(10);

                    COMMON.WORK_INFO workInfo = Territory.Instance.GetWorkInfo(ackZ.WorkID);
                    if (null != workInfo)
                    {
                        // Command type 49 also refreshes headup 7 and the headup icon of the ship
                        // at TARGET_IDX, which is looked up through GetShipInfoAll; type 50
                        // refreshes headup 22 instead.
                        if (workInfo.COMMANDTYPE == 49)
                        {
                            TerritoryBuildingController.ShowHeadupDlg(7);

                            Ship ship = User.Instance.GetShipInfoAll(workInfo.TARGET_IDX);
                            if (ship != null)
                                ship.UpdateShipHeadUpIcon();
                        }
                        else if (workInfo.COMMANDTYPE == 50)
                        {
                            TerritoryBuildingController.ShowHeadupDlg(22);
                        }
                    }
                }

                // Sent whether or not the request was this user's own, once the WorkID check has
                // passed.
                User.Instance.SendGS_GUILD_WORK_SUPPORT_LIST_REQ(false);
            }
            finally
            {
                packetPopup.Dispose();
            }
        }

        /// <summary>
        /// Applies a claimed hell event point reward. Event kinds -1 and 6325 return before any
        /// change. For any other kind, each ItemAdd entry is added to the inventory, a completion
        /// alarm appears and the same items are listed in PopUpQuestRewardDlg. The heat event
        /// dialog and the event list then receive the new daily points and reward step.
        /// </summary>
        public static void GS_HELLEVENT_POINT_REWARD_SET_ACK(ByteBuffer bytebuff)
        {
            PacketPool<FLATBUFFERS.GS_HELLEVENT_POINT_REWARD_SET_ACK> packetPopup = new PacketPool<FLATBUFFERS.GS_HELLEVENT_POINT_REWARD_SET_ACK>();

            try
            {
                FLATBUFFERS.GS_HELLEVENT_POINT_REWARD_SET_ACK ackZ = FLATBUFFERS.GS_HELLEVENT_POINT_REWARD_SET_ACK.GetRootAsGS_HELLEVENT_POINT_REWARD_SET_ACK(bytebuff, packetPopup.NewPacket());

                PopUpQuestRewardDlg rewardDlg = null;

                // These early returns leave the inventory and every dialog untouched.
                if (ackZ.EventKind == -1) return;

                if (ackZ.EventKind == 6325) return;

                // Null items are skipped; for example, the items (A,5), null, (B,2) add 5 of A and
                // 2 of B.
                for (int i = 0; i < ackZ.ItemAddLength; i++)
                {
                    protocol.FLATBUFFERS.ITEM it = ackZ.GetItemAdd(i);
                    if (null == it)
                        continue;
                    NrTSingleton<Inventory>.Instance.AddItemNum(it.ItemKind, it.ItemNum);
                }

                PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_COMPLET"), null, UICom_AlarmInfo.ALARM_TYPE.NONE);

                // An existing reward form is preferred, and GetUIForm is the fallback when
                // FindUIForm returns null.
                rewardDlg = UIFormManager.Instance.FindUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg");
                if (rewardDlg == null)
                {
                    rewardDlg = UIFormManager.Instance.GetUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg");
                }

                if (rewardDlg != null)
                {
                    // The item list is read from the packet a second time with the same null skip,
                    // so the dialog lists exactly what was added to the inventory.
                    for (int i = 0; i < ackZ.ItemAddLength; i++)
                    {
                        protocol.FLATBUFFERS.ITEM it = ackZ.GetItemAdd(i);
                        if (it == null) continue;
                        rewardDlg.AddRewardListByItemKind(it.ItemKind, it.ItemNum);
                    }
                }

                // Both remaining updates use FindUIForm, so they only touch forms that already
                // exist.
                EventDetailHeatDlg dlg = UIFormManager.Instance.FindUIForm<EventDetailHeatDlg>("EventDetailHeatDlg");
                if (dlg != null)
                {
                    dlg.HellEventSliderUpdate(ackZ.DailyPointClient, ackZ.RewardStep);
                }

                EventListDlg eventListDlg = UIFormManager.Instance.FindUIForm<EventListDlg>("EventListDlg");
                if (eventListDlg != null)
                {
                    eventListDlg.HellEventRewardStepUpdate(ackZ.EventKind, ackZ.RewardStep);
                }
            }
            finally
            {
                packetPopup.Dispose();
            }
        }

        /// <summary>
        /// Builds the full hell event description from the settings packet and opens
        /// EventDetailHeatDlg with it. On success the kind must exist in Datas.HellEventInfo and
        /// the packet must carry at least three achievement grades; otherwise the handler returns
        /// without opening the dialog. Result 6309 instead opens the dialog in its waiting state
        /// for the packet's kind. Any other result does nothing.
        /// </summary>
        public static void GS_HELLEVENT_SETTING_GET_ACK(ByteBuffer bytebuff)
        {
            PacketPool<FLATBUFFERS.GS_HELLEVENT_SETTING_GET_ACK> packetPopup = new PacketPool<FLATBUFFERS.GS_HELLEVENT_SETTING_GET_ACK>();

            try
            {
                FLATBUFFERS.GS_HELLEVENT_SETTING_GET_ACK ackZ = FLATBUFFERS.GS_HELLEVENT_SETTING_GET_ACK.GetRootAsGS_HELLEVENT_SETTING_GET_ACK(bytebuff, packetPopup.NewPacket());

                eRESULT result = (eRESULT)ackZ.Result;

                if (eRESULT.SUCCESS == result)
                {
                    // The dialog is obtained up front but only opened at the end, once all event
                    // data is built.
                    EventDetailHeatDlg dlg = UIFormManager.Instance.GetUIForm<EventDetailHeatDlg>("EventDetailHeatDlg");
                    if (dlg != null)
                    {
                        int kind = ackZ.Kind;
                        Datas.HellEventInfoData eveninfo = Datas.HellEventInfo.Find(kind);
                        if (eveninfo == null) return;

                        // The achievement kind comes from the local table data, not from the
                        // packet.
                        int achivementKind = eveninfo.EventAchivementKind;

                        string eventName = TKString.BytesString(ackZ.GetEventNameBytes());

                        string eventDesc = TKString.BytesString(ackZ.GetEventDescBytes());

                        string eventImage = TKString.BytesString(ackZ.GetEventImageBytes());

                        // Point kinds are copied in packet order.
                        List<int> pointKindlist = new List<int>();

                        for (int i = 0; i < ackZ.PointKindListLength; ++i)
                        {
                            pointKindlist.Add(ackZ.GetPointKindList(i));
                        }

                        int[] achivementGradelist = new int[3];

                        //조각상은 3개다(체크)
                        if (ackZ.AchivementGradeListLength < 3) return;

                        // Only three slots exist: with a grade list of length 5 the first three
                        // are copied and the rest ignored, while length 2 has already returned
                        // above.
                        for (int i = 0; i < ackZ.AchivementGradeListLength; ++i)
                        {
                            if (i < 3)
                                achivementGradelist[i] = ackZ.GetAchivementGradeList(i);
                        }

                        //조각상 3개
                        List<PROTOCOL.COMMON.ITEM_INFO>[] rewardList = new List<COMMON.ITEM_INFO>[3];
                        //목걸이 1개
                        List<PROTOCOL.COMMON.ITEM_INFO> keyItemList = new List<COMMON.ITEM_INFO>();

                        // Each of the three steps gets its own list, so a step with no rewards in
                        // the packet yields an empty list rather than null.
                        rewardList[0] = new List<COMMON.ITEM_INFO>();
                        rewardList[1] = new List<COMMON.ITEM_INFO>();
                        rewardList[2] = new List<COMMON.ITEM_INFO>();

                        //1단계 보상리스트
                        for (int i = 0; i < ackZ.RewardList1Length; ++i)
                        {
                            // Each packet ITEM is copied into a new COMMON.ITEM_INFO holding only
                            // kind and count; the same copy is repeated for steps 2 and 3 and for
                            // the key items.
                            PROTOCOL.COMMON.ITEM_INFO reward1 = new COMMON.ITEM_INFO();

                            reward1.ItemKind = ackZ.GetRewardList1(i).ItemKind;
                            reward1.ItemNum = ackZ.GetRewardList1(i).ItemNum;

                            rewardList[0].Add(reward1);
                        }

                        //2단계 보상리스트
                        for (int i = 0; i < ackZ.RewardList2Length; ++i)
                        {
                            PROTOCOL.COMMON.ITEM_INFO reward = new COMMON.ITEM_INFO();

                            reward.ItemKind = ackZ.GetRewardList2(i).ItemKind;
                            reward.ItemNum = ackZ.GetRewardList2(i).ItemNum;

                            rewardList[1].Add(reward);
                        }

                        //3단계 보상리스트
                        for (int i = 0; i < ackZ.RewardList3Length; ++i)
                        {
                            PROTOCOL.COMMON.ITEM_INFO reward = new COMMON.ITEM_INFO();

                            reward.ItemKind = ackZ.GetRewardList3(i).ItemKind;
                            reward.ItemNum = ackZ.GetRewardList3(i).ItemNum;

                            rewardList[2].Add(reward);
                        }

                        //목걸이
                        for (int i = 0; i < ackZ.KeyItemListLength; ++i)
                        {
                            PROTOCOL.COMMON.ITEM_INFO reward1 = new COMMON.ITEM_INFO();

                            reward1.ItemKind = ackZ.GetKeyItemList(i).ItemKind;
                            reward1.ItemNum = ackZ.GetKeyItemList(i).ItemNum;

                            keyItemList.Add(reward1);
                        }

                        // Keyed by ranking group. Dictionary.Add throws ArgumentException if two
                        // entries share a group; the exception then leaves the handler after the
                        // finally block disposes the pool.
                        Dictionary<int, List<PROTOCOL.COMMON.ITEM_INFO>> rankingRewardList = new Dictionary<int, List<COMMON.ITEM_INFO>>();
                        for (int i = 0; i < ackZ.RankingRewardsLength; i++)
                        {
                            int rankingGroup = ackZ.GetRankingRewards(i).RankingGroup;
                            List<PROTOCOL.COMMON.ITEM_INFO> rewardItem = new List<COMMON.ITEM_INFO>();
                            for (int j = 0; j < ackZ.GetRankingRewards(i).RewardItemLength; j++)
                            {
                                PROTOCOL.COMMON.ITEM_INFO tempItem = new PROTOCOL.COMMON.ITEM_INFO();
                                tempItem.ItemKind = ackZ.GetRankingRewards(i).GetRewardItem(j).ItemKind;
                                tempItem.ItemNum = ackZ.GetRankingRewards(i).GetRewardItem(j).ItemNum;
                                rewardItem.Add(tempItem);
                            }
                            rankingRewardList.Add(rankingGroup, rewardItem);
                        }

                        // CompleteTime is passed to HellEventData as 0, while the packet's
                        // CompleteTime field is passed as EndTime.
                        long WaitingTime = ackZ.WaitingTime;
                        long CompleteTime = 0;

                        long StartTime = ackZ.StartTime;
                        long EndTime = ackZ.CompleteTime;

                        int currPoint = ackZ.CurrentPoint;
                        int currStep = ackZ.CurrentStep;

                        bool[] RewardAchievedStep = new bool[] { true, false, false };

                        // The arguments are positional, so their order must match the
                        // HellEventData constructor's parameters.
                        EVENT.HellEventData eventDataInfo = new EVENT.HellEventData(kind, achivementKind, pointKindlist, eventName, eventDesc, achivementGradelist,
                                                            rewardList, keyItemList, WaitingTime, CompleteTime, StartTime, EndTime, currPoint, RewardAchievedStep, currStep,
                                                            rankingRewardList, eventImage);

                        // The data is set before Open so the dialog opens showing this event.
                        dlg.SetHellEvent(eventDataInfo);

                        dlg.Open();
                    }
                }
                else if ((int)result == 6309)//결과가 도달하지 않아 아직 보상 처리중입니다.
                {
                    // Only the kind reaches the waiting UI; none of the event lists are read on
                    // this path.
                    EventDetailHeatDlg dlg = UIFormManager.Instance.GetUIForm<EventDetailHeatDlg>("EventDetailHeatDlg");
                    if (dlg != null)
                    {
                        dlg.SetWaitingUI(ackZ.Kind);
                        dlg.Open();
                    }
                }
            }
            finally
            {
                packetPopup.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the hospital's patient list from the packet and refreshes related views. Unit
        /// entries with a positive kind and count are stored. The hospital building headup is then
        /// redrawn, and HospitalDlg.strHospitalOpen, if set, decides whether a hospital dialog
        /// opens or a no-injured-troop alarm appears. Visible hospital UI and the field stage isle
        /// headup are refreshed last.
        /// </summary>
        public static void GS_HOSPITAL_GET_ACK(ByteBuffer bytebuff)
        {
            PacketPool<FLATBUFFERS.GS_HOSPITAL_GET_ACK> packetPopup = new PacketPool<FLATBUFFERS.GS_HOSPITAL_GET_ACK>();

            try
            {
                FLATBUFFERS.GS_HOSPITAL_GET_ACK ackZ = FLATBUFFERS.GS_HOSPITAL_GET_ACK.GetRootAsGS_HOSPITAL_GET_ACK(bytebuff, packetPopup.NewPacket());

                if (User.Instance == null)
                    return;
                Hospital hospital = User.Instance._Hospital;
                if (hospital == null)
                    return;

                // Cleared first so units missing from this packet no longer count as patients.
                hospital.Clear();
                int i32Kind = 0;
                int i32BedCount = 0;
                int i32CureCount = 0;
                // The loop covers the shorter of the kind and count arrays; for example, 5 kinds
                // and 3 counts give 3 entries.
                for (int i = 0; i < ackZ.UnitKindLength; i++)
                {
                    if (i >= ackZ.UnitCountLength)
                        break;
                    i32Kind = ackZ.GetUnitKind(i);
                    i32BedCount = ackZ.GetUnitCount(i);
                    i32CureCount = ackZ.GetUnitCureCount(i);
                    // Entries whose kind or bed count is zero or less are skipped; only kept
                    // entries reach SetUnitCure with their bed and cure counts.
                    if (0 < ackZ.GetUnitKind(i) && 0 < ackZ.GetUnitCount(i))
                    {
                        hospital.SetUnitCure(i32Kind, i32BedCount, i32CureCount);
                    }
                }

                // CheckTutorial only runs when at least one patient was stored.
                if (hospital.HasPatient())
                {
                    hospital.CheckTutorial();
                }

                // A missing TerritoryController ends handling here, after the hospital data is
                // already updated, so every UI step below is skipped.
                if (TerritoryController.Instance == null)
                    return;
                // The building controller may be null; in the patient branch that skips both the
                // headup and the pending dialog open.
                TerritoryBuildingController hp = TerritoryController.Instance.GetBuildingController_ByKind(19);

                bool bCheckTroop = hospital.HasPatient();
                if (bCheckTroop)
                {
                    if (hp != null)
                    {
                        hp.ShowHeadupDlg(false);
                        // strHospitalOpen holds the form name to open. With patients, the form is
                        // opened and the name cleared, but only when the building controller
                        // exists; otherwise the name stays set.
                        if (HospitalDlg.strHospitalOpen != null)
                        {
                            HospitalDlg hdlg = UIFormManager.Instance.OpenUIForm<HospitalDlg>(HospitalDlg.strHospitalOpen);
                            HospitalDlg.strHospitalOpen = null;
                        }
                    }
                }
                else
                {
                    if (hp != null)
                    {
                        hp.ShowHeadupDlg(false);
                    }
                    // Without patients, a pending open request turns into a no-injured-troop alarm
                    // and is cleared, whether or not the building controller exists.
                    if (HospitalDlg.strHospitalOpen != null)
                    {
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                        dlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_HOSPITAL_MESSAGE_NO_INJURED_TROOP"),
                                    "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        HospitalDlg.strHospitalOpen = null;
                    }
                }

                // Runs on both paths so an open hospital dialog shows the rebuilt data.
                HospitalDlg ldlg = UIFormManager.Instance.GetUIForm<HospitalDlg>("HospitalDlg");
                if (ldlg != null && ldlg.Visible)
                {
                    ldlg.RefreshGridItem();
                }

                // The isle headup refresh applies only on the field stage, through selector 3
                // fetched as MainFieldSelector_Isle.
                if (GameMain.Instance.mainStage.Equals("FieldStage"))
                {
                    MainFieldSelectDlg mainFieldSelectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                    if (null != mainFieldSelectDlg)
                    {
                        MainFieldSelector_Isle mainFieldSelectorIsle = mainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Isle>(3);
                        if (mainFieldSelectorIsle != null)
                        {
                            mainFieldSelectorIsle.IsleHeadupUpdate(true);
                        }
                    }
                }
            }
            finally
            {
                packetPopup.Dispose();
            }
        }

        /// <summary>
        /// Applies the result of instantly training an army unit. The packet's resource totals are
        /// written to User and shown before the result is checked, so they apply on failures too.
        /// On result 0 the first acquisition of an army kind is recorded in the saved config, a
        /// completion alarm appears, unit counts and territory vehicles are updated with a launch
        /// animation, and the barrack and tutorial are notified. Nonzero results map to the error
        /// handler or to specific popups.
        /// </summary>
        public static void GS_IMMEDIATE_COMMAND_ARMY_ACK(ByteBuffer bytebuff)
        {
            PacketPool<FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_ACK> packetPopup = new PacketPool<FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_ACK>();

            try
            {
                FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_ACK ackZ = FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_ACK.GetRootAsGS_IMMEDIATE_COMMAND_ARMY_ACK(bytebuff);
                // The packet values replace the user's totals rather than being added to them.
                User.Instance.Food = ackZ.Food;
                User.Instance.Oil = ackZ.Oil;
                User.Instance.Iron = ackZ.Iron;
                User.Instance.Silver = ackZ.Silver;
                User.Instance.Gold = (int)ackZ.Gold;

                PublicUIMethod.UpdateResources();

                if (ackZ.Result == 0)
                {
                    PopUpAlarmDlg dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                    Datas.ArmyInfoData armyInfo = Datas.ArmyInfo.Find(ackZ.Kind);
                    if (null != armyInfo)
                    {
                        //알림창
                        if (!Util.IsFlag(SavedConfig.Data.acquireArmy, Util.ShiftToFlag(armyInfo.Kind)))
                        {
                            // acquireArmy holds one flag per army kind from ShiftToFlag; the flag
                            // is set and saved on the first success for that kind, so this block
                            // runs once per kind.
                            SavedConfig.Data.acquireArmy = Util.AddFlag(SavedConfig.Data.acquireArmy, Util.ShiftToFlag(armyInfo.Kind));
                            SavedConfig.Save();

                            // The GetUnitDirection event is queued only when GetUnitDlg does not
                            // already list the unit as acquired; FirstArmy is called with the kind
                            // just before.
                            if (!GetUnitDlg.AlreadyAcquire(GetUnitDlg.UnitType.Army, ackZ.Kind))
                            {
                                EVENT.GetUnitDirection.FirstArmy(ackZ.Kind);
                                EVENT.EventDirectionQueueManager.Instance.Add_Field_Territory_WaitEvent(new EVENT.GetUnitDirection(armyInfo));
                            }
                        }

                        String strArmyName = String.Format("{0}", ValtaNix.NTextManager.Instance.GetText(armyInfo.Name));
                        dlg.Set(String.Format(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_TRAIN_FORMAT"), strArmyName),
                                        "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                        // The count and vehicle tier are captured before UpdateUnitInfo so the
                        // launcher below can animate from the old tier to the new one.
                        int beforeVehicleCount = 0;
                        PROTOCOL.COMMON.UNIT_INFO unit_info = Territory.Instance.GetUnitData(ackZ.Kind);
                        if (unit_info != null)
                            beforeVehicleCount = unit_info.i32Cnt;

                        int beforeVehicleTier = Territory.Instance.GetVehicleTier(armyInfo.ArmyClass);

                        // Vehicle animation is stopped before the unit and vehicle data change.
                        TerritoryController.Instance.StopVehicleAnimation();

                        Territory.Instance.UpdateUnitInfo(ackZ.Kind, ackZ.Cnt);

                        Territory.Instance.UpdateTerritoryVehicle(armyInfo.Kind);

                        int tier = Territory.Instance.GetVehicleTier(armyInfo.ArmyClass);
                        // The controller is chosen by the new tier; if none exists, the launch is
                        // skipped.
                        TerritoryVehicleController territoryVehicleController = TerritoryController.Instance.GetVehicleController(tier);
                        if (territoryVehicleController)
                        {
                            VehicleLauncherController.Instance.LaunchStart(territoryVehicleController.recyclerObject, beforeVehicleTier, tier, ackZ.Kind);

                        }

                        unit_info = Territory.Instance.GetUnitData(ackZ.Kind);
                        beforeVehicleCount = (unit_info.i32Cnt - beforeVehicleCount);
                    }




                    // The barrack dialog and the tutorial are notified only on success;
                    // ProduceComplete runs only when the barrack dialog exists.
                    if (null != UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name))
                    {
                        UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name).ProduceComplete();
                    }

                    TutorialManager.Instance.OnArmyComplete(ackZ.Kind);

                }
                else
                {
                    // && binds tighter than ||, so 8 to 12 inclusive is one range test. A result
                    // of 10 or 6113 goes to ErrorNetworkHandler and returns, while 6063 falls
                    // through to the research popup below.
                    if (8 <= ackZ.Result && 12 >= ackZ.Result ||
                        14 == ackZ.Result ||
                        18 == ackZ.Result ||
                        19 == ackZ.Result ||
                        6070 == ackZ.Result ||
                        (6111 <= ackZ.Result && 6114 >= ackZ.Result) ||
                        6059 == ackZ.Result ||
                        6060 == ackZ.Result)
                    {
                        ErrorNetworkHandler.OnError(ackZ.Result);
                        return;
                    }
                    else if (6063 == ackZ.Result)
                    {
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                        dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"),
                                                             "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        return;
                    }
                    else if (6122 == ackZ.Result)
                    {
                        // Results 6122 and 6068 show their own text keys; 6068 also closes an open
                        // barrack dialog.
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                        dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"),
                                                             "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if (6068 == ackZ.Result)
                    {
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                        dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_TRY_AGAIN_LATER"),
                                                             "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        MainBarrackDlg barrackDlg = UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name);
                        if (null != barrackDlg)
                        {
                            barrackDlg.Close();
                        }
                    }
                    else if (-10 == ackZ.Result ||
                             -20 == ackZ.Result ||
                             -30 == ackZ.Result)
                    {

                        // Results -10, -20 and -30 share one not-enough-resource message box; -40
                        // and -50 use their own text keys.
                        MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"),
                          ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"),
                         ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    }
                    else if (-40 == ackZ.Result)
                    {
                        MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"),
                          ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER"),
                         ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    }
                    else if (-50 == ackZ.Result)
                    {
                        MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"),
                          ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_CASH"),
                         ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    }
                    else
                    {
                        // Any result not matched above, positive or negative, goes to the generic
                        // error handler.
                        ErrorNetworkHandler.OnError(ackZ.Result);
                    }

                    // Every failure path returns here or earlier, and the finally block still
                    // disposes the pool.
                    return;
                }


            }
            finally
            {
                packetPopup.Dispose();
            }
        }

    }
}
