/*
 * Singleton that owns the daily, normal, challenge and epic quest lists, together with the epic
 * chapter, temporary event flags and story rewards. Server notifications enter through the Update,
 * Add and reward methods, which forward to the matching QuestList and then raise QuestCallback.
 * Normal-quest changes also recompute the recommended quest, whose setter raises
 * OnChangeRecommandQuest. SetQuest rebuilds the lists from the data tables and must run before
 * updates arrive, because updates for quests absent from a list are ignored.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Datas;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using SQLITE.QUERY;
using ProtoBuf;
using System.Linq;
using LitJson;

public class QuestManager : NrTSingleton<QuestManager>
{
    /// <summary>
    /// General change notification raised after most quest mutations. Clear drops it.
    /// </summary>
    public EventDelegate.Callback QuestCallback;    
    /// <summary>
    /// Raised on every assignment to RecommandQuest, even when the value is unchanged.
    /// </summary>
    public EventDelegate.Callback OnChangeRecommandQuest;
    /// <summary>
    /// Raised by the normal UpdateQuest when progress changed but the recommendation did not.
    /// </summary>
    public EventDelegate.Callback OnChangeQuestValue;

    public bool IsRequestReward = false;

    private Quest _reconmandQuest = null;
    public Quest RecommandQuest
    {
        get { return _reconmandQuest; }
        private set { 
            _reconmandQuest = value;
            if (OnChangeRecommandQuest != null)
                OnChangeRecommandQuest();
        }
    }

    IQuest _progressQuest = null;
    /// <summary>
    /// Every assignment, including null, resets IsStartProgressQuestGuide to false.
    /// </summary>
    public IQuest ProgressQuest
    {
        get { return _progressQuest; }
        private set { 
            _progressQuest = value;
            IsStartProgressQuestGuide = false;
        }
    }
    public bool IsStartProgressQuestGuide = false;

    public QuestList DailyQuestList = new QuestList(QuestList.QuestType.DAILY);
    public QuestList NormalQuestList = new QuestList(QuestList.QuestType.NORMAL);
    public QuestList ChallengeQuestList = new QuestList(QuestList.QuestType.CHALLENGE);
    public QuestList EpicQuestList = new QuestList(QuestList.QuestType.EPIC);
    public EpicChapter EpicChapter = new EpicChapter();
    public TempEvent TempEvent = new TempEvent();
    public StoryRewardList RewardList = new StoryRewardList();

    private QuestManager()
    {
    }

    /// <summary>
    /// Runs in this order: story rewards, daily, normal, challenge, epic, then the temporary events
    /// are emptied. The normal step only clears the list, because normal quests arrive later
    /// through AddQuest.
    /// </summary>
    public void SetQuest()
    {
        InitStoryRewardList();
        InitDailyQuestList();
        InitQuestList();
        InitChallengeQuestList();
        InitEpicQuestList();
        TempEvent.Clear();
    }

    /// <summary>
    /// Only QuestCallback is dropped. OnChangeRecommandQuest, OnChangeQuestValue, RecommandQuest
    /// and ProgressQuest keep their values.
    /// </summary>
    public void Clear()
    {
        NormalQuestList.Clear();
        DailyQuestList.Clear();
        ChallengeQuestList.Clear();
        RewardList.Clear();
        EpicQuestList.Clear();
        EpicChapter.Clear();
        TempEvent.Clear();
        QuestCallback = null;
    }

    #region Request From Entity

    
    public void OnQuestCallback()
    {
        if (QuestCallback != null)
        {
            QuestCallback();
        }
    }

    #region Daily Quest

    /// <summary>
    /// Unlike the challenge and epic variants, the loading flag comes from the caller and defaults
    /// to false instead of coming from IsLoading. hasRewarded is always passed as false.
    /// </summary>
    public void UpdateDailyQuest(int questKind, int conditionKind, int conditionValue, long totalValue, short rewardLevel, bool isLoading = false)
    {
        DailyQuestList.UpdateQuest(questKind, conditionKind, conditionValue, totalValue, rewardLevel, false, isLoading);
        OnQuestCallback();
    }

    #endregion

    #region Challenge Quest

    public void UpdateChallengeQuest(int questKind, int conditionKind, int conditionValue, long totalValue, short rewardLevel)
    {
        ChallengeQuestList.UpdateQuest(questKind, conditionKind, conditionValue, totalValue, rewardLevel, false, IsLoading());

        OnQuestCallback();
    }

    #endregion

    #region Epic Quest

    /// <summary>
    /// After the update, the carrier's construction progress is recomputed from the epic completion
    /// count.
    /// </summary>
    public void UpdateEpicQuest(int questKind, int conditionKind, int conditionValue, long totalValue, short rewardLevel)
    {
        EpicQuestList.UpdateQuest(questKind, conditionKind, conditionValue, totalValue, rewardLevel, false, IsLoading());

        OnQuestCallback();

        UpdateEpicQuestProgressing();
    }

    #endregion

    #endregion

    #region Quest Update Process

    #region Daily Quest Update

    public IEnumerator<IQuest> GetDailyQuestEnum(QuestList.QuestCompleteType type)
    {
        return DailyQuestList.GetEnum(type);
    }

    #endregion

    #region Challenge Quest Update

    public IEnumerator<IQuest> GetChallengeQuestEnum(QuestList.QuestCompleteType type)
    {
        return ChallengeQuestList.GetEnum(type);
    }

    #endregion

    #endregion

    #region Normal Quest Update

    /// <summary>
    /// Normal quests carry no reward level, so 0 is passed. Exactly one of OnChangeRecommandQuest
    /// or OnChangeQuestValue fires, depending on whether the recommendation changed, and then
    /// QuestCallback fires.
    /// </summary>
    public void UpdateQuest(int questKind, int conditionKind, int conditionValue, long totalValue, bool hasRewarded = false)
    {
        NormalQuestList.UpdateQuest(questKind, conditionKind, conditionValue, totalValue, 0, hasRewarded, IsLoading());

        Quest newRecommandQuest = NormalQuestList.GetRecommandQuest() as Quest;
        if (RecommandQuest != newRecommandQuest)
        {
            RecommandQuest = NormalQuestList.GetRecommandQuest() as Quest;
        }
        else if (OnChangeQuestValue != null)
        {
            OnChangeQuestValue();
        }

        OnQuestCallback();
    }

    /// <summary>
    /// A quest equal to the current recommendation is ignored, so ProgressQuest is never set to it
    /// here.
    /// </summary>
    public void SetProgressQuest(IQuest quest)
    {
        if (RecommandQuest != quest)
        {
            ProgressQuest = quest;
        }
    }

    public void ResetProgressQuest()
    {
        ProgressQuest = null;
    }

    public IEnumerator<IQuest> GetQuestEnum(QuestList.QuestCompleteType type)
    {
        return NormalQuestList.GetEnum(type);
    }

    #endregion


    public void DailyQuestRewardReq(int questKind)
    {
        DailyQuestList.SendRewardReq(questKind);
    }

    public bool HasCompletedDailyQuest()
    {
        return DailyQuestList.HasCompletedQuest();
    }

    /// <summary>
    /// Epic quests are not included, and an unopened daily reward box counts as a completed quest.
    /// </summary>
    public bool HasCompletedQuest()
    {
        return NormalQuestList.HasCompletedQuest() || DailyQuestList.HasCompletedQuest()  || ChallengeQuestList.HasCompletedQuest() || HasDailyRewardBox();
    }

    /// <summary>
    /// Sums the castle-level-filtered completed counts of the normal, daily and challenge lists
    /// plus the daily reward box count. Unlike HasCompletedQuest, hidden normal quests are not
    /// subtracted.
    /// </summary>
    public int GetCompleteCount()
    {
        return NormalQuestList.CompleteCount() + DailyQuestList.CompleteCount() + ChallengeQuestList.CompleteCount() + DailyRewardBoxCount();
    }

    public int DailyRewardBoxCount()
    {
        return NrTSingleton<User>.Instance.DPoint.DailyRewardBoxCount();
    }

    public bool HasDailyRewardBox()
    {
        return NrTSingleton<User>.Instance.DPoint.HasDailyRewardBox();
    }

    public bool HasCompletedChallengeQuest()
    {
        return ChallengeQuestList.HasCompletedQuest();
    }

    /// <summary>
    /// Normal quests are rewarded at level 0. RecommandQuest is reassigned unconditionally, so
    /// OnChangeRecommandQuest fires even when the recommendation stays the same.
    /// </summary>
    public void AckQuestRewarded(int questKind)
    {
        NormalQuestList.Rewarded(questKind, 0);
        RecommandQuest = NormalQuestList.GetRecommandQuest() as Quest;
        OnQuestCallback();
    }

    /// <summary>
    /// Quests missing from the table or with ValidSwitch 0 are not added, but QuestCallback still
    /// fires.
    /// </summary>
    public void AddQuest(int questkind)
    {
        QuestInfoData questData = QuestInfo.Find(questkind);
        if (questData != null && questData.ValidSwitch != 0)
        {
            NormalQuestList.Add(QuestList.QuestCompleteType.PROCESSING, new Quest(questData.Kind, questData));
            RecommandQuest = NormalQuestList.GetRecommandQuest() as Quest;
        }
        OnQuestCallback();
    }

    /// <summary>
    /// Adds the quest as processing, then applies the server's saved total and rewarded flag with
    /// the table's condition. A loaded quest can therefore land directly in completed or rewarded.
    /// </summary>
    public void AddQuest(PROTOCOL.FLATBUFFERS.QUEST quest, bool isLoading)
    {
        QuestInfoData questData = QuestInfo.Find(quest.QuestKind);
        if (questData != null && questData.ValidSwitch != 0)
        {
            NormalQuestList.Add(QuestList.QuestCompleteType.PROCESSING, new Quest(questData.Kind, questData));
            NormalQuestList.UpdateQuest(quest.QuestKind, questData.ConditionKind, questData.ConditionValue, quest.TotalValue0, 0, quest.HasRewarded, isLoading);
            RecommandQuest = NormalQuestList.GetRecommandQuest() as Quest;
        }
        OnQuestCallback();
    }

    public void UpdateStoryReward(GS_QUEST_STORY_GET_NFY nfy)
    {
        RewardList.Update(nfy);
    }

    public void UpdateStoryReward(List<bool> items)
    {
        RewardList.Update(items);
    }

    public int SelectRewardIndex()
    {
        return RewardList.SelectIndexRandomly();
    }

    public QUEST.QuestReward GetStoryReward(int index)
    {
        return RewardList.GetStoryReward(index);
    }

    public bool HasNormalCompletedQuest()
    {
        return NormalQuestList.HasCompletedQuest();
    }

    public bool HasChallengeCompleteQuest()
    {
        return ChallengeQuestList.HasCompletedQuest();
    }

    public long LastActTime_Daily()
    {
        return DailyQuestList.LastActTime;
    }

    public void Refresh(int castlelevel)
    {
        DailyQuestList.Refresh(castlelevel);
    }

    #region InitQuestList

    /// <summary>
    /// Every table row is added as processing regardless of ValidSwitch, and QuestList.Add drops
    /// any row that repeats a Kind.
    /// </summary>
    public void InitDailyQuestList()
    {
        DailyQuestList.Clear();
        for (int i = 0; i < QuestDailyInfo.Length; ++i)
        {
            QuestDailyInfoData data = QuestDailyInfo.Get(i);
            DailyQuestList.Add(QuestList.QuestCompleteType.PROCESSING, new DailyQuest(data.Kind, data));
        }
    }

    public void InitQuestList()
    {
        NormalQuestList.Clear();
    }

    public void InitStoryRewardList()
    {
        RewardList.Init(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1));
    }

    /// <summary>
    /// Rows with ValidSwitch 0 are skipped.
    /// </summary>
    public void InitChallengeQuestList()
    {
        ChallengeQuestList.Clear();
        for (int i = 0; i < QuestChallenge.Length; ++i)
        {
            QuestChallengeData data = QuestChallenge.Get(i);

            if(data.ValidSwitch == 0)
            {
                continue;
            }
            if (data != null)
            {
                ChallengeQuestList.Add(QuestList.QuestCompleteType.PROCESSING, new ChallengeQuest(data.Kind, data));
            }
        }
    }

    /// <summary>
    /// Epic quests are built from the table row's Index rather than a Kind, and the chapter is
    /// cleared together with the quest list.
    /// </summary>
    public void InitEpicQuestList()
    {
        EpicQuestList.Clear();
        EpicChapter.Clear();
        for (int i = 0; i < QuestEpicInfo.Length; ++i)
        {
            QuestEpicInfoData data = QuestEpicInfo.Get(i);
            if(data != null)
            {
                EpicQuestList.Add(QuestList.QuestCompleteType.PROCESSING, new EpicQuest(data.Index, data));
            }
        }
    }

    #endregion

    public void PrintQuestList()
    {
    }

    public void PrintQuestDailyList()
    {
    }

    public void PrintQuestChallList()
    {
    }

    #region Util

    /// <summary>
    /// Treats the game as loading when the main stage's name is StartStage or LoadingStage.
    /// </summary>
    private bool IsLoading()
    {
        return GameMain.Instance.mainStage.Equals("StartStage") || GameMain.Instance.mainStage.Equals("LoadingStage");
    }

    /// <summary>
    /// A notification with no chapters leaves the current epic state untouched. Otherwise the epic
    /// list is rebuilt from the table, and each server record is applied with QuestReward as its
    /// reward level and hasRewarded set when that value is 1. Records whose kind is unknown to the
    /// table are skipped. The chapter and the main bottom dialog are refreshed afterwards.
    /// </summary>
    internal void InitEpicQuestList(GS_QUEST_EPIC_LIST_NFY nfy)
    {
        if (nfy.ChapterLength <= 0)
            return;

        InitEpicQuestList();
        for (int i = 0; i < nfy.QuestsListLength; ++i)
        {
            QUEST_EPIC epicData = nfy.GetQuestsList(i);
            QuestEpicInfoData questInfo = QuestEpicInfo.FindQuest(epicData.QuestKind);
            if (questInfo == null)
                continue;
            EpicQuestList.UpdateQuest(epicData.QuestKind, questInfo.ConditionKind, questInfo.ConditionValue, epicData.QuestValue, 
                epicData.QuestReward, epicData.QuestReward == 1, IsLoading());

        }

        EpicChapter.InitChapter(nfy);

        MainBottomDlg main = UIFormManager.Instance.FindUIForm<MainBottomDlg>(string.Empty);
        if (main)
        {
            main.UpdateEpicQuest();
            main.OnEpicChapterStart();
        }
    }

    #endregion

    /// <summary>
    /// If the table entry lists sub-quest kinds and any of them is still processing, nothing
    /// changes and no callback fires. Otherwise a valid entry makes the processing quest of that
    /// kind the recommendation, which is null when that quest is not processing. QuestCallback
    /// fires even if the kind is not in the table.
    /// </summary>
    public void SetRecommandQuest(int iQuestKind)
    {
        bool bUpdateDB = true;
        QuestInfoData data = QuestInfo.Find(iQuestKind);
        if (data != null && data.QuestKindLength > 0)
        {
            for (int i = 0; i < data.QuestKindLength; ++i)
            {
                Quest quest = NormalQuestList.Get(QuestList.QuestCompleteType.PROCESSING, data.GetQuestKind(i)) as Quest;
                if (quest != null)
                {
                    bUpdateDB = false;
                    break;
                }
            }
        }

        if (bUpdateDB)
        {
            if (data != null && data.ValidSwitch != 0)
            {
                Quest quest = NormalQuestList.Get(QuestList.QuestCompleteType.PROCESSING, iQuestKind) as Quest;
                RecommandQuest = quest;
            }
            OnQuestCallback();
        }
    }

    /// <summary>
    /// A null result keeps the previous recommendation.
    /// </summary>
    public void RefreshRecommandQuest()
    {
        Quest newRecommandQuest = NormalQuestList.GetRecommandQuest() as Quest;
        if (newRecommandQuest != null)
        {
            RecommandQuest = newRecommandQuest;
        }
    }

    public void EpicQuestReward(int questKind, byte rewardLevel)
    {
       
        EpicQuestList.Rewarded(questKind, rewardLevel);
        OnQuestCallback();
    }

    /// <summary>
    /// Clears both the epic quests and the chapter. The chapter reward event is tried between the
    /// two clears, while chapter state still exists.
    /// </summary>
    public void EpicChapterQuestReward(int chapterKind, byte rewardLevel)
    {
        EpicQuestList.Clear();
        
        EpicChapter.TryChapterRewardEvent(chapterKind, rewardLevel);
        EpicChapter.Clear();

        OnQuestCallback();
    }

    //최고 위업 단계
    public int GetEpicQuestCompltedeCount()
    {
        return EpicQuestList.RewardCount() + EpicQuestList.CompletedCount();
    }

    /// <summary>
    /// Maps the epic completed-plus-rewarded count to construction progress: 4 or more gives 90,
    /// and 2 or 3 gives 70. A count of 1 sets nothing but still shows the head-up dialog. Example:
    /// 3 finished quests give 70.
    /// </summary>
    public void UpdateEpicQuestProgressing()
    {
        int iCompleteCount = this.GetEpicQuestCompltedeCount();
        if (iCompleteCount <= 0)
            return;

        TerritoryCarrierController carrierController = TerritoryController.Instance.GetCarrierController(NrTSingleton<User>.Instance.CARRIERID);
        if (carrierController != null && carrierController.ObjectData != null)
        {
            if (4 <= iCompleteCount)//완료 90%
            {
                carrierController.ObjectData.SetConstructProgressValue(90);
            }
            else if (2 <= iCompleteCount)//완료 70%
            {
                carrierController.ObjectData.SetConstructProgressValue(70);
            }
            carrierController.ShowHeadupDlg();
        }
    }

}
