/*
 * Decodes the server's replies to territory commands (army type, build, multi-build, repair,
 * cancel and carrier) and applies them to the client singletons. Each handler reads its packet
 * from a pooled FlatBuffers object inside a using block, so nothing from the packet is read after
 * the block ends. A Result of 0 becomes a WORK_INFO that is registered with Territory through
 * AddWorkData and then AddWorkInstant, after which building, ship or carrier controllers and
 * dialogs are updated. A non-zero Result is sent either to ErrorNetworkHandler.OnError or to a
 * specific popup. Resource totals are copied from the packet into User and then pushed to the UI.
 */
#region	

using System;
using UnityEngine;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;
using static TutorialStep;
using DEFINE;
using ValtaNix;

#endregion

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{
		#region		GameScene

		//////건설관련

		public static void GS_COMMAND_ARMY_TYPE_ACK( FlatBuffers.ByteBuffer bytebuff )
		{

			// Disposing the pool at the end of the using block ends the packet's lifetime, so
			// every field of ack, including those read by parseFunc, must be read inside this
			// block.
			using ( var pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_COMMAND_ARMY_TYPE_ACK>() )
			{
				FLATBUFFERS.GS_COMMAND_ARMY_TYPE_ACK ack = FLATBUFFERS.GS_COMMAND_ARMY_TYPE_ACK.GetRootAsGS_COMMAND_ARMY_TYPE_ACK( bytebuff,
																																	pool.NewPacket() );

				// Copies the server's resource totals over the local ones rather than adding
				// deltas. On success it runs after the work is registered, and on failure it runs
				// before the error UI, so either popup is shown over refreshed totals.
				System.Action parseFunc = delegate( )
				{
					NrTSingleton<User>.Instance.Food = ack.Food;
					NrTSingleton<User>.Instance.Oil = ack.Oil;
					NrTSingleton<User>.Instance.Iron = ack.Iron;
					NrTSingleton<User>.Instance.Silver = ack.Silver;
					NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
					PublicUIMethod.UpdateResources();
				};

				// This is created before the branch because the code after the if/else (barrack
				// dialog and building controller) uses the same filled record. It stays empty only
				// on the failure path, which returns early.
				WORK_INFO rcvdWorkInfo = new WORK_INFO();
				if ( ack.Result == 0 )
				{
					rcvdWorkInfo.IDX = ack.WORKIDX;
					rcvdWorkInfo.UID = NrTSingleton<User>.Instance.UID;
					rcvdWorkInfo.COMMANDTYPE = (byte)ack.CommandType;
					rcvdWorkInfo.STARTTIME = ack.StartTime;
					rcvdWorkInfo.COMPLETETIME = ack.CompleteTime;
					rcvdWorkInfo.TARGET_IDX = ack.TARGETIDX;
					rcvdWorkInfo.COUNT = ack.Cnt;
					rcvdWorkInfo.KIND = ack.Kind;
					// Value[0] holds the level and Value[1] holds the packet's Value2. Other
					// handlers in this class use Value[1] as a work-slot index.
					rcvdWorkInfo.Value[0] = ack.Level;
					rcvdWorkInfo.Value[1] = ack.Value2;

					// The work record is added before the instant entry, which is looked up by the
					// same IDX.
					NrTSingleton<Territory>.Instance.AddWorkData(rcvdWorkInfo);
					NrTSingleton<Territory>.Instance.AddWorkInstant(rcvdWorkInfo.IDX);

					/////아이템 차감
					if ( ack.DeleteItemKind != 0 )
					{
						/////훈련장 새로운 경험치 아이템 추가
						if ( ack.DeleteItemKind < 1000 )
							NrTSingleton<Inventory>.Instance.LogToast( ack.DeleteItemKind,
																		ack.CurItemCnt,
																		"GS_COMMAND_ARMY_TYPE_ACK" );
						// The server's current count for the item is passed to the inventory.
						// LogToast only fires for kinds below 1000, but SetItem runs for every
						// non-zero kind.
						NrTSingleton<Inventory>.Instance.SetItem( ack.DeleteItemKind, ack.CurItemCnt );
					}

					NrTSingleton<Territory>.Instance.WorkStateShowUI();
						
					parseFunc( );
				}
				else
				{
					parseFunc( );
					
					// The first branch and the final else both call OnError. Listing a code here
					// therefore only matters when the code would otherwise match a later specific
					// branch. Both ranges rely on enum order, so reordering ERROR_CODE changes
					// which codes take the generic path.
					if ( ( ack.Result >= (int)PROTOCOL.ERROR_CODE.ERR_BUILD_ALREADY_CONSTRUCT &&
							ack.Result <= (int)PROTOCOL.ERROR_CODE.ERR_USER_INFO_NOT_MATCH ) ||
						( ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_MAX_USER_COUNT ||
							ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_MAX_COMMAND_COUNT ||
							ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_LISTEN_BUILD ||
							ack.Result == ERROR_CODE.ERR_EMPTY_USER_SQUAD_INFO || 
							ack.Result == ERROR_CODE.ERR_MAX_SQUAD_UPGRADE || 
							( (int)PROTOCOL.ERROR_CODE.ERR_PRECEDE_BUILDING_LEVEL <= ack.Result &&
								ack.Result <= (int)PROTOCOL.ERROR_CODE.ERR_USE_CARRIER ) ||
							ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_EVENT_PERIOD
							)
						)
					{
						ErrorNetworkHandler.OnError( ack.Result );
					}
					else if ( ack.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_NOT_COMPLETE_RESEARCH ) )
					{
						// The popup text is looked up by key through NTextManager. Together with
						// the next call, this opens a round alarm with no extra alarm type.
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
						dlg.Set( NTextManager.Instance.GetText( "ERROR_NOT_COMPLETE_RESEARCH" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
								"Atlas_Common", string.Empty );
					}
					else if ( ack.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_NO_EMPTY_SLOT ) )
					{
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
						dlg.Set( NTextManager.Instance.GetText( "ERROR_NO_EMPTY_PLATE" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
								"Atlas_Common", string.Empty );
					}
					else if ( ack.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_WAIT_RECV_RESOURCE ) )
					{
						// Unlike the build and carrier handlers, this handler does not send
						// ERR_WAIT_RECV_RESOURCE to the generic path. It shows a try-again popup
						// and also closes the barrack dialog if that dialog is open.
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
						dlg.Set( NTextManager.Instance.GetText( "ERROR_TRY_AGAIN_LATER" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
								"Atlas_Common", string.Empty );

						MainBarrackDlg dlgMainBarrackDlg = UIFormManager.Instance.FindUIForm<MainBarrackDlg>( typeof( MainBarrackDlg ).Name );
						if ( null != dlgMainBarrackDlg )
							dlgMainBarrackDlg.Close();
					}
					else if ( ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_PATT_BUILD_GOLD || ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_PATT_BUILD_SIKLER || ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_INSUFFICIENT_ITEM )
					{
						// The gold, SIKLER and insufficient-item codes all share the
						// not-enough-resource message.
						MessageBoxDlg.OpenMessageBox( NTextManager.Instance.GetText( "ERROR_FAIL" ), NTextManager.Instance.GetText( "ERROR_NOT_ENOUGH_RESOURCE" ), NTextManager.Instance.GetText( "UI_COMMON_CONFIRM_CHECK" ) );
					}
					else if ( ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_PATT_BUILD_SILVER )
					{
						MessageBoxDlg.OpenMessageBox( NTextManager.Instance.GetText( "ERROR_FAIL" ), NTextManager.Instance.GetText( "ERROR_NOT_ENOUGH_SILVER" ), NTextManager.Instance.GetText( "UI_COMMON_CONFIRM_CHECK" ) );
					}
					else if ( ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID )
					{
						MessageBoxDlg.OpenMessageBox( NTextManager.Instance.GetText( "ERROR_FAIL" ), NTextManager.Instance.GetText( "ERROR_SYSTEM_WRONG_REQUEST" ), NTextManager.Instance.GetText( "UI_COMMON_CONFIRM_CHECK" ) );
					}
					else
					{
						ErrorNetworkHandler.OnError( ack.Result );
					}
					// The early return skips the dialog update, the building update and the
					// tutorial step, so those run only when Result is 0.
					return;
				}

				// Find is used as an existence check, so RecvArmyType is delivered only when the
				// barrack dialog already exists.
				MainBarrackDlg mainBarrackDlg = UIFormManager.Instance.FindUIForm<MainBarrackDlg>( typeof( MainBarrackDlg ).Name );
				if ( null != mainBarrackDlg )
					UIFormManager.Instance.GetUIForm<MainBarrackDlg>( typeof( MainBarrackDlg ).Name, "UI Root" ).RecvArmyType( ack, rcvdWorkInfo );

				// The building controller is located by the position index stored in the build
				// info. If either the info or the controller is missing, the visual working state
				// is simply not set.
				var buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo_Pub();
				// 건물 컨트롤러를 찾음
				TerritoryBuildingController buildingController = buildInfo != null ? TerritoryController.Instance.GetBuildingController( buildInfo.i16PosIndex ) : null;

				if ( buildingController != null && buildInfo != null )
					buildingController.SetWorking( rcvdWorkInfo );

				// The tutorial step is cleared using the command type's string form as its key. It
				// is reached only on success.
				NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.SERVER_EVENT, ack.CommandType.ToString(), string.Empty);
			}
		}

		/// <summary>
		/// This follows the same decode, success and error pattern as the army handler. On success
		/// it also places the work into a slot and spawns the building, so the new building exists
		/// locally with the server's index.
		/// </summary>
		public static void GS_COMMAND_BUILD_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using ( var pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_COMMAND_BUILD_ACK>() )
			{
				FLATBUFFERS.GS_COMMAND_BUILD_ACK ack = FLATBUFFERS.GS_COMMAND_BUILD_ACK.GetRootAsGS_COMMAND_BUILD_ACK( bytebuff,
																														pool.NewPacket() );

				System.Action parseFunc = delegate( )
				{
					NrTSingleton<User>.Instance.Food = ack.Food;
					NrTSingleton<User>.Instance.Oil = ack.Oil;
					NrTSingleton<User>.Instance.Iron = ack.Iron;
					NrTSingleton<User>.Instance.Silver = ack.Silver;
					NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
					PublicUIMethod.UpdateResources();
				};

				WORK_INFO rcvdWorkInfo = new WORK_INFO();
				// On this success path parseFunc is not invoked, so resource totals from this
				// packet are applied only in the failure branch below.
				if ( ack.Result == 0 )
				{
					rcvdWorkInfo.IDX = ack.WORKIDX;
					rcvdWorkInfo.UID = NrTSingleton<User>.Instance.UID;
					rcvdWorkInfo.COMMANDTYPE = (byte)ack.CommandType;
					rcvdWorkInfo.STARTTIME = ack.StartTime;
					rcvdWorkInfo.COMPLETETIME = ack.CompleteTime;
					rcvdWorkInfo.TARGET_IDX = ack.TARGETIDX;
					rcvdWorkInfo.COUNT = ack.Cnt;
					rcvdWorkInfo.KIND = ack.Kind;
					rcvdWorkInfo.Value[0] = ack.Level;
					rcvdWorkInfo.Value[1] = ack.Value2;

					NrTSingleton<Territory>.Instance.AddWorkData(rcvdWorkInfo);
					NrTSingleton<Territory>.Instance.AddWorkInstant(rcvdWorkInfo.IDX);
                    // Value[1] (the packet's Value2) is used as the slot index. For example,
                    // Value2 = 2 puts this work into slot 2, and GS_COMMAND_CANCEL_ACK later frees
                    // the same slot by reading Value[1] from the stored work.
                    NrTSingleton<Territory>.Instance.SetWorkToWorkSlot((int)rcvdWorkInfo.Value[1], rcvdWorkInfo);

					NrTSingleton<Territory>.Instance.WorkStateShowUI();
				}
				else
				{
					parseFunc( );

					// Here ERR_WAIT_RECV_RESOURCE is part of the generic OnError list, and no
					// barrack dialog handling follows.
					if ( ( ack.Result >= (int)PROTOCOL.ERROR_CODE.ERR_BUILD_ALREADY_CONSTRUCT &&
							ack.Result <= (int)PROTOCOL.ERROR_CODE.ERR_USER_INFO_NOT_MATCH ) ||
						( ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_MAX_USER_COUNT ||
							ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_MAX_COMMAND_COUNT ||
							ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_LISTEN_BUILD ||
							ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_WAIT_RECV_RESOURCE ||
							ack.Result == ERROR_CODE.ERR_EMPTY_USER_SQUAD_INFO || 
							ack.Result == ERROR_CODE.ERR_MAX_SQUAD_UPGRADE ||
							( (int)PROTOCOL.ERROR_CODE.ERR_PRECEDE_BUILDING_LEVEL <= ack.Result &&
								ack.Result <= (int)PROTOCOL.ERROR_CODE.ERR_USE_CARRIER ) ||
							ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_EVENT_PERIOD 
							)
						)
					{
						ErrorNetworkHandler.OnError( ack.Result );
					}
					else if ( ack.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_NOT_COMPLETE_RESEARCH ) )
					{
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
						dlg.Set( NTextManager.Instance.GetText( "ERROR_NOT_COMPLETE_RESEARCH" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
								"Atlas_Common", string.Empty );
					}
					else if ( ack.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_NO_EMPTY_SLOT ) )
					{
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
						dlg.Set( NTextManager.Instance.GetText( "ERROR_NO_EMPTY_PLATE" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
								"Atlas_Common", string.Empty );
					}
					else
					{
						ErrorNetworkHandler.OnError( ack.Result );
					}
					return;
				}

				/////건물 로딩
				TerritoryController.Instance.CreateBuilding( ack.TARGETIDX, ack.Kind, ack.PosIndex);
				// The territory's building record at this position takes the server's TARGETIDX.
				// If the position has no entry, only the controller below is updated.
				if ( NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(ack.PosIndex) )
				{
					NrTSingleton<Territory>.Instance.BuildingDic[ack.PosIndex].i64IDX = ack.TARGETIDX;
				}

				// The controller is looked up by TARGETIDX. If none is found, the state reset and
				// the effect are skipped without error.
				TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx( ack.TARGETIDX );

				if ( buildingController != null )
				{
					buildingController.BuildingData.idx = ack.TARGETIDX;

					// The state is compared by its name string. Any state other than
					// TerritoryBuildingState_Normal is forced back to normal before the level-up
					// effect is attached.
					if ( buildingController.GetState() != "TerritoryBuildingState_Normal" )
						buildingController.ChangeStateNormal();

					buildingController.AttachEffect( (Recycler.KIND_OBJ)(int)Recycler.KIND_OBJ.kind_Effect_building_level_up, false , false );
				}
				NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.SERVER_EVENT, ack.CommandType.ToString(), string.Empty);
			}
		}

		/// <summary>
		/// This handles a batch of builds from one notification. Each entry in BuildMultiResult
		/// goes through the same registration, slot and spawn steps that the single build handler
		/// performs on success.
		/// </summary>
		public static void GS_COMMAND_BUILD_MULTI_NFY( FlatBuffers.ByteBuffer bytebuff )
		{
			using ( var pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_COMMAND_BUILD_MULTI_NFY>() )
			{
				FLATBUFFERS.GS_COMMAND_BUILD_MULTI_NFY nfy = FLATBUFFERS.GS_COMMAND_BUILD_MULTI_NFY.GetRootAsGS_COMMAND_BUILD_MULTI_NFY( bytebuff,
																																	pool.NewPacket() );

				System.Action parseFunc = delegate( )
				{
					NrTSingleton<User>.Instance.Food = nfy.Food;
					NrTSingleton<User>.Instance.Oil = nfy.Oil;
					NrTSingleton<User>.Instance.Iron = nfy.Iron;
					NrTSingleton<User>.Instance.Silver = nfy.Silver;
					NrTSingleton<User>.Instance.Gold = (int)nfy.Gold;
					PublicUIMethod.UpdateResources();
				};

				// Resources are applied before Result is checked, so totals refresh whether the
				// batch succeeded or failed.
				parseFunc( );

				if ( nfy.Result == 0 )
				{
					// When BuildMultiResultLength is 0, the loop body never runs and only the
					// tutorial step is cleared.
					for ( int i = 0; i < nfy.BuildMultiResultLength; ++i )
					{
						var result = nfy.GetBuildMultiResult( i );

						WORK_INFO rcvdWorkInfo = new WORK_INFO();
						rcvdWorkInfo.IDX = result.WORKIDX;
						rcvdWorkInfo.UID = NrTSingleton<User>.Instance.UID;
						rcvdWorkInfo.COMMANDTYPE = (byte)nfy.CommandType;
						rcvdWorkInfo.STARTTIME = result.StartTime;
						rcvdWorkInfo.COMPLETETIME = result.CompleteTime;
						rcvdWorkInfo.TARGET_IDX = result.TARGETIDX;
						// Count is fixed at 0 because the batch entries carry no count field.
						rcvdWorkInfo.COUNT = 0;
						rcvdWorkInfo.KIND = result.BuildKind;
						rcvdWorkInfo.Value[0] = result.BuildLevel;
						// The per-entry Value2 becomes the slot index used on the next line, just
						// as in the single build handler.
						rcvdWorkInfo.Value[1] = result.Value2;

						NrTSingleton<Territory>.Instance.AddWorkData( rcvdWorkInfo );
						NrTSingleton<Territory>.Instance.AddWorkInstant( rcvdWorkInfo.IDX );
						NrTSingleton<Territory>.Instance.SetWorkToWorkSlot( (int)rcvdWorkInfo.Value[1], rcvdWorkInfo );

						// The work-state UI is refreshed once for each entry rather than once
						// after the loop.
						NrTSingleton<Territory>.Instance.WorkStateShowUI();

						/////건물 로딩
						TerritoryController.Instance.CreateBuilding( result.TARGETIDX, result.BuildKind, result.PosIdx);
						// The index is written back only when a building record already exists at
						// this position.
						if ( NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(result.PosIdx) )
						{
							NrTSingleton<Territory>.Instance.BuildingDic[result.PosIdx].i64IDX = result.TARGETIDX;
						}

						TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx( result.TARGETIDX );

						if ( buildingController != null )
						{
							buildingController.BuildingData.idx = result.TARGETIDX;

							// This uses the same normal-state reset and level-up effect as the
							// single build handler, applied to each created building.
							if ( buildingController.GetState() != "TerritoryBuildingState_Normal" )
								buildingController.ChangeStateNormal();

							buildingController.AttachEffect( (Recycler.KIND_OBJ)(int)Recycler.KIND_OBJ.kind_Effect_building_level_up, false , false );
						}
					}
				}
				else
				{
					// These are the same classification rules as GS_COMMAND_BUILD_ACK. Resources
					// were already applied before the branch.
					if ( ( nfy.Result >= (int)PROTOCOL.ERROR_CODE.ERR_BUILD_ALREADY_CONSTRUCT &&
							nfy.Result <= (int)PROTOCOL.ERROR_CODE.ERR_USER_INFO_NOT_MATCH ) ||
						( nfy.Result == (int)PROTOCOL.ERROR_CODE.ERR_MAX_USER_COUNT ||
							nfy.Result == (int)PROTOCOL.ERROR_CODE.ERR_MAX_COMMAND_COUNT ||
							nfy.Result == (int)PROTOCOL.ERROR_CODE.ERR_LISTEN_BUILD ||
							nfy.Result == (int)PROTOCOL.ERROR_CODE.ERR_WAIT_RECV_RESOURCE ||
							nfy.Result == ERROR_CODE.ERR_EMPTY_USER_SQUAD_INFO || 
							nfy.Result == ERROR_CODE.ERR_MAX_SQUAD_UPGRADE ||
							( (int)PROTOCOL.ERROR_CODE.ERR_PRECEDE_BUILDING_LEVEL <= nfy.Result &&
								nfy.Result <= (int)PROTOCOL.ERROR_CODE.ERR_USE_CARRIER ) ||
							nfy.Result == (int)PROTOCOL.ERROR_CODE.ERR_EVENT_PERIOD 
							)
						)
					{
						ErrorNetworkHandler.OnError( nfy.Result );
					}
					else if ( nfy.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_NOT_COMPLETE_RESEARCH ) )
					{
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
						dlg.Set( NTextManager.Instance.GetText( "ERROR_NOT_COMPLETE_RESEARCH" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
								"Atlas_Common", string.Empty );
					}
					else if ( nfy.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_NO_EMPTY_SLOT ) )
					{
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
						dlg.Set( NTextManager.Instance.GetText( "ERROR_NO_EMPTY_PLATE" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
								"Atlas_Common", string.Empty );
					}
					else
					{
						ErrorNetworkHandler.OnError( nfy.Result );
					}
					return;
				}

				// On failure the branch above returns early, so the tutorial step is cleared only
				// after a successful batch.
				NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.SERVER_EVENT, nfy.CommandType.ToString(), string.Empty);
			}
		}

		// 건물 완료후 수리 입력시 받는 커맨드
		public static void GS_COMMAND_BUILDING_REPAIR_TYPE_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			// Any non-zero Result goes straight to OnError with no popup mapping, and resources
			// are left untouched in that case.
			using ( var pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_COMMAND_BUILDING_REPAIR_TYPE_ACK>() )
			{
				FLATBUFFERS.GS_COMMAND_BUILDING_REPAIR_TYPE_ACK ack = FLATBUFFERS.GS_COMMAND_BUILDING_REPAIR_TYPE_ACK.GetRootAsGS_COMMAND_BUILDING_REPAIR_TYPE_ACK( bytebuff, pool.NewPacket() );
				if ( ack.Result != 0 )
				{
					ErrorNetworkHandler.OnError( ack.Result );
					return;
				}
				// On success the five resource totals are overwritten with the packet values and
				// the resource UI is refreshed before either repair path runs.
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = ack.Gold;
				PublicUIMethod.UpdateResources();
				// Repaired over time: the work runs until CompleteTime, and its end brings the durability.
				if ( ack.WORKIDX != 0 )
				{
					// This record sets no Count or Value entries and is not placed in a work slot,
					// unlike the build records.
					WORK_INFO work = new WORK_INFO();
					work.IDX = ack.WORKIDX;
					work.UID = NrTSingleton<User>.Instance.UID;
					work.COMMANDTYPE = (byte)ack.CommandType;
					work.STARTTIME = ack.StartTime;
					work.COMPLETETIME = ack.CompleteTime;
					work.TARGET_IDX = ack.TARGETIDX;
					work.KIND = ack.Kind;
					NrTSingleton<Territory>.Instance.AddWorkData( work );
					NrTSingleton<Territory>.Instance.AddWorkInstant( work.IDX );
					// The target building is shown as working so that it reflects the timed
					// repair.
					TerritoryBuildingController wall = TerritoryController.Instance.GetBuildingController_ByIdx( ack.TARGETIDX );
					if ( wall != null )
						wall.SetWorking( work );
					return;
				}
				// Repaired at once: Value1 is the wall's durability now.
				TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByIdx( ack.TARGETIDX );
				if ( controller != null )
				{
					// The server's durability replaces the local value, and CheckNeedRepair then
					// re-evaluates the building against it.
					controller.BuildingData.Durability = (int)ack.Value1;
					controller.CheckNeedRepair();
				}
			}
		}
		#endregion

		#region		Territory

		/// <summary>
		/// 일단 리시브만 받으해주고 커맨드 분기에서 처리하도록
		/// </summary>
		/// <param name="bytebuff"></param>
		public static void GS_COMMAND_CANCEL_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			// The stored work must still exist locally. If it is missing, the handler returns
			// before any controller, UI or resource change.
			using ( var pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_COMMAND_CANCEL_ACK>() )
			{
				FLATBUFFERS.GS_COMMAND_CANCEL_ACK ack = FLATBUFFERS.GS_COMMAND_CANCEL_ACK.GetRootAsGS_COMMAND_CANCEL_ACK( bytebuff,
																														pool.NewPacket() );

				/////갱신하면서 지움
				WORK_INFO workinfo = NrTSingleton<Territory>.Instance.GetWorkInfo( ack.WorkID );
				// A missing work record means nothing is cancelled locally, and the packet's
				// resources are ignored.
				if ( workinfo == null )
					return;

				////건물
				if ( ack.CommandType == GameDefine.COMMAND_TYPE.COMMAND_CANCEL)
				{
					// BIDX identifies the building. A missing controller also returns early, which
					// leaves the work record and resources as they were.
					TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx( ack.BIDX );

					if ( buildingController == null )
						return;

					buildingController.ChangeStateNormal();
					buildingController.DeleteFreeWorking();
                    // The slot is freed by reading the slot index from the stored work's Value[1],
                    // which was set from Value2 when the build was registered.
                    NrTSingleton<Territory>.Instance.RemoveWorkFromSlot((int)workinfo.Value[1]);
				}
				else if ( ack.CommandType == GameDefine.COMMAND_TYPE.COMMAND_CARRIER_RESET)
				{
					// For a carrier reset, BIDX identifies the ship instead of a building.
					TerritoryObjectController shipController = TerritoryController.Instance.GetShipController( ack.BIDX );
					if ( shipController == null )
						return;

					shipController.ChangeStateNormal();
					shipController.DeleteFreeWorking();
					Ship shipData = NrTSingleton<User>.Instance.GetShipInfo( ack.BIDX );
					// Value1 is added back to the ship's upgrade points. For example, 150 points
					// before plus Value1 = 50 leaves 200.
					shipData.m_upgradePoint += (int)ack.Value1;
				}
				/////로컬에 워크 인포 지움
				NrTSingleton<Territory>.Instance.WorkStateHideUI( ack.WorkID );

				// Resources are applied only when the work record was actually removed. A failed
				// removal returns with the UI already hidden.
				if ( !NrTSingleton<Territory>.Instance.RemoveWorkData( ack.WorkID ) )
					return;

				// Gold is not updated here, unlike the other handlers.
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;

				PublicUIMethod.UpdateResources();
			}
		}

		/// <summary>
		/// 캐리어 명령 ack
		/// </summary>
		/// <param name="bytebuff"></param>
		public static void GS_COMMAND_CARRIER_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			// The buffer overload only decodes inside the pool scope and delegates. The packet
			// overload can also be called directly with an already decoded ack.
			using ( var pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_COMMAND_CARRIER_ACK>() )
			{
				FLATBUFFERS.GS_COMMAND_CARRIER_ACK ack = FLATBUFFERS.GS_COMMAND_CARRIER_ACK.GetRootAsGS_COMMAND_CARRIER_ACK( bytebuff,
																																pool.NewPacket() );
				GS_COMMAND_CARRIER_ACK( ack );
			}
		}

		public static void GS_COMMAND_CARRIER_ACK( FLATBUFFERS.GS_COMMAND_CARRIER_ACK ack )
		{
			// As in the army handler, this runs after the work is registered on success, or before
			// the error UI on failure.
			System.Action parseFunc = delegate( )
			{
				NrTSingleton<User>.Instance.Food = ack.Food;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
				PublicUIMethod.UpdateResources();
			};

			WORK_INFO rcvdWorkInfo = new WORK_INFO();
			if ( ack.Result == 0 )
			{
				rcvdWorkInfo.IDX = ack.WORKIDX;
				rcvdWorkInfo.UID = NrTSingleton<User>.Instance.UID;
				rcvdWorkInfo.COMMANDTYPE = (byte)ack.CommandType;
				rcvdWorkInfo.STARTTIME = ack.StartTime;
				rcvdWorkInfo.COMPLETETIME = ack.CompleteTime;
				rcvdWorkInfo.TARGET_IDX = ack.TARGETIDX;
				// For the two change-squad commands, TARGETIDX is also stored as SHIP_ID, so the
				// work can be matched to the ship as well as the target.
				if ( ack.CommandType == GameDefine.COMMAND_TYPE.COMMAND_CARRIER_WITH_YARD_CHANGE_SQUAD || ack.CommandType == GameDefine.COMMAND_TYPE.COMMAND_CARRIER_WITH_PARK_CHANGE_SQUAD)
					rcvdWorkInfo.SHIP_ID = ack.TARGETIDX;

				rcvdWorkInfo.COUNT = ack.Cnt;
				rcvdWorkInfo.KIND = ack.Kind;
				rcvdWorkInfo.Value[0] = ack.Level;
				rcvdWorkInfo.Value[1] = ack.Value2;

				NrTSingleton<Territory>.Instance.AddWorkData( rcvdWorkInfo );
				NrTSingleton<Territory>.Instance.AddWorkInstant( rcvdWorkInfo.IDX );

				// Each cost item's count from the server is passed to the inventory. A toast is
				// logged only for kinds below 1000.
				for ( int i = 0; i < ack.CostItemLength; ++i )
				{
					if ( ack.GetCostItem( i ).ItemKind < 1000 )
						NrTSingleton<Inventory>.Instance.LogToast( ack.GetCostItem( i ).ItemKind,
																	ack.GetCostItem( i ).ItemNum,
																	"GS_COMMAND_CARRIER_ACK" );

					NrTSingleton<Inventory>.Instance.SetItem( ack.GetCostItem( i ).ItemKind,
																ack.GetCostItem( i ).ItemNum );
				}

				NrTSingleton<Territory>.Instance.WorkStateShowUI();
				parseFunc( );
			}
			else
			{
				parseFunc( );

				// The rules are the same as in the build handlers, with ERR_WAIT_RECV_RESOURCE on
				// the generic OnError path.
				if ( ( ack.Result >= (int)PROTOCOL.ERROR_CODE.ERR_BUILD_ALREADY_CONSTRUCT &&
						ack.Result <= (int)PROTOCOL.ERROR_CODE.ERR_USER_INFO_NOT_MATCH ) ||
					( ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_MAX_USER_COUNT ||
						ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_MAX_COMMAND_COUNT ||
						ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_LISTEN_BUILD ||
						ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_WAIT_RECV_RESOURCE ||
						ack.Result == ERROR_CODE.ERR_EMPTY_USER_SQUAD_INFO || 
						ack.Result == ERROR_CODE.ERR_MAX_SQUAD_UPGRADE ||
						( (int)PROTOCOL.ERROR_CODE.ERR_PRECEDE_BUILDING_LEVEL <= ack.Result &&
							ack.Result <= (int)PROTOCOL.ERROR_CODE.ERR_USE_CARRIER ) ||
						ack.Result == (int)PROTOCOL.ERROR_CODE.ERR_EVENT_PERIOD 
						)
					)
				{
					ErrorNetworkHandler.OnError( ack.Result );
				}
				else if ( ack.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_NOT_COMPLETE_RESEARCH ) )
				{
					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
					dlg.Set( NTextManager.Instance.GetText( "ERROR_NOT_COMPLETE_RESEARCH" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
							"Atlas_Common", string.Empty );
				}
				else if ( ack.Result == ( (int)PROTOCOL.ERROR_CODE.ERR_NO_EMPTY_SLOT ) )
				{
					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
					dlg.Set( NTextManager.Instance.GetText( "ERROR_NO_EMPTY_PLATE" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
							"Atlas_Common", string.Empty );
				}
				else
				{
					ErrorNetworkHandler.OnError( ack.Result );
				}
				return;
			}

			// CommandType is cast to eCOMMAND_TYPE, and any command not listed falls to the
			// default case, which only clears the tutorial step below.
			switch ( (GameDefine.eCOMMAND_TYPE)ack.CommandType )
			{
				case GameDefine.eCOMMAND_TYPE.COMMAND_CARRIER_WITH_YARD_CHANGE_SQUAD:
				{
					// The carrier controller is looked up by TARGETIDX. Its upgrade display is
					// driven by the work record registered above.
					TerritoryCarrierController carrierController = TerritoryController.Instance.GetCarrierController( ack.TARGETIDX );

					if ( carrierController != null )
						carrierController.SetUpgrade( rcvdWorkInfo );

					// A head-up dialog is attached to the carrier's game object only on the
					// territory stage.
					if ( carrierController != null && GameMain.Instance.mainStage.Equals( "TerritoryStage" ) )
					{
						CarrierHeadupDlg dlgcarrier = UIFormManager.Instance.InstantiateUIForm3D<CarrierHeadupDlg>( "HeadupDlg",
																									carrierController.gameObject,
																									"UI Root" );

						if ( dlgcarrier != null )
						{
							dlgcarrier.territoryCarrierContoller = carrierController;
							dlgcarrier.SetControl();
						}
					}
				}
				break;
				case GameDefine.eCOMMAND_TYPE.COMMAND_CARRIER_WITH_PARK_CHANGE_SQUAD:
				// This refresh applies only on the field stage. The hospital dialog's grid is
				// updated only if that dialog exists and is visible.
				if ( GameMain.Instance.mainStage.Equals("FieldStage") == true)
				{
					CarrierHospitalDlg dlgCarrier = UIFormManager.Instance.FindUIForm<CarrierHospitalDlg>(string.Empty);
					if ( null != dlgCarrier && dlgCarrier.Visible == true )
						dlgCarrier.UpdateGridItem();

					MainFieldSelectDlg mainDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
					if (mainDlg != null)
					{
						// The carrier selector is fetched by index 9 from the field select dialog.
						// When it is present, its head-up display is refreshed.
						MainFieldSelector_Carrier dlgCarrierChange = mainDlg.GetFieldSelector<MainFieldSelector_Carrier>(9);
						if (dlgCarrierChange != null)
						{							
							dlgCarrierChange.CarrierHeadupUpdate(true);									
						}
					}
				}
				break;
				case GameDefine.eCOMMAND_TYPE.COMMAND_CARRIER_CHANGE_SHIP:
				{
					// The record is rebuilt with Value1 and Value2 in place of Level and Value2.
					// It is removed and then added again so the stored work and its instant entry
					// carry the new values.
					rcvdWorkInfo.Value[0] = ack.Value1;
					rcvdWorkInfo.Value[1] = ack.Value2;
					NrTSingleton<Territory>.Instance.RemoveWorkData( rcvdWorkInfo.IDX );
					NrTSingleton<Territory>.Instance.RemoveWorkInstant( rcvdWorkInfo.IDX );
					NrTSingleton<Territory>.Instance.AddWorkData( rcvdWorkInfo );
					NrTSingleton<Territory>.Instance.AddWorkInstant( rcvdWorkInfo );
				}
				break;
				default:
				break;

			}

			// This is reached only when Result is 0, because the failure branch returns before the
			// switch.
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.SERVER_EVENT, ack.CommandType.ToString(), string.Empty);
		}
		#endregion
	}
}
