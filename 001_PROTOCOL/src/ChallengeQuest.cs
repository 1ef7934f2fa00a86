/*
 * Tracks a multi-level challenge quest by comparing a running total against per-level target
 * values from Info. CurrentRewardLevel is the number of levels reached and RewardLevel is the
 * number already claimed. Update and Rewarded take new values from outside, and both recompute the
 * reached level through UpdateRewardLevel. CheckCompletion then turns the gap between reached and
 * claimed levels into COMPLETED, REWARDED or PROCESSING. ReqRewardGet asks for the reward of the
 * reached level, and the display helpers use the same two counters to pick the target value, gold
 * and level to show.
 */
using Datas;
using UnityEngine;
using FlatBuffers;
using System;
using PROTOCOL.FLATBUFFERS;

public class ChallengeQuest : IQuest
{
    /// <summary>
    /// Supplies the per-level tables read below: target values, reward gold, play-service
    /// achievement IDs and MaxLevel.
    /// </summary>
    public Datas.QuestChallengeData Info { get; private set; }
    public long CurrentValue { get; private set; }
    /// <summary>
    /// Number of levels already claimed, as set by Update or Rewarded.
    /// </summary>
    public short RewardLevel { get; private set; }
    /// <summary>
    /// Number of levels whose target CurrentValue has met, as computed by UpdateRewardLevel.
    /// </summary>
    public short CurrentRewardLevel { get; private set; }

    public ChallengeQuest(int kind, QuestChallengeData info)
        : base(kind, 0, 0, 0, info.ConditionKind, info.ConditionValue, info.ValidSwitch, true)
    {
        Type = QuestList.QuestType.CHALLENGE;

        SetHelper((DEFINE.GameDefine.eEVENTCONDITION_TYPE)info.ConditionKind, 0, 0);

        Info = info;
        CurrentValue = 0;
        RewardLevel = 0;
        CurrentRewardLevel = 0;
    }

    public override void Update(int conditionKind, int conditionVlaue, long totalValue, short rewardLevel, bool hasRewarded)
    {
        // A negative argument means keep the current value, for the total and for the claimed
        // level alike.
        if(totalValue >= 0)
            CurrentValue = totalValue;
        if (rewardLevel >= 0)
            RewardLevel = rewardLevel;

        UpdateRewardLevel();
    }

    public override QuestList.QuestCompleteType CheckCompletion()
    {
        // While a level is reached but unclaimed, achievements 0 through CurrentRewardLevel-1 are
        // reported again on every call. This step is skipped when there are fewer IDs than reached
        // levels or the user is not signed in.
        if (CurrentRewardLevel > RewardLevel && Info.PlaygameIdLength >= CurrentRewardLevel && SocialManager.Instance.IsSignIn())//플레이 서비스 업적
        {
            for (int i = 0; i < CurrentRewardLevel; i++)
            {
				SocialManager.Instance.CompleteAchievement(Info.GetPlaygameId(i));
            }
        }

        // An unclaimed reached level wins. REWARDED needs every level claimed, e.g. MaxLevel 3
        // with RewardLevel 3. Anything else is still in progress.
        if (CurrentRewardLevel > RewardLevel)
        {
            CompleteType = QuestList.QuestCompleteType.COMPLETED;
        }
        else if (RewardLevel >= Info.MaxLevel())
        {
            CompleteType = QuestList.QuestCompleteType.REWARDED;
        }
        else
        {
            CompleteType = QuestList.QuestCompleteType.PROCESSING;
        }
        

        return CompleteType;
    }

    public override void ReqRewardGet()
    {
        var fbb = FlatBuffers.NFlatBufferBuilder.FBB;
        // The lambda builds the packet from Kind and the reached level, and SendBytes pairs it
        // with the ACK id it waits for.
        Func<object> func = () => GS_QUEST_CHALLENGE_REWARD_GET_REQ.CreateGS_QUEST_CHALLENGE_REWARD_GET_REQ(fbb, Kind, CurrentRewardLevel);
        NFlatBufferBuilder.SendBytes<GS_QUEST_CHALLENGE_REWARD_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_CHALLENGE_REWARD_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_CHALLENGE_REWARD_GET_ACK, func, false);
    }

    public override void Refresh(int castleLevel)
    {

    }


    public override void NotiyCompleteQuest()
    {        
        UIFormManager.Instance.GetUIForm<PopUpQuestCompleteDlg>("PopUpQuestCompleteDlg", "UI Root").Set(ValtaNix.NTextManager.Instance.GetText("UI_QUEST_COMPLETE_DIALOGUE"), ValtaNix.NTextManager.Instance.GetText("UI_QUEST_COMPLETE_CHALLENGE_MESSAGE"), string.Empty);
    }

    public override void Rewarded(byte reardLevel = 0)
    {
        // The claimed level passed in replaces the local one, then the reached level and
        // CompleteType are recomputed.
        RewardLevel = reardLevel;
        UpdateRewardLevel();
        CheckCompletion();
    }


    public long CurrentTargetValue()
    {        
        // A claimable quest shows the target just reached. Otherwise it shows the next target,
        // clamped to the last level, e.g. MaxLevel 3 and CurrentRewardLevel 3 give index 2.
        if (CompleteType == QuestList.QuestCompleteType.COMPLETED)
            return Info.GetTargetValue(CurrentRewardLevel - 1);
        else
        {
            int index = Mathf.Min(CurrentRewardLevel, Info.MaxLevel() - 1);
            return Info.GetTargetValue(index);
        }
    }

    public int CurrentReward()
    {
        int rewardGold = 0;

        // Sums gold for reached but unclaimed levels, e.g. RewardLevel 1 and CurrentRewardLevel 2
        // add only GetRewardGold(1). The sum is 0 when nothing is claimable.
        for (int i = RewardLevel; i< CurrentRewardLevel; i++)
        {
            rewardGold += Info.GetRewardGold(i);
        }

        return rewardGold;
    }

    public int PossibleReward()
    {
        // Gold of the next level, or of the last level once all are reached.
        int index = Mathf.Min(Info.MaxLevel() - 1, CurrentRewardLevel);
        return Info.GetRewardGold(index);
    }

    public long CurrentTotalValue()
    {
        
        return CurrentValue;
    }

    public int CurrentLevel()
    {
        if (CompleteType == QuestList.QuestCompleteType.COMPLETED)
        {
            return CurrentRewardLevel;
        }
        if (CompleteType == QuestList.QuestCompleteType.PROCESSING)
        {
            return CurrentRewardLevel;
        }

        // Any other type, such as REWARDED, shows one level further, capped at MaxLevel.
        return Mathf.Min(Info.MaxLevel() , (CurrentRewardLevel + 1));
    }

    private void UpdateRewardLevel()
    {
        // Walks up from the lowest level and stops once the reached level is one past the claimed
        // one. With targets 10, 50, 100 and CurrentValue 120, RewardLevel 0 gives 1 and
        // RewardLevel 1 gives 2. If even the first target is unmet, CurrentRewardLevel keeps its
        // previous value.
        for (int i = 0; i < Info.MaxLevel(); i++)
        {
            if (CurrentValue >= Info.GetTargetValue(i))
            {
                CurrentRewardLevel = (byte)(i + 1);
            }
            if (CurrentRewardLevel >= RewardLevel + 1)
                break;
        }
    }
}
