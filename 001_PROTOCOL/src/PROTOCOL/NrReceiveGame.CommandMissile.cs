/*
 * Handles the client's replies and notices for timed commands: island status, item period use,
 * missile type, removal and royal society skill research. Each handler wraps the incoming
 * ByteBuffer in a pooled FlatBuffers table and copies the reply's fields into a new WORK_INFO. On
 * NET_OK it registers that WORK_INFO with Territory's work data and instant list, updates the
 * inventory and, in most handlers, the player's resources, then refreshes the open dialogs and
 * building controllers affected. On any other result it refreshes resources, usually shows a
 * message for the code, and returns before the command-specific work and the tutorial check.
 * GS_COMMAND_NFY and the ByteBuffer form of GS_COMMAND_REMOVE_ACK only parse the packet and
 * forward it.
 */
using System;
using FlatBuffers;
using ValtaNix;
using DEFINE;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.COMMON;
using BUILD_INFO = PROTOCOL.COMMON.BUILD_INFO;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

namespace PROTOCOL
{
	/// <summary>
	/// 게임에서 클라이언트가 받는패킷 핸들러
	/// IPF_NrMpileGenerator에 의해 자동 생성된 소스입니다..	
	/// </summary>
	internal partial class NrReceiveGame
	{
        //코드 작성 규칙
        ////------=====패킷수신함수, 여기에서 패킷을 받아서 GS_COMMAND_ACK(), GS_COMMAND_REMOVE_ACK() 이 두함수로 수신패킷을 넘겨줌=====------////

        public static void GS_COMMAND_ISLE_STATUS_COMMON_NFY( FlatBuffers.ByteBuffer bytebuff )
        {
			// A pool wrapper is created for every call, and its NewPacket result is the table
			// object that the root accessor below fills in. The matching Dispose in the finally
			// block is what ends its use.
			var packet = new PacketPool<GS_COMMAND_ISLE_STATUS_COMMON_NFY>();
			// Because the body sits in try/finally, packet.Dispose runs on every exit: normal
			// completion, the early return in the error branch, and any exception thrown by the UI
			// or Territory calls.
			try
			{
				// FlatBuffers accessors read straight from bytebuff each time a property is
				// touched. Every read of ack, including those inside the lambda below, must
				// therefore happen before the finally block disposes the packet.
				var ack =
					PROTOCOL.FLATBUFFERS.GS_COMMAND_ISLE_STATUS_COMMON_NFY.GetRootAsGS_COMMAND_ISLE_STATUS_COMMON_NFY( bytebuff, packet.NewPacket() );

                // Copies the reply's food, oil, iron, silver and gold totals onto User and then
                // repaints the resource display. Gold is narrowed to int. The lambda captures ack
                // and reads it only when invoked, so the values are those of this reply at call
                // time.
                Action UpdateUserInfo = () =>
                {
                    User.Instance.Food = ack.Food;
                    User.Instance.Oil = ack.Oil;
                    User.Instance.Iron = ack.Iron;
                    User.Instance.Silver = ack.Silver;
                    User.Instance.Gold = (int)ack.Gold;

                    PublicUIMethod.UpdateResources();
                };


				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE START=====------//
                WORK_INFO work_info = new WORK_INFO();

                // Only NET_OK takes the success path. Every other code runs the error branch,
                // which returns, so the command switch and the tutorial check further down are
                // reached only after success.
                if ( ack.Result == (int)(Defines.NetResultCode.NET_OK) )
                {
                    // The reply's work index, timing, target, count, kind and two values are
                    // copied into the local WORK_INFO. The user's UID comes from the client, not
                    // the packet, and TARGETIDX is cast to uint.
                    work_info.IDX = ack.WORKIDX;
                    work_info.UID = User.Instance.UID;
                    work_info.COMMANDTYPE = (byte)ack.CommandType;
                    work_info.STARTTIME = ack.StartTime;
                    work_info.COMPLETETIME = ack.CompleteTime;
                    work_info.TARGET_IDX = (uint)ack.TARGETIDX;
                    work_info.COUNT = ack.Cnt;	//작업 종류별 수치(자원 채집작업에서는 자원종류를, 건물작업에서는 재료소모 0/1, 연구에서는 연구 1/2 <0 채집 1 연구 2 개발>)
                    work_info.KIND = ack.Kind;
                    // Value[0] receives the reply's Level field here. The CUR_DURABILITY case
                    // below overwrites both Value slots with Value1 and Value2 before
                    // re-registering the work.
                    work_info.Value[0] = ack.Level;
                    work_info.Value[1] = ack.Value2;

					// 새로운 작업목록 추가
                    Territory.Instance.AddWorkData(work_info);

                    //새로운 작업목록 추가 WorkNotice 용도
                    Territory.Instance.AddWorkInstant(work_info.IDX);

                    // A DeleteItemKind of zero means the reply carries no item change, so the
                    // inventory is left alone. For any nonzero kind, the held count is set to
                    // CurItemCnt as an absolute value, not a delta.
                    if (ack.DeleteItemKind != 0)
                    {
                        // The toast is logged only for kinds below Config.NRESEARCH_POINT. A kind
                        // at or above that bound still has its count set on the next line, just
                        // without the toast.
                        if (ack.DeleteItemKind < Config.NRESEARCH_POINT)
                            Inventory.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_ISLE_STATUS_COMMON_NFY");

                        Inventory.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                    }

                    // The work-state UI is refreshed after both the new work entry and the
                    // inventory change are in place, so it shows them together.
                    Territory.Instance.WorkStateShowUI();

                    // Within this handler, only the UPGRADE_BUFF_ITEM command pushes the reply's
                    // resource totals to User on success. Other command types leave resources
                    // untouched unless the result is an error.
                    if (ack.CommandType == (byte)GameDefine.eCOMMAND_TYPE.UPGRADE_BUFF_ITEM)
                    {
                        UpdateUserInfo();

                        // Each dialog is looked up with FindUIForm first and fetched with
                        // GetUIForm only when found, so only dialogs that are already open get
                        // refreshed; none is opened here.
                        if (UIFormManager.Instance.FindUIForm<BaseBuffDlg>("BaseBuffDlg") != null)
                        {
                            BaseBuffDlg dlg = UIFormManager.Instance.GetUIForm<BaseBuffDlg>("BaseBuffDlg");
                            dlg.setCityBuffLeftTime(work_info.KIND, work_info.COMPLETETIME);
                            dlg.RefreshData();
                        }

                        if (UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg") != null)
                        {
                            BuffDetailDlg dlg = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg");
                            dlg.setUsingItemKind(work_info.KIND);
                            // The buff counts as in use only when the completion time is positive.
                            // For example, a CompleteTime of 0 passes false and any later time
                            // passes true.
                            dlg.setIsUseItem(work_info.COMPLETETIME > 0);
                            dlg.Refresh();
                        }

                        // The stored entry for this work index has its start and completion times
                        // replaced only when the reply finishes later. For example, a stored
                        // COMPLETETIME of 1000 and a reply of 1500 updates both fields, while a
                        // stored 2000 is left as it is.
                        WORK_INFO beforeWork = Territory.Instance.GetWorkInfo(work_info.IDX);
                        if (beforeWork != null && beforeWork.COMPLETETIME < ack.CompleteTime)
                        {
                            beforeWork.STARTTIME = ack.StartTime;
                            beforeWork.COMPLETETIME = ack.CompleteTime;
                        }
                    }
                }
                else
                {
                    // On failure the resource totals are still applied first, before the error
                    // code decides which message appears.
                    UpdateUserInfo();

					/// 에러
					//------=====MSG_BOX VALIDATION CODE START=====------//
                    if ( ack.Result == (int)(Defines.NetResultCode.ERR_UPDATE_SERVER) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_PROTOCOL) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_REQUEST) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_AUTH) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN_COMING) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INTERVAL_SHORT) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_CANT_BUFF_CASH_HIGH) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_CANT_USE_8HOUR_ITEM_REMAIN_SHORT) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_FULL_WORK) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_RANGE) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHORT_DURABILITY) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_NOT_CASTLE) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_LEVELMAX_RESEARCH)
                            )
                    {
                        // 네트워크 에러	
                        ErrorNetworkHandler.OnError(ack.Result);
                    }
                    else if ( ack.Result == (int)(Defines.NetResultCode.ERR_ALREADY_WORKING) )
                    {
                        // ERR_ALREADY_WORKING shows a popup alarm built from the
                        // ERROR_NOT_COMPLETE_RESEARCH text, not the generic network error handler.
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm",
                            UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if ( ack.Result == (int)(Defines.NetResultCode.ERR_NO_EMPTY_PLATE) )
                    {
                        // 건물 재료 대기 공간 부족
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        // ERR_NO_EMPTY_PLATE gets its own popup with the ERROR_NO_EMPTY_PLATE
                        // text.
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm",
                            UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else
                    {
                        // Codes in the long list above and codes matched by no branch both end in
                        // ErrorNetworkHandler.OnError. In practice, only the two popup codes are
                        // handled differently.
                        ErrorNetworkHandler.OnError(ack.Result);
                    }
					//------=====MSG_BOX VALIDATION CODE END=====------//


                    return;
                }

                // 커맨드 별 개별 처리..
                switch ((GameDefine.eCOMMAND_TYPE)ack.CommandType)
                {
                    // For CREATE_MISSILE, the building controller looked up by the CASTLE kind is
                    // switched to its working state with this WORK_INFO. No lookup result means no
                    // visual change.
                    case GameDefine.eCOMMAND_TYPE.CREATE_MISSILE:
                        {
                            // The controller is located by building kind, not by the reply's
                            // TARGETIDX.
                            TerritoryBuildingController boomHouseController = TerritoryController.Instance.GetBuildingController_ByKind( (int)GameDefine.eBUILDING_KIND.CASTLE );
                            if (boomHouseController != null)
                                boomHouseController.SetWorking(work_info);
                        }
                        // Command types other than the two cases in this switch get no extra
                        // handling and go straight to the tutorial check.
                        break;

                    // CUR_DURABILITY runs only when a castle controller exists. Without one, the
                    // work entry registered earlier keeps the Level and Value2 values it was
                    // given.
                    case GameDefine.eCOMMAND_TYPE.CUR_DURABILITY:
                        TerritoryBuildingController castle = TerritoryController.Instance.GetBuildingController_ByKind((int)GameDefine.eBUILDING_KIND.CASTLE);
                        if (castle != null)
                        {
                            // Both value slots are rewritten from the reply's Value1 and Value2.
                            // The first holds the new durability and the second the acceleration
                            // start, as the assignments two steps below show.
                            work_info.Value[0] = ack.Value1;
                            work_info.Value[1] = ack.Value2;

                            // The entry under this index is removed from both the work data and
                            // the instant list before being added again, so the stored work
                            // carries the rewritten values. The instant list is re-added through
                            // the overload that takes the whole WORK_INFO.
                            Territory.Instance.RemoveWorkData(work_info.IDX);
                            Territory.Instance.RemoveWorkInstant(work_info.IDX);

                            Territory.Instance.AddWorkData(work_info);
                            Territory.Instance.AddWorkInstant(work_info);

                            // The castle's durability takes Value[0] cast to int, and the castle's
                            // build info gets Value[1] as its accelerate_start.
                            castle.BuildingData.Durability = (int)work_info.Value[0];
                            Territory.Instance.GetBuildInfo((int)GameDefine.eBUILDING_KIND.CASTLE).accelerate_start = work_info.Value[1];

                            // The fire effect check runs after durability is updated, so it sees
                            // the new value.
                            TerritoryController.Instance.CheckCastleDurability_ForShowFire();

		                    // The durability dialog is refreshed only when the BuildingInfo table
		                    // has an entry for the castle at its current level and the dialog is
		                    // already open.
		                    var data = Datas.BuildingInfo.Find((int)GameDefine.eBUILDING_KIND.CASTLE, castle.BuildingData.Level);
		                    if (data != null)
		                    {
                                int nAccelerate = (int)data.Value0;
                                CastleDurabilityDlg castleDurabilityDlg = UIFormManager.Instance.FindUIForm<CastleDurabilityDlg>("CastleDurabilityDlg");
                                if (castleDurabilityDlg != null)
			                    {
                                    castleDurabilityDlg.refreshData();
                                }                                
		                    }
                        }
                        // Leaving the switch, execution continues to the tutorial check for both
                        // handled and unhandled command types.
                        break;
                }

				// 튜토리얼 클리어 체크
                TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)ack.CommandType).ToString());
				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE END=====------//
			}
			finally
			{
				// Runs after the tutorial check on success and after the message handling on
				// failure.
				packet.Dispose();
			}
        }
        /// <summary>
        /// Handles the notice for an item used over a period. Its flow matches the island status
        /// handler, but it has no per-command switch and always refreshes resources and the buff
        /// dialogs on success.
        /// </summary>
        public static void GS_COMMAND_ITEM_PERIOD_USE_NFY( FlatBuffers.ByteBuffer bytebuff )
        {
			// The packet pool wrapper is disposed in the finally block below on every exit path.
			var packet = new PacketPool<GS_COMMAND_ITEM_PERIOD_USE_NFY>();
			try
			{
				var ack =
					PROTOCOL.FLATBUFFERS.GS_COMMAND_ITEM_PERIOD_USE_NFY.GetRootAsGS_COMMAND_ITEM_PERIOD_USE_NFY( bytebuff, packet.NewPacket() );

                // Captures ack, so it must be invoked before the finally block disposes the
                // packet.
                Action UpdateUserInfo = () =>
                {
                    User.Instance.Food = ack.Food;
                    User.Instance.Oil = ack.Oil;
                    User.Instance.Iron = ack.Iron;
                    User.Instance.Silver = ack.Silver;
                    User.Instance.Gold = (int)ack.Gold;

                    PublicUIMethod.UpdateResources();
                };

				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE START=====------//
                WORK_INFO work_info = new WORK_INFO();

                // The error branch returns, so the tutorial check at the end runs only for NET_OK.
                if ( ack.Result == (int)(Defines.NetResultCode.NET_OK) )
                {
                    // The field mapping is identical to the island status handler: TARGETIDX is
                    // cast to uint, and Value[0] takes Level.
                    work_info.IDX = ack.WORKIDX;
                    work_info.UID = User.Instance.UID;
                    work_info.COMMANDTYPE = (byte)ack.CommandType;
                    work_info.STARTTIME = ack.StartTime;
                    work_info.COMPLETETIME = ack.CompleteTime;
                    work_info.TARGET_IDX = (uint)ack.TARGETIDX;
                    work_info.COUNT = ack.Cnt;	//작업 종류별 수치(자원 채집작업에서는 자원종류를, 건물작업에서는 재료소모 0/1, 연구에서는 연구 1/2 <0 채집 1 연구 2 개발>)
                    work_info.KIND = ack.Kind;
                    work_info.Value[0] = ack.Level;
                    work_info.Value[1] = ack.Value2;

					// 새로운 작업목록 추가
					bool addWorkCompleted = Territory.Instance.AddWorkData(work_info);
					// When AddWorkData returns false, this index is removed from both the work
					// data and the instant list before AddWorkData is called again on the next
					// step.
					if (!addWorkCompleted)
					{
						Territory.Instance.RemoveWorkData(work_info.IDX);
						Territory.Instance.RemoveWorkInstant(work_info.IDX);
					}

					// This call runs whether or not the first AddWorkData returned true.
					Territory.Instance.AddWorkData(work_info);

                    // 새로운 작업목록 추가 WorkNotice 용도
                    Territory.Instance.AddWorkInstant(work_info.IDX);

                    // Zero means no item change. Any other kind has its count set to CurItemCnt,
                    // with a toast only for kinds below Config.NRESEARCH_POINT.
                    if (ack.DeleteItemKind != 0)
                    {
                        if (ack.DeleteItemKind < Config.NRESEARCH_POINT)
                            Inventory.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_ITEM_PERIOD_USE_NFY");

                        Inventory.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                    }

                    // Unlike the island status handler, the resource totals are applied here for
                    // every successful reply, not only for one command type.
                    Territory.Instance.WorkStateShowUI();
                    UpdateUserInfo();

                    // Only dialogs already open are updated: the city buff time for this kind and
                    // completion time, and whether the buff item is in use (a positive completion
                    // time).
                    if (UIFormManager.Instance.FindUIForm<BaseBuffDlg>("BaseBuffDlg") != null)
                    {
                        BaseBuffDlg dlg = UIFormManager.Instance.GetUIForm<BaseBuffDlg>("BaseBuffDlg");
                        dlg.setCityBuffLeftTime(work_info.KIND, work_info.COMPLETETIME);
                        dlg.RefreshData();
                    }

                    if (UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg") != null)
                    {
                        BuffDetailDlg dlg = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg");
                        dlg.setUsingItemKind(work_info.KIND);
                        dlg.setIsUseItem(work_info.COMPLETETIME > 0);
                        dlg.Refresh();
                    }
                }
                else
                {
					/// 에러
					//------=====MSG_BOX VALIDATION CODE START=====------//

                    UpdateUserInfo();

                    // Codes in this list and codes matched by no branch below both go to
                    // ErrorNetworkHandler.OnError. Only ERR_ALREADY_WORKING and ERR_NO_EMPTY_PLATE
                    // show a popup instead.
                    if ( ack.Result == (int)(Defines.NetResultCode.ERR_UPDATE_SERVER) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_PROTOCOL) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_REQUEST) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_AUTH) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN_COMING) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INTERVAL_SHORT) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_CANT_BUFF_CASH_HIGH) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_CANT_USE_8HOUR_ITEM_REMAIN_SHORT) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_FULL_WORK) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_RANGE) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHORT_DURABILITY) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_NOT_CASTLE) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_LEVELMAX_RESEARCH)
                            )
                    {
                        // 네트워크 에러	
                        ErrorNetworkHandler.OnError(ack.Result);
                    }
                    else if ( ack.Result == (int)(Defines.NetResultCode.ERR_ALREADY_WORKING) )
                    {
                        // Opens the alarm popup under UI Root with the ERROR_NOT_COMPLETE_RESEARCH
                        // text.
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm",
                            UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if ( ack.Result == (int)(Defines.NetResultCode.ERR_NO_EMPTY_PLATE) )
                    {
                        // 건물 재료 대기 공간 부족
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        // Opens the same popup form with the ERROR_NO_EMPTY_PLATE text.
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm",
                            UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else
                    {
                        ErrorNetworkHandler.OnError(ack.Result);
                    }
					//------=====MSG_BOX VALIDATION CODE END=====------//

                    return;
                }

                

				// 튜토리얼 클리어 체크
                TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)ack.CommandType).ToString());
				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE END=====------//
			}
			finally
			{
				// Disposed after the tutorial check or after the error handling returns.
				packet.Dispose();
			}
        }
        /// <summary>
        /// Handles the reply to a missile type command. On success it registers the work and hands
        /// the reply to the forge dialog and the boom house building.
        /// </summary>
        public static void GS_COMMAND_MISSILE_TYPE_ACK( FlatBuffers.ByteBuffer bytebuff )
        {
			// Pooled table wrapper, released in the finally block.
			var packet = new PacketPool<GS_COMMAND_MISSILE_TYPE_ACK>();
			try
			{
				var ack =
					PROTOCOL.FLATBUFFERS.GS_COMMAND_MISSILE_TYPE_ACK.GetRootAsGS_COMMAND_MISSILE_TYPE_ACK( bytebuff, packet.NewPacket() );

                // Reads ack lazily, so it is only valid before the finally block disposes the
                // packet.
                Action UpdateUserInfo = () =>
                {
                    User.Instance.Food = ack.Food;
                    User.Instance.Oil = ack.Oil;
                    User.Instance.Iron = ack.Iron;
                    User.Instance.Silver = ack.Silver;
                    User.Instance.Gold = (int)ack.Gold;

                    PublicUIMethod.UpdateResources();
                };

				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE START=====------//
                WORK_INFO work_info = new WORK_INFO();

                // Any result other than NET_OK returns from the error branch, so the forge dialog,
                // building and tutorial steps below only see successful replies.
                if ( ack.Result == (int)(Defines.NetResultCode.NET_OK) )
                {
					// 새로운 작업목록 추가
                    work_info.IDX = ack.WORKIDX;
                    work_info.UID = User.Instance.UID;
                    work_info.COMMANDTYPE = (byte)ack.CommandType;
                    work_info.STARTTIME = ack.StartTime;
                    work_info.COMPLETETIME = ack.CompleteTime;
                    work_info.TARGET_IDX = (uint)ack.TARGETIDX;
                    work_info.COUNT = ack.Cnt;	//작업 종류별 수치(자원 채집작업에서는 자원종류를, 건물작업에서는 재료소모 0/1, 연구에서는 연구 1/2 <0 채집 1 연구 2 개발>)
                    work_info.KIND = ack.Kind;
                    work_info.Value[0] = ack.Level;
                    work_info.Value[1] = ack.Value2;

                    // The work is added without checking AddWorkData's return value, unlike the
                    // item period handler.
                    Territory.Instance.AddWorkData(work_info);

                    // 새로운 작업목록 추가 WorkNotice 용도
                    Territory.Instance.AddWorkInstant(work_info.IDX);

                    // Nonzero DeleteItemKind sets that item's count to CurItemCnt. Kinds below
                    // Config.NRESEARCH_POINT also log a toast.
                    if (ack.DeleteItemKind != 0)
                    {
                        if (ack.DeleteItemKind < Config.NRESEARCH_POINT)
                            Inventory.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_MISSILE_TYPE_ACK");

                        Inventory.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                    }

                    Territory.Instance.WorkStateShowUI();
                    UpdateUserInfo();
                }
                else
                {
					/// 에러
					//------=====MSG_BOX VALIDATION CODE START=====------//

                    UpdateUserInfo();

                    // Codes in this list go to ErrorNetworkHandler.OnError. Unlike the other
                    // handlers, unmatched codes here fall through to a message box instead of the
                    // network handler.
                    if (ack.Result == (int)(Defines.NetResultCode.ERR_UPDATE_SERVER) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_PROTOCOL) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_REQUEST) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_AUTH) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN_COMING) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INTERVAL_SHORT) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_CANT_BUFF_CASH_HIGH) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_CANT_USE_8HOUR_ITEM_REMAIN_SHORT) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_FULL_WORK) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_RANGE) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHORT_DURABILITY) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_NOT_CASTLE) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_LEVELMAX_RESEARCH)
                            )
                    {
                        // 네트워크 에러	
                        ErrorNetworkHandler.OnError(ack.Result);
                    }
                    else if ( ack.Result == (int)(Defines.NetResultCode.ERR_ALREADY_WORKING) )
                    {
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm",
                            UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if ( ack.Result == (int)(Defines.NetResultCode.ERR_NO_EMPTY_PLATE) )
                    {
                        // 건물 재료 대기 공간 부족
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm",
                            UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if (ack.Result == (int)(Defines.NetResultCode.ERR_COST))
                    {
                        //자원부족
                        MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    }
                    else
                    {
                        // Any other failure shows the raw code in a message box. For example, a
                        // result of 37 shows "Error Result:37".
                        MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"), string.Format("Error Result:{0}", ack.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    }
					//------=====MSG_BOX VALIDATION CODE END=====------//

                    return;
                }

                // The forge dialog gets the reply only if it is open. It receives the live ack,
                // which stays readable only until the packet is disposed at the end of this call.
                if(null != UIFormManager.Instance.FindUIForm<MainForge2Dlg>("MainForge2Dlg"))
                {
                    UIFormManager.Instance.GetUIForm<MainForge2Dlg>("MainForge2Dlg").RecvMissileType(ack, work_info);
                }
                

                // The boom house is found through its build info, and its controller is then
                // looked up by that building's position index. A missing build info or controller
                // skips the working animation.
                BUILD_INFO boomHouse = Territory.Instance.GetBuildInfo_BoomHouse();
                if (boomHouse != null)
                {
                    TerritoryBuildingController boomHouseController = TerritoryController.Instance.GetBuildingController(boomHouse.i16PosIndex);
                    if (boomHouseController != null)
                        boomHouseController.SetWorking(work_info);
                }

                // 튜토리얼 클리어 체크
                TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)ack.CommandType).ToString());
				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE END=====------//
			}
			finally
			{
				// Released after the tutorial check or the error return.
				packet.Dispose();
			}
        }
        /// <summary>
        /// Parses a command notice and passes its nested Data table to GS_COMMAND_ACK inside the
        /// try, so that table is read before the packet is disposed. Nothing else here changes
        /// state.
        /// </summary>
        public static void GS_COMMAND_NFY( FlatBuffers.ByteBuffer bytebuff )
        {
			var packet = new PacketPool<GS_COMMAND_NFY>();
			try
			{
				var ack =
					PROTOCOL.FLATBUFFERS.GS_COMMAND_NFY.GetRootAsGS_COMMAND_NFY( bytebuff, packet.NewPacket() );

				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE START=====------//

                GS_COMMAND_ACK(ack.Data);
				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE END=====------//
			}
			finally
			{
				packet.Dispose();
			}
        }
        /// <summary>
        /// Parses the removal reply and passes it to the typed overload below. Overload resolution
        /// picks the overload that takes the FlatBuffers table, so the typed handler runs while the
        /// packet is still live.
        /// </summary>
        public static void GS_COMMAND_REMOVE_ACK( FlatBuffers.ByteBuffer bytebuff )
        {
			var packet = new PacketPool<GS_COMMAND_REMOVE_ACK>();
			try
			{
				var ack =
					PROTOCOL.FLATBUFFERS.GS_COMMAND_REMOVE_ACK.GetRootAsGS_COMMAND_REMOVE_ACK( bytebuff, packet.NewPacket() );

				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE START=====------//
                GS_COMMAND_REMOVE_ACK(ack);
				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE END=====------//
			}
			finally
			{
				packet.Dispose();
			}
        }

        /// <summary>
        /// Handles a parsed removal reply. On success it registers a REMOVE work entry and starts
        /// the removal on the target building. On failure it applies resources and returns from
        /// each error case.
        /// </summary>
        public static void GS_COMMAND_REMOVE_ACK( GS_COMMAND_REMOVE_ACK ack )
        {
            // Captures ack. The caller disposes the packet after this method returns, so invoking
            // the lambda here is within the packet's lifetime.
            Action UpdateUserInfo = () =>
            {
                User.Instance.Food = ack.Food;
                User.Instance.Oil = ack.Oil;
                User.Instance.Iron = ack.Iron;
                User.Instance.Silver = ack.Silver;
                User.Instance.Gold = (int)ack.Gold;

                PublicUIMethod.UpdateResources();
            };

            /// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
			//------=====SUPPLEMENT CODE START=====------//
            WORK_INFO work_info = new WORK_INFO();

            // Every error branch below ends in its own return, so the building and tutorial steps
            // after this if/else run only for NET_OK.
            if ( ack.Result == (int)(Defines.NetResultCode.NET_OK) )
            {
                work_info.IDX = ack.WORKIDX;
                work_info.UID = User.Instance.UID;
                // The command type is always REMOVE here, regardless of any command field in the
                // reply, because this handler only processes removals.
                work_info.COMMANDTYPE = (byte)GameDefine.eCOMMAND_TYPE.REMOVE;
                work_info.STARTTIME = ack.StartTime;
                work_info.COMPLETETIME = ack.CompleteTime;
                work_info.TARGET_IDX = (uint)ack.TARGETIDX;
                work_info.COUNT = ack.Cnt;	//작업 종류별 수치(자원 채집작업에서는 자원종류를, 건물작업에서는 재료소모 0/1, 연구에서는 연구 1/2 <0 채집 1 연구 2 개발>)
                work_info.KIND = ack.Kind;
                work_info.Value[0] = ack.Level;
                work_info.Value[1] = ack.Value2;

                // 새로운 작업목록 추가
                Territory.Instance.AddWorkData(work_info);
                // The work is added to both the work data and the instant list without checking
                // AddWorkData's result.
                Territory.Instance.AddWorkInstant(work_info.IDX);

                // A nonzero DeleteItemKind sets that item's count to CurItemCnt. The toast is
                // logged only when the kind is below Config.NRESEARCH_POINT.
                if (ack.DeleteItemKind != 0)
                {
                    if (ack.DeleteItemKind < Config.NRESEARCH_POINT)
                        Inventory.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_REMOVE_ACK");

                    Inventory.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                }

                Territory.Instance.WorkStateShowUI();
                UpdateUserInfo();
            }
            else
            {
				/// 에러
				//------=====MSG_BOX VALIDATION CODE START=====------//
                UpdateUserInfo();

                // Codes in this list and codes matched by no branch both end in
                // ErrorNetworkHandler.OnError followed by a return.
                if ( ack.Result == (int)(Defines.NetResultCode.ERR_UPDATE_SERVER) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_PROTOCOL) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_REQUEST) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_AUTH) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN_COMING) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_INTERVAL_SHORT) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_CANT_BUFF_CASH_HIGH) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_CANT_USE_8HOUR_ITEM_REMAIN_SHORT) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_FULL_WORK) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_RANGE) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_SHORT_DURABILITY) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_NOT_CASTLE) ||
                        ack.Result == (int)(Defines.NetResultCode.ERR_LEVELMAX_RESEARCH)
                        )
                {
                    // 네트워크 에러	
                    ErrorNetworkHandler.OnError(ack.Result);
                    return;
                }
                else if ( ack.Result == (int)(Defines.NetResultCode.ERR_ALREADY_WORKING) )
                {
                    // ERR_ALREADY_WORKING shows the ERROR_NOT_COMPLETE_RESEARCH popup and returns.
                    var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    alarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm",
                        UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    return;
                }
                else if ( ack.Result == (int)(Defines.NetResultCode.ERR_NO_EMPTY_PLATE) )
                {
                    // 건물 재료 대기 공간 부족
                    var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    // ERR_NO_EMPTY_PLATE shows its own popup and returns.
                    alarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm",
                        UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    return;
                }
                else
                {
                    ErrorNetworkHandler.OnError(ack.Result);
                    return;
                }
                //------=====MSG_BOX VALIDATION CODE END=====------//
                
            }

            {
                // The building is found by the reply's TARGETIDX cast to int. Removal starts only
                // if a controller exists and the BuildingInfo table has an entry for its kind and
                // level; otherwise no building changes.
                TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByIdx((int)ack.TARGETIDX);
                if (controller != null)
                {
                    Datas.BuildingInfoData data = Datas.BuildingInfo.Find(controller.BuildingData.kind, controller.BuildingData.Level);
                    if (data != null)
                    {
                        controller.SetRemove(work_info);
                    }
                }
            }

            // The tutorial step is cleared with the REMOVE command type's integer value as a
            // decimal string.
            TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)GameDefine.eCOMMAND_TYPE.REMOVE).ToString());

            return;

			/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
			//------=====SUPPLEMENT CODE END=====------//
        }
        /// <summary>
        /// Handles the reply to a royal society skill research command. On success it adds the
        /// skill to the user's tree, updates the research dialogs and the research institute
        /// building, and may schedule a local completion push.
        /// </summary>
        public static void GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK( FlatBuffers.ByteBuffer bytebuff )
        {
			// Pooled table wrapper, disposed in the finally block on every exit.
			var packet = new PacketPool<GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK>();
			try
			{
				var ack =
					PROTOCOL.FLATBUFFERS.GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK.GetRootAsGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK( bytebuff, packet.NewPacket() );

                // Gold is assigned without a cast here, unlike the other handlers' lambdas. The
                // lambda reads ack only when invoked.
                Action UpdateUserInfo = () =>
                {
                    User.Instance.Food = ack.Food;
                    User.Instance.Oil = ack.Oil;
                    User.Instance.Iron = ack.Iron;
                    User.Instance.Silver = ack.Silver;
                    User.Instance.Gold = ack.Gold;

                    PublicUIMethod.UpdateResources();
                };

				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE START=====------//
                WORK_INFO work_info = new WORK_INFO();

                // A non-OK result returns from the error branch, so the skill tree, building, push
                // and tutorial steps run only on NET_OK.
                if ( ack.Result == (int)(Defines.NetResultCode.NET_OK) )
                {
                    // 성공
                    // 새로운 작업목록 추가
                    work_info.IDX = ack.WORKIDX;
                    work_info.UID = User.Instance.UID;
                    work_info.COMMANDTYPE = (byte)ack.CommandType;
                    work_info.STARTTIME = ack.StartTime;
                    work_info.COMPLETETIME = ack.CompleteTime;
                    work_info.TARGET_IDX = (uint)ack.TARGETIDX;
                    work_info.COUNT = ack.Cnt;	//작업 종류별 수치(자원 채집작업에서는 자원종류를, 건물작업에서는 재료소모 0/1, 연구에서는 연구 1/2 <0 채집 1 연구 2 개발>)
                    work_info.KIND = ack.Kind;
                    work_info.Value[0] = ack.Level;
                    work_info.Value[1] = ack.Value2;

                    // Registered the same way as the other handlers: work data first, then the
                    // instant list keyed by IDX.
                    Territory.Instance.AddWorkData(work_info);

                    //새로운 작업목록 추가 WorkNotice 용도
                    Territory.Instance.AddWorkInstant(work_info.IDX);

                    // Nonzero DeleteItemKind sets the item's count to CurItemCnt, with a toast
                    // only below Config.NRESEARCH_POINT.
                    if (ack.DeleteItemKind != 0)
                    {
                        if (ack.DeleteItemKind < Config.NRESEARCH_POINT)
                            Inventory.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK");

                        Inventory.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                    }

                    Territory.Instance.WorkStateShowUI();
                    UpdateUserInfo();

                    // Found, not made: the detail closed when the research was sent, and one made
                    // here unopened would be refreshed as if shown when the research ends.
                    MainRoyalDetailDlg dlg = UIFormManager.Instance.FindUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
                    if ( dlg != null )
                    {
                        dlg.SetIsEnableImmeButton( true );
                    }
                }
                else
                {
					/// 에러
					//------=====MSG_BOX VALIDATION CODE START=====------//

                    UpdateUserInfo();

                    // Unlike the other handlers, this chain has no final else, so a failure code
                    // matched by none of these branches shows no message; only the resource update
                    // has run.
                    if ( ack.Result == (int)(Defines.NetResultCode.ERR_UPDATE_SERVER) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_PROTOCOL) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INVALID_REQUEST) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_AUTH) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHUTDOWN_COMING) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_INTERVAL_SHORT) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_CANT_BUFF_CASH_HIGH) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_CANT_USE_8HOUR_ITEM_REMAIN_SHORT) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_FULL_WORK) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_RANGE) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_SHORT_DURABILITY) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_NOT_CASTLE) ||
                            ack.Result == (int)(Defines.NetResultCode.ERR_LEVELMAX_RESEARCH)
                            )
                    {
                        // 네트워크 에러	
                        ErrorNetworkHandler.OnError(ack.Result);
                    }
                    else if ( ack.Result == (int)(Defines.NetResultCode.ERR_ALREADY_WORKING) )
                    {
                        // ERR_ALREADY_WORKING shows the ERROR_NOT_COMPLETE_RESEARCH popup.
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm",
                            UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if ( ack.Result == (int)(Defines.NetResultCode.ERR_NO_EMPTY_PLATE) )
                    {
                        // 건물 재료 대기 공간 부족
                        var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        // ERR_NO_EMPTY_PLATE shows its own popup.
                        alarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm",
                            UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else if (ack.Result == (int)(Defines.NetResultCode.ERR_ALREADY_RESEARCH))
                    {
                        //이미 처리됨
                        PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_ROYALSOCIETY_ALREADY_RESEARCH"));
                    }
                    

                    return;
                }

                

                // Kind selects the skill, and Cnt, narrowed to short, is passed as the second
                // argument. A null result skips linking the work index and the tree dialog effect.
                RSNode added = User.Instance._rsSkillTree.AddSkill(ack.Kind, (short)ack.Cnt, false, true);

                if ( added != null )
                {
                    // The new node's stock is cast to RSStock and given this work's index, which
                    // links the skill to the work entry registered above.
                    Skill.Tree.RSStock added_stock = added.STOCK as Skill.Tree.RSStock;
                    // If STOCK is not an RSStock, the as-cast yields null and this assignment
                    // throws. The finally block still disposes the packet in that case.
                    added_stock._workIDX = work_info.IDX;                        

                    // 로얄 석사 상세 정보 창
                    if(null != UIFormManager.Instance.FindUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2"))
                    {
                        // The tree dialog is refreshed first and then plays its effect on the new
                        // node's game object, only if the dialog is already open.
                        MainRoyalTreeDlg treeDlg = UIFormManager.Instance.GetUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2");
                        treeDlg.Refresh();	// 해제된 스킬이 있을 수 있으니 리프레시
                        treeDlg.OnEffect( added._go );
                    }
                    
                }

                // The research institute controller is looked up by building kind. If none exists,
                // neither the working animation nor the push scheduling happens.
                TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)GameDefine.eBUILDING_KIND.RESEARCH_INSTITUTE);

                if (controller != null)
                {
                    controller.SetWorking(work_info);	//연구소 건설 모션
                    //연구 완료 시점에 local push 예약
                    if (PublicMethod.IsSendPushMsg((int)PublicMethod.leftUTCDueDay(work_info.COMPLETETIME)))
                    {
                        string pushMessage = string.Format(NTextManager.Instance.GetText("PUSH_MESSAGE_RESEARCH_COMPLETE"));
                        // The work index doubles as the push id, and the same remaining-time
                        // value, multiplied by 1000, is passed as the push delay.
                        GWPlugin.SendLocalPush((int)work_info.IDX, PublicMethod.leftUTCDueDay(work_info.COMPLETETIME) * 1000, "Clash of Fleets", pushMessage);
                    }
                }

                // The tutorial step is cleared with this reply's command type as a decimal string,
                // for example type 7 becomes "7".
                TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)ack.CommandType).ToString());
				/// 클라이언트에서 별도로 사용하는 예약어, 건드리지 말것
				//------=====SUPPLEMENT CODE END=====------//
			}
			finally
			{
				// Releases the pooled table after the tutorial check or the error return.
				packet.Dispose();
			}
        }	
	}
}
