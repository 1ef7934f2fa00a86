/*
 * Handles a batch of server packets: each handler reads a FlatBuffers root table from the incoming
 * ByteBuffer, checks the Result code where there is one, and then writes the data into client
 * singletons (User, Inventory, Territory, GuildManager, BlockList, GameFramework). After that it
 * refreshes, opens or closes the matching UI forms. Some handlers pass a pooled packet object into
 * the root reader and others do not, but every handler works on the parsed packet only inside its
 * using block. Handlers share state through the User singleton: the drop-box slot array is filled
 * by the empire event notification and zeroed again by the reward acknowledgement.
 */
using Datas;
using EVENT;
using FlatBuffers;
using GameLogic.Field;
using NDream;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using System;
using UnityEngine;
using UNIT_INFO = PROTOCOL.COMMON.UNIT_INFO;

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{
		/// <summary>
		/// A non-zero Result only logs. A negative RewardSlotIndex is ignored. Otherwise the slot
		/// stores RewardItemNum: a positive count spawns the drop-box airplane and updates the
		/// button timer, while zero or less removes the drop box in that slot.
		/// </summary>
		public static void GS_EMPIRE_EVENT_NFY(ByteBuffer bytebuff)
		{
			// The pool is disposed when the using block ends, so the parsed packet is read only
			// inside it.
			using (PacketPool<GS_EMPIRE_EVENT_NFY> packetPool = new PacketPool<GS_EMPIRE_EVENT_NFY>())
			{
				GS_EMPIRE_EVENT_NFY rootAsGS_EMPIRE_EVENT_NFY = PROTOCOL.FLATBUFFERS.GS_EMPIRE_EVENT_NFY.GetRootAsGS_EMPIRE_EVENT_NFY(bytebuff, packetPool.NewPacket());
				if (rootAsGS_EMPIRE_EVENT_NFY.Result != 0)
				{
					WDebug.FLogError("GS_EMPIRE_EVENT_NFY Result_" + rootAsGS_EMPIRE_EVENT_NFY.Result);
				}
				else if (rootAsGS_EMPIRE_EVENT_NFY.RewardSlotIndex >= 0)
				{
					NrTSingleton<User>.Instance.dropBoxEvent_Kind[rootAsGS_EMPIRE_EVENT_NFY.RewardSlotIndex] = rootAsGS_EMPIRE_EVENT_NFY.RewardItemNum;
					if (rootAsGS_EMPIRE_EVENT_NFY.RewardItemNum > 0)
					{
						// The airplane is created before the timer is set. The timer update is
						// skipped when the main button dialog is not found.
						TerritoryUnit_DropBox.DropBoxAirPlaneCreate();
						MainBmButtonDlg uiform = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg", "UI Root");
						if (uiform)
						{
							uiform.SetDropBoxRewardTime(rootAsGS_EMPIRE_EVENT_NFY.DropCount, rootAsGS_EMPIRE_EVENT_NFY.WaitTime);
						}
					}
					else
					{
						TerritoryUnit_DropBox.DestroyDropBox(rootAsGS_EMPIRE_EVENT_NFY.RewardSlotIndex);
					}
				}
			}
		}

		/// <summary>
		/// Parses the packet and forwards it to the typed overload below, so the reward logic also
		/// runs for an acknowledgement that was parsed elsewhere.
		/// </summary>
		public static void GS_EMPIRE_EVENT_REWARD_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_EMPIRE_EVENT_REWARD_ACK> packetPool = new PacketPool<GS_EMPIRE_EVENT_REWARD_ACK>())
			{
				GS_EMPIRE_EVENT_REWARD_ACK rootAsGS_EMPIRE_EVENT_REWARD_ACK = PROTOCOL.FLATBUFFERS.GS_EMPIRE_EVENT_REWARD_ACK.GetRootAsGS_EMPIRE_EVENT_REWARD_ACK(bytebuff, packetPool.NewPacket());
				NrReceiveGame.GS_EMPIRE_EVENT_REWARD_ACK(rootAsGS_EMPIRE_EVENT_REWARD_ACK);
			}
		}

		/// <summary>
		/// On success the inventory total is set, the drop-box slot is cleared, the box is removed,
		/// and the territory guide ring is detached. On failure only an error is logged.
		/// </summary>
		public static void GS_EMPIRE_EVENT_REWARD_ACK(GS_EMPIRE_EVENT_REWARD_ACK ack)
		{
			if (ack.Result != 0)
			{
				WDebug.FLogError("GS_EMPIRE_EVENT_REWARD_ACK Result:" + ack.Result);
			}
			else
			{
				// ItemCountCur replaces the stored count rather than adding to it.
				NrTSingleton<Inventory>.Instance.SetItemNum(ack.ItemKind, ack.ItemCountCur);
				// The slot is zeroed only when the index lies inside the array, for example 0 to 4
				// for a length of 5. DieDropBox below still receives the index unchanged.
				if (ack.RewardSlotIndex < NrTSingleton<User>.Instance.dropBoxEvent_Kind.Length && ack.RewardSlotIndex >= 0)
				{
					NrTSingleton<User>.Instance.dropBoxEvent_Kind[ack.RewardSlotIndex] = 0;
				}
				TerritoryUnit_DropBox.DieDropBox(ack.RewardSlotIndex, ack.ItemKind, ack.ItemCountAdd);
				NrTSingleton<QuestGuideManager>.Instance.DetachTerritoryGuideRing();
			}
		}

		public static void GS_GUILD_SET_RANK_TAG_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_GUILD_SET_RANK_TAG_ACK> packetPool = new PacketPool<GS_GUILD_SET_RANK_TAG_ACK>())
			{
				GS_GUILD_SET_RANK_TAG_ACK rootAsGS_GUILD_SET_RANK_TAG_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_ACK.GetRootAsGS_GUILD_SET_RANK_TAG_ACK(bytebuff, packetPool.NewPacket());
			}
		}

		/// <summary>
		/// On success the city's localized name goes into the give-up message popup. Any non-zero
		/// Result is passed to the shared network error handler instead.
		/// </summary>
		public static void GS_TRADECITY_GIVEUP_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_TRADECITY_GIVEUP_ACK> packetPool = new PacketPool<GS_TRADECITY_GIVEUP_ACK>())
			{
				GS_TRADECITY_GIVEUP_ACK rootAsGS_TRADECITY_GIVEUP_ACK = PROTOCOL.FLATBUFFERS.GS_TRADECITY_GIVEUP_ACK.GetRootAsGS_TRADECITY_GIVEUP_ACK(bytebuff, packetPool.NewPacket());
				if (rootAsGS_TRADECITY_GIVEUP_ACK.Result == 0)
				{
					TradecityInfoData tradecityInfoData = TradecityInfo.Find(rootAsGS_TRADECITY_GIVEUP_ACK.CityKind);
					// No popup is shown when the city kind has no table entry.
					if (tradecityInfoData == null)
					{
						return;
					}
					PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
					popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_SUCCESS_GIVEUP_MESSAGE"), NTextManager.Instance.GetText(tradecityInfoData.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}
				else
				{
					ErrorNetworkHandler.OnError(rootAsGS_TRADECITY_GIVEUP_ACK.Result);
				}
			}
		}

		/// <summary>
		/// Changes apply only while the territory field map exists and only to field objects owned
		/// by the player's own guild. Other guilds' objects are skipped without a log.
		/// </summary>
		public static void GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY> packetPool = new PacketPool<GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY>())
			{
				GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY = PROTOCOL.FLATBUFFERS.GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.GetRootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(bytebuff, packetPool.NewPacket());
				FieldType field_Type = FieldType.FIELD_TERRITORY;
				if (null == FieldMapManager.Get(field_Type))
				{
					WDebug.FLogError("GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY");
				}
				else if (rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.GuildID == NrTSingleton<User>.Instance.GUILDID)
				{
					FIELD_GUILD_INFO locationBuildInfoFromCell = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.CellX, rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.CellY);
					// Value1 to Value5 map in order onto Value[0] to Value[4], and the dispose
					// time is copied as well. A cell with no building info is left alone.
					if (locationBuildInfoFromCell != null)
					{
						locationBuildInfoFromCell.Value[0] = rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.Value1;
						locationBuildInfoFromCell.Value[1] = rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.Value2;
						locationBuildInfoFromCell.Value[2] = rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.Value3;
						locationBuildInfoFromCell.Value[3] = rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.Value4;
						locationBuildInfoFromCell.Value[4] = rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.Value5;
						locationBuildInfoFromCell.DisposTime = rootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.FieldObjectGuild.DisposTime;
						// The work-info dialog is closed only if it already exists, so CloseUIForm
						// is never called for an absent form.
						if (null != UIFormManager.Instance.FindUIForm<N3DWorkInfoDlg>("N3DWorkInfoDlg"))
						{
							UIFormManager.Instance.CloseUIForm<N3DWorkInfoDlg>("N3DWorkInfoDlg");
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces the member event UID list with the server's list. The whole array is zeroed
		/// first, then the first N slots are filled. For example, with an array of length 10 and 3
		/// UIDs, slots 0 to 2 get the UIDs and slots 3 to 9 stay 0.
		/// </summary>
		public static void GS_GUILD_MEMBER_EVENT_ALL_NFY(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_GUILD_MEMBER_EVENT_ALL_NFY> packetPool = new PacketPool<GS_GUILD_MEMBER_EVENT_ALL_NFY>())
			{
				GS_GUILD_MEMBER_EVENT_ALL_NFY rootAsGS_GUILD_MEMBER_EVENT_ALL_NFY = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_EVENT_ALL_NFY.GetRootAsGS_GUILD_MEMBER_EVENT_ALL_NFY(bytebuff, packetPool.NewPacket());
				if (rootAsGS_GUILD_MEMBER_EVENT_ALL_NFY.Result != 0)
				{
					WDebug.FLogError("GS_GUILD_MEMBER_EVENT_ALL_NFY Result_" + rootAsGS_GUILD_MEMBER_EVENT_ALL_NFY.Result);
				}
				else
				{
					int guildMemberUIDLength=rootAsGS_GUILD_MEMBER_EVENT_ALL_NFY.GuildMemberUIDLength;
					for (int i = 0; i < NrTSingleton<User>.Instance.guildMemberEvent_UIDList.Length; i++)
					{
						NrTSingleton<User>.Instance.guildMemberEvent_UIDList[i] = 0L;
					}
					for (int j = 0; j < guildMemberUIDLength; j++)
					{
						long guildMemberUID= rootAsGS_GUILD_MEMBER_EVENT_ALL_NFY.GetGuildMemberUID(j);
						NrTSingleton<User>.Instance.guildMemberEvent_UIDList[j] = guildMemberUID;
					}
					// The guild menu is refreshed only when it exists and is visible.
					GuildMenuDlg_new uiform = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
					if (uiform != null && uiform.Visible)
					{
						uiform.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Copies VIP level, points, start and end time into the user, applies the level buff, and
		/// sets its active state from whether the end time is still in the future.
		/// </summary>
		public static void GS_VIP_INFO_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_VIP_INFO_GET_ACK> packetPool = new PacketPool<GS_VIP_INFO_GET_ACK>())
			{
				GS_VIP_INFO_GET_ACK rootAsGS_VIP_INFO_GET_ACK = PROTOCOL.FLATBUFFERS.GS_VIP_INFO_GET_ACK.GetRootAsGS_VIP_INFO_GET_ACK(bytebuff);
				if (NrTSingleton<User>.Instance == null)
				{
					return;
				}
				// This comparison must run before the level is overwritten. A level-up direction
				// is queued only when the old level was above 0 and the new one is higher. Going
				// from 2 to 3 queues it, but 0 to 3 (the first load) does not.
				if (NrTSingleton<User>.Instance.vipInfo.Level > 0 && NrTSingleton<User>.Instance.vipInfo.Level < rootAsGS_VIP_INFO_GET_ACK.VipLevel)
				{
					NrTSingleton<EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new VIPLevelUpDirection());
				}
				NrTSingleton<User>.Instance.vipInfo.Level = rootAsGS_VIP_INFO_GET_ACK.VipLevel;
				NrTSingleton<User>.Instance.vipInfo.Point = rootAsGS_VIP_INFO_GET_ACK.VipPoint;
				NrTSingleton<User>.Instance.vipInfo.StartGameTime = rootAsGS_VIP_INFO_GET_ACK.StartGameTime;
				NrTSingleton<User>.Instance.vipInfo.CompleteGameTime = rootAsGS_VIP_INFO_GET_ACK.EndGameTime;
				NrTSingleton<User>.Instance.vipInfo.SetBuff(rootAsGS_VIP_INFO_GET_ACK.VipLevel);
				// The buff is active only when leftUTCDueDay of the end time is positive; a value
				// of 0 or less turns it off.
				if (PublicMethod.leftUTCDueDay(NrTSingleton<User>.Instance.vipInfo.CompleteGameTime) > 0L)
				{
					NrTSingleton<User>.Instance.vipInfo.SetActiveBuff(true);
				}
				else
				{
					NrTSingleton<User>.Instance.vipInfo.SetActiveBuff(false);
				}
				// Ship stats are recomputed after the buff change so that they reflect the new VIP
				// state.
				NrTSingleton<User>.Instance.RefreshShipStat();
			}
		}

		public static void GS_CHECK_USER_INFO_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_CHECK_USER_INFO_ACK> packetPool = new PacketPool<GS_CHECK_USER_INFO_ACK>())
			{
				GS_CHECK_USER_INFO_ACK rootAsGS_CHECK_USER_INFO_ACK = PROTOCOL.FLATBUFFERS.GS_CHECK_USER_INFO_ACK.GetRootAsGS_CHECK_USER_INFO_ACK(bytebuff);
				// The parsed packet is handed straight to the account selection dialog while the
				// using block is still open.
				SocialManager.Instance.ShowAccountSelectDlg(rootAsGS_CHECK_USER_INFO_ACK);
			}
		}

		/// <summary>
		/// Applies the daily bonus result: week and day counters, the active flag, a countdown
		/// value, granted items, units and an optional ship, then plays a sound.
		/// </summary>
		public static void GS_DAILY_BONUS_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_DAILY_BONUS_ACK> packetPool = new PacketPool<GS_DAILY_BONUS_ACK>())
			{
				GS_DAILY_BONUS_ACK rootAsGS_DAILY_BONUS_ACK = PROTOCOL.FLATBUFFERS.GS_DAILY_BONUS_ACK.GetRootAsGS_DAILY_BONUS_ACK(bytebuff);
				// The loading spinner is hidden before the Result check, so it also closes on
				// errors.
				PublicUIMethod.ShowLoadingSpin(false);
				// Both 0 and 100 count as success. Any other code goes to the network error
				// handler.
				if (rootAsGS_DAILY_BONUS_ACK.Result != 0 && rootAsGS_DAILY_BONUS_ACK.Result != 100)
				{
					ErrorNetworkHandler.OnError(rootAsGS_DAILY_BONUS_ACK.Result);
				}
				else
				{
					if (NrTSingleton<User>.Instance == null)
					{
						return;
					}
					NrTSingleton<User>.Instance.m_i32NumberOfWeeks = rootAsGS_DAILY_BONUS_ACK.NumOfweek;
					NrTSingleton<User>.Instance.m_i32NumberOfDays = rootAsGS_DAILY_BONUS_ACK.NumOfday;
					// Result 100 marks the daily bonus as active, and 0 marks it inactive.
					if (rootAsGS_DAILY_BONUS_ACK.Result == 100)
					{
						NrTSingleton<User>.Instance.m_bDailyActive = true;
					}
					else
					{
						NrTSingleton<User>.Instance.m_bDailyActive = false;
					}
					long rewardTime = 0L;
					// The table is looked up with the week count plus one, so NumOfweek 0 reads
					// entry 1. If the week or day entry is missing, m_i64DailyStartDate keeps its
					// previous value.
					DailybonusInfoData dailybonusInfoData = DailybonusInfo.Find(NrTSingleton<User>.Instance.m_i32NumberOfWeeks + 1);
					if (dailybonusInfoData != null)
					{
						DailybonusInfo.DailyInfo dailyInfo = dailybonusInfoData.GetDailyInfo(NrTSingleton<User>.Instance.m_i32NumberOfDays);
						if (dailyInfo != null)
						{
							// With a configured Time the countdown is NumOfDate plus Time minus
							// the server date. For example, NumOfDate 1000, Time 500 and server
							// date 1200 give 300.
							if (dailyInfo.Time > 0L)
							{
								rewardTime = rootAsGS_DAILY_BONUS_ACK.NumOfDate + dailyInfo.Time;
								NrTSingleton<User>.Instance.m_i64DailyStartDate = rewardTime - rootAsGS_DAILY_BONUS_ACK.NumOfServerDate;
							}
							else if (rootAsGS_DAILY_BONUS_ACK.NumOfDate > 0L)
							{
								NrTSingleton<User>.Instance.m_i64DailyServerDate = rootAsGS_DAILY_BONUS_ACK.NumOfServerDate;
								DateTime dueDate_Utc = PublicMethod.GetDueDate_Utc(NrTSingleton<User>.Instance.m_i64DailyServerDate);
								DateTime dateTime = new DateTime(dueDate_Utc.Year, dueDate_Utc.Month, dueDate_Utc.Day);
								dateTime = dateTime.AddDays(1.0);
								TimeSpan timeSpan = dateTime - dueDate_Utc;
								NrTSingleton<User>.Instance.m_i64DailyStartDate = (long)((int)timeSpan.TotalSeconds);
							}
						}
					}
					// A negative countdown is clamped to 0 and the top bar timer is not started. A
					// zero or positive value starts it.
					if (NrTSingleton<User>.Instance.m_i64DailyStartDate < 0L)
					{
						NrTSingleton<User>.Instance.m_i64DailyStartDate = 0L;
					}
					else
					{
						MainTopDlg uiform = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
						if (uiform != null)
						{
							uiform.dailyTimer();
						}
					}
					// Each reward sets the inventory count for its kind. The item dialog is
					// refreshed per reward, and only when it exists and is visible.
					for (int i = 0; i < rootAsGS_DAILY_BONUS_ACK.RewardsLength; i++)
					{
						ITEM rewards = rootAsGS_DAILY_BONUS_ACK.GetRewards(i);
						NrTSingleton<Inventory>.Instance.SetItemNum(rewards.ItemKind, rewards.ItemNum);
						if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
						{
							MainItemDlg uiform2 = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
							if (uiform2 != null && uiform2.Visible)
							{
								uiform2.AckAddItem();
							}
						}
					}
					// For units already present, the count is overwritten with the packet's count.
					// Unknown unit kinds are added as new entries.
					for (int j = 0; j < rootAsGS_DAILY_BONUS_ACK.UnitsLength; j++)
					{
						UNIT units = rootAsGS_DAILY_BONUS_ACK.GetUnits(j);
						UNIT_INFO unitData = NrTSingleton<Territory>.Instance.GetUnitData(units.UnitKind);
						if (unitData != null)
						{
							unitData.i32Cnt = units.UnitCount;
						}
						else
						{
							NrTSingleton<Territory>.Instance.AddUnitData(units);
						}
					}
					// A positive ShipID means a ship was granted. The ship is created on the
					// territory first, so the lookups below can find its info and controller.
					if (rootAsGS_DAILY_BONUS_ACK.ShipID > 0L)
					{
						NrTSingleton<Territory>.Instance.MakeTerritoryShip(rootAsGS_DAILY_BONUS_ACK.ShipID, rootAsGS_DAILY_BONUS_ACK.ShipKind, rootAsGS_DAILY_BONUS_ACK.ShipDuarbility, 0L, 0L, 0, true, (short)rootAsGS_DAILY_BONUS_ACK.PositionIndex);
						Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(rootAsGS_DAILY_BONUS_ACK.ShipID);
						if (shipInfo != null)
						{
							shipInfo.m_upgradePoint = rootAsGS_DAILY_BONUS_ACK.ShipUpgradePoint;
							shipInfo.m_posIndex = rootAsGS_DAILY_BONUS_ACK.PositionIndex;
						}
						Ship shipInfo2 = NrTSingleton<User>.Instance.GetShipInfo(rootAsGS_DAILY_BONUS_ACK.ShipID);
						shipInfo2.SetShipSailPaintingInfo(rootAsGS_DAILY_BONUS_ACK.ShipID);
						TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(rootAsGS_DAILY_BONUS_ACK.ShipID);
						if (shipController != null)
						{
							GameObject goShip = shipController._goShip;
							// The ship's game object is reset to its default script settings only
							// when a controller exists for the new ship.
							PublicMethod.ReyclerShipScriptDefaultSetting(goShip);
						}
					}
					// Plays on every successful result, including 100.
					AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_lordlevel_3_2", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
				}
			}
		}

		/// <summary>
		/// On success the popup depends on ToGuildMember: non-zero shows the guild message, and
		/// zero shows the personal message with the receiver name. Every failure code shows the
		/// same generic failure text.
		/// </summary>
		public static void GS_MAIL_PERSONAL_SEND_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_MAIL_PERSONAL_SEND_ACK> packetPool = new PacketPool<GS_MAIL_PERSONAL_SEND_ACK>())
			{
				GS_MAIL_PERSONAL_SEND_ACK rootAsGS_MAIL_PERSONAL_SEND_ACK = PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_ACK.GetRootAsGS_MAIL_PERSONAL_SEND_ACK(bytebuff);
				if (rootAsGS_MAIL_PERSONAL_SEND_ACK.Result == 0)
				{
					if (rootAsGS_MAIL_PERSONAL_SEND_ACK.ToGuildMember != 0)
					{
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_MAIL_SEND_SUCCESS_GUILD_MESSAGE"));
					}
					else
					{
						string name = TKString.BytesString(rootAsGS_MAIL_PERSONAL_SEND_ACK.GetReceiverNameBytes());
						PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_MAIL_SEND_SUCCESS_PERSON_MESSAGE"), name));
					}
				}
				else
				{
					PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_MAIL_SEND_FAIL"));
				}
			}
		}

		/// <summary>
		/// On success the item count is set to the server value ItemCountSrv. On failure only an
		/// error is logged.
		/// </summary>
		public static void GS_GUILD_MEMBER_EVENT_REWARD_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_GUILD_MEMBER_EVENT_REWARD_ACK> packetPool = new PacketPool<GS_GUILD_MEMBER_EVENT_REWARD_ACK>())
			{
				GS_GUILD_MEMBER_EVENT_REWARD_ACK rootAsGS_GUILD_MEMBER_EVENT_REWARD_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_EVENT_REWARD_ACK.GetRootAsGS_GUILD_MEMBER_EVENT_REWARD_ACK(bytebuff);
				if (rootAsGS_GUILD_MEMBER_EVENT_REWARD_ACK.Result != 0)
				{
					WDebug.FLogError("GS_GUILD_MEMBER_EVENT_REWARD_ACK Result:" + rootAsGS_GUILD_MEMBER_EVENT_REWARD_ACK.Result);
				}
				else
				{
					NrTSingleton<Inventory>.Instance.SetItemNum(rootAsGS_GUILD_MEMBER_EVENT_REWARD_ACK.ItemKind, rootAsGS_GUILD_MEMBER_EVENT_REWARD_ACK.ItemCountSrv);
				}
			}
		}

		/// <summary>
		/// Each product info in the packet is added to the shop in order, then the shop info
		/// request runs with a null argument. Nothing happens when the user singleton is null.
		/// </summary>
		public static void GS_PRODUCTCODE_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_PRODUCTCODE_GET_ACK> packetPool = new PacketPool<GS_PRODUCTCODE_GET_ACK>())
			{
				GS_PRODUCTCODE_GET_ACK rootAsGS_PRODUCTCODE_GET_ACK = PROTOCOL.FLATBUFFERS.GS_PRODUCTCODE_GET_ACK.GetRootAsGS_PRODUCTCODE_GET_ACK(bytebuff);
				if (NrTSingleton<User>.Instance == null)
				{
					return;
				}
				for (int i = 0; i < rootAsGS_PRODUCTCODE_GET_ACK.ProductInfoLength; i++)
				{
					NrTSingleton<User>.Instance.LorrorixShop.Add(rootAsGS_PRODUCTCODE_GET_ACK.GetProductInfo(i));
				}
				NrTSingleton<User>.Instance.LorrorixShop.GetJoplyShopInfo(null);
			}
		}

		/// <summary>
		/// The stored shop status is the packet's value only when User.EnableShop() allows it, and
		/// false otherwise.
		/// </summary>
		public static void GS_SHOP_STATUS_NFY(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_SHOP_STATUS_NFY> packetPool = new PacketPool<GS_SHOP_STATUS_NFY>())
			{
				GS_SHOP_STATUS_NFY rootAsGS_SHOP_STATUS_NFY = PROTOCOL.FLATBUFFERS.GS_SHOP_STATUS_NFY.GetRootAsGS_SHOP_STATUS_NFY(bytebuff);
				if (User.EnableShop())
				{
					GameFramework.Instance.ShopStatus = rootAsGS_SHOP_STATUS_NFY.ShopStatus;
				}
				else
				{
					GameFramework.Instance.ShopStatus = false;
				}
				// This branch follows the packet's ShopStatus, not the stored value. A closed
				// status stops the monthly bonus list and closes whichever store dialogs are
				// visible.
				if (rootAsGS_SHOP_STATUS_NFY.ShopStatus == false)
				{
					GameMain.Instance.StopMonthlyBonusList();
					if (null != UIFormManager.Instance.FindUIForm<StoreGoldDlg>("StoreGoldDlg"))
					{
						StoreGoldDlg uiform = UIFormManager.Instance.GetUIForm<StoreGoldDlg>("StoreGoldDlg", "UI Root");
						if (uiform.Visible)
						{
							UIFormManager.Instance.CloseUIForm<StoreGoldDlg>("StoreGoldDlg");
						}
					}
					if (null != UIFormManager.Instance.FindUIForm<StoreApackageDlg>("StoreApackageDlg"))
					{
						StoreApackageDlg uiform2 = UIFormManager.Instance.GetUIForm<StoreApackageDlg>("StoreApackageDlg", "UI Root");
						if (uiform2.Visible)
						{
							UIFormManager.Instance.CloseUIForm<StoreApackageDlg>("StoreApackageDlg");
						}
					}
				}
				else
				{
					// An open status stops the monthly bonus list and starts it again with a
					// 1-second argument, so a list that is already running is restarted.
					GameMain.Instance.StopMonthlyBonusList();
					GameMain.Instance.StartMonthlyBonusList(1f);
				}
			}
		}

		/// <summary>
		/// Stores the content state flag and turns off the battle power mission on the top bar
		/// whenever this notification arrives, whatever the flag value.
		/// </summary>
		public static void GS_CONTENT_STATE_FLAG_NFY(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_CONTENT_STATE_FLAG_NFY> packetPool = new PacketPool<GS_CONTENT_STATE_FLAG_NFY>())
			{
				GS_CONTENT_STATE_FLAG_NFY rootAsGS_CONTENT_STATE_FLAG_NFY = PROTOCOL.FLATBUFFERS.GS_CONTENT_STATE_FLAG_NFY.GetRootAsGS_CONTENT_STATE_FLAG_NFY(bytebuff);
				GameFramework.Instance.contentStateFlag = rootAsGS_CONTENT_STATE_FLAG_NFY.ContentStateFlag;
				MainTopDlg uiform = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
				if (null != uiform)
				{
					uiform.offBattlePowerMission();
				}
			}
		}

		public static void GS_GUILD_NATIONALFLAG_SET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_GUILD_NATIONALFLAG_SET_ACK> packetPool = new PacketPool<GS_GUILD_NATIONALFLAG_SET_ACK>())
			{
				GS_GUILD_NATIONALFLAG_SET_ACK rootAsGS_GUILD_NATIONALFLAG_SET_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_NATIONALFLAG_SET_ACK.GetRootAsGS_GUILD_NATIONALFLAG_SET_ACK(bytebuff);
				// Only a negative Result is treated as failure here. Zero and positive codes both
				// apply the flag.
				if (0 > rootAsGS_GUILD_NATIONALFLAG_SET_ACK.Result)
				{
					WDebug.FLogError("GS_GUILD_NATIONALFLAG_SET_ACK Result:" + rootAsGS_GUILD_NATIONALFLAG_SET_ACK.Result);
				}
				else
				{
					// The guild's flag is updated before any UI work. When the settings dialog is
					// not found, the method returns without refreshing it or showing the popup.
					NrTSingleton<GuildManager>.Instance.GetGuild().SetNationalFlag(rootAsGS_GUILD_NATIONALFLAG_SET_ACK.NationalFlag);
					GuildSettingDlg uiform = UIFormManager.Instance.GetUIForm<GuildSettingDlg>("GuildSettingDlg", "UI Root");
					if (null == uiform)
					{
						return;
					}
					uiform.NationalFlag_Refresh();
					PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
					popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_GUILD_ADMINISTRATOR_NATIONALFLAG_CHANGE_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}
			}
		}

		/// <summary>
		/// Replaces the whole block list: it is cleared first, then each non-null entry is added.
		/// An empty packet therefore leaves the list empty. A failing Result leaves the existing
		/// list untouched.
		/// </summary>
		public static void GS_BLOCKUSER_LIST_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_BLOCKUSER_LIST_GET_ACK> packetPool = new PacketPool<GS_BLOCKUSER_LIST_GET_ACK>())
			{
				GS_BLOCKUSER_LIST_GET_ACK rootAsGS_BLOCKUSER_LIST_GET_ACK = PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_LIST_GET_ACK.GetRootAsGS_BLOCKUSER_LIST_GET_ACK(bytebuff);
				if (rootAsGS_BLOCKUSER_LIST_GET_ACK.Result != 0)
				{
					WDebug.FLogError("GS_BLOCKUSER_LIST_GET_ACK Result:" + rootAsGS_BLOCKUSER_LIST_GET_ACK.Result);
				}
				else
				{
					NrTSingleton<BlockList>.Instance.ClearBlockList();
					int blockUserInfoLength = rootAsGS_BLOCKUSER_LIST_GET_ACK.BlockUserInfoLength;
					for (int i = 0; i < blockUserInfoLength; i++)
					{
						BLOCKUSER_INFO blockUserInfo = rootAsGS_BLOCKUSER_LIST_GET_ACK.GetBlockUserInfo(i);
						if (blockUserInfo != null)
						{
							long blockUserID = blockUserInfo.BlockUserID;
							short blockUserImage = blockUserInfo.BlockUserImage;
							short blockUserLevel = blockUserInfo.BlockUserLevel;
							string userName = TKString.BytesString(blockUserInfo.GetBlockUserNameBytes());
							string nickName = TKString.BytesString(blockUserInfo.GetBlockUserGuildNickNameBytes());
							// Note the argument order: the guild nickname comes before the user
							// name.
							NrTSingleton<BlockList>.Instance.AddToBlockList(blockUserID, nickName, userName, blockUserImage, blockUserLevel);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one blocked user, refreshes the block dialog if it is open, and shows a popup
		/// containing the blocked user's name.
		/// </summary>
		public static void GS_BLOCKUSER_SET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_BLOCKUSER_SET_ACK> packetPool = new PacketPool<GS_BLOCKUSER_SET_ACK>())
			{
				GS_BLOCKUSER_SET_ACK rootAsGS_BLOCKUSER_SET_ACK = PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_SET_ACK.GetRootAsGS_BLOCKUSER_SET_ACK(bytebuff);
				if (rootAsGS_BLOCKUSER_SET_ACK.Result != 0)
				{
					WDebug.FLogError("GS_BLOCKUSER_SET_ACK Result:" + rootAsGS_BLOCKUSER_SET_ACK.Result);
				}
				else
				{
					BLOCKUSER_INFO blockUserInfo = rootAsGS_BLOCKUSER_SET_ACK.BlockUserInfo;
					// A success with no user info changes nothing and shows no popup.
					if (blockUserInfo == null)
					{
						return;
					}
					long blockUserID = blockUserInfo.BlockUserID;
					short blockUserImage = blockUserInfo.BlockUserImage;
					short blockUserLevel = blockUserInfo.BlockUserLevel;
					string userName = TKString.BytesString(blockUserInfo.GetBlockUserNameBytes());
					string nickName = TKString.BytesString(blockUserInfo.GetBlockUserGuildNickNameBytes());
					NrTSingleton<BlockList>.Instance.AddToBlockList(blockUserID, nickName, userName, blockUserImage, blockUserLevel);
					UserBlockDlg userBlockDlg = UIFormManager.Instance.FindUIForm<UserBlockDlg>("UserBlockDlg");
					if (null != userBlockDlg)
					{
						userBlockDlg.Refresh();
					}
					PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_OPTION_BLOCK_DESC"), userName));
				}
			}
		}
	}
}
