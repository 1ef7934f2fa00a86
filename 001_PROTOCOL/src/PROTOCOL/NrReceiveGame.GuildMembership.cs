/*
 * Applies server acknowledgements for alliance membership: disbanding, join applications, info
 * edits, join-condition settings, member joins and member departures. Each handler reads its
 * FlatBuffers packet from the byte buffer inside a pooled packet scope and compares Result with
 * eRESULT.OK. On success it updates the GuildManager and User singletons, which all handlers
 * share, and then refreshes whichever guild dialogs are open. The disband handler and the
 * self-leave path follow the same order: the occupation reward buff comes off, the member is
 * removed, active guild buffs are cleared, the guild is cleared, and only then are ship stats
 * recomputed. Most failure codes go to ErrorNetworkHandler, but a few are handled here with popups
 * or a follow-up request.
 */
using System.Collections.Generic;
using GameLogic.Field;
using GameLogic;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using DEFINE;
using PROTOCOL;
using SQLITE.QUERY;
using ValtaNix;
using System;

namespace PROTOCOL
{
    partial class NrReceiveGame
	{
	    #region ALLIANCE
	    // 길드 해체 (길드 맹주만 가능)
	    public static void GS_GUILD_DELETE_ACK(ByteBuffer byteBuffer)
		{
			// recv is built on an object supplied by the pool wrapper, and the wrapper is disposed
			// when this using block ends, so recv is only read inside the block.
			using (PacketPool<GS_GUILD_DELETE_ACK> packet = new PacketPool<GS_GUILD_DELETE_ACK>())
			{
				GS_GUILD_DELETE_ACK recv = PROTOCOL.FLATBUFFERS.GS_GUILD_DELETE_ACK.GetRootAsGS_GUILD_DELETE_ACK(byteBuffer, packet.NewPacket());
				// Only an OK result changes local state. Any other code goes to the generic error
				// handler in the else branch.
				if (recv.Result == (int)eRESULT.OK)
				{
					// 탈퇴 당했을 경우 팝업 그냥 띄우면 안됨
					if (!NrTSingleton<User>.Instance.isUserWithdraw)
					{
						PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
						if (popUp != null)
							popUp.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_DISBAND")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}

					// The management and menu dialogs show the guild that is about to be cleared.
					// The menu is closed only if FindUIForm reports that it already exists.
					UIFormManager.Instance.CloseUIForm<GuildManageDlg>("GuildManageDlg");
					if(null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
					{
						GuildMenuDlg_new menu = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
						menu.Close();
					}

					// 길드 정보삭제
					Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
					// The reward buff is removed while the guild is still reachable through
					// GetGuild, before ClearMyGuild runs below.
					if (guild != null)
					{
						guild.DeleteOccupationRewardBuff();
					}
					NrTSingleton<GuildManager>.Instance.GetGuild().RemoveGuildMember(NrTSingleton<User>.Instance.UID);
					NrTSingleton<User>.Instance.ClearGuildActiveBuff();
					// Own membership and alliance buffs are removed and the alliance is cleared
					// before stats are refreshed.
					NrTSingleton<GuildManager>.Instance.ClearMyGuild();
					// 길드 삭제에 대한 정보 갱신
					NrTSingleton<User>.Instance.RefreshShipStat();

					// UIDS and Assets are parallel arrays, and index i of one matches index i of
					// the other. Only the entry for the local user updates resources. For example,
					// with UIDS [101, 205] and a local UID of 205, the assets at index 1 are
					// applied and the top bar is refreshed.
					for (int i = 0; i < recv.UIDSLength; i++)
					{
						if (recv.GetUIDS(i) == NrTSingleton<User>.Instance.UID)
						{
							NrTSingleton<User>.Instance.Food = recv.GetAssets(i).Food;
							NrTSingleton<User>.Instance.Oil = recv.GetAssets(i).Oil;
							NrTSingleton<User>.Instance.Iron = recv.GetAssets(i).Iron;
							NrTSingleton<User>.Instance.Silver = recv.GetAssets(i).Silver;
							// Gold is the only asset narrowed with an explicit int cast.
							NrTSingleton<User>.Instance.Gold = (int)recv.GetAssets(i).Gold;
							UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg").UpdateData();
						}
					}

					// The in-memory guild chat is cleared, and the bottom bar gets the
					// empty-guild-chat placeholder text for that category.
					NrTSingleton<CHAT.ChatManager>.Instance.Clear(GameDefine.eCHAT_CATEGORY.CHAT_CATEGORY_GUILD, 0L);
					MainBottomDlg mainbtmDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg");
					if (mainbtmDlg != null)
					{
						mainbtmDlg.UpdateEmptyText(GameDefine.eCHAT_CATEGORY.CHAT_CATEGORY_GUILD, "UI_CHAT_NOTEXT_GUILD");
					}

					// 필드이면 길드 표시 끄기
					if(GameMain.Instance.mainStage.Equals("FieldStage"))
					{
						// ResetPosition is given the last saved camera position, so the view stays
						// where the player was while the field is rebuilt.
						var field = FieldMapManager.Get(FieldType.FIELD_TYPE_LION);
						field.ResetPosition(FieldMapManager.GetLastCameraPos());
					}
				}
				else
				{
					// Failed disband results go to the shared error handler without any local
					// state change.
					ErrorNetworkHandler.OnError(recv.Result);
				}
			}
		}

		// 가입신청, 가입답변
		public static void GS_GUILD_MEMBER_APPLY_ACK(ByteBuffer byteBuffer)
		{
			using (PacketPool<GS_GUILD_MEMBER_APPLY_ACK> packet = new PacketPool<GS_GUILD_MEMBER_APPLY_ACK>())
			{
				GS_GUILD_MEMBER_APPLY_ACK recv = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_APPLY_ACK.GetRootAsGS_GUILD_MEMBER_APPLY_ACK(byteBuffer, packet.NewPacket());
				if (recv.Result == (int)eRESULT.OK)
				{
					//가입하기
					Dictionary<string, string> values = new Dictionary<string, string>();
					// The same "Alliance_Join" analytics event, with the game tag, is sent here on
					// a successful application and again in the join acknowledgement below.
					values.Add("game", "gw");
					AppsFlyer.trackRichEvent("Alliance_Join", values);

					PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
					// The guild name arrives as bytes and is decoded with BytesStringDiscard0
					// before it is formatted into the success message.
					if (popUp != null)
						popUp.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_JOIN_MESSAGE_APPLY_SUCCESS"), TKString.BytesStringDiscard0(recv.GetGuildNameBytes())), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

					// After a successful application, the guild info and guild list dialogs are
					// closed.
					UIFormManager.Instance.CloseUIForm<GuildInfoDlg>("GuildInfoDlg_new");
					UIFormManager.Instance.CloseUIForm<GuildListDlg>("GuildListDlg");
				}
				else
				{
					// 길드 가입 신청 조건이 안맞음
					// 길드가 없음
					if(recv.Result == (int)eRESULT.ERROR_GUILD_NOT_EXIST)
					{
						// When the guild no longer exists, its info dialog is closed and a fresh
						// guild list request is sent. The code then still falls through to OnError
						// below.
						UIFormManager.Instance.CloseUIForm<GuildInfoDlg>("GuildInfoDlg_new");

						// The request body is built inside a delegate handed to SendBytes rather
						// than here, and it uses the shared NFlatBufferBuilder.FBB.
						Func<object> guildListReq = () =>
						{
							// The master name and guild name filters are both encoded from empty
							// strings.
							VectorOffset guildMasterNameOffset = GS_GUILD_LIST_REQ.CreateMasterNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
							VectorOffset guildNameOffset = GS_GUILD_LIST_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));

							object req = GS_GUILD_LIST_REQ.CreateGS_GUILD_LIST_REQ(NFlatBufferBuilder.FBB, 1, guildMasterNameOffset, guildNameOffset, 0, 0);
							return req;
						};
						NFlatBufferBuilder.SendBytes<GS_GUILD_LIST_REQ>(ePACKET_ID.GS_GUILD_LIST_REQ, ePACKET_ID.GS_GUILD_LIST_REQ, guildListReq, false);
					}
					else if (recv.Result == (int)eRESULT.ERROR_GUILD_JOIN_APPLY_IN_PROGRESS)
					{
						// 이미 가입 신청 중이면 그냥 리턴
						return;
					}

					// The in-progress code has already returned with no popup. For every other
					// failure, the packet's required level and point are stored in the shared
					// DEFAULTPARAM before OnError runs. For example, a level of 10 and a point of
					// 500 become errorValue1 and errorValue2.
					ErrorNetworkHandler.DEFAULTPARAM.errorValue1 = recv.GuildJoinLevel;
					ErrorNetworkHandler.DEFAULTPARAM.errorValue2 = recv.GuildJoinPoint;
					ErrorNetworkHandler.OnError(recv.Result);
				}
			}
		}

		// 길드 정보 수정
		public static void GS_GUILD_UPDATE_ACK(ByteBuffer byteBuffer)
		{
			using (PacketPool<GS_GUILD_UPDATE_ACK> packet = new PacketPool<GS_GUILD_UPDATE_ACK>())
			{
				GS_GUILD_UPDATE_ACK recv = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_ACK.GetRootAsGS_GUILD_UPDATE_ACK(byteBuffer, packet.NewPacket());
				if (recv.Result == (int)eRESULT.OK)
				{
					// The whole packet is handed to AddUpdateInfo before any dialog refresh, so
					// the refreshes below see the updated guild data.
					NrTSingleton<GuildManager>.Instance.AddUpdateInfo(recv);

					// The same acknowledgement can reach members other than the requester. Gold
					// and map info are updated only when a flag, name or nickname change was made
					// and UserID equals the local UID.
					if (recv.IsFlagChange == 1 || recv.IsNameChange == 1 || recv.IsNickNameChange == 1)
					{
						if(recv.UserID == NrTSingleton<User>.Instance.UID)
						{
							NrTSingleton<User>.Instance.Gold = recv.CurGold;
							PublicUIMethod.UpdateResources();

							var field = FieldMapManager.Get(FieldType.FIELD_TYPE_LION);
							// Both the field and its fManager are null-checked before the guild
							// info on the map is updated.
							if(null != field && field.fManager != null)
							{
								field.fManager.UpdateGuildInfo();
							}
						}
					}

					// 변경되었습니다
					PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
					if (popUp != null)
						popUp.Set(NTextManager.Instance.GetText("UI_GUILD_MODIFY_INFO_CHANGED_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

					// Each of these three dialogs is refreshed only when it exists and is visible.
					// Hidden dialogs keep their old contents.
					if(null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
					{
						GuildMenuDlg_new newDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
						if (newDlg.Visible)
						{
							newDlg.Refresh();
						}
					}
					if (null != UIFormManager.Instance.FindUIForm<GuildInfoDlg>("GuildInfoDlg_new"))
					{
						GuildInfoDlg newDlg = UIFormManager.Instance.GetUIForm<GuildInfoDlg>("GuildInfoDlg_new");
						if (newDlg.Visible)
						{
							newDlg.RefreshMyDlg();
						}
					}
					if(null != UIFormManager.Instance.FindUIForm<GuildManageDlg>("GuildManageDlg"))
					{
						GuildManageDlg newDlg = UIFormManager.Instance.GetUIForm<GuildManageDlg>("GuildManageDlg");
						if (newDlg.Visible)
						{
							newDlg.Refresh();
						}
					}

					// 길드 플래그 재설정
					NrTSingleton<GuildManager>.Instance.SetGuildFlag();
					// SetGuildFlag runs first, so the flag dialog refreshes with the new flag.
					// Unlike the dialogs above, it refreshes whether or not it is visible.
					if (null != UIFormManager.Instance.FindUIForm<GuildFlagDlg_new>("GuildFlagDlg_new"))
					{
						GuildFlagDlg_new guildFlagDlg = UIFormManager.Instance.GetUIForm<GuildFlagDlg_new>("GuildFlagDlg_new");
						guildFlagDlg.Refresh();
					}
				}
				else
				{
					// Only these four codes show a popup. Every other failure falls to the default
					// case and shows nothing.
					switch((eRESULT)recv.Result)
					{
						case eRESULT.ERROR_GUILD_NAME_DUPLICATED:
							// Failure popups are opened with OpenUIForm under "UI Root", whereas
							// the success path fetches them with GetUIForm.
							PopUpAlarmDlg nameDuplicatedAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							nameDuplicatedAlarm.Set(NTextManager.Instance.GetText("ERROR_GUILD_NAME_DUPLICATED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							break;
						case eRESULT.ERROR_GUILD_ABBREVIATION_DUPLICATED:
							PopUpAlarmDlg abbreviationDuplicatedAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							abbreviationDuplicatedAlarm.Set(NTextManager.Instance.GetText("ERROR_GUILD_ABBREVIATION_DUPLICATED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							break;
						// A duplicate nickname and invalid text both show the ERROR_NAME_INVALID
						// message.
						case eRESULT.ERROR_GUILD_NICKNAME_DUPLICATED:
							PopUpAlarmDlg nicknameDuplicatedAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							nicknameDuplicatedAlarm.Set(NTextManager.Instance.GetText("ERROR_NAME_INVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							break;
						case eRESULT.ERROR_GUILD_TEXT_INVALID:
							PopUpAlarmDlg textInvalidAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							textInvalidAlarm.Set(NTextManager.Instance.GetText("ERROR_NAME_INVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							break;
						default:
							break;
					}
				}
			}
		}

		// 가입 조건 설정
		public static void GS_GUILD_IMMEDIATEJOIN_SET_ACK(ByteBuffer byteBuffer)
		{
			using (PacketPool<GS_GUILD_IMMEDIATEJOIN_SET_ACK> packet = new PacketPool<GS_GUILD_IMMEDIATEJOIN_SET_ACK>())
			{
				GS_GUILD_IMMEDIATEJOIN_SET_ACK recv = PROTOCOL.FLATBUFFERS.GS_GUILD_IMMEDIATEJOIN_SET_ACK.GetRootAsGS_GUILD_IMMEDIATEJOIN_SET_ACK(byteBuffer, packet.NewPacket());
				if (recv.Result == (int)eRESULT.OK)
				{
					// ImmediateJoin arrives as a number. Convert.ToBoolean maps 0 to false and any
					// non-zero value to true.
					bool bImmediateJoin = Convert.ToBoolean(recv.ImmediateJoin);
					NrTSingleton<GuildManager>.Instance.GetGuild().SetImmediateJoin(bImmediateJoin);
					// The level and point join conditions are stored next to the immediate-join
					// flag, so the settings dialog reads all three together.
					NrTSingleton<GuildManager>.Instance.GetGuild().SetJoinCondition_Level(recv.LevelCondition);
					NrTSingleton<GuildManager>.Instance.GetGuild().SetJoinCondition_Point(recv.PointCondition);

					// The recruit section of the settings dialog is refreshed only when the dialog
					// exists and is visible.
					if (null != UIFormManager.Instance.FindUIForm<GuildSettingDlg>("GuildSettingDlg"))
					{
						GuildSettingDlg dlg = UIFormManager.Instance.GetUIForm<GuildSettingDlg>("GuildSettingDlg");
						if (null != dlg && dlg.Visible)
						{
							dlg.Recruit_Refresh();
						}
					}

					// 변경 완료.
					PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
					popUp.Set(NTextManager.Instance.GetText("UI_GUILD_JOIN_MESSAGE_SAVE_CONDITION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}
			}
		}

		// 길드 신청 취소
		public static void GS_GUILD_MEMBER_APPLY_CANCEL_ACK(ByteBuffer byteBuffer)
		{
			using (PacketPool<GS_GUILD_MEMBER_APPLY_CANCEL_ACK> packet = new PacketPool<GS_GUILD_MEMBER_APPLY_CANCEL_ACK>())
			{
			}
		}

		// 가입 신청, 즉시가입, 초대, 보기
		public static void GS_GUILD_MEMBER_JOIN_ACK(ByteBuffer byteBuffer)
		{
			using (PacketPool<GS_GUILD_MEMBER_JOIN_ACK> packet = new PacketPool<GS_GUILD_MEMBER_JOIN_ACK>())
			{
				// This acknowledgement covers both approval and rejection, for the applicant and
				// for other guild members. BApprove selects the path, and GuildMember.PersonID
				// tells whether the local user is the one joining.
				GS_GUILD_MEMBER_JOIN_ACK recv = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_JOIN_ACK.GetRootAsGS_GUILD_MEMBER_JOIN_ACK(byteBuffer, packet.NewPacket());
				if (recv.Result == (int)eRESULT.OK)
				{
					Dictionary<string, string> values = new Dictionary<string, string>();
					values.Add("game", "gw");
					AppsFlyer.trackRichEvent("Alliance_Join", values);

					// The member list dialog is closed on every OK result, whether or not the join
					// was approved.
					if (null != UIFormManager.Instance.FindUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new"))
					{
						GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
						dlg.Close();
					}

					// 즉시가입 처리
					if (recv.BApprove == 1)
					{
						// If BApprove is 1, the join was accepted. The message differs depending
						// on whether the local user or another member joined.
						string alarmMsg = string.Empty;

						if (recv.GuildMember.PersonID == NrTSingleton<User>.Instance.UID)
						{
							// 가입 성공
							string guildName = string.Empty;
							// A zero-length guild name leaves guildName empty, so the message is
							// formatted with an empty name.
							if (recv.GuildNameLength > 0)
							{
								guildName = TKString.BytesStringDiscard0(recv.GetGuildNameBytes());
							}
							alarmMsg = string.Format(NTextManager.Instance.GetText("UI_GUILD_JOIN_MESSAGE_SUCCESS"), guildName);
							// isFirstGuildJoinApproved is set only for the user who joined.
							NrTSingleton<User>.Instance.isFirstGuildJoinApproved = true;
						}
						else
						{
							// 다른 멤버 가입 처리
							string nicekname = string.Empty;
							// A zero-length new-member name leaves the broadcast message formatted
							// with an empty name.
							if (recv.NameNewMemberLength > 0)
							{
								nicekname = TKString.BytesStringDiscard0(recv.GetNameNewMemberBytes());
							}

							alarmMsg = string.Format(NTextManager.Instance.GetText("UI_GUILD_JOIN_MESSAGE_BLOADCAST"), nicekname);
						}
						if(string.IsNullOrEmpty(alarmMsg) == false)
						{
							PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
							if (popUp != null)
								popUp.Set(alarmMsg, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}

						// The new member is added to the member list and removed from the
						// applicants, whoever joined.
						Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
						if(null != guild)
						{
							GUILDMEMBER member = recv.GuildMember;
							guild.AddMemberInfo(member);
							guild.RemoveApplicant(member.PersonID);
						}

						// Only the joining user loads the new guild's required assets, skills,
						// occupation buff and buildings, and closes the mail and guild browsing
						// dialogs.
						if (recv.GuildMember.PersonID == NrTSingleton<User>.Instance.UID)
						{
							// Each required-asset entry is forwarded field by field, keyed by its
							// guild id, type, kind and field object id.
							for (int i = 0; i < recv.GuildRequireAssetLength; ++i)
								NrTSingleton<GuildManager>.Instance.SetRequireAsset(recv.GetGuildRequireAsset(i).GuildID, recv.GetGuildRequireAsset(i).Type, recv.GetGuildRequireAsset(i).Kind, recv.GetGuildRequireAsset(i).FieldObjectID, recv.GetGuildRequireAsset(i).Requirement);

							UIFormManager.Instance.CloseUIForm<MailListDlg>("MailListDlg");
							UIFormManager.Instance.CloseUIForm<GuildListDlg>("GuildListDlg");
							UIFormManager.Instance.CloseUIForm<GuildInfoDlg>("GuildInfoDlg_new");
							UIFormManager.Instance.CloseUIForm<GuildLordInfoDlg>("GuildLordInfoDlg_2");
							UIFormManager.Instance.CloseUIForm<GuildManageDlg>("GuildManageDlg");

							for (int i = 0; i < recv.GuildSkillLength; i++)
							{
								FLATBUFFERS.GUILD_SKILL_INFO skill = recv.GetGuildSkill(i);

								// Each skill's Type is narrowed to a byte before SetSkill stores
								// it with its kind and level.
								NrTSingleton<GuildManager>.Instance.GetGuild().SetSkill(skill.Kind, skill.Level, (byte)skill.Type);
							}

							// The occupation reward buff is added only when the user's GUILDID is
							// positive.
							if (NrTSingleton<User>.Instance.GUILDID > 0)
							{
								NrTSingleton<GuildManager>.Instance.GetGuild().AddBuffOccupationRewardBuff();
							}

							// Stats are recomputed after the skills and the occupation buff are
							// applied, so the new totals include them.
							NrTSingleton<User>.Instance.RefreshShipStat();		// 캐릭터 스탯정보 갱신

							// Null building entries are skipped. Each remaining entry is added to
							// the guild manager's building info.
							for (int i = 0; i < recv.GuildBuildsLength; i++)
							{
								FIELD_OBJECT_GUILD guildBuilds = recv.GetGuildBuilds(i);
								if(null != guildBuilds)
								{
									NrTSingleton<GuildManager>.Instance.AddBuildInfo(guildBuilds);
								}
							}
						}

						// The join event is logged with the headquarters level as a string. It is
						// logged only if a headquarters controller is found, and this runs for any
						// approved join, including another member's.
						TerritoryBuildingController tbc = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.HEADQUARTERS);
						if (null != tbc)
						{
							InAppEventLogger.Instance.LogAppEvent(LogEventType.Join_Group, new LogJoinGroupInfo(tbc.BuildingData.Level.ToString()));
						}
					}
					else
					{
						// Rejection path: when the rejected applicant is someone else, they are
						// removed from the local applicant list.
						if (recv.GuildMember.PersonID != NrTSingleton<User>.Instance.UID)
						{
							Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
							if (null != guild)
							{
								GUILDMEMBER member = recv.GuildMember;
								guild.RemoveApplicant(member.PersonID);
							}

							// The rejection popup is shown only to the user whose UID equals
							// recv.PersonID, which is a different field from GuildMember.PersonID.
							if (recv.PersonID == NrTSingleton<User>.Instance.UID)
							{
								PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
								if (popUp != null)
								{
									if (recv.Result == (int)eRESULT.ERROR_GUILD_MEMBER_LIMIT_COUNT)
										popUp.Set(string.Format(NTextManager.Instance.GetText("ERROR_GUILD_JOIN_MEMBER_LIMIT")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
									else
										popUp.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_JOIN_MESSAGE_REJECT"), TKString.BytesStringDiscard0(recv.GuildMember.GetCharNameBytes())), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
								}
							}
						}
					}
				}
				else if(recv.Result == (int)eRESULT.ERROR_GUILD_JOINED_GUILD_EXISTS)
				{
					// An applicant who has already joined another guild is dropped from the
					// applicants. GuildMember is null-checked here because this path reads it
					// before anything else.
					if (recv.GuildMember != null && recv.GuildMember.PersonID != NrTSingleton<User>.Instance.UID)
					{
						Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
						if (null != guild)
						{
							GUILDMEMBER member = recv.GuildMember;
							guild.RemoveApplicant(member.PersonID);

							PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_GUILD_JOINED_GUILD_EXISTS"));

							// If the member list dialog is visible, it switches to the own-guild
							// view and redraws without that applicant.
							GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
							if (null != dlg && dlg.Visible)
							{
								dlg.SetMyGuild(true);
								dlg.Refresh();
							}
						}
					}
				}
				else if (recv.Result == (int)eRESULT.ERROR_GUILD_JOIN_FAIL_EXPIRED)
				{
					if (recv.GuildMember.PersonID == NrTSingleton<User>.Instance.UID)
					{
					}
				}
				else
				{
					// Codes without their own branch go to OnError together with the shared
					// DEFAULTPARAM.
					ErrorNetworkHandler.OnError(recv.Result, ErrorNetworkHandler.DEFAULTPARAM);
				}
			}
		}

		// 길드탈퇴
		public static void GS_GUILD_MEMBER_LEAVE_ACK(ByteBuffer byteBuffer)
		{
			using (PacketPool<GS_GUILD_MEMBER_LEAVE_ACK> packet = new PacketPool<GS_GUILD_MEMBER_LEAVE_ACK>())
			{
				GS_GUILD_MEMBER_LEAVE_ACK recv = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_LEAVE_ACK.GetRootAsGS_GUILD_MEMBER_LEAVE_ACK(byteBuffer, packet.NewPacket());
				if (recv.Result == (int)eRESULT.OK)
				{
					// The local user leaving triggers a full teardown of guild state. Another
					// member leaving only updates the member list.
					if (recv.PersonID == NrTSingleton<User>.Instance.UID)
					{
						// The guild id is captured before ClearMyGuild, and that captured value is
						// used below for the chat deletion query and the region lookup.
						long dummyGuildId = NrTSingleton<User>.Instance.GUILDID;

						Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
						if (guild != null)
						{
							// 선빼고
							guild.DeleteOccupationRewardBuff();
						}

						// Same order as disbanding: member removal and buff clearing happen before
						// ClearMyGuild, and stats are recomputed last.
						NrTSingleton<GuildManager>.Instance.GetGuild().RemoveGuildMember(recv.PersonID);
						NrTSingleton<User>.Instance.ClearGuildActiveBuff();
						NrTSingleton<GuildManager>.Instance.ClearMyGuild();
						NrTSingleton<User>.Instance.RefreshShipStat();

						// The management dialog is closed only when it exists and is visible.
						if (null != UIFormManager.Instance.FindUIForm<GuildManageDlg>("GuildManageDlg"))
						{
							GuildManageDlg dlg = UIFormManager.Instance.GetUIForm<GuildManageDlg>("GuildManageDlg");
							if (dlg != null && dlg.Visible)
							{
								dlg.Close();
							}
						}

						PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
						if (popUp != null)
							popUp.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_LEAVE_MESSAGE")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

						if(null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
						{
							GuildMenuDlg_new menu = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
							menu.Close();
						}
						if (null != UIFormManager.Instance.FindUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new"))
						{
							GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
							dlg.Close();
						}

						// 자원 갱신
						NrTSingleton<User>.Instance.Food = recv.CurAsset.Food;
						// Resources come from the single CurAsset entry in the packet, with Gold
						// narrowed to int like in the disband handler.
						NrTSingleton<User>.Instance.Oil = recv.CurAsset.Oil;
						NrTSingleton<User>.Instance.Iron = recv.CurAsset.Iron;
						NrTSingleton<User>.Instance.Silver = recv.CurAsset.Silver;
						NrTSingleton<User>.Instance.Gold = (int)recv.CurAsset.Gold;
						UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg").UpdateData();

						// UI 갱신
						UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg").Refresh();

						// 채팅 갱신
						NrTSingleton<CHAT.ChatManager>.Instance.Clear(GameDefine.eCHAT_CATEGORY.CHAT_CATEGORY_GUILD, 0);
						// After the in-memory guild chat is cleared, the stored guild chat for
						// this user and the former guild id is deleted through a SQLite query. The
						// chat view then switches to the all category.
						SQLITE.QUERY.Query_RemoveGuildChat quer = new SQLITE.QUERY.Query_RemoveGuildChat(GameDefine.eCHAT_CATEGORY.CHAT_CATEGORY_GUILD, NrTSingleton<User>.Instance.UID, dummyGuildId);
						((ISQLiteQuery)quer).Excute();
						NrTSingleton<CHAT.ChatManager>.Instance.ChangeCategory(GameDefine.eCHAT_CATEGORY.CHAT_CATEGORY_ALL, 0);

						if (null != FieldMapManager.Get(GameLogic.Field.FieldType.FIELD_TYPE_LION))
						{
							// The former guild's region object on the lion field is looked up by
							// the captured id and updated if it is found.
							RegionObject regionObject = FieldMapManager.Get(GameLogic.Field.FieldType.FIELD_TYPE_LION).fManager.GetRegionObject(dummyGuildId);
							if(null != regionObject)
							{
								regionObject.UpdateInfo();
							}
						}

						#region 업데이트 정보
						// A guild list request is sent after leaving.
						NrTSingleton<User>.Instance.Send_GS_GUILD_LIST_REQ(true);
						#endregion

						MainBottomDlg mainbtmDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg");
						if (mainbtmDlg != null)
						{
							// The rally and assemble state is updated, and the guild chat
							// placeholder text is reset on the bottom bar.
							mainbtmDlg.UpdateRallyAssemble();
							mainbtmDlg.UpdateEmptyText(GameDefine.eCHAT_CATEGORY.CHAT_CATEGORY_GUILD, "UI_CHAT_NOTEXT_GUILD");
						}

						TerritoryBuildingController.ShowHeadupDlg(10);
                        
						MainBottomDlg mainUI = UIFormManager.Instance.GetUIForm<MainBottomDlg>();
						if (mainUI)
							mainUI.CheckReportMail();

					}
					else
					{
						// For another member, only the guild manager's member list changes. Buffs,
						// stats and chat are left as they are.
						NrTSingleton<GuildManager>.Instance.RemoveGuildMember(recv.PersonID);

						// 로그 + 기존 내용 유지
						PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
						if (popUp != null)
							popUp.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_LEAVE"), TKString.BytesStringDiscard0(recv.GetCharNameBytes())), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

						// The member list dialog is redrawn in own-guild mode only if it exists
						// and is visible.
						if (null != UIFormManager.Instance.FindUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new"))
						{
							GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
							if (dlg.Visible)
							{
								dlg.SetMyGuild(true);
								dlg.Refresh();
							}
						}
					}
				}
			}
		}
		#endregion
    }
}
