/*
 * Handles server packets that arrive as FlatBuffers byte buffers. Each public static handler
 * parses one message from its ByteBuffer and checks its Result or Type field. It then writes into
 * shared singletons (User, Inventory, BlockList, EventManager, RankManager, RTPatch) and opens or
 * refreshes dialogs through UIFormManager. Every handler holds a PacketPool for the length of the
 * call and disposes it on exit, through either using or try/finally. Many handlers treat a Result
 * of 0 as success; a few also start a follow-up request or a logout from a dialog callback.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using System;
using NDream;
using EVENT;
using RANKING;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {
         /// <summary>
         /// A non-zero Result only logs the error and leaves the block list untouched. On success,
         /// each returned ID that BlockList still knows gets an alarm and is removed, while unknown
         /// IDs are skipped without feedback.
         /// </summary>
         public static void GS_BLOCKUSER_REMOVE_ACK( ByteBuffer bytebuff )
        {
            var packetPool = new PacketPool<GS_BLOCKUSER_REMOVE_ACK>();
            // try/finally does the same job as the using blocks in the other handlers: the pool is
            // disposed even if parsing or a UI call throws.
            try
            {
                var rev_msg = PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_REMOVE_ACK.GetRootAsGS_BLOCKUSER_REMOVE_ACK(bytebuff);
                if (rev_msg.Result != 0)
                {
					WDebug.FLogError("GS_BLOCKUSER_REMOVE_ACK Result:" + rev_msg.Result);
                }
                else
                {
					for(int i = 0; i < rev_msg.BlockUserIDLength; i++)
					{
						long lordKey = rev_msg.GetBlockUserID(i);
						// The member is looked up before RemoveFromBlockList runs because the
						// alarm text needs blockInfo.lordName.
						BlockList.BlockMember blockInfo = NrTSingleton<BlockList>.Instance.GetBlockMemberInfo(lordKey);
						if(blockInfo != null)
						{
							PublicUIMethod.AddPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_OPTION_BLOCK_CANCEL_DESC"),blockInfo.lordName));
							NrTSingleton<BlockList>.Instance.RemoveFromBlockList(lordKey);
						}
					}
					
					// The refresh runs once after the whole loop, not once per ID. When FindUIForm
					// returns null, no dialog is refreshed.
					UserBlockDlg blockDlg = UIFormManager.Instance.FindUIForm<UserBlockDlg>("UserBlockDlg");
					if(null != blockDlg)
					{
						blockDlg.Refresh();
					}
                }
			}
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Only a Result of -100 gives the user feedback, through the chat-too-fast popup. Every
        /// other Result is ignored.
        /// </summary>
        public static void GS_FAIL_SEND_MESSAGE_ACK(ByteBuffer bytebuff)
        {
            using (var packetPool = new PacketPool<GS_FAIL_SEND_MESSAGE_ACK>())
            {
                var rev_msg = PROTOCOL.FLATBUFFERS.GS_FAIL_SEND_MESSAGE_ACK.GetRootAsGS_FAIL_SEND_MESSAGE_ACK(bytebuff);

                if (rev_msg.Result == -100)
                {
                    PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("ERROR_CHAT_TOO_FAST"), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
                }
            }
        }

        public static void GS_ISLE_STATUS_GET_ACK(ByteBuffer bytebuff)
        {
            using (var packetPool = new PacketPool<GS_ISLE_STATUS_GET_ACK>())
            {
                var rev_msg = PROTOCOL.FLATBUFFERS.GS_ISLE_STATUS_GET_ACK.GetRootAsGS_ISLE_STATUS_GET_ACK(bytebuff);

                if (rev_msg.Result == 0)
                {
                }
            }
        }

        /// <summary>
        /// The server pushes absolute totals, so the five resource fields are overwritten rather
        /// than incremented. Gold needs an explicit cast to int before it is stored.
        /// </summary>
        public static void GS_ASSET_UPDATE_NFY(ByteBuffer bytebuff)
        {
            using (var packetPool = new PacketPool<GS_ASSET_UPDATE_NFY>())
            {
                var rev_msg = PROTOCOL.FLATBUFFERS.GS_ASSET_UPDATE_NFY.GetRootAsGS_ASSET_UPDATE_NFY(bytebuff);

                NrTSingleton<User>.Instance.Food = rev_msg.Food;
                NrTSingleton<User>.Instance.Oil = rev_msg.Oil;
                NrTSingleton<User>.Instance.Iron = rev_msg.Iron;
                NrTSingleton<User>.Instance.Silver = rev_msg.Silver;
                NrTSingleton<User>.Instance.Gold = (int)rev_msg.Gold;

                // The resource display is redrawn only after all five fields are assigned, so it
                // reads one consistent set of values.
                PublicUIMethod.UpdateResources();
            }
        }

    //===============================================
    	public static void GS_RT_PATCH_VERSION_NFY(ByteBuffer bytebuff)
    	{
    		// CheckVersion runs first with the server version and the current language.
    		// Afterwards, text tables are reloaded only when RTPatch.version is positive and the
    		// message carries 0. Example: if RTPatch.version is 3 and the message says 0,
    		// LoadTextList runs; if the message says 5, nothing more happens here.
    		using (var packetPool = new PacketPool<GS_RT_PATCH_VERSION_NFY>())
    		{
    			var rev_msg = PROTOCOL.FLATBUFFERS.GS_RT_PATCH_VERSION_NFY.GetRootAsGS_RT_PATCH_VERSION_NFY(bytebuff);
    			RTPatch.Instance.CheckVersion(rev_msg.Version, NrTSingleton<Language>.Instance.GetLanguage());

    			if(0 < RTPatch.Instance.version)
    			{
    				if(0 == rev_msg.Version)
    				{
    					TableTextLoader.LoadTextList();
    				}
    			}
    		}    	
    	}

    //===============================================
    	public static void GS_RT_PATCH_FILE_ACK(ByteBuffer bytebuff)
    	{
    		using (var packetPool = new PacketPool<GS_RT_PATCH_FILE_ACK>())
    		{
    			var rev_msg = PROTOCOL.FLATBUFFERS.GS_RT_PATCH_FILE_ACK.GetRootAsGS_RT_PATCH_FILE_ACK(bytebuff);
    			// Version, size, raw patch bytes and the current language go straight to
    			// RTPatch.SaveRTPatchData; there is no Result check in this handler.
    			RTPatch.Instance.SaveRTPatchData(rev_msg.Version, rev_msg.Size, rev_msg.GetPatchDataBytes(), NrTSingleton<Language>.Instance.GetLanguage());
    		}
    	}

    //===============================================
    	public static void GS_OUTMEMBER_SET_ACK(ByteBuffer bytebuff)
    	{
    		using (var packetPool = new PacketPool<GS_OUTMEMBER_SET_ACK>())
    		{
    			var rev_msg = PROTOCOL.FLATBUFFERS.GS_OUTMEMBER_SET_ACK.GetRootAsGS_OUTMEMBER_SET_ACK(bytebuff, packetPool.NewPacket());

    			// On success isUserWithdraw is set to true and stays true while the notice box is
    			// open. Only the confirm callback clears it and then logs out.
    			if(0 == rev_msg.Result)
    			{
    				NrTSingleton<User>.Instance.isUserWithdraw = true;
    				MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_OPTION_LEAVE_COMPLETE"),
    					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
    					{
    						// The flag is cleared before WithdrawLogoutGame is called.
    						NrTSingleton<User>.Instance.isUserWithdraw = false;
    						PublicMethod.WithdrawLogoutGame();
    						return;
    					});
    			}
    			else
    			{
    				// Any non-zero Result shows the same generic service-problem alarm, whatever
    				// the failure was.
    				PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
    				dlg.Set(NTextManager.Instance.GetText("ERROR_PROBLEM_SERVICE"), "Round_Alarm"
    				        , UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common"
    				        , string.Empty);
    			}
    		}
    	}
    //===============================================
		public static void GS_OUTMEMBER_COUNT_GET_ACK(ByteBuffer bytebuff)
    	{
			// The loading spinner is hidden before parsing, so it closes for success and failure
			// alike.
			PublicUIMethod.ShowLoadingSpin(false);
			
    		using (var packetPool = new PacketPool<GS_OUTMEMBER_COUNT_GET_ACK>())
    		{
    			var rev_msg = PROTOCOL.FLATBUFFERS.GS_OUTMEMBER_COUNT_GET_ACK.GetRootAsGS_OUTMEMBER_COUNT_GET_ACK(bytebuff, packetPool.NewPacket());

    			if (0 == rev_msg.Result)
    			{
					ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder();
					// rev_msg.Count fills the placeholder in the localized leave-confirmation
					// text.
					builder.SetText(NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(NTextManager.Instance.GetText("UI_OPTION_LEAVE_GAME_CONFIRM_MESSAGE"), rev_msg.Count));
                    builder.SetButtonCB(delegate (ImportantMessageBoxDlg.IMessageCB r) 
					{
						// Only the OK result calls Withdraw_Func; any other button result just
						// ends the callback.
						if(r == ImportantMessageBoxDlg.IMessageCB.OK)
						{
							Withdraw_Func();
						}
					});
                    ImportantMessageBoxDlg.Show(builder.Build()); 
				}
    		}
    	}

		public static void Withdraw_Func()
		{
		}
    //===============================================
    	public static void GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(ByteBuffer bytebuff)
    	{
    		using (var packetPool = new PacketPool<GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK>())
    		{
    			var rev_msg = PROTOCOL.FLATBUFFERS.GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK.GetRootAsGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(bytebuff, packetPool.NewPacket());
    			// Both package timer fields are updated only when Result is 0.
    			if (0 == rev_msg.Result)
    			{
    				// 결과 확인
    				NrTSingleton<User>.Instance.PackageCompleteTime = rev_msg.NextRefreshTime - PublicMethod.GetDueDay_UTC(0);
    				// PackageCompleteTime is the server's NextRefreshTime minus the value of
    				// PublicMethod.GetDueDay_UTC(0). For example, 1000 minus 400 gives 600. That
    				// span is then passed to GetUTCDueDay to produce PackageCompleteTotalTime.
    				NrTSingleton<User>.Instance.PackageCompleteTotalTime = PublicMethod.GetUTCDueDay(NrTSingleton<User>.Instance.PackageCompleteTime);
    			}
    		}
    	}

		//-----------------------------------------------------------------------
		// 로얄다이아/레어다이아 - 레어다이아 구매내역 수신
		public static void GS_CASH_POINT_LIST_GET_ACK(ByteBuffer bytebuff)
		{
			using (var packetPool = new PacketPool<GS_CASH_POINT_LIST_GET_ACK>())
			{
				var rev_msg = PROTOCOL.FLATBUFFERS.GS_CASH_POINT_LIST_GET_ACK.GetRootAsGS_CASH_POINT_LIST_GET_ACK(bytebuff, packetPool.NewPacket());
				if(0 != rev_msg.Result)
				{
					return;
				}
			}
		}
		
		// 로얄다이아/레어다이아 - 레어다이아 사용내역 수신 = 로얄가부족하여 레어로 사용시
		public static void GS_CASH_POINT_USER_LIST_GET_ACK(ByteBuffer bytebuff)
		{
			using (var packetPool = new PacketPool<GS_CASH_POINT_USER_LIST_GET_ACK>())
			{
				var rev_msg = PROTOCOL.FLATBUFFERS.GS_CASH_POINT_USER_LIST_GET_ACK.GetRootAsGS_CASH_POINT_USER_LIST_GET_ACK(bytebuff, packetPool.NewPacket());
				if(0 != rev_msg.Result)
				{
					return;
				}
			}
		}
		
		/// <summary>
		/// Type 0 shows a one-button modal box with a title and formatted contents. Type 1 shows a
		/// light alarm with contents only. Any other Type is parsed and ignored.
		/// </summary>
		public static void GS_MESSAGEBOX_NFY(ByteBuffer bytebuff)
		{
			using (var packetPool = new PacketPool<GS_MESSAGEBOX_NFY>())
			{
				var rev_msg = PROTOCOL.FLATBUFFERS.GS_MESSAGEBOX_NFY.GetRootAsGS_MESSAGEBOX_NFY(bytebuff, packetPool.NewPacket());
				if (0 == rev_msg.Type)
				{
					// The parameter bytes are split on ';' into format arguments. For example,
					// "A;B" becomes {"A","B"} and fills {0} and {1}. An empty parameter string
					// still yields a single empty element.
					string paramString = TKString.BytesString(rev_msg.GetParamBytes());
					string[] paramList = paramString.Split(new char[] { ';' });

					// When IsParamTextKey is set, each parameter is treated as a text key and
					// replaced by its localized text before formatting.
					if(rev_msg.IsParamTextKey == true)
					{
						for(int i = 0; i < paramList.Length; ++i)
						{
							paramList[i] = NTextManager.Instance.GetText(paramList[i]);
						}
					}

					// Title 텍스트 처리
					string titleText = rev_msg.TitleLength != 0 ? NTextManager.Instance.GetText(TKString.BytesString(rev_msg.GetTitleBytes())) : NTextManager.Instance.GetText("UI_COMMON_NOTICE");
					// Content 텍스트 처리
					string contentsText = rev_msg.ContentsLength != 0 ? string.Format(NTextManager.Instance.GetText(TKString.BytesString(rev_msg.GetContentsBytes())), paramList) : string.Empty;

					// If GetText returns an empty string for the key, the raw title bytes are
					// shown instead. This lets the server send either a key or literal text.
					if(titleText == string.Empty)
					{
						titleText = TKString.BytesString(rev_msg.GetTitleBytes());
					}

					// The fallback uses the raw contents without the parameters applied. It is
					// reached when the contents field is empty or when the key localizes to an
					// empty string.
					if(contentsText == string.Empty)
					{
						contentsText = TKString.BytesString(rev_msg.GetContentsBytes());
					}
					
					// 로컬라이징 텍스트체크및 YES or NO MessageBox UI
					ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder();
					// SetOneBtton limits the box to a single button.
					builder.SetText(titleText, contentsText).SetOneBtton();
					// 버튼이름이 있으면 버튼명 변경
					if(rev_msg.PositiveButtonNameLength != 0)
					{
						// The positive button name is used exactly as sent; it is not passed
						// through NTextManager.
						builder.SetPositiveButtonText(TKString.BytesString(rev_msg.GetPositiveButtonNameBytes()));
					}

					ImportantMessageBoxDlg.Show(builder.Build()); 
				}
				else if(1 == rev_msg.Type)
				{
					// Content 텍스트 처리
					string contentsText = rev_msg.ContentsLength != 0 ? NTextManager.Instance.GetText(TKString.BytesString(rev_msg.GetContentsBytes())) : string.Empty;

					// For Type 1 the contents are localized but never formatted with parameters,
					// and they fall back to the raw bytes when the lookup is empty.
					if(contentsText == string.Empty)
					{
						contentsText = TKString.BytesString(rev_msg.GetContentsBytes());
					}

					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
					dlg.Set(contentsText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the server-sourced rolling notice list from this message. Entries whose message
		/// is empty are skipped.
		/// </summary>
		public static void GS_ROLLING_MESSAGE_NFY(ByteBuffer bytebuff)
		{
			using (var packetPool = new PacketPool<GS_ROLLING_MESSAGE_NFY>())
			{
				var rev_msg = PROTOCOL.FLATBUFFERS.GS_ROLLING_MESSAGE_NFY.GetRootAsGS_ROLLING_MESSAGE_NFY(bytebuff, packetPool.NewPacket());
					
				// Refresh
				RollingNoticeDlg.RollingNoticeDataServer.Clear();

				for(int i = 0; i < rev_msg.ContentsLength; ++i)
				{
					ROLLING_DATA rollingData = rev_msg.GetContents(i);
					
					if(0 != rollingData.MessageLength)
					{
						string paramString = string.Empty;
						if(0 != rollingData.ParamLength)
						{
							paramString = TKString.BytesString(rollingData.GetParamBytes());
							// Parameters are split on ',' and re-joined with ", " into one string,
							// so together they fill only the {0} slot. For example, "a,b" becomes
							// "a, b".
							string[] paramList = paramString.Split(new char[] { ',' });
							paramString = string.Empty;
							for(int j = 0; j < paramList.Length; ++j)
							{
								if(0 != j)
								{
									paramString += ", ";
								}

								// The parameters are localized one at a time while the loop joins
								// them.
								if(rollingData.IsParamTextKey == true)
								{
									paramList[j] = NTextManager.Instance.GetText(paramList[j]);
								}
								
								paramString += paramList[j];
							}
						}
						
						_NoticeInfo noticeInfo = new _NoticeInfo();
						// A text-key message is localized and then formatted. A literal message is
						// formatted only when parameters exist. Otherwise the raw text is used
						// unchanged, so braces in it are never treated as format slots.
						if(rollingData.IsMessageTextKey == true)
						{
							noticeInfo.content = string.Format(NTextManager.Instance.GetText(TKString.BytesString(rollingData.GetMessageBytes())), paramString);
						}
						else if(0 < rollingData.ParamLength)
						{
							noticeInfo.content = string.Format(TKString.BytesString(rollingData.GetMessageBytes()), paramString);
						}
						else
						{
							noticeInfo.content = TKString.BytesString(rollingData.GetMessageBytes());
						}
						// The start and end times are copied unchanged onto the notice.
						noticeInfo.start_date = rollingData.StartTime;
						noticeInfo.end_date = rollingData.EndTime;
						
						RollingNoticeDlg.AddRollingNoticeDataServer(noticeInfo);
					}
				}
			}
		}

		/// <summary>
		/// On success a new-mail-count request is sent; on failure a one-button notice box reports
		/// that the payback reward could not be claimed.
		/// </summary>
		public static void GS_USER_PAYBACKPOINT_REWARD_GET_ACK(ByteBuffer bytebuff)
		{
			using (var packetPool = new PacketPool<GS_USER_PAYBACKPOINT_REWARD_GET_ACK>())
			{
				var rev_msg = PROTOCOL.FLATBUFFERS.GS_USER_PAYBACKPOINT_REWARD_GET_ACK.GetRootAsGS_USER_PAYBACKPOINT_REWARD_GET_ACK(bytebuff);
				if(0 == rev_msg.Result)
				{
					// 갱신 요청
					Func<object> func = delegate()
					{
						// The request carries no fields. Its table is built on the shared
						// NFlatBufferBuilder.FBB inside the delegate that SendBytes receives,
						// together with both the request ID and the expected reply ID.
						GS_MAIL_NEW_COUNT_GET_REQ.StartGS_MAIL_NEW_COUNT_GET_REQ(NFlatBufferBuilder.FBB);
						var mfbb = GS_MAIL_NEW_COUNT_GET_REQ.EndGS_MAIL_NEW_COUNT_GET_REQ(NFlatBufferBuilder.FBB);
						return mfbb;
					};
					NFlatBufferBuilder.SendBytes<GS_MAIL_NEW_COUNT_GET_REQ>(ePACKET_ID.GS_MAIL_NEW_COUNT_GET_REQ, ePACKET_ID.GS_MAIL_NEW_COUNT_GET_ACK, func);
				}
				else
				{
					PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_PAYBACKPOINT_NO_GET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.OneButton);
				}
			}
		}
		public static void GS_PLAYUSER_CHANGE_ACK(ByteBuffer bytebuff)
		{
			using(var packetPool = new PacketPool<GS_PLAYUSER_CHANGE_ACK>())
			{
				var result = PROTOCOL.FLATBUFFERS.GS_PLAYUSER_CHANGE_ACK.GetRootAsGS_PLAYUSER_CHANGE_ACK(bytebuff, packetPool.NewPacket());
				
				if (0 == result.Result)
				{
					// Only a Result of 0 starts the server change; any other Result is ignored.
					NrTSingleton<CAutoRelogin>.Instance.GoServerChange();
				}
			}
		}
		
		/// <summary>
		/// On success the handler writes the current counts of consumed items, shows the rewards
		/// and then writes the reward counts. Finally it refreshes the item list when that list is
		/// visible. A non-zero Result goes to ErrorNetworkHandler.OnError.
		/// </summary>
		public static void GS_ITEM_COMBINATION_ACK(ByteBuffer bytebuff)
		{
			using(var packetPool=new PacketPool<GS_ITEM_COMBINATION_ACK>())
			{
				var msg=PROTOCOL.FLATBUFFERS.GS_ITEM_COMBINATION_ACK.GetRootAsGS_ITEM_COMBINATION_ACK(bytebuff,packetPool.NewPacket());
				if(0==msg.Result)
				{
					if(msg.UseItemCurLength>0)
					{
						for(int i=0;i<msg.UseItemCurLength;++i)
						{
							var itemCur=msg.GetUseItemCur(i);
							if(null==itemCur)
								continue;
							// SetItemNum overwrites the stored count with the server's current
							// count for that item kind.
							NrTSingleton<Inventory>.Instance.SetItemNum(itemCur.ItemKind,itemCur.ItemNum);
						}
					}
					if(msg.RewardItemCurLength>0)
					{
						// The sound plays for any reward, before the display branch is chosen.
						AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject,"ui_button_useItem",AudioManager.ePlayType.OVERLAP,0,0.0f,1f);
						// With UseSmithGlove set, every reward is listed in the package popup.
						// Otherwise, a single reward gets a detailed alarm and several rewards get
						// a summary alarm with the count.
						if(msg.UseSmithGlove)
						{
							var ary=new ITEM[msg.RewardItemCurLength];
							for(int i=0;i<msg.RewardItemCurLength;++i)
							{
								var item=msg.GetRewardItemCur(i);
								if(null==item)
									continue;
								ary[i]=item;
							}
							// An already open package dialog is reused and extended. GetUIForm is
							// called only when none is found.
							var dlg=UIFormManager.Instance.FindUIForm<GetItemPackageDlg>("GetItemPackageDlg");
							if(dlg==null)
								dlg=UIFormManager.Instance.GetUIForm<GetItemPackageDlg>("GetItemPopupDlg","UI Root");
							if(null!=dlg)
							{
								for(int i=0;i<ary.Length;++i)
								{
									// All items are added before Open, and the title is set after
									// Open.
									dlg.AddItem(ary[i].ItemKind,ary[i].ItemNum,true);
								}
								dlg.Open();
								dlg.SetTitle(NTextManager.Instance.GetText("UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE"));
							}
						}
						else if(1==msg.RewardItemCurLength)
						{
							var item=msg.GetRewardItemCur(0);
							if(null!=item)
							{
								// This runs before the inventory update further down, so it yields
								// new total minus old count. Example: 2 held and 5 reported shows
								// 3 gained.
								var gainedCount=item.ItemNum - NrTSingleton<Inventory>.Instance.GetItemNum(item.ItemKind);
								var data=Datas.ItemInfo.Find(item.ItemKind);
								if(null!=data)
								{
									var dlg=UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg","UI Root");
									if(dlg!=null)
									{
										dlg.Open();
										dlg.Set(string.Format(NTextManager.Instance.GetText("COMBINE_SUCCESS_NOTIFY"),NTextManager.Instance.GetText(data.Name),gainedCount),data.Icon,UICom_AlarmInfo.ALARM_TYPE.NONE,data.IconAtlas,string.Empty);
									}
								}
							}
						}
						else if(msg.RewardItemCurLength>1)
						{
							// Only the number of reward entries is shown here, not the items.
							PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("COMBINE_ITEM_COMPLETE"),msg.RewardItemCurLength));
						}
						// Reward counts are written after the display code because the
						// single-reward branch reads the old counts.
						for(int i=0;i<msg.RewardItemCurLength;++i)
						{
							var itemCur=msg.GetRewardItemCur(i);
							if(null==itemCur)
								continue;
							NrTSingleton<Inventory>.Instance.SetItemNum(itemCur.ItemKind,itemCur.ItemNum);
						}
					}
					// Only a visible main item dialog is refreshed, and it is given just the
					// consumed item kinds, not the reward kinds.
					var dlg_main=UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
					if(dlg_main!=null&&dlg_main.Visible)
					{
						var update_ids=new List<int>();
						for(int i=0;i<msg.UseItemCurLength;++i)
						{
							var itemCur=msg.GetUseItemCur(i);
							if(null==itemCur)
								continue;
							update_ids.Add(itemCur.ItemKind);
						}
						dlg_main.UpdateItemData(update_ids);
					}
				}else
					ErrorNetworkHandler.OnError(msg.Result);
			}
		}

		public static void GS_DAILY_EVENT_DATA_GET_ACK(ByteBuffer byteBuffer)
		{
			using (var packetPool = new PacketPool<GS_DAILY_EVENT_DATA_GET_ACK>())
			{
                var result = PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_DATA_GET_ACK.GetRootAsGS_DAILY_EVENT_DATA_GET_ACK(byteBuffer, packetPool.NewPacket());
                // Event data, points, reward step and both ranks are stored only when EventManager
                // exists.
                if (NrTSingleton<EventManager>.Instance != null)
                {
                    NrTSingleton<EventManager>.Instance.AddDailyEventData(result);
                    NrTSingleton<EventManager>.Instance.dailyEventPoint = result.DailyPoint;
                    NrTSingleton<EventManager>.Instance.dailyEventRewardStep = result.RewardStep;
                    NrTSingleton<EventManager>.Instance.dailyEventWeeklyPoint = result.WeeklyPoint;
                    NrTSingleton<RankManager>.Instance.SetMyEventRank(result.CurWeek, result.DayRank);
                    // The second call passes 0 as the week argument together with WeeklyRank,
                    // while the call above uses CurWeek with DayRank.
                    NrTSingleton<RankManager>.Instance.SetMyEventRank(0, result.WeeklyRank);
                }

				// The daily event dialog is opened only when ShowUI equals 1. GetUIForm is used
				// here, so the dialog is obtained even when it is not yet open.
				if (1 == result.ShowUI)
				{
					// 일일이벤트 UI Open
					EventDetailDailyDlg eventDlg = UIFormManager.Instance.GetUIForm<EventDetailDailyDlg>("EventDetailDailyDlg", "UI Root");
					if(eventDlg != null)
						eventDlg.Open();
				}

			}			
		}
        
        public static void GS_DAILY_EVENT_RANKINFO_GET_ACK(ByteBuffer byteBuffer)
        {
            using (var packetPool = new PacketPool<GS_DAILY_EVENT_RANKINFO_GET_ACK>())
            {
                var result = PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_RANKINFO_GET_ACK.GetRootAsGS_DAILY_EVENT_RANKINFO_GET_ACK(byteBuffer, packetPool.NewPacket());
                // The whole parsed message goes to RankManager, which reads the rank fields
                // itself.
                NrTSingleton<RankManager>.Instance.Set_Daily_Event_RankInfo_Get_Ack(result);
            }            
        }

		public static void GS_RANKING_DAILY_SET_ACK(ByteBuffer bytebuff)
		{
			using(var packetPool = new PacketPool<GS_RANKING_DAILY_SET_ACK>())
			{
				var result = PROTOCOL.FLATBUFFERS.GS_RANKING_DAILY_SET_ACK.GetRootAsGS_RANKING_DAILY_SET_ACK(bytebuff, packetPool.NewPacket());
                if (NrTSingleton<EventManager>.Instance != null)
                {
                    // Points are updated only when EventManager exists, but the slider refresh
                    // below runs either way.
                    NrTSingleton<EventManager>.Instance.PointUpdate(result.DailyPoint, result.WeeklyPoint);
                }

                // The slider is refreshed only when DailyEventDlg is already open.
                DailyEventDlg dailyEventDlg = UIFormManager.Instance.FindUIForm<DailyEventDlg>("DailyEventDlg");
                if (dailyEventDlg != null)
                {
                    dailyEventDlg.DailyEventSliderUpdate();
                }
			}
		}
    }
}
