/*
 * Handles server replies about quests (challenge, daily, epic and main quest lists and rewards),
 * plus rally and power-ranking event replies, each read from a FlatBuffers ByteBuffer. Each
 * handler parses the root table, checks Result where the packet has one, and then writes the
 * server's values into shared singletons such as QuestManager, User, Inventory, GuildManager and
 * EventManager. It then refreshes whichever dialogs are open. Reward handlers treat the server's
 * numbers as totals rather than increments: they overwrite local resources, exp and item counts,
 * so any gain shown to the player has to be computed before the overwrite. On failure, most reward
 * handlers choose between a capacity-limit box, a notice that shows the eRESULT value, or silence,
 * and then clear QuestsDlg.Lock.
 */
using FlatBuffers;
using NDream;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{
		/// <summary>
		/// Rebuilds the challenge quest list: InitChallengeQuestList runs first, then each
		/// QUEST_CHALLENGE entry is applied in packet order. This packet has no Result check, so an
		/// empty Quests vector leaves the list as InitChallengeQuestList left it.
		/// </summary>
		public static void GS_QUEST_CHALLENGE_LIST_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_QUEST_CHALLENGE_LIST_GET_ACK> packetPool = new PacketPool<GS_QUEST_CHALLENGE_LIST_GET_ACK>())
			{
				GS_QUEST_CHALLENGE_LIST_GET_ACK rootAsGS_QUEST_CHALLENGE_LIST_GET_ACK = global::PROTOCOL.FLATBUFFERS.GS_QUEST_CHALLENGE_LIST_GET_ACK.GetRootAsGS_QUEST_CHALLENGE_LIST_GET_ACK(bytebuff);
				NrTSingleton<QuestManager>.Instance.InitChallengeQuestList();
				for (int i = 0; i < rootAsGS_QUEST_CHALLENGE_LIST_GET_ACK.QuestsLength; i++)
				{
					QUEST_CHALLENGE quests = rootAsGS_QUEST_CHALLENGE_LIST_GET_ACK.GetQuests(i);
					// The two middle arguments are passed as 0; only kind, total value and reward
					// level come from the server entry.
					NrTSingleton<QuestManager>.Instance.UpdateChallengeQuest(quests.QuestKind, 0, 0, quests.TotalValue, quests.RewardLevel);
				}
			}
		}

		/// <summary>
		/// Applies the daily list only when Result is 0. Any other Result returns before anything
		/// is reset, so the previous daily list, daily points and reward levels stay as they were.
		/// </summary>
		public static void GS_QUEST_DAILY_LIST_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_QUEST_DAILY_LIST_GET_ACK> packetPool = new PacketPool<GS_QUEST_DAILY_LIST_GET_ACK>())
			{
				GS_QUEST_DAILY_LIST_GET_ACK rootAsGS_QUEST_DAILY_LIST_GET_ACK = global::PROTOCOL.FLATBUFFERS.GS_QUEST_DAILY_LIST_GET_ACK.GetRootAsGS_QUEST_DAILY_LIST_GET_ACK(bytebuff);
				if (rootAsGS_QUEST_DAILY_LIST_GET_ACK.Result != 0)
				{
					return;
				}
				NrTSingleton<QuestManager>.Instance.InitDailyQuestList();
				int castleLevel = NrTSingleton<Territory>.Instance.GetCastleLevel();
				// Order matters here: the list is reset, then refreshed for the current castle
				// level, and only then are the server entries applied on top.
				NrTSingleton<QuestManager>.Instance.DailyQuestList.Refresh(castleLevel);
				for (int i = 0; i < rootAsGS_QUEST_DAILY_LIST_GET_ACK.QuestsLength; i++)
				{
					QUEST_DAILY quests = rootAsGS_QUEST_DAILY_LIST_GET_ACK.GetQuests(i);
					NrTSingleton<QuestManager>.Instance.UpdateDailyQuest(quests.QuestKind, 0, 0, quests.TotalValue, quests.RewardLevel, true);
				}
				NrTSingleton<User>.Instance.DPoint.UpdateDailytPoint(rootAsGS_QUEST_DAILY_LIST_GET_ACK.DailyPoint);
				// Every point reward level in the packet is recorded with the same packet-wide
				// Time value; an empty PointRewardLevel vector adds none.
				for (int j = 0; j < rootAsGS_QUEST_DAILY_LIST_GET_ACK.PointRewardLevelLength; j++)
				{
					NrTSingleton<User>.Instance.DPoint.AddRewardLevel(rootAsGS_QUEST_DAILY_LIST_GET_ACK.GetPointRewardLevel(j), rootAsGS_QUEST_DAILY_LIST_GET_ACK.Time);
				}
				QuestsDlg questsDlg = UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg");
				// The dialog is told about the new list only if it exists and is visible.
				if (questsDlg != null && questsDlg.Visible)
				{
					questsDlg.AckDailyQuestList();
				}
			}
		}

		/// <summary>
		/// Handles the reply to a daily quest reward claim. On success it records the claimed level
		/// and fires QuestCallback. It then overwrites honor, daily points, the five resources and
		/// item counts with the server's totals, and refreshes the top bar, guild data and
		/// QuestsDlg.
		/// </summary>
		public static void GS_QUEST_DAILY_REWARD_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_QUEST_DAILY_REWARD_GET_ACK> packetPool = new PacketPool<GS_QUEST_DAILY_REWARD_GET_ACK>())
			{
				GS_QUEST_DAILY_REWARD_GET_ACK rootAsGS_QUEST_DAILY_REWARD_GET_ACK = global::PROTOCOL.FLATBUFFERS.GS_QUEST_DAILY_REWARD_GET_ACK.GetRootAsGS_QUEST_DAILY_REWARD_GET_ACK(bytebuff);
				if (rootAsGS_QUEST_DAILY_REWARD_GET_ACK.Result != 0)
				{
					// Results 6107 through 6110 open the resource-capacity message, Results 1 and
					// 6031 show nothing, and any other nonzero Result shows a notice whose body is
					// the eRESULT value formatted as text. In every failure case QuestsDlg.Lock is
					// cleared before returning.
					if (rootAsGS_QUEST_DAILY_REWARD_GET_ACK.Result == 6107 || rootAsGS_QUEST_DAILY_REWARD_GET_ACK.Result == 6108 || rootAsGS_QUEST_DAILY_REWARD_GET_ACK.Result == 6109 || rootAsGS_QUEST_DAILY_REWARD_GET_ACK.Result == 6110)
					{
						MessageBoxDlg.Open_ResourceCapacityLimit();
					}
					else if (rootAsGS_QUEST_DAILY_REWARD_GET_ACK.Result != 1 && rootAsGS_QUEST_DAILY_REWARD_GET_ACK.Result != 6031)
					{
						MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						if (messageBoxDlg != null)
						{
							PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format("{0}", (eRESULT)rootAsGS_QUEST_DAILY_REWARD_GET_ACK.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
						}
					}
					UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root").Lock = false;
					return;
				}
				// Rewarded is applied before QuestCallback fires, so a subscriber runs after the
				// claim has been recorded in DailyQuestList.
				NrTSingleton<QuestManager>.Instance.DailyQuestList.Rewarded(rootAsGS_QUEST_DAILY_REWARD_GET_ACK.QuestKind, rootAsGS_QUEST_DAILY_REWARD_GET_ACK.RewardLevel);
				if (NrTSingleton<QuestManager>.Instance.QuestCallback != null)
				{
					NrTSingleton<QuestManager>.Instance.QuestCallback();
				}
				// ShowHonorPoint receives the new total before HonorPoint is assigned, so during
				// that call HonorPoint still holds the old value.
				NrTSingleton<User>.Instance.ShowHonorPoint(rootAsGS_QUEST_DAILY_REWARD_GET_ACK.UserHonorPoint);
				NrTSingleton<User>.Instance.HonorPoint = rootAsGS_QUEST_DAILY_REWARD_GET_ACK.UserHonorPoint;
				NrTSingleton<User>.Instance.DPoint.UpdateDailytPoint(rootAsGS_QUEST_DAILY_REWARD_GET_ACK.DailyPointTotal);
				// The server sends totals, not deltas, so each resource is replaced outright; Gold
				// is cast to int when stored.
				NrTSingleton<User>.Instance.Food = rootAsGS_QUEST_DAILY_REWARD_GET_ACK.AssetTotal.Food;
				NrTSingleton<User>.Instance.Oil = rootAsGS_QUEST_DAILY_REWARD_GET_ACK.AssetTotal.Oil;
				NrTSingleton<User>.Instance.Iron = rootAsGS_QUEST_DAILY_REWARD_GET_ACK.AssetTotal.Iron;
				NrTSingleton<User>.Instance.Silver = rootAsGS_QUEST_DAILY_REWARD_GET_ACK.AssetTotal.Silver;
				NrTSingleton<User>.Instance.Gold = (int)rootAsGS_QUEST_DAILY_REWARD_GET_ACK.AssetTotal.Gold;
				MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
				if (mainTopDlg.Visible)
				{
					mainTopDlg.UpdateData();
				}
				// Item entries also carry totals, so SetItemNum replaces each count: a kind the
				// player held 3 of that arrives with ItemNum 5 ends at 5, not 8.
				for (int i = 0; i < rootAsGS_QUEST_DAILY_REWARD_GET_ACK.ItemTotalLength; i++)
				{
					ITEM itemTotal = rootAsGS_QUEST_DAILY_REWARD_GET_ACK.GetItemTotal(i);
					NrTSingleton<Inventory>.Instance.SetItemNum(itemTotal.ItemKind, itemTotal.ItemNum);
				}
				// Guild values are updated only when GUILDID is positive; both guild honor and
				// this member's contribution are replaced with server values.
				if (NrTSingleton<User>.Instance.GUILDID > 0L)
				{
					Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
					if (guild != null)
					{
						guild.SetGuildHonor(rootAsGS_QUEST_DAILY_REWARD_GET_ACK.GuildHonor);
						GuildMember memberInfoFromPersonID = guild.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
						if (memberInfoFromPersonID != null)
						{
							memberInfoFromPersonID.SetContribution(rootAsGS_QUEST_DAILY_REWARD_GET_ACK.MemberContribution);
						}
						if (!(null == UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new")))
						{
							GuildMenuDlg_new guildMenuDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
							if (guildMenuDlg != null && guildMenuDlg.Visible)
							{
								guildMenuDlg.UpdateGuildMenuHonors();
							}
						}
					}
					else
					{
						// Reached when GUILDID is positive but GuildManager returns no Guild; the
						// error is only logged, and the rest of the reward handling still runs.
						WDebug.FLogError("GS_QUEST_DAILY_REWARD_GET_ACK user[" + NrTSingleton<User>.Instance.UID + "]'s guild[" + NrTSingleton<User>.Instance.GUILDID + " is not null, but member is null");
					}
				}
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_questreward", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
				// QuestsDlg is told which quest kind was rewarded only when it already exists and
				// is visible.
				if (null != UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg"))
				{
					QuestsDlg questsDlg = UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root");
					if (questsDlg.Visible)
					{
						questsDlg.AckDailyQuestRewarded(rootAsGS_QUEST_DAILY_REWARD_GET_ACK.QuestKind);
					}
				}
			}
		}

		/// <summary>
		/// Hands the whole parsed notification to InitEpicQuestList. The root object is built on
		/// packetPool.NewPacket(), and the pool is disposed when the using block ends, right after
		/// that call returns.
		/// </summary>
		public static void GS_QUEST_EPIC_LIST_NFY(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_QUEST_EPIC_LIST_NFY> packetPool = new PacketPool<GS_QUEST_EPIC_LIST_NFY>())
			{
				GS_QUEST_EPIC_LIST_NFY rootAsGS_QUEST_EPIC_LIST_NFY = global::PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_LIST_NFY.GetRootAsGS_QUEST_EPIC_LIST_NFY(bytebuff, packetPool.NewPacket());
				NrTSingleton<QuestManager>.Instance.InitEpicQuestList(rootAsGS_QUEST_EPIC_LIST_NFY);
			}
		}

		/// <summary>
		/// Handles an epic quest reward reply. Its capacity-limit group is wider than in the other
		/// reward handlers: it includes 6107 to 6110 and also 8, 9, 10 and 11. Only Result 1 is
		/// silent; any other nonzero code shows the eRESULT notice, and QuestsDlg.Lock is cleared
		/// on every failure.
		/// </summary>
		public static void GS_QUEST_EPIC_REWARD_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_QUEST_EPIC_REWARD_ACK> packetPool = new PacketPool<GS_QUEST_EPIC_REWARD_ACK>())
			{
				GS_QUEST_EPIC_REWARD_ACK rootAsGS_QUEST_EPIC_REWARD_ACK = global::PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_REWARD_ACK.GetRootAsGS_QUEST_EPIC_REWARD_ACK(bytebuff);
				if (rootAsGS_QUEST_EPIC_REWARD_ACK.Result != 0)
				{
					if (rootAsGS_QUEST_EPIC_REWARD_ACK.Result == 6107 || rootAsGS_QUEST_EPIC_REWARD_ACK.Result == 6108 || rootAsGS_QUEST_EPIC_REWARD_ACK.Result == 6109 || rootAsGS_QUEST_EPIC_REWARD_ACK.Result == 6110 || rootAsGS_QUEST_EPIC_REWARD_ACK.Result == 8 || rootAsGS_QUEST_EPIC_REWARD_ACK.Result == 10 || rootAsGS_QUEST_EPIC_REWARD_ACK.Result == 9 || rootAsGS_QUEST_EPIC_REWARD_ACK.Result == 11)
					{
						MessageBoxDlg.Open_ResourceCapacityLimit();
					}
					else if (rootAsGS_QUEST_EPIC_REWARD_ACK.Result != 1)
					{
						MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						if (messageBoxDlg != null)
						{
							PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format("{0}", (eRESULT)rootAsGS_QUEST_EPIC_REWARD_ACK.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
						}
					}
					UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root").Lock = false;
					return;
				}
				// The quest is marked rewarded with a second argument of 1. Item counts, lord exp
				// and the five AsestTotal resources are then replaced by server totals, with no
				// gains computed.
				NrTSingleton<QuestManager>.Instance.EpicQuestReward(rootAsGS_QUEST_EPIC_REWARD_ACK.QuestKind, 1);
				for (int i = 0; i < rootAsGS_QUEST_EPIC_REWARD_ACK.RewardsLength; i++)
				{
					ITEM rewards = rootAsGS_QUEST_EPIC_REWARD_ACK.GetRewards(i);
					NrTSingleton<Inventory>.Instance.SetItemNum(rewards.ItemKind, rewards.ItemNum);
				}
				NrTSingleton<User>.Instance.LORD.SetExp(rootAsGS_QUEST_EPIC_REWARD_ACK.ExpTotal);
				NrTSingleton<User>.Instance.Food = rootAsGS_QUEST_EPIC_REWARD_ACK.AsestTotal.Food;
				NrTSingleton<User>.Instance.Oil = rootAsGS_QUEST_EPIC_REWARD_ACK.AsestTotal.Oil;
				NrTSingleton<User>.Instance.Iron = rootAsGS_QUEST_EPIC_REWARD_ACK.AsestTotal.Iron;
				NrTSingleton<User>.Instance.Silver = rootAsGS_QUEST_EPIC_REWARD_ACK.AsestTotal.Silver;
				NrTSingleton<User>.Instance.Gold = (int)rootAsGS_QUEST_EPIC_REWARD_ACK.AsestTotal.Gold;
				// EpicQuestDlg is updated only when visible, MainItemDlg only when it already
				// exists and is visible, and MainTopDlg and MainBottomDlg whenever GetUIForm
				// returns one.
				EpicQuestDlg epicQuestDlg = UIFormManager.Instance.GetUIForm<EpicQuestDlg>("EpicQuestDlg", "UI Root");
				if (epicQuestDlg.Visible)
				{
					epicQuestDlg.EpicQuestReward(rootAsGS_QUEST_EPIC_REWARD_ACK.QuestKind);
				}
				if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
				{
					MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
					if (mainItemDlg != null && mainItemDlg.Visible)
					{
						mainItemDlg.AckAddItem();
					}
				}
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_questreward", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
				MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
				if (mainTopDlg != null)
				{
					mainTopDlg.UpdateLordExp();
					mainTopDlg.UpdateData();
				}
				MainBottomDlg mainBottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
				if (mainBottomDlg != null)
				{
					mainBottomDlg.UpdateEpicQuest();
				}
			}
		}

		/// <summary>
		/// Handles an epic chapter reward reply, reading the buffer directly without a PacketPool
		/// scope. Failure uses the 6107 to 6110 capacity group and is silent on Result 1. Its
		/// failure branch shows a message but leaves QuestsDlg.Lock untouched.
		/// </summary>
		public static void GS_QUEST_EPIC_REWARD_CHAPTER_ACK(ByteBuffer bytebuff)
		{
			GS_QUEST_EPIC_REWARD_CHAPTER_ACK rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK = global::PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_REWARD_CHAPTER_ACK.GetRootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK(bytebuff);
			if (rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.Result != 0)
			{
				if (rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.Result == 6107 || rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.Result == 6108 || rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.Result == 6109 || rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.Result == 6110)
				{
					MessageBoxDlg.Open_ResourceCapacityLimit();
				}
				else if (rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.Result != 1)
				{
					MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
					if (messageBoxDlg != null)
					{
						PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format("{0}", (eRESULT)rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
					}
				}
			}
			else
			{
				// Records the chapter's reward level, then replaces item counts, lord exp and
				// resources with server totals, in the same order as the single epic quest reward.
				NrTSingleton<QuestManager>.Instance.EpicChapterQuestReward(rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.ChapterKind, rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.RewardLevel);
				for (int i = 0; i < rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.RewardsLength; i++)
				{
					ITEM rewards = rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.GetRewards(i);
					NrTSingleton<Inventory>.Instance.SetItemNum(rewards.ItemKind, rewards.ItemNum);
				}
				NrTSingleton<User>.Instance.LORD.SetExp(rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.ExpTotal);
				NrTSingleton<User>.Instance.Food = rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.AsestTotal.Food;
				NrTSingleton<User>.Instance.Oil = rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.AsestTotal.Oil;
				NrTSingleton<User>.Instance.Iron = rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.AsestTotal.Iron;
				NrTSingleton<User>.Instance.Silver = rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.AsestTotal.Silver;
				NrTSingleton<User>.Instance.Gold = (int)rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.AsestTotal.Gold;
				EpicQuestDlg epicQuestDlg = UIFormManager.Instance.GetUIForm<EpicQuestDlg>("EpicQuestDlg", "UI Root");
				if (epicQuestDlg.Visible)
				{
					epicQuestDlg.EpicChapterReward(rootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK.ChapterKind);
				}
				MainBottomDlg mainBottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
				// After a chapter reward, MainBottomDlg gets OnChangeQuestValue, whereas the
				// single epic quest reward calls UpdateEpicQuest.
				if (mainBottomDlg)
				{
					mainBottomDlg.OnChangeQuestValue();
				}
				if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
				{
					MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
					if (mainItemDlg != null && mainItemDlg.Visible)
					{
						mainItemDlg.AckAddItem();
					}
				}
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_questreward", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
				MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
				if (mainTopDlg != null)
				{
					mainTopDlg.UpdateLordExp();
					mainTopDlg.UpdateData();
				}
			}
		}

		/// <summary>
		/// Loads the full main quest list when Result is 0. QuestManager's list and the user's
		/// daily points are reset first, then the quest callback is set again on the building of
		/// kind 56. Finally each quest is added with the true flag.
		/// </summary>
		public static void GS_QUEST_LIST_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_QUEST_LIST_GET_ACK> packetPool = new PacketPool<GS_QUEST_LIST_GET_ACK>())
			{
				GS_QUEST_LIST_GET_ACK rootAsGS_QUEST_LIST_GET_ACK = global::PROTOCOL.FLATBUFFERS.GS_QUEST_LIST_GET_ACK.GetRootAsGS_QUEST_LIST_GET_ACK(bytebuff);
				if (rootAsGS_QUEST_LIST_GET_ACK.Result != 0)
				{
					return;
				}
				NrTSingleton<QuestManager>.Instance.InitQuestList();
				NrTSingleton<User>.Instance.DPoint.Init();
				// This step is skipped when there is no TerritoryController, or when that building
				// or its MarigoldInstance is missing.
				if (TerritoryController.Instance != null)
				{
					TerritoryBuildingController buildingController_ByKind = TerritoryController.Instance.GetBuildingController_ByKind(56);
					if (buildingController_ByKind != null && buildingController_ByKind.MarigoldInstance != null)
					{
						buildingController_ByKind.MarigoldInstance.SetQuestCallback();
					}
				}
				for (int i = 0; i < rootAsGS_QUEST_LIST_GET_ACK.QuestsLength; i++)
				{
					NrTSingleton<QuestManager>.Instance.AddQuest(rootAsGS_QUEST_LIST_GET_ACK.GetQuests(i), true);
				}
				// After loading, a player in FieldStage who has read the intro tutorial but fails
				// CheckCanMoveToField(false) is moved back to TerritoryStage.
				if (GameMain.Instance.mainStage.Equals("FieldStage") && NrTSingleton<User>.Instance.isReadTuto_Intro && !NrTSingleton<User>.Instance.CheckCanMoveToField(false))
				{
					GameMain.Instance.ChangeStage(typeof(TerritoryStage));
				}
			}
		}

		/// <summary>
		/// Handles a main quest reward reply. IsRequestReward is cleared before the Result check,
		/// so it resets on both success and failure. On success each gain is computed as server
		/// total minus local value and listed in the reward popup and a text builder. Only after
		/// that is local state overwritten.
		/// </summary>
		public static void GS_QUEST_REWARD_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_QUEST_REWARD_GET_ACK> packetPool = new PacketPool<GS_QUEST_REWARD_GET_ACK>())
			{
				GS_QUEST_REWARD_GET_ACK rootAsGS_QUEST_REWARD_GET_ACK = global::PROTOCOL.FLATBUFFERS.GS_QUEST_REWARD_GET_ACK.GetRootAsGS_QUEST_REWARD_GET_ACK(bytebuff);
				NrTSingleton<QuestManager>.Instance.IsRequestReward = false;
				if (rootAsGS_QUEST_REWARD_GET_ACK.Result != 0)
				{
					if (rootAsGS_QUEST_REWARD_GET_ACK.Result == 6107 || rootAsGS_QUEST_REWARD_GET_ACK.Result == 6108 || rootAsGS_QUEST_REWARD_GET_ACK.Result == 6109 || rootAsGS_QUEST_REWARD_GET_ACK.Result == 6110)
					{
						MessageBoxDlg.Open_ResourceCapacityLimit();
					}
					else if (rootAsGS_QUEST_REWARD_GET_ACK.Result != 1)
					{
						MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						if (messageBoxDlg != null)
						{
							PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format("{0}", (eRESULT)rootAsGS_QUEST_REWARD_GET_ACK.Result), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
						}
					}
					UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root").Lock = false;
					return;
				}
				NrTSingleton<QuestManager>.Instance.AckQuestRewarded(rootAsGS_QUEST_REWARD_GET_ACK.QuestKind);
				Datas.QuestInfoData questInfoData = Datas.QuestInfo.Find(rootAsGS_QUEST_REWARD_GET_ACK.QuestKind);
				PopUpQuestRewardDlg rewardPopup = UIFormManager.Instance.GetUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg", "UI Root");
				// The exp gain must be read before SetExp below. Example: ExpTotal 1500 against a
				// local 1200 gives 300, shown with the exp icon; a gain of 0 or less is not
				// listed.
				long expGain = rootAsGS_QUEST_REWARD_GET_ACK.ExpTotal - NrTSingleton<User>.Instance.LORD.GetExp();
				// Popup entries are added only when quest data is found and its ValidSwitch is not
				// 2; a ValidSwitch of 2 leads to the tutorial branch at the end instead.
				if (expGain > 0L && questInfoData != null && questInfoData.ValidSwitch != 2)
				{
					rewardPopup.AddRewardList("RESOURCE_EXPERIENCE", expGain.ToString(), "icon_exp", true);
				}
				NrTSingleton<User>.Instance.LORD.SetExp(rootAsGS_QUEST_REWARD_GET_ACK.ExpTotal);
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < rootAsGS_QUEST_REWARD_GET_ACK.RewardsLength; i++)
				{
					ITEM rewards = rootAsGS_QUEST_REWARD_GET_ACK.GetRewards(i);
					// The old count is read before SetItemNum so the popup can show the
					// difference: holding 2 and receiving a total of 7 lists 5.
					int itemNum = NrTSingleton<Inventory>.Instance.GetItemNum(rewards.ItemKind);
					NrTSingleton<Inventory>.Instance.SetItemNum(rewards.ItemKind, rewards.ItemNum);
					Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(rewards.ItemKind);
					if (itemInfoData != null)
					{
						stringBuilder.Append(string.Format("{0}, ", NTextManager.Instance.GetText(itemInfoData.Name)));
						if (questInfoData != null && questInfoData.ValidSwitch != 2)
						{
							rewardPopup.AddRewardList(itemInfoData.Name, (rewards.ItemNum - itemNum).ToString(), itemInfoData.Icon, false);
						}
					}
				}
				// Each slot holds server total minus local value, at the index the loop below
				// reaches through (int)eRESOURCE_TYPE. The same integer also serves as the item
				// kind for the name and icon lookup.
				long[] resourceGains = new long[6];
				resourceGains[1] = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Food - NrTSingleton<User>.Instance.Food;
				resourceGains[3] = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Oil - NrTSingleton<User>.Instance.Oil;
				resourceGains[2] = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Iron - NrTSingleton<User>.Instance.Iron;
				resourceGains[4] = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Silver - NrTSingleton<User>.Instance.Silver;
				resourceGains[5] = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Gold - NrTSingleton<User>.Instance.Gold;
				// Only positive gains are reported. Example: a Food total of 10000 against a local
				// 9400 gives 600, appended as "<name> : +600, " and added to the popup; a resource
				// that fell or stayed the same is skipped.
				for (DEFINE.GameDefine.eRESOURCE_TYPE eRESOURCE_TYPE = DEFINE.GameDefine.eRESOURCE_TYPE.FOOD; eRESOURCE_TYPE <= DEFINE.GameDefine.eRESOURCE_TYPE.GOLD; eRESOURCE_TYPE++)
				{
					if (resourceGains[(int)eRESOURCE_TYPE] > 0L)
					{
						Datas.ItemInfoData resourceInfo = Datas.ItemInfo.Find((int)eRESOURCE_TYPE);
						stringBuilder.Append(string.Format("{0} : +{1}, ", NTextManager.Instance.GetText(resourceInfo.Name), resourceGains[(int)eRESOURCE_TYPE]));
						if (questInfoData != null && questInfoData.ValidSwitch != 2)
						{
							rewardPopup.AddRewardList(resourceInfo.Name, resourceGains[(int)eRESOURCE_TYPE].ToString(), resourceInfo.Icon, false);
						}
					}
				}
				// Local resources are overwritten only after every gain has been computed; moving
				// these lines earlier would make every gain zero.
				NrTSingleton<User>.Instance.Food = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Food;
				NrTSingleton<User>.Instance.Oil = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Oil;
				NrTSingleton<User>.Instance.Iron = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Iron;
				NrTSingleton<User>.Instance.Silver = rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Silver;
				NrTSingleton<User>.Instance.Gold = (int)rootAsGS_QUEST_REWARD_GET_ACK.AsestTotal.Gold;
				// Unlike the daily reward handler, this one notifies QuestsDlg whenever the dialog
				// exists, whether or not it is visible.
				QuestsDlg questsDlg = UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg");
				if (questsDlg != null)
				{
					questsDlg.AckQuestRewarded(rootAsGS_QUEST_REWARD_GET_ACK.QuestKind);
				}
				if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
				{
					MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
					if (mainItemDlg != null && mainItemDlg.Visible)
					{
						mainItemDlg.AckAddItem();
					}
				}
				MainBottomDlg mainBottomDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>(string.Empty);
				if (mainBottomDlg)
				{
					mainBottomDlg.UpdateQuestCompleteCount();
				}
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_questreward", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
				MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
				if (mainTopDlg != null)
				{
					mainTopDlg.UpdateLordExp();
					mainTopDlg.UpdateData();
				}
				// With ValidSwitch 2, a tutorial guide of kind QuestKind + 1000 is created (quest
				// 25 gives guide 1025). Its talk script is set before it is registered and
				// force-started, and a FirstKillDirection for the quest is queued.
				if (questInfoData != null && questInfoData.ValidSwitch == 2)
				{
					TutorialGuide tutorialGuide = new TutorialGuide(rootAsGS_QUEST_REWARD_GET_ACK.QuestKind + 1000, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.NONE);
					NrTSingleton<TutorialManager>.Instance.SetTutorialTalkScript(tutorialGuide);
					NrTSingleton<TutorialManager>.Instance.Add(tutorialGuide.Kind, tutorialGuide);
					NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(tutorialGuide.Kind);
					NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new EVENT.FirstKillDirection(rootAsGS_QUEST_REWARD_GET_ACK.QuestKind));
				}
			}
		}

		/// <summary>
		/// Parses the cancel acknowledgment inside a PacketPool scope; no state or dialog is
		/// changed here.
		/// </summary>
		public static void GS_RALLY_CANCEL_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_RALLY_CANCEL_ACK> packetPool = new PacketPool<GS_RALLY_CANCEL_ACK>())
			{
				GS_RALLY_CANCEL_ACK rootAsGS_RALLY_CANCEL_ACK = global::PROTOCOL.FLATBUFFERS.GS_RALLY_CANCEL_ACK.GetRootAsGS_RALLY_CANCEL_ACK(bytebuff);
			}
		}

		/// <summary>
		/// Passes the parsed troop data to AssembleDetailDlg_new only when that dialog exists and
		/// is visible; otherwise the reply has no effect.
		/// </summary>
		public static void GS_RALLY_TROOP_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_RALLY_TROOP_GET_ACK> packetPool = new PacketPool<GS_RALLY_TROOP_GET_ACK>())
			{
				GS_RALLY_TROOP_GET_ACK rootAsGS_RALLY_TROOP_GET_ACK = global::PROTOCOL.FLATBUFFERS.GS_RALLY_TROOP_GET_ACK.GetRootAsGS_RALLY_TROOP_GET_ACK(bytebuff);
				if (null != UIFormManager.Instance.FindUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new"))
				{
					AssembleDetailDlg_new assembleDetailDlg = UIFormManager.Instance.GetUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new", "UI Root");
					if (assembleDetailDlg && assembleDetailDlg.Visible)
					{
						assembleDetailDlg.SetAssembleDetailData(rootAsGS_RALLY_TROOP_GET_ACK);
					}
				}
			}
		}

		/// <summary>
		/// Handles power-ranking event data. On failure, every code except 6138 goes to
		/// ErrorNetworkHandler.OnError. In all failure cases the event's ranking is reset to no
		/// reward, zero points, rank 0 and an empty list.
		/// </summary>
		public static void GS_RANKEVENT_POWER_GET_ACK(ByteBuffer bytebuff)
		{
			using (PacketPool<GS_RANKEVENT_POWER_GET_ACK> packetPool = new PacketPool<GS_RANKEVENT_POWER_GET_ACK>())
			{
				GS_RANKEVENT_POWER_GET_ACK rootAsGS_RANKEVENT_POWER_GET_ACK = global::PROTOCOL.FLATBUFFERS.GS_RANKEVENT_POWER_GET_ACK.GetRootAsGS_RANKEVENT_POWER_GET_ACK(bytebuff, packetPool.NewPacket());
				if (rootAsGS_RANKEVENT_POWER_GET_ACK.Result != 0)
				{
					if (rootAsGS_RANKEVENT_POWER_GET_ACK.Result != 6138)
					{
						ErrorNetworkHandler.OnError(rootAsGS_RANKEVENT_POWER_GET_ACK.Result);
					}
					EventPowerRanking eventPowerRankingProp = NrTSingleton<EVENT.EventManager>.Instance.EventPowerRankingProp;
					if (eventPowerRankingProp != null)
					{
						eventPowerRankingProp.Set(false, 0L, 0, new List<RANKING.RankingInfo>());
					}
				}
				else
				{
					bool isReward = rootAsGS_RANKEVENT_POWER_GET_ACK.IsReward;
					long myPoint = rootAsGS_RANKEVENT_POWER_GET_ACK.MyPoint;
					int myRank = rootAsGS_RANKEVENT_POWER_GET_ACK.MyRank;
					List<RANKING.RankingInfo> rankers = new List<RANKING.RankingInfo>();
					// Entries with Point 0 are dropped and the rest are sorted by Value, highest
					// first: points 500, 900, 700 become 900, 700, 500. An empty RankList produces
					// an empty list.
					if (rootAsGS_RANKEVENT_POWER_GET_ACK.RankListLength > 0)
					{
						for (int i = 0; i < rootAsGS_RANKEVENT_POWER_GET_ACK.RankListLength; i++)
						{
							RANKERINFO rankList = rootAsGS_RANKEVENT_POWER_GET_ACK.GetRankList(i);
							if (rankList.Point != 0L)
							{
								RANKING.RankingInfo rankingInfo = new RANKING.RankingInfo();
								rankingInfo.GuildID = rankList.GuildID;
								rankingInfo.GuildNickName = TKString.BytesString(rankList.GetNickNameBytes());
								rankingInfo.Name = TKString.BytesString(rankList.GetNameBytes());
								rankingInfo.UserID = rankList.UserID;
								rankingInfo.ImageID = rankList.MainImage;
								// Every entry stores the player's own rank in MyRanking, not that
								// entry's position in the list.
								rankingInfo.MyRanking = rootAsGS_RANKEVENT_POWER_GET_ACK.MyRank;
								rankingInfo.Value = rankList.Point;
								rankingInfo.FlagSymbolID = rankList.SubImage;
								rankingInfo.profilePath = TKString.BytesString(rankList.GetProfilePathBytes());
								rankers.Add(rankingInfo);
							}
						}
						rankers.Sort((RANKING.RankingInfo l, RANKING.RankingInfo r) => r.Value.CompareTo(l.Value));
					}
					EventPowerRanking powerRanking = NrTSingleton<EVENT.EventManager>.Instance.EventPowerRankingProp;
					if (powerRanking != null)
					{
						powerRanking.Set(isReward, myPoint, myRank, rankers);
					}
					// RankDetailDlg receives the same filtered and sorted list whenever it exists,
					// whether or not it is visible.
					RankDetailDlg rankDetailDlg = UIFormManager.Instance.FindUIForm<RankDetailDlg>("RankDetailDlg");
					if (rankDetailDlg != null)
					{
						rankDetailDlg.OpenExtraPage(rankers, rootAsGS_RANKEVENT_POWER_GET_ACK.MyRank, rootAsGS_RANKEVENT_POWER_GET_ACK.MyPoint);
					}
				}
			}
		}
	}
}
