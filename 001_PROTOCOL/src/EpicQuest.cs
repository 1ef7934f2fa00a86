/*
 * Models a single-target epic quest. Update stores the server's reward level and, when the
 * condition value matches, the progress total, then notifies OnUpdated listeners. CheckCompletion
 * turns these values into REWARDED, COMPLETED or PROCESSING.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using System;
using UnityEngine;

public class EpicQuest : IQuest
{
	public delegate void Updated(EpicQuest quest);

	public Datas.QuestEpicInfoData DataInfo
	{
		get;
		private set;
	}

	public long CurrentValue
	{
		get
		{
			return this.currentValue;
		}
	}

	public EpicQuest.Updated OnUpdated;

	private int rewardLevel;

	private long currentValue;

	/// <summary>
	/// The last base argument is true only for quests guided by input command.
	/// </summary>
	public EpicQuest(int kind, Datas.QuestEpicInfoData info) : base(kind, 0, 0, 0, info.ConditionKind, info.ConditionValue, 0, info.GuideType == Datas.eEPIC_QUEST_GUIDE.INPUT_COMMAND)
	{
		this.Type = QuestList.QuestType.EPIC;
		this.DataInfo = info;
		base.SetHelper((DEFINE.GameDefine.eEVENTCONDITION_TYPE)info.ConditionKind, info.ConditionValue, info.TargetValue);
		this.rewardLevel = 0;
		this.currentValue = 0L;
	}

	public override QuestList.QuestCompleteType CheckCompletion()
	{
		// Any positive reward level means claimed, whatever the progress.
		if (this.rewardLevel > 0)
		{
			this.CompleteType = QuestList.QuestCompleteType.REWARDED;
		}
		else if (this.currentValue >= this.DataInfo.TargetValue)
		{
			this.CompleteType = QuestList.QuestCompleteType.COMPLETED;
		}
		else
		{
			this.CompleteType = QuestList.QuestCompleteType.PROCESSING;
		}
		return this.CompleteType;
	}

	public override void NotiyCompleteQuest()
	{
		UIFormManager.Instance.GetUIForm<PopUpQuestCompleteDlg>("PopUpQuestCompleteDlg", "UI Root").Set(NTextManager.Instance.GetText("UI_QUEST_COMPLETE_DIALOGUE"), NTextManager.Instance.GetText("UI_QUEST_COMPLETE_MESSAGE"), string.Empty);
	}

	/// <summary>
	/// Castle level has no effect on epic quests.
	/// </summary>
	public override void Refresh(int castleLevel)
	{
	}

	public override void ReqRewardGet()
	{
		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
		Func<object> createBytes = delegate
		{
			return GS_QUEST_EPIC_REWARD_REQ.CreateGS_QUEST_EPIC_REWARD_REQ(fbb, this.Kind, 0L);
		};
		NFlatBufferBuilder.SendBytes<GS_QUEST_REWARD_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_REWARD_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_REWARD_GET_ACK, createBytes, false);
	}

	/// <summary>
	/// Sets the state directly without touching rewardLevel, so a later CheckCompletion decides
	/// again from rewardLevel and progress.
	/// </summary>
	public override void Rewarded(byte reardLevel = 0)
	{
		this.CompleteType = QuestList.QuestCompleteType.REWARDED;
	}

	/// <summary>
	/// A condition value of 0 matches any condition; otherwise only progress for this quest's
	/// condition value is kept. The reward level is stored and listeners are notified in every
	/// case.
	/// </summary>
	public override void Update(int conditionKind, int conditionVlaue, long totalValue, short rewardLevel, bool hasRewarded)
	{
		this.rewardLevel = rewardLevel;
		if (conditionVlaue == 0 || conditionVlaue == this.DataInfo.ConditionValue)
		{
			this.currentValue = totalValue;
		}
		if (this.OnUpdated != null)
		{
			this.OnUpdated(this);
		}
	}

	/// <summary>
	/// Only tutorial-guided quests report a guide kind; all others return 0.
	/// </summary>
	public override int QuestGuideKind()
	{
		return (this.DataInfo.GuideType != Datas.eEPIC_QUEST_GUIDE.TUTORIAL) ? 0 : this.DataInfo.GuideKind;
	}
}
