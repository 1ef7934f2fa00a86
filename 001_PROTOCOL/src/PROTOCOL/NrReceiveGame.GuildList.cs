/*
 * Handles guild-related server messages. Each static handler reads the incoming FlatBuffers buffer
 * through a pooled packet inside a using block, then copies the fields into the User, GuildManager
 * and Inventory singletons and opens, refreshes or closes the matching UI forms. The handlers
 * share state only through those singletons, so a notify handler such as the required-asset or
 * skill list must have stored its data before a dialog that reads that data is refreshed. The
 * member-removal and asset-support handlers branch on the packet's Result code, while each
 * building-info handler fills one dialog and opens it.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using UnityEngine;
using ValtaNix;
using DEFINE;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {
		/// <summary>
		/// Applies the removal of a guild member. A Result of 0 means success: it closes the member
		/// dialogs and either tears down the local player's guild state, when the removed user is
		/// the player, or drops that one member from the list. On failure, only the client whose
		/// UID matches OfficerID is shown the error.
		/// </summary>
		public static void GS_GUILD_MEMBER_OUT_ACK( FlatBuffers.ByteBuffer byteBuffer)
		{
			// The pool is disposed when the block ends, so the packet view must be read inside
			// this block.
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_OUT_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_OUT_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_OUT_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_OUT_ACK.GetRootAsGS_GUILD_MEMBER_OUT_ACK(byteBuffer, pool.NewPacket());
				
				// The success path covers both the player being removed and another member being
				// removed; the code after the if/else runs in both cases.
				if(packet.Result == 0)
				{
					// The member list dialog closes whenever it exists, whether or not it is
					// visible; the single-member dialog below closes only when it is visible.
					if(null != UIFormManager.Instance.FindUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new") )
					{
						GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new", "UI Root");
						dlg.Close();
					}

					if(null != (UIFormManager.Instance.FindUIForm<GuildMemberDlg>("GuildMemberDlg")))
					{
						GuildMemberDlg dlg = (UIFormManager.Instance.GetUIForm<GuildMemberDlg>("GuildMemberDlg", "UI Root"));
						if(dlg.Visible)
							dlg.Close();
					}
					
					// The player was the one removed, so every guild-bound part of the client
					// state is reset.
					if(packet.TUserID == NrTSingleton<User>.Instance.UID)
					{
						// The member is removed while GetGuild still returns the current guild;
						// ClearMyGuild two lines later resets that guild, so this call must come
						// first.
						NrTSingleton<GuildManager>.Instance.GetGuild().RemoveGuildMember(packet.TUserID);
						NrTSingleton<User>.Instance.ClearGuildActiveBuff();
						NrTSingleton<GuildManager>.Instance.ClearMyGuild();
						
						if(null != UIFormManager.Instance.FindUIForm<GuildManageDlg>("GuildManageDlg"))
						{
							GuildManageDlg dlg = (UIFormManager.Instance.GetUIForm<GuildManageDlg>("GuildManageDlg", "UI Root"));
							if(dlg != null)
								if(dlg.Visible)
									dlg.Close();
						}
						
						// Unlike the other lookups here, this form is fetched without a FindUIForm
						// check, and the text is shown only if a form comes back.
						PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
						if(alarmDlg != null)
						{
		                    string strText = string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_KICK"));
		                    alarmDlg.Set(strText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
						
						// The server sends the player's resource totals after the removal, and
						// they overwrite the local values. Gold is narrowed to int by the cast.
						NrTSingleton<User>.Instance.Food			= packet.CurAsset.Food;
						NrTSingleton<User>.Instance.Oil				= packet.CurAsset.Oil;
						NrTSingleton<User>.Instance.Iron			= packet.CurAsset.Iron;
						NrTSingleton<User>.Instance.Silver			= packet.CurAsset.Silver;
						NrTSingleton<User>.Instance.Gold			= (int)packet.CurAsset.Gold;


						// The top bar is refreshed right after the assignments so that it shows
						// the resource values just written.
						MainTopDlg topDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
						topDlg.UpdateData();

						if(null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new") )
						{
							GuildMenuDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
							dlg.Close();
						}

						// Ship stats are recomputed only after the guild buffs and guild were
						// cleared, so guild bonuses no longer count.
						NrTSingleton<User>.Instance.RefreshShipStat();
					}
					else
					{
						// For another member, only that member is removed through GuildManager;
						// the player's own guild data stays.
						NrTSingleton<GuildManager>.Instance.RemoveGuildMember(packet.TUserID);

						// A nonzero IsNotAlram suppresses the popup. The removed member's name is
						// decoded from the packet bytes and placed into the localized kick text.
						if(packet.IsNotAlram == 0)
						{
							PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
							if(alarmDlg != null)
							{				
								string strText = string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_KICK"), TKString.BytesStringDiscard0(packet.GetCharNameBytes()));
			                    alarmDlg.Set(strText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							}
						}
					}
					
					// Both success branches end here: the world field map camera is reset to the
					// last stored camera position and the head-up dialogs are redrawn.
					FieldMapMono fieldMap = FieldMapManager.Get(GameLogic.Field.FieldType.World);
					fieldMap.ResetPosition(FieldMapManager.GetLastCameraPos());
					
					TerritoryBuildingController.ShowHeadupDlg(10);
					
					// This form is fetched by type alone, and its truth test guards the call in
					// case no form is returned.
					MainBottomDlg mainBottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>();
					if(mainBottomDlg)
						mainBottomDlg.CheckReportMail();	
				}
				else if(packet.OfficerID == NrTSingleton<User>.Instance.UID)
				{
                    // The shared default error parameter is cleared before the callback is
                    // attached, so settings from an earlier error do not carry over.
                    ErrorNetworkHandler.DEFAULTPARAM.Clear();
                    // The callback shows a warning message box with the failing Result code
                    // formatted into the kick-failure text.
                    ErrorNetworkHandler.DEFAULTPARAM.customFunc = () =>
                    {
                        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                        if (dlg != null)
                        {
                            dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_KICK_FAIL"), packet.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                        }
                    };

                    ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM);
				}
            }
		}		
		
		/// <summary>
		/// Rebuilds the guild list from a page of results and, unless a one-shot skip flag is set,
		/// shows it in GuildListDlg as either search details or a paged list.
		/// </summary>
		public static void GS_GUILD_LIST_ACK(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_LIST_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_LIST_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_LIST_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_LIST_ACK.GetRootAsGS_GUILD_LIST_ACK(byteBuffer, pool.NewPacket());
				
				// These two arrays hold six slots, matching the six-entry cap in the loop below.
				// They are indexed by the packet position i, so a skipped entry leaves its slot at
				// the default value.
				string[] strGuildName = new string[6];
				long[] guildID = new long[6];
				// The cached list is emptied first, so after this call it holds only the entries
				// of this response.
				NrTSingleton<GuildManager>.Instance.ClearGuildInfoList();
				
				List<object> guilds = new List<object>();
				for(int i = 0; i < packet.GuildListNum; ++i)
				{
					// No more than six entries are read, whatever GuildListNum says.
					if(i >= 6) break;
					
					PROTOCOL.FLATBUFFERS.GUILD_LIST temp = packet.GetGuildList(i);
					// The player's own guild is left out of both the dialog list and the
					// GuildManager cache.
					if( NrTSingleton<User>.Instance.GUILDID == temp.GuildID ) continue;
					GuildListInfo guildInfo = new GuildListInfo();
					guildInfo.Set(temp);
					guilds.Add(guildInfo);

					NrTSingleton<GuildManager>.Instance.AddGuildListInfo(guildInfo);
					
					strGuildName[i] = TKString.BytesString(temp.GetGuildNameBytes());
					guildID[i] = temp.GuildID;
				}
				
				// The flag lets the caller fill the GuildManager cache without opening the dialog.
				if(NrTSingleton<User>.Instance.isSkipOpenGuildList == false)
				{
					GuildListDlg dlg = UIFormManager.Instance.OpenUIForm<GuildListDlg>("GuildListDlg", "UI Root", true);
					
					// IsSearch equal to 1 sends the filtered list to the search-detail view.
					// Otherwise the paged view receives the raw GuildListNum, which can be larger
					// than guilds.Count when entries were skipped or capped.
					if(packet.IsSearch == 1)
						dlg.SetGuildDetailInfo(guilds);
					else
						dlg.SetGuildInfoList(packet.CurPageNum, packet.MaxPageNum, packet.GuildListNum, guilds);
				}

				// The flag is reset after every response, so a skip holds for one list response
				// only.
				NrTSingleton<User>.Instance.isSkipOpenGuildList = false;
            }
		}	

		/// <summary>
		/// Fills a Guild object with detailed guild data and opens the matching dialog. OpenDlgType
		/// 1 writes into the player's own guild and opens the guild menu; any other value writes
		/// into the searched-guild object and opens the info dialog.
		/// </summary>
		public static void GS_GUILD_DETAILINFO_ACK(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_ACK.GetRootAsGS_GUILD_DETAILINFO_ACK(byteBuffer, pool.NewPacket());
				
				Guild guild = null;
				// The player's guild is updated in place without Clear. The searched guild below
				// is cleared first, so data from an earlier search does not remain, for example
				// occupied cities.
				if(packet.OpenDlgType == 1)//myGuild
					guild = NrTSingleton<GuildManager>.Instance.GetGuild();
				else//searchGuild
				{
					guild = NrTSingleton<GuildManager>.Instance.GetSearchedGuild();
					guild.Clear();
				}
				
				string strNoticeTitle = string.Empty;
				string strNoticeContent = string.Empty;

				// The notice fields may be absent from the buffer; in that case the title and
				// content stay empty strings instead of being decoded.
				if(packet.GetNoticeTitleBytes() != null)
					strNoticeTitle = TKString.BytesString(packet.GetNoticeTitleBytes().Value);
				if(packet.GetNoticeContentBytes() != null)
					strNoticeContent = TKString.BytesString(packet.GetNoticeContentBytes().Value);

				// The literal 0 and null values and the -1 are fixed arguments, not packet data;
				// the guild name bytes are decoded twice for two separate parameters.
				guild.AddGuildInfo(
						packet.GuildID
						, packet.CreateDate
						, 0//[opt]guildLV derived by guildEXP
						, packet.Point
						, packet.Rank
						, (byte)packet.ImmediateJoin
						, packet.LevelCondition
						, packet.PointCondition
						, packet.MaxMemberNum
						, packet.LanguageID
						, packet.FlagInfo.FlagID
						, packet.FlagInfo.SymbolID
						, TKString.BytesString(packet.GetGuildNameBytes())//strGuildName
						, TKString.BytesString(packet.GetGuildNickNameBytes())//strGuildNickname
						, packet.MasterID
						, TKString.BytesString(packet.GetMasterNameBytes())//strMasterName
						, TKString.BytesString(packet.GetGuildMessageBytes())//strMsg
						, TKString.BytesString(packet.GetGuildNameBytes())//strGuildName
						, packet.Funds
						, packet.GuildHonor
						, 0//buffer
						, 0//myBattlePower
						, packet.NationalFlag
						, strNoticeTitle
						, strNoticeContent
						, null
						, -1
						);
				
				// Only city kinds from 1 to 60 are added. For example, entries 0, 15 and 61 add
				// only 15.
				for(short i = 0; i < packet.OccupationCitysLength; ++i)
				{
					if(packet.GetOccupationCitys(i)>0 && packet.GetOccupationCitys(i) <= 60)
						guild.AddOccupationCityKind(packet.GetOccupationCitys(i));
				}

                // The guild menu opens after the data above is stored, so it shows the updated
                // guild.
                if (packet.OpenDlgType == 1)//MyGuild
                {
                    GuildMenuDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
                    dlg.Open();
                }
                else
                {
                    // The searched dialog receives member counts, battle power and message
                    // directly, then refreshes from the searched guild filled above before
                    // opening.
                    GuildInfoDlg dlg = UIFormManager.Instance.GetUIForm<GuildInfoDlg>("GuildInfoDlg_new", "UI Root");
                    dlg.SetContent(packet.CurMemberNum, packet.MaxMemberNum, packet.BattlePower, TKString.BytesString(packet.GetGuildMessageBytes()));
                    dlg.RefreshSearchedDlg();
                    dlg.Open();
                }
            }
		}
		
		/// <summary>
		/// Shows fortress building details: owner type is cast to the guild type enum, and the
		/// position, level, flag and owner guild fields are passed to GuildFortDlg before it opens.
		/// </summary>
		public static void GS_GUILD_BUILD_FORTRESS_INFO_ACK(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FORTRESS_INFO_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FORTRESS_INFO_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FORTRESS_INFO_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FORTRESS_INFO_ACK.GetRootAsGS_GUILD_BUILD_FORTRESS_INFO_ACK(byteBuffer, pool.NewPacket());

				// The form is fetched without a FindUIForm check and is used directly.
				GuildFortDlg guildFortDlg = UIFormManager.Instance.GetUIForm<GuildFortDlg>("GuildFortDlg", "UI Root");
				
				guildFortDlg.Set(
							packet.PosX
							, packet.PosY
							, (GameDefine.eGUILDTYPE)packet.OwerType
							, packet.Level
							, packet.FlagIndex
							, TKString.BytesString(packet.GetGuildNameBytes())
							, TKString.BytesString(packet.GetGuildMasterNameBytes())
							, packet.BattlePower
							, packet.Durability
							, packet.MemberCount
							, packet.LaguegeID
							, packet.FlagSymbolIndex
							);
				// Open is called after Set, so the dialog shows the data from this packet.
				guildFortDlg.Open();
			}			
		}
		
		/// <summary>
		/// Same flow as the fortress handler, with the same field order, but for the buoy dialog.
		/// </summary>
		public static void GS_GUILD_BUILD_BUOY_INFO_ACK(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_BUOY_INFO_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_BUOY_INFO_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_BUOY_INFO_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_BUOY_INFO_ACK.GetRootAsGS_GUILD_BUILD_BUOY_INFO_ACK(byteBuffer, pool.NewPacket());
				
				GuildBuoyDlg guildBuoyDlg = UIFormManager.Instance.GetUIForm<GuildBuoyDlg>("GuildBuoyDlg", "UI Root");
				
				guildBuoyDlg.Set(
							packet.PosX
							, packet.PosY
							, (GameDefine.eGUILDTYPE)packet.OwerType
							, packet.Level
							, packet.FlagIndex
							, TKString.BytesString(packet.GetGuildNameBytes())
							, TKString.BytesString(packet.GetGuildMasterNameBytes())
							, packet.BattlePower
							, packet.Durability
							, packet.MemberCount
							, packet.LaguegeID
							, packet.FlagSymbolIndex
							);
				// Open is called after Set, so the dialog shows the data from this packet.
				guildBuoyDlg.Open();
			}			
		}	

		/// <summary>
		/// Shows depot storage details: current and maximum amount, depot level and map position,
		/// with owner type cast to the guild type enum.
		/// </summary>
		public static void GS_GUILD_BUILD_DEPOT_INFO_ACK(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DEPOT_INFO_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DEPOT_INFO_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DEPOT_INFO_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DEPOT_INFO_ACK.GetRootAsGS_GUILD_BUILD_DEPOT_INFO_ACK(byteBuffer, pool.NewPacket());
				
				//depot

				GuildStorageDetailDlg guildStorageDetailDlg = UIFormManager.Instance.GetUIForm<GuildStorageDetailDlg>("GuildStorageDetailDlg", "UI Root");

				guildStorageDetailDlg.SetInfo((GameDefine.eGUILDTYPE)packet.OwerType, packet.CurAmount, packet.MaxAmount, packet.DepotLevel, packet.PosX, packet.PosY);
				// Open is called after SetInfo, so the dialog shows the data from this packet.
				guildStorageDetailDlg.Open();
			}				
		}	
		
		/// <summary>
		/// Shows cannon details: level, damage against ships and troops, reload time and position
		/// are passed to the cannon dialog, which then opens.
		/// </summary>
		public static void GS_GUILD_BUILD_CANNON_INFO_ACK(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_CANNON_INFO_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_CANNON_INFO_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_CANNON_INFO_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_CANNON_INFO_ACK.GetRootAsGS_GUILD_BUILD_CANNON_INFO_ACK(byteBuffer, pool.NewPacket());

				GuildCannonDlg guildCannonDlg = UIFormManager.Instance.GetUIForm<GuildCannonDlg>("GuildCannonDlg", "UI Root");
				guildCannonDlg.SetCell((GameDefine.eGUILDTYPE)packet.OwerType,packet.Level, packet.GUNPOWERSHIP, packet.GUNPOWERTROOP  , packet.RELOADTIME
				                       , packet.PosX, packet.PosY);
				// Open is called after SetCell, so the dialog shows the data from this packet.
				guildCannonDlg.Open();
			}			
		}	
		
		/// <summary>
		/// Shows fence details (level, durability, position) in GuildWallDlg, then opens it.
		/// </summary>
		public static void GS_GUILD_BUILD_FENCE_INFO_ACK(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FENCE_INFO_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FENCE_INFO_ACK>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FENCE_INFO_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FENCE_INFO_ACK.GetRootAsGS_GUILD_BUILD_FENCE_INFO_ACK(byteBuffer, pool.NewPacket());

				GuildWallDlg guildWallDlg = UIFormManager.Instance.GetUIForm<GuildWallDlg>("GuildWallDlg", "UI Root");
				guildWallDlg.SetInfo((GameDefine.eGUILDTYPE)packet.OwerType, packet.Level, packet.Durability, packet.PosX, packet.PosY) ;
				// Open is called after SetInfo, so the dialog shows the data from this packet.
				guildWallDlg.Open();
			}			
		}	

		
		/// <summary>
		/// Handles the result of a resource support to a guild building or skill. On error it syncs
		/// assets or shows an alarm and returns; on success it updates the supporter's assets,
		/// guild honor, the stored required asset and the member's cooldowns, then refreshes the
		/// open support dialogs.
		/// </summary>
		public static void GS_GUILD_REQUIRE_ASSET_UPDATE_ACK(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_ACK>())
			{
				// The research detail buttons are re-enabled before the packet is even read, so
				// this runs on both the error path and the success path.
				GuildResearchDetailDlg2	detailDlg = UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2");
				if(null != detailDlg)
				{
					detailDlg.SetEnableButtons();
				}

				PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_ACK.GetRootAsGS_GUILD_REQUIRE_ASSET_UPDATE_ACK(byteBuffer, pool.NewPacket());
				// Any nonzero Result takes this branch, and the return at its end skips all of the
				// success processing below.
				if(packet.Result != 0)// Error
				{
                    NDream.WDebug.FLogError("GS_GUILD_REQUIRE_ASSET_UPDATE_ACK Result Failed : " + packet.Result);

					// 지원금 없음
					if(packet.Result == -5)
					{
						// For this code the server still sends the user's asset totals, so the
						// local values are resynced and the resource display is refreshed.
						NrTSingleton<User>.Instance.Food			= packet.UserAsset.Food;
						NrTSingleton<User>.Instance.Oil				= packet.UserAsset.Oil;
						NrTSingleton<User>.Instance.Iron			= packet.UserAsset.Iron;
						NrTSingleton<User>.Instance.Silver			= packet.UserAsset.Silver;
						NrTSingleton<User>.Instance.Gold			= (int)packet.UserAsset.Gold;
						PublicUIMethod.UpdateResources();
					}
					// 이미 지원됨
					else if(packet.Result == -50)
					{
						PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						string strText = NTextManager.Instance.GetText("UI_GUILD_REQUEST_MESSAGE");
	                    alarmDlg.Set(strText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					// 자원 부족
					else if(packet.Result == 6069)
					{
						PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						string strText = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE");
	                    alarmDlg.Set(strText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					// 지원 요청 자원량 확인
					else if(packet.Result == 6017)
					{
						PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						string strText = NTextManager.Instance.GetText("UI_GUILD_REQUEST_MESSAGE");
	                    alarmDlg.Set(strText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					// 지원금 초과
					else if(packet.Result == 6068)
					{
						NrTSingleton<User>.Instance.Food			= packet.UserAsset.Food;
						NrTSingleton<User>.Instance.Oil				= packet.UserAsset.Oil;
						NrTSingleton<User>.Instance.Iron			= packet.UserAsset.Iron;
						NrTSingleton<User>.Instance.Silver			= packet.UserAsset.Silver;
						NrTSingleton<User>.Instance.Gold			= (int)packet.UserAsset.Gold;
						PublicUIMethod.UpdateResources();
					}
					else
					{
						// Any code not listed above shows the generic support-error alarm.
						PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						string strText = NTextManager.Instance.GetText("ERROR_GUILD_BUILD_SUPPORT_ENOUGH");
	                    alarmDlg.Set(strText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}


					return;
				}

				// Personal assets, honor and the reward change only when this client is the
				// supporter; for other members' support only the shared guild data below is
				// updated.
				if(NrTSingleton<User>.Instance.UID == packet.UserID)
				{
					NrTSingleton<User>.Instance.Food			= packet.UserAsset.Food;
					NrTSingleton<User>.Instance.Oil				= packet.UserAsset.Oil;
					NrTSingleton<User>.Instance.Iron			= packet.UserAsset.Iron;
					NrTSingleton<User>.Instance.Silver			= packet.UserAsset.Silver;
					NrTSingleton<User>.Instance.Gold			= (int)packet.UserAsset.Gold;
					// ShowHonorPoint runs before HonorPoint is overwritten, so during that call
					// the user still holds the previous value.
					NrTSingleton<User>.Instance.ShowHonorPoint(packet.UserHonorPoint);
					NrTSingleton<User>.Instance.HonorPoint = packet.UserHonorPoint;
					PublicUIMethod.UpdateResources();

					// A RewardItemKind of 0 means no reward. Otherwise one item is added to the
					// inventory, and the popup appears only if item data for that kind is found.
					if(packet.RewardItemKind != 0)
					{
						NrTSingleton<Inventory>.Instance.AddItemNum(packet.RewardItemKind, 1);

						Datas.ItemInfoData _item = Datas.ItemInfo.Find(packet.RewardItemKind);
						if (_item != null)
						{
							PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							string strText = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_GIFT_MESSAGE"), NTextManager.Instance.GetText(_item.Name));
							alarmDlg.Set(strText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
					}
				}
				
				
				// 길드 정보
				Guild		guild		= NrTSingleton<GuildManager>.Instance.GetGuild();
				// Guild honor is updated only when the player's guild has a positive ID, that is,
				// when the player has a guild loaded.
				if(guild.GetGuildID() > 0)
				{
					guild.SetGuildHonor(packet.GuildHonor);
					
					if(null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
					{
						GuildMenuDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
						if(null != dlg)
							if(dlg.Visible)
								dlg.UpdateGuildMenuHonors();
					}
				}

				// 지원한 정보
				NrTSingleton<GuildManager>.Instance.SetRequireAsset(packet.GuildID, packet.Type, packet.Kind, packet.FieldObjectID, packet.SupportAsset);

				// The supporter is looked up in the player's own guild; when the supporter is not
				// found, the cooldown and contribution values are not applied.
				GuildMember member = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(packet.UserID);
				if(member != null)
				{
					member.BuildCoolTime = packet.BuildCoolTime;
					member.BuildLastCoolTime = packet.BuildLastCoolTime;
					member.SkillCoolTime = packet.SkillCoolTime;
					member.SkillLastCoolTime = packet.SkillLastCoolTime;
					member.m_i64Contribution = packet.MemberContribution;
					member.BuffSkillCoolTime = packet.BuffSkillCoolTime;
					member.BuffSkillLastCoolTime = packet.BuffSkillLastCoolTime;
				}

				// Only the building and skill types refresh dialogs; any other Type value leaves
				// the UI as it is.
				switch((DEFINE.GuildDefine.eGUILD_REQUIRE_ASSET_TYPE)packet.Type)
				{
					case DEFINE.GuildDefine.eGUILD_REQUIRE_ASSET_TYPE.eGUILD_REQUIRE_ASSET_TYPE_BUILDING:
						if(null != UIFormManager.Instance.FindUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2"))
						{
							GuildBuildSupportDlg2 dlg = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2", "UI Root");
							if(null != dlg)
								if(dlg.Visible)
								{
									// Gold is not part of this sum. For example, Food 0, Oil 0,
									// Iron 0 and Silver 0 give 0, so the request is complete and
									// the dialog closes; any positive remainder refreshes the
									// dialog instead.
									if(packet.SupportAsset.Food + packet.SupportAsset.Oil + packet.SupportAsset.Iron + packet.SupportAsset.Silver == 0)
									{
										dlg.Close();
									}
									else
									{
										dlg.Refresh();
									}
								}
						}
						break;
					case DEFINE.GuildDefine.eGUILD_REQUIRE_ASSET_TYPE.eGUILD_REQUIRE_ASSET_TYPE_SKILL:
						if(null != UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
						{
							GuildResearchDetailDlg2 dlg = UIFormManager.Instance.GetUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root");
							if(null != dlg)
								if(dlg.Visible)
								{
									if(packet.SupportAsset.Food + packet.SupportAsset.Oil + packet.SupportAsset.Iron + packet.SupportAsset.Silver == 0)
									{
										dlg.Close();
									}
									else
									{
										// The dialog is refreshed for the kind it is already
										// showing.
										dlg.Refresh(dlg._kind);
									}
								}
						}
						// The research list is refreshed as well, whether or not the detail dialog
						// closed.
						if(null != UIFormManager.Instance.FindUIForm<GuildResearchDlg>("GuildResearchDlg"))
						{
							GuildResearchDlg dlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg>("GuildResearchDlg", "UI Root");
							if(null != dlg)
								if(dlg.Visible)
								{
									dlg.Refresh();
								}
						}
						break;
				}
			}
		}
		
		/// <summary>
		/// Stores every required-asset entry in the notification through GuildManager. Entries are
		/// set one by one, and nothing is cleared first.
		/// </summary>
		public static void GS_GUILD_REQUIRE_ASSET_LIST_NFY(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_LIST_NFY> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_LIST_NFY>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_LIST_NFY packet = PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_LIST_NFY.GetRootAsGS_GUILD_REQUIRE_ASSET_LIST_NFY(byteBuffer, pool.NewPacket());
				
				for(int i=0; i<packet.RquireAssetLength; ++i)
				{
					PROTOCOL.FLATBUFFERS.GUILD_REQUIRE_ASSET asset = packet.GetRquireAsset(i);
					NrTSingleton<GuildManager>.Instance.SetRequireAsset(asset.GuildID, asset.Type, asset.Kind, asset.FieldObjectID, asset.Requirement);
				}
			}
		}


		/// <summary>
		/// Applies every guild skill from the notification to the player's guild, then recomputes
		/// ship stats once after the whole list is stored.
		/// </summary>
		public static void GS_GUILD_SKILL_LIST_NFY(FlatBuffers.ByteBuffer byteBuffer)
		{
			using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_LIST_NFY> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_LIST_NFY>())
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_LIST_NFY packet = PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_LIST_NFY.GetRootAsGS_GUILD_SKILL_LIST_NFY(byteBuffer, pool.NewPacket());

				for(int i=0; i<packet.SkillsLength; ++i)
				{
					PROTOCOL.FLATBUFFERS.GUILD_SKILL_INFO skill = packet.GetSkills(i);
					NrTSingleton<GuildManager>.Instance.GetGuild().SetSkill(skill.Kind, skill.Level, (byte)skill.Type);
				}

				// This runs once after the loop, so the ship stats include every skill level from
				// this notification.
				NrTSingleton<User>.Instance.RefreshShipStat();
			}
		}
    }
}
