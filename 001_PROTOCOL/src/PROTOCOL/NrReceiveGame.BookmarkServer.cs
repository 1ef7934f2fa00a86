/*
 * Handles game server replies for platform rewards, status-dialog ship targets, guild sail colour,
 * gem-paid city buffs, tutorial packets, bookmarks and the world-map server list and server moves.
 * Each handler reads a FlatBuffers root from the incoming ByteBuffer, usually with a packet taken
 * from a PacketPool scoped by a using block. It then updates shared singletons such as User,
 * Inventory, Territory, WorldMap and TutorialManager, and refreshes only the UI forms that
 * UIFormManager reports as present. Where the reply carries a Result, 0 is treated as success, and
 * other codes go to ErrorNetworkHandler.OnError or a specific popup. The bookmark handlers work
 * together through User.IsGetBookmarkInfos: the list reply sets it, failed set or delete replies
 * clear it, and a successful set re-requests the full list while it is false.
 */
using System;

using ValtaNix;
using DEFINE;

using Datas;
using PROTOCOL;
using FlatBuffers;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
namespace PROTOCOL
{
    partial class NrReceiveGame
    {
        //보상 받기
        public static void GS_PLATFORM_REWARD_REQUEST_ACK( ByteBuffer bytebuff )
        {
			// The using block disposes the pool on every exit path, including the early return on
			// negative stamina below.
			using (PacketPool<GS_PLATFORM_REWARD_REQUEST_ACK> recvPacketPool = new PacketPool<GS_PLATFORM_REWARD_REQUEST_ACK>())
			{
				// The loading spinner is hidden before the Result check, so it is cleared on both
				// the success and the error path.
				PublicUIMethod.ShowLoadingSpin(false);
				GS_PLATFORM_REWARD_REQUEST_ACK ack = PROTOCOL.FLATBUFFERS.GS_PLATFORM_REWARD_REQUEST_ACK.GetRootAsGS_PLATFORM_REWARD_REQUEST_ACK(bytebuff, recvPacketPool.NewPacket());
				if(ack.Result == 0)
				{
					// A negative Stamina ends the handler without touching inventory, resources or
					// UI; only the spinner has been hidden by then.
					if(ack.Stamina < 0)
					{
						return;
					}

					// Collects one line per gained resource or stamina reward; the alarm popup
					// further down opens only if something was appended.
					System.Text.StringBuilder sbMail = new System.Text.StringBuilder();
                        for (int i = 0; i < ack.ItemLength; i++)
                        {
                            // Adds the received amount to the held count, e.g. holding 3 of a kind
                            // and receiving 2 stores 5; items are not written into sbMail.
                            NrTSingleton<Inventory>.Instance.SetItemNum(ack.GetItem(i).ItemKind, (NrTSingleton<Inventory>.Instance.GetItemKindNum(ack.GetItem(i).ItemKind) + ack.GetItem(i).ItemNum));
                            // MainItemDlg is refreshed per item only when the form exists and is
                            // visible.
                            if (null != (UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg")))
                            {
                                MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                                if (mainItemDlg != null && mainItemDlg.Visible == true)
                                {
                                    mainItemDlg.UpdateItemData(ack.GetItem(i).ItemKind);
                                }
                            }
                        }

					// Gains are computed as deltas against the client's current totals, so this
					// must run before the User fields are overwritten with the server totals
					// further down; reversing the order would make every delta zero.
					long[] arrPlus = new long[6];
					// Example: a server Food total of 1200 against a local 1000 stores +200 at the
					// FOOD index.
					arrPlus[(int)GameDefine.eRESOURCE_TYPE.FOOD] = (ack.AssetTotal.Food - NrTSingleton<User>.Instance.Food);
					arrPlus[(int)GameDefine.eRESOURCE_TYPE.OIL] = (ack.AssetTotal.Oil - NrTSingleton<User>.Instance.Oil);
					arrPlus[(int)GameDefine.eRESOURCE_TYPE.IRON] = (ack.AssetTotal.Iron - NrTSingleton<User>.Instance.Iron);
					arrPlus[(int)GameDefine.eRESOURCE_TYPE.SILVER] = (ack.AssetTotal.Silver - NrTSingleton<User>.Instance.Silver);
					arrPlus[(int)GameDefine.eRESOURCE_TYPE.GOLD] = (ack.AssetTotal.Gold - NrTSingleton<User>.Instance.Gold);

					// Walks every enum value from FOOD up to GOLD by incrementing, so it visits
					// each index between them in numeric order.
					for(GameDefine.eRESOURCE_TYPE resourceType = GameDefine.eRESOURCE_TYPE.FOOD; resourceType <= GameDefine.eRESOURCE_TYPE.GOLD; resourceType++)
					{
						// Unchanged resources are skipped; ItemInfo.Find is called with the
						// resource type number as the item kind to get the display name.
						if(arrPlus[(int)resourceType] != 0)
						{
							ItemInfoData itemInfoData = ItemInfo.Find((int)resourceType);
							sbMail.AppendFormat("{0} : +{1}\n", NTextManager.Instance.GetText(itemInfoData.Name), arrPlus[(int)resourceType]);
						}
					}

					// Stamina is listed only for a positive RewardStamina; it has no delta of its
					// own in arrPlus.
					if (ack.RewardStamina > 0)
					{
						sbMail.AppendFormat("{0} : +{1}\n", NTextManager.Instance.GetText("RESOURCE_STAMINA"), ack.RewardStamina);
					}

					// The local totals are replaced with the server's absolute values rather than
					// having the deltas added to them.
					NrTSingleton<User>.Instance.Food = ack.AssetTotal.Food;
					NrTSingleton<User>.Instance.Oil = ack.AssetTotal.Oil;
					NrTSingleton<User>.Instance.Iron = ack.AssetTotal.Iron;
					NrTSingleton<User>.Instance.Silver = ack.AssetTotal.Silver;
					// Gold is narrowed to int on assignment, unlike the other four resources.
					NrTSingleton<User>.Instance.Gold = (int)ack.AssetTotal.Gold;

					if (sbMail.Length > 0)
					{
						// The popup opens only when at least one resource or stamina line was
						// written.
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						dlg.Set(sbMail.ToString(), "icon_Facebook_AlarmMark", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}

					    // Stamina is set to the server's absolute value, then the three dialogs
					    // that show it are refreshed if they are open.
					    NrTSingleton<User>.Instance.LORD.SetStamina(ack.Stamina);

					    if (null != (UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg")))
					    {
						    MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
						    if (null != mainTopDlg)
						    {
							    mainTopDlg.UpdateLordStamina();
						    }
						
					    }

					    if (null != (UIFormManager.Instance.FindUIForm<LordInfoDlg>("LordInfoDlg")))
					    {
						    LordInfoDlg lordInfoDlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
						    if (null != lordInfoDlg)
						    {
							    lordInfoDlg.Refresh();
						    }
                    
					    }

					    if (null != (UIFormManager.Instance.FindUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg")))
					    {
						    PurchaseStaminaDlg purchaseStaminaDlg = UIFormManager.Instance.GetUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root");

						    // The purchase dialog is refreshed only when its Unity component is
						    // active and enabled, not merely found.
						    if (purchaseStaminaDlg != null && purchaseStaminaDlg.isActiveAndEnabled == true)
						    {
							    purchaseStaminaDlg.UpdateData();
						    }						

					    }

					// After the per-item updates, AckAddItem is called once on a visible
					// MainItemDlg.
					if (null != (UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg")))
					{
						MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
						if(mainItemDlg != null && mainItemDlg.Visible == true)
						{
							mainItemDlg.AckAddItem();
						}
					}
					
					// Plays the item-use sound on the main UI camera's object with FORCE play
					// type, then refreshes MainTopDlg's data.
					AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE);
					UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").UpdateData();

				}
				else
				{
					// Any non-zero Result is handed to the shared network error handler with no
					// local state change.
					ErrorNetworkHandler.OnError(ack.Result);
				}
			}
        }
        
        /// <summary>
        /// Parses the packet only when StatusDlg exists and is visible; otherwise the buffer is
        /// ignored. Each target entry passes its ship group index, level and raw name bytes to
        /// AddTargetInfo2.
        /// </summary>
        public static void GS_STATUSDLG_SHIP_TARGET_NAME_ACK(ByteBuffer bytebuff)
        {
            if (null != (UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg")))
            {
                StatusDlg statusDlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
                if (!statusDlg.Visible)
                {
                    return;
                }
                using (PacketPool<GS_STATUSDLG_SHIP_TARGET_NAME_ACK> recvPacketPool = new PacketPool<GS_STATUSDLG_SHIP_TARGET_NAME_ACK>())
                {
                    GS_STATUSDLG_SHIP_TARGET_NAME_ACK ack = PROTOCOL.FLATBUFFERS.GS_STATUSDLG_SHIP_TARGET_NAME_ACK.GetRootAsGS_STATUSDLG_SHIP_TARGET_NAME_ACK(bytebuff, recvPacketPool.NewPacket());
                    for (int i = 0; i < ack.TargetInfosLength; i++)
                    {
                        statusDlg.AddTargetInfo2(ack.GetTargetInfos(i).ShipGroupIDX, ack.GetTargetInfos(i).TargetLevel, ack.GetTargetInfos(i).GetTargetStringBytes());
                    }
                
				}
			}
        }

    


		/// <summary>
		/// 길드 도색 요청
		/// </summary>
		/// <param name="bytebuff"></param>
		public static void GS_GUILD_SAILCOLOR_GET_ACK( ByteBuffer bytebuff )
		{
			using (PacketPool<GS_GUILD_SAILCOLOR_GET_ACK> recvPacketPool = new PacketPool<GS_GUILD_SAILCOLOR_GET_ACK>())
			{
				GS_GUILD_SAILCOLOR_GET_ACK ack = PROTOCOL.FLATBUFFERS.GS_GUILD_SAILCOLOR_GET_ACK.GetRootAsGS_GUILD_SAILCOLOR_GET_ACK(bytebuff, recvPacketPool.NewPacket());
				// Colour and pattern indices come from the guild camo info; the check below
				// rejects only the case where both are zero.
				byte colorIndex = ack.CamoInfo.SColorIndex;
				byte patternIndex = ack.CamoInfo.SPatternIndex;
				if(colorIndex == 0 && patternIndex == 0)	// 서버자체에서 길드 도색은 색,패턴 둘다 1이상이어야 한다
				{
					// With no saved guild colour, a notice is shown and the dialog is left
					// untouched.
					PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_PAINT_GUILD_NOCOLOR_LOAD_MESSAGE"));
					return;
				}
				// If ShipColorDlg is found, a load notice is shown and the guild camo is applied
				// to it; otherwise the reply has no visible effect.
				ShipColorDlg dlg = UIFormManager.Instance.FindUIForm<ShipColorDlg>("");
				if(dlg != null)
				{
					PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_PAINT_GUILD_COLOR_LOAD_MESSAGE"));
					dlg.SetGuildSail(ack.CamoInfo);
				}
			}
		}

        // 도시 버프 젬사용해서 각인
        public static void GS_CITY_BUFF_USE_GOLD_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<GS_CITY_BUFF_USE_GOLD_ACK> recvPacketPool = new PacketPool<GS_CITY_BUFF_USE_GOLD_ACK>())
            {
                GS_CITY_BUFF_USE_GOLD_ACK ack = PROTOCOL.FLATBUFFERS.GS_CITY_BUFF_USE_GOLD_ACK.GetRootAsGS_CITY_BUFF_USE_GOLD_ACK(bytebuff, recvPacketPool.NewPacket());

                if (ack.Result == 0)
                {
                    // Captures ack and copies its resource totals into User, with Gold narrowed to
                    // int, then refreshes the resource display; it is called after the work entry
                    // has been registered on the success path.
                    Action AssetChange = delegate
                    {
                        NrTSingleton<User>.Instance.Food            = ack.Food;
                        NrTSingleton<User>.Instance.Oil             = ack.Oil;
                        NrTSingleton<User>.Instance.Iron            = ack.Iron;
                        NrTSingleton<User>.Instance.Silver          = ack.Silver;
                        NrTSingleton<User>.Instance.Gold            = (int)ack.Gold;

                        PublicUIMethod.UpdateResources();
                    };


                    // 완료 
                    COMMON.WORK_INFO ackWork = new COMMON.WORK_INFO();
                    if (ack.Result == 0)
                    {
                        // Copies the work entry from the reply; Level is stored in Value[0] and
                        // Value2 in Value[1].
                        ackWork.IDX = ack.WORKIDX;
                        ackWork.UID = NrTSingleton<User>.Instance.UID;
                        ackWork.COMMANDTYPE = (byte)ack.CommandType;
                        ackWork.STARTTIME = ack.StartTime;
                        ackWork.COMPLETETIME = ack.CompleteTime;
                        ackWork.TARGET_IDX = ack.TARGETIDX;
                        ackWork.COUNT = ack.Cnt;
                        ackWork.KIND = ack.Kind;
                        ackWork.Value[0] = ack.Level;
                        ackWork.Value[1] = ack.Value2;


                        // When AddWorkData returns false, the entries with the same IDX are
                        // removed from both the work data and the instant list so the add below
                        // replaces them.
                        bool IsAdd = NrTSingleton<Territory>.Instance.AddWorkData(ackWork);
                        if (IsAdd == false)
                        {
                            NrTSingleton<Territory>.Instance.RemoveWorkData(ackWork.IDX);
                            NrTSingleton<Territory>.Instance.RemoveWorkInstant(ackWork.IDX);
                        }

                        // This add and the AddWorkInstant registration run whether or not the
                        // first add succeeded.
                        NrTSingleton<Territory>.Instance.AddWorkData(ackWork);
                        NrTSingleton<Territory>.Instance.AddWorkInstant(ackWork.IDX);

                        // A non-zero DeleteItemKind means an item was consumed; its inventory
                        // count is set to the absolute CurItemCnt from the server.
                        if (0 != ack.DeleteItemKind)
                        {
                            //아이템 사용 토스트
                            //무기 , 스킬 도색, 스킬 알, 영웅 마석정보는 별도로 된 서버 토스트를 사용하고 이 쪽에서는 체크 안한다
                            if (ack.DeleteItemKind < 1000)
                            {
                                // Only kinds below 1000 get a toast from here; the SetItem call
                                // after it runs for any non-zero kind.
                                NrTSingleton<Inventory>.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_ITEM_PERIOD_USE_NFY");
                            }

                            NrTSingleton<Inventory>.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
                        }

                        // Shows the work state UI before the resource totals are applied through
                        // AssetChange.
                        NrTSingleton<Territory>.Instance.WorkStateShowUI();
                        AssetChange();

                        // 버프 window 있으면 남은 시간 처리해준다.
                        if (UIFormManager.Instance.FindUIForm<BaseBuffDlg>("BaseBuffDlg") != null)
                        {
                            BaseBuffDlg dlg = UIFormManager.Instance.GetUIForm < BaseBuffDlg >("BaseBuffDlg", "UI Root");

                            // Passes the buff kind and completion time to an open BaseBuffDlg so
                            // it can show the remaining time, then refreshes it.
                            dlg.setCityBuffLeftTime(ackWork.KIND, ackWork.COMPLETETIME);
                            dlg.RefreshData();                          
                        }

                        // 도움말 최신화 추가
                        if (UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg") != null)
                        {
                            BuffDetailDlg buffDetailDlg = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg", "UI Root");
                            buffDetailDlg.setUsingItemKind(ackWork.KIND);                            
                            // The detail dialog treats the buff item as in use only when the
                            // completion time is greater than zero.
                            buffDetailDlg.setIsUseItem(ackWork.COMPLETETIME > 0);
                            buffDetailDlg.Refresh();                            
                        }
                    

                    }
                    else
                    {
                        AssetChange();

                        if (8 <= ack.Result && ack.Result <= 12
                            || ack.Result == 14
                            || ack.Result == 18
                            || ack.Result == 19
                            || ack.Result == 6068
                            || ack.Result == 6070
                            || (6111 <= ack.Result && ack.Result <= 6114)
                            || ack.Result == 6059
                            || ack.Result == 6060
                            )
                        {
                            ErrorNetworkHandler.OnError(ack.Result);
                            return;
                        }
                        else if (ack.Result == 6063)
                        {// 연구 진행 완료 안됨
                            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            alarm.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                            return;
                        }
                        else if (ack.Result == 6122)
                        {
                            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            alarm.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                            return;
                        }
                        else
                        {
                            ErrorNetworkHandler.OnError(ack.Result);
                            return;
                        }
                    }

                    // Clears the tutorial BUILD step keyed by the command type's string form.
                    NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.BUILD, ack.CommandType.ToString(), string.Empty);

                    // Without item info for ItemKind, the handler stops before the popup and the
                    // stat handling.
                    ItemInfoData itemInfoData = ItemInfo.Find(ack.ItemKind);
                    if (itemInfoData == null)
                    {
                        return;
                    }

                    // Takes the alarm dialog through GetUIForm instead of OpenUIForm and sets it
                    // only if one is returned.
                    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

                    if (null != popUpAlarmDlg)
                    {
                        popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("CITY_BUFF_USE_ITEM"), NTextManager.Instance.GetText(itemInfoData.Name)), itemInfoData.Icon, UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Item_new", string.Empty);
                    }

                    // 사용한 Item 전투력 반영
                    ItemInfoData tempItem = ItemInfo.Find(ack.ItemKind);
                    if (tempItem != null)
                    {
                        GameDefine.eITEM_TYPE type = (GameDefine.eITEM_TYPE)tempItem.Type;
                        // Only EVENT_CROP items change state here: a replaced buff item is removed
                        // first when DisuseBuffItemKind is positive, the new kind is made active,
                        // ship stats are recomputed and the top bar is refreshed. Other item types
                        // do nothing.
                        switch (type)
                        {
                            case GameDefine.eITEM_TYPE.EVENT_CROP:
                                {
                                    if (ack.DisuseBuffItemKind > 0)
                                    {
                                        NrTSingleton<Inventory>.Instance.DeleteItemActiveBuffData(ack.DisuseBuffItemKind);
                                    }

                                    NrTSingleton<Inventory>.Instance.SetItemActiveBuffData(tempItem.Kind);
                                    NrTSingleton<User>.Instance.RefreshShipStat();
                                    MainTopDlg.UpdateDataStatic();

                                }
                                break;
                        }
                    }

                    return;
                }
                else if (ack.Result == 6087 || ack.Result == 6096)
                {
                    // Result codes 6087 and 6096 show the not-enough-gold warning instead of the
                    // generic error.
                    PublicUIMethod.WarningEnoughGold();
                }

                else
                {
                    // Any other failure goes to the shared error handler.
                    ErrorNetworkHandler.OnError(ack.Result);
                    return;
                }
            }
        }

		public static void GS_TUTORIAL_UPDATE_NFY( ByteBuffer bytebuff )
		{
			using(PacketPool<GS_TUTORIAL_UPDATE_NFY> recvPacketPool = new PacketPool<GS_TUTORIAL_UPDATE_NFY>())
			{
                // The notify root is read with a pooled packet and forwarded unchanged to
                // TutorialManager.TutorialUpdateNfy.
                GS_TUTORIAL_UPDATE_NFY nfy = PROTOCOL.FLATBUFFERS.GS_TUTORIAL_UPDATE_NFY.GetRootAsGS_TUTORIAL_UPDATE_NFY(bytebuff, recvPacketPool.NewPacket());
				NrTSingleton<TutorialManager>.Instance.TutorialUpdateNfy(nfy);
			}
		}

		// The answers to the tutorial's requests go to the TutorialManager methods written for them.
		public static void GS_TUTORIAL_SET_ACK( ByteBuffer bytebuff )
		{
			// Unlike the notify handler, these tutorial replies are parsed without a PacketPool,
			// and the root is passed straight through; the set reply goes to TutorialSetNfy.
			NrTSingleton<TutorialManager>.Instance.TutorialSetNfy(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_SET_ACK.GetRootAsGS_TUTORIAL_SET_ACK(bytebuff));
		}

		public static void GS_TUTORIAL_UPDATE_ACK( ByteBuffer bytebuff )
		{
			NrTSingleton<TutorialManager>.Instance.TutorialUpdateAck(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_UPDATE_ACK.GetRootAsGS_TUTORIAL_UPDATE_ACK(bytebuff));
		}

		public static void GS_TUTORIAL_WORK_COMPLETE_ACK( ByteBuffer bytebuff )
		{
			NrTSingleton<TutorialManager>.Instance.TutorialWorkComplete(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_COMPLETE_ACK.GetRootAsGS_TUTORIAL_WORK_COMPLETE_ACK(bytebuff));
		}

		public static void GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK( ByteBuffer bytebuff )
		{
			NrTSingleton<TutorialManager>.Instance.TutorialWorkFieldComplete(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK.GetRootAsGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(bytebuff));
		}

		#region 북마크
		/// <summary>
		/// 즐겨찾기 삭제 응답
		/// </summary>
		/// <param name="bytebuff"></param>
		public static void GS_BOOKMARK_DELETE_ACK( ByteBuffer bytebuff )
		{
			using(PacketPool<GS_BOOKMARK_DELETE_ACK> recvPacketPool = new PacketPool<GS_BOOKMARK_DELETE_ACK>())
			{

                GS_BOOKMARK_DELETE_ACK ack = PROTOCOL.FLATBUFFERS.GS_BOOKMARK_DELETE_ACK.GetRootAsGS_BOOKMARK_DELETE_ACK(bytebuff, recvPacketPool.NewPacket());
				// On failure, the error is shown and IsGetBookmarkInfos is cleared, so the next
				// successful bookmark set requests the full list again.
				if(ack.Result != 0)
				{
					ErrorNetworkHandler.OnError(ack.Result);
					NrTSingleton<User>.Instance.IsGetBookmarkInfos = false;
					return;
				}

				// The success popup opens before the local entry is removed by its BookmarkID.
				PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				if(null != dlg)
				{
					dlg.Set(NTextManager.Instance.GetText("UI_BOOKMARK_REMOVE_SUCCESS_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}

				NrTSingleton<User>.Instance.DeleteBookmarkInfo(ack.BookmarkID);

				// The bookmark list is redrawn only when BookmarkDlg already exists.
				BookmarkDlg bookmarkDlg = UIFormManager.Instance.FindUIForm<BookmarkDlg>("BookmarkDlg");
				if(null != bookmarkDlg)
				{
					bookmarkDlg.RefreshBookmarks();
				}
			}
		}

		/// <summary>
		/// 즐겨찾기 리스트 요청 응답
		/// </summary>
		/// <param name="bytebuff"></param>
		public static void GS_BOOKMARK_LIST_GET_ACK( ByteBuffer bytebuff )
		{
			using(PacketPool<GS_BOOKMARK_LIST_GET_ACK> recvPacketPool = new PacketPool<GS_BOOKMARK_LIST_GET_ACK>())
			{
				// The flag is set and the local bookmarks are cleared before parsing, so the reply
				// replaces the whole list; an empty reply leaves no bookmarks.
				NrTSingleton<User>.Instance.IsGetBookmarkInfos = true;
				NrTSingleton<User>.Instance.ClearBookmarkInfos();
                GS_BOOKMARK_LIST_GET_ACK ack = PROTOCOL.FLATBUFFERS.GS_BOOKMARK_LIST_GET_ACK.GetRootAsGS_BOOKMARK_LIST_GET_ACK(bytebuff, recvPacketPool.NewPacket());
				for(int i = 0; i < ack.BookmarksLength; ++i)
				{
                    BOOKMARK_INFO packetInfo = ack.GetBookmarks(i);

					BookmarkInfo bookmarkInfo = new BookmarkInfo();
					// Each packet entry is copied into a new BookmarkInfo; the name bytes are
					// converted with TKString.BytesString.
					bookmarkInfo._eBookmarkType = (BookmarkInfo.BookmarkType)packetInfo.BookmarkType;
					bookmarkInfo._ID = packetInfo.BookmarkID;
					bookmarkInfo._iPosX = packetInfo.PosX;
					bookmarkInfo._iPosY = packetInfo.PosY;
					bookmarkInfo._Name = TKString.BytesString(packetInfo.GetBookmarkNameBytes());

					NrTSingleton<User>.Instance.SetBookmarkInfo(bookmarkInfo);
				}

				BookmarkDlg bookmarkDlg = UIFormManager.Instance.FindUIForm<BookmarkDlg>("BookmarkDlg");
				if(null != bookmarkDlg)
				{
					// Existing bookmark dialogs are opened here, which completes the re-request
					// made by the set handler; the letter bookmark dialog is only opened, not
					// refreshed.
					bookmarkDlg.Open();
					bookmarkDlg.RefreshBookmarks();
				}

				LetterBookmarkDlg letterBookmarkDlg = UIFormManager.Instance.FindUIForm<LetterBookmarkDlg>("LetterBookmarkDlg");
				if(null != letterBookmarkDlg)
				{
					letterBookmarkDlg.Open();
				}
			}
		}

		/// <summary>
		/// 즐겨찾기 등록 응답
		/// </summary>
		/// <param name="bytebuff"></param>
		public static void GS_BOOKMARK_SET_ACK( ByteBuffer bytebuff )
		{
			using(PacketPool<GS_BOOKMARK_SET_ACK> recvPacketPool = new PacketPool<GS_BOOKMARK_SET_ACK>())
			{
                GS_BOOKMARK_SET_ACK ack = PROTOCOL.FLATBUFFERS.GS_BOOKMARK_SET_ACK.GetRootAsGS_BOOKMARK_SET_ACK(bytebuff, recvPacketPool.NewPacket());
				// A failed set clears IsGetBookmarkInfos in the same way as a failed delete.
				if(ack.Result != 0)
				{
					ErrorNetworkHandler.OnError(ack.Result);
					NrTSingleton<User>.Instance.IsGetBookmarkInfos = false;
					return;
				}

				// Built field by field in the same way as the entries in the list reply.
				BookmarkInfo bookmarkInfo = new BookmarkInfo();
				bookmarkInfo._eBookmarkType = (BookmarkInfo.BookmarkType)ack.BookmarkType;
				bookmarkInfo._ID = ack.BookmarkID;
				bookmarkInfo._iPosX = ack.PosX;
				bookmarkInfo._iPosY = ack.PosY;
				bookmarkInfo._Name = TKString.BytesString(ack.GetBookmarkNameBytes());

				NrTSingleton<User>.Instance.SetBookmarkInfo(bookmarkInfo);

				PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				if(null != dlg)
				{
					// The success text is formatted with the bookmark's X and Y position.
					dlg.Set(string.Format(NTextManager.Instance.GetText("UI_BOOKMARK_ADD_SUCCESS_MESSAGE"), ack.PosX, ack.PosY), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}

				// Example: if the list was never fetched, or was invalidated by an error, this
				// sends an empty GS_BOOKMARK_LIST_GET_REQ; the list reply then sets the flag,
				// clears and refills the bookmarks, including the one just added, and opens the
				// dialogs.
				if(false == NrTSingleton<User>.Instance.IsGetBookmarkInfos)
				{
					NFlatBufferBuilder.SendBytes<GS_BOOKMARK_LIST_GET_REQ>(
						NDefine.GAME_SERVER_SESSION_ID, GAME.ID.ePACKET_ID.GS_BOOKMARK_LIST_GET_REQ,
						() =>
						{
							GS_BOOKMARK_LIST_GET_REQ.StartGS_BOOKMARK_LIST_GET_REQ(NFlatBufferBuilder.FBB);
							return GS_BOOKMARK_LIST_GET_REQ.EndGS_BOOKMARK_LIST_GET_REQ(NFlatBufferBuilder.FBB);
						}, false);

					// The edit dialog is closed on both branches.
					UIFormManager.Instance.CloseUIForm<BookmarkEditDlg>("BookmarkEditDlg");
				}
				else
				{
					BookmarkDlg bookmarkDlg = UIFormManager.Instance.FindUIForm<BookmarkDlg>("BookmarkDlg");
					if(null != bookmarkDlg)
					{
						// When the list is already loaded, the open BookmarkDlg is switched to the
						// new bookmark's type before it is opened and redrawn.
						bookmarkDlg.eBookMarkType = bookmarkInfo._eBookmarkType;
						bookmarkDlg.Open();
						bookmarkDlg.RefreshBookmarks();
					}
					UIFormManager.Instance.CloseUIForm<BookmarkEditDlg>("BookmarkEditDlg");
				}
			}
		}
		#endregion

		/// <summary>
		/// 월드맵 서버 리스트 업데이트 응답
		/// </summary>
		/// <param name="bytebuff"></param>
		public static void GS_SERVERINFO_GET_ACK( ByteBuffer bytebuff )
		{
			using(PacketPool<GS_SERVERINFO_GET_ACK> recvPacketPool = new PacketPool<GS_SERVERINFO_GET_ACK>())
			{
                // WorldMap is cleared and refilled from every server entry in the reply, and then
                // the server list dialog is opened.
                GS_SERVERINFO_GET_ACK ack = PROTOCOL.FLATBUFFERS.GS_SERVERINFO_GET_ACK.GetRootAsGS_SERVERINFO_GET_ACK(bytebuff, recvPacketPool.NewPacket());
				NrTSingleton<WorldMap>.Instance.Clear();
				for(int i = 0; i < ack.ServerInfoLength; ++i)
				{
                    SERVER_INFO serverInfo = ack.GetServerInfo(i);
					NrTSingleton<WorldMap>.Instance.Set(serverInfo);
				}
				UIFormManager.Instance.OpenUIForm<WorldMapListDlg>("WorldMapListDlg", "UI Root", true);
			}
		}
		/// <summary>
		/// 월드맵 서버 이동 응답
		/// </summary>
		/// <param name="bytebuff"></param>
		public static void GS_SERVER_CHANGE_ACK( ByteBuffer bytebuff )
		{
			using(PacketPool<GS_SERVER_CHANGE_ACK> recvPacketPool = new PacketPool<GS_SERVER_CHANGE_ACK>())
			{
                GS_SERVER_CHANGE_ACK ack = PROTOCOL.FLATBUFFERS.GS_SERVER_CHANGE_ACK.GetRootAsGS_SERVER_CHANGE_ACK(bytebuff, recvPacketPool.NewPacket());
				if(ack.Result != 0)
				{
					// Both results show the same notice, which names item kind 32014; if that item
					// has no info, the name is left empty.
					if(ack.Result == (int)FlatResultCode.FAIL_NO_NEED_MOVE_WORLD || ack.Result == (int)FlatResultCode.FAIL_WORLD_MAP_MOVE_TICKET)
					{
						MessageBoxDlg Messagebox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						// If no message box form is returned, the error is dropped without any
						// message.
						if(null == Messagebox)
							return;

						ItemInfoData itemData = ItemInfo.Find(32014);
						string sItemName = string.Empty;
						if(itemData != null)
							sItemName = TKString.BytesString(itemData.GetNameBytes());

						Messagebox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format(NTextManager.Instance.GetText("ERROR_NO_HAVE_ENTER_SERVER_ITME"), sItemName), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
						Messagebox.Open();
					}
					else if(ack.Result == (int)FlatResultCode.FAIL_ITEM_IS_LIVEMAP_SERVER)
					{
						MessageBoxDlg Messagebox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						if(null == Messagebox)
							return;

						Messagebox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_CANNOT_USE_SERVERCHANGE_ITEM"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
						Messagebox.Open();
					}
					else if(ack.Result == (int)FlatResultCode.FAIL_TERRITORYWARE_USER)
					{
						MessageBoxDlg Messagebox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						if(null == Messagebox)
							return;

						Messagebox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_WORLDMAP_DONT_MOVE_SERVER"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
						Messagebox.Open();
					}
					else if(ack.Result == (int)FlatResultCode.FAIL_SERVER_MOVE_JOIN_GUILD)
					{
						//서버 이전시 길드 해산된지 3일 미경과
						PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						if(null != popUpAlarmDlg)
						{
							popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SERVERMOVE_JOIN_GUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
					}
					else if(ack.Result == (int)FlatResultCode.LAST_WEEK_GUILD_RANK_REWARD_NOT_CLEAR)
					{
						//지난주 이벤트 보상 처리 중 서버 이전 신청시 메세지 표시(개발정책 변경)
						PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						if(null != popUpAlarmDlg)
						{
							popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_BOOTY_SERVER_MOVE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
					}
					else if(ack.Result == (int)FlatResultCode.FAIL_CANNOT_MOVE_SERVER)
					{
						//특정 연맹 전 서버전 서버 이전 불가 메세지(개발정책 변경)
						PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						if(null != popUpAlarmDlg)
						{
							popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_CANT_MOVE_SERVER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
					}
					// Every non-zero result returns here; codes that match none of the branches
					// above show nothing.
					return;
				}

				// On success, the move goes ahead only if the target server is known to WorldMap
				// with a non-zero m_iServID; otherwise the reply is ignored.
				if(NrTSingleton<WorldMap>.Instance.Get(ack.ServerIDTo).m_iServID == 0)
				{
					return;
				}
				// Hands off to the auto-relogin singleton to carry out the server change.
				NrTSingleton<CAutoRelogin>.Instance.GoServerChange();
			}
		}
	}

}
