/*
 * Handles incoming server packets for mail and for guild buffs and battle reports. Each handler
 * disposes a PacketPool scope when it finishes and reads a FlatBuffers root from the ByteBuffer.
 * It then updates shared client state, mainly User.Instance.mailBox and the guild from the
 * GuildManager singleton. After that it refreshes whichever dialogs UIFormManager reports as
 * present. The mail handlers follow the same order: add or remove titles, update the new-mail
 * count, sort, then redraw, so dialogs read already sorted data.
 */
namespace PROTOCOL
{
	using System.Collections.Generic;
	using FlatBuffers;
	using GameLogic.Field;
	using ValtaNix;
	using UnityEngine;
	
	internal partial class NrReceiveGame
	{
		/// <summary>
		/// Adds one pushed mail title, resorts the ALL list and the mail's own category list, and
		/// updates the bottom bar count. Any exception inside the try is caught and dropped, so the
		/// steps after the failing one do not run.
		/// </summary>
		public static void GS_MAIL_NEW_NFY(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_NFY> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_NFY>())
			{
				try
				{
					var root = PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_NFY.GetRootAsGS_MAIL_NEW_NFY(bytebuff);
					var newMail = MailTitleFactory.CreateMailTitle(root.Title);
					User.Instance.mailBox.AddNewMailTitle(newMail);
					User.Instance.mailBox.RefreshNewCount(root.NewCount);
					User.Instance.mailBox.SortMailTitleLists(DEFINE.GameDefine.eMAIL_CATEGORY.ALL);
					User.Instance.mailBox.SortMailTitleLists(newMail.category);
					MainBottomDlg mainDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
					if (mainDlg != null)
						mainDlg.UpdateMailCount();
					// Only recon mails refresh a territory field object, using the cell
					// coordinates stored in the title.
					var mailTitle = newMail as MailTitle_Recon;
					if (mailTitle != null)
					{
						FieldType FType = FieldType.TERRITORY;
						FieldMapMono fMap = FieldMapManager.Get(FType);
						// A missing territory map logs and returns early, which also skips the
						// beginner-restore tutorial check below.
						if( fMap == null)
						{
							NDream.WDebug.FLogError("GS_MAIL_NEW_NFY");
							return;
						}
						// The field object is refreshed only when the main stage is not
						// "TerritoryStage".
						if (!GameMain.Instance.mainStage.Equals("TerritoryStage"))
						{
							FieldObject fieldObj = fMap.fManager.GetFieldObject(mailTitle.titleInfo.CellX, mailTitle.titleInfo.CellY);
							if (fieldObj != null)
							{
								fieldObj._UpdateInfo();
							}
						}
					}
					if (newMail.mailType == DEFINE.GameDefine.eMAIL_TYPE.MAIL_BEGINNER_RESTORE)
						TutorialManager.Instance.AddRestorationGuide();
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Opens the mail list on the shared mail after closing the chat dialogs that started the
		/// share. Any result other than 0, 20 or -20 is ignored.
		/// </summary>
		public static void GS_MAIL_SHARE_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_SHARE_GET_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_SHARE_GET_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_SHARE_GET_ACK.GetRootAsGS_MAIL_SHARE_GET_ACK(bytebuff);
				if (root.Result == 0 || root.Result == 20 || root.Result == -20)
				{
					DEFINE.GameDefine.eMAIL_CATEGORY category = (DEFINE.GameDefine.eMAIL_CATEGORY)root.Category;
					// Result 0 always opens the ALLIANCE category; results 20 and -20 use the
					// category sent in the packet.
					if (root.Result == 0)
						category = DEFINE.GameDefine.eMAIL_CATEGORY.ALLIANCE;

					ChatOptionDlg chatOptionDlg = UIFormManager.Instance.FindUIForm<ChatOptionDlg>("ChatOptionDlg");
					if (null != chatOptionDlg && chatOptionDlg.Visible && chatOptionDlg.ShareMailWait)
					{
						chatOptionDlg.Close();
					}

					ChatOccupyCityDlg chatOccupyCityDlg = UIFormManager.Instance.FindUIForm<ChatOccupyCityDlg>("ChatOccupyCityDlg");
					if (null != chatOccupyCityDlg && chatOccupyCityDlg.Visible)
					{
						chatOccupyCityDlg.Close();
					}

					MailListDlg mailDlg = UIFormManager.Instance.GetUIForm<MailListDlg>("MailListDlg", "UI Root");
					if (null != mailDlg)
						mailDlg.Open(category, root.MailID);
				}
			}
		}

		/// <summary>
		/// Stores a page of mail titles and skips null titles from the factory. It forwards the
		/// root to FlatBufferReceiver even when the page is empty.
		/// </summary>
		public static void GS_MAIL_LIST_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_LIST_GET_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_LIST_GET_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_LIST_GET_ACK.GetRootAsGS_MAIL_LIST_GET_ACK(bytebuff);
				if (root.TitlesLength > 0)
				{
					List<IMailTitle> titleList = new List<IMailTitle>();
					for (int i = 0; i < root.TitlesLength; ++i)
					{
						var data = MailTitleFactory.CreateMailTitle(root.GetTitles(i));
						if (data != null)
						{
							titleList.Add(data);
							User.Instance.mailBox.AddMailTitle(data);
						}
					}
					User.Instance.mailBox.SortMailTitleLists();

					MailListDlg dlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
					if (dlg != null && dlg.Visible)
						dlg.AckMailList((DEFINE.GameDefine.eMAIL_CATEGORY)root.GetTitles(0).MailCategory, titleList);
				}

				FlatBufferReceiver.OnReceivBuffer<PROTOCOL.FLATBUFFERS.GS_MAIL_LIST_GET_ACK>(root);
			}
		}

		/// <summary>
		/// Applies a guild battle report update or deletion depending on IsDelete, then redraws the
		/// report dialog and the rally display on the bottom bar.
		/// </summary>
		public static void GS_GUILD_BATTLE_REPORT_REFRESH_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REFRESH_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REFRESH_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REFRESH_ACK.GetRootAsGS_GUILD_BATTLE_REPORT_REFRESH_ACK(bytebuff);

				if (!root.IsDelete)
				{
					NrTSingleton<GuildManager>.Instance.GetGuild().RefreshBattleReport(root.BattleReport);
				}
				else
				{
					NrTSingleton<GuildManager>.Instance.GetGuild().DeleteBattleReport(root.BattleReport);
				}

				if (null != UIFormManager.Instance.FindUIForm<GuildSituationReportDlg>("GuildSituationReportDlg"))
				{
					GuildSituationReportDlg dlg = UIFormManager.Instance.GetUIForm<GuildSituationReportDlg>("GuildSituationReportDlg", "UI Root");
					if (dlg.Visible)
						dlg.Refresh();
				}

				if (null != UIFormManager.Instance.FindUIForm<MainBottomDlg>(""))
				{
					MainBottomDlg dlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>();
					if (dlg)
						dlg.UpdateRallyAssemble();
				}
			}
		}

		/// <summary>
		/// Handles a guild buff activation. Positive results show an error and return. Negative
		/// results match neither branch, so nothing happens.
		/// </summary>
		public static void GS_GUILD_BUFF_SET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_SET_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_SET_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_SET_ACK.GetRootAsGS_GUILD_BUFF_SET_ACK(bytebuff);

				if (root.Result > 0)
				{
					if (root.Result == 6273)
					{
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CANT_SUMMON_LEGEND_EMPIRE"));
					}
					else
					{
						ErrorNetworkHandler.OnError(root.Result);
					}
					return;
				}

				// On success the handler runs up to three independent steps: an alarm and fort
				// timer when Alarm and UserID are both nonzero, a personal buff when the local
				// user is listed, and a grid refresh of the fort buff dialog.
				if (root.Result == 0)
				{
					if (root.Alarm != 0 && root.UserID != 0)
					{
						// An exception here, for example a member or skill lookup that fails, ends
						// only this alarm block. The buff steps below still run.
						try
						{
							Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
							GuildMember guildMember = guild.GetMemberInfoFromPersonID(root.UserID);
							Datas.GuildActiveskillInfoData skillInfo = Datas.GuildActiveskillInfo.Find(root.BuffKind);

							PublicUIMethod.AddPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_FORTRESS_SKILL_START"), guildMember.GetCharName(), NTextManager.Instance.GetText(skillInfo.Name)));

							List<FieldObject> fortList = FieldMapManager.Get(FieldType.TERRITORY).fManager.GetFieldObjectByBuffKind(root.BuffKind);
							for (int i = 0; i < fortList.Count; ++i)
							{
								if (fortList[i] != null)
								{
									TimeInfo timeInfo = new TimeInfo();

									timeInfo.timeType = TimeInfo.TimeType.BATTLE;
									timeInfo.progressCompleateTime = root.ExpireTime;
									// Total duration is the span of the buff, e.g. StartTime 1000
									// and ExpireTime 4600 give 3600 seconds with completion at
									// 4600.
									timeInfo.progressTotalSecond = root.ExpireTime - root.StartTime;

									fortList[i].SetTimeInfo(timeInfo);
								}
							}
						}
						catch (System.Exception)
						{
						}
					}

					// A deletion notice stops after the timer step, so no buff is added and the
					// dialogs are not refreshed.
					if (root.IsDelete == 1)
						return;

					bool IsBuffSelf = false;
					// Linear scan of the member IDs; the buff applies locally only if the user's
					// own UID appears in the list.
					for (int i = 0; i < root.BuffMemberIDsLength; ++i)
					{
						if (root.GetBuffMemberIDs(i) == User.Instance.UID)
						{
							IsBuffSelf = true;
							break;
						}
					}
					if (IsBuffSelf)
					{
						Buff buff = new Buff(0,User.Instance.GUILDID, root.BuffKind, (byte)root.OwnerKind, root.StartTime, root.ExpireTime, root.CoolTime, root.BuffLevel);
						NrTSingleton<GuildManager>.Instance.GetGuild().AddBuff(buff);
						NrTSingleton<GuildManager>.Instance.GetGuild().SetGuildHonor(root.GuildHonorCur);

						if (null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
						{
							GuildMenuDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
							if (dlg != null && dlg.Visible)
								dlg.UpdateGuildMenuHonors();
						}

						User.Instance.RefreshShipStat();
					}

					if (null != UIFormManager.Instance.FindUIForm<GuildFortBuffDlg>("GuildFortBuffDlg"))
					{
						GuildFortBuffDlg guildFortBuffDlg = UIFormManager.Instance.GetUIForm<GuildFortBuffDlg>("GuildFortBuffDlg", "UI Root");
						if (guildFortBuffDlg != null && guildFortBuffDlg.Visible)
							guildFortBuffDlg.UpdateGridItem(root.BuffKind);
					}
				}
			}
		}

		/// <summary>
		/// A withdraw acknowledgment only reports nonzero results through the error handler.
		/// Success changes no state here.
		/// </summary>
		public static void GS_FLEET_SUPPORT_WITHDRAW_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_ACK.GetRootAsGS_FLEET_SUPPORT_WITHDRAW_ACK(bytebuff);
				if (root.Result != 0)
				{
					ErrorNetworkHandler.OnError(root.Result);
				}
			}
		}

		/// <summary>
		/// Loads the list of new mail, adding each title to the ALL list explicitly and again
		/// through the single-argument overload. It returns without touching the new count when the
		/// list is empty.
		/// </summary>
		public static void GS_MAIL_NEW_LIST_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_LIST_GET_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_LIST_GET_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_LIST_GET_ACK.GetRootAsGS_MAIL_NEW_LIST_GET_ACK(bytebuff);
				if (root.TitlesLength == 0)
					return;

				bool bBeginnerRestore = false;
				List<IMailTitle> titleList = new List<IMailTitle>();
				for (int i = 0; i < root.TitlesLength; ++i)
				{
					var data = MailTitleFactory.CreateMailTitle(root.GetTitles(i));
					if (data == null)
						continue;
					titleList.Add(data);
					User.Instance.mailBox.AddMailTitle(DEFINE.GameDefine.eMAIL_CATEGORY.ALL, data);
					User.Instance.mailBox.AddMailTitle(data);
					// Records whether any beginner-restore mail arrived, so the tutorial guide is
					// added once after the loop instead of once per mail.
					if (data.mailType == DEFINE.GameDefine.eMAIL_TYPE.MAIL_BEGINNER_RESTORE)
						bBeginnerRestore = true;
				}

				User.Instance.mailBox.RefreshNewCount(root.NewCount);
				User.Instance.mailBox.SortMailTitleLists();
				MailListDlg dlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
				if (dlg != null && dlg.Visible)
					dlg.AckMailList(DEFINE.GameDefine.eMAIL_CATEGORY.ALL, titleList);

				if (bBeginnerRestore)
					TutorialManager.Instance.AddRestorationGuide();
			}
		}

		public static void GS_MAIL_CONTENTS_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_CONTENTS_GET_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_CONTENTS_GET_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_CONTENTS_GET_ACK.GetRootAsGS_MAIL_CONTENTS_GET_ACK(bytebuff);
				// Contents are stored only for mail whose title is already known locally, because
				// the title supplies the mail type for the factory and the category for storage.
				if (root.Contents == null )
					return;

				var title = User.Instance.mailBox.GetTitle(root.Contents.MailID);
				if (title == null)
					return;

				// Exceptions from creating or storing contents are swallowed, which skips the UI
				// refresh steps after the failure.
				try
				{
					var contents = MailContentsFactory.CreateMailContents( root.Contents, title.mailType);
					User.Instance.mailBox.AddMailContents(title.category, contents);
					User.Instance.mailBox.RefreshNewCount(root.NewCount);

					// 전투가 끝나고 새로운 메일이 도착하면 UI안에 setData가 호출되며 다음 전투에 대한 UI Data는 망가쳐 보이는 상황.
					// Ui에 전투 메일 처리는 확인 버튼을 누르는 경우 새로운 Mail을 로딩하는 구조이다. 따라서 전투 메일에 대한 처리는 막아도 UI는 최신 상태라고 판단.
					if (!title.mailType.IsBattleMail())
					{
						MailListDlg dlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
						if (dlg != null && dlg.Visible)
							dlg.AckMailContents(contents);
					}				

					MainBottomDlg mainBottomDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
					if (mainBottomDlg != null && mainBottomDlg.Visible)
						mainBottomDlg.UpdateMailCount();
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Applies the keep flag to the mail and then opens an alarm popup whose text depends on
		/// whether the mail was kept or released.
		/// </summary>
		public static void GS_MAIL_KEEP_SET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_ACK.GetRootAsGS_MAIL_KEEP_SET_ACK(bytebuff);
				User.Instance.mailBox.KeepSet(root.MailID, root.IsKeep);
				if (root.IsKeep)
					UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root").Set(NTextManager.Instance.GetText("UI_MAIL_SAVEMAIL_MESSAGE"), "Round_Alarm");
				else
					UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root").Set(NTextManager.Instance.GetText("UI_MAIL_UNSAVEMAIL_MESSAGE"), "Round_Alarm");
			}
		}

		public static void GS_MAIL_NEW_COUNT_NFY(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_COUNT_NFY> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_COUNT_NFY>())
			{
				// The mailbox is reset before the nested Data is handed to
				// GS_MAIL_NEW_COUNT_GET_ACK, so that handler fills an empty box.
				User.Instance.mailBox.Init();
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_NEW_COUNT_NFY.GetRootAsGS_MAIL_NEW_COUNT_NFY(bytebuff);
				GS_MAIL_NEW_COUNT_GET_ACK(root.Data);
			}
		}

		public static void GS_MAIL_COUNT_NFY(ByteBuffer bytebuff)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_COUNT_NFY> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_COUNT_NFY>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_COUNT_NFY.GetRootAsGS_MAIL_COUNT_NFY(bytebuff);
				// Forwards the nested Data table so this push and the direct request share one
				// handler.
				GS_MAIL_COUNT_GET_ACK(root.Data);
			}
		}

		public static void GS_MAIL_DELETE_ACK(ByteBuffer byteBuffer)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_DELETE_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_DELETE_ACK>())
			{
				// The root is read into a packet taken from the pool instead of a fresh struct.
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_DELETE_ACK.GetRootAsGS_MAIL_DELETE_ACK(byteBuffer, packetPool.NewPacket());
				for (int i = 0; i < root.DeletedMailIDsLength; ++i)
				{
					// IDs of zero or less are skipped, but they still count toward the total shown
					// in the success message.
					if (root.GetDeletedMailIDs(i) <= 0)
						continue;

					// Each deleted ID is removed from every category from 0 up to MAX, because a
					// mail can sit in ALL and in its own category at once.
					for (int j = 0; j < (int)DEFINE.GameDefine.eMAIL_CATEGORY.MAX; ++j)
						User.Instance.mailBox.RemoveMail((DEFINE.GameDefine.eMAIL_CATEGORY)j , root.GetDeletedMailIDs(i));

					User.Instance.mailBox.DeselectMail(root.GetDeletedMailIDs(i));
				}

				MailListDlg dlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
				if (dlg && dlg.Visible)
					dlg.Refresh();

				PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_MAIL_DELETE_SUCCESS_MESSAGE"), root.DeletedMailIDsLength));
				User.Instance.mailBox.RefreshNewCount(root.NewCount);
				UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root").UpdateMailCount();
				// Runs after the removals and the count refresh, for the category the packet
				// names.
				User.Instance.mailBox.RecoveryMail((DEFINE.GameDefine.eMAIL_CATEGORY)root.Category);
			}
		}

		public static void GS_MAIL_DELETE_ALL_ACK(ByteBuffer byteBuffer)
		{
			using (PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_DELETE_ALL_ACK> packetPool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_DELETE_ALL_ACK>())
			{
				var root = PROTOCOL.FLATBUFFERS.GS_MAIL_DELETE_ALL_ACK.GetRootAsGS_MAIL_DELETE_ALL_ACK(byteBuffer, packetPool.NewPacket());
				// The count is read before RemoveMailAll, so the message reports how many titles
				// the category held before the deletion.
				var mailCount = User.Instance.mailBox.GetMailTitleCount((DEFINE.GameDefine.eMAIL_CATEGORY)root.Category);
				PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_MAIL_DELETE_SUCCESS_MESSAGE"), mailCount));
				User.Instance.mailBox.RemoveMailAll((DEFINE.GameDefine.eMAIL_CATEGORY)root.Category);
				User.Instance.mailBox.RefreshNewCount(root.NewCount);
			}
		}
	}
}
