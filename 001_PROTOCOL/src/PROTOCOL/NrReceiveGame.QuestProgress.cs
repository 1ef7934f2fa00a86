/*
 * Static handlers for server packets, each reading a FlatBuffers ByteBuffer as one typed packet
 * and passing its values into shared singletons (ChatRoomManager, QuestManager, Territory, User,
 * Inventory). Each handler then refreshes whichever dialogs UIFormManager can find. Every handler
 * creates a PacketPool before its try block and disposes it in finally, so the pool is released
 * even when parsing or a UI call throws. Most handlers treat Result == 0 as success and skip or
 * report otherwise. The quest handlers apply counts to QuestManager before they check completion
 * or redraw QuestsDlg, so the UI always reads updated data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DEFINE;
using EVENT;
using ValtaNix;
using PROTOCOL;
using UnityEngine;
using CHAT;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {

        /// <summary>
        /// 요청한 유저가 채팅방에 들어간 것을 알림
        /// </summary>
        public static void GS_CHATROOM_NEWMEMBER_JOIN_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // This handler parses without NewPacket(), so the pool only needs to be disposed in
            // the finally block.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_CHATROOM_NEWMEMBER_JOIN_NFY>();
            try
            {
                var nfy = FLATBUFFERS.GS_CHATROOM_NEWMEMBER_JOIN_NFY.GetRootAsGS_CHATROOM_NEWMEMBER_JOIN_NFY(bytebuff);

                // The manager is updated first, whatever state the UI is in, so the room's member
                // data stays current even when no chat dialog is open.
                NrTSingleton<ChatRoomManager>.Instance.NfyMemberJoin(nfy.ChatRoomID, nfy.Member);       // 데이터 추가

                // The two dialogs are checked separately, so if both are open and visible, both
                // get the new member.
                ChatSystemDlg chatsystemdlg = UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg");
                if (chatsystemdlg != null && chatsystemdlg.Visible)
                {
                    chatsystemdlg.NfyNewmemberJoin(nfy.ChatRoomID, nfy.Member);             // 현재 사용자가 채팅창에 있으면 추가
                }

                var chatindividualdlg = UIFormManager.Instance.FindUIForm<ChatIndividualDlg>("ChatIndividualDlg");
                if (chatindividualdlg != null && chatindividualdlg.Visible)
                {
                    chatindividualdlg.NfyMemberJoin(nfy.ChatRoomID, nfy.Member);           // 현재 사용자가 귓속말창에 있으면 추가
                }

            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// 내가 요청한 단체채팅방 입장 결과 Packet
        /// </summary>
        public static void GS_CHATROOM_READ_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            // As in the join handler, the pool is created before try and only disposed.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_CHATROOM_READ_ACK>();
            try
            {
                var nfy = FLATBUFFERS.GS_CHATROOM_READ_ACK.GetRootAsGS_CHATROOM_READ_ACK(bytebuff);

                // The individual chat dialog is fetched with GetUIForm and told which group room
                // was read; there is no visibility check here.
                ChatIndividualDlg dlg = UIFormManager.Instance.GetUIForm<ChatIndividualDlg>("ChatIndividualDlg", "UI Root");
                dlg.ReadGroupChat(nfy.ChatRoomID);

            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// 건물 해금
        /// </summary>
        public static void GS_BUILDING_UNLOCK_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is created before try so the finally block can always dispose it.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_BUILDING_UNLOCK_ACK>();
            try
            {
                // This handler passes packetManager.NewPacket() as the object to fill, so the
                // parsed view is bound to a pooled packet that the finally block releases.
                var ack = FLATBUFFERS.GS_BUILDING_UNLOCK_ACK.GetRootAsGS_BUILDING_UNLOCK_ACK(bytebuff, packetManager.NewPacket());
                // Any nonzero Result skips the whole body, and no message is shown for a failed
                // unlock.
                if (ack.Result == 0)
                {
                    // The controller is found by building kind and unlocked before the stored
                    // build info is touched.
                    TerritoryBuildingController c = TerritoryController.Instance.GetBuildingController_ByKind(ack.BuildKind);
                    c.UnlockBuilding();

                    // Build info is looked up by position index, not kind. If nothing exists at
                    // ack.PosIndex, only the status write is skipped; the buff, events and
                    // squadron requests still run.
                    COMMON.BUILD_INFO info = NrTSingleton<Territory>.Instance.GetBuildInfoFromPosIDX(ack.PosIndex);
                    if (info != null)
                    {
                        info.i8Status = 0; // 0-> 완료 1->건설중 2->해제중
                    }
                    // The building buff for this kind is added with a count of 1 on each
                    // successful unlock.
                    NrTSingleton<Territory>.Instance.AddBuildingBuff(ack.BuildKind, 1);

                    // 이펙트 출력 대기중인 시스템 장착전 건물 해금 이벤트들을 넣어준다.
                    NrTSingleton<EventDirectionQueueManager>.Instance.Add_Territory_WaitEvent(
                        new BuildingUnLockDirection(c)
                    );

                    if (NrTSingleton<Territory>.Instance.IsCarrierUnlockWaitEventCondition(ack.BuildKind))
                    {
                        // Carrier 해금 이벤트 연출이 끝에 남아있는 최신 데이터로 갱신해주어야 하므로, 같은 이벤트를 지우고 넣는다.
                        NrTSingleton<EventDirectionQueueManager>.Instance.ClearCarrierUnlockNoticeWaitEvent();
                        // This add comes after the BuildingUnLockDirection add above, so the
                        // carrier notice is queued behind this packet's unlock event.
                        NrTSingleton<EventDirectionQueueManager>.Instance.Add_Territory_WaitEvent(
                            new CarrierUnLockNoticeDirection()
                        );
                    }

					//동굴
					if (ack.BuildKind == 63 )
					{
						// Unlocking kind 63 requests squadron data for the position index in
						// ConstInfo.CaveShipPositionindex.
						NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ( Datas.ConstInfo.CaveShipPositionindex );
					}
                    //우주정거장
                    if (ack.BuildKind == 22)
                    {
                        // Unlocking kind 22 requests squadron data with index 0. The two kind
                        // checks are separate ifs, and one kind can match only one of them.
                        NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(0);
                    }
                }
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// NewQuest 
        /// </summary>
        public static void GS_QUEST_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is only disposed here; parsing does not take a pooled packet.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_SET_NFY>();

            try
            {
                var nfy = FLATBUFFERS.GS_QUEST_SET_NFY.GetRootAsGS_QUEST_SET_NFY(bytebuff);

                // Quest kinds are added in packet order. An empty list adds nothing, but a visible
                // dialog is still refreshed.
                for (int i = 0; i < nfy.QuestKindsLength; ++i)
                    NrTSingleton<QuestManager>.Instance.AddQuest(nfy.GetQuestKinds(i));

                // FindUIForm is checked first so GetUIForm is only called for a dialog that
                // already exists. Only a visible one redraws.
                if (null != UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg"))
                {
                    QuestsDlg questsdlg = UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root");
                    if (questsdlg.Visible)
                        questsdlg.UpdateQuestData();
                }
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Quest 퀘스트 카운트 설정 노티피케이션
        /// </summary>
        public static void GS_QUEST_SETCOUNT_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is disposed in finally like the other handlers.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_SETCOUNT_NFY>();

            try
            {
                // The packet is parsed, but none of its fields are read, so this notification
                // changes no client state.
                var nfy = FLATBUFFERS.GS_QUEST_SETCOUNT_NFY.GetRootAsGS_QUEST_SETCOUNT_NFY(bytebuff);
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Quest 퀘스트 카운트 증가 노티피케이션
        /// </summary>
        public static void GS_QUEST_INCREASECOUNT_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is created before try so every exit path disposes it.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_INCREASECOUNT_NFY>();

            try
            {
                var nfy = FLATBUFFERS.GS_QUEST_INCREASECOUNT_NFY.GetRootAsGS_QUEST_INCREASECOUNT_NFY(bytebuff);
                // The quest is only updated on Result 0; any other result leaves quest data and
                // the dialog untouched.
                if (nfy.Result == 0)
                {
                    // The condition kind, its value and the total are passed together, so
                    // QuestManager gets the full progress state for this quest.
                    NrTSingleton<QuestManager>.Instance.UpdateQuest(nfy.QuestKind, nfy.ConditionKind, nfy.ConditioniValue, nfy.TotalValue);

                    {
                        // The completion check reads NormalQuestList after UpdateQuest, so a quest
                        // finished by this very packet is already in the COMPLETED list. Only then
                        // are the tutorial and building effects notified. Swapping the order would
                        // miss the quest that just completed.
                        if (NrTSingleton<QuestManager>.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.COMPLETED, nfy.QuestKind) != null)
                        {
                            NrTSingleton<TutorialManager>.Instance.OnQuestComplete(nfy.QuestKind);
                            TerritoryController.Instance.UpdateBuldingEffect();
                        }
                    }


                    // The dialog redraw comes last so it shows both the new count and any
                    // completion state.
                    if (null != UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg"))
                    {
                        QuestsDlg questsdlg = UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root");
                        if (questsdlg.Visible)
                            questsdlg.UpdateQuestData();
                    }
                }
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Quest 스토리 퀘스트 보상 요구 응답
        /// </summary>
        public static void GS_QUEST_STORY_REWARD_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is disposed in finally.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_STORY_REWARD_GET_ACK>();

            try
            {
                // The reward sound plays before the packet is parsed. The ack's fields are never
                // read, so this handler changes no reward data.
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_questreward", AudioManager.ePlayType.FORCE);

                var ack = FLATBUFFERS.GS_QUEST_STORY_REWARD_GET_ACK.GetRootAsGS_QUEST_STORY_REWARD_GET_ACK(bytebuff);
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Story quest list notification: opens the story script for the current castle level,
        /// resets the story reward list, then fills it from the packet.
        /// </summary>
        public static void GS_QUEST_STORY_GET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_STORY_GET_NFY>();

            try
            {
                // The script is opened from the local castle build level before the packet is
                // parsed, so it does not depend on the packet's contents.
                NrTSingleton<StoryScriptManager>.Instance.OpenNewScript(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind((int)BUILDING_KIND.CASTLE));

                // The reward list is reset before UpdateStoryReward, so the packet's data is
                // written into a fresh list.
                NrTSingleton<QuestManager>.Instance.InitStoryRewardList();
                var ack = FLATBUFFERS.GS_QUEST_STORY_GET_NFY.GetRootAsGS_QUEST_STORY_GET_NFY(bytebuff);

                NrTSingleton<QuestManager>.Instance.UpdateStoryReward(ack);
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Story reward result. On failure it shows an error and unlocks QuestsDlg. On success it
        /// stores six reward flags, applies either an item total or resource totals, and pops up
        /// what was gained.
        /// </summary>
        public static void GS_QUEST_STORY_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_STORY_SET_NFY>();

            try
            {
                var ack = FLATBUFFERS.GS_QUEST_STORY_SET_NFY.GetRootAsGS_QUEST_STORY_SET_NFY(bytebuff);
                
                {
                    // Every failure path returns early, so no reward flags or totals are applied.
                    if (ack.Result != 0)
                    {
                        // The four capacity-full codes get the dedicated capacity dialog. Any
                        // other code shows a generic notice with the eRESULT name. A value with no
                        // enum member prints as its number.
                        if (ack.Result == (int)eRESULT.RES_FAIL_RSC_CAPACITY_FULL_FOOD ||
                            ack.Result == (int)eRESULT.RES_FAIL_RSC_CAPACITY_FULL_OIL ||
                            ack.Result == (int)eRESULT.RES_FAIL_RSC_CAPACITY_FULL_IRON ||
                            ack.Result == (int)eRESULT.RES_FAIL_RSC_CAPACITY_FULL_SILVER)
                        {
                            MessageBoxDlg.Open_ResourceCapacityLimit();
                        }
                        else
                        {
                            MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                            if (dlg != null)
                                PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE")
                                                            , string.Format("{0}", (eRESULT)ack.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
                                                            , null);
                        }

                        // QuestsDlg's Lock is cleared before returning, so the dialog is released
                        // after a failed claim.
                        UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root").Lock = false;
                        return;
                    }

                    // The flags are added in the order Item1 to Item6, so list index i holds
                    // Item(i+1).
                    List<bool> rewarded = new List<bool>();
                    rewarded.Add(ack.Item1);
                    rewarded.Add(ack.Item2);
                    rewarded.Add(ack.Item3);
                    rewarded.Add(ack.Item4);
                    rewarded.Add(ack.Item5);
                    rewarded.Add(ack.Item6);
                    NrTSingleton<QuestManager>.Instance.UpdateStoryReward(rewarded);

                    string addMsg = string.Empty;
                    // A positive ItemKind means the reward is an item; otherwise the packet is
                    // read as resource totals. Only one branch runs.
                    if (ack.Item.ItemKind > 0)
                    {
                        var old = NrTSingleton<Inventory>.Instance.GetItemNum(ack.Item.ItemKind);
                        // The gain is the server total minus the client count. For example, 3 held
                        // and ItemNum 5 shows "name : 2".
                        long diff = ack.Item.ItemNum - old;
                        var itemdata = Datas.ItemInfo.Find(ack.Item.ItemKind);
                        addMsg = string.Format("{0} : {1}", ValtaNix.NTextManager.Instance.GetText(itemdata.Name), diff);
                        // SetItemNum runs after the difference is taken, because the old count
                        // must be read first.
                        NrTSingleton<Inventory>.Instance.SetItemNum(ack.Item.ItemKind, ack.Item.ItemNum);
                    }
                    else
                    {
                        // Index 0 is a filler 0 so the loop below can index by (int)eRESOURCE_TYPE
                        // starting at 1. Each entry is a server total minus the current User
                        // value.
                        Int64[] old_res = {0, ack.AssetTotal.Food - NrTSingleton<User>.Instance.Food
                                             , ack.AssetTotal.Iron - NrTSingleton<User>.Instance.Iron
                                             , ack.AssetTotal.Oil - NrTSingleton<User>.Instance.Oil
                                             , ack.AssetTotal.Silver - NrTSingleton<User>.Instance.Silver
                                             , ack.AssetTotal.Gold - NrTSingleton<User>.Instance.Gold};

                        // The loop runs from 1 to MAX inclusive, so MAX must not exceed 5, the
                        // last index of old_res.
                        for (GameDefine.eRESOURCE_TYPE i = (GameDefine.eRESOURCE_TYPE)1; i <= GameDefine.eRESOURCE_TYPE.MAX; ++i)
                        {
                            // Only nonzero differences are added to the message. The resource type
                            // value is used as the item kind for the name lookup.
                            if (old_res[(int)i] != 0)
                            {
                                var resdata = Datas.ItemInfo.Find((int)i);
                                {
                                    addMsg += string.Format("{0} : +{1}", ValtaNix.NTextManager.Instance.GetText(resdata.Name), old_res[(int)i]);
                                }
                            }
                        }

                        // The User totals are overwritten only after all differences are computed
                        // from the old values. Gold is narrowed to int.
                        NrTSingleton<User>.Instance.Food = ack.AssetTotal.Food;
                        NrTSingleton<User>.Instance.Oil = ack.AssetTotal.Oil;
                        NrTSingleton<User>.Instance.Iron = ack.AssetTotal.Iron;
                        NrTSingleton<User>.Instance.Silver = ack.AssetTotal.Silver;
                        NrTSingleton<User>.Instance.Gold = (int)ack.AssetTotal.Gold;
                        // The top bar is redrawn so it shows the new resource totals.
                        UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").UpdateData();
                    }

                    // The popup only opens if something was gained. If no item was given and every
                    // resource difference is 0, nothing is shown.
                    if (!string.IsNullOrEmpty(addMsg))
                    {
                        var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        dlg.Set(addMsg);
                    }
                }                
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Challenge reward result. It marks the reward level as claimed, applies fame and gold
        /// totals and refreshes the UI on success, and handles a few result codes specially on
        /// failure.
        /// </summary>
        public static void GS_QUEST_CHALLENGE_REWARD_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_CHALLENGE_REWARD_GET_ACK>();

            try
            {
                var ack = FLATBUFFERS.GS_QUEST_CHALLENGE_REWARD_GET_ACK.GetRootAsGS_QUEST_CHALLENGE_REWARD_GET_ACK(bytebuff);
                // On a nonzero result, -1000 still marks the reward as claimed locally. Result 1
                // (already received) leaves Lock as it is. Every other nonzero code, including
                // -1000, clears QuestsDlg's Lock.
                if (ack.Result != 0)
                {
                    // 1(이미받음) 은 정상케이스
                    if (ack.Result == -1000)
                    {
                        NrTSingleton<QuestManager>.Instance.ChallengeQuestList.Rewarded(ack.QuestKind, ack.RewardLevel);
                    }
                    if (ack.Result == 1)
                    { }
                    else UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root").Lock = false;
                }
                else
                {
                    // The reward is marked before the callback runs, so the callback sees the
                    // claimed state.
                    NrTSingleton<QuestManager>.Instance.ChallengeQuestList.Rewarded(ack.QuestKind, ack.RewardLevel);

                    if (null != NrTSingleton<QuestManager>.Instance.QuestCallback)
                        NrTSingleton<QuestManager>.Instance.QuestCallback();
                    // Fame and gold are server totals, not increments, so they replace the local
                    // values. Gold is narrowed to int.
                    NrTSingleton<User>.Instance.Fame = ack.FameTotal;
                    NrTSingleton<User>.Instance.Gold = (int)ack.GoldTotal;
                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_questreward", AudioManager.ePlayType.FORCE);
                    UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").UpdateData();
                    // Only a visible, existing quest dialog is told which quest was rewarded.
                    if (null != UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg"))
                    {
                        QuestsDlg questsdlg = UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root");
                        if (questsdlg.Visible)
                            questsdlg.AckChallengeQuestRewarded(ack.QuestKind);
                    }
                }
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// 챌린지 퀘스트 노티 값세팅
        /// </summary>
        public static void GS_QUEST_CHALLENGE_VALUE_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is disposed in finally.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_CHALLENGE_VALUE_SET_NFY>();
            try
            {
                var Nfy = FLATBUFFERS.GS_QUEST_CHALLENGE_VALUE_SET_NFY.GetRootAsGS_QUEST_CHALLENGE_VALUE_SET_NFY(bytebuff);
                // The value is written with 0 for the two middle arguments and the reward level
                // narrowed to byte.
                NrTSingleton<QuestManager>.Instance.UpdateChallengeQuest(Nfy.QuestKind, 0, 0, Nfy.Value, (byte)Nfy.RewardLevel);
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// 데일리 퀘스트 노티 값세팅
        /// </summary>
        public static void GS_QUEST_DAILY_VALUE_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is disposed in finally.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_DAILY_VALUE_SET_NFY>();
            try
            {
                var Nfy = FLATBUFFERS.GS_QUEST_DAILY_VALUE_SET_NFY.GetRootAsGS_QUEST_DAILY_VALUE_SET_NFY(bytebuff);
                // Same update path as the daily increase handler, with false as the last argument.
                // RewardLevel is passed uncast here.
                NrTSingleton<QuestManager>.Instance.UpdateDailyQuest(Nfy.QuestKind, 0, 0, Nfy.Value, Nfy.RewardLevel, false);
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// 데일리 퀘스트  증가 노티피케이션
        /// </summary>
        public static void GS_QUEST_DAILY_INCREASECOUNT_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is created before try so NewPacket below can draw from it.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_DAILY_INCREASECOUNT_NFY>();

            try
            {
                // The parsed view is filled into a pooled packet that the finally block releases.
                var nfy = FLATBUFFERS.GS_QUEST_DAILY_INCREASECOUNT_NFY.GetRootAsGS_QUEST_DAILY_INCREASECOUNT_NFY(bytebuff, packetManager.NewPacket());
                // TotalValue is passed, so the increase packet carries the new absolute value, not
                // a delta. It reuses the same call as the value-set handler.
                NrTSingleton<QuestManager>.Instance.UpdateDailyQuest(nfy.QuestKind, 0, 0, nfy.TotalValue, (byte)nfy.RewardLevel, false);
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// 챌린지 퀘스트 카운트 증가 노티피케이션
        /// </summary>
        public static void GS_QUEST_CHALLENGE_INCREASECOUNT_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool is disposed in finally.
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_QUEST_CHALLENGE_INCREASECOUNT_NFY>();

            try
            {
                var nfy = FLATBUFFERS.GS_QUEST_CHALLENGE_INCREASECOUNT_NFY.GetRootAsGS_QUEST_CHALLENGE_INCREASECOUNT_NFY(bytebuff);
                // ValueTotal is an absolute value, so this shares UpdateChallengeQuest with the
                // value-set handler.
                NrTSingleton<QuestManager>.Instance.UpdateChallengeQuest(nfy.QuestKind, 0, 0, nfy.ValueTotal, (byte)nfy.RewardLevel);
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Daily point reward result. On success it records the claim, applies totals and items,
        /// and shows the rewards. On failure it only reports capacity limits.
        /// </summary>
        public static void GS_DAILY_POINT_REWARD_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_DAILY_POINT_REWARD_GET_ACK>();

            try
            {
                // Parsed into a pooled packet, released in finally.
                var ack = FLATBUFFERS.GS_DAILY_POINT_REWARD_GET_ACK.GetRootAsGS_DAILY_POINT_REWARD_GET_ACK(bytebuff, packetManager.NewPacket());
                if (ack.Result == 0)
                {
                    // The claimed level is recorded with the server's UTC time.
                    NrTSingleton<User>.Instance.DPoint.Rewarded(ack.RewardLevel, ack.UTCTime);
                    // Resource totals are applied only when the packet carries them. Gold is
                    // narrowed to int.
                    if (ack.AssetTotal != null)
                    {
                        NrTSingleton<User>.Instance.Food = ack.AssetTotal.Food;
                        NrTSingleton<User>.Instance.Oil = ack.AssetTotal.Oil;
                        NrTSingleton<User>.Instance.Iron = ack.AssetTotal.Iron;
                        NrTSingleton<User>.Instance.Silver = ack.AssetTotal.Silver;
                        NrTSingleton<User>.Instance.Gold = (int)ack.AssetTotal.Gold;
                    }
                    // Items are added with AddItemNum as increments here, unlike the story
                    // handler, which sets totals. Null entries are skipped.
                    for (int i = 0; i < ack.ItemAddLength; i++)
                    {
                        var item = ack.GetItemAdd(i);
                        if (item != null)
                        {
                            NrTSingleton<Inventory>.Instance.AddItemNum(item.ItemKind, item.ItemNum);
                        }
                    }

                    // A second pass over the same list builds the popup entries, again skipping
                    // nulls.
                    List<Item> items = new List<Item>();
                    for (int i = 0; i < ack.ItemAddLength; i++)
                    {
                        var item = ack.GetItemAdd(i);
                        if (item != null)
                        {
                            items.Add(new Item(item.ItemKind, item.ItemNum));
                        }
                    }

                    // Only positive resource gains are shown, each narrowed to int. Silver is
                    // listed under the CRYSTAL type, and gold is not listed.
                    if (ack.AssetAdd.Food > 0)
                    {
                        items.Add(new Item((int)GameDefine.eRESOURCE_TYPE.FOOD, (int)ack.AssetAdd.Food));
                    }
                    if (ack.AssetAdd.Oil > 0)
                    {
                        items.Add(new Item((int)GameDefine.eRESOURCE_TYPE.OIL, (int)ack.AssetAdd.Oil));
                    }
                    if (ack.AssetAdd.Iron > 0)
                    {
                        items.Add(new Item((int)GameDefine.eRESOURCE_TYPE.IRON, (int)ack.AssetAdd.Iron));
                    }
                    if (ack.AssetAdd.Silver > 0)
                    {
                        items.Add(new Item((int)GameDefine.eRESOURCE_TYPE.CRYSTAL, (int)ack.AssetAdd.Silver));
                    }

                    var header = string.Empty;
                    // The generic completion alarm is shown before the reward list is filled.
                    PopUpAlarmDlg.SetPoupAlramDlg(
                        NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_COMPLET")
                        , null, UICom_AlarmInfo.ALARM_TYPE.NONE);
                    // An existing reward popup is reused; otherwise it is requested with
                    // GetUIForm.
                    PopUpQuestRewardDlg pop_dlg = UIFormManager.Instance.FindUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg");
                    if (pop_dlg == null)
                    {
                        pop_dlg = UIFormManager.Instance.GetUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg", "UI Root");
                    }
                    if (pop_dlg != null)
                    {
                        // Only kinds found in ItemInfo are added to the popup, so unknown kinds
                        // are silently dropped.
                        for (int i = 0; i < items.Count; i++)
                        {
                            var itemInfoData = Datas.ItemInfo.Find(items[i].kind);
                            if (itemInfoData != null)
                            {
                                header += string.Format("QuestKind : <color=cyan>{0}</color> \n", items[i].kind);
                                pop_dlg.AddRewardListByItemKind(items[i].kind, items[i].num);
                            }
                        }
                    }

                    // A visible quest dialog is told which daily point level was claimed.
                    QuestsDlg questsdlg = UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg");
                    if (questsdlg != null && questsdlg.Visible)
                        questsdlg.DailyPointRewarded(ack.RewardLevel);
                }
                else
                {
                    // Only the four capacity-full codes show a dialog; any other failure is
                    // silent.
                    if (ack.Result == (int)eRESULT.RES_FAIL_RSC_CAPACITY_FULL_FOOD ||
                            ack.Result == (int)eRESULT.RES_FAIL_RSC_CAPACITY_FULL_OIL ||
                            ack.Result == (int)eRESULT.RES_FAIL_RSC_CAPACITY_FULL_IRON ||
                            ack.Result == (int)eRESULT.RES_FAIL_RSC_CAPACITY_FULL_SILVER)
                  {
                      MessageBoxDlg.Open_ResourceCapacityLimit();
                  }
                }
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Event reward notification. It sets inventory counts for each reward item, then shows a
        /// popup chosen by PktType and refreshes the item dialog.
        /// </summary>
        public static void GS_EVENT_REWARD_GET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_EVENT_REWARD_GET_NFY>();

            try
            {
                var nfy = FLATBUFFERS.GS_EVENT_REWARD_GET_NFY.GetRootAsGS_EVENT_REWARD_GET_NFY(bytebuff);

                StringBuilder ats = new StringBuilder();
                Dictionary<int, int> excludes = new Dictionary<int, int>();
                for (int i = 0; i < nfy.RewardItemsLength; i++)
                {
                    var item = nfy.GetRewardItems(i);
                    // Entries with ItemKind 0 are skipped and leave the inventory unchanged.
                    if (item.ItemKind == 0) continue;

                    var old = NrTSingleton<Inventory>.Instance.GetItemNum(item.ItemKind);
                    int diff = item.ItemNum - old;
                    if (diff > 0)
                    {
                        int value = 0;
                        excludes.TryGetValue(item.ItemKind, out value);
                        if (value == 0)
                        {
                            excludes.Add(item.ItemKind, diff);
                        }
                        else
                        {
                            excludes[item.ItemKind] = value + diff;
                        }
                    }
                    // The count is set to the packet's total, not incremented.
                    NrTSingleton<Inventory>.Instance.SetItemNum(item.ItemKind, item.ItemNum);
                }
                // For PktType 0 the message lists UIFormManager.battleRewardBk, not this packet's
                // items. Each entry found in ItemInfo adds one formatted line, and the popup opens
                // only if some text was added.
                if (nfy.PktType == 0)
                {
                    foreach (KeyValuePair<int, int> top_item in UIFormManager.Instance.battleRewardBk)
                    {
                        Datas.ItemInfoData itemdata = Datas.ItemInfo.Find(top_item.Key);
                        if (itemdata != null)
                        {
                            ats.AppendFormat(NTextManager.Instance.GetText("UI_EVENT_GET_REWARD_MESSAGE"), NTextManager.Instance.GetText(itemdata.Name), top_item.Value);
                        }
                    }

                    if (ats.Length > 0)
                    {
                        var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        dlg.Set(ats.ToString());
                    }
                }
                else if (nfy.PktType == 1)//자원 받아오는 창
                {
                    // For PktType 1 a fixed reward message is shown. Any other PktType shows no
                    // popup.
                    var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(NTextManager.Instance.GetText("UI_COMMON_GET_REWARD_MESSAGE"));
                }
                // The item dialog is refreshed only if it exists and is visible.
                if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                {
                    MainItemDlg main_item_dlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                    if (main_item_dlg != null && main_item_dlg.Visible)
                        main_item_dlg.AckAddItem();
                }
            }
            finally
            {
                packetManager.Dispose();
            }
        }

        /// <summary>
        /// Shop list result. It stores the list in User.BlackMarket and opens or refreshes the
        /// market dialog only when DelegationShop.uiOpenTrigger is set.
        /// </summary>
        public static void GS_TDSHOP_LIST_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            var packetManager = new FlatBuffers.PacketPool<FLATBUFFERS.GS_TDSHOP_LIST_GET_ACK>();

            try
            {
                var ack = FLATBUFFERS.GS_TDSHOP_LIST_GET_ACK.GetRootAsGS_TDSHOP_LIST_GET_ACK(bytebuff);
                // A nonzero result leaves the stored list and any open dialog unchanged.
                if (ack.Result == 0)
                {
                    NrTSingleton<User>.Instance.BlackMarket.Set(ack);
                    // The trigger is cleared at once, so later list acks only update data until
                    // something sets it again.
                    if(DelegationShop.uiOpenTrigger)
                    {
                        DelegationShop.uiOpenTrigger = false;
                        BlackMarketDlg dlg = UIFormManager.Instance.FindUIForm<BlackMarketDlg>("BlackMarketDlg");
                        if (dlg != null)
                        {
                            BlackMarketDlg t_market_dlg = UIFormManager.Instance.GetUIForm<BlackMarketDlg>("BlackMarketDlg", "UI Root");
                            // An existing dialog is refreshed if visible, or opened if hidden.
                            // UpdateNPC runs in both cases.
                            if (t_market_dlg.Visible == true){
                                t_market_dlg.Refresh();
                                t_market_dlg.UpdateNPC();
                            }
                            else{
                                t_market_dlg.Open();
                                t_market_dlg.UpdateNPC();
                            }
                        }
                        else{
                            ChatSystemDlg chatdlg = UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg");
                            // This relies on the dialog type's implicit bool test. The chat dialog
                            // is closed before the market opens.
                            if (chatdlg)
                            {
                                chatdlg.Close();
                            }
                            BlackMarketDlg t_market_dlg = UIFormManager.Instance.GetUIForm<BlackMarketDlg>("BlackMarketDlg", "UI Root");
                            t_market_dlg.Open();
                            t_market_dlg.UpdateNPC();
                        }
                    }
                }
            }
            finally
            {
                packetManager.Dispose();
            }
        }
    }
}
