/*
 * Turns server replies and notices about rolling notices, user search, the ship storage cave, crew
 * rewards, ship decommissioning, durability and ship fetches into client state and UI changes.
 * Most handlers open a FlatBuffers.PacketPool for the packet type, read the root table from the
 * ByteBuffer, and use it only inside that using block. They then check Result, either showing an
 * alarm or passing the code to ErrorNetworkHandler, or updating the User, Territory and
 * TerritoryController singletons and dialogs from UIFormManager. Cave handlers read ship data
 * before clearing it, remove or recreate territory ships, then call AllShipUpgradeBuffSet so buffs
 * match the new fleet.
 */
using System;
using UnityEngine;
using ValtaNix;
using Datas;
using Vector2 = UnityEngine.Vector2;

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{		
		/// <summary>
		/// Rebuilds the server rolling notice list from the packet. Each entry's comma-separated
		/// parameters are localized when flagged, rejoined with ", ", and passed as the single {0}
		/// argument of the message format. The format should therefore refer only to {0}.
		/// </summary>
		public static void GS_ROLLING_MESSAGE_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_ROLLING_MESSAGE_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_ROLLING_MESSAGE_ACK>() )
			{
				PROTOCOL.FLATBUFFERS.GS_ROLLING_MESSAGE_ACK recv = PROTOCOL.FLATBUFFERS.GS_ROLLING_MESSAGE_ACK.GetRootAsGS_ROLLING_MESSAGE_ACK(bytebuff, packet.NewPacket());
				//flatbuffer에서는 Repeated 를 Content Length로 표시 한다.
				RollingNoticeDlg.RollingNoticeDataServer.Clear();
                for (int i = 0; i < recv.ContentsLength; ++i)
                {
					PROTOCOL.FLATBUFFERS.ROLLING_DATA rolling_data = recv.GetContents(i);
					// Entries with an empty message are skipped entirely, whatever their
					// parameters or times.
					if (rolling_data.MessageLength > 0)
					{
						string strParam = string.Empty;

						if (rolling_data.ParamLength > 0)
						{
							strParam = TKString.BytesString(rolling_data.GetParamBytes());
							// Parts are split on ',' without trimming, so "A, B" yields "A" and "
							// B" with its leading space kept.
							string[] sPram = strParam.Split(',');
							// Reset so the loop below can rebuild the string from the split parts.
							strParam = string.Empty;
						
							for (int param_count = 0; param_count < sPram.Length; ++param_count)
							{
								// A separator goes before every part except the first, so
								// ["A","B","C"] becomes "A, B, C".
								if (param_count != 0)
								{
									strParam += ", ";
								}

								// IsParamTextKey applies to all parts of the entry, so either
								// every part is looked up as a text key or none is.
								if(rolling_data.IsParamTextKey == true)
								{
									sPram[param_count] = NTextManager.Instance.GetText(sPram[param_count]);
								}
							
								strParam += sPram[param_count];
							}
						}

						_NoticeInfo noticeInfo = new _NoticeInfo();
						// When IsMessageTextKey is set, the message bytes are a text key and the
						// localized text is the format string; otherwise the raw bytes are the
						// format itself.
						if (rolling_data.IsMessageTextKey == true)
						{ 
							noticeInfo.content = string.Format(NTextManager.Instance.GetText(TKString.BytesString(rolling_data.GetMessageBytes())), strParam);
						}
						else
						{
							noticeInfo.content = string.Format(TKString.BytesString(rolling_data.GetMessageBytes()), strParam);
						}
						// Start and end times are copied as sent; no range check is made here.
						noticeInfo.start_date = rolling_data.StartTime;
						noticeInfo.end_date = rolling_data.EndTime;

	                    RollingNoticeDlg.AddRollingNoticeDataServer(noticeInfo);
					}
				}
			}
		}

		/// <summary>
		/// The body is empty, so this packet is not read and has no client effect.
		/// </summary>
		public static void GS_SCENE_POSITION_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
		}

		/// <summary>
		/// Handles a single-user search result. Any of three conditions shows the same "can't find
		/// player" alarm and stops: a Result other than OK, a UserID of zero or less, or an empty
		/// lord name. Otherwise the user is passed to the chat search dialog.
		/// </summary>
		public static void GS_SEARCHUSER_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_ACK>() )
			{
				PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_ACK recv = PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_ACK.GetRootAsGS_SEARCHUSER_ACK(bytebuff);

				if(recv.Result != (int)eRESULT.OK)
				{
					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.s_strDlgFileName);
					dlg.Set(NTextManager.Instance.GetText("ERROR_CHAT_CANT_FIND_PLAYER"), "Round_Alarm");

					return;
				}
				if(recv.UserID <= 0)
				{
					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.s_strDlgFileName);
					dlg.Set(NTextManager.Instance.GetText("ERROR_CHAT_CANT_FIND_PLAYER"), "Round_Alarm");

					return;
				}

				string strLordName = TKString.BytesString(recv.GetLordNameBytes());
				if(string.IsNullOrEmpty(strLordName))
				{
					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.s_strDlgFileName);
					dlg.Set(NTextManager.Instance.GetText("ERROR_CHAT_CANT_FIND_PLAYER"), "Round_Alarm");

					return;
				}

				ChatUserSearchDlg dlgChat = UIFormManager.Instance.GetUIForm<ChatUserSearchDlg>(ChatUserSearchDlg.s_strDlgFileName);
				// The lord name bytes are decoded a second time here rather than reusing
				// strLordName; both hold the same value.
				dlgChat.AckSearchUser(recv.UserID, TKString.BytesString(recv.GetGuildNameBytes()), TKString.BytesString(recv.GetLordNameBytes()), recv.Power, recv.LordImgIndex, TKString.BytesString(recv.GetProfilePathBytes()));
			}
		}

		/// <summary>
		/// Handles a multi-user search. A failing Result is mapped to one of three messages, an
		/// empty list shows the generic "can't find player" alarm, and each valid entry is sent to
		/// the chat search dialog one at a time.
		/// </summary>
		public static void GS_SEARCHUSER_LIST_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_LIST_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_LIST_ACK>() )
			{
				PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_LIST_ACK recv = PROTOCOL.FLATBUFFERS.GS_SEARCHUSER_LIST_ACK.GetRootAsGS_SEARCHUSER_LIST_ACK(bytebuff);

				if(recv.Result != (int)eRESULT.OK)
				{
					// Only these two result codes get specific text; every other non-OK code falls
					// to the generic message.
					if(recv.Result == (int)eRESULT.SEARCHUSER_LIST_INVALIED_LORD_NAME)
					{
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CHAT_GROUPCHAT_ENTER_LORD_NAME"));
					}
					else if(recv.Result == (int)eRESULT.SEARCHUSER_LIST_NOT_EXIST_USER)
					{
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CHAT_ADMIRAL_SEARCH_FAILURE"));
					}
					else
					{
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CHAT_CANT_FIND_PLAYER"));
					}
					
					return;
				}

				ChatUserSearchDlg dlgChat = UIFormManager.Instance.GetUIForm<ChatUserSearchDlg>(ChatUserSearchDlg.s_strDlgFileName);

				if(recv.SearchUserListLength <= 0)
				{
					PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CHAT_CANT_FIND_PLAYER"));

					return;
				}

				for (int i = 0; i < recv.SearchUserListLength; ++i)
				{
					PROTOCOL.FLATBUFFERS.SEARCH_USER_LIST recv_user_info = recv.GetSearchUserList(i);

					// A non-positive UserID ends the whole handler rather than skipping the entry,
					// so entries after it are never added to the dialog.
					if(recv_user_info.UserID <= 0)
					{
						return;
					}

					string strLordName = TKString.BytesString(recv_user_info.GetUserNameBytes());
					// An empty name likewise ends the handler, leaving later entries unprocessed.
					if(string.IsNullOrEmpty(strLordName))
					{
						return;
					}

					dlgChat.AckSearchUser(recv_user_info.UserID, TKString.BytesString(recv_user_info.GetGuildNameBytes()), TKString.BytesString(recv_user_info.GetUserNameBytes()), recv_user_info.UserPower, recv_user_info.UserImg, TKString.BytesString(recv_user_info.GetProfilePathBytes()));
				}
			}
		}

		/// <summary>
		/// Handles a swap in the cave: the ship named by InsertShipID goes into storage and the
		/// bunker ship named by TakeOutShipID comes out. Both records are read before any state is
		/// cleared, so their names can still be shown in the alarm.
		/// </summary>
		public static void GS_SHIP_CAVE_CHANGE_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_CHANGE_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_CHANGE_ACK>() )
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_CHANGE_ACK recv = PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_CHANGE_ACK.GetRootAsGS_SHIP_CAVE_CHANGE_ACK(bytebuff, packet.NewPacket());

				PopUpAlarmDlg dlgAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.s_strDlgFileName);

				Ship pShipInfo = User.Instance.GetShipInfo(recv.InsertShipID);
				Ship pBunkerShipInfo = User.Instance.GetBunkerShipInfo(recv.TakeOutShipID);
				string strShipName = string.Empty;
				string strBankerShipName = string.Empty;
				// Names are resolved only when both ships are found; if either is missing, both
				// names stay empty in the message.
				if(pShipInfo != null && pBunkerShipInfo != null)
				{
					ShipInfoData pInsertShipData = ShipInfo.Find(pShipInfo.ShipKind);
					ShipInfoData pTakeOutShipData = ShipInfo.Find(pBunkerShipInfo.ShipKind);
					strShipName = NTextManager.Instance.GetText(pInsertShipData.Name);
					strBankerShipName = NTextManager.Instance.GetText(pTakeOutShipData.Name);
				}
			
				if(dlgAlarm != null)
				{
					// The take-out ship's name is the first format argument and the inserted
					// ship's name is the second.
					string strText = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_STORAGE_SHIP_CHANGE"), strBankerShipName, strShipName );
					dlgAlarm.Set(strText, "Round_Alarm");
				}

				// 들어간 쉽 데이타 지움
				TerritoryController.Instance.ReleaseToPoolTerritoryObject(recv.InsertShipID);
				// The inserted ship's pooled object, dummy position, ship info and territory entry
				// are all cleared in this order. After this, GetShipInfo no longer returns this
				// ship, which is why its data was read first.
				TerritoryController.Instance.InitShipEmptyDummyPosition(recv.InsertShipID);
				User.Instance.ClearShipInfo(recv.InsertShipID);
				Territory.Instance.RemoveTerritoryShip(recv.InsertShipID);

				if(pBunkerShipInfo != null)
				{
					// The taken-out ship is placed at TakeOutShipPosIndex using its stored kind,
					// durability and status. If it was not found in bunker info, no territory ship
					// is created.
					Territory.Instance.MakeTerritoryShip(recv.TakeOutShipID, pBunkerShipInfo.ShipKind, pBunkerShipInfo.ShipDuability, 0, 0, (byte)pBunkerShipInfo.m_byStatus, true, recv.TakeOutShipPosIndex);
				}

				// Recomputes upgrade buffs after the fleet change, then forwards the decoded table
				// to FlatBufferReceiver listeners.
				User.Instance.AllShipUpgradeBuffSet();

				FlatBufferReceiver.OnReceivBuffer(recv);
			}
		}

		/// <summary>
		/// Handles storing one ship in the cave. The name is read inside the alarm branch before
		/// ClearShipInfo runs, then the ship's territory object and info are removed in the same
		/// order as in the swap handler.
		/// </summary>
		public static void GS_SHIP_CAVE_INSERT_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK>() )
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_INSERT_ACK recv = PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_INSERT_ACK.GetRootAsGS_SHIP_CAVE_INSERT_ACK(bytebuff);

				PopUpAlarmDlg dlgAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.s_strDlgFileName);
				if(dlgAlarm != null)
				{
					string strShipName = string.Empty;
					Ship pShipInfo = User.Instance.GetShipInfo(recv.ShipID);
					if(pShipInfo != null)
					{
						strShipName = pShipInfo.GetShipName( true );
					}
					string strText = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_STORAGE_SHIP_COMPLETE"), strShipName );
					dlgAlarm.Set(strText, "Round_Alarm");
				}

				TerritoryController.Instance.ReleaseToPoolTerritoryObject(recv.ShipID);
				TerritoryController.Instance.InitShipEmptyDummyPosition(recv.ShipID);
				User.Instance.ClearShipInfo(recv.ShipID);
				Territory.Instance.RemoveTerritoryShip(recv.ShipID);

				User.Instance.AllShipUpgradeBuffSet();
			}
		}

		/// <summary>
		/// The using block is empty, so the list reply is not read and changes nothing.
		/// </summary>
		public static void GS_SHIP_CAVE_LIST_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_LIST_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_LIST_ACK>() )
			{
			}
		}

		/// <summary>
		/// Records a cave icon at the packet's position. It draws the icon on the field object
		/// immediately only while the main stage is "FieldStage"; in other stages the entry is only
		/// added to Territory's list.
		/// </summary>
		public static void GS_SHIP_CAVE_NOTIFY_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_NOTIFY_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_NOTIFY_ACK>() )
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_NOTIFY_ACK recv = PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_NOTIFY_ACK.GetRootAsGS_SHIP_CAVE_NOTIFY_ACK(bytebuff);
	
				// Without a Territory instance there is no icon list to add to, so the notice is
				// dropped.
				if(null == Territory.Instance)
				{
					return;
				}

				COMMON.CaveIconInfo pNewInfo = new COMMON.CaveIconInfo();
				pNewInfo.position = new Vector2(recv.PosX, recv.PosY);
				pNewInfo.startTime = PublicMethod.GetUTCDueDay(0);
				Territory.Instance.AddCaveIconList(pNewInfo);
				if ( GameMain.Instance.mainStage.Equals( "FieldStage" ) ) 
				{
					FieldObject pFieldObject = FieldMapManager.Get().fManager.GetFieldObject(recv.PosX, recv.PosY);

					// No icon is drawn when no field object exists at that position, but the list
					// entry added above remains.
					if( null != pFieldObject )
					{
						pFieldObject.ShowShipCaveIcon();
						pFieldObject._AttachItemPeriodUsingEffect();
					}
				}
			}
		}

		/// <summary>
		/// Handles taking one ship out of the cave. The name comes from bunker info, and the ship
		/// is recreated at ShipPosIndex only when that record exists. Buffs are recomputed and the
		/// table is forwarded either way.
		/// </summary>
		public static void GS_SHIP_CAVE_TAKEOUT_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_TAKEOUT_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_TAKEOUT_ACK>() )
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_TAKEOUT_ACK recv = PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_TAKEOUT_ACK.GetRootAsGS_SHIP_CAVE_TAKEOUT_ACK(bytebuff, packet.NewPacket());

				string strShipName = string.Empty;
				Ship pShipInfo = User.Instance.GetBunkerShipInfo(recv.ShipID);
				if(pShipInfo != null)
				{
					strShipName = pShipInfo.GetShipName( true );
				}

				PopUpAlarmDlg dlgAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.s_strDlgFileName);
				if(dlgAlarm != null)
				{
					string strText = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_STORAGE_SHIP_OUT"), strShipName);
					dlgAlarm.Set(strText, "Round_Alarm");
				}

				if(pShipInfo != null)
				{
					Territory.Instance.MakeTerritoryShip(recv.ShipID, pShipInfo.ShipKind, pShipInfo.ShipDuability, 0, 0, (byte)pShipInfo.m_byStatus, true, recv.ShipPosIndex);
				}

				User.Instance.AllShipUpgradeBuffSet();

				FlatBufferReceiver.OnReceivBuffer(recv);
			}
		}

		/// <summary>
		/// Handles a crew reward claim. Current ship and reward count are stored, the ship's
		/// upgrade points are updated, and the reward animations are triggered. A popup shows only
		/// when the points increased.
		/// </summary>
		public static void GS_SHIP_CREW_REWARD_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CREW_REWARD_GET_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CREW_REWARD_GET_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_CREW_REWARD_GET_ACK recv = PROTOCOL.FLATBUFFERS.GS_SHIP_CREW_REWARD_GET_ACK.GetRootAsGS_SHIP_CREW_REWARD_GET_ACK(bytebuff, packet.NewPacket());

				// Set before the Result check, so the flag is true again even when the claim
				// failed.
				User.Instance.enableGS_SHIP_CREW_REWARD_GET_REQ = true;

				if ((int)eRESULT.OK != recv.Result)
				{
					ErrorNetworkHandler.OnError( recv.Result );
					return;
				}

				User.Instance.shipCrew_ShipID = recv.ShipID;
				User.Instance.shipCrew_RewardCount = recv.RewardCount;

				int addUpgradePoint = 0;

				Ship pShip = User.Instance.GetShipInfo(recv.ShipID);
				if (null != pShip)
				{
					// The gain is new total minus stored total; stored 40 and received 55 give 15.
					// If the ship is unknown the gain stays 0 and no popup appears.
					addUpgradePoint = recv.UpgradePoint - pShip.m_upgradePoint;
					pShip.m_upgradePoint = recv.UpgradePoint;
				}

				TerritoryObjectController.WakeUpCrew(recv.ShipID, recv.ShipCrewID);
				TerritoryObjectController.RewardedCrew(recv.ShipID, recv.ShipCrewID, true);

				if(addUpgradePoint > 0)
				{
					string sMsg = string.Format(NTextManager.Instance.GetText("UI_TERRITORY_NPC_ADD_UPGRADEPOINT_MESSAGE"), addUpgradePoint);
					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.s_strDlgFileName);
					dlg.Set(sMsg, "Round_Alarm");
				}
			}
		}

		/// <summary>
		/// Applies a crew reward state change chosen by ActionType. Types 1 and 3 store the ship
		/// and count and rebuild crew, and type 2 zeroes both and removes crew. Any other value
		/// changes nothing.
		/// </summary>
		public static void GS_SHIP_CREW_REWARD_INFO_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CREW_REWARD_INFO_NFY> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_CREW_REWARD_INFO_NFY>())
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_CREW_REWARD_INFO_NFY recv = PROTOCOL.FLATBUFFERS.GS_SHIP_CREW_REWARD_INFO_NFY.GetRootAsGS_SHIP_CREW_REWARD_INFO_NFY(bytebuff, packet.NewPacket());

				if ((int)eRESULT.OK != recv.Result)
				{
					ErrorNetworkHandler.OnError(recv.Result);
					return;
				}

				if (1 == recv.ActionType)
				{
					User.Instance.shipCrew_ShipID = recv.ShipID;
					User.Instance.shipCrew_RewardCount = recv.RewardCount;
					TerritoryObjectController.DestroyAllCrew();
					TerritoryObjectController.BeginCrew(recv.ShipID, recv.RewardCount);
				}
				else if (2 == recv.ActionType)
				{
					User.Instance.shipCrew_ShipID = 0;
					User.Instance.shipCrew_RewardCount = 0;
					TerritoryObjectController.DestroyAllCrew();
				}
				else if (3 == recv.ActionType)
				{
					User.Instance.shipCrew_ShipID = recv.ShipID;
					User.Instance.shipCrew_RewardCount = recv.RewardCount;
					TerritoryObjectController.DestroyAllCrew();
					// Unlike type 1, type 3 starts crew only when RewardCount is positive, so a
					// count of 0 leaves no crew.
					if(recv.RewardCount > 0)
					{
						TerritoryObjectController.BeginCrew(recv.ShipID, recv.RewardCount);
					}
				}
			}
		}

		/// <summary>
		/// Handles a decommission reply. On success it removes the ship from the territory or the
		/// bunker, closes related dialogs, updates decommission progress, and shows a level-up or
		/// points-gained message. Failures show a message box or go to ErrorNetworkHandler.
		/// </summary>
		public static void GS_SHIP_DECOMMISSION_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_ACK recv = PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_ACK.GetRootAsGS_SHIP_DECOMMISSION_ACK(bytebuff, packet.NewPacket());

				// Success is tested against 0 directly rather than eRESULT.OK.
				if(0 == recv.Result)
				{
					// Owned territory ships need their scene object, info and shipyard headup
					// cleaned up; bunker ships only need their stored record cleared.
					if (!recv.IsBunkerShip)
					{
						TerritoryController.Instance.ReleaseToPoolTerritoryObject(recv.ShipID);
						TerritoryController.Instance.InitShipEmptyDummyPosition(recv.ShipID);

						User.Instance.ClearShipInfo(recv.ShipID);
						Territory.Instance.RemoveTerritoryShip(recv.ShipID);

						TerritoryBuildingController pShipyardController = TerritoryController.Instance.GetBuildingController_ByKind((int)eFUNITURE_KIND.FK_SHIPYARD);
						if (null != pShipyardController)
						{
							pShipyardController.ShowHeadupDlg(false);
						}

						MainDetailShipDlg kDetailDlg = UIFormManager.Instance.GetUIForm<MainDetailShipDlg>(MainDetailShipDlg.s_strDlgFileName);
						if(null != kDetailDlg)
						{
							if(kDetailDlg.Visible == true)
							{
								kDetailDlg.Close();
							}
						}
					}
					else
					{
						User.Instance.ClearBunkerShipInfo(recv.ShipID);
					}

					ShipyardDetailDlg dlg = UIFormManager.Instance.FindUIForm<ShipyardDetailDlg>("Popup_Hangar_2");
					if(dlg != null && dlg.Visible == true)
					{
						dlg.Close();
					}

					// Old level and gained points must be read before Set overwrites them. Stored
					// 120 points and recv.Point 150 give 30 gained.
					int oldLevel = User.Instance.ShipDecommissionManager.GetLevel(recv.ShipKind);
					long oldPoint = recv.Point - User.Instance.ShipDecommissionManager.GetPoint(recv.ShipKind); // 받은 포인트
					User.Instance.ShipDecommissionManager.Set(recv.ShipKind, recv.Level, recv.Point, recv.DecommissionCount);
					int newLevel = User.Instance.ShipDecommissionManager.GetLevel(recv.ShipKind);

					ShipDecommissionInfoData pDecommissionInfoData = ShipDecommissionInfo.Find(recv.ShipKind, newLevel);
					// Without level data for the new level the handler returns here, so no sound
					// and no popup are produced, although progress was already saved.
					if (null == pDecommissionInfoData)
					{
						return;
					}

					int nBuffUid = 0;
					// Only the first buff uid of the level is used; with none, uid 0 is looked up.
					if (pDecommissionInfoData.BuffUidLength > 0)
					{
						nBuffUid = pDecommissionInfoData.GetBuffUid(0);
					}

					BuffInfoData pBuffInfoData = BuffInfo.Find(nBuffUid);
					// A missing buff or one with no stat kinds also ends the handler silently.
					if (null == pBuffInfoData || pBuffInfoData.StatKindLength == 0)
					{
						return;
					}

					string strBuffTextKey = User.Instance.ShipDecommissionManager.GetBuffTextKey(recv.ShipKind);

					AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_usegold", AudioManager.ePlayType.FORCE);

					string strText = NTextManager.Instance.GetText(strBuffTextKey);
					string strDisMsg = string.Empty;
					// A level increase reports the new level; otherwise the points gained are
					// reported. "{0:n0}" adds culture-specific digit grouping, so 1500 shows as
					// "1,500" in an English culture.
					if (oldLevel < newLevel)
					{
						strDisMsg = string.Format(NTextManager.Instance.GetText("UI_DOCK_MESSAGE_COMPLETE_DISASSEMBLE_SHIP_LEVELUP"), strText, string.Format("{0:n0}", newLevel));
					}
					else
					{
						strDisMsg = string.Format(NTextManager.Instance.GetText("UI_DOCK_MESSAGE_COMPLETE_DISASSEMBLE_SHIP"), strText, string.Format("{0:n0}", oldPoint));
					}

					PopUpAlarmDlg kpopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.s_strDlgFileName);
					kpopUpAlarmDlg.Set(strDisMsg, "Round_Alarm");
				}
				else
				{
					switch ((eRESULT)recv.Result)
					{
						case eRESULT.UR_SHIP_DISASSEMBLE_FAIL_SERVICE_LIMIT_OFFICER:
						case eRESULT.UR_SHIP_DISASSEMBLE_FAIL_SERVICE_LIMIT_STORE:
						case eRESULT.UR_SHIP_DISASSEMBLE_FAIL_SERVICE_LIMIT_DISASSEMBLE:
							{
								MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>(MessageBoxDlg.s_strDlgFileName);
								if (dlg != null)
								{
									// Formatting the enum with "{0}" shows the result code's name
									// as the message body; the box appears only when the
									// MessageBoxDlg form is returned.
									PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format("{0}", (eRESULT)recv.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null);
								}
							}
							break;

						default:
							ErrorNetworkHandler.OnError(recv.Result, ErrorNetworkHandler.DEFAULTPARAM);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Overwrites stored decommission level, point and count for every ship kind in the notice;
		/// kinds not listed keep their values.
		/// </summary>
		public static void GS_SHIP_DECOMMISSION_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_NFY> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_NFY>())
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_NFY recv = PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_NFY.GetRootAsGS_SHIP_DECOMMISSION_NFY(bytebuff, packet.NewPacket());

				for (int i = 0; i < recv.ShipDecommissionInfoLength; ++i)
				{
					PROTOCOL.FLATBUFFERS.SHIP_DECOMMISSION_INFO decommissionInfo = recv.GetShipDecommissionInfo(i);
					User.Instance.ShipDecommissionManager.Set(decommissionInfo.ShipKind, decommissionInfo.Level, decommissionInfo.Point, decommissionInfo.DecommissionCount);
				}
			}
		}

		/// <summary>
		/// Applies server maximum durability to ships, using two parallel arrays in which index i
		/// of ShipID pairs with index i of MaxDurability.
		/// </summary>
		public static void GS_SHIP_DURABILITY_UPDATE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_DURABILITY_UPDATE_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_DURABILITY_UPDATE_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_DURABILITY_UPDATE_ACK recv = PROTOCOL.FLATBUFFERS.GS_SHIP_DURABILITY_UPDATE_ACK.GetRootAsGS_SHIP_DURABILITY_UPDATE_ACK(bytebuff);

				// If the array lengths differ, the pairing is unreliable and the whole packet is
				// ignored.
				if (recv.ShipIDLength != recv.MaxDurabilityLength)
					return;

				for (int i = 0; i < recv.ShipIDLength; ++i)
				{
					// Owned ships are checked first and bunker ships only when no owned ship
					// matches, so each id updates at most one record.
					Ship ownership_ship = User.Instance.GetShipInfo(recv.GetShipID(i));
					if( null != ownership_ship )
					{
						ownership_ship.m_maxDurability = recv.GetMaxDurability(i);
						// Current durability is clamped down to the new maximum; 900 with a
						// maximum of 800 becomes 800. A lower current value is left as is.
						if (ownership_ship.ShipDuability > ownership_ship.m_maxDurability)
						{
							ownership_ship.ShipDuability = ownership_ship.m_maxDurability;
						}

						ownership_ship.UpdateShipHeadUpIcon();
					}
					else
					{
						Ship bunker_ship = User.Instance.GetBunkerShipInfo(recv.GetShipID(i));
						if(null != bunker_ship)
						{
							bunker_ship.m_maxDurability = recv.GetMaxDurability(i);
							if (bunker_ship.ShipDuability > bunker_ship.m_maxDurability)
							{
								bunker_ship.ShipDuability = bunker_ship.m_maxDurability;
							}
						}
					}
				}

				// Set after the loop even if no id matched a ship.
				User.Instance.useServerMaxDurability = true;
				TerritoryBuildingController pShipyardController = TerritoryController.Instance.GetBuildingController_ByKind((int)eFUNITURE_KIND.FK_SHIPYARD);
				if (null != pShipyardController)
				{
					pShipyardController.ShowHeadupDlg(false);
				}
			}
		}

		/// <summary>
		/// Decodes the table and hands it to the GS_SHIP_GET_ACK overload that takes it, inside the
		/// using block so the pooled packet stays alive for that call.
		/// </summary>
		public static void GS_SHIP_GET_ACK( FlatBuffers.ByteBuffer bytebuff )
		{
			using( FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_GET_ACK> packet = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_SHIP_GET_ACK>() )
			{
				PROTOCOL.FLATBUFFERS.GS_SHIP_GET_ACK recv = PROTOCOL.FLATBUFFERS.GS_SHIP_GET_ACK.GetRootAsGS_SHIP_GET_ACK(bytebuff, packet.NewPacket());

				GS_SHIP_GET_ACK( recv );
			}
		}

	}
}
