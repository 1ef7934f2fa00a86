/*
 * Handles server replies for shop purchases and squadron changes. Each public ByteBuffer handler
 * rents a packet object from a PacketPool, reads the FlatBuffers root table into it, and disposes
 * the pool in a finally block, so the object is released on early returns and exceptions too. On
 * success a handler writes the server's values into the User, Inventory and Territory singletons
 * first, then refreshes any dialogs that are open. The squadron create handler and the typed
 * GS_SQUADRON_GET_ACK overload share one rebuild path. That path can stop early and send a
 * slot-create request, and only finishes the rebuild when no slots are missing.
 */
using System;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

namespace PROTOCOL
{
	partial class NrReceiveGame
	{
		/// <summary>
		/// 상점 : 상품 구입 결과
		/// </summary>
		public static void GS_SHOP_ITEM_PURCHASE_ACK ( ByteBuffer bytebuff )
		{
			// The pool supplies the reusable table object that GetRootAs fills. The finally block
			// below disposes it, so the ack must not be used after the method returns.
			PacketPool <GS_SHOP_ITEM_PURCHASE_ACK> flatBufferPool = new PacketPool <GS_SHOP_ITEM_PURCHASE_ACK> ();
			
			try
			{
				GS_SHOP_ITEM_PURCHASE_ACK ack = FLATBUFFERS.GS_SHOP_ITEM_PURCHASE_ACK.GetRootAsGS_SHOP_ITEM_PURCHASE_ACK ( bytebuff , flatBufferPool.NewPacket () );
				// A Result of 0 means success. Any other value shows the generic purchase-failed
				// alarm instead of going to ErrorNetworkHandler.
				if( ack.Result == 0 )
				{
					// The server sends the current gold total, not a difference, so it replaces
					// the local value outright after a narrowing cast to int.
					NrTSingleton<User>.Instance.Gold = ( int )ack.GoldCur;
					
					// A kind of 0 or below means no item is reported, so the inventory count is
					// left as it is.
					if( ack.ItemCur.ItemKind > 0 )
					{
						NrTSingleton<Inventory>.Instance.SetItemNum( ack.ItemCur.ItemKind , ack.ItemCur.ItemNum );
					}
					
					// The lookup runs whatever the kind is. The purchase alarm only appears when
					// item data is found, and it shows the added amount (ItemAdd), not the new
					// total (ItemCur).
					Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find ( ack.ItemCur.ItemKind );
					if( itemInfo is Datas.ItemInfoData )
					{
						string strShow = string.Format ( ValtaNix.NTextManager.Instance.GetText ( "UI_SHOP_BUY_CONFIRM_RESOURCE_NAME_FORMAT" ) , ValtaNix.NTextManager.Instance.GetText ( itemInfo.Name ) , ack.ItemAdd.ItemNum );
						PopUpAlarmDlg alarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg> ("PopUpAlarmDlg" , "UI Root");
						if( alarm != null )
						{
							alarm.Set ( strShow , itemInfo.Icon , UICom_AlarmInfo.ALARM_TYPE.NONE , itemInfo.IconAtlas , string.Empty );
						}
					}
					
					// 스테미너 샵 UI에서 Gold 갱신
					PurchaseStaminaDlg dlg_purchaseStamina = UIFormManager.Instance.FindUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg");
					// Each refresh below is skipped for dialogs that are hidden or not loaded, so
					// they pick up the new gold or item counts only when they are next filled.
					if( dlg_purchaseStamina != null && dlg_purchaseStamina.Visible )
					{
						dlg_purchaseStamina.UpdateData();
					}

					// 로얄의 나무 UI에서 강화석 갱신
					MainRoyalTreeDlg dlg_mainRoyalTree = UIFormManager.Instance.FindUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2");
					if( dlg_mainRoyalTree != null && dlg_mainRoyalTree.Visible )
					{
						dlg_mainRoyalTree.Refresh ();
					}

					// 로얄의 나무 UI에서 강화석 갱신
					MainRoyalDetailDlg dlg_mainRoyalDetail = UIFormManager.Instance.FindUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
					// This dialog is refreshed whenever it exists, visible or not. The dialogs are only looked up:
					// loading one that is not there just to ask whether it is open left it hidden and half set up.
					if( dlg_mainRoyalDetail != null )
					{
						dlg_mainRoyalDetail.Refresh ();
					}

					// 장비 업그레이드 UI에서 강화석 갱신
					Popup_equip equipPopup = UIFormManager.Instance.FindUIForm<Popup_equip>("Popup_equip");
					if( equipPopup != null && equipPopup.Visible )
					{
						// The purchased item's kind is passed, so the enhance controller can
						// update the count it shows for that item.
						equipPopup.EnhanceController.SetCurrentGold ( ack.ItemCur.ItemKind );
					}

					// 스킬 업그레이드에서 강화석 갱신
					ShipUpgradePopupDlg upgradePopup = UIFormManager.Instance.FindUIForm<ShipUpgradePopupDlg>("SkillUpgrade_popup");
					if( upgradePopup != null && upgradePopup.Visible ){
						upgradePopup.UpdateDlg();
					}

					//항모업그레이드 창에서 강화석 갱신 
					CarrierUpgradeDlg upgradCarrierPopup = UIFormManager.Instance.FindUIForm<CarrierUpgradeDlg>("CarrierUpgradeDlg");
					if( upgradCarrierPopup != null && upgradCarrierPopup.Visible ){
						upgradCarrierPopup.SetCarrierInfo();
					}

					//강화 메뉴창에서 강화석 갱신 
					MainUpgradeDlg upgradMainPopup = UIFormManager.Instance.FindUIForm<MainUpgradeDlg>("MainUpgradeDlg");
					if( upgradMainPopup != null && upgradMainPopup.Visible ){
						upgradMainPopup.Refresh();
					}
				}
				else
				{
					// 구매 실패(UI_MESSAGE_BUY_FAIL)
					PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ( "PopUpAlarmDlg" , "UI Root" , true );
					// On this failure path the alarm is opened with the third argument true and
					// used directly, with no null check.
					alarm.Set ( ValtaNix.NTextManager.Instance.GetText( "UI_MESSAGE_BUY_FAIL" ) , "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );
				}
				
			}
			finally
			{
				flatBufferPool.Dispose ();
			}
		}

		/// <summary>
		/// Only the failure case does anything here. A Result of 0 needs no client-side update, and
		/// a non-zero code goes to the shared error handler.
		/// </summary>
		public static void GS_SHOP_MORE_LOG_SET_ACK( ByteBuffer bytebuff )
		{
			PacketPool <GS_SHOP_MORE_LOG_SET_ACK> flatBufferPool = new PacketPool <GS_SHOP_MORE_LOG_SET_ACK> ();
			
			try
			{
				GS_SHOP_MORE_LOG_SET_ACK ack = FLATBUFFERS.GS_SHOP_MORE_LOG_SET_ACK.GetRootAsGS_SHOP_MORE_LOG_SET_ACK( bytebuff , flatBufferPool.NewPacket () );
				{
					if( ack.Result != 0 )
					{
						ErrorNetworkHandler.OnError( ack.Result );
						return;
					}
				}
			}
			finally
			{
				flatBufferPool.Dispose ();
			}
		}

		/// <summary>
		/// 상점 : 강화석 구매 확인 통보
		/// </summary>
		public static void GS_SHOP_QA_GOLD_PURCHASE_ACK( ByteBuffer bytebuff )
		{
			PacketPool <GS_SHOP_QA_GOLD_PURCHASE_ACK> flatBufferPool = new PacketPool <GS_SHOP_QA_GOLD_PURCHASE_ACK> ();
			
			try
			{
				GS_SHOP_QA_GOLD_PURCHASE_ACK ack = FLATBUFFERS.GS_SHOP_QA_GOLD_PURCHASE_ACK.GetRootAsGS_SHOP_QA_GOLD_PURCHASE_ACK( bytebuff , flatBufferPool.NewPacket () );
				{
					// 강화석 구입 테스트
					if( ack.Result == 0 )
					{
						// The server's gold value is stored before the dialog lookup. It is kept
						// even if the test dialog is absent and the handler returns early.
						NrTSingleton<User>.Instance.Gold = ack.Gold;
						PurchaseGoldDlg_Test purchaseGoldDlg = UIFormManager.Instance.GetUIForm<PurchaseGoldDlg_Test>();
						
						// Without the test dialog the handler returns here, so the acquisition
						// alarm, ChangeGold and the global UIFormManager refresh do not run.
						if( purchaseGoldDlg == null )
						{
							return;
						}

						// The accumulated totals come from the server and are passed in as they
						// are. RefreshData then redraws the dialog from them.
						purchaseGoldDlg.SetData ( ack.AccumulateGold , ack.AccumulatePayment );
						purchaseGoldDlg.RefreshData();

						PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ( "PopUpAlarmDlg" , "UI Root" , true );
						if( alarm != null )
						{
							alarm.Set ( string.Format ( ValtaNix.NTextManager.Instance.GetText( "UI_GOLDSHOP_ACQUISITION" ),ack.GoldAdd)
										, "item_Gold_base" 
										, UICom_AlarmInfo.ALARM_TYPE.NONE 
										, "Atlas_Common" );
						}

						// ChangeGold receives the amount added by this purchase, the same GoldAdd
						// shown in the alarm text.
						purchaseGoldDlg.ChangeGold( ack.GoldAdd );

						// 강화석이 바뀐 것을 UIFormManager에 알림 -> 열린 창들을 Refresh. 강화석을 참조하는 UI가 있다면 Refresh 필요.
						UIFormManager.Instance.Refresh ( true );

					}
					else
					{
						ErrorNetworkHandler.OnError( ack.Result );
					}
				}
			}
			finally
			{
				flatBufferPool.Dispose ();
			}
		}

		/// <summary>
		/// VIP 포인트 상점 : 상품 구입 결과
		/// </summary>
		public static void GS_SHOP_VIP_POINT_PURCHASE_ACK ( ByteBuffer bytebuff )
		{
			PacketPool <GS_SHOP_VIP_POINT_PURCHASE_ACK> flatBufferPool = new PacketPool <GS_SHOP_VIP_POINT_PURCHASE_ACK> ();
			
			try
			{
				GS_SHOP_VIP_POINT_PURCHASE_ACK ack = FLATBUFFERS.GS_SHOP_VIP_POINT_PURCHASE_ACK.GetRootAsGS_SHOP_VIP_POINT_PURCHASE_ACK ( bytebuff , flatBufferPool.NewPacket () );
				if( ack.Result == 0 )
				{
					// The current gold from the server replaces the local value, as in the other
					// purchase handlers.
					NrTSingleton<User>.Instance.Gold = ack.CurrentGold;

					// The old level is compared before it is overwritten further down, so the
					// level-up direction is queued only when the level actually rises.
					if ( NrTSingleton<User>.Instance.vipInfo.Level < ack.CurrentVIPLevel  )
					{
						// 레벨업 연출 실행
						NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent ( new EVENT.VIPLevelUpDirection () );
					}
					
					PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ( "PopUpAlarmDlg" , "UI Root" , true );
					if( alarm != null )
					{
						string tempStr = ValtaNix.NTextManager.Instance.GetText( "VIP_EXP" ) + " : +" ;
						long afterVipPoint = ack.CurrentVIPPoint;
						// The gained amount is computed from the stored point value before that
						// value is replaced. For example, 120 stored and 150 from the server gives
						// "+30". If the assignment ran first, the result would always be 0.
						long beforeVipPoint = NrTSingleton<User>.Instance.vipInfo.Point;

						long addVipPoint = afterVipPoint - beforeVipPoint;
						tempStr += addVipPoint.ToString();

						alarm.Set ( tempStr , "item_VIP_Point" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Item_new" );
					}
					
					// Level, points and buff are updated only after the alarm and level check,
					// both of which need the old values.
					NrTSingleton<User>.Instance.vipInfo.Level = ack.CurrentVIPLevel;
					NrTSingleton<User>.Instance.vipInfo.Point = ack.CurrentVIPPoint;
					NrTSingleton<User>.Instance.vipInfo.SetBuff( ack.CurrentVIPLevel );
					// Ship stats are recalculated after SetBuff, so any VIP-level buff is in place
					// when the stats are recalculated.
					NrTSingleton<User>.Instance.RefreshShipStat ();

					//열린 창들을 갱신
					//vip창
					VIPDlg2 vip = UIFormManager.Instance.FindUIForm<VIPDlg2>( "VIPDlg");
					if ( vip != null && vip.Visible )
					{
						vip.UpdateUIData();
					}

					//vip 포인트 상점
					VipPointShopDlg vipShop = UIFormManager.Instance.FindUIForm<VipPointShopDlg>( "VIPShopDlg");
					if ( vipShop != null && vipShop.Visible )
					{
						// Open is called on a shop that is already visible, to reload its contents
						// for the new VIP level and points.
						vipShop.Open();
					}
				}
				else
				{
					ErrorNetworkHandler.OnError( ack.Result );
				}
				
			}
			finally
			{
				flatBufferPool.Dispose ();
			}
		}

		
		/// <summary>
		/// Moves a squadron to a launch position and starts its launch animation on that position's
		/// plate.
		/// </summary>
		public static void GS_SQUADRON_ADVANCE_POSITION_ACK( ByteBuffer bytebuff )
		{
			PacketPool<GS_SQUADRON_ADVANCE_POSITION_ACK> flatBufferPool = new PacketPool<GS_SQUADRON_ADVANCE_POSITION_ACK>();
			
			try
			{
				GS_SQUADRON_ADVANCE_POSITION_ACK ack = FLATBUFFERS.GS_SQUADRON_ADVANCE_POSITION_ACK.GetRootAsGS_SQUADRON_ADVANCE_POSITION_ACK( bytebuff, flatBufferPool.NewPacket() );
				// Nothing happens on failure. No error handler is called.
				if( ack.Result == 0 )
				{
					// [결과 성공]

					Squadron squadron = NrTSingleton<User>.Instance.GetSquadron( ack.SquadronID );
					if( squadron == null )
					{
						return;
					}

					// Only position indexes 1 to 3 are accepted. Any other value, or an unknown
					// squadron ID, leaves local state unchanged.
					if( ack.SquadronPosIndex <= 0 ||
						ack.SquadronPosIndex > 3 )
					{
						return;
					}

					// The position is stored before UpdateTerritorySquadrons runs, so the
					// territory lays out squadrons with the new position.
					squadron.m_sSquadronPosition = ( short )ack.SquadronPosIndex;

					//---------------------------------------

					NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();

					// The plate is looked up by the position just stored. If no plate exists for
					// it, the data change stays but no animation plays.
					SquadronPlate squadronPC = TerritoryController.Instance.GetSquadronPositionDummy( squadron.m_sSquadronPosition );
					if( squadronPC != null )
					{
						GameObject go = squadronPC.gameObject;
						if( go != null )
						{
							SquadronLauncherController sqDummy = go.GetComponent<SquadronLauncherController>();
							if( sqDummy == null )
							{
								// squadron plate 가 가지고 있지 않는 경우 SquadronLauncherController 를 생성한다
								sqDummy = go.AddComponent<SquadronLauncherController>();
							}

							GameObject aircraftObj = squadronPC.m_AircraftObject;
							
							// 다른 모항 애니매이션을 정지한다.
							TerritoryController.Instance.StopSquadronAnimationAll();
							
							// Other squadron animations were stopped just before this, so only
							// this launch plays. The position and the constant 3 are passed
							// through unchanged.
							sqDummy.LaunchStart( aircraftObj, squadron.m_sSquadronPosition, 3 );
						}
					}
					//---------------------------------------
				}
			}
			finally
			{
				flatBufferPool.Dispose();
			}
		}

		/// <summary>
		/// A create reply carries a full squadron list in its Data field, so it reuses the same
		/// rebuild path as a plain get reply. That path runs inside this try, so it finishes before
		/// the pool is disposed.
		/// </summary>
		public static void GS_SQUADRON_CREATE_ACK( ByteBuffer bytebuff )
		{
			PacketPool <GS_SQUADRON_CREATE_ACK> flatBufferPool = new PacketPool <GS_SQUADRON_CREATE_ACK> ();
			
			try
			{
				GS_SQUADRON_CREATE_ACK ack = FLATBUFFERS.GS_SQUADRON_CREATE_ACK.GetRootAsGS_SQUADRON_CREATE_ACK ( bytebuff , flatBufferPool.NewPacket () );
				GS_SQUADRON_GET_ACK(ack.Data);
			}
			finally
			{
				flatBufferPool.Dispose ();
			}
		}

		// 방어 비행단 설정
		public static void GS_SQUADRON_DEFENSE_SET_ACK( ByteBuffer bytebuff )
		{
			// Parses the packet and passes the table to the typed overload below, which does all
			// the work.
			PacketPool <GS_SQUADRON_DEFENSE_SET_ACK> flatBufferPool = new PacketPool <GS_SQUADRON_DEFENSE_SET_ACK> ();
			
			try
			{
				GS_SQUADRON_DEFENSE_SET_ACK ack = FLATBUFFERS.GS_SQUADRON_DEFENSE_SET_ACK.GetRootAsGS_SQUADRON_DEFENSE_SET_ACK ( bytebuff , flatBufferPool.NewPacket () );
				GS_SQUADRON_DEFENSE_SET_ACK(ack);
			}
			finally
			{
				flatBufferPool.Dispose ();
			}
		}

		// 방어 비행단 설정
		public static void GS_SQUADRON_DEFENSE_SET_ACK( GS_SQUADRON_DEFENSE_SET_ACK ack )
		{
			if( ack.Result == 0 )
			{
				// The before list is applied first and the after list second. A squadron in both
				// lists ends with its after index. Type 1 writes the territory defense slot, type
				// 2 writes the carrier slot, and any other type changes nothing.
				for ( int i = 0 ; i < ack.BeforeSquadronDefenseInfosLength ; ++i )
				{
					SQUADRON_DEFENSE_INFO info = ack.GetBeforeSquadronDefenseInfos(i);
					Squadron squadron = NrTSingleton<User>.Instance.GetSquadron( info.SquadronID );
					if( squadron != null )
					{
						if( ack.DefenseType == 1 )
						{
							squadron.m_byTerritoryDefPos = info.Index;
						}
						else if( ack.DefenseType == 2 )
						{
							squadron.m_byCarrierDefPos = info.Index;
						}
					}
				}

				for ( int i = 0 ; i < ack.AfterSquadronDefenseInfosLength ; ++i )
				{
					SQUADRON_DEFENSE_INFO info = ack.GetAfterSquadronDefenseInfos(i);
					Squadron squadron = NrTSingleton<User>.Instance.GetSquadron( info.SquadronID );
					if( squadron != null )
					{
						if( ack.DefenseType == 1 )
						{
							squadron.m_byTerritoryDefPos = info.Index;
						}
						else if( ack.DefenseType == 2 )
						{
							squadron.m_byCarrierDefPos = info.Index;
						}
					}
				}

				// The apron dialog is rebuilt for whichever defense type it is showing now, which
				// may differ from the type in this ack.
				AirportApronDlg dlg = UIFormManager.Instance.GetUIForm<AirportApronDlg>("AirportApronDlg", "UI Root");
				if( dlg != null && dlg.Visible == true )
				{
					DEFINE.GameDefine.eSQUADRON_DEFENSE_TYPE dType = dlg.CurDefenseType();
					dlg.InitList(dType);
				}


				// The territory squadron layout is refreshed after both lists are applied, so it
				// sees the final slot assignments.
				NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();

				PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ( "PopUpAlarmDlg" , "UI Root" , true );
				if( alarm != null )
				{
					alarm.Set ( ValtaNix.NTextManager.Instance.GetText("UI_AIRDEFENSE_MESSAGE_ENROLL_SUCCESS"), "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );
				}
			}
			else
			{
				// After a failure the local slot data may not match the server. The client asks
				// for the whole squadron list again with argument 0 and closes the apron dialog,
				// so no stale assignments stay on screen.
				ErrorNetworkHandler.OnError( ack.Result );
				// 비행단 전체 요청
				NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(0);

				// 방비 건물에서 수비 비행단 설정 창 닫기
				AirportApronDlg dlg = UIFormManager.Instance.GetUIForm<AirportApronDlg>("AirportApronDlg", "UI Root");
				if( dlg != null && dlg.Visible == true )
				{
					dlg.Close();
				}
				
				PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ( "PopUpAlarmDlg" , "UI Root" , true );
				if( alarm != null )
				{
					alarm.Set ( ValtaNix.NTextManager.Instance.GetText("ERROR_AIRCRAFT_DEFENSE_SET")
					            , "Round_Alarm"
					            , UICom_AlarmInfo.ALARM_TYPE.NONE
					            , "Atlas_Common" );
				}
			}
		}
		
		// 비행단 정보 갱신
		public static void GS_SQUADRON_GET_ACK( ByteBuffer bytebuff )
		{
			// Parses the packet and passes the table to the typed overload, which the create
			// handler also uses.
			PacketPool <GS_SQUADRON_GET_ACK> flatBufferPool = new PacketPool <GS_SQUADRON_GET_ACK> ();
			
			try
			{
				GS_SQUADRON_GET_ACK ack = FLATBUFFERS.GS_SQUADRON_GET_ACK.GetRootAsGS_SQUADRON_GET_ACK ( bytebuff , flatBufferPool.NewPacket () );
				GS_SQUADRON_GET_ACK(ack);
			}
			finally
			{
				flatBufferPool.Dispose ();
			}
		}
		
		// 비행단 정보 갱신
		public static void GS_SQUADRON_GET_ACK( GS_SQUADRON_GET_ACK ack )
		{
			// Rebuilds local squadron data from a full list. If the player has fewer slots than
			// the hangar level allows, the client requests the missing slots and returns without
			// rebuilding, so no partial list is applied.
			Int32 squadronCount = ack.SquadronsLength;
			bool needCreation = false;
			if(0 >= NrTSingleton<User>.Instance.GetSquadronSlotCount())
			{
				needCreation = true;
			}
			int maxHangarLvSlotCount = NrTSingleton<User>.Instance.MaxSquadronSlotCountByHangarLv();
			// With no slots known locally, creation is checked even when the list is empty. For
			// example, a maximum of 6 and 4 squadrons received requests 2 slots at position 0 and
			// returns. If 6 or more arrive, the count is 0 or less and the rebuild goes ahead.
			if(needCreation || (squadronCount>0 && squadronCount < maxHangarLvSlotCount))
			{
				//부족수량 계산
				int toCreateCount = maxHangarLvSlotCount - squadronCount;
				if(toCreateCount > 0)
				{
					NrTSingleton<User>.Instance.Send_GS_SQUADRON_SLOT_CREATE_REQ((byte)toCreateCount, 0);
					return;
				}
			}
			if( squadronCount > 0 )
			{
				// The squadron dictionary is cleared only when the reply has at least one
				// squadron. An empty list leaves the existing entries as they are.
				NrTSingleton<User>.Instance.m_DicSquadron.Clear();
				for(Int32 i = 0; i < squadronCount; ++i)
				{
					SQUADRON si = ack.GetSquadrons(i);
					// Null entries and negative IDs are skipped. Entries at the cave position are
					// kept out of the main list, because bunker squadrons are handled in their own
					// section below.
					if(si == null || si.SquadronID < 0)
						continue;
					if( si.SquadronPosition == Datas.ConstInfo.CaveShipPositionindex )
					{
						// 잠시 잠긴 함선
						continue;
					}
					Squadron squadron = NrTSingleton<User>.Instance.GetSquadron( si.SquadronID );
					
					// A new Squadron is built only when GetSquadron finds no entry for the ID. An
					// existing object is not updated from this entry.
					if( squadron == null )
					{
						squadron = new Squadron( si.SquadronID , si.ShipGroupID , si.SquadronPosition , si.SquadronLevel , si.AircraftKind , si.AircraftCount , si.HPRate , si.CarrierID , si.Stamina , si.StaminaStartTime , si.Status ,si.CrowdIndex , si.CrowdValue , si.CrowdRate , si.TerritoryDefPos, si.CarrierDefPos );
						squadron.SetSquadronData(si);
						NrTSingleton<User>.Instance.AddSquadron( squadron );
					}
				}

				// Building kinds 22 and 21 get their N3D icons refreshed after the list is
				// rebuilt. Either step is skipped if the building is missing.
				TerritoryBuildingController buildingControllerRepair = TerritoryController.Instance.GetBuildingController_ByKind(22);
				if( buildingControllerRepair != null )
					buildingControllerRepair.SetSquadronRepairN3DIcon();

				TerritoryBuildingController buildingControllerLaucnh = TerritoryController.Instance.GetBuildingController_ByKind(21);
				if( buildingControllerLaucnh != null )
					buildingControllerLaucnh.SetSquadronLaunchingCeremonyN3DIcon();
			}

			// Bunker data is read only once the castle reaches the level set in ConstInfo. Below
			// that level the bunker list in the ack is ignored.
			if( NrTSingleton<Territory>.Instance.GetCastleLevel() >= Datas.ConstInfo.CaveIconShowCastleLevel )
			{
				Int32 bunkerSquadronCount = ack.BunkerSquadronsLength;
				bool needBunkerCreation = false;
				if(0 >= NrTSingleton<User>.Instance.GetSquadronBunkerCount())
				{
					needBunkerCreation = true;
				}
				int underBunkerSlotCount = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount();
				// Same slot check as the main list, using the open bunker slot count. Missing
				// bunker slots are requested at the cave position, and the method returns before
				// anything is rebuilt.
				if(needBunkerCreation || (bunkerSquadronCount>0 && bunkerSquadronCount < underBunkerSlotCount))
				{
					//부족수량 계산
					int toBunkerCreateCount = underBunkerSlotCount - bunkerSquadronCount;
					if(toBunkerCreateCount > 0)
					{
						NrTSingleton<User>.Instance.Send_GS_SQUADRON_SLOT_CREATE_REQ((byte)toBunkerCreateCount, Datas.ConstInfo.CaveShipPositionindex);
						return;
					}
				}
				if( bunkerSquadronCount > 0 )
				{
					// Bunker entries are always built as new objects and kept in their own store,
					// separate from the main dictionary.
					NrTSingleton<User>.Instance.ClearBunkerSquadronInfo();
					for(Int32 i = 0; i < bunkerSquadronCount; ++i)
					{
						SQUADRON si = ack.GetBunkerSquadrons(i);
						if(si == null || si.SquadronID < 0)
							continue;
						// 벙커 비행단 데이터는 별도로 만들어 보관한다.
						Squadron squadron = new Squadron( si.SquadronID , si.ShipGroupID , si.SquadronPosition , si.SquadronLevel , si.AircraftKind , si.AircraftCount , si.HPRate , si.CarrierID , si.Stamina , si.StaminaStartTime , si.Status ,si.CrowdIndex , si.CrowdValue , si.CrowdRate , si.TerritoryDefPos, si.CarrierDefPos );
						squadron.SetSquadronData(si);
						NrTSingleton<User>.Instance.AddBunkerSquadronInfo( squadron );
					}
				}
			
			}
			// These last two updates run only on paths that did not return early for a slot-create
			// request.
			NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();
			Carrier.UpdateFieldCarrierAircraft(NrTSingleton<User>.Instance.CARRIERID);
		}
		
		/// <summary>
		/// (AirCraft ui) 수리 결과
		/// </summary>
		public static void GS_SQUADRON_REPAIR_ACK( ByteBuffer bytebuff )
		{
			PacketPool <GS_SQUADRON_REPAIR_ACK> flatBufferPool = new PacketPool <GS_SQUADRON_REPAIR_ACK> ();
			
			try
			{
				GS_SQUADRON_REPAIR_ACK ack = FLATBUFFERS.GS_SQUADRON_REPAIR_ACK.GetRootAsGS_SQUADRON_REPAIR_ACK ( bytebuff , flatBufferPool.NewPacket () );
				
				// FailedReason 1 means not enough resources and 2 means not enough workshop
				// material. Both show an alarm, play a click and return with no state change.
				// Other values fall through to the success path.
				if( ack.FailedReason == 1 )
				{
					PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg" , "UI Root" , true );
					alarm.Set( ValtaNix.NTextManager.Instance.GetText( "ERROR_NOT_ENOUGH_RESOURCE" ), "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );
					
					AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject , "ui_common_click" , AudioManager.ePlayType.FORCE , 0f , 0f , 1f );
					
					return;
				}
				else if( ack.FailedReason == 2 )
				{
					PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg" , "UI Root" , true );
					alarm.Set( ValtaNix.NTextManager.Instance.GetText( "ERROR_WORKSHOP_NOT_ENOUGH_MATERIAL" ), "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );
					
					AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject , "ui_common_click" , AudioManager.ePlayType.FORCE , 0f , 0f , 1f );
					
					return;
				}
				
				
				
				SQUADRON_REPAIR repair = ack.SquadronRepair;
				Squadron squadron = NrTSingleton<User>.Instance.GetSquadron( repair.SquadronID );
				if( squadron == null )
					return;
				
				// The repaired HP rate and aircraft count from the server overwrite the squadron's
				// values, and the same object is passed back to AddSquadron.
				squadron.m_iHPRate = repair.RepairValue;
				squadron.m_sAircraftCount = repair.RepairCount;
				NrTSingleton<User>.Instance.AddSquadron( squadron );
				
				// 비행단 창이 열려 있으면 갱신
				if( GameMain.Instance.mainStage.Equals( "FieldStage" ) )
				{
					UnitSettingDlg unitSettingDlg = UIFormManager.Instance.FindUIForm<UnitSettingDlg>( "UnitSetting_Dlg" );
					
					if( unitSettingDlg != null )
						unitSettingDlg.UpdateSquadronInfo();
				}
				else // 수리 버튼이 보인다면 갱신한다.
				{
					TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind( 22 );
					if( controller == null )
					{
						return;
					}
					
					controller.SetSquadronRepairN3DIcon();
				}
				

				
				// 재화 갱신
				NrTSingleton<User>.Instance.Food = ack.Food;
				// The server sends resource totals, not costs, so each one replaces the local
				// value before the resource display refreshes.
				NrTSingleton<User>.Instance.Iron = ack.Iron;
				NrTSingleton<User>.Instance.Oil = ack.Oil;
				NrTSingleton<User>.Instance.Silver = ack.Silver;
				
				PublicUIMethod.UpdateResources();
				
				// The alarm names the aircraft when its data is found by kind and level. Otherwise
				// it shows the same message without the name argument.
				if( ack.ShowAlram == true )
				{
					AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject , "selectIcon_T_upgrade" , AudioManager.ePlayType.FORCE , 0f , 0f , 1f );
					
					PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg" , "UI Root" , true );
					
					Datas.AircraftInfoData aircraftInfo = Datas.AircraftInfo.Find( squadron.m_iAircraftKind , squadron.m_sSquadronLevel );
					if( aircraftInfo is Datas.AircraftInfoData )
					{
						alarm.Set( string.Format( ValtaNix.NTextManager.Instance.GetText( "UI_MESSAGE_SQUADRON_REPAIR_COMPLETE" ) , ValtaNix.NTextManager.Instance.GetText( aircraftInfo.Name ) ) , "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );
					}
					else
					{
						alarm.Set( ValtaNix.NTextManager.Instance.GetText( "UI_MESSAGE_SQUADRON_REPAIR_COMPLETE" ) , "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );
					}
				}
				
				// The hangar list is rebuilt only when the dialog is visible. False is passed
				// through to SetHangarList unchanged.
				Hangar_Dlg hangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>( "Hangar_Dlg" );
				if( hangarDlg != null && hangarDlg.Visible == true )
				{
					hangarDlg.SetHangarList( false );
				}


			}
			finally
			{
				flatBufferPool.Dispose ();
			}
		}
	}
}
