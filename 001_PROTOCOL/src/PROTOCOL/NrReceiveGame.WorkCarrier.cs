/*
 * Handlers for game-server packets that arrive as FlatBuffers byte buffers. Each one parses its
 * root table inside a PacketPool using block and copies the results into shared singletons (User,
 * Inventory, Territory, ActiveSkillManager). It then refreshes whichever dialogs, headups or
 * territory objects exist for the current stage. Some handlers send follow-up requests through
 * NFlatBufferBuilder.SendBytes, and one passes its nested payload straight on to
 * GS_COMMAND_CARRIER_ACK. The singletons are the only state the handlers share, so later handlers
 * see values that earlier ones overwrote.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.COMMON;
using ValtaNix;
using Datas;
using Transform = UnityEngine.Transform;
using Random = UnityEngine.Random;
using UNIT_INFO = PROTOCOL.COMMON.UNIT_INFO;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {

        #region 유저 정보
        /// <summary>
        /// Stores the limit-count entry on User, then branches on CountType. Type 2 can hide the
        /// headup of building kind 18, type 3 re-requests hospital data and can hide the headup of
        /// kind 19, and type 6 re-requests carrier hospital data. Other types are only stored.
        /// Example: CountType 3 with CurCount 2 sends GS_HOSPITAL_GET_REQ, and in TerritoryStage
        /// hides the kind-19 headup if that building has workInfo.
        /// </summary>
        public static void GS_USER_LIMIT_COUNT_SET_ACK(ByteBuffer bytebuff)
        {
            // Disposing the pool ends this block on every return path, including the early ones.
            // All packet fields are read inside it through the pooled packet.
            using (FlatBuffers.PacketPool<GS_USER_LIMIT_COUNT_SET_ACK> _ = new PacketPool<GS_USER_LIMIT_COUNT_SET_ACK>())
            {
                var _GS_USER_LIMIT_COUNT_SET_ACK = PROTOCOL.FLATBUFFERS.GS_USER_LIMIT_COUNT_SET_ACK.GetRootAsGS_USER_LIMIT_COUNT_SET_ACK(bytebuff, _.NewPacket());
                var limitCount = _GS_USER_LIMIT_COUNT_SET_ACK.UserLimitCount;
                // A missing UserLimitCount table ends the handler before anything is stored.
                if (limitCount == null)
                {
                    return;
                }
                // The value is stored before the controller check, so User keeps it even when
                // TerritoryController.Instance is null and every UI step below is skipped.
                NrTSingleton<User>.Instance.SetUserLimitCountInfo(limitCount);
                if (TerritoryController.Instance == null)
                {
                    return;
                }
                if(limitCount.CountType == 2)
                {
                    // A null current state is handled like TerritoryStage. Any other state skips
                    // the headup change.
                    if (GameMain.Instance.GetCurCoState() == null || GameMain.Instance.GetCurCoState().GetType() == typeof(TerritoryStage))
                    {
                        TerritoryBuildingController _controller = TerritoryController.Instance.GetBuildingController_ByKind(18);
                        if (_controller == null)
                        {
                            return;
                        }
                        // The headup is hidden only when CurCount is 1 or more. At 0 nothing is
                        // changed, and the headup is not shown again either.
                        if (limitCount.CurCount >= 1)
                        {
                            _controller.ShowHeadupDlg(false);
                        }
                    }
                }
                else if(limitCount.CountType == 3)
                {
                    // The hospital request is sent before the stage and controller checks below,
                    // so it still goes out when those checks return early.
                    if (limitCount.CurCount >= 1)
                    {
                        // The request body is built inside a delegate that is handed to SendBytes
                        // with the user's UID, rather than being built here.
                        System.Func<object> GetDataForHospital = () =>
                        {
                            var result = GS_HOSPITAL_GET_REQ.CreateGS_HOSPITAL_GET_REQ(NFlatBufferBuilder.FBB,
                                NrTSingleton<User>.Instance.UID);
                            return result;
                        };

                        NFlatBufferBuilder.SendBytes<GS_HOSPITAL_GET_REQ>(
                            ePACKET_ID.GS_HOSPITAL_GET_REQ,
                            ePACKET_ID.GS_HOSPITAL_GET_REQ,
                            GetDataForHospital);
                        
                    }

                    if (GameMain.Instance.GetCurCoState() == null || GameMain.Instance.GetCurCoState().GetType() == typeof(TerritoryStage))
                    {
                        TerritoryBuildingController _controller = TerritoryController.Instance.GetBuildingController_ByKind(19);
                        if (_controller == null)
                        {
                            return;
                        }
                        // The controller must also have BuildingData with a non-null workInfo. If
                        // either is null, the handler ends without touching the headup.
                        if (_controller.BuildingData == null || _controller.BuildingData.workInfo == null)
                        {
                            return;
                        }
                        if (limitCount.CurCount >= 1)
                        {
                            _controller.ShowHeadupDlg(false);
                        }
                    }
                }
                else if (limitCount.CountType == 6)
                {
                   // For type 6 only the carrier hospital request is sent, using the user's UID
                   // and CARRIERID. No headup is changed.
                   if(limitCount.CurCount >= 1)
                    {
                        System.Func<object> GetDataForCarrierHospital = () =>
                        {
                            var result = GS_CARRIER_HOSPITAL_GET_REQ.CreateGS_CARRIER_HOSPITAL_GET_REQ(NFlatBufferBuilder.FBB,
                                NrTSingleton<User>.Instance.UID,
                                NrTSingleton<User>.Instance.CARRIERID);
                            return result;
                        };

                        NFlatBufferBuilder.SendBytes<GS_CARRIER_HOSPITAL_GET_REQ>(
                            ePACKET_ID.GS_CARRIER_HOSPITAL_GET_REQ,
                            ePACKET_ID.GS_CARRIER_HOSPITAL_GET_REQ,
                            GetDataForCarrierHospital);
                    }
                }
            }
        }
        /// <summary>
        /// Any positive IsReadTutoIntro marks the intro tutorial as read. Zero or a negative value
        /// marks it as unread.
        /// </summary>
        public static void GS_USER_TUTORIAL_SET_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_USER_TUTORIAL_SET_ACK> _ = new PacketPool<GS_USER_TUTORIAL_SET_ACK>())
            {
                var _GS_USER_TUTORIAL_SET_ACK = PROTOCOL.FLATBUFFERS.GS_USER_TUTORIAL_SET_ACK.GetRootAsGS_USER_TUTORIAL_SET_ACK(bytebuff, _.NewPacket());
                NrTSingleton<User>.Instance.isReadTuto_Intro = _GS_USER_TUTORIAL_SET_ACK.IsReadTutoIntro > 0;
            }
        }

        /// <summary>
        /// The five resource fields are overwritten with the server's absolute totals, not adjusted
        /// by a delta. The resource UI is refreshed, food consumption is enabled, and the starving
        /// state of building kind 25 is then set from the new food value.
        /// </summary>
        public static void GS_USER_UNIT_CONSUME_RESOURCE_NFY(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_USER_UNIT_CONSUME_RESOURCE_NFY> _ = new FlatBuffers.PacketPool<GS_USER_UNIT_CONSUME_RESOURCE_NFY>())
            {
                var _GS_USER_UNIT_CONSUME_RESOURCE_NFY = PROTOCOL.FLATBUFFERS.GS_USER_UNIT_CONSUME_RESOURCE_NFY.GetRootAsGS_USER_UNIT_CONSUME_RESOURCE_NFY(bytebuff);

                NrTSingleton<User>.Instance.Food = _GS_USER_UNIT_CONSUME_RESOURCE_NFY.AssetTotal.Food;
                NrTSingleton<User>.Instance.Oil = _GS_USER_UNIT_CONSUME_RESOURCE_NFY.AssetTotal.Oil;
                NrTSingleton<User>.Instance.Iron = _GS_USER_UNIT_CONSUME_RESOURCE_NFY.AssetTotal.Iron;
                NrTSingleton<User>.Instance.Silver = _GS_USER_UNIT_CONSUME_RESOURCE_NFY.AssetTotal.Silver;
                // Gold is narrowed to int by an explicit cast. In an unchecked context, a larger
                // server value keeps only its low 32 bits.
                NrTSingleton<User>.Instance.Gold = (int)_GS_USER_UNIT_CONSUME_RESOURCE_NFY.AssetTotal.Gold;

                PublicUIMethod.UpdateResources();

                NrTSingleton<User>.Instance.enableConsumeFood = true;

                if (TerritoryController.Instance != null)
                {
                    // 군수급식소 비활성화
                    TerritoryBuildingController _controller = TerritoryController.Instance.GetBuildingController_ByKind(25);
                    if (_controller != null)
                    {
                        // The starving state is switched on only when Food is exactly 0. Any
                        // positive amount switches it off.
                        _controller.OnStarving(NrTSingleton<User>.Instance.Food == 0);
                    }
                }
            }
        }
        #endregion

        #region 소유 아이템 정보
        /// <summary>
        /// Treats the packet as a full inventory snapshot. The inventory is cleared first, so any
        /// kind not listed afterwards is gone, and Num equal to 0 leaves it empty. The loop bound
        /// comes from the Num field, not from a vector length.
        /// </summary>
        public static void GS_USERITEM_NFY(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_USERITEM_NFY> _ = new PacketPool<GS_USERITEM_NFY>())
            {
                var _GS_USERITEM_NFY = PROTOCOL.FLATBUFFERS.GS_USERITEM_NFY.GetRootAsGS_USERITEM_NFY(bytebuff, _.NewPacket());
                NrTSingleton<Inventory>.Instance.AllClear();
                for (int i = 0; i < _GS_USERITEM_NFY.Num; i++)
                {
                    var NrItem = _GS_USERITEM_NFY.GetItemInfo(i);
                    // Every item is still passed to SetItem, whether or not a toast was logged for
                    // it.
                    if (NrItem.ItemKind < 1000)                   // 아이템용 토스트만 셋팅하기 위해
                        NrTSingleton<Inventory>.Instance.LogToast(NrItem.ItemKind, NrItem.ItemNum, "GS_USERITEM_NFY");
                    NrTSingleton<Inventory>.Instance.SetItem(NrItem.ItemKind, NrItem.ItemNum);
                }
            }
        }
        #endregion

        #region 유저 액티브 버프
        /// <summary>
        /// A non-success result leaves the buff in place. Success removes the buff for SkillKind
        /// from ActiveSkillManager.
        /// </summary>
        public static void GS_WORK_ACTIVE_SKILL_COMPLETE_NFY(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_WORK_ACTIVE_SKILL_COMPLETE_NFY> _ = new PacketPool<GS_WORK_ACTIVE_SKILL_COMPLETE_NFY>())
            {
                var _GS_WORK_ACTIVE_SKILL_COMPLETE_NFY = PROTOCOL.FLATBUFFERS.GS_WORK_ACTIVE_SKILL_COMPLETE_NFY.GetRootAsGS_WORK_ACTIVE_SKILL_COMPLETE_NFY(bytebuff);
                if (_GS_WORK_ACTIVE_SKILL_COMPLETE_NFY.Result != (short)ePACKET_RESULT.GAME_SUCCESS)
                {
                    return;
                }
                NrTSingleton<ActiveSkillManager>.Instance.RemoveBuff(_GS_WORK_ACTIVE_SKILL_COMPLETE_NFY.SkillKind);
            }
        }
        #endregion

        #region 유닛 생산
        /// <summary>
        /// Applies instant gold training. Non-success results are ignored without a message. On
        /// success it shows a completion alarm if ArmyInfo knows the unit, adds UnitCount to the
        /// territory unit count and notifies the barrack dialog and the tutorial. It then sets the
        /// item count and overwrites all resources.
        /// </summary>
        public static void GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK> _ = new PacketPool<GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK>())
            {
                var _GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK = PROTOCOL.FLATBUFFERS.GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.GetRootAsGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(bytebuff);
                if (_GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.Result == (short)ePACKET_RESULT.GAME_SUCCESS)
                {
                    ArmyInfoData unitData = Datas.ArmyInfo.Find(_GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.UnitKind);
                    if (unitData != null)
                    {
                        string msg = string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_TRAIN_FORMAT"), NTextManager.Instance.GetText(unitData.Name));
                        PublicUIMethod.SetPopUpAlarmMsg(msg);
                    }
                    // The new count is the existing count plus UnitCount. Example: 10 held and 5
                    // trained gives 15; with no existing unit info the base is 0, so the result is
                    // 5.
                    int beforeCount = 0;
                    UNIT_INFO unitInfo = NrTSingleton<Territory>.Instance.GetUnitData(_GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.UnitKind);
                    if (unitInfo != null)
                    {
                        beforeCount = unitInfo.i32Cnt;
                    }
                    NrTSingleton<Territory>.Instance.UpdateUnitInfo(_GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.UnitKind, beforeCount + _GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.UnitCount);
                    // The unit data is read again after the update, and beforeCount becomes the
                    // difference. With the numbers above that is 15 - 10 = 5.
                    unitInfo = NrTSingleton<Territory>.Instance.GetUnitData(_GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.UnitKind);
                    beforeCount = unitInfo.i32Cnt - beforeCount;
                    // The barrack dialog is looked up by its type name and is notified only if it
                    // exists.
                    if (null != UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name))
                    {
                        UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name).ProduceComplete();
                    }
                    NrTSingleton<TutorialManager>.Instance.OnArmyComplete(_GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.UnitKind);

                    NrTSingleton<Inventory>.Instance.SetItem(_GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.ItemKind, _GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.ItemCount);

                    // Resources are replaced with the server's post-purchase totals, and the UI is
                    // refreshed afterwards.
                    NrTSingleton<User>.Instance.Food = _GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.Food;
                    NrTSingleton<User>.Instance.Oil = _GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.Oil;
                    NrTSingleton<User>.Instance.Iron = _GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.Iron;
                    NrTSingleton<User>.Instance.Silver = _GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.Silver;
                    NrTSingleton<User>.Instance.Gold = (int)_GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.Gold;

                    PublicUIMethod.UpdateResources();
                }
            }
        }
        #endregion

        #region 소집가속
        /// <summary>
        /// Handles the rally acceleration result. On success the leader's own inventory or gold and
        /// the shortened-time dialog are updated, then for every recipient the detail dialog, the
        /// ship group time and the field work UI are refreshed. ASSEMBLE_NOT_FOUND shows an error
        /// popup to the leader only. Any other result is ignored.
        /// </summary>
        public static void GS_WORK_ASSEMBLE_ACCELERATION_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_WORK_ASSEMBLE_ACCELERATION_ACK> _ = new PacketPool<GS_WORK_ASSEMBLE_ACCELERATION_ACK>())
            {
                var _GS_WORK_ASSEMBLE_ACCELERATION_ACK = PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_ACK.GetRootAsGS_WORK_ASSEMBLE_ACCELERATION_ACK(bytebuff);

                switch (_GS_WORK_ASSEMBLE_ACCELERATION_ACK.Result)
                {
                    case (short)ePACKET_RESULT.GAME_SUCCESS:
                        // Only the rally leader paid for the speed-up, so only the leader's
                        // inventory, gold and dialog are touched.
                        if (_GS_WORK_ASSEMBLE_ACCELERATION_ACK.LeaderID == NrTSingleton<User>.Instance.UID)
                        {
                            // 아이템을 사용한경우 인벤토리 변경
                            if (_GS_WORK_ASSEMBLE_ACCELERATION_ACK.ItemKind > 0 && _GS_WORK_ASSEMBLE_ACCELERATION_ACK.ItemCount > 0)
                            {
                                // The item count is reduced locally to current minus ItemCount,
                                // with no clamp at zero. Example: 5 held and 2 used leaves 3.
                                NrTSingleton<Inventory>.Instance.SetItemNum(_GS_WORK_ASSEMBLE_ACCELERATION_ACK.ItemKind, NrTSingleton<Inventory>.Instance.GetItemKindNum(_GS_WORK_ASSEMBLE_ACCELERATION_ACK.ItemKind) - _GS_WORK_ASSEMBLE_ACCELERATION_ACK.ItemCount);
                            }
                            // 연맹코인을 사용한 경우
                            else
                            {
                                // Taken when ItemKind or ItemCount is not positive. Gold is
                                // replaced with the packet's total instead of being reduced here.
                                NrTSingleton<User>.Instance.Gold = (int)_GS_WORK_ASSEMBLE_ACCELERATION_ACK.Gold;
                                PublicUIMethod.UpdateResources();
                            }

                            // The dialog is refreshed only when it is found and visible, using the
                            // packet's rally, leader and time values.
                            if (null != UIFormManager.Instance.FindUIForm<AssembleTimeShortened>("AssembleTimeShortened"))
                            {
                                AssembleTimeShortened aclickDlg = UIFormManager.Instance.GetUIForm<AssembleTimeShortened>("AssembleTimeShortened", "UI Root");
                                if (aclickDlg && aclickDlg.Visible)
                                {
                                    aclickDlg.SetInfo(_GS_WORK_ASSEMBLE_ACCELERATION_ACK.RallyID, 
                                        _GS_WORK_ASSEMBLE_ACCELERATION_ACK.LeaderID,
                                        _GS_WORK_ASSEMBLE_ACCELERATION_ACK.StartTime,
                                        _GS_WORK_ASSEMBLE_ACCELERATION_ACK.CompleteTime);
                                    aclickDlg.ShowAssembleTimeShortenedItemInfo();
                                }
                            }
                        }

                        // Runs for every recipient, not only the leader, so other rally members
                        // see the new start and complete times.
                        if (null != UIFormManager.Instance.FindUIForm<AssembleDetailDlg_new>(string.Empty))
                        {
                            AssembleDetailDlg_new assembleDetailDlg = UIFormManager.Instance.GetUIForm<AssembleDetailDlg_new>();
                            if (assembleDetailDlg && assembleDetailDlg.Visible)
                            {
                                assembleDetailDlg.SetAssembleAccelAfterTime(_GS_WORK_ASSEMBLE_ACCELERATION_ACK.RallyID,
                                    _GS_WORK_ASSEMBLE_ACCELERATION_ACK.StartTime,
                                    _GS_WORK_ASSEMBLE_ACCELERATION_ACK.CompleteTime);
                            }
                        }

                        // The completion time of the ship group is updated only when ShipGroupID
                        // is positive.
                        if(_GS_WORK_ASSEMBLE_ACCELERATION_ACK.ShipGroupID > 0)
                        {
                            NrTSingleton<Territory>.Instance.UpdateCompleteTime(_GS_WORK_ASSEMBLE_ACCELERATION_ACK.ShipGroupID,
                                    _GS_WORK_ASSEMBLE_ACCELERATION_ACK.CompleteTime);
                        }

                        // Called on every success, whatever branches ran above.
                        NrTSingleton<Territory>.Instance.FieldWorkStateShowUI(false);
                        break;
                    case (short)ePACKET_RESULT.ASSEMBLE_NOT_FOUND:
                        if (_GS_WORK_ASSEMBLE_ACCELERATION_ACK.LeaderID == NrTSingleton<User>.Instance.UID)
                        {
                            // Only the leader sees the not-found popup; other members get no
                            // feedback.
                            PopUpAlarmDlg _popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                            _popup.Set(NTextManager.Instance.GetText("ASSEMBLE_SPEEDUP_ERROR"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }
                        break;
                }
            }
        }
        #endregion

        #region 운송선 완료 처리
        /// <summary>
        /// Resets the completed carrier and rebuilds it from the packet, then updates User's
        /// carrier list. In TerritoryStage it also refreshes the carrier's controller and territory
        /// object. Finally it opens the carrier level-up dialog with this carrier selected. An
        /// unknown CarrierID ends the handler before any change.
        /// </summary>
        public static void GS_WORK_CARRIER_COMPLETE_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_WORK_CARRIER_COMPLETE_ACK> _ = new PacketPool<GS_WORK_CARRIER_COMPLETE_ACK>())
            {
                var _GS_WORK_CARRIER_COMPLETE_ACK = PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_COMPLETE_ACK.GetRootAsGS_WORK_CARRIER_COMPLETE_ACK(bytebuff, _.NewPacket());
                
                Carrier carrier =  NrTSingleton<User>.Instance.GetCarrierInfo(_GS_WORK_CARRIER_COMPLETE_ACK.CarrierID);
                if(carrier == null)
                {
                    return;
                }

                // Removes the pending work reward for this WorkID so it no longer waits to be
                // claimed.
                if (NrTSingleton<Territory>.Instance != null)
                {
                    NrTSingleton<Territory>.Instance.RemoveWorkRewardStandby(_GS_WORK_CARRIER_COMPLETE_ACK.WorkID);
                }

                // The carrier is reset before its info is set. The status argument below is read
                // afterwards, so it is whatever InitCarrierDataInfo leaves in m_iCarrierStatus.
                carrier.InitCarrierDataInfo();

                // CarrierDurability fills two arguments, so both stored durability values come out
                // equal. This matches the controller fields assigned below.
                carrier.SetCarrierInfo(_GS_WORK_CARRIER_COMPLETE_ACK.CarrierID,
                    _GS_WORK_CARRIER_COMPLETE_ACK.CarrierKind,
                    _GS_WORK_CARRIER_COMPLETE_ACK.CarrierDurability,
                    _GS_WORK_CARRIER_COMPLETE_ACK.CarrierDurability,
                    carrier.m_iCarrierStatus,
                    0,
                    _GS_WORK_CARRIER_COMPLETE_ACK.CarrierLevel);

                NrTSingleton<User>.Instance.AddCarrierInfo(carrier);

                NrTSingleton<User>.Instance.AllCarrierDataUpdate();
                
                // Only TerritoryStage, matched by exact string, gets the visual refresh. Other
                // stages skip straight to the dialog.
                if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                {
                    TerritoryCarrierController controller = TerritoryController.Instance.GetCarrierController(_GS_WORK_CARRIER_COMPLETE_ACK.CarrierID);
                    if (controller != null)
                    {
                        controller.ObjectData.carrierMaxRepairDurability = _GS_WORK_CARRIER_COMPLETE_ACK.CarrierDurability;
                        controller.ObjectData.carrierKind = _GS_WORK_CARRIER_COMPLETE_ACK.CarrierKind;
                        controller.ObjectData.carrierDurability = _GS_WORK_CARRIER_COMPLETE_ACK.CarrierDurability;
                        controller.ObjectData.carrierLevel = _GS_WORK_CARRIER_COMPLETE_ACK.CarrierLevel;
                        controller.InitHeadup();
                        // All territory carriers are cleared before this carrier is rebuilt. After
                        // the refresh, the territory holds the object made from this carrier.
                        NrTSingleton<Territory>.Instance.ClearTerritorryCarrier();
                        NrTSingleton<Territory>.Instance.MakeTerritoryCarrier(carrier, true);
                        controller.ShowHeadupDlg();
                    }
                }

                // Opened with this carrier selected whenever GetUIForm returns a form, whatever
                // the current stage.
                CarrierLevelUpDlg levelupDlg = UIFormManager.Instance.GetUIForm<CarrierLevelUpDlg>("CarrierLevelUpDlg", "UI Root");
                if(levelupDlg != null)
                {
                    levelupDlg.SetSelectCarrier(_GS_WORK_CARRIER_COMPLETE_ACK.CarrierID);
                    levelupDlg.Open();
                }
            }
        }
        #endregion

        #region 운송선 치료소(야전병원) 치료 완료 처리
        public static void GS_WORK_CARRIER_HOSPITAL_COMPLETE_ACK(ByteBuffer bytebuff)
        {

        }      
        #endregion

        #region 운송선 치료소(야전병원) 치료 버튼 눌렀을 때
        /// <summary>
        /// Contains no logic of its own. The nested Data buffer is handed to
        /// GS_COMMAND_CARRIER_ACK, which does all the processing.
        /// </summary>
        public static void GS_WORK_CARRIER_HOSPITAL_SET_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_WORK_CARRIER_HOSPITAL_SET_ACK> _ = new PacketPool<GS_WORK_CARRIER_HOSPITAL_SET_ACK>())
            {
                var result = PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_ACK.GetRootAsGS_WORK_CARRIER_HOSPITAL_SET_ACK(bytebuff, _.NewPacket());
                                
                NrReceiveGame.GS_COMMAND_CARRIER_ACK(result.Data);
            }
        }
                #endregion

        #region 운송선 치료소(야전병원) 치료 완료 NFY
        /// <summary>
        /// Applies the end of a carrier hospital cure. It copies the carrier's freight entries,
        /// completes each cured unit in the hospital, and adds those units to the territory when
        /// the user's own carrier has status 0. It then drops the finished work and refreshes the
        /// stage-specific UI. A missing user, carrier or hospital ends the handler before any
        /// change.
        /// </summary>
        public static void GS_WORK_CARRIER_HOSPITAL_COMPLETE_NFY(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_WORK_CARRIER_HOSPITAL_COMPLETE_NFY> _ = new PacketPool<GS_WORK_CARRIER_HOSPITAL_COMPLETE_NFY>())
            {
                var result = PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_COMPLETE_NFY.GetRootAsGS_WORK_CARRIER_HOSPITAL_COMPLETE_NFY(bytebuff, _.NewPacket());
                
                if(NrTSingleton<User>.Instance == null)
                {
                    return;
                }
                Carrier _carrier = NrTSingleton<User>.Instance.GetCarrierInfo(result.CarrierID);
                if(_carrier == null)
                {
                    return;
                }

                Hospital _hospital = _carrier.carrierHospital;
                if (_hospital == null)
                {
                    return;
                }

                // 수송기가 보유한 물품 정보
                for(int i = 0; i < result.CarrierUnitVectorLength; i++)
                {
                    // A new freight object is made for each entry, so each SetCarrierFreightInfo
                    // call receives its own instance.
                    CARRIER_FREIGHT_INFO _freightInfo = new CARRIER_FREIGHT_INFO();

                    var _carrierFreight = result.GetCarrierUnitVector(i);
                    _freightInfo.carrierID = _carrierFreight.CarrierID;
                    _freightInfo.freightType = _carrierFreight.FreightType;
                    _freightInfo.freightKind = _carrierFreight.FreightKind;
                    _freightInfo.curLodage = _carrierFreight.CurLodage;
                    _freightInfo.maxLodage = _carrierFreight.MaxLodage;

                    _carrier.SetCarrierFreightInfo(_freightInfo);
                }

                // 치료가 완료된 유닛 
                for(int i = 0; i < result.UnitVectorLength; i++)
                {
                    var _unit = result.GetUnitVector(i);
                    // Cures are completed in the hospital for every unit kind, whatever the status
                    // checked below.
                    _hospital.CompleteCure(_unit.UnitKind, _unit.UnitCount);

                    // 눈으로 보이는 물리적인 수송기는 적을 따로 해줘야함
                    if(NrTSingleton<User>.Instance.GetCarrierInfoMySelf().m_iCarrierStatus == 0)
                    {
                        UNIT_INFO _unitInfo = NrTSingleton<Territory>.Instance.GetUnitData(_unit.UnitKind);
                        // Example: 20 held plus 4 cured gives 24. Without existing unit info the
                        // base is 0, so the result is 4.
                        Int32 _num = (_unitInfo != null ? _unitInfo.i32Cnt : 0) + _unit.UnitCount;
                        if (TerritoryController.Instance != null)
                            TerritoryController.Instance.StopVehicleAnimation();                // 유닛 프리팹을 안없애기 위해 에니메이션 리셋을 해줌

                        NrTSingleton<Territory>.Instance.UpdateUnitInfo(_unit.UnitKind, _num);      // 보유현황 업데이트
                        NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle(_unit.UnitKind);    // 비주얼 업데이트
                    }
                }

                // Only a positive WorkID is removed, and it is taken out of the reward-standby,
                // work-data and instant-work records.
                if (result.WorkID > 0)
                {
                    NrTSingleton<Territory>.Instance.RemoveWorkRewardStandby(result.WorkID);
                    NrTSingleton<Territory>.Instance.RemoveWorkData(result.WorkID);
                    NrTSingleton<Territory>.Instance.RemoveWorkInstant(result.WorkID);
                }

                // UI 업데이트
                // 대상의 스테이지에 따라 UI가 다를 수 있음. ex) 필드에 치료소 정보 창, 본부에는 치료소 헤드업 등..
                if (GameMain.Instance.mainStage.Equals("FieldStage"))
                {
                    CarrierHospitalDlg hospitalDlg = UIFormManager.Instance.FindUIForm<CarrierHospitalDlg>(string.Empty);
                    if (null != hospitalDlg && hospitalDlg.Visible)
                    {
                        hospitalDlg.UpdateGridItem();
                    }

                    // 필드 HUD 좌표 간쑤 갱신
                    MainFieldSelectDlg selecDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                    if(null != selecDlg)
                    {
                        // The carrier selector is fetched by the Selector.Carrier index cast to
                        // int and is refreshed only if present.
                        MainFieldSelector_Carrier carrierSelector = selecDlg.GetFieldSelector<MainFieldSelector_Carrier>((int)MainFieldSelectDlg.Selector.Carrier);
                        if(carrierSelector != null)
                        {
                            carrierSelector.CarrierHeadupUpdate(true);
                        }
                    }
                }
                else
                {
                    // Every work record targeting this carrier is checked. Only records with the
                    // CARRIER_ARMY_REPAIR command refresh the controller's upgrade state and
                    // headup.
                    List<WORK_INFO> _listWork = NrTSingleton<Territory>.Instance.GetWorkInfoListByTargetIDX(result.CarrierID);
                    foreach(var _work in _listWork)
                    {
                        TerritoryCarrierController controller = TerritoryController.Instance.GetCarrierController(result.CarrierID);
                        // The controller check uses Unity's object truth test, so a destroyed
                        // controller counts as absent.
                        if (controller && _work.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.CARRIER_ARMY_REPAIR)
                        {
                            controller.SetUpgrade(_work);
                            controller.ShowHeadupDlg();
                        }
                    }
                }             
            }
        }
        #endregion

        #region 본부 내구도 수리
        /// <summary>
        /// A failure result is passed to ErrorNetworkHandler. Success only shows the
        /// repair-complete message and changes no local state here.
        /// </summary>
        public static void GS_WORK_CASTLE_DURABILITY_REPAIR_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_WORK_CASTLE_DURABILITY_REPAIR_ACK> _ = new PacketPool<GS_WORK_CASTLE_DURABILITY_REPAIR_ACK>())
            {
                var _GS_WORK_CASTLE_DURABILITY_REPAIR_ACK = PROTOCOL.FLATBUFFERS.GS_WORK_CASTLE_DURABILITY_REPAIR_ACK.GetRootAsGS_WORK_CASTLE_DURABILITY_REPAIR_ACK(bytebuff, _.NewPacket());
                if (_GS_WORK_CASTLE_DURABILITY_REPAIR_ACK.Result != (short)ePACKET_RESULT.GAME_SUCCESS)
                {
                    ErrorNetworkHandler.OnError(_GS_WORK_CASTLE_DURABILITY_REPAIR_ACK.Result);
                    return;
                }

                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_REPAIR"));
            }
        } 
        #endregion
                
        #region 본부 화재진압
        /// <summary>
        /// A failure result is passed to ErrorNetworkHandler. Success clears accelerate_start on
        /// build info 1 and does nothing else.
        /// </summary>
        public static void GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK> _ = new PacketPool<GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK>())
            {
                var _GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK = PROTOCOL.FLATBUFFERS.GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK.GetRootAsGS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(bytebuff, _.NewPacket());
                if (_GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK.Result != (Int16)ePACKET_RESULT.GAME_SUCCESS)
                {
                    ErrorNetworkHandler.OnError(_GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK.Result);
                    return;
                }
                NrTSingleton<Territory>.Instance.GetBuildInfo(1).accelerate_start = 0;
            }
        } 
        #endregion
    }
}
