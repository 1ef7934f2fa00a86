/*
 * Models a daily quest with several reward tiers. Server values arrive through Update, which
 * stores the progress total and the number of claimed tiers and then recomputes the highest tier
 * the total reaches. Refresh caps the usable tiers by castle level. CheckCompletion compares the
 * claimed, reached and capped tiers, and the display helpers read the CompleteType it sets, so it
 * needs to run after Update or Refresh. ReqRewardGet asks the server for the next tier, and
 * Rewarded records the claim.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using System;
using System.Linq;
using UnityEngine;

public class DailyQuest : IQuest
{
	public Datas.QuestDailyInfoData Info
	{
		get;
		private set;
	}

	public long CurrentValue
	{
		get;
		private set;
	}

	public short RewardLevel
	{
		get;
		private set;
	}

	public short CurrentRewardLevel
	{
		get;
		private set;
	}

	public int MaxLevel
	{
		get;
		private set;
	}

	public long LastActTime
	{
		get;
		private set;
	}

	/// <summary>
	/// MaxLevel starts at 1 until Refresh applies the castle level.
	/// </summary>
	public DailyQuest(int kind, Datas.QuestDailyInfoData info) : base(kind, 0, 0, 0, info.ConditionKind, info.ConditionValue, 1, true)
	{
		this.Type = QuestList.QuestType.DAILY;
		base.SetHelper((DEFINE.GameDefine.eEVENTCONDITION_TYPE)info.ConditionKind, 0, 0);
		this.Info = info;
		this.CurrentValue = 0L;
		this.RewardLevel = 0;
		this.CurrentRewardLevel = 0;
		this.MaxLevel = 1;
	}

	/// <summary>
	/// A negative total or reward level leaves the stored value unchanged, but the reached tier is
	/// recomputed either way.
	/// </summary>
	public override void Update(int conditionKind, int conditionVlaue, long totalValue, short rewardLevel, bool hasRewarded)
	{
		if (totalValue >= 0L)
		{
			this.CurrentValue = totalValue;
		}
		if (rewardLevel >= 0)
		{
			this.RewardLevel = rewardLevel;
		}
		this.UpdateRewardLevel();
	}

	/// <summary>
	/// The cap is checked first. With MaxLevel 2, RewardLevel 2 and CurrentRewardLevel 3, the quest
	/// is REWARDED, not COMPLETED.
	/// </summary>
	public override QuestList.QuestCompleteType CheckCompletion()
	{
		if ((int)this.RewardLevel >= this.MaxLevel)
		{
			this.CompleteType = QuestList.QuestCompleteType.REWARDED;
		}
		else if ((int)this.CurrentRewardLevel > (int)this.RewardLevel)
		{
			this.CompleteType = QuestList.QuestCompleteType.COMPLETED;
		}
		else
		{
			this.CompleteType = QuestList.QuestCompleteType.PROCESSING;
		}
		return this.CompleteType;
	}

	public override void ReqRewardGet()
	{
		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
		Func<object> createBytes = delegate
		{
			// Asks for the next tier, capped by MaxLevel. RewardLevel 1 with MaxLevel 3 asks for
			// 2; RewardLevel 3 with MaxLevel 3 asks for 3.
			return GS_QUEST_DAILY_REWARD_GET_REQ.CreateGS_QUEST_DAILY_REWARD_GET_REQ(fbb, this.Kind, (byte)Mathf.Min(this.RewardLevel + 1, this.MaxLevel));
		};
		NFlatBufferBuilder.SendBytes<GS_QUEST_DAILY_REWARD_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_DAILY_REWARD_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_DAILY_REWARD_GET_REQ, createBytes, false);
	}

	public override void Refresh(int castleLevel)
	{
		this.RefreshMaxLevel(castleLevel);
	}

	public override void NotiyCompleteQuest()
	{
		UIFormManager.Instance.GetUIForm<PopUpQuestCompleteDlg>("PopUpQuestCompleteDlg", "UI Root").Set(NTextManager.Instance.GetText("UI_QUEST_COMPLETE_DIALOGUE"), NTextManager.Instance.GetText("UI_QUEST_COMPLETE_DAILY_MESSAGE"), string.Empty);
	}

	public override void Rewarded(byte reardLevel = 0)
	{
		this.RewardLevel = reardLevel;
		this.CheckCompletion();
	}

	public int CurrentTargetValue()
	{
		if (this.CompleteType == QuestList.QuestCompleteType.PROCESSING)
		{
			// While processing, shows the target of the next unclaimed level.
			return this.Info.GetTargetValue((int)this.RewardLevel);
		}
		if (this.CompleteType == QuestList.QuestCompleteType.COMPLETED)
		{
			return this.Info.GetTargetValue((int)this.RewardLevel);
		}
		return this.Info.GetTargetValue((int)this.RewardLevel);
	}

	public Datas.IntPairList CurrentReward()
	{
		// The index is clamped to the last honor entry once RewardLevel reaches RewardHonorLength.
		int index = Mathf.Min(this.RewardLevel + 1, this.Info.RewardHonorLength);
		return this.Info.GetRewardHonor(index - 1);
	}

	public long CurrentTotalValue()
	{
		if (this.CompleteType == QuestList.QuestCompleteType.PROCESSING)
		{
			return this.CurrentValue;
		}
		if (this.CompleteType == QuestList.QuestCompleteType.COMPLETED)
		{
			// Once completed, shows the next tier's target so that the progress reads as full.
			return (long)this.Info.GetTargetValue((int)this.RewardLevel);
		}
		return this.CurrentValue;
	}

	/// <summary>
	/// Completed shows the next tier up to the cap; the rewarded case falls through to the reached
	/// tier plus one, also capped.
	/// </summary>
	public int CurrentLevel()
	{
		if (this.CompleteType == QuestList.QuestCompleteType.COMPLETED)
		{
			return Mathf.Min(this.RewardLevel + 1, this.MaxLevel);
		}
		if (this.CompleteType == QuestList.QuestCompleteType.PROCESSING)
		{
			return this.MaxLevel;
		}
		return Mathf.Min(this.MaxLevel, this.CurrentRewardLevel + 1);
	}

	/// <summary>
	/// Targets are assumed to ascend: for targets 10, 30 and 60 and a total of 35, the level
	/// becomes 2. If no target is met, the previous value stays.
	/// </summary>
	private void UpdateRewardLevel()
	{
		for (int i = 0; i < this.Info.TargetValueLength; i++)
		{
			if (this.CurrentValue >= this.Info.GetTargetValue(i))
			{
				this.CurrentRewardLevel = (short)(i + 1);
			}
		}
	}

	/// <summary>
	/// Stops at the first castle requirement not met: requirements 1, 5 and 10 with castle level 7
	/// give MaxLevel 2.
	/// </summary>
	private void RefreshMaxLevel(int castleLevel)
	{
		for (int i = 0; i < this.Info.CastleLevelLength; i++)
		{
			if (castleLevel >= this.Info.GetCastleLevel(i))
			{
				this.MaxLevel = i + 1;
			}
			else
			{
				return;
			}
		}
	}
}
