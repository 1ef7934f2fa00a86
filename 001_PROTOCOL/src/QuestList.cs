/*
 * Tracks one category of quests, split into three lists by completion state: processing, completed
 * and rewarded. Each public call names a state or searches the lists in a fixed order, and state
 * changes go through Move, which takes a quest out of its old list and re-adds it to the new one,
 * stamping its CompleteType. Every list is re-sorted with IQuest.CompareTo after each add or
 * remove, so enumeration and the recommendation search follow that order. END has no list of its
 * own, and most entry points return early or return null for it.
 */
using DG.Tweening;
using DEFINE;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using SQLITE.QUERY;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class QuestList
{
    
    /// <summary>
    /// END has no entry in _questLists, so every method that indexes by state must turn it away
    /// first.
    /// </summary>
    public enum QuestCompleteType
    {
        REWARDED,
        COMPLETED,
        PROCESSING,
        END
    };



    public enum QuestType
    {
        NORMAL,
        DAILY,
        CHALLENGE,
        EPIC,
        END
    }
    /// <summary>
    /// Compares dictionary keys by their enum value and hashes their integer value.
    /// </summary>
    private class QuestCompleteTypeComparer : IEqualityComparer<QuestCompleteType>
    {
        bool IEqualityComparer<QuestCompleteType>.Equals(QuestCompleteType x, QuestCompleteType y)
        {
            return x == y;
        }

        int IEqualityComparer<QuestCompleteType>.GetHashCode(QuestCompleteType obj)
        {
            return ((int)obj).GetHashCode();
        }
    }

    /// <summary>
    /// Holds the last result of GetRecommandQuest. Each call overwrites it, and it is null when
    /// nothing qualified.
    /// </summary>
    private IQuest recommandQuest = null;

    /// <summary>
    /// Holds exactly the three keys added in Init, so indexing with END throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<QuestCompleteType, List<IQuest>> _questLists = new Dictionary<QuestCompleteType, List<IQuest>>(new QuestCompleteTypeComparer());

    public long LastActTime;

    public QuestList.QuestType Type;

    /// <summary>
    /// Builds a debug dump using Unity rich-text colour tags. Completed and processing entries are
    /// listed only when ValidSwitch is 1, while every rewarded entry is listed. Each entry ends
    /// with a trailing comma.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("<color=yellow>Quest Log : " + Type.ToString() + "</color>");
        
        if (_questLists[QuestCompleteType.COMPLETED].Count > 0)
        {
            builder.Append("\nCOMPLETED (Castle Level : Kind, ConditionKind)\n");
            foreach (IQuest quest in _questLists[QuestCompleteType.COMPLETED])
            {
                if (quest.ValidSwitch != 1)
                    continue;
                builder.AppendFormat(" (<color=yellow>{0}</color> : {1},{2}) ,",
                    quest.RequiredCastleLevel, quest.Kind, quest.ConditionKind);
            }
        }
        if (_questLists[QuestCompleteType.PROCESSING].Count > 0)
        {
            builder.Append("\nPROCESSING (Castle Level : Kind, ConditionKind)\n");
            foreach (IQuest quest in _questLists[QuestCompleteType.PROCESSING])
            {
                if (quest.ValidSwitch != 1)
                    continue;
                builder.AppendFormat(" (<color=yellow>{0}</color> : {1},{2}) ,",
                    quest.RequiredCastleLevel, quest.Kind, quest.ConditionKind);
            }
        }
        if (_questLists[QuestCompleteType.REWARDED].Count > 0)
        {
            builder.Append("\nREWARDED (Castle Level : Kind, ConditionKind)\n");
            foreach (IQuest quest in _questLists[QuestCompleteType.REWARDED])
            {
                builder.AppendFormat(" (<color=yellow>{0}</color> : {1},{2}) ,",
                    quest.RequiredCastleLevel, quest.Kind, quest.ConditionKind);
            }
        }
        return builder.ToString();
    }

    public QuestList(QuestList.QuestType type)
    {
        Type = type;
        Init();
    }

    /// <summary>
    /// CompleteType is set before the duplicate check, so a quest whose Kind is already in the list
    /// still has its state overwritten even though it is not added.
    /// </summary>
    public void Add(QuestCompleteType type, IQuest quest)
    {
        if (type == QuestCompleteType.END)
            return;

        quest.CompleteType = type;
        Add(_questLists[type], quest);
    }

    public void Remove(QuestCompleteType type, int questKind)
    {
        if (type == QuestCompleteType.END)
            return;

        Remove(_questLists[type], questKind);
    }

    /// <summary>
    /// Searches processing, then completed, then rewarded, and returns the first match or null.
    /// </summary>
    public IQuest Get(int questKind)
    {
        IQuest quest = Get(_questLists[QuestCompleteType.PROCESSING], questKind);
        if (quest == null)
        {
            quest = Get(_questLists[QuestCompleteType.COMPLETED], questKind);
        }
        if (quest == null)
        {
            quest = Get(_questLists[QuestCompleteType.REWARDED], questKind);
        }
        return quest;
    }

    public IQuest Get(QuestCompleteType type, int questKind)
    {
        if (type == QuestCompleteType.END) return null;
        return Get(_questLists[type], questKind);
    }

    /// <summary>
    /// Returns null for END or for an empty list, but returns an empty list when entries exist and
    /// none matches, so callers must handle both.
    /// </summary>
    public List<IQuest> GetByCondition(QuestCompleteType type, GameDefine.eEVENTCONDITION_TYPE conditionKind)
    {
        if (type == QuestCompleteType.END) return null;
        return GetByCondition(_questLists[type], conditionKind);
    }

    /// <summary>
    /// Only processing or completed quests are updated; rewarded or unknown kinds are ignored.
    /// After Update, CheckCompletion gives the new state and Move relocates the quest. When the
    /// state is unchanged, the quest is removed and re-added to the same list, which only re-sorts
    /// it. isLoading is not read here.
    /// </summary>
    public void UpdateQuest(int questKind, int conditionKind, int conditionValue, long totalValue, short rewardLevel, bool hasRewarded, bool isLoading)
    {
        IQuest quest = Get(QuestCompleteType.PROCESSING, questKind);
        if (quest == null)
        {
            quest = Get(QuestCompleteType.COMPLETED, questKind);
        }
        if (quest != null)
        {
            quest.Update(conditionKind, conditionValue, totalValue, rewardLevel, hasRewarded);
            QuestCompleteType before = quest.CompleteType;
            QuestCompleteType after = quest.CheckCompletion();
            Move(before, after, quest);
        }
    }

    /// <summary>
    /// Prefers the first completed quest that the castle level allows. Failing that, it takes the
    /// first allowed processing quest whose table entry has ValidSwitch 1. Example: at castle level
    /// 5, with completed quests needing levels 7 and 3, the level-3 quest is returned wherever it
    /// sorts.
    /// </summary>
    public IQuest GetRecommandQuest()
    {
        List<IQuest> quests;
        int castleLevel = NrTSingleton<Territory>.Instance.GetCastleLevel();
        recommandQuest = null;
        quests = _questLists[QuestCompleteType.COMPLETED];

        foreach (IQuest quest in quests)
        {
            if (quest.RequiredCastleLevel > castleLevel)
                continue;
 
            recommandQuest = quest;
            return recommandQuest;
        }

        quests = _questLists[QuestCompleteType.PROCESSING];
        foreach (IQuest quest in quests)
        {
            if (quest.RequiredCastleLevel > castleLevel)
                continue;

            Datas.QuestInfoData data = Datas.QuestInfo.Find(quest.Kind);
            if (data.ValidSwitch != 1)
                continue;

            recommandQuest = quest;
            return recommandQuest;
        }
        return recommandQuest;
    }

    /// <summary>
    /// Only completed quests can be rewarded. The target state is whatever CompleteType
    /// quest.Rewarded leaves behind.
    /// </summary>
    public void Rewarded(int questKind, byte rewardLevel)
    {
        IQuest quest = Get(QuestCompleteType.COMPLETED, questKind);
        if (quest != null)
        {
            QuestCompleteType before = quest.CompleteType;
            quest.Rewarded(rewardLevel);
            QuestCompleteType after = quest.CompleteType;

            Move(before, after, quest);
        }
    }

    /// <summary>
    /// Sorts first and then returns the live list's enumerator, so adding or removing quests in
    /// that state while enumerating invalidates it.
    /// </summary>
    public IEnumerator<IQuest> GetEnum(QuestCompleteType type)
    {
        if (type == QuestCompleteType.END)
            return null;

        SortOrderByAsce(_questLists[type]);
        return _questLists[type].GetEnumerator();
    }

    public void SendRewardReq(int questKind)
    {
        IQuest quest = Get(QuestCompleteType.COMPLETED, questKind);
        if (quest != null)
        {
            quest.ReqRewardGet();
        }
    }

    /// <summary>
    /// Only processing quests are told about the new castle level.
    /// </summary>
    public void Refresh(int castleLevel)
    {
        List<IQuest> quests = _questLists[QuestCompleteType.PROCESSING];
        foreach (IQuest quest in quests)
        {
            quest.Refresh(castleLevel);
        }
    }

    /// <summary>
    /// Hidden quests are subtracted. Example: three completed normal quests, one of them with
    /// ValidSwitch 2, gives 3 - 1 = 2, so the result is true.
    /// </summary>
    public bool HasCompletedQuest()
    {
        return (_questLists[QuestCompleteType.COMPLETED].Count - HiddenCount() > 0);
    }

    /// <summary>
    /// Counts completed quests whose required castle level is at most the current one, and hidden
    /// ones are not subtracted. CompletedCount instead counts all completed quests without the
    /// level filter.
    /// </summary>
    public int CompleteCount()
    {
        int castleLevel = NrTSingleton<Territory>.Instance.GetCastleLevel();
        List<IQuest> recentCompleteQuest = _questLists[QuestCompleteType.COMPLETED].FindAll(x => x.RequiredCastleLevel <= castleLevel);
        return recentCompleteQuest.Count;
    }

    public int RewardCount()
    {
        return _questLists[QuestCompleteType.REWARDED].Count;
    }

    public int CompletedCount()
    {
        return _questLists[QuestCompleteType.COMPLETED].Count;
    }

    /// <summary>
    /// Only NORMAL lists can have hidden quests: completed entries of concrete type Quest whose
    /// table ValidSwitch is 2 or more. Other list types always give 0.
    /// </summary>
    public int HiddenCount()
    {
        int iCount = 0;
        if(Type == QuestType.NORMAL)
        {
            foreach (IQuest quest in _questLists[QuestCompleteType.COMPLETED])
            {
                Quest normalQuest = quest as Quest;
                if (normalQuest == null)
                    continue;
                if (normalQuest.Info.ValidSwitch >= 2)
                {
                    iCount++;
                }
            }
        }
        return iCount;
    }

    public bool ExistAnywhere(int kind)
    {
        IQuest quest = Get(QuestCompleteType.PROCESSING, kind);
        if (quest == null)
        {
            quest = Get(QuestCompleteType.COMPLETED, kind);
        }
        if (quest == null)
        {
            quest = Get(QuestCompleteType.REWARDED, kind);
        }
        return !(quest == null);
    }

    /// <summary>
    /// Processing quests do not count here.
    /// </summary>
    public bool HasCompletedOrRewarded(int kind)
    {
        IQuest quest = Get(QuestCompleteType.COMPLETED, kind);
        if (quest == null)
        {
            quest = Get(QuestCompleteType.REWARDED, kind);
        }
        return !(quest == null);
    }

    /// <summary>
    /// Empties each list but keeps the three keys, so later lookups by state still work.
    /// </summary>
    public void Clear()
    {
        foreach (var questList in _questLists)
        {
            questList.Value.Clear();
        }
    }

    /// <summary>
    /// Returns the live list, so changes made through it bypass the sorting and duplicate rules.
    /// END has no key and throws.
    /// </summary>
    public List<IQuest> GetList(QuestCompleteType CompleteType)
    {
        return _questLists[CompleteType];
    }

    private void Init()
    {
        _questLists.Add(QuestCompleteType.REWARDED, new List<IQuest>());
        _questLists.Add(QuestCompleteType.COMPLETED, new List<IQuest>());
        _questLists.Add(QuestCompleteType.PROCESSING, new List<IQuest>());
    }

    /// <summary>
    /// Duplicates are judged by Kind within this one list only. A quest with the same Kind in
    /// another state's list is not checked.
    /// </summary>
    private void Add(List<IQuest> quests, IQuest quest)
    {
        if (Get(quests, quest.Kind) == null)
        {
            quests.Add(quest);
            SortOrderByAsce(quests);
        }
    }

    /// <summary>
    /// Removes only the first quest with the given Kind.
    /// </summary>
    private void Remove(List<IQuest> quests, int questkind)
    {
        for (int i = 0; i < quests.Count; ++i)
        {
            if (quests[i].Kind == questkind)
            {
                quests.Remove(quests[i]);
                SortOrderByAsce(quests);
                return;
            }
        }
    }

    private IQuest Get(List<IQuest> quests, int questKind)
    {
        return quests.Find((IQuest first) => { return first.Kind == questKind; });
    }

    private List<IQuest> GetByCondition(List<IQuest> quests, GameDefine.eEVENTCONDITION_TYPE conditionKind)
    {
        if (quests.Count == 0)
            return null;

        List<IQuest> collection = new List<IQuest>();
        foreach (IQuest quest in quests)
        {
            if (quest.ConditionKind == (int)conditionKind)
                collection.Add(quest);
        }

        return collection;

    }

    /// <summary>
    /// Nothing moves unless the quest was actually in the from list. Re-adding goes through the
    /// public Add, so CompleteType becomes the target state.
    /// </summary>
    private void Move(QuestCompleteType from, QuestCompleteType to, IQuest quest)
    {
        if (from == QuestCompleteType.END || to == QuestCompleteType.END)
            return;
        if (_questLists[from].Remove(quest))
        {
            Add(to, quest);
        }
    }

    /// <summary>
    /// Order is defined entirely by the quests' own CompareTo.
    /// </summary>
    private void SortOrderByAsce(List<IQuest> quests)
    {
        quests.Sort((IQuest first, IQuest second) =>
        { return first.CompareTo(second); });
    }
}
